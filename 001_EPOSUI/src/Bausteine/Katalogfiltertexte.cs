using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Beschriftungen der Katalogliste, ihrer Filter, der Spaltenwahl und des Vergleichs. Alle
/// Texte lassen sich setzen; die Vorgaben kommen aus den Ressourcen, wo es einen Schlüssel gibt,
/// sonst sind sie deutsch. Platzhalter {0} ist, wo nicht anders gesagt, der Kopftext der Spalte.
/// </summary>
public sealed class Katalogfiltertexte
{
    /// <summary>Die Beschriftung der Liste für die Tastenbedienung.</summary>
    public string Listenbeschriftung { get; set; } = R.ADM_LISTE_TASTEN ?? "Katalogliste";

    public string Suche { get; set; } = "Suche";
    public string SuchePlatzhalter { get; set; } = "In allen Spalten suchen …";
    public string KeinTreffer { get; set; } = "Kein Satz passt zu den Filtern.";

    /// <summary>{0} die Zahl der Treffer, {1} die Zahl aller Sätze.</summary>
    public string Treffer { get; set; } = "{0} von {1} Sätzen";

    /// <summary>Der Anfang von <see cref="Treffer"/>, der nur die Zahlen nennt.</summary>
    public string TrefferKurz { get; set; } = "{0} von {1}";

    public string Zuruecksetzen { get; set; } = "Filter zurücksetzen";
    public string FilterLoeschen { get; set; } = "Filter löschen";
    public string Sortieren { get; set; } = "Nach {0} sortieren";
    public string Trichter { get; set; } = "{0} filtern";
    public string TrichterGesetzt { get; set; } = "{0} gefiltert – ändern";
    public string PlatzhalterText { get; set; } = "enthält …";
    public string PlatzhalterZahl { get; set; } = "z. B. >10, 5-20";

    public string AlleWaehlen { get; set; } = "Alle wählen";
    public string AlleAbwaehlen { get; set; } = "Keinen wählen";

    /// <summary>{0} der Bezeichner der Zeile.</summary>
    public string KaestchenZeile { get; set; } = R.ADM_KAESTCHEN_ZEILE ?? "{0} wählen";

    public string VerwendetHinweis { get; set; } = "Wird in einem Projekt verwendet";
    public string VerwendetLegende { get; set; } = "in Projekten verwendet";

    public string SpalteWahl { get; set; } = "Spalten";
    public string Spalten { get; set; } = "Spalten";
    public string SpaltenTitel { get; set; } = "Angezeigte Spalten";
    public string SpaltenHinweis { get; set; } = "Spalten ein- und ausblenden";
    public string SpaltenStandard { get; set; } = "Standard";
    public string SpaltenStandardHinweis { get; set; } = "Die vorgegebenen Spalten wieder zeigen";
    public string SpalteAusgeblendet { get; set; } = "weicht ab";

    public string Schloss { get; set; } = R.ADM_SCHLOSS ?? "Schloss";

    public string Vergleichen { get; set; } = R.AUSWAHL_BTN_VERGLEICHEN ?? "Vergleichen";
    public string VergleichHinweis { get; set; } = R.AUSWAHL_BTN_VERGLEICHEN_HINWEIS ?? "Zwei oder mehr Sätze markieren, um sie zu vergleichen";
    public string VergleichGrenze { get; set; } = R.AUSWAHL_VERGLEICH_GRENZE ?? "Höchstens so viele Sätze lassen sich vergleichen.";

    /// <summary>{0} die Zahl der markierten Sätze.</summary>
    public string VergleichMarkiert { get; set; } = "{0} markiert";
    public string VergleichTitel { get; set; } = "Vergleich";
    public string VergleichSchliessen { get; set; } = "Vergleich schließen";
    public string VergleichSpalteParameter { get; set; } = "Parameter";
    public string VergleichStimmig { get; set; } = "gleich";
    public string VergleichAbweichend { get; set; } = "abweichend";
}
