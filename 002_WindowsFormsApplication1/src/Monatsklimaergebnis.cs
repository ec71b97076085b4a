namespace WindowsFormsApplication1;

/// <summary>
/// Ergebnis der Ermittlung eines Monatsklimas: Mittelwerte, Sperrgrund, berücksichtigte Monate und Stundenzahl.
/// </summary>
public sealed record Monatsklimaergebnis(
    Monatsklima? Mittel,
    Monatsklimasperre Sperre,
    IReadOnlyList<int> Monate,
    int Stunden)
{
    /// <summary>
    /// Usable only without a block reason and with averages present.
    /// </summary>
    public bool Ok => Sperre == Monatsklimasperre.Keine && Mittel != null;

    /// <summary>Für den feuchtetechnischen Nachweis um 2 K abgesenktes Klima (DIN EN ISO 13788:2013-05, 4.2 Anmerkung).</summary>
    public Monatsklima? Klima => Ok ? Mittel!.Abgesenkt(2) : null;
}
