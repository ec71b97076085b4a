/*
 * Holds the display strings for the KalenderUebertragen surface, one settable string property per
 * text. Each property starts with the matching Resource member, read by its initializer when an
 * instance is constructed, so an instance keeps the texts it started with and a new instance reads
 * Resource again. Callers can replace any single text afterwards through its public setter.
 * Nothing in the class checks an assigned value, so a null or empty string is stored as given, and
 * changing one instance leaves every other instance untouched.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Sprachbausteine der Übertragungs-Oberfläche.
/// </summary>
public sealed class KalenderUebertragenTexte
{
    /// <summary>
    /// Each property name follows its resource key: the KUE_ prefix is dropped and the
    /// underscore-separated words are joined in camel case, for example KUE_BTN_OEFFNEN_HINWEIS
    /// gives BtnOeffnenHinweis. Keeping this pattern makes a text easy to find in the resources.
    /// </summary>
    public string Titel { get; set; } = Resource.KUE_TITEL;
    public string Untertitel { get; set; } = Resource.KUE_UNTERTITEL;
    public string BtnOeffnen { get; set; } = Resource.KUE_BTN_OEFFNEN;
    public string BtnOeffnenHinweis { get; set; } = Resource.KUE_BTN_OEFFNEN_HINWEIS;
    /// <summary>
    /// Every initializer refers to Resource directly, so a property added here with a Resource
    /// member that does not exist fails to compile instead of failing at run time.
    /// </summary>
    public string LblQuelleOrt { get; set; } = Resource.KUE_LBL_QUELLE_ORT;
    public string TxtQuelleWerte { get; set; } = Resource.KUE_TXT_QUELLE_WERTE;
    public string TxtWieSa { get; set; } = Resource.KUE_TXT_WIE_SA;
    public string LblQuelle { get; set; } = Resource.KUE_LBL_QUELLE;
    public string MkFerienGebaeude { get; set; } = Resource.KUE_MK_FERIEN_GEBAEUDE;
    public string TxtQuelleKurz { get; set; } = Resource.KUE_TXT_QUELLE_KURZ;
    public string TxtQuelleKurzProfil { get; set; } = Resource.KUE_TXT_QUELLE_KURZ_PROFIL;
    public string TxtKalenderAngelegt { get; set; } = Resource.KUE_TXT_KALENDER_ANGELEGT;
    public string TxtKalenderAbgeleitet { get; set; } = Resource.KUE_TXT_KALENDER_ABGELEITET;
    public string LblQuelleGroesse { get; set; } = Resource.KUE_LBL_QUELLE_GROESSE;
    public string LblGebaeude { get; set; } = Resource.KUE_LBL_GEBAEUDE;
    public string LblZieleGroessen { get; set; } = Resource.KUE_LBL_ZIELE_GROESSEN;
    public string LblZieleOrte { get; set; } = Resource.KUE_LBL_ZIELE_ORTE;
    public string LblZielgroesse { get; set; } = Resource.KUE_LBL_ZIELGROESSE;
    /// <summary>
    /// The name LblF1 stands as its key KUE_LBL_F1 gives it; the class attaches no further meaning
    /// to it.
    /// </summary>
    public string LblF1 { get; set; } = Resource.KUE_LBL_F1;
    public string LblKomfort { get; set; } = Resource.KUE_LBL_KOMFORT;
    public string LblAbsenkung { get; set; } = Resource.KUE_LBL_ABSENKUNG;
    public string LblProfil { get; set; } = Resource.KUE_LBL_PROFIL;
    public string LblProfilAn { get; set; } = Resource.KUE_LBL_PROFIL_AN;
    public string LblProfilWahl { get; set; } = Resource.KUE_LBL_PROFIL_WAHL;
    public string LblProfilNeu { get; set; } = Resource.KUE_LBL_PROFIL_NEU;
    public string LblProfilUeberschreiben { get; set; } = Resource.KUE_LBL_PROFIL_UEBERSCHREIBEN;
    public string LblProfilName { get; set; } = Resource.KUE_LBL_PROFIL_NAME;
    public string TxtAusgeliefert { get; set; } = Resource.KUE_TXT_AUSGELIEFERT;
    public string LblTeile { get; set; } = Resource.KUE_LBL_TEILE;
    public string LblStruktur { get; set; } = Resource.KUE_LBL_STRUKTUR;
    public string LblZeitfenster { get; set; } = Resource.KUE_LBL_ZEITFENSTER;
    public string LblWerte { get; set; } = Resource.KUE_LBL_WERTE;
    public string LblFerien { get; set; } = Resource.KUE_LBL_FERIEN;
    public string TxtFerienHinweis { get; set; } = Resource.KUE_TXT_FERIEN_HINWEIS;
    public string TxtNennwertSaison { get; set; } = Resource.KUE_TXT_NENNWERT_SAISON;
    public string LblVorschau { get; set; } = Resource.KUE_LBL_VORSCHAU;
    public string TxtNichtsGeschrieben { get; set; } = Resource.KUE_TXT_NICHTS_GESCHRIEBEN;
    /// <summary>
    /// The four Sp texts, Ziel, Wirkung, Aenderung and Bleibt, form one group and carry no Lbl or
    /// Txt prefix, unlike most entries above.
    /// </summary>
    public string SpZiel { get; set; } = Resource.KUE_SP_ZIEL;
    public string SpWirkung { get; set; } = Resource.KUE_SP_WIRKUNG;
    public string SpAenderung { get; set; } = Resource.KUE_SP_AENDERUNG;
    public string SpBleibt { get; set; } = Resource.KUE_SP_BLEIBT;
    /// <summary>
    /// The four Befund texts form a separate group: Ersetzt, Ergaenzt, Unveraendert and Gesperrt.
    /// </summary>
    public string BefundErsetzt { get; set; } = Resource.KUE_BEFUND_ERSETZT;
    public string BefundErgaenzt { get; set; } = Resource.KUE_BEFUND_ERGAENZT;
    public string BefundUnveraendert { get; set; } = Resource.KUE_BEFUND_UNVERAENDERT;
    public string BefundGesperrt { get; set; } = Resource.KUE_BEFUND_GESPERRT;
    public string TxtAenderung { get; set; } = Resource.KUE_TXT_AENDERUNG;
    public string TxtNachtzeileBleibt { get; set; } = Resource.KUE_TXT_NACHTZEILE_BLEIBT;
    public string TxtFerienBleiben { get; set; } = Resource.KUE_TXT_FERIEN_BLEIBEN;
    public string TxtNeuesProfil { get; set; } = Resource.KUE_TXT_NEUES_PROFIL;
    public string TxtProfil { get; set; } = Resource.KUE_TXT_PROFIL;
    public string TxtProfilSchreiben { get; set; } = Resource.KUE_TXT_PROFIL_SCHREIBEN;
    public string TxtBleibtAlles { get; set; } = Resource.KUE_TXT_BLEIBT_ALLES;
    public string TxtSumme { get; set; } = Resource.KUE_TXT_SUMME;
    public string TxtLeer { get; set; } = Resource.KUE_TXT_LEER;
    public string TxtFuss { get; set; } = Resource.KUE_TXT_FUSS;
    /// <summary>
    /// MsgNichts and MsgUebertragen are the only two texts with the Msg prefix.
    /// </summary>
    public string MsgNichts { get; set; } = Resource.KUE_MSG_NICHTS;
    public string MsgUebertragen { get; set; } = Resource.KUE_MSG_UEBERTRAGEN;
    /// <summary>
    /// Eight Sperre texts follow, one per name suffix from ZielIstQuelle to Abgelehnt; like all
    /// other entries, each can be overridden on its own without touching the rest.
    /// </summary>
    public string SperreZielIstQuelle { get; set; } = Resource.KUE_SPERRE_ZIEL_IST_QUELLE;
    public string SperreZoneFehlt { get; set; } = Resource.KUE_SPERRE_ZONE_FEHLT;
    public string SperreUnbeheizt { get; set; } = Resource.KUE_SPERRE_UNBEHEIZT;
    public string SperreOhneKuehlbetrieb { get; set; } = Resource.KUE_SPERRE_OHNE_KUEHLBETRIEB;
    public string SperreWerteFehlen { get; set; } = Resource.KUE_SPERRE_WERTE_FEHLEN;
    public string SperreAusgeliefert { get; set; } = Resource.KUE_SPERRE_AUSGELIEFERT;
    public string SperreRueckfrage { get; set; } = Resource.KUE_SPERRE_RUECKFRAGE;
    public string SperreAbgelehnt { get; set; } = Resource.KUE_SPERRE_ABGELEHNT;
    /// <summary>
    /// Six Weg texts follow, from WegGleich to WegNurStruktur.
    /// </summary>
    public string WegGleich { get; set; } = Resource.KUE_WEG_GLEICH;
    public string WegHeizenKuehlen { get; set; } = Resource.KUE_WEG_HEIZEN_KUEHLEN;
    public string WegKuehlenHeizen { get; set; } = Resource.KUE_WEG_KUEHLEN_HEIZEN;
    public string WegGeraetePersonen { get; set; } = Resource.KUE_WEG_GERAETE_PERSONEN;
    public string WegZeitstruktur { get; set; } = Resource.KUE_WEG_ZEITSTRUKTUR;
    public string WegNurStruktur { get; set; } = Resource.KUE_WEG_NUR_STRUKTUR;
    public string LblZonenkopie { get; set; } = Resource.KUE_LBL_ZONENKOPIE;
    /// <summary>
    /// The button texts BtnOk and BtnAbbrechen come after the grouped texts, apart from BtnOeffnen
    /// and BtnOeffnenHinweis near the top of the class.
    /// </summary>
    public string BtnOk { get; set; } = Resource.KUE_BTN_OK;
    public string BtnAbbrechen { get; set; } = Resource.KUE_BTN_ABBRECHEN;
    /// <summary>
    /// The entries from here to the end of the class are not sorted into the groups above; their
    /// prefixes still follow the same key pattern.
    /// </summary>
    public string LblZieleGroessenGebaeude { get; set; } = Resource.KUE_LBL_ZIELE_GROESSEN_GEBAEUDE;
    public string LblGebaeudeQuelle { get; set; } = Resource.KUE_LBL_GEBAEUDE_QUELLE;
    public string TxtZone { get; set; } = Resource.KUE_TXT_ZONE;
    public string TxtGesperrt { get; set; } = Resource.KUE_TXT_GESPERRT;
    public string TxtEigenesProfil { get; set; } = Resource.KUE_TXT_EIGENES_PROFIL;
    public string TxtProfilNeuHinweis { get; set; } = Resource.KUE_TXT_PROFIL_NEU_HINWEIS;
    public string TxtRuecknahme { get; set; } = Resource.KUE_TXT_RUECKNAHME;
    /// <summary>
    /// FrageProfile is the only entry with the Frage prefix and closes the class; like every other
    /// property it holds whatever Resource returned when the instance was created, unless a caller
    /// has set it since.
    /// </summary>
    public string FrageProfile { get; set; } = Resource.KUE_FRAGE_PROFILE;
}
