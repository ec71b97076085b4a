namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        /// <summary>
        /// Each property looks up the key spelled exactly like its own name. Renaming a property
        /// does not rename the key, so change both together or the lookup no longer finds the
        /// entry.
        /// </summary>
        public static string GEBB_AUFH_LBL_LEISTUNG {
            get {
                // ResourceManager.GetString returns null, not an empty string, when the key exists
                // in neither the requested culture nor any fallback culture, so callers that
                // format or concatenate this text must allow for null.
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_LEISTUNG", resourceCulture);
            }
        }

        public static string GEBB_AUFH_LBL_NACHWEISBAND {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_NACHWEISBAND", resourceCulture);
            }
        }

        public static string GEBB_AUFH_LBL_QUELLE {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_QUELLE", resourceCulture);
            }
        }

        /// <summary>
        /// This getter follows the same rule as every getter in this class: the value comes only
        /// from the resource file, so editing the text there changes it without touching this code.
        /// </summary>
        public static string GEBB_AUFH_LBL_SPITZE_IDEAL {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_SPITZE_IDEAL", resourceCulture);
            }
        }

        public static string GEBB_AUFH_LBL_SPRUENGE_AUS {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_SPRUENGE_AUS", resourceCulture);
            }
        }

        public static string GEBB_AUFH_LBL_STUNDEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_STUNDEN", resourceCulture);
            }
        }

        public static string GEBB_AUFH_LBL_TAGE {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_TAGE", resourceCulture);
            }
        }

        public static string GEBB_AUFH_LBL_UNERREICHBAR {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_UNERREICHBAR", resourceCulture);
            }
        }

        public static string GEBB_AUFH_LBL_ZEIT_MAX {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_ZEIT_MAX", resourceCulture);
            }
        }

        public static string GEBB_AUFH_LBL_ZUSCHLAG {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_ZUSCHLAG", resourceCulture);
            }
        }

        public static string GEBB_AUFH_LBL_ZUSTAND {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_LBL_ZUSTAND", resourceCulture);
            }
        }

        public static string GEBB_AUFH_SP_KAPPUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_SP_KAPPUNG", resourceCulture);
            }
        }

        public static string GEBB_AUFH_SP_LAENGSTE {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_SP_LAENGSTE", resourceCulture);
            }
        }

        public static string GEBB_AUFH_SP_LEISTUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_SP_LEISTUNG", resourceCulture);
            }
        }

        public static string GEBB_AUFH_SP_QUELLE {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_SP_QUELLE", resourceCulture);
            }
        }

        public static string GEBB_AUFH_SP_TAGE {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_SP_TAGE", resourceCulture);
            }
        }

        public static string GEBB_AUFH_SP_ZEIT {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_SP_ZEIT", resourceCulture);
            }
        }

        public static string GEBB_AUFH_SP_ZUSTAND {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_SP_ZUSTAND", resourceCulture);
            }
        }

        /// <summary>
        /// The key is used exactly as written, and its suffix is part of the name. Keys that differ
        /// only by a suffix, such as GEBB_AUFH_W1 and GEBB_AUFH_W1_BEMESSUNG, are separate entries,
        /// and neither one falls back to the other.
        /// </summary>
        public static string GEBB_AUFH_W1 {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_W1", resourceCulture);
            }
        }

        public static string GEBB_AUFH_W1_BEMESSUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_W1_BEMESSUNG", resourceCulture);
            }
        }

        public static string GEBB_AUFH_W2 {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_W2", resourceCulture);
            }
        }

        public static string GEBB_AUFH_W3 {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_W3", resourceCulture);
            }
        }

        public static string GEBB_AUFH_W4 {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_W4", resourceCulture);
            }
        }

        public static string GEBB_AUFH_W5 {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_W5", resourceCulture);
            }
        }

        public static string GEBB_AUFH_ZEIT_BEI {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_ZEIT_BEI", resourceCulture);
            }
        }

        /// <summary>
        /// The state texts in this group are separate keys, so a state added elsewhere needs its
        /// own resource entry and property here. Without both, there is no text for it.
        /// </summary>
        public static string GEBB_AUFH_ZUSTAND_AUS {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_ZUSTAND_AUS", resourceCulture);
            }
        }

        public static string GEBB_AUFH_ZUSTAND_BEMESSEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_ZUSTAND_BEMESSEN", resourceCulture);
            }
        }

        public static string GEBB_AUFH_ZUSTAND_GEKOPPELT {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_ZUSTAND_GEKOPPELT", resourceCulture);
            }
        }

        public static string GEBB_AUFH_ZUSTAND_UNBEHEIZT {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_ZUSTAND_UNBEHEIZT", resourceCulture);
            }
        }

        public static string GEBB_AUFH_ZUSTAND_UNERREICHBAR {
            get {
                return Resource.ResourceManager.GetString("GEBB_AUFH_ZUSTAND_UNERREICHBAR", resourceCulture);
            }
        }

        public static string GEBB_BILDER_FUER {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILDER_FUER", resourceCulture);
            }
        }

        /// <summary>
        /// The chart title keys for heat and cooling are independent. Giving one of them a new
        /// value leaves its counterpart unchanged.
        /// </summary>
        public static string GEBB_BILD_KAELTE {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_KAELTE", resourceCulture);
            }
        }

        public static string GEBB_BILD_KAELTE_DAUER {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_KAELTE_DAUER", resourceCulture);
            }
        }

        public static string GEBB_BILD_KAELTE_MONAT {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_KAELTE_MONAT", resourceCulture);
            }
        }

        public static string GEBB_BILD_KOMFORTWOCHE {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_KOMFORTWOCHE", resourceCulture);
            }
        }

        public static string GEBB_BILD_KUEHLVORLAUF_RUECKLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_KUEHLVORLAUF_RUECKLAUF", resourceCulture);
            }
        }

        public static string GEBB_BILD_RAUMTEMPERATUR {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_RAUMTEMPERATUR", resourceCulture);
            }
        }

        public static string GEBB_BILD_VORLAUF_RUECKLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_VORLAUF_RUECKLAUF", resourceCulture);
            }
        }

        public static string GEBB_BILD_WAERME {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_WAERME", resourceCulture);
            }
        }

        public static string GEBB_BILD_WAERME_DAUER {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_WAERME_DAUER", resourceCulture);
            }
        }

        public static string GEBB_BILD_WAERME_MONAT {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_WAERME_MONAT", resourceCulture);
            }
        }

        public static string GEBB_BILD_ZONE_TEMPERATUR {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_ZONE_TEMPERATUR", resourceCulture);
            }
        }

        public static string GEBB_BILD_ZONE_UNBEHEIZT {
            get {
                return Resource.ResourceManager.GetString("GEBB_BILD_ZONE_UNBEHEIZT", resourceCulture);
            }
        }

        public static string GEBB_BLATT_TITEL {
            get {
                return Resource.ResourceManager.GetString("GEBB_BLATT_TITEL", resourceCulture);
            }
        }

        public static string GEBB_BLOCK_KAELTE {
            get {
                return Resource.ResourceManager.GetString("GEBB_BLOCK_KAELTE", resourceCulture);
            }
        }

        public static string GEBB_BLOCK_KOMFORT {
            get {
                return Resource.ResourceManager.GetString("GEBB_BLOCK_KOMFORT", resourceCulture);
            }
        }

        public static string GEBB_BLOCK_MONATE {
            get {
                return Resource.ResourceManager.GetString("GEBB_BLOCK_MONATE", resourceCulture);
            }
        }

        public static string GEBB_BLOCK_WAERME {
            get {
                return Resource.ResourceManager.GetString("GEBB_BLOCK_WAERME", resourceCulture);
            }
        }

        public static string GEBB_BTN_SCHLIESSEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_BTN_SCHLIESSEN", resourceCulture);
            }
        }

        public static string GEBB_DIAGRAMM_GEBAEUDE {
            get {
                return Resource.ResourceManager.GetString("GEBB_DIAGRAMM_GEBAEUDE", resourceCulture);
            }
        }

        /// <summary>
        /// Unit texts are read through the same culture lookup as the labels, so a translation may
        /// change the unit string itself. Code that parses or compares this text against a fixed
        /// value would then fail in other cultures.
        /// </summary>
        public static string GEBB_EINHEIT_H {
            get {
                return Resource.ResourceManager.GetString("GEBB_EINHEIT_H", resourceCulture);
            }
        }

        public static string GEBB_EINHEIT_KH_A {
            get {
                return Resource.ResourceManager.GetString("GEBB_EINHEIT_KH_A", resourceCulture);
            }
        }

        public static string GEBB_EINHEIT_STUNDEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_EINHEIT_STUNDEN", resourceCulture);
            }
        }

        public static string GEBB_GRP_KAELTE {
            get {
                return Resource.ResourceManager.GetString("GEBB_GRP_KAELTE", resourceCulture);
            }
        }

        public static string GEBB_GRP_KENNZAHLEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_GRP_KENNZAHLEN", resourceCulture);
            }
        }

        public static string GEBB_GRP_VERGLEICH {
            get {
                return Resource.ResourceManager.GetString("GEBB_GRP_VERGLEICH", resourceCulture);
            }
        }

        public static string GEBB_GRP_ZONEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_GRP_ZONEN", resourceCulture);
            }
        }

        public static string GEBB_HRL_KAELTE_NICHT_GEKUEHLT {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_KAELTE_NICHT_GEKUEHLT", resourceCulture);
            }
        }

        public static string GEBB_HRL_KAELTE_PROJEKT_AUS {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_KAELTE_PROJEKT_AUS", resourceCulture);
            }
        }

        public static string GEBB_HRL_KAELTE_WIRKSAM {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_KAELTE_WIRKSAM", resourceCulture);
            }
        }

        public static string GEBB_HRL_KOMFORTWOCHE {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_KOMFORTWOCHE", resourceCulture);
            }
        }

        public static string GEBB_HRL_KOMFORT_OHNE {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_KOMFORT_OHNE", resourceCulture);
            }
        }

        public static string GEBB_HRL_KUEHLVORLAUF_LUECKEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_KUEHLVORLAUF_LUECKEN", resourceCulture);
            }
        }

        public static string GEBB_HRL_VORLAUF_LUECKEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_VORLAUF_LUECKEN", resourceCulture);
            }
        }

        public static string GEBB_HRL_WARMWASSER_OHNE_PROFIL {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_WARMWASSER_OHNE_PROFIL", resourceCulture);
            }
        }

        public static string GEBB_HRL_WARMWASSER_PROJEKT {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_WARMWASSER_PROJEKT", resourceCulture);
            }
        }

        public static string GEBB_HRL_ZONEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_ZONEN", resourceCulture);
            }
        }

        public static string GEBB_HRL_ZONEN_GLEICHZEITIG {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_ZONEN_GLEICHZEITIG", resourceCulture);
            }
        }

        public static string GEBB_HRL_ZONEN_UEBERGABE {
            get {
                return Resource.ResourceManager.GetString("GEBB_HRL_ZONEN_UEBERGABE", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_BEDARFSBEGRIFF {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_BEDARFSBEGRIFF", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_BEGRENZT {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_BEGRENZT", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_BEGRENZT_QUELLE {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_BEGRENZT_QUELLE", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_FAHRPLAN_BEGRENZT {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_FAHRPLAN_BEGRENZT", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_HEIZLAST {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_HEIZLAST", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_HEIZWAERME {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_HEIZWAERME", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KOMFORT_KELVIN {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KOMFORT_KELVIN", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KOMFORT_KELVIN_KUEHL {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KOMFORT_KELVIN_KUEHL", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KOMFORT_QUELLE {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KOMFORT_QUELLE", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KOMFORT_STRECKE {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KOMFORT_STRECKE", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KOMFORT_STUNDEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KOMFORT_STUNDEN", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KOMFORT_UEBER {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KOMFORT_UEBER", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KUEHLLAST {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KUEHLLAST", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KUEHLVORLAUF_QUELLE {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KUEHLVORLAUF_QUELLE", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KUEHLVORLAUF_RUECKLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KUEHLVORLAUF_RUECKLAUF", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KUEHL_BEGRENZT {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KUEHL_BEGRENZT", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_KUEHL_BEGRENZT_QUELLE {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_KUEHL_BEGRENZT_QUELLE", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_RESTBEDARF {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_RESTBEDARF", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_RESTBEDARF_QUELLE {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_RESTBEDARF_QUELLE", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_SPEZIFISCH {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_SPEZIFISCH", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_VOLLBENUTZUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_VOLLBENUTZUNG", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_VORLAUF_QUELLE {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_VORLAUF_QUELLE", resourceCulture);
            }
        }

        public static string GEBB_KACHEL_VORLAUF_RUECKLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_KACHEL_VORLAUF_RUECKLAUF", resourceCulture);
            }
        }

        public static string GEBB_KAELTE_NUR_GEBAEUDE {
            get {
                return Resource.ResourceManager.GetString("GEBB_KAELTE_NUR_GEBAEUDE", resourceCulture);
            }
        }

        public static string GEBB_KONTEXT {
            get {
                return Resource.ResourceManager.GetString("GEBB_KONTEXT", resourceCulture);
            }
        }

        public static string GEBB_LBL_DIAGRAMM {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_DIAGRAMM", resourceCulture);
            }
        }

        public static string GEBB_LBL_HEIZEN_UND_KUEHLEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_HEIZEN_UND_KUEHLEN", resourceCulture);
            }
        }

        public static string GEBB_LBL_HEIZWAERME {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_HEIZWAERME", resourceCulture);
            }
        }

        public static string GEBB_LBL_KAELTELAST_MAX {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_KAELTELAST_MAX", resourceCulture);
            }
        }

        public static string GEBB_LBL_KUEHLBEDARF {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_KUEHLBEDARF", resourceCulture);
            }
        }

        public static string GEBB_LBL_KUEHLSTUNDEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_KUEHLSTUNDEN", resourceCulture);
            }
        }

        public static string GEBB_LBL_MITTLERE_RAUMTEMPERATUR {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_MITTLERE_RAUMTEMPERATUR", resourceCulture);
            }
        }

        public static string GEBB_LBL_SOMMERLUEFTUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_SOMMERLUEFTUNG", resourceCulture);
            }
        }

        public static string GEBB_LBL_SPITZE_QUANTIL95 {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_SPITZE_QUANTIL95", resourceCulture);
            }
        }

        public static string GEBB_LBL_SPITZE_STUNDE {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_SPITZE_STUNDE", resourceCulture);
            }
        }

        public static string GEBB_LBL_SPITZE_TAGESMITTEL {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_SPITZE_TAGESMITTEL", resourceCulture);
            }
        }

        public static string GEBB_LBL_UEBERHITZUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_UEBERHITZUNG", resourceCulture);
            }
        }

        public static string GEBB_LBL_UEBERTEMPERATUR {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_UEBERTEMPERATUR", resourceCulture);
            }
        }

        public static string GEBB_LBL_UEBERTEMPERATUR_STUNDEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_UEBERTEMPERATUR_STUNDEN", resourceCulture);
            }
        }

        public static string GEBB_LBL_VOLLBENUTZUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_VOLLBENUTZUNG", resourceCulture);
            }
        }

        public static string GEBB_LBL_WARMWASSER_PROJEKT {
            get {
                return Resource.ResourceManager.GetString("GEBB_LBL_WARMWASSER_PROJEKT", resourceCulture);
            }
        }

        public static string GEBB_LEG_KOMFORT_RAUMLUFT {
            get {
                return Resource.ResourceManager.GetString("GEBB_LEG_KOMFORT_RAUMLUFT", resourceCulture);
            }
        }

        public static string GEBB_LEG_KOMFORT_SOLLWERT {
            get {
                return Resource.ResourceManager.GetString("GEBB_LEG_KOMFORT_SOLLWERT", resourceCulture);
            }
        }

        public static string GEBB_LEG_KOMFORT_UNTERSCHREITUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_LEG_KOMFORT_UNTERSCHREITUNG", resourceCulture);
            }
        }

        public static string GEBB_REIHEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHEN", resourceCulture);
            }
        }

        public static string GEBB_REIHE_AUSLEGUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_AUSLEGUNG", resourceCulture);
            }
        }

        public static string GEBB_REIHE_AUSLEGUNG_RUECKLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_AUSLEGUNG_RUECKLAUF", resourceCulture);
            }
        }

        public static string GEBB_REIHE_AUSLEGUNG_VORLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_AUSLEGUNG_VORLAUF", resourceCulture);
            }
        }

        public static string GEBB_REIHE_HEIZSOLLWERT {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_HEIZSOLLWERT", resourceCulture);
            }
        }

        public static string GEBB_REIHE_KUEHLRUECKLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_KUEHLRUECKLAUF", resourceCulture);
            }
        }

        public static string GEBB_REIHE_KUEHLVORLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_KUEHLVORLAUF", resourceCulture);
            }
        }

        public static string GEBB_REIHE_KUEHL_AUSLEGUNG_RUECKLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_KUEHL_AUSLEGUNG_RUECKLAUF", resourceCulture);
            }
        }

        public static string GEBB_REIHE_KUEHL_AUSLEGUNG_VORLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_KUEHL_AUSLEGUNG_VORLAUF", resourceCulture);
            }
        }

        public static string GEBB_REIHE_NUR_GEBAEUDE {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_NUR_GEBAEUDE", resourceCulture);
            }
        }

        public static string GEBB_REIHE_OBERE_GRENZE {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_OBERE_GRENZE", resourceCulture);
            }
        }

        public static string GEBB_REIHE_OPERATIV {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_OPERATIV", resourceCulture);
            }
        }

        public static string GEBB_REIHE_RAUMLUFT {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_RAUMLUFT", resourceCulture);
            }
        }

        public static string GEBB_REIHE_RUECKLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_RUECKLAUF", resourceCulture);
            }
        }

        public static string GEBB_REIHE_VORLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_REIHE_VORLAUF", resourceCulture);
            }
        }

        public static string GEBB_SORTIERT_GESPERRT {
            get {
                return Resource.ResourceManager.GetString("GEBB_SORTIERT_GESPERRT", resourceCulture);
            }
        }

        public static string GEBB_SP_ABWEICHUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ABWEICHUNG", resourceCulture);
            }
        }

        public static string GEBB_SP_KENNZAHL {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_KENNZAHL", resourceCulture);
            }
        }

        public static string GEBB_SP_TAGESBILANZ {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_TAGESBILANZ", resourceCulture);
            }
        }

        /// <summary>
        /// Only the key name contains the number shown. The text returned is whatever the resource
        /// file holds for this key.
        /// </summary>
        public static string GEBB_SP_VDI6007 {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_VDI6007", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_BEGRENZT {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_BEGRENZT", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_HEIZWAERME {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_HEIZWAERME", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_KAELTE {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_KAELTE", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_KAELTESPITZE {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_KAELTESPITZE", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_KUEHLSTUNDEN {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_KUEHLSTUNDEN", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_MAX_LAST {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_MAX_LAST", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_RAUMTEMPERATUR {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_RAUMTEMPERATUR", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_RUECKLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_RUECKLAUF", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_UEBERHITZUNG {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_UEBERHITZUNG", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_UEBERTEMPERATUR {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_UEBERTEMPERATUR", resourceCulture);
            }
        }

        public static string GEBB_SP_ZONE_VORLAUF {
            get {
                return Resource.ResourceManager.GetString("GEBB_SP_ZONE_VORLAUF", resourceCulture);
            }
        }

        public static string GEBB_TIP_UEBERTEMPERATUR {
            get {
                return Resource.ResourceManager.GetString("GEBB_TIP_UEBERTEMPERATUR", resourceCulture);
            }
        }

        public static string GEBB_TITEL {
            get {
                return Resource.ResourceManager.GetString("GEBB_TITEL", resourceCulture);
            }
        }

        public static string GEBB_UNBEGRENZT {
            get {
                return Resource.ResourceManager.GetString("GEBB_UNBEGRENZT", resourceCulture);
            }
        }

        /// <summary>
        /// These numbered keys are independent lookups. The numbering exists only in the key names,
        /// so any ordering must come from the code that reads them.
        /// </summary>
        public static string GEBG_ABLAUF_1 {
            get {
                return Resource.ResourceManager.GetString("GEBG_ABLAUF_1", resourceCulture);
            }
        }

        public static string GEBG_ABLAUF_2 {
            get {
                return Resource.ResourceManager.GetString("GEBG_ABLAUF_2", resourceCulture);
            }
        }

        public static string GEBG_ABLAUF_3 {
            get {
                return Resource.ResourceManager.GetString("GEBG_ABLAUF_3", resourceCulture);
            }
        }

        public static string GEBG_ABLAUF_4 {
            get {
                return Resource.ResourceManager.GetString("GEBG_ABLAUF_4", resourceCulture);
            }
        }

        public static string GEBG_ABLAUF_5 {
            get {
                return Resource.ResourceManager.GetString("GEBG_ABLAUF_5", resourceCulture);
            }
        }

        public static string GEBG_ABLAUF_AUF {
            get {
                return Resource.ResourceManager.GetString("GEBG_ABLAUF_AUF", resourceCulture);
            }
        }

        public static string GEBG_ABLAUF_TITEL {
            get {
                return Resource.ResourceManager.GetString("GEBG_ABLAUF_TITEL", resourceCulture);
            }
        }

        public static string GEBG_ABLAUF_WEITER {
            get {
                return Resource.ResourceManager.GetString("GEBG_ABLAUF_WEITER", resourceCulture);
            }
        }

        public static string GEBG_ABLAUF_ZU {
            get {
                return Resource.ResourceManager.GetString("GEBG_ABLAUF_ZU", resourceCulture);
            }
        }

        public static string GEBG_ANLAGE {
            get {
                return Resource.ResourceManager.GetString("GEBG_ANLAGE", resourceCulture);
            }
        }

        public static string GEBG_BLD_B_UNTER {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_B_UNTER", resourceCulture);
            }
        }

        public static string GEBG_BLD_C_UNTER {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_C_UNTER", resourceCulture);
            }
        }

        /// <summary>
        /// Each of these keys is a separate entry. Adding a new kind means adding a resource entry
        /// and a matching property, because there is no lookup that builds the key from parts.
        /// </summary>
        public static string GEBG_BLD_D_HERKUNFT_GBXML {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_D_HERKUNFT_GBXML", resourceCulture);
            }
        }

        public static string GEBG_BLD_D_HERKUNFT_IFC {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_D_HERKUNFT_IFC", resourceCulture);
            }
        }

        public static string GEBG_BLD_D_HERKUNFT_KATALOG {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_D_HERKUNFT_KATALOG", resourceCulture);
            }
        }

        public static string GEBG_BLD_D_HERKUNFT_MANUELL {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_D_HERKUNFT_MANUELL", resourceCulture);
            }
        }

        public static string GEBG_BLD_D_HERKUNFT_SQPROJ {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_D_HERKUNFT_SQPROJ", resourceCulture);
            }
        }

        public static string GEBG_BLD_D_HERKUNFT_VORGABE {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_D_HERKUNFT_VORGABE", resourceCulture);
            }
        }

        public static string GEBG_BLD_D_UNTER {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_D_UNTER", resourceCulture);
            }
        }

        /// <summary>
        /// The lookup for this key follows the same null and culture fallback rules as every other
        /// property in this class.
        /// </summary>
        public static string GEBG_BLD_D_ZONE {
            get {
                return Resource.ResourceManager.GetString("GEBG_BLD_D_ZONE", resourceCulture);
            }
        }
    }
}
