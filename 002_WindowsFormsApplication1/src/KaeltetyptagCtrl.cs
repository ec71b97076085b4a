/*
 * Stores and loads, per cooling demand, a block of type days (24 hourly values plus a daily
 * amount) and a month-by-day-type matrix that points to those type days. Lies reads the type-day
 * rows ordered by Nr and records each row's database ID against its Nr. It then turns the matrix
 * rows back into Nr values. Schreiben validates the input and checks that the demand belongs to
 * the project. Inside one transaction it then deletes the old block through LoeschenIn, inserts
 * each type day while keeping its generated ID, and inserts the matrix cells translated from Nr to
 * that ID. Kopieren chains Lies and Schreiben, and Loeschen runs LoeschenIn in its own
 * transaction.
 */
using System;
using System.Data;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    // ====================================================================
    //  KK_Kaeltetyptag — Typtage eines Kaeltebedarf.
    //
    //  Je Kaeltebedarf ein Block aus Typtagen (24 Stundenwerte und eine
    //  Tagesmenge) und einer Matrix Monat x Tagesart, die jedem Feld
    //  einen Typtag zuweist.  Schreiben ersetzt immer den gesamten Block
    //  eines Kaeltebedarf.
    // ====================================================================
    public static class KaeltetyptagCtrl
    {
        private static string TAB_T => Q("Tab_Kaeltetyptag");
        private static string TAB_M => Q("Tab_Kaeltetyptag_Matrix");

        /// <summary>
        /// Wraps a name in double quotes so that table names go into the SQL as quoted identifiers;
        /// Q("Tab_Kaeltetyptag") yields "\"Tab_Kaeltetyptag\"".
        /// </summary>
        private static string Q(string s) => "\"" + s + "\"";

        /// Ob die Typtag-Tabellen in der Datenbank vorhanden sind.
        public static bool Verfuegbar() => KaeltetyptagSchema.TabellenVorhanden();

        public static KaeltetyptagEingabe Lies(int idKaeltebedarf)
        {
            var e = new KaeltetyptagEingabe();
            // A non-positive ID or missing tables returns an empty input without any query.
            if (idKaeltebedarf <= 0 || !Verfuegbar()) return e;

            var rows = DataRepository.GetDataTable(
                "SELECT * FROM " + TAB_T + " WHERE \"ID_Kaeltebedarf\" = ? ORDER BY \"Nr\"",
                new DbParam("@kb", idKaeltebedarf));
            // Matrix rows store the database ID of a type day, but the matrix in memory holds Nr
            // values. This map from ID to Nr bridges the two.
            var ids = new System.Collections.Generic.Dictionary<int, int>();
            if (rows != null)
                foreach (DataRow r in rows.Rows)
                {
                    var t = new Kaeltetyptag
                    {
                        Nr = Convert.ToInt32(r["Nr"], CultureInfo.InvariantCulture),
                        Bezeichner = Convert.ToString(r["Bezeichner"], CultureInfo.InvariantCulture) ?? "",
                        Tagesmenge = Zahl(r["Tagesmenge"])
                    };
                    // Hour h is read from the column named by KaeltetyptagSchema.Stunde(h) and
                    // stored at index h-1, so hour 1 lands at index 0. Null cells become 0 through
                    // Zahl.
                    for (int h = 1; h <= 24; h++)
                        t.Stunden[h - 1] = Zahl(r[KaeltetyptagSchema.Stunde(h)]);
                    e.Typtage.Add(t);
                    ids[Convert.ToInt32(r["ID"], CultureInfo.InvariantCulture)] = t.Nr;
                }

            var mx = DataRepository.GetDataTable(
                "SELECT \"Monat\", \"Tagesart\", \"ID_Kaeltetyptag\" FROM " + TAB_M +
                " WHERE \"ID_Kaeltebedarf\" = ?",
                new DbParam("@kb", idKaeltebedarf));
            if (mx != null)
                foreach (DataRow r in mx.Rows)
                {
                    int m = Convert.ToInt32(r["Monat"], CultureInfo.InvariantCulture);
                    int a = KaeltetyptagSchema.TagesartIndex(
                        Convert.ToString(r["Tagesart"], CultureInfo.InvariantCulture));
                    int tid = Convert.ToInt32(r["ID_Kaeltetyptag"], CultureInfo.InvariantCulture);
                    // A matrix row is kept only if its month is 1 to 12, its day type is known
                    // (index not negative) and its type-day ID was read above. Any other row is
                    // skipped silently and leaves the cell at its default.
                    if (m >= 1 && m <= 12 && a >= 0 && ids.TryGetValue(tid, out int n))
                        e.Matrix[m - 1, a] = n;
                }
            return e;
        }

        /// Ersetzt den Typtag-Block eines Kaeltebedarf in einer Transaktion.
        /// Der Kaeltebedarf muss zum Projekt idProjekt gehoeren; sonst wird
        /// mit Meldung abgelehnt.
        public static bool Schreiben(int idProjekt, int idKaeltebedarf,
                                     KaeltetyptagEingabe eingabe, out string grund)
        {
            grund = null;
            // A null input is treated as an empty block, so writing it clears the stored block.
            if (eingabe == null) eingabe = new KaeltetyptagEingabe();
            if (!Verfuegbar())
            {
                grund = Typtagtext(
                    Resource.KTT_MSG_SCHEMA,
                    236.ToString(CultureInfo.InvariantCulture));
                return false;
            }
            // Pruefen returns null for valid input; otherwise its reason text is passed back
            // unchanged and nothing is written.
            grund = eingabe.Pruefen();
            if (grund != null) return false;

            // Zugehoerigkeit des Kaeltebedarf zum Projekt pruefen.
            var z = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Kaeltebedarf\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("@kb", idKaeltebedarf), new DbParam("@p", idProjekt));
            // A null, DBNull or zero count means the demand is not in this project, and writing is
            // refused with a message.
            if (z == null || z == DBNull.Value ||
                Convert.ToInt32(z, CultureInfo.InvariantCulture) == 0)
            {
                grund = Typtagtext(
                    Resource.KTT_MSG_FREMDES_PROJEKT,
                    idKaeltebedarf.ToString(CultureInfo.InvariantCulture),
                    idProjekt.ToString(CultureInfo.InvariantCulture));
                return false;
            }

            // All deletes and inserts share transaction v. Any exception rolls them back, so the
            // previous block stays, and the exception message becomes grund.
            using (var v = DataRepository.Vorgang())
                try
                {
                    LoeschenIn(v, idKaeltebedarf);
                    // Maps each Nr to the ID generated on insert, because matrix rows reference
                    // that ID. If two type days share a Nr, the later ID wins.
                    var idNr = new System.Collections.Generic.Dictionary<int, int>();
                    string sqlT = InsertTyptag();
                    foreach (Kaeltetyptag t in eingabe.Typtage)
                    {
                        var par = new System.Collections.Generic.List<DbParam>
                        {
                            new DbParam("@p", idProjekt), new DbParam("@kb", idKaeltebedarf),
                            new DbParam("@nr", t.Nr), new DbParam("@bez", t.Bezeichner.Trim())
                        };
                        // Parameters follow the column order built by InsertTyptag (project,
                        // demand, Nr, label, hours 1 to 24, daily amount). The placeholders are
                        // positional, so the order must match.
                        for (int i = 0; i < 24; i++)
                            par.Add(new DbParam("@h" + (i + 1).ToString(CultureInfo.InvariantCulture), t.Stunden[i]));
                        par.Add(new DbParam("@g", t.Tagesmenge));
                        idNr[t.Nr] = v.EinfuegenUndId(sqlT, par.ToArray());
                    }
                    for (int m = 0; m < 12; m++)
                        for (int a = 0; a < 3; a++)
                        {
                            int nr = eingabe.Matrix[m, a];
                            // Nr 0 marks an unassigned cell and gets no row. A Nr that no inserted
                            // type day has makes the idNr lookup throw, which ends in the catch
                            // and rolls back.
                            if (nr != 0)
                                v.Ausfuehren(
                                    "INSERT INTO " + TAB_M + " (\"ID_Kaeltebedarf\", \"Monat\", \"Tagesart\", \"ID_Kaeltetyptag\") VALUES (?, ?, ?, ?)",
                                    new DbParam("@kb", idKaeltebedarf),
                                    new DbParam("@m", m + 1),
                                    new DbParam("@a", KaeltetyptagSchema.TAGESARTEN[a]),
                                    new DbParam("@t", idNr[nr]));
                        }
                    v.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    v.Rollback();
                    grund = ex.Message;
                    return false;
                }
        }

        /// Kopiert den Typtag-Block eines Kaeltebedarf auf einen anderen.
        /// Ohne Block in der Quelle: nichts zu kopieren, kein Fehler.
        public static bool Kopieren(int idQuelle, int idZiel, int idProjektZiel)
        {
            // Missing tables or an empty source count as success, since there is nothing to copy.
            if (!Verfuegbar()) return true;
            KaeltetyptagEingabe e = Lies(idQuelle);
            if (e.Leer) return true;
            if (Schreiben(idProjektZiel, idZiel, e, out string grund)) return true;
            // Unlike Schreiben, which only returns its reason, this reports the failure through
            // FehlerMelden before returning false.
            DataRepository.FehlerMelden(Typtagtext(Resource.KTT_MSG_KOPIEREN_FEHLER, grund));
            return false;
        }

        /// Loescht den Typtag-Block eines Kaeltebedarf.
        public static bool Loeschen(int idKaeltebedarf)
        {
            // Without the tables there is nothing to delete, and that counts as success.
            if (!Verfuegbar()) return true;
            using (var v = DataRepository.Vorgang())
                try
                {
                    LoeschenIn(v, idKaeltebedarf);
                    v.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    v.Rollback();
                    DataRepository.FehlerMelden(Typtagtext(Resource.KTT_MSG_LOESCHEN_FEHLER, ex.Message));
                    return false;
                }
        }

        // Matrix zuerst: sie verweist auf die Typtage.
        private static void LoeschenIn(DbVorgang v, int idKaeltebedarf)
        {
            // Runs inside the caller's transaction and neither commits nor rolls back itself.
            v.Ausfuehren("DELETE FROM " + TAB_M + " WHERE \"ID_Kaeltebedarf\" = ?", new DbParam("@kb", idKaeltebedarf));
            v.Ausfuehren("DELETE FROM " + TAB_T + " WHERE \"ID_Kaeltebedarf\" = ?", new DbParam("@kb", idKaeltebedarf));
        }

        private static string InsertTyptag()
        {
            // Column and placeholder lists grow in parallel: 4 key columns, 24 hour columns and
            // Tagesmenge give 29 columns and 29 placeholders.
            var c = new System.Text.StringBuilder("\"ID_Projekt\", \"ID_Kaeltebedarf\", \"Nr\", \"Bezeichner\"");
            var v = new System.Text.StringBuilder("?, ?, ?, ?");
            for (int t = 1; t <= 24; t++) { c.Append(", \"" + KaeltetyptagSchema.Stunde(t) + "\""); v.Append(", ?"); }
            c.Append(", \"Tagesmenge\"");
            v.Append(", ?");
            return "INSERT INTO " + TAB_T + " (" + c + ") VALUES (" + v + ")";
        }

        /// <summary>
        /// Formats a resource pattern with the current culture, for messages shown to the user.
        /// </summary>
        private static string Typtagtext(string muster, params object[] werte)
            => string.Format(CultureInfo.CurrentCulture, muster, werte);

        /// <summary>
        /// Null and DBNull become 0; any other value is converted with the invariant culture.
        /// </summary>
        private static double Zahl(object o)
            => o == null || o == DBNull.Value
                ? 0
                : Convert.ToDouble(o, CultureInfo.InvariantCulture);
    }
}
