using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wärmepumpen eines Projekts (<c>Tab_WP</c> mit den Kennlinien in <c>Tab_Kenndaten</c>
    /// und <c>Tab_Kenndaten_Kuehlung</c> und dem R744-Kreisprozess in <c>Tab_WP_R744</c>): lesen, aus dem Stamm kopieren, aus dem Projekt
    /// löschen und die Gerätewerte und die Kühlkonfiguration einer Projektkopie schreiben.
    /// </summary>
    public class WPCtrl
    {
        public const string TABLE = "Tab_WP";
        public const string TABLE_STAMM = "Tab_WP_STAMM";

        /// <summary>Die Kindtabellen des Geräteprofils (Kennlinien, R744-Kreisprozess): Projekt, Stamm.</summary>
        private static readonly (string Projekt, string Stamm)[] KINDTABELLEN =
            Geraeteprofil.Waermepumpe.Kinder.Select(k => (k.Projekttabelle, k.Stammtabelle)).ToArray();

        /// <summary>Ausgang eines Schreibens: Erfolg und, wenn nicht, die Meldung.</summary>
        public sealed record Ergebnis(bool Ok, string Meldung);

        /// <summary>Die Gerätewerte, die aus einem Energieerzeuger in die Projektkopie gehen.</summary>
        public sealed record ProjektgeraetFelder(string Firma, string Beschreibung, string Typ, string Regelung,
            string Aufstellung, int Baujahr, double Nennleistung, int Heizung, double Kuehlleistung);

        private readonly List<WPModel> _items = new List<WPModel>();

        /// <summary>Die zuletzt gelesenen Geräte.</summary>
        public List<WPModel> items => _items;

        /// <summary>Die Zahl der zuletzt gelesenen Geräte.</summary>
        public int rows => _items.Count;

        /// <summary>
        /// Liest die Projektgeräte, die die Bedingung <paramref name="filter"/> erfüllen (ein
        /// SQL-Ausdruck über die Spalten von Tab_WP, etwa "ID=5"); leer liest alle. Nach ID geordnet.
        /// </summary>
        public void ReadAll(string filter) => Lesen(TABLE, filter, _items);

        /// <summary>
        /// Kopiert die Stammwärmepumpe mit ihren Kennlinien und ihrem R744-Kreisprozess in das Projekt und liefert die ID der
        /// Kopie. Führt das Projekt schon eine Kopie dieses Stammsatzes, wird sie geliefert, mit
        /// <paramref name="eigeneKopie"/> (eine weitere Anlage desselben Geräts) dagegen eine neue. 0,
        /// wenn es den Stammsatz nicht gibt oder das Schreiben scheitert.
        /// </summary>
        public int CopyFromStamm(int idStamm, int idProjekt, bool eigeneKopie = false)
        {
            if (idStamm <= 0 || idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE_STAMM)) return 0;
            object vorhanden = eigeneKopie ? null : DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_WP\" WHERE \"ID_Stamm\" = ? AND \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idStamm), new DbParam("?", idProjekt));
            if (vorhanden != null && !(vorhanden is DBNull)) return Convert.ToInt32(vorhanden, CultureInfo.InvariantCulture);
            DataTable stamm = DataRepository.GetDataTable("SELECT * FROM \"Tab_WP_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idStamm));
            if (stamm == null || stamm.Rows.Count == 0) return 0;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    int id = ZeileKopieren(v, stamm.Rows[0], TABLE, new Dictionary<string, object>
                    {
                        ["ID_Projekt"] = idProjekt,
                        ["ID_Stamm"] = idStamm,
                    });
                    foreach (var (projekt, stammtabelle) in KINDTABELLEN)
                    {
                        if (!Vorhanden(v, projekt) || !Vorhanden(v, stammtabelle)) continue;
                        DataTable punkte = v.Lese("SELECT * FROM \"" + stammtabelle + "\" WHERE \"ID_WP\" = ? ORDER BY \"ID\"", new DbParam("?", idStamm));
                        foreach (DataRow p in punkte.Rows)
                            ZeileKopieren(v, p, projekt, new Dictionary<string, object> { ["ID_WP"] = id, ["ID_Projekt"] = idProjekt });
                    }
                    v.Commit();
                    return id;
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Die Wärmepumpe " + idStamm.ToString(CultureInfo.InvariantCulture) + " ließ sich nicht ins Projekt kopieren: " + ausnahme.Message);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Bringt die Kühlkennlinien des Stammsatzes in eine Projektkopie, die noch keine führt (etwa eine Kopie
        /// von vor der Eingabe der Kühlkennlinie im Katalog, die <see cref="CopyFromStamm"/> unverändert liefert);
        /// die Zahl der kopierten Punkte.
        /// </summary>
        public static int KuehlkennlinienNachtragen(int idStamm, int idWp, int idProjekt)
        {
            if (idStamm <= 0 || idWp <= 0 || !DataRepository.TabelleVorhanden(KenndatenKuehlungCtrl.TABLE)
                || !DataRepository.TabelleVorhanden(KenndatenKuehlungCtrl.TABLE_PROJ)
                || KenndatenKuehlungCtrl.ZeilenProjekt(idWp).Count > 0) return 0;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                DataTable punkte = v.Lese("SELECT * FROM \"" + KenndatenKuehlungCtrl.TABLE + "\" WHERE \"ID_WP\" = ? ORDER BY \"ID\"", new DbParam("?", idStamm));
                foreach (DataRow p in punkte.Rows)
                    ZeileKopieren(v, p, KenndatenKuehlungCtrl.TABLE_PROJ, new Dictionary<string, object> { ["ID_WP"] = idWp, ["ID_Projekt"] = idProjekt });
                v.Commit();
                return punkte.Rows.Count;
            }
        }

        /// <summary>Löscht die Projektgeräte des Bezeichners samt ihren Kennlinien; <c>true</c>, wenn eines gelöscht wurde.</summary>
        public bool DeleteFromProjekt(string bezeichner, int idProjekt)
        {
            if (string.IsNullOrEmpty(bezeichner) || idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return false;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var (projekt, _) in KINDTABELLEN)
                        if (Vorhanden(v, projekt))
                            v.Ausfuehren("DELETE FROM \"" + projekt + "\" WHERE \"ID_WP\" IN (SELECT \"ID\" FROM \"Tab_WP\" WHERE \"Bezeichner\" = ? AND \"ID_Projekt\" = ?)",
                                new DbParam("?", bezeichner), new DbParam("?", idProjekt));
                    int n = v.Ausfuehren("DELETE FROM \"Tab_WP\" WHERE \"Bezeichner\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", bezeichner), new DbParam("?", idProjekt));
                    v.Commit();
                    return n > 0;
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    Console.WriteLine("Die Wärmepumpe " + bezeichner + " ließ sich nicht löschen: " + ausnahme.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Schreibt Kühlbetrieb, Kühlvorlauf und Hilfsstromanteil (0 bis 1) in die Projektkopie.
        /// Ein Anteil außerhalb und eine fehlende Kopie werden nicht geschrieben.
        /// </summary>
        public static Ergebnis KuehlkonfigurationSchreiben(int idWp, int idProjekt, bool kuehlbetrieb, int? kuehlVorlauf, double? hilfsstromanteil)
        {
            if (hilfsstromanteil is double h && (double.IsNaN(h) || h < 0 || h > 1))
                return new Ergebnis(false, MyResource.Resource.WPK_MSG_HILFSSTROM_BEREICH);
            return Schreiben(idWp, idProjekt, new (string, object)[]
            {
                ("Kuehlbetrieb", kuehlbetrieb ? 1 : 0),
                ("Kuehl_Vorlauf", kuehlVorlauf.HasValue ? kuehlVorlauf.Value : DBNull.Value),
                ("Kuehl_Hilfsstromanteil", hilfsstromanteil.HasValue ? hilfsstromanteil.Value : DBNull.Value),
            });
        }

        /// <summary>Schreibt die Gerätewerte eines Energieerzeugers in die Projektkopie.</summary>
        public static Ergebnis ProjektgeraetSchreiben(int idWp, int idProjekt, ProjektgeraetFelder f)
        {
            if (f == null) return new Ergebnis(false, MyResource.Resource.KMA_MSG_WP_FEHLER);
            return Schreiben(idWp, idProjekt, new (string, object)[]
            {
                ("Firma", f.Firma ?? ""), ("Beschreibung", f.Beschreibung ?? ""), ("Typ", f.Typ ?? ""),
                ("Regelung", f.Regelung ?? ""), ("Aufstellung", f.Aufstellung ?? ""), ("Baujahr", f.Baujahr),
                ("Nennleistung", f.Nennleistung), ("Heizung", f.Heizung), ("Kuehlleistung", f.Kuehlleistung),
            });
        }

        /// <summary>Schreibt die Spalten, die Tab_WP führt, in die Kopie des Projekts.</summary>
        private static Ergebnis Schreiben(int idWp, int idProjekt, IEnumerable<(string Spalte, object Wert)> werte)
        {
            if (idWp <= 0 || idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE))
                return new Ergebnis(false, MyResource.Resource.KMA_MSG_WP_FEHLER);
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    var spalten = Spaltennamen(v, TABLE);
                    var da = werte.Where(w => spalten.Contains(w.Spalte)).ToList();
                    if (da.Count == 0) { v.Rollback(); return new Ergebnis(true, ""); }
                    var para = da.Select(w => new DbParam("?", w.Wert)).ToList();
                    para.Add(new DbParam("?", idWp));
                    para.Add(new DbParam("?", idProjekt));
                    int n = v.Ausfuehren("UPDATE \"Tab_WP\" SET " + string.Join(", ", da.Select(w => "\"" + w.Spalte + "\" = ?"))
                        + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", para.ToArray());
                    v.Commit();
                    return n > 0 ? new Ergebnis(true, "") : new Ergebnis(false, MyResource.Resource.KMA_MSG_WP_FEHLER);
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    return new Ergebnis(false, ausnahme.Message);
                }
            }
        }

        /// <summary>Liest Geräte aus Tab_WP oder Tab_WP_STAMM in die Liste.</summary>
        internal static void Lesen(string tabelle, string filter, List<WPModel> ziel)
        {
            ziel.Clear();
            if (!DataRepository.TabelleVorhanden(tabelle)) return;
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"" + tabelle + "\""
                + (string.IsNullOrWhiteSpace(filter) ? "" : " WHERE " + filter) + " ORDER BY \"ID\"");
            if (dt == null) return;
            foreach (DataRow r in dt.Rows) ziel.Add(AusZeile(r));
        }

        private static WPModel AusZeile(DataRow r)
        {
            string T(string s) => StilleDb.Text(StilleDb.Feld(r, s)) ?? "";
            double Z(string s) => StilleDb.Kommazahl(StilleDb.Feld(r, s));
            return new WPModel
            {
                ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                Bezeichner = T("Bezeichner"),
                Firma = T("Firma"),
                Typ = T("Typ"),
                Regelung = T("Regelung"),
                Aufstellung = T("Aufstellung"),
                Beschreibung = T("Beschreibung"),
                Baujahr = StilleDb.Zahl(StilleDb.Feld(r, "Baujahr")),
                Nennleistung = Z("Nennleistung"),
                Heizung = Z("Heizung"),
                Kuehlleistung = Z("Kuehlleistung"),
                Kuehlbetrieb = StilleDb.Zahl(StilleDb.Feld(r, "Kuehlbetrieb")) != 0,
                KuehlVorlauf = StilleDb.Feld(r, "Kuehl_Vorlauf") is object vl ? (int)Math.Round(StilleDb.Kommazahl(vl), MidpointRounding.AwayFromZero) : null,
                KuehlHilfsstromanteil = StilleDb.Feld(r, "Kuehl_Hilfsstromanteil") is object h ? StilleDb.Kommazahl(h) : null,
            };
        }

        /// <summary>Kopiert eine Zeile ohne ihre ID in die Zieltabelle; gesetzte Werte ersetzen die der Zeile.</summary>
        private static int ZeileKopieren(DbVorgang v, DataRow quelle, string ziel, IDictionary<string, object> setzen)
        {
            var spalten = Spaltennamen(v, ziel);
            var werte = new List<(string Spalte, object Wert)>();
            foreach (DataColumn c in quelle.Table.Columns)
            {
                string n = c.ColumnName;
                if (string.Equals(n, "ID", StringComparison.OrdinalIgnoreCase) || !spalten.Contains(n) || setzen.ContainsKey(n)) continue;
                // A copy in the project is never read-only and carries no catalogue identity.
                if (string.Equals(n, "ReadOnly", StringComparison.OrdinalIgnoreCase)) { werte.Add((n, 0)); continue; }
                if (n.StartsWith("Katalog_", StringComparison.OrdinalIgnoreCase)) continue;
                werte.Add((n, quelle[c]));
            }
            foreach (var s in setzen) if (spalten.Contains(s.Key)) werte.Add((s.Key, s.Value));
            return v.EinfuegenUndId("INSERT INTO \"" + ziel + "\" (" + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\""))
                + ") VALUES (" + string.Join(", ", werte.Select(_ => "?")) + ")", werte.Select(w => new DbParam("?", w.Wert)).ToArray());
        }

        private static bool Vorhanden(DbVorgang v, string tabelle)
            => Convert.ToInt64(v.Skalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?", new DbParam("?", tabelle)),
                CultureInfo.InvariantCulture) > 0;

        private static HashSet<string> Spaltennamen(DbVorgang v, string tabelle)
        {
            var spalten = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            DataTable dt = v.Lese("SELECT \"name\" FROM pragma_table_info(?)", new DbParam("?", tabelle));
            if (dt != null) foreach (DataRow r in dt.Rows) spalten.Add(Convert.ToString(r[0], CultureInfo.InvariantCulture));
            return spalten;
        }
    }
}
