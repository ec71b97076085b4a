namespace WindowsFormsApplication1
{
    /// <summary>Warum ein Zielgebäude von der Übertragung einer Gebäudeanlage ausgeschlossen ist.</summary>
    public enum Gebaeudeausschluss
    {
        /// <summary>Das Gebäude hat keine Projektkopie, in die übertragen werden könnte.</summary>
        OhneProjektkopie,

        /// <summary>Das Gebäude wird als Tagesbilanz gerechnet.</summary>
        Tagesbilanz,
    }

    /// <summary>Ein Zielgebäude, das vom Übertragungsplan ausgeschlossen ist, mit dem Grund.</summary>
    public sealed record GebaeudeAusgeschlossen(int IdZ, string Name, Gebaeudeausschluss Grund);
}
