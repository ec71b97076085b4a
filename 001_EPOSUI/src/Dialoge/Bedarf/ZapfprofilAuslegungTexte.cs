using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Texte der Zapfprofil-Auslegung; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann danach überschrieben werden.</summary>
public sealed class ZapfprofilAuslegungTexte
{
    public string Titel { get; set; } = R.ZPG_AUS_TITEL;

    // Bedarfstagkonstruktor; Muster mit Zugaben ({0} …) werden mit string.Format gefüllt.
    public string InfoRechenweg { get; set; } = R.ZPG_AUS_INFO_RECHENWEG;
    public string KonstruktorTitel { get; set; } = R.ZPG_AUS_KON_TITEL;
    public string KonstruktorHinweis { get; set; } = R.ZPG_AUS_KON_HINWEIS;
    public string KonstruktorRegelnOhne { get; set; } = R.ZPG_AUS_KON_REGELN_OHNE;
    public string KonstruktorName { get; set; } = R.ZPG_AUS_KON_LBL_NAME;
    public string KonstruktorLabelBezugsart { get; set; } = R.ZPG_AUS_KON_LBL_BEZUGSART;
    public string KonstruktorLabelBezugsmenge { get; set; } = R.ZPG_AUS_KON_LBL_BEZUGSMENGE;
    public string KonstruktorOhneBezug { get; set; } = R.ZPG_AUS_KON_OHNE_BEZUG;
    public string KonstruktorOhneBezugErklaerung { get; set; } = R.ZPG_AUS_KON_OHNE_BEZUG_ERKL;
    public string KonstruktorHinweisBezug { get; set; } = R.ZPG_AUS_KON_HINW_BEZUG;
    public string KonstruktorVorlagenTitel { get; set; } = R.ZPG_AUS_KON_VORLAGEN_TITEL;
    public string KonstruktorVorlagenHinweis { get; set; } = R.ZPG_AUS_KON_VORLAGEN_HINWEIS;
    public string KonstruktorVorlagenKategorien { get; set; } = R.ZPG_AUS_KON_VORLAGEN_KATEGORIEN;
    public string KonstruktorVorlageAndere { get; set; } = R.ZPG_AUS_KON_VORLAGE_ANDERE;
    public string KonstruktorVorlageAnhaengen { get; set; } = R.ZPG_AUS_KON_VORLAGE_ANHAENGEN;
    public string KonstruktorVorlageAnzahl { get; set; } = R.ZPG_AUS_KON_VORLAGE_ANZAHL;
    public string KonstruktorVorlageAnzahlEins { get; set; } = R.ZPG_AUS_KON_VORLAGE_ANZAHL_EINS;
    public string KonstruktorVorlageBezugAnders { get; set; } = R.ZPG_AUS_KON_VORLAGE_BEZUG_ANDERS;
    public string KonstruktorVorlageErsetzen { get; set; } = R.ZPG_AUS_KON_VORLAGE_ERSETZEN;
    public string KonstruktorVorlageFrage { get; set; } = R.ZPG_AUS_KON_VORLAGE_FRAGE;
    public string KonstruktorVorlageFrageTitel { get; set; } = R.ZPG_AUS_KON_VORLAGE_FRAGE_TITEL;
    public string KonstruktorVorlageKeine { get; set; } = R.ZPG_AUS_KON_VORLAGE_KEINE;
    public string KonstruktorVorlageLeer { get; set; } = R.ZPG_AUS_KON_VORLAGE_LEER;
    public string KonstruktorVorlageSkaliert { get; set; } = R.ZPG_AUS_KON_VORLAGE_SKALIERT;
    public string KonstruktorVorlageUebernehmen { get; set; } = R.ZPG_AUS_KON_VORLAGE_UEBERNEHMEN;
    public string KonstruktorVorlageUebernehmenName { get; set; } = R.ZPG_AUS_KON_VORLAGE_UEBERNEHMEN_NAME;
    public string KonstruktorVorlageUebernommen { get; set; } = R.ZPG_AUS_KON_VORLAGE_UEBERNOMMEN;
    public string KonstruktorVorlageZurueck { get; set; } = R.ZPG_AUS_KON_VORLAGE_ZURUECK;
    public string KonstruktorGruppe { get; set; } = R.ZPG_AUS_KON_GRUPPE;
    public string KonstruktorChips { get; set; } = R.ZPG_AUS_KON_CHIPS;
    public string KonstruktorChipAlle { get; set; } = R.ZPG_AUS_KON_CHIP_ALLE;
    public string KonstruktorChipHinweis { get; set; } = R.ZPG_AUS_KON_CHIP_HINWEIS;
    public string KonstruktorSpalteZeile { get; set; } = R.ZPG_AUS_KON_SP_ZEILE;
    public string KonstruktorZeitfenster { get; set; } = R.ZPG_AUS_KON_SP_ZEITFENSTER;
    public string KonstruktorBeginn { get; set; } = R.ZPG_AUS_KON_SP_BEGINN;
    public string KonstruktorEnde { get; set; } = R.ZPG_AUS_KON_SP_ENDE;
    public string KonstruktorRegel { get; set; } = R.ZPG_AUS_KON_SP_REGEL;
    public string KonstruktorAnzahl { get; set; } = R.ZPG_AUS_KON_SP_ANZAHL;
    public string KonstruktorVolumen { get; set; } = R.ZPG_AUS_KON_SP_VOLUMEN;
    public string KonstruktorTemperatur { get; set; } = R.ZPG_AUS_KON_SP_TEMPERATUR;
    public string KonstruktorTemperaturKurz { get; set; } = R.ZPG_AUS_KON_SP_TEMPERATUR_KURZ;
    public string KonstruktorVerbraucher { get; set; } = R.ZPG_AUS_KON_SP_VERBRAUCHER;
    public string KonstruktorRegelFrei { get; set; } = R.ZPG_AUS_KON_REGEL_FREI;
    public string KonstruktorRegelText { get; set; } = R.ZPG_AUS_KON_REGEL;
    public string KonstruktorRegelwahl { get; set; } = R.ZPG_AUS_KON_REGELWAHL;
    public string KonstruktorKarte { get; set; } = R.ZPG_AUS_KON_KARTE;
    public string KonstruktorHinweisZeile { get; set; } = R.ZPG_AUS_KON_ZEILE;
    public string KonstruktorFeld { get; set; } = R.ZPG_AUS_KON_FELD;
    public string KonstruktorFehleingabe { get; set; } = R.ZPG_AUS_KON_FEHLEINGABE;
    public string KonstruktorHinweisMitternacht { get; set; } = R.ZPG_AUS_KON_HINW_MITTERNACHT;
    public string KonstruktorHinweisAnzahlNull { get; set; } = R.ZPG_AUS_KON_HINW_ANZAHL_NULL;
    public string KonstruktorHinweisUeberSpeicher { get; set; } = R.ZPG_AUS_KON_HINW_UEBER_SPEICHER;
    public string KonstruktorGrundLetzteZeile { get; set; } = R.ZPG_AUS_KON_GRUND_LETZTE_ZEILE;
    public string KonstruktorGrundOhneZeile { get; set; } = R.ZPG_AUS_KON_GRUND_OHNE_ZEILE;
    public string KonstruktorZeileNeu { get; set; } = R.ZPG_AUS_KON_BTN_ZEILE_NEU;
    public string KonstruktorZeileNeuHinweis { get; set; } = R.ZPG_AUS_KON_ZEILE_NEU_HINWEIS;
    public string KonstruktorZeileEntfernen { get; set; } = R.ZPG_AUS_KON_BTN_ZEILE_ENTFERNEN;
    public string KonstruktorStatusLeer { get; set; } = R.ZPG_AUS_KON_STATUS_LEER;
    public string KonstruktorStatusFehler { get; set; } = R.ZPG_AUS_KON_STATUS_FEHLER;
    public string KonstruktorStatusFenster { get; set; } = R.ZPG_AUS_KON_STATUS_FENSTER;
    public string KonstruktorStatusBereit { get; set; } = R.ZPG_AUS_KON_STATUS_BEREIT;
    public string KonstruktorSumme { get; set; } = R.ZPG_AUS_KON_SUMME;
    public string KonstruktorSummeEins { get; set; } = R.ZPG_AUS_KON_SUMME_EINS;
    public string KonstruktorSummeVolumen { get; set; } = R.ZPG_AUS_KON_SUMME_VOLUMEN;
    public string KonstruktorSummeMenge { get; set; } = R.ZPG_AUS_KON_SUMME_MENGE;
}
