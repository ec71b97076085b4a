using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Befundzeile der Modellpruefung. IdZone/IdBauteil geben an, zu welcher Zone bzw. welchem Bauteil der Befund gehoert.
/// </summary>
/// <param name="Text">Der Text des Befunds.</param>
/// <param name="Ampel">Die Ampelbewertung des Befunds.</param>
/// <param name="Ziel">Wo der Befund zu schauen ist; leer ohne Sprungziel.</param>
/// <param name="Vorschlag">Der fertige Vorschlag; leer ohne.</param>
/// <param name="IdZone">Die Zone, zu der der Befund gehoert.</param>
/// <param name="IdBauteil">Das Bauteil, zu dem der Befund gehoert.</param>
public sealed record ModellpruefungBefundzeile(string Text, WindowsFormsApplication1.Pruefampel Ampel, string Ziel,
    string Vorschlag, int? IdZone = null, int? IdBauteil = null)
{
    public bool HatVorschlag => !string.IsNullOrEmpty(Vorschlag);

    /// <summary>Kennung der Befundart; leer, wenn nicht gesetzt.</summary>
    public string Code { get; init; } = "";
}

/// <summary>
/// Die Auswahl einer Pruefgruppe: die betroffenen Bauteile und Zonen.
/// </summary>
public sealed record ModellpruefungAuswahl(WindowsFormsApplication1.Pruefgruppe Gruppe,
    IReadOnlyCollection<int> Bauteile, IReadOnlyCollection<int> Zonen)
{
    /// <summary>Ob die Auswahl die Zeile enthaelt; ein Bauteil geht der Zone vor.</summary>
    public bool Enthaelt(int? idZone, int? idBauteil) =>
        idBauteil is { } b ? Bauteile.Contains(b) : idZone is { } z && Zonen.Contains(z);
}

/// <summary>Eine Gruppenzeile des Pruefberichts mit ihren Befunden.</summary>
public sealed record ModellpruefungGruppenzeile(WindowsFormsApplication1.Pruefgruppe Gruppe, string Name,
    WindowsFormsApplication1.Pruefampel Ampel, int Anzahl, int Vorschlaege,
    WindowsFormsApplication1.Pruefsprungziel Sprungziel, bool KannZuruecknehmen,
    IReadOnlyList<ModellpruefungBefundzeile> Befunde);
