/*
 * Holds the texts of the building export as settable strings, each filled in when an instance is
 * constructed. Most defaults are read from the resources through their GEXP_ keys, so a caller can
 * replace single texts afterwards while the rest keep their resource values.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Export;

/// <summary>Die Texte des Gebäudeexports, aus den Ressourcen vorbelegt (Schlüssel GEXP_…).</summary>
public sealed class GebaeudeExportTexte
{
    public string Titel { get; set; } = Resource.GEXP_KOPF_EXPORT;
    public string Format { get; set; } = Resource.GEXP_LBL_FORMAT;
    public string FormatGbxml { get; set; } = Resource.GEXP_FORMAT_GBXML;
    public string Stufe { get; set; } = Resource.GEXP_LBL_STUFE;
    public string StufeDaten { get; set; } = Resource.GEXP_DATEI_STUFE;
    public string Plz { get; set; } = Resource.GEXP_LBL_PLZ;
    public string PlzHinweis { get; set; } = Resource.GEXP_PLZ_HINWEIS;
    public string GespeicherterStand { get; set; } = Resource.GEXP_GESPEICHERTER_STAND;
    public string Vorbereitung { get; set; } = Resource.GEXP_KOPF_LAUF;
    public string GruppeMeldungen { get; set; } = Resource.GEXP_GRP_MELDUNGEN;
    public string KeineMeldungen { get; set; } = Resource.GEXP_KEINE_MELDUNGEN;
    /// <summary>
    /// This column header reads the same resource key as Stufe. Both are separate properties, so
    /// assigning one leaves the other at its default.
    /// </summary>
    public string SpalteStufe { get; set; } = Resource.GEXP_LBL_STUFE;
    /// <summary>
    /// This also reads the same key as GruppeMeldungen but can be set on its own.
    /// </summary>
    public string SpalteMeldung { get; set; } = Resource.GEXP_GRP_MELDUNGEN;
    public string Abgelehnt { get; set; } = Resource.GEXP_ABGELEHNT;
    public string Bestaetigen { get; set; } = Resource.GEXP_BESTAETIGEN;
    public string Zusage { get; set; } = Resource.GEXP_BTN_ZUSAGE;
    public string ZusageHinweis { get; set; } = Resource.GEXP_ZUSAGE_HINWEIS;
    public string Speichern { get; set; } = Resource.GEXP_BTN_SPEICHERN;
    public string Schliessen { get; set; } = Resource.GEXP_BTN_SCHLIESSEN;
    /// <summary>
    /// The only default here that is not read from the resources. It stays this fixed literal
    /// whatever culture the resources are served in.
    /// </summary>
    public string Abbrechen { get; set; } = "Abbrechen";
    public string Weg { get; set; } = Resource.GEXP_ANR_LBL_WEG;
    public string WegAnreichern { get; set; } = Resource.GEXP_ANR_WEG_ANREICHERN;
    public string WegEigen { get; set; } = Resource.GEXP_ANR_WEG_EIGEN;
    public string AnreicherungHinweis { get; set; } = Resource.GEXP_ANR_HINWEIS;
    public string Importquelle { get; set; } = Resource.GEXP_ANR_LBL_QUELLE;
    public string Originaldatei { get; set; } = Resource.GEXP_ANR_LBL_DATEI;
    public string OriginalWaehlen { get; set; } = Resource.GEXP_ANR_BTN_WAEHLEN;
    public string StattEigene { get; set; } = Resource.GEXP_ANR_BTN_EIGENE;
    public string BeipackBestaetigen { get; set; } = Resource.GEXP_ANR_BESTAETIGEN;
    public string SperreBestaetigen { get; set; } = Resource.GEXP_ANR_SPERRE_BESTAETIGEN;
    public string SperreOriginal { get; set; } = Resource.GEXP_ANR_SPERRE_DATEI;
    public string SperreBeipack { get; set; } = Resource.GEXP_ANR_KEINE_QUELLE;
    public string Verweigert { get; set; } = Resource.GEXP_ANR_VERWEIGERT;
}
