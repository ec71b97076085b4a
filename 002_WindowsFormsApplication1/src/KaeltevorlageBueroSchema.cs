using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// SCHRITT 264 (Kaeltemodell): die Kaeltevorlage Nr. 12 "Buero/Verwaltung" bekommt den Stand aus
    /// KaeltevorlagenSaat.Alle. Am Kopf wird die Beschreibung ersetzt, am Typ zusaetzlich der Wochengang in den
    /// Stundenspalten 1 bis 168. Nur versendete, unveraenderte Zeilen (Schluessel, ReadOnly, Pruefsumme passt) werden
    /// korrigiert; danach wird die Pruefsumme neu berechnet. Angepasste Zeilen bleiben unberuehrt.
    /// </summary>
    public static class KaeltevorlageBueroSchema
    {
        public const int SCHRITT = 264;

        /// <summary>Die Vorlage-ID im Katalog.</summary>
        public const int ID_VORLAGE = 12;
        public const string SCHLUESSEL_KOPF = "KB:BUERO_VERWALTUNG";
        public const string SCHLUESSEL_TYP  = "KBT:BUERO_VERWALTUNG";
        public const string TAB_KOPF = "Tab_Kaeltebedarf_STAMM";
        public const string TAB_TYP  = "Tab_Kaeltetyp_STAMM";

        /// <summary>Die Tabellen, die frueher laufen muessen: die Stammkataloge fuer Kopf und Typ.</summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_KOPF, TAB_TYP };

        /// <summary>Der Sollstand der Vorlage 12 (KaeltevorlagenSaat.Alle).</summary>
        public static Kaeltevorlage Ziel => KaeltevorlagenSaat.Alle.Single(s => s.Id == ID_VORLAGE);

        /// <summary>Tab_Kaeltebedarf_STAMM und Tab_Kaeltetyp_STAMM stehen und tragen die Katalogspalten.</summary>
        public static bool Lesbar()
        {
            return DataRepository.TabelleVorhanden(TAB_KOPF) && DataRepository.TabelleVorhanden(TAB_TYP)
                   && Katalogfassung.SpaltenVorhanden(TAB_KOPF) && Katalogfassung.SpaltenVorhanden(TAB_TYP);
        }

        /// <summary>Die Zahl der noch zu korrigierenden Zeilen; -1, solange Tabellen oder Katalogspalten fehlen.</summary>
        public static int Offen()
        {
            if (!Lesbar()) return -1;
            // Reads outside a transaction; the result can differ from what a later Ausfuehren sees
            // if the catalog changes in between.
            return Planen(Katalogfassung.LeseOhneVorgang).Count;
        }

        /// <summary>Der Katalogstand "vollstaendig": keine versendete, noch unveraenderte Vorlagezeile mehr offen.</summary>
        public static bool Vollstaendig()
        {
            // Any exception while checking counts as not complete, never as complete.
            try { return Offen() == 0; } catch (Exception) { return false; }
        }

        /// <summary>Die Tabellen mit einer versendeten, unveraenderten Zeile, die vom Ziel abweicht (Schluessel, ReadOnly und Pruefsumme passen).</summary>
        static List<string> Planen(Func<string, DbParam[], DataTable> lese)
        {
            var offen = new List<string>();
            var ziel = Ziel;
            foreach (var k in new[] { new { T = TAB_KOPF, S = SCHLUESSEL_KOPF }, new { T = TAB_TYP, S = SCHLUESSEL_TYP } })
            {
                DataRow r = Zeile(k.T, k.S, lese);
                // A row that is missing or already matches the target is skipped, so a repeated
                // run finds nothing open and writes nothing.
                if (r == null || Gleich(k.T, r, ziel)) continue;
                // Nur die versendete Zeile (Pruefsumme passt) ueberschreiben; eine angepasste Zeile bleibt bestehen
                Katalogtabelle tab = Katalogfassung.Tabelle(k.T);
                // The stored checksum must equal the one recomputed from the row's current
                // content; a user-edited row fails this comparison and is never overwritten.
                if (string.Equals(Convert.ToString(r["Katalog_Pruefsumme"], CultureInfo.InvariantCulture),
                                  Katalogfassung.PruefsummeDerZeile(tab, Katalogfassung.VorhandeneFachspalten(tab), r, lese),
                                  StringComparison.Ordinal))
                    offen.Add(k.T);
            }
            return offen;
        }

        static DataRow Zeile(string tabelle, string schluessel, Func<string, DbParam[], DataTable> lese)
        {
            // Matches only the shipped row: ID 12 with the expected catalog key, ReadOnly = 1 and
            // a checksum present. A row that is reused or unlocked under ID 12 is ignored.
            DataTable dt = lese(
                "SELECT * FROM " + Q(tabelle) + " WHERE \"ID\" = ? AND " + Q("Katalog_Schluessel") + " = ? AND "
                + Q("ReadOnly") + " = 1 AND " + Q("Katalog_Pruefsumme") + " IS NOT NULL",
                new[] { new DbParam("@id", ID_VORLAGE), new DbParam("@schl", schluessel) });
            return (dt != null && dt.Rows.Count > 0) ? dt.Rows[0] : null;
        }

        /// <summary>Hat die Zeile den Stand des Ziels? Der Kopf wird nur an der Beschreibung gemessen, der Typ zusaetzlich an den Stundenspalten 1 bis 168.</summary>
        static bool Gleich(string tabelle, DataRow r, Kaeltevorlage ziel)
        {
            if (!string.Equals(Convert.ToString(r["Beschreibung"], CultureInfo.InvariantCulture), ziel.Beschreibung, StringComparison.Ordinal)) return false;
            // The head table has no hour columns, so only its description is compared.
            if (tabelle != TAB_TYP) return true;                               // der Kopf traegt den Wochengang nicht
            // A week has 168 hours (7 x 24); column index j maps to column name j + 1, so j = 0
            // reads column "1" and j = 167 reads column "168".
            for (int j = 0; j < 168; j++)
            {
                object w = r[Stunde(j)];
                // Exact double comparison; a null cell, or any value differing from the seed even
                // slightly, counts as differing and triggers the rewrite.
                if (w == null || w == DBNull.Value || Convert.ToDouble(w, CultureInfo.InvariantCulture) != ziel.Woche[j]) return false;
            }
            return true;
        }

        /// <summary>
        /// Die Anlage des Schemaschritts 264: die Korrektur der Zeile ID 12 in einem Vorgang.
        /// Jede versendete Vorlage-12-Zeile mit anderem Stand als im Ziel bekommt die neue Beschreibung (der Typ auch
        /// den Wochengang) und die Pruefsumme neu. Angepasste Zeilen bleiben unberuehrt.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string noetig in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(noetig))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + noetig + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            if (!Lesbar())
                throw new InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Katalogspalten an Tab_Kaeltebedarf_STAMM oder Tab_Kaeltetyp_STAMM fehlen; ein frueherer Schritt ist nicht gelaufen.");

            Kaeltevorlage ziel = Ziel;
            int geaendert = 0;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // Planning runs again inside the transaction with the transaction's reader, so
                    // the decision and the writes see the same state.
                    foreach (string tabelle in Planen((sql, pars) => v.Lese(sql, pars)))
                    {
                        // Stand korrigieren: die Beschreibung an beiden, der Typ zusaetzlich den Wochengang in den Stundenspalten
                        var sets = new List<string> { Q("Beschreibung") + " = ?" };
                        var pars = new List<DbParam> { new DbParam("@be", ziel.Beschreibung) };
                        if (tabelle == TAB_TYP)
                            for (int j = 0; j < 168; j++)
                            {
                                sets.Add(Q(Stunde(j)) + " = ?");
                                // Parameter names are numbered 001 to 168 with three digits, so
                                // each of the 168 hour values gets its own name.
                                pars.Add(new DbParam("@w" + (j + 1).ToString("D3", CultureInfo.InvariantCulture), ziel.Woche[j]));
                            }
                        // Added last because the WHERE placeholder follows all SET placeholders
                        // and parameters bind by position.
                        pars.Add(new DbParam("@id", ID_VORLAGE));
                        v.Ausfuehren("UPDATE " + Q(tabelle) + " SET " + string.Join(", ", sets) + " WHERE \"ID\" = ?", pars.ToArray());

                        // Pruefsumme neu ueber die Zeile, wie sie jetzt steht
                        Katalogtabelle tab = Katalogfassung.Tabelle(tabelle);
                        List<string> spalten = Katalogfassung.VorhandeneFachspalten(tab);
                        // The checksum is computed only after the update and from the row as now
                        // stored, so the next check sees this row as unchanged and shipped.
                        DataTable ist = v.Lese("SELECT \"ID\", " + Katalogfassung.Spaltentext(spalten) + " FROM " + Q(tabelle) + " WHERE \"ID\" = ?",
                                               new DbParam("@id", ID_VORLAGE));
                        v.Ausfuehren("UPDATE " + Q(tabelle) + " SET " + Q("Katalog_Pruefsumme") + " = ? WHERE \"ID\" = ?",
                                     new DbParam("@p", Katalogfassung.PruefsummeDerZeile(tab, spalten, ist.Rows[0],
                                                                                         (sql, pars) => v.Lese(sql, pars))),
                                     new DbParam("@id", ID_VORLAGE));
                        if (bericht != null) bericht.Add(tabelle + ": Vorlage 12 \"Büro/Verwaltung\" "
                                                         + (tabelle == TAB_TYP ? "mit gemessenem Wochengang (BDG2) und Herkunft" : "mit Herkunft in der Beschreibung") + ", Pruefsumme neu");
                        geaendert++;
                    }
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            // Zero also covers a row that was skipped because the user changed it, which is why
            // the report mentions both cases.
            if (geaendert == 0 && bericht != null)
                bericht.Add("steht bereits - Wochengang der Kaeltevorlage Buero/Verwaltung (oder angepasste Zeile); nichts zu tun");
            if (bericht != null)
                bericht.Add("Projektkopien und angepasste Zeilen unberuehrt; kein Referenzprojekt nutzt die Vorlage 12, der Referenzlauf bleibt byte-gleich");
            return geaendert;
        }

        /// <summary>
        /// Zero-based index mapped to the one-based hour column name: j = 0 gives "1".
        /// </summary>
        static string Stunde(int j) => (j + 1).ToString(CultureInfo.InvariantCulture);
        static string Q(string name) => "\"" + name + "\"";
        static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
    }
}
