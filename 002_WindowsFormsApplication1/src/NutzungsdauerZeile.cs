/*
 * Holds one row of the component service-life table, and the result of choosing a default from
 * such rows with its source row and a text on how it was derived.
 */
namespace WindowsFormsApplication1;

/// <summary>Eine Zeile der Tabelle <c>Komponenten_Nutzungsdauer</c>.</summary>
public sealed class NutzungsdauerZeile
{
    public int Id;
    public int? KomponentenId;
    public bool IstStandard;
    /// <summary>
    /// Text fields start as empty strings, not null, on a new row.
    /// </summary>
    public string Technik = "";
    public string Positionsart = "";
    public double? Nutzungsdauer;
    public double? AfaSteuerlich;
    public double? InstandsetzungProzent;
    public double? WartungProzent;
    public string Quelle = "";
    public bool NurLesen;
    public int Sortierung;
}

/// <summary>Ergebnis der Auswahl einer Nutzungsdauer-Vorgabe mit Quellzeile und Herleitung.</summary>
public sealed class NutzungsdauerVorgabe
{
    public double? Wert;
    public NutzungsdauerZeile? Quellzeile;
    public string Herleitung = "";
}
