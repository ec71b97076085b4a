using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine Zeile der Hüllflächen-Lückenliste des Kümmerers (Block
/// Unvollständige Hüllfläche).</summary>
/// <param name="Schluessel">Bedarf-Schlüssel «Zone_Code_Nr».</param>
/// <param name="Zone">Zonenname.</param>
/// <param name="Code">Bauteilcode.</param>
/// <param name="Text">DDB-Text des Bauteils.</param>
/// <param name="Art">Hüllenart (Klartext).</param>
/// <param name="Flaeche">Fläche mit Einheit (Klartext).</param>
/// <param name="Randbedingung">Soll-Randbedingung (Klartext).</param>
/// <param name="Nachbarzone">Soll-Nachbarzone (leer bei Außenbauteilen).</param>
/// <param name="Vorbelegung">Vereinbarte Vorbelegung.</param>
/// <param name="Vorschlag">Fehlende Hüllfläche: der aus dem Katalog vorgeschlagene Anhangsname;
/// sonst leer.</param>
/// <param name="Traegerzone">Zone des Sammelbauteils, falls der Vorschlag auf einem anderen
/// Zonenbauteil liegt; sonst leer.</param>
/// <param name="Hinweis">true = keine offene Lücke, sondern ein noch räumlich bezogenes Bauteil,
/// das in der Hüllfläche parkt.</param>
public sealed record HuellLueckenZeile(
    string Schluessel,
    string Zone,
    string Code,
    string Text,
    string Art,
    string Flaeche,
    string Randbedingung,
    string Nachbarzone,
    Bauteilvorbelegung Vorbelegung,
    string Vorschlag = "",
    string Traegerzone = "",
    bool Hinweis = false);

/// <summary>Ziel eines Fundes «Bauteil ohne Anhang» — auch der Eintrag selbst.</summary>
/// <param name="IdBauteil"><b>0</b> = der Bauteil-Eintrag, sonst die Projekt-Hüllfläche.</param>
public sealed record FehlbtAnhangziel(int IdBauteil, string Text);
