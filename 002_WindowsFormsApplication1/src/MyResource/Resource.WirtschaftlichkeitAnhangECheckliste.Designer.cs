namespace WindowsFormsApplication1.MyResource
{
    public partial class Resource
    {
        /// <summary>
        /// Each property looks up its text on every read through ResourceManager.GetString, so
        /// nothing is cached here and a culture switch takes effect on the next read. The key
        /// string must match the resource entry exactly. If an entry is missing, GetString returns
        /// null rather than throwing, so callers that format or concatenate these values get null,
        /// not an empty string.
        /// </summary>
        public static string WBX_KOPFBAND_KAELTE => ResourceManager.GetString("WBX_KOPFBAND_KAELTE", resourceCulture);

        /// <summary>
        /// The key literal is kept identical to the property name throughout this class. If a
        /// property is renamed, rename the resource entry and this literal together, or the lookup
        /// will quietly return null.
        /// </summary>
        public static string WBX_LBL_BEZEICHNER => ResourceManager.GetString("WBX_LBL_BEZEICHNER", resourceCulture);

        public static string WBX_LBL_KATALOG => ResourceManager.GetString("WBX_LBL_KATALOG", resourceCulture);

        /// <summary>
        /// The _KAELTE variants are separate entries rather than one parameterised text. Each pair
        /// has to be maintained in every resource culture, or one of the two lists will show null.
        /// </summary>
        public static string WBX_LBL_KATALOG_KAELTE => ResourceManager.GetString("WBX_LBL_KATALOG_KAELTE", resourceCulture);

        public static string WBX_LBL_PROJEKTLISTE => ResourceManager.GetString("WBX_LBL_PROJEKTLISTE", resourceCulture);

        public static string WBX_MSG_GELOESCHT => ResourceManager.GetString("WBX_MSG_GELOESCHT", resourceCulture);

        public static string WBX_MSG_GELOESCHT_KAELTE => ResourceManager.GetString("WBX_MSG_GELOESCHT_KAELTE", resourceCulture);

        public static string WBX_MSG_KOPIERT => ResourceManager.GetString("WBX_MSG_KOPIERT", resourceCulture);

        public static string WBX_MSG_KOPIERT_KAELTE => ResourceManager.GetString("WBX_MSG_KOPIERT_KAELTE", resourceCulture);

        /// <summary>
        /// The message and its _KAELTE twin are looked up independently. A translation added for
        /// one does not cover the other.
        /// </summary>
        public static string WBX_MSG_NAME_VERGEBEN => ResourceManager.GetString("WBX_MSG_NAME_VERGEBEN", resourceCulture);

        public static string WBX_MSG_NAME_VERGEBEN_KAELTE => ResourceManager.GetString("WBX_MSG_NAME_VERGEBEN_KAELTE", resourceCulture);

        public static string WBX_MSG_ZUORDNUNG => ResourceManager.GetString("WBX_MSG_ZUORDNUNG", resourceCulture);

        public static string WBX_TITEL => ResourceManager.GetString("WBX_TITEL", resourceCulture);

        public static string WBX_TITEL_KAELTE => ResourceManager.GetString("WBX_TITEL_KAELTE", resourceCulture);

        public static string WBX_TITEL_KOPIE => ResourceManager.GetString("WBX_TITEL_KOPIE", resourceCulture);

        public static string WBX_TITEL_KOPIE_KAELTE => ResourceManager.GetString("WBX_TITEL_KOPIE_KAELTE", resourceCulture);

        public static string WCT_ANZEIGE_STAMM => ResourceManager.GetString("WCT_ANZEIGE_STAMM", resourceCulture);

        /// <summary>
        /// The WCT_FEHLGRUND, WCT_HINWEIS and WCT_SENS groups are plain lookups. Any placeholders
        /// inside the texts are filled by the caller, so the placeholder count in every culture
        /// must match what the caller passes to string formatting.
        /// </summary>
        public static string WCT_FEHLGRUND_ENERGIEKOSTEN => ResourceManager.GetString("WCT_FEHLGRUND_ENERGIEKOSTEN", resourceCulture);

        public static string WCT_FEHLGRUND_ENERGIEKOSTEN_PRUEFEN => ResourceManager.GetString("WCT_FEHLGRUND_ENERGIEKOSTEN_PRUEFEN", resourceCulture);

        public static string WCT_FEHLGRUND_KEIN_ERGEBNIS => ResourceManager.GetString("WCT_FEHLGRUND_KEIN_ERGEBNIS", resourceCulture);

        public static string WCT_HINWEIS_EBEV_OHNE_NACHWEIS => ResourceManager.GetString("WCT_HINWEIS_EBEV_OHNE_NACHWEIS", resourceCulture);

        public static string WCT_HINWEIS_KWKG_NACH_STICHTAG => ResourceManager.GetString("WCT_HINWEIS_KWKG_NACH_STICHTAG", resourceCulture);

        public static string WCT_HINWEIS_KWKG_OHNE_DATUM => ResourceManager.GetString("WCT_HINWEIS_KWKG_OHNE_DATUM", resourceCulture);

        public static string WCT_HINWEIS_KWKG_OHNE_PEL => ResourceManager.GetString("WCT_HINWEIS_KWKG_OHNE_PEL", resourceCulture);

        public static string WCT_HINWEIS_PV_DIALOG_AKTIV => ResourceManager.GetString("WCT_HINWEIS_PV_DIALOG_AKTIV", resourceCulture);

        public static string WCT_HINWEIS_PV_NICHT_GERECHNET => ResourceManager.GetString("WCT_HINWEIS_PV_NICHT_GERECHNET", resourceCulture);

        /// <summary>
        /// Like every accessor here, this returns the stored text unchanged. Any years or numbers
        /// shown with it come from the caller, not from this property.
        /// </summary>
        public static string WCT_HINWEIS_STARTJAHRE => ResourceManager.GetString("WCT_HINWEIS_STARTJAHRE", resourceCulture);

        public static string WCT_HINWEIS_TARIF_FLAT_UNVOLLSTAENDIG => ResourceManager.GetString("WCT_HINWEIS_TARIF_FLAT_UNVOLLSTAENDIG", resourceCulture);

        public static string WCT_HINWEIS_TARIF_OHNE_ARBEITSPREIS => ResourceManager.GetString("WCT_HINWEIS_TARIF_OHNE_ARBEITSPREIS", resourceCulture);

        public static string WCT_HINWEIS_TARIF_OHNE_STUNDENREIHEN => ResourceManager.GetString("WCT_HINWEIS_TARIF_OHNE_STUNDENREIHEN", resourceCulture);

        public static string WCT_HINWEIS_VERMIEDEN_OHNE_BEDARF => ResourceManager.GetString("WCT_HINWEIS_VERMIEDEN_OHNE_BEDARF", resourceCulture);

        public static string WCT_SENS_ENERGIEKOSTEN => ResourceManager.GetString("WCT_SENS_ENERGIEKOSTEN", resourceCulture);

        public static string WCT_SENS_ENERGIEPREIS => ResourceManager.GetString("WCT_SENS_ENERGIEPREIS", resourceCulture);

        public static string WCT_SENS_INVESTITION => ResourceManager.GetString("WCT_SENS_INVESTITION", resourceCulture);

        public static string WCT_SENS_KWKG_ENTFAELLT => ResourceManager.GetString("WCT_SENS_KWKG_ENTFAELLT", resourceCulture);

        public static string WCT_SENS_ZINSSATZ => ResourceManager.GetString("WCT_SENS_ZINSSATZ", resourceCulture);

        /// <summary>
        /// The text is returned unchanged. Unit symbols inside it are whatever the resource entry
        /// for the active culture contains.
        /// </summary>
        public static string WCT_WARNUNG_EINHEITEN => ResourceManager.GetString("WCT_WARNUNG_EINHEITEN", resourceCulture);

        public static string WDH_EINHEIT => ResourceManager.GetString("WDH_EINHEIT", resourceCulture);

        public static string WDH_INFO => ResourceManager.GetString("WDH_INFO", resourceCulture);

        public static string WDH_LBL_PERIODE => ResourceManager.GetString("WDH_LBL_PERIODE", resourceCulture);

        /// <summary>
        /// The _KWK variant is its own resource entry, so both keys must exist in every culture.
        /// </summary>
        public static string WD_PARAM_EINSPEISEVERGUETUNG => ResourceManager.GetString("WD_PARAM_EINSPEISEVERGUETUNG", resourceCulture);

        public static string WD_PARAM_EINSPEISEVERGUETUNG_KWK => ResourceManager.GetString("WD_PARAM_EINSPEISEVERGUETUNG_KWK", resourceCulture);

        public static string WD_PARAM_ERTRAEGE => ResourceManager.GetString("WD_PARAM_ERTRAEGE", resourceCulture);

        public static string WD_PARAM_INVESTITION => ResourceManager.GetString("WD_PARAM_INVESTITION", resourceCulture);

        public static string WD_PARAM_MENGEN => ResourceManager.GetString("WD_PARAM_MENGEN", resourceCulture);

        public static string WD_PARAM_NUTZUNGSDAUER => ResourceManager.GetString("WD_PARAM_NUTZUNGSDAUER", resourceCulture);

        public static string WD_TARIF_INAKTIV => ResourceManager.GetString("WD_TARIF_INAKTIV", resourceCulture);

        public static string WD_TARIF_PREISSTAND => ResourceManager.GetString("WD_TARIF_PREISSTAND", resourceCulture);

        public static string WD_TARIF_ROLLEN => ResourceManager.GetString("WD_TARIF_ROLLEN", resourceCulture);

        public static string WIRT_ABS_ANNAHMEN => ResourceManager.GetString("WIRT_ABS_ANNAHMEN", resourceCulture);

        public static string WIRT_ABS_LOHNT => ResourceManager.GetString("WIRT_ABS_LOHNT", resourceCulture);

        public static string WIRT_ABS_SICHER => ResourceManager.GetString("WIRT_ABS_SICHER", resourceCulture);

        public static string WIRT_ABS_WORAUS => ResourceManager.GetString("WIRT_ABS_WORAUS", resourceCulture);

        /// <summary>
        /// The WIRT_AE_&lt;n&gt; entries follow one pattern per checklist item: _ANF, _THEMA,
        /// _STELLE and, for some items, _STAND, _STELLE_WORT, _ERFUELLT, _OFFEN or _TEILWEISE. Not
        /// every item has every suffix. For example, item 3B has only _ANF and _THEMA here, and 2B
        /// has no _STAND. Code that builds these key names from a pattern would get null for a
        /// combination that has no entry.
        /// </summary>
        public static string WIRT_AE_01_ANF => ResourceManager.GetString("WIRT_AE_01_ANF", resourceCulture);

        public static string WIRT_AE_01_STAND => ResourceManager.GetString("WIRT_AE_01_STAND", resourceCulture);

        public static string WIRT_AE_01_STELLE => ResourceManager.GetString("WIRT_AE_01_STELLE", resourceCulture);

        public static string WIRT_AE_01_THEMA => ResourceManager.GetString("WIRT_AE_01_THEMA", resourceCulture);

        public static string WIRT_AE_02_ANF => ResourceManager.GetString("WIRT_AE_02_ANF", resourceCulture);

        public static string WIRT_AE_02_STAND => ResourceManager.GetString("WIRT_AE_02_STAND", resourceCulture);

        public static string WIRT_AE_02_STELLE => ResourceManager.GetString("WIRT_AE_02_STELLE", resourceCulture);

        public static string WIRT_AE_02_THEMA => ResourceManager.GetString("WIRT_AE_02_THEMA", resourceCulture);

        /// <summary>
        /// Item 10 uses _ERFUELLT and _OFFEN but has no _STAND entry, unlike items 01 and 02.
        /// </summary>
        public static string WIRT_AE_10_ANF => ResourceManager.GetString("WIRT_AE_10_ANF", resourceCulture);

        public static string WIRT_AE_10_ERFUELLT => ResourceManager.GetString("WIRT_AE_10_ERFUELLT", resourceCulture);

        public static string WIRT_AE_10_OFFEN => ResourceManager.GetString("WIRT_AE_10_OFFEN", resourceCulture);

        public static string WIRT_AE_10_STELLE => ResourceManager.GetString("WIRT_AE_10_STELLE", resourceCulture);

        public static string WIRT_AE_10_STELLE_WORT => ResourceManager.GetString("WIRT_AE_10_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_10_THEMA => ResourceManager.GetString("WIRT_AE_10_THEMA", resourceCulture);

        public static string WIRT_AE_11_ANF => ResourceManager.GetString("WIRT_AE_11_ANF", resourceCulture);

        public static string WIRT_AE_11_STAND => ResourceManager.GetString("WIRT_AE_11_STAND", resourceCulture);

        public static string WIRT_AE_11_STELLE => ResourceManager.GetString("WIRT_AE_11_STELLE", resourceCulture);

        public static string WIRT_AE_11_STELLE_WORT => ResourceManager.GetString("WIRT_AE_11_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_11_THEMA => ResourceManager.GetString("WIRT_AE_11_THEMA", resourceCulture);

        /// <summary>
        /// Items 1 and 01, and 2A and 01/02, are different keys. "WIRT_AE_1_ANF" and
        /// "WIRT_AE_01_ANF" resolve to separate entries, so the ordering and zero padding of the
        /// number in the key matter.
        /// </summary>
        public static string WIRT_AE_1_ANF => ResourceManager.GetString("WIRT_AE_1_ANF", resourceCulture);

        public static string WIRT_AE_1_STAND => ResourceManager.GetString("WIRT_AE_1_STAND", resourceCulture);

        public static string WIRT_AE_1_STELLE => ResourceManager.GetString("WIRT_AE_1_STELLE", resourceCulture);

        public static string WIRT_AE_1_STELLE_WORT => ResourceManager.GetString("WIRT_AE_1_STELLE_WORT", resourceCulture);

        /// <summary>
        /// The _VALERI suffix is a separate entry from the plain _STELLE_WORT. Both must exist for
        /// each culture that is used.
        /// </summary>
        public static string WIRT_AE_1_STELLE_WORT_VALERI => ResourceManager.GetString("WIRT_AE_1_STELLE_WORT_VALERI", resourceCulture);

        public static string WIRT_AE_1_THEMA => ResourceManager.GetString("WIRT_AE_1_THEMA", resourceCulture);

        public static string WIRT_AE_2A_ANF => ResourceManager.GetString("WIRT_AE_2A_ANF", resourceCulture);

        public static string WIRT_AE_2A_STAND => ResourceManager.GetString("WIRT_AE_2A_STAND", resourceCulture);

        public static string WIRT_AE_2A_STELLE => ResourceManager.GetString("WIRT_AE_2A_STELLE", resourceCulture);

        public static string WIRT_AE_2A_THEMA => ResourceManager.GetString("WIRT_AE_2A_THEMA", resourceCulture);

        public static string WIRT_AE_2B_ANF => ResourceManager.GetString("WIRT_AE_2B_ANF", resourceCulture);

        public static string WIRT_AE_2B_STELLE => ResourceManager.GetString("WIRT_AE_2B_STELLE", resourceCulture);

        public static string WIRT_AE_2B_STELLE_WORT => ResourceManager.GetString("WIRT_AE_2B_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_2B_THEMA => ResourceManager.GetString("WIRT_AE_2B_THEMA", resourceCulture);

        public static string WIRT_AE_3A_ANF => ResourceManager.GetString("WIRT_AE_3A_ANF", resourceCulture);

        public static string WIRT_AE_3A_STAND => ResourceManager.GetString("WIRT_AE_3A_STAND", resourceCulture);

        public static string WIRT_AE_3A_STELLE => ResourceManager.GetString("WIRT_AE_3A_STELLE", resourceCulture);

        public static string WIRT_AE_3A_STELLE_WORT => ResourceManager.GetString("WIRT_AE_3A_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_3A_THEMA => ResourceManager.GetString("WIRT_AE_3A_THEMA", resourceCulture);

        public static string WIRT_AE_3B_ANF => ResourceManager.GetString("WIRT_AE_3B_ANF", resourceCulture);

        public static string WIRT_AE_3B_THEMA => ResourceManager.GetString("WIRT_AE_3B_THEMA", resourceCulture);

        /// <summary>
        /// Item 4 has _ERFUELLT and _TEILWEISE but no _OFFEN entry.
        /// </summary>
        public static string WIRT_AE_4_ANF => ResourceManager.GetString("WIRT_AE_4_ANF", resourceCulture);

        public static string WIRT_AE_4_ERFUELLT => ResourceManager.GetString("WIRT_AE_4_ERFUELLT", resourceCulture);

        public static string WIRT_AE_4_STELLE => ResourceManager.GetString("WIRT_AE_4_STELLE", resourceCulture);

        public static string WIRT_AE_4_STELLE_WORT => ResourceManager.GetString("WIRT_AE_4_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_4_TEILWEISE => ResourceManager.GetString("WIRT_AE_4_TEILWEISE", resourceCulture);

        public static string WIRT_AE_4_THEMA => ResourceManager.GetString("WIRT_AE_4_THEMA", resourceCulture);

        public static string WIRT_AE_5_ANF => ResourceManager.GetString("WIRT_AE_5_ANF", resourceCulture);

        public static string WIRT_AE_5_STAND => ResourceManager.GetString("WIRT_AE_5_STAND", resourceCulture);

        public static string WIRT_AE_5_STELLE => ResourceManager.GetString("WIRT_AE_5_STELLE", resourceCulture);

        public static string WIRT_AE_5_STELLE_WORT => ResourceManager.GetString("WIRT_AE_5_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_5_THEMA => ResourceManager.GetString("WIRT_AE_5_THEMA", resourceCulture);

        public static string WIRT_AE_6_ANF => ResourceManager.GetString("WIRT_AE_6_ANF", resourceCulture);

        public static string WIRT_AE_6_STAND => ResourceManager.GetString("WIRT_AE_6_STAND", resourceCulture);

        /// <summary>
        /// _STAND_RISIKO sits alongside _STAND for item 6. They are looked up independently.
        /// </summary>
        public static string WIRT_AE_6_STAND_RISIKO => ResourceManager.GetString("WIRT_AE_6_STAND_RISIKO", resourceCulture);

        public static string WIRT_AE_6_STELLE => ResourceManager.GetString("WIRT_AE_6_STELLE", resourceCulture);

        public static string WIRT_AE_6_STELLE_WORT => ResourceManager.GetString("WIRT_AE_6_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_6_THEMA => ResourceManager.GetString("WIRT_AE_6_THEMA", resourceCulture);

        public static string WIRT_AE_7_ANF => ResourceManager.GetString("WIRT_AE_7_ANF", resourceCulture);

        public static string WIRT_AE_7_STAND => ResourceManager.GetString("WIRT_AE_7_STAND", resourceCulture);

        public static string WIRT_AE_7_STELLE => ResourceManager.GetString("WIRT_AE_7_STELLE", resourceCulture);

        public static string WIRT_AE_7_STELLE_WORT => ResourceManager.GetString("WIRT_AE_7_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_7_STELLE_WORT_VALERI => ResourceManager.GetString("WIRT_AE_7_STELLE_WORT_VALERI", resourceCulture);

        public static string WIRT_AE_7_THEMA => ResourceManager.GetString("WIRT_AE_7_THEMA", resourceCulture);

        /// <summary>
        /// Item 8 has _OFFEN and _TEILWEISE but no _ERFUELLT entry.
        /// </summary>
        public static string WIRT_AE_8_ANF => ResourceManager.GetString("WIRT_AE_8_ANF", resourceCulture);

        public static string WIRT_AE_8_OFFEN => ResourceManager.GetString("WIRT_AE_8_OFFEN", resourceCulture);

        public static string WIRT_AE_8_STELLE => ResourceManager.GetString("WIRT_AE_8_STELLE", resourceCulture);

        public static string WIRT_AE_8_STELLE_WORT => ResourceManager.GetString("WIRT_AE_8_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_8_TEILWEISE => ResourceManager.GetString("WIRT_AE_8_TEILWEISE", resourceCulture);

        public static string WIRT_AE_8_THEMA => ResourceManager.GetString("WIRT_AE_8_THEMA", resourceCulture);

        /// <summary>
        /// Item 9 is the only one with _ABDECKUNG and _TEILWEISE_ABDECKUNG entries in addition to
        /// the three status texts.
        /// </summary>
        public static string WIRT_AE_9_ABDECKUNG => ResourceManager.GetString("WIRT_AE_9_ABDECKUNG", resourceCulture);

        public static string WIRT_AE_9_ANF => ResourceManager.GetString("WIRT_AE_9_ANF", resourceCulture);

        public static string WIRT_AE_9_ERFUELLT => ResourceManager.GetString("WIRT_AE_9_ERFUELLT", resourceCulture);

        public static string WIRT_AE_9_OFFEN => ResourceManager.GetString("WIRT_AE_9_OFFEN", resourceCulture);

        public static string WIRT_AE_9_STELLE => ResourceManager.GetString("WIRT_AE_9_STELLE", resourceCulture);

        public static string WIRT_AE_9_STELLE_WORT => ResourceManager.GetString("WIRT_AE_9_STELLE_WORT", resourceCulture);

        public static string WIRT_AE_9_STELLE_WORT_VALERI => ResourceManager.GetString("WIRT_AE_9_STELLE_WORT_VALERI", resourceCulture);

        public static string WIRT_AE_9_TEILWEISE => ResourceManager.GetString("WIRT_AE_9_TEILWEISE", resourceCulture);

        public static string WIRT_AE_9_TEILWEISE_ABDECKUNG => ResourceManager.GetString("WIRT_AE_9_TEILWEISE_ABDECKUNG", resourceCulture);

        public static string WIRT_AE_9_THEMA => ResourceManager.GetString("WIRT_AE_9_THEMA", resourceCulture);

        public static string WIRT_AE_BEZUG_STANDARD => ResourceManager.GetString("WIRT_AE_BEZUG_STANDARD", resourceCulture);

        public static string WIRT_AE_BEZUG_VORLAGE => ResourceManager.GetString("WIRT_AE_BEZUG_VORLAGE", resourceCulture);

        public static string WIRT_AE_BLATT => ResourceManager.GetString("WIRT_AE_BLATT", resourceCulture);

        public static string WIRT_AE_EXCEL_STELLE => ResourceManager.GetString("WIRT_AE_EXCEL_STELLE", resourceCulture);

        public static string WIRT_AE_EXCEL_STELLE_BLOCK => ResourceManager.GetString("WIRT_AE_EXCEL_STELLE_BLOCK", resourceCulture);

        /// <summary>
        /// The group keys run 0, A, B, C, D. Only these five exist here, so a group outside that
        /// set has no label.
        /// </summary>
        public static string WIRT_AE_GRUPPE_0 => ResourceManager.GetString("WIRT_AE_GRUPPE_0", resourceCulture);

        public static string WIRT_AE_GRUPPE_A => ResourceManager.GetString("WIRT_AE_GRUPPE_A", resourceCulture);

        public static string WIRT_AE_GRUPPE_B => ResourceManager.GetString("WIRT_AE_GRUPPE_B", resourceCulture);

        public static string WIRT_AE_GRUPPE_C => ResourceManager.GetString("WIRT_AE_GRUPPE_C", resourceCulture);

        public static string WIRT_AE_GRUPPE_D => ResourceManager.GetString("WIRT_AE_GRUPPE_D", resourceCulture);

        public static string WIRT_AE_HINWEIS => ResourceManager.GetString("WIRT_AE_HINWEIS", resourceCulture);

        public static string WIRT_AE_KNOPF => ResourceManager.GetString("WIRT_AE_KNOPF", resourceCulture);

        /// <summary>
        /// The generic _NM_ and _STAND_ status texts (ERFUELLT, OFFEN, TEILWEISE) are separate from
        /// the per-item status entries. Changing one does not change the other.
        /// </summary>
        public static string WIRT_AE_NM_ERFUELLT => ResourceManager.GetString("WIRT_AE_NM_ERFUELLT", resourceCulture);

        public static string WIRT_AE_NM_OFFEN => ResourceManager.GetString("WIRT_AE_NM_OFFEN", resourceCulture);

        public static string WIRT_AE_NM_TEILWEISE => ResourceManager.GetString("WIRT_AE_NM_TEILWEISE", resourceCulture);

        public static string WIRT_AE_NOTE_FEHLER => ResourceManager.GetString("WIRT_AE_NOTE_FEHLER", resourceCulture);

        public static string WIRT_AE_OHNE_RECHNUNG => ResourceManager.GetString("WIRT_AE_OHNE_RECHNUNG", resourceCulture);

        /// <summary>
        /// The _SP_ entries are the column headings. Their number and order are defined by the code
        /// that writes the table, not by this class.
        /// </summary>
        public static string WIRT_AE_SP_ANFORDERUNG => ResourceManager.GetString("WIRT_AE_SP_ANFORDERUNG", resourceCulture);

        public static string WIRT_AE_SP_NOTE => ResourceManager.GetString("WIRT_AE_SP_NOTE", resourceCulture);

        public static string WIRT_AE_SP_NR => ResourceManager.GetString("WIRT_AE_SP_NR", resourceCulture);

        public static string WIRT_AE_SP_STAND => ResourceManager.GetString("WIRT_AE_SP_STAND", resourceCulture);

        public static string WIRT_AE_SP_STELLE => ResourceManager.GetString("WIRT_AE_SP_STELLE", resourceCulture);

        public static string WIRT_AE_SP_THEMA => ResourceManager.GetString("WIRT_AE_SP_THEMA", resourceCulture);

        public static string WIRT_AE_STAND_ERFUELLT => ResourceManager.GetString("WIRT_AE_STAND_ERFUELLT", resourceCulture);

        public static string WIRT_AE_STAND_OFFEN => ResourceManager.GetString("WIRT_AE_STAND_OFFEN", resourceCulture);

        public static string WIRT_AE_STAND_TEILWEISE => ResourceManager.GetString("WIRT_AE_STAND_TEILWEISE", resourceCulture);

        public static string WIRT_AE_STELLE_KAPITEL => ResourceManager.GetString("WIRT_AE_STELLE_KAPITEL", resourceCulture);

        public static string WIRT_AE_STELLE_NICHT_IM_BERICHT => ResourceManager.GetString("WIRT_AE_STELLE_NICHT_IM_BERICHT", resourceCulture);

        public static string WIRT_AE_TITEL => ResourceManager.GetString("WIRT_AE_TITEL", resourceCulture);

        public static string WIRT_ANN_DV_ENTGELT => ResourceManager.GetString("WIRT_ANN_DV_ENTGELT", resourceCulture);

        public static string WIRT_ANN_GEPFLEGT => ResourceManager.GetString("WIRT_ANN_GEPFLEGT", resourceCulture);

        public static string WIRT_ANN_MENGE => ResourceManager.GetString("WIRT_ANN_MENGE", resourceCulture);

        public static string WIRT_ANN_PPA_PREIS => ResourceManager.GetString("WIRT_ANN_PPA_PREIS", resourceCulture);

        public static string WIRT_ANN_PROJEKTWERT => ResourceManager.GetString("WIRT_ANN_PROJEKTWERT", resourceCulture);

        public static string WIRT_ANN_RISIKO => ResourceManager.GetString("WIRT_ANN_RISIKO", resourceCulture);

        /// <summary>
        /// A column heading for the assumptions list, stored as its own entry separate from the
        /// WIRT_ANN value texts.
        /// </summary>
        public static string WIRT_ANN_SP_HERKUNFT => ResourceManager.GetString("WIRT_ANN_SP_HERKUNFT", resourceCulture);

        public static string WIRT_ANN_TITEL => ResourceManager.GetString("WIRT_ANN_TITEL", resourceCulture);

        public static string WIRT_ANN_VERGUETUNG => ResourceManager.GetString("WIRT_ANN_VERGUETUNG", resourceCulture);

        public static string WIRT_ANN_VERGUETUNG_KWK => ResourceManager.GetString("WIRT_ANN_VERGUETUNG_KWK", resourceCulture);

        public static string WIRT_ANN_VORGABE => ResourceManager.GetString("WIRT_ANN_VORGABE", resourceCulture);

        public static string WIRT_ANN_ZEITRAUM => ResourceManager.GetString("WIRT_ANN_ZEITRAUM", resourceCulture);

        /// <summary>
        /// The WIRT_BAND texts are looked up independently of each other. Which one is shown is
        /// decided by the caller.
        /// </summary>
        public static string WIRT_BAND_GRUPPENREGEL_VERALTET => ResourceManager.GetString("WIRT_BAND_GRUPPENREGEL_VERALTET", resourceCulture);

        public static string WIRT_BAND_NACHRECHNEN => ResourceManager.GetString("WIRT_BAND_NACHRECHNEN", resourceCulture);

        public static string WIRT_BAND_NACHRECHNEN_KATALOG => ResourceManager.GetString("WIRT_BAND_NACHRECHNEN_KATALOG", resourceCulture);

        public static string WIRT_BAND_NACHRECHNEN_KOSTEN => ResourceManager.GetString("WIRT_BAND_NACHRECHNEN_KOSTEN", resourceCulture);

        public static string WIRT_BAND_SIMULATION_VERALTET => ResourceManager.GetString("WIRT_BAND_SIMULATION_VERALTET", resourceCulture);

        public static string WIRT_BB_TITEL => ResourceManager.GetString("WIRT_BB_TITEL", resourceCulture);

        public static string WIRT_BER_KENNZAHLEN_SZENARIO => ResourceManager.GetString("WIRT_BER_KENNZAHLEN_SZENARIO", resourceCulture);

        public static string WIRT_BER_KENNZAHLEN_VALERI => ResourceManager.GetString("WIRT_BER_KENNZAHLEN_VALERI", resourceCulture);

        /// <summary>
        /// A separate key from the two WIRT_BER_KENNZAHLEN entries. It returns null like any other
        /// missing entry if a culture lacks it.
        /// </summary>
        public static string WIRT_BER_SZENARIO_RUECKFALL => ResourceManager.GetString("WIRT_BER_SZENARIO_RUECKFALL", resourceCulture);
    }
}
