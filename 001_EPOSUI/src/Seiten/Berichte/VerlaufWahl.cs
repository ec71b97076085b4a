using System.Collections.Generic;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Welche Stände (Versionen) und Szenarien der Kapitalwertverlauf zeigt. <c>null</c> heißt: alle,
/// die die Rechnung anbietet.
/// </summary>
/// <param name="Staende">Die gewählten Stände.</param>
/// <param name="Szenarien">Die gewählten Szenarien.</param>
public sealed record VerlaufWahl(IReadOnlyList<int>? Staende, IReadOnlyList<int>? Szenarien)
{
    /// <summary>Alle angebotenen Stände und Szenarien.</summary>
    public static VerlaufWahl Alle { get; } = new(null, null);
}

/// <summary>Die Texte des Kapitalwertverlaufs auf der Wirtschaftlichkeitsseite.</summary>
public sealed class VerlaufTexte
{
    public string Titel { get; set; } = "Verlauf des Kapitalwerts";
    public string LabelZeitraum { get; set; } = "Zeitraum [a]";
    public string Aktualisieren { get; set; } = "Aktualisieren";
    public string Abbrechen { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
    public string NachExcel { get; set; } = Resource.WIRT_BTN_VERLAUF_EXCEL;
    public string LabelVarianten { get; set; } = "Versionen";
    public string LabelSzenarien { get; set; } = "Szenarien";
    public string Erklaerung { get; set; } = "Der Kapitalwert je Jahr über den gewählten Zeitraum; wo die Linie die Null kreuzt, hat sich die Investition bezahlt gemacht.";
    public string Bild { get; set; } = "Kapitalwertverlauf";
    public string Platzhalter { get; set; } = "Noch kein Verlauf gerechnet.";
    public string Laeuft { get; set; } = "Der Verlauf wird gerechnet …";
    public string Abgebrochen { get; set; } = Resource.BK_BER_STATUS_ABGEBROCHEN;

    /// <summary>Der Fehler beim Rechnen; {0} ist die Meldung.</summary>
    public string VorlageFehler { get; set; } = "Der Verlauf ließ sich nicht rechnen: {0}";
}
