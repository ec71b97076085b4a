/*
 * Schema step 299 removes orphaned project copies and cost templates. An orphan is a row in Tab_PV
 * or Tab_Wechselrichter with a positive ID_Projekt that none of the known or discovered (table,
 * column) references points at, or a template that KostenvorlageVerweise selects, together with
 * that template's positions. Waisen only counts, and Vollstaendig is true when every prerequisite
 * table exists and that count is zero. Ausfuehren reads the references, counts, deletes and
 * recounts inside one DbVorgang and commits only when nothing is left over; otherwise it rolls
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Schemaschritt 299 - verwaiste Kopien und Kostenvorlagen.</summary>
    public static class WaisenDatenpflegeSchema
    {
        public const int VORGAENGER = 298;
        public const int SCHRITT = 299;

        public const string TAB_PV = "Tab_PV";
        public const string TAB_WECHSELRICHTER = "Tab_Wechselrichter";
        public const string TAB_STRANG = "Z_AnlageStrang";
        public const string TAB_ANLAGEN = "Tab_Energieanlagen";
        public const string TAB_VORLAGE = "Tab_KostenVorlage";
        public const string TAB_POSITION = "Tab_KostenVorlagePosition";
        public const string SPALTE_ID_PROJEKT = "ID_Projekt";

        /// <summary>Die bekannten Verweise auf Modulkopien.</summary>
        public static readonly IReadOnlyList<ValueTuple<string, string>> VERWEISE_PV_BEKANNT = new[]
        {
            ("Tab_Energieanlagen", "ID_PV"),
            ("Z_AnlageStrang", "ID_PV")
        };

        /// <summary>
        /// Pairs read as (referencing table, column); VerweiseWechselrichter combines them with the
        /// references found in the database.
        /// </summary>
        public static readonly IReadOnlyList<ValueTuple<string, string>> VERWEISE_WR_BEKANNT = new[]
        {
            ("Z_AnlageStrang", "ID_Wechselrichter")
        };

        /// <summary>
        /// Checked in this order; Waisen returns zeros and Ausfuehren throws at the first missing
        /// table.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { TAB_PV, TAB_WECHSELRICHTER, TAB_STRANG, TAB_ANLAGEN, TAB_VORLAGE, TAB_POSITION };
        }

        /// <summary>Die bekannten Verweise auf Modulkopien, vereinigt mit den in der Datenbank gefundenen.</summary>
        public static List<ValueTuple<string, string>> VerweisePv(DbVorgang v = null)
        {
            // Ausfuehren passes its open DbVorgang so the reference lookup runs in the same
            // transaction as the deletes; Waisen passes none.
            return Fremdschluesselverweise.Vereinigt(TAB_PV, VERWEISE_PV_BEKANNT, v);
        }

        /// <summary>Die bekannten Verweise auf Wechselrichterkopien, vereinigt mit den in der Datenbank gefundenen.</summary>
        public static List<ValueTuple<string, string>> VerweiseWechselrichter(DbVorgang v = null)
        {
            return Fremdschluesselverweise.Vereinigt(TAB_WECHSELRICHTER, VERWEISE_WR_BEKANNT, v);
        }

        /// <summary>Projektkopien ohne jeden der uebergebenen Verweise. Ohne Verweisliste gilt keine Zeile als verwaist.</summary>
        public static string SqlWaisen(string tabelle, IEnumerable<ValueTuple<string, string>> verweise)
        {
            // A null list is treated like an empty one.
            List<ValueTuple<string, string>> v = verweise != null ? verweise.ToList() : new List<ValueTuple<string, string>>();
            // WHERE 0 is false for every row, so with no references nothing counts as orphaned and
            // SqlLoeschenWaisen deletes nothing.
            if (v.Count == 0) return "SELECT k.\"ID\" FROM \"" + tabelle + "\" AS k WHERE 0";
            // Only rows with a positive ID_Projekt qualify; rows with NULL, 0 or a negative value
            // are never counted or deleted. BedingungOhneVerweis appends the condition that no
            // listed reference points at k.ID.
            return "SELECT k.\"ID\" FROM \"" + tabelle + "\" AS k WHERE k.\"ID_Projekt\" IS NOT NULL AND k.\"ID_Projekt\" > 0"
                + Fremdschluesselverweise.BedingungOhneVerweis("k", "ID", v)
                + " ORDER BY k.\"ID\"";
        }

        public static string SqlZaehleWaisen(string tabelle, IEnumerable<ValueTuple<string, string>> verweise)
        {
            // Wrapping the orphan query as a subquery makes the count and the delete use exactly
            // the same selection.
            return "SELECT COUNT(*) FROM (" + SqlWaisen(tabelle, verweise) + ")";
        }

        /// <summary>Nur ID, nur die verwaisten Zeilen.</summary>
        public static string SqlLoeschenWaisen(string tabelle, IEnumerable<ValueTuple<string, string>> verweise)
        {
            return "DELETE FROM \"" + tabelle + "\" WHERE \"ID\" IN (" + SqlWaisen(tabelle, verweise) + ")";
        }

        public static string SqlZaehlePositionen(IEnumerable<ValueTuple<string, string>> verweise)
        {
            // Positions feed the report only; Summe leaves them out.
            return "SELECT COUNT(*) FROM \"" + TAB_POSITION + "\" WHERE \"VorlageID\" IN (" + KostenvorlageVerweise.SqlWaisen(verweise) + ")";
        }

        /// <summary>Die Positionen der verwaisten Vorlagen.</summary>
        public static string SqlLoeschenPositionen(IEnumerable<ValueTuple<string, string>> verweise)
        {
            return "DELETE FROM \"" + TAB_POSITION + "\" WHERE \"VorlageID\" IN (" + KostenvorlageVerweise.SqlWaisen(verweise) + ")";
        }

        public static string SqlLoeschenVorlagen(IEnumerable<ValueTuple<string, string>> verweise)
        {
            return "DELETE FROM \"" + TAB_VORLAGE + "\" WHERE \"ID\" IN (" + KostenvorlageVerweise.SqlWaisen(verweise) + ")";
        }

        public static Zahlen Waisen()
        {
            // Returns all zeros instead of throwing when a prerequisite is missing, so counts can
            // be shown before earlier steps have run.
            foreach (string voraussetzung in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(voraussetzung))
                    return new Zahlen(0L, 0L, 0L, 0L);
            }

            // One template reference list feeds both the template count and the position count.
            List<ValueTuple<string, string>> vorlage = KostenvorlageVerweise.Alle(null);
            return new Zahlen(
                Zahl(SqlZaehleWaisen(TAB_PV, VerweisePv())),
                Zahl(SqlZaehleWaisen(TAB_WECHSELRICHTER, VerweiseWechselrichter())),
                Zahl(KostenvorlageVerweise.SqlZaehleWaisen(vorlage)),
                Zahl(SqlZaehlePositionen(vorlage)));
        }

        public static bool Vollstaendig()
        {
            try
            {
                foreach (string voraussetzung in Voraussetzungen())
                {
                    if (!DataRepository.TabelleVorhanden(voraussetzung)) return false;
                }
                // Summe excludes positions, so zero means no orphaned copy or template remains;
                // any exception, including a failing count, yields false.
                return Waisen().Summe == 0L;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Loescht die Waisen in einem Vorgang und prueft danach, dass keine mehr stehen; eine Berichtszeile je Tabelle.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string voraussetzung in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(voraussetzung))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + voraussetzung + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            // Declared outside the using block so the report after the commit can read them; each
            // is assigned inside the try before Commit.
            long gelLoeschtePv;
            long gelLoeschteWechselrichter;
            long gelLoeschteVorlagen;
            long gelLoeschtePositionen;

            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                try
                {
                    List<ValueTuple<string, string>> verweistPv = VerweisePv(vorgang);
                    List<ValueTuple<string, string>> verweistWr = VerweiseWechselrichter(vorgang);
                    List<ValueTuple<string, string>> verweistVorlage = KostenvorlageVerweise.Alle(vorgang);

                    // Counted before deleting, so the value is the number reported; the DELETE
                    // runs only when something is there.
                    gelLoeschtePv = Zahl(vorgang, SqlZaehleWaisen(TAB_PV, verweistPv));
                    if (gelLoeschtePv > 0L) vorgang.Ausfuehren(SqlLoeschenWaisen(TAB_PV, verweistPv));

                    gelLoeschteWechselrichter = Zahl(vorgang, SqlZaehleWaisen(TAB_WECHSELRICHTER, verweistWr));
                    if (gelLoeschteWechselrichter > 0L) vorgang.Ausfuehren(SqlLoeschenWaisen(TAB_WECHSELRICHTER, verweistWr));

                    gelLoeschteVorlagen = Zahl(vorgang, KostenvorlageVerweise.SqlZaehleWaisen(verweistVorlage));
                    // Positions must be counted while their templates still exist; for example, 2
                    // orphan templates with 5 positions between them give 2 and 5.
                    gelLoeschtePositionen = gelLoeschteVorlagen > 0L ? Zahl(vorgang, SqlZaehlePositionen(verweistVorlage)) : 0L;
                    if (gelLoeschteVorlagen > 0L)
                    {
                        // Positions go first: both statements select through the orphan-template
                        // query, which no longer finds the templates once they are deleted.
                        vorgang.Ausfuehren(SqlLoeschenPositionen(verweistVorlage));
                        vorgang.Ausfuehren(SqlLoeschenVorlagen(verweistVorlage));
                    }

                    // Recounts with the same reference lists; any remainder throws into the catch,
                    // which rolls back all deletes of this step.
                    long verblieben = Zahl(vorgang, SqlZaehleWaisen(TAB_PV, verweistPv)) + Zahl(vorgang, SqlZaehleWaisen(TAB_WECHSELRICHTER, verweistWr)) + Zahl(vorgang, KostenvorlageVerweise.SqlZaehleWaisen(verweistVorlage));
                    if (verblieben != 0L)
                        throw new InvalidOperationException("Nach dem Schritt stehen noch " + verblieben + " Waise(n).");
                    // Independent of KostenvorlageVerweise: any position whose VorlageID names no
                    // existing template fails the step, including positions that were already
                    // dangling before the step ran.
                    long nurPositionen = Zahl(vorgang, "SELECT COUNT(*) FROM \"" + TAB_POSITION + "\" AS p WHERE p.\"VorlageID\" IS NOT NULL AND NOT EXISTS (SELECT 1 FROM \"" + TAB_VORLAGE + "\" AS k WHERE k.\"ID\" = p.\"VorlageID\")");
                    if (nurPositionen != 0L)
                        throw new InvalidOperationException("Nach dem Schritt stehen " + nurPositionen + " Position(en) ohne Vorlage.");

                    vorgang.Commit();
                }
                catch
                {
                    // Rolls back only while the transaction reports itself open, then rethrows the
                    // original exception.
                    if (vorgang.Offen) vorgang.Rollback();
                    throw;
                }
            }

            // One report line per table, written only after a successful commit.
            bericht?.Add("Tab_PV: " + gelLoeschtePv.ToString(CultureInfo.InvariantCulture) + " verwaiste Modulkopie(n) entfernt (ohne Anlagenzeile und ohne Strang)");
            bericht?.Add("Tab_Wechselrichter: " + gelLoeschteWechselrichter.ToString(CultureInfo.InvariantCulture) + " verwaiste Wechselrichterkopie(n) entfernt (ohne Strang)");
            bericht?.Add("Tab_KostenVorlage: " + gelLoeschteVorlagen.ToString(CultureInfo.InvariantCulture) + " Satzvorlage(n) ohne jeden Verweis samt " + gelLoeschtePositionen.ToString(CultureInfo.InvariantCulture) + " Position(en) entfernt; Standard- und gesperrte Vorlagen bleiben");
            bericht?.Add(gelLoeschtePv + gelLoeschteWechselrichter + gelLoeschteVorlagen == 0L ? "keine Waise - nichts zu tun" : "kein Rechenweg liest eine verwaiste Kopie oder Vorlage - der Referenzlauf bleibt byte-gleich");
            // Counts deleted copies and templates but not positions, matching Summe; the long sum
            // is cast to int.
            return (int)(gelLoeschtePv + gelLoeschteWechselrichter + gelLoeschteVorlagen);
        }

        private static long Zahl(string sql)
        {
            object wert = DataRepository.ExecuteScalar(sql);
            // A NULL or DBNull result counts as 0.
            return wert != null && wert != DBNull.Value ? Convert.ToInt64(wert, CultureInfo.InvariantCulture) : 0L;
        }

        private static long Zahl(DbVorgang v, string sql)
        {
            object wert = v.Skalar(sql);
            return wert != null && wert != DBNull.Value ? Convert.ToInt64(wert, CultureInfo.InvariantCulture) : 0L;
        }

        private static string Nr
        {
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Die Zaehler dieses Schrittes; in dieser Reihenfolge ausgewiesen.</summary>
        public readonly struct Zahlen
        {
            /// <summary>
            /// Argument order matches the report order: module copies, inverter copies, templates,
            /// positions.
            /// </summary>
            public Zahlen(long pv, long wechselrichter, long vorlagen, long positionen)
            {
                Pv = pv;
                Wechselrichter = wechselrichter;
                Vorlagen = vorlagen;
                Positionen = positionen;
            }

            public long Pv { get; }
            public long Wechselrichter { get; }
            public long Vorlagen { get; }
            public long Positionen { get; }

            /// <summary>Positionen gehoeren zur Vorlage; nicht doppelt zaehlen.</summary>
            public long Summe { get { return Pv + Wechselrichter + Vorlagen; } }
        }
    }
}
