namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Felder des Gebäudes, deren Herkunft <see cref="Gebaeudefeldherkunft"/> auskunftet: zuerst
    /// die Rechengrößen, dann die beschreibende Einordnung.
    /// </summary>
    public enum Gebaeudefeld
    {
        Bauweise,
        Nutzflaeche,
        FlaecheJeNutzer,
        Fensterdurchlassgrad,
        Raumhoehe,
        Luftwechselrate,
        Gebaeudeart,
        Baualtersklasse,
        Baujahr,
        Verwendung,
        Energiestandard,
    }
}
