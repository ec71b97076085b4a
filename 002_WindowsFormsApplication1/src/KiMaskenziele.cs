/*
 * Maps form and page names, case-insensitively, to stable navigation targets, and some of them
 * also to a tab or sheet argument. Ziel, Kennt and Argument each trim the incoming name and read
 * one of two static dictionaries. The dictionaries are built once when the type initializes and
 * are only read afterwards. A caller resolves a name with Ziel and then, independently, with
 * Argument to learn which tab or sheet to select. Unknown, null or blank names give an empty
 * string rather than an exception.
 */
namespace WindowsFormsApplication1 {
/// <summary>
/// Einheitliche Auflösung der stabilen Zielmasken.
/// </summary>
public static class KiMaskenziele {
    /// <summary>
    /// Each target constant is a fixed token that ZIELE can return. Several ZIELE entries instead
    /// use literal tokens such as "SIMULATION", "BERICHTE_KOSTEN" or "ASSISTENT", or a form name,
    /// so a caller must be ready for values that have no constant here.
    /// </summary>
    public const string STROMSPEICHER_AUSLEGUNG = "STROMSPEICHER_AUSLEGUNG";
    public const string KOSTENVERWALTUNG = "KOSTENVERWALTUNG";
    public const string STARTSEITE = "STARTSEITE";
    public const string KLIMADATEN = "KLIMADATEN";
    public const string ENERGIETRAEGER_VERWALTUNG = "ENERGIETRAEGER_VERWALTUNG";
    /// <summary>
    /// The identifier and the string differ here, so a comparison must use the constant rather than
    /// its name. VARIANTE_ANLEGEN evaluates to "ENERGIETRAEGER_VARIANTE".
    /// </summary>
    public const string VARIANTE_ANLEGEN = "ENERGIETRAEGER_VARIANTE";
    public const string NUTZUNGSDAUER_VERWALTUNG = "NUTZUNGSDAUER_VERWALTUNG";
    public const string BHKW_WIRTSCHAFTLICHKEIT = "BHKW_WIRTSCHAFTLICHKEIT";
    public const string GESETZESKATALOG = "GESETZESKATALOG";
    public const string BAUSTOFF_KATALOG = "BAUSTOFF_KATALOG";
    public const string BAUTEILAUFBAU_KATALOG = "BAUTEILAUFBAU_KATALOG";
    public const string KAELTEMASCHINE_KATALOG = "KAELTEMASCHINE_KATALOG";
    public const string KAELTEMITTEL = "KAELTEMITTEL";
    public const string RUECKKUEHLWERK = "RUECKKUEHLWERK";
    public const string KAELTEMASCHINE_ANLAGE = "KAELTEMASCHINE_ANLAGE";
    public const string BETRIEBSKALENDER = "BETRIEBSKALENDER";
    public const string PUFFER_AUSLEGUNG = "PUFFER_AUSLEGUNG";
    /// <summary>
    /// As with VARIANTE_ANLEGEN, the string "PROJEKT_ALS_VARIANTE" is what Ziel returns for
    /// "Projektvariante", not the identifier text.
    /// </summary>
    public const string PROJEKT_VARIANTE = "PROJEKT_ALS_VARIANTE";
    public const string EINSTELLUNGEN = "EINSTELLUNGEN";
    /// <summary>
    /// The REITER_ values are never targets. They only appear in ARGUMENTE and name the tab to
    /// select once the target, usually STARTSEITE, is open.
    /// </summary>
    public const string REITER_ERZEUGER = "ERZEUGER";
    public const string REITER_WAERMEBEDARF = "WAERMEBEDARF";
    /// <summary>
    /// The BLATT_ values are sheet names returned by Argument, mainly for names whose target is
    /// "BERICHTE_KOSTEN".
    /// </summary>
    public const string BLATT_UEBERSICHT = "UEBERSICHT";
    public const string BLATT_ENERGIE = "ENERGIE";
    public const string BLATT_KOSTEN = "KOSTEN";
    public const string BLATT_WIRTSCHAFT = "WIRTSCHAFT";
    public const string BLATT_BERICHT = "BERICHT";

