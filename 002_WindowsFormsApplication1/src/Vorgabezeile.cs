namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zeile der Vorgabe-Matrix einer Konditionierungsgröße: die Größe (Kennwort) und die Zeile
    /// (etwa TAG, NACHT, SAISON), dann entweder „aus“ oder ein Wert, eine Spanne von–bis (Stunden
    /// bei NACHT, Tage bei SAISON), eine Bedingung in K und ob sie am Heizsollwert hängt.
    /// </summary>
    public sealed class Vorgabezeile
    {
        public string Groesse { get; set; } = "";
        public string Zeile { get; set; } = "";
        public double? Wert { get; set; }
        public bool Aus { get; set; }
        public int? Von { get; set; }
        public int? Bis { get; set; }
        public double? BedingtK { get; set; }
        public bool? HeizsollwertBedingung { get; set; }
    }
}
