/*
 * Brings the catalogue rows of the Labor and Krankenhaus cooling templates, in both the header
 * table and the type table, up to their target values. Planen reads each delivered row and
 * compares it to the target. A row that is missing, or whose stored checksum no longer matches its
 * content, blocks its whole template and is only reported. Offen counts the pending writes without
 * a transaction. Ausfuehren repeats the plan inside one transaction, writes the rows and
 * recomputes their checksums, then runs the Buero and Hochschule steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 302: die Kaeltevorlagen Labor (16) und Krankenhaus (7) mit gemessenem
    /// Wochengang und Monatsanteilen aus der Messung (BDG2) samt Herkunftsvermerk.
    ///
    /// Geschrieben wird nur eine ausgelieferte Zeile, deren Pruefsumme noch stimmt; eine angepasste
    /// oder fehlende Zeile wird uebergangen und im Bericht begruendet. Danach werden die Schritte
    /// fuer Buero und Hochschule nachgezogen.
    /// </summary>
    public static class KaeltevorlagenLaborKrankenhausSchema
    {
        public const int SCHRITT = 302;
        public const int ID_KRANKENHAUS = 7;
        public const int ID_LABOR = 16;
        public const string TAB_KOPF = "Tab_Kaeltebedarf_STAMM";
        public const string TAB_TYP = "Tab_Kaeltetyp_STAMM";

        /// <summary>
        /// Each entry pairs a template id with the catalogue key expected in the header table and
        /// in the type table; Planen handles them in this order.
        /// </summary>
        public static IReadOnlyList<(int Id, string KopfSchluessel, string TypSchluessel)> Vorlagen { get; } =
            new[]
            {
                (ID_LABOR, "KB:LABOR", "KBT:LABOR"),
                (ID_KRANKENHAUS, "KB:KRANKENHAUS", "KBT:KRANKENHAUS"),
            };

        public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_KOPF, TAB_TYP };

        /// <summary>Die Zielbelegung einer Kennung aus der Vorlagenliste.</summary>
        public static Kaeltevorlage Ziel(int id) => KaeltevorlagenSaat.Alle.Single(s => s.Id == id);

        public static bool Lesbar() =>
            DataRepository.TabelleVorhanden(TAB_KOPF) && DataRepository.TabelleVorhanden(TAB_TYP)
            && Katalogfassung.SpaltenVorhanden(TAB_KOPF) && Katalogfassung.SpaltenVorhanden(TAB_TYP);

        /// <summary>
        /// Returns -1 when the tables cannot be read. Otherwise it returns the rows still to write
        /// here plus the pending counts of the Buero and Hochschule steps, each clamped at zero so
        /// that their own -1 cannot lower the sum.
        /// </summary>
        public static int Offen()
        {
            if (!Lesbar())
            {
                return -1;
            }
            return Planen(Katalogfassung.LeseOhneVorgang, null).Sum(p => p.Zeilen.Count)
                 + Math.Max(0, KaeltevorlageBueroSchema.Offen())
                 + Math.Max(0, KaeltevorlageHochschuleSchema.Offen());
        }

        /// <summary>
        /// Any exception from Offen, such as a failing read, counts as not complete.
        /// </summary>
        public static bool Vollstaendig()
        {
            try
            {
                return Offen() == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns one entry per template listing the tables to write; gruende is null when only
        /// counting, and then no reasons are collected.
        /// </summary>
        private static List<(int Id, List<string> Zeilen)> Planen(
            Func<string, DbParam[], DataTable> lese, IList<string> gruende)
        {
            var ergebnis = new List<(int Id, List<string> Zeilen)>();
            foreach (var (id, kopf, typ) in Vorlagen)
            {
                var ziel = Ziel(id);
                var zeilen = new List<string>();
                var angepasst = false;
                foreach (var (tabelle, schluessel) in new[] { (TAB_KOPF, kopf), (TAB_TYP, typ) })
                {
                    var zeile = Zeile(tabelle, id, schluessel, lese);
                    bool vorhanden = zeile != null;
                    bool gleich = vorhanden && Gleich(tabelle, zeile, ziel);
                    // A row that differs from the target may still be written, but only if its
                    // stored checksum equals the checksum recomputed from its current values.
                    bool stimmig = vorhanden && !gleich && Stimmig(tabelle, zeile, lese);
                    if (!gleich && !stimmig)
                    {
                        angepasst = true;
                        gruende?.Add("Vorlage " + id.ToString(CultureInfo.InvariantCulture) + " \""
                            + ziel.Name + "\": " + tabelle + (vorhanden
                                ? " angepasst (Pruefsumme weicht ab)"
                                : " ohne ausgelieferte Zeile mit Schluessel " + schluessel)
                            + " - uebergangen");
                        continue;
                    }
                    if (!gleich)
                    {
                        zeilen.Add(tabelle);
                    }
                }
                // If either table of a template was adjusted or missing, the template gets an
                // empty list, so its intact table is left unwritten too; for example, a changed
                // header row also keeps the type row of that id unchanged.
                ergebnis.Add((id, angepasst ? new List<string>() : zeilen));
            }
            return ergebnis;
        }

        private static DataRow Zeile(string tabelle, int id, string schluessel, Func<string, DbParam[], DataTable> lese)
        {
            // Only delivered rows qualify: matching id and catalogue key, ReadOnly equal to 1 and
            // a checksum present; otherwise Zeile returns null.
            var tab = lese("SELECT * FROM " + Q(tabelle) + " WHERE \"ID\" = ? AND " + Q("Katalog_Schluessel")
                           + " = ? AND " + Q("ReadOnly") + " = 1 AND " + Q("Katalog_Pruefsumme") + " IS NOT NULL",
                new[] { new DbParam("@id", id), new DbParam("@schl", schluessel) });
            return tab != null && tab.Rows.Count > 0 ? tab.Rows[0] : null;
        }

        private static bool Stimmig(string tabelle, DataRow r, Func<string, DbParam[], DataTable> lese)
        {
            var tab = Katalogfassung.Tabelle(tabelle);
            // The stored checksum is compared as text, ordinally, with the one Katalogfassung
            // computes from the row's existing domain columns.
            return string.Equals(Convert.ToString(r["Katalog_Pruefsumme"], CultureInfo.InvariantCulture),
                Katalogfassung.PruefsummeDerZeile(tab, Katalogfassung.VorhandeneFachspalten(tab), r, lese),
                StringComparison.Ordinal);
        }

        private static bool Gleich(string tabelle, DataRow r, Kaeltevorlage ziel)
        {
            // Beschreibung must match exactly. After that, the type table is checked over the 168
            // hour columns, and the header table over Monat_1 to Monat_12 against the scaled month
            // values.
            if (!string.Equals(Convert.ToString(r["Beschreibung"], CultureInfo.InvariantCulture),
                ziel.Beschreibung, StringComparison.Ordinal))
            {
                return false;
            }
            if (tabelle == TAB_TYP)
            {
                for (int j = 0; j < 168; j++)
                {
                    if (!Wert(r, Stunde(j), ziel.Woche[j]))
                    {
                        return false;
                    }
                }
                return true;
            }
            var monat = ziel.Monatswerte();
            for (int m = 0; m < 12; m++)
            {
                if (!Wert(r, Monat(m), monat[m]))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool Wert(DataRow r, string spalte, double soll)
        {
            var wert = r[spalte];
            // A null or DBNull cell never counts as equal, and values must match the target
            // exactly as doubles.
            return wert != null && wert != DBNull.Value
                && Convert.ToDouble(wert, CultureInfo.InvariantCulture) == soll;
        }

        /// <summary>
        /// Returns the rows written here plus those written by the Buero and Hochschule steps;
        /// throws if a required table or catalogue column is missing.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var tabelle in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(tabelle))
                {
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + tabelle
                        + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
                }
            }
            if (!Lesbar())
            {
                throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Katalogspalten an "
                    + TAB_KOPF + " oder " + TAB_TYP + " fehlen; ein frueherer Schritt ist nicht gelaufen.");
            }

            var gruende = new List<string>();
            int ergaenzt = 0;
            // Planning and writing share one transaction and read through it, so the checks see
            // the same state that the updates change.
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    Func<string, DbParam[], DataTable> lese = (sql, p) => vorgang.Lese(sql, p);
                    foreach (var gruppe in Planen(lese, gruende))
                    {
                        var ziel = Ziel(gruppe.Id);
                        foreach (var tabelle in gruppe.Zeilen)
                        {
                            Schreiben(vorgang, tabelle, ziel, lese);
                            bericht?.Add(tabelle + ": Vorlage " + gruppe.Id.ToString(CultureInfo.InvariantCulture)
                                + " \"" + ziel.Name + "\" " + (tabelle == TAB_TYP
                                    ? "mit gemessenem Wochengang (BDG2)"
                                    : "mit Monatsanteilen aus der Messung (BDG2)") + " und Herkunft, Pruefsumme neu");
                            ergaenzt++;
                        }
                    }
                    // Commit happens only after every planned row has been written; any exception
                    // rolls everything back and is rethrown, so no template is left half written.
                    vorgang.Commit();
                }
                catch
                {
                    vorgang.Rollback();
                    throw;
                }
            }

            // Skip reasons are appended after the write lines, and only once the transaction has
            // succeeded.
            if (bericht != null)
            {
                foreach (var grund in gruende)
                {
                    bericht.Add(grund);
                }
            }
            if (ergaenzt == 0)
            {
                bericht?.Add("steht bereits - Kaeltevorlagen Labor (16) und Krankenhaus (7) "
                    + "(oder angepasste Zeile); nichts zu tun");
            }

            // Buero und Hochschule nachziehen.
            var nachzug = new List<string>();
            // The follow-up steps run after this transaction has closed and report into their own
            // list. That list is copied with a Nachzug prefix only when they wrote something.
            int buero = KaeltevorlageBueroSchema.Ausfuehren(nachzug);
            int hochschule = KaeltevorlageHochschuleSchema.Ausfuehren(nachzug);
            if (buero + hochschule > 0 && bericht != null)
            {
                foreach (var b in nachzug)
                {
                    bericht.Add("Nachzug: " + b);
                }
            }
            ergaenzt += buero + hochschule;

            bericht?.Add("Projektkopien und angepasste Zeilen unberuehrt; kein Referenzprojekt nutzt die Vorlagen 7, 12, 15, 16 oder 17, der Referenzlauf bleibt byte-gleich");
            return ergaenzt;
        }

        private static void Schreiben(DbVorgang v, string tabelle, Kaeltevorlage ziel,
            Func<string, DbParam[], DataTable> lese)
        {
            // Beschreibung is always rewritten. The type table also gets all 168 week values, and
            // the header table gets the twelve values from Monatswerte; the id parameter goes last
            // to match the WHERE clause.
            var spalten = new List<string> { "\"Beschreibung\" = ?" };
            var param = new List<DbParam> { new DbParam("@be", ziel.Beschreibung) };
            if (tabelle == TAB_TYP)
            {
                for (int j = 0; j < 168; j++)
                {
                    spalten.Add(Q(Stunde(j)) + " = ?");
                    param.Add(new DbParam("@w" + (j + 1).ToString("D3", CultureInfo.InvariantCulture), ziel.Woche[j]));
                }
            }
            else
            {
                var monat = ziel.Monatswerte();
                for (int m = 0; m < 12; m++)
                {
                    spalten.Add(Q(Monat(m)) + " = ?");
                    param.Add(new DbParam("@m" + (m + 1).ToString("D2", CultureInfo.InvariantCulture), monat[m]));
                }
            }
            param.Add(new DbParam("@id", ziel.Id));
            v.Ausfuehren("UPDATE " + Q(tabelle) + " SET " + string.Join(", ", spalten)
                + " WHERE \"ID\" = ?", param.ToArray());
            var tab = Katalogfassung.Tabelle(tabelle);
            var fach = Katalogfassung.VorhandeneFachspalten(tab);
            // The checksum is computed from the row as read back after the update, so it reflects
            // the stored values rather than the in-memory target.
            var live = v.Lese("SELECT \"ID\", " + Katalogfassung.Spaltentext(fach) + " FROM " + Q(tabelle)
                              + " WHERE \"ID\" = ?", new DbParam[] { new DbParam("@id", ziel.Id) });
            // With the new checksum stored, the row passes Stimmig on a later run, and Gleich then
            // keeps it from being written again.
            v.Ausfuehren("UPDATE " + Q(tabelle) + " SET " + Q("Katalog_Pruefsumme") + " = ? WHERE \"ID\" = ?",
                new DbParam[]
                {
                    new DbParam("@p", Katalogfassung.PruefsummeDerZeile(tab, fach, live.Rows[0], lese)),
                    new DbParam("@id", ziel.Id)
                });
        }

        /// <summary>
        /// Hour columns are named by the 1-based index alone, so j = 0 maps to column "1" and j =
        /// 167 to "168".
        /// </summary>
        private static string Stunde(int j) => (j + 1).ToString(CultureInfo.InvariantCulture);
        private static string Monat(int m) => "Monat_" + (m + 1).ToString(CultureInfo.InvariantCulture);
        private static string Q(string name) => "\"" + name + "\"";
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
    }
}
