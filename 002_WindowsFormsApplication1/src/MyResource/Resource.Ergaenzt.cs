/*
 * Adds static read-only string properties to the partial Resource class. Each returns the entry
 * whose name is the same literal as the property, looked up through the class's ResourceManager
 * for resourceCulture. Every read does a new lookup; nothing is kept in these properties.
 * ResourceManager falls back through parent cultures to the neutral resources, and the result is
 * null when no resource set in that chain holds the name. The literal and the property name are
 * separate texts, so renaming only one of them breaks the link without any compile error.
 */
namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        /// <summary>
        /// The first BTE_ key; the other two appear further down, after the ZPGK_ block, so
        /// grouping by prefix does not hold across the whole class.
        /// </summary>
        public static string BTE_MSG_ENTWURF_UNSCHLUESSIG {
            get {
                return ResourceManager.GetString("BTE_MSG_ENTWURF_UNSCHLUESSIG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPGK_ block starts here. Each property needs a matching entry in the neutral
        /// resources, or its read returns null for every culture.
        /// </summary>
        public static string ZPGK_EDITOR_FEHLEINGABE {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_FEHLEINGABE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three ZPGK_EDITOR_GRUPPE_ properties are separate lookups, so each needs its own
        /// entry in every culture that should show translated text.
        /// </summary>
        public static string ZPGK_EDITOR_GRUPPE_BEDARF {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_GRUPPE_BEDARF", resourceCulture);
            }
        }
        
        public static string ZPGK_EDITOR_GRUPPE_KENNUNG {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_GRUPPE_KENNUNG", resourceCulture);
            }
        }
        
        public static string ZPGK_EDITOR_GRUPPE_ZEIT {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_GRUPPE_ZEIT", resourceCulture);
            }
        }
        
        public static string ZPGK_EDITOR_KEINE_WAHL {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_KEINE_WAHL", resourceCulture);
            }
        }
        
        /// <summary>
        /// ZPGK_EDITOR_MONATE_EINS and ZPGK_EDITOR_MONATE_MITTEL are two independent entries; the
        /// code picks neither over the other.
        /// </summary>
        public static string ZPGK_EDITOR_MONATE_EINS {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_MONATE_EINS", resourceCulture);
            }
        }
        
        public static string ZPGK_EDITOR_MONATE_MITTEL {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_MONATE_MITTEL", resourceCulture);
            }
        }
        
        public static string ZPGK_EDITOR_PFLICHT {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_PFLICHT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three ZPGK_EDITOR_TITEL_ keys are looked up one by one; a missing translation of one
        /// falls back to the neutral text on its own.
        /// </summary>
        public static string ZPGK_EDITOR_TITEL_AENDERN {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_TITEL_AENDERN", resourceCulture);
            }
        }
        
        public static string ZPGK_EDITOR_TITEL_NEU {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_TITEL_NEU", resourceCulture);
            }
        }
        
        public static string ZPGK_EDITOR_TITEL_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_TITEL_SPEICHERN_UNTER", resourceCulture);
            }
        }
        
        public static string ZPGK_EDITOR_WOCHE {
            get {
                return ResourceManager.GetString("ZPGK_EDITOR_WOCHE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPGK_EINHEIT_ properties return whatever text the resources hold; nothing here
        /// formats or checks it.
        /// </summary>
        public static string ZPGK_EINHEIT_BEDARF {
            get {
                return ResourceManager.GetString("ZPGK_EINHEIT_BEDARF", resourceCulture);
            }
        }
        
        public static string ZPGK_EINHEIT_GRAD {
            get {
                return ResourceManager.GetString("ZPGK_EINHEIT_GRAD", resourceCulture);
            }
        }
        
        public static string ZPGK_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("ZPGK_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string ZPGK_GRAFIK_HINWEIS {
            get {
                return ResourceManager.GetString("ZPGK_GRAFIK_HINWEIS", resourceCulture);
            }
        }
        
        public static string ZPGK_GRAFIK_TITEL {
            get {
                return ResourceManager.GetString("ZPGK_GRAFIK_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPGK_GRUND_ keys each map to one resource entry with the same spelling; the lookup
        /// is case-sensitive by default.
        /// </summary>
        public static string ZPGK_GRUND_AUSLIEFERUNG {
            get {
                return ResourceManager.GetString("ZPGK_GRUND_AUSLIEFERUNG", resourceCulture);
            }
        }
        
        public static string ZPGK_GRUND_KEINE_WAHL {
            get {
                return ResourceManager.GetString("ZPGK_GRUND_KEINE_WAHL", resourceCulture);
            }
        }
        
        public static string ZPGK_GRUND_OHNE_WEG {
            get {
                return ResourceManager.GetString("ZPGK_GRUND_OHNE_WEG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPGK_GRP_ entries follow the GRUND keys here, so the order in this class is not
        /// strictly alphabetical.
        /// </summary>
        public static string ZPGK_GRP_GAENGE {
            get {
                return ResourceManager.GetString("ZPGK_GRP_GAENGE", resourceCulture);
            }
        }
        
        public static string ZPGK_GRP_KATEGORIEN {
            get {
                return ResourceManager.GetString("ZPGK_GRP_KATEGORIEN", resourceCulture);
            }
        }
        
        public static string ZPGK_GRP_KENNWERTE {
            get {
                return ResourceManager.GetString("ZPGK_GRP_KENNWERTE", resourceCulture);
            }
        }
        
        public static string ZPGK_GRP_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPGK_GRP_TAGESGANG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZPGK_BTN_ block comes after ZPGK_GRP_ instead of in alphabetical place. Order in the
        /// class has no effect on lookup.
        /// </summary>
        public static string ZPGK_BTN_AENDERN {
            get {
                return ResourceManager.GetString("ZPGK_BTN_AENDERN", resourceCulture);
            }
        }
        
        public static string ZPGK_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("ZPGK_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string ZPGK_BTN_GRAFIK {
            get {
                return ResourceManager.GetString("ZPGK_BTN_GRAFIK", resourceCulture);
            }
        }
        
        public static string ZPGK_BTN_IMPORT {
            get {
                return ResourceManager.GetString("ZPGK_BTN_IMPORT", resourceCulture);
            }
        }
        
        public static string ZPGK_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("ZPGK_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string ZPGK_BTN_NEU {
            get {
                return ResourceManager.GetString("ZPGK_BTN_NEU", resourceCulture);
            }
        }
        
        public static string ZPGK_BTN_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("ZPGK_BTN_SPEICHERN_UNTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last ZPGK_ key; after it the BTE_ prefix comes back.
        /// </summary>
        public static string ZPGK_LEER_KATALOG {
            get {
                return ResourceManager.GetString("ZPGK_LEER_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The second and third BTE_ keys belong with BTE_MSG_ENTWURF_UNSCHLUESSIG at the top of
        /// the class, but sit apart from it.
        /// </summary>
        public static string BTE_MSG_NUR_DIESES {
            get {
                return ResourceManager.GetString("BTE_MSG_NUR_DIESES", resourceCulture);
            }
        }
        
        public static string BTE_UMSCHALT_ZEITMODELL {
            get {
                return ResourceManager.GetString("BTE_UMSCHALT_ZEITMODELL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FBT_ block starts here; FBT_ANGELEGT and FBT_ANGELEGT_KLAPPE are separate entries
        /// despite the shared start.
        /// </summary>
        public static string FBT_ANGELEGT {
            get {
                return ResourceManager.GetString("FBT_ANGELEGT", resourceCulture);
            }
        }
        
        public static string FBT_ANGELEGT_KLAPPE {
            get {
                return ResourceManager.GetString("FBT_ANGELEGT_KLAPPE", resourceCulture);
            }
        }
        
        public static string FBT_ANHAENGEN_WAHL {
            get {
                return ResourceManager.GetString("FBT_ANHAENGEN_WAHL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FBT_BTN_ properties each return one text. Sharing a prefix does not share a value,
        /// so FBT_BTN_ZURUECK and FBT_BTN_LETZTE_ZURUECK are looked up on their own.
        /// </summary>
        public static string FBT_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("FBT_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string FBT_BTN_ALLE {
            get {
                return ResourceManager.GetString("FBT_BTN_ALLE", resourceCulture);
            }
        }
        
        public static string FBT_BTN_ANHAENGEN {
            get {
                return ResourceManager.GetString("FBT_BTN_ANHAENGEN", resourceCulture);
            }
        }
        
        public static string FBT_BTN_ANSICHT_HINWEIS {
            get {
                return ResourceManager.GetString("FBT_BTN_ANSICHT_HINWEIS", resourceCulture);
            }
        }
        
        public static string FBT_BTN_AUSGEWAEHLTE {
            get {
                return ResourceManager.GetString("FBT_BTN_AUSGEWAEHLTE", resourceCulture);
            }
        }
        
        public static string FBT_BTN_EINZELN_ANLEGEN {
            get {
                return ResourceManager.GetString("FBT_BTN_EINZELN_ANLEGEN", resourceCulture);
            }
        }
        
        public static string FBT_BTN_LETZTE_ZURUECK {
            get {
                return ResourceManager.GetString("FBT_BTN_LETZTE_ZURUECK", resourceCulture);
            }
        }
        
        public static string FBT_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("FBT_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string FBT_BTN_VIEWER {
            get {
                return ResourceManager.GetString("FBT_BTN_VIEWER", resourceCulture);
            }
        }
        
        public static string FBT_BTN_ZURUECK {
            get {
                return ResourceManager.GetString("FBT_BTN_ZURUECK", resourceCulture);
            }
        }
        
        public static string FBT_EINZELN_UEBRIGE_KLAPPE {
            get {
                return ResourceManager.GetString("FBT_EINZELN_UEBRIGE_KLAPPE", resourceCulture);
            }
        }
        
        public static string FBT_ERKLAER {
            get {
                return ResourceManager.GetString("FBT_ERKLAER", resourceCulture);
            }
        }
        
        public static string FBT_FLAECHEN_TITEL {
            get {
                return ResourceManager.GetString("FBT_FLAECHEN_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four FBT_FLAECHE_ keys are independent lookups; any of them may be null if its entry
        /// is absent.
        /// </summary>
        public static string FBT_FLAECHE_EINS {
            get {
                return ResourceManager.GetString("FBT_FLAECHE_EINS", resourceCulture);
            }
        }
        
        public static string FBT_FLAECHE_MEHR {
            get {
                return ResourceManager.GetString("FBT_FLAECHE_MEHR", resourceCulture);
            }
        }
        
        public static string FBT_FLAECHE_OHNE_EINS {
            get {
                return ResourceManager.GetString("FBT_FLAECHE_OHNE_EINS", resourceCulture);
            }
        }
        
        public static string FBT_FLAECHE_OHNE_MEHR {
            get {
                return ResourceManager.GetString("FBT_FLAECHE_OHNE_MEHR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FBT_GRP_ keys are grouped only by name. ResourceManager knows nothing of such
        /// groups.
        /// </summary>
        public static string FBT_GRP_WIE {
            get {
                return ResourceManager.GetString("FBT_GRP_WIE", resourceCulture);
            }
        }
        
        public static string FBT_GRP_WIRKUNG_KOPIE {
            get {
                return ResourceManager.GetString("FBT_GRP_WIRKUNG_KOPIE", resourceCulture);
            }
        }
        
        public static string FBT_GRP_WIRKUNG_NEU {
            get {
                return ResourceManager.GetString("FBT_GRP_WIRKUNG_NEU", resourceCulture);
            }
        }
        
        public static string FBT_GRP_WIRKUNG_ZUSCHLAG {
            get {
                return ResourceManager.GetString("FBT_GRP_WIRKUNG_ZUSCHLAG", resourceCulture);
            }
        }
        
        public static string FBT_GRP_ZONE {
            get {
                return ResourceManager.GetString("FBT_GRP_ZONE", resourceCulture);
            }
        }
        
        public static string FBT_HILFE_KURZ {
            get {
                return ResourceManager.GetString("FBT_HILFE_KURZ", resourceCulture);
            }
        }
        
        public static string FBT_HINWEIS_UNBEHEIZT {
            get {
                return ResourceManager.GetString("FBT_HINWEIS_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string FBT_HUELLE_KLAPPE {
            get {
                return ResourceManager.GetString("FBT_HUELLE_KLAPPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The seven FBT_INNEN_ properties each need an entry; a read of a missing one gives null,
        /// not an empty string.
        /// </summary>
        public static string FBT_INNEN_AKTION {
            get {
                return ResourceManager.GetString("FBT_INNEN_AKTION", resourceCulture);
            }
        }
        
        public static string FBT_INNEN_ERKLAER {
            get {
                return ResourceManager.GetString("FBT_INNEN_ERKLAER", resourceCulture);
            }
        }
        
        public static string FBT_INNEN_KLAPPE {
            get {
                return ResourceManager.GetString("FBT_INNEN_KLAPPE", resourceCulture);
            }
        }
        
        public static string FBT_INNEN_KNOPF {
            get {
                return ResourceManager.GetString("FBT_INNEN_KNOPF", resourceCulture);
            }
        }
        
        public static string FBT_INNEN_LEISTE {
            get {
                return ResourceManager.GetString("FBT_INNEN_LEISTE", resourceCulture);
            }
        }
        
        public static string FBT_INNEN_MELDUNG {
            get {
                return ResourceManager.GetString("FBT_INNEN_MELDUNG", resourceCulture);
            }
        }
        
        public static string FBT_INNEN_TITEL {
            get {
                return ResourceManager.GetString("FBT_INNEN_TITEL", resourceCulture);
            }
        }
        
        public static string FBT_KEINE_FLAECHE {
            get {
                return ResourceManager.GetString("FBT_KEINE_FLAECHE", resourceCulture);
            }
        }
        
        public static string FBT_LEER_ANGELEGT {
            get {
                return ResourceManager.GetString("FBT_LEER_ANGELEGT", resourceCulture);
            }
        }
        
        public static string FBT_LEER_EINZELN {
            get {
                return ResourceManager.GetString("FBT_LEER_EINZELN", resourceCulture);
            }
        }
        
        public static string FBT_MARKE_UNBEHEIZT {
            get {
                return ResourceManager.GetString("FBT_MARKE_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string FBT_MSG_KEINE_AUSWAHL {
            get {
                return ResourceManager.GetString("FBT_MSG_KEINE_AUSWAHL", resourceCulture);
            }
        }
        
        public static string FBT_MSG_KEIN_ZIEL {
            get {
                return ResourceManager.GetString("FBT_MSG_KEIN_ZIEL", resourceCulture);
            }
        }
        
        public static string FBT_OHNE_QUELLE {
            get {
                return ResourceManager.GetString("FBT_OHNE_QUELLE", resourceCulture);
            }
        }
        
        public static string FBT_OHNE_ZONE {
            get {
                return ResourceManager.GetString("FBT_OHNE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// FBT_SAMMEL_FILTER and FBT_SAMMEL_FILTER_ALLE are two lookups; the second is not built
        /// from the first.
        /// </summary>
        public static string FBT_SAMMEL_FILTER {
            get {
                return ResourceManager.GetString("FBT_SAMMEL_FILTER", resourceCulture);
            }
        }
        
        public static string FBT_SAMMEL_FILTER_ALLE {
            get {
                return ResourceManager.GetString("FBT_SAMMEL_FILTER_ALLE", resourceCulture);
            }
        }
        
        public static string FBT_SAMMEL_ZAEHLER {
            get {
                return ResourceManager.GetString("FBT_SAMMEL_ZAEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FLOTTE_ED_ block starts here and is the largest in the class.
        /// </summary>
        public static string FLOTTE_ED_EIGENE_KOSTEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_EIGENE_KOSTEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_EINHEITEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_EINHEITEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_EINHEITEN_ANZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_EINHEITEN_ANZAHL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_EINHEITEN_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_EINHEITEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_EINHEIT_AKTIONEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_EINHEIT_AKTIONEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_EINSPEISEGRENZE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_EINSPEISEGRENZE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_EINSPEISEGRENZE_PROJEKT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_EINSPEISEGRENZE_PROJEKT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ENDBEDINGUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ENDBEDINGUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ENDENERGIE_ZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ENDENERGIE_ZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ENDENERGIE_ZIELE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ENDENERGIE_ZIELE", resourceCulture);
            }
        }
        
        /// <summary>
        /// FLOTTE_ED_ENTFERNEN and FLOTTE_ED_ENTFERNEN_ARIA are separate entries, so changing one
        /// text leaves the other as it was.
        /// </summary>
        public static string FLOTTE_ED_ENTFERNEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ENTFERNEN_ARIA {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ENTFERNEN_ARIA", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ENTLADELEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ENTLADELEISTUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ENTLADETIEFE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ENTLADETIEFE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ENTLADEWIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ENTLADEWIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ERLAEUTERUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ERLAEUTERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four FLOTTE_ED_ERSATZINTERVALL keys each map to one entry with exactly that
        /// spelling.
        /// </summary>
        public static string FLOTTE_ED_ERSATZINTERVALL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ERSATZINTERVALL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ERSATZINTERVALL_OHNE_TABELLE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ERSATZINTERVALL_OHNE_TABELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ERSATZINTERVALL_TABELLE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ERSATZINTERVALL_TABELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ERSATZINTERVALL_VORGABE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ERSATZINTERVALL_VORGABE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ERSATZKOSTEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ERSATZKOSTEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ERSATZ_RESTWERT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ERSATZ_RESTWERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ERZEUGER_PRIO {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ERZEUGER_PRIO", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_FALLBACK {
            get {
                return ResourceManager.GetString("FLOTTE_ED_FALLBACK", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_GRENZVERSCHLEISS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_GRENZVERSCHLEISS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_HILFSVERBRAUCH {
            get {
                return ResourceManager.GetString("FLOTTE_ED_HILFSVERBRAUCH", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_HINZUFUEGEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_HINZUFUEGEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_INFORMATIONSSTAND {
            get {
                return ResourceManager.GetString("FLOTTE_ED_INFORMATIONSSTAND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The INVEST_ and OPEX_ triples (FIX, KAPAZITAET, LEISTUNG) are six independent lookups.
        /// </summary>
        public static string FLOTTE_ED_INVEST_FIX {
            get {
                return ResourceManager.GetString("FLOTTE_ED_INVEST_FIX", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_INVEST_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_ED_INVEST_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_INVEST_LEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_INVEST_LEISTUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_JAHRESPROJEKTION {
            get {
                return ResourceManager.GetString("FLOTTE_ED_JAHRESPROJEKTION", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KANDIDATEN_ERL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KANDIDATEN_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KAPAZITAET and LEISTUNG keys with VON, BIS and SCHRITT return texts only; any ranges
        /// or steps would be handled by the callers.
        /// </summary>
        public static string FLOTTE_ED_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KAPAZITAET_BIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KAPAZITAET_BIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KAPAZITAET_SCHRITT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KAPAZITAET_SCHRITT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KAPAZITAET_VON {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KAPAZITAET_VON", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KAT_ANZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KAT_ANZAHL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KAT_CRATE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KAT_CRATE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KAT_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KAT_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KAT_LEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KAT_LEISTUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KEINE_ANLAGE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KEINE_ANLAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KEINE_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KEINE_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KEINE_RAINFLOW {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KEINE_RAINFLOW", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KEIN_KATALOG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KEIN_KATALOG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KOPIEREN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KOPIEREN", resourceCulture);
            }
        }
        
        /// <summary>
        /// FLOTTE_ED_KOPIEREN_ARIA is read independently of FLOTTE_ED_KOPIEREN.
        /// </summary>
        public static string FLOTTE_ED_KOPIEREN_ARIA {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KOPIEREN_ARIA", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_KOSTEN_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_KOSTEN_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_LADELEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_LADELEISTUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_LADEWIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("FLOTTE_ED_LADEWIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_LEISTUNG_BIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_LEISTUNG_BIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_LEISTUNG_SCHRITT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_LEISTUNG_SCHRITT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_LEISTUNG_VON {
            get {
                return ResourceManager.GetString("FLOTTE_ED_LEISTUNG_VON", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_MAX_KANDIDATEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_MAX_KANDIDATEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_NACHZUG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_NACHZUG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_NACHZUG_AUFNEHMEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_NACHZUG_AUFNEHMEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_NACHZUG_AUFNEHMEN_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_NACHZUG_AUFNEHMEN_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_NACHZUG_EINE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_NACHZUG_EINE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_NAME {
            get {
                return ResourceManager.GetString("FLOTTE_ED_NAME", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_NETZLADUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_NETZLADUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_NETZ_PLANUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_NETZ_PLANUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_NEUPLANUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_NEUPLANUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_OPEX_FIX {
            get {
                return ResourceManager.GetString("FLOTTE_ED_OPEX_FIX", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_OPEX_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_ED_OPEX_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_OPEX_LEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_OPEX_LEISTUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ORACLE_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ORACLE_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PEAKZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PEAKZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PEAK_RESERVE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PEAK_RESERVE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PLANUNGSHORIZONT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PLANUNGSHORIZONT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PROGNOSEPLANUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PROGNOSEPLANUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PROJEKTIONSART {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PROJEKTIONSART", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PROJEKTION_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PROJEKTION_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PROJEKTJAHRE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PROJEKTJAHRE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PUNKT_NEU {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PUNKT_NEU", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PUNKT_WEG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PUNKT_WEG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_PUNKT_WEG_ARIA {
            get {
                return ResourceManager.GetString("FLOTTE_ED_PUNKT_WEG_ARIA", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FLOTTE_ED_QUELLE_ keys come in name and _ERL pairs, yet each _ERL text is its own
        /// resource entry.
        /// </summary>
        public static string FLOTTE_ED_QUELLE_ANLAGE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_QUELLE_ANLAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_QUELLE_ANLAGE_ERL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_QUELLE_ANLAGE_ERL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_QUELLE_FRAGE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_QUELLE_FRAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_QUELLE_KATALOG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_QUELLE_KATALOG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_QUELLE_KATALOG_ERL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_QUELLE_KATALOG_ERL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_QUELLE_LEER {
            get {
                return ResourceManager.GetString("FLOTTE_ED_QUELLE_LEER", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_QUELLE_LEER_ERL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_QUELLE_LEER_ERL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_QUELLE_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_QUELLE_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_QUELLE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_QUELLE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_RAINFLOW_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_RAINFLOW_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_RESTWERT_ALTFELD {
            get {
                return ResourceManager.GetString("FLOTTE_ED_RESTWERT_ALTFELD", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_RESTWERT_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_RESTWERT_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_RESTWERT_ERL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_RESTWERT_ERL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_RESTWERT_GESAMT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_RESTWERT_GESAMT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_SCHRITT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_SCHRITT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three FLOTTE_ED_SOC_ properties return texts only; no value is checked here.
        /// </summary>
        public static string FLOTTE_ED_SOC_MAX {
            get {
                return ResourceManager.GetString("FLOTTE_ED_SOC_MAX", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_SOC_MIN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_SOC_MIN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_SOC_START {
            get {
                return ResourceManager.GetString("FLOTTE_ED_SOC_START", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_STANDARD_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_STANDARD_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_TECHNIK {
            get {
                return ResourceManager.GetString("FLOTTE_ED_TECHNIK", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six FLOTTE_ED_UEBERNAHME keys are independent lookups sharing a prefix.
        /// </summary>
        public static string FLOTTE_ED_UEBERNAHME {
            get {
                return ResourceManager.GetString("FLOTTE_ED_UEBERNAHME", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_UEBERNAHME_ERFOLG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_UEBERNAHME_ERFOLG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_UEBERNAHME_FRAGE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_UEBERNAHME_FRAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_UEBERNAHME_GESPERRT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_UEBERNAHME_GESPERRT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_UEBERNAHME_KEINE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_UEBERNAHME_KEINE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_UEBERNAHME_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_UEBERNAHME_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_UNBENANNT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_UNBENANNT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_VARIIEREN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_VARIIEREN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_VERTEILUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_VERTEILUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_VON {
            get {
                return ResourceManager.GetString("FLOTTE_ED_VON", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ZINS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ZINS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ZYKLEN_EOL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ZYKLEN_EOL", resourceCulture);
            }
        }
        
        /// <summary>
        /// FLOTTE_EMPF_ and FLOTTE_ERG_ are short groups after the FLOTTE_ED_ block.
        /// </summary>
        public static string FLOTTE_EMPF_BESTE {
            get {
                return ResourceManager.GetString("FLOTTE_EMPF_BESTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_EMPF_KEINE_ZULAESSIGE {
            get {
                return ResourceManager.GetString("FLOTTE_EMPF_KEINE_ZULAESSIGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_EMPF_NULLVARIANTE {
            get {
                return ResourceManager.GetString("FLOTTE_EMPF_NULLVARIANTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ERG_OPTIMIERUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ERG_OPTIMIERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FLOTTE_GROESSEN_ block starts here. Each BTN key and its _TITEL partner are separate
        /// entries.
        /// </summary>
        public static string FLOTTE_GROESSEN_ARBEITSLOS {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_ARBEITSLOS", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_ARBEITSLOS_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_ARBEITSLOS_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_BTN_UEBERNEHMEN_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_BTN_UEBERNEHMEN_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_ENDLICHES_RASTER {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_ENDLICHES_RASTER", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_FILTER_LOESCHEN {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_FILTER_LOESCHEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_FILTER_ZURUECK {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_FILTER_ZURUECK", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_HINWEIS_ZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_HINWEIS_ZAHL", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_KEIN_RASTER {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_KEIN_RASTER", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_KEIN_TREFFER {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_KEIN_TREFFER", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_LBL_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_LBL_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_LEER {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_LEER", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_OPTIMUM {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_OPTIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        /// FLOTTE_GROESSEN_PLATZHALTER_TEXT and FLOTTE_GROESSEN_PLATZHALTER_ZAHL are two lookups
        /// whose texts are set in the resources, not here.
        /// </summary>
        public static string FLOTTE_GROESSEN_PLATZHALTER_TEXT {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_PLATZHALTER_TEXT", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_PLATZHALTER_ZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_PLATZHALTER_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GBB_SIM_ block starts here; like every property in the class, each read queries
        /// ResourceManager again.
        /// </summary>
        public static string GBB_SIM_ART_WAND {
            get {
                return ResourceManager.GetString("GBB_SIM_ART_WAND", resourceCulture);
            }
        }
        
        public static string GBB_SIM_BAND_BEIDE {
            get {
                return ResourceManager.GetString("GBB_SIM_BAND_BEIDE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BAND_FEHLER and BAND_LUECKEN keys each have a _KNOPF partner that is a separate
        /// entry.
        /// </summary>
        public static string GBB_SIM_BAND_FEHLER {
            get {
                return ResourceManager.GetString("GBB_SIM_BAND_FEHLER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_BAND_FEHLER_KNOPF {
            get {
                return ResourceManager.GetString("GBB_SIM_BAND_FEHLER_KNOPF", resourceCulture);
            }
        }
        
        public static string GBB_SIM_BAND_LUECKEN {
            get {
                return ResourceManager.GetString("GBB_SIM_BAND_LUECKEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_BAND_LUECKEN_KNOPF {
            get {
                return ResourceManager.GetString("GBB_SIM_BAND_LUECKEN_KNOPF", resourceCulture);
            }
        }
        
        public static string GBB_SIM_BILANZ_ERKLAER {
            get {
                return ResourceManager.GetString("GBB_SIM_BILANZ_ERKLAER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_BILANZ_LEISE {
            get {
                return ResourceManager.GetString("GBB_SIM_BILANZ_LEISE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_BILANZ_TITEL {
            get {
                return ResourceManager.GetString("GBB_SIM_BILANZ_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_SIM_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_GRP_GEWINNE {
            get {
                return ResourceManager.GetString("GBB_SIM_GRP_GEWINNE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_GRP_VERLUSTE {
            get {
                return ResourceManager.GetString("GBB_SIM_GRP_VERLUSTE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_HUELLE_LEISE {
            get {
                return ResourceManager.GetString("GBB_SIM_HUELLE_LEISE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_HUELLE_TITEL {
            get {
                return ResourceManager.GetString("GBB_SIM_HUELLE_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_KEIN_WEG {
            get {
                return ResourceManager.GetString("GBB_SIM_KEIN_WEG", resourceCulture);
            }
        }
        
        public static string GBB_SIM_KLIMA {
            get {
                return ResourceManager.GetString("GBB_SIM_KLIMA", resourceCulture);
            }
        }
        
        public static string GBB_SIM_KOPF_TITEL {
            get {
                return ResourceManager.GetString("GBB_SIM_KOPF_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GBB_SIM_K_ keys, some with _UNTER, _OHNE, _TIPP or _FREI suffixes, are all
        /// independent lookups.
        /// </summary>
        public static string GBB_SIM_K_AUSLEGUNG {
            get {
                return ResourceManager.GetString("GBB_SIM_K_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_HEIZ {
            get {
                return ResourceManager.GetString("GBB_SIM_K_HEIZ", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_KOMFORT {
            get {
                return ResourceManager.GetString("GBB_SIM_K_KOMFORT", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_KOMFORT_UNTER {
            get {
                return ResourceManager.GetString("GBB_SIM_K_KOMFORT_UNTER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_KUEHL {
            get {
                return ResourceManager.GetString("GBB_SIM_K_KUEHL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_KUEHL_FREI {
            get {
                return ResourceManager.GetString("GBB_SIM_K_KUEHL_FREI", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_KUEHL_STUNDEN {
            get {
                return ResourceManager.GetString("GBB_SIM_K_KUEHL_STUNDEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_LAST {
            get {
                return ResourceManager.GetString("GBB_SIM_K_LAST", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_UEBER {
            get {
                return ResourceManager.GetString("GBB_SIM_K_UEBER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_UEBER_OHNE {
            get {
                return ResourceManager.GetString("GBB_SIM_K_UEBER_OHNE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_UEBER_TIPP {
            get {
                return ResourceManager.GetString("GBB_SIM_K_UEBER_TIPP", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_UEBER_UNTER {
            get {
                return ResourceManager.GetString("GBB_SIM_K_UEBER_UNTER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_VOLL {
            get {
                return ResourceManager.GetString("GBB_SIM_K_VOLL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_VOLL_UNTER {
            get {
                return ResourceManager.GetString("GBB_SIM_K_VOLL_UNTER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_ZEITPUNKT {
            get {
                return ResourceManager.GetString("GBB_SIM_K_ZEITPUNKT", resourceCulture);
            }
        }
        
        public static string GBB_SIM_K_ZONEN {
            get {
                return ResourceManager.GetString("GBB_SIM_K_ZONEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_MK_HEUTE {
            get {
                return ResourceManager.GetString("GBB_SIM_MK_HEUTE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_MK_HEUTE_STUNDEN {
            get {
                return ResourceManager.GetString("GBB_SIM_MK_HEUTE_STUNDEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_MK_NEU {
            get {
                return ResourceManager.GetString("GBB_SIM_MK_NEU", resourceCulture);
            }
        }
        
        public static string GBB_SIM_MONAT_BILD {
            get {
                return ResourceManager.GetString("GBB_SIM_MONAT_BILD", resourceCulture);
            }
        }
        
        public static string GBB_SIM_MONAT_LEISE_EINHEIT {
            get {
                return ResourceManager.GetString("GBB_SIM_MONAT_LEISE_EINHEIT", resourceCulture);
            }
        }
        
        public static string GBB_SIM_MONAT_TABELLE {
            get {
                return ResourceManager.GetString("GBB_SIM_MONAT_TABELLE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_MONAT_TITEL {
            get {
                return ResourceManager.GetString("GBB_SIM_MONAT_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GBB_SIM_M_ entries are single texts; no combining happens in this class.
        /// </summary>
        public static string GBB_SIM_M_HEIZ {
            get {
                return ResourceManager.GetString("GBB_SIM_M_HEIZ", resourceCulture);
            }
        }
        
        public static string GBB_SIM_M_INNERE {
            get {
                return ResourceManager.GetString("GBB_SIM_M_INNERE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_M_KUEHL {
            get {
                return ResourceManager.GetString("GBB_SIM_M_KUEHL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_M_LUEFT {
            get {
                return ResourceManager.GetString("GBB_SIM_M_LUEFT", resourceCulture);
            }
        }
        
        public static string GBB_SIM_M_RAUM {
            get {
                return ResourceManager.GetString("GBB_SIM_M_RAUM", resourceCulture);
            }
        }
        
        public static string GBB_SIM_M_SOLAR {
            get {
                return ResourceManager.GetString("GBB_SIM_M_SOLAR", resourceCulture);
            }
        }
        
        public static string GBB_SIM_M_TRANS {
            get {
                return ResourceManager.GetString("GBB_SIM_M_TRANS", resourceCulture);
            }
        }
        
        public static string GBB_SIM_NEU_RECHNEN {
            get {
                return ResourceManager.GetString("GBB_SIM_NEU_RECHNEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_NEU_RECHNEN_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_SIM_NEU_RECHNEN_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GBB_SIM_P_ keys, including the four TRANS_ variants, each map to one entry.
        /// </summary>
        public static string GBB_SIM_P_GERAETE {
            get {
                return ResourceManager.GetString("GBB_SIM_P_GERAETE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_HEIZ {
            get {
                return ResourceManager.GetString("GBB_SIM_P_HEIZ", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_KUEHLUNG {
            get {
                return ResourceManager.GetString("GBB_SIM_P_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_LUEFTUNG {
            get {
                return ResourceManager.GetString("GBB_SIM_P_LUEFTUNG", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_NACHT {
            get {
                return ResourceManager.GetString("GBB_SIM_P_NACHT", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_PERSONEN {
            get {
                return ResourceManager.GetString("GBB_SIM_P_PERSONEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_SOLAR {
            get {
                return ResourceManager.GetString("GBB_SIM_P_SOLAR", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_SOLAR_DAVON {
            get {
                return ResourceManager.GetString("GBB_SIM_P_SOLAR_DAVON", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_SPEICHER {
            get {
                return ResourceManager.GetString("GBB_SIM_P_SPEICHER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_TRANS_BODEN {
            get {
                return ResourceManager.GetString("GBB_SIM_P_TRANS_BODEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_TRANS_DACH {
            get {
                return ResourceManager.GetString("GBB_SIM_P_TRANS_DACH", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_TRANS_FENSTER {
            get {
                return ResourceManager.GetString("GBB_SIM_P_TRANS_FENSTER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_P_TRANS_WAND {
            get {
                return ResourceManager.GetString("GBB_SIM_P_TRANS_WAND", resourceCulture);
            }
        }
        
        public static string GBB_SIM_RECHNET {
            get {
                return ResourceManager.GetString("GBB_SIM_RECHNET", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SOMMER_ERKLAER {
            get {
                return ResourceManager.GetString("GBB_SIM_SOMMER_ERKLAER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SOMMER_LEISE {
            get {
                return ResourceManager.GetString("GBB_SIM_SOMMER_LEISE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SOMMER_TITEL {
            get {
                return ResourceManager.GetString("GBB_SIM_SOMMER_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GBB_SIM_SP_ keys begin here; pairs such as POSTEN and POSTEN_KURZ are stored
        /// separately.
        /// </summary>
        public static string GBB_SIM_SP_AMPEL {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_AMPEL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_ANTEIL {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_ANTEIL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_ART {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_ART", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_FLAECHE {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_FLAECHE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_HEIZEN {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_HEIZEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_JAHR {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_JAHR", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_KUEHLEN {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_KUEHLEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_MAXHEIZ {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_MAXHEIZ", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_MAXKUEHL {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_MAXKUEHL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_MAXUEBER {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_MAXUEBER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_NUTZFLAECHE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_POSTEN {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_POSTEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_POSTEN_KURZ {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_POSTEN_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_RAUM {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_RAUM", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_STAND {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_STAND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key GBB_SIM_SP_STUNDEN024 is spelled exactly this way in the literal; any other
        /// spelling would not be found.
        /// </summary>
        public static string GBB_SIM_SP_STUNDEN024 {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_STUNDEN024", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_UEBERKH {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_UEBERKH", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_UEBERKH_KURZ {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_UEBERKH_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_UMITTEL {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_UMITTEL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_UNTERKH {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_UNTERKH", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_VORBEHALT {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_VORBEHALT", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_ZEITPUNKT {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_ZEITPUNKT", resourceCulture);
            }
        }
        
        public static string GBB_SIM_SP_ZONE {
            get {
                return ResourceManager.GetString("GBB_SIM_SP_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GBB_SIM_STAND_ and GBB_SIM_ZUSATZ_ texts are returned as stored; this class chooses
        /// none of them.
        /// </summary>
        public static string GBB_SIM_STAND_GERECHNET {
            get {
                return ResourceManager.GetString("GBB_SIM_STAND_GERECHNET", resourceCulture);
            }
        }
        
        public static string GBB_SIM_STAND_OHNE_LAUF {
            get {
                return ResourceManager.GetString("GBB_SIM_STAND_OHNE_LAUF", resourceCulture);
            }
        }
        
        public static string GBB_SIM_STAND_VERALTET {
            get {
                return ResourceManager.GetString("GBB_SIM_STAND_VERALTET", resourceCulture);
            }
        }
        
        public static string GBB_SIM_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GBB_SIM_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GBB_SIM_VORBEHALT_FEHLER {
            get {
                return ResourceManager.GetString("GBB_SIM_VORBEHALT_FEHLER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_VORBEHALT_LUECKEN {
            get {
                return ResourceManager.GetString("GBB_SIM_VORBEHALT_LUECKEN", resourceCulture);
            }
        }
        
        public static string GBB_SIM_WEITERE {
            get {
                return ResourceManager.GetString("GBB_SIM_WEITERE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ZONE_LEISE {
            get {
                return ResourceManager.GetString("GBB_SIM_ZONE_LEISE", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ZONE_TITEL {
            get {
                return ResourceManager.GetString("GBB_SIM_ZONE_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ZUSATZ_AKTUELL {
            get {
                return ResourceManager.GetString("GBB_SIM_ZUSATZ_AKTUELL", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ZUSATZ_FASSUNG {
            get {
                return ResourceManager.GetString("GBB_SIM_ZUSATZ_FASSUNG", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ZUSATZ_LAUF {
            get {
                return ResourceManager.GetString("GBB_SIM_ZUSATZ_LAUF", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ZUSATZ_VERALTET {
            get {
                return ResourceManager.GetString("GBB_SIM_ZUSATZ_VERALTET", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two GBB_TITEL_ keys sit between the GBB_SIM_ and GBB_W8_ blocks.
        /// </summary>
        public static string GBB_TITEL_NUTZUNG {
            get {
                return ResourceManager.GetString("GBB_TITEL_NUTZUNG", resourceCulture);
            }
        }
        
        public static string GBB_TITEL_SIMULATION {
            get {
                return ResourceManager.GetString("GBB_TITEL_SIMULATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GBB_W8_ block starts here with the ART_ keys, each its own entry.
        /// </summary>
        public static string GBB_W8_ART_HEIZ {
            get {
                return ResourceManager.GetString("GBB_W8_ART_HEIZ", resourceCulture);
            }
        }
        
        public static string GBB_W8_ART_INTERN {
            get {
                return ResourceManager.GetString("GBB_W8_ART_INTERN", resourceCulture);
            }
        }
        
        public static string GBB_W8_ART_KUEHL {
            get {
                return ResourceManager.GetString("GBB_W8_ART_KUEHL", resourceCulture);
            }
        }
        
        public static string GBB_W8_ART_LUEFT {
            get {
                return ResourceManager.GetString("GBB_W8_ART_LUEFT", resourceCulture);
            }
        }
        
        public static string GBB_W8_ART_NACHT {
            get {
                return ResourceManager.GetString("GBB_W8_ART_NACHT", resourceCulture);
            }
        }
        
        public static string GBB_W8_ART_SOLAR {
            get {
                return ResourceManager.GetString("GBB_W8_ART_SOLAR", resourceCulture);
            }
        }
        
        public static string GBB_W8_ART_SONSTIGES {
            get {
                return ResourceManager.GetString("GBB_W8_ART_SONSTIGES", resourceCulture);
            }
        }
        
        public static string GBB_W8_ART_SPEICHER {
            get {
                return ResourceManager.GetString("GBB_W8_ART_SPEICHER", resourceCulture);
            }
        }
        
        public static string GBB_W8_ART_TRANS {
            get {
                return ResourceManager.GetString("GBB_W8_ART_TRANS", resourceCulture);
            }
        }
        
        public static string GBB_W8_AUSSEN {
            get {
                return ResourceManager.GetString("GBB_W8_AUSSEN", resourceCulture);
            }
        }
        
        public static string GBB_W8_GESPERRT_KUEHL {
            get {
                return ResourceManager.GetString("GBB_W8_GESPERRT_KUEHL", resourceCulture);
            }
        }
        
        public static string GBB_W8_GESPERRT_M2 {
            get {
                return ResourceManager.GetString("GBB_W8_GESPERRT_M2", resourceCulture);
            }
        }
        
        public static string GBB_W8_GEWINNE {
            get {
                return ResourceManager.GetString("GBB_W8_GEWINNE", resourceCulture);
            }
        }
        
        public static string GBB_W8_GRAFIKEN {
            get {
                return ResourceManager.GetString("GBB_W8_GRAFIKEN", resourceCulture);
            }
        }
        
        public static string GBB_W8_GRAFIKEN_LEISE {
            get {
                return ResourceManager.GetString("GBB_W8_GRAFIKEN_LEISE", resourceCulture);
            }
        }
        
        public static string GBB_W8_GRENZWERT {
            get {
                return ResourceManager.GetString("GBB_W8_GRENZWERT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six GBB_W8_KOMFORTBAND keys are looked up one by one; KURZ, TIPP and VORGABE do not
        /// derive from the base text.
        /// </summary>
        public static string GBB_W8_KOMFORTBAND {
            get {
                return ResourceManager.GetString("GBB_W8_KOMFORTBAND", resourceCulture);
            }
        }
        
        public static string GBB_W8_KOMFORTBAND_KURZ {
            get {
                return ResourceManager.GetString("GBB_W8_KOMFORTBAND_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_W8_KOMFORTBAND_OBEN {
            get {
                return ResourceManager.GetString("GBB_W8_KOMFORTBAND_OBEN", resourceCulture);
            }
        }
        
        public static string GBB_W8_KOMFORTBAND_TIPP {
            get {
                return ResourceManager.GetString("GBB_W8_KOMFORTBAND_TIPP", resourceCulture);
            }
        }
        
        public static string GBB_W8_KOMFORTBAND_UNTEN {
            get {
                return ResourceManager.GetString("GBB_W8_KOMFORTBAND_UNTEN", resourceCulture);
            }
        }
        
        public static string GBB_W8_KOMFORTBAND_VORGABE {
            get {
                return ResourceManager.GetString("GBB_W8_KOMFORTBAND_VORGABE", resourceCulture);
            }
        }
        
        public static string GBB_W8_KUMULIERT {
            get {
                return ResourceManager.GetString("GBB_W8_KUMULIERT", resourceCulture);
            }
        }
        
        public static string GBB_W8_LEER {
            get {
                return ResourceManager.GetString("GBB_W8_LEER", resourceCulture);
            }
        }
        
        public static string GBB_W8_LEER_UEBER {
            get {
                return ResourceManager.GetString("GBB_W8_LEER_UEBER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The GBB_W8_L_ keys each return one stored text.
        /// </summary>
        public static string GBB_W8_L_BEZUG {
            get {
                return ResourceManager.GetString("GBB_W8_L_BEZUG", resourceCulture);
            }
        }
        
        public static string GBB_W8_L_BILD {
            get {
                return ResourceManager.GetString("GBB_W8_L_BILD", resourceCulture);
            }
        }
        
        public static string GBB_W8_L_EINHEIT {
            get {
                return ResourceManager.GetString("GBB_W8_L_EINHEIT", resourceCulture);
            }
        }
        
        public static string GBB_W8_L_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_W8_L_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_W8_L_HEIZLAST {
            get {
                return ResourceManager.GetString("GBB_W8_L_HEIZLAST", resourceCulture);
            }
        }
        
        public static string GBB_W8_L_JAHR {
            get {
                return ResourceManager.GetString("GBB_W8_L_JAHR", resourceCulture);
            }
        }
        
        public static string GBB_W8_L_KUEHLLAST {
            get {
                return ResourceManager.GetString("GBB_W8_L_KUEHLLAST", resourceCulture);
            }
        }
        
        public static string GBB_W8_L_MONAT {
            get {
                return ResourceManager.GetString("GBB_W8_L_MONAT", resourceCulture);
            }
        }
        
        public static string GBB_W8_L_TAG {
            get {
                return ResourceManager.GetString("GBB_W8_L_TAG", resourceCulture);
            }
        }
        
        public static string GBB_W8_L_UEBER {
            get {
                return ResourceManager.GetString("GBB_W8_L_UEBER", resourceCulture);
            }
        }
        
        public static string GBB_W8_NETTO {
            get {
                return ResourceManager.GetString("GBB_W8_NETTO", resourceCulture);
            }
        }
        
        public static string GBB_W8_OBEN {
            get {
                return ResourceManager.GetString("GBB_W8_OBEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The five GBB_W8_ORI_ keys are independent lookups.
        /// </summary>
        public static string GBB_W8_ORI_HORIZONTAL {
            get {
                return ResourceManager.GetString("GBB_W8_ORI_HORIZONTAL", resourceCulture);
            }
        }
        
        public static string GBB_W8_ORI_NORD {
            get {
                return ResourceManager.GetString("GBB_W8_ORI_NORD", resourceCulture);
            }
        }
        
        public static string GBB_W8_ORI_OST {
            get {
                return ResourceManager.GetString("GBB_W8_ORI_OST", resourceCulture);
            }
        }
        
        public static string GBB_W8_ORI_SUED {
            get {
                return ResourceManager.GetString("GBB_W8_ORI_SUED", resourceCulture);
            }
        }
        
        public static string GBB_W8_ORI_WEST {
            get {
                return ResourceManager.GetString("GBB_W8_ORI_WEST", resourceCulture);
            }
        }
        
        public static string GBB_W8_P_INNERE_KONST {
            get {
                return ResourceManager.GetString("GBB_W8_P_INNERE_KONST", resourceCulture);
            }
        }
        
        public static string GBB_W8_P_LUEFT_KAL {
            get {
                return ResourceManager.GetString("GBB_W8_P_LUEFT_KAL", resourceCulture);
            }
        }
        
        public static string GBB_W8_P_LUEFT_ZONEN {
            get {
                return ResourceManager.GetString("GBB_W8_P_LUEFT_ZONEN", resourceCulture);
            }
        }
        
        public static string GBB_W8_P_NACHBAR {
            get {
                return ResourceManager.GetString("GBB_W8_P_NACHBAR", resourceCulture);
            }
        }
        
        public static string GBB_W8_P_TRANS_SONST {
            get {
                return ResourceManager.GetString("GBB_W8_P_TRANS_SONST", resourceCulture);
            }
        }
        
        public static string GBB_W8_P_WB {
            get {
                return ResourceManager.GetString("GBB_W8_P_WB", resourceCulture);
            }
        }
        
        public static string GBB_W8_SOLAR_ORI {
            get {
                return ResourceManager.GetString("GBB_W8_SOLAR_ORI", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key GBB_W8_STUFE_UEBER4 must match its entry name exactly, digit included.
        /// </summary>
        public static string GBB_W8_STUFE_UEBER4 {
            get {
                return ResourceManager.GetString("GBB_W8_STUFE_UEBER4", resourceCulture);
            }
        }
        
        public static string GBB_W8_STUNDE {
            get {
                return ResourceManager.GetString("GBB_W8_STUNDE", resourceCulture);
            }
        }
        
        public static string GBB_W8_T_JAHR {
            get {
                return ResourceManager.GetString("GBB_W8_T_JAHR", resourceCulture);
            }
        }
        
        public static string GBB_W8_T_MONAT {
            get {
                return ResourceManager.GetString("GBB_W8_T_MONAT", resourceCulture);
            }
        }
        
        public static string GBB_W8_T_TAG_HEIZ {
            get {
                return ResourceManager.GetString("GBB_W8_T_TAG_HEIZ", resourceCulture);
            }
        }
        
        public static string GBB_W8_T_TAG_KUEHL {
            get {
                return ResourceManager.GetString("GBB_W8_T_TAG_KUEHL", resourceCulture);
            }
        }
        
        public static string GBB_W8_T_UEBER {
            get {
                return ResourceManager.GetString("GBB_W8_T_UEBER", resourceCulture);
            }
        }
        
        public static string GBB_W8_UEBER_KH {
            get {
                return ResourceManager.GetString("GBB_W8_UEBER_KH", resourceCulture);
            }
        }
        
        public static string GBB_W8_UNTEN {
            get {
                return ResourceManager.GetString("GBB_W8_UNTEN", resourceCulture);
            }
        }
        
        public static string GBB_W8_VERLUSTE {
            get {
                return ResourceManager.GetString("GBB_W8_VERLUSTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Mixed single keys follow, with prefixes GBW_, GEB_, KFAK_ and KFLT_; each needs its own
        /// entry.
        /// </summary>
        public static string GBW_BLATT_FERIEN_SPERRE {
            get {
                return ResourceManager.GetString("GBW_BLATT_FERIEN_SPERRE", resourceCulture);
            }
        }
        
        public static string GBW_BLATT_MSG_FEHLER {
            get {
                return ResourceManager.GetString("GBW_BLATT_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_NICHT_ERMITTELT {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_NICHT_ERMITTELT", resourceCulture);
            }
        }
        
        public static string KFAK_SP_WAHL {
            get {
                return ResourceManager.GetString("KFAK_SP_WAHL", resourceCulture);
            }
        }
        
        public static string KFLT_SP_BAUALTERSKLASSE {
            get {
                return ResourceManager.GetString("KFLT_SP_BAUALTERSKLASSE", resourceCulture);
            }
        }
        
        public static string KFLT_SP_CP {
            get {
                return ResourceManager.GetString("KFLT_SP_CP", resourceCulture);
            }
        }
        
        public static string KFLT_SP_LAMBDA {
            get {
                return ResourceManager.GetString("KFLT_SP_LAMBDA", resourceCulture);
            }
        }
        
        public static string KFLT_SP_RHO {
            get {
                return ResourceManager.GetString("KFLT_SP_RHO", resourceCulture);
            }
        }
        
        public static string KFLT_SP_ZEITINTERVALL {
            get {
                return ResourceManager.GetString("KFLT_SP_ZEITINTERVALL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KI_ keys are plain lookups like the rest; the class makes no decision based on them.
        /// </summary>
        public static string KI_ABSAGE_NUR_ENTWICKLER {
            get {
                return ResourceManager.GetString("KI_ABSAGE_NUR_ENTWICKLER", resourceCulture);
            }
        }
        
        public static string KI_ABSCHALTER_ADMIN {
            get {
                return ResourceManager.GetString("KI_ABSCHALTER_ADMIN", resourceCulture);
            }
        }
        
        public static string KI_ABSCHALTER_ADMIN_HINWEIS {
            get {
                return ResourceManager.GetString("KI_ABSCHALTER_ADMIN_HINWEIS", resourceCulture);
            }
        }
        
        public static string KI_ABSCHALTER_MASCHINE {
            get {
                return ResourceManager.GetString("KI_ABSCHALTER_MASCHINE", resourceCulture);
            }
        }
        
        public static string KI_AKTION_SPEICHERN_KEIN_WEG {
            get {
                return ResourceManager.GetString("KI_AKTION_SPEICHERN_KEIN_WEG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ZONDLG_ and ZONE_ keys each map to one entry of the same name.
        /// </summary>
        public static string ZONDLG_LBL_VORHEIZZEIT {
            get {
                return ResourceManager.GetString("ZONDLG_LBL_VORHEIZZEIT", resourceCulture);
            }
        }
        
        public static string ZONDLG_PLATZHALTER_VORHEIZZEIT {
            get {
                return ResourceManager.GetString("ZONDLG_PLATZHALTER_VORHEIZZEIT", resourceCulture);
            }
        }
        
        public static string ZONE_MSG_TRENNFLAECHE_BEIDSEITIG {
            get {
                return ResourceManager.GetString("ZONE_MSG_TRENNFLAECHE_BEIDSEITIG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KLIMA_IMPORT_ keys are three separate lookups.
        /// </summary>
        public static string KLIMA_IMPORT_KEIN_TRY_LESER {
            get {
                return ResourceManager.GetString("KLIMA_IMPORT_KEIN_TRY_LESER", resourceCulture);
            }
        }
        
        public static string KLIMA_IMPORT_NETZ_GESPERRT {
            get {
                return ResourceManager.GetString("KLIMA_IMPORT_NETZ_GESPERRT", resourceCulture);
            }
        }
        
        public static string KLIMA_IMPORT_LEER {
            get {
                return ResourceManager.GetString("KLIMA_IMPORT_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property and its key are lowercase "builder". The default lookup is case-sensitive,
        /// so an entry named "Builder" would not be found.
        /// </summary>
        public static string builder {
            get {
                return ResourceManager.GetString("builder", resourceCulture);
            }
        }
    }
}
