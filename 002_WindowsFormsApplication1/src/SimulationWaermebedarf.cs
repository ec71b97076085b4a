namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Wärmebedarf eines Simulationslaufs des Projekts; gehalten im
    /// <see cref="BedarfsZustand"/>.
    /// </summary>
    public sealed partial class SimulationWaermebedarf
    {
        /// <summary>Das Projekt des Laufs.</summary>
        public int m_ID_Projekt;
    }
}
