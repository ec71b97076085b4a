/*
 * Copies each plant's first and second heat sink from Z_AnlageSenke into the old single-sink
 * columns of Tab_Energieanlagen, using generated SQL. Abbildung pairs each old column with a
 * correlated subquery that picks the sink at a given rank. Bedingung limits the work to plants
 * that have a heat sink and whose columns differ from those subqueries. The same condition drives
 * both the UPDATE and the COUNT check. Public entry points first verify the schema, then run for
 * one plant, one project or all plants, in the caller's transaction or in their own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Führt die Altspalten der Energieanlage (WS_Ziel, WS_Typ, WS_ID_Puffer, WS_Ladeprio,
    /// WS_Ladegrenze, WS_Ladeprio_PV, WS_Ziel2, WS_ID_Puffer2, WS_Ladeprio2, WS_Ladegrenze2) nach
    /// – aus Z_AnlageSenke, nach Rang. Eine Anlage ohne Senke behält ihre Altspalten unberührt.
    /// </summary>
    public static class SenkenAltspalten
    {
        public const string TAB_ANLAGEN = "Tab_Energieanlagen";
        public const string TAB_SENKEN = "Z_AnlageSenke";

        /// <summary>
        /// Each filter carries exactly one ? placeholder, so the caller passes exactly one
        /// parameter with it; the empty default filter needs none.
        /// </summary>
        private const string FILTER_ANLAGE = " AND \"ID\" = ?";
        private const string FILTER_PROJEKT = " AND \"ID_Projekt\" = ?";

        /// <summary>
        /// Die Wärmeabnehmer sind die Einträge ohne Kopplungsseite und ohne Kältesenke – soweit
        /// das Schema die Spalten führt.
        /// </summary>
        private static string Waermesenke(string praefix, bool mitSeite, bool mitLieferung)
        {
            // With both flags false this returns an empty string and every sink row counts, so
            // older schemas without these columns still work.
            return (mitSeite ? " AND " + praefix + "\"Kopplungsseite\" IS NULL" : "") +
                   (mitLieferung ? " AND " + praefix + "\"Kaeltesenke\" = 0" : "");
        }

        private static string Zeile(string ausdruck, int versatz, bool mitSeite, bool mitLieferung)
        {
            // Correlated scalar subquery for the current plant row. Rang orders the sinks and ID
            // breaks ties, so the choice is deterministic. Example: versatz 1 with mitSeite gives
            // "... AND s."Kopplungsseite" IS NULL ORDER BY s."Rang", s."ID" LIMIT 1 OFFSET 1", the
            // second-ranked heat sink. With no such row the subquery yields NULL.
            return "(SELECT " + ausdruck + " FROM \"Z_AnlageSenke\" s" +
                   " WHERE s.\"ID_Anlage\" = \"Tab_Energieanlagen\".\"ID\"" +
                   Waermesenke("s.", mitSeite, mitLieferung) +
                   " ORDER BY s.\"Rang\", s.\"ID\" LIMIT 1 OFFSET " + versatz.ToString(CultureInfo.InvariantCulture) + ")";
        }

        private static readonly string[] PUFFER_ZIELE = { "PufferHeizung", "PufferBrauchwasser", "PufferKombi", "PufferProzess" };
        private static readonly string[] KAELTE_ZIELE = { "Kaeltekreis", "Raumkuehlung", "Prozesskaelte" };

        /// <summary>
        /// Die nachgeführten Altspalten.
        /// </summary>
        public static readonly IReadOnlyList<string> SPALTEN = new[]
        {
            "WS_Ziel", "WS_Typ", "WS_ID_Puffer", "WS_Ladeprio", "WS_Ladegrenze", "WS_Ladeprio_PV",
            "WS_Ziel2", "WS_ID_Puffer2", "WS_Ladeprio2", "WS_Ladegrenze2"
        };

        /// <summary>
        /// Zielnamen, für die die Altspalte WS_Ziel leer bleibt.
        /// </summary>
        private static readonly string[] OHNE_ALTSPALTE = KAELTE_ZIELE.Concat(new[] { "Sorptionsantrieb", "PufferSorption" }).ToArray();

        /// <summary>
        /// WS_Ziel aus dem Ziel der Senke; leer für die Ziele in OHNE_ALTSPALTE.
        /// </summary>
        private static string ZielAusdruck
        {
            // Example: a sink with Ziel 'Raumkuehlung' or 'PufferSorption' writes NULL, while
            // 'PufferHeizung' is copied as it is.
            get { return "CASE WHEN s.\"Ziel\" IN (" + Liste(OHNE_ALTSPALTE) + ") THEN NULL ELSE s.\"Ziel\" END"; }
        }

        /// <summary>
        /// Der Puffer nur bei Pufferzielen mit gesetzter Puffer-ID.
        /// </summary>
        private static string PufferAusdruck
        {
            // The CASE has no ELSE, so any other target, or a puffer target with ID_Puffer 0 or
            // NULL, yields NULL.
            get { return "CASE WHEN s.\"Ziel\" IN (" + Liste(PUFFER_ZIELE) + ") AND s.\"ID_Puffer\" > 0 THEN s.\"ID_Puffer\" END"; }
        }

        /// <summary>Die Altspalten und ihr Senken-Ausdruck (mit Versatz 0 bzw. 1).</summary>
        internal static IReadOnlyList<(string, string)> Abbildung(bool mitSeite, bool mitLieferung)
        {
            // WS_Typ and WS_Ladeprio_PV only come from the first sink. The numeric columns are
            // wrapped in COALESCE, so a plant with one heat sink gets WS_Ziel2 and WS_ID_Puffer2
            // NULL but WS_Ladeprio2 and WS_Ladegrenze2 0.
            return new[]
            {
                ValueTuple.Create("WS_Ziel", Zeile(ZielAusdruck, 0, mitSeite, mitLieferung)),
                ValueTuple.Create("WS_Typ", Zeile("s.\"Bedarfsart\"", 0, mitSeite, mitLieferung)),
                ValueTuple.Create("WS_ID_Puffer", Zeile(PufferAusdruck, 0, mitSeite, mitLieferung)),
                ValueTuple.Create("WS_Ladeprio", "COALESCE(" + Zeile("s.\"Ladeprio\"", 0, mitSeite, mitLieferung) + ", 0)"),
                ValueTuple.Create("WS_Ladegrenze", "COALESCE(" + Zeile("s.\"Ladegrenze\"", 0, mitSeite, mitLieferung) + ", 0)"),
                ValueTuple.Create("WS_Ladeprio_PV", "COALESCE(" + Zeile("s.\"Ladeprio_PV\"", 0, mitSeite, mitLieferung) + ", 0)"),
                ValueTuple.Create("WS_Ziel2", Zeile(ZielAusdruck, 1, mitSeite, mitLieferung)),
                ValueTuple.Create("WS_ID_Puffer2", Zeile(PufferAusdruck, 1, mitSeite, mitLieferung)),
                ValueTuple.Create("WS_Ladeprio2", "COALESCE(" + Zeile("s.\"Ladeprio\"", 1, mitSeite, mitLieferung) + ", 0)"),
                ValueTuple.Create("WS_Ladegrenze2", "COALESCE(" + Zeile("s.\"Ladegrenze\"", 1, mitSeite, mitLieferung) + ", 0)")
            };
        }

        private static string Bedingung(bool mitSeite, bool mitLieferung, string filter)
        {
            // The IN subquery keeps plants without a heat sink out entirely. The OR over all
            // columns selects only rows where at least one column differs. IS NOT is used instead
            // of <> so that rows where a column or its expression is NULL are compared as well. 1
            // = 1 lets the sink filter start with AND.
            return " WHERE \"ID\" IN (SELECT \"ID_Anlage\" FROM \"Z_AnlageSenke\" WHERE 1 = 1" +
                   Waermesenke("", mitSeite, mitLieferung) + ")" + filter +
                   " AND (" + string.Join(" OR ", Abbildung(mitSeite, mitLieferung)
                       .Select(a => "\"" + a.Item1 + "\" IS NOT " + a.Item2)) + ")";
        }

        /// <summary>Die Aktualisierung der abweichenden Anlagen.</summary>
        internal static string SqlNachfuehren(bool mitSeite, bool mitLieferung, string filter = "")
        {
            // The SET expressions reuse the same correlated subqueries as the WHERE clause.
            // Unchanged plants are skipped, so the affected row count equals the number of plants
            // actually corrected.
            return "UPDATE \"" + TAB_ANLAGEN + "\" SET " + string.Join(", ", Abbildung(mitSeite, mitLieferung)
                       .Select(a => "\"" + a.Item1 + "\" = " + a.Item2)) +
                   Bedingung(mitSeite, mitLieferung, filter);
        }

        /// <summary>Die Prüfung – Zahl der abweichenden Anlagen.</summary>
        internal static string SqlAbweichungen(bool mitSeite, bool mitLieferung, string filter = "")
        {
            // Uses the same condition as the update, so after a full Nachfuehren run this should
            // count 0.
            return "SELECT COUNT(*) FROM \"" + TAB_ANLAGEN + "\"" + Bedingung(mitSeite, mitLieferung, filter);
        }

        /// <summary>
        /// Ohne Senken-Tabelle oder ohne eine der Altspalten entfällt die Nachführung.
        /// </summary>
        private static bool Moeglich()
        {
            try
            {
                // Any exception during the schema check is treated as "not possible", and the
                // callers then return 0 without touching data.
                return DataRepository.TabelleVorhanden(TAB_SENKEN) && SPALTEN.All(s => DataRepository.SpalteVorhanden(TAB_ANLAGEN, s));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Mit/ohne Abgangsseiten (Kopplung) und Lieferungsziele (Kälte) – aus dem geführten Schema.</summary>
        private static bool MitSeite()
        {
            return KaelteWaermeKopplungSchema.SenkenspalteVorhanden();
        }

        private static bool MitLieferung()
        {
            return KaeltelieferungSchema.SenkenspalteVorhanden();
        }

        public static int NachfuehrenAnlage(DbVorgang v, int idAnlage)
        {
            // Non-positive IDs return 0 before any database access.
            if (idAnlage <= 0 || !Moeglich()) return 0;
            return Ausfuehren(v, SqlNachfuehren(MitSeite(), MitLieferung(), FILTER_ANLAGE), new DbParam("@anl", DbParamTyp.Integer) { Wert = idAnlage });
        }

        public static int NachfuehrenProjekt(DbVorgang v, int idProjekt)
        {
            if (idProjekt <= 0 || !Moeglich()) return 0;
            return Ausfuehren(v, SqlNachfuehren(MitSeite(), MitLieferung(), FILTER_PROJEKT), new DbParam("@proj", DbParamTyp.Integer) { Wert = idProjekt });
        }

        public static int NachfuehrenAlle(DbVorgang v)
        {
            // Passes no parameters, because the default filter has no placeholder.
            return Moeglich() ? Ausfuehren(v, SqlNachfuehren(MitSeite(), MitLieferung()), new DbParam[0]) : 0;
        }

        public static int Abweichungen()
        {
            if (!Moeglich()) return 0;
            object w = DataRepository.ExecuteScalar(SqlAbweichungen(MitSeite(), MitLieferung()), new DbParam[0]);
            // Runs outside any transaction. A null or DBNull result counts as 0.
            return (w == null || w == DBNull.Value) ? 0 : Convert.ToInt32(w, CultureInfo.InvariantCulture);
        }

        private static int Ausfuehren(DbVorgang v, string sql, params DbParam[] parameter)
        {
            // With a caller's transaction the statement joins it without committing, so the caller
            // decides on commit or rollback. A negative result is clamped to 0.
            if (v != null) return Math.Max(0, v.Ausfuehren(sql, parameter));
            // Without a transaction a local one is opened, committed after the statement and
            // disposed by using.
            using (var lokal = DataRepository.Vorgang())
            {
                var n = Math.Max(0, lokal.Ausfuehren(sql, parameter));
                lokal.Commit();
                return n;
            }
        }
        private static string Liste(IEnumerable<string> werte)
        {
            // Wraps each value in single quotes for an IN list, e.g. 'Kaeltekreis',
            // 'Raumkuehlung'. It is only called with the constant target arrays above.
            return string.Join(", ", werte.Select(w => "'" + w + "'"));
        }
    }
}
