using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein BHKW eines Projekts mit seinen KWKG- und Energiesteuer-Angaben, wie die Maske der
    /// BHKW-Wirtschaftlichkeit sie zeigt und zurückschreibt. Leere Texte bei Energiesteuer und
    /// Aufteilung heißen: wie im Projekt vorgegeben.
    /// </summary>
    public class KwkgAnlagenAngabe
    {
        public int IdBhkw;
        public int IdProjekt;
        public string Projektname = "";
        public string Bezeichner = "";
        /// <summary>Elektrische Leistung in kW.</summary>
        public double PelKW;
        /// <summary>Thermische Leistung in kW; <c>null</c>, wenn nicht gepflegt.</summary>
        public double? PthKW;
        public string Brennstoffname = "";
        /// <summary>Ob das BHKW mit Heizöl betrieben wird.</summary>
        public bool Heizoel;

        public DateTime? Stichtag;
        public DateTime? Inbetriebnahme;
        public string Anlagenart = "";
        public string Eigenfall = "";
        /// <summary>Zuschlag für eingespeisten KWK-Strom in ct/kWh.</summary>
        public double? SatzEinspCt;
        /// <summary>Zuschlag für selbst verbrauchten KWK-Strom in ct/kWh.</summary>
        public double? SatzEigenCt;
        /// <summary>Förderfähige Vollbenutzungsstunden insgesamt.</summary>
        public double? VbhKontingent;
        /// <summary>Förderfähige Vollbenutzungsstunden je Jahr.</summary>
        public double? VbhDeckel;
        public double? Kostenanteil;
        public string EnergiesteuerWahl = "";
        public string AufteilungMethode = "";
        public double HilfsenergieAnteil;
        public bool Abwaermeabfuhr;
        public double? Stromkennzahl;
    }
}
