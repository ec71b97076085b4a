namespace WindowsFormsApplication1
{
    /// <summary>Ergebnis des Imports einer Zonenplanvorlage: der Plan, Dateiname,
    /// Zeitpunkt, gespeicherte und tatsächliche Prüfsumme der Datei sowie die
    /// Anzahl übernommener und verlorener Räume.</summary>
    internal sealed record Zonenplanvorlage(
        Zonenplan Plan,
        string Dateiname,
        string Zeitpunkt,
        string HashGespeichert,
        string HashDatei,
        bool PruefsummeAbweichend,
        int Raeume,
        int Verloren);
}
