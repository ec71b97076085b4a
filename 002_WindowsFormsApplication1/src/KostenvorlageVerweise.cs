using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Die Verweisquellen der Kostenvorlagen an einer Stelle. Verweise aus den Vorlagenpositionen
    /// zählen nicht; die Projektwerte sind immer dabei.</summary>
    public static class KostenvorlageVerweise
    {
        /// <summary>
        /// Project values are always added as a source. References from the positions table are
        /// removed afterwards, so a template that only its own positions point at still counts as
        /// unreferenced.
        /// </summary>
        public const string TAB_VORLAGE = "Tab_KostenVorlage";
        public const string TAB_POSITION = "Tab_KostenVorlagePosition";

        /// <summary>Eine Tabelle mit dieser Endung ist ein Benutzerkatalog.</summary>
        public const string KATALOG_ENDUNG = "_STAMM";
        public static readonly (string Tabelle, string Feld) PROJEKTWERTE = ("Tab_ProjektWerte", "VorlageID");

        public static System.Collections.Generic.List<(string Tabelle, string Feld)> Alle(DbVorgang v = null)
        {
            return Fremdschluesselverweise.Vereinigt(
                TAB_VORLAGE, new[] { PROJEKTWERTE }, v)
                .Where(x => !string.Equals(x.tabelle, TAB_POSITION, System.StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        public static System.Collections.Generic.List<(string Tabelle, string Feld)> Kataloge(DbVorgang v = null)
        {
            return Alle(v).Where(x => IstKatalog(x.Tabelle)).ToList();
        }

        public static bool IstKatalog(string tabelle)
        {
            // Null yields false. The suffix test ignores case, so "Tab_X_stamm" is a catalogue
            // too.
            return tabelle != null && tabelle.EndsWith(KATALOG_ENDUNG, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Nicht-Standard-Vorlagen, die nicht nur gelesen werden und auf die niemand mehr zeigt.</summary>
        public static string SqlWaisen(System.Collections.Generic.IEnumerable<(string Tabelle, string Feld)> verweise)
        {
            // A null source list is handled like an empty one.
            var nach = verweise != null ? verweise.ToList() : new System.Collections.Generic.List<(string, string)>();
            if (nach.Count == 0)
            {
                // Ohne Verweisquellen wäre jede Nicht-Standard-Vorlage eine Waise; daher keine Treffer.
                return "SELECT v.\"ID\" FROM \"Tab_KostenVorlage\" AS v WHERE 0";
            }
            // A NULL flag counts as 0, so templates with IstStandard or ReadOnly unset are still
            // candidates.
            return "SELECT v.\"ID\" FROM \"Tab_KostenVorlage\" AS v" +
                " WHERE IFNULL(v.\"IstStandard\", 0) = 0" +
                " AND IFNULL(v.\"ReadOnly\", 0) = 0" +
                Fremdschluesselverweise.BedingungOhneVerweis("v", "ID", nach) +
                " ORDER BY v.\"ID\"";
        }

        public static string SqlZaehleWaisen(System.Collections.Generic.IEnumerable<(string Tabelle, string Feld)> verweise)
        {
            // The orphan query becomes a subquery, so the no-source case counts 0.
            return "SELECT COUNT(*) FROM (" + SqlWaisen(verweise) + ")";
        }
    }
}
