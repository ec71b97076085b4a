namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Das Ergebnis eines Schreibvorgangs an den Raumnutzungsprofilen: gelungen und die Meldung.
    /// </summary>
    public sealed record RaumnutzungErgebnis(bool Ok, string Meldung, long Id = 0)
    {
        /// <summary>Gelungen, ohne eigene Meldung.</summary>
        public static RaumnutzungErgebnis Gut { get; } = new(true, "");

        public static RaumnutzungErgebnis Fehler(string meldung) => new(false, meldung ?? "");
    }

    /// <summary>Woher die Normwerte gelesen werden.</summary>
    public enum NormwerteQuelle
    {
        Csv,
        Projektdatei
    }
}