    /// <summary>
    /// Many names can share one target, and some map to themselves. Lookup ignores case, so keys
    /// that differ only in case count as duplicates. A duplicate key in this initializer throws
    /// while the type initializes, and every member of the class then fails. Every value is
    /// non-empty, which Kennt relies on.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> ZIELE =
        new System.Collections.Generic.Dictionary<string, string>(
            System.StringComparer.OrdinalIgnoreCase) {
        { "Form_Heizkessel_Bearbeiten", "Form_Heizkessel_Admin" },
        { "Form_PV", "Form_AdminPV" }, { "Form_PV_Anlagenwerte", "Form_AdminPV" },
        { "Form_PufferSp_Bearbeiten", "Form_PufferSp_Admin" },
        { "Form_WP", "Form_WP" },
        { "StromspeicherAuslegung", STROMSPEICHER_AUSLEGUNG },
        { "Simulation", "SIMULATION" }, { "Kostenverwaltung", KOSTENVERWALTUNG },
        { "Form_Heizkessel", "STARTSEITE" }, { "Form_BHKWEing", "STARTSEITE" },
        { "Form_PufferSp", "STARTSEITE" }, { "Form_Stromspeicher", "STARTSEITE" },
        { "Form_SolarKollektoren", "STARTSEITE" }, { "Form_WP_Anlage", "STARTSEITE" },
        { "Form_QuelleErdreich", "SIMULATION" },
        { "Form_QuellePufferspeicher", "SIMULATION" }, { "Form_Quellprofil", "SIMULATION" },
        { "Form_Waermesenke", "SIMULATION" },
        { "KomponentenKonfiguration", "SIMULATION" },
        { "Form_Gebaeude_Admin", "Form_Gebaeude_Admin" },
        { "Form_Gebaeude1", "Form_Gebaeude_Admin" }, { "Form_Gebaeude", "STARTSEITE" },
        { "Form_GebaeudeImport", "STARTSEITE" }, { "Form_GebWohnflaeche", "STARTSEITE" },
        { "Form_Gebaeude_Bedarf", "STARTSEITE" }, { "Bauteil", "STARTSEITE" },
        { "ZonenInspektor", "STARTSEITE" }, { "Luftaustausch", "STARTSEITE" },
        { "GebaeudeExport", "STARTSEITE" }, { "Form_EingGebTyp", "Form_EingGebTyp" },
        { "BaustoffKatalog", BAUSTOFF_KATALOG },
        { "Bauteilaufbau", BAUTEILAUFBAU_KATALOG },
        { "KaeltemaschineKatalog", KAELTEMASCHINE_KATALOG },
        { "Kaeltemittel", KAELTEMITTEL }, { "Rueckkuehlwerk", RUECKKUEHLWERK },
        { "KaeltemaschineAnlage", KAELTEMASCHINE_ANLAGE },
        { "Form_Betriebskalender", BETRIEBSKALENDER },
        { "Form_PufferAuslegung", PUFFER_AUSLEGUNG },
        { "Form_EingStromTyp", "Form_Stromverbraucher_Admin" },
        { "Form_EingDBStromverbraucher", "Form_Stromverbraucher_Admin" },
        { "Form_Prozesswaerme", "STARTSEITE" }, { "Form_Zapfprofil", "STARTSEITE" },
        { "Ladeprofil", "STARTSEITE" }, { "ZapfprofilAuslegung", "STARTSEITE" },
        { "BedarfstagKonstruktor", "STARTSEITE" }, { "TagesgangEditor", "STARTSEITE" },
        { "Zapfkategorien", "STARTSEITE" },
        { "Form_Prozesswaerme_Admin", "Form_Prozesswaerme_Admin" },
        { "Form_Stromverbraucher_Admin", "Form_Stromverbraucher_Admin" },
        { "Form_Brauchwasser_Admin", "Form_Brauchwasser_Admin" },
        { "Form_Kaeltebedarf_Admin", "Form_Kaeltebedarf_Admin" },
        { "Form_Brauchwasser_Nutzungsarten", "Form_Brauchwasser_Nutzungsarten" },
        { "TwwNutzungsartEditor", "Form_Brauchwasser_Nutzungsarten" },
        { "Form_Brauchwasser_Typtage", "Form_Brauchwasser_Nutzungsarten" },
        { "Form_Brauchwasser_Messreihen", "Form_Brauchwasser_Nutzungsarten" },
        { "Form_ErgStromverbraucher", "SIMULATION" },
        { "Form_Waermebedarf", "STARTSEITE" }, { "Form_Solarganglinie", "STARTSEITE" },
        { "Form_PvGanglinie", "STARTSEITE" }, { "Form_Klimadaten", KLIMADATEN },
        { "KlimaExport", KLIMADATEN },
        { "Form_Energietraeger", ENERGIETRAEGER_VERWALTUNG },
        { "Form_LeistungspreisReihe", ENERGIETRAEGER_VERWALTUNG },
        { "Form_Kostenprofil", ENERGIETRAEGER_VERWALTUNG },
        { "Form_Kosten_Auswahl", VARIANTE_ANLEGEN },
        { "Form_Emissionskatalog", ENERGIETRAEGER_VERWALTUNG },
        { "Form_Nutzungsdauer", NUTZUNGSDAUER_VERWALTUNG },
        { "Form_KostenAdmin", KOSTENVERWALTUNG },
        { "Form_VorlagenPosition", KOSTENVERWALTUNG }, { "Form_CaseEingabe", KOSTENVERWALTUNG },
        { "Form_WirtschaftlichkeitParameter", "BERICHTE_KOSTEN" }, { "Form_Tarifstruktur", "BERICHTE_KOSTEN" },
        { "Form_PhotovoltaikVerguetung", "BERICHTE_KOSTEN" },
        { "Form_BhkwWirtschaftlichkeit", BHKW_WIRTSCHAFTLICHKEIT },
        { "Form_Gesetzesparameter", GESETZESKATALOG },
        { "Form_GesetzparameterZeile", GESETZESKATALOG },
        { "Kostenseite", "BERICHTE_KOSTEN" }, { "Wirtschaftlichkeitsseite", "BERICHTE_KOSTEN" },
        { "Form_DBBHKW", "Form_BHKWAdmin" }, { "Form_SolarDB", "Form_SolarKollektorenAdmin" },
        { "Form_Heizkessel_Admin", "Form_Heizkessel_Admin" }, { "Form_BHKWAdmin", "Form_BHKWAdmin" },
        { "Form_SolarKollektorenAdmin", "Form_SolarKollektorenAdmin" },
        { "Form_PufferSp_Admin", "Form_PufferSp_Admin" }, { "Form_AdminPV", "Form_AdminPV" },
        { "Form_AdminStromspeicher", "Form_AdminStromspeicher" },
        { "Form_AdminWechselrichter", "Form_AdminWechselrichter" },
        { "Form_PeakShaving", "Form_PeakShaving" },
        { "Form_Stromganglinie_Admin", "Form_Stromganglinie_Admin" },
        { "Speicherzeitreihen", STROMSPEICHER_AUSLEGUNG },
        { "SpeicherFlottenCsv", STROMSPEICHER_AUSLEGUNG },
        { "Form_GanglinieImportOptionen", "Form_Stromganglinie_Admin" },
        { "Form_SpotpreisImport", ENERGIETRAEGER_VERWALTUNG },
        { "Form_ImportKonflikte", "STARTSEITE" },
        { "Form_VorlagenUebernahme", KOSTENVERWALTUNG },
        { "Form_ProjektExportImport", "PROJEKT_TRANSFER" },
        { "Form_ProjektBrennstoffe", "PROJEKT_BRENNSTOFFE" },
        { "Form_KatalogDubletten", "KATALOG_DUBLETTEN" },
        { "Berichtsuebersicht", "BERICHTE_KOSTEN" }, { "Berichtsenergie", "BERICHTE_KOSTEN" },
        { "Berichtsseite", "BERICHTE_KOSTEN" },
        { "Form_ProjektSpeichernUnter", "Form_ProjektSpeichernUnter" },
        { "Projektvariante", PROJEKT_VARIANTE }, { "Kenndaten", "Form_WP" },
        { "Wizard_Projekt", "ASSISTENT" }, { "Wizard_Puffer", "ASSISTENT" },
        { "Form_Start", STARTSEITE },
        { "Form_AdminSettings", EINSTELLUNGEN },
    };

