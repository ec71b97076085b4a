namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zielfunktion einer R744-Drucksuche: der zu maximierende Wert (Leistungszahl, Verhältnis) bei einem Druck [bar].
    /// Von Strukturen umgesetzt, die die Suche per <c>ref</c> aufruft, damit sie Zustand über die Suche tragen können.
    /// </summary>
    internal interface IR744Zielfunktion
    {
        /// <summary>Der Zielwert beim Druck <paramref name="druckBar"/>.</summary>
        double Wert(double druckBar);
    }
}
