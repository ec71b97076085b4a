namespace EPOS.UI.Dialoge.Kosten
{
    /// <summary>
    /// Das Ergebnis des Speicherns einer Spotpreisreihe: die Id der gespeicherten Reihe (0 oder
    /// weniger heißt nicht gespeichert) und die Zahl der geschriebenen Werte.
    /// </summary>
    public sealed record SpotpreisSpeicherung(int ReiheId, int Werte);
}