    /// <summary>
    /// Holds only the names that need a tab or sheet in addition to their ZIELE target, so most
    /// names are absent and give "". For example, "Form_Heizkessel" resolves to "STARTSEITE"
    /// through ZIELE and to "ERZEUGER" here. A key added here but not to ZIELE would have an
    /// argument while Kennt still returns false.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> ARGUMENTE =
        new System.Collections.Generic.Dictionary<string, string>(
            System.StringComparer.OrdinalIgnoreCase) {
        { "Form_Heizkessel", REITER_ERZEUGER }, { "Form_BHKWEing", REITER_ERZEUGER },
        { "Form_PufferSp", REITER_ERZEUGER }, { "Form_Stromspeicher", REITER_ERZEUGER },
        { "Form_SolarKollektoren", REITER_ERZEUGER }, { "Form_WP_Anlage", REITER_ERZEUGER },
        { "Form_Solarganglinie", REITER_ERZEUGER }, { "Form_PvGanglinie", REITER_ERZEUGER },
        { "Form_GebWohnflaeche", REITER_WAERMEBEDARF },
        { "Form_Gebaeude_Bedarf", REITER_WAERMEBEDARF }, { "Form_Waermebedarf", REITER_WAERMEBEDARF },
        { "Form_Zapfprofil", REITER_WAERMEBEDARF }, { "ZapfprofilAuslegung", REITER_WAERMEBEDARF },
        { "BedarfstagKonstruktor", REITER_WAERMEBEDARF }, { "TagesgangEditor", REITER_WAERMEBEDARF },
        { "Zapfkategorien", REITER_WAERMEBEDARF },
        { "Kostenseite", BLATT_KOSTEN }, { "Wirtschaftlichkeitsseite", BLATT_WIRTSCHAFT },
        { "Berichtsuebersicht", BLATT_UEBERSICHT }, { "Berichtsenergie", BLATT_ENERGIE },
        { "Berichtsseite", BLATT_BERICHT }, { "Form_WirtschaftlichkeitParameter", BLATT_WIRTSCHAFT },
        { "Form_Tarifstruktur", BLATT_WIRTSCHAFT },
        { "Form_PhotovoltaikVerguetung", BLATT_WIRTSCHAFT },
    };

