namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

        public static string SIMENG_AK_SOLLWERTPROFIL_KALENDER {
            get {
                return ResourceManager.GetString("SIMENG_AK_SOLLWERTPROFIL_KALENDER", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_SOLLWERTPROFIL_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("SIMENG_AK_SOLLWERTPROFIL_KEINE_ZAHL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_SOLLWERTPROFIL_WERT {
            get {
                return ResourceManager.GetString("SIMENG_AK_SOLLWERTPROFIL_WERT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_SOLLWERTPROFIL_WERTZAHL {
            get {
                return ResourceManager.GetString("SIMENG_AK_SOLLWERTPROFIL_WERTZAHL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_STUFE_NICHT_GEBAUT {
            get {
                return ResourceManager.GetString("SIMENG_AK_STUFE_NICHT_GEBAUT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_UEBERGABEART_IDEAL {
            get {
                return ResourceManager.GetString("SIMENG_AK_UEBERGABEART_IDEAL", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_UEBERGABEART_UNBEKANNT {
            get {
                return ResourceManager.GetString("SIMENG_AK_UEBERGABEART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_UEBERGABE_BEGRENZT {
            get {
                return ResourceManager.GetString("SIMENG_AK_UEBERGABE_BEGRENZT", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_VORLAUF_AUSLEGUNG {
            get {
                return ResourceManager.GetString("SIMENG_AK_VORLAUF_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_VORLAUF_UNTER_RAUM {
            get {
                return ResourceManager.GetString("SIMENG_AK_VORLAUF_UNTER_RAUM", resourceCulture);
            }
        }
        
        public static string SIMENG_AK_WERT_AUSSERHALB {
            get {
                return ResourceManager.GetString("SIMENG_AK_WERT_AUSSERHALB", resourceCulture);
            }
        }

        public static string SIMENG_AUFH_RESERVE_VORGABE {
            get {
                return ResourceManager.GetString("SIMENG_AUFH_RESERVE_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMENG_AUFH_VERBRAUCH {
            get {
                return ResourceManager.GetString("SIMENG_AUFH_VERBRAUCH", resourceCulture);
            }
        }
        
        public static string SIMENG_AUFH_W1 {
            get {
                return ResourceManager.GetString("SIMENG_AUFH_W1", resourceCulture);
            }
        }
        
        public static string SIMENG_AUFH_W2 {
            get {
                return ResourceManager.GetString("SIMENG_AUFH_W2", resourceCulture);
            }
        }
        
        public static string SIMENG_AUFH_W2_BEMESSUNG {
            get {
                return ResourceManager.GetString("SIMENG_AUFH_W2_BEMESSUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_AUFH_W3 {
            get {
                return ResourceManager.GetString("SIMENG_AUFH_W3", resourceCulture);
            }
        }
        
        public static string SIMENG_AUFH_W4 {
            get {
                return ResourceManager.GetString("SIMENG_AUFH_W4", resourceCulture);
            }
        }
        
        public static string SIMENG_AUFH_W5 {
            get {
                return ResourceManager.GetString("SIMENG_AUFH_W5", resourceCulture);
            }
        }
        
        public static string SIMENG_BHKW_GRENZE_ALLE_MODULE {
            get {
                return ResourceManager.GetString("SIMENG_BHKW_GRENZE_ALLE_MODULE", resourceCulture);
            }
        }
        
        public static string SIMENG_BHKW_GRENZE_EBENE_ANLAGE {
            get {
                return ResourceManager.GetString("SIMENG_BHKW_GRENZE_EBENE_ANLAGE", resourceCulture);
            }
        }
        
        public static string SIMENG_BHKW_GRENZE_EBENE_KATALOG {
            get {
                return ResourceManager.GetString("SIMENG_BHKW_GRENZE_EBENE_KATALOG", resourceCulture);
            }
        }
        
        public static string SIMENG_BHKW_GRENZE_EBENE_PROJEKT {
            get {
                return ResourceManager.GetString("SIMENG_BHKW_GRENZE_EBENE_PROJEKT", resourceCulture);
            }
        }
        
        public static string SIMENG_BHKW_GRENZE_MODUL {
            get {
                return ResourceManager.GetString("SIMENG_BHKW_GRENZE_MODUL", resourceCulture);
            }
        }
        
        public static string SIMENG_BHKW_GRENZLEISTUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMENG_BHKW_GRENZLEISTUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SIMENG_BHKW_MAX_UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("SIMENG_BHKW_MAX_UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string SIMENG_BHKW_RUECKLAUF_MAX {
            get {
                return ResourceManager.GetString("SIMENG_BHKW_RUECKLAUF_MAX", resourceCulture);
            }
        }
        
        public static string SIMENG_BOOSTER_KOPPLUNG {
            get {
                return ResourceManager.GetString("SIMENG_BOOSTER_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_BRAUCHWASSER_KOPF_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_BRAUCHWASSER_KOPF_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_BRAUCHWASSER_TYPPROFIL_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_BRAUCHWASSER_TYPPROFIL_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_BRAUCHWASSER_TYP_UNDEFINIERT {
            get {
                return ResourceManager.GetString("SIMENG_BRAUCHWASSER_TYP_UNDEFINIERT", resourceCulture);
            }
        }

        public static string SIMENG_DB_ZUGRIFF_WAEHREND_LAUF {
            get {
                return ResourceManager.GetString("SIMENG_DB_ZUGRIFF_WAEHREND_LAUF", resourceCulture);
            }
        }
        
        public static string SIMENG_DESINF_BEDARF {
            get {
                return ResourceManager.GetString("SIMENG_DESINF_BEDARF", resourceCulture);
            }
        }
        
        public static string SIMENG_DESINF_GEDECKT {
            get {
                return ResourceManager.GetString("SIMENG_DESINF_GEDECKT", resourceCulture);
            }
        }
        
        public static string SIMENG_DESINF_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMENG_DESINF_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string SIMENG_DESINF_OHNE_VOLUMEN {
            get {
                return ResourceManager.GetString("SIMENG_DESINF_OHNE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string SIMENG_DESINF_SOLL_VORGABE {
            get {
                return ResourceManager.GetString("SIMENG_DESINF_SOLL_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMENG_DESINF_ZIEL_UNTER_SOLL {
            get {
                return ResourceManager.GetString("SIMENG_DESINF_ZIEL_UNTER_SOLL", resourceCulture);
            }
        }
        
        public static string SIMENG_DESINF_ZUSATZSTROM {
            get {
                return ResourceManager.GetString("SIMENG_DESINF_ZUSATZSTROM", resourceCulture);
            }
        }

        public static string SIMENG_ENERGIEPROBE_KANAELE {
            get {
                return ResourceManager.GetString("SIMENG_ENERGIEPROBE_KANAELE", resourceCulture);
            }
        }
        
        public static string SIMENG_ENTLADEORDNUNG_NACHTRAG {
            get {
                return ResourceManager.GetString("SIMENG_ENTLADEORDNUNG_NACHTRAG", resourceCulture);
            }
        }
        
        public static string SIMENG_ERDREICH_UMFANG {
            get {
                return ResourceManager.GetString("SIMENG_ERDREICH_UMFANG", resourceCulture);
            }
        }
        
        public static string SIMENG_ERDSONDE_FELD {
            get {
                return ResourceManager.GetString("SIMENG_ERDSONDE_FELD", resourceCulture);
            }
        }
        
        public static string SIMENG_ERDSONDE_FELD_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_ERDSONDE_FELD_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_ERGEBNIS_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("SIMENG_ERGEBNIS_NICHT_GESPEICHERT", resourceCulture);
            }
        }

        public static string SIMENG_FERIEN_AUSSERHALB_JAHR {
            get {
                return ResourceManager.GetString("SIMENG_FERIEN_AUSSERHALB_JAHR", resourceCulture);
            }
        }
        
        public static string SIMENG_FERIEN_JAHRESWECHSEL {
            get {
                return ResourceManager.GetString("SIMENG_FERIEN_JAHRESWECHSEL", resourceCulture);
            }
        }
        
        public static string SIMENG_FERIEN_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("SIMENG_FERIEN_OHNE_WIRKUNG", resourceCulture);
            }
        }

        public static string SIMENG_G3_ANGABE_NICHT_SKALIERT {
            get {
                return ResourceManager.GetString("SIMENG_G3_ANGABE_NICHT_SKALIERT", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_AUFBAU_LEER {
            get {
                return ResourceManager.GetString("SIMENG_G3_AUFBAU_LEER", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_AZIMUT_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_G3_AZIMUT_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_BAUTEILWEG {
            get {
                return ResourceManager.GetString("SIMENG_G3_BAUTEILWEG", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_BAUTEIL_BEREICH {
            get {
                return ResourceManager.GetString("SIMENG_G3_BAUTEIL_BEREICH", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_BAUWEISE {
            get {
                return ResourceManager.GetString("SIMENG_G3_BAUWEISE", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_KEINE_AUSSENBAUTEILE {
            get {
                return ResourceManager.GetString("SIMENG_G3_KEINE_AUSSENBAUTEILE", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_LUFTSCHICHT_DICKE {
            get {
                return ResourceManager.GetString("SIMENG_G3_LUFTSCHICHT_DICKE", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_MEHRERE_ZONEN {
            get {
                return ResourceManager.GetString("SIMENG_G3_MEHRERE_ZONEN", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_NEIGUNG {
            get {
                return ResourceManager.GetString("SIMENG_G3_NEIGUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_PFLICHT {
            get {
                return ResourceManager.GetString("SIMENG_G3_PFLICHT", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_RAND_ZONE {
            get {
                return ResourceManager.GetString("SIMENG_G3_RAND_ZONE", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_REDUKTION_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMENG_G3_REDUKTION_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_SCHICHT_STOFFWERT {
            get {
                return ResourceManager.GetString("SIMENG_G3_SCHICHT_STOFFWERT", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_TRANSPARENT_RAND {
            get {
                return ResourceManager.GetString("SIMENG_G3_TRANSPARENT_RAND", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_TRANSPARENT_SCHICHTEN {
            get {
                return ResourceManager.GetString("SIMENG_G3_TRANSPARENT_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_UWERT_ABWEICHUNG {
            get {
                return ResourceManager.GetString("SIMENG_G3_UWERT_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_UWERT_BEREICH {
            get {
                return ResourceManager.GetString("SIMENG_G3_UWERT_BEREICH", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_UWERT_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_G3_UWERT_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_WIDERSTAND_GL26 {
            get {
                return ResourceManager.GetString("SIMENG_G3_WIDERSTAND_GL26", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZEILE_ALPHA {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZEILE_ALPHA", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZEILE_AUFBAU_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZEILE_AUFBAU_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZEILE_BAUTEILART {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZEILE_BAUTEILART", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZEILE_INNEN {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZEILE_INNEN", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZEILE_RANDBEDINGUNG {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZEILE_RANDBEDINGUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZEILE_SCHICHTEN {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZEILE_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZEILE_SCHICHT_OHNE_WERTE {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZEILE_SCHICHT_OHNE_WERTE", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZONE_ALTWEG {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZONE_ALTWEG", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZONE_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZONE_NUTZFLAECHE", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZONE_SCHLUESSEL {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZONE_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string SIMENG_G3_ZONE_WER {
            get {
                return ResourceManager.GetString("SIMENG_G3_ZONE_WER", resourceCulture);
            }
        }

        public static string SIMENG_G6_AK1_IDEAL {
            get {
                return ResourceManager.GetString("SIMENG_G6_AK1_IDEAL", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_KEINE_BEHEIZTE_ZONE {
            get {
                return ResourceManager.GetString("SIMENG_G6_KEINE_BEHEIZTE_ZONE", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_KONVERGIERT_NICHT {
            get {
                return ResourceManager.GetString("SIMENG_G6_KONVERGIERT_NICHT", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_LUFTSTROM_WERT {
            get {
                return ResourceManager.GetString("SIMENG_G6_LUFTSTROM_WERT", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_LUFTSTROM_ZONE {
            get {
                return ResourceManager.GetString("SIMENG_G6_LUFTSTROM_ZONE", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_MEHRZONEN_EINZELWEG {
            get {
                return ResourceManager.GetString("SIMENG_G6_MEHRZONEN_EINZELWEG", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_MUSTERWECHSEL {
            get {
                return ResourceManager.GetString("SIMENG_G6_MUSTERWECHSEL", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_NACHBAR_EIGEN {
            get {
                return ResourceManager.GetString("SIMENG_G6_NACHBAR_EIGEN", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_NACHBAR_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_G6_NACHBAR_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_NACHBAR_FREMD {
            get {
                return ResourceManager.GetString("SIMENG_G6_NACHBAR_FREMD", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_VIER_K_UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("SIMENG_G6_VIER_K_UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_VORLAUF_VERLAENGERT {
            get {
                return ResourceManager.GetString("SIMENG_G6_VORLAUF_VERLAENGERT", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_ZEILE_ZUORDNUNG {
            get {
                return ResourceManager.GetString("SIMENG_G6_ZEILE_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_ZONENRECHNUNG {
            get {
                return ResourceManager.GetString("SIMENG_G6_ZONENRECHNUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_ZONE_DOPPELT {
            get {
                return ResourceManager.GetString("SIMENG_G6_ZONE_DOPPELT", resourceCulture);
            }
        }
        
        public static string SIMENG_G6_ZONE_OHNE_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("SIMENG_G6_ZONE_OHNE_NUTZFLAECHE", resourceCulture);
            }
        }

        public static string SIMENG_KAELTESPEICHER_ALS_WAERMESENKE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTESPEICHER_ALS_WAERMESENKE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTESPEICHER_BETRIEB {
            get {
                return ResourceManager.GetString("SIMENG_KAELTESPEICHER_BETRIEB", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTESPEICHER_OHNE_ERZEUGER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTESPEICHER_OHNE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTESPEICHER_OHNE_KUEHLUNG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTESPEICHER_OHNE_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTESPEICHER_PAAR_VORGABE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTESPEICHER_PAAR_VORGABE", resourceCulture);
            }
        }

        public static string SIMENG_KAELTE_ABRECHNUNG_ANTEILIG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_ABRECHNUNG_ANTEILIG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_ABRECHNUNG_ZAEHLER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_ABRECHNUNG_ZAEHLER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_BEDARFSPROBE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_BEDARFSPROBE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_BESTANDSWEG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_BESTANDSWEG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_DECKUNG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_DECKUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_DECKUNGSPROBE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_DECKUNGSPROBE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_DECKUNG_KOPPLUNG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_DECKUNG_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_DECKUNG_SPLIT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_DECKUNG_SPLIT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_DECKUNG_SPLIT_NUR_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_DECKUNG_SPLIT_NUR_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_DEZENTRAL_EER_NIEDRIG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_DEZENTRAL_EER_NIEDRIG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_DEZENTRAL_KUEHLTRAEGER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_DEZENTRAL_KUEHLTRAEGER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_FAHRPLAN_SPERRREST {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_FAHRPLAN_SPERRREST", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_FK_INTEGRIERT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_FK_INTEGRIERT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_FK_INTEGRIERT_QUELLE_DATENBLATT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_FK_INTEGRIERT_QUELLE_DATENBLATT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_FK_INTEGRIERT_QUELLE_VORGABE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_FK_INTEGRIERT_QUELLE_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_FK_INTEGRIERT_RUECKKUEHLART {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_FK_INTEGRIERT_RUECKKUEHLART", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_HEIZEN_UND_KUEHLEN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_HEIZEN_UND_KUEHLEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_HEIZKANAL_GESPERRT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_HEIZKANAL_GESPERRT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KENNLINIE_GEKAPPT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KENNLINIE_GEKAPPT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KENNLINIE_VERLAENGERT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KENNLINIE_VERLAENGERT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_ANLAGE_OHNE_GERAET {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_ANLAGE_OHNE_GERAET", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_BETRIEB {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_BETRIEB", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_EXTRAPOLIERT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_EXTRAPOLIERT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_FAHRPLAN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_FAHRPLAN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_HILFSSTROM_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_HILFSSTROM_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_KALTWASSER_ANGEHOBEN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_KALTWASSER_ANGEHOBEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_KUEHLTRAEGER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_KUEHLTRAEGER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_KUEHLTRAEGER_MENGE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_KUEHLTRAEGER_MENGE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_KURVE_VERWORFEN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_KURVE_VERWORFEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_NASSKUEHLER_OHNE_FEUCHTE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_NASSKUEHLER_OHNE_FEUCHTE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_OHNE_ANLAGE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_OHNE_ANLAGE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_OHNE_KENNLINIE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_OHNE_KENNLINIE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_PROJEKT_AUS {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_PROJEKT_AUS", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_RANDWERT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_RANDWERT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_REIHENFOLGE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_REIHENFOLGE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KM_UNTERDECKUNG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KM_UNTERDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KOPF_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KOPF_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_KUEHLTRAEGER_MENGE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_KUEHLTRAEGER_MENGE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_OHNE_ERZEUGER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_OHNE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_OHNE_SOLLWERT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_OHNE_SOLLWERT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_PROJEKT_AUS {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_PROJEKT_AUS", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_PROJEKT_AUS_PROFILE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_PROJEKT_AUS_PROFILE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_R744_ABGELEHNT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_R744_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_R744_BETRIEB {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_R744_BETRIEB", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_R744_IM_LAUF {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_R744_IM_LAUF", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_R744_RANDWEG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_R744_RANDWEG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_R744_RUECKFALL_KENNFELD {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_R744_RUECKFALL_KENNFELD", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_R744_WASSER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_R744_WASSER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_BIMSCHV {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_BIMSCHV", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_HILFSSTROM_ERSETZT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_HILFSSTROM_ERSETZT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_LUFT_IGNORIERT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_LUFT_IGNORIERT", resourceCulture);
            }
        }
    }
}
