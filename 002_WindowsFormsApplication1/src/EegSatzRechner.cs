using System;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Der anzulegende Wert einer PV-Anlage nach EEG mit seiner Herleitung.</summary>
    public sealed class EegSatzErgebnis
    {
        /// <summary>Der leistungsgewichtete anzulegende Wert über die Größenklassen, ct/kWh; 0 ohne Satz.</summary>
        public double AwMixCt;
        /// <summary>Fehlt im Katalog ein Satz einer beteiligten Klasse?</summary>
        public bool Unvollstaendig;
        public string Herleitung = "";
    }

    /// <summary>
    /// Der anzulegende Wert nach § 48 EEG: je Größenklasse ein Satz aus dem Gesetzeskatalog des
    /// Inbetriebnahmejahres (bei Volleinspeisung zuzüglich des Klassenzuschlags); der Wert der
    /// Anlage ist der nach den Leistungsanteilen der Klassen gewichtete Mittelwert. Über der
    /// Ausschreibungsgrenze bestimmt die Ausschreibung den Wert, hier keiner.
    /// Katalogschlüssel je Klasse i = 1, 2, …: <c>EEG_AW_KLASSE_i_GRENZE_KW</c> (obere Grenze;
    /// fehlt sie, reicht die Klasse bis zur Anlagenleistung), <c>EEG_AW_KLASSE_i_CT</c> und
    /// <c>EEG_AW_VOLL_ZUSCHLAG_KLASSE_i_CT</c>.
    /// </summary>
    public static class EegSatzRechner
    {
        internal const int MAX_KLASSEN = 10;

        public static EegSatzErgebnis AnzulegenderWert(double kwp, DateTime inbetriebnahme, string einspeiseart,
            Func<string, int, double?> katalog, CultureInfo kultur)
        {
            CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
            EegSatzErgebnis e = new EegSatzErgebnis();
            int jahr = inbetriebnahme > DateTime.MinValue ? inbetriebnahme.Year : DateTime.Now.Year;
            if (!(kwp > 0d))
            {
                e.Herleitung = Resource.EEG_HERL_OHNE_LEISTUNG ?? "";
                return e;
            }
            double? Wert(string schluessel) => katalog == null ? null : katalog(schluessel, jahr);
            double ausschreibung = Wert("EEG_AUSSCHREIBUNG_GRENZE_KW") ?? 1000d;
            if (kwp > ausschreibung)
            {
                e.Herleitung = String.Format(k, Resource.EEG_HERL_AUSSCHREIBUNG ?? "", ausschreibung);
                return e;
            }
            bool voll = String.Equals(einspeiseart, "PV_VOLL", StringComparison.Ordinal);
            List<string> teile = new List<string>();
            double unten = 0d;
            double summe = 0d;
            for (int i = 1; i <= MAX_KLASSEN && unten < kwp; i++)
            {
                double? satz = Wert("EEG_AW_KLASSE_" + i + "_CT");
                double? grenze = Wert("EEG_AW_KLASSE_" + i + "_GRENZE_KW");
                // A class without a rate and without a limit ends the table.
                if (satz == null && grenze == null) { break; }
                double oben = grenze.HasValue && grenze.Value > unten ? Math.Min(grenze.Value, kwp) : kwp;
                double anteil = oben - unten;
                if (satz == null) { e.Unvollstaendig = true; }
                double ct = (satz ?? 0d) + (voll ? (Wert("EEG_AW_VOLL_ZUSCHLAG_KLASSE_" + i + "_CT") ?? 0d) : 0d);
                summe += anteil * ct;
                // {0} lower limit, {1} upper limit (kWp), {2} rate ct/kWh
                teile.Add(String.Format(k, Resource.EEG_HERL_KLASSE ?? "", unten, oben, ct));
                unten = oben;
                if (grenze == null) { break; }
            }
            // Output above the last class limit gets no rate.
            if (unten < kwp) { e.Unvollstaendig = true; }
            e.AwMixCt = summe / kwp;
            teile.Add(String.Format(k, Resource.EEG_HERL_AW_MIX ?? "", e.AwMixCt, kwp));
            teile.Add(voll ? (Resource.EEG_HERL_VOLLEINSPEISUNG ?? "") : (Resource.EEG_HERL_UEBERSCHUSS ?? ""));
            e.Herleitung = String.Join(" · ", teile);
            return e;
        }
    }
}
