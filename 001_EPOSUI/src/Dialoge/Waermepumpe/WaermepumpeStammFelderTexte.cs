/*
 * Supplies overridable default captions for a heat pump's master-data fields and turns refrigerant
 * codes into display texts. Each caption is a settable string evaluated at construction, mostly
 * from the Resource class, with unit symbols and one label as fixed literals. KaeltemittelText
 * forwards to WaermepumpeKaeltemitteltext.Text, which builds a resource key from the code and
 * falls back to the trimmed code when no distinct text exists.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Die Beschriftungen der Stammfelder einer Wärmepumpe (Kenndaten, Kosten, Gerätegrenzen und
/// Kältemittel). Alle Texte sind Vorgabewerte und lassen sich überschreiben.
/// </summary>
public sealed class WaermepumpeStammFelderTexte
{
    public string LabelName { get; set; } = Resource.WPS_LBL_NAME;
    public string LabelHersteller { get; set; } = Resource.WPS_LBL_HERSTELLER;
    public string LabelBeschreibung { get; set; } = Resource.WPS_LBL_BESCHREIBUNG;
    public string LabelTyp { get; set; } = Resource.WPS_LBL_TYP;
    public string LabelRegelung { get; set; } = Resource.WPS_LBL_REGELUNG;
    public string LabelAufstellung { get; set; } = Resource.WPS_LBL_AUFSTELLUNG;
    /// <summary>
    /// Unlike its neighbours, this default is read from a WPK_ resource key rather than a WPS_ one.
    /// </summary>
    public string LabelBauart { get; set; } = Resource.WPK_LBL_BAUART;
    public string LabelBaujahr { get; set; } = Resource.WPS_LBL_BAUJAHR;
    public string LabelNennleistung { get; set; } = Resource.WPS_LBL_NENNLEISTUNG;
    public string LabelHeizstab { get; set; } = Resource.WPS_LBL_HEIZSTAB;
    /// <summary>
    /// The matching WaermepumpeStammDaten.Kuehlleistung is not nullable; 0 there means no cooling.
    /// </summary>
    public string LabelKuehlleistung { get; set; } = Resource.WPS_LBL_KUEHLLEISTUNG;
    /// <summary>
    /// Fixed literal default, not taken from the resources.
    /// </summary>
    public string LabelKostensatz { get; set; } = "Kostensatz";
    public string LabelMehrleiter { get; set; } = Resource.WPS_LBL_MEHRLEITER;
    public string LabelMindestleistung { get; set; } = Resource.WPS_LBL_MINDESTLEISTUNG;
    public string LabelTaktverlustCd { get; set; } = Resource.WPS_LBL_TAKTVERLUST_CD;
    public string LabelKaeltemittel { get; set; } = Resource.WPS_LBL_KAELTEMITTEL;
    public string LabelSpreizungAuslegung { get; set; } = Resource.WPS_LBL_SPREIZUNG_AUSLEGUNG;
    public string LabelSpreizungMax { get; set; } = Resource.WPS_LBL_SPREIZUNG_MAX;
    public string LabelSpreizungMin { get; set; } = Resource.WPS_LBL_SPREIZUNG_MIN;
    /// <summary>
    /// The master data store the minimum flow as a percentage; only the configuration's Grenzwerte
    /// divide it by 100.
    /// </summary>
    public string LabelMindestvolumenstrom { get; set; } = Resource.WPS_LBL_MINDESTVOLUMENSTROM;
    public string LabelRuecklaufMax { get; set; } = Resource.WPS_LBL_RUECKLAUF_MAX;
    public string LabelRuecklaufBezug { get; set; } = Resource.WPS_LBL_RUECKLAUF_BEZUG;
    /// <summary>
    /// The devaluation is in percent per kelvin of return temperature above RuecklaufBezugC.
    /// </summary>
    public string LabelRuecklaufAbwertung { get; set; } = Resource.WPS_LBL_RUECKLAUF_ABWERTUNG;

    /// <summary>Feldname der Mindestleistung in Meldungen.</summary>
    public string FeldMindestleistung { get; set; } = Resource.WPS_FELD_MINDESTLEISTUNG;

    /// <summary>Feldname des Taktverlustfaktors in Meldungen.</summary>
    public string FeldTaktverlustCd { get; set; } = Resource.WPS_FELD_TAKTVERLUST_CD;

    public string GruppeGeraetegrenzen { get; set; } = Resource.WPS_GRP_GERAETEGRENZEN;
    public string HerleitungGeraetegrenzen { get; set; } = Resource.WPS_HERLEITUNG_GERAETEGRENZEN;
    public string HerleitungKostensatz { get; set; } = Resource.WPS_HERL_KOSTENSATZ;
    public string HinweisKostensatzLeer { get; set; } = Resource.WPS_HINWEIS_KOSTENSATZ_LEER;
    public string ErlMehrleiter { get; set; } = Resource.WPS_ERL_MEHRLEITER;

    /// <summary>Hinweis zu einem Wert außerhalb seines Bereichs; {0} Feld, {1} von, {2} bis.</summary>
    public string HinweisBereich { get; set; } = Resource.WPS_HINT_GRENZE_BEREICH;

    public string HinweisNurR744 { get; set; } = Resource.WPS_HINT_NUR_R744;
    public string HinweisSchnellwahl { get; set; } = Resource.WPS_HINT_KAELTEMITTEL_SCHNELLWAHL;

    /// <summary>Hinweis nach der Schnellwahl; {0} die Zahl der gefüllten Felder.</summary>
    public string HinweisSchnellwahlGefuellt { get; set; } = Resource.WPS_HINT_SCHNELLWAHL_GEFUELLT;

    public string HinweisTaktverlustCd { get; set; } = Resource.WPS_HINT_TAKTVERLUST_CD;
    public string PlatzhalterVorgabe { get; set; } = Resource.WPS_PLATZHALTER_VORGABE;
    public string PlatzhalterCdVorgabe { get; set; } = Resource.WPS_PLATZHALTER_CD_VORGABE;
    public string PlatzhalterOhneTakt { get; set; } = Resource.WPS_PLATZHALTER_OHNE_TAKT;
    /// <summary>
    /// Uses the same resource as WaermepumpeKonfigurationTexte.KaeltemittelLeer, so both start with
    /// the same text, but overriding one does not change the other.
    /// </summary>
    public string KaeltemittelLeer { get; set; } = Resource.WPA_OPT_KAELTEMITTEL_LEER;

    /// <summary>
    /// Unit symbols are fixed literals and do not change with the resource culture.
    /// </summary>
    public string EinheitKw { get; set; } = "kW";
    public string EinheitGrad { get; set; } = "°C";
    public string EinheitKelvin { get; set; } = "K";
    public string EinheitProzent { get; set; } = "%";
    public string EinheitProzentJeK { get; set; } = "%/K";
    /// <summary>
    /// The yes/no texts reuse general button resources.
    /// </summary>
    public string WertJa { get; set; } = Resource.ALLG_BTN_JA;
    public string WertNein { get; set; } = Resource.ALLG_BTN_NEIN;

    /// <summary>Anzeigetext eines Kältemittelcodes.</summary>
    public string KaeltemittelText(string? code) => WaermepumpeKaeltemitteltext.Text(code);
}

/// <summary>
/// Anzeigetexte der Kältemittelcodes aus den Ressourcen (<c>WPA_OPT_KAELTEMITTEL_&lt;Code&gt;</c>,
/// der Code ohne Klammern und Zeichen in Großbuchstaben, z. B. R1234ze(E) → R1234ZEE); ohne
/// eigenen Text der Code selbst.
/// </summary>
internal static class WaermepumpeKaeltemitteltext
{
    /// <summary>
    /// Returns "" for a null or blank code, the resource text when a distinct one exists, and
    /// otherwise the trimmed code.
    /// </summary>
    public static string Text(string? code)
    {
        // Mapping null to "" lets Trim and the emptiness check run without a null test.
        string c = (code ?? "").Trim();
        if (c.Length == 0)
            return "";
        // Only letters and digits survive and are upper-cased invariantly, so " r290 " gives the
        // key suffix R290.
        string schluessel = "WPA_OPT_KAELTEMITTEL_"
            + new string(c.Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        string? text = null;
        // GetString returns null for an unknown key; a missing resource set throws instead and is
        // swallowed here, so both cases fall back to the code.
        try { text = Resource.ResourceManager.GetString(schluessel, Resource.Culture); }
        catch (System.Resources.MissingManifestResourceException) { }
        // Ein Eintrag, der nur den Schlüssel wiederholt, zählt nicht.
        return string.IsNullOrEmpty(text) || text == schluessel ? c : text;
    }
}
