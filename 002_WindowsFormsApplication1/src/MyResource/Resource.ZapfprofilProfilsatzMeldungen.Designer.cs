namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string ZPG_LBL_NIVEAU {
            get {
                return ResourceManager.GetString("ZPG_LBL_NIVEAU", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_NUTZUNGSART {
            get {
                return ResourceManager.GetString("ZPG_LBL_NUTZUNGSART", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_LBL_PERSONEN", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_PERSONEN_JE_WE {
            get {
                return ResourceManager.GetString("ZPG_LBL_PERSONEN_JE_WE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_RAUMZAHL {
            get {
                return ResourceManager.GetString("ZPG_LBL_RAUMZAHL", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_REALISIERUNGEN {
            get {
                return ResourceManager.GetString("ZPG_LBL_REALISIERUNGEN", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_LBL_RECHENWEG", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_RECHENWEG_JAHRESREIHE {
            get {
                return ResourceManager.GetString("ZPG_LBL_RECHENWEG_JAHRESREIHE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_SEED {
            get {
                return ResourceManager.GetString("ZPG_LBL_SEED", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_SPEICHERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_LBL_SPEICHERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_SPEICHERVERLUST {
            get {
                return ResourceManager.GetString("ZPG_LBL_SPEICHERVERLUST", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_STUFE {
            get {
                return ResourceManager.GetString("ZPG_LBL_STUFE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_TAGESBEDARF {
            get {
                return ResourceManager.GetString("ZPG_LBL_TAGESBEDARF", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_TAGESGANGSATZ {
            get {
                return ResourceManager.GetString("ZPG_LBL_TAGESGANGSATZ", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_TOPOLOGIE {
            get {
                return ResourceManager.GetString("ZPG_LBL_TOPOLOGIE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_TYPTAGE_AKTIV {
            get {
                return ResourceManager.GetString("ZPG_LBL_TYPTAGE_AKTIV", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_TYPTAGE_GEBAEUDEART {
            get {
                return ResourceManager.GetString("ZPG_LBL_TYPTAGE_GEBAEUDEART", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_TYPTAGE_ZONE {
            get {
                return ResourceManager.GetString("ZPG_LBL_TYPTAGE_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_LBL_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_WOCHENGANG {
            get {
                return ResourceManager.GetString("ZPG_LBL_WOCHENGANG", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_WOHNFLAECHE_JE_WE {
            get {
                return ResourceManager.GetString("ZPG_LBL_WOHNFLAECHE_JE_WE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_WOHNUNGSTABELLE {
            get {
                return ResourceManager.GetString("ZPG_LBL_WOHNUNGSTABELLE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZAPFTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZAPFTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZEITSTRUKTUR {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZEITSTRUKTUR", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRKULATION_VORHANDEN {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRKULATION_VORHANDEN", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRK_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRK_ANTEIL", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRK_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRK_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRK_KENNWERT {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRK_KENNWERT", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRK_LAENGE {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRK_LAENGE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRK_LAGE {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRK_LAGE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRK_LAUFZEIT {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRK_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRK_MANUELL {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRK_MANUELL", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRK_METHODE {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRK_METHODE", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZIRK_VERLUST {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZIRK_VERLUST", resourceCulture);
            }
        }
        
        public static string ZPG_LBL_ZONENNAME {
            get {
                return ResourceManager.GetString("ZPG_LBL_ZONENNAME", resourceCulture);
            }
        }
        
        public static string ZPG_MESSDATEN_TITEL {
            get {
                return ResourceManager.GetString("ZPG_MESSDATEN_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_MESSWERT_KWH {
            get {
                return ResourceManager.GetString("ZPG_MESSWERT_KWH", resourceCulture);
            }
        }
        
        public static string ZPG_MESSWERT_M3 {
            get {
                return ResourceManager.GetString("ZPG_MESSWERT_M3", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_ANTEIL_TRAEGT_NULL {
            get {
                return ResourceManager.GetString("ZPG_MSG_ANTEIL_TRAEGT_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_AUSLASTUNG_NEGATIV {
            get {
                return ResourceManager.GetString("ZPG_MSG_AUSLASTUNG_NEGATIV", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_FEHLEINGABE {
            get {
                return ResourceManager.GetString("ZPG_MSG_FEHLEINGABE", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_FERIEN_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_MSG_FERIEN_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_GEMEINJAHR {
            get {
                return ResourceManager.GetString("ZPG_MSG_GEMEINJAHR", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_JAHRESREIHE_UNERWARTET {
            get {
                return ResourceManager.GetString("ZPG_MSG_JAHRESREIHE_UNERWARTET", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_KEINE_KLIMAREGION {
            get {
                return ResourceManager.GetString("ZPG_MSG_KEINE_KLIMAREGION", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_KEINE_ZONE {
            get {
                return ResourceManager.GetString("ZPG_MSG_KEINE_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_MESSWERT_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("ZPG_MSG_MESSWERT_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_MESSWERT_OHNE_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_MSG_MESSWERT_OHNE_EINHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_MESSWERT_OHNE_GRENZE {
            get {
                return ResourceManager.GetString("ZPG_MSG_MESSWERT_OHNE_GRENZE", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_MESSWERT_OHNE_SPEICHERVERLUST {
            get {
                return ResourceManager.GetString("ZPG_MSG_MESSWERT_OHNE_SPEICHERVERLUST", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_OHNE_PROJEKT {
            get {
                return ResourceManager.GetString("ZPG_MSG_OHNE_PROJEKT", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_PLATTFORM {
            get {
                return ResourceManager.GetString("ZPG_MSG_PLATTFORM", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_REALISIERUNGEN_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_MSG_REALISIERUNGEN_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_SEED_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_MSG_SEED_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_TAGESBEDARF_MANUELL_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_MSG_TAGESBEDARF_MANUELL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_UNERWARTET {
            get {
                return ResourceManager.GetString("ZPG_MSG_UNERWARTET", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_WOHNUNG_OHNE_ANZAHL {
            get {
                return ResourceManager.GetString("ZPG_MSG_WOHNUNG_OHNE_ANZAHL", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_ZIRKULATION_MANUELL_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_MSG_ZIRKULATION_MANUELL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_ZONE {
            get {
                return ResourceManager.GetString("ZPG_MSG_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_ZONE_NAME_DOPPELT {
            get {
                return ResourceManager.GetString("ZPG_MSG_ZONE_NAME_DOPPELT", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_ZONE_OHNE_BEZUGSMENGE {
            get {
                return ResourceManager.GetString("ZPG_MSG_ZONE_OHNE_BEZUGSMENGE", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_ZONE_OHNE_NAME {
            get {
                return ResourceManager.GetString("ZPG_MSG_ZONE_OHNE_NAME", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_ZONE_OHNE_NUTZUNGSART {
            get {
                return ResourceManager.GetString("ZPG_MSG_ZONE_OHNE_NUTZUNGSART", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_ZONE_TRAEGT_NULL {
            get {
                return ResourceManager.GetString("ZPG_MSG_ZONE_TRAEGT_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_MSG_ZUORDNUNG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_MSG_ZUORDNUNG_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_MTH_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_BEDARF {
            get {
                return ResourceManager.GetString("ZPG_MTH_BEDARF", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_JAHRESREIHE {
            get {
                return ResourceManager.GetString("ZPG_MTH_JAHRESREIHE", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_SATZ_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_MTH_SATZ_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_SATZ_BEDARF {
            get {
                return ResourceManager.GetString("ZPG_MTH_SATZ_BEDARF", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_SATZ_JAHRESREIHE {
            get {
                return ResourceManager.GetString("ZPG_MTH_SATZ_JAHRESREIHE", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_SATZ_KALENDER {
            get {
                return ResourceManager.GetString("ZPG_MTH_SATZ_KALENDER", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_SATZ_MESSWERT {
            get {
                return ResourceManager.GetString("ZPG_MTH_SATZ_MESSWERT", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_SATZ_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_MTH_SATZ_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string ZPG_MTH_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_MTH_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string ZPG_NIVEAU_HOCH {
            get {
                return ResourceManager.GetString("ZPG_NIVEAU_HOCH", resourceCulture);
            }
        }

        public static string ZPG_NIVEAU_MITTEL {
            get {
                return ResourceManager.GetString("ZPG_NIVEAU_MITTEL", resourceCulture);
            }
        }

        public static string ZPG_NIVEAU_NIEDRIG {
            get {
                return ResourceManager.GetString("ZPG_NIVEAU_NIEDRIG", resourceCulture);
            }
        }
        
        public static string ZPG_OPT_DETERMINISTISCH {
            get {
                return ResourceManager.GetString("ZPG_OPT_DETERMINISTISCH", resourceCulture);
            }
        }
        
        public static string ZPG_OPT_JA {
            get {
                return ResourceManager.GetString("ZPG_OPT_JA", resourceCulture);
            }
        }
        
        public static string ZPG_OPT_NEIN {
            get {
                return ResourceManager.GetString("ZPG_OPT_NEIN", resourceCulture);
            }
        }
        
        public static string ZPG_OPT_NORM_JAHRESGANG {
            get {
                return ResourceManager.GetString("ZPG_OPT_NORM_JAHRESGANG", resourceCulture);
            }
        }
        
        public static string ZPG_OPT_STOCHASTISCH {
            get {
                return ResourceManager.GetString("ZPG_OPT_STOCHASTISCH", resourceCulture);
            }
        }
        
        public static string ZPG_OPT_TYPTAGE {
            get {
                return ResourceManager.GetString("ZPG_OPT_TYPTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_PH_FERIEN_WIE_SONNTAG {
            get {
                return ResourceManager.GetString("ZPG_PH_FERIEN_WIE_SONNTAG", resourceCulture);
            }
        }
        
        public static string ZPG_PLATZHALTER_FERIEN_BIS {
            get {
                return ResourceManager.GetString("ZPG_PLATZHALTER_FERIEN_BIS", resourceCulture);
            }
        }
        
        public static string ZPG_PLATZHALTER_FERIEN_VON {
            get {
                return ResourceManager.GetString("ZPG_PLATZHALTER_FERIEN_VON", resourceCulture);
            }
        }
        
        public static string ZPG_PS_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("ZPG_PS_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string ZPG_PS_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("ZPG_PS_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string ZPG_PS_BTN_WEITER {
            get {
                return ResourceManager.GetString("ZPG_PS_BTN_WEITER", resourceCulture);
            }
        }
        
        public static string ZPG_PS_GRUND_FEHLEINGABE {
            get {
                return ResourceManager.GetString("ZPG_PS_GRUND_FEHLEINGABE", resourceCulture);
            }
        }
        
        public static string ZPG_PS_HINWEIS_WEG_BESTAND {
            get {
                return ResourceManager.GetString("ZPG_PS_HINWEIS_WEG_BESTAND", resourceCulture);
            }
        }
        
        public static string ZPG_PS_HINWEIS_WEG_GENERATOR {
            get {
                return ResourceManager.GetString("ZPG_PS_HINWEIS_WEG_GENERATOR", resourceCulture);
            }
        }
        
        public static string ZPG_PS_HINWEIS_ZIRK_DOPPELT {
            get {
                return ResourceManager.GetString("ZPG_PS_HINWEIS_ZIRK_DOPPELT", resourceCulture);
            }
        }
        
        public static string ZPG_PS_KNOPF_KATALOG {
            get {
                return ResourceManager.GetString("ZPG_PS_KNOPF_KATALOG", resourceCulture);
            }
        }
        
        public static string ZPG_PS_KNOPF_PROJEKT {
            get {
                return ResourceManager.GetString("ZPG_PS_KNOPF_PROJEKT", resourceCulture);
            }
        }
        
        public static string ZPG_PS_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("ZPG_PS_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string ZPG_PS_LBL_JAHRESSUMME {
            get {
                return ResourceManager.GetString("ZPG_PS_LBL_JAHRESSUMME", resourceCulture);
            }
        }
        
        public static string ZPG_PS_LBL_NAME {
            get {
                return ResourceManager.GetString("ZPG_PS_LBL_NAME", resourceCulture);
            }
        }
        
        public static string ZPG_PS_LBL_SPITZE {
            get {
                return ResourceManager.GetString("ZPG_PS_LBL_SPITZE", resourceCulture);
            }
        }
        
        public static string ZPG_PS_LBL_TYP {
            get {
                return ResourceManager.GetString("ZPG_PS_LBL_TYP", resourceCulture);
            }
        }
        
        public static string ZPG_PS_LBL_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_PS_LBL_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string ZPG_PS_MSG_KATALOG_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_PS_MSG_KATALOG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string ZPG_PS_MSG_KEIN_ERGEBNIS {
            get {
                return ResourceManager.GetString("ZPG_PS_MSG_KEIN_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string ZPG_PS_MSG_NAME_LEER {
            get {
                return ResourceManager.GetString("ZPG_PS_MSG_NAME_LEER", resourceCulture);
            }
        }
        
        public static string ZPG_PS_MSG_NAME_VORHANDEN {
            get {
                return ResourceManager.GetString("ZPG_PS_MSG_NAME_VORHANDEN", resourceCulture);
            }
        }
        
        public static string ZPG_PS_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_PS_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string ZPG_PS_MSG_OHNE_BEDARF {
            get {
                return ResourceManager.GetString("ZPG_PS_MSG_OHNE_BEDARF", resourceCulture);
            }
        }
        
        public static string ZPG_PS_MSG_PROJEKT_HINZUGEFUEGT {
            get {
                return ResourceManager.GetString("ZPG_PS_MSG_PROJEKT_HINZUGEFUEGT", resourceCulture);
            }
        }
        
        public static string ZPG_PS_MSG_TYP_VORHANDEN {
            get {
                return ResourceManager.GetString("ZPG_PS_MSG_TYP_VORHANDEN", resourceCulture);
            }
        }
        
        public static string ZPG_PS_NAME_PROJEKT {
            get {
                return ResourceManager.GetString("ZPG_PS_NAME_PROJEKT", resourceCulture);
            }
        }
        
        public static string ZPG_PS_SPITZE {
            get {
                return ResourceManager.GetString("ZPG_PS_SPITZE", resourceCulture);
            }
        }
        
        public static string ZPG_PS_TITEL_KATALOG {
            get {
                return ResourceManager.GetString("ZPG_PS_TITEL_KATALOG", resourceCulture);
            }
        }
        
        public static string ZPG_PS_VARIANTE_MIT {
            get {
                return ResourceManager.GetString("ZPG_PS_VARIANTE_MIT", resourceCulture);
            }
        }
        
        public static string ZPG_PS_VARIANTE_OHNE {
            get {
                return ResourceManager.GetString("ZPG_PS_VARIANTE_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_PS_WARNUNG_PROJEKT {
            get {
                return ResourceManager.GetString("ZPG_PS_WARNUNG_PROJEKT", resourceCulture);
            }
        }
        
        public static string ZPG_PS_WOCHENTAGE {
            get {
                return ResourceManager.GetString("ZPG_PS_WOCHENTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_PUNKT_UEBERHOLT {
            get {
                return ResourceManager.GetString("ZPG_PUNKT_UEBERHOLT", resourceCulture);
            }
        }
        
        public static string ZPG_RECHENWEG_KATALOG {
            get {
                return ResourceManager.GetString("ZPG_RECHENWEG_KATALOG", resourceCulture);
            }
        }
        
        public static string ZPG_RECHENWEG_MANUELL {
            get {
                return ResourceManager.GetString("ZPG_RECHENWEG_MANUELL", resourceCulture);
            }
        }

        public static string ZPG_RECHENWEG_MESSWERT {
            get {
                return ResourceManager.GetString("ZPG_RECHENWEG_MESSWERT", resourceCulture);
            }
        }
        
        public static string ZPG_REGELKAT_BAD {
            get {
                return ResourceManager.GetString("ZPG_REGELKAT_BAD", resourceCulture);
            }
        }
        
        public static string ZPG_REGELKAT_DUSCHE {
            get {
                return ResourceManager.GetString("ZPG_REGELKAT_DUSCHE", resourceCulture);
            }
        }
        
        public static string ZPG_REGELKAT_KUECHE {
            get {
                return ResourceManager.GetString("ZPG_REGELKAT_KUECHE", resourceCulture);
            }
        }
        
        public static string ZPG_REGELKAT_PROZESS {
            get {
                return ResourceManager.GetString("ZPG_REGELKAT_PROZESS", resourceCulture);
            }
        }
        
        public static string ZPG_REGELKAT_REINIGUNG {
            get {
                return ResourceManager.GetString("ZPG_REGELKAT_REINIGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_REGELKAT_SONSTIGES {
            get {
                return ResourceManager.GetString("ZPG_REGELKAT_SONSTIGES", resourceCulture);
            }
        }
        
        public static string ZPG_REGELKAT_WASCHTISCH {
            get {
                return ResourceManager.GetString("ZPG_REGELKAT_WASCHTISCH", resourceCulture);
            }
        }
        
        public static string ZPG_REIHE_BAND {
            get {
                return ResourceManager.GetString("ZPG_REIHE_BAND", resourceCulture);
            }
        }
        
        public static string ZPG_REIHE_FERIENTAGE {
            get {
                return ResourceManager.GetString("ZPG_REIHE_FERIENTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_REIHE_GESAMT {
            get {
                return ResourceManager.GetString("ZPG_REIHE_GESAMT", resourceCulture);
            }
        }
        
        public static string ZPG_REIHE_GEZOGENER_TAG {
            get {
                return ResourceManager.GetString("ZPG_REIHE_GEZOGENER_TAG", resourceCulture);
            }
        }
        
        public static string ZPG_REIHE_ZAPFUNG {
            get {
                return ResourceManager.GetString("ZPG_REIHE_ZAPFUNG", resourceCulture);
            }
        }
        
        public static string ZPG_REIHE_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_REIHE_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string ZPG_REITER_DAUERLINIE {
            get {
                return ResourceManager.GetString("ZPG_REITER_DAUERLINIE", resourceCulture);
            }
        }
        
        public static string ZPG_REITER_JAHRESGANG {
            get {
                return ResourceManager.GetString("ZPG_REITER_JAHRESGANG", resourceCulture);
            }
        }
        
        public static string ZPG_REITER_KENNZAHLEN {
            get {
                return ResourceManager.GetString("ZPG_REITER_KENNZAHLEN", resourceCulture);
            }
        }
        
        public static string ZPG_REITER_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_REITER_TAGESGANG", resourceCulture);
            }
        }
        
        public static string ZPG_REITER_WOCHENPROFIL {
            get {
                return ResourceManager.GetString("ZPG_REITER_WOCHENPROFIL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_DEFIZIT_WAECHST {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_DEFIZIT_WAECHST", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_DIN4708_TEILGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_DIN4708_TEILGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_DIN4708_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_DIN4708_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_DMAX_NULL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_DMAX_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_ECODESIGN_GRENZE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_ECODESIGN_GRENZE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_ECODESIGN_SKALIERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_ECODESIGN_SKALIERT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_EMPFEHLUNG_V4 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_EMPFEHLUNG_V4", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_FUELLSTAND_BEZUG_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_FUELLSTAND_BEZUG_VORGABE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_GLF_GUELTIGKEITSGRENZE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_GLF_GUELTIGKEITSGRENZE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_GLF_WANNEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_GLF_WANNEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_GROSS_OHNE_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_GROSS_OHNE_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_GRUND_UND_FOLGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_GRUND_UND_FOLGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_GUELTIGKEIT_DIN_GLF {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_GUELTIGKEIT_DIN_GLF", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_KLASSISCH_WEIT_UEBER_BAND {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_KLASSISCH_WEIT_UEBER_BAND", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_KONSISTENZ_STOCHASTISCHE_SPITZE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_KONSISTENZ_STOCHASTISCHE_SPITZE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_LADELEISTUNG_ZU_KLEIN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_LADELEISTUNG_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_MASSGEBEND_WOCHENENDE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_MASSGEBEND_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_MEHRSPEICHER_BAND {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_MEHRSPEICHER_BAND", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSHINWEIS_MEHRSPEICHER_PUNKT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_MEHRSPEICHER_PUNKT", resourceCulture);
            }
        }
    }
}
