using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    internal partial class ErgebnisCtrl
    {
        /// <summary>
        /// Brennstoff und Verbrauch der BHKW-Module: der Lauf schreibt den Brennstoffeinsatz aller
        /// BHKW als eine Summe (<c>Tab_ErgebnisBHKW.Gasverbrauch</c>); jedes Modul trägt davon seinen
        /// Teil nach (Wärme + Strom) / Wirkungsgrad seiner Anlage, so wie der Lauf ihn rechnet, und
        /// den Brennstoff seiner Anlage (<c>Tab_BHKW.Brennstoff</c>).
        /// </summary>
        private static void BhkwBrennstoffSetzen(ErgebnisBHKWModel bhkw, int idErgebnis)
        {
            if (bhkw == null || bhkw.Module.Count == 0 || !DataRepository.SpalteVorhanden("Tab_ErgebnisBHKWModul", "ID_Anlage")) return;
            double gas = StilleDb.Kommazahl(DataRepository.ExecuteScalar(
                "SELECT SUM(IFNULL(\"Gasverbrauch\", 0)) FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@id", idErgebnis)));
            var zeilen = DataRepository.GetDataTable(
                "SELECT m.\"Waermeproduktion\", m.\"Stromproduktion\", b.\"Wirkungsgrad\", b.\"Brennstoff\" FROM \"Tab_ErgebnisBHKWModul\" m "
                + "LEFT JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = m.\"ID_Anlage\" LEFT JOIN \"Tab_BHKW\" b ON b.\"ID\" = a.\"ID_BHKW\" "
                + "WHERE m.\"ID_Ergebnis\" = ? ORDER BY m.\"ID\"", new DbParam("@id", idErgebnis)).Rows.Cast<DataRow>().ToList();
            var einsatz = zeilen.Select(r =>
            {
                double eta = Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(r[2]));
                return (StilleDb.Kommazahl(r[0]) + StilleDb.Kommazahl(r[1])) / (eta > 0 ? eta : 1);
            }).ToList();
            double summe = einsatz.Sum();
            for (int i = 0; i < bhkw.Module.Count && i < zeilen.Count; i++)
            {
                bhkw.Module[i].Brennstoff = StilleDb.Text(zeilen[i][3]) ?? "";
                bhkw.Module[i].Verbrauch = summe > 0 ? gas * einsatz[i] / summe : gas / bhkw.Module.Count;
            }
        }

        /// <summary>
        /// Die Deckung je Wärmekanal der Erzeuger (<c>Deckung_Kanal</c>) in Prozent des gesamten
        /// Wärmebedarfs, aus den Stundenreihen des Laufs: der Lauf deckt je Stunde den Bedarf aller
        /// Kanäle zusammen, also fällt die Wärme eines Erzeugers in der Stunde im Verhältnis ihres
        /// Bedarfs auf die Kanäle. Die Wärmepumpe führt ihren Heizstab mit, jeder Erzeuger seinen Teil an
        /// der Entladung der Puffer, die er lud (<see cref="SimulationControl.REIHE_AUSPUFFER"/>).
        /// </summary>
        private static void KanaldeckungSetzen(ErgebnisModel e, List<SimulationControl.Ergebnisreihe> reihen)
        {
            double gesamt = e.Energiebedarf?.Waermebedarf_Gesamt ?? 0;
            if (!(gesamt > 0)) return;
            double[][] bedarf = new double[3][];
            for (int k = 0; k < 3; k++)
                bedarf[k] = reihen.FirstOrDefault(r => r.Reihe == SimulationControl.REIHE_BEDARF + k)?.Werte;
            if (bedarf.All(b => b == null)) return;

            double[] Deckung(params string[] vorsaetze)
            {
                var d = new double[Kanal.ANZAHL];
                foreach (var r in reihen.Where(r => vorsaetze.Any(v => r.Reihe.StartsWith(v, StringComparison.Ordinal))))
                    for (int h = 0; h < r.Werte.Length; h++)
                    {
                        if (!(r.Werte[h] > 0)) continue;
                        double stunde = 0;
                        for (int k = 0; k < 3; k++) stunde += bedarf[k] != null && h < bedarf[k].Length ? Math.Max(0, bedarf[k][h]) : 0;
                        if (!(stunde > 0)) continue;
                        for (int k = 0; k < 3; k++)
                            if (bedarf[k] != null && h < bedarf[k].Length && bedarf[k][h] > 0)
                                d[k] += r.Werte[h] * bedarf[k][h] / stunde;
                    }
                // kWh → MWh, in Prozent des gesamten Wärmebedarfs.
                for (int k = 0; k < 3; k++) d[k] = d[k] / 1000.0 / gesamt * 100.0;
                return d;
            }

            string erzeuger = SimulationControl.REIHE_ERZEUGER, aus = SimulationControl.REIHE_AUSPUFFER;
            if (e.Waermepumpe != null) e.Waermepumpe.Deckung_Kanal = Deckung(erzeuger + "WAERMEPUMPE:", erzeuger + "HEIZSTAB:", aus + "WAERMEPUMPE:");
            if (e.Heizkessel != null) e.Heizkessel.Deckung_Kanal = Deckung(erzeuger + "HEIZKESSEL:", aus + "HEIZKESSEL:");
            if (e.BHKW != null) e.BHKW.Deckung_Kanal = Deckung(erzeuger + "BHKW_WAERME:", aus + "BHKW_WAERME:");
            if (e.Solarthermie != null) e.Solarthermie.Deckung_Kanal = Deckung(erzeuger + "SOLARTHERMIE:", aus + "SOLARTHERMIE:");
        }
    }
}
