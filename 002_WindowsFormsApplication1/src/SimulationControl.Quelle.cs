using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Simulation;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Die Quelltemperatur je Stunde aus der gespeicherten Wärmequelle einer Wärmepumpen-Anlage
        /// (<c>Tab_Energieanlagen.WQ_Typ</c>): die konstante Quelle mit <c>WQ_Quelltemperatur</c>,
        /// Quellprofil und CSV-Datei mit dem gebundenen Profil (<c>WQ_ID_Quellprofil</c>, als
        /// Jahresprofil nach <see cref="QuellprofilCtrl.Jahresprofil(int)"/>), das Erdreich mit der
        /// ungestörten Erdreichtemperatur der Sonde bzw. des Kollektors in Verlegetiefe
        /// (<see cref="ErdreichTemperatur"/>, aus der Außentemperatur der Klimaregion), der
        /// Pufferspeicher mit der gespeicherten Quelltemperatur, denn der Quellpuffer führt im Lauf
        /// keine eigene Temperatur; ein Kältespeicher mit einer Reihe, die der Lauf Stunde für Stunde aus
        /// seinem Stand füllt (<see cref="KaeltequelleEinrichten"/>). <c>null</c> für eine
        /// Bauart, deren Quelle die Außenluft ist (Kennung A), für die übrigen Quellen und ohne
        /// gültigen Wert: dann gilt der Normpunkt der Bauart.
        /// </summary>
        private static double[]? Quellreihe(DataRow r, char kennung)
        {
            if (kennung == 'A') return null;
            switch ((StilleDb.Text(StilleDb.Feld(r, "WQ_Typ")) ?? "").Trim())
            {
                case "Konstant":
                    return Konstant(StilleDb.Feld(r, "WQ_Quelltemperatur"));
                case "Pufferspeicher":
                    return Kaeltespeicherquelle.IstKaeltespeicher(StilleDb.Zahl(r["ID_Projekt"]), StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Puffer")))
                        ? new double[STUNDEN_JAHR] : Konstant(StilleDb.Feld(r, "WQ_Quelltemperatur"));
                case "Profil":
                case "CSV":
                    int idProfil = StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Quellprofil"));
                    double[]? jahr = idProfil > 0 ? QuellprofilCtrl.Jahresprofil(idProfil) : null;
                    return jahr != null && !jahr.Any(double.IsNaN) ? jahr : null;
                case "Erdreich":
                    double tiefe = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Tiefe"));
                    if (!(tiefe > 0)) return null;
                    double[]? aussen = Aussentemperatur(StilleDb.Zahl(r["ID_Projekt"]));
                    return string.Equals((StilleDb.Text(StilleDb.Feld(r, "WQ_Quellsystem")) ?? "").Trim(), "Sonde", StringComparison.OrdinalIgnoreCase)
                        ? ErdreichTemperatur.JahresprofilSonde(aussen, tiefe)
                        : ErdreichTemperatur.JahresprofilKollektor(aussen, tiefe, StilleDb.Text(StilleDb.Feld(r, "WQ_Bodentyp")) ?? "");
                default:
                    return null;
            }

            static double[]? Konstant(object temperatur)
            {
                if (temperatur == null) return null;
                var reihe = new double[STUNDEN_JAHR];
                Array.Fill(reihe, StilleDb.Kommazahl(temperatur));
                return reihe;
            }
        }

        internal sealed partial class Laufanlage
        {
            /// <summary>Der Kältespeicher, aus dem die Wärmepumpe ihre Quellwärme zieht (<see cref="KaeltequelleEinrichten"/>); <c>null</c> sonst.</summary>
            public SimulationPufferspeicher Kaeltequelle;
            /// <summary>Die Grädigkeit zwischen dem Kältespeicher und der Quelle der Wärmepumpe [K].</summary>
            public double KaeltequelleGraedigkeitK;
        }

        /// <summary>
        /// Ist die Quelle der Wärmepumpe <paramref name="a"/> ein Kältespeicher (<see cref="Kaeltespeicherquelle.KaeltespeicherDerAnlage"/>),
        /// baut der Lauf ihn als Quelle auf (<see cref="Kaeltespeicherquelle.Aufbauen"/>; besteht die Prüfung nicht, leer,
        /// <see cref="Kaeltespeicherquelle.Abgelehnt"/>): seine Regeneration ist die Prozesskälte der an ihn gebundenen
        /// Kältezeilen (<see cref="GebundeneProzesskaelte"/>). Die Wärmepumpe gibt in einer Stunde höchstens so viel Wärme, wie
        /// sein Stand an Quellwärme hergibt (Wärme mal 1 − 1/COP); ihre Quelle ist seine Temperatur weniger der Grädigkeit
        /// (<see cref="KaeltequellenStunde"/>).
        /// </summary>
        private static void KaeltequelleEinrichten(Laufanlage a, DataRow r, double[]? quelle)
        {
            int idProjekt = StilleDb.Zahl(r["ID_Projekt"]);
            int idPuffer = Kaeltespeicherquelle.KaeltespeicherDerAnlage(idProjekt, a.IdAnlage);
            if (idPuffer <= 0 || quelle == null) return;
            Kaeltespeicherquelle.Gaben g = Kaeltespeicherquelle.Lesen(idProjekt, a.IdAnlage, idPuffer);
            WaermesenkeClass.PufferInfo? p = WaermesenkeClass.PufferLesen(idPuffer);
            SimulationPufferspeicher q = p != null && Kaeltespeicherquelle.Pruefen(g) == null ? Kaeltespeicherquelle.Aufbauen(p, a.IdAnlage)
                : Kaeltespeicherquelle.Abgelehnt(idPuffer, idProjekt, g.Speichername, a.IdAnlage);
            q.Regenerationsreihe = GebundeneProzesskaelte(idProjekt, idPuffer);
            q.KaelteAufgenommen = new double[STUNDEN_JAHR];
            a.Kaeltequelle = q;
            a.KaeltequelleGraedigkeitK = g.GraedigkeitK;
            var arbeitspunkt = a.Arbeitspunkt;
            a.Arbeitspunkt = (h, aussen) =>
            {
                var (leistung, cop) = arbeitspunkt(h, aussen);
                if (q.Abschluesse >= STUNDEN_JAHR || !(leistung > 0) || !(cop > 1)) return (leistung, cop);
                return (Math.Min(leistung, Math.Max(0, q.SOC) / (1 - 1 / cop)), cop);
            };
        }

        /// <summary>
        /// Die Stunde <paramref name="h"/> der Kältespeicher als Quellen: zu Beginn regeneriert jeder
        /// (<see cref="Kaeltespeicherquelle.Regenerieren"/>), und die Quelle seiner Wärmepumpe ist seine Temperatur weniger der
        /// Grädigkeit; am Ende (<paramref name="ende"/>) gibt er die Quellwärme der Stunde ab (Wärme weniger Strom der Wärmepumpe)
        /// und schließt die Stunde ab.
        /// </summary>
        private static void KaeltequellenStunde(IEnumerable<Laufanlage> anlagen, int h, bool ende)
        {
            foreach (Laufanlage a in anlagen.Where(x => x.Kaeltequelle != null))
            {
                SimulationPufferspeicher q = a.Kaeltequelle;
                if (!ende)
                {
                    Kaeltespeicherquelle.Regenerieren(q, h);
                    a.Quelle[h] = q.T_oben - a.KaeltequelleGraedigkeitK;
                    continue;
                }
                q.Entladen(a.Waerme[h] - a.Strom[h], h, 0, true);
                q.StundeAbschliessen(h);
            }
        }

        /// <summary>
        /// Was die Kältespeicher als Quellen an Prozesskälte nicht aufnehmen konnten (ihr Überlauf), geht als Prozesskälte an
        /// die Kältefolge.
        /// </summary>
        private static void KaeltequellenUeberlauf(Laufergebnis e)
        {
            foreach (SimulationPufferspeicher q in e.Anlagen.Select(a => a.Kaeltequelle).Where(q => q?.Regenerationsreihe != null))
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    e.Kaeltebedarf[h] += q.Regenerationsreihe[h];
                    e.KaelteProzess[h] += q.Regenerationsreihe[h];
                }
        }

        /// <summary>
        /// Schreibt zum Modul <paramref name="idModul"/> einer Wärmepumpe mit Kältespeicher als Quelle seine Stunden mit
        /// Ladewunsch (<see cref="KaelteWaermeKopplungSpeicherSchema.LadewunschSchreiben"/>) und den Speicher als Kältespeicher
        /// des Ergebnisses; Ladung ist die Quellwärme, die die Wärmepumpe ihm entzog, Entladung die aufgenommene Prozesskälte.
        /// </summary>
        private static void KaeltequelleSchreiben(DbVorgang v, int id, int idModul, Laufanlage wp)
        {
            SimulationPufferspeicher q = wp.Kaeltequelle;
            if (q == null) return;
            KaelteWaermeKopplungSpeicherSchema.LadewunschSchreiben(v, KaelteWaermeKopplungSpeicherSchema.LadewunschVorhanden(), idModul,
                new ErgebnisWaermepumpeModulModel { Quelle_Ladewunsch_Stunden = q.QuelleLadewunschStunden });
            KaeltespeicherZeileSchreiben(v, id, q.ID_Pufferspeicher, q.Bezeichner, q.Q_max, q.Entladung_gesamt, Kaeltespeicherquelle.AufgenommenKwh(q),
                q.Verluste_gesamt, q.Q_max - q.SOC_stuendlich[STUNDEN_JAHR - 1], q.KaelteueberlaufKwh);
        }

        /// <summary>
        /// Die Prozesskälte je Stunde [kWh] der Kältezeilen (<c>Z_Projekt_Kaeltebedarf</c>, Kälteart PROZESS, zentral gedeckt),
        /// die an den Kältespeicher <paramref name="idPuffer"/> gebunden sind, nach ihrer Kältevorschau
        /// (<see cref="BedarfsVorschauCtrl.ProjektVorschau"/>) wie <see cref="KaeltebedarfLesen"/>.
        /// </summary>
        internal static double[] GebundeneProzesskaelte(int idProjekt, int idPuffer)
        {
            var reihe = new double[STUNDEN_JAHR];
            foreach (string name in GebundeneKaeltezeilen(idProjekt).Where(z => z.IdPuffer == idPuffer).Select(z => z.Name).Distinct())
            {
                var v = BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Kaelte, idProjekt, new[] { name }, null, null, null);
                if (!v.Erfolgreich || v.KaelteStunde == null) continue;
                for (int h = 0; h < STUNDEN_JAHR && h < v.KaelteStunde.Length; h++)
                    if (v.KaelteStunde[h] > 0) reihe[h] += v.KaelteStunde[h];
            }
            return reihe;
        }

        /// <summary>
        /// Die Namen der Kältezeilen des Projekts, deren Prozesskälte ein Kältespeicher als Quelle einer Wärmepumpe
        /// aufnimmt (<see cref="Kaeltefolge.IstKaeltequelle"/>), mit dem Speicher; sie gehen nicht an die Kältemaschinen.
        /// </summary>
        internal static List<(string Name, int IdPuffer)> GebundeneKaeltezeilen(int idProjekt)
        {
            var liste = new List<(string, int)>();
            var (kopie, _, zuordnung, bezug) = BedarfStammCtrl.ProjektTabellen(BedarfsArt.Kaelte);
            if (!DataRepository.TabelleVorhanden(zuordnung) || !DataRepository.TabelleVorhanden(kopie)
                || !DataRepository.SpalteVorhanden(zuordnung, KaelteWaermeKopplungSpeicherSchema.SPALTE_ID_PUFFERSPEICHER)
                || !DataRepository.SpalteVorhanden(zuordnung, KaelteArtSchema.SPALTE)) return liste;
            DataTable t = DataRepository.GetDataTable(
                "SELECT k.\"Bezeichner\", z.* FROM \"" + zuordnung + "\" z INNER JOIN \"" + kopie + "\" k ON k.\"ID\" = z.\"" + bezug + "\""
                + " WHERE z.\"ID_Projekt\" = ? AND z.\"ID_Pufferspeicher\" > 0 ORDER BY z.\"ID\"", new DbParam("@p", idProjekt));
            foreach (DataRow z in t.Rows)
            {
                int idPuffer = StilleDb.Zahl(z["ID_Pufferspeicher"]);
                string deckung = t.Columns.Contains("Deckung") ? (StilleDb.Text(z["Deckung"]) ?? "").Trim() : "";
                if (KaelteArtSchema.IstProzess(StilleDb.Text(z[KaelteArtSchema.SPALTE])) && (deckung.Length == 0 || deckung == "zentral")
                    && Kaeltefolge.IstKaeltequelle(idProjekt, idPuffer))
                    liste.Add((StilleDb.Text(z[0]) ?? "", idPuffer));
            }
            return liste;
        }

        /// <summary>
        /// Die stündliche Außentemperatur der Klimaregion des Projekts (<c>Tab_Solar.Temperatur</c>);
        /// <c>null</c> ohne Klimastunden.
        /// </summary>
        internal static double[]? Aussentemperatur(int idProjekt)
        {
            var klima = GebaeudeBedarfCtrl.Klimastunden(KlimaregionLesen(idProjekt));
            return klima.Count > 0 ? klima.Select(k => k.Außen_Temp).ToArray() : null;
        }
    }
}
