/*
 * Holds the display texts for the heat pump master data dialog, plus small record types for list
 * rows, the pair of characteristic-curve drawings and a preview of copying a catalog entry into
 * projects. The ms alias points at WindowsFormsApplication1.MyResource, so every ms.Resource
 * member below reads a resource string. Each text property is filled when an instance is
 * constructed, so a caller can replace single strings afterwards and leave the rest unchanged. The
 * records hold data only; the single shared value is the static empty drawing pair.
 */
using ms = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Texte für die WP-Stammdatenmaske. Alle Zeichenketten kommen aus den Ressourcen und lassen sich einzeln überschreiben.
/// </summary>
public sealed class WaermepumpeR744Texte
{
	/// <summary>
	/// Initializers run per instance, so changing a property on one instance leaves other instances
	/// with their own resource values.
	/// </summary>
	public string Gruppe { get; set; } = ms.Resource.R744WP_UI_GRUPPE;
	public string OhneDaten { get; set; } = ms.Resource.R744WP_UI_OHNE_DATEN;
	public string Erfassen { get; set; } = ms.Resource.R744WP_UI_ERFASSEN;
	public string Entfernen { get; set; } = ms.Resource.R744WP_UI_ENTFERNEN;
	public string Schalter { get; set; } = ms.Resource.R744WP_UI_SCHALTER;

	/// <summary>
	/// Keys with the R744_UI prefix and keys with the R744WP_UI prefix are mixed in this class, so
	/// check the exact key name before renaming a resource.
	/// </summary>
	public string HinweisVorgabe { get; set; } = ms.Resource.R744_UI_HINWEIS_VORGABE;
	public string HinweisPunkte { get; set; } = ms.Resource.R744WP_UI_HINWEIS_PUNKTE;
	public string HinweisVariante { get; set; } = ms.Resource.R744WP_UI_HINWEIS_VARIANTE;

	/// <summary>
	/// Field captions for the ejector and medium-pressure inputs, with their placeholder and hint
	/// texts.
	/// </summary>
	public string LabelEjektorWirkungsgrad { get; set; } = ms.Resource.R744_UI_EJEKTOR_WIRKUNGSGRAD;
	public string LabelMitteldruck { get; set; } = ms.Resource.R744_UI_MITTELDRUCK;
	public string LabelMitteldruckMax { get; set; } = ms.Resource.R744_UI_MITTELDRUCK_MAX;
	public string LabelEjektorNurTranskritisch { get; set; } = ms.Resource.R744_UI_EJEKTOR_NUR_TRANSKRITISCH;
	public string PlatzhalterOptimum { get; set; } = ms.Resource.R744_UI_PLATZHALTER_OPTIMUM;
	public string HinweisEjektorVorgabe { get; set; } = ms.Resource.R744_UI_HINWEIS_EJEKTOR_VORGABE;
	public string HinweisMitteldruck { get; set; } = ms.Resource.R744_UI_HINWEIS_MITTELDRUCK;

	/// <summary>
	/// Column headers and the empty-variant text for the COP preview table.
	/// </summary>
	public string SpalteEinstufig { get; set; } = ms.Resource.R744WP_UI_SP_COP_EINSTUFIG;
	public string SpalteVariante { get; set; } = ms.Resource.R744WP_UI_SP_COP_VARIANTE;
	public string VorschauVarianteOhne { get; set; } = ms.Resource.R744_UI_VORSCHAU_VARIANTE_OHNE;

	/// <summary>
	/// Yes and No come from the general button resources (ALLG_BTN_*), not from the R744 group.
	/// </summary>
	public string Ja { get; set; } = ms.Resource.ALLG_BTN_JA;
	public string Nein { get; set; } = ms.Resource.ALLG_BTN_NEIN;

	public string HinweisVerdampfer { get; set; } = ms.Resource.R744WP_UI_HINWEIS_VERDAMPFER;

	/// <summary>
	/// Field labels for the cycle parameters, rated points, quality grade and system variant.
	/// </summary>
	public string LabelApproach { get; set; } = ms.Resource.R744_UI_APPROACH;
	public string LabelPinch { get; set; } = ms.Resource.R744WP_UI_PINCH;
	public string LabelVerdampfer { get; set; } = ms.Resource.R744_UI_VERDAMPFER;
	public string LabelUeberhitzung { get; set; } = ms.Resource.R744_UI_UEBERHITZUNG;
	public string LabelUnterkuehlung { get; set; } = ms.Resource.R744_UI_UNTERKUEHLUNG;
	public string LabelHochdruck { get; set; } = ms.Resource.R744_UI_HOCHDRUCK;
	public string LabelEtaIsA { get; set; } = ms.Resource.R744_UI_ETAIS_A;
	public string LabelEtaIsB { get; set; } = ms.Resource.R744_UI_ETAIS_B;
	public string LabelDruckverhaeltnis { get; set; } = ms.Resource.R744WP_UI_DRUCKVERHAELTNIS;
	public string LabelNennQuelle { get; set; } = ms.Resource.R744WP_UI_NENN_QUELLE;
	public string LabelNennVorlauf { get; set; } = ms.Resource.R744WP_UI_NENN_VORLAUF;
	public string LabelNennRuecklauf { get; set; } = ms.Resource.R744WP_UI_NENN_RUECKLAUF;
	public string LabelGuetegrad { get; set; } = ms.Resource.R744WP_UI_GUETEGRAD;
	public string LabelSystemvariante { get; set; } = ms.Resource.R744_UI_SYSTEMVARIANTE;
	public string LabelVariantenfaktor { get; set; } = ms.Resource.R744_UI_VARIANTENFAKTOR;
	/// <summary>
	/// Holds four entries in the order of the keys shown. Through IReadOnlyList the entries cannot
	/// be edited in place, so an override must assign a whole new list.
	/// </summary>
	public IReadOnlyList<string> Systemvarianten { get; set; } = [
		ms.Resource.R744_UI_SYS_EINSTUFIG,
		ms.Resource.R744_UI_SYS_PARALLEL,
		ms.Resource.R744_UI_SYS_EJEKTOR,
		ms.Resource.R744_UI_SYS_PARALLEL_EJEKTOR];

