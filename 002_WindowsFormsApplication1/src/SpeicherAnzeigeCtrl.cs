using System.Globalization;
using System.Linq;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    /// <summary>Die Anzeigetexte zum Stromspeicher im Ergebnis der Simulation.</summary>
    public static class SpeicherAnzeigeCtrl
    {
        /// <summary>
        /// Die Herkunft der aktiven Flotte in einer Zeile nach <paramref name="vorlage"/>:
        /// {0} die Zahl der Einheiten, {1} ihre Kapazität in kWh, {2} ihre Ladeleistung in kW,
        /// {3} das Betriebsziel, {4} das Peakziel in kW (leer ohne). Ohne Flotte leer.
        /// </summary>
        public static string FlottenKontextText(FlottenStudieKonfiguration flotte, string vorlage)
        {
            if (flotte == null || string.IsNullOrEmpty(vorlage)) return "";
            var k = CultureInfo.CurrentCulture;
            var einheiten = flotte.Einheiten?.Where(e => e != null).ToList() ?? new System.Collections.Generic.List<FlottenEinheit>();
            double kapazitaet = einheiten.Sum(e => e.KapazitaetKWh);
            double leistung = einheiten.Sum(e => e.LadeleistungKw);
            double? peak = flotte.Optionen?.WirtschaftlicherPeakZielwertKw;
            return string.Format(k, vorlage, einheiten.Count, kapazitaet.ToString("N0", k), leistung.ToString("N0", k),
                flotte.Optionen?.Betriebsziel.ToString() ?? "", peak.HasValue ? peak.Value.ToString("N0", k) : "");
        }
    }
}
