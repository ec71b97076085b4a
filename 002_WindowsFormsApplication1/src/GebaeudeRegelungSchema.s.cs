namespace WindowsFormsApplication1
{
    public static partial class GebaeudeRegelungSchema
    {
        /// <summary>Heizsollwert (Tag) eines neuen Wohngebäudes in °C (wie der Normlauf nach DIN 4108-2).</summary>
        public const double HEIZSOLL_NEU_WOHNEN_C = 20.0;

        /// <summary>Heizsollwert (Tag) eines neuen Nichtwohngebäudes in °C (wie der Normlauf nach DIN 4108-2).</summary>
        public const double HEIZSOLL_NEU_NICHTWOHNEN_C = 21.0;

        /// <summary>
        /// Der Heizsollwert (Tag) eines neuen Gebäudes der Verwendung in °C: der Katalogwert des
        /// Wohn- bzw. Nichtwohngebäudes (<see cref="GebaeudeFestwerte.Nichtwohngebaeude"/>).
        /// </summary>
        public static double HeizsollwertNeu(string verwendung) =>
            GebaeudeFestwerte.Nichtwohngebaeude(verwendung) ? HEIZSOLL_NEU_NICHTWOHNEN_C : HEIZSOLL_NEU_WOHNEN_C;
    }
}
