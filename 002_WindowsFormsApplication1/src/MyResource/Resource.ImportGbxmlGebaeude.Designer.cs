namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string IMP_GBXML_PROT_PLAN_PROFIL_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_PROFIL_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_RAUM_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_RAUM_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_REGEL_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_REGEL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_REST_AUSSERHALB {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_REST_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_REST_OHNE_VORSCHLAG {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_REST_OHNE_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_REST_PLATZIERT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_REST_PLATZIERT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_STUNDEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_STUNDEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_TAGTYP {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_TAGTYP", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_TEILWEISE {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_TEILWEISE", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_TYP {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_TYP", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_WOCHE_LUECKE {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_WOCHE_LUECKE", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_ZEITSCHRITT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_ZEITSCHRITT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_ZONE_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_ZONE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PLAN_ZU_VIELE_ZONEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_ZU_VIELE_ZONEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PROFILE_ZUGEORDNET {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PROFILE_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_PROFIL_ABWEICHUNG {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_PROFIL_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_RAEUME_NICHT_ZUGEORDNET {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_RAEUME_NICHT_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_RAUM_ABGETRENNT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_RAUM_ABGETRENNT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_RAUM_UMGEHAENGT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_RAUM_UMGEHAENGT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_RESTDATEN_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_RESTDATEN_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_SOLLWERT_CAD_SPANNE {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_SOLLWERT_CAD_SPANNE", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_STOFFWERT_FEHLSTELLE {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_STOFFWERT_FEHLSTELLE", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_TAGE_OHNE_ABSCHNITT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_TAGE_OHNE_ABSCHNITT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_TRENNFLAECHE_UNGLEICH {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_TRENNFLAECHE_UNGLEICH", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_TYP_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_TYP_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_UEBERGANGEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_UEBERGANGEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_UMHAENGEN_BEHEIZUNG {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_UMHAENGEN_BEHEIZUNG", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_UMHAENGEN_EINZONIG {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_UMHAENGEN_EINZONIG", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_UMHAENGEN_RAUM_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_UMHAENGEN_RAUM_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_UMHAENGEN_ZONE_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_UMHAENGEN_ZONE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_UMRISS_NICHT_EBEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_UMRISS_NICHT_EBEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_UNBEHEIZT_NAME {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_UNBEHEIZT_NAME", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_VERDICHTET_RAEUME {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_VERDICHTET_RAEUME", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_VERSION_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_VERSION_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_VERWEIS_LEER {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_VERWEIS_LEER", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_WAERME_LATENT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_WAERME_LATENT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_WERTE_BEGRENZT {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_WERTE_BEGRENZT", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZAHL_UNLESBAR {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZAHL_UNLESBAR", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONENREGEL {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONENREGEL", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONENREGEL_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONENREGEL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONENVORSCHLAG {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONENVORSCHLAG", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_ENTFALLEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_ENTFALLEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_LASTEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_LASTEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_LEER {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_LEER", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_OHNE_AUSSEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_OHNE_AUSSEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_OHNE_FLAECHEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_OHNE_FLAECHEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_SOLLWERT_CAD {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_SOLLWERT_CAD", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_SOLLWERT_PROFIL {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_SOLLWERT_PROFIL", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_ZUGESCHLAGEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_ZUGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_ZU_KLEIN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZONE_ZU_KLEIN_HAND {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZONE_ZU_KLEIN_HAND", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZUORDNUNG_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZUORDNUNG_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZU_GROSS {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZU_VIELE_ZONEN {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZU_VIELE_ZONEN", resourceCulture);
            }
        }
        
        public static string IMP_GBXML_PROT_ZU_VIELE_ZONEN_VORSCHLAG {
            get {
                return ResourceManager.GetString("IMP_GBXML_PROT_ZU_VIELE_ZONEN_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_BAUJAHR_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_BAUJAHR_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_BAUWEISE_AUSSERHALB {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_BAUWEISE_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_BEHEIZUNG_VORGABE {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_BEHEIZUNG_VORGABE", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_BODEN_AUSSENLUFT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_BODEN_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_BODEN_GEGEN_UNBEHEIZT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_BODEN_GEGEN_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_DECKE_GEGEN_UNBEHEIZT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_DECKE_GEGEN_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_ENERGIESTANDARD_PROJEKTDATEI {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_ENERGIESTANDARD_PROJEKTDATEI", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_ERDREICH_ZUR_GRUNDFLAECHE {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_ERDREICH_ZUR_GRUNDFLAECHE", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_FENSTER_OHNE_AZIMUT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_FENSTER_OHNE_AZIMUT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_FLAECHEN {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_FLAECHEN", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_FLAECHE_GEGEN_UNBEHEIZT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_FLAECHE_GEGEN_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_GEBAEUDEART_PROJEKTDATEI {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_GEBAEUDEART_PROJEKTDATEI", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_GEBAEUDECODE_OHNE_ABBILDUNG {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_GEBAEUDECODE_OHNE_ABBILDUNG", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_GELESEN {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_GELESEN", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_GRUNDRISS_FLAECHE {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_GRUNDRISS_FLAECHE", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_GRUNDRISS_HERLEITUNG {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_GRUNDRISS_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_G_AUSSERHALB {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_G_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_KEINE_BAUALTERSKLASSE {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_KEINE_BAUALTERSKLASSE", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_KEINE_BEHEIZTEN_RAEUME {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_KEINE_BEHEIZTEN_RAEUME", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_KLASSE_OHNE_VORGABE {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_KLASSE_OHNE_VORGABE", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_KLASSE_VORGABE_FREI {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_KLASSE_VORGABE_FREI", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_LESEN {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_LESEN", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_LUFTWECHSEL_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_LUFTWECHSEL_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_NACHTZEIT_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_NACHTZEIT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_NAME_FEHLT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_NAME_FEHLT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_NETTOFLAECHE_RUECKFALL {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_NETTOFLAECHE_RUECKFALL", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_NORD_VORGABE {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_NORD_VORGABE", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_PERSONEN_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_PERSONEN_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_PFLICHT_FEHLT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_PFLICHT_FEHLT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_RANDBEDINGUNG_GEMISCHT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_RANDBEDINGUNG_GEMISCHT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_RAUMFLAECHE_FEHLT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_RAUMFLAECHE_FEHLT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_RAUM_ALS_BEHEIZT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_RAUM_ALS_BEHEIZT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_RAUM_ALS_UNBEHEIZT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_RAUM_ALS_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_SCHICHTEN_AUSSERHALB {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_SCHICHTEN_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_SOLLWERT_UNEINHEITLICH {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_SOLLWERT_UNEINHEITLICH", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_U_AUSSERHALB {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_U_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_U_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_U_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_VERWENDUNG_ANTWORT {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_VERWENDUNG_ANTWORT", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_VERWENDUNG_ART {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_VERWENDUNG_ART", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_VERWENDUNG_KEINE {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_VERWENDUNG_KEINE", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_VERWENDUNG_PROJEKTDATEI {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_VERWENDUNG_PROJEKTDATEI", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_VERWENDUNG_RUECKFRAGE {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_VERWENDUNG_RUECKFRAGE", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_VERWENDUNG_RUECKFRAGE_OFFEN {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_VERWENDUNG_RUECKFRAGE_OFFEN", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_VERWENDUNG_WOHNTYPISCH {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_VERWENDUNG_WOHNTYPISCH", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_VOLUMEN_ABWEICHUNG {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_VOLUMEN_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string IMP_GEB_PROT_ZEILE_FEHLER {
            get {
                return ResourceManager.GetString("IMP_GEB_PROT_ZEILE_FEHLER", resourceCulture);
            }
        }
        
        public static string IMP_GER_BTN_CEC_DATEI {
            get {
                return ResourceManager.GetString("IMP_GER_BTN_CEC_DATEI", resourceCulture);
            }
        }
        
        public static string IMP_IFC_KOND_HERKUNFT {
            get {
                return ResourceManager.GetString("IMP_IFC_KOND_HERKUNFT", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ABBILD {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ABBILD", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ANGRENZUNG_AUSSEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ANGRENZUNG_AUSSEN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ANGRENZUNG_ERDREICH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ANGRENZUNG_ERDREICH", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ANGRENZUNG_INNEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ANGRENZUNG_INNEN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ANGRENZUNG_UNBEHEIZT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ANGRENZUNG_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ANGRENZUNG_UNBESTIMMT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ANGRENZUNG_UNBESTIMMT", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_AUSSEN_SPLITTER {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_AUSSEN_SPLITTER", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_AUSSEN_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_AUSSEN_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_AZIMUT_RUECKFALL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_AZIMUT_RUECKFALL", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BAUJAHR_DATEINAME {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BAUJAHR_DATEINAME", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BAUJAHR_RUECKFALL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BAUJAHR_RUECKFALL", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BAUJAHR_TEXT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BAUJAHR_TEXT", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BAUJAHR_UNLESBAR {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BAUJAHR_UNLESBAR", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BAUJAHR_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BAUJAHR_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BAUTEILKOERPER_ART {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BAUTEILKOERPER_ART", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BAUTEILKOERPER_GELESEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BAUTEILKOERPER_GELESEN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BAUTEILKOERPER_GRENZE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BAUTEILKOERPER_GRENZE", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BAUTEIL_MENGE_RUECKFALL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BAUTEIL_MENGE_RUECKFALL", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BEHAELTER_MEHRERE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BEHAELTER_MEHRERE", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BEHAELTER_OHNE_IFC {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BEHAELTER_OHNE_IFC", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BEHAELTER_UNLESBAR {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BEHAELTER_UNLESBAR", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BEHEIZUNGSART {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BEHEIZUNGSART", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BEHEIZUNGSART_OFFEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BEHEIZUNGSART_OFFEN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_BEHEIZUNGSART_TEMPERATUR {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_BEHEIZUNGSART_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_DACH_AUFBAU_PLATTEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_DACH_AUFBAU_PLATTEN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_DACH_UWERT_EIGEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_DACH_UWERT_EIGEN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_DACH_UWERT_PLATTEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_DACH_UWERT_PLATTEN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_DACH_UWERT_SPANNE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_DACH_UWERT_SPANNE", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_DATEI_MVD {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_DATEI_MVD", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_DATEI_OHNE_MVD {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_DATEI_OHNE_MVD", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_EIGENSCHAFTSART {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_EIGENSCHAFTSART", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_EINHEIT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_EINHEIT", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_EINHEIT_ABGELEITET {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_EINHEIT_ABGELEITET", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_EINHEIT_FEHLT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_EINHEIT_FEHLT", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ENTITAETEN_VERLOREN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ENTITAETEN_VERLOREN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ERKLAERUNG_VOR_BEZUG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ERKLAERUNG_VOR_BEZUG", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN", resourceCulture);
            }
        }
    }
}
