/*
 * Reads, adds and removes the synonym names of catalog materials in Tab_Baustoffsynonym_STAMM.
 * Hinzufuegen and Entfernen return null on success and a resource message otherwise, and both call
 * Lesen to check the existing rows first. Rows added here are written with ReadOnly 0 and source
 * QUELLE_ANWENDER, and only rows with ReadOnly 0 can be deleted, so shipped entries stay in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ausgeliefert is true when the row's ReadOnly column holds a nonzero number.
    /// </summary>
    public sealed record Baustoffsynonymeintrag(int Id, string Materialname, string Sprache, string Quelle,
                                                bool Ausgeliefert);

    /// <summary>
    /// Die Synonyme der Baustoffe - die anhaengenden Namen, unter denen andere Quellen denselben
    /// Stoff nennen. Hier werden sie gelesen, angehaengt und entfernt.
    /// </summary>
    public static class BaustoffsynonymCtrl
    {
        /// <summary>Gleiche Art wie die ausgelieferten Synonyme</summary>
        public const string QUELLE_ANWENDER = "Anwender";

        /// <summary>Die zulaessigen Sprachen</summary>
        public static readonly IReadOnlyList<string> SPRACHEN = new[] { "de", "en" };

        private static string Tab => "Tab_Baustoffsynonym_STAMM";

        public static IReadOnlyList<Baustoffsynonymeintrag> Lesen(int idKatalogbaustoff)
        {
            // A missing table yields an empty list rather than an error.
            if (!DataRepository.TabelleVorhanden(Tab)) return Array.Empty<Baustoffsynonymeintrag>();
            var t = DataRepository.GetDataTable(
                "SELECT \"ID\", \"Materialname\", \"Sprache\", \"Quelle\", \"ReadOnly\" FROM \"" + Tab + "\" "
              + "WHERE \"ID_Baustoff\" = ? ORDER BY \"Sprache\", \"Materialname\", \"ID\"",
                new DbParam("@s", idKatalogbaustoff));
            // A null table counts as no rows. A null Quelle becomes "", and a null ReadOnly counts
            // as not shipped.
            return (t?.Rows.Cast<System.Data.DataRow>() ?? Enumerable.Empty<System.Data.DataRow>())
                   .Select(r => new Baustoffsynonymeintrag(
                       Convert.ToInt32(r[0], System.Globalization.CultureInfo.InvariantCulture),
                       Convert.ToString(r[1], System.Globalization.CultureInfo.InvariantCulture),
                       Convert.ToString(r[2], System.Globalization.CultureInfo.InvariantCulture),
                       r[3] is DBNull ? "" : Convert.ToString(r[3], System.Globalization.CultureInfo.InvariantCulture),
                       !(r[4] is DBNull) && Convert.ToInt64(r[4], System.Globalization.CultureInfo.InvariantCulture) != 0))
                   .ToList();
        }

        /// <summary>Ein eigenes Synonym anhaengen. Null wenn es geklappt ist.</summary>
        public static string Hinzufuegen(int idKatalogbaustoff, string materialname, string sprache)
        {
            string name = (materialname ?? "").Trim();
            // Checks run in this order: trimmed length from 1 to 120, language exactly "de" or
            // "en" (case-sensitive), table present, catalog material exists. The message of the
            // first failing check is returned.
            if (name.Length == 0 || name.Length > 120)
                return MyResource.Resource.BST_SYN_NAME_UNGUELTIG;
            if (!SPRACHEN.Contains(sprache))
                return MyResource.Resource.BST_SYN_SPRACHE_UNGUELTIG;
            if (!DataRepository.TabelleVorhanden(Tab))
                return MyResource.Resource.BST_SYN_TABELLE_FEHLT;
            if (new BaustoffCtrl().LesenKatalogsatz(idKatalogbaustoff) == null)
                return MyResource.Resource.BST_SYN_STOFF_FEHLT;

            // A duplicate means the same language and the same name ignoring case. For example,
            // "beton" clashes with "Beton" in "de", but the same name in "en" is allowed.
            foreach (var s in Lesen(idKatalogbaustoff))
                if (s.Sprache == sprache && string.Equals(s.Materialname, name, StringComparison.OrdinalIgnoreCase))
                    return MyResource.Resource.BST_SYN_DOPPELT;

            // The row is inserted with ReadOnly 0, which is what later lets Entfernen delete it.
            DataRepository.ExecuteNonQuery(
                "INSERT INTO \"" + Tab + "\" (\"Materialname\", \"Sprache\", \"ID_Baustoff\", \"Quelle\", \"ReadOnly\") "
              + "VALUES (?, ?, ?, ?, 0)",
                new DbParam("@n", name), new DbParam("@s", sprache),
                new DbParam("@b", idKatalogbaustoff), new DbParam("@q", QUELLE_ANWENDER));
            return null;
        }

        /// <summary>Ein vom Anwender angehaengtes Synonym entfernen - die mitgelieferten bleiben bestehen.</summary>
        public static string Entfernen(int idKatalogbaustoff, int idSynonym)
        {
            // The lookup is limited to the given material, so a synonym id that belongs to another
            // material reports "not found".
            var s = Lesen(idKatalogbaustoff).FirstOrDefault(x => x.Id == idSynonym);
            if (s == null) return MyResource.Resource.BST_SYN_NICHT_GEFUNDEN;
            if (s.Ausgeliefert) return MyResource.Resource.BST_SYN_AUSGELIEFERT;

            // The DELETE repeats the material and ReadOnly conditions, so a row that changed after
            // Lesen is left untouched. Null is returned whether or not a row was deleted.
            DataRepository.ExecuteNonQuery(
                "DELETE FROM \"" + Tab + "\" WHERE \"ID\" = ? AND \"ID_Baustoff\" = ? AND \"ReadOnly\" = 0",
                new DbParam("@i", idSynonym), new DbParam("@b", idKatalogbaustoff));
            return null;
        }
    }
}
