namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Each property returns the text stored under a key that is spelled exactly like the
        /// property name. Renaming a property without also renaming its quoted key, or the other
        /// way round, breaks the lookup. A key that is not found makes ResourceManager.GetString
        /// return null, not an empty string, so callers that put the result straight into a label
        /// or a format call should expect null.
        /// </summary>
        public static string ZPG_GRENZE_SPEICHER {
            get {
                // The lookup runs on every access and is not cached here. A change of
                // resourceCulture therefore shows up on the next read. When resourceCulture is
                // null, ResourceManager uses the current UI culture. If a text is missing for that
                // culture, it falls back through the parent cultures to the neutral resources.
                return ResourceManager.GetString("ZPG_GRENZE_SPEICHER", resourceCulture);
            }
        }
        
        public static string ZPG_GRENZE_VERTEILUNG {
            get {
                return ResourceManager.GetString("ZPG_GRENZE_VERTEILUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPG_GRENZE_* keys are looked up one at a time, like all the others. A text for one
        /// key says nothing about whether the texts for the other keys exist in a given culture.
        /// </summary>
        public static string ZPG_GRENZE_ZAPFSTELLE {
            get {
                return ResourceManager.GetString("ZPG_GRENZE_ZAPFSTELLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPG_GROESSE_AUSLEGUNG_* keys form one name family. Code that builds a key name at
        /// run time from a prefix and a suffix depends on these exact spellings, so a new entry of
        /// this kind needs the same prefix.
        /// </summary>
        public static string ZPG_GROESSE_AUSLEGUNG_BEDARFSTAGFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_BEDARFSTAGFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_DIN_EINHEITSWOHNUNG {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_DIN_EINHEITSWOHNUNG", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_ECODESIGN_HAUSHALTE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_ECODESIGN_HAUSHALTE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_ERZEUGER_KW {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_ERZEUGER_KW", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_KALTWASSERFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_KALTWASSERFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_KALTWASSER_C {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_KALTWASSER_C", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_LADEFENSTER {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_LADEFENSTER", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_LADEFENSTER_BEGINN {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_LADEFENSTER_BEGINN", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_LADUNGSFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_LADUNGSFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_NUTZANTEIL {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_NUTZANTEIL", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_SENSORHOEHE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_SENSORHOEHE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_SPEICHER_C {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_SPEICHER_C", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_UEBERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_UEBERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_UEBERTRAGERFLAECHE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_UEBERTRAGERFLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_UEBERTRAGER_U {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_UEBERTRAGER_U", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_VERZOEGERUNG {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_VERZOEGERUNG", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_AUSLEGUNG_ZUSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_AUSLEGUNG_ZUSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPG_GROESSE_* properties return label text only. Any units or numbers inside the
        /// text come from the resource data, and nothing in this file formats or checks them.
        /// </summary>
        public static string ZPG_GROESSE_BEDARF_SPEZ {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_BEDARF_SPEZ", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_BEZUGSMENGE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_BEZUGSMENGE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_FERIENFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_FERIENFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_FLAECHENKENNWERT {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_FLAECHENKENNWERT", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_JAHRESENERGIE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_JAHRESENERGIE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_KALIBRIERFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_KALIBRIERFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_KALTWASSER_AMPLITUDE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_KALTWASSER_AMPLITUDE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_KALTWASSER_MITTEL {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_KALTWASSER_MITTEL", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_KALTWASSER_MONAT_MAXIMUM {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_KALTWASSER_MONAT_MAXIMUM", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_MESSWERT {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_MESSWERT", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_MONATSFAKTOREN {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_MONATSFAKTOREN", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_TAGESBEDARF {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_TAGESBEDARF", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_TAGESGANGSATZ {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_TAGESGANGSATZ", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_TEMPERATURFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_TEMPERATURFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_WOCHENFAKTOREN {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_WOCHENFAKTOREN", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_WOHNFLAECHE_JE_WE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_WOHNFLAECHE_JE_WE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZAPFTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZAPFTEMPERATUR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPG_GROESSE_ZIRKULATION_* keys share one prefix. They should be kept together so
        /// that a missing translation in this group is easy to spot.
        /// </summary>
        public static string ZPG_GROESSE_ZIRKULATION_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_ANTEIL", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_GEWICHT {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_GEWICHT", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_JAHRESVERLUST {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_JAHRESVERLUST", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_KENNWERT {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_KENNWERT", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_LAENGE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_LAENGE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_LAGE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_LAGE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_LAUFZEIT {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_LEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_LEISTUNG", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_METHODE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_METHODE", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_VERLUST_JE_METER {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_VERLUST_JE_METER", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZIRKULATION_ZONENANTEIL {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZIRKULATION_ZONENANTEIL", resourceCulture);
            }
        }
        
        public static string ZPG_GROESSE_ZONENFLAECHE {
            get {
                return ResourceManager.GetString("ZPG_GROESSE_ZONENFLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPG_GRP_* keys hold group captions. ZPG_GRP_ZONE and ZPG_GRP_ZONEN are separate
        /// keys, and each needs its own entry in every culture.
        /// </summary>
        public static string ZPG_GRP_BELEGUNG {
            get {
                return ResourceManager.GetString("ZPG_GRP_BELEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_FACHWERTE {
            get {
                return ResourceManager.GetString("ZPG_GRP_FACHWERTE", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_FACHWERTE_GEBAEUDE {
            get {
                return ResourceManager.GetString("ZPG_GRP_FACHWERTE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_GEBAEUDE_ANLAGE {
            get {
                return ResourceManager.GetString("ZPG_GRP_GEBAEUDE_ANLAGE", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_HERKUNFT {
            get {
                return ResourceManager.GetString("ZPG_GRP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_METHODEN {
            get {
                return ResourceManager.GetString("ZPG_GRP_METHODEN", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_STOCHASTIK {
            get {
                return ResourceManager.GetString("ZPG_GRP_STOCHASTIK", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_TYPTAGE {
            get {
                return ResourceManager.GetString("ZPG_GRP_TYPTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_VERGLEICH {
            get {
                return ResourceManager.GetString("ZPG_GRP_VERGLEICH", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_VORSCHAU {
            get {
                return ResourceManager.GetString("ZPG_GRP_VORSCHAU", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_WARNLISTE {
            get {
                return ResourceManager.GetString("ZPG_GRP_WARNLISTE", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_ZONE {
            get {
                return ResourceManager.GetString("ZPG_GRP_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_ZONEN {
            get {
                return ResourceManager.GetString("ZPG_GRP_ZONEN", resourceCulture);
            }
        }
        
        public static string ZPG_GRP_ZONEN_SUMME {
            get {
                return ResourceManager.GetString("ZPG_GRP_ZONEN_SUMME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPG_GRUND_* keys are read the same way as the others. A missing entry returns null,
        /// so code that joins a reason text into a message has to handle that case.
        /// </summary>
        public static string ZPG_GRUND_DAUERLINIE {
            get {
                return ResourceManager.GetString("ZPG_GRUND_DAUERLINIE", resourceCulture);
            }
        }
        
        public static string ZPG_GRUND_NOCH_NICHT {
            get {
                return ResourceManager.GetString("ZPG_GRUND_NOCH_NICHT", resourceCulture);
            }
        }
        
        public static string ZPG_GRUND_OHNE_NUTZUNGSART {
            get {
                return ResourceManager.GetString("ZPG_GRUND_OHNE_NUTZUNGSART", resourceCulture);
            }
        }
        
        /// <summary>
        /// ZPG_HERKUNFT_ART_* and the plain ZPG_HERKUNFT_* entries with the same suffix are
        /// different keys. For example, ZPG_HERKUNFT_ART_NORM and ZPG_HERKUNFT_NORM can hold
        /// different texts, so swapping one for the other changes what is shown.
        /// </summary>
        public static string ZPG_HERKUNFT_ART_EIGENKONSTRUKTION {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_ART_EIGENKONSTRUKTION", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_ART_FIKTIV {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_ART_FIKTIV", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_ART_FREI {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_ART_FREI", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_ART_IMPORT {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_ART_IMPORT", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_ART_NORM {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_ART_NORM", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_ART_VERFAHREN {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_ART_VERFAHREN", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_EIGENKONSTRUKTION {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_EIGENKONSTRUKTION", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_FASSUNG {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_FASSUNG", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_FIKTIV {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_FIKTIV", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_FREI {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_FREI", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_IMPORT {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_IMPORT", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_LEER {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_LEER", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_NORM {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_NORM", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_OHNE {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_QUELLE_ANWENDER {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_QUELLE_ANWENDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPG_HERKUNFT_SP_* keys follow one naming pattern. Adding or removing one of them
        /// here also needs a matching resource entry, or the new property returns null.
        /// </summary>
        public static string ZPG_HERKUNFT_SP_GROESSE {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_SP_GROESSE", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_SP_QUELLE {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_SP_STAND {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_SP_STAND", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_SP_VERMERK {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_SP_VERMERK", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_SP_WERT {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_SP_WERT", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_SP_ZONE {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_SP_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_STAND_KALIBRIERT {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_STAND_KALIBRIERT", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_STAND_UEBERSCHRIEBEN {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_STAND_UEBERSCHRIEBEN", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_STAND_UMGERECHNET {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_STAND_UMGERECHNET", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_STAND_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_STAND_VORGABE", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_UNTER {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_UNTER", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_VERFAHREN {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_VERFAHREN", resourceCulture);
            }
        }
        
        public static string ZPG_HERKUNFT_ZONE_PROJEKT {
            get {
                return ResourceManager.GetString("ZPG_HERKUNFT_ZONE_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The shortened prefix ZPG_HERK_ here differs from ZPG_HERKUNFT_ above. Prefix-based
        /// searches over the key names have to include both spellings.
        /// </summary>
        public static string ZPG_HERK_ZEITSTRUKTUR_ANGEPASST {
            get {
                return ResourceManager.GetString("ZPG_HERK_ZEITSTRUKTUR_ANGEPASST", resourceCulture);
            }
        }
        
        public static string ZPG_HERK_ZEITSTRUKTUR_GLEICH {
            get {
                return ResourceManager.GetString("ZPG_HERK_ZEITSTRUKTUR_GLEICH", resourceCulture);
            }
        }
        
        public static string ZPG_HERK_ZEITSTRUKTUR_PROFIL {
            get {
                return ResourceManager.GetString("ZPG_HERK_ZEITSTRUKTUR_PROFIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPG_HINW_* texts are longer hint strings. If any of them contain format
        /// placeholders, the caller has to supply matching arguments to string.Format, or
        /// formatting fails at run time.
        /// </summary>
        public static string ZPG_HINW_ANZEIGE_EINSTELLUNG {
            get {
                return ResourceManager.GetString("ZPG_HINW_ANZEIGE_EINSTELLUNG", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_AUSLASTUNGSGANG {
            get {
                return ResourceManager.GetString("ZPG_HINW_AUSLASTUNGSGANG", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_AUSSTATTUNG_OHNE_KATALOG {
            get {
                return ResourceManager.GetString("ZPG_HINW_AUSSTATTUNG_OHNE_KATALOG", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_BEDARF_SPEZ {
            get {
                return ResourceManager.GetString("ZPG_HINW_BEDARF_SPEZ", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_BEZUGSMENGE_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_HINW_BEZUGSMENGE_EINHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_BEZUGSMENGE_WOHNUNGSTABELLE {
            get {
                return ResourceManager.GetString("ZPG_HINW_BEZUGSMENGE_WOHNUNGSTABELLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// A date-format hint is only text here. It is not used to parse or format any date in this
        /// file.
        /// </summary>
        public static string ZPG_HINW_DATUM_FORMAT {
            get {
                return ResourceManager.GetString("ZPG_HINW_DATUM_FORMAT", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_DATUM_JAHR {
            get {
                return ResourceManager.GetString("ZPG_HINW_DATUM_JAHR", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_EINWERT {
            get {
                return ResourceManager.GetString("ZPG_HINW_EINWERT", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_FERIEN {
            get {
                return ResourceManager.GetString("ZPG_HINW_FERIEN", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_FERIENFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_HINW_FERIENFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_FREI {
            get {
                return ResourceManager.GetString("ZPG_HINW_FREI", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_JAHRESMESSWERT {
            get {
                return ResourceManager.GetString("ZPG_HINW_JAHRESMESSWERT", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_JAHRESRASTER {
            get {
                return ResourceManager.GetString("ZPG_HINW_JAHRESRASTER", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_JAHRESRASTER_OHNE {
            get {
                return ResourceManager.GetString("ZPG_HINW_JAHRESRASTER_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_JAHRESREIHE_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("ZPG_HINW_JAHRESREIHE_ABGEBROCHEN", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_JAHRESREIHE_ALTSTAND {
            get {
                return ResourceManager.GetString("ZPG_HINW_JAHRESREIHE_ALTSTAND", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_JAHRESREIHE_DETERMINISTISCH {
            get {
                return ResourceManager.GetString("ZPG_HINW_JAHRESREIHE_DETERMINISTISCH", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_KALENDER {
            get {
                return ResourceManager.GetString("ZPG_HINW_KALENDER", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_KALIBRIEREN {
            get {
                return ResourceManager.GetString("ZPG_HINW_KALIBRIEREN", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_KALTWASSER {
            get {
                return ResourceManager.GetString("ZPG_HINW_KALTWASSER", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_KALTWASSER_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_HINW_KALTWASSER_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_KONSISTENZ_ORT {
            get {
                return ResourceManager.GetString("ZPG_HINW_KONSISTENZ_ORT", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_KOPIE {
            get {
                return ResourceManager.GetString("ZPG_HINW_KOPIE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_LADEFENSTER {
            get {
                return ResourceManager.GetString("ZPG_HINW_LADEFENSTER", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_LADELEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_HINW_LADELEISTUNG", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_LEITUNGSINHALT {
            get {
                return ResourceManager.GetString("ZPG_HINW_LEITUNGSINHALT", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_NIVEAU_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_HINW_NIVEAU_VORGABE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_NUR_ENSEMBLE {
            get {
                return ResourceManager.GetString("ZPG_HINW_NUR_ENSEMBLE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_NUR_LESEN {
            get {
                return ResourceManager.GetString("ZPG_HINW_NUR_LESEN", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_NUTZUNGSART_KATALOG {
            get {
                return ResourceManager.GetString("ZPG_HINW_NUTZUNGSART_KATALOG", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_OHNE_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_HINW_OHNE_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_PERSONEN_JE_WE {
            get {
                return ResourceManager.GetString("ZPG_HINW_PERSONEN_JE_WE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_REALISIERUNGEN {
            get {
                return ResourceManager.GetString("ZPG_HINW_REALISIERUNGEN", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_RECHENWEG_JAHRESREIHE {
            get {
                return ResourceManager.GetString("ZPG_HINW_RECHENWEG_JAHRESREIHE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter only returns a text. It does not read or set any random seed value.
        /// </summary>
        public static string ZPG_HINW_SEED {
            get {
                return ResourceManager.GetString("ZPG_HINW_SEED", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_SPEICHERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_HINW_SPEICHERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_TAGESGANGSATZ {
            get {
                return ResourceManager.GetString("ZPG_HINW_TAGESGANGSATZ", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_TOPOLOGIE {
            get {
                return ResourceManager.GetString("ZPG_HINW_TOPOLOGIE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_TYPTAGE {
            get {
                return ResourceManager.GetString("ZPG_HINW_TYPTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_TYPTAGE_GESPERRT_AKTIV {
            get {
                return ResourceManager.GetString("ZPG_HINW_TYPTAGE_GESPERRT_AKTIV", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_TYPTAGE_OHNE {
            get {
                return ResourceManager.GetString("ZPG_HINW_TYPTAGE_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_VORSCHAU_DETERMINISTISCH {
            get {
                return ResourceManager.GetString("ZPG_HINW_VORSCHAU_DETERMINISTISCH", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_VORSCHLAG_OHNE {
            get {
                return ResourceManager.GetString("ZPG_HINW_VORSCHLAG_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_WEITERE_EXPERTE {
            get {
                return ResourceManager.GetString("ZPG_HINW_WEITERE_EXPERTE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_WEITERE_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_HINW_WEITERE_VORGABE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_WOCHENGANG {
            get {
                return ResourceManager.GetString("ZPG_HINW_WOCHENGANG", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_WOHNFLAECHE_JE_WE {
            get {
                return ResourceManager.GetString("ZPG_HINW_WOHNFLAECHE_JE_WE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_WOHNUNGEN {
            get {
                return ResourceManager.GetString("ZPG_HINW_WOHNUNGEN", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_WOHNUNGSTABELLE_LEER {
            get {
                return ResourceManager.GetString("ZPG_HINW_WOHNUNGSTABELLE_LEER", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_ZAPFTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_HINW_ZAPFTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_ZEITSTRUKTUR {
            get {
                return ResourceManager.GetString("ZPG_HINW_ZEITSTRUKTUR", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_HINW_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_ZIRKULATION_VORHANDEN {
            get {
                return ResourceManager.GetString("ZPG_HINW_ZIRKULATION_VORHANDEN", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_ZIRK_EXPERTE {
            get {
                return ResourceManager.GetString("ZPG_HINW_ZIRK_EXPERTE", resourceCulture);
            }
        }
        
        public static string ZPG_HINW_ZIRK_VORGABEN {
            get {
                return ResourceManager.GetString("ZPG_HINW_ZIRK_VORGABEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPG_INFO_* keys are accessed like every other entry, and a missing text returns null
        /// in the same way.
        /// </summary>
        public static string ZPG_INFO_BEDIENUNG {
            get {
                return ResourceManager.GetString("ZPG_INFO_BEDIENUNG", resourceCulture);
            }
        }
        
        public static string ZPG_INFO_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_INFO_RECHENWEG", resourceCulture);
            }
        }
    }
}
