using System;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wahlmöglichkeiten eines Pufferspeichers: der Weg des Bereitschaftsverlusts (fester
    /// Tagesverlust oder nach Temperatur), die Zonenanteile von oben und der Verlust einer Zone.
    /// </summary>
    public static class PufferOptionen
    {
        /// <summary>Der gespeicherte Schlüssel des Bereitschaftsverlusts nach Temperatur.</summary>
        public const string WEG_TEMPERATUR = "temperatur";

        /// <summary>
        /// Die Temperaturdifferenz zwischen Speicher und Aufstellraum, bei der der Tagesverlust der
        /// Datenkarte gemessen ist (65 °C Speicher, 20 °C Raum) in K.
        /// </summary>
        public const double PRUEF_DELTA_K = 45.0;

        /// <summary>Die größte Abweichung der Summe der Zonenanteile von 1.</summary>
        public const double SUMMEN_TOLERANZ = 0.01;

        /// <summary>
        /// Der Vorschlag der Zonenanteile von oben für einen Kombispeicher: Bereitschaftsteil,
        /// Heizungsteil, Solar- und Vorwärmteil.
        /// </summary>
        public static readonly double[] VORSCHLAG_KOMBISPEICHER = { 0.3, 0.3, 0.4 };

        /// <summary>Wird der Bereitschaftsverlust nach der Temperatur der Zonen gerechnet?</summary>
        public static bool IstTemperaturweg(string weg)
            => string.Equals(weg?.Trim(), WEG_TEMPERATUR, StringComparison.OrdinalIgnoreCase);

        /// <summary>Der Vorschlag für den Kombispeicher als Text, wie ihn <see cref="AnteilePruefen"/> liest.</summary>
        public static string VorschlagKombispeicherText()
            => string.Join(";", VORSCHLAG_KOMBISPEICHER.Select(a => a.ToString("0.###", CultureInfo.InvariantCulture)));

        /// <summary>
        /// Liest die Zonenanteile von oben (durch Semikolon getrennt, Dezimalpunkt oder -komma). Es
        /// müssen so viele Anteile wie Zonen sein, jeder größer 0, zusammen 1. Liefert <c>null</c>,
        /// wenn der Text passt, sonst die Meldung; <paramref name="anteile"/> ist nur dann belegt.
        /// </summary>
        public static string AnteilePruefen(string text, int schichten, out double[] anteile)
        {
            anteile = null;
            string[] teile = (text ?? "").Split(';');
            if (teile.Length != schichten)
                return string.Format(CultureInfo.CurrentCulture, "{0} Anteile für {1} Zonen", teile.Length, schichten);
            var werte = new double[teile.Length];
            for (int i = 0; i < teile.Length; i++)
            {
                string t = teile[i].Trim().Replace(',', '.');
                if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double w) || !double.IsFinite(w))
                    return string.Format(CultureInfo.CurrentCulture, "„{0}“ ist keine Zahl", teile[i].Trim());
                if (!(w > 0))
                    return string.Format(CultureInfo.CurrentCulture, "Anteil {0} ist nicht größer 0", i + 1);
                werte[i] = w;
            }
            double summe = werte.Sum();
            if (Math.Abs(summe - 1.0) > SUMMEN_TOLERANZ)
                return string.Format(CultureInfo.CurrentCulture, "die Summe ist {0:0.###} statt 1", summe);
            anteile = werte;
            return null;
        }

        /// <summary>
        /// Der Verlustkoeffizient des ganzen Speichers in W/K aus dem Tagesverlust der Datenkarte
        /// (kWh/d, gemessen bei <see cref="PRUEF_DELTA_K"/>). 0 ohne Tagesverlust.
        /// </summary>
        public static double VerlustkoeffizientWK(double bereitschaftKwhTag)
            => bereitschaftKwhTag > 0 ? bereitschaftKwhTag * 1000.0 / 24.0 / PRUEF_DELTA_K : 0;

        /// <summary>
        /// Der Verlust einer Zone in der Stunde in kWh: ihr Anteil am Verlustkoeffizienten mal die
        /// Differenz ihrer Temperatur zum Aufstellraum, am Inhalt der Zone gedeckelt. Ohne Differenz,
        /// Inhalt oder Koeffizient (auch bei NaN) 0.
        /// </summary>
        public static double ZonenverlustKwh(double verlustWK, double anteil, double zoneC, double aufstellraumC, double inhaltKwh)
        {
            double delta = zoneC - aufstellraumC;
            if (!(verlustWK > 0) || !(anteil > 0) || !(delta > 0) || !(inhaltKwh > 0)) return 0;
            return Math.Min(verlustWK * anteil * delta / 1000.0, inhaltKwh);
        }
    }
}
