namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Strombedarf eines Simulationslaufs des Projekts; gehalten im
    /// <see cref="BedarfsZustand"/>, der ihn beim Wechsel des Projekts verwirft.
    /// </summary>
    public sealed class SimulationStrombedarf
    {
    }
}
