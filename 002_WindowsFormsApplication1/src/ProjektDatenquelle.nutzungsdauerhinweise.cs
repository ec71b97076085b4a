using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Die Hinweise der Wirtschaftlichkeit auf Investitionspositionen ohne Nutzungsdauer.</summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Je Investitionsposition, die das Projekt zählt (<see cref="KostenpostenVerbaut"/>), ohne
        /// Nutzungsdauer ein Hinweis mit ihrem Namen: sie bekommt weder Ersatz noch Restwert. Leer,
        /// wenn jede eine hat.
        /// </summary>
        private static IReadOnlyList<string> Nutzungsdauerhinweise(int idProjekt) =>
            KostenpostenVerbaut(idProjekt).Where(k => k.Kategorie == KATEGORIE_INVESTITION && !k.Zuschuss && k.Nutzungsdauer == null)
                .Select(k => (k.Name.Length > 0 ? k.Name : k.Positionsart) + ": " + MyResource.Resource.WIRT_AE_4_TEILWEISE).ToList();
    }
}
