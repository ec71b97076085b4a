/*
 * Plain data holders for chiller data: operating-point rows with EER and cooling output,
 * sorption-specific plant data with a list of its support points, and R744-specific plant data.
 * Each is a set of auto-properties with no checks of its own. The sorption model keeps its type,
 * drive medium and curve origin as raw strings and turns them into enum values on every read
 * through SorptionskaelteSchema. The R744 model derives KreisprozessAktiv from its raw process
 * string in the same way.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kenndatenzeile einer Kaeltemaschine: ein Betriebspunkt aus Rueckkuehl-
    /// und Kaltwassertemperatur mit EER und Kaelteleistung.
    /// </summary>
    public sealed class KaeltemaschineKenndatenModel
    {
        public double Rueckkuehltemperatur { get; set; }
        public double Kaltwassertemperatur { get; set; }
        /// <summary>
        /// EER and output are nullable, so a row can name an operating point and mark a value as
        /// absent instead of zero.
        /// </summary>
        public double? EER { get; set; }
        public double? Kaelteleistung_kW { get; set; }
    }

    /// <summary>
    /// Stuetzstelle einer Sorptionskennlinie (1:n zur Maschine): ein
    /// Betriebspunkt aus Antriebs-, Kuehlwasser- und Kaltwassertemperatur
    /// mit Kaelteleistung und Antriebswaerme.
    /// </summary>
    public sealed class KenndatenSorptionModel
    {
        public int Id { get; set; }
        /// <summary>
        /// Back-reference to the owning machine; several support points may carry the same value.
        /// </summary>
        public int IdKaeltemaschine { get; set; }
        public double Antrieb_C { get; set; }
        public double Kuehlwasser_C { get; set; }
        public double Kaltwasser_C { get; set; }
        public double? Kaelteleistung_kW { get; set; }
        public double? Antriebswaerme_kW { get; set; }
    }

    /// <summary>
    /// Sorptionsspezifische Anlagendaten (1:1 zur Kaeltemaschine,
    /// tbl_EPOS-System_Kaeltemaschine_Sorption). Bauart, Antriebsmedium und
    /// Kennlinienherkunft werden ueber SorptionskaelteSchema als Enumerationen
    /// gelesen; die Stuetzstellen liegen in Stuetzstellen (1:n).
    /// </summary>
    public sealed class KaeltemaschineSorptionModel
    {
        public int Id { get; set; }
        public int? IdProjekt { get; set; }
        public int IdKaeltemaschine { get; set; }
        public string Sorption_Bauart { get; set; }
        public string Antriebsmedium { get; set; }
        public double? Nenn_Waermeverhaeltnis { get; set; }
        public double? Nenn_Antrieb_C { get; set; }
        public double? Nenn_Antrieb_Spreizung_K { get; set; }
        public double? Nenn_Kuehlwasser_C { get; set; }
        public double? Nenn_Kuehlwasser_Spreizung_K { get; set; }
        public double? Nenn_Kaltwasser_C { get; set; }
        public double? Nenn_Kaltwasser_Spreizung_K { get; set; }
        public double? Antrieb_Min_C { get; set; }
        public double? Antrieb_Max_C { get; set; }
        public double? Kuehlwasser_Min_C { get; set; }
        public double? Kuehlwasser_Max_C { get; set; }
        public double? Hilfsstrom_kW { get; set; }
        public double? Anfahrverlust_kWh { get; set; }
        public int? Mindestlaufzeit_min { get; set; }
        public double? Kennlinie_a { get; set; }
        public double? Kennlinie_e { get; set; }
        public double? Kennlinie_sE_rel { get; set; }
        public double? Kennlinie_rE_rel { get; set; }
        public double? Kennlinie_sG_rel { get; set; }
        public double? Kennlinie_rG_rel { get; set; }
        public string Kennlinie_Herkunft { get; set; }
        public double? Kennlinie_Guete { get; set; }
        public double? Brenner_Wirkungsgrad { get; set; }
        /// <summary>
        /// Get-only and initialised at construction, so the list is never null and cannot be
        /// replaced; callers fill it with Add.
        /// </summary>
        public List<KenndatenSorptionModel> Stuetzstellen { get; } =
            new List<KenndatenSorptionModel>();

        /// <summary>
        /// Computed on each read from Sorption_Bauart, so changing the string changes Bauart at
        /// once; nothing is cached.
        /// </summary>
        public SorptionsBauart? Bauart => SorptionskaelteSchema.BauartAus(Sorption_Bauart);
        /// <summary>
        /// A null, empty or whitespace-only Antriebsmedium yields Heizwasser instead of being
        /// parsed, so " " reads as Heizwasser; any other text goes to AntriebsmediumAus.
        /// </summary>
        public SorptionsAntriebsmedium? Medium => string.IsNullOrWhiteSpace(Antriebsmedium)
            ? (SorptionsAntriebsmedium?)SorptionsAntriebsmedium.Heizwasser
            : SorptionskaelteSchema.AntriebsmediumAus(Antriebsmedium);
        /// <summary>
        /// Unlike Medium there is no default here, so a blank Kennlinie_Herkunft is passed to
        /// HerkunftAus as it stands.
        /// </summary>
        public SorptionsKennlinienherkunft? Herkunft =>
            SorptionskaelteSchema.HerkunftAus(Kennlinie_Herkunft);
    }

    /// <summary>
    /// R744-spezifische Anlagendaten (1:1 zur Kaeltemaschine,
    /// tbl_EPOS-System_Kaeltemaschine_R744).
    /// </summary>
    public sealed class KaeltemaschineR744Model
    {
        public int Id { get; set; }
        public int? IdProjekt { get; set; }
        public int IdKaeltemaschine { get; set; }
        /// <summary>
        /// Read by KreisprozessAktiv, which trims the text and compares it ordinally with "R744": "
        /// R744 " counts as active, while "r744" or null do not.
        /// </summary>
        public string Kreisprozess_Weg { get; set; }
        public double? Gaskuehler_Approach_K { get; set; }
        public double? Verfluessiger_Graedigkeit_K { get; set; }
        public double? Verfluessigung_Min_C { get; set; }
        public double? Unterkuehlung_K { get; set; }
        public double? Umschalt_C { get; set; }
        public double? Verdampfer_Graedigkeit_K { get; set; }
        public double? Ueberhitzung_K { get; set; }
        public double? Hochdruck_Max_bar { get; set; }
        public double? EtaIs_a { get; set; }
        public double? EtaIs_b { get; set; }
        public double? LambdaV_a { get; set; }
        public double? LambdaV_b { get; set; }
        public double? Variantenfaktor { get; set; }
        public string Systemvariante { get; set; }
        public double? EjektorWirkungsgrad { get; set; }
        public double? MitteldruckBar { get; set; }
        public double? MitteldruckMaxBar { get; set; }
        public bool? EjektorNurTranskritisch { get; set; }
        public double? Kennlinie_Guete { get; set; }
        public string Anpassung_Herkunft { get; set; }

        /// <summary>
        /// true genau dann, wenn der R744-Kreisprozess verwendet wird.
        /// </summary>
        public bool KreisprozessAktiv
            => string.Equals(Kreisprozess_Weg?.Trim(),
                             "R744", System.StringComparison.Ordinal);
    }
}
