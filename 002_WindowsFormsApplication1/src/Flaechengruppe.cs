namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Randgruppe einer Fläche aus der Gebäudedatei; sie nennt, woran die Fläche grenzt.
    /// Gespeichert wird der Name (R0 bis R7, Hinweis).
    /// </summary>
    internal enum Flaechengruppe
    {
        /// <summary>Innenfläche zwischen zwei Räumen.</summary>
        R0,
        /// <summary>Gegen Außenluft (Dach oder Decke nach oben, sonst Außenwand).</summary>
        R1,
        /// <summary>Gegen einen unbeheizten Raum (Innenwand).</summary>
        R2,
        /// <summary>Gegen Erdreich.</summary>
        R3,
        /// <summary>Gegen einen unbeheizten Raum.</summary>
        R4,
        /// <summary>Gegen Außenluft (Dach oder Decke nach oben, sonst Außenwand).</summary>
        R5,
        /// <summary>Gegen einen unbeheizten Raum.</summary>
        R6,
        /// <summary>Fenster gegen Außenluft.</summary>
        R7,
        /// <summary>Fläche eines vorhandenen Flächentyps, nur als Hinweis geführt.</summary>
        Hinweis,
    }
}
