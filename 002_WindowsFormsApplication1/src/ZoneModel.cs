/*
 * Holds the editable values of one building zone as settable properties: identity, geometry,
 * setpoints, loads, and heat and cold delivery. Most numeric values are nullable, so null means
 * "not set" rather than zero. Several values carry a paired *_Herkunft string for their source.
 * The other part of the partial class holds the component list and Kopie, which copies every
 * property here through MemberwiseClone.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zone eines Gebäudes: Geometrie, Sollwerte, Lasten, Wärme- und Kälteübergabe. Zu jedem
    /// ableitbaren Wert vermerkt die Spalte *_Herkunft, woher er stammt (leer: von Hand).
    /// </summary>
    public partial class ZoneModel
    {
        /// <summary>
        /// Zonenkopplungsregeln looks zones up by this ID, and a component's ID_Nachbarzone refers
        /// to it, so it should be unique within a building.
        /// </summary>
        public int ID { get; set; }
        public int ID_Gebaeude { get; set; }
        /// <summary>
        /// Starts as an empty string, unlike the other string properties, which start as null.
        /// </summary>
        public string Bezeichner { get; set; } = "";

        /// <summary>Woher die Zone stammt, etwa „MANUELL“ oder „VORGABE“.</summary>
        public string Herkunft { get; set; }

        /// <summary>Die Kennung der Zone in der Importquelle.</summary>
        public string Quellkennung { get; set; }

        public double? Nutzflaeche { get; set; }
        public string Nutzflaeche_Herkunft { get; set; }
        public double? Raumhoehe { get; set; }
        public string Raumhoehe_Herkunft { get; set; }
        public double? Volumen { get; set; }
        public string Volumen_Herkunft { get; set; }
        /// <summary>
        /// Defaults to true, like IstBeheizt in Zoneneingaben, so a new zone counts as heated until
        /// it is set otherwise.
        /// </summary>
        public bool IstBeheizt { get; set; } = true;
        public string IstBeheizt_Herkunft { get; set; }
        public double? Bewohner { get; set; }
        public string Bewohner_Herkunft { get; set; }

        public string Nutzungsprofil { get; set; }
        public string Nachtlueftung { get; set; }

        public double? Raumsolltemperatur_Tag { get; set; }
        public double? Raumsolltemperatur_Nachtabsenkung { get; set; }
        public double? Raumsolltemperatur_Wochenende { get; set; }
        public double? Raumsolltemperatur_Ferien { get; set; }
        public double? Maximaleraumtemperatur { get; set; }

        public double? Luftwechsel_Infiltration { get; set; }
        public double? Luftwechsel_Nutzer { get; set; }
        public double? Aussenluft_Person { get; set; }
        public double? Waermerueckgewinnung { get; set; }
        public double? Interne_Waermegewinne { get; set; }
        public double? Licht_W_m2 { get; set; }
        public double? Personen_Waerme_W { get; set; }

        public double? Heizleistung_Max { get; set; }
        public double? Heizung_Strahlungsanteil { get; set; }
        public int? Vorheizzeit_H { get; set; }
        public string Uebergabe_Art { get; set; }
        public double? Uebergabe_Exponent { get; set; }
        public double? Uebergabe_Leistung_Nenn { get; set; }
        public double? Auslegung_Vorlauf { get; set; }
        public double? Auslegung_Ruecklauf { get; set; }
        public double? Auslegung_Raumtemperatur { get; set; }
        public double? Regler_Proportionalband { get; set; }

        /// <summary>
        /// Nullable, so "not specified" (null) stays distinct from an explicit false.
        /// </summary>
        public bool? Kuehlung_Aktiv { get; set; }
        public double? Kuehl_Sollwert { get; set; }
        public double? Kuehl_Sollwert_Nacht { get; set; }
        public double? Kuehlleistung_Max { get; set; }
        public string Kuehl_Uebergabe_Art { get; set; }
        public double? Kuehl_Uebergabe_Exponent { get; set; }
        public double? Kuehl_Uebergabe_Leistung_Nenn { get; set; }
    }
}
