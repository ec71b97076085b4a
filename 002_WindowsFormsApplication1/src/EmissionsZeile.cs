using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Art may be null, and Kuerzel is then empty.
    /// </summary>
    public class EmissionsZeile
    {
        public EmissionsartModel? Art;
        public int WertId;
        /// <summary>
        /// With no value the contribution is 0. For example, 500 mg/kWh with factor 25 gives 0.5 ×
        /// 25 = 12.5 g/kWh.
        /// </summary>
        public double? Wert;
        public bool IstCo2e;
        public int? HerkunftId;
        /// <summary>Quelle des Werts, Standard "EIGENER_WERT".</summary>
        public string Quelle = "EIGENER_WERT";
        /// <summary>Textuelle Quelle des Werts — für Anzeige und Export.</summary>
        public string QuelleText = "";
        public bool Geaendert;
        /// <summary>True, wenn der Datensatz nur lesend ist.</summary>
        public bool NurLesend;

        /// <summary>Das Kürzel der Emissionsart (z. B. „CO2", „NOx") oder einen leeren String, falls keine Art gesetzt ist.</summary>
        public string Kuerzel => Art?.Kuerzel ?? "";
        /// <summary>Beitrag des Stoffs in g CO₂ pro kWh (normierter Wert × CO₂-Äquivalent); 0, wenn kein Wert oder keine Art vorliegt.</summary>
        public double BeitragGKwh => (Art != null && Wert.HasValue) ? Art.NormiertGKwh(Wert.Value) * Art.Co2Aequivalent : 0;
    }
}
