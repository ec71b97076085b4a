/*
 * Holds a boiler catalog record as settable properties, a save result record, and a boiler profile
 * that pairs catalog field names with output names. Building the profile rows sends that fixed
 * pair list, together with the caller's field values, detail, texts and optional cost and extra
 * rows, to Satzsteckbrief.Zeilen.
 */
using System.ComponentModel.DataAnnotations;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Katalog-Datensatz eines Heizkessels.
    /// </summary>
    public sealed class HeizkesselKatalogDaten
    {
        /// <summary>
        /// A plain int, so it is 0 until assigned.
        /// </summary>
        public int KatalogId { get; set; }

        // Stammdaten.
        public string Name { get; set; } = "";
        /// <summary>
        /// The text properties start as empty strings, so they are null only if null is set
        /// explicitly.
        /// </summary>
        public string Firma { get; set; } = "";
        public string Beschreibung { get; set; } = "";
        public double? Ptherm { get; set; }
        public double? Wirkungsgrad_Gas { get; set; }
        public double? Wirkungsgrad_Oel { get; set; }
        public double? Betriebsbereitschaftverlust { get; set; }
        /// <summary>
        /// Only a flag; it is stored beside Betriebsbereitschaftverlust and does not change that
        /// value here.
        /// </summary>
        public bool BereitschaftProzent { get; set; }

        public int? Brennstoff { get; set; }

        public bool Brennwert { get; set; }

        /// <summary>Auslegungstemperaturen [°C].</summary>
        public int? Vorlauf { get; set; }
        /// <summary>
        /// Whole degrees like Vorlauf, so a fractional temperature cannot be held.
        /// </summary>
        public int? Ruecklauf { get; set; }

        // Teillast- und Kennlinienwerte.
        public double? Wirkungsgrad_Teillast30 { get; set; }
        public bool Kennlinie_Brennwert { get; set; }

        public double? Mindestleistung { get; set; }

        /// <summary>Anfahrverlust [kWh] und Mindestlaufzeit [min].</summary>
        public double? Anfahrverlust_kWh { get; set; }
        /// <summary>
        /// Whole minutes, while Anfahrverlust_kWh is a double.
        /// </summary>
        public int? Mindestlaufzeit_min { get; set; }

        // Weitere Werte.
        public double? Raumbedarf { get; set; }
        public double? Nutzungsdauer { get; set; }
        public double? CO2 { get; set; }
        public double? SO2 { get; set; }
        public double? NOx { get; set; }
        public double? CO { get; set; }
        public double? Staub { get; set; }
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public bool NurLesen { get; set; }
    }

    /// <summary>
    /// Ergebnis der Datensatz-Speicherung.
    /// </summary>
    public sealed record KatalogSpeicherErgebnis(bool Ok, string Meldung, string Name);

    /// <summary>Texte des Kesselsteckbriefs.</summary>
    public sealed class HeizkesselSteckbriefTexte : SatzsteckbriefTexte { }
    /// <summary>Steckbrief des Heizkessels.</summary>
    public static class HeizkesselSteckbrief
    {
        /// <summary>Feldname und Ausgabename der Steckbrieffelder.</summary>
        public static readonly IReadOnlyList<(string feldname, string ausgabename)> Auswahl =
        [
            ("BEZEICHNER", "name"),
            ("FIRMA", "hersteller"),
            ("BRENNWERT", "brennwert"),
            ("BRENNSTOFF", "brennstoff"),
            ("PTHERM", "nennleistung"),
            ("MINDESTLEISTUNG", "mindestleistung"),
            ("WIRKUNGSGRAD_TEILLAST30", "eta30"),
            ("WIRKUNGSGRAD_GAS", "eta_gas"),
            ("WIRKUNGSGRAD_OEL", "eta_oel"),
            ("BBVERLUST", "bereitschaftsverlust"),
            ("VORLAUF", "vorlauf"),
            ("GERAETEKOSTEN", "geraetekosten")
        ];

        /// <summary>
        /// Only the Auswahl list is specific to boilers; all other arguments pass through
        /// unchanged, and kosten and zusatz stay null when the caller omits them.
        /// </summary>
        public static IReadOnlyList<EPOS.UI.Bausteine.Steckbriefzeile> Zeilen(
            IReadOnlyList<BrowserFeldwert> felder, ErzeugerDetail detail, HeizkesselSteckbriefTexte texte,
            (double Grenzstrom, double Brutto)? kosten = null,
            IEnumerable<EPOS.UI.Bausteine.Steckbriefzeile>? zusatz = null) =>
            Satzsteckbrief.Zeilen(felder, detail, Auswahl, texte, kosten, zusatz);
    }
}
