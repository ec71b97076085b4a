namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Each property here reads its text fresh from ResourceManager on every get, with nothing
        /// cached. A culture change therefore shows up on the next read, and a cached string stays
        /// in whatever language it was read in.
        /// </summary>
        public static string GEBK_HINWEIS_FENSTERDURCHLASS {
            get {
                // The literal key must match the resource entry exactly, case included. GetString
                // returns null for a key it cannot find, so a renamed property with a stale key
                // shows as empty or throws at the caller rather than failing at build time.
                return ResourceManager.GetString("GEBK_HINWEIS_FENSTERDURCHLASS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keep the property name and its key string identical, as in every accessor here. Search
        /// and rename tools then find both places together.
        /// </summary>
        public static string GEBK_HINWEIS_FENSTER_SUMME {
            get {
                return ResourceManager.GetString("GEBK_HINWEIS_FENSTER_SUMME", resourceCulture);
            }
        }
        
        public static string GEBK_HINWEIS_GEWICHTE {
            get {
                return ResourceManager.GetString("GEBK_HINWEIS_GEWICHTE", resourceCulture);
            }
        }
        
        public static string GEBK_HINWEIS_LUEFTUNG {
            get {
                return ResourceManager.GetString("GEBK_HINWEIS_LUEFTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_HINWEIS_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("GEBK_HINWEIS_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string GEBK_HINWEIS_MODELLPARAMETER {
            get {
                return ResourceManager.GetString("GEBK_HINWEIS_MODELLPARAMETER", resourceCulture);
            }
        }
        
        public static string GEBK_HINWEIS_REGELGROESSE_UEBERGABE {
            get {
                return ResourceManager.GetString("GEBK_HINWEIS_REGELGROESSE_UEBERGABE", resourceCulture);
            }
        }
        
        public static string GEBK_HINWEIS_SOMMERLUEFTUNG {
            get {
                return ResourceManager.GetString("GEBK_HINWEIS_SOMMERLUEFTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_HINWEIS_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("GEBK_HINWEIS_SPEICHERN_UNTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The JEZONE keys come as a pair: the air change text here and the room height text below.
        /// Callers that show one usually show the other, so add or translate both together.
        /// </summary>
        public static string GEBK_JEZONE_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("GEBK_JEZONE_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string GEBK_JEZONE_RAUMHOEHE {
            get {
                return ResourceManager.GetString("GEBK_JEZONE_RAUMHOEHE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three KONVEKTIV texts are alternatives of one choice. Adding a further option needs
        /// its own key here and in every culture's resource file.
        /// </summary>
        public static string GEBK_KONVEKTIV_EIGEN {
            get {
                return ResourceManager.GetString("GEBK_KONVEKTIV_EIGEN", resourceCulture);
            }
        }
        
        public static string GEBK_KONVEKTIV_NORM {
            get {
                return ResourceManager.GetString("GEBK_KONVEKTIV_NORM", resourceCulture);
            }
        }
        
        public static string GEBK_KONVEKTIV_VDI {
            get {
                return ResourceManager.GetString("GEBK_KONVEKTIV_VDI", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KUEHLKURVE_WEG texts name alternatives for one setting. GEBK_LBL_KUEHLKURVE_WEG is
        /// the label shown above them.
        /// </summary>
        public static string GEBK_KUEHLKURVE_WEG_EINGABE {
            get {
                return ResourceManager.GetString("GEBK_KUEHLKURVE_WEG_EINGABE", resourceCulture);
            }
        }
        
        public static string GEBK_KUEHLKURVE_WEG_STUNDE {
            get {
                return ResourceManager.GetString("GEBK_KUEHLKURVE_WEG_STUNDE", resourceCulture);
            }
        }
        
        public static string GEBK_KUEHLKURVE_WEG_TAGESMITTEL {
            get {
                return ResourceManager.GetString("GEBK_KUEHLKURVE_WEG_TAGESMITTEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KUEHLUEBERGABE texts list the cooling emitter kinds. GEBK_MSG_KUEHL_ART_UNBEKANNT is
        /// the message text for a kind not in this list.
        /// </summary>
        public static string GEBK_KUEHLUEBERGABE_FLAECHENKUEHLUNG {
            get {
                return ResourceManager.GetString("GEBK_KUEHLUEBERGABE_FLAECHENKUEHLUNG", resourceCulture);
            }
        }
        
        public static string GEBK_KUEHLUEBERGABE_GEBLAESEKONVEKTOR {
            get {
                return ResourceManager.GetString("GEBK_KUEHLUEBERGABE_GEBLAESEKONVEKTOR", resourceCulture);
            }
        }
        
        public static string GEBK_KUEHLUEBERGABE_IDEAL {
            get {
                return ResourceManager.GetString("GEBK_KUEHLUEBERGABE_IDEAL", resourceCulture);
            }
        }
        
        public static string GEBK_KUEHLUEBERGABE_KUEHLDECKE {
            get {
                return ResourceManager.GetString("GEBK_KUEHLUEBERGABE_KUEHLDECKE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The design-point labels for outside, room, return and supply come in matching heating
        /// and KUEHL variants. Change both sets together so the two forms stay parallel.
        /// </summary>
        public static string GEBK_LBL_AUSLEGUNG_AUSSEN {
            get {
                return ResourceManager.GetString("GEBK_LBL_AUSLEGUNG_AUSSEN", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_AUSLEGUNG_RAUM {
            get {
                return ResourceManager.GetString("GEBK_LBL_AUSLEGUNG_RAUM", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_AUSLEGUNG_RUECKLAUF {
            get {
                return ResourceManager.GetString("GEBK_LBL_AUSLEGUNG_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_AUSLEGUNG_VORLAUF {
            get {
                return ResourceManager.GetString("GEBK_LBL_AUSLEGUNG_VORLAUF", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_AUSSENWAND_KELLER {
            get {
                return ResourceManager.GetString("GEBK_LBL_AUSSENWAND_KELLER", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_AUSSEN_STRAHLUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_AUSSEN_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_BAND_FREI {
            get {
                return ResourceManager.GetString("GEBK_LBL_BAND_FREI", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_BAUALTERSKLASSE {
            get {
                return ResourceManager.GetString("GEBK_LBL_BAUALTERSKLASSE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_BAUART {
            get {
                return ResourceManager.GetString("GEBK_LBL_BAUART", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_BAUJAHR {
            get {
                return ResourceManager.GetString("GEBK_LBL_BAUJAHR", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_BRAUCHWASSERPROFILE {
            get {
                return ResourceManager.GetString("GEBK_LBL_BRAUCHWASSERPROFILE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_DACHFLAECHE {
            get {
                return ResourceManager.GetString("GEBK_LBL_DACHFLAECHE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_ENERGIESTANDARD {
            get {
                return ResourceManager.GetString("GEBK_LBL_ENERGIESTANDARD", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_ERDREICH_U_WIRKSAM {
            get {
                return ResourceManager.GetString("GEBK_LBL_ERDREICH_U_WIRKSAM", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FENSTERDURCHLASS {
            get {
                return ResourceManager.GetString("GEBK_LBL_FENSTERDURCHLASS", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FENSTER_WAND {
            get {
                return ResourceManager.GetString("GEBK_LBL_FENSTER_WAND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FF labels come as a total, the four orientations, an east/west combination and an
        /// east/west sum. A missing one leaves a gap in any layout built from the full set.
        /// </summary>
        public static string GEBK_LBL_FF_GESAMT {
            get {
                return ResourceManager.GetString("GEBK_LBL_FF_GESAMT", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FF_NORD {
            get {
                return ResourceManager.GetString("GEBK_LBL_FF_NORD", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FF_OST {
            get {
                return ResourceManager.GetString("GEBK_LBL_FF_OST", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FF_OSTWEST {
            get {
                return ResourceManager.GetString("GEBK_LBL_FF_OSTWEST", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FF_SUED {
            get {
                return ResourceManager.GetString("GEBK_LBL_FF_SUED", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FF_SUMME_OW {
            get {
                return ResourceManager.GetString("GEBK_LBL_FF_SUMME_OW", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FF_WEST {
            get {
                return ResourceManager.GetString("GEBK_LBL_FF_WEST", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FLAECHE_NUTZER {
            get {
                return ResourceManager.GetString("GEBK_LBL_FLAECHE_NUTZER", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_FL_AUSSENWAND {
            get {
                return ResourceManager.GetString("GEBK_LBL_FL_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_GEBAEUDEART {
            get {
                return ResourceManager.GetString("GEBK_LBL_GEBAEUDEART", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_GEBAEUDETYP {
            get {
                return ResourceManager.GetString("GEBK_LBL_GEBAEUDETYP", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_GRUNDFLAECHE {
            get {
                return ResourceManager.GetString("GEBK_LBL_GRUNDFLAECHE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_HEIZKREIS_AKTIV {
            get {
                return ResourceManager.GetString("GEBK_LBL_HEIZKREIS_AKTIV", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_HEIZKURVE_AKTIV {
            get {
                return ResourceManager.GetString("GEBK_LBL_HEIZKURVE_AKTIV", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_HEIZKURVE_NIVEAU {
            get {
                return ResourceManager.GetString("GEBK_LBL_HEIZKURVE_NIVEAU", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_HEIZKURVE_STEILHEIT {
            get {
                return ResourceManager.GetString("GEBK_LBL_HEIZKURVE_STEILHEIT", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_HEIZLEISTUNG_MAX {
            get {
                return ResourceManager.GetString("GEBK_LBL_HEIZLEISTUNG_MAX", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_HEIZUNG_STRAHLUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_HEIZUNG_STRAHLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// HGES, HT, HT_GEWICHTET and HVE are used here only as key names. Their meaning is defined
        /// by the resource text, not by this accessor.
        /// </summary>
        public static string GEBK_LBL_HGES {
            get {
                return ResourceManager.GetString("GEBK_LBL_HGES", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_HT {
            get {
                return ResourceManager.GetString("GEBK_LBL_HT", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_HT_GEWICHTET {
            get {
                return ResourceManager.GetString("GEBK_LBL_HT_GEWICHTET", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_HVE {
            get {
                return ResourceManager.GetString("GEBK_LBL_HVE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_INFILTRATION {
            get {
                return ResourceManager.GetString("GEBK_LBL_INFILTRATION", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_INNENFLAECHENFAKTOR {
            get {
                return ResourceManager.GetString("GEBK_LBL_INNENFLAECHENFAKTOR", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_INNERE_LASTEN_KONVEKTIV {
            get {
                return ResourceManager.GetString("GEBK_LBL_INNERE_LASTEN_KONVEKTIV", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KELLERTEMPERATUR {
            get {
                return ResourceManager.GetString("GEBK_LBL_KELLERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KONVEKTIV_EIGEN {
            get {
                return ResourceManager.GetString("GEBK_LBL_KONVEKTIV_EIGEN", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHLKURVE_AKTIV {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHLKURVE_AKTIV", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHLKURVE_AUSSEN {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHLKURVE_AUSSEN", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHLKURVE_FUSSPUNKT {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHLKURVE_FUSSPUNKT", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHLKURVE_RAUMEINFLUSS {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHLKURVE_RAUMEINFLUSS", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHLKURVE_WEG {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHLKURVE_WEG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHLLEISTUNG_MAX {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHLLEISTUNG_MAX", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHLUEBERGABE_AKTIV {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHLUEBERGABE_AKTIV", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHLUNG_AKTIV {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHLUNG_AKTIV", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHL_AUSLEGUNG_RAUM {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHL_AUSLEGUNG_RAUM", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHL_AUSLEGUNG_RUECKLAUF {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHL_AUSLEGUNG_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHL_AUSLEGUNG_VORLAUF {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHL_AUSLEGUNG_VORLAUF", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHL_SOLLWERT {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHL_SOLLWERT", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHL_UEBERGABE_ART {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHL_UEBERGABE_ART", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHL_UEBERGABE_EXPONENT {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHL_UEBERGABE_EXPONENT", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHL_UEBERGABE_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHL_UEBERGABE_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_KUEHL_VORLAUFGRENZE {
            get {
                return ResourceManager.GetString("GEBK_LBL_KUEHL_VORLAUFGRENZE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("GEBK_LBL_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_MASSEANTEIL {
            get {
                return ResourceManager.GetString("GEBK_LBL_MASSEANTEIL", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_MAXTEMPERATUR {
            get {
                return ResourceManager.GetString("GEBK_LBL_MAXTEMPERATUR", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_MONAT {
            get {
                return ResourceManager.GetString("GEBK_LBL_MONAT", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_NACHTABSENKUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_NACHTABSENKUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_NACHT_BEGINN {
            get {
                return ResourceManager.GetString("GEBK_LBL_NACHT_BEGINN", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_NACHT_ENDE {
            get {
                return ResourceManager.GetString("GEBK_LBL_NACHT_ENDE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_NAME {
            get {
                return ResourceManager.GetString("GEBK_LBL_NAME", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_NUTZERLUEFTUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_NUTZERLUEFTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_PROPORTIONALBAND {
            get {
                return ResourceManager.GetString("GEBK_LBL_PROPORTIONALBAND", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_RAHMENANTEIL {
            get {
                return ResourceManager.GetString("GEBK_LBL_RAHMENANTEIL", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_RAUMHOEHE {
            get {
                return ResourceManager.GetString("GEBK_LBL_RAUMHOEHE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_RECHENWEG {
            get {
                return ResourceManager.GetString("GEBK_LBL_RECHENWEG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_REGELGROESSE {
            get {
                return ResourceManager.GetString("GEBK_LBL_REGELGROESSE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_SOLLWERTPROFIL {
            get {
                return ResourceManager.GetString("GEBK_LBL_SOLLWERTPROFIL", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_SOLL_FERIEN {
            get {
                return ResourceManager.GetString("GEBK_LBL_SOLL_FERIEN", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_SOLL_TAG {
            get {
                return ResourceManager.GetString("GEBK_LBL_SOLL_TAG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_SOMMERLUEFTUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_SOMMERLUEFTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_SOMMERLUEFTUNG_ABSTAND {
            get {
                return ResourceManager.GetString("GEBK_LBL_SOMMERLUEFTUNG_ABSTAND", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_SOMMERLUEFTUNG_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("GEBK_LBL_SOMMERLUEFTUNG_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_SONST_FLAECHEN {
            get {
                return ResourceManager.GetString("GEBK_LBL_SONST_FLAECHEN", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_SS_HEIZTAG_OFFEN {
            get {
                return ResourceManager.GetString("GEBK_LBL_SS_HEIZTAG_OFFEN", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_TAG {
            get {
                return ResourceManager.GetString("GEBK_LBL_TAG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_UEBERGABE_ART {
            get {
                return ResourceManager.GetString("GEBK_LBL_UEBERGABE_ART", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_UEBERGABE_EXPONENT {
            get {
                return ResourceManager.GetString("GEBK_LBL_UEBERGABE_EXPONENT", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_UEBERGABE_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_UEBERGABE_NENNLEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The U-value labels mirror the area labels for wall, roof, base area and other areas.
        /// When you add a new envelope part, give it both an area key and a U key.
        /// </summary>
        public static string GEBK_LBL_U_AUSSENWAND {
            get {
                return ResourceManager.GetString("GEBK_LBL_U_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_U_DACHFLAECHE {
            get {
                return ResourceManager.GetString("GEBK_LBL_U_DACHFLAECHE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_U_FENSTER {
            get {
                return ResourceManager.GetString("GEBK_LBL_U_FENSTER", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_U_GRUNDFLAECHE {
            get {
                return ResourceManager.GetString("GEBK_LBL_U_GRUNDFLAECHE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_U_SONSTIGES {
            get {
                return ResourceManager.GetString("GEBK_LBL_U_SONSTIGES", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_VERSCHATTUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_VERSCHATTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_VERWENDUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_WAERMEGEWINNE {
            get {
                return ResourceManager.GetString("GEBK_LBL_WAERMEGEWINNE", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_WAERMERUECKGEWINNUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_WAERMERUECKGEWINNUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_WAND_DACH {
            get {
                return ResourceManager.GetString("GEBK_LBL_WAND_DACH", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_WE_ABSENKUNG {
            get {
                return ResourceManager.GetString("GEBK_LBL_WE_ABSENKUNG", resourceCulture);
            }
        }
        
        public static string GEBK_LBL_WOHNFLAECHE {
            get {
                return ResourceManager.GetString("GEBK_LBL_WOHNFLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MARKE texts are short markers that sit beside a value. Translations should stay
        /// short so they fit next to the value.
        /// </summary>
        public static string GEBK_MARKE_DATEI {
            get {
                return ResourceManager.GetString("GEBK_MARKE_DATEI", resourceCulture);
            }
        }
        
        public static string GEBK_MARKE_GEERBT {
            get {
                return ResourceManager.GetString("GEBK_MARKE_GEERBT", resourceCulture);
            }
        }
        
        public static string GEBK_MARKE_HAND {
            get {
                return ResourceManager.GetString("GEBK_MARKE_HAND", resourceCulture);
            }
        }
        
        public static string GEBK_MARKE_VORGABE {
            get {
                return ResourceManager.GetString("GEBK_MARKE_VORGABE", resourceCulture);
            }
        }
        
        public static string GEBK_MARKE_WIRKUNGSLOS {
            get {
                return ResourceManager.GetString("GEBK_MARKE_WIRKUNGSLOS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MSG keys hold message texts, which may contain composite-format placeholders. A
        /// translation must keep every placeholder index the caller passes, or string.Format throws
        /// a FormatException.
        /// </summary>
        public static string GEBK_MSG_BAUJAHR {
            get {
                return ResourceManager.GetString("GEBK_MSG_BAUJAHR", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_BAUWEISE {
            get {
                return ResourceManager.GetString("GEBK_MSG_BAUWEISE", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_ENERGIESTANDARD_WOHNEN {
            get {
                return ResourceManager.GetString("GEBK_MSG_ENERGIESTANDARD_WOHNEN", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_ERDREICH_U {
            get {
                return ResourceManager.GetString("GEBK_MSG_ERDREICH_U", resourceCulture);
            }
        }
        
        /// <summary>
        /// This accessor returns the text only. Whether it is shown as an error is decided by the
        /// caller.
        /// </summary>
        public static string GEBK_MSG_FEHLER {
            get {
                return ResourceManager.GetString("GEBK_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_FERIEN_HERBST {
            get {
                return ResourceManager.GetString("GEBK_MSG_FERIEN_HERBST", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_FERIEN_OSTERN {
            get {
                return ResourceManager.GetString("GEBK_MSG_FERIEN_OSTERN", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_FERIEN_SOMMER {
            get {
                return ResourceManager.GetString("GEBK_MSG_FERIEN_SOMMER", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_FERIEN_WINTER {
            get {
                return ResourceManager.GetString("GEBK_MSG_FERIEN_WINTER", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_FLAECHE_NUTZER {
            get {
                return ResourceManager.GetString("GEBK_MSG_FLAECHE_NUTZER", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_G_WERT {
            get {
                return ResourceManager.GetString("GEBK_MSG_G_WERT", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_KUEHLKURVE_FUSSPUNKT {
            get {
                return ResourceManager.GetString("GEBK_MSG_KUEHLKURVE_FUSSPUNKT", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_KUEHLLEISTUNG {
            get {
                return ResourceManager.GetString("GEBK_MSG_KUEHLLEISTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_KUEHLSOLLWERT_BEREICH {
            get {
                return ResourceManager.GetString("GEBK_MSG_KUEHLSOLLWERT_BEREICH", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_KUEHLSOLLWERT_HEIZUNG {
            get {
                return ResourceManager.GetString("GEBK_MSG_KUEHLSOLLWERT_HEIZUNG", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_KUEHL_ART_UNBEKANNT {
            get {
                return ResourceManager.GetString("GEBK_MSG_KUEHL_ART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_KUEHL_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("GEBK_MSG_KUEHL_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_KUEHL_REIHENFOLGE {
            get {
                return ResourceManager.GetString("GEBK_MSG_KUEHL_REIHENFOLGE", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("GEBK_MSG_LUFTWECHSEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three NACHTZEIT messages belong to one input pair, start and end, shown through
        /// GEBK_LBL_NACHT_BEGINN and GEBK_LBL_NACHT_ENDE.
        /// </summary>
        public static string GEBK_MSG_NACHTZEIT_BEREICH {
            get {
                return ResourceManager.GetString("GEBK_MSG_NACHTZEIT_BEREICH", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_NACHTZEIT_GLEICH {
            get {
                return ResourceManager.GetString("GEBK_MSG_NACHTZEIT_GLEICH", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_NACHTZEIT_NUR_EINE {
            get {
                return ResourceManager.GetString("GEBK_MSG_NACHTZEIT_NUR_EINE", resourceCulture);
            }
        }
        
        /// <summary>
        /// GEBK_MSG_NAME_LEER and GEBK_MSG_NAME_VERGEBEN are two separate texts for the name field.
        /// Either one can apply to that field.
        /// </summary>
        public static string GEBK_MSG_NAME_LEER {
            get {
                return ResourceManager.GetString("GEBK_MSG_NAME_LEER", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("GEBK_MSG_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("GEBK_MSG_NUTZFLAECHE", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_OST_WEST {
            get {
                return ResourceManager.GetString("GEBK_MSG_OST_WEST", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_RAUMHOEHE {
            get {
                return ResourceManager.GetString("GEBK_MSG_RAUMHOEHE", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_READONLY {
            get {
                return ResourceManager.GetString("GEBK_MSG_READONLY", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_RREST {
            get {
                return ResourceManager.GetString("GEBK_MSG_RREST", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_SOMMERLUEFTUNG_ABSTAND {
            get {
                return ResourceManager.GetString("GEBK_MSG_SOMMERLUEFTUNG_ABSTAND", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_SOMMERLUEFTUNG_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("GEBK_MSG_SOMMERLUEFTUNG_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_SPEICHERN_UNTER_ANGELEGT {
            get {
                return ResourceManager.GetString("GEBK_MSG_SPEICHERN_UNTER_ANGELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UEB message texts belong to the heating emitter inputs. The matching KUEHL texts
        /// above belong to the cooling emitter inputs.
        /// </summary>
        public static string GEBK_MSG_UEB_ART_UNBEKANNT {
            get {
                return ResourceManager.GetString("GEBK_MSG_UEB_ART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_UEB_AUSSEN_RAUM {
            get {
                return ResourceManager.GetString("GEBK_MSG_UEB_AUSSEN_RAUM", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_UEB_BEREICH {
            get {
                return ResourceManager.GetString("GEBK_MSG_UEB_BEREICH", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_UEB_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("GEBK_MSG_UEB_NENNLEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three UEB_PROFIL texts are distinct keys with close names. Check the exact key
        /// before reusing one, because a wrong pick compiles and only shows a different message.
        /// </summary>
        public static string GEBK_MSG_UEB_PROFIL_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("GEBK_MSG_UEB_PROFIL_KEINE_ZAHL", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_UEB_PROFIL_WERT {
            get {
                return ResourceManager.GetString("GEBK_MSG_UEB_PROFIL_WERT", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_UEB_PROFIL_WERTZAHL {
            get {
                return ResourceManager.GetString("GEBK_MSG_UEB_PROFIL_WERTZAHL", resourceCulture);
            }
        }
    }
}
