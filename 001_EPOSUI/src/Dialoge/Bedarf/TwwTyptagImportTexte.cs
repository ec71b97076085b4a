/*
 * Gathers the display texts of the type-day import. Each property starts with the resource string
 * for its key, read from the Resource class when the instance is created. Because the properties
 * are settable, a caller can replace single texts afterwards without touching the resources. A
 * later change of the resource culture does not reach an existing instance.
 */
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Texte des Typtag-Imports; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann danach überschrieben werden.</summary>
public sealed class TwwTyptagImportTexte
{
    /// <summary>
    /// Initialisers run once at construction, so each resource lookup happens once per instance and
    /// not on every read of the property.
    /// </summary>
    public string Dateifilter { get; set; } = R.ZPGT_DATEIFILTER;
    public string FrageErsetzen { get; set; } = R.ZPGT_FRAGE_ERSETZEN;
    public string FrageLoeschen { get; set; } = R.ZPGT_FRAGE_LOESCHEN;
    public string GruppePruefung { get; set; } = R.ZPGT_GRP_PRUEFUNG;
    public string GruppeStand { get; set; } = R.ZPGT_GRP_STAND;
    public string HinweisFormat { get; set; } = R.ZPGT_HINWEIS_FORMAT;
    public string HinweisLizenz { get; set; } = R.ZPGT_HINWEIS_LIZENZ;
    public string Hinweise { get; set; } = R.ZPGT_HINWEISE;
    public string KeinPaket { get; set; } = R.ZPGT_KEIN_PAKET;
    public string KnopfBeenden { get; set; } = R.ZPGT_BTN_BEENDEN;
    public string KnopfEinspielen { get; set; } = R.ZPGT_BTN_EINSPIELEN;
    public string KnopfLoeschen { get; set; } = R.ZPGT_BTN_LOESCHEN;
    public string KnopfPaket { get; set; } = R.ZPGT_BTN_PAKET;
    public string LabelAufloesung { get; set; } = R.ZPGT_LBL_AUFLOESUNG;
    public string LabelAusgabe { get; set; } = R.ZPGT_LBL_AUSGABE;
    public string LabelDatum { get; set; } = R.ZPGT_LBL_DATUM;
    public string LabelGebaeudearten { get; set; } = R.ZPGT_LBL_GEBAEUDEARTEN;
    public string LabelQuelle { get; set; } = R.ZPGT_LBL_QUELLE;
    public string LabelTyptage { get; set; } = R.ZPGT_LBL_TYPTAGE;
    public string LabelZeilen { get; set; } = R.ZPGT_LBL_ZEILEN;
    public string LabelZonen { get; set; } = R.ZPGT_LBL_ZONEN;
    public string Leer { get; set; } = R.ZPGT_LEER;
    public string SpalteAngabe { get; set; } = R.ZPGT_SP_ANGABE;
    public string SpalteWert { get; set; } = R.ZPGT_SP_WERT;
    public string Titel { get; set; } = R.ZPGT_TITEL;
    public string WertOhne { get; set; } = R.ZPGT_WERT_OHNE;
    public string WertOhneGaenge { get; set; } = R.ZPGT_WERT_OHNE_GAENGE;
}
