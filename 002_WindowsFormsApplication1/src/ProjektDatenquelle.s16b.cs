using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Seiten.Simulation;
using static WindowsFormsApplication1.Simulationsbilder;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was die Ergebnisseite aus dem Lauf außer den Bilanzen zeigt: die Meldungen des Laufs, die
    /// Speicher- und Quelltemperaturen der Wärmepumpe (Reihen und Bild) und die Bereitschaft der
    /// Kessel (Schritt 384).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Füllt aus dem Ergebnis <paramref name="idErgebnis"/> die Laufmeldungen (je Zeile eine) mit
        /// ihrer Zahl, die wählbaren Speicher der Temperaturreihen (Id des Puffers und sein Name,
        /// ohne Namen die Id) und ob es sie und eine Quelltemperatur gibt, das Vorlagenfeld der
        /// ersten Speicherreihe (das des Wärmepumpenbildes, wenn der Bericht es führt) und je Kessel
        /// seine Bereitschaftsstunden und ihren Verlust.
        /// </summary>
        private static void LaufteileLaden(SimulationErgebnisDaten d, int idErgebnis)
        {
            bool schritt = ErgebnisLaufmeldungSchema.Vollstaendig();
            if (schritt)
            {
                string text = StilleDb.Text(StilleDb.Scalar("SELECT \"Laufmeldungen\" FROM \"Tab_Ergebnis\" WHERE \"ID\" = ?",
                    new DbParam("@id", idErgebnis))) ?? "";
                string[] zeilen = text.Split('\n', StringSplitOptions.RemoveEmptyEntries);
                d.Laufmeldungen = string.Join(Environment.NewLine, zeilen);
                d.LaufmeldungenAnzahl = zeilen.Length;
            }
            if (DataRepository.TabelleVorhanden(SimulationControl.TAB_REIHEN))
            {
                var reihen = DataRepository.GetDataTable(
                    "SELECT \"Reihe\", \"Bezeichnung\" FROM \"" + SimulationControl.TAB_REIHEN + "\" WHERE \"ID_Ergebnis\" = ? AND \"Reihe\" LIKE ? ORDER BY \"ID\"",
                    new DbParam("@e", idErgebnis), new DbParam("@r", "TEMPERATUR:%")).Rows.Cast<DataRow>()
                    .Select(r => (Reihe: StilleDb.Text(r[0]) ?? "", Name: StilleDb.Text(r[1]) ?? "")).ToList();
                d.Speicherwahl = reihen.Where(r => r.Reihe.StartsWith(SimulationControl.REIHE_SPEICHERTEMPERATUR, StringComparison.Ordinal))
                    .Select(r => (r.Reihe.Substring(SimulationControl.REIHE_SPEICHERTEMPERATUR.Length), r.Name.Length > 0 ? r.Name : r.Reihe.Substring(SimulationControl.REIHE_SPEICHERTEMPERATUR.Length)))
                    .ToList();
                d.Speichertemperaturen = d.Speicherwahl.Count > 0;
                d.Quelltemperaturen = reihen.Any(r => r.Reihe.StartsWith(SimulationControl.REIHE_QUELLTEMPERATUR, StringComparison.Ordinal));
                d.SpeichertemperaturFeld = d.Speichertemperaturen ? Berichtsbilder.SimulationsbildZu("WP_MONATE")?.Katalogschluessel ?? "" : "";
            }
            if (schritt && d.Heizkessel != null)
            {
                DataTable t = DataRepository.GetDataTable(
                    "SELECT SUM(\"Bereitschaftsstunden\"), SUM(\"Bereitschaftsverlust\") FROM \"Tab_ErgebnisHeizkesselModul\" WHERE \"ID_Ergebnis\" = ?",
                    new DbParam("@e", idErgebnis));
                d.Heizkessel.Bereitschaftsstunden = StilleDb.Zahl(t.Rows[0][0]);
                d.Heizkessel.BereitschaftsverlustKwh = StilleDb.Kommazahl(t.Rows[0][1]);
            }
        }

        /// <summary>
        /// Die Temperaturen des Wärmepumpenbildes im Jahr auf der zweiten Achse, nur die gewählten:
        /// die Außentemperatur der Klimaregion (<c>AUSSENTEMPERATUR</c>), je Speicher seine Reihe
        /// (<c>SPEICHER:</c> mit der Id des Puffers) und die Quelltemperatur (<c>QUELLTEMPERATUR</c>;
        /// bei mehreren Wärmepumpen mit Quelle ihr Mittel).
        /// </summary>
        private static Jahreszusatz WpTemperaturen(Bilddaten b, Jahreszusatz zusatz)
        {
            var gewaehlt = zusatz.Gewaehlt ?? Array.Empty<string>();
            var temperaturen = new List<Jahresreihe>();
            if (gewaehlt.Contains("AUSSENTEMPERATUR") && SimulationControl.Aussentemperatur(b.Daten.IdProjekt) is double[] aussen)
                temperaturen.Add(new Jahresreihe(MyResource.Resource.CHART_SERIE_AUSSENTEMPERATUR, aussen, Zeichnung.Farbrolle.AUSSENTEMPERATUR) { Schluessel = "AUSSENTEMPERATUR" });
            foreach (var r in b.Mit(SimulationControl.REIHE_SPEICHERTEMPERATUR))
            {
                string schluessel = "SPEICHER:" + r.Reihe.Substring(SimulationControl.REIHE_SPEICHERTEMPERATUR.Length);
                if (gewaehlt.Contains(schluessel))
                    temperaturen.Add(new Jahresreihe(r.Bezeichnung.Length > 0 ? r.Bezeichnung : MyResource.Resource.SIMERG_REIHE_SPEICHERTEMPERATUR, r.Werte, Zeichnung.Farbrolle.SPEICHERLADUNG) { Schluessel = schluessel });
            }
            var quellen = b.Mit(SimulationControl.REIHE_QUELLTEMPERATUR).Select(r => r.Werte).ToList();
            if (gewaehlt.Contains("QUELLTEMPERATUR") && quellen.Count > 0)
            {
                double[] mittel = Stundensumme(quellen).Select(x => x / quellen.Count).ToArray();
                temperaturen.Add(new Jahresreihe(MyResource.Resource.SIMERG_REIHE_QUELLTEMPERATUR, mittel, Zeichnung.Farbrolle.QUELLTEMPERATUR) { Schluessel = "QUELLTEMPERATUR" });
            }
            return temperaturen.Count == 0 ? zusatz : zusatz with { Temperaturen = temperaturen };
        }
    }
}
