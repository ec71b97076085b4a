using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Gaben des KI-Assistenten: er braucht keine eigenen; Aufrufkontext und Feldwerte legt
        /// die Wurzel beim Öffnen ein.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? KiAssistentGaben(int idProjekt) => new Dictionary<string, object?>();
    }
}
