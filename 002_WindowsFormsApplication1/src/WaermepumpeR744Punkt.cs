using PELLABEX;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1 {
    /// <summary>
    /// Operating point for one source temperature; VorlaufLieferC is the flow actually delivered,
    /// capped when the requested flow is out of reach.
    /// </summary>
    public readonly record struct WaermepumpeR744Punkt(
        WaermepumpeR744Kanal Kanal,
        double VorlaufC,
        double VorlaufLieferC,
        double RuecklaufC,
        WaermepumpeR744Kennwert Kennwert,
        double LeistungMaxKw,
        bool NichtErreichbar,
        SimulationPufferspeicher Speicher,
        double QuelleC = double.NaN);
}
