using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Vergütung der PV-Anlage eines Projekts: Inbetriebnahme, Einspeise- und Vermarktungsform,
    /// Überschreibungen der rechnerischen Werte, Direktvermarktung und PPA mit ihren Szenarien, die
    /// Regeln nach § 51, § 51a EEG und die 60-%-Kappung. Ein leerer Wert lässt die Rechnung den
    /// eigenen nehmen.
    /// </summary>
    public sealed class ProjektPhotovoltaikModel
    {
        /// <summary>Rechnet die Wirtschaftlichkeit mit der PV-Vergütung?</summary>
        public bool Aktiv { get; set; }

        /// <summary>Datum der Inbetriebnahme; <see cref="DateTime.MinValue"/>, wenn keines steht.</summary>
        public DateTime Inbetriebnahme { get; set; }

        /// <summary>PV_UEBERSCHUSS oder PV_VOLL.</summary>
        public string Einspeiseart { get; set; }

        /// <summary>PV_EV, PV_MARKTPRAEMIE, PV_SONSTIGE_DV oder PV_KEINE.</summary>
        public string Vermarktungsform { get; set; }

        /// <summary>Die Leistung in kWp statt der rechnerischen.</summary>
        public double? KwpOverride { get; set; }

        /// <summary>Die jährliche Degradation der Module in %.</summary>
        public double? Degradation { get; set; }

        /// <summary>Der anzulegende Wert in ct/kWh statt des rechnerischen.</summary>
        public double? AwOverride { get; set; }

        /// <summary>Das Entgelt des Direktvermarkters in ct/kWh.</summary>
        public double? DvEntgelt { get; set; }

        /// <summary>Das Entgelt im günstigsten Szenario.</summary>
        public double? DvEntgeltBest { get; set; }

        /// <summary>Das Entgelt im ungünstigsten Szenario.</summary>
        public double? DvEntgeltWorst { get; set; }

        /// <summary>Der Festpreis eines PPA in ct/kWh.</summary>
        public double? PpaPreis { get; set; }

        /// <summary>Der PPA-Preis im günstigsten Szenario.</summary>
        public double? PpaPreisBest { get; set; }

        /// <summary>Der PPA-Preis im ungünstigsten Szenario.</summary>
        public double? PpaPreisWorst { get; set; }

        /// <summary>Der Aufschlag auf den Spotpreis eines PPA in ct/kWh.</summary>
        public double? PpaSpotAufschlag { get; set; }

        /// <summary>§ 51 EEG (keine Vergütung bei negativen Preisen): <c>null</c> nach Regel, sonst an oder aus.</summary>
        public bool? Par51_Anwenden { get; set; }

        /// <summary>Die Kompensation nach § 51a EEG anrechnen?</summary>
        public bool Par51a_Kompensieren { get; set; }

        /// <summary>Das Einbaujahr des intelligenten Messsystems; <c>null</c> ohne.</summary>
        public int? IMSys_Einbaujahr { get; set; }

        /// <summary>Der Anteil der Stunden ohne Vergütung in %, statt des aus der Preisreihe gemessenen.</summary>
        public double? AusfallanteilProzent { get; set; }

        /// <summary>Den Strombezug aus der Spotpreisreihe bewerten?</summary>
        public bool BezugAusPreisreihe { get; set; }

        /// <summary>Die Kappung der Einspeisung auf 60 %: <c>null</c> nach Regel, sonst an oder aus.</summary>
        public bool? Kappung60_Anwenden { get; set; }
    }
}
