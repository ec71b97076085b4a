namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Sperrfenster: Beginn und Dauer in Stunden, gültig an den Wochentagen, deren Bit in
    /// <see cref="Wochentage"/> gesetzt ist (Vorgabe: alle sieben).
    /// </summary>
    public sealed class Sperrfenster
    {
        public int ID;
        public double VonH;
        public double DauerH;
        public int Reihenfolge;
        /// <summary>
        /// 127 sets bits 0 to 6, one per weekday.
        /// </summary>
        public int Wochentage = 127;
        public bool HeizstabGesperrt = true;

        public Sperrfenster()
        {
        }

        public bool GiltAm(int wochentag)
        {
            // The shift binds tighter than &, so only bit wochentag is tested; Wochentage 5
            // applies on days 0 and 2.
            return (Wochentage & 1 << wochentag) != 0;
        }

        public Sperrfenster Kopie()
        {
            // All fields are value types, so the shallow copy is fully independent.
            return (Sperrfenster)MemberwiseClone();
        }
    }
}
