namespace WindowsFormsApplication1
{
    /// <summary>
    /// Grenzwerte für die Zonen der Gebäuderechnung.
    /// </summary>
    public static class GebaeudeZonenregeln
    {
        /// <summary>Höchstzahl, bis zu der gerechnet wird.</summary>
        public const int PFLEGEGRENZE = 50;

        /// <summary>Flächenabweichung von 5 %, ab der ein Hinweis angebracht ist.</summary>
        public const double FLAECHENABWEICHUNG_HINWEIS = 0.05;

        /// <summary>Höchstzulässige Anzahl.</summary>
        public static int Hoechstzahl()
        {
            return PFLEGEGRENZE;
        }

        /// <summary>Ob die Anzahl die Höchstzahl nicht überschreitet.</summary>
        public static bool Rechenbar(int zahl)
        {
            // The limit is inclusive, so 50 still passes and 51 fails. Zero and negative counts
            // also pass.
            return zahl <= Hoechstzahl();
        }
    }

}
