namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine Satzart in der Import-Vorschau.</summary>
public sealed record BauteilkatalogVorschauZeile(
    string Satzart, int Neu, int MitKatalog, int InQuelle, int Wiedererkannt, int Abgelehnt);

/// <summary>
/// Die für den Dialog aufbereitete Vorschau eines Bauteilkatalog-Imports.
/// </summary>
public sealed record BauteilkatalogVorschauDaten(
    string Abgelehnt, string Quelle, IReadOnlyList<BauteilkatalogVorschauZeile> Zeilen, int Gekennzeichnet,
    int SchichtenMitBaustoff, IReadOnlyList<string> Gruende, IReadOnlyList<string> CodesOhneDeutung,
    string Richtung, IReadOnlyList<string> Protokoll,
    int LambdaSkaliert = 0, string Haustechnik = null, IReadOnlyList<string> Gliederung = null,
    string Ordner = null, string Teilkataloge = null, string Inhomogen = null, string Wiederimport = null,
    string Aktualisiert = null, string Staffel = null);

/// <summary>Ausgang eines Bauteilkatalog-Imports.</summary>
public sealed record BauteilkatalogImportErgebnis(bool Erfolg, string Meldung);
