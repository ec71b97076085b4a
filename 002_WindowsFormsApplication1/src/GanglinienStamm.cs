using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der gemeinsame Weg der Ganglinien-Stammkataloge (Strom, Wärmebedarf, Solar, PV): ein Kopf
    /// je Ganglinie mit Bezeichner, die Werte der Reihe nach (Stunde 1, 2, ...) in der Datentabelle,
    /// verbunden über <c>ID_Ganglinie</c>. Das Zeitinterval steht im Kopf, wenn er die Spalte
    /// führt (Strom-, Solar- und PV-Ganglinien); Wärmebedarfsganglinien sind Stundenwerte.
    /// </summary>
    internal sealed class GanglinienStamm
    {
        internal GanglinienStamm(string kopf, string daten)
        {
            Kopf = kopf; Daten = daten;
        }

        internal string Kopf { get; }
        internal string Daten { get; }

        /// <summary>Führt der Kopf das Zeitinterval der Werte?</summary>
        private bool MitZeitinterval => DataRepository.SpalteVorhanden(Kopf, "Zeitinterval");

        /// <summary>Die ID des Eintrags mit dem Bezeichner; 0, wenn es ihn oder die Tabelle nicht gibt.</summary>
        internal int StammId(string bezeichner)
        {
            if (string.IsNullOrWhiteSpace(bezeichner) || !DataRepository.TabelleVorhanden(Kopf)) return 0;
            object id = DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"" + Kopf + "\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", bezeichner.Trim()));
            return id == null || id is DBNull ? 0 : Convert.ToInt32(id, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Legt eine neue Ganglinie an. <c>false</c> ohne Bezeichner, ohne Werte, bei einem
        /// belegten Bezeichner oder einem Fehler beim Schreiben (dann bleibt nichts zurück).
        /// </summary>
        internal bool Anlegen(string bezeichner, int zeitinterval, IList<double> werte)
        {
            string name = bezeichner?.Trim();
            if (string.IsNullOrEmpty(name) || werte == null || werte.Count == 0 || StammId(name) > 0) return false;
            bool mitZeitinterval = MitZeitinterval;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    int id = mitZeitinterval
                        ? v.EinfuegenUndId("INSERT INTO \"" + Kopf + "\" (\"Bezeichner\", \"Zeitinterval\", \"ReadOnly\") VALUES (?, ?, 0)",
                            new DbParam("?", name), new DbParam("?", zeitinterval))
                        : v.EinfuegenUndId("INSERT INTO \"" + Kopf + "\" (\"Bezeichner\", \"ReadOnly\") VALUES (?, 0)", new DbParam("?", name));
                    WerteSchreiben(v, id, werte);
                    v.Commit();
                    return true;
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Die Ganglinie " + name + " ließ sich nicht anlegen: " + ausnahme.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Ersetzt die Werte (und das Zeitinterval) einer vorhandenen Ganglinie. <c>false</c>, wenn
        /// es sie nicht gibt, sie schreibgeschützt ist, keine Werte kommen oder das Schreiben
        /// scheitert.
        /// </summary>
        internal bool Ersetzen(string bezeichner, int zeitinterval, IList<double> werte)
        {
            int id = StammId(bezeichner);
            if (id <= 0 || werte == null || werte.Count == 0) return false;
            object ro = DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"" + Kopf + "\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (ro != null && !(ro is DBNull) && Convert.ToInt64(ro, CultureInfo.InvariantCulture) != 0) return false;
            bool mitZeitinterval = MitZeitinterval;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    v.Ausfuehren("DELETE FROM \"" + Daten + "\" WHERE \"ID_Ganglinie\" = ?", new DbParam("?", id));
                    if (mitZeitinterval)
                        v.Ausfuehren("UPDATE \"" + Kopf + "\" SET \"Zeitinterval\" = ? WHERE \"ID\" = ?",
                            new DbParam("?", zeitinterval), new DbParam("?", id));
                    WerteSchreiben(v, id, werte);
                    v.Commit();
                    return true;
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Die Ganglinie " + bezeichner + " ließ sich nicht ersetzen: " + ausnahme.Message);
                    return false;
                }
            }
        }

        private void WerteSchreiben(DbVorgang v, int id, IList<double> werte)
        {
            // Stunde numbers the values from 1 in their order; readers sort by it.
            string sql = "INSERT INTO \"" + Daten + "\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (?, ?, ?)";
            for (int i = 0; i < werte.Count; i++)
                v.Ausfuehren(sql, new DbParam("?", id), new DbParam("?", i + 1), new DbParam("?", werte[i]));
        }
    }
}
