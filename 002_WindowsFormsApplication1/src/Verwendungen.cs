/*
 * Answers "where is this entry used?" questions for catalog and project entries of building
 * structures and building materials, always as a few counts plus, for structures, a list of
 * components. Each query packs several scalar subqueries into one result row and binds positional
 * "?" parameters strictly in the order they appear. That row is read by column index through Ganz,
 * Zahl and Text, which turn a missing row or a NULL into 0, 0d or "". Whether catalog copies are
 * found through ID_Stamm or only by name is decided per call by
 * BauteilkatalogRueckverweisSchema.Lesbar() and inserted through StoffKopie and AufbauKopie.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Verwendungsnachweis fuer die Bauteilkatalog-Masken: welche Projektaufbauten, Bauteile
    /// und Projekte fussen auf einem Katalog- oder Projekteintrag?
    ///
    /// <para>Kopien von Katalogeintraegen werden ueber den Rueckverweis (<c>ID_Stamm</c>)
    /// erkannt, sofern das Schema ihn lesbar fuehrt, sonst ueber den Bezeichner. Fehlen die
    /// optionalen Tabellen fuer Zuordnungen oder Synonyme, zaehlen diese als 0.</para>
    /// </summary>
    public static class Verwendungen
    {
        /// <summary>
        /// Table names spliced into every SQL string; they are quoted with double quotes in the
        /// statements, so they must stay free of quote characters.
        /// </summary>
        private const string TAB_BAUTEIL = "Tab_Bauteil",
            TAB_BAUTEIL_STAMM = "Tab_Bauteil_STAMM", TAB_ZONE = "Tab_Zone",
            TAB_AUFBAU = "Tab_Bauteilaufbau",
            TAB_AUFBAU_STAMM = "Tab_Bauteilaufbau_STAMM", TAB_SCHICHT = "Tab_Bauteilschicht",
            TAB_SCHICHT_STAMM = "Tab_Bauteilschicht_STAMM", TAB_STOFF = "Tab_Baustoff",
            TAB_STOFF_STAMM = "Tab_Baustoff_STAMM";

        /// <summary>Bauteile, die <paramref name="idProjektaufbau"/> verwenden - in Reihenfolge
        /// Zone-Rang/Bauteil-Rang.</summary>
        public static IReadOnlyList<VerwendungBauteil> Bauteile(int idProjektaufbau)
        {
            // The inner join drops components whose zone no longer exists; the IDs after each Rang
            // keep the order stable when ranks are equal.
            var t = DataRepository.GetDataTable(
                "SELECT b.\"ID\", b.\"ID_Zone\", z.\"Bezeichner\" AS \"Zonenname\", b.\"Bezeichner\", " +
                "b.\"Bauteilart\", b.\"Flaeche\" FROM \"" + TAB_BAUTEIL + "\" b " +
                "INNER JOIN \"" + TAB_ZONE + "\" z ON z.\"ID\" = b.\"ID_Zone\" " +
                "WHERE b.\"ID_Aufbau\" = ? ORDER BY z.\"Rang\", z.\"ID\", b.\"Rang\", b.\"ID\"",
                new DbParam("@a", idProjektaufbau));
            // A null table yields an empty list; columns map by position as ID, ID_Zone,
            // Zonenname, Bezeichner, Bauteilart, Flaeche.
            return (t?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>()).Select(r =>
                new VerwendungBauteil(
                    Ganz(r[0]), Ganz(r[1]), Text(r[2]), Text(r[3]), Text(r[4]), Zahl(r[5])
                )).ToList();
        }

        /// <summary>Verwendung eines Projektaufbaus (<paramref name="idAufbau"/>): seine Bauteile,
        /// die gleichnamigen Aufbauten anderer Projekte samt deren Bauteilen und die Bauteile
        /// gleichnamiger Katalogaufbauten - gefunden ueber den Bezeichner.</summary>
        public static AufbauVerwendung Projektaufbau(int idAufbau)
        {
            // One row with three counts, each bound to the same ID: other projects having a
            // structure with the same name, components on those structures, and catalog components
            // whose catalog structure has that name. If one other project holds two same-named
            // structures, the project counts once but the components of both are counted.
            var t = DataRepository.GetDataTable(
                "SELECT (SELECT COUNT(DISTINCT a.\"ID_Projekt\") FROM \"" + TAB_AUFBAU + "\" a, \"" + TAB_AUFBAU + "\" e " +
                "  WHERE e.\"ID\" = ? AND a.\"Bezeichner\" = e.\"Bezeichner\" AND a.\"ID_Projekt\" <> e.\"ID_Projekt\"), "
                + "(SELECT COUNT(*) FROM \"" + TAB_BAUTEIL + "\" b INNER JOIN \"" + TAB_AUFBAU + "\" a ON a.\"ID\" = b.\"ID_Aufbau\" "
                + "  INNER JOIN \"" + TAB_AUFBAU + "\" e ON a.\"Bezeichner\" = e.\"Bezeichner\" AND a.\"ID_Projekt\" <> e.\"ID_Projekt\" "
                + "  WHERE e.\"ID\" = ?), "
                + "(SELECT COUNT(*) FROM \"" + TAB_BAUTEIL_STAMM + "\" b INNER JOIN \"" + TAB_AUFBAU_STAMM + "\" k ON k.\"ID\" = b.\"ID_Aufbau\" "
                + "  INNER JOIN \"" + TAB_AUFBAU + "\" e ON k.\"Bezeichner\" = e.\"Bezeichner\" WHERE e.\"ID\" = ?)",
                new DbParam("@a1", idAufbau), new DbParam("@a2", idAufbau), new DbParam("@a3", idAufbau));
            // With no row, w stays null and every Ganz(w?[i]) below becomes 0.
            var w = t?.Rows.Count > 0 ? t.Rows[0] : null;
            // The structure's own components come from a separate query, not from the counting
            // row.
            return new AufbauVerwendung(Bauteile(idAufbau),
                Ganz(w?[0]), Ganz(w?[1]), Ganz(w?[2]));
        }

        /// <summary>Verwendung eines Katalogaufbaus (<paramref name="idAufbau"/> aus
        /// <c>Tab_Bauteilaufbau_STAMM</c>): die Projektkopien ausserhalb von
        /// <paramref name="idProjekt"/> und deren Bauteile, die Katalogbauteile am Eintrag selbst
        /// sowie die Bauteile der Kopie im geoeffneten Projekt.</summary>
        public static AufbauVerwendung Katalogaufbau(int idAufbau, int? idProjekt)
        {
            // With no open project the parameter is DBNull, so "? IS NULL" is true and the project
            // exclusion in the first two counts falls away.
            object p = idProjekt.HasValue ? idProjekt.Value : (object)DBNull.Value;
            // Decides whether copies are matched via ID_Stamm with a name fallback, or by name
            // only.
            bool rueck = BauteilkatalogRueckverweisSchema.Lesbar();
            string aufbauKopie = AufbauKopie(rueck);
            // The nine parameters follow the order of the "?" placeholders (k1, p1, p2, k2, p3,
            // p4, k3, k4, p5). The fourth column is the lowest-ID copy in the open project; with p
            // as DBNull, "ID_Projekt = ?" never holds, so it is NULL.
            var t = DataRepository.GetDataTable(
                "SELECT (SELECT COUNT(DISTINCT a.\"ID_Projekt\") FROM \"" + TAB_AUFBAU + "\" a INNER JOIN \"" + TAB_AUFBAU_STAMM + "\" k "
                + "  ON " + aufbauKopie + " WHERE k.\"ID\" = ? AND (? IS NULL OR a.\"ID_Projekt\" <> ?)), "
                + "(SELECT COUNT(*) FROM \"" + TAB_BAUTEIL + "\" b INNER JOIN \"" + TAB_AUFBAU + "\" a ON a.\"ID\" = b.\"ID_Aufbau\" "
                + "  INNER JOIN \"" + TAB_AUFBAU_STAMM + "\" k ON " + aufbauKopie
                + "  WHERE k.\"ID\" = ? AND (? IS NULL OR a.\"ID_Projekt\" <> ?)), "
                + "(SELECT COUNT(*) FROM \"" + TAB_BAUTEIL_STAMM + "\" WHERE \"ID_Aufbau\" = ?), " +
                // Kopie des geoeffneten Projektes; der erste Treffer reicht.
                "(SELECT a.\"ID\" FROM \"" + TAB_AUFBAU + "\" a INNER JOIN \"" + TAB_AUFBAU_STAMM + "\" k ON " + aufbauKopie
                + "   WHERE k.\"ID\" = ? AND a.\"ID_Projekt\" = ? ORDER BY a.\"ID\" LIMIT 1)",
                new DbParam("@k1", idAufbau),
                new DbParam("@p1", p), new DbParam("@p2", p),
                new DbParam("@k2", idAufbau),
                new DbParam("@p3", p), new DbParam("@p4", p),
                new DbParam("@k3", idAufbau),
                new DbParam("@k4", idAufbau), new DbParam("@p5", p));
            // A missing row or a NULL copy ID gives an empty component list instead of a second
            // query.
            var w = t?.Rows.Count > 0 ? t.Rows[0] : null;
            return new AufbauVerwendung(
                w == null || w[3] is DBNull
                    ? (IReadOnlyList<VerwendungBauteil>)Array.Empty<VerwendungBauteil>()
                    : Bauteile(Ganz(w[3])),
                Ganz(w?[0]), Ganz(w?[1]), Ganz(w?[2]));
        }

        /// <summary>Verwendung eines Katalogbaustoffs (<paramref name="idBaustoff"/> aus
        /// <c>Tab_Baustoff_STAMM</c>): Katalog- und Projektaufbauten mit dem Baustoff in einer
        /// Schicht, die Bauteile daran, die Projekte mit einer Kopie des Baustoffs sowie
        /// Zuordnungen und Synonyme.</summary>
        public static BaustoffVerwendung Katalogbaustoff(int idBaustoff)
        {
            // stofffilter carries its own "?" and is embedded twice, so the second and third
            // counts each consume one parameter for it.
            bool rueck = BauteilkatalogRueckverweisSchema.Lesbar();
            var stofffilter = "SELECT p.\"ID\" FROM \"" + TAB_STOFF + "\" p INNER JOIN \"" + TAB_STOFF_STAMM + "\" st ON "
                + StoffKopie(rueck) + " WHERE st.\"ID\" = ?";
            // Missing optional tables become the literal 0, which keeps the row at seven columns
            // so w[5] and w[6] stay valid.
            bool hatZuordnung = DataRepository.TabelleVorhanden("Tab_Baustoffzuordnung");
            bool hatSynonym = DataRepository.TabelleVorhanden("Tab_Baustoffsynonym_STAMM");
            var ps = new List<DbParam>();
            // Each call creates a parameter with the material ID and appends it, so call order
            // equals binding order.
            DbParam Id(string n) { var p = new DbParam(n, idBaustoff); ps.Add(p); return p; }
            // Columns: catalog structures using the material, project structures using any copy of
            // it, components on those project structures, catalog components, projects holding a
            // copy, assignments, synonyms.
            var sql = "SELECT (SELECT COUNT(DISTINCT \"ID_Aufbau\") FROM \"" + TAB_SCHICHT_STAMM + "\" WHERE \"ID_Baustoff\" = ?), "
                + "(SELECT COUNT(DISTINCT \"ID_Aufbau\") FROM \"" + TAB_SCHICHT + "\" WHERE \"ID_Baustoff\" IN (" + stofffilter + ")), "
                + "(SELECT COUNT(*) FROM \"" + TAB_BAUTEIL + "\" WHERE \"ID_Aufbau\" IN "
                + "  (SELECT \"ID_Aufbau\" FROM \"" + TAB_SCHICHT + "\" WHERE \"ID_Baustoff\" IN (" + stofffilter + "))), "
                + "(SELECT COUNT(*) FROM \"" + TAB_BAUTEIL_STAMM + "\" WHERE \"ID_Aufbau\" IN "
                + "  (SELECT \"ID_Aufbau\" FROM \"" + TAB_SCHICHT_STAMM + "\" WHERE \"ID_Baustoff\" = ?)), " +
                "(SELECT COUNT(DISTINCT p.\"ID_Projekt\") FROM \"" + TAB_STOFF + "\" p " +
                "INNER JOIN \"" + TAB_STOFF_STAMM + "\" st ON " + StoffKopie(rueck)
                + " WHERE st.\"ID\" = ?)" +
                // Zuordnungen; ohne die Tabelle zaehlen sie als 0.
                ", " + (hatZuordnung
                    ? "(SELECT COUNT(*) FROM \"Tab_Baustoffzuordnung\" WHERE \"ID_Baustoff\" = ?)"
                    : "0") +
                // Synonyme; ohne die Tabelle zaehlen sie als 0.
                ", " + (hatSynonym
                    ? "(SELECT COUNT(*) FROM \"Tab_Baustoffsynonym_STAMM\" WHERE \"ID_Baustoff\" = ?)"
                    : "0");
            // Five placeholders are always present; the sixth and seventh exist only when their
            // table is included, so the parameter count matches the SQL.
            Id("@s1"); Id("@s2"); Id("@s3"); Id("@s4"); Id("@s5");
            if (hatZuordnung) Id("@s6");
            if (hatSynonym) Id("@s7");
            var t = DataRepository.GetDataTable(sql, ps.ToArray());
            var w = t?.Rows.Count > 0 ? t.Rows[0] : null;
            // Without a result row the shared empty value is returned rather than a zeroed new
            // instance.
            if (w == null) return BaustoffVerwendung.Leer;
            return new BaustoffVerwendung(Ganz(w[0]), Ganz(w[1]), Ganz(w[2]),
                Ganz(w[3]), Ganz(w[4]), Ganz(w[5]), Ganz(w[6]));
        }

        /// <summary>Verwendung eines Projektbaustoffs (<paramref name="idBaustoff"/> aus
        /// <c>Tab_Baustoff</c>): Projektaufbauten mit dem Baustoff in einer Schicht und deren
        /// Bauteile; das eigene Projekt zaehlt, sobald ein Aufbau ihn verwendet.</summary>
        public static BaustoffVerwendung Projektbaustoff(int idBaustoff)
        {
            // Two counts bound to the same ID: structures with a layer of this material, and
            // components on those structures.
            var t = DataRepository.GetDataTable(
                "SELECT (SELECT COUNT(DISTINCT \"ID_Aufbau\") FROM \"" + TAB_SCHICHT + "\" WHERE \"ID_Baustoff\" = ?), "
                + "(SELECT COUNT(*) FROM \"" + TAB_BAUTEIL + "\" WHERE \"ID_Aufbau\" IN "
                + "  (SELECT \"ID_Aufbau\" FROM \"" + TAB_SCHICHT + "\" WHERE \"ID_Baustoff\" = ?))",
                new DbParam("@s1", idBaustoff), new DbParam("@s2", idBaustoff));
            var w = t?.Rows.Count > 0 ? t.Rows[0] : null;
            int aufbauten = Ganz(w?[0]);
            // Catalog-only fields are 0; the project count is derived, e.g. 3 using structures
            // give 1, none give 0.
            return new BaustoffVerwendung(0, aufbauten, Ganz(w?[1]), 0, aufbauten > 0 ? 1 : 0, 0, 0);
        }

        /// <summary>Synonyme eines Katalogbaustoffeintrags (<paramref name="idKatalogbaustoff"/>
        /// aus <c>Tab_Baustoff_STAMM</c>), angezeigt mit Quelle.</summary>
        public static IReadOnlyList<BaustoffSynonymzeile> Synonyme(int idKatalogbaustoff)
        {
            // Without the synonym table the list is empty and no query is issued.
            if (!DataRepository.TabelleVorhanden("Tab_Baustoffsynonym_STAMM")) return Array.Empty<BaustoffSynonymzeile>();
            // Sorted by language, then name, with ID breaking ties.
            var t = DataRepository.GetDataTable(
                "SELECT \"Materialname\", \"Sprache\", \"Quelle\" FROM \"Tab_Baustoffsynonym_STAMM\" "
                + "WHERE \"ID_Baustoff\" = ? ORDER BY \"Sprache\", \"Materialname\", \"ID\"",
                new DbParam("@s", idKatalogbaustoff));
            return (t?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
                .Select(r => new BaustoffSynonymzeile(Text(r[0]), Text(r[1]), Text(r[2]))).ToList();
        }

        /// <summary>
        /// Expects the aliases p (project material) and st (catalog material) in the surrounding
        /// query. With the back-reference, a copy matches by ID_Stamm, and only copies without
        /// ID_Stamm fall back to name plus manufacturer; IS compares null-safely, so two entries
        /// without manufacturer match.
        /// </summary>
        internal static string StoffKopie(bool rueck) =>
            rueck
                ? "(p.\"ID_Stamm\" = st.\"ID\" OR (p.\"ID_Stamm\" IS NULL AND st.\"Bezeichner\" = p.\"Bezeichner\" "
                  + "AND st.\"Hersteller\" IS p.\"Hersteller\"))"
                : "st.\"Bezeichner\" = p.\"Bezeichner\" AND st.\"Hersteller\" IS p.\"Hersteller\"";
        /// <summary>
        /// Expects the aliases a (project structure) and k (catalog structure); unlike materials,
        /// the name alone decides, and a copy whose ID_Stamm points elsewhere is not matched by
        /// name.
        /// </summary>
        internal static string AufbauKopie(bool rueck) =>
            rueck
                ? "(a.\"ID_Stamm\" = k.\"ID\" OR (a.\"ID_Stamm\" IS NULL AND k.\"Bezeichner\" = a.\"Bezeichner\"))"
                : "k.\"Bezeichner\" = a.\"Bezeichner\"";
        /// <summary>
        /// NULL, DBNull or a missing row becomes 0; conversion ignores the current culture.
        /// </summary>
        private static int Ganz(object o) => o != null && !(o is DBNull) ? Convert.ToInt32(o, CultureInfo.InvariantCulture) : 0;
        /// <summary>
        /// Same null handling as Ganz, returning 0d for areas.
        /// </summary>
        private static double Zahl(object o) => o != null && !(o is DBNull) ? Convert.ToDouble(o, CultureInfo.InvariantCulture) : 0d;
        /// <summary>
        /// Same null handling, returning "" so callers never receive null text.
        /// </summary>
        private static string Text(object o) => o != null && !(o is DBNull) ? Convert.ToString(o, CultureInfo.InvariantCulture) : "";
    }
}
