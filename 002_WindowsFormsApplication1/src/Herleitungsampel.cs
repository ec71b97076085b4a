namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Ampel der Aufbauherleitung: wie der hergeleitete U-Wert zum Vergleichswert steht.
    /// </summary>
    public enum Herleitungsampel
    {
        /// <summary>Kein Vergleichswert, keine Aussage.</summary>
        Unbestimmt,
        /// <summary>Die Abweichung liegt innerhalb der Ampelgrenze.</summary>
        Bestaetigt,
        /// <summary>Die Abweichung liegt über der Ampelgrenze.</summary>
        Ausserhalb,
    }
}
