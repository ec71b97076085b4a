namespace WindowsFormsApplication1
{
    /// <summary>Gemeinsame Setzungen der Pufferauslegung.</summary>
    public static class PufferAuslegung
    {
        /// <summary>
        /// Die Anteile der Nennleistung des bemessenden Laders, an denen die Leistungskennlinie
        /// (Volumen über Ladeleistung) gerechnet wird (Setzung).
        /// </summary>
        public static readonly double[] KURVE_ANTEILE = [0.5, 0.75, 1.0, 1.25, 1.5];
    }
}
