namespace WindowsFormsApplication1;

/// <summary>
/// Anzeigekörper eines Bauteils.
/// </summary>
internal sealed record AbbildAnzeigekoerper(
    Dateikoerper Koerper,
    Bauteilbefundgrund Koerpergrund);
