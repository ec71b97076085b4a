using System;
using System.Collections.Generic;
using System.Globalization;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Plausibilität der Speicherflotte: der erste unbrauchbare Punkt einer Rainflow-Kennlinie und
    /// die Gründe, die ein Lauf für eine arbeitslose Flotte erkennen lässt.
    /// </summary>
    public static class FlottenPlausibilitaet
    {
        /// <summary>Ein unbrauchbarer Kennlinienpunkt: seine Nummer (ab 1) und die Meldung.</summary>
        public sealed record Punktbefund(int Punktnummer, string Text);

        /// <summary>
        /// Der erste Punkt der Rainflow-Kennlinie, der nicht taugt: eine Entladetiefe außerhalb von
        /// über 0 bis 1, Zyklen bis zum Lebensende nicht über 0, oder eine Entladetiefe, die schon ein
        /// früherer Punkt trägt. <c>null</c>, wenn alle Punkte taugen oder es keine gibt.
        /// </summary>
        public static Punktbefund Kurvenbefund(FlottenEinheit einheit)
        {
            if (einheit?.RainflowKurve == null) return null;
            var tiefen = new HashSet<double>();
            for (int i = 0; i < einheit.RainflowKurve.Count; i++)
            {
                FlottenRainflowPunkt p = einheit.RainflowKurve[i];
                if (p == null) continue;
                string grund =
                    !(p.Entladetiefe > 0 && p.Entladetiefe <= 1) ? Resource.FLOTTE_MSG_RAINFLOW_GRUND_TIEFE
                    : !(p.ZyklenBisEol > 0) ? Resource.FLOTTE_MSG_RAINFLOW_GRUND_ZYKLEN
                    : !tiefen.Add(p.Entladetiefe) ? Resource.FLOTTE_MSG_RAINFLOW_GRUND_DOPPELT
                    : null;
                if (grund != null)
                    return new Punktbefund(i + 1, string.Format(CultureInfo.CurrentCulture,
                        Resource.FLOTTE_MSG_RAINFLOW_UNGUELTIG, i + 1, grund));
            }
            return null;
        }

        /// <summary>
        /// Die erkennbaren Gründe einer arbeitslosen Flotte als eine Zeile: lag der Netzbezug über
        /// der Grenze, konnte die Flotte die Spitze nicht halten. Ist kein Grund erkennbar, sagt die
        /// Zeile das; eine arbeitende Flotte hat keine Gründe (leer).
        /// </summary>
        public static string Gruende(FlottenDiagnose diagnose, CultureInfo kultur)
        {
            if (diagnose == null || !diagnose.Arbeitslos) return "";
            var gruende = new List<string>();
            if (diagnose.BezugsgrenzeVerletzt > 0)
                gruende.Add(string.Format(kultur, Resource.FLOTTE_PL_GRUND_LAST_UEBER_PEAK,
                    diagnose.BezugsgrenzeVerletzt.ToString("N0", kultur)));
            if (gruende.Count == 0) return Resource.FLOTTE_PL_KEIN_GRUND;
            return string.Format(kultur, Resource.FLOTTE_PL_GRUND_ZEILE, string.Join("; ", gruende));
        }
    }
}
