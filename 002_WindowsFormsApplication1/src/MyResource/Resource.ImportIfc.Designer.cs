#pragma warning disable 1591

namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {

        public static string IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN_IFC2X3 {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN_IFC2X3", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN_IFC2X3_RUECKGABE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN_IFC2X3_RUECKGABE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_FLAECHENART_GEMISCHT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_FLAECHENART_GEMISCHT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_FLAECHENGRUPPE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_FLAECHENGRUPPE_ABWEICHUNG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_FLAECHE_AUFGETEILT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_FLAECHE_AUFGETEILT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_FLAECHE_GRUNDRISS {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_FLAECHE_GRUNDRISS", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_FLAECHE_KOERPER {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_FLAECHE_KOERPER", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_FLAECHE_OHNE_BAUTEIL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_FLAECHE_OHNE_BAUTEIL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_FLAECHE_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_FLAECHE_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_FORMAT_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_FORMAT_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_FORTSCHRITT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_FORTSCHRITT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_GELAENDE_DATEI {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_GELAENDE_DATEI", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_GELAENDE_NULL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_GELAENDE_NULL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_GELESEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_GELESEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_GRENZEN_AUS_KOERPER {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_GRENZEN_AUS_KOERPER", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_GRENZEN_DACHPLATTE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_GRENZEN_DACHPLATTE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_GRENZEN_ENTKOPPELT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_GRENZEN_ENTKOPPELT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_GRENZEN_OHNE_BAUTEIL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_GRENZEN_OHNE_BAUTEIL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_HERSTELLER_VORSCHLAG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_HERSTELLER_VORSCHLAG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_INNEN_EINSEITIG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_INNEN_EINSEITIG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KEINE_GRENZEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KEINE_GRENZEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KEINE_MENGEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KEINE_MENGEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KEINE_RAEUME {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KEINE_RAEUME", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KEIN_GEBAEUDE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KEIN_GEBAEUDE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KEIN_NORDEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KEIN_NORDEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KEIN_UWERT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KEIN_UWERT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPERDECKE_HUELLE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPERDECKE_HUELLE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPERFLAECHEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPERFLAECHEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_AUSSENWAND {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_AUSSENWAND", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_BODEN_DECKE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_BODEN_DECKE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_DACH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_DACH", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_INNENWAND {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_INNENWAND", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_SONSTIGE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_SONSTIGE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPERPAARE_GEZAEHLT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPERPAARE_GEZAEHLT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPERPAAR_SCHWACH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPERPAAR_SCHWACH", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_ABWEICHUNG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_ABWEICHUNG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_AUSSENWAND {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_AUSSENWAND", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_BODEN_DECKE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_BODEN_DECKE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_DACH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_DACH", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_INNENWAND {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_INNENWAND", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_SONSTIGE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_SONSTIGE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_ABWEICHUNG_TEILE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_ABWEICHUNG_TEILE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_ART {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_ART", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_AUSSENSEITE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_AUSSENSEITE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_GEGLIEDERT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_GEGLIEDERT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_GELESEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_GELESEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_OHNE_PAAR {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_OHNE_PAAR", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_REST {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_REST", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_TEILE_AUSSENWAND {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_TEILE_AUSSENWAND", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_TEILE_BODEN_DECKE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_TEILE_BODEN_DECKE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_TEILE_DACH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_TEILE_DACH", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_TEILE_INNENWAND {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_TEILE_INNENWAND", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_TEILE_SONSTIGE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_TEILE_SONSTIGE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOERPER_ZUSAMMENGEFASST {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOERPER_ZUSAMMENGEFASST", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_KOND_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_KOND_UEBERSPRUNGEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_LESEFEHLER {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_LESEFEHLER", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_LUFTVERBINDUNG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_LUFTVERBINDUNG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_MAPCONVERSION {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_MAPCONVERSION", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_MEHRSCHALIG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_MEHRSCHALIG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_MENGE_RUECKFALL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_MENGE_RUECKFALL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_NAME_PLATZHALTER {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_NAME_PLATZHALTER", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_NEIGUNG_DATEI {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_NEIGUNG_DATEI", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_NEIGUNG_TEIL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_NEIGUNG_TEIL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_NETTOFLAECHE_NEGATIV {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_NETTOFLAECHE_NEGATIV", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_NICHT_HUELLE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_NICHT_HUELLE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_NORDDREHUNG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_NORDDREHUNG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_NUR_1STLEVEL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_NUR_1STLEVEL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OEFFNUNG_AUSGESPART {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OEFFNUNG_AUSGESPART", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OEFFNUNG_KOERPER {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OEFFNUNG_KOERPER", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OEFFNUNG_LOCH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OEFFNUNG_LOCH", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OEFFNUNG_NISCHE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OEFFNUNG_NISCHE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OEFFNUNG_OHNE_WAND {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OEFFNUNG_OHNE_WAND", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OEFFNUNG_TEIL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OEFFNUNG_TEIL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OEFFNUNG_UMGEHAENGT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OEFFNUNG_UMGEHAENGT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OEFFNUNG_UNBEMESSEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OEFFNUNG_UNBEMESSEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OEFFNUNG_ZONE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OEFFNUNG_ZONE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OHNE_GEBAEUDE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OHNE_GEBAEUDE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OHNE_GEGENSTUECK {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OHNE_GEGENSTUECK", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OHNE_WIRT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OHNE_WIRT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OHNE_WIRT_NACH_LAGE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OHNE_WIRT_NACH_LAGE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_OPTIK_ABWEICHUNG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_OPTIK_ABWEICHUNG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ORIENTIERUNG_ERGAENZT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ORIENTIERUNG_ERGAENZT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_BEHEIZUNG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_BEHEIZUNG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_BEHEIZUNG_GEMISCHT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_BEHEIZUNG_GEMISCHT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_BEHEIZUNG_TEIL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_BEHEIZUNG_TEIL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_GESCHOSS_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_GESCHOSS_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_NAME_DOPPELT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_NAME_DOPPELT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_NAME_LEER {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_NAME_LEER", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_NUTZUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_NUTZUNG_UNGUELTIG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_PROFIL_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_PROFIL_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_RAUM_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_RAUM_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_REGEL_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_REGEL_UNGUELTIG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_REST_AUSSERHALB {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_REST_AUSSERHALB", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_REST_OHNE_VORSCHLAG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_REST_OHNE_VORSCHLAG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_REST_PLATZIERT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_REST_PLATZIERT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_ZONE_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_ZONE_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLAN_ZU_VIELE_ZONEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLAN_ZU_VIELE_ZONEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PLATZIERUNGSART {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PLATZIERUNGSART", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_PROFILE_ZUGEORDNET {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_PROFILE_ZUGEORDNET", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_RAEUME_NICHT_ZUGEORDNET {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_RAEUME_NICHT_ZUGEORDNET", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_RAUMFLAECHE_KOERPER {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_RAUMFLAECHE_KOERPER", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_RAUM_ABGETRENNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_RAUM_ABGETRENNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_RAUM_MEHRFACH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_RAUM_MEHRFACH", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_RAUM_UMGEHAENGT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_RAUM_UMGEHAENGT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_RESTDATEN_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_RESTDATEN_UEBERSPRUNGEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_SCHEMA_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_SCHEMA_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_SCHICHTDICKE_MM {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_SCHICHTDICKE_MM", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_SCHICHTFOLGE_ANGENOMMEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_SCHICHTFOLGE_ANGENOMMEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_SCHICHT_DUENN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_SCHICHT_DUENN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_SEITE_UNBESTIMMT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_SEITE_UNBESTIMMT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_SOLLWERT_CAD_SPANNE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_SOLLWERT_CAD_SPANNE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_STANDARDSAETZE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_STANDARDSAETZE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_STOFFWERTE_NICHT_GELESEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_STOFFWERTE_NICHT_GELESEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_STOFFWERT_NULL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_STOFFWERT_NULL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_STRUKTUR_ENTHALTEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_STRUKTUR_ENTHALTEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_TRENNDECKE_GESCHAETZT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_TRENNDECKE_GESCHAETZT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_TRENNDECKE_GRUNDRISS {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_TRENNDECKE_GRUNDRISS", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_TRENNDECKE_KLEIN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_TRENNDECKE_KLEIN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_TRENNDECKE_REFERENZ {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_TRENNDECKE_REFERENZ", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_TRENNFLAECHE_UNGLEICH {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_TRENNFLAECHE_UNGLEICH", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_UMHAENGEN_BEHEIZUNG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_UMHAENGEN_BEHEIZUNG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_UMHAENGEN_EINZONIG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_UMHAENGEN_EINZONIG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_UMHAENGEN_RAUM_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_UMHAENGEN_RAUM_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_UMHAENGEN_ZONE_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_UMHAENGEN_ZONE_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_UNBEHEIZT_LAGE {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_UNBEHEIZT_LAGE", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_UNBEHEIZT_NAME {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_UNBEHEIZT_NAME", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_UWERT_EINHEIT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_UWERT_EINHEIT", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_UWERT_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_UWERT_NICHT_POSITIV", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_UWERT_RUECKFALL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_UWERT_RUECKFALL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_WAERMEKAPAZITAET_RUECKFALL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_WAERMEKAPAZITAET_RUECKFALL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_WAND_KLEINER_OEFFNUNGEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_WAND_KLEINER_OEFFNUNGEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ZONENREGEL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONENREGEL", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ZONENREGEL_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONENREGEL_UNGUELTIG", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ZONEN_UEBERGANGEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONEN_UEBERGANGEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ZONE_ENTFALLEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONE_ENTFALLEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ZONE_LEER {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONE_LEER", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ZONE_OHNE_AUSSEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONE_OHNE_AUSSEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ZONE_OHNE_FLAECHEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONE_OHNE_FLAECHEN", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ZONE_SOLLWERT_CAD {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONE_SOLLWERT_CAD", resourceCulture);
            }
        }

        public static string IMP_IFC_PROT_ZONE_SOLLWERT_PROFIL {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONE_SOLLWERT_PROFIL", resourceCulture);
            }
        }
    }
}
