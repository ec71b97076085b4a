using System;
using System.Data;
using System.Linq;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was der Reiter Heizkessel aus dem Betrieb der Kessel nach ihrer Kennlinie zeigt (Schritt
    /// <see cref="ErgebnisKesselbetriebSchema.SCHRITT"/>), die Bezeichnung des Stufeneingangs und die Kessel ohne
    /// Wirkungsgrad.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Setzt in <see cref="SimulationErgebnisDaten.Heizkessel"/> je Modul und für alle Kessel Kennlinie (η30,
        /// Wirkungsgrad im Betrieb, Laststufe, Teillast-Mehrbrennstoff, Taktstunden, Anfahrverlust) und Brennwertkennlinie
        /// (mittlerer Rücklauf und Brennwertanteile nach Betriebsstunden bzw. Wärme gewichtet, Mehrbrennstoff);
        /// den Gesamtwärmebedarf als Stufeneingang, wenn der Eingang der Kessel der ganze Bedarf ist (wie im Bild
        /// KESSEL_BILANZ), und je Kessel, dessen Kopie keinen Wirkungsgrad hat (er rechnet mit 1), seinen Namen
        /// als Platzhalter des Hinweises.
        /// </summary>
        private static void KesselbetriebLaden(SimulationErgebnisDaten d, ErgebnisModel e)
        {
            var hk = d.Heizkessel;
            var module = e.Heizkessel.Module;
            for (int i = 0; i < module.Count && i < hk.Module.Count; i++)
            {
                var (m, z) = (module[i], hk.Module[i]);
                (z.MitKennlinie, z.TeillastwirkungsgradProzent, z.TeillastVorgabe) = (m.Kennlinie, m.Teillastwirkungsgrad * 100, m.Teillastvorgabe);
                (z.WirkungsgradBetriebProzent, z.LaststufeProzent) = (m.Wirkungsgrad_Betrieb * 100, m.Laststufe * 100);
                (z.MitBrennwertkennlinie, z.RuecklaufMittelC, z.BrennwertStundenProzent) = (m.Brennwertkennlinie, m.Ruecklauf_Mittel, m.Brennwert_Stunden);
            }
            var betrieb = module.Where(m => m.Wirkungsgrad_Betrieb > 0).ToList();
            hk.MitKennlinie = module.Any(m => m.Kennlinie);
            double brennstoff = betrieb.Sum(m => m.Waermeproduktion / m.Wirkungsgrad_Betrieb);
            hk.WirkungsgradBetriebProzent = brennstoff > 0 ? betrieb.Sum(m => m.Waermeproduktion) / brennstoff * 100 : 0;
            hk.TeillastMehrbrennstoffKwh = module.Sum(m => m.Teillast_Mehrbrennstoff);
            hk.Taktstunden = module.Sum(m => m.Taktstunden);
            hk.AnfahrverlustKwh = module.Sum(m => m.Anfahrverlust);
            var brennwert = module.Where(m => m.Brennwertkennlinie).ToList();
            hk.MitBrennwertkennlinie = brennwert.Count > 0;
            double stunden = brennwert.Sum(m => (double)m.Laufstunden), waerme = brennwert.Sum(m => m.Waermeproduktion);
            hk.RuecklaufMittelC = stunden > 0 ? brennwert.Sum(m => m.Ruecklauf_Mittel * m.Laufstunden) / stunden : 0;
            hk.BrennwertStundenProzent = stunden > 0 ? brennwert.Sum(m => m.Brennwert_Stunden * m.Laufstunden) / stunden : 0;
            hk.BrennwertWaermeProzent = waerme > 0 ? brennwert.Sum(m => m.Brennwert_Waerme * m.Waermeproduktion) / waerme : 0;
            hk.BrennwertMehrbrennstoffKwh = brennwert.Sum(m => m.Brennwert_Mehrbrennstoff);
            hk.StufeneingangIstGesamtbedarf = Math.Abs(hk.StufeneingangMwh - (d.Bedarf?.WaermebedarfGesamtMwh ?? 0)) < 1e-9;
            hk.NutzungsgradPlatzhalter = DataRepository.GetDataTable(
                "SELECT a.\"Bezeichner\", k.\"Wirkungsgrad_Gas\", k.\"Wirkungsgrad_Öl\", k.\"Brennstoff\" FROM \"Tab_ErgebnisHeizkesselModul\" m "
                + "JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = m.\"ID_Anlage\" JOIN \"Tab_Heizkessel\" k ON k.\"ID\" = a.\"ID_Kessel\" "
                + "WHERE m.\"ID_Ergebnis\" = ? ORDER BY m.\"ID\"", new DbParam("@e", e.ID)).Rows.Cast<DataRow>()
                .Where(r => !(Kesselkennlinie.Nennwirkungsgrad(Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(r[1])),
                    Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(r[2])), StilleDb.Zahl(r[3])) > 0))
                .Select(r => StilleDb.Text(r[0]) ?? "").ToList();
        }
    }
}
