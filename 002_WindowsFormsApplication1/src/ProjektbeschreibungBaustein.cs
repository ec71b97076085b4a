using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Baustein der Projektbeschreibung im Bericht: die Gebäude eines Stands.</summary>
    internal static class ProjektbeschreibungBaustein
    {
        /// <summary>Die Ergebniszeilen der Gebäude des Stands in Projektreihenfolge; ohne Stand oder
        /// Ergebnis keine.</summary>
        internal static IEnumerable<ErgebnisGebaeudeModel> GebaeudeZeilen(VariantenDaten stamm)
            => (stamm?.Ergebnis?.Gebaeude ?? Enumerable.Empty<ErgebnisGebaeudeModel>()).Where(g => g != null);
    }
}
