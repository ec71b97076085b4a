using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Berichte;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das offene Projekt über die Masken hinweg: der Reiter „Berichte und Kosten“ der Startseite
    /// folgt der Projektwahl der Seite, die Klimaregion des Katalogs wird als Zeile des Projekts
    /// (<c>Tab_Klimaregion</c> mit <c>ID_Stamm</c>, ihre Stunden in <c>Tab_Solar</c>) übernommen,
    /// und „Projekt löschen“ entfernt ein Projekt mit allem, was an ihm hängt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Spalte des Kunden in <c>Tab_Projekt</c> (<see cref="ProjektKundeSchema"/>).</summary>
        internal const string SPALTE_KUNDE = ProjektKundeSchema.SPALTE;

        /// <summary>Die Kundenspalte als weitere Spalte einer Abfrage auf <c>Tab_Projekt</c>; leer, wo die Datenbank sie nicht führt.</summary>
        private static string KundeSpalte => DataRepository.SpalteVorhanden(ProjektCtrl.TABLE, SPALTE_KUNDE) ? ", \"Kunde\"" : "";

        /// <summary>Der Zweck im Dateinamen der Sicherung vor dem Löschen.</summary>
        internal const string LOESCHEN_ZWECK = "Projektloeschen";

        /// <summary>
        /// Die Gaben des Reiters zum jeweils offenen Projekt <paramref name="offen"/> (gelesen bei
        /// jedem Aufruf, so folgt der Reiter der Projektwahl der Startseite); ohne Datenbank <c>null</c>.
        /// </summary>
        private IReadOnlyDictionary<string, object?>? BerichteKostenGaben(Func<int> offen)
        {
            if (!DataRepository.DatenbankVorhanden()) return null;
            return new Dictionary<string, object?>
            {
                [nameof(BerichteKostenSeite.SeitenGaben)] = (Func<string, IReadOnlyDictionary<string, object>>)(seite => SeitenGabenErgaenzt(offen(), seite, SeitenGaben(offen(), seite))),
                [nameof(BerichteKostenSeite.Stamm)] = (Func<string>)(() => offen() > 0 ? VariantenStamm(offen())?.Name ?? "" : ""),
            };
        }

        /// <summary>
        /// Die Klimaregion <paramref name="idStamm"/> des Katalogs (<c>Tab_Klimaregion_STAMM</c>) als
        /// Zeile des Projekts in <c>Tab_Klimaregion</c> (Bezeichner aus dem Namen, <c>ID_Projekt</c>,
        /// <c>ID_Stamm</c>) mit den Stunden aus <c>Tab_Solar_STAMM</c> in <c>Tab_Solar</c>; führt das
        /// Projekt schon eine Kopie dieser Region, wird sie geliefert. 0 ohne Katalogsatz.
        /// </summary>
        internal static int KlimaregionInsProjekt(DbVorgang v, int idStamm, int idProjekt)
        {
            if (idStamm <= 0 || idProjekt <= 0) return 0;
            object vorhanden = v.Skalar("SELECT \"ID\" FROM \"Tab_Klimaregion\" WHERE \"ID_Projekt\" = ? AND \"ID_Stamm\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt), new DbParam("?", idStamm));
            if (vorhanden != null && vorhanden is not DBNull) return Convert.ToInt32(vorhanden, CultureInfo.InvariantCulture);
            DataTable stamm = v.Lese("SELECT * FROM \"Tab_Klimaregion_STAMM\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", idStamm));
            if (stamm.Rows.Count == 0) return 0;
            DataRow r = stamm.Rows[0];
            var ziel = new HashSet<string>(Tabellenspalten(v, "Tab_Klimaregion"), StringComparer.OrdinalIgnoreCase);
            var spalten = new List<string> { "ID_Projekt", "ID_Stamm", "Bezeichner" };
            var werte = new List<DbParam> { new DbParam("?", idProjekt), new DbParam("?", idStamm), new DbParam("?", Text(r["Name"])) };
            foreach (DataColumn c in stamm.Columns)
            {
                if (Gleich(c.ColumnName, "ID_Klimaregion") || Gleich(c.ColumnName, "Name") || Gleich(c.ColumnName, "ID")
                    || spalten.Any(s => Gleich(s, c.ColumnName)) || !ziel.Contains(c.ColumnName)) continue;
                spalten.Add(c.ColumnName);
                werte.Add(new DbParam("?", r[c]));
            }
            int id = v.EinfuegenUndId("INSERT INTO \"Tab_Klimaregion\" (" + string.Join(", ", spalten.Select(Kennung))
                + ") VALUES (" + string.Join(", ", spalten.Select(_ => "?")) + ")", werte.ToArray());
            SolarstundenKopieren(v, "Tab_Solar_STAMM", idStamm, id);
            return id;
        }

        /// <summary>
        /// Kopiert die Stunden einer Region (<c>ID_Klimaregion</c> = <paramref name="von"/>) aus
        /// <paramref name="quelle"/> nach <c>Tab_Solar</c> unter der Region <paramref name="nach"/>,
        /// in ihrer Reihenfolge; nur die Spalten, die beide Tabellen führen.
        /// </summary>
        private static void SolarstundenKopieren(DbVorgang v, string quelle, int von, int nach)
        {
            if (!Vorhanden(v, quelle) || !Vorhanden(v, "Tab_Solar")) return;
            var ziel = new HashSet<string>(Tabellenspalten(v, "Tab_Solar"), StringComparer.OrdinalIgnoreCase);
            string rest = string.Concat(Tabellenspalten(v, quelle)
                .Where(sp => ziel.Contains(sp) && !Gleich(sp, "ID") && !Gleich(sp, "ID_Klimaregion")).Select(sp => ", " + Kennung(sp)));
            v.Ausfuehren("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\"" + rest + ") SELECT ?" + rest + " FROM " + Kennung(quelle)
                + " WHERE \"ID_Klimaregion\" = ? ORDER BY \"ID\"", new DbParam("?", nach), new DbParam("?", von));
        }

        /// <summary>
        /// Die Klimaregion des Katalogs zur Zeile <paramref name="idKlimaregion"/> des Projekts: ihr
        /// <c>ID_Stamm</c>, ohne ihn die Region des Katalogs mit ihrem Bezeichner; 0 ohne.
        /// </summary>
        private static int KlimaregionStamm(int idKlimaregion)
        {
            if (idKlimaregion <= 0 || !DataRepository.TabelleVorhanden("Tab_Klimaregion")) return 0;
            DataTable dt = DataRepository.GetDataTable("SELECT \"ID_Stamm\", \"Bezeichner\" FROM \"Tab_Klimaregion\" WHERE \"ID\" = ?", new DbParam("?", idKlimaregion));
            if (dt.Rows.Count == 0) return 0;
            int stamm = Ganz(dt.Rows[0][0]);
            return stamm > 0 ? stamm : KlimaregionStammCtrl.IdVonName(Text(dt.Rows[0][1]));
        }

        private static bool Vorhanden(DbVorgang v, string tabelle) =>
            Ganz(v.Skalar("SELECT COUNT(*) FROM sqlite_master WHERE \"type\" = 'table' AND \"name\" = ? COLLATE NOCASE", new DbParam("?", tabelle))) > 0;

        /// <summary>Die Projektwahl zum Löschen: alle Projekte als Zeilen; <c>null</c> ohne Datenbank.</summary>
        public IReadOnlyDictionary<string, object?>? ProjektLoeschenGaben()
        {
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return null;
            return new Dictionary<string, object?> { ["Zeilen"] = Projektkoepfe() };
        }

        /// <summary>
        /// Löscht die Projekte in einem Vorgang (alles oder nichts): je Projekt die Zeilen jeder
        /// Projekt- und Kindtabelle (<see cref="Projekttabellen"/>, Kinder vor Eltern: Zonen, Stunden
        /// seiner Klimaregionen, Stundenwerte seiner Gänge, Kostenzeilen), seine Bindung als Variante oder Stamm und die Zeile in
        /// <c>Tab_Projekt</c>; zeigt die Applikation auf ein gelöschtes Projekt, zeigt sie auf keines
        /// mehr. Mit <paramref name="sicherung"/> zuerst eine Kopie der Datenbank. Leer bei Erfolg,
        /// sonst die Meldung.
        /// </summary>
        public string ProjekteLoeschen(IReadOnlyList<int> projekte, bool sicherung)
        {
            try
            {
                if (sicherung) Datenbanksicherung.KopieNebenDatenbank(DataRepository.GetDBPath(), LOESCHEN_ZWECK);
                using DbVorgang v = DataRepository.Vorgang();
                List<Projekttabelle> tabellen = Projekttabellen(v);
                tabellen.Reverse();
                foreach (int id in projekte.Where(p => p > 0).Distinct())
                {
                    var p = new DbParam("?", id);
                    foreach (Projekttabelle t in tabellen)
                        v.Ausfuehren("DELETE FROM " + Kennung(t.Name) + " WHERE " + t.Bedingung, p);
                    if (Vorhanden(v, "Tab_Projektvariante"))
                        v.Ausfuehren("DELETE FROM \"Tab_Projektvariante\" WHERE \"ID_Stamm\" = ? OR \"ID_Projekt\" = ?", p, new DbParam("?", id));
                    if (Vorhanden(v, ApplikationCtrl.TABLE))
                        v.Ausfuehren("UPDATE \"Tab_Applikation\" SET \"ID_Projekt\" = 0, \"Projektname\" = '' WHERE \"ID_Projekt\" = ?", p);
                    v.Ausfuehren("DELETE FROM \"Tab_Projekt\" WHERE \"ID\" = ?", p);
                }
                v.Commit();
                return "";
            }
            catch (Exception e)
            {
                Console.WriteLine("Die Projekte ließen sich nicht löschen: " + e.Message);
                return e.Message;
            }
        }
    }
}