        /// <summary>
        /// Returns the ZIELE key set as entered in the initializer, untrimmed and with its original
        /// casing. Callers only get read-only access through the interface.
        /// </summary>
        public static global::System.Collections.Generic.IReadOnlyCollection<string> Masken_ { get { return ZIELE.Keys; } }
        /// <summary>
        /// Resolves a name to its target. A null or whitespace-only name short-circuits to "", so
        /// Trim is never called on null.
        /// </summary>
        public static string Ziel(string maskenname) {
            // The trimmed name is looked up without regard to case, so "  form_heizkessel " yields
            // "STARTSEITE". A name that is not found yields "", not null, so callers can always
            // test Length.
            return string.IsNullOrWhiteSpace(maskenname) ? "" : ZIELE.TryGetValue(maskenname.Trim(), out string ziel) ? ziel : "";
        }
        /// <summary>
        /// Checks that a trimmed, case-insensitive key exists in ZIELE, because no value there is
        /// empty. Blank or null input returns false.
        /// </summary>
        public static bool Kennt(string maskenname) { return Ziel(maskenname).Length > 0; }
        /// <summary>
        /// Follows the same trim, case and empty-result rules as Ziel, but reads ARGUMENTE. It is
        /// independent of Ziel: "Form_Start" is known to ZIELE but gives "" here, while
        /// "Kostenseite" gives "KOSTEN".
        /// </summary>
        public static string Argument(string maskenname) {
            return string.IsNullOrWhiteSpace(maskenname) ? "" : ARGUMENTE.TryGetValue(maskenname.Trim(), out string a) ? a : "";
        }
    }
}
