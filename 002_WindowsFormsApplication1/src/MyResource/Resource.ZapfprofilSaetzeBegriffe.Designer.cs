namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string ZPG_SATZ_AUSTEXT_VERMERK_ENTWURF {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_ENTWURF", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_VERMERK_SATZ_EINFACH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_SATZ_EINFACH", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_VERMERK_SCHNELLAUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_SCHNELLAUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_VERMERK_SPITZEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_SPITZEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_VERMERK_VORLAGE_V4 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_VORLAGE_V4", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_VERMERK_ZUSCHLAG_UNTERGRENZE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_ZUSCHLAG_UNTERGRENZE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_DIN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_DIN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_DIN_NICHT_RECHENBAR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_DIN_NICHT_RECHENBAR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_DIN_NUR_WOHNEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_DIN_NUR_WOHNEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_KATALOGTAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_KATALOGTAG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_KATALOGTAG_A100 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_KATALOGTAG_A100", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_STUNDENPROFIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_STUNDENPROFIL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_TAG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_TAG_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_VORGABE_NICHTWOHNEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_VORGABE_NICHTWOHNEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_VORGABE_WOHNEN_DIN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_VORGABE_WOHNEN_DIN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_VORGABE_WOHNEN_DIN_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_VORGABE_WOHNEN_DIN_EINHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_VORGABE_WOHNEN_ECODESIGN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_VORGABE_WOHNEN_ECODESIGN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_AUSTEXT_WAHL_VORGABE_WOHNEN_KONSTRUKTOR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_WAHL_VORGABE_WOHNEN_KONSTRUKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ANZAHL_VORGAENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ANZAHL_VORGAENGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_AUSLASTUNGSGANG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_AUSLASTUNGSGANG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_AUSSTATTUNG_WERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_AUSSTATTUNG_WERT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_AUTO {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_AUTO", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEDARFSTAG_QUELLE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEDARFSTAG_QUELLE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEDARFSUEBERSCHREIBUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEDARFSUEBERSCHREIBUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSART_1 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSART_1", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSART_2 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSART_2", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSART_3 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSART_3", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSART_4 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSART_4", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSART_5 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSART_5", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSART_6 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSART_6", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSART_7 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSART_7", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSART_8 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSART_8", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSMENGE_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSMENGE_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_BEZUGSTEMPERATUREN_KATALOG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_BEZUGSTEMPERATUREN_KATALOG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_EINHEIT_1 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_EINHEIT_1", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_EINHEIT_2 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_EINHEIT_2", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_EINHEIT_3 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_EINHEIT_3", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_EINHEIT_4 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_EINHEIT_4", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_EINHEIT_5 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_EINHEIT_5", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_EINHEIT_6 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_EINHEIT_6", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_EINHEIT_7 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_EINHEIT_7", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_EINHEIT_8 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_EINHEIT_8", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ENERGIEUMRECHNUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ENERGIEUMRECHNUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ERZEUGERART {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ERZEUGERART", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ERZEUGERLEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ERZEUGERLEISTUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FERIENFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FERIENFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FUELLSTAND_1 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FUELLSTAND_1", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FUELLSTAND_2 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FUELLSTAND_2", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FUELLSTAND_3 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FUELLSTAND_3", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FUELLSTAND_4 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FUELLSTAND_4", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FUELLSTAND_5 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FUELLSTAND_5", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FUELLSTAND_6 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FUELLSTAND_6", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FUELLSTAND_7 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FUELLSTAND_7", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FUELLSTAND_8 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FUELLSTAND_8", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_FUELLSTAND_BEZUG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_FUELLSTAND_BEZUG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_KALTWASSER_AMPLITUDE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_KALTWASSER_AMPLITUDE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_KALTWASSER_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_KALTWASSER_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_KALTWASSER_MITTEL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_KALTWASSER_MITTEL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_KATALOGBEDARF {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_KATALOGBEDARF", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_KENNZAHL_N {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_KENNZAHL_N", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_LADEFENSTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_LADEFENSTER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_LADEFENSTER_BEGINN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_LADEFENSTER_BEGINN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_LADEFENSTER_LAENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_LADEFENSTER_LAENGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_LADELEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_LADELEISTUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_LEITUNGSINHALT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_LEITUNGSINHALT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_MANUELL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_MANUELL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_MONATSFAKTOREN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_MONATSFAKTOREN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_NENNINHALT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_NENNINHALT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_NENNINHALT_RASTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_NENNINHALT_RASTER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_NUTZANTEIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_NUTZANTEIL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_PARAMETERWERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_PARAMETERWERT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_PB {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_PB", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_PERSONEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_PERSONEN_JE_HAUSHALT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_PERSONEN_JE_HAUSHALT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_PERZENTIL_WERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_PERZENTIL_WERT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_PHI_N {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_PHI_N", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_PROJEKTTEMPERATUREN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_PROJEKTTEMPERATUREN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_REALISIERUNGEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_REALISIERUNGEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_REALISIERUNGEN_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_REALISIERUNGEN_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_REGEL_DAUER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_REGEL_DAUER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_REGEL_TEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_REGEL_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_REGEL_VOLUMENSTROM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_REGEL_VOLUMENSTROM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SCHAETZFORMEL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SCHAETZFORMEL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SENSORHOEHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SENSORHOEHE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SKALIERUNGSFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SKALIERUNGSFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPEICHERART {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPEICHERART", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPEICHERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPEICHERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPEICHERTEMPERATUR_PARAMETER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPEICHERTEMPERATUR_PARAMETER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPEICHERVERLUST {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPEICHERVERLUST", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPREIZUNG_MISCHWASSER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPREIZUNG_MISCHWASSER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPREIZUNG_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPREIZUNG_SPEICHER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPREIZUNG_ZAPF_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPREIZUNG_ZAPF_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPREIZUNG_ZAPF_KATALOGTAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPREIZUNG_ZAPF_KATALOGTAG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPREIZUNG_ZAPF_MITTEL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPREIZUNG_ZAPF_MITTEL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_SPREIZUNG_ZONE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_SPREIZUNG_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWBEDARFSTAGEREIGNIS_STAMM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWBEDARFSTAGEREIGNIS_STAMM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWBEDARFSTAG_STAMM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWBEDARFSTAG_STAMM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWDIN4708WERT_STAMM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWDIN4708WERT_STAMM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWKONSTRUKTORZEILE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWKONSTRUKTORZEILE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWMESSREIHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWMESSREIHE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWNUTZUNGSART_STAMM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWNUTZUNGSART_STAMM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWPARAMETER_STAMM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWPARAMETER_STAMM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWPROJEKT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWPROJEKT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWTAGESGANGSATZ_STAMM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWTAGESGANGSATZ_STAMM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWTAGESGANG_STAMM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWTAGESGANG_STAMM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWTYPTAG_IMPORT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWTYPTAG_IMPORT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWWOHNUNGSTYP {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWWOHNUNGSTYP", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWZAPFKATEGORIE_STAMM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWZAPFKATEGORIE_STAMM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TABELLE_TWWZONE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TABELLE_TWWZONE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGESBEDARF_GROESSTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGESBEDARF_GROESSTER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGESBEDARF_JE_HAUSHALT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGESBEDARF_JE_HAUSHALT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGESBEDARF_PROFIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGESBEDARF_PROFIL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGESGANG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGESGANG_TAGTYP {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGESGANG_TAGTYP", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGESMENGE_ZONE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGESMENGE_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGTYP_1 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGTYP_1", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGTYP_2 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGTYP_2", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGTYP_3 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGTYP_3", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TAGTYP_4 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TAGTYP_4", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TRAEGHEIT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TRAEGHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TYPTAGE_KLIMAZONE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TYPTAGE_KLIMAZONE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TYPTAG_BEWOELKUNG_0 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TYPTAG_BEWOELKUNG_0", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TYPTAG_BEWOELKUNG_1 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TYPTAG_BEWOELKUNG_1", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TYPTAG_BEWOELKUNG_2 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TYPTAG_BEWOELKUNG_2", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TYPTAG_JAHRESZEIT_1 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TYPTAG_JAHRESZEIT_1", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TYPTAG_JAHRESZEIT_2 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TYPTAG_JAHRESZEIT_2", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TYPTAG_JAHRESZEIT_3 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TYPTAG_JAHRESZEIT_3", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_TYPTAG_TAGART_1 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TYPTAG_TAGART_1", resourceCulture);
            }
        }
    }
}
