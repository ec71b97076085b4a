namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse, zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_PROFILE_ZUGEORDNET {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_PROFILE_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_SCHICHTDICKE_MM {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_SCHICHTDICKE_MM", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_SCHICHTFOLGE_ANGENOMMEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_SCHICHTFOLGE_ANGENOMMEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_SCHICHT_DUENN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_SCHICHT_DUENN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_STANDARDSAETZE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_STANDARDSAETZE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_STOFFWERTE_NICHT_GELESEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_STOFFWERTE_NICHT_GELESEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_STRUKTUR_ENTHALTEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_STRUKTUR_ENTHALTEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_TRENNDECKE_REFERENZ {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_TRENNDECKE_REFERENZ", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_UWERT_EINHEIT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_UWERT_EINHEIT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_UWERT_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_UWERT_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_UWERT_RUECKFALL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_UWERT_RUECKFALL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_WAERMEKAPAZITAET_RUECKFALL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_WAERMEKAPAZITAET_RUECKFALL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ZONENREGEL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ZONENREGEL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ZONE_OHNE_AUSSEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ZONE_OHNE_AUSSEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ZONE_ZUGESCHLAGEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ZONE_ZUGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ZONE_ZU_KLEIN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ZONE_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQPROJ_PROT_DATEIWERTE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQPROJ_PROT_DATEIWERTE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQPROJ_PROT_TF_ABGELEITET {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQPROJ_PROT_TF_ABGELEITET", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQPROJ_PROT_TF_NICHT_ABGELEITET {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQPROJ_PROT_TF_NICHT_ABGELEITET", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQPROJ_PROT_UMFANG_UNPLAUSIBEL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQPROJ_PROT_UMFANG_UNPLAUSIBEL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_ABSCHNITTE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_ABSCHNITTE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_ABSCHNITTE_UNGUELTIG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_ABSCHNITTE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_BAUTEILE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_BAUTEILE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_BELUEFTUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_BELUEFTUNG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_BETRIEBSART {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_BETRIEBSART", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_DAEMMUNG_INNEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_DAEMMUNG_INNEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_FASSUNG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_FASSUNG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_KLASSE_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_KLASSE_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_LASTEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_LASTEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_LASTEN_VERWORFEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_LASTEN_VERWORFEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_LUFTSCHICHT_BELUEFTET {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_LUFTSCHICHT_BELUEFTET", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_RAUM_HERKUNFT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_RAUM_HERKUNFT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FELD {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FELD", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FENSTER {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FENSTER", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLEN_MEHRERE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLEN_MEHRERE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_STEUERUNG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_STEUERUNG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_VERWORFEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_SONNENSCHUTZ_VERWORFEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_STOFFGRUPPE_UNBEKANNT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_STOFFGRUPPE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_TAGESART_ANNAHME {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_TAGESART_ANNAHME", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_SQ_PROT_ZONENTYP_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_SQ_PROT_ZONENTYP_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_FEHLER_EINS {
            get {
                return ResourceManager.GetString("GIMP_MLD_FEHLER_EINS", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_FEHLER_MEHR {
            get {
                return ResourceManager.GetString("GIMP_MLD_FEHLER_MEHR", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_FUNDSTELLEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_FUNDSTELLEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_GRP_BAUTEILE {
            get {
                return ResourceManager.GetString("GIMP_MLD_GRP_BAUTEILE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_HINWEIS_EINS {
            get {
                return ResourceManager.GetString("GIMP_MLD_HINWEIS_EINS", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_HINWEIS_MEHR {
            get {
                return ResourceManager.GetString("GIMP_MLD_HINWEIS_MEHR", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_KOPIEREN {
            get {
                return ResourceManager.GetString("GIMP_MLD_KOPIEREN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_KOPIEREN_TITEL {
            get {
                return ResourceManager.GetString("GIMP_MLD_KOPIEREN_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_KOPIERT {
            get {
                return ResourceManager.GetString("GIMP_MLD_KOPIERT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_OHNE_ABLAGE {
            get {
                return ResourceManager.GetString("GIMP_MLD_OHNE_ABLAGE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_TRENNER {
            get {
                return ResourceManager.GetString("GIMP_MLD_TRENNER", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_WARNUNG_EINS {
            get {
                return ResourceManager.GetString("GIMP_MLD_WARNUNG_EINS", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_WARNUNG_MEHR {
            get {
                return ResourceManager.GetString("GIMP_MLD_WARNUNG_MEHR", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_WEITERE {
            get {
                return ResourceManager.GetString("GIMP_MLD_WEITERE", resourceCulture);
            }
        }
        
        public static string GIMP_MSG_ANLAGE_ENTFALLEN {
            get {
                return ResourceManager.GetString("GIMP_MSG_ANLAGE_ENTFALLEN", resourceCulture);
            }
        }
        
        public static string GIMP_NAMENSSCHEMA_LEER {
            get {
                return ResourceManager.GetString("GIMP_NAMENSSCHEMA_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_BUERO {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_BUERO", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_GASTRONOMIE {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_GASTRONOMIE", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_KUECHE {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_KUECHE", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_LAGER {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_LAGER", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_SANITAER {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_SANITAER", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_SCHLAFEN {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_SCHLAFEN", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_SONSTIGE {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_SONSTIGE", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_SPORT {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_SPORT", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_TECHNIK {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_TECHNIK", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_VERKEHR {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_VERKEHR", resourceCulture);
            }
        }
        
        public static string GIMP_NUTZUNG_WOHNEN {
            get {
                return ResourceManager.GetString("GIMP_NUTZUNG_WOHNEN", resourceCulture);
            }
        }
        
        public static string GIMP_PLAN_ZONE_REST {
            get {
                return ResourceManager.GetString("GIMP_PLAN_ZONE_REST", resourceCulture);
            }
        }
        
        public static string GIMP_PLAN_ZONE_REST_GESCHOSS {
            get {
                return ResourceManager.GetString("GIMP_PLAN_ZONE_REST_GESCHOSS", resourceCulture);
            }
        }
        
        public static string GIMP_PLAN_ZONE_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_PLAN_ZONE_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ALLE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GIMP_PZ_ALLE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ALLE_UEBERNEHMEN_ZAHL {
            get {
                return ResourceManager.GetString("GIMP_PZ_ALLE_UEBERNEHMEN_ZAHL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ALLE_WAHL {
            get {
                return ResourceManager.GetString("GIMP_PZ_ALLE_WAHL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ALLE_ZURUECK {
            get {
                return ResourceManager.GetString("GIMP_PZ_ALLE_ZURUECK", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_AMPEL_GRUEN {
            get {
                return ResourceManager.GetString("GIMP_PZ_AMPEL_GRUEN", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_AMPEL_RUECKFRAGE {
            get {
                return ResourceManager.GetString("GIMP_PZ_AMPEL_RUECKFRAGE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_AMPEL_VORSCHLAG {
            get {
                return ResourceManager.GetString("GIMP_PZ_AMPEL_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_AMPEL_ZONE_OHNE {
            get {
                return ResourceManager.GetString("GIMP_PZ_AMPEL_ZONE_OHNE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ANLEITUNG {
            get {
                return ResourceManager.GetString("GIMP_PZ_ANLEITUNG", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_AUFHEBEN {
            get {
                return ResourceManager.GetString("GIMP_PZ_AUFHEBEN", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_AUFHEBEN_KURZ {
            get {
                return ResourceManager.GetString("GIMP_PZ_AUFHEBEN_KURZ", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_AUFKLAPPEN {
            get {
                return ResourceManager.GetString("GIMP_PZ_AUFKLAPPEN", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_BUENDEL_TITEL {
            get {
                return ResourceManager.GetString("GIMP_PZ_BUENDEL_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_DATEIZONEN_TITEL {
            get {
                return ResourceManager.GetString("GIMP_PZ_DATEIZONEN_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_FRAGE {
            get {
                return ResourceManager.GetString("GIMP_PZ_FRAGE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("GIMP_PZ_FRAGE_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_GEMERKTE {
            get {
                return ResourceManager.GetString("GIMP_PZ_GEMERKTE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_GEMISCHT {
            get {
                return ResourceManager.GetString("GIMP_PZ_GEMISCHT", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_GEWAEHLT {
            get {
                return ResourceManager.GetString("GIMP_PZ_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_HINWEIS_WAHL {
            get {
                return ResourceManager.GetString("GIMP_PZ_HINWEIS_WAHL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_IN_ZONE {
            get {
                return ResourceManager.GetString("GIMP_PZ_IN_ZONE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_KATALOG {
            get {
                return ResourceManager.GetString("GIMP_PZ_KATALOG", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_KATALOGBREITE {
            get {
                return ResourceManager.GetString("GIMP_PZ_KATALOGBREITE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_KATALOG_LEER {
            get {
                return ResourceManager.GetString("GIMP_PZ_KATALOG_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_KEINE {
            get {
                return ResourceManager.GetString("GIMP_PZ_KEINE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_KEIN_BUENDEL {
            get {
                return ResourceManager.GetString("GIMP_PZ_KEIN_BUENDEL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_KENNWERTE {
            get {
                return ResourceManager.GetString("GIMP_PZ_KENNWERTE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_KNOPF {
            get {
                return ResourceManager.GetString("GIMP_PZ_KNOPF", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_KNOPF_OFFEN {
            get {
                return ResourceManager.GetString("GIMP_PZ_KNOPF_OFFEN", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_MERKEN {
            get {
                return ResourceManager.GetString("GIMP_PZ_MERKEN", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_MERKEN_TITEL {
            get {
                return ResourceManager.GetString("GIMP_PZ_MERKEN_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_NUR_BEHEIZTE {
            get {
                return ResourceManager.GetString("GIMP_PZ_NUR_BEHEIZTE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_NUR_OFFENE {
            get {
                return ResourceManager.GetString("GIMP_PZ_NUR_OFFENE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_NUR_VORSCHLAEGE {
            get {
                return ResourceManager.GetString("GIMP_PZ_NUR_VORSCHLAEGE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_N_GEWAEHLT {
            get {
                return ResourceManager.GetString("GIMP_PZ_N_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_RAUMART {
            get {
                return ResourceManager.GetString("GIMP_PZ_RAUMART", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_RESTRAEUME_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_PZ_RESTRAEUME_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_RESTRAEUME_TITEL {
            get {
                return ResourceManager.GetString("GIMP_PZ_RESTRAEUME_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_SCHNELLWAHL {
            get {
                return ResourceManager.GetString("GIMP_PZ_SCHNELLWAHL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_SPRUNG {
            get {
                return ResourceManager.GetString("GIMP_PZ_SPRUNG", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_SP_BUENDEL {
            get {
                return ResourceManager.GetString("GIMP_PZ_SP_BUENDEL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_SP_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_PZ_SP_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_SP_RAEUME {
            get {
                return ResourceManager.GetString("GIMP_PZ_SP_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_SP_STAND {
            get {
                return ResourceManager.GetString("GIMP_PZ_SP_STAND", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_SP_VORSCHLAG {
            get {
                return ResourceManager.GetString("GIMP_PZ_SP_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_STAND_EINDEUTIG {
            get {
                return ResourceManager.GetString("GIMP_PZ_STAND_EINDEUTIG", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_STAND_HAND {
            get {
                return ResourceManager.GetString("GIMP_PZ_STAND_HAND", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_STAND_OFFEN {
            get {
                return ResourceManager.GetString("GIMP_PZ_STAND_OFFEN", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_STAND_OHNE {
            get {
                return ResourceManager.GetString("GIMP_PZ_STAND_OHNE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_STAND_VORSCHLAG {
            get {
                return ResourceManager.GetString("GIMP_PZ_STAND_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_SUCHE {
            get {
                return ResourceManager.GetString("GIMP_PZ_SUCHE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_TITEL {
            get {
                return ResourceManager.GetString("GIMP_PZ_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GIMP_PZ_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ZAEHLER {
            get {
                return ResourceManager.GetString("GIMP_PZ_ZAEHLER", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ZIEHEN_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_PZ_ZIEHEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ZIEL_GEWAEHLTE {
            get {
                return ResourceManager.GetString("GIMP_PZ_ZIEL_GEWAEHLTE", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ZIEL_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_PZ_ZIEL_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ZONE_ERBT {
            get {
                return ResourceManager.GetString("GIMP_PZ_ZONE_ERBT", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ZONE_KEIN_VORSCHLAG {
            get {
                return ResourceManager.GetString("GIMP_PZ_ZONE_KEIN_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ZONE_OHNE_TITEL {
            get {
                return ResourceManager.GetString("GIMP_PZ_ZONE_OHNE_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_PZ_ZONE_VORSCHLAGEN {
            get {
                return ResourceManager.GetString("GIMP_PZ_ZONE_VORSCHLAGEN", resourceCulture);
            }
        }
        
        public static string GIMP_RAUM_GRUND_ANNAHME {
            get {
                return ResourceManager.GetString("GIMP_RAUM_GRUND_ANNAHME", resourceCulture);
            }
        }
        
        public static string GIMP_RAUM_GRUND_ATTRIBUT {
            get {
                return ResourceManager.GetString("GIMP_RAUM_GRUND_ATTRIBUT", resourceCulture);
            }
        }
        
        public static string GIMP_RAUM_GRUND_LAGE {
            get {
                return ResourceManager.GetString("GIMP_RAUM_GRUND_LAGE", resourceCulture);
            }
        }
        
        public static string GIMP_RAUM_GRUND_MANUELL {
            get {
                return ResourceManager.GetString("GIMP_RAUM_GRUND_MANUELL", resourceCulture);
            }
        }
        
        public static string GIMP_RAUM_GRUND_NAME {
            get {
                return ResourceManager.GetString("GIMP_RAUM_GRUND_NAME", resourceCulture);
            }
        }
        
        public static string GIMP_RAUM_GRUND_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_RAUM_GRUND_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_SCHEMA_GBXML {
            get {
                return ResourceManager.GetString("GIMP_SCHEMA_GBXML", resourceCulture);
            }
        }
        
        public static string GIMP_SCHEMA_IFC {
            get {
                return ResourceManager.GetString("GIMP_SCHEMA_IFC", resourceCulture);
            }
        }
        
        public static string GIMP_SCHEMA_SQPROJ {
            get {
                return ResourceManager.GetString("GIMP_SCHEMA_SQPROJ", resourceCulture);
            }
        }
        
        public static string GIMP_VORBELEGT {
            get {
                return ResourceManager.GetString("GIMP_VORBELEGT", resourceCulture);
            }
        }
        
        public static string GIMP_VORBELEGT_VORGABEN {
            get {
                return ResourceManager.GetString("GIMP_VORBELEGT_VORGABEN", resourceCulture);
            }
        }
        
        public static string GIMP_WERT_KEINE_MVD {
            get {
                return ResourceManager.GetString("GIMP_WERT_KEINE_MVD", resourceCulture);
            }
        }
        
        public static string GIMP_WERT_LEER {
            get {
                return ResourceManager.GetString("GIMP_WERT_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_ZEILE {
            get {
                return ResourceManager.GetString("GIMP_ZEILE", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_X1 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_X1", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_X2 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_X2", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_X3 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_X3", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_X4 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_X4", resourceCulture);
            }
        }
    }
}
