namespace WindowsFormsApplication1
{
    /// <summary>Die Maßart eines Eigenschaftswerts in einem IFC-Eigenschaftssatz.</summary>
    internal enum IfcSatzwertart
    {
        /// <summary>Reine Zahl (IfcReal).</summary>
        Zahl,
        /// <summary>Leistung in W (IfcPowerMeasure).</summary>
        Leistung,
        /// <summary>Temperatur in °C (IfcThermodynamicTemperatureMeasure).</summary>
        Temperatur,
        /// <summary>Wahrheitswert (IfcBoolean).</summary>
        Bool,
    }

    /// <summary>
    /// Ein Eigenschaftswert eines IFC-Eigenschaftssatzes: Name, Maßart und je nach Art die Zahl,
    /// der Text oder der Wahrheitswert; leer bleibt, was die Art nicht trägt.
    /// </summary>
    internal sealed record IfcSatzwert(
        string Name,
        IfcSatzwertart Art,
        double? Zahl = null,
        string? Text = null,
        bool? Wahr = null,
        string? Einheit = null);
}
