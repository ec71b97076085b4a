using System.Collections.Generic;
using System.Threading;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Protokoll eines Simulationslaufs: die Warnungen, die der Lauf sammelt. Jeder
    /// Ablauf (Thread oder asynchroner Fluss) führt sein eigenes aktuelles Protokoll.
    /// </summary>
    public sealed class SimulationProtokoll
    {
        private static readonly AsyncLocal<SimulationProtokoll> _aktuell = new AsyncLocal<SimulationProtokoll>();

        private readonly HashSet<string> _schluessel = new HashSet<string>();
        private readonly List<string> _warnungen = new List<string>();

        /// <summary>Das Protokoll des laufenden Ablaufs; beim ersten Zugriff ein neues.</summary>
        public static SimulationProtokoll Aktuell => _aktuell.Value ??= new SimulationProtokoll();

        /// <summary>Die gesammelten Warnungen in der Reihenfolge ihres Eintrags.</summary>
        public IReadOnlyList<string> Warnungen => _warnungen;

        /// <summary>
        /// Trägt die Warnung ein, aber je Schlüssel nur beim ersten Mal; spätere Warnungen mit
        /// demselben Schlüssel entfallen.
        /// </summary>
        public void WarnungEinmal(string schluessel, string text)
        {
            lock (_warnungen)
            {
                if (_schluessel.Add(schluessel ?? "")) _warnungen.Add(text ?? "");
            }
        }
    }
}
