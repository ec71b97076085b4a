using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Der Block „Betriebsbereiche“ des Wärmepumpenreiters und die Mindestleistung des Spitzenkessels aus den Reihen des
        /// Laufs: jede Stunde mit Wärme zählt in einen der vier Bereiche (Wärmepumpe allein; Wärmepumpe und Stufen hinter ihr
        /// parallel, bzw. Vorwärmung, wenn eine bivalente Wärmepumpe des Projekts im Vorwärmbetrieb fährt; nur die Stufen hinter ihr),
        /// mit der Wärme aller Stufen und des ungedeckten Rests. Bivalenzpunkt 1 ist die höchste Außentemperatur einer Stunde,
        /// in der die Wärmepumpe mit einer Stufe hinter ihr liefert, Bivalenzpunkt 2 die einer Stunde ohne die Wärmepumpe; die
        /// größte Übergabe ist die höchste Stunde der Wärmepumpe. Die Mindestleistung des Spitzenkessels ist der größte Rest
        /// einer Stunde hinter der Wärmepumpe (<paramref name="hinter"/>: die Stufen hinter ihr und der ungedeckte Rest).
        /// </summary>
        private static void BetriebsbereicheLaden(SimulationErgebnisDaten d, double[] wp, List<double[]> hinter, double[] aussen)
        {
            bool vorwaermung = DataRepository.GetDataTable(
                "SELECT \"Betriebsart\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Type\" = ? AND \"Bivalent\" <> 0 AND \"Vorwaermbetrieb\" <> 0",
                new DbParam("?", d.IdProjekt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe)).Rows.Cast<System.Data.DataRow>()
                .Any(r => DbWerte.BetriebsartOderDefault(StilleDb.Text(r[0])) != "Alternativbetrieb");
            var b = new Bereichskennzahlen();
            for (int i = 0; i < Bereichskennzahlen.BEREICHE; i++) { b.Stunden[i] = 0; b.Mwh[i] = 0; }
            double rest = 0, bp1 = double.NaN, bp2 = double.NaN;
            for (int h = 0; h < Math.Min(aussen.Length, wp.Length); h++)
            {
                double spaeter = hinter.Sum(r => h < r.Length && r[h] > 0 ? r[h] : 0);
                rest = Math.Max(rest, spaeter);
                if (!(wp[h] + spaeter > 0)) continue;
                int i = !(spaeter > 0) ? 0 : !(wp[h] > 0) ? 3 : vorwaermung ? 2 : 1;
                b.Stunden[i]++;
                b.Mwh[i] += (wp[h] + spaeter) / 1000.0;
                if (i is 1 or 2 && !(aussen[h] <= bp1)) bp1 = aussen[h];
                if (i == 3 && !(aussen[h] <= bp2)) bp2 = aussen[h];
            }
            b.Bivalenzpunkt_1 = double.IsNaN(bp1) ? null : bp1;
            b.Bivalenzpunkt_2 = double.IsNaN(bp2) ? null : bp2;
            b.Uebergabe_Max_kW = wp.DefaultIfEmpty(0).Max();
            d.Waermepumpe.Bereiche = b;
            d.Waermepumpe.MinSpkLeistungKw = rest;
        }
    }
}