	public string Herkunft { get; set; } = ms.Resource.R744_UI_HERKUNFT;
	/// <summary>
	/// Holds three entries in the order of the keys shown. As with the system variants, an override
	/// assigns a whole new list.
	/// </summary>
	public IReadOnlyList<string> Herkuenfte { get; set; } = [
		ms.Resource.R744_UI_HERKUNFT_VORGABE,
		ms.Resource.R744_UI_HERKUNFT_TYPKENNFELD,
		ms.Resource.R744_UI_HERKUNFT_DATENBLATT];

	public string Guete { get; set; } = ms.Resource.R744_UI_GUETE;
	public string LambdaV { get; set; } = ms.Resource.R744_UI_LAMBDAV;
	public string Anpassen { get; set; } = ms.Resource.R744_UI_ANPASSEN;
	public string AnpassenOk { get; set; } = ms.Resource.R744WP_UI_ANPASSEN_OK;
	public string Typkennfeld { get; set; } = ms.Resource.R744WP_UI_TYPKENNFELD;
	public string TypkennfeldFehlen { get; set; } = ms.Resource.R744WP_UI_TYPKENNFELD_FEHLEN;
	public string TypkennfeldVoll { get; set; } = ms.Resource.R744WP_UI_TYPKENNFELD_VOLL;
	public string Vorschau { get; set; } = ms.Resource.R744WP_UI_VORSCHAU;
	public string VorschauOhne { get; set; } = ms.Resource.R744WP_UI_VORSCHAU_OHNE;
	public string VorschauAus { get; set; } = ms.Resource.R744WP_UI_VORSCHAU_AUS;
	public string SpalteQuelle { get; set; } = ms.Resource.R744WP_UI_SP_QUELLE;
	public string SpalteSenke { get; set; } = ms.Resource.R744WP_UI_SP_SENKE;
	public string SpalteCop { get; set; } = ms.Resource.R744WP_UI_SP_COP;
	public string SpalteHeizleistung { get; set; } = ms.Resource.R744WP_UI_SP_HEIZLEISTUNG;
	public string NichtErreichbar { get; set; } = ms.Resource.R744WP_UI_NICHT_ERREICHBAR;
	public string Legende { get; set; } = ms.Resource.R744WP_UI_LEGENDE;
	public string Rechenweg { get; set; } = ms.Resource.R744WP_UI_RECHENWEG;
	public string RechenwegKreisprozess { get; set; } = ms.Resource.R744WP_UI_RECHENWEG_KREISPROZESS;
	public string RechenwegKennlinie { get; set; } = ms.Resource.R744WP_UI_RECHENWEG_KENNLINIE;

	/// <summary>
	/// Texts for the downgrade of the cycle calculation and the hint that goes with it.
	/// </summary>
	public string AbwertungKreisprozess { get; set; } = ms.Resource.R744WP_UI_ABWERTUNG_KREISPROZESS;
	public string HinweisAbwertung { get; set; } = ms.Resource.R744WP_UI_HINWEIS_ABWERTUNG;

	/// <summary>
	/// Unit symbols are literals, not resource lookups, so they do not change with the resource
	/// set. They can still be overridden like the other properties.
	/// </summary>
	public string EinheitGradC { get; set; } = "°C";
	public string EinheitK { get; set; } = "K";
	public string EinheitBar { get; set; } = "bar";
	public string EinheitKw { get; set; } = "kW";
}

/// <summary>
/// Ein Listeneintrag mit Schreibschutzkennzeichen.
/// </summary>
public sealed record WaermepumpeStammZeile(int Id, string Bezeichner, bool NurLesen, string Firma = "");

/// <summary>
/// Die beiden Kennlinienbilder (COP und Leistung) samt Herkunft.
/// </summary>
public sealed record KennlinienBilder(
	WindowsFormsApplication1.Zeichnung.Zeichenmodell? Cop,
	WindowsFormsApplication1.Zeichnung.Zeichenmodell? Leistung,
	Kennlinienherkunft Herkunft = Kennlinienherkunft.Ohne,
	bool Nachholbar = false,
	bool KuehlNachholbar = false)
{
	/// <summary>
	/// Both drawings are null. Herkunft is Kennlinienherkunft.Ohne and both flags are false through
	/// the default parameters. Positional record properties are init-only, so this shared static
	/// instance cannot be changed; a with-expression makes a new copy.
	/// </summary>
	public static readonly KennlinienBilder Leer = new(null, null);
}

/// <summary>
/// Vorschau für die Übernahme eines Katalogsatzes in Projekte.
/// </summary>
public sealed record WaermepumpeUebernahmeVorschau(
	string Bezeichner,
	bool KatalogsatzVorhanden,
	bool ReadOnly,
	int AnzahlProjekteMitKopie,
	string KatalogBezeichner = "");
