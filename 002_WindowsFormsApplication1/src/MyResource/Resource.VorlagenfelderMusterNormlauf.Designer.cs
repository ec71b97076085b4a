namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string VF_KNOPF_HINWEIS_SCHALTER {
            get {
                return ResourceManager.GetString("VF_KNOPF_HINWEIS_SCHALTER", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_HINWEIS_STAND {
            get {
                return ResourceManager.GetString("VF_KNOPF_HINWEIS_STAND", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_HINWEIS_STAND_BILD {
            get {
                return ResourceManager.GetString("VF_KNOPF_HINWEIS_STAND_BILD", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_KONTEXT {
            get {
                return ResourceManager.GetString("VF_KNOPF_KONTEXT", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_KOPIEREN {
            get {
                return ResourceManager.GetString("VF_KNOPF_KOPIEREN", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_KOPIERT {
            get {
                return ResourceManager.GetString("VF_KNOPF_KOPIERT", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_LBL_TEXT {
            get {
                return ResourceManager.GetString("VF_KNOPF_LBL_TEXT", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_LEER {
            get {
                return ResourceManager.GetString("VF_KNOPF_LEER", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_LEER_BLEIBT {
            get {
                return ResourceManager.GetString("VF_KNOPF_LEER_BLEIBT", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_NICHT_EXCEL {
            get {
                return ResourceManager.GetString("VF_KNOPF_NICHT_EXCEL", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_NUR_EXCEL {
            get {
                return ResourceManager.GetString("VF_KNOPF_NUR_EXCEL", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_OHNE_ABLAGE {
            get {
                return ResourceManager.GetString("VF_KNOPF_OHNE_ABLAGE", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_POSITION {
            get {
                return ResourceManager.GetString("VF_KNOPF_POSITION", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_POSITION_HINWEIS {
            get {
                return ResourceManager.GetString("VF_KNOPF_POSITION_HINWEIS", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_STUFE_AEHNLICH {
            get {
                return ResourceManager.GetString("VF_KNOPF_STUFE_AEHNLICH", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_STUFE_ENTSPRICHT {
            get {
                return ResourceManager.GetString("VF_KNOPF_STUFE_ENTSPRICHT", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_TITEL {
            get {
                return ResourceManager.GetString("VF_KNOPF_TITEL", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_ZUSATZ {
            get {
                return ResourceManager.GetString("VF_KNOPF_ZUSATZ", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_BESTE_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("VF_MUSTER_BESTE_WIRTSCHAFT", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_BILD_ENERGIEVERGLEICH {
            get {
                return ResourceManager.GetString("VF_MUSTER_BILD_ENERGIEVERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_BILD_SIMULATION {
            get {
                return ResourceManager.GetString("VF_MUSTER_BILD_SIMULATION", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_BILD_VERGLEICH_BALKEN {
            get {
                return ResourceManager.GetString("VF_MUSTER_BILD_VERGLEICH_BALKEN", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_HAT_BILD_ENERGIEVERGLEICH {
            get {
                return ResourceManager.GetString("VF_MUSTER_HAT_BILD_ENERGIEVERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_HAT_BILD_SIMULATION {
            get {
                return ResourceManager.GetString("VF_MUSTER_HAT_BILD_SIMULATION", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_HAT_BILD_VERGLEICH_BALKEN {
            get {
                return ResourceManager.GetString("VF_MUSTER_HAT_BILD_VERGLEICH_BALKEN", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_HAT_TABELLE {
            get {
                return ResourceManager.GetString("VF_MUSTER_HAT_TABELLE", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_KENNZAHL_BESCHRIFTUNG {
            get {
                return ResourceManager.GetString("VF_MUSTER_KENNZAHL_BESCHRIFTUNG", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_KENNZAHL_EINHEIT {
            get {
                return ResourceManager.GetString("VF_MUSTER_KENNZAHL_EINHEIT", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAMM_KENNZAHL {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAMM_KENNZAHL", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAMM_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAMM_WIRTSCHAFT", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAND_A {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAND_A", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAND_B {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAND_B", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAND_DELTA {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAND_DELTA", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAND_DELTA_PROZENT {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAND_DELTA_PROZENT", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAND_KENNZAHL {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAND_KENNZAHL", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAND_POSITION {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAND_POSITION", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAND_POSITIONEN {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAND_POSITIONEN", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAND_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAND_WIRTSCHAFT", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_STAND_WIRTSCHAFT_GRUND {
            get {
                return ResourceManager.GetString("VF_MUSTER_STAND_WIRTSCHAFT_GRUND", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_SZENARIO_ANNAHMEN {
            get {
                return ResourceManager.GetString("VF_MUSTER_SZENARIO_ANNAHMEN", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_SZENARIO_NAME {
            get {
                return ResourceManager.GetString("VF_MUSTER_SZENARIO_NAME", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_SZENARIO_TRAEGERPREISE {
            get {
                return ResourceManager.GetString("VF_MUSTER_SZENARIO_TRAEGERPREISE", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_TABELLE_KENNDATEN {
            get {
                return ResourceManager.GetString("VF_MUSTER_TABELLE_KENNDATEN", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_TABELLE_VERGLEICH {
            get {
                return ResourceManager.GetString("VF_MUSTER_TABELLE_VERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_VARIANTE_POSITION {
            get {
                return ResourceManager.GetString("VF_MUSTER_VARIANTE_POSITION", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_VARIANTE_POSITIONEN {
            get {
                return ResourceManager.GetString("VF_MUSTER_VARIANTE_POSITIONEN", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_VERGLEICH_MAXIMUM {
            get {
                return ResourceManager.GetString("VF_MUSTER_VERGLEICH_MAXIMUM", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_VERGLEICH_MINIMUM {
            get {
                return ResourceManager.GetString("VF_MUSTER_VERGLEICH_MINIMUM", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_VERGLEICH_SPANNE {
            get {
                return ResourceManager.GetString("VF_MUSTER_VERGLEICH_SPANNE", resourceCulture);
            }
        }
        
        public static string VF_MUSTER_WIRTSCHAFT_PARAMETER {
            get {
                return ResourceManager.GetString("VF_MUSTER_WIRTSCHAFT_PARAMETER", resourceCulture);
            }
        }
        
        public static string VF_MUSTER__TABELLE {
            get {
                return ResourceManager.GetString("VF_MUSTER__TABELLE", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__ABWEICHUNGEN {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__ABWEICHUNGEN", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__AMPEL {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__AMPEL", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__BESTANDEN {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__BESTANDEN", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__BEZUGSWERT {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__BEZUGSWERT", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__FENSTER {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__FENSTER", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__FLAECHE {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__FLAECHE", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__GEBAEUDE {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__GEBAEUDE", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__GRENZWERT_KH {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__GRENZWERT_KH", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__HEIZSOLLWERT {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__HEIZSOLLWERT", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__KH {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__KH", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__LAST_NENNWERT {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__LAST_NENNWERT", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__LUFTWECHSEL_GRUND {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__LUFTWECHSEL_GRUND", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__LUFTWECHSEL_TAG {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__LUFTWECHSEL_TAG", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__LUFTWECHSEL_WOCHE {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__LUFTWECHSEL_WOCHE", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__NACHTLUEFTUNG {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__NACHTLUEFTUNG", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__NACHTLUFTWECHSEL {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__NACHTLUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__NORMKLIMAREGION {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__NORMKLIMAREGION", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__PROGRAMMFASSUNG {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__PROGRAMMFASSUNG", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__RANDBEDINGUNGEN {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__RANDBEDINGUNGEN", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__SCHWELLEN {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__SCHWELLEN", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__SOMMERKLIMAREGION {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__SOMMERKLIMAREGION", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__SOMMERLUEFTUNGSSTUNDEN {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__SOMMERLUEFTUNGSSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__STUNDEN_0 {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__STUNDEN_0", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__STUNDEN_2 {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__STUNDEN_2", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__STUNDEN_4 {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__STUNDEN_4", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__VERWENDUNG {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__VERWENDUNG", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__VOLUMEN {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__VOLUMEN", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__VORHANDEN {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__VORHANDEN", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__ZEITSTEMPEL {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__ZEITSTEMPEL", resourceCulture);
            }
        }
        
        public static string VF_NORMLAUF4108__ZONE {
            get {
                return ResourceManager.GetString("VF_NORMLAUF4108__ZONE", resourceCulture);
            }
        }
        
        public static string VF_ORT_AUTARKIE {
            get {
                return ResourceManager.GetString("VF_ORT_AUTARKIE", resourceCulture);
            }
        }
        
        public static string VF_ORT_AUTARKIE_MONATE {
            get {
                return ResourceManager.GetString("VF_ORT_AUTARKIE_MONATE", resourceCulture);
            }
        }
        
        public static string VF_ORT_BILANZ {
            get {
                return ResourceManager.GetString("VF_ORT_BILANZ", resourceCulture);
            }
        }
        
        public static string VF_ORT_ENERGIEFLUSS {
            get {
                return ResourceManager.GetString("VF_ORT_ENERGIEFLUSS", resourceCulture);
            }
        }
        
        public static string VF_ORT_ENERGIEVERGLEICH {
            get {
                return ResourceManager.GetString("VF_ORT_ENERGIEVERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_ORT_ERGEBNISBILD {
            get {
                return ResourceManager.GetString("VF_ORT_ERGEBNISBILD", resourceCulture);
            }
        }
        
        public static string VF_ORT_KENNZAHLTAFEL {
            get {
                return ResourceManager.GetString("VF_ORT_KENNZAHLTAFEL", resourceCulture);
            }
        }
        
        public static string VF_ORT_KENNZAHL_RECHENWEG {
            get {
                return ResourceManager.GetString("VF_ORT_KENNZAHL_RECHENWEG", resourceCulture);
            }
        }
        
        public static string VF_ORT_KESSELTAFEL {
            get {
                return ResourceManager.GetString("VF_ORT_KESSELTAFEL", resourceCulture);
            }
        }
        
        public static string VF_ORT_KOMPONENTEN {
            get {
                return ResourceManager.GetString("VF_ORT_KOMPONENTEN", resourceCulture);
            }
        }
        
        public static string VF_ORT_KOSTEN {
            get {
                return ResourceManager.GetString("VF_ORT_KOSTEN", resourceCulture);
            }
        }
        
        public static string VF_ORT_KUCHEN {
            get {
                return ResourceManager.GetString("VF_ORT_KUCHEN", resourceCulture);
            }
        }
        
        public static string VF_ORT_NUR_EXCEL_KENNZAHLEN {
            get {
                return ResourceManager.GetString("VF_ORT_NUR_EXCEL_KENNZAHLEN", resourceCulture);
            }
        }
        
        public static string VF_ORT_NUR_EXCEL_MONATSWERTE {
            get {
                return ResourceManager.GetString("VF_ORT_NUR_EXCEL_MONATSWERTE", resourceCulture);
            }
        }
        
        public static string VF_ORT_NUR_EXCEL_PARAMETER {
            get {
                return ResourceManager.GetString("VF_ORT_NUR_EXCEL_PARAMETER", resourceCulture);
            }
        }
        
        public static string VF_ORT_NUR_EXCEL_VERGLEICH {
            get {
                return ResourceManager.GetString("VF_ORT_NUR_EXCEL_VERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_ORT_NUR_EXCEL_VERLAUF {
            get {
                return ResourceManager.GetString("VF_ORT_NUR_EXCEL_VERLAUF", resourceCulture);
            }
        }
        
        public static string VF_ORT_SENSITIVITAET {
            get {
                return ResourceManager.GetString("VF_ORT_SENSITIVITAET", resourceCulture);
            }
        }
        
        public static string VF_ORT_SIMULATIONSBILD {
            get {
                return ResourceManager.GetString("VF_ORT_SIMULATIONSBILD", resourceCulture);
            }
        }
        
        public static string VF_ORT_SOLARDECKUNG {
            get {
                return ResourceManager.GetString("VF_ORT_SOLARDECKUNG", resourceCulture);
            }
        }
        
        public static string VF_ORT_SPEICHERLAUF {
            get {
                return ResourceManager.GetString("VF_ORT_SPEICHERLAUF", resourceCulture);
            }
        }
        
        public static string VF_ORT_SPEICHERTEMPERATUREN {
            get {
                return ResourceManager.GetString("VF_ORT_SPEICHERTEMPERATUREN", resourceCulture);
            }
        }
        
        public static string VF_ORT_SPEICHERVERLAUF {
            get {
                return ResourceManager.GetString("VF_ORT_SPEICHERVERLAUF", resourceCulture);
            }
        }
        
        public static string VF_ORT_STROMGANG {
            get {
                return ResourceManager.GetString("VF_ORT_STROMGANG", resourceCulture);
            }
        }
        
        public static string VF_ORT_VARIANTEN {
            get {
                return ResourceManager.GetString("VF_ORT_VARIANTEN", resourceCulture);
            }
        }
        
        public static string VF_ORT_WAERMEGANG {
            get {
                return ResourceManager.GetString("VF_ORT_WAERMEGANG", resourceCulture);
            }
        }
        
        public static string VF_ORT_WIRKUNGEN {
            get {
                return ResourceManager.GetString("VF_ORT_WIRKUNGEN", resourceCulture);
            }
        }
        
        public static string VF_ORT_ZAHLUNGSREIHEN {
            get {
                return ResourceManager.GetString("VF_ORT_ZAHLUNGSREIHEN", resourceCulture);
            }
        }
        
        public static string VF_PROJEKT__ANGELEGT {
            get {
                return ResourceManager.GetString("VF_PROJEKT__ANGELEGT", resourceCulture);
            }
        }
        
        public static string VF_PROJEKT__BEARBEITER {
            get {
                return ResourceManager.GetString("VF_PROJEKT__BEARBEITER", resourceCulture);
            }
        }
        
        public static string VF_PROJEKT__BESCHREIBUNG {
            get {
                return ResourceManager.GetString("VF_PROJEKT__BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string VF_PROJEKT__GEAENDERT {
            get {
                return ResourceManager.GetString("VF_PROJEKT__GEAENDERT", resourceCulture);
            }
        }
        
        public static string VF_PROJEKT__KLIMAREGION {
            get {
                return ResourceManager.GetString("VF_PROJEKT__KLIMAREGION", resourceCulture);
            }
        }
        
        public static string VF_PROJEKT__KUNDE {
            get {
                return ResourceManager.GetString("VF_PROJEKT__KUNDE", resourceCulture);
            }
        }
        
        public static string VF_PROJEKT__NAME {
            get {
                return ResourceManager.GetString("VF_PROJEKT__NAME", resourceCulture);
            }
        }
        
        public static string VF_PROJEKT__SIMULATIONSSTAND {
            get {
                return ResourceManager.GetString("VF_PROJEKT__SIMULATIONSSTAND", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_AENDERUNGEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_AENDERUNGEN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_AENDERUNGEN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_AENDERUNGEN_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ANGABE_TUN_ENTFERNEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_ANGABE_TUN_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ANGABE_TUN_LISTE {
            get {
                return ResourceManager.GetString("VF_PRUEF_ANGABE_TUN_LISTE", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ANGABE_TUN_VORSCHLAG {
            get {
                return ResourceManager.GetString("VF_PRUEF_ANGABE_TUN_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ANGABE_UNBEKANNT {
            get {
                return ResourceManager.GetString("VF_PRUEF_ANGABE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ANGABE_UNPASSEND {
            get {
                return ResourceManager.GetString("VF_PRUEF_ANGABE_UNPASSEND", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ANGABE_UNPASSEND_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_ANGABE_UNPASSEND_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ANHANG_E_STELLE {
            get {
                return ResourceManager.GetString("VF_PRUEF_ANHANG_E_STELLE", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ANHANG_E_STELLE_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_ANHANG_E_STELLE_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_BILD {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_BILD", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_BLATT {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_BLATT", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_BLOCK {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_BLOCK", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_DATUM {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_DATUM", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_KAPITEL {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_KAPITEL", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_LISTE {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_LISTE", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_SCHALTER {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_SCHALTER", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_TABELLE {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_TABELLE", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_TEXT {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_TEXT", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_ART_ZAHL {
            get {
                return ResourceManager.GetString("VF_PRUEF_ART_ZAHL", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BILDRAHMEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BILDRAHMEN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BILDRAHMEN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BILDRAHMEN_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_ALLEIN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_ALLEIN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_ALLEIN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_ALLEIN_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_BEREICH {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_BEREICH", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_BEREICH_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_BEREICH_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_ENDE {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_ENDE", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_ENDE_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_ENDE_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_NICHT_UNTERSTUETZT {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_NICHT_UNTERSTUETZT", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_NICHT_UNTERSTUETZT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_NICHT_UNTERSTUETZT_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_OFFEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_OFFEN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_OFFEN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_OFFEN_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_TABELLE {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_TABELLE", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_TABELLE_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_TABELLE_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_TIEFE {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_TIEFE", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_TIEFE_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_TIEFE_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_VERBUNDEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_VERBUNDEN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BLOCK_VERBUNDEN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BLOCK_VERBUNDEN_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_DATUMSFELD {
            get {
                return ResourceManager.GetString("VF_PRUEF_DATUMSFELD", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_DATUMSFELD_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_DATUMSFELD_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_EXTERN {
            get {
                return ResourceManager.GetString("VF_PRUEF_EXTERN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_EXTERN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_EXTERN_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_FASSUNG_ALT {
            get {
                return ResourceManager.GetString("VF_PRUEF_FASSUNG_ALT", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_FASSUNG_ALT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_FASSUNG_ALT_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_FASSUNG_NEU {
            get {
                return ResourceManager.GetString("VF_PRUEF_FASSUNG_NEU", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_FASSUNG_NEU_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_FASSUNG_NEU_TUN", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_FORMAT {
            get {
                return ResourceManager.GetString("VF_PRUEF_FORMAT", resourceCulture);
            }
        }
        
        public static string VF_PRUEF_FORMAT_DOC {
            get {
                return ResourceManager.GetString("VF_PRUEF_FORMAT_DOC", resourceCulture);
            }
        }
    }
}
