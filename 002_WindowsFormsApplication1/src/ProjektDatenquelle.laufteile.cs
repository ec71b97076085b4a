using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Simulation;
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
        /// ersten Speicherreihe (das des Wärmepumpenbildes, wenn der Bericht es führt), die Prüfung der
        /// Erdreichquellen (<see cref="ErdreichPruefen"/>) und je Kessel seine Bereitschaftsstunden
        /// und ihren Verlust.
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
            if (d.Waermepumpe != null) ErdreichPruefen(d, idErgebnis);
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
        /// Prüft je Wärmepumpe mit der Quelle Erdreich (<c>WQ_Typ</c>) ihren Entzug im Lauf nach
        /// VDI 4640 (<see cref="VDI4640Pruefung"/>): je Stunde Wärme minus Strom der Wärmepumpe, die
        /// höchste Stunde als Entzugsleistung, die Summe als Entzugsarbeit, ihr Verhältnis als
        /// Volllaststunden; die Sonde mit Länge mal Anzahl, der Kollektor mit Fläche, Bodentyp und
        /// Klimazone der Quelle. Die Zeilen jeder Prüfung (mit dem Namen der Anlage davor) sind die
        /// Erdreichhinweise der Wärmepumpe; ein überschrittener Grenzwert ist eine Warnung.
        /// </summary>
        private static void ErdreichPruefen(SimulationErgebnisDaten d, int idErgebnis)
        {
            DataTable anlagen = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Type\" = 1 ORDER BY \"ID\"", new DbParam("@p", d.IdProjekt));
            foreach (DataRow r in anlagen.Rows)
            {
                if (!string.Equals((StilleDb.Text(StilleDb.Feld(r, "WQ_Typ")) ?? "").Trim(), "Erdreich", StringComparison.Ordinal)) continue;
                int id = StilleDb.Zahl(r["ID"]);
                double[] Reihe(string name) => DataRepository.ExecuteScalar(
                    "SELECT \"Werte\" FROM \"" + SimulationControl.TAB_REIHEN + "\" WHERE \"ID_Ergebnis\" = ? AND \"Reihe\" = ?",
                    new DbParam("@e", idErgebnis), new DbParam("@r", name)) is byte[] b ? Stunden(b) : new double[0];
                double[] waerme = Reihe(SimulationControl.REIHE_ERZEUGER + "WAERMEPUMPE:" + id), strom = Reihe(SimulationControl.REIHE_ERZEUGERSTROM + "WAERMEPUMPE:" + id);
                double[] entzug = waerme.Select((w, h) => Math.Max(0, w - (h < strom.Length ? strom[h] : 0))).ToArray();
                double maxKw = entzug.DefaultIfEmpty(0).Max(), jahrKwh = entzug.Sum();
                string boden = StilleDb.Text(StilleDb.Feld(r, "WQ_Bodentyp")) ?? "";
                VDI4640Pruefung.Ergebnis erg = string.Equals((StilleDb.Text(StilleDb.Feld(r, "WQ_Quellsystem")) ?? "").Trim(), "Sonde", StringComparison.OrdinalIgnoreCase)
                    ? VDI4640Pruefung.PruefeSonde(ErdreichTemperatur.Bodentyp(boden).Lambda, Math.Max(1, StilleDb.Zahl(StilleDb.Feld(r, "WQ_Anzahl"))),
                        maxKw > 0 ? jahrKwh / maxKw : 0, VDI4640Pruefung.Sondenmeter(StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Tiefe")), StilleDb.Zahl(StilleDb.Feld(r, "WQ_Anzahl"))),
                        maxKw * 1000.0, boden)
                    : VDI4640Pruefung.PruefeKollektor(StilleDb.Zahl(StilleDb.Feld(r, "WQ_Klimazone")), VDI4640Pruefung.BodenartAusBodentyp(boden),
                        StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Flaeche")), maxKw * 1000.0, jahrKwh, boden);
                d.Waermepumpe.ErdreichHinweise.Add((StilleDb.Text(r["Bezeichner"]) ?? "") + ": " + erg.Anzeigetext());
                if (erg.Moeglich && erg.Warnung) d.Waermepumpe.ErdreichWarnung = d.ErdreichWarnung = true;
            }

            static double[] Stunden(byte[] b)
            {
                var w = new double[b.Length / sizeof(double)];
                Buffer.BlockCopy(b, 0, w, 0, w.Length * sizeof(double));
                return w;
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
