namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse, um lokalisierte Zeichenfolgen usw. nachzuschlagen.
    /// </summary>
    public partial class Resource {
        
        public static string GIMP_DLG_PLAN_PLATZIERT_NACHBAR {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PLATZIERT_NACHBAR", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PLATZIERT_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PLATZIERT_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PZOFFEN_KEIN_VORSCHLAG {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PZOFFEN_KEIN_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PZOFFEN_SP_VORSCHLAG {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PZOFFEN_SP_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PZOFFEN_SP_WAHL {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PZOFFEN_SP_WAHL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PZOFFEN_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PZOFFEN_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PZOFFEN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PZOFFEN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PZOFFEN_WAEHLEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PZOFFEN_WAEHLEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PZOFFEN_WAHL {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PZOFFEN_WAHL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PZOFFEN_WEITERE {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PZOFFEN_WEITERE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_RAUM_WAEHLEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_RAUM_WAEHLEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_REST {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_REST", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_REST_BESCHAEFTIGT {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_REST_BESCHAEFTIGT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_REST_LEER {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_REST_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_REST_REGEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_REST_REGEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_REST_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_REST_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_WURZEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_WURZEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ZONE_LEER {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ZONE_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ZONE_NAME {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ZONE_NAME", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ZONE_NEU {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ZONE_NEU", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ZONE_NUTZUNG {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ZONE_NUTZUNG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ZONE_WAEHLEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ZONE_WAEHLEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ZUORDNEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ZUORDNEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ZUORDNEN_GRUND {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ZUORDNEN_GRUND", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ZURUECKNEHMEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ZURUECKNEHMEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ZURUECKNEHMEN_RAUM {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ZURUECKNEHMEN_RAUM", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_QUELLE_SQPROJ {
            get {
                return ResourceManager.GetString("GIMP_DLG_QUELLE_SQPROJ", resourceCulture);
            }
        }

        public static string GIMP_DLG_QUELLE_MIT_SQPROJ {
            get {
                return ResourceManager.GetString("GIMP_DLG_QUELLE_MIT_SQPROJ", resourceCulture);
            }
        }

        public static string GIMP_DLG_QUELLWAHL {
            get {
                return ResourceManager.GetString("GIMP_DLG_QUELLWAHL", resourceCulture);
            }
        }

        public static string GIMP_DLG_QUELLWAHL_ALLE {
            get {
                return ResourceManager.GetString("GIMP_DLG_QUELLWAHL_ALLE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_QUELLZEILE {
            get {
                return ResourceManager.GetString("GIMP_DLG_QUELLZEILE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_RAEUME_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_RAEUME_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_RAUMWAHL {
            get {
                return ResourceManager.GetString("GIMP_DLG_RAUMWAHL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_REGEL_FRAGE {
            get {
                return ResourceManager.GetString("GIMP_DLG_REGEL_FRAGE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_REGEL_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_REGEL_FRAGE_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SCHON_DORT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SCHON_DORT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SCHON_EIGENE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SCHON_EIGENE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SCHON_IMPORTIERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SCHON_IMPORTIERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_ART {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_ART", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_AZIMUT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_AZIMUT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_BAUTEIL {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_BAUTEIL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_BEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_BEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_BEHEIZUNGSREGEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_BEHEIZUNGSREGEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_BELEG {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_BELEG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_EINHEIT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_EINHEIT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_FELD {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_FELD", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_GESCHOSS {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_GESCHOSS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_GRUND {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_GRUND", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_GRUPPE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_GRUPPE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_MELDUNG {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_MELDUNG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_NEIGUNG {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_NEIGUNG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_NUTZUNG {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_NUTZUNG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_RAEUME {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_RAND {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_RAND", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_RAUM {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_RAUM", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_REGEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_REGEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_SOLLWERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_SOLLWERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_STUFE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_STUFE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SP_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string GIMP_DLG_SP_UWERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_UWERT", resourceCulture);
            }
        }

        public static string GIMP_DLG_SP_VOLUMEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_VOLUMEN", resourceCulture);
            }
        }

        public static string GIMP_DLG_SP_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_VORGABE", resourceCulture);
            }
        }

        public static string GIMP_DLG_SP_WERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_WERT", resourceCulture);
            }
        }

        public static string GIMP_DLG_SP_ZONE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SP_ZONE", resourceCulture);
            }
        }

        public static string GIMP_DLG_SQNUR_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQNUR_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQPROJ_NUR_ENTWICKLER {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQPROJ_NUR_ENTWICKLER", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_ENTFERNEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_FASSUNG {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_FASSUNG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_FILTER {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_FILTER", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_FRAGE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_FRAGE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_FRAGE_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_GROESSE_WERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_GROESSE_WERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_GRUPPE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_GRUPPE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_HERKUNFT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_HERKUNFT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_HERKUNFT_DIN {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_HERKUNFT_DIN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_HERKUNFT_EINHEIT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_HERKUNFT_EINHEIT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_HERKUNFT_SIM {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_HERKUNFT_SIM", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_JE_GROESSE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_JE_GROESSE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_KEIN_PLAN {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_KEIN_PLAN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_KNOPF {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_KNOPF", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_KNOPF_GRUND {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_KNOPF_GRUND", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_OHNE_TREFFER {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_OHNE_TREFFER", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_PROFIL {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_PROFIL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_PROFILE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_PROFILE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_PROFILE_WERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_PROFILE_WERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_RAEUME {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_RAEUME_WERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_RAEUME_WERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_ZONEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_ZONEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_ZONEN_OFFEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_ZONEN_OFFEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_ZONEN_WERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_ZONEN_WERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_ZONIERUNG {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_ZONIERUNG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_ZONIERUNG_FRAGE {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_ZONIERUNG_FRAGE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_SQ_ZONIERUNG_WERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_SQ_ZONIERUNG_WERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_UMHAENGEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_UMHAENGEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_UMHAENGEN_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_UMHAENGEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_ANTEILE {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_ANTEILE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_ANTEILE_ZAHL {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_ANTEILE_ZAHL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_GEWERBE {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_GEWERBE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_LETZTER_IMPORT {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_LETZTER_IMPORT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_NICHTWOHN {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_NICHTWOHN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_RAEUME {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_RAUM {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_RAUM", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_SATZ {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_SATZ", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_UNBEKANNT {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_VORSCHLAG_ANNEHMEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_VORSCHLAG_ANNEHMEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_VORSCHLAG_NICHTWOHN {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_VORSCHLAG_NICHTWOHN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_VORSCHLAG_RAEUME {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_VORSCHLAG_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_VORSCHLAG_WOHN {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_VORSCHLAG_WOHN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_VW_WOHN {
            get {
                return ResourceManager.GetString("GIMP_DLG_VW_WOHN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ZEILEN_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_ZEILEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ZONEN_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_ZONEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ZONE_AUFKLAPPEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_ZONE_AUFKLAPPEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ZONE_BEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_DLG_ZONE_BEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ZONE_SOLLWERT_DATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_ZONE_SOLLWERT_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ZONE_ZUKLAPPEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_ZONE_ZUKLAPPEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ZUORDNUNG_ENTFERNEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_ZUORDNUNG_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ZUORDNUNG_ENTFERNEN_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_ZUORDNUNG_ENTFERNEN_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_BAUALTERSKLASSE {
            get {
                return ResourceManager.GetString("GIMP_FELD_BAUALTERSKLASSE", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_BAUART {
            get {
                return ResourceManager.GetString("GIMP_FELD_BAUART", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_BAUJAHR {
            get {
                return ResourceManager.GetString("GIMP_FELD_BAUJAHR", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_BAUWEISE {
            get {
                return ResourceManager.GetString("GIMP_FELD_BAUWEISE", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_ERDREICH_U_WIRKSAM {
            get {
                return ResourceManager.GetString("GIMP_FELD_ERDREICH_U_WIRKSAM", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FENSTER_GESAMT {
            get {
                return ResourceManager.GetString("GIMP_FELD_FENSTER_GESAMT", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FENSTER_NORD {
            get {
                return ResourceManager.GetString("GIMP_FELD_FENSTER_NORD", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FENSTER_OST {
            get {
                return ResourceManager.GetString("GIMP_FELD_FENSTER_OST", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FENSTER_SUED {
            get {
                return ResourceManager.GetString("GIMP_FELD_FENSTER_SUED", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FENSTER_WEST {
            get {
                return ResourceManager.GetString("GIMP_FELD_FENSTER_WEST", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FLAECHE_AUSSENWAND {
            get {
                return ResourceManager.GetString("GIMP_FELD_FLAECHE_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FLAECHE_DACH {
            get {
                return ResourceManager.GetString("GIMP_FELD_FLAECHE_DACH", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FLAECHE_GRUND {
            get {
                return ResourceManager.GetString("GIMP_FELD_FLAECHE_GRUND", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FLAECHE_JE_NUTZER {
            get {
                return ResourceManager.GetString("GIMP_FELD_FLAECHE_JE_NUTZER", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_FLAECHE_SONSTIGE {
            get {
                return ResourceManager.GetString("GIMP_FELD_FLAECHE_SONSTIGE", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_GRUND_RANDBEDINGUNG {
            get {
                return ResourceManager.GetString("GIMP_FELD_GRUND_RANDBEDINGUNG", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_G_WERT {
            get {
                return ResourceManager.GetString("GIMP_FELD_G_WERT", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_INNENFLAECHENFAKTOR {
            get {
                return ResourceManager.GetString("GIMP_FELD_INNENFLAECHENFAKTOR", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_INNERE_GEWINNE {
            get {
                return ResourceManager.GetString("GIMP_FELD_INNERE_GEWINNE", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_KELLERTEMPERATUR {
            get {
                return ResourceManager.GetString("GIMP_FELD_KELLERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_LAENGE_AUSSENWAND_KELLER {
            get {
                return ResourceManager.GetString("GIMP_FELD_LAENGE_AUSSENWAND_KELLER", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_LAENGE_FENSTER_WAND {
            get {
                return ResourceManager.GetString("GIMP_FELD_LAENGE_FENSTER_WAND", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_LAENGE_WAND_DACH {
            get {
                return ResourceManager.GetString("GIMP_FELD_LAENGE_WAND_DACH", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_LUFTWECHSELRATE {
            get {
                return ResourceManager.GetString("GIMP_FELD_LUFTWECHSELRATE", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_LUFTWECHSEL_INFILTRATION {
            get {
                return ResourceManager.GetString("GIMP_FELD_LUFTWECHSEL_INFILTRATION", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_LUFTWECHSEL_NUTZER {
            get {
                return ResourceManager.GetString("GIMP_FELD_LUFTWECHSEL_NUTZER", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_MAX_RAUMTEMPERATUR {
            get {
                return ResourceManager.GetString("GIMP_FELD_MAX_RAUMTEMPERATUR", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_NACHT_BEGINN {
            get {
                return ResourceManager.GetString("GIMP_FELD_NACHT_BEGINN", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_NACHT_ENDE {
            get {
                return ResourceManager.GetString("GIMP_FELD_NACHT_ENDE", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("GIMP_FELD_NUTZFLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_PSI_AUSSENWAND_KELLER {
            get {
                return ResourceManager.GetString("GIMP_FELD_PSI_AUSSENWAND_KELLER", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_PSI_FENSTER_WAND {
            get {
                return ResourceManager.GetString("GIMP_FELD_PSI_FENSTER_WAND", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_PSI_WAND_DACH {
            get {
                return ResourceManager.GetString("GIMP_FELD_PSI_WAND_DACH", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_RAUMHOEHE {
            get {
                return ResourceManager.GetString("GIMP_FELD_RAUMHOEHE", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_SOLL_NACHT {
            get {
                return ResourceManager.GetString("GIMP_FELD_SOLL_NACHT", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_SOLL_TAG {
            get {
                return ResourceManager.GetString("GIMP_FELD_SOLL_TAG", resourceCulture);
            }
        }
    }
}
