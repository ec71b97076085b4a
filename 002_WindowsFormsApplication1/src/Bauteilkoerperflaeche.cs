namespace WindowsFormsApplication1;

/// <summary>
/// Die Fläche eines Bauteils, wie sie sein Körper ergibt (<see cref="AbbildBauteil.Koerperflaeche"/>).
/// Das Abbild trägt sie nur mit; ihre Werte kommen mit den Stellen, die sie lesen.
/// </summary>
internal sealed class Bauteilkoerperflaeche
{
}
