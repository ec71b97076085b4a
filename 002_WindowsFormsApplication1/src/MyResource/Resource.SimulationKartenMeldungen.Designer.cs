namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Each getter looks the text up again on every read, so a change of culture takes effect
        /// on the next read. Because there is no cached value here, callers that read a text in a
        /// loop pay for a lookup each time.
        /// </summary>
        public static string SIM_KACHEL_RESTWAERMEBEDARF {
            get {
                // The string literal, not the property name, picks the resource entry. Renaming
                // the property alone leaves the lookup working, but editing the literal without
                // also renaming the entry in the resource file makes GetString return null instead
                // of throwing.
                return ResourceManager.GetString("SIM_KACHEL_RESTWAERMEBEDARF", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same lookup pattern as the properties above. A null result means the key exists in
        /// neither the chosen culture nor any of its fallbacks, so callers that concatenate or
        /// format the text should expect null.
        /// </summary>
        public static string SIM_KACHEL_SIMULATIONSERGEBNISSE {
            get {
                return ResourceManager.GetString("SIM_KACHEL_SIMULATIONSERGEBNISSE", resourceCulture);
            }
        }
        
        public static string SIM_KARTEN_KOPF_ERZEUGER {
            get {
                return ResourceManager.GetString("SIM_KARTEN_KOPF_ERZEUGER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_ANLAGE_HINZU {
            get {
                return ResourceManager.GetString("SIM_KARTE_ANLAGE_HINZU", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_AUFNEHMEN {
            get {
                return ResourceManager.GetString("SIM_KARTE_AUFNEHMEN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_BOOSTER {
            get {
                return ResourceManager.GetString("SIM_KARTE_BOOSTER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_GRUPPE_SPEICHER {
            get {
                return ResourceManager.GetString("SIM_KARTE_GRUPPE_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_GRUPPE_STROM {
            get {
                return ResourceManager.GetString("SIM_KARTE_GRUPPE_STROM", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_GRUPPE_WAERME {
            get {
                return ResourceManager.GetString("SIM_KARTE_GRUPPE_WAERME", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_KEINE_ERZEUGER {
            get {
                return ResourceManager.GetString("SIM_KARTE_KEINE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_KOPPLUNG_SPEICHER {
            get {
                return ResourceManager.GetString("SIM_KARTE_KOPPLUNG_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_KOPPLUNG_SPEICHER_ABGELEHNT {
            get {
                return ResourceManager.GetString("SIM_KARTE_KOPPLUNG_SPEICHER_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_MODUL {
            get {
                return ResourceManager.GetString("SIM_KARTE_MODUL", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the _MEHRERE key below are read independently. Nothing here chooses between
        /// them, so any choice by count happens at the caller.
        /// </summary>
        public static string SIM_KARTE_NICHT_AUFGENOMMEN_EINER {
            get {
                return ResourceManager.GetString("SIM_KARTE_NICHT_AUFGENOMMEN_EINER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate entry from the two neighbouring _NICHT_AUFGENOMMEN texts. Changing one of them
        /// does not change the others.
        /// </summary>
        public static string SIM_KARTE_NICHT_AUFGENOMMEN_KNOPF {
            get {
                return ResourceManager.GetString("SIM_KARTE_NICHT_AUFGENOMMEN_KNOPF", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_NICHT_AUFGENOMMEN_MEHRERE {
            get {
                return ResourceManager.GetString("SIM_KARTE_NICHT_AUFGENOMMEN_MEHRERE", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_OHNE_ANLAGE {
            get {
                return ResourceManager.GetString("SIM_KARTE_OHNE_ANLAGE", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_OHNE_GERAET {
            get {
                return ResourceManager.GetString("SIM_KARTE_OHNE_GERAET", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_PV_ANZAHL {
            get {
                return ResourceManager.GetString("SIM_KARTE_PV_ANZAHL", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_PV_AUSRICHTUNG {
            get {
                return ResourceManager.GetString("SIM_KARTE_PV_AUSRICHTUNG", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_PV_KWP {
            get {
                return ResourceManager.GetString("SIM_KARTE_PV_KWP", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_PV_MODELL_DCAC {
            get {
                return ResourceManager.GetString("SIM_KARTE_PV_MODELL_DCAC", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_PV_MODELL_ERWEITERT {
            get {
                return ResourceManager.GetString("SIM_KARTE_PV_MODELL_ERWEITERT", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_PV_MODUL {
            get {
                return ResourceManager.GetString("SIM_KARTE_PV_MODUL", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_PV_WR_ANZAHL {
            get {
                return ResourceManager.GetString("SIM_KARTE_PV_WR_ANZAHL", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_PV_WR_DCAC {
            get {
                return ResourceManager.GetString("SIM_KARTE_PV_WR_DCAC", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_PV_WR_OHNE_NENN {
            get {
                return ResourceManager.GetString("SIM_KARTE_PV_WR_OHNE_NENN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_QUELLE {
            get {
                return ResourceManager.GetString("SIM_KARTE_QUELLE", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_QUELLE_KAELTESPEICHER {
            get {
                return ResourceManager.GetString("SIM_KARTE_QUELLE_KAELTESPEICHER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_QUELLE_KASKADE {
            get {
                return ResourceManager.GetString("SIM_KARTE_QUELLE_KASKADE", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SENKE {
            get {
                return ResourceManager.GetString("SIM_KARTE_SENKE", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SENKE_WEITER {
            get {
                return ResourceManager.GetString("SIM_KARTE_SENKE_WEITER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SP_BAND {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_BAND", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SP_KAPAZITAET {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SP_LEISTUNG {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_LEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _AN and _AUS entries are two distinct keys. Both have to exist in every culture that
        /// should show either state; otherwise that culture falls back or gets null for the missing
        /// one.
        /// </summary>
        public static string SIM_KARTE_SP_NETZENTLADUNG_AN {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_NETZENTLADUNG_AN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SP_NETZENTLADUNG_AUS {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_NETZENTLADUNG_AUS", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SP_OHNE_VARIANTE {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_OHNE_VARIANTE", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SP_TYP {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_TYP", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SP_VARIANTE {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_VARIANTE", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SP_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_SP_ZYKLEN {
            get {
                return ResourceManager.GetString("SIM_KARTE_SP_ZYKLEN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TEMPERATURPAAR {
            get {
                return ResourceManager.GetString("SIM_KARTE_TEMPERATURPAAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _TIP_ keys are ordinary string entries like the rest. Nothing in this class ties
        /// them to a tooltip, so where they are shown is decided by the caller.
        /// </summary>
        public static string SIM_KARTE_TIP_AUFKLAPPEN {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_AUFKLAPPEN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_AUFNEHMEN {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_AUFNEHMEN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_BEARBEITEN {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_BOOSTER {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_BOOSTER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_ENTFERNEN {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_HOCH {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_HOCH", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_KASKADE {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_KASKADE", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_KOPPLUNG_SPEICHER {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_KOPPLUNG_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_MODUL {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_MODUL", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_RUNTER {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_RUNTER", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TIP_TEMPERATUR_WARNUNG {
            get {
                return ResourceManager.GetString("SIM_KARTE_TIP_TEMPERATUR_WARNUNG", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_TITEL {
            get {
                return ResourceManager.GetString("SIM_KARTE_TITEL", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_VERBUND_ZUSATZ {
            get {
                return ResourceManager.GetString("SIM_KARTE_VERBUND_ZUSATZ", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_VERFUEGBAR {
            get {
                return ResourceManager.GetString("SIM_KARTE_VERFUEGBAR", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_VERFUEGBAR_AUSBLENDEN {
            get {
                return ResourceManager.GetString("SIM_KARTE_VERFUEGBAR_AUSBLENDEN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_VERFUEGBAR_EINBLENDEN {
            get {
                return ResourceManager.GetString("SIM_KARTE_VERFUEGBAR_EINBLENDEN", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_WPPRIO {
            get {
                return ResourceManager.GetString("SIM_KARTE_WPPRIO", resourceCulture);
            }
        }
        
        public static string SIM_KARTE_ZWEITSENKE {
            get {
                return ResourceManager.GetString("SIM_KARTE_ZWEITSENKE", resourceCulture);
            }
        }
        
        public static string SIM_KEINE_SENKENDATEN {
            get {
                return ResourceManager.GetString("SIM_KEINE_SENKENDATEN", resourceCulture);
            }
        }
        
        public static string SIM_KEIN_BRAUCHWASSERBEDARF {
            get {
                return ResourceManager.GetString("SIM_KEIN_BRAUCHWASSERBEDARF", resourceCulture);
            }
        }
        
        public static string SIM_KEIN_PUFFER_GEWAEHLT {
            get {
                return ResourceManager.GetString("SIM_KEIN_PUFFER_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string SIM_KESSEL_QUELLWAERME {
            get {
                return ResourceManager.GetString("SIM_KESSEL_QUELLWAERME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _EINHEIT entry is a separate key from SIM_KESSEL_QUELLWAERME. If a caller joins the
        /// two, the order and spacing come from the caller, not from this class.
        /// </summary>
        public static string SIM_KESSEL_QUELLWAERME_EINHEIT {
            get {
                return ResourceManager.GetString("SIM_KESSEL_QUELLWAERME_EINHEIT", resourceCulture);
            }
        }
        
        public static string SIM_KESSEL_QUELLWAERME_TIP {
            get {
                return ResourceManager.GetString("SIM_KESSEL_QUELLWAERME_TIP", resourceCulture);
            }
        }
        
        public static string SIM_KONFIG_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("SIM_KONFIG_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string SIM_KONFIG_KOPF {
            get {
                return ResourceManager.GetString("SIM_KONFIG_KOPF", resourceCulture);
            }
        }
        
        public static string SIM_KONFIG_TITEL {
            get {
                return ResourceManager.GetString("SIM_KONFIG_TITEL", resourceCulture);
            }
        }
        
        public static string SIM_KOPFBAND_TECHNOLOGIEN {
            get {
                return ResourceManager.GetString("SIM_KOPFBAND_TECHNOLOGIEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// SIM_LABEL_BEDARFSART and SIM_LBL_BEDARFSART (further down) are two different keys.
        /// Editing one entry does not change the text returned by the other.
        /// </summary>
        public static string SIM_LABEL_BEDARFSART {
            get {
                return ResourceManager.GetString("SIM_LABEL_BEDARFSART", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_BEDARF_JE_KANAL {
            get {
                return ResourceManager.GetString("SIM_LABEL_BEDARF_JE_KANAL", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_GASVERBRAUCH {
            get {
                return ResourceManager.GetString("SIM_LABEL_GASVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_HOLZVERBRAUCH {
            get {
                return ResourceManager.GetString("SIM_LABEL_HOLZVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_KOHLE {
            get {
                return ResourceManager.GetString("SIM_LABEL_KOHLE", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_KOKS {
            get {
                return ResourceManager.GetString("SIM_LABEL_KOKS", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_OELVERBRAUCH {
            get {
                return ResourceManager.GetString("SIM_LABEL_OELVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_PELLETS {
            get {
                return ResourceManager.GetString("SIM_LABEL_PELLETS", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_RAPSOEL {
            get {
                return ResourceManager.GetString("SIM_LABEL_RAPSOEL", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_SONSTIGE {
            get {
                return ResourceManager.GetString("SIM_LABEL_SONSTIGE", resourceCulture);
            }
        }
        
        public static string SIM_LABEL_TIERISCHE_FETTE {
            get {
                return ResourceManager.GetString("SIM_LABEL_TIERISCHE_FETTE", resourceCulture);
            }
        }
        
        public static string SIM_LADEEINTRAG_ANZEIGE {
            get {
                return ResourceManager.GetString("SIM_LADEEINTRAG_ANZEIGE", resourceCulture);
            }
        }
        
        public static string SIM_LAUFMELDUNG_ANZEIGEN {
            get {
                return ResourceManager.GetString("SIM_LAUFMELDUNG_ANZEIGEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _EINER and _MEHRERE variants are fetched independently. Any count-based selection
        /// between them lives outside this class.
        /// </summary>
        public static string SIM_LAUFMELDUNG_EINER {
            get {
                return ResourceManager.GetString("SIM_LAUFMELDUNG_EINER", resourceCulture);
            }
        }
        
        public static string SIM_LAUFMELDUNG_MEHRERE {
            get {
                return ResourceManager.GetString("SIM_LAUFMELDUNG_MEHRERE", resourceCulture);
            }
        }
        
        public static string SIM_LAUF_ANDERSWO {
            get {
                return ResourceManager.GetString("SIM_LAUF_ANDERSWO", resourceCulture);
            }
        }
        
        public static string SIM_LBL_BEDARFSART {
            get {
                return ResourceManager.GetString("SIM_LBL_BEDARFSART", resourceCulture);
            }
        }
        
        public static string SIM_LBL_BEDARF_HINWEIS {
            get {
                return ResourceManager.GetString("SIM_LBL_BEDARF_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIM_LBL_BIVALENZPUNKT_1 {
            get {
                return ResourceManager.GetString("SIM_LBL_BIVALENZPUNKT_1", resourceCulture);
            }
        }
        
        public static string SIM_LBL_BIVALENZPUNKT_2 {
            get {
                return ResourceManager.GetString("SIM_LBL_BIVALENZPUNKT_2", resourceCulture);
            }
        }
        
        public static string SIM_LBL_EINSPEISEHOEHE_EINHEIT {
            get {
                return ResourceManager.GetString("SIM_LBL_EINSPEISEHOEHE_EINHEIT", resourceCulture);
            }
        }
        
        public static string SIM_LBL_HINWEIS_KOMBI {
            get {
                return ResourceManager.GetString("SIM_LBL_HINWEIS_KOMBI", resourceCulture);
            }
        }
        
        public static string SIM_LBL_HINWEIS_PUFFER {
            get {
                return ResourceManager.GetString("SIM_LBL_HINWEIS_PUFFER", resourceCulture);
            }
        }
        
        public static string SIM_LBL_KM_JAZ_VERDICHTER {
            get {
                return ResourceManager.GetString("SIM_LBL_KM_JAZ_VERDICHTER", resourceCulture);
            }
        }
        
        public static string SIM_LBL_KM_LASTGRAD {
            get {
                return ResourceManager.GetString("SIM_LBL_KM_LASTGRAD", resourceCulture);
            }
        }
        
        public static string SIM_LBL_KM_STARTS {
            get {
                return ResourceManager.GetString("SIM_LBL_KM_STARTS", resourceCulture);
            }
        }
        
        public static string SIM_LBL_KM_TAKTSTROM {
            get {
                return ResourceManager.GetString("SIM_LBL_KM_TAKTSTROM", resourceCulture);
            }
        }
        
        public static string SIM_LBL_KM_TEILLASTANTEIL {
            get {
                return ResourceManager.GetString("SIM_LBL_KM_TEILLASTANTEIL", resourceCulture);
            }
        }
        
        public static string SIM_LBL_LADEGRENZE_EINHEIT {
            get {
                return ResourceManager.GetString("SIM_LBL_LADEGRENZE_EINHEIT", resourceCulture);
            }
        }
        
        public static string SIM_LBL_LADEPRIO {
            get {
                return ResourceManager.GetString("SIM_LBL_LADEPRIO", resourceCulture);
            }
        }
        
        public static string SIM_LBL_PV_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("SIM_LBL_PV_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string SIM_LBL_RUECKLAUF_UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("SIM_LBL_RUECKLAUF_UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string SIM_LBL_SPREIZUNG_UNTERSCHRITTEN {
            get {
                return ResourceManager.GetString("SIM_LBL_SPREIZUNG_UNTERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string SIM_LBL_UEBERGABE_MAX {
            get {
                return ResourceManager.GetString("SIM_LBL_UEBERGABE_MAX", resourceCulture);
            }
        }
        
        /// <summary>
        /// SIM_LBL_VERBUND_ZUSATZ and SIM_KARTE_VERBUND_ZUSATZ are separate keys with separate
        /// resource entries, even though their names overlap.
        /// </summary>
        public static string SIM_LBL_VERBUND_ZUSATZ {
            get {
                return ResourceManager.GetString("SIM_LBL_VERBUND_ZUSATZ", resourceCulture);
            }
        }
        
        public static string SIM_LBL_ZIEL2 {
            get {
                return ResourceManager.GetString("SIM_LBL_ZIEL2", resourceCulture);
            }
        }
        
        public static string SIM_MENUE_ENERGIEBEDARF {
            get {
                return ResourceManager.GetString("SIM_MENUE_ENERGIEBEDARF", resourceCulture);
            }
        }
        
        public static string SIM_MODUS_LAUFZEIT {
            get {
                return ResourceManager.GetString("SIM_MODUS_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string SIM_MODUS_LEISTUNG {
            get {
                return ResourceManager.GetString("SIM_MODUS_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SIM_MODUS_PV {
            get {
                return ResourceManager.GetString("SIM_MODUS_PV", resourceCulture);
            }
        }
        
        public static string SIM_MSG_BHKW_NICHT_GELAUFEN {
            get {
                return ResourceManager.GetString("SIM_MSG_BHKW_NICHT_GELAUFEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this text carries format placeholders, they are filled in by the caller after the
        /// lookup. Because GetString returns the raw entry, a translation must keep the same
        /// placeholders to stay compatible with that call.
        /// </summary>
        public static string SIM_MSG_EINSPEISEHOEHE_BEREICH {
            get {
                return ResourceManager.GetString("SIM_MSG_EINSPEISEHOEHE_BEREICH", resourceCulture);
            }
        }
        
        public static string SIM_MSG_EINSPEISEHOEHE_ZAHL {
            get {
                return ResourceManager.GetString("SIM_MSG_EINSPEISEHOEHE_ZAHL", resourceCulture);
            }
        }
        
        public static string SIM_MSG_ERGEBNIS_GESPEICHERT {
            get {
                return ResourceManager.GetString("SIM_MSG_ERGEBNIS_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string SIM_MSG_ERGEBNIS_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("SIM_MSG_ERGEBNIS_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEINE_DATEN_BHKW {
            get {
                return ResourceManager.GetString("SIM_MSG_KEINE_DATEN_BHKW", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEINE_DATEN_ENERGIEBEDARF {
            get {
                return ResourceManager.GetString("SIM_MSG_KEINE_DATEN_ENERGIEBEDARF", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEINE_DATEN_HEIZKESSEL {
            get {
                return ResourceManager.GetString("SIM_MSG_KEINE_DATEN_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEINE_DATEN_KAELTE {
            get {
                return ResourceManager.GetString("SIM_MSG_KEINE_DATEN_KAELTE", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEINE_DATEN_KAELTEANLAGE {
            get {
                return ResourceManager.GetString("SIM_MSG_KEINE_DATEN_KAELTEANLAGE", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEINE_DATEN_PHOTOVOLTAIK {
            get {
                return ResourceManager.GetString("SIM_MSG_KEINE_DATEN_PHOTOVOLTAIK", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEINE_DATEN_SIMULATION {
            get {
                return ResourceManager.GetString("SIM_MSG_KEINE_DATEN_SIMULATION", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEINE_DATEN_SOLARTHERMIE {
            get {
                return ResourceManager.GetString("SIM_MSG_KEINE_DATEN_SOLARTHERMIE", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEINE_DATEN_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("SIM_MSG_KEINE_DATEN_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEIN_BRENNSTOFF {
            get {
                return ResourceManager.GetString("SIM_MSG_KEIN_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEIN_BRENNSTOFF_SPK {
            get {
                return ResourceManager.GetString("SIM_MSG_KEIN_BRENNSTOFF_SPK", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("SIM_MSG_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KEIN_VOLLSTAENDIGES_ERGEBNIS {
            get {
                return ResourceManager.GetString("SIM_MSG_KEIN_VOLLSTAENDIGES_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KESSEL_NICHT_GELAUFEN {
            get {
                return ResourceManager.GetString("SIM_MSG_KESSEL_NICHT_GELAUFEN", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KLIMAREGION_WAEHLEN {
            get {
                return ResourceManager.GetString("SIM_MSG_KLIMAREGION_WAEHLEN", resourceCulture);
            }
        }
        
        public static string SIM_MSG_KONFIGURATION_FEHLT {
            get {
                return ResourceManager.GetString("SIM_MSG_KONFIGURATION_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same as the feed-in height message above. The returned text is raw, and any range values
        /// are inserted by the caller, so translations must keep the placeholder layout used in the
        /// neutral entry.
        /// </summary>
        public static string SIM_MSG_LADEGRENZE_BEREICH {
            get {
                return ResourceManager.GetString("SIM_MSG_LADEGRENZE_BEREICH", resourceCulture);
            }
        }
        
        public static string SIM_MSG_LADEGRENZE_ZAHL {
            get {
                return ResourceManager.GetString("SIM_MSG_LADEGRENZE_ZAHL", resourceCulture);
            }
        }
        
        public static string SIM_MSG_LESEMODUS {
            get {
                return ResourceManager.GetString("SIM_MSG_LESEMODUS", resourceCulture);
            }
        }
        
        public static string SIM_MSG_MODUS_NUR_WP {
            get {
                return ResourceManager.GetString("SIM_MSG_MODUS_NUR_WP", resourceCulture);
            }
        }
        
        public static string SIM_MSG_NETZVERLUSTE_ZU_GROSS {
            get {
                return ResourceManager.GetString("SIM_MSG_NETZVERLUSTE_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string SIM_MSG_PUFFER_ANLEGEN_FRAGE {
            get {
                return ResourceManager.GetString("SIM_MSG_PUFFER_ANLEGEN_FRAGE", resourceCulture);
            }
        }
        
        public static string SIM_MSG_PV_AUSWAHL {
            get {
                return ResourceManager.GetString("SIM_MSG_PV_AUSWAHL", resourceCulture);
            }
        }
        
        public static string SIM_MSG_SENKE_DOPPELT {
            get {
                return ResourceManager.GetString("SIM_MSG_SENKE_DOPPELT", resourceCulture);
            }
        }
        
        public static string SIM_MSG_SENKE_LETZTE_ZEILE {
            get {
                return ResourceManager.GetString("SIM_MSG_SENKE_LETZTE_ZEILE", resourceCulture);
            }
        }
        
        public static string SIM_MSG_SENKE_PUFFER_FEHLT {
            get {
                return ResourceManager.GetString("SIM_MSG_SENKE_PUFFER_FEHLT", resourceCulture);
            }
        }
        
        public static string SIM_MSG_WEG_NICHT_HIER {
            get {
                return ResourceManager.GetString("SIM_MSG_WEG_NICHT_HIER", resourceCulture);
            }
        }
        
        public static string SIM_MSG_WEITERE_FEHLERMELDUNGEN {
            get {
                return ResourceManager.GetString("SIM_MSG_WEITERE_FEHLERMELDUNGEN", resourceCulture);
            }
        }
        
        public static string SIM_MSG_WPPRIO_NUR_WP {
            get {
                return ResourceManager.GetString("SIM_MSG_WPPRIO_NUR_WP", resourceCulture);
            }
        }
        
        public static string SIM_NAV_AUTARKIE_ANALYSE {
            get {
                return ResourceManager.GetString("SIM_NAV_AUTARKIE_ANALYSE", resourceCulture);
            }
        }
        
        public static string SIM_NAV_KAELTEPRODUKTION_CHART {
            get {
                return ResourceManager.GetString("SIM_NAV_KAELTEPRODUKTION_CHART", resourceCulture);
            }
        }
        
        public static string SIM_NAV_STROMPRODUKTION_CHART {
            get {
                return ResourceManager.GetString("SIM_NAV_STROMPRODUKTION_CHART", resourceCulture);
            }
        }
        
        public static string SIM_NAV_UEBERSICHT {
            get {
                return ResourceManager.GetString("SIM_NAV_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string SIM_NAV_WAERMEPRODUKTION_CHART {
            get {
                return ResourceManager.GetString("SIM_NAV_WAERMEPRODUKTION_CHART", resourceCulture);
            }
        }
        
        public static string SIM_PHOTOVOLTAIK {
            get {
                return ResourceManager.GetString("SIM_PHOTOVOLTAIK", resourceCulture);
            }
        }
        
        public static string SIM_POSITION_BIS {
            get {
                return ResourceManager.GetString("SIM_POSITION_BIS", resourceCulture);
            }
        }
        
        public static string SIM_POSITION_LAEDT_ALS {
            get {
                return ResourceManager.GetString("SIM_POSITION_LAEDT_ALS", resourceCulture);
            }
        }
        
        public static string SIM_PRIO_UNVERAENDERT {
            get {
                return ResourceManager.GetString("SIM_PRIO_UNVERAENDERT", resourceCulture);
            }
        }
        
        public static string SIM_PRIO_VORGABE {
            get {
                return ResourceManager.GetString("SIM_PRIO_VORGABE", resourceCulture);
            }
        }
        
        public static string SIM_PUFFERGRUPPE_KOPF {
            get {
                return ResourceManager.GetString("SIM_PUFFERGRUPPE_KOPF", resourceCulture);
            }
        }
        
        public static string SIM_PUFFER_BRAUCHWASSER_KURZ {
            get {
                return ResourceManager.GetString("SIM_PUFFER_BRAUCHWASSER_KURZ", resourceCulture);
            }
        }
        
        public static string SIM_PUFFER_FREMDES_PROJEKT {
            get {
                return ResourceManager.GetString("SIM_PUFFER_FREMDES_PROJEKT", resourceCulture);
            }
        }
        
        public static string SIM_PUFFER_HEIZUNG_KURZ {
            get {
                return ResourceManager.GetString("SIM_PUFFER_HEIZUNG_KURZ", resourceCulture);
            }
        }
        
        public static string SIM_PUFFER_KOMBI_KURZ {
            get {
                return ResourceManager.GetString("SIM_PUFFER_KOMBI_KURZ", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this entry is used as a format string, every culture must keep the same placeholder
        /// indices. A missing index in a translation only fails when the caller formats the text,
        /// not here.
        /// </summary>
        public static string SIM_PUFFER_MIT_VOLUMEN {
            get {
                return ResourceManager.GetString("SIM_PUFFER_MIT_VOLUMEN", resourceCulture);
            }
        }
        
        public static string SIM_PUFFER_PROZESS_KURZ {
            get {
                return ResourceManager.GetString("SIM_PUFFER_PROZESS_KURZ", resourceCulture);
            }
        }
        
        public static string SIM_PUFFER_QUELLE_UND_SENKE {
            get {
                return ResourceManager.GetString("SIM_PUFFER_QUELLE_UND_SENKE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last accessor in this part of the class. Adding a key means adding both an entry to the
        /// resource file and a getter whose literal matches that entry exactly, because spelling
        /// and case must agree for the lookup to find it.
        /// </summary>
        public static string SIM_PV_EINSPEISEGRENZE_HINWEIS {
            get {
                return ResourceManager.GetString("SIM_PV_EINSPEISEGRENZE_HINWEIS", resourceCulture);
            }
        }
    }
}
