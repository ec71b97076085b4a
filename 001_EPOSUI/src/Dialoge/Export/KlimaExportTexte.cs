/*
 * Holds the fixed display texts of the climate export dialog as settable string properties, each
 * filled from an application resource entry when an instance is created. The auto-property
 * initializers run on every construction, so each new instance reads the resource values afresh. A
 * caller may overwrite any text afterwards without touching the resources or other instances. The
 * class only carries texts and has no logic or dependencies between its members.
 */
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Export;

/// <summary>
/// Feste Texte des Klima-Exports, gelesen aus den Ressourcen der Anwendung.
/// </summary>
public sealed class KlimaExportTexte
{
	/// <summary>
	/// Title and message texts; OhneRohdaten reads from the KEXP_GRUND_ key family rather than the
	/// KEXP_MSG_ keys used by the two messages before it.
	/// </summary>
	public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_TITEL;
	public string Lesen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_MSG_LESEN;
	public string KeineDaten { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_MSG_KEINE_DATEN;
	public string OhneRohdaten { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_GRUND_OHNE_ROHDATEN;

	/// <summary>
	/// Captions for the parameter and format groups, followed by the Alle and Keine labels.
	/// </summary>
	public string Parameter { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_GRP_PARAMETER;
	public string Format { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_GRP_FORMAT;
	public string Alle { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ALLE;
	public string Keine { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_KEINE;

	/// <summary>
	/// Headings for the four parameter groups, plus the Gerechnet label.
	/// </summary>
	public string GruppeRechenwerte { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_GR_RECHENWERTE;
	public string GruppeFassadenwerte { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_GR_FASSADENWERTE;
	public string GruppeRohwerte { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_GR_ROHWERTE;
	public string GruppeAbgeleitet { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_GR_ABGELEITET;
	public string Gerechnet { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_GERECHNET;

	/// <summary>
	/// Texts for the two Vorlage entries, kept apart from the option groups below.
	/// </summary>
	public string VorlageHaus { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_VORLAGE_HAUS;
	public string VorlageInternational { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_VORLAGE_INTERNATIONAL;

	/// <summary>
	/// Each option group starts with its caption, followed by one text per choice, and a two-letter
	/// prefix names the group: Tz, Dz, Zs, Zb, Ka.
	/// </summary>
	public string Trennzeichen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_TRENNZEICHEN;
	public string TzSemikolon { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_TZ_SEMIKOLON;
	public string TzKomma { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_TZ_KOMMA;
	public string TzTabulator { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_TZ_TABULATOR;

	public string Dezimalzeichen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_DEZIMALZEICHEN;
	public string DzKomma { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_DZ_KOMMA;
	public string DzPunkt { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_DZ_PUNKT;
	/// <summary>
	/// Konflikt has no Dz prefix but still reads a key from the decimal-sign set, so it belongs to
	/// that group.
	/// </summary>
	public string Konflikt { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_DZ_KONFLIKT;

	public string Zeitspalte { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ZEITSPALTE;
	public string ZsStunde { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ZS_STUNDE;
	public string ZsDatum { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ZS_DATUM;
	public string ZsBeides { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ZS_BEIDES;
	public string ZsIso { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ZS_ISO;
	public string ZsKeine { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ZS_KEINE;
	public string Zeitbezug { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ZEITBEZUG;
	public string ZbMez { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ZB_MEZ;
	public string ZbUtc { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_ZB_UTC;

	public string Kopfart { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_KOPFART;
	public string KaEine { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_KA_EINE;
	public string KaZwei { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_KA_ZWEI;
	public string KaOhne { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_KA_OHNE;

	/// <summary>
	/// Remaining labels for Herkunft, the preview and the two buttons.
	/// </summary>
	public string Herkunft { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_HERKUNFT;
	public string Vorschau { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_VORSCHAU;
	public string Exportieren { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_BTN_EXPORT;
	/// <summary>
	/// Abbrechen reads a general ALLG_ key rather than a KEXP_ key, so its text is not specific to
	/// this export.
	/// </summary>
	public string Abbrechen { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN;

	/// <summary>
	/// Read from KEXP_KEINE_PARAMETER, which is a separate entry from Keine above, so the two texts
	/// can differ.
	/// </summary>
	public string KeineParameter { get; set; } = WindowsFormsApplication1.MyResource.Resource.KEXP_KEINE_PARAMETER;
}
