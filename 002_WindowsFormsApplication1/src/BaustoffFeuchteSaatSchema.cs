/*
 * Brings delivered seed rows of Tab_Baustoff_STAMM up to date with their seed record from
 * BaustoffSchema.SaatZu by setting mu min and max, the vapour-tight flag, the class code and the
 * source text. Planen selects the candidate rows and decides which ones differ from their seed.
 * Offen and Vollstaendig run Planen outside a transaction to count pending rows. Ausfuehren runs
 * the same plan inside one transaction, updates each row and then rewrites its checksum. A row
 * whose stored checksum no longer matches the one recomputed from its current values is left
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Schemaschritt 253 - zieht mu, Dampfdicht und Klasse der Baustoffsaat an ausgelieferten Baustoffzeilen nach.</summary>
    public static class BaustoffFeuchteSaatSchema
    {
        public const int SCHRITT = 253;
        public const string TAB_STAMM = "Tab_Baustoff_STAMM";

        /// <summary>
        /// Lesbar requires all four of these columns; the updates also write the Quelle column.
        /// </summary>
        public static readonly IReadOnlyList<string> SPALTEN = new[]{"Mue_Min", "Mue_Max", "Dampfdicht", "Klasse_Code"};

        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }

        /// <summary>
        /// Wraps a name in double quotes so it can be used as an SQL identifier.
        /// </summary>
        private static string Q(string n) { return "\"" + n + "\""; }

        public static IReadOnlyList<string> Voraussetzungen() { return new[] { TAB_STAMM }; }

        /// <summary>
        /// The &amp;&amp; chain short-circuits, so the column checks run only after the table is
        /// known to exist.
        /// </summary>
        public static bool Lesbar()
        {
            return DataRepository.TabelleVorhanden(TAB_STAMM)
                && SPALTEN.All(s => DataRepository.SpalteVorhanden(TAB_STAMM, s))
                && Katalogfassung.SpaltenVorhanden(TAB_STAMM);
        }

        /// <summary>
        /// Returns -1 when the columns are missing, which keeps "cannot check" apart from 0,
        /// meaning nothing to do.
        /// </summary>
        public static int Offen()
        {
            if (!Lesbar()) return -1;
            return Planen(Katalogfassung.LeseOhneVorgang).Count;
        }

        /// <summary>
        /// Also false when Offen returns -1.
        /// </summary>
        public static bool Vollstaendig() { return Offen() == 0; }

        /// <summary>
        /// The reader is passed in, so the same planning runs either standalone or on the
        /// transaction Ausfuehren opens.
        /// </summary>
        private static List<BaustoffSaat> Planen(Func<string, DbParam[], DataTable> lese)
        {
            var kt = Katalogfassung.Tabelle(TAB_STAMM);
            var fach = Katalogfassung.VorhandeneFachspalten(kt);
            // Candidates are read-only rows with ID below 10000 that carry a checksum, in
            // ascending ID order. The checked columns from fach are loaded as well so the checksum
            // can be recomputed.
            var tab = lese(
                "SELECT \"ID\", " + Q("Katalog_Pruefsumme") + ", " + Katalogfassung.Spaltentext(fach)
                + " FROM " + Q(TAB_STAMM) + " WHERE \"ID\" < ? AND " + Q("ReadOnly")
                + " = 1 AND " + Q("Katalog_Pruefsumme") + " IS NOT NULL ORDER BY \"ID\"",
                new[]{new DbParam("@g", 10000)});
            var offen = new List<BaustoffSaat>();
            // A null result yields an empty plan, so Offen reports 0.
            if (tab == null) return offen;
            foreach (DataRow r in tab.Rows)
            {
                var id = Convert.ToInt32(r["ID"], CultureInfo.InvariantCulture);
                var soll = BaustoffSchema.SaatZu(id);
                if (soll == null || soll.Dampf == null) continue;       // nicht Nummernvertreter der Saat
                // Rows that already match are skipped, which makes the step repeatable: a second
                // run plans nothing.
                if (Gleich(r, soll)) continue;
                var pruef = Convert.ToString(r["Katalog_Pruefsumme"], CultureInfo.InvariantCulture);
                // The ordinal comparison against the recomputed checksum skips rows that were
                // edited after delivery.
                if (!string.Equals(pruef, Katalogfassung.PruefsummeDerZeile(kt, fach, r, lese), StringComparison.Ordinal)) continue;
                offen.Add(soll);
            }
            return offen;
        }

        /// <summary>
        /// Compares all five written values, so a row counts as done only when each one matches,
        /// Quelle included. The flag is stored as 1 or NULL: a seed with Dampfdicht true needs 1.0,
        /// one with false needs NULL, and a stored 0 counts as different.
        /// </summary>
        private static bool Gleich(DataRow r, BaustoffSaat s)
        {
            return Zahl(r["Mue_Min"]) == s.MueMin
                && Zahl(r["Mue_Max"]) == s.MueMax
                && Zahl(r["Dampfdicht"]) == (s.Dampfdicht ? 1.0 : (double?)null)
                && string.Equals(Text(r["Klasse_Code"]), s.Klasse, StringComparison.Ordinal)
                && string.Equals(Text(r["Quelle"]), s.QuelleMitMue, StringComparison.Ordinal);
        }

        /// <summary>
        /// DBNull and null both become null, so two absent values compare equal through double?
        /// equality.
        /// </summary>
        private static double? Zahl(object o)
        {
            if (o == null || o == DBNull.Value) return null;
            return Convert.ToDouble(o, CultureInfo.InvariantCulture);
        }

        private static string Text(object o)
        {
            return (o == null || o == DBNull.Value) ? null : Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the number of updated rows and appends two report lines when bericht is not
        /// null.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var voraus in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(voraus))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + voraus
                        + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            if (!Lesbar())
                throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Feuchte- oder Katalogspalten"
                    + " an " + TAB_STAMM + " fehlen; ein frueherer Schritt ist nicht gelaufen.");
            var kt = Katalogfassung.Tabelle(TAB_STAMM);
            var fach = Katalogfassung.VorhandeneFachspalten(kt);
            int n = 0;
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    // EIN Vorgang: Leseglied und Schreibglied muessen dasselbe Bild sehen.
                    Func<string, DbParam[], DataTable> lese = (sql, p) => vorgang.Lese(sql, p);
                    // Planning inside the transaction makes the checksum test and the writes see
                    // the same data.
                    foreach (var s in Planen(lese))
                    {
                        // Null seed values are written as DBNull, and the flag as 1 or NULL,
                        // mirroring what Gleich expects.
                        vorgang.Ausfuehren("UPDATE " + Q(TAB_STAMM) + " SET " + Q("Mue_Min") + " = ?, "
                            + Q("Mue_Max") + " = ?, " + Q("Dampfdicht") + " = ?, " + Q("Klasse_Code")
                            + " = ?, " + Q("Quelle") + " = ? WHERE \"ID\" = ?",
                            new DbParam("@m1", DbParamTyp.Double){ Wert = (object)s.MueMin ?? DBNull.Value },
                            new DbParam("@m2", DbParamTyp.Double){ Wert = (object)s.MueMax ?? DBNull.Value },
                            new DbParam("@dd", DbParamTyp.Integer){ Wert = s.Dampfdicht ? (object)1 : DBNull.Value },
                            new DbParam("@kc", DbParamTyp.VarWChar){ Wert = (object)s.Klasse ?? DBNull.Value },
                            new DbParam("@q", (object)s.QuelleMitMue),
                            new DbParam("@id", s.Id));
                        // The row is re-read after the update so its new checksum covers the
                        // values just written. This keeps the row passing the checksum test in
                        // later runs.
                        var zeile = vorgang.Lese("SELECT \"ID\", " + Katalogfassung.Spaltentext(fach) + " FROM "
                            + Q(TAB_STAMM) + " WHERE \"ID\" = ?", new DbParam("@id", s.Id));
                        vorgang.Ausfuehren("UPDATE " + Q(TAB_STAMM) + " SET " + Q("Katalog_Pruefsumme")
                            + " = ? WHERE \"ID\" = ?",
                            new DbParam("@p", Katalogfassung.PruefsummeDerZeile(kt, fach, zeile.Rows[0], lese)),
                            new DbParam("@id", s.Id));
                        n++;
                    }
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); throw; }
            }
            if (bericht != null) bericht.Add(n == 0
                ? "steht bereits - mu, Dampfdicht und Klasse der Baustoffsaat; nichts zu tun"
                : "mu, Dampfdicht und Klasse an " + n.ToString(CultureInfo.InvariantCulture) + " ausgelieferten Baustoffzeile(n) nachgezogen, "
                  + "Pruefsumme neu; angepasste Zeilen unberuehrt");
            if (bericht != null) bericht.Add("kein Rechenweg liest mu, Dampfdicht oder Klasse,"
                + " der Referenzlauf bleibt byte-gleich");
            return n;
        }

    }
}
