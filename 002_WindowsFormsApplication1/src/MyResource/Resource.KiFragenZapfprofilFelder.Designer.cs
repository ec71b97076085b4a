namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string KI_DLG_ZPG_REALISIERUNGEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_REALISIERUNGEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_RECHENWEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_RECHENWEG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_SEED_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_SEED_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_SPEICHERTEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_SPEICHERTEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_SPEICHERVERLUST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_SPEICHERVERLUST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_STUFE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_STUFE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_TAGESBEDARF_MANUELL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_TAGESBEDARF_MANUELL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_TAGESGANGSATZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_TAGESGANGSATZ_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_TOPOLOGIE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_TOPOLOGIE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_TYPTAGART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_TYPTAGART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_TYPTAGEWEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_TYPTAGEWEG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_TYPTAGZONE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_TYPTAGZONE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_WOCHENGANG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_WOCHENGANG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_WOHNFLAECHE_JE_WE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_WOHNFLAECHE_JE_WE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_WOHNUNG_ANZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_WOHNUNG_ANZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_WOHNUNG_AUSSTATTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_WOHNUNG_AUSSTATTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_WOHNUNG_PERSONEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_WOHNUNG_PERSONEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_WOHNUNG_RAUMZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_WOHNUNG_RAUMZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZAPFTEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZAPFTEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZEILE_FEHLT {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZEILE_FEHLT", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZEITSTRUKTUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZEITSTRUKTUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRKULATION_VORHANDEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRKULATION_VORHANDEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRK_ANTEIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRK_ANTEIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRK_FLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRK_FLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRK_KENNWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRK_KENNWERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRK_LAENGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRK_LAENGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRK_LAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRK_LAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRK_LAUFZEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRK_LAUFZEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRK_MANUELL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRK_MANUELL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRK_METHODE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRK_METHODE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZIRK_VERLUST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZIRK_VERLUST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZONENNAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZONENNAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ZONE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ZONE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DUBL_LAEUFT {
            get {
                return ResourceManager.GetString("KI_DUBL_LAEUFT", resourceCulture);
            }
        }
        
        public static string KI_EINST_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("KI_EINST_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KI_EINST_BTN_MODELL {
            get {
                return ResourceManager.GetString("KI_EINST_BTN_MODELL", resourceCulture);
            }
        }
        
        public static string KI_EINST_BTN_OK {
            get {
                return ResourceManager.GetString("KI_EINST_BTN_OK", resourceCulture);
            }
        }
        
        public static string KI_EINST_HINWEIS_DATEN {
            get {
                return ResourceManager.GetString("KI_EINST_HINWEIS_DATEN", resourceCulture);
            }
        }
        
        public static string KI_EINST_HINWEIS_KONTINGENT {
            get {
                return ResourceManager.GetString("KI_EINST_HINWEIS_KONTINGENT", resourceCulture);
            }
        }
        
        public static string KI_EINST_HINWEIS_MODELL {
            get {
                return ResourceManager.GetString("KI_EINST_HINWEIS_MODELL", resourceCulture);
            }
        }
        
        public static string KI_EINST_HINWEIS_MODELL_NEU {
            get {
                return ResourceManager.GetString("KI_EINST_HINWEIS_MODELL_NEU", resourceCulture);
            }
        }
        
        public static string KI_EINST_LBL_SCHLUESSEL {
            get {
                return ResourceManager.GetString("KI_EINST_LBL_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string KI_EINST_LBL_TAGESLIMIT {
            get {
                return ResourceManager.GetString("KI_EINST_LBL_TAGESLIMIT", resourceCulture);
            }
        }
        
        public static string KI_EINST_LIMIT_FEST {
            get {
                return ResourceManager.GetString("KI_EINST_LIMIT_FEST", resourceCulture);
            }
        }
        
        public static string KI_EINST_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("KI_EINST_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KI_EINST_MSG_GESPEICHERT_OHNE_SCHLUESSEL {
            get {
                return ResourceManager.GetString("KI_EINST_MSG_GESPEICHERT_OHNE_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string KI_EINST_TIP_TAGESLIMIT {
            get {
                return ResourceManager.GetString("KI_EINST_TIP_TAGESLIMIT", resourceCulture);
            }
        }
        
        public static string KI_EINST_TITEL {
            get {
                return ResourceManager.GetString("KI_EINST_TITEL", resourceCulture);
            }
        }
        
        public static string KI_ERZ_KEINE_PROJEKTZEILE {
            get {
                return ResourceManager.GetString("KI_ERZ_KEINE_PROJEKTZEILE", resourceCulture);
            }
        }
        
        public static string KI_ERZ_SPERRFENSTER_UNLESBAR {
            get {
                return ResourceManager.GetString("KI_ERZ_SPERRFENSTER_UNLESBAR", resourceCulture);
            }
        }
        
        public static string KI_ERZ_TRAEGER_VON_HAND {
            get {
                return ResourceManager.GetString("KI_ERZ_TRAEGER_VON_HAND", resourceCulture);
            }
        }
        
        public static string KI_FCSV_NUR_EINE_SPALTE {
            get {
                return ResourceManager.GetString("KI_FCSV_NUR_EINE_SPALTE", resourceCulture);
            }
        }
        
        public static string KI_FCSV_NUR_GETRENNT {
            get {
                return ResourceManager.GetString("KI_FCSV_NUR_GETRENNT", resourceCulture);
            }
        }
        
        public static string KI_FCSV_NUR_PROGNOSEN {
            get {
                return ResourceManager.GetString("KI_FCSV_NUR_PROGNOSEN", resourceCulture);
            }
        }
        
        public static string KI_FELD_AUFGELOEST {
            get {
                return ResourceManager.GetString("KI_FELD_AUFGELOEST", resourceCulture);
            }
        }
        
        public static string KI_FELD_BEREICH {
            get {
                return ResourceManager.GetString("KI_FELD_BEREICH", resourceCulture);
            }
        }
        
        public static string KI_FELD_BEREICH_AB {
            get {
                return ResourceManager.GetString("KI_FELD_BEREICH_AB", resourceCulture);
            }
        }
        
        public static string KI_FELD_BEREICH_BIS {
            get {
                return ResourceManager.GetString("KI_FELD_BEREICH_BIS", resourceCulture);
            }
        }
        
        public static string KI_FELD_BEREICH_VON_BIS {
            get {
                return ResourceManager.GetString("KI_FELD_BEREICH_VON_BIS", resourceCulture);
            }
        }
        
        public static string KI_FELD_DIALOGBEFUND {
            get {
                return ResourceManager.GetString("KI_FELD_DIALOGBEFUND", resourceCulture);
            }
        }
        
        public static string KI_FELD_GESPERRT {
            get {
                return ResourceManager.GetString("KI_FELD_GESPERRT", resourceCulture);
            }
        }
        
        public static string KI_FELD_IST_REIHE {
            get {
                return ResourceManager.GetString("KI_FELD_IST_REIHE", resourceCulture);
            }
        }
        
        public static string KI_FELD_KEINE_REIHE {
            get {
                return ResourceManager.GetString("KI_FELD_KEINE_REIHE", resourceCulture);
            }
        }
        
        public static string KI_FELD_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("KI_FELD_KEINE_ZAHL", resourceCulture);
            }
        }
        
        public static string KI_FELD_KEIN_SATZ {
            get {
                return ResourceManager.GetString("KI_FELD_KEIN_SATZ", resourceCulture);
            }
        }
        
        public static string KI_FELD_KEIN_WAHRHEITSWERT {
            get {
                return ResourceManager.GetString("KI_FELD_KEIN_WAHRHEITSWERT", resourceCulture);
            }
        }
        
        public static string KI_FELD_LEER_UNMOEGLICH {
            get {
                return ResourceManager.GetString("KI_FELD_LEER_UNMOEGLICH", resourceCulture);
            }
        }
        
        public static string KI_FELD_LEER_VERBOTEN {
            get {
                return ResourceManager.GetString("KI_FELD_LEER_VERBOTEN", resourceCulture);
            }
        }
        
        public static string KI_FELD_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("KI_FELD_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string KI_FELD_NICHT_SETZBAR {
            get {
                return ResourceManager.GetString("KI_FELD_NICHT_SETZBAR", resourceCulture);
            }
        }
        
        public static string KI_FELD_REIHE_LAENGE {
            get {
                return ResourceManager.GetString("KI_FELD_REIHE_LAENGE", resourceCulture);
            }
        }
        
        public static string KI_FELD_REIHE_UEBERLAUF {
            get {
                return ResourceManager.GetString("KI_FELD_REIHE_UEBERLAUF", resourceCulture);
            }
        }
        
        public static string KI_FELD_SATZ_GESCHUETZT {
            get {
                return ResourceManager.GetString("KI_FELD_SATZ_GESCHUETZT", resourceCulture);
            }
        }
        
        public static string KI_FELD_SATZ_GESCHUETZT_WEG {
            get {
                return ResourceManager.GetString("KI_FELD_SATZ_GESCHUETZT_WEG", resourceCulture);
            }
        }
        
        public static string KI_FELD_SETZEN_FEHLER {
            get {
                return ResourceManager.GetString("KI_FELD_SETZEN_FEHLER", resourceCulture);
            }
        }
        
        public static string KI_FELD_WAHL_EINTRAEGE {
            get {
                return ResourceManager.GetString("KI_FELD_WAHL_EINTRAEGE", resourceCulture);
            }
        }
        
        public static string KI_FELD_WAHL_LEER {
            get {
                return ResourceManager.GetString("KI_FELD_WAHL_LEER", resourceCulture);
            }
        }
        
        public static string KI_FELD_WAHL_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("KI_FELD_WAHL_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string KI_FELD_WAHL_SCHLUESSEL {
            get {
                return ResourceManager.GetString("KI_FELD_WAHL_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string KI_FELD_WAHL_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_FELD_WAHL_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_ALLGEMEIN {
            get {
                return ResourceManager.GetString("KI_FRAGE_ALLGEMEIN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_LAUF_KOMMENTARE {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_LAUF_KOMMENTARE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_LAUF_LEER {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_LAUF_LEER", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_LAUF_NACHGEHOLT {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_LAUF_NACHGEHOLT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_LAUF_RUECKFALL {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_LAUF_RUECKFALL", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_LAUF_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_LAUF_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_LAUF_VORLAGE {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_LAUF_VORLAGE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_LAUF_WARNUNGEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_LAUF_WARNUNGEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_START_OHNE_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_START_OHNE_WIRTSCHAFT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_START_SICHT {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_START_SICHT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_VORLAGEN_FEHLT {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_VORLAGEN_FEHLT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_VORLAGEN_IN_WORD {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_VORLAGEN_IN_WORD", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_VORLAGEN_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_VORLAGEN_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_FEHLER_LADEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_FEHLER_LADEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_LAUF_OHNE_PLATZHALTER {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_LAUF_OHNE_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_BLATTNAME {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_BLATTNAME", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_BLATT_BEZUG {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_BLATT_BEZUG", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_BLATT_DOPPELT {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_BLATT_DOPPELT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_BLATT_NICHT_LEER {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_BLATT_NICHT_LEER", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_BLATT_ORT {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_BLATT_ORT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_BLOCK {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_BLOCK", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_FORMELN {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_FORMELN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_GEBAEUDE {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_NAME_BEREICH {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_NAME_BEREICH", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_OHNE_ANHANG {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_OHNE_ANHANG", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_REIHE {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_REIHE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_RESERVIERT {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_RESERVIERT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_SPEICHERN {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_TABELLE {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_TABELLE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_TABELLE_STAND {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_TABELLE_STAND", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_BV_XL_PRUEF_VERLUST {
            get {
                return ResourceManager.GetString("KI_FRAGE_BV_XL_PRUEF_VERLUST", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_FLOTTE_ARBEITSLOS {
            get {
                return ResourceManager.GetString("KI_FRAGE_FLOTTE_ARBEITSLOS", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_FLOTTE_BETRIEBSKOSTEN_FEHLEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_FLOTTE_BETRIEBSKOSTEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_FLOTTE_BETRIEBSKOSTEN_SEHR_NIEDRIG {
            get {
                return ResourceManager.GetString("KI_FRAGE_FLOTTE_BETRIEBSKOSTEN_SEHR_NIEDRIG", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_FLOTTE_PEAKZIEL_UEBER_REFERENZSPITZE {
            get {
                return ResourceManager.GetString("KI_FRAGE_FLOTTE_PEAKZIEL_UEBER_REFERENZSPITZE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_FLOTTE_PEAKZIEL_UNTER_TAGESMINIMUM {
            get {
                return ResourceManager.GetString("KI_FRAGE_FLOTTE_PEAKZIEL_UNTER_TAGESMINIMUM", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_FLOTTE_PROGNOSE_FEHLT {
            get {
                return ResourceManager.GetString("KI_FRAGE_FLOTTE_PROGNOSE_FEHLT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_FLOTTE_RAINFLOW_UNGUELTIG {
            get {
                return ResourceManager.GetString("KI_FRAGE_FLOTTE_RAINFLOW_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_FLOTTE_START_SOC_AUF_MINIMUM {
            get {
                return ResourceManager.GetString("KI_FRAGE_FLOTTE_START_SOC_AUF_MINIMUM", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_KLIMA_PVGIS_AUSSERHALB {
            get {
                return ResourceManager.GetString("KI_FRAGE_KLIMA_PVGIS_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_KLIMA_PVGIS_HOHE_BREITE {
            get {
                return ResourceManager.GetString("KI_FRAGE_KLIMA_PVGIS_HOHE_BREITE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_KLIMA_PVGIS_UEBER_MEER {
            get {
                return ResourceManager.GetString("KI_FRAGE_KLIMA_PVGIS_UEBER_MEER", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_KLIMA_TRY_AUSSERHALB {
            get {
                return ResourceManager.GetString("KI_FRAGE_KLIMA_TRY_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_KLIMA_TRY_FORMATFEHLER {
            get {
                return ResourceManager.GetString("KI_FRAGE_KLIMA_TRY_FORMATFEHLER", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_KLIMA_TRY_KEIN_BEREICH {
            get {
                return ResourceManager.GetString("KI_FRAGE_KLIMA_TRY_KEIN_BEREICH", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_KLIMA_TRY_STANDORT_UNLESBAR {
            get {
                return ResourceManager.GetString("KI_FRAGE_KLIMA_TRY_STANDORT_UNLESBAR", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_LAUF_W_ERZEUGER_OHNE_KASKADENPLATZ {
            get {
                return ResourceManager.GetString("KI_FRAGE_LAUF_W_ERZEUGER_OHNE_KASKADENPLATZ", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_LAUF_W_ERZEUGER_OHNE_STROMPLATZ {
            get {
                return ResourceManager.GetString("KI_FRAGE_LAUF_W_ERZEUGER_OHNE_STROMPLATZ", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_PV_STRANG_P1 {
            get {
                return ResourceManager.GetString("KI_FRAGE_PV_STRANG_P1", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_PV_STRANG_P2 {
            get {
                return ResourceManager.GetString("KI_FRAGE_PV_STRANG_P2", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_PV_STRANG_P3 {
            get {
                return ResourceManager.GetString("KI_FRAGE_PV_STRANG_P3", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_PV_STRANG_P4 {
            get {
                return ResourceManager.GetString("KI_FRAGE_PV_STRANG_P4", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_PV_STRANG_P5 {
            get {
                return ResourceManager.GetString("KI_FRAGE_PV_STRANG_P5", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_PV_STRANG_P6 {
            get {
                return ResourceManager.GetString("KI_FRAGE_PV_STRANG_P6", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_PV_STRANG_P7 {
            get {
                return ResourceManager.GetString("KI_FRAGE_PV_STRANG_P7", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_PV_STRANG_P8 {
            get {
                return ResourceManager.GetString("KI_FRAGE_PV_STRANG_P8", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_SIMULATION_ERGEBNIS {
            get {
                return ResourceManager.GetString("KI_FRAGE_SIMULATION_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_SIMULATION_KONFIG {
            get {
                return ResourceManager.GetString("KI_FRAGE_SIMULATION_KONFIG", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_AENDERUNGEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_AENDERUNGEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_ANGABE_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_ANGABE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_ANGABE_UNPASSEND {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_ANGABE_UNPASSEND", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_ANHANG_E_STELLE {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_ANHANG_E_STELLE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_BILDRAHMEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_BILDRAHMEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_BLOCK_ALLEIN {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_BLOCK_ALLEIN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_BLOCK_BEREICH {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_BLOCK_BEREICH", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_BLOCK_ENDE {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_BLOCK_ENDE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_BLOCK_NICHT_UNTERSTUETZT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_BLOCK_NICHT_UNTERSTUETZT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_BLOCK_OFFEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_BLOCK_OFFEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_BLOCK_TABELLE {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_BLOCK_TABELLE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_BLOCK_TIEFE {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_BLOCK_TIEFE", resourceCulture);
            }
        }
    }
}
