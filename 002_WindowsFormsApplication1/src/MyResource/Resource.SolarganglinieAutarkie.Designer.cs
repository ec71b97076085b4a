namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string SEA_SP_AZIMUT_BIS {
            get {
                return ResourceManager.GetString("SEA_SP_AZIMUT_BIS", resourceCulture);
            }
        }
        
        public static string SEA_SP_AZIMUT_VON {
            get {
                return ResourceManager.GetString("SEA_SP_AZIMUT_VON", resourceCulture);
            }
        }
        
        public static string SEA_SP_BEZUG {
            get {
                return ResourceManager.GetString("SEA_SP_BEZUG", resourceCulture);
            }
        }
        
        public static string SEA_SP_FC_BIS {
            get {
                return ResourceManager.GetString("SEA_SP_FC_BIS", resourceCulture);
            }
        }
        
        public static string SEA_SP_FUNDSTELLE {
            get {
                return ResourceManager.GetString("SEA_SP_FUNDSTELLE", resourceCulture);
            }
        }
        
        public static string SEA_SP_G_BIS {
            get {
                return ResourceManager.GetString("SEA_SP_G_BIS", resourceCulture);
            }
        }
        
        public static string SEA_SP_NACHTLUEFTUNG_MINDESTENS {
            get {
                return ResourceManager.GetString("SEA_SP_NACHTLUEFTUNG_MINDESTENS", resourceCulture);
            }
        }
        
        public static string SEA_SP_NEIGUNG_BIS {
            get {
                return ResourceManager.GetString("SEA_SP_NEIGUNG_BIS", resourceCulture);
            }
        }
        
        public static string SEA_SP_NEIGUNG_VON {
            get {
                return ResourceManager.GetString("SEA_SP_NEIGUNG_VON", resourceCulture);
            }
        }
        
        public static string SEA_SP_QUELLE {
            get {
                return ResourceManager.GetString("SEA_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string SEA_SP_STEIGUNG {
            get {
                return ResourceManager.GetString("SEA_SP_STEIGUNG", resourceCulture);
            }
        }
        
        public static string SEA_SP_STRUKTUR {
            get {
                return ResourceManager.GetString("SEA_SP_STRUKTUR", resourceCulture);
            }
        }
        
        public static string SEA_SP_WERT {
            get {
                return ResourceManager.GetString("SEA_SP_WERT", resourceCulture);
            }
        }
        
        public static string SEA_TITEL {
            get {
                return ResourceManager.GetString("SEA_TITEL", resourceCulture);
            }
        }
        
        public static string SEA_VERGLASUNG_SONNENSCHUTZGLAS {
            get {
                return ResourceManager.GetString("SEA_VERGLASUNG_SONNENSCHUTZGLAS", resourceCulture);
            }
        }
        
        public static string SEA_VORLAGE_DATEINAME {
            get {
                return ResourceManager.GetString("SEA_VORLAGE_DATEINAME", resourceCulture);
            }
        }
        
        public static string SEA_ZAEHLUNG {
            get {
                return ResourceManager.GetString("SEA_ZAEHLUNG", resourceCulture);
            }
        }
        
        public static string SFSTUD_AUSLEGUNG_FEHLT {
            get {
                return ResourceManager.GetString("SFSTUD_AUSLEGUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string SFSTUD_HINWEIS_AUSGLEICH {
            get {
                return ResourceManager.GetString("SFSTUD_HINWEIS_AUSGLEICH", resourceCulture);
            }
        }
        
        public static string SFSTUD_HINWEIS_IDEALWISSEN {
            get {
                return ResourceManager.GetString("SFSTUD_HINWEIS_IDEALWISSEN", resourceCulture);
            }
        }
        
        public static string SFSTUD_HINWEIS_MODELLJAHR {
            get {
                return ResourceManager.GetString("SFSTUD_HINWEIS_MODELLJAHR", resourceCulture);
            }
        }
        
        public static string SFSTUD_JAHRESREIHE {
            get {
                return ResourceManager.GetString("SFSTUD_JAHRESREIHE", resourceCulture);
            }
        }
        
        public static string SFSTUD_JAHRESREIHE_LEER {
            get {
                return ResourceManager.GetString("SFSTUD_JAHRESREIHE_LEER", resourceCulture);
            }
        }
        
        public static string SFSTUD_JAHRESREIHE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("SFSTUD_JAHRESREIHE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string SFSTUD_JAHRE_ANZAHL {
            get {
                return ResourceManager.GetString("SFSTUD_JAHRE_ANZAHL", resourceCulture);
            }
        }
        
        public static string SFSTUD_JAHRE_LUECKE {
            get {
                return ResourceManager.GetString("SFSTUD_JAHRE_LUECKE", resourceCulture);
            }
        }
        
        public static string SFSTUD_KEIN_SPEICHER {
            get {
                return ResourceManager.GetString("SFSTUD_KEIN_SPEICHER", resourceCulture);
            }
        }
        
        public static string SFSTUD_LAENGEN {
            get {
                return ResourceManager.GetString("SFSTUD_LAENGEN", resourceCulture);
            }
        }
        
        public static string SFSTUD_LAUFZEIT_POSITIV {
            get {
                return ResourceManager.GetString("SFSTUD_LAUFZEIT_POSITIV", resourceCulture);
            }
        }
        
        public static string SFSTUD_MODELLJAHR_BEREICH {
            get {
                return ResourceManager.GetString("SFSTUD_MODELLJAHR_BEREICH", resourceCulture);
            }
        }
        
        public static string SFSTUD_MODELLJAHR_LAENGE {
            get {
                return ResourceManager.GetString("SFSTUD_MODELLJAHR_LAENGE", resourceCulture);
            }
        }
        
        public static string SFSTUD_MODELLREIHE {
            get {
                return ResourceManager.GetString("SFSTUD_MODELLREIHE", resourceCulture);
            }
        }
        
        public static string SFSTUD_NUR_REFERENZJAHR {
            get {
                return ResourceManager.GetString("SFSTUD_NUR_REFERENZJAHR", resourceCulture);
            }
        }
        
        public static string SFSTUD_QUELLEN_FEHLT {
            get {
                return ResourceManager.GetString("SFSTUD_QUELLEN_FEHLT", resourceCulture);
            }
        }
        
        public static string SFSTUD_STANDORT_FEHLT {
            get {
                return ResourceManager.GetString("SFSTUD_STANDORT_FEHLT", resourceCulture);
            }
        }
        
        public static string SFSTUD_VERKAUFSPREIS {
            get {
                return ResourceManager.GetString("SFSTUD_VERKAUFSPREIS", resourceCulture);
            }
        }
        
        public static string SGAD_BTN_ANZEIGEN {
            get {
                return ResourceManager.GetString("SGAD_BTN_ANZEIGEN", resourceCulture);
            }
        }
        
        public static string SGAD_BTN_DATEI {
            get {
                return ResourceManager.GetString("SGAD_BTN_DATEI", resourceCulture);
            }
        }
        
        public static string SGAD_BTN_EINLESEN {
            get {
                return ResourceManager.GetString("SGAD_BTN_EINLESEN", resourceCulture);
            }
        }
        
        public static string SGAD_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("SGAD_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string SGAD_GRP_EINLESEN {
            get {
                return ResourceManager.GetString("SGAD_GRP_EINLESEN", resourceCulture);
            }
        }
        
        public static string SGAD_LBL_DATEI {
            get {
                return ResourceManager.GetString("SGAD_LBL_DATEI", resourceCulture);
            }
        }
        
        public static string SGAD_LBL_KATALOG {
            get {
                return ResourceManager.GetString("SGAD_LBL_KATALOG", resourceCulture);
            }
        }
        
        public static string SGAD_LBL_ORDNER {
            get {
                return ResourceManager.GetString("SGAD_LBL_ORDNER", resourceCulture);
            }
        }
        
        public static string SGAD_LBL_STUNDENWERTE {
            get {
                return ResourceManager.GetString("SGAD_LBL_STUNDENWERTE", resourceCulture);
            }
        }
        
        public static string SGAD_MSG_SCHREIBFEHLER {
            get {
                return ResourceManager.GetString("SGAD_MSG_SCHREIBFEHLER", resourceCulture);
            }
        }
        
        public static string SGAD_MSG_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("SGAD_MSG_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string SGAD_MSG_VORHANDEN {
            get {
                return ResourceManager.GetString("SGAD_MSG_VORHANDEN", resourceCulture);
            }
        }
        
        public static string SGAD_TITEL {
            get {
                return ResourceManager.GetString("SGAD_TITEL", resourceCulture);
            }
        }
        
        public static string SGL_BILD_TITEL {
            get {
                return ResourceManager.GetString("SGL_BILD_TITEL", resourceCulture);
            }
        }
        
        public static string SGL_IMP_ANZAHL {
            get {
                return ResourceManager.GetString("SGL_IMP_ANZAHL", resourceCulture);
            }
        }
        
        public static string SGL_IMP_KEIN_TRENNZEICHEN {
            get {
                return ResourceManager.GetString("SGL_IMP_KEIN_TRENNZEICHEN", resourceCulture);
            }
        }
        
        public static string SGL_IMP_NICHT_VERFUEGBAR {
            get {
                return ResourceManager.GetString("SGL_IMP_NICHT_VERFUEGBAR", resourceCulture);
            }
        }
        
        public static string SGL_IMP_PROTOKOLL {
            get {
                return ResourceManager.GetString("SGL_IMP_PROTOKOLL", resourceCulture);
            }
        }
        
        public static string SGL_IMP_RASTER_STUNDE {
            get {
                return ResourceManager.GetString("SGL_IMP_RASTER_STUNDE", resourceCulture);
            }
        }
        
        public static string SGL_IMP_RASTER_VIERTEL {
            get {
                return ResourceManager.GetString("SGL_IMP_RASTER_VIERTEL", resourceCulture);
            }
        }
        
        public static string SGL_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("SGL_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string SGL_LBL_KATALOGLISTE {
            get {
                return ResourceManager.GetString("SGL_LBL_KATALOGLISTE", resourceCulture);
            }
        }
        
        public static string SGL_LBL_PROJEKTLISTE {
            get {
                return ResourceManager.GetString("SGL_LBL_PROJEKTLISTE", resourceCulture);
            }
        }
        
        public static string SGL_MSG_IM_PROJEKT {
            get {
                return ResourceManager.GetString("SGL_MSG_IM_PROJEKT", resourceCulture);
            }
        }
        
        public static string SGL_STAMM_KOPIEREN_FEHLER {
            get {
                return ResourceManager.GetString("SGL_STAMM_KOPIEREN_FEHLER", resourceCulture);
            }
        }
        
        public static string SGL_STAMM_READONLY_LOESCHEN {
            get {
                return ResourceManager.GetString("SGL_STAMM_READONLY_LOESCHEN", resourceCulture);
            }
        }
        
        public static string SGL_STAMM_SPEICHERN_FEHLER {
            get {
                return ResourceManager.GetString("SGL_STAMM_SPEICHERN_FEHLER", resourceCulture);
            }
        }
        
        public static string SGL_STAMM_TITEL_HINWEIS {
            get {
                return ResourceManager.GetString("SGL_STAMM_TITEL_HINWEIS", resourceCulture);
            }
        }
        
        public static string SGL_TITEL {
            get {
                return ResourceManager.GetString("SGL_TITEL", resourceCulture);
            }
        }
        
        public static string SGST_FEHLER_ERSETZEN {
            get {
                return ResourceManager.GetString("SGST_FEHLER_ERSETZEN", resourceCulture);
            }
        }
        
        public static string SGST_FEHLER_KOPIEREN {
            get {
                return ResourceManager.GetString("SGST_FEHLER_KOPIEREN", resourceCulture);
            }
        }
        
        public static string SGST_FEHLER_KOPIEREN_PROJEKT {
            get {
                return ResourceManager.GetString("SGST_FEHLER_KOPIEREN_PROJEKT", resourceCulture);
            }
        }
        
        public static string SGST_FEHLER_SPEICHERN {
            get {
                return ResourceManager.GetString("SGST_FEHLER_SPEICHERN", resourceCulture);
            }
        }
        
        public static string SGST_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("SGST_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string SGST_TITEL_HINWEIS {
            get {
                return ResourceManager.GetString("SGST_TITEL_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMAUT_BLOCK_BEDARF_ERZEUGUNG {
            get {
                return ResourceManager.GetString("SIMAUT_BLOCK_BEDARF_ERZEUGUNG", resourceCulture);
            }
        }
        
        public static string SIMAUT_BLOCK_DECKUNG {
            get {
                return ResourceManager.GetString("SIMAUT_BLOCK_DECKUNG", resourceCulture);
            }
        }
        
        public static string SIMAUT_BLOCK_EIGENVERBRAUCH {
            get {
                return ResourceManager.GetString("SIMAUT_BLOCK_EIGENVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SIMAUT_BLOCK_NETZ {
            get {
                return ResourceManager.GetString("SIMAUT_BLOCK_NETZ", resourceCulture);
            }
        }
        
        public static string SIMAUT_BLOCK_QUOTEN {
            get {
                return ResourceManager.GetString("SIMAUT_BLOCK_QUOTEN", resourceCulture);
            }
        }
        
        public static string SIMAUT_CHART_STROM {
            get {
                return ResourceManager.GetString("SIMAUT_CHART_STROM", resourceCulture);
            }
        }
        
        public static string SIMAUT_CHART_WAERME {
            get {
                return ResourceManager.GetString("SIMAUT_CHART_WAERME", resourceCulture);
            }
        }
        
        public static string SIMAUT_CO2_RUECKFALL {
            get {
                return ResourceManager.GetString("SIMAUT_CO2_RUECKFALL", resourceCulture);
            }
        }
        
        public static string SIMAUT_CO2_SP_BEITRAG {
            get {
                return ResourceManager.GetString("SIMAUT_CO2_SP_BEITRAG", resourceCulture);
            }
        }
        
        public static string SIMAUT_CO2_SP_FAKTOR {
            get {
                return ResourceManager.GetString("SIMAUT_CO2_SP_FAKTOR", resourceCulture);
            }
        }
        
        public static string SIMAUT_CO2_SP_MENGE {
            get {
                return ResourceManager.GetString("SIMAUT_CO2_SP_MENGE", resourceCulture);
            }
        }
        
        public static string SIMAUT_CO2_SP_POSTEN {
            get {
                return ResourceManager.GetString("SIMAUT_CO2_SP_POSTEN", resourceCulture);
            }
        }
        
        public static string SIMAUT_CO2_STROM {
            get {
                return ResourceManager.GetString("SIMAUT_CO2_STROM", resourceCulture);
            }
        }
        
        public static string SIMAUT_CO2_SUMME {
            get {
                return ResourceManager.GetString("SIMAUT_CO2_SUMME", resourceCulture);
            }
        }
        
        public static string SIMAUT_CO2_TITEL {
            get {
                return ResourceManager.GetString("SIMAUT_CO2_TITEL", resourceCulture);
            }
        }
        
        public static string SIMAUT_CO2_WAERME {
            get {
                return ResourceManager.GetString("SIMAUT_CO2_WAERME", resourceCulture);
            }
        }
        
        public static string SIMAUT_GRP_LASTGANG {
            get {
                return ResourceManager.GetString("SIMAUT_GRP_LASTGANG", resourceCulture);
            }
        }
        
        public static string SIMAUT_GRP_PARAMETER {
            get {
                return ResourceManager.GetString("SIMAUT_GRP_PARAMETER", resourceCulture);
            }
        }
        
        public static string SIMAUT_GRP_STROM {
            get {
                return ResourceManager.GetString("SIMAUT_GRP_STROM", resourceCulture);
            }
        }
        
        public static string SIMAUT_GRP_WAERME {
            get {
                return ResourceManager.GetString("SIMAUT_GRP_WAERME", resourceCulture);
            }
        }
        
        public static string SIMAUT_KACHEL_AUTARKIEGRAD {
            get {
                return ResourceManager.GetString("SIMAUT_KACHEL_AUTARKIEGRAD", resourceCulture);
            }
        }
        
        public static string SIMAUT_KACHEL_CO2 {
            get {
                return ResourceManager.GetString("SIMAUT_KACHEL_CO2", resourceCulture);
            }
        }
        
        public static string SIMAUT_KACHEL_EIGENVERBRAUCHSQUOTE {
            get {
                return ResourceManager.GetString("SIMAUT_KACHEL_EIGENVERBRAUCHSQUOTE", resourceCulture);
            }
        }
        
        public static string SIMAUT_KACHEL_NUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("SIMAUT_KACHEL_NUTZUNGSGRAD", resourceCulture);
            }
        }
        
        public static string SIMAUT_KACHEL_SOLARE_DECKUNG {
            get {
                return ResourceManager.GetString("SIMAUT_KACHEL_SOLARE_DECKUNG", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_EIGEN_DIREKT {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_EIGEN_DIREKT", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_EIGEN_GESAMT {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_EIGEN_GESAMT", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_EIGEN_SPEICHER {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_EIGEN_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_EINHEIT {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_EINHEIT", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_EINSPEISUNG {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_LUECKE {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_LUECKE", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_MONATSDECKUNG {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_MONATSDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_NETZBEZUG {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_NETZBEZUG", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_PV_ERZEUGUNG {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_PV_ERZEUGUNG", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_SOLAR_DIREKT {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_SOLAR_DIREKT", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_SOLAR_GESAMT {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_SOLAR_GESAMT", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_SOLAR_SPEICHER {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_SOLAR_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string SIMAUT_LBL_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("SIMAUT_LBL_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMAUT_REIHE_EIGENVERBRAUCH {
            get {
                return ResourceManager.GetString("SIMAUT_REIHE_EIGENVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SIMAUT_REIHE_ENTLADUNG {
            get {
                return ResourceManager.GetString("SIMAUT_REIHE_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string SIMAUT_REIHE_LADUNG {
            get {
                return ResourceManager.GetString("SIMAUT_REIHE_LADUNG", resourceCulture);
            }
        }
        
        public static string SIMAUT_RUBRIK_STROM {
            get {
                return ResourceManager.GetString("SIMAUT_RUBRIK_STROM", resourceCulture);
            }
        }
        
        public static string SIMAUT_RUBRIK_WAERME {
            get {
                return ResourceManager.GetString("SIMAUT_RUBRIK_WAERME", resourceCulture);
            }
        }
        
        public static string SIMAUT_SUMME_AUTARKIE {
            get {
                return ResourceManager.GetString("SIMAUT_SUMME_AUTARKIE", resourceCulture);
            }
        }
        
        public static string SIMAUT_SUMME_DECKUNG {
            get {
                return ResourceManager.GetString("SIMAUT_SUMME_DECKUNG", resourceCulture);
            }
        }
        
        public static string SIMAUT_TIP_AUTARKIEGRAD {
            get {
                return ResourceManager.GetString("SIMAUT_TIP_AUTARKIEGRAD", resourceCulture);
            }
        }
        
        public static string SIMAUT_TIP_EIGENVERBRAUCHSQUOTE {
            get {
                return ResourceManager.GetString("SIMAUT_TIP_EIGENVERBRAUCHSQUOTE", resourceCulture);
            }
        }
        
        public static string SIMAUT_TIP_NUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("SIMAUT_TIP_NUTZUNGSGRAD", resourceCulture);
            }
        }
        
        public static string SIMAUT_TIP_SOLARE_DECKUNG {
            get {
                return ResourceManager.GetString("SIMAUT_TIP_SOLARE_DECKUNG", resourceCulture);
            }
        }
        
        public static string SIMDET_BHKW_SERIE_EINSPEISUNG {
            get {
                return ResourceManager.GetString("SIMDET_BHKW_SERIE_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string SIMDET_BHKW_SERIE_RESTSTROM {
            get {
                return ResourceManager.GetString("SIMDET_BHKW_SERIE_RESTSTROM", resourceCulture);
            }
        }
        
        public static string SIMDET_BHKW_SERIE_SPEICHERLADUNG {
            get {
                return ResourceManager.GetString("SIMDET_BHKW_SERIE_SPEICHERLADUNG", resourceCulture);
            }
        }
        
        public static string SIMDET_BHKW_SERIE_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMDET_BHKW_SERIE_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string SIMDET_BHKW_SERIE_STROMPRODUKTION {
            get {
                return ResourceManager.GetString("SIMDET_BHKW_SERIE_STROMPRODUKTION", resourceCulture);
            }
        }
        
        public static string SIMDET_BHKW_SPEICHERDECKUNG {
            get {
                return ResourceManager.GetString("SIMDET_BHKW_SPEICHERDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMDET_BHKW_SPEICHERLADUNG {
            get {
                return ResourceManager.GetString("SIMDET_BHKW_SPEICHERLADUNG", resourceCulture);
            }
        }
        
        public static string SIMDET_BHKW_TITEL_STROMLAST {
            get {
                return ResourceManager.GetString("SIMDET_BHKW_TITEL_STROMLAST", resourceCulture);
            }
        }
        
        public static string SIMENG_AK2_FESTE_LAST {
            get {
                return ResourceManager.GetString("SIMENG_AK2_FESTE_LAST", resourceCulture);
            }
        }
        
        public static string SIMENG_AK2_PROFILWEG_NAEHERUNG {
            get {
                return ResourceManager.GetString("SIMENG_AK2_PROFILWEG_NAEHERUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_AK2_ZEITPROGRAMM_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("SIMENG_AK2_ZEITPROGRAMM_KEINE_ZAHL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK2_ZEITPROGRAMM_WERT {
            get {
                return ResourceManager.GetString("SIMENG_AK2_ZEITPROGRAMM_WERT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK2_ZEITPROGRAMM_WERTZAHL {
            get {
                return ResourceManager.GetString("SIMENG_AK2_ZEITPROGRAMM_WERTZAHL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK3K_KREISZAEHLER {
            get {
                return ResourceManager.GetString("SIMENG_AK3K_KREISZAEHLER", resourceCulture);
            }
        }
        
        public static string SIMENG_AK3K_KREIS_MIT_KAELTESEITE {
            get {
                return ResourceManager.GetString("SIMENG_AK3K_KREIS_MIT_KAELTESEITE", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_ALTWEG_OHNE_KOPPLUNG {
            get {
                return ResourceManager.GetString("SIMENG_AK_ALTWEG_OHNE_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_AUSLEGUNGSHEIZLAST_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("SIMENG_AK_AUSLEGUNGSHEIZLAST_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_AUSLEGUNGSKUEHLLAST_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("SIMENG_AK_AUSLEGUNGSKUEHLLAST_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_AUSSEN_NICHT_UNTER_RAUM {
            get {
                return ResourceManager.GetString("SIMENG_AK_AUSSEN_NICHT_UNTER_RAUM", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_FLAECHENKUEHLUNG_OHNE_ESTRICH {
            get {
                return ResourceManager.GetString("SIMENG_AK_FLAECHENKUEHLUNG_OHNE_ESTRICH", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_FLAECHE_OHNE_ESTRICH {
            get {
                return ResourceManager.GetString("SIMENG_AK_FLAECHE_OHNE_ESTRICH", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KAELTESEITE_IDEAL {
            get {
                return ResourceManager.GetString("SIMENG_AK_KAELTESEITE_IDEAL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHLKURVE_EINGABE_RUECKFALL {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHLKURVE_EINGABE_RUECKFALL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHLKURVE_FUSSPUNKT_GEKLEMMT {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHLKURVE_FUSSPUNKT_GEKLEMMT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHLKURVE_WEG_UNBEKANNT {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHLKURVE_WEG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHLUEBERGABEART_IDEAL {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHLUEBERGABEART_IDEAL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHLUEBERGABEART_UNBEKANNT {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHLUEBERGABEART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHLUEBERGABE_BEGRENZT {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHLUEBERGABE_BEGRENZT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHL_AUSLEGUNG_REIHENFOLGE {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHL_AUSLEGUNG_REIHENFOLGE", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHL_GRENZE_UEBER_AUSLEGUNG {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHL_GRENZE_UEBER_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHL_KUEHLUNG_UNWIRKSAM {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHL_KUEHLUNG_UNWIRKSAM", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHL_NENNLEISTUNG_AUSLEGUNGSTAG {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHL_NENNLEISTUNG_AUSLEGUNGSTAG", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHL_NENNLEISTUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHL_NENNLEISTUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHL_PROJEKTSTUFE_AUS {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHL_PROJEKTSTUFE_AUS", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHL_SENSIBEL {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHL_SENSIBEL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHL_VORLAUF_AUSLEGUNG {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHL_VORLAUF_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_KUEHL_VORLAUF_GEMISCHT {
            get {
                return ResourceManager.GetString("SIMENG_AK_KUEHL_VORLAUF_GEMISCHT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_NENNLEISTUNG_NICHT_PROPORTIONAL {
            get {
                return ResourceManager.GetString("SIMENG_AK_NENNLEISTUNG_NICHT_PROPORTIONAL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_NENNLEISTUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMENG_AK_NENNLEISTUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_PROJEKTSTUFE_AUS {
            get {
                return ResourceManager.GetString("SIMENG_AK_PROJEKTSTUFE_AUS", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_RUECKLAUF_AUSSERHALB {
            get {
                return ResourceManager.GetString("SIMENG_AK_RUECKLAUF_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_SKALIERUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMENG_AK_SKALIERUNG_UNGUELTIG", resourceCulture);
            }
        }
    }
}
