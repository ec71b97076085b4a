namespace WindowsFormsApplication1.MyResource;

public partial class Resource
{
    public static string GEBG_PRF_ZULETZT {
        get {
            return ResourceManager.GetString("GEBG_PRF_ZULETZT", resourceCulture);
        }
    }
    /// <summary>
    /// Keys here follow the same convention as the property name, so a text search for the property
    /// name also finds the resource entry. Keep the two identical when adding entries, so tooling
    /// that compares property names with .resx keys keeps working.
    /// </summary>
    public static string GEBG_PRUEFEN {
        get {
            return ResourceManager.GetString("GEBG_PRUEFEN", resourceCulture);
        }
    }
    public static string GEBG_SCHLUSS_FEHLER {
        get {
            return ResourceManager.GetString("GEBG_SCHLUSS_FEHLER", resourceCulture);
        }
    }
    public static string GEBG_SCHLUSS_HINWEIS {
        get {
            return ResourceManager.GetString("GEBG_SCHLUSS_HINWEIS", resourceCulture);
        }
    }
    public static string GEBG_SIMULATION {
        get {
            return ResourceManager.GetString("GEBG_SIMULATION", resourceCulture);
        }
    }
    public static string GEBG_SIM_OHNE {
        get {
            return ResourceManager.GetString("GEBG_SIM_OHNE", resourceCulture);
        }
    }
    public static string GEBG_SOLLWERT_FRAGE {
        get {
            return ResourceManager.GetString("GEBG_SOLLWERT_FRAGE", resourceCulture);
        }
    }
    public static string GEBG_SOLLWERT_FRAGE_TITEL {
        get {
            return ResourceManager.GetString("GEBG_SOLLWERT_FRAGE_TITEL", resourceCulture);
        }
    }
    public static string GEBG_TITELLEISTE {
        get {
            return ResourceManager.GetString("GEBG_TITELLEISTE", resourceCulture);
        }
    }
    public static string GEBG_UEBERSICHT {
        get {
            return ResourceManager.GetString("GEBG_UEBERSICHT", resourceCulture);
        }
    }
    /// <summary>
    /// The GEBG_UEB_ group is read through the same ResourceManager as the rest of the class. A
    /// translation missing in one satellite assembly falls back to the neutral text rather than
    /// failing, so a missing translation shows up only as untranslated text in the interface.
    /// </summary>
    public static string GEBG_UEB_ALLE {
        get {
            return ResourceManager.GetString("GEBG_UEB_ALLE", resourceCulture);
        }
    }
    public static string GEBG_UEB_AUS_ZONEN {
        get {
            return ResourceManager.GetString("GEBG_UEB_AUS_ZONEN", resourceCulture);
        }
    }
    public static string GEBG_UEB_BAUJAHR {
        get {
            return ResourceManager.GetString("GEBG_UEB_BAUJAHR", resourceCulture);
        }
    }
    public static string GEBG_UEB_BEHEIZT {
        get {
            return ResourceManager.GetString("GEBG_UEB_BEHEIZT", resourceCulture);
        }
    }
    public static string GEBG_UEB_DES_GEBAEUDES {
        get {
            return ResourceManager.GetString("GEBG_UEB_DES_GEBAEUDES", resourceCulture);
        }
    }
    public static string GEBG_UEB_ENERGIESTANDARD {
        get {
            return ResourceManager.GetString("GEBG_UEB_ENERGIESTANDARD", resourceCulture);
        }
    }
    public static string GEBG_UEB_FEHLER {
        get {
            return ResourceManager.GetString("GEBG_UEB_FEHLER", resourceCulture);
        }
    }
    public static string GEBG_UEB_FEHLT {
        get {
            return ResourceManager.GetString("GEBG_UEB_FEHLT", resourceCulture);
        }
    }
    /// <summary>
    /// Any placeholders inside the stored text belong to the resource entry, not to this getter. If
    /// a caller formats the returned string, the number and order of placeholders must stay the
    /// same in every language version, or String.Format throws a FormatException at runtime for
    /// that culture only.
    /// </summary>
    public static string GEBG_UEB_FEHLT_ZAHL {
        get {
            return ResourceManager.GetString("GEBG_UEB_FEHLT_ZAHL", resourceCulture);
        }
    }
    public static string GEBG_UEB_GEBAEUDEART {
        get {
            return ResourceManager.GetString("GEBG_UEB_GEBAEUDEART", resourceCulture);
        }
    }
    public static string GEBG_UEB_HERKUNFT {
        get {
            return ResourceManager.GetString("GEBG_UEB_HERKUNFT", resourceCulture);
        }
    }
    public static string GEBG_UEB_HERKUNFT_DATEI {
        get {
            return ResourceManager.GetString("GEBG_UEB_HERKUNFT_DATEI", resourceCulture);
        }
    }
    public static string GEBG_UEB_HERKUNFT_KEINE {
        get {
            return ResourceManager.GetString("GEBG_UEB_HERKUNFT_KEINE", resourceCulture);
        }
    }
    public static string GEBG_UEB_HINWEIS {
        get {
            return ResourceManager.GetString("GEBG_UEB_HINWEIS", resourceCulture);
        }
    }
    public static string GEBG_UEB_HT_UNTER {
        get {
            return ResourceManager.GetString("GEBG_UEB_HT_UNTER", resourceCulture);
        }
    }
    public static string GEBG_UEB_KLASSE {
        get {
            return ResourceManager.GetString("GEBG_UEB_KLASSE", resourceCulture);
        }
    }
    public static string GEBG_UEB_NUTZFLAECHE {
        get {
            return ResourceManager.GetString("GEBG_UEB_NUTZFLAECHE", resourceCulture);
        }
    }
    public static string GEBG_UEB_OHNE_BEFUND {
        get {
            return ResourceManager.GetString("GEBG_UEB_OHNE_BEFUND", resourceCulture);
        }
    }
    public static string GEBG_UEB_OHNE_ZONEN {
        get {
            return ResourceManager.GetString("GEBG_UEB_OHNE_ZONEN", resourceCulture);
        }
    }
    public static string GEBG_UEB_PRUEFUNG {
        get {
            return ResourceManager.GetString("GEBG_UEB_PRUEFUNG", resourceCulture);
        }
    }
    public static string GEBG_UEB_RECHENWEG {
        get {
            return ResourceManager.GetString("GEBG_UEB_RECHENWEG", resourceCulture);
        }
    }
    public static string GEBG_UEB_RECHNUNG_NICHT {
        get {
            return ResourceManager.GetString("GEBG_UEB_RECHNUNG_NICHT", resourceCulture);
        }
    }
    public static string GEBG_UEB_STECKBRIEF {
        get {
            return ResourceManager.GetString("GEBG_UEB_STECKBRIEF", resourceCulture);
        }
    }
    public static string GEBG_UEB_STECKBRIEF_BEARBEITEN {
        get {
            return ResourceManager.GetString("GEBG_UEB_STECKBRIEF_BEARBEITEN", resourceCulture);
        }
    }
    public static string GEBG_UEB_STUFEN {
        get {
            return ResourceManager.GetString("GEBG_UEB_STUFEN", resourceCulture);
        }
    }
    /// <summary>
    /// The three STUFE_ entries are separate keys. Adding a further one needs a new entry in every
    /// resource file as well as a new property here, because nothing enumerates keys by prefix.
    /// </summary>
    public static string GEBG_UEB_STUFE_A {
        get {
            return ResourceManager.GetString("GEBG_UEB_STUFE_A", resourceCulture);
        }
    }
    public static string GEBG_UEB_STUFE_B {
        get {
            return ResourceManager.GetString("GEBG_UEB_STUFE_B", resourceCulture);
        }
    }
    public static string GEBG_UEB_STUFE_C {
        get {
            return ResourceManager.GetString("GEBG_UEB_STUFE_C", resourceCulture);
        }
    }
    public static string GEBG_UEB_UMITTEL {
        get {
            return ResourceManager.GetString("GEBG_UEB_UMITTEL", resourceCulture);
        }
    }
    public static string GEBG_UEB_UMITTEL_UNTER {
        get {
            return ResourceManager.GetString("GEBG_UEB_UMITTEL_UNTER", resourceCulture);
        }
    }
    public static string GEBG_UEB_VERWENDUNG {
        get {
            return ResourceManager.GetString("GEBG_UEB_VERWENDUNG", resourceCulture);
        }
    }
    public static string GEBG_UEB_VOLUMEN {
        get {
            return ResourceManager.GetString("GEBG_UEB_VOLUMEN", resourceCulture);
        }
    }
    public static string GEBG_UEB_WEG_TAGESBILANZ {
        get {
            return ResourceManager.GetString("GEBG_UEB_WEG_TAGESBILANZ", resourceCulture);
        }
    }
    public static string GEBG_UEB_WEG_VDI6007 {
        get {
            return ResourceManager.GetString("GEBG_UEB_WEG_VDI6007", resourceCulture);
        }
    }
    public static string GEBG_UEB_ZONEN {
        get {
            return ResourceManager.GetString("GEBG_UEB_ZONEN", resourceCulture);
        }
    }
    public static string GEBG_UEB_ZUM_BEREICH {
        get {
            return ResourceManager.GetString("GEBG_UEB_ZUM_BEREICH", resourceCulture);
        }
    }
    public static string GEBG_UEB_ZUM_FELD {
        get {
            return ResourceManager.GetString("GEBG_UEB_ZUM_FELD", resourceCulture);
        }
    }
    public static string GEBG_UEB_ZU_BAUTEILEN {
        get {
            return ResourceManager.GetString("GEBG_UEB_ZU_BAUTEILEN", resourceCulture);
        }
    }
    /// <summary>
    /// The GEBG_ZNE_ entries start here. Like all others they are plain lookups, and the returned
    /// text is not checked for emptiness. An entry that exists but holds an empty value is returned
    /// as is, not replaced by the neutral culture's text, since fallback happens only when the key
    /// is absent.
    /// </summary>
    public static string GEBG_ZNE_BEHEBEN {
        get {
            return ResourceManager.GetString("GEBG_ZNE_BEHEBEN", resourceCulture);
        }
    }
    public static string GEBG_ZNE_BEHEIZT {
        get {
            return ResourceManager.GetString("GEBG_ZNE_BEHEIZT", resourceCulture);
        }
    }
    public static string GEBG_ZNE_ERBT {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ERBT", resourceCulture);
        }
    }
    public static string GEBG_ZNE_ERKL_RAUM {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ERKL_RAUM", resourceCulture);
        }
    }
    public static string GEBG_ZNE_ERKL_ZONE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ERKL_ZONE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_FEHLT {
        get {
            return ResourceManager.GetString("GEBG_ZNE_FEHLT", resourceCulture);
        }
    }
    public static string GEBG_ZNE_GEB_UNTER {
        get {
            return ResourceManager.GetString("GEBG_ZNE_GEB_UNTER", resourceCulture);
        }
    }
    public static string GEBG_ZNE_GESCHOSS_OHNE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_GESCHOSS_OHNE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_HOEHE_ABWEICHUNG {
        get {
            return ResourceManager.GetString("GEBG_ZNE_HOEHE_ABWEICHUNG", resourceCulture);
        }
    }
    public static string GEBG_ZNE_INSP_KEINE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_INSP_KEINE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_INSP_RAUM_UNTER {
        get {
            return ResourceManager.GetString("GEBG_ZNE_INSP_RAUM_UNTER", resourceCulture);
        }
    }
    public static string GEBG_ZNE_INSP_RAUM_UNTER_ZONE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_INSP_RAUM_UNTER_ZONE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_INSP_ZONE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_INSP_ZONE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_INSP_ZONE_UNTER {
        get {
            return ResourceManager.GetString("GEBG_ZNE_INSP_ZONE_UNTER", resourceCulture);
        }
    }
    public static string GEBG_ZNE_KN_BAUTEIL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KN_BAUTEIL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_KN_NUTZUNG {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KN_NUTZUNG", resourceCulture);
        }
    }
    public static string GEBG_ZNE_KN_PROFILE_SAMMELN {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KN_PROFILE_SAMMELN", resourceCulture);
        }
    }
    /// <summary>
    /// Pairs such as a text and its _TITEL counterpart are independent keys. Translating one
    /// without the other leaves a mixed-language pair on screen, because each is resolved on its
    /// own through the fallback chain.
    /// </summary>
    public static string GEBG_ZNE_KN_PROFILE_SAMMELN_TITEL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KN_PROFILE_SAMMELN_TITEL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_KN_RAEUME_SAMMELN {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KN_RAEUME_SAMMELN", resourceCulture);
        }
    }
    public static string GEBG_ZNE_KN_RAEUME_SAMMELN_TITEL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KN_RAEUME_SAMMELN_TITEL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_KN_UEBERGABE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KN_UEBERGABE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_KN_ZONEN_PROFILE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KN_ZONEN_PROFILE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_KOND_FEHLT {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KOND_FEHLT", resourceCulture);
        }
    }
    public static string GEBG_ZNE_KOND_OK {
        get {
            return ResourceManager.GetString("GEBG_ZNE_KOND_OK", resourceCulture);
        }
    }
    public static string GEBG_ZNE_LBL_FLAECHE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_LBL_FLAECHE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_LBL_GESCHOSS {
        get {
            return ResourceManager.GetString("GEBG_ZNE_LBL_GESCHOSS", resourceCulture);
        }
    }
    public static string GEBG_ZNE_LBL_HOEHE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_LBL_HOEHE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_LBL_KOND {
        get {
            return ResourceManager.GetString("GEBG_ZNE_LBL_KOND", resourceCulture);
        }
    }
    public static string GEBG_ZNE_LBL_PROFIL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_LBL_PROFIL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_LBL_ZONE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_LBL_ZONE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_LUECKEN_TITEL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_LUECKEN_TITEL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_LUECKE_TEXT {
        get {
            return ResourceManager.GetString("GEBG_ZNE_LUECKE_TEXT", resourceCulture);
        }
    }
    public static string GEBG_ZNE_LUECKE_TITEL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_LUECKE_TITEL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_MARKE_ZONE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_MARKE_ZONE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_NACH_REGEL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_NACH_REGEL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_OHNE_ZONE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_OHNE_ZONE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_OHNE_ZONE_ZEILE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_OHNE_ZONE_ZEILE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_PROFIL_KEINS {
        get {
            return ResourceManager.GetString("GEBG_ZNE_PROFIL_KEINS", resourceCulture);
        }
    }
    public static string GEBG_ZNE_PROFIL_WAHL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_PROFIL_WAHL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_RAEUME {
        get {
            return ResourceManager.GetString("GEBG_ZNE_RAEUME", resourceCulture);
        }
    }
    public static string GEBG_ZNE_REST_NACH_REGEL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_REST_NACH_REGEL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_SPERRE_UMH {
        get {
            return ResourceManager.GetString("GEBG_ZNE_SPERRE_UMH", resourceCulture);
        }
    }
    public static string GEBG_ZNE_SP_BAUTEILE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_SP_BAUTEILE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_SP_BEHEIZT {
        get {
            return ResourceManager.GetString("GEBG_ZNE_SP_BEHEIZT", resourceCulture);
        }
    }
    public static string GEBG_ZNE_SP_FLAECHE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_SP_FLAECHE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_SP_HOEHE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_SP_HOEHE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_SP_PROFIL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_SP_PROFIL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_SP_VOLUMEN {
        get {
            return ResourceManager.GetString("GEBG_ZNE_SP_VOLUMEN", resourceCulture);
        }
    }
    public static string GEBG_ZNE_SP_ZONE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_SP_ZONE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_SUMME_ZONEN {
        get {
            return ResourceManager.GetString("GEBG_ZNE_SUMME_ZONEN", resourceCulture);
        }
    }
    public static string GEBG_ZNE_TAB_HINWEIS {
        get {
            return ResourceManager.GetString("GEBG_ZNE_TAB_HINWEIS", resourceCulture);
        }
    }
    public static string GEBG_ZNE_TITEL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_TITEL", resourceCulture);
        }
    }
    /// <summary>
    /// Whatever character or text this entry holds is taken per culture. Code that splits or joins
    /// on the returned value depends on the translated entry, so a translator who changes it
    /// changes parsing behaviour for that culture.
    /// </summary>
    public static string GEBG_ZNE_TRENNZEICHEN {
        get {
            return ResourceManager.GetString("GEBG_ZNE_TRENNZEICHEN", resourceCulture);
        }
    }
    public static string GEBG_ZNE_TRENNZEICHEN_HINWEIS {
        get {
            return ResourceManager.GetString("GEBG_ZNE_TRENNZEICHEN_HINWEIS", resourceCulture);
        }
    }
    public static string GEBG_ZNE_UMH {
        get {
            return ResourceManager.GetString("GEBG_ZNE_UMH", resourceCulture);
        }
    }
    public static string GEBG_ZNE_UMH_EIGENE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_UMH_EIGENE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_UMH_NEU {
        get {
            return ResourceManager.GetString("GEBG_ZNE_UMH_NEU", resourceCulture);
        }
    }
    public static string GEBG_ZNE_UMH_WAHL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_UMH_WAHL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_UNBEHEIZT {
        get {
            return ResourceManager.GetString("GEBG_ZNE_UNBEHEIZT", resourceCulture);
        }
    }
    public static string GEBG_ZNE_ZAEHLER {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ZAEHLER", resourceCulture);
        }
    }
    public static string GEBG_ZNE_ZONENREGEL {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ZONENREGEL", resourceCulture);
        }
    }
    public static string GEBG_ZNE_ZONE_KEINE {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ZONE_KEINE", resourceCulture);
        }
    }
    public static string GEBG_ZNE_ZONE_NEU {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ZONE_NEU", resourceCulture);
        }
    }
    public static string GEBG_ZNE_ZURUECK {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ZURUECK", resourceCulture);
        }
    }
    public static string GEBG_ZNE_ZURUECK_KEINS {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ZURUECK_KEINS", resourceCulture);
        }
    }
    /// <summary>
    /// The _N variant is a separate entry from GEBG_ZNE_ZURUECK. Selecting between them is left
    /// entirely to callers, and this class does no pluralisation.
    /// </summary>
    public static string GEBG_ZNE_ZURUECK_N {
        get {
            return ResourceManager.GetString("GEBG_ZNE_ZURUECK_N", resourceCulture);
        }
    }
    public static string GEBG_ZPB_ERKL {
        get {
            return ResourceManager.GetString("GEBG_ZPB_ERKL", resourceCulture);
        }
    }
    public static string GEBG_ZPB_PLANZONEN {
        get {
            return ResourceManager.GetString("GEBG_ZPB_PLANZONEN", resourceCulture);
        }
    }
    public static string GEBG_ZPB_PROFILKATALOG {
        get {
            return ResourceManager.GetString("GEBG_ZPB_PROFILKATALOG", resourceCulture);
        }
    }
    public static string GEBG_ZPB_PROFIL_WAEHLEN {
        get {
            return ResourceManager.GetString("GEBG_ZPB_PROFIL_WAEHLEN", resourceCulture);
        }
    }
    public static string GEBG_ZPB_TITEL {
        get {
            return ResourceManager.GetString("GEBG_ZPB_TITEL", resourceCulture);
        }
    }
    /// <summary>
    /// GEBIMP_ entries use the same shared ResourceManager and resourceCulture as the GEBG_ entries
    /// above. All prefixes therefore live in one resource set, and key names must stay unique
    /// across prefixes.
    /// </summary>
    public static string GEBIMP_BTE_DICKE {
        get {
            return ResourceManager.GetString("GEBIMP_BTE_DICKE", resourceCulture);
        }
    }
    public static string GEBIMP_BTE_FUSS {
        get {
            return ResourceManager.GetString("GEBIMP_BTE_FUSS", resourceCulture);
        }
    }
    public static string GEBIMP_BTE_KENNWERTE {
        get {
            return ResourceManager.GetString("GEBIMP_BTE_KENNWERTE", resourceCulture);
        }
    }
    public static string GEBIMP_BTE_NURANZEIGE {
        get {
            return ResourceManager.GetString("GEBIMP_BTE_NURANZEIGE", resourceCulture);
        }
    }
    /// <summary>
    /// The GEBK_ entries start here and follow the same lookup and fallback rules. A duplicate key
    /// in a .resx file fails when the resources are compiled, not at this getter, so adding entries
    /// can break the build before anything runs.
    /// </summary>
    public static string GEBK_BAND_FREI {
        get {
            return ResourceManager.GetString("GEBK_BAND_FREI", resourceCulture);
        }
    }
    public static string GEBK_BAUART_LEICHT {
        get {
            return ResourceManager.GetString("GEBK_BAUART_LEICHT", resourceCulture);
        }
    }
    public static string GEBK_BAUART_SCHWER {
        get {
            return ResourceManager.GetString("GEBK_BAUART_SCHWER", resourceCulture);
        }
    }
    public static string GEBK_BAUART_SEHRSCHWER {
        get {
            return ResourceManager.GetString("GEBK_BAUART_SEHRSCHWER", resourceCulture);
        }
    }
    public static string GEBK_BTN_BEENDEN {
        get {
            return ResourceManager.GetString("GEBK_BTN_BEENDEN", resourceCulture);
        }
    }
    public static string GEBK_BTN_BRAUCHWASSER {
        get {
            return ResourceManager.GetString("GEBK_BTN_BRAUCHWASSER", resourceCulture);
        }
    }
    public static string GEBK_BTN_SPEICHERN_UNTER {
        get {
            return ResourceManager.GetString("GEBK_BTN_SPEICHERN_UNTER", resourceCulture);
        }
    }
    public static string GEBK_BTN_UEBERNEHMEN {
        get {
            return ResourceManager.GetString("GEBK_BTN_UEBERNEHMEN", resourceCulture);
        }
    }
    public static string GEBK_FELD_ANSCHLUSS_DACH {
        get {
            return ResourceManager.GetString("GEBK_FELD_ANSCHLUSS_DACH", resourceCulture);
        }
    }
    public static string GEBK_FELD_ANSCHLUSS_FENSTER {
        get {
            return ResourceManager.GetString("GEBK_FELD_ANSCHLUSS_FENSTER", resourceCulture);
        }
    }
    public static string GEBK_FELD_ANSCHLUSS_KELLER {
        get {
            return ResourceManager.GetString("GEBK_FELD_ANSCHLUSS_KELLER", resourceCulture);
        }
    }
    public static string GEBK_FELD_DACHFLAECHE {
        get {
            return ResourceManager.GetString("GEBK_FELD_DACHFLAECHE", resourceCulture);
        }
    }
    public static string GEBK_FELD_FENSTERDURCHLASS {
        get {
            return ResourceManager.GetString("GEBK_FELD_FENSTERDURCHLASS", resourceCulture);
        }
    }
    /// <summary>
    /// The four FF_ orientation entries are looked up independently. A culture that translates only
    /// some of them shows the rest in the neutral language.
    /// </summary>
    public static string GEBK_FELD_FF_NORD {
        get {
            return ResourceManager.GetString("GEBK_FELD_FF_NORD", resourceCulture);
        }
    }
    public static string GEBK_FELD_FF_OST {
        get {
            return ResourceManager.GetString("GEBK_FELD_FF_OST", resourceCulture);
        }
    }
    public static string GEBK_FELD_FF_SUED {
        get {
            return ResourceManager.GetString("GEBK_FELD_FF_SUED", resourceCulture);
        }
    }
    public static string GEBK_FELD_FF_WEST {
        get {
            return ResourceManager.GetString("GEBK_FELD_FF_WEST", resourceCulture);
        }
    }
    public static string GEBK_FELD_FLAECHE_NUTZER {
        get {
            return ResourceManager.GetString("GEBK_FELD_FLAECHE_NUTZER", resourceCulture);
        }
    }
    public static string GEBK_FELD_FL_AUSSENWAND {
        get {
            return ResourceManager.GetString("GEBK_FELD_FL_AUSSENWAND", resourceCulture);
        }
    }
    public static string GEBK_FELD_GRUNDFLAECHE {
        get {
            return ResourceManager.GetString("GEBK_FELD_GRUNDFLAECHE", resourceCulture);
        }
    }
    public static string GEBK_FELD_RAUMHOEHE {
        get {
            return ResourceManager.GetString("GEBK_FELD_RAUMHOEHE", resourceCulture);
        }
    }
    public static string GEBK_FELD_SONST_FLAECHEN {
        get {
            return ResourceManager.GetString("GEBK_FELD_SONST_FLAECHEN", resourceCulture);
        }
    }
    public static string GEBK_FELD_U_AUSSENWAND {
        get {
            return ResourceManager.GetString("GEBK_FELD_U_AUSSENWAND", resourceCulture);
        }
    }
    public static string GEBK_FELD_U_DACHFLAECHE {
        get {
            return ResourceManager.GetString("GEBK_FELD_U_DACHFLAECHE", resourceCulture);
        }
    }
    public static string GEBK_FELD_U_FENSTER {
        get {
            return ResourceManager.GetString("GEBK_FELD_U_FENSTER", resourceCulture);
        }
    }
    public static string GEBK_FELD_U_GRUNDFLAECHE {
        get {
            return ResourceManager.GetString("GEBK_FELD_U_GRUNDFLAECHE", resourceCulture);
        }
    }
    public static string GEBK_FELD_U_SONSTIGES {
        get {
            return ResourceManager.GetString("GEBK_FELD_U_SONSTIGES", resourceCulture);
        }
    }
    public static string GEBK_FELD_WAERMEGEWINNE {
        get {
            return ResourceManager.GetString("GEBK_FELD_WAERMEGEWINNE", resourceCulture);
        }
    }
    public static string GEBK_FELD_WOHNFLAECHE {
        get {
            return ResourceManager.GetString("GEBK_FELD_WOHNFLAECHE", resourceCulture);
        }
    }
    /// <summary>
    /// The holiday label entries hold display text only. Any date logic lives elsewhere and does
    /// not depend on these strings.
    /// </summary>
    public static string GEBK_FERIEN_HERBST {
        get {
            return ResourceManager.GetString("GEBK_FERIEN_HERBST", resourceCulture);
        }
    }
    public static string GEBK_FERIEN_OSTERN {
        get {
            return ResourceManager.GetString("GEBK_FERIEN_OSTERN", resourceCulture);
        }
    }
    public static string GEBK_FERIEN_SOMMER {
        get {
            return ResourceManager.GetString("GEBK_FERIEN_SOMMER", resourceCulture);
        }
    }
    public static string GEBK_FERIEN_WINTER {
        get {
            return ResourceManager.GetString("GEBK_FERIEN_WINTER", resourceCulture);
        }
    }
    public static string GEBK_GRP_EINORDNUNG {
        get {
            return ResourceManager.GetString("GEBK_GRP_EINORDNUNG", resourceCulture);
        }
    }
    public static string GEBK_GRP_FENSTER_ORIENTIERUNG {
        get {
            return ResourceManager.GetString("GEBK_GRP_FENSTER_ORIENTIERUNG", resourceCulture);
        }
    }
    public static string GEBK_GRP_FERIEN_ANFANG {
        get {
            return ResourceManager.GetString("GEBK_GRP_FERIEN_ANFANG", resourceCulture);
        }
    }
    public static string GEBK_GRP_FERIEN_ENDE {
        get {
            return ResourceManager.GetString("GEBK_GRP_FERIEN_ENDE", resourceCulture);
        }
    }
    public static string GEBK_GRP_HUELLE {
        get {
            return ResourceManager.GetString("GEBK_GRP_HUELLE", resourceCulture);
        }
    }
    public static string GEBK_GRP_KENNGROESSEN {
        get {
            return ResourceManager.GetString("GEBK_GRP_KENNGROESSEN", resourceCulture);
        }
    }
    public static string GEBK_GRP_KUEHLUNG {
        get {
            return ResourceManager.GetString("GEBK_GRP_KUEHLUNG", resourceCulture);
        }
    }
    public static string GEBK_GRP_LEITWERTE {
        get {
            return ResourceManager.GetString("GEBK_GRP_LEITWERTE", resourceCulture);
        }
    }
    public static string GEBK_GRP_MODELLPARAMETER {
        get {
            return ResourceManager.GetString("GEBK_GRP_MODELLPARAMETER", resourceCulture);
        }
    }
    public static string GEBK_GRP_RAUMTEMPERATUREN {
        get {
            return ResourceManager.GetString("GEBK_GRP_RAUMTEMPERATUREN", resourceCulture);
        }
    }
    public static string GEBK_GRP_RECHENGROESSEN {
        get {
            return ResourceManager.GetString("GEBK_GRP_RECHENGROESSEN", resourceCulture);
        }
    }
    public static string GEBK_GRP_SONSTIGES {
        get {
            return ResourceManager.GetString("GEBK_GRP_SONSTIGES", resourceCulture);
        }
    }
    public static string GEBK_GRP_TAGESBILANZ {
        get {
            return ResourceManager.GetString("GEBK_GRP_TAGESBILANZ", resourceCulture);
        }
    }
    public static string GEBK_GRP_WAERMEUEBERGABE {
        get {
            return ResourceManager.GetString("GEBK_GRP_WAERMEUEBERGABE", resourceCulture);
        }
    }
    /// <summary>
    /// HERKUNFT_ entries are separate from the GEBG_UEB_HERKUNFT ones above despite the similar
    /// names. Each key resolves to its own entry, and changing one does not affect the other.
    /// </summary>
    public static string GEBK_HERKUNFT_INFILTRATION_NUTZER {
        get {
            return ResourceManager.GetString("GEBK_HERKUNFT_INFILTRATION_NUTZER", resourceCulture);
        }
    }
    public static string GEBK_HERKUNFT_LUFTWECHSELRATE {
        get {
            return ResourceManager.GetString("GEBK_HERKUNFT_LUFTWECHSELRATE", resourceCulture);
        }
    }
    public static string GEBK_HERKUNFT_VORGABE {
        get {
            return ResourceManager.GetString("GEBK_HERKUNFT_VORGABE", resourceCulture);
        }
    }
    public static string GEBK_HINWEIS_EINORDNUNG {
        get {
            return ResourceManager.GetString("GEBK_HINWEIS_EINORDNUNG", resourceCulture);
        }
    }
    /// <summary>
    /// This is the last entry in this part of the partial class. New properties can go in any file
    /// of the partial Resource class, since all parts compile into one type sharing ResourceManager
    /// and resourceCulture.
    /// </summary>
    public static string GEBK_HINWEIS_ERDREICH_U_WIRKSAM {
        get {
            return ResourceManager.GetString("GEBK_HINWEIS_ERDREICH_U_WIRKSAM", resourceCulture);
        }
    }
}
