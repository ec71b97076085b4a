/*
 * Holds the inputs and display texts for the R744 refrigeration machine card. R744Gaben couples
 * fixed R744Vorgaben with optional callbacks that turn the current KaeltemaschineDaten into a hint
 * text, preview data or adjustment data, look up type map data from a nullable number, or test a
 * string. A caller has to check each callback for null before invoking it. KaeltemaschineR744Texte
 * carries every label, hint and column heading as a settable string, filled from Resource when the
 * object is built.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// The positional parameter becomes an init-only property. Because this is a record, two instances
/// are equal only when Vorgaben and each of the five delegates compare equal.
/// </summary>
public sealed record R744Gaben(R744Vorgaben Vorgaben)
{
    /// <summary>
    /// The callbacks are init-only, so they can be set only in an object initializer or a with
    /// expression. A null callback means that feature is not supplied.
    /// </summary>
    public Func<KaeltemaschineDaten, string>? Hinweis { get; init; }
    public Func<KaeltemaschineDaten, R744VorschauDaten>? Vorschau { get; init; }
    public Func<KaeltemaschineDaten, R744AnpassungDaten>? Anpassen { get; init; }
    /// <summary>
    /// Unlike the other callbacks, this one takes a nullable double instead of the machine data, so
    /// it can be called without a KaeltemaschineDaten instance.
    /// </summary>
    public Func<double?, R744TypkennfeldDaten>? Typkennfeld { get; init; }
    public Func<string, bool>? IstR744 { get; init; }
}

// #UI-01 Texte für R744-Karte. Sprachanschluss: alle Texte sind
// Standardwerte mit überschreibbaren Eigenschaften.
public sealed class KaeltemaschineR744Texte
{
    /// <summary>
    /// Each initializer reads Resource once, while the instance is constructed. An instance
    /// therefore keeps the texts of the culture active at that moment, and a new instance is needed
    /// to pick up a later change of language.
    /// </summary>
    public string Gruppe { get; set; } = Resource.R744_UI_GRUPPE;
    public string OhneDaten { get; set; } = Resource.R744_UI_OHNE_DATEN;
    public string Erfassen { get; set; } = Resource.R744_UI_ERFASSEN;
    public string Entfernen { get; set; } = Resource.R744_UI_ENTFERNEN;
    public string Schalter { get; set; } = Resource.R744_UI_SCHALTER;
    public string HinweisKaeltemittel { get; set; } = Resource.R744_UI_HINWEIS_KAELTEMITTEL;
    public string HinweisVorgabe { get; set; } = Resource.R744_UI_HINWEIS_VORGABE;
    public string HinweisPunkte { get; set; } = Resource.R744_UI_HINWEIS_PUNKTE;

    public string LabelApproach { get; set; } = Resource.R744_UI_APPROACH;
    public string LabelGraedigkeit { get; set; } = Resource.R744_UI_GRAEDIGKEIT;
    public string LabelVerfluessigungMin { get; set; } = Resource.R744_UI_VERFLUESSIGUNG_MIN;
    public string LabelUnterkuehlung { get; set; } = Resource.R744_UI_UNTERKUEHLUNG;
    public string LabelUmschalt { get; set; } = Resource.R744_UI_UMSCHALT;
    public string LabelVerdampfer { get; set; } = Resource.R744_UI_VERDAMPFER;
    public string LabelUeberhitzung { get; set; } = Resource.R744_UI_UEBERHITZUNG;
    public string LabelHochdruck { get; set; } = Resource.R744_UI_HOCHDRUCK;
    public string LabelEtaIsA { get; set; } = Resource.R744_UI_ETAIS_A;
    public string LabelEtaIsB { get; set; } = Resource.R744_UI_ETAIS_B;
    public string LabelSystemvariante { get; set; } = Resource.R744_UI_SYSTEMVARIANTE;
    public string LabelVariantenfaktor { get; set; } = Resource.R744_UI_VARIANTENFAKTOR;
    /// <summary>
    /// Four entries in a fixed order, where each entry's position is its place in the list.
    /// Inserting one in the middle shifts every entry after it. A replacement list can be assigned,
    /// but the elements can't be changed through IReadOnlyList.
    /// </summary>
    public IReadOnlyList<string> Systemvarianten { get; set; } = [
        Resource.R744_UI_SYS_EINSTUFIG,
        Resource.R744_UI_SYS_PARALLEL,
        Resource.R744_UI_SYS_EJEKTOR,
        Resource.R744_UI_SYS_PARALLEL_EJEKTOR];
    public string HinweisVariante { get; set; } = Resource.R744_UI_HINWEIS_VARIANTE;
    public string LabelEjektorWirkungsgrad { get; set; } = Resource.R744_UI_EJEKTOR_WIRKUNGSGRAD;
    public string LabelMitteldruck { get; set; } = Resource.R744_UI_MITTELDRUCK;
    public string LabelMitteldruckMax { get; set; } = Resource.R744_UI_MITTELDRUCK_MAX;
    public string LabelEjektorNurTranskritisch { get; set; } = Resource.R744_UI_EJEKTOR_NUR_TRANSKRITISCH;
    public string PlatzhalterOptimum { get; set; } = Resource.R744_UI_PLATZHALTER_OPTIMUM;
    public string HinweisEjektorVorgabe { get; set; } = Resource.R744_UI_HINWEIS_EJEKTOR_VORGABE;
    public string HinweisMitteldruck { get; set; } = Resource.R744_UI_HINWEIS_MITTELDRUCK;
    public string SpalteEinstufig { get; set; } = Resource.R744_UI_SP_EINSTUFIG;
    public string SpalteVariante { get; set; } = Resource.R744_UI_SP_VARIANTE;
    public string VorschauVarianteOhne { get; set; } = Resource.R744_UI_VORSCHAU_VARIANTE_OHNE;
    /// <summary>
    /// Ja and Nein come from the general button resources, not from R744-specific keys, so changing
    /// those shared texts changes them here too.
    /// </summary>
    public string Ja { get; set; } = Resource.ALLG_BTN_JA;
    public string Nein { get; set; } = Resource.ALLG_BTN_NEIN;

    public string Herkunft { get; set; } = Resource.R744_UI_HERKUNFT;
    /// <summary>
    /// Three entries in this order, under the same positional rule as Systemvarianten.
    /// </summary>
    public IReadOnlyList<string> Herkuenfte { get; set; } = [
        Resource.R744_UI_HERKUNFT_VORGABE,
        Resource.R744_UI_HERKUNFT_TYPKENNFELD,
        Resource.R744_UI_HERKUNFT_DATENBLATT];
    public string Guete { get; set; } = Resource.R744_UI_GUETE;
    public string LambdaV { get; set; } = Resource.R744_UI_LAMBDAV;
    public string Anpassen { get; set; } = Resource.R744_UI_ANPASSEN;
    public string AnpassenOk { get; set; } = Resource.R744_UI_ANPASSEN_OK;
    public string Typkennfeld { get; set; } = Resource.R744_UI_TYPKENNFELD;
    public string TypkennfeldZeile { get; set; } = Resource.R744_UI_TYPKENNFELD_ZEILE;
    public string TypkennfeldOhne { get; set; } = Resource.R744_UI_TYPKENNFELD_OHNE;
    public string TypkennfeldUebernommen { get; set; } = Resource.R744_UI_TYPKENNFELD_UEBERNOMMEN;

    public string Vorschau { get; set; } = Resource.R744_UI_VORSCHAU;
    public string VorschauOhne { get; set; } = Resource.R744_UI_VORSCHAU_OHNE;
    public string VorschauAus { get; set; } = Resource.R744_UI_VORSCHAU_AUS;
    public string SpalteLuft { get; set; } = Resource.R744_UI_SP_LUFT;
    public string SpalteBetrieb { get; set; } = Resource.R744_UI_SP_BETRIEB;
    public string SpalteHochdruck { get; set; } = Resource.R744_UI_SP_HOCHDRUCK;
    public string SpalteEer { get; set; } = Resource.R744_UI_SP_EER;
    public string SpalteKaelte { get; set; } = Resource.R744_UI_SP_KAELTE;
    public string Subkritisch { get; set; } = Resource.R744_UI_SUBKRITISCH;
    public string Transkritisch { get; set; } = Resource.R744_UI_TRANSKRITISCH;
    public string Rechenweg { get; set; } = Resource.R744_UI_RECHENWEG;
    public string RechenwegKreisprozess { get; set; } = Resource.R744_UI_RECHENWEG_KREISPROZESS;
    public string RechenwegKennlinie { get; set; } = Resource.R744_UI_RECHENWEG_KENNLINIE;

    /// <summary>
    /// Unit symbols are literals, not resources, so they stay the same in every language unless a
    /// caller assigns another value.
    /// </summary>
    public string EinheitGradC { get; set; } = "°C";
    public string EinheitK { get; set; } = "K";
    public string EinheitBar { get; set; } = "bar";
    public string EinheitKw { get; set; } = "kW";
}
