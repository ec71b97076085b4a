using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Projektquelle des Programms: liest Projekte, Energieträger und die BHKW-Angaben aus
    /// der Datenbank des Programms (<see cref="DataRepository"/>) und schreibt die Wahl der
    /// Masken zurück. Die Lizenzlage liefert sie nicht; die bleibt bei der Lizenzprüfung.
    /// </summary>
    public sealed partial class ProjektDatenquelle : IProjektQuelle
    {
        /// <summary>Die Projekte nach Namen, je mit Klimazone, den Anlagen als Ausstattung und bei einer Variante ihrer Bindung (<see cref="Variantenbindungen"/>).</summary>
        public IReadOnlyList<ProjektZeile> Projekte()
        {
            var zeilen = new List<ProjektZeile>();
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return zeilen;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"ID\", \"Projektname\" FROM \"Tab_Projekt\" ORDER BY \"Projektname\", \"ID\"");
            var bindungen = Variantenbindungen();
            foreach (DataRow r in dt.Rows)
            {
                int id = Ganz(r[0]);
                var b = bindungen.GetValueOrDefault(id);
                zeilen.Add(new ProjektZeile(id, Text(r[1]), StartseiteCtrl.ProjektKlimazone(id), Ausstattung(id), b.StammId, b.StammName ?? "", b.Bezeichner ?? ""));
            }
            return zeilen;
        }

        /// <summary>Die Energieträger des Katalogs (<c>energy_carrier</c>) nach Namen.</summary>
        public IReadOnlyList<(int Id, string Name)> Energietraeger()
        {
            var liste = new List<(int Id, string Name)>();
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden("energy_carrier")) return liste;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"id\", \"name\" FROM \"energy_carrier\" ORDER BY \"name\", \"id\"").Rows)
                liste.Add((Ganz(r[0]), Text(r[1])));
            return liste;
        }

        /// <summary>
        /// Legt den gewählten Energieträger als Variante unter dem Variantennamen an (eine Kopie
        /// seiner Preisangaben) und führt sie im Projekt. Gibt den Namen der angelegten Variante;
        /// <c>null</c>, wenn nichts angelegt wurde (Träger unbekannt oder Name schon vergeben).
        /// </summary>
        public string? EnergietraegerUebernehmen(int idProjekt, EnergietraegerVarianteErgebnis ergebnis)
        {
            if (ergebnis == null || idProjekt <= 0 || string.IsNullOrWhiteSpace(ergebnis.Variantenname)) return null;
            string name = ergebnis.Variantenname.Trim();
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    object vorhanden = v.Skalar("SELECT COUNT(*) FROM \"energy_carrier\" WHERE \"name\" = ?", new DbParam("?", name));
                    if (Ganz(vorhanden) > 0)
                    {
                        v.Rollback();
                        return null;
                    }
                    // Copies the chosen carrier; an unknown id copies no row, and nothing is created.
                    int kopiert = v.Ausfuehren(
                        "INSERT INTO \"energy_carrier\" (\"name\", \"pricing_model\", \"ID_Brennstoff\", \"einheit\", \"price_work\", \"price_base\", \"price_power\") "
                        + "SELECT ?, \"pricing_model\", \"ID_Brennstoff\", \"einheit\", \"price_work\", \"price_base\", \"price_power\" FROM \"energy_carrier\" WHERE \"id\" = ?",
                        new DbParam("?", name), new DbParam("?", ergebnis.IdEnergietraeger));
                    if (kopiert == 0)
                    {
                        v.Rollback();
                        return null;
                    }
                    int neu = Ganz(v.Skalar("SELECT last_insert_rowid()"));
                    v.Ausfuehren("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (?, ?)",
                        new DbParam("?", idProjekt), new DbParam("?", neu));
                    v.Commit();
                    return name;
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Die BHKW-Vergleichsgruppe des Projekts: seine BHKW (Tab_BHKW) und die Wirtschaftlichkeits-
        /// vorgaben (Tab_ProjektWirtschaftlichkeit); <c>null</c>, wenn das Projekt kein BHKW hat.
        /// Der Katalog liest den Gesetzeskatalog (<see cref="GesetzKatalog"/>); die KWKG-Angaben je
        /// Anlage, die Vorgaben und die Ergebnisse führt ProjektDatenquelle.bhkwwirtschaftlichkeit.cs.
        /// </summary>
        public BhkwDialogDaten? BhkwDaten(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden("Tab_BHKW")) return null;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT b.\"ID\", b.\"Bezeichner\", b.\"Pel\", b.\"Ptherm\", b.\"Brennstoff\", p.\"Projektname\" "
                + "FROM \"Tab_BHKW\" b LEFT JOIN \"Tab_Projekt\" p ON p.\"ID\" = b.\"ID_Projekt\" WHERE b.\"ID_Projekt\" = ? ORDER BY b.\"ID\"",
                new DbParam("?", idProjekt));
            if (dt.Rows.Count == 0) return null;
            var anlagen = new List<KwkgAnlagenAngabe>();
            string stammName = "";
            foreach (DataRow r in dt.Rows)
            {
                string brennstoff = Text(r[4]);
                stammName = Text(r[5]);
                anlagen.Add(new KwkgAnlagenAngabe
                {
                    IdBhkw = Ganz(r[0]),
                    IdProjekt = idProjekt,
                    Projektname = stammName,
                    Bezeichner = Text(r[1]),
                    PelKW = Zahl(r[2]) ?? 0.0,
                    PthKW = Zahl(r[3]),
                    Brennstoffname = brennstoff,
                    Heizoel = brennstoff.IndexOf("öl", StringComparison.OrdinalIgnoreCase) >= 0
                              || brennstoff.IndexOf("oel", StringComparison.OrdinalIgnoreCase) >= 0,
                });
            }
            KwkgAngabenLesen(anlagen);
            var fehler = new BhkwFehler(idProjekt);
            return new BhkwDialogDaten(
                idProjekt,
                stammName,
                anlagen,
                WirtParameter(idProjekt),
                HatHeizkessel(idProjekt),
                Array.Empty<KohaerenzHinweis>(),
                new GesetzKatalog().Fuer,
                BhkwErgebnisse,
                a => fehler.Schreiben(() => KwkgAngabeSpeichern(a), a?.Bezeichner ?? ""),
                p => fehler.Schreiben(() => WirtParameterSpeichern(p), "Vorgaben"),
                Speicherfehler: () => fehler.Grund,
                Ladefehler: fehler.Ladefehler,
                TarifGaben: () => TarifGaben(idProjekt, EPOS.UI.Dialoge.Wirtschaftlichkeit.TarifSicht.Bhkw));
        }

        /// <summary>Die Vorgaben des Projekts; ohne gespeicherte Zeile die Voreinstellungen.</summary>
        internal static WirtschaftlichkeitParameter Parameter(int idProjekt)
        {
            var p = new WirtschaftlichkeitParameter { IdStamm = idProjekt };
            if (!DataRepository.TabelleVorhanden("Tab_ProjektWirtschaftlichkeit")) return p;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"Zinssatz\", \"Betrachtungszeitraum\" FROM \"Tab_ProjektWirtschaftlichkeit\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt));
            if (dt.Rows.Count == 0) return p;
            p.Zinssatz = Zahl(dt.Rows[0][0]) ?? p.Zinssatz;
            if (Zahl(dt.Rows[0][1]) is double jahre && jahre > 0) p.Betrachtungszeitraum = (int)jahre;
            return p;
        }

        /// <summary>Schreibt Zinssatz und Betrachtungszeitraum der Vorgaben in die Zeile des Projekts.</summary>
        internal static bool SpeichereVorgaben(WirtschaftlichkeitParameter p)
        {
            if (p == null || p.IdStamm <= 0) return false;
            int n = DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_ProjektWirtschaftlichkeit\" SET \"Zinssatz\" = ?, \"Betrachtungszeitraum\" = ? WHERE \"ID_Projekt\" = ?",
                new DbParam("?", p.Zinssatz), new DbParam("?", p.Betrachtungszeitraum), new DbParam("?", p.IdStamm));
            if (n == 0)
                n = DataRepository.ExecuteNonQuery(
                    "INSERT INTO \"Tab_ProjektWirtschaftlichkeit\" (\"ID_Projekt\", \"Zinssatz\", \"Betrachtungszeitraum\") VALUES (?, ?, ?)",
                    new DbParam("?", p.IdStamm), new DbParam("?", p.Zinssatz), new DbParam("?", p.Betrachtungszeitraum));
            return n > 0;
        }

        private static bool HatHeizkessel(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return false;
            return Ganz(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Kessel\" > 0",
                new DbParam("?", idProjekt))) > 0;
        }

        /// <summary>Die Anlagen des Projekts (Tab_Energieanlagen), durch Komma getrennt.</summary>
        private static string Ausstattung(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return "";
            var namen = new List<string>();
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                         new DbParam("?", idProjekt)).Rows)
            {
                string name = Text(r[0]);
                if (name.Length > 0) namen.Add(name);
            }
            return string.Join(", ", namen);
        }

        private static int Ganz(object w) => w == null || w is DBNull ? 0 : Convert.ToInt32(w, CultureInfo.InvariantCulture);

        private static double? Zahl(object w) => w == null || w is DBNull ? null : Convert.ToDouble(w, CultureInfo.InvariantCulture);

        private static string Text(object w) => w == null || w is DBNull ? "" : Convert.ToString(w, CultureInfo.InvariantCulture) ?? "";

        /// <summary>
        /// Setzt den Ergebnisschritt der Simulation in die Dienste der Simulationsansicht
        /// (<c>Ergebnis</c>, <c>Ergebnisstand</c>, <c>ErgebnisVorhanden</c>); ohne Umsetzung bleibt
        /// der Schritt aus.
        /// </summary>
        partial void SimulationErgebnisEinsetzen(int idProjekt, EPOS.UI.Seiten.Simulation.SimulationAnsichtDienste dienste);
    }
}
