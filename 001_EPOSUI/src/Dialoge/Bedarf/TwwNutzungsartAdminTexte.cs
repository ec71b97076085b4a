/*
 * Every text is a settable string whose initializer reads R once per construction, so an instance
 * keeps the texts R yielded at that moment. Overwriting one property affects only that instance
 * and neither R nor other instances. The properties are ordered alphabetically by name, not by
 * where they appear on screen. Most keys belong to the ZPGK_ group.
 */
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte der Nutzungsarten-Verwaltung des Trinkwarmwassers (Liste, Editor, Import); jeder Text
/// wird beim Anlegen aus den Ressourcen gelesen und kann danach überschrieben werden.
/// </summary>
public sealed class TwwNutzungsartAdminTexte
{
    /// <summary>
    /// BildJahresgang and BildTagesgang read ZPG_ keys, unlike the ZPGK_ editor texts that follow.
    /// The same holds for GruppeHerkunft, KnopfKategorien, KnopfTagesgang and KnopfTyptage. A
    /// change to those ZPG_ resources therefore changes these six texts as well.
    /// </summary>
    public string BildJahresgang { get; set; } = R.ZPG_BILD_JAHRESGANG;
    public string BildTagesgang { get; set; } = R.ZPG_BILD_TAGESGANG;
    public string EditorFehleingabe { get; set; } = R.ZPGK_EDITOR_FEHLEINGABE;
    public string EditorGruppeBedarf { get; set; } = R.ZPGK_EDITOR_GRUPPE_BEDARF;
    public string EditorGruppeKennung { get; set; } = R.ZPGK_EDITOR_GRUPPE_KENNUNG;
    public string EditorGruppeZeit { get; set; } = R.ZPGK_EDITOR_GRUPPE_ZEIT;
    public string EditorKeineWahl { get; set; } = R.ZPGK_EDITOR_KEINE_WAHL;
    public string EditorMonateEins { get; set; } = R.ZPGK_EDITOR_MONATE_EINS;
    public string EditorMonateMittel { get; set; } = R.ZPGK_EDITOR_MONATE_MITTEL;
    public string EditorPflicht { get; set; } = R.ZPGK_EDITOR_PFLICHT;
    /// <summary>
    /// The three editor titles, for changing, for a new entry and for saving under another name,
    /// each come from their own key. Rewording one mode leaves the other two as they are.
    /// </summary>
    public string EditorTitelAendern { get; set; } = R.ZPGK_EDITOR_TITEL_AENDERN;
    public string EditorTitelNeu { get; set; } = R.ZPGK_EDITOR_TITEL_NEU;
    public string EditorTitelSpeichernUnter { get; set; } = R.ZPGK_EDITOR_TITEL_SPEICHERN_UNTER;
    public string EditorWoche { get; set; } = R.ZPGK_EDITOR_WOCHE;
    public string EinheitBedarf { get; set; } = R.ZPGK_EINHEIT_BEDARF;
    public string EinheitGrad { get; set; } = R.ZPGK_EINHEIT_GRAD;
    public string FrageLoeschen { get; set; } = R.ZPGK_FRAGE_LOESCHEN;
    public string GrafikHinweis { get; set; } = R.ZPGK_GRAFIK_HINWEIS;
    public string GrafikTitel { get; set; } = R.ZPGK_GRAFIK_TITEL;
    public string GrundAuslieferung { get; set; } = R.ZPGK_GRUND_AUSLIEFERUNG;
    public string GrundKeineWahl { get; set; } = R.ZPGK_GRUND_KEINE_WAHL;
    public string GrundOhneWeg { get; set; } = R.ZPGK_GRUND_OHNE_WEG;
    public string GruppeGaenge { get; set; } = R.ZPGK_GRP_GAENGE;
    public string GruppeHerkunft { get; set; } = R.ZPG_GRP_HERKUNFT;
    public string GruppeKategorien { get; set; } = R.ZPGK_GRP_KATEGORIEN;
    public string GruppeKennwerte { get; set; } = R.ZPGK_GRP_KENNWERTE;
    public string GruppeTagesgang { get; set; } = R.ZPGK_GRP_TAGESGANG;
    /// <summary>
    /// The import file and file-filter texts come in plain and Zip pairs, and each member of a pair
    /// is read from its own key. Changing the filter text for one variant does not change the
    /// other.
    /// </summary>
    public string ImportDatei { get; set; } = R.ZPGK_IMPORT_DATEI;
    public string ImportDateiZip { get; set; } = R.ZPGK_IMPORT_DATEI_ZIP;
    public string ImportDateifilter { get; set; } = R.ZPGK_IMPORT_DATEIFILTER;
    public string ImportDateifilterZip { get; set; } = R.ZPGK_IMPORT_DATEIFILTER_ZIP;
    /// <summary>
    /// There is one ImportGruppe text for each of the four values of TwwImportbereichDaten:
    /// Bedarfstag, Din4708, Nutzungsart and Parameter. A matching ImportSpalte text exists for each
    /// of them further down.
    /// </summary>
    public string ImportGruppeBedarfstage { get; set; } = R.ZPGK_IMPORT_GRP_BEDARFSTAGE;
    public string ImportGruppeDin4708 { get; set; } = R.ZPGK_IMPORT_GRP_DIN4708;
    public string ImportGruppeNutzungsarten { get; set; } = R.ZPGK_IMPORT_GRP_NUTZUNGSARTEN;
    public string ImportGruppeParameter { get; set; } = R.ZPGK_IMPORT_GRP_PARAMETER;
    public string ImportHerkunft { get; set; } = R.ZPGK_IMPORT_HERKUNFT;
    public string ImportHinweis { get; set; } = R.ZPGK_IMPORT_HINWEIS;
    public string ImportHinweise { get; set; } = R.ZPGK_IMPORT_HINWEISE;
    public string ImportKeinPaket { get; set; } = R.ZPGK_IMPORT_KEIN_PAKET;
    public string ImportNurZip { get; set; } = R.ZPGK_IMPORT_NUR_ZIP;
    public string ImportPruefen { get; set; } = R.ZPGK_IMPORT_PRUEFEN;
    public string ImportPruefhinweis { get; set; } = R.ZPGK_IMPORT_PRUEFHINWEIS;
    public string ImportSpalteBedarfstag { get; set; } = R.ZPGK_IMPORT_SP_BEDARFSTAG;
    public string ImportSpalteDin4708 { get; set; } = R.ZPGK_IMPORT_SP_DIN4708;
    public string ImportSpalteErgebnis { get; set; } = R.ZPGK_IMPORT_SP_ERGEBNIS;
    /// <summary>
    /// Besides the four part columns, ImportSpalteErgebnis and ImportSpalteGrund are the only
    /// further import column texts. By name they correspond to the Ausgangstext and Grund of a
    /// TwwImportzeileDaten row.
    /// </summary>
    public string ImportSpalteGrund { get; set; } = R.ZPGK_IMPORT_SP_GRUND;
    public string ImportSpalteNutzungsart { get; set; } = R.ZPGK_IMPORT_SP_NUTZUNGSART;
    public string ImportSpalteParameter { get; set; } = R.ZPGK_IMPORT_SP_PARAMETER;
    public string ImportStarten { get; set; } = R.ZPGK_IMPORT_STARTEN;
    public string ImportTitel { get; set; } = R.ZPGK_IMPORT_TITEL;
    public string KeinBild { get; set; } = R.ZPGK_KEIN_BILD;
    public string KnopfAendern { get; set; } = R.ZPGK_BTN_AENDERN;
    public string KnopfBeenden { get; set; } = R.ZPGK_BTN_BEENDEN;
    public string KnopfGrafik { get; set; } = R.ZPGK_BTN_GRAFIK;
    public string KnopfImport { get; set; } = R.ZPGK_BTN_IMPORT;
    public string KnopfKategorien { get; set; } = R.ZPG_BTN_KATEGORIEN;
    public string KnopfLoeschen { get; set; } = R.ZPGK_BTN_LOESCHEN;
    public string KnopfNeu { get; set; } = R.ZPGK_BTN_NEU;
    public string KnopfSpeichernUnter { get; set; } = R.ZPGK_BTN_SPEICHERN_UNTER;
    public string KnopfTagesgang { get; set; } = R.ZPG_BTN_TAGESGANG;
    public string KnopfTyptage { get; set; } = R.ZPG_BTN_TYPTAGE;
    public string LabelBedarfHoch { get; set; } = R.ZPGK_LBL_BEDARF_HOCH;
    public string LabelBedarfMittel { get; set; } = R.ZPGK_LBL_BEDARF_MITTEL;
    public string LabelBedarfNiedrig { get; set; } = R.ZPGK_LBL_BEDARF_NIEDRIG;
    public string LabelBezeichner { get; set; } = R.ZPGK_LBL_BEZEICHNER;
    public string LabelBezugsart { get; set; } = R.ZPGK_LBL_BEZUGSART;
    public string LabelBilanzgrenze { get; set; } = R.ZPGK_LBL_BILANZGRENZE;
    public string LabelFerienfaktor { get; set; } = R.ZPGK_LBL_FERIENFAKTOR;
    public string LabelKalender { get; set; } = R.ZPGK_LBL_KALENDER;
    public string LabelKaltwasser { get; set; } = R.ZPGK_LBL_KALTWASSER;
    public string LabelKatalogversion { get; set; } = R.ZPGK_LBL_KATALOGVERSION;
    public string LabelMonatsfaktoren { get; set; } = R.ZPGK_LBL_MONATSFAKTOREN;
    public string LabelObereGrenze { get; set; } = R.ZPGK_LBL_OBERE_GRENZE;
    public string LabelTagesgangsatz { get; set; } = R.ZPGK_LBL_TAGESGANGSATZ;
    public string LabelUntereGrenze { get; set; } = R.ZPGK_LBL_UNTERE_GRENZE;
    public string LabelZapftemperatur { get; set; } = R.ZPGK_LBL_ZAPFTEMPERATUR;
    public string LeerKatalog { get; set; } = R.ZPGK_LEER_KATALOG;
    public string MeldungImportiert { get; set; } = R.ZPGK_MSG_IMPORTIERT;
    public string MeldungKategorien { get; set; } = R.ZPGK_MSG_KATEGORIEN;
    public string MeldungTagesgang { get; set; } = R.ZPGK_MSG_TAGESGANG;
    /// <summary>
    /// Titel stands apart from ImportTitel, GrafikTitel and the three editor titles, each read from
    /// its own key. Renaming one heading therefore leaves all the others unchanged.
    /// </summary>
    public string Titel { get; set; } = R.ZPGK_TITEL;
}
