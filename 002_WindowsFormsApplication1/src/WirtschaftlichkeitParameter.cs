/*
 * Holds the economic inputs of a project master record and derives from them the inputs for one
 * scenario and a localized proof line. FuerSzenario picks the Best or Worst rate set, applies it
 * to a copy and adds the risk interest surcharge once, tracking this through
 * RisikoZinsEingerechnet. In the expected case it may return the instance itself. Nachweis
 * assembles the text from resource templates with built-in German fallbacks. It adds parts for CO₂
 * price, KWKG, energy tax, company type, electricity tax flags, KWK feed-in and risk only when
 * they apply. ReferenzkesselInfo carries the result of a reference boiler lookup.
 */
using System;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wirtschaftlichkeitsparameter eines Projekt-Stamms.
    ///
    /// IdReferenzprojekt: Projekt, dessen Erfassung als Ist-Zustand / Referenz
    /// gilt. 0 = kein Bezug.
    /// </summary>
    public class WirtschaftlichkeitParameter
    {
        public int IdStamm;
        public string Lesefehler;
        public int IdReferenzprojekt;

        /// <summary>
        /// The interest rate and price increases are percentages, shown with one decimal in
        /// Nachweis. The period is in years.
        /// </summary>
        public double Zinssatz = 3.0;
        public int Betrachtungszeitraum = 20;
        public double PreissteigerungEnergie;
        public double PreissteigerungBetrieb;
        /// <summary>Preissteigerung der Investitions-/Ersatzkosten.
        /// Null = wie Preissteigerung Betrieb.</summary>
        public double? PreissteigerungInvestition;
        public string NichtMonetaer;
        public double Einspeiseverguetung;
        public double CO2Preis;
        public int IdKraftwerkspark;
        public double RefKesselWirkungsgrad = 90.0;
        public int RefKesselIdBrennstoff = 3;
        public DateTime? KwkgStichtag;
        public DateTime? KwkgInbetriebnahme;
        public double KwkgAbschlagNegativ;
        public bool RaeumlicherZusammenhang;
        public bool HocheffizienzNachweis;
        public double? Jahresnutzungsgrad;
        public double? EinspeiseverguetungKWK;
        /// <summary>Bilanzjahr der Nachweise.</summary>
        public int BilanzJahr;
        /// <summary>KWKG-Pauschalmodus.</summary>
        public bool KwkgPauschalmodus;
        /// <summary>Risiko-Modul.</summary>
        public string RisikoArt;
        public double? RisikoZinszuschlag;
        public double? RisikoVerlust;
        public double? RisikoWahrscheinlichkeit;
        public bool RisikoZinsEingerechnet;
        /// <summary>Energiesteuer-Modul.</summary>
        public string Unternehmensart = "KEIN_PROD_GEWERBE";
        public string EnergiesteuerWahl = "KEINE";
        public string AufteilungMethode = "VOLLER_BRENNSTOFF";
        /// <summary>Stromsteuerbefreiung: "AUSWEIS" = Ausweiszeile,
        /// "ERLOES" = Erlösposition.</summary>
        public string StromsteuerBefreiungModus = "AUSWEIS";
        public DateTime? GeaendertAm;

        /// <summary>Stromsteuerbefreiung wird als Erlös geführt.</summary>
        public bool StromsteuerBefreiungAlsErloes => string.Equals(StromsteuerBefreiungModus, "ERLOES", System.StringComparison.Ordinal);
        public string EmissionsMethode = "KATALOG";
        public string BiomasseKonvention = "NULLANSATZ";
        public bool NachhaltigkeitsnachweisBiomasse = true;
        /// <summary>Wirksamer Preissteigerungssatz der Investition/des Ersatzes.
        /// Der Rohwert (null = wie Betrieb) bleibt unverändert; <see cref="PreisInvestWirksam"/>
        /// ist der wirksame Wert.</summary>
        public double PreisInvestWirksam => PreissteigerungInvestition ?? PreissteigerungBetrieb;

        /// <summary>
        /// Each instance gets its own rate sets, but Kopie shares them by reference with its
        /// copies.
        /// </summary>
        public SzenarioSatz SatzBest = SzenarioSatz.Vorgabe("Best");
        public SzenarioSatz SatzWorst = SzenarioSatz.Vorgabe("Worst");
        public SzenarioSatz SatzFuer(string szenario)
        {
            // Exact, case-sensitive match: "best" or null returns null and is treated as expected.
            // The set returned is the live field, not a copy.
            if (string.Equals(szenario, WirtschaftlichkeitSzenario.BEST, System.StringComparison.Ordinal)) return SatzBest;
            if (string.Equals(szenario, WirtschaftlichkeitSzenario.WORST, System.StringComparison.Ordinal)) return SatzWorst;
            return null;  // Erwartet: die Vorgaben bleiben wirksam, unverändert
        }

        /// <summary>Die im Szenario wirksamen Vorgaben. Erwartet liefert die
        /// Vorgaben (bei noch nicht eingerechnetem Risiko-Zuschlag eine Kopie mit
        /// erhöhtem Zinssatz); Best/Worst überschreiben die Werte zusätzlich
        /// mit ihrem Satz.</summary>
        public WirtschaftlichkeitParameter FuerSzenario(string szenario)
        {
            SzenarioSatz satz = SatzFuer(szenario);
            // Risiko-Zinsaufschlag
            double zuschlag = RisikoZinsEingerechnet ? 0.0 : RisikoModul.Zinszuschlag(this);
            if (satz == null)
            {
                // Without a surcharge the expected case returns this, not a copy, so a caller
                // changing the result changes the original parameters.
                if (zuschlag == 0.0) return this;
                WirtschaftlichkeitParameter kopieErwartet = Kopie();
                // E.g. 3.0 % plus a 1.5-point surcharge gives 4.5 %. The flag set next prevents a
                // second addition.
                kopieErwartet.Zinssatz = Zinssatz + zuschlag;
                kopieErwartet.RisikoZinsEingerechnet = true;
                return kopieErwartet;
            }
            WirtschaftlichkeitParameter kopie = Kopie();
            // The scenario rate is applied first and the surcharge is added on top: if ZinsWirksam
            // yields 4.0, a surcharge of 1.5 gives 5.5.
            kopie.Zinssatz = satz.ZinsWirksam(Zinssatz);
            if (zuschlag != 0.0)
            {
                kopie.Zinssatz += zuschlag;
                kopie.RisikoZinsEingerechnet = true;
            }
            kopie.PreissteigerungEnergie = satz.PreisEnergieWirksam(PreissteigerungEnergie);
            kopie.PreissteigerungBetrieb = satz.PreisBetriebWirksam(PreissteigerungBetrieb);
            // Investition/Ersatz: Basis ist der wirksame Wert (ungepflegt = wie Betrieb).
            kopie.PreissteigerungInvestition = satz.PreisInvestWirksam(PreisInvestWirksam);
            kopie.Betrachtungszeitraum = satz.ZeitraumWirksam(Betrachtungszeitraum);
            kopie.Einspeiseverguetung = satz.EinspeiseverguetungWirksam(Einspeiseverguetung);
            kopie.EinspeiseverguetungKWK = satz.EinspeiseverguetungKwkWirksam(EinspeiseverguetungKWK);
            return kopie;
        }

        /// <summary>
        /// Nachweis der Eingabewerte als Textzeile.
        /// </summary>
        public string Nachweis(CultureInfo kultur)
        {
            // Each lookup uses the German text in its third argument when the resource is missing,
            // empty or the lookup throws.
            string text = RessourceIn("BV_A1D_NACHWEIS_KOPF", kultur, "i = {0} % · T = {1} a · Preissteigerung Energie {2} %/a, Betrieb {3} %/a, Investition/Ersatz {4} %/a ({5}) · Einspeisevergütung {6} €/kWh");
            // Placeholders {0} to {6} must match the seven arguments below. {5} states whether the
            // investment rate was set or follows Betrieb.
            text = string.Format(kultur, text,
                Zinssatz.ToString("N1", kultur),
                Betrachtungszeitraum.ToString(kultur),
                PreissteigerungEnergie.ToString("N1", kultur),
                PreissteigerungBetrieb.ToString("N1", kultur),
                PreisInvestWirksam.ToString("N1", kultur),
                PreissteigerungInvestition == null ? RessourceIn("WPAR_PREIS_I_WIE_B", kultur, "wie Betrieb") : RessourceIn("WPAR_PREIS_I_GEPFLEGT", kultur, "gepflegt"),
                Einspeiseverguetung.ToString("N3", kultur));
            // Only positive CO₂ prices are shown, rounded to whole euros. This part is fixed text,
            // not a resource.
            if (CO2Preis > 0.0)
                text += " · CO₂ (BEHG) " + CO2Preis.ToString("N0", kultur) + " €/t";
            // KWKG-Zuschlagszahlungen
            if (KwkgAktivierung.IstAktiv(IdStamm))
            {
                // This opens a parenthesis that is closed after the optional KWKG parts.
                text += RessourceIn("BV_A1D_NACHWEIS_KWKG", kultur, " · KWKG (Sätze je Anlage");
                if (KwkgAbschlagNegativ > 0.0)
                    text += string.Format(kultur, RessourceIn("BV_A1D_NACHWEIS_KWKG_NEGATIV", kultur, ", Negativpreis-Abschlag {0} %"), KwkgAbschlagNegativ.ToString("N1", kultur));
                // A missing key date is reported as unchecked rather than left out. Dates use the
                // culture's short date pattern.
                text += KwkgStichtag == null
                    ? RessourceIn("BV_A1D_NACHWEIS_KWKG_UNGEPRUEFT", kultur, ", Stichtag ungeprüft")
                    : string.Format(kultur, RessourceIn("BV_A1D_NACHWEIS_KWKG_STICHTAG", kultur, ", Stichtag {0}"), KwkgStichtag.Value.ToString("d", kultur));
                if (KwkgInbetriebnahme != null)
                    text += string.Format(kultur, RessourceIn("BV_A1D_NACHWEIS_KWKG_FOERDERBEGINN", kultur, ", Förderbeginn {0}"), KwkgInbetriebnahme.Value.ToString("d", kultur));
                text += ")";
            }
            // Energiesteuer-Modul - mitgeführt wie der KWKG-Satz.
            if (!string.Equals(EnergiesteuerWahl, "KEINE", StringComparison.Ordinal) && !string.IsNullOrEmpty(EnergiesteuerWahl))
            {
                // This part is skipped for "KEINE" and for null or empty values. Codes are mapped
                // to display names through Anzeigename.
                text += string.Format(kultur,
                    RessourceIn("BV_A1D_NACHWEIS_ENERGIESTEUER", kultur, " · Energiesteuer: {0}, {1}"),
                    Anzeigename(EnergiesteuerWahl, kultur),
                    Anzeigename(AufteilungMethode, kultur));
                if (Jahresnutzungsgrad != null)
                    text += string.Format(kultur, RessourceIn("BV_A1D_NACHWEIS_NUTZUNGSGRAD", kultur, ", Nutzungsgrad {0} %"), Jahresnutzungsgrad.Value.ToString("N1", kultur));
            }
            // Same pattern as above: the default KEIN_PROD_GEWERBE and empty values add nothing.
            if (!string.Equals(Unternehmensart, "KEIN_PROD_GEWERBE", StringComparison.Ordinal) && !string.IsNullOrEmpty(Unternehmensart))
                text += string.Format(kultur, RessourceIn("BV_A1D_NACHWEIS_UNTERNEHMENSART", kultur, " · Unternehmensart: {0}"), Anzeigename(Unternehmensart, kultur));
            // Stromsteuer-Kennzeichen
            if (HocheffizienzNachweis || RaeumlicherZusammenhang)
                text += string.Format(kultur, RessourceIn("BV_A1B_NACHWEIS_STROMSTEUER", kultur, " · Stromsteuer: hocheffizient {0}, räumlicher Zusammenhang {1}"), JaNeinIn(HocheffizienzNachweis, kultur), JaNeinIn(RaeumlicherZusammenhang, kultur));
            // Both null and zero suppress the KWK feed-in part.
            if (EinspeiseverguetungKWK != null && EinspeiseverguetungKWK.Value != 0.0)
                text += string.Format(kultur, RessourceIn("BV_A1D_NACHWEIS_EINSPEISUNG_KWK", kultur, " · Einspeisevergütung KWK {0} €/kWh"), EinspeiseverguetungKWK.Value.ToString("N3", kultur));
            text += RisikoModul.Nachweis(this, kultur);
            return text;
        }

        private static string RessourceIn(string schluessel, CultureInfo kultur, string rueckfall)
        {
            string t = null;
            // Swallows any exception from the lookup and treats an empty string like a missing
            // one, so callers get the fallback text in both cases.
            try { t = global::WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel, kultur); }
            catch { }
            return !string.IsNullOrEmpty(t) ? t : rueckfall;
        }

        private static string Anzeigename(string steuerwert, CultureInfo kultur)
        {
            // Known tax and allocation codes map to resource names, with the code itself as
            // fallback. Unknown codes are returned unchanged, and null becomes an empty string.
            switch (steuerwert)
            {
                case "PARAGRAF_53":
                    return RessourceIn("BHW_W_ES_53", kultur, steuerwert);
                case "PARAGRAF_53A":
                    return RessourceIn("BHW_W_ES_53A", kultur, steuerwert);
                case "PARAGRAF_54":
                    return RessourceIn("BHW_W_ES_54", kultur, steuerwert);
                case "VOLLER_BRENNSTOFF":
                    return RessourceIn("BHW_W_AUF_VOLL", kultur, steuerwert);
                case "ENERGETISCH":
                    return RessourceIn("BHW_W_AUF_ENERGETISCH", kultur, steuerwert);
                case "PROD_GEWERBE":
                    return RessourceIn("BHW_W_UA_PROD", kultur, steuerwert);
                case "LAND_FORSTWIRTSCHAFT":
                    return RessourceIn("BHW_W_UA_LAND", kultur, steuerwert);
                default:
                    return steuerwert ?? "";
            }
        }

        private static string JaNeinIn(bool wert, CultureInfo kultur)
        {
            // Lower-cased with the culture's rules so the word fits mid-sentence, e.g. Ja → ja.
            return (wert ? RessourceIn("ALLG_BTN_JA", kultur, "Ja") : RessourceIn("ALLG_BTN_NEIN", kultur, "Nein")).ToLower(kultur);
        }

        /// <summary>Flache Kopie der Parameter.</summary>
        public WirtschaftlichkeitParameter Kopie()
        {
            // Shallow copy: value and nullable fields are copied, while SatzBest and SatzWorst
            // remain the same objects as in the original.
            return (WirtschaftlichkeitParameter)MemberwiseClone();
        }
    }

    /// <summary>Lesung des Referenzkessels.</summary>
    public class ReferenzkesselInfo
    {
        public bool Gefunden;
        public string Bezeichner = "";
        public double WirkungsgradProzent;
        public int IdBrennstoff;
        public string BrennstoffName = "";
    }
}
