namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Verwurf: eine Änderung am Aufbau ohne Wirkung, mit ihrer Stelle und dem Grund.
    /// </summary>
    // forderung.md: @fa:verf-veraenderung-verwurf
    // forderung.md: @fa:ak-verf-veraend-verwurf-1
    // forderung.md: @fa:ak-verf-veraend-verwurf-2
    internal sealed record Aufbauaenderungsverwurf(int Index, Aufbauaenderung Aenderung, Aufbauaenderungsgrund Grund);
}
