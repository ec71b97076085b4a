namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string ZPG_AUS_OHNE_LISTE {
            get {
                return ResourceManager.GetString("ZPG_AUS_OHNE_LISTE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_OHNE_NACHWEIS {
            get {
                return ResourceManager.GetString("ZPG_AUS_OHNE_NACHWEIS", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_OPT_A100 {
            get {
                return ResourceManager.GetString("ZPG_AUS_OPT_A100", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_OPT_DIN4708 {
            get {
                return ResourceManager.GetString("ZPG_AUS_OPT_DIN4708", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_OPT_ECODESIGN {
            get {
                return ResourceManager.GetString("ZPG_AUS_OPT_ECODESIGN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_OPT_ENTWURF {
            get {
                return ResourceManager.GetString("ZPG_AUS_OPT_ENTWURF", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_OPT_KATALOGTAG {
            get {
                return ResourceManager.GetString("ZPG_AUS_OPT_KATALOGTAG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_OPT_STUNDENPROFIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_OPT_STUNDENPROFIL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_OPT_VORGABEREGEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_OPT_VORGABEREGEL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PERZENTIL_ENTFAELLT {
            get {
                return ResourceManager.GetString("ZPG_AUS_PERZENTIL_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PERZENTIL_LAEUFT {
            get {
                return ResourceManager.GetString("ZPG_AUS_PERZENTIL_LAEUFT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PERZENTIL_LAUF {
            get {
                return ResourceManager.GetString("ZPG_AUS_PERZENTIL_LAUF", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PERZENTIL_MINUTENSPITZE {
            get {
                return ResourceManager.GetString("ZPG_AUS_PERZENTIL_MINUTENSPITZE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PERZENTIL_NACHRICHTLICH {
            get {
                return ResourceManager.GetString("ZPG_AUS_PERZENTIL_NACHRICHTLICH", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PERZENTIL_OFFEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_PERZENTIL_OFFEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PERZENTIL_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_PERZENTIL_VOLUMEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PERZENTIL_VOLUMEN_WERT {
            get {
                return ResourceManager.GetString("ZPG_AUS_PERZENTIL_VOLUMEN_WERT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PUNKT_BLEIBT {
            get {
                return ResourceManager.GetString("ZPG_AUS_PUNKT_BLEIBT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PUNKT_MINUTENSPITZE {
            get {
                return ResourceManager.GetString("ZPG_AUS_PUNKT_MINUTENSPITZE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PUNKT_NENNINHALT {
            get {
                return ResourceManager.GetString("ZPG_AUS_PUNKT_NENNINHALT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PUNKT_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_AUS_PUNKT_SPEICHER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_PUNKT_SPEICHER_EINFACH {
            get {
                return ResourceManager.GetString("ZPG_AUS_PUNKT_SPEICHER_EINFACH", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_QUELLE_A100_REFERENZ {
            get {
                return ResourceManager.GetString("ZPG_AUS_QUELLE_A100_REFERENZ", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_QUELLE_DIN4708_PROFIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_QUELLE_DIN4708_PROFIL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_QUELLE_ECODESIGN {
            get {
                return ResourceManager.GetString("ZPG_AUS_QUELLE_ECODESIGN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_QUELLE_KONSTRUKTOR {
            get {
                return ResourceManager.GetString("ZPG_AUS_QUELLE_KONSTRUKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_QUELLE_STUNDENPROFIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_QUELLE_STUNDENPROFIL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ROHRNETZ {
            get {
                return ResourceManager.GetString("ZPG_AUS_ROHRNETZ", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_RUECKFRAGE_STUNDENPROFIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_RUECKFRAGE_STUNDENPROFIL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_RUECKFRAGE_TITEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_RUECKFRAGE_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SCHNELLAUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_SCHNELLAUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SCHNELLAUSLEGUNG_V4 {
            get {
                return ResourceManager.GetString("ZPG_AUS_SCHNELLAUSLEGUNG_V4", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SPANNWEITE {
            get {
                return ResourceManager.GetString("ZPG_AUS_SPANNWEITE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SPEICHERART_GEMISCHT {
            get {
                return ResourceManager.GetString("ZPG_AUS_SPEICHERART_GEMISCHT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SPEICHERART_LADESPEICHER {
            get {
                return ResourceManager.GetString("ZPG_AUS_SPEICHERART_LADESPEICHER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SPEICHERC_GROSSANLAGE {
            get {
                return ResourceManager.GetString("ZPG_AUS_SPEICHERC_GROSSANLAGE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SPEICHERC_PROJEKT {
            get {
                return ResourceManager.GetString("ZPG_AUS_SPEICHERC_PROJEKT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SPEICHERC_SCHNELLPFAD {
            get {
                return ResourceManager.GetString("ZPG_AUS_SPEICHERC_SCHNELLPFAD", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SPEICHERC_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_AUS_SPEICHERC_VORGABE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SPITZE_JE_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_AUS_SPITZE_JE_EINHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SPITZE_JE_EINHEIT_ZONE {
            get {
                return ResourceManager.GetString("ZPG_AUS_SPITZE_JE_EINHEIT_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SP_KENNWERT {
            get {
                return ResourceManager.GetString("ZPG_AUS_SP_KENNWERT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SP_PERZENTIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_SP_PERZENTIL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SP_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_AUS_SP_RECHENWEG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SP_VERFAHREN {
            get {
                return ResourceManager.GetString("ZPG_AUS_SP_VERFAHREN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SP_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_SP_VOLUMEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_SP_WERT {
            get {
                return ResourceManager.GetString("ZPG_AUS_SP_WERT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STAND_AUSSERHALB {
            get {
                return ResourceManager.GetString("ZPG_AUS_STAND_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STAND_NICHT_RECHENBAR {
            get {
                return ResourceManager.GetString("ZPG_AUS_STAND_NICHT_RECHENBAR", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STATUS_GERECHNET {
            get {
                return ResourceManager.GetString("ZPG_AUS_STATUS_GERECHNET", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STATUS_GERECHNET_STOCHASTISCH {
            get {
                return ResourceManager.GetString("ZPG_AUS_STATUS_GERECHNET_STOCHASTISCH", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STATUS_LAEUFT {
            get {
                return ResourceManager.GetString("ZPG_AUS_STATUS_LAEUFT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STATUS_OHNE {
            get {
                return ResourceManager.GetString("ZPG_AUS_STATUS_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STATUS_OHNE_PUNKT {
            get {
                return ResourceManager.GetString("ZPG_AUS_STATUS_OHNE_PUNKT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STATUS_PUNKT {
            get {
                return ResourceManager.GetString("ZPG_AUS_STATUS_PUNKT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STREUBAND {
            get {
                return ResourceManager.GetString("ZPG_AUS_STREUBAND", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STUFE_HINWEIS {
            get {
                return ResourceManager.GetString("ZPG_AUS_STUFE_HINWEIS", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_STUFE_WARNUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_STUFE_WARNUNG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_TITEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_TOPOLOGIE_DURCHFLUSS {
            get {
                return ResourceManager.GetString("ZPG_AUS_TOPOLOGIE_DURCHFLUSS", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_TOPOLOGIE_FRISCHWASSERSTATION {
            get {
                return ResourceManager.GetString("ZPG_AUS_TOPOLOGIE_FRISCHWASSERSTATION", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_TOPOLOGIE_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_AUS_TOPOLOGIE_SPEICHER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_TOPOLOGIE_WOHNUNGSSTATION {
            get {
                return ResourceManager.GetString("ZPG_AUS_TOPOLOGIE_WOHNUNGSSTATION", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_VERFAHREN_DIN4708 {
            get {
                return ResourceManager.GetString("ZPG_AUS_VERFAHREN_DIN4708", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_VERFAHREN_GLEICHZEITIGKEIT {
            get {
                return ResourceManager.GetString("ZPG_AUS_VERFAHREN_GLEICHZEITIGKEIT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_VERFAHREN_KLASSISCH {
            get {
                return ResourceManager.GetString("ZPG_AUS_VERFAHREN_KLASSISCH", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_VERFAHREN_PROFILBASIERT {
            get {
                return ResourceManager.GetString("ZPG_AUS_VERFAHREN_PROFILBASIERT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_VERGLEICH {
            get {
                return ResourceManager.GetString("ZPG_AUS_VERGLEICH", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_VERGLEICHSPUNKT {
            get {
                return ResourceManager.GetString("ZPG_AUS_VERGLEICHSPUNKT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_VERGLEICH_EINGABEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_VERGLEICH_EINGABEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_VERGLEICH_MARKE {
            get {
                return ResourceManager.GetString("ZPG_AUS_VERGLEICH_MARKE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_VERGLEICH_UNTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_VERGLEICH_UNTER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_WARNLISTE {
            get {
                return ResourceManager.GetString("ZPG_AUS_WARNLISTE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_WARNLISTE_LEER {
            get {
                return ResourceManager.GetString("ZPG_AUS_WARNLISTE_LEER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_WARNLISTE_UNTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_WARNLISTE_UNTER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_WERKSTOFF_EDELSTAHL {
            get {
                return ResourceManager.GetString("ZPG_AUS_WERKSTOFF_EDELSTAHL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_WERKSTOFF_STAHL {
            get {
                return ResourceManager.GetString("ZPG_AUS_WERKSTOFF_STAHL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_WERTEPAARE_OHNE {
            get {
                return ResourceManager.GetString("ZPG_AUS_WERTEPAARE_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_WOCHENBILD {
            get {
                return ResourceManager.GetString("ZPG_AUS_WOCHENBILD", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_WURZEL_N {
            get {
                return ResourceManager.GetString("ZPG_AUS_WURZEL_N", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ZEITKONSTANTE {
            get {
                return ResourceManager.GetString("ZPG_AUS_ZEITKONSTANTE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ZEITPUNKT {
            get {
                return ResourceManager.GetString("ZPG_AUS_ZEITPUNKT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ZONEN_AUSSERHALB {
            get {
                return ResourceManager.GetString("ZPG_AUS_ZONEN_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ZONE_ABGELEHNT {
            get {
                return ResourceManager.GetString("ZPG_AUS_ZONE_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string ZPG_BAND_AUS {
            get {
                return ResourceManager.GetString("ZPG_BAND_AUS", resourceCulture);
            }
        }
        
        public static string ZPG_BAND_JE_GRUPPE {
            get {
                return ResourceManager.GetString("ZPG_BAND_JE_GRUPPE", resourceCulture);
            }
        }
        
        public static string ZPG_BAND_MINMAX {
            get {
                return ResourceManager.GetString("ZPG_BAND_MINMAX", resourceCulture);
            }
        }
        
        public static string ZPG_BAND_P5P95 {
            get {
                return ResourceManager.GetString("ZPG_BAND_P5P95", resourceCulture);
            }
        }
        
        public static string ZPG_BAND_UNTERSCHRIFT {
            get {
                return ResourceManager.GetString("ZPG_BAND_UNTERSCHRIFT", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_BESCHAEFTIGTE {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_BESCHAEFTIGTE", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_BETTEN {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_BETTEN", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_DUSCHPLAETZE {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_DUSCHPLAETZE", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_JE_BESCHAEFTIGTE {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_JE_BESCHAEFTIGTE", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_JE_BETTEN {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_JE_BETTEN", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_JE_DUSCHPLAETZE {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_JE_DUSCHPLAETZE", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_JE_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_JE_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_JE_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_JE_PERSONEN", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_JE_SITZPLAETZE {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_JE_SITZPLAETZE", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_JE_WOHNEINHEITEN {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_JE_WOHNEINHEITEN", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_JE_ZIMMER {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_JE_ZIMMER", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_PERSONEN", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_SITZPLAETZE {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_SITZPLAETZE", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_WOHNEINHEITEN {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_WOHNEINHEITEN", resourceCulture);
            }
        }
        
        public static string ZPG_BEZUG_ZIMMER {
            get {
                return ResourceManager.GetString("ZPG_BEZUG_ZIMMER", resourceCulture);
            }
        }
        
        public static string ZPG_BILD_DAUERLINIE {
            get {
                return ResourceManager.GetString("ZPG_BILD_DAUERLINIE", resourceCulture);
            }
        }
        
        public static string ZPG_BILD_JAHRESGANG {
            get {
                return ResourceManager.GetString("ZPG_BILD_JAHRESGANG", resourceCulture);
            }
        }
        
        public static string ZPG_BILD_PERZENTIL {
            get {
                return ResourceManager.GetString("ZPG_BILD_PERZENTIL", resourceCulture);
            }
        }
        
        public static string ZPG_BILD_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_BILD_TAGESGANG", resourceCulture);
            }
        }
        
        public static string ZPG_BILD_WOCHENPROFIL {
            get {
                return ResourceManager.GetString("ZPG_BILD_WOCHENPROFIL", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_ABLEGEN {
            get {
                return ResourceManager.GetString("ZPG_BTN_ABLEGEN", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_ABLEGEN_TITEL {
            get {
                return ResourceManager.GetString("ZPG_BTN_ABLEGEN_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_BTN_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_KALIBRIEREN {
            get {
                return ResourceManager.GetString("ZPG_BTN_KALIBRIEREN", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_KATALOG {
            get {
                return ResourceManager.GetString("ZPG_BTN_KATALOG", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_KATEGORIEN {
            get {
                return ResourceManager.GetString("ZPG_BTN_KATEGORIEN", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_KOPIE {
            get {
                return ResourceManager.GetString("ZPG_BTN_KOPIE", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_MESSDATEN {
            get {
                return ResourceManager.GetString("ZPG_BTN_MESSDATEN", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_STOCHASTIK {
            get {
                return ResourceManager.GetString("ZPG_BTN_STOCHASTIK", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_STOCHASTIK_TITEL {
            get {
                return ResourceManager.GetString("ZPG_BTN_STOCHASTIK_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_BTN_TAGESGANG", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_TYPTAGE {
            get {
                return ResourceManager.GetString("ZPG_BTN_TYPTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_VERGLEICH {
            get {
                return ResourceManager.GetString("ZPG_BTN_VERGLEICH", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_BTN_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_VORSCHLAG_KALIBRIERT {
            get {
                return ResourceManager.GetString("ZPG_BTN_VORSCHLAG_KALIBRIERT", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_VORSCHLAG_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("ZPG_BTN_VORSCHLAG_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_WOHNUNG_ENTFERNEN {
            get {
                return ResourceManager.GetString("ZPG_BTN_WOHNUNG_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_WOHNUNG_NEU {
            get {
                return ResourceManager.GetString("ZPG_BTN_WOHNUNG_NEU", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_ZONE_DUPLIZIEREN {
            get {
                return ResourceManager.GetString("ZPG_BTN_ZONE_DUPLIZIEREN", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_ZONE_ENTFERNEN {
            get {
                return ResourceManager.GetString("ZPG_BTN_ZONE_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_ZONE_NEU {
            get {
                return ResourceManager.GetString("ZPG_BTN_ZONE_NEU", resourceCulture);
            }
        }
        
        public static string ZPG_BTN_ZURUECKSETZEN {
            get {
                return ResourceManager.GetString("ZPG_BTN_ZURUECKSETZEN", resourceCulture);
            }
        }
        
        public static string ZPG_DAUERLINIE_MARKE {
            get {
                return ResourceManager.GetString("ZPG_DAUERLINIE_MARKE", resourceCulture);
            }
        }
        
        public static string ZPG_DAUERLINIE_OHNE {
            get {
                return ResourceManager.GetString("ZPG_DAUERLINIE_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_DAUERLINIE_SCHWELLE {
            get {
                return ResourceManager.GetString("ZPG_DAUERLINIE_SCHWELLE", resourceCulture);
            }
        }
        
        public static string ZPG_EINFACH_ZEITSTRUKTUR {
            get {
                return ResourceManager.GetString("ZPG_EINFACH_ZEITSTRUKTUR", resourceCulture);
            }
        }
        
        public static string ZPG_EINGABE_STOCHASTIK_EINHEITSTAGE {
            get {
                return ResourceManager.GetString("ZPG_EINGABE_STOCHASTIK_EINHEITSTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_BESCHAEFTIGTE {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_BESCHAEFTIGTE", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_BETTEN {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_BETTEN", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_DUSCHPLAETZE {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_DUSCHPLAETZE", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_JAHRE {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_JAHRE", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_PERSONEN", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_PERSONEN_JE_WE {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_PERSONEN_JE_WE", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_SITZPLAETZE {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_SITZPLAETZE", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_WOHNEINHEITEN {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_WOHNEINHEITEN", resourceCulture);
            }
        }
        
        public static string ZPG_EINHEIT_ZIMMER {
            get {
                return ResourceManager.GetString("ZPG_EINHEIT_ZIMMER", resourceCulture);
            }
        }
        
        public static string ZPG_EINH_FERIENFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_EINH_FERIENFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_ERKLAER_TEXT {
            get {
                return ResourceManager.GetString("ZPG_ERKLAER_TEXT", resourceCulture);
            }
        }
        
        public static string ZPG_ERKLAER_TITEL {
            get {
                return ResourceManager.GetString("ZPG_ERKLAER_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_FELD_BEREICH {
            get {
                return ResourceManager.GetString("ZPG_FELD_BEREICH", resourceCulture);
            }
        }
        
        public static string ZPG_FELD_ZEILE {
            get {
                return ResourceManager.GetString("ZPG_FELD_ZEILE", resourceCulture);
            }
        }
        
        public static string ZPG_FERIENTAGE_ZEIGER {
            get {
                return ResourceManager.GetString("ZPG_FERIENTAGE_ZEIGER", resourceCulture);
            }
        }
        
        public static string ZPG_FORM_IM_RAHMEN {
            get {
                return ResourceManager.GetString("ZPG_FORM_IM_RAHMEN", resourceCulture);
            }
        }
        
        public static string ZPG_FORM_UEBER_SCHWELLE {
            get {
                return ResourceManager.GetString("ZPG_FORM_UEBER_SCHWELLE", resourceCulture);
            }
        }
        
        public static string ZPG_FRAGE_KALIBRIEREN {
            get {
                return ResourceManager.GetString("ZPG_FRAGE_KALIBRIEREN", resourceCulture);
            }
        }
        
        public static string ZPG_FRAGE_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_FRAGE_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string ZPG_GEGEN_GLF {
            get {
                return ResourceManager.GetString("ZPG_GEGEN_GLF", resourceCulture);
            }
        }
        
        public static string ZPG_GEGEN_MINUTE {
            get {
                return ResourceManager.GetString("ZPG_GEGEN_MINUTE", resourceCulture);
            }
        }
        
        public static string ZPG_GEGEN_NICHT_AUFGELOEST {
            get {
                return ResourceManager.GetString("ZPG_GEGEN_NICHT_AUFGELOEST", resourceCulture);
            }
        }
        
        public static string ZPG_GEGEN_SPALTE_MITTEL {
            get {
                return ResourceManager.GetString("ZPG_GEGEN_SPALTE_MITTEL", resourceCulture);
            }
        }
        
        public static string ZPG_GEGEN_SPALTE_SPITZE {
            get {
                return ResourceManager.GetString("ZPG_GEGEN_SPALTE_SPITZE", resourceCulture);
            }
        }
        
        public static string ZPG_GEGEN_STUNDE {
            get {
                return ResourceManager.GetString("ZPG_GEGEN_STUNDE", resourceCulture);
            }
        }
        
        public static string ZPG_GEGEN_TITEL {
            get {
                return ResourceManager.GetString("ZPG_GEGEN_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_GEGEN_ZIEHUNG {
            get {
                return ResourceManager.GetString("ZPG_GEGEN_ZIEHUNG", resourceCulture);
            }
        }
    }
}
