using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Ein eingelesener Satz eines Stromspeicher-Katalogs (Datei eines Herstellers oder Verbands).</summary>
    public sealed class StromspeicherImportSatz
    {
        public string Bezeichner { get; set; } = "";
        public string Hersteller { get; set; }
        public string Modell { get; set; }

        /// <summary>Die Zelltechnik, wie die Datei sie nennt (etwa „LFP“ oder „Blei-Säure“).</summary>
        public string Technologie { get; set; }

        /// <summary>Nutzbare Energie in kWh.</summary>
        public double EnergieKwh { get; set; }

        /// <summary>Leistung in kW.</summary>
        public double LeistungKw { get; set; }

        /// <summary>Wirkungsgrad eines vollen Zyklus, 0 bis 1; 0 ohne Angabe.</summary>
        public double WirkungsgradRt { get; set; }

        /// <summary>Standby-Verbrauch in W; 0 ohne Angabe.</summary>
        public double StandbyW { get; set; }

        /// <summary>
        /// Der Typ des Katalogs zur Technik: die Lithium-Chemien (LFP, NMC, NCA, LTO, Li-Ion) werden
        /// „Lithium-Ionen“, Blei „Blei-Säure“; andere Angaben bleiben, wie sie sind (getrimmt).
        /// </summary>
        public static string TypAusTechnologie(string technologie)
        {
            string t = (technologie ?? "").Trim();
            string k = t.ToUpperInvariant().Replace(" ", "").Replace("-", "");
            if (k is "LFP" or "LIFEPO4" or "NMC" or "NCA" or "LTO" or "LI" or "LIION" or "LITHIUM" or "LITHIUMIONEN")
                return "Lithium-Ionen";
            if (k is "PB" or "BLEI" or "BLEISAEURE" or "BLEISÄURE" or "BLEIGEL" or "AGM")
                return "Blei-Säure";
            return t;
        }

        /// <summary>Der Satz als Modell des Stammkatalogs unter <paramref name="bezeichner"/>.</summary>
        public StromspeicherModel NachModell(string bezeichner)
        {
            return new StromspeicherModel
            {
                m_szBezeichner = bezeichner ?? "",
                m_szFirma = Hersteller ?? "",
                m_szTyp = TypAusTechnologie(Technologie),
                m_Leistung = LeistungKw,
                m_Energie = EnergieKwh,
                m_WirkungsgradRT = WirkungsgradRt,
                m_StandbyVerbrauch = StandbyW,
            };
        }

        /// <summary>Die Werte für den Vergleich mit einem Bestandssatz; Schlüssel ohne Rücksicht auf Groß-/Kleinschreibung.</summary>
        public IDictionary<string, object> Vergleichswerte(string bezeichner)
        {
            StromspeicherModel m = NachModell(bezeichner);
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Hersteller", m.m_szFirma },
                { "Typ", m.m_szTyp },
                { "Energie", m.m_Energie },
                { "Leistung", m.m_Leistung },
                { "Wirkungsgrad", m.m_WirkungsgradRT },
                { "Standby", m.m_StandbyVerbrauch },
            };
        }
    }
}
