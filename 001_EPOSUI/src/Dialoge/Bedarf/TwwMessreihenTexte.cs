/*
 * Every text here is a plain settable string whose initializer reads R once, when the instance is
 * constructed. So an instance keeps the texts R gave at that moment, and anything R yields later
 * reaches only instances created afterwards. Overwriting a property changes that one instance
 * alone and leaves R and any other instance untouched, so a caller can reword single texts without
 * affecting the rest.
 */
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Texte der Messreihen-Wartung des Brauchwassers; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann danach überschrieben werden.</summary>
/// <remarks><see cref="Abbruch"/>, <see cref="FrageErsetzen"/> und <see cref="FrageLoeschen"/> sind Muster mit einer Zugabe ({0}).</remarks>
public sealed class TwwMessreihenTexte
{
    /// <summary>
    /// The setters accept any string without a check. Assigning null compiles with only a nullable
    /// warning, and the null is then handed on as it is.
    /// </summary>
    public string Titel { get; set; } = R.ZPGM_TITEL;
    public string HinweisProjekt { get; set; } = R.ZPGM_HINWEIS_PROJEKT;
    public string HinweisFormat { get; set; } = R.ZPGM_HINWEIS_FORMAT;
    public string HinweisNulllaeufe { get; set; } = R.ZPGM_HINWEIS_NULLLAEUFE;
    public string GruppeListe { get; set; } = R.ZPGM_GRP_LISTE;
    public string GruppeEinlesen { get; set; } = R.ZPGM_GRP_EINLESEN;
    public string GruppePruefung { get; set; } = R.ZPGM_GRP_PRUEFUNG;
    public string Hinweise { get; set; } = R.ZPGM_HINWEISE;
    public string Leer { get; set; } = R.ZPGM_LEER;
    /// <summary>
    /// The Spalte texts are read from keys of their own, apart from the Label texts of the same
    /// subject. A column heading and an input label, such as those for the designation, the source
    /// or the size, can therefore be worded independently.
    /// </summary>
    public string SpalteBezeichnung { get; set; } = R.ZPGM_SP_BEZEICHNUNG;
    public string SpalteGroesse { get; set; } = R.ZPGM_SP_GROESSE;
    public string SpalteAufloesung { get; set; } = R.ZPGM_SP_AUFLOESUNG;
    public string SpalteBeginn { get; set; } = R.ZPGM_SP_BEGINN;
    public string SpalteTage { get; set; } = R.ZPGM_SP_TAGE;
    public string SpalteNulllaeufe { get; set; } = R.ZPGM_SP_NULLLAEUFE;
    public string SpalteQuelle { get; set; } = R.ZPGM_SP_QUELLE;
    public string SpalteImport { get; set; } = R.ZPGM_SP_IMPORT;
    public string SpalteAktion { get; set; } = R.ZPGM_SP_AKTION;
    public string SpalteAngabe { get; set; } = R.ZPGM_SP_ANGABE;
    public string SpalteWert { get; set; } = R.ZPGM_SP_WERT;
    public string KnopfWaehlen { get; set; } = R.ZPGM_BTN_WAEHLEN;
    public string KnopfLoeschen { get; set; } = R.ZPGM_BTN_LOESCHEN;
    public string KnopfDatei { get; set; } = R.ZPGM_BTN_DATEI;
    public string KnopfEinspielen { get; set; } = R.ZPGM_BTN_EINSPIELEN;
    public string KnopfBeenden { get; set; } = R.ZPGM_BTN_BEENDEN;
    public string LabelBezeichnung { get; set; } = R.ZPGM_LBL_BEZEICHNUNG;
    public string LabelQuelle { get; set; } = R.ZPGM_LBL_QUELLE;
    public string LabelGroesse { get; set; } = R.ZPGM_LBL_GROESSE;
    public string LabelLueckenschwelle { get; set; } = R.ZPGM_LBL_LUECKENSCHWELLE;
    public string LabelZeitstempel { get; set; } = R.ZPGM_LBL_ZEITSTEMPEL;
    public string GroesseKopf { get; set; } = R.ZPGM_GROESSE_KOPF;
    public string GroesseEnergie { get; set; } = R.ZPGM_GROESSE_ENERGIE;
    public string GroesseVolumen { get; set; } = R.ZPGM_GROESSE_VOLUMEN;
    public string GroesseLeistung { get; set; } = R.ZPGM_GROESSE_LEISTUNG;
    /// <summary>
    /// ZeitOrtszeit and ZeitNormalzeit are the only two time-reckoning texts here. Nothing in this
    /// class ties either one to a value of ZeitstempelId.
    /// </summary>
    public string ZeitOrtszeit { get; set; } = R.ZPGM_ZEIT_ORTSZEIT;
    public string ZeitNormalzeit { get; set; } = R.ZPGM_ZEIT_NORMALZEIT;
    public string Dateifilter { get; set; } = R.ZPGM_DATEIFILTER;
    public string KeineDatei { get; set; } = R.ZPGM_KEINE_DATEI;
    public string PruefungLaeuft { get; set; } = R.ZPGM_PRUEFUNG_LAEUFT;
    public string PruefungAbgebrochen { get; set; } = R.ZPGM_PRUEFUNG_ABGEBROCHEN;
    public string BerichtOffen { get; set; } = R.ZPGM_BERICHT_OFFEN;
    /// <summary>
    /// Abbruch and the two questions below are the three patterns named in the remarks. A
    /// replacement text should keep their {0} slot, because these are the only texts the class
    /// marks as taking an insertion.
    /// </summary>
    public string Abbruch { get; set; } = R.ZPGM_ABBRUCH;
    public string FrageErsetzen { get; set; } = R.ZPGM_FRAGE_ERSETZEN;
    public string FrageLoeschen { get; set; } = R.ZPGM_FRAGE_LOESCHEN;
}
