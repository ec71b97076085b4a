namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string BTE_SP_DICKE {
            get {
                return ResourceManager.GetString("BTE_SP_DICKE", resourceCulture);
            }
        }
        
        public static string BTE_SP_FLAECHE {
            get {
                return ResourceManager.GetString("BTE_SP_FLAECHE", resourceCulture);
            }
        }
        
        public static string BTE_SP_GRUND {
            get {
                return ResourceManager.GetString("BTE_SP_GRUND", resourceCulture);
            }
        }
        
        public static string BTE_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("BTE_SP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string BTE_SP_LAMBDA {
            get {
                return ResourceManager.GetString("BTE_SP_LAMBDA", resourceCulture);
            }
        }
        
        public static string BTE_SP_WERT {
            get {
                return ResourceManager.GetString("BTE_SP_WERT", resourceCulture);
            }
        }
        
        public static string BTE_SP_ZEILE {
            get {
                return ResourceManager.GetString("BTE_SP_ZEILE", resourceCulture);
            }
        }
        
        public static string BTE_SP_ZONE {
            get {
                return ResourceManager.GetString("BTE_SP_ZONE", resourceCulture);
            }
        }
        
        public static string BTE_STATUS_GEAENDERT {
            get {
                return ResourceManager.GetString("BTE_STATUS_GEAENDERT", resourceCulture);
            }
        }
        
        public static string BTE_SW_FREI_HINWEIS {
            get {
                return ResourceManager.GetString("BTE_SW_FREI_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTE_SW_INHOMOGEN {
            get {
                return ResourceManager.GetString("BTE_SW_INHOMOGEN", resourceCulture);
            }
        }
        
        public static string BTE_SW_KATALOG {
            get {
                return ResourceManager.GetString("BTE_SW_KATALOG", resourceCulture);
            }
        }
        
        public static string BTE_SW_MEHR {
            get {
                return ResourceManager.GetString("BTE_SW_MEHR", resourceCulture);
            }
        }
        
        public static string BTE_SW_PROJEKT {
            get {
                return ResourceManager.GetString("BTE_SW_PROJEKT", resourceCulture);
            }
        }
        
        public static string BTE_SW_SUCHE {
            get {
                return ResourceManager.GetString("BTE_SW_SUCHE", resourceCulture);
            }
        }
        
        public static string BTE_SW_TITEL {
            get {
                return ResourceManager.GetString("BTE_SW_TITEL", resourceCulture);
            }
        }
        
        public static string BTE_SW_ZELLE {
            get {
                return ResourceManager.GetString("BTE_SW_ZELLE", resourceCulture);
            }
        }
        
        public static string BTE_SYNONYME_KEINE {
            get {
                return ResourceManager.GetString("BTE_SYNONYME_KEINE", resourceCulture);
            }
        }
        
        public static string BTE_SYNONYM_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("BTE_SYNONYM_AUSGELIEFERT", resourceCulture);
            }
        }
        
        public static string BTE_TF_HL_ART {
            get {
                return ResourceManager.GetString("BTE_TF_HL_ART", resourceCulture);
            }
        }
        
        public static string BTE_TF_HL_EINGABE {
            get {
                return ResourceManager.GetString("BTE_TF_HL_EINGABE", resourceCulture);
            }
        }
        
        public static string BTE_TF_HL_KELLER_FUSSNOTE {
            get {
                return ResourceManager.GetString("BTE_TF_HL_KELLER_FUSSNOTE", resourceCulture);
            }
        }
        
        public static string BTE_TF_HL_KELLER_GESPEICHERT {
            get {
                return ResourceManager.GetString("BTE_TF_HL_KELLER_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string BTE_TF_HL_KELLER_MIT {
            get {
                return ResourceManager.GetString("BTE_TF_HL_KELLER_MIT", resourceCulture);
            }
        }
        
        public static string BTE_TF_HL_KELLER_OHNE {
            get {
                return ResourceManager.GetString("BTE_TF_HL_KELLER_OHNE", resourceCulture);
            }
        }
        
        public static string BTE_TF_HL_KELLER_ZEILE {
            get {
                return ResourceManager.GetString("BTE_TF_HL_KELLER_ZEILE", resourceCulture);
            }
        }
        
        public static string BTE_TF_HL_NEIGUNG {
            get {
                return ResourceManager.GetString("BTE_TF_HL_NEIGUNG", resourceCulture);
            }
        }
        
        public static string BTE_TF_MARKE_VORSCHLAG {
            get {
                return ResourceManager.GetString("BTE_TF_MARKE_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BTE_TF_PLATZHALTER_VORSCHLAG {
            get {
                return ResourceManager.GetString("BTE_TF_PLATZHALTER_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BTE_TF_VORSCHLAG_TITEL {
            get {
                return ResourceManager.GetString("BTE_TF_VORSCHLAG_TITEL", resourceCulture);
            }
        }
        
        public static string BTE_TF_VORSCHLAG_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BTE_TF_VORSCHLAG_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string BTE_TITEL {
            get {
                return ResourceManager.GetString("BTE_TITEL", resourceCulture);
            }
        }
        
        public static string BTE_TITEL_NICHTS_ZURUECK {
            get {
                return ResourceManager.GetString("BTE_TITEL_NICHTS_ZURUECK", resourceCulture);
            }
        }
        
        public static string BTE_UBART_AUFGESTAENDERT {
            get {
                return ResourceManager.GetString("BTE_UBART_AUFGESTAENDERT", resourceCulture);
            }
        }
        
        public static string BTE_UBART_DACHRAUM_GEDAEMMT {
            get {
                return ResourceManager.GetString("BTE_UBART_DACHRAUM_GEDAEMMT", resourceCulture);
            }
        }
        
        public static string BTE_UBART_DACHRAUM_UNGEDAEMMT {
            get {
                return ResourceManager.GetString("BTE_UBART_DACHRAUM_UNGEDAEMMT", resourceCulture);
            }
        }
        
        public static string BTE_UBART_GLASVORBAU_EINFACH {
            get {
                return ResourceManager.GetString("BTE_UBART_GLASVORBAU_EINFACH", resourceCulture);
            }
        }
        
        public static string BTE_UBART_GLASVORBAU_WAERMESCHUTZ {
            get {
                return ResourceManager.GetString("BTE_UBART_GLASVORBAU_WAERMESCHUTZ", resourceCulture);
            }
        }
        
        public static string BTE_UBART_GLASVORBAU_ZWEISCHEIBEN {
            get {
                return ResourceManager.GetString("BTE_UBART_GLASVORBAU_ZWEISCHEIBEN", resourceCulture);
            }
        }
        
        public static string BTE_UBART_KELLER {
            get {
                return ResourceManager.GetString("BTE_UBART_KELLER", resourceCulture);
            }
        }
        
        public static string BTE_UBART_LEER {
            get {
                return ResourceManager.GetString("BTE_UBART_LEER", resourceCulture);
            }
        }
        
        public static string BTE_UBART_NIEDRIG_BEHEIZT {
            get {
                return ResourceManager.GetString("BTE_UBART_NIEDRIG_BEHEIZT", resourceCulture);
            }
        }
        
        public static string BTE_UBART_TIEFGARAGE {
            get {
                return ResourceManager.GetString("BTE_UBART_TIEFGARAGE", resourceCulture);
            }
        }
        
        public static string BTE_UBART_TITEL {
            get {
                return ResourceManager.GetString("BTE_UBART_TITEL", resourceCulture);
            }
        }
        
        public static string BTE_UBART_UNBEHEIZT {
            get {
                return ResourceManager.GetString("BTE_UBART_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string BTE_VERGLEICH_BAUTEIL {
            get {
                return ResourceManager.GetString("BTE_VERGLEICH_BAUTEIL", resourceCulture);
            }
        }
        
        public static string BTE_VERGLEICH_QUELLE {
            get {
                return ResourceManager.GetString("BTE_VERGLEICH_QUELLE", resourceCulture);
            }
        }
        
        public static string BTE_VERWENDUNG_AUFBAU {
            get {
                return ResourceManager.GetString("BTE_VERWENDUNG_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTE_VERWENDUNG_BAUSTOFF {
            get {
                return ResourceManager.GetString("BTE_VERWENDUNG_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string BTE_VW_AUFBAU {
            get {
                return ResourceManager.GetString("BTE_VW_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTE_VW_BAUTEILE {
            get {
                return ResourceManager.GetString("BTE_VW_BAUTEILE", resourceCulture);
            }
        }
        
        public static string BTE_VW_SCHICHT {
            get {
                return ResourceManager.GetString("BTE_VW_SCHICHT", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_ABSCHNITT {
            get {
                return ResourceManager.GetString("BTE_ZEILE_ABSCHNITT", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_FEHLERSCHRANKE {
            get {
                return ResourceManager.GetString("BTE_ZEILE_FEHLERSCHRANKE", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_MITTEL {
            get {
                return ResourceManager.GetString("BTE_ZEILE_MITTEL", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_OBEN {
            get {
                return ResourceManager.GetString("BTE_ZEILE_OBEN", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_RSE {
            get {
                return ResourceManager.GetString("BTE_ZEILE_RSE", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_RSE_HINTERLUEFTET {
            get {
                return ResourceManager.GetString("BTE_ZEILE_RSE_HINTERLUEFTET", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_RSI {
            get {
                return ResourceManager.GetString("BTE_ZEILE_RSI", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_RT {
            get {
                return ResourceManager.GetString("BTE_ZEILE_RT", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_SCHICHT {
            get {
                return ResourceManager.GetString("BTE_ZEILE_SCHICHT", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_U {
            get {
                return ResourceManager.GetString("BTE_ZEILE_U", resourceCulture);
            }
        }
        
        public static string BTE_ZEILE_UNTEN {
            get {
                return ResourceManager.GetString("BTE_ZEILE_UNTEN", resourceCulture);
            }
        }
        
        public static string BTI_ANNAHME {
            get {
                return ResourceManager.GetString("BTI_ANNAHME", resourceCulture);
            }
        }
        
        public static string BTI_ANNAHME_KOPIE {
            get {
                return ResourceManager.GetString("BTI_ANNAHME_KOPIE", resourceCulture);
            }
        }
        
        public static string BTI_ANNAHME_KOPIE_HINWEIS {
            get {
                return ResourceManager.GetString("BTI_ANNAHME_KOPIE_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTI_ANNAHME_ZUSCHLAG {
            get {
                return ResourceManager.GetString("BTI_ANNAHME_ZUSCHLAG", resourceCulture);
            }
        }
        
        public static string BTI_ANNAHME_ZUSCHLAG_GESPERRT {
            get {
                return ResourceManager.GetString("BTI_ANNAHME_ZUSCHLAG_GESPERRT", resourceCulture);
            }
        }
        
        public static string BTI_ANNAHME_ZUSCHLAG_HINWEIS {
            get {
                return ResourceManager.GetString("BTI_ANNAHME_ZUSCHLAG_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTI_ART {
            get {
                return ResourceManager.GetString("BTI_ART", resourceCulture);
            }
        }
        
        public static string BTI_AUFBAU {
            get {
                return ResourceManager.GetString("BTI_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTI_AUFBAU_VORSCHLAG {
            get {
                return ResourceManager.GetString("BTI_AUFBAU_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BTI_BEHEBEN {
            get {
                return ResourceManager.GetString("BTI_BEHEBEN", resourceCulture);
            }
        }
        
        public static string BTI_BEHOBEN {
            get {
                return ResourceManager.GetString("BTI_BEHOBEN", resourceCulture);
            }
        }
        
        public static string BTI_BESTAETIGEN {
            get {
                return ResourceManager.GetString("BTI_BESTAETIGEN", resourceCulture);
            }
        }
        
        public static string BTI_BESTAETIGEN_SPERRE {
            get {
                return ResourceManager.GetString("BTI_BESTAETIGEN_SPERRE", resourceCulture);
            }
        }
        
        public static string BTI_BESTAETIGT {
            get {
                return ResourceManager.GetString("BTI_BESTAETIGT", resourceCulture);
            }
        }
        
        public static string BTI_BESTAETIGT_DAUERHAFT {
            get {
                return ResourceManager.GetString("BTI_BESTAETIGT_DAUERHAFT", resourceCulture);
            }
        }
        
        public static string BTI_FLAECHE_UNTER {
            get {
                return ResourceManager.GetString("BTI_FLAECHE_UNTER", resourceCulture);
            }
        }
        
        public static string BTI_GEWAEHLT_EINS {
            get {
                return ResourceManager.GetString("BTI_GEWAEHLT_EINS", resourceCulture);
            }
        }
        
        public static string BTI_HK_VORSCHLAG {
            get {
                return ResourceManager.GetString("BTI_HK_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BTI_H_ANLEGEN {
            get {
                return ResourceManager.GetString("BTI_H_ANLEGEN", resourceCulture);
            }
        }
        
        public static string BTI_H_ANLEGEN_VERMUTET {
            get {
                return ResourceManager.GetString("BTI_H_ANLEGEN_VERMUTET", resourceCulture);
            }
        }
        
        public static string BTI_H_AUFBAU {
            get {
                return ResourceManager.GetString("BTI_H_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTI_H_U {
            get {
                return ResourceManager.GetString("BTI_H_U", resourceCulture);
            }
        }
        
        public static string BTI_H_ZONE {
            get {
                return ResourceManager.GetString("BTI_H_ZONE", resourceCulture);
            }
        }
        
        public static string BTI_K_ANLEGEN {
            get {
                return ResourceManager.GetString("BTI_K_ANLEGEN", resourceCulture);
            }
        }
        
        public static string BTI_K_FORMULAR {
            get {
                return ResourceManager.GetString("BTI_K_FORMULAR", resourceCulture);
            }
        }
        
        public static string BTI_K_FORMULAR_HINWEIS {
            get {
                return ResourceManager.GetString("BTI_K_FORMULAR_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTI_K_FORMULAR_KURZ {
            get {
                return ResourceManager.GetString("BTI_K_FORMULAR_KURZ", resourceCulture);
            }
        }
        
        public static string BTI_K_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BTI_K_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string BTI_K_ZONE {
            get {
                return ResourceManager.GetString("BTI_K_ZONE", resourceCulture);
            }
        }
        
        public static string BTI_K_ZUORDNEN {
            get {
                return ResourceManager.GetString("BTI_K_ZUORDNEN", resourceCulture);
            }
        }
        
        public static string BTI_K_ZUORDNEN_EINS {
            get {
                return ResourceManager.GetString("BTI_K_ZUORDNEN_EINS", resourceCulture);
            }
        }
        
        public static string BTI_L_ERSATZ {
            get {
                return ResourceManager.GetString("BTI_L_ERSATZ", resourceCulture);
            }
        }
        
        public static string BTI_L_ERSATZ_LANG {
            get {
                return ResourceManager.GetString("BTI_L_ERSATZ_LANG", resourceCulture);
            }
        }
        
        public static string BTI_L_FLAECHE {
            get {
                return ResourceManager.GetString("BTI_L_FLAECHE", resourceCulture);
            }
        }
        
        public static string BTI_L_FLAECHE_LANG {
            get {
                return ResourceManager.GetString("BTI_L_FLAECHE_LANG", resourceCulture);
            }
        }
        
        public static string BTI_L_OHNE_U {
            get {
                return ResourceManager.GetString("BTI_L_OHNE_U", resourceCulture);
            }
        }
        
        public static string BTI_L_OHNE_U_LANG {
            get {
                return ResourceManager.GetString("BTI_L_OHNE_U_LANG", resourceCulture);
            }
        }
        
        public static string BTI_L_RAUM {
            get {
                return ResourceManager.GetString("BTI_L_RAUM", resourceCulture);
            }
        }
        
        public static string BTI_L_RAUM_LANG {
            get {
                return ResourceManager.GetString("BTI_L_RAUM_LANG", resourceCulture);
            }
        }
        
        public static string BTI_MARKE_FLAECHE {
            get {
                return ResourceManager.GetString("BTI_MARKE_FLAECHE", resourceCulture);
            }
        }
        
        public static string BTI_MELDUNGEN {
            get {
                return ResourceManager.GetString("BTI_MELDUNGEN", resourceCulture);
            }
        }
        
        public static string BTI_MELDUNGEN_GESPERRT {
            get {
                return ResourceManager.GetString("BTI_MELDUNGEN_GESPERRT", resourceCulture);
            }
        }
        
        public static string BTI_MELDUNGEN_HINWEIS {
            get {
                return ResourceManager.GetString("BTI_MELDUNGEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTI_NW_B {
            get {
                return ResourceManager.GetString("BTI_NW_B", resourceCulture);
            }
        }
        
        public static string BTI_NW_C {
            get {
                return ResourceManager.GetString("BTI_NW_C", resourceCulture);
            }
        }
        
        public static string BTI_NW_C_KURZ {
            get {
                return ResourceManager.GetString("BTI_NW_C_KURZ", resourceCulture);
            }
        }
        
        public static string BTI_NW_C_ZAHL {
            get {
                return ResourceManager.GetString("BTI_NW_C_ZAHL", resourceCulture);
            }
        }
        
        public static string BTI_NW_C_ZAHL_KURZ {
            get {
                return ResourceManager.GetString("BTI_NW_C_ZAHL_KURZ", resourceCulture);
            }
        }
        
        public static string BTI_NW_D {
            get {
                return ResourceManager.GetString("BTI_NW_D", resourceCulture);
            }
        }
        
        public static string BTI_NW_GESPERRT {
            get {
                return ResourceManager.GetString("BTI_NW_GESPERRT", resourceCulture);
            }
        }
        
        public static string BTI_ODER_AUFBAU {
            get {
                return ResourceManager.GetString("BTI_ODER_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTI_QUELLE {
            get {
                return ResourceManager.GetString("BTI_QUELLE", resourceCulture);
            }
        }
        
        public static string BTI_QUELLE_BESTEHEND {
            get {
                return ResourceManager.GetString("BTI_QUELLE_BESTEHEND", resourceCulture);
            }
        }
        
        public static string BTI_QUELLE_KATALOG {
            get {
                return ResourceManager.GetString("BTI_QUELLE_KATALOG", resourceCulture);
            }
        }
        
        public static string BTI_RAUM_UNTER {
            get {
                return ResourceManager.GetString("BTI_RAUM_UNTER", resourceCulture);
            }
        }
        
        public static string BTI_STUFE_HINWEIS {
            get {
                return ResourceManager.GetString("BTI_STUFE_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTI_STUFE_MOEGLICH {
            get {
                return ResourceManager.GetString("BTI_STUFE_MOEGLICH", resourceCulture);
            }
        }
        
        public static string BTI_STUFE_OHNE_VORBILD {
            get {
                return ResourceManager.GetString("BTI_STUFE_OHNE_VORBILD", resourceCulture);
            }
        }
        
        public static string BTI_STUFE_SICHER {
            get {
                return ResourceManager.GetString("BTI_STUFE_SICHER", resourceCulture);
            }
        }
        
        public static string BTI_UQUELLE {
            get {
                return ResourceManager.GetString("BTI_UQUELLE", resourceCulture);
            }
        }
        
        public static string BTI_UQ_AUFBAU {
            get {
                return ResourceManager.GetString("BTI_UQ_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTI_UQ_DATEI {
            get {
                return ResourceManager.GetString("BTI_UQ_DATEI", resourceCulture);
            }
        }
        
        public static string BTI_UQ_HAND {
            get {
                return ResourceManager.GetString("BTI_UQ_HAND", resourceCulture);
            }
        }
        
        public static string BTI_UQ_KEINE {
            get {
                return ResourceManager.GetString("BTI_UQ_KEINE", resourceCulture);
            }
        }
        
        public static string BTI_U_FELD {
            get {
                return ResourceManager.GetString("BTI_U_FELD", resourceCulture);
            }
        }
        
        public static string BTI_U_UNGUELTIG {
            get {
                return ResourceManager.GetString("BTI_U_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string BTI_VB_FLAECHE {
            get {
                return ResourceManager.GetString("BTI_VB_FLAECHE", resourceCulture);
            }
        }
        
        public static string BTI_VB_NEIGUNG {
            get {
                return ResourceManager.GetString("BTI_VB_NEIGUNG", resourceCulture);
            }
        }
        
        public static string BTI_VB_SEKTOR {
            get {
                return ResourceManager.GetString("BTI_VB_SEKTOR", resourceCulture);
            }
        }
        
        public static string BTI_VB_ZONE {
            get {
                return ResourceManager.GetString("BTI_VB_ZONE", resourceCulture);
            }
        }
        
        public static string BTI_VORBELEGT {
            get {
                return ResourceManager.GetString("BTI_VORBELEGT", resourceCulture);
            }
        }
        
        public static string BTI_VORSCHLAG_NEU {
            get {
                return ResourceManager.GetString("BTI_VORSCHLAG_NEU", resourceCulture);
            }
        }
        
        public static string BTI_VORSCHLAG_WIE {
            get {
                return ResourceManager.GetString("BTI_VORSCHLAG_WIE", resourceCulture);
            }
        }
        
        public static string BTI_ZONE {
            get {
                return ResourceManager.GetString("BTI_ZONE", resourceCulture);
            }
        }
        
        public static string BTSB_ANZEIGE {
            get {
                return ResourceManager.GetString("BTSB_ANZEIGE", resourceCulture);
            }
        }
        
        public static string BTSB_AUFBAU_ZUORDNEN {
            get {
                return ResourceManager.GetString("BTSB_AUFBAU_ZUORDNEN", resourceCulture);
            }
        }
        
        public static string BTSB_AUSWAHL {
            get {
                return ResourceManager.GetString("BTSB_AUSWAHL", resourceCulture);
            }
        }
        
        public static string BTSB_AUSWAHL_ARTEN {
            get {
                return ResourceManager.GetString("BTSB_AUSWAHL_ARTEN", resourceCulture);
            }
        }
        
        public static string BTSB_AUSWAHL_AUFBAUTEN {
            get {
                return ResourceManager.GetString("BTSB_AUSWAHL_AUFBAUTEN", resourceCulture);
            }
        }
        
        public static string BTSB_AUSWAHL_AUFHEBEN {
            get {
                return ResourceManager.GetString("BTSB_AUSWAHL_AUFHEBEN", resourceCulture);
            }
        }
        
        public static string BTSB_AUSWAHL_HINWEIS {
            get {
                return ResourceManager.GetString("BTSB_AUSWAHL_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTSB_AUSWAHL_OHNE {
            get {
                return ResourceManager.GetString("BTSB_AUSWAHL_OHNE", resourceCulture);
            }
        }
        
        public static string BTSB_AZIMUT {
            get {
                return ResourceManager.GetString("BTSB_AZIMUT", resourceCulture);
            }
        }
        
        public static string BTSB_BEFUND {
            get {
                return ResourceManager.GetString("BTSB_BEFUND", resourceCulture);
            }
        }
        
        public static string BTSB_C1 {
            get {
                return ResourceManager.GetString("BTSB_C1", resourceCulture);
            }
        }
        
        public static string BTSB_ERSATZ {
            get {
                return ResourceManager.GetString("BTSB_ERSATZ", resourceCulture);
            }
        }
        
        public static string BTSB_ERSATZ_DICKE {
            get {
                return ResourceManager.GetString("BTSB_ERSATZ_DICKE", resourceCulture);
            }
        }
        
        public static string BTSB_ERSATZ_LAMBDA {
            get {
                return ResourceManager.GetString("BTSB_ERSATZ_LAMBDA", resourceCulture);
            }
        }
        
        public static string BTSB_ERSATZ_OHNE {
            get {
                return ResourceManager.GetString("BTSB_ERSATZ_OHNE", resourceCulture);
            }
        }
        
        public static string BTSB_FEHLT {
            get {
                return ResourceManager.GetString("BTSB_FEHLT", resourceCulture);
            }
        }
        
        public static string BTSB_FLAECHE {
            get {
                return ResourceManager.GetString("BTSB_FLAECHE", resourceCulture);
            }
        }
        
        public static string BTSB_FLAECHENHERKUNFT {
            get {
                return ResourceManager.GetString("BTSB_FLAECHENHERKUNFT", resourceCulture);
            }
        }
        
        public static string BTSB_GRP_AUFBAU {
            get {
                return ResourceManager.GetString("BTSB_GRP_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTSB_GRP_RECHNUNG {
            get {
                return ResourceManager.GetString("BTSB_GRP_RECHNUNG", resourceCulture);
            }
        }
        
        public static string BTSB_GRUND_DUENN {
            get {
                return ResourceManager.GetString("BTSB_GRUND_DUENN", resourceCulture);
            }
        }
        
        public static string BTSB_GRUND_SPERRE {
            get {
                return ResourceManager.GetString("BTSB_GRUND_SPERRE", resourceCulture);
            }
        }
        
        public static string BTSB_GWERT {
            get {
                return ResourceManager.GetString("BTSB_GWERT", resourceCulture);
            }
        }
        
        public static string BTSB_HK_DATEI {
            get {
                return ResourceManager.GetString("BTSB_HK_DATEI", resourceCulture);
            }
        }
        
        public static string BTSB_HK_KATALOG {
            get {
                return ResourceManager.GetString("BTSB_HK_KATALOG", resourceCulture);
            }
        }
        
        public static string BTSB_HK_MANUELL {
            get {
                return ResourceManager.GetString("BTSB_HK_MANUELL", resourceCulture);
            }
        }
        
        public static string BTSB_HK_NACHBARTEMPERATUR {
            get {
                return ResourceManager.GetString("BTSB_HK_NACHBARTEMPERATUR", resourceCulture);
            }
        }
        
        public static string BTSB_HK_PROJEKTDATEI {
            get {
                return ResourceManager.GetString("BTSB_HK_PROJEKTDATEI", resourceCulture);
            }
        }
        
        public static string BTSB_HK_SCHICHTEN {
            get {
                return ResourceManager.GetString("BTSB_HK_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string BTSB_HK_VORGABE {
            get {
                return ResourceManager.GetString("BTSB_HK_VORGABE", resourceCulture);
            }
        }
        
        public static string BTSB_KAPAZITAET {
            get {
                return ResourceManager.GetString("BTSB_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string BTSB_KEIN_AUFBAU {
            get {
                return ResourceManager.GetString("BTSB_KEIN_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTSB_KENNUNG {
            get {
                return ResourceManager.GetString("BTSB_KENNUNG", resourceCulture);
            }
        }
        
        public static string BTSB_KOERPER {
            get {
                return ResourceManager.GetString("BTSB_KOERPER", resourceCulture);
            }
        }
        
        public static string BTSB_KOERPERWEG_CLOSEDSHELL {
            get {
                return ResourceManager.GetString("BTSB_KOERPERWEG_CLOSEDSHELL", resourceCulture);
            }
        }
        
        public static string BTSB_KOERPERWEG_FLAECHENEXTRUSION {
            get {
                return ResourceManager.GetString("BTSB_KOERPERWEG_FLAECHENEXTRUSION", resourceCulture);
            }
        }
        
        public static string BTSB_KOERPERWEG_HUELLFLAECHEN {
            get {
                return ResourceManager.GetString("BTSB_KOERPERWEG_HUELLFLAECHEN", resourceCulture);
            }
        }
        
        public static string BTSB_KOERPERWEG_RAUMFLAECHEN {
            get {
                return ResourceManager.GetString("BTSB_KOERPERWEG_RAUMFLAECHEN", resourceCulture);
            }
        }
        
        public static string BTSB_KOERPERWEG_RAUMPOLYGON {
            get {
                return ResourceManager.GetString("BTSB_KOERPERWEG_RAUMPOLYGON", resourceCulture);
            }
        }
        
        public static string BTSB_KOERPER_ABGELEITET {
            get {
                return ResourceManager.GetString("BTSB_KOERPER_ABGELEITET", resourceCulture);
            }
        }
        
        public static string BTSB_KOERPER_DATEI {
            get {
                return ResourceManager.GetString("BTSB_KOERPER_DATEI", resourceCulture);
            }
        }
        
        public static string BTSB_LUECKE_CP {
            get {
                return ResourceManager.GetString("BTSB_LUECKE_CP", resourceCulture);
            }
        }
        
        public static string BTSB_LUECKE_DAEMMUNG {
            get {
                return ResourceManager.GetString("BTSB_LUECKE_DAEMMUNG", resourceCulture);
            }
        }
        
        public static string BTSB_LUECKE_DICKE {
            get {
                return ResourceManager.GetString("BTSB_LUECKE_DICKE", resourceCulture);
            }
        }
        
        public static string BTSB_LUECKE_LAMBDA {
            get {
                return ResourceManager.GetString("BTSB_LUECKE_LAMBDA", resourceCulture);
            }
        }
        
        public static string BTSB_LUECKE_RHO {
            get {
                return ResourceManager.GetString("BTSB_LUECKE_RHO", resourceCulture);
            }
        }
        
        public static string BTSB_LUECKE_SCHICHTEN {
            get {
                return ResourceManager.GetString("BTSB_LUECKE_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string BTSB_LUECKE_SPEICHER {
            get {
                return ResourceManager.GetString("BTSB_LUECKE_SPEICHER", resourceCulture);
            }
        }
        
        public static string BTSB_NACHBARTEMPERATUR {
            get {
                return ResourceManager.GetString("BTSB_NACHBARTEMPERATUR", resourceCulture);
            }
        }
        
        public static string BTSB_NEIGUNG {
            get {
                return ResourceManager.GetString("BTSB_NEIGUNG", resourceCulture);
            }
        }
        
        public static string BTSB_NUR_ANZEIGE {
            get {
                return ResourceManager.GetString("BTSB_NUR_ANZEIGE", resourceCulture);
            }
        }
        
        public static string BTSB_OHNE_RECHNUNG {
            get {
                return ResourceManager.GetString("BTSB_OHNE_RECHNUNG", resourceCulture);
            }
        }
        
        public static string BTSB_R1 {
            get {
                return ResourceManager.GetString("BTSB_R1", resourceCulture);
            }
        }
        
        public static string BTSB_RAHMEN {
            get {
                return ResourceManager.GetString("BTSB_RAHMEN", resourceCulture);
            }
        }
    }
}
