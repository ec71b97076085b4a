namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string KM_IMP_COPPER_OBERSTE_EBENE {
            get {
                return ResourceManager.GetString("KM_IMP_COPPER_OBERSTE_EBENE", resourceCulture);
            }
        }
        
        public static string KM_IMP_COPPER_OHNE_BIQUAD {
            get {
                return ResourceManager.GetString("KM_IMP_COPPER_OHNE_BIQUAD", resourceCulture);
            }
        }
        
        public static string KM_IMP_COPPER_OHNE_KURVEN {
            get {
                return ResourceManager.GetString("KM_IMP_COPPER_OHNE_KURVEN", resourceCulture);
            }
        }
        
        public static string KM_IMP_COPPER_OHNE_REFERENZLEISTUNG {
            get {
                return ResourceManager.GetString("KM_IMP_COPPER_OHNE_REFERENZLEISTUNG", resourceCulture);
            }
        }
        
        public static string KM_IMP_COPPER_OHNE_VOLLLASTEFFIZIENZ {
            get {
                return ResourceManager.GetString("KM_IMP_COPPER_OHNE_VOLLLASTEFFIZIENZ", resourceCulture);
            }
        }
        
        public static string KM_IMP_FORM_UNBEKANNT {
            get {
                return ResourceManager.GetString("KM_IMP_FORM_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KM_IMP_GERAET_OHNE_BEZEICHNER {
            get {
                return ResourceManager.GetString("KM_IMP_GERAET_OHNE_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string KM_IMP_GRUND_ANDERE_DREHZAHLART {
            get {
                return ResourceManager.GetString("KM_IMP_GRUND_ANDERE_DREHZAHLART", resourceCulture);
            }
        }
        
        public static string KM_IMP_GRUND_GLEICHER_VERDICHTER {
            get {
                return ResourceManager.GetString("KM_IMP_GRUND_GLEICHER_VERDICHTER", resourceCulture);
            }
        }
        
        public static string KM_IMP_GRUND_GLEICHE_DREHZAHLART {
            get {
                return ResourceManager.GetString("KM_IMP_GRUND_GLEICHE_DREHZAHLART", resourceCulture);
            }
        }
        
        public static string KM_IMP_GRUND_GLEICHE_RUECKKUEHLART {
            get {
                return ResourceManager.GetString("KM_IMP_GRUND_GLEICHE_RUECKKUEHLART", resourceCulture);
            }
        }
        
        public static string KM_IMP_GRUND_GLEICHE_RUECKKUEHLKLASSE {
            get {
                return ResourceManager.GetString("KM_IMP_GRUND_GLEICHE_RUECKKUEHLKLASSE", resourceCulture);
            }
        }
        
        public static string KM_IMP_GRUND_KEIN_VERDICHTER {
            get {
                return ResourceManager.GetString("KM_IMP_GRUND_KEIN_VERDICHTER", resourceCulture);
            }
        }
        
        public static string KM_IMP_GRUND_NAECHSTLIEGENDE_KLASSE {
            get {
                return ResourceManager.GetString("KM_IMP_GRUND_NAECHSTLIEGENDE_KLASSE", resourceCulture);
            }
        }
        
        public static string KM_IMP_KALTWASSERTEMPERATUR_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_IMP_KALTWASSERTEMPERATUR_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_IMP_KEIN_TYPKENNFELD {
            get {
                return ResourceManager.GetString("KM_IMP_KEIN_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string KM_IMP_KENNFELD_OHNE_ZEILEN {
            get {
                return ResourceManager.GetString("KM_IMP_KENNFELD_OHNE_ZEILEN", resourceCulture);
            }
        }
        
        public static string KM_IMP_KENNFELD_SKALIERT {
            get {
                return ResourceManager.GetString("KM_IMP_KENNFELD_SKALIERT", resourceCulture);
            }
        }
        
        public static string KM_IMP_KLASSE_LUFT {
            get {
                return ResourceManager.GetString("KM_IMP_KLASSE_LUFT", resourceCulture);
            }
        }
        
        public static string KM_IMP_KLASSE_WASSER {
            get {
                return ResourceManager.GetString("KM_IMP_KLASSE_WASSER", resourceCulture);
            }
        }
        
        public static string KM_IMP_KOPFZEILE_VOR_BEZEICHNER {
            get {
                return ResourceManager.GetString("KM_IMP_KOPFZEILE_VOR_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string KM_IMP_KUBISCH_ANGEPASST {
            get {
                return ResourceManager.GetString("KM_IMP_KUBISCH_ANGEPASST", resourceCulture);
            }
        }
        
        public static string KM_IMP_KURVE_UNPLAUSIBEL_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("KM_IMP_KURVE_UNPLAUSIBEL_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string KM_IMP_MSG_LEER {
            get {
                return ResourceManager.GetString("KM_IMP_MSG_LEER", resourceCulture);
            }
        }
        
        public static string KM_IMP_MSG_TEILLAST_HINWEISE {
            get {
                return ResourceManager.GetString("KM_IMP_MSG_TEILLAST_HINWEISE", resourceCulture);
            }
        }
        
        public static string KM_IMP_MSG_UEBERGANGEN {
            get {
                return ResourceManager.GetString("KM_IMP_MSG_UEBERGANGEN", resourceCulture);
            }
        }
        
        public static string KM_IMP_NENNWERTE_KENNFELDZEILEN {
            get {
                return ResourceManager.GetString("KM_IMP_NENNWERTE_KENNFELDZEILEN", resourceCulture);
            }
        }
        
        public static string KM_IMP_NENNWERTE_PFLICHTFELDER {
            get {
                return ResourceManager.GetString("KM_IMP_NENNWERTE_PFLICHTFELDER", resourceCulture);
            }
        }
        
        public static string KM_IMP_NENNWERTE_TEILLASTPUNKTE {
            get {
                return ResourceManager.GetString("KM_IMP_NENNWERTE_TEILLASTPUNKTE", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKODESIGN_KALTWASSER_FEHLT {
            get {
                return ResourceManager.GetString("KM_IMP_OEKODESIGN_KALTWASSER_FEHLT", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKODESIGN_KENNFELDZEILEN {
            get {
                return ResourceManager.GetString("KM_IMP_OEKODESIGN_KENNFELDZEILEN", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKODESIGN_LEISTUNG_ABWEICHUNG {
            get {
                return ResourceManager.GetString("KM_IMP_OEKODESIGN_LEISTUNG_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKODESIGN_OHNE_RUECKKUEHL {
            get {
                return ResourceManager.GetString("KM_IMP_OEKODESIGN_OHNE_RUECKKUEHL", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_EER_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_EER_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_KEINE_PUNKTE {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_KEINE_PUNKTE", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_KURVE_UNPLAUSIBEL {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_KURVE_UNPLAUSIBEL", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_LASTVERHAELTNIS_BEREICH {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_LASTVERHAELTNIS_BEREICH", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_LEISTUNG_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_LEISTUNG_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_LEISTUNG_UEBER_VOLLLAST {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_LEISTUNG_UEBER_VOLLLAST", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_OHNE_ANGABEN {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_OHNE_ANGABEN", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_OHNE_NAMEN {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_OHNE_NAMEN", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_OHNE_PDESIGNC {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_OHNE_PDESIGNC", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_OHNE_VOLLLASTWERT {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_OHNE_VOLLLASTWERT", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_PDESIGNC_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_PDESIGNC_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_PUNKT_DOPPELT {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_PUNKT_DOPPELT", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_ZU_VIELE_PUNKTE {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_ZU_VIELE_PUNKTE", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_ZU_WENIG_PUNKTE {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_ZU_WENIG_PUNKTE", resourceCulture);
            }
        }
        
        public static string KM_IMP_OEKO_ZWEITTEMPERATUR_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_IMP_OEKO_ZWEITTEMPERATUR_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_IMP_PDESIGNC_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_IMP_PDESIGNC_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_IMP_PUNKTE_OHNE_KALTWASSER {
            get {
                return ResourceManager.GetString("KM_IMP_PUNKTE_OHNE_KALTWASSER", resourceCulture);
            }
        }
        
        public static string KM_IMP_PUNKTE_OHNE_RUECKKUEHL {
            get {
                return ResourceManager.GetString("KM_IMP_PUNKTE_OHNE_RUECKKUEHL", resourceCulture);
            }
        }
        
        public static string KM_IMP_PUNKTE_UEBERGANGEN_BEIWERTE {
            get {
                return ResourceManager.GetString("KM_IMP_PUNKTE_UEBERGANGEN_BEIWERTE", resourceCulture);
            }
        }
        
        public static string KM_IMP_PUNKT_OHNE_BEZEICHNER {
            get {
                return ResourceManager.GetString("KM_IMP_PUNKT_OHNE_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string KM_IMP_PUNKT_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("KM_IMP_PUNKT_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string KM_IMP_TEILLASTPUNKT_OHNE_BEZEICHNER {
            get {
                return ResourceManager.GetString("KM_IMP_TEILLASTPUNKT_OHNE_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string KM_IMP_TEILLASTZEILE_OHNE_BEZEICHNER {
            get {
                return ResourceManager.GetString("KM_IMP_TEILLASTZEILE_OHNE_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string KM_IMP_TEILLASTZEILE_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_IMP_TEILLASTZEILE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_IMP_TEILLAST_UNPLAUSIBEL {
            get {
                return ResourceManager.GetString("KM_IMP_TEILLAST_UNPLAUSIBEL", resourceCulture);
            }
        }
        
        public static string KM_IMP_TEILLAST_ZU_WENIG_ZEILEN {
            get {
                return ResourceManager.GetString("KM_IMP_TEILLAST_ZU_WENIG_ZEILEN", resourceCulture);
            }
        }
        
        public static string KM_IMP_TYPKENNFELD_OHNE_WERT {
            get {
                return ResourceManager.GetString("KM_IMP_TYPKENNFELD_OHNE_WERT", resourceCulture);
            }
        }
        
        public static string KM_IMP_TYPKENNFELD_WAHL {
            get {
                return ResourceManager.GetString("KM_IMP_TYPKENNFELD_WAHL", resourceCulture);
            }
        }
        
        public static string KM_IMP_VERDICHTER_UNBEKANNT {
            get {
                return ResourceManager.GetString("KM_IMP_VERDICHTER_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KM_IMP_ZEILE {
            get {
                return ResourceManager.GetString("KM_IMP_ZEILE", resourceCulture);
            }
        }
        
        public static string KM_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("KM_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        public static string KM_KENNLINIE_ANZAHL {
            get {
                return ResourceManager.GetString("KM_KENNLINIE_ANZAHL", resourceCulture);
            }
        }
        
        public static string KM_KENNLINIE_ENTFERNEN {
            get {
                return ResourceManager.GetString("KM_KENNLINIE_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string KM_KENNLINIE_LEER {
            get {
                return ResourceManager.GetString("KM_KENNLINIE_LEER", resourceCulture);
            }
        }
        
        public static string KM_KENNLINIE_NEU {
            get {
                return ResourceManager.GetString("KM_KENNLINIE_NEU", resourceCulture);
            }
        }
        
        public static string KM_KENNLINIE_PUNKT {
            get {
                return ResourceManager.GetString("KM_KENNLINIE_PUNKT", resourceCulture);
            }
        }
        
        public static string KM_KENNLINIE_RASTER {
            get {
                return ResourceManager.GetString("KM_KENNLINIE_RASTER", resourceCulture);
            }
        }
        
        public static string KM_KF_ACHSEN {
            get {
                return ResourceManager.GetString("KM_KF_ACHSEN", resourceCulture);
            }
        }
        
        public static string KM_KF_BEARBEITEN {
            get {
                return ResourceManager.GetString("KM_KF_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string KM_KF_BILD_LEER {
            get {
                return ResourceManager.GetString("KM_KF_BILD_LEER", resourceCulture);
            }
        }
        
        public static string KM_KF_HERKUNFT {
            get {
                return ResourceManager.GetString("KM_KF_HERKUNFT", resourceCulture);
            }
        }
        
        public static string KM_KF_NENNPUNKT {
            get {
                return ResourceManager.GetString("KM_KF_NENNPUNKT", resourceCulture);
            }
        }
        
        public static string KM_KF_STUETZSTELLEN {
            get {
                return ResourceManager.GetString("KM_KF_STUETZSTELLEN", resourceCulture);
            }
        }
        
        public static string KM_KF_TAFEL {
            get {
                return ResourceManager.GetString("KM_KF_TAFEL", resourceCulture);
            }
        }
        
        public static string KM_KF_ZELLE {
            get {
                return ResourceManager.GetString("KM_KF_ZELLE", resourceCulture);
            }
        }
        
        public static string KM_KL_ACHSE_AUSSEN {
            get {
                return ResourceManager.GetString("KM_KL_ACHSE_AUSSEN", resourceCulture);
            }
        }
        
        public static string KM_KL_ACHSE_EER {
            get {
                return ResourceManager.GetString("KM_KL_ACHSE_EER", resourceCulture);
            }
        }
        
        public static string KM_KL_ACHSE_LEISTUNG {
            get {
                return ResourceManager.GetString("KM_KL_ACHSE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KM_KL_ACHSE_RUECKKUEHL {
            get {
                return ResourceManager.GetString("KM_KL_ACHSE_RUECKKUEHL", resourceCulture);
            }
        }
        
        public static string KM_KL_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("KM_KL_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string KM_KL_PLATZHALTER {
            get {
                return ResourceManager.GetString("KM_KL_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string KM_KL_REITER_EER {
            get {
                return ResourceManager.GetString("KM_KL_REITER_EER", resourceCulture);
            }
        }
        
        public static string KM_KL_REITER_LEISTUNG {
            get {
                return ResourceManager.GetString("KM_KL_REITER_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KM_KL_TITEL_EER {
            get {
                return ResourceManager.GetString("KM_KL_TITEL_EER", resourceCulture);
            }
        }
        
        public static string KM_KL_TITEL_LEISTUNG {
            get {
                return ResourceManager.GetString("KM_KL_TITEL_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KM_KMT_GWP_ABWEICHUNG {
            get {
                return ResourceManager.GetString("KM_KMT_GWP_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string KM_KMT_GWP_GERAET {
            get {
                return ResourceManager.GetString("KM_KMT_GWP_GERAET", resourceCulture);
            }
        }
        
        public static string KM_KMT_GWP_TABELLE {
            get {
                return ResourceManager.GetString("KM_KMT_GWP_TABELLE", resourceCulture);
            }
        }
        
        public static string KM_KMT_GWP_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KM_KMT_GWP_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KM_KMT_GWP_UEBERNEHMEN_TIP {
            get {
                return ResourceManager.GetString("KM_KMT_GWP_UEBERNEHMEN_TIP", resourceCulture);
            }
        }
        
        public static string KM_KMT_KEINS {
            get {
                return ResourceManager.GetString("KM_KMT_KEINS", resourceCulture);
            }
        }
        
        public static string KM_KMT_NICHT_ZUGEORDNET {
            get {
                return ResourceManager.GetString("KM_KMT_NICHT_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string KM_KMT_OHNE_ZUORDNUNG {
            get {
                return ResourceManager.GetString("KM_KMT_OHNE_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string KM_LBL_ANLAGE_ANZAHL {
            get {
                return ResourceManager.GetString("KM_LBL_ANLAGE_ANZAHL", resourceCulture);
            }
        }
        
        public static string KM_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("KM_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string KM_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("KM_LBL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string KM_LBL_FIRMA {
            get {
                return ResourceManager.GetString("KM_LBL_FIRMA", resourceCulture);
            }
        }
        
        public static string KM_LBL_FK_AUSSEN {
            get {
                return ResourceManager.GetString("KM_LBL_FK_AUSSEN", resourceCulture);
            }
        }
        
        public static string KM_LBL_FK_HILFSSTROM {
            get {
                return ResourceManager.GetString("KM_LBL_FK_HILFSSTROM", resourceCulture);
            }
        }
        
        public static string KM_LBL_FK_LEISTUNG {
            get {
                return ResourceManager.GetString("KM_LBL_FK_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KM_LBL_FK_RUECKLAUF {
            get {
                return ResourceManager.GetString("KM_LBL_FK_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string KM_LBL_FUELLMENGE {
            get {
                return ResourceManager.GetString("KM_LBL_FUELLMENGE", resourceCulture);
            }
        }
        
        public static string KM_LBL_GERAETEART {
            get {
                return ResourceManager.GetString("KM_LBL_GERAETEART", resourceCulture);
            }
        }
        
        public static string KM_LBL_GWP {
            get {
                return ResourceManager.GetString("KM_LBL_GWP", resourceCulture);
            }
        }
        
        public static string KM_LBL_HILFSSTROM {
            get {
                return ResourceManager.GetString("KM_LBL_HILFSSTROM", resourceCulture);
            }
        }
        
        public static string KM_LBL_ID_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("KM_LBL_ID_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string KM_LBL_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("KM_LBL_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string KM_LBL_KALTWASSER_MIN {
            get {
                return ResourceManager.GetString("KM_LBL_KALTWASSER_MIN", resourceCulture);
            }
        }
        
        public static string KM_LBL_KENNFELD_RANDWEG {
            get {
                return ResourceManager.GetString("KM_LBL_KENNFELD_RANDWEG", resourceCulture);
            }
        }
        
        public static string KM_LBL_MINDESTTEILLAST {
            get {
                return ResourceManager.GetString("KM_LBL_MINDESTTEILLAST", resourceCulture);
            }
        }
        
        public static string KM_LBL_NENNKAELTELEISTUNG {
            get {
                return ResourceManager.GetString("KM_LBL_NENNKAELTELEISTUNG", resourceCulture);
            }
        }
        
        public static string KM_LBL_NENN_EER {
            get {
                return ResourceManager.GetString("KM_LBL_NENN_EER", resourceCulture);
            }
        }
        
        public static string KM_LBL_RUECKKUEHLART {
            get {
                return ResourceManager.GetString("KM_LBL_RUECKKUEHLART", resourceCulture);
            }
        }
        
        public static string KM_LBL_SAISONKENNZAHL {
            get {
                return ResourceManager.GetString("KM_LBL_SAISONKENNZAHL", resourceCulture);
            }
        }
        
        public static string KM_LBL_SAISON_ART {
            get {
                return ResourceManager.GetString("KM_LBL_SAISON_ART", resourceCulture);
            }
        }
        
        public static string KM_LBL_TAKTVERLUST_CD {
            get {
                return ResourceManager.GetString("KM_LBL_TAKTVERLUST_CD", resourceCulture);
            }
        }
        
        public static string KM_LBL_TEILLASTKURVE_A {
            get {
                return ResourceManager.GetString("KM_LBL_TEILLASTKURVE_A", resourceCulture);
            }
        }
        
        public static string KM_LBL_TEILLASTKURVE_B {
            get {
                return ResourceManager.GetString("KM_LBL_TEILLASTKURVE_B", resourceCulture);
            }
        }
        
        public static string KM_LBL_TEILLASTKURVE_C {
            get {
                return ResourceManager.GetString("KM_LBL_TEILLASTKURVE_C", resourceCulture);
            }
        }
        
        public static string KM_LBL_TEILLASTKURVE_LASTGRAD_MIN {
            get {
                return ResourceManager.GetString("KM_LBL_TEILLASTKURVE_LASTGRAD_MIN", resourceCulture);
            }
        }
        
        public static string KM_LBL_TEILLAST_WEG {
            get {
                return ResourceManager.GetString("KM_LBL_TEILLAST_WEG", resourceCulture);
            }
        }
        
        public static string KM_LBL_TYP {
            get {
                return ResourceManager.GetString("KM_LBL_TYP", resourceCulture);
            }
        }
        
        public static string KM_LBL_TYPKENNFELD {
            get {
                return ResourceManager.GetString("KM_LBL_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string KM_LBL_VERDICHTERREGELUNG {
            get {
                return ResourceManager.GetString("KM_LBL_VERDICHTERREGELUNG", resourceCulture);
            }
        }
        
        public static string KM_LEER {
            get {
                return ResourceManager.GetString("KM_LEER", resourceCulture);
            }
        }
        
        public static string KM_LESE_FGAS {
            get {
                return ResourceManager.GetString("KM_LESE_FGAS", resourceCulture);
            }
        }
        
        public static string KM_LESE_GWP {
            get {
                return ResourceManager.GetString("KM_LESE_GWP", resourceCulture);
            }
        }
        
        public static string KM_LESE_KEIN_FGAS {
            get {
                return ResourceManager.GetString("KM_LESE_KEIN_FGAS", resourceCulture);
            }
        }
        
        public static string KM_LESE_NATUERLICH {
            get {
                return ResourceManager.GetString("KM_LESE_NATUERLICH", resourceCulture);
            }
        }
        
        public static string KM_LESE_PFAS {
            get {
                return ResourceManager.GetString("KM_LESE_PFAS", resourceCulture);
            }
        }
        
        public static string KM_LESE_PFAS_BESTANDTEIL {
            get {
                return ResourceManager.GetString("KM_LESE_PFAS_BESTANDTEIL", resourceCulture);
            }
        }
        
        public static string KM_LESE_PFAS_KEIN {
            get {
                return ResourceManager.GetString("KM_LESE_PFAS_KEIN", resourceCulture);
            }
        }
        
        public static string KM_LESE_SICHERHEITSGRUPPE {
            get {
                return ResourceManager.GetString("KM_LESE_SICHERHEITSGRUPPE", resourceCulture);
            }
        }
        
        public static string KM_LESE_STATUS {
            get {
                return ResourceManager.GetString("KM_LESE_STATUS", resourceCulture);
            }
        }
        
        public static string KM_MSG_ANGELEGT {
            get {
                return ResourceManager.GetString("KM_MSG_ANGELEGT", resourceCulture);
            }
        }
        
        public static string KM_MSG_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("KM_MSG_AUSGELIEFERT", resourceCulture);
            }
        }
        
        public static string KM_MSG_AUSKUNFT_EINGABE {
            get {
                return ResourceManager.GetString("KM_MSG_AUSKUNFT_EINGABE", resourceCulture);
            }
        }
        
        public static string KM_MSG_AUSKUNFT_KEIN_KENNFELD {
            get {
                return ResourceManager.GetString("KM_MSG_AUSKUNFT_KEIN_KENNFELD", resourceCulture);
            }
        }
        
        public static string KM_MSG_FEHLER {
            get {
                return ResourceManager.GetString("KM_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string KM_MSG_FREIKUEHLUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_FREIKUEHLUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("KM_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string KM_MSG_GERAETEART_DX_LUFT {
            get {
                return ResourceManager.GetString("KM_MSG_GERAETEART_DX_LUFT", resourceCulture);
            }
        }
        
        public static string KM_MSG_GERAETEART_FREIKUEHLUNG_LUFT {
            get {
                return ResourceManager.GetString("KM_MSG_GERAETEART_FREIKUEHLUNG_LUFT", resourceCulture);
            }
        }
        
        public static string KM_MSG_GERAETEART_RUECKKUEHLART {
            get {
                return ResourceManager.GetString("KM_MSG_GERAETEART_RUECKKUEHLART", resourceCulture);
            }
        }
        
        public static string KM_MSG_GERAETEART_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_GERAETEART_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_IMPORT_PLATTFORM {
            get {
                return ResourceManager.GetString("KM_MSG_IMPORT_PLATTFORM", resourceCulture);
            }
        }
        
        public static string KM_MSG_KAELTEMITTEL_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_KAELTEMITTEL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_KENNLINIE_DOPPELT {
            get {
                return ResourceManager.GetString("KM_MSG_KENNLINIE_DOPPELT", resourceCulture);
            }
        }
        
        public static string KM_MSG_KENNLINIE_TEMPERATUR_LEER {
            get {
                return ResourceManager.GetString("KM_MSG_KENNLINIE_TEMPERATUR_LEER", resourceCulture);
            }
        }
        
        public static string KM_MSG_KENNLINIE_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_KENNLINIE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_KURVE_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("KM_MSG_KURVE_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string KM_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("KM_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string KM_MSG_NAME_LEER {
            get {
                return ResourceManager.GetString("KM_MSG_NAME_LEER", resourceCulture);
            }
        }
        
        public static string KM_MSG_NENNWERT_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_NENNWERT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_NENN_EER_ABWEICHUNG {
            get {
                return ResourceManager.GetString("KM_MSG_NENN_EER_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string KM_MSG_RANDWEG_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_RANDWEG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_RUECKKUEHLART_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_RUECKKUEHLART_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_SAISONKENNZAHL_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_SAISONKENNZAHL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_SKALIEREN_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_SKALIEREN_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_TEILLASTANTEIL_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_MSG_TEILLASTANTEIL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_TEILLASTKURVE_BEIWERTE {
            get {
                return ResourceManager.GetString("KM_MSG_TEILLASTKURVE_BEIWERTE", resourceCulture);
            }
        }
    }
}
