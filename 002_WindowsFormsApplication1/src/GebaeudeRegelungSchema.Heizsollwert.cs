namespace WindowsFormsApplication1
{
    public static partial class GebaeudeRegelungSchema
    {
        /// <summary>
        /// Der Heizsollwert (Tag) eines neuen Gebäudes der Verwendung in °C: der Wert des Normlaufs nach
        /// DIN 4108-2 für Wohn- bzw. Nichtwohngebäude (<see cref="GebaeudeFestwerte.Nichtwohngebaeude"/>).
        /// </summary>
        public static double HeizsollwertNeu(string verwendung) =>
            GebaeudeFestwerte.Nichtwohngebaeude(verwendung) ? Normlauf4108Eingang.HEIZSOLL_NICHTWOHNEN_C : Normlauf4108Eingang.HEIZSOLL_WOHNEN_C;
    }
}
