using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Werte eines Szenarios (Best oder Worst) der Wirtschaftlichkeit. Jedes Feld ist eine
    /// Überschreibung: leer (<c>null</c>) gilt der Wert der Vorgaben, bei den Abweichungen
    /// (Investition, Ertrag, Nutzungsdauer, Menge) keine Abweichung.
    /// </summary>
    public class SzenarioSatz
    {
        /// <summary>Das Szenario, „Best“ oder „Worst“.</summary>
        public string Szenario;

        /// <summary>Zinssatz in %.</summary>
        public double? Zinssatz;

        /// <summary>Preissteigerung Energie in %/a.</summary>
        public double? PreissteigerungEnergie;

        /// <summary>Preissteigerung Betrieb in %/a.</summary>
        public double? PreissteigerungBetrieb;

        /// <summary>Preissteigerung Investition/Ersatz in %/a.</summary>
        public double? PreissteigerungInvestition;

        /// <summary>Abweichung der Investition in %.</summary>
        public double? InvestitionAenderung;

        /// <summary>Abweichung des Ertrags in %.</summary>
        public double? ErtragAenderung;

        /// <summary>Abweichung der Nutzungsdauer in Jahren.</summary>
        public double? NutzungsdauerAenderung;

        /// <summary>Betrachtungszeitraum in Jahren.</summary>
        public int? Zeitraum;

        /// <summary>Abweichung der Energiemengen in %.</summary>
        public double? Menge;

        /// <summary>Einspeisevergütung in €/kWh.</summary>
        public double? Einspeiseverguetung;

        /// <summary>Einspeisevergütung KWK in €/kWh.</summary>
        public double? EinspeiseverguetungKwk;

        /// <summary>Ein Satz ohne Überschreibungen: das Szenario rechnet mit den Vorgaben.</summary>
        public static SzenarioSatz Vorgabe(string szenario) => new SzenarioSatz { Szenario = szenario };

        /// <summary>Ob der Satz nichts überschreibt.</summary>
        public bool NurVorgaben =>
            Zinssatz == null && PreissteigerungEnergie == null && PreissteigerungBetrieb == null
            && PreissteigerungInvestition == null && InvestitionAenderung == null && ErtragAenderung == null
            && NutzungsdauerAenderung == null && Zeitraum == null && Menge == null
            && Einspeiseverguetung == null && EinspeiseverguetungKwk == null;

        public double ZinsWirksam(double vorgabe) => Zinssatz ?? vorgabe;
        public double PreisEnergieWirksam(double vorgabe) => PreissteigerungEnergie ?? vorgabe;
        public double PreisBetriebWirksam(double vorgabe) => PreissteigerungBetrieb ?? vorgabe;
        public double PreisInvestWirksam(double vorgabe) => PreissteigerungInvestition ?? vorgabe;
        public int ZeitraumWirksam(int vorgabe) => Zeitraum ?? vorgabe;
        public double EinspeiseverguetungWirksam(double vorgabe) => Einspeiseverguetung ?? vorgabe;
        public double? EinspeiseverguetungKwkWirksam(double? vorgabe) => EinspeiseverguetungKwk ?? vorgabe;

        /// <summary>Wirksame Abweichung der Investition in % (0 ohne Eintrag).</summary>
        public double InvestWirksam => InvestitionAenderung ?? 0d;

        /// <summary>Wirksame Abweichung des Ertrags in % (0 ohne Eintrag).</summary>
        public double ErtragWirksam => ErtragAenderung ?? 0d;

        /// <summary>Wirksame Abweichung der Nutzungsdauer in Jahren (0 ohne Eintrag).</summary>
        public double DauerWirksam => NutzungsdauerAenderung ?? 0d;

        /// <summary>Setzt die Werte der Szenariotafel auf die Vorgaben zurück; die Einspeisevergütungen bleiben.</summary>
        public void TafelZuruecksetzen()
        {
            Zinssatz = PreissteigerungEnergie = PreissteigerungBetrieb = PreissteigerungInvestition = null;
            InvestitionAenderung = ErtragAenderung = NutzungsdauerAenderung = Menge = null;
            Zeitraum = null;
        }

        /// <summary>
        /// Die Werte des Szenarios als Textzeile, wirksam gegen die Vorgaben <paramref name="p"/>.
        /// Mit <paramref name="nurGepflegte"/> nur die Werte, die der Satz überschreibt.
        /// </summary>
        public string Nachweis(WirtschaftlichkeitParameter p, CultureInfo kultur, bool nurGepflegte)
        {
            kultur ??= CultureInfo.CurrentCulture;
            var teile = new List<string>();
            void Teil(bool gepflegt, string text) { if (!nurGepflegte || gepflegt) teile.Add(text); }
            string Z(double wert, string format) => wert.ToString(format, kultur);

            Teil(Zinssatz != null, "i = " + Z(ZinsWirksam(p?.Zinssatz ?? 0d), "N2") + " %");
            Teil(Zeitraum != null, "T = " + ZeitraumWirksam(p?.Betrachtungszeitraum ?? 0).ToString(kultur) + " a");
            Teil(PreissteigerungEnergie != null, "Energie " + Z(PreisEnergieWirksam(p?.PreissteigerungEnergie ?? 0d), "N2") + " %/a");
            Teil(PreissteigerungBetrieb != null, "Betrieb " + Z(PreisBetriebWirksam(p?.PreissteigerungBetrieb ?? 0d), "N2") + " %/a");
            Teil(PreissteigerungInvestition != null, "Investition/Ersatz " + Z(PreisInvestWirksam(p?.PreisInvestWirksam ?? 0d), "N2") + " %/a");
            Teil(InvestitionAenderung != null, "Investition " + Z(InvestWirksam, "+0.0;-0.0;0") + " %");
            Teil(ErtragAenderung != null, "Ertrag " + Z(ErtragWirksam, "+0.0;-0.0;0") + " %");
            Teil(NutzungsdauerAenderung != null, "Nutzungsdauer " + Z(DauerWirksam, "+0.0;-0.0;0") + " a");
            Teil(Menge != null, "Menge " + Z(Menge ?? 0d, "+0.0;-0.0;0") + " %");
            Teil(Einspeiseverguetung != null, "Einspeisevergütung " + Z(EinspeiseverguetungWirksam(p?.Einspeiseverguetung ?? 0d), "N3") + " €/kWh");
            if (EinspeiseverguetungKwk != null)
                teile.Add("Einspeisevergütung KWK " + Z(EinspeiseverguetungKwk.Value, "N3") + " €/kWh");
            return string.Join(" · ", teile);
        }
    }
}
