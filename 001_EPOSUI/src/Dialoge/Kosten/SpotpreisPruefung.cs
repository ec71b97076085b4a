namespace EPOS.UI.Dialoge.Kosten
{
    /// <summary>
    /// Das Ergebnis der Prüfung einer Spotpreisdatei, wie es der Import-Dialog zeigt: Erfolg, das
    /// Ablesejahr und das Validierungsprotokoll.
    /// </summary>
    public sealed record SpotpreisPruefung(bool Erfolgreich, int Jahr, string Protokoll);
}
