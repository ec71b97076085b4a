/*
 * Describes how each device catalog is stored and labelled: the project and master table names, an
 * optional column-to-key map, a label function, excluded columns, child tables linked back by a
 * reference column, and an optional per-column value normaliser. A fixed set of static profiles is
 * built once when the type initialises, the last three through the shared Ganglinie factory. To
 * label a column, AnzeigeZu first turns it into a key with SchluesselZu, hands that key to the
 * profile's label function, and falls back to the raw column name whenever no text comes back. The
 * label functions take their text from catalog browser profiles, module catalog profiles or the
 * resource manager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Every property is init-only, so a profile cannot change after its object initializer has
    /// run; each static profile is created once and the same instance is returned on every access.
    /// </summary>
    public sealed class Geraeteprofil
    {
        /// <summary>
        /// Both table names default to empty; every profile shown here sets both of them.
        /// </summary>
        public string Projekttabelle { get; init; } = "";
        public string Stammtabelle { get; init; } = "";
        /// <summary>
        /// Maps a column name to the key that the label function understands, ignoring case.
        /// Profiles that don't set it get an empty map, so SchluesselZu returns the column
        /// unchanged and their label switch must match raw column names, as Waermepumpe and
        /// Kaeltemaschine do.
        /// </summary>
        public IReadOnlyDictionary<string, string> Feldschluessel { get; init; } =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Receives the key from SchluesselZu, not the column. The default returns null for every
        /// key, which makes AnzeigeZu show the column name itself.
        /// </summary>
        public Func<string, string> Anzeige { get; init; } = _ => null;
        /// <summary>
        /// Only Waermepumpe sets this; all other profiles keep the empty array.
        /// </summary>
        public IReadOnlyCollection<string> Ausschluss { get; init; } = Array.Empty<string>();
        /// <summary>
        /// Each child names its own two tables, the column that links it back to the parent (Bezug)
        /// and the key under which it is labelled.
        /// </summary>
        public IReadOnlyList<Geraetekindprofil> Kinder { get; init; } =
            Array.Empty<Geraetekindprofil>();

        // Zellwert-Normierung je Spalte.
        public Func<string, object, object> Normieren { get; init; }

        /// <summary>
        /// Child keys of Kaeltemaschine (plus the Ganglinie child key). Kaeltemaschine's label
        /// switch also matches them, so a group key resolves to the same resource as that child's
        /// own label.
        /// </summary>
        public const string FELD_KENNLINIE_KAELTE = "KENNLINIE_KAELTE";
        public const string FELD_SORPTION = "SORPTION";
        public const string FELD_SORPTION_STUETZSTELLEN = "SORPTION_STUETZSTELLEN";
        public const string FELD_R744 = "R744";
        public const string FELD_R744_WP = "R744_WP";
        public const string FELD_GANGLINIE = "GANGLINIE";

        /// <summary>
        /// Targets of the Photovoltaik map for alpha_SC and beta_OC; its label switch catches these
        /// two keys before the module catalog lookup.
        /// </summary>
        public const string FELD_ALPHA_SC = "ALPHA_SC";
        public const string FELD_BETA_OC = "BETA_OC";

        /// <summary>
        /// Keys of the two Kenndaten children of Waermepumpe. Its label switch has no case for
        /// them, so AnzeigeZu on either key returns the key itself, while the children carry their
        /// own labels.
        /// </summary>
        public const string FELD_KENNLINIE_HEIZEN = "KENNLINIE_HEIZEN";
        public const string FELD_KENNLINIE_KUEHLEN = "KENNLINIE_KUEHLEN";

        /// <summary>
        /// Each column maps to an upper-case key, e.g. Anfahrverlust_kWh to ANFAHRVERLUST, which
        /// Profilname looks up among the Bhkw detail fields by exact, case-sensitive match; a key
        /// with no matching field gives null and therefore the column name as the label.
        /// </summary>
        public static Geraeteprofil Bhkw { get; } = new()
        {
            Projekttabelle = "Tab_BHKW",
            Stammtabelle = "Tab_BHKW_STAMM",
            Feldschluessel = Karte(
                ("Firma", "FIRMA"),
                ("Beschreibung", "BESCHREIBUNG"),
                ("Ptherm", "PTHERM"),
                ("Pel", "PEL"),
                ("Grenzleistung", "GRENZLEISTUNG"),
                ("Vorlauf", "VORLAUF"),
                ("Ruecklauf", "RUECKLAUF"),
                ("Ruecklauf_Max", "RUECKLAUF_MAX"),
                ("Brennstoff", "BRENNSTOFF"),
                ("Wirkungsgrad_el", "WIRKUNGSGRAD_EL"),
                ("Wirkungsgrad_th", "WIRKUNGSGRAD_TH"),
                ("Wirkungsgrad", "WIRKUNGSGRAD"),
                ("Wirkungsgrad_el_Teillast50", "WIRKUNGSGRAD_EL_TEILLAST50"),
                ("Wirkungsgrad_th_Teillast50", "WIRKUNGSGRAD_TH_TEILLAST50"),
                ("Anfahrverlust_kWh", "ANFAHRVERLUST"),
                ("Mindestlaufzeit_min", "MINDESTLAUFZEIT"),
                ("Motortyp", "MOTORTYP"),
                ("Raumbedarf", "RAUMBEDARF"),
                ("Nutzungsdauer", "NUTZUNGSDAUER"),
                ("NOX", "NOX"),
                ("SO2", "SO2"),
                ("CO", "CO"),
                ("CO2", "CO2"),
                ("Staub", "STAUB")),
            Anzeige = s => Profilname(KatalogBrowserArt.Bhkw, s)
        };

        /// <summary>
        /// Wirkungsgrad_Öl maps to the ASCII key WIRKUNGSGRAD_OEL. For Bereitschaft_Einheit,
        /// matched without regard to case, null or DBNull becomes null and any other value becomes
        /// an invariant-culture string before KesselBereitschaft.Einheit produces the stored value.
        /// </summary>
        public static Geraeteprofil Heizkessel { get; } = new()
        {
            Projekttabelle = "Tab_Heizkessel",
            Stammtabelle = "Tab_Heizkessel_STAMM",
            Feldschluessel = Karte(
                ("Firma", "FIRMA"),
                ("Beschreibung", "BESCHREIBUNG"),
                ("Ptherm", "PTHERM"),
                ("Brennstoff", "BRENNSTOFF"),
                ("Wirkungsgrad_Gas", "WIRKUNGSGRAD_GAS"),
                ("Wirkungsgrad_Öl", "WIRKUNGSGRAD_OEL"),
                ("Raumbedarf", "RAUMBEDARF"),
                ("Nutzungsdauer", "NUTZUNGSDAUER"),
                ("CO2", "CO2"),
                ("SO2", "SO2"),
                ("NOx", "NOX"),
                ("CO", "CO"),
                ("Staub", "STAUB"),
                ("Betriebsbereitschaftverlust", "BBVERLUST"),
                ("Bereitschaft_Einheit", "BBVERLUST_EINHEIT"),
                ("Brennwert", "BRENNWERT"),
                ("Vorlauf", "VORLAUF"),
                ("Ruecklauf", "RUECKLAUF"),
                ("Wirkungsgrad_Teillast30", "WIRKUNGSGRAD_TEILLAST30"),
                ("Kennlinie_Brennwert", "KENNLINIE_BRENNWERT"),
                ("Mindestleistung", "MINDESTLEISTUNG"),
                ("Anfahrverlust_kWh", "ANFAHRVERLUST"),
                ("Mindestlaufzeit_min", "MINDESTLAUFZEIT")),
            Anzeige = s => Profilname(KatalogBrowserArt.Heizkessel, s),
            Normieren = (spalte, wert) => string.Equals(
                spalte, "Bereitschaft_Einheit", StringComparison.OrdinalIgnoreCase)
                ? KesselBereitschaft.Einheit(wert == null || wert == DBNull.Value
                    ? null
                    : Convert.ToString(wert, CultureInfo.InvariantCulture))
                : wert
        };

        /// <summary>
        /// With no key map, the switch sees raw column names and matches them case-sensitively, so
        /// an unlisted column or a different casing gets null and is shown under its own name.
        /// Hoehe, Laenge and Breite share one resource key. If a listed resource key is missing,
        /// Ressource returns the key string, and that string becomes the label instead of the
        /// column.
        /// </summary>
        public static Geraeteprofil Waermepumpe { get; } = new()
        {
            Projekttabelle = "Tab_WP",
            Stammtabelle = "Tab_WP_STAMM",
            Ausschluss = new[] { "Kuehlbetrieb" },
            Anzeige = s => Ressource(s switch
            {
                "Firma" => "WPS_LBL_HERSTELLER",
                "Beschreibung" => "WPS_LBL_BESCHREIBUNG",
                "Typ" => "WPS_LBL_TYP",
                "Regelung" => "WPS_LBL_REGELUNG",
                "Aufstellung" => "WPS_LBL_AUFSTELLUNG",
                "Baujahr" => "WPS_LBL_BAUJAHR",
                "Nennleistung" => "WPS_LBL_NENNLEISTUNG",
                "Heizung" => "WPS_LBL_HEIZSTAB",
                "maxPtherm" => "KATAB_FELD_MAXPTHERM",
                "Hoehe" or "Laenge" or "Breite" => "KATAB_FELD_ABMESSUNGEN",
                "Gewicht" => "KATAB_FELD_GEWICHT",
                "Raum" => "BHKWK_LBL_RAUMBEDARF",
                "Bauart" => "WPK_LBL_BAUART",
                "Kuehlleistung" => "WPS_LBL_KUEHLLEISTUNG",
                "Kuehlbetrieb" => "WPS_LBL_KUEHLBETRIEB",
                "Kuehl_Vorlauf" => "WPS_LBL_KUEHL_VORLAUF",
                "Kuehl_Hilfsstromanteil" => "WPS_LBL_KUEHL_HILFSSTROM",
                "Mindestleistung_kW" => "WPS_LBL_MINDESTLEISTUNG",
                "Taktverlustfaktor_Cd" => "WPS_LBL_TAKTVERLUST_CD",
                "Mehrleitergeraet" => "WPS_LBL_MEHRLEITER",
                "Kaeltemittel" => "WPS_LBL_KAELTEMITTEL",
                "Spreizung_Auslegung_K" => "WPS_LBL_SPREIZUNG_AUSLEGUNG",
                "Spreizung_Max_K" => "WPS_LBL_SPREIZUNG_MAX",
                "Spreizung_Min_K" => "WPS_LBL_SPREIZUNG_MIN",
                "Mindestvolumenstrom_Prozent" => "WPS_LBL_MINDESTVOLUMENSTROM",
                "Ruecklauf_Max" => "WPS_LBL_RUECKLAUF_MAX",
                "Ruecklauf_Bezug" => "WPS_LBL_RUECKLAUF_BEZUG",
                "Ruecklauf_Abwertung_ProzentJeK" => "WPS_LBL_RUECKLAUF_ABWERTUNG",
                "Vorlauf_Max" => "WPA_LBL_VORLAUF_MAX",
                _ => null
            }),
            Kinder = new[]
            {
                new Geraetekindprofil
                {
                    // All three children link back through ID_WP; the first two read their labels
                    // from typed resource properties, the R744 child through Ressource.
                    Projekttabelle = "Tab_Kenndaten",
                    Stammtabelle = "Tab_Kenndaten_STAMM",
                    Bezug = "ID_WP",
                    Schluessel = FELD_KENNLINIE_HEIZEN,
                    Anzeige = () => MyResource.Resource.KATAB_FELD_KENNLINIE_HEIZEN
                },
                new Geraetekindprofil
                {
                    Projekttabelle = "Tab_Kenndaten_Kuehlung",
                    Stammtabelle = "Tab_Kenndaten_Kuehlung_STAMM",
                    Bezug = "ID_WP",
                    Schluessel = FELD_KENNLINIE_KUEHLEN,
                    Anzeige = () => MyResource.Resource.KATAB_FELD_KENNLINIE_KUEHLEN
                },
                new Geraetekindprofil
                {
                    Projekttabelle = "Tab_WP_R744",
                    Stammtabelle = "Tab_WP_R744_STAMM",
                    Bezug = "ID_WP",
                    Schluessel = FELD_R744_WP,
                    Anzeige = () => Ressource("R744_UI_GRUPPE")
                }
            }
        };

        /// <summary>
        /// Worked case: AnzeigeZu("alpha_sc") finds alpha_SC regardless of case, gets ALPHA_SC, and
        /// the switch returns Ressource("PVIMP_LBL_ALPHA_ISC"). AnzeigeZu("Leistung") gets LEISTUNG
        /// and falls through to the Photovoltaik module catalog.
        /// </summary>
        public static Geraeteprofil Photovoltaik { get; } = new()
        {
            Projekttabelle = "Tab_PV",
            Stammtabelle = "Tab_PV_STAMM",
            Feldschluessel = Karte(
                ("Firma", "FIRMA"),
                ("Beschreibung", "BESCHREIBUNG"),
                ("Leistung", "LEISTUNG"),
                ("Wirkungsgrad", "WIRKUNGSGRAD"),
                ("U_Mpp", "U_MPP"),
                ("U_Leerlauf", "U_LEERLAUF"),
                ("I_Mpp", "I_MPP"),
                ("I_Kurzschluss", "I_KURZSCHLUSS"),
                ("gamma_PMP", "GAMMA_PMP"),
                ("Laenge", "LAENGE"),
                ("Breite", "BREITE"),
                ("T_NOCT", "T_NOCT"),
                ("Technologie", "TECHNOLOGIE"),
                ("alpha_SC", FELD_ALPHA_SC),
                ("beta_OC", FELD_BETA_OC)),
            Anzeige = s => s switch
            {
                FELD_ALPHA_SC => Ressource("PVIMP_LBL_ALPHA_ISC"),
                FELD_BETA_OC => Ressource("PVIMP_LBL_BETA_VOC"),
                _ => Modulname(ModulKatalogArt.Photovoltaik, s)
            }
        };

        /// <summary>
        /// Labels come only from the Stromspeicher module catalog, which is searched under the
        /// mapped keys; three of these (ZYKLEN, STANDBY, SELBSTENTLADUNG) are shortened forms, not
        /// upper-cased column names.
        /// </summary>
        public static Geraeteprofil Stromspeicher { get; } = new()
        {
            Projekttabelle = "Tab_Stromspeicher",
            Stammtabelle = "Tab_Stromspeicher_STAMM",
            Feldschluessel = Karte(
                ("Firma", "FIRMA"),
                ("Typ", "TYP"),
                ("Leistung", "LEISTUNG"),
                ("Energie", "ENERGIE"),
                ("Degradation", "DEGRADATION"),
                ("Ladezustand", "LADEZUSTAND"),
                ("Wirkungsgrad_RT", "WIRKUNGSGRAD_RT"),
                ("Zyklen_Zugesichert", "ZYKLEN"),
                ("Standby_Verbrauch", "STANDBY"),
                ("Selbstentladung_Prozent_Monat", "SELBSTENTLADUNG")),
            Anzeige = s => Modulname(ModulKatalogArt.Stromspeicher, s)
        };

        /// <summary>
        /// Kdfu maps to KDIFF. Bezugsflaeche values go through Solarkreis.Bezugsflaeche after the
        /// same null/DBNull-to-null and invariant-string conversion used for Heizkessel.
        /// </summary>
        public static Geraeteprofil Solarkollektoren { get; } = new()
        {
            Projekttabelle = "Tab_Solarkollektoren",
            Stammtabelle = "Tab_Solarkollektoren_STAMM",
            Feldschluessel = Karte(
                ("Firma", "FIRMA"),
                ("Beschreibung", "BESCHREIBUNG"),
                ("Kollektortyp", "KOLLEKTORTYP"),
                ("Modulflaeche", "MODULFLAECHE"),
                ("Aperturflaeche", "APERTURFLAECHE"),
                ("h0", "H0"),
                ("k1", "K1"),
                ("k2", "K2"),
                ("Kdir", "KDIR"),
                ("Kdfu", "KDIFF"),
                ("Bezugsflaeche", "BEZUGSFLAECHE")),
            Anzeige = s => Profilname(KatalogBrowserArt.Solarkollektoren, s),
            Normieren = (spalte, wert) => string.Equals(
                spalte, "Bezugsflaeche", StringComparison.OrdinalIgnoreCase)
                ? Solarkreis.Bezugsflaeche(wert == null || wert == DBNull.Value
                    ? null
                    : Convert.ToString(wert, CultureInfo.InvariantCulture))
                : wert
        };

        /// <summary>
        /// Here the manufacturer column is Hersteller, yet it maps to FIRMA like Firma does
        /// elsewhere. Beschreibung is the normalised column, converted to a string or null before
        /// PufferspeicherBeschreibungWerte.Normiert is applied.
        /// </summary>
        public static Geraeteprofil Pufferspeicher { get; } = new()
        {
            Projekttabelle = "Tab_Pufferspeicher",
            Stammtabelle = "Tab_Pufferspeicher_STAMM",
            Feldschluessel = Karte(
                ("Hersteller", "FIRMA"),
                ("Speichertyp", "SPEICHERTYP"),
                ("Bereitschaftsverluste", "VERLUSTE"),
                ("Gesamtvolumen", "VOLUMEN"),
                ("Beschreibung", "BESCHREIBUNG")),
            Anzeige = s => Profilname(KatalogBrowserArt.Pufferspeicher, s),
            Normieren = (spalte, wert) => string.Equals(
                spalte, "Beschreibung", StringComparison.OrdinalIgnoreCase)
                ? PufferspeicherBeschreibungWerte.Normiert(wert == null || wert == DBNull.Value
                    ? null
                    : Convert.ToString(wert, CultureInfo.InvariantCulture))
                : wert
        };

        /// <summary>
        /// Like Waermepumpe, no key map, so the switch matches raw column names case-sensitively.
        /// Its last four cases are child keys rather than columns and use the same resource keys as
        /// the matching children's labels.
        /// </summary>
        public static Geraeteprofil Kaeltemaschine { get; } = new()
        {
            Projekttabelle = "Tab_Kaeltemaschine",
            Stammtabelle = "Tab_Kaeltemaschine_STAMM",
            Anzeige = s => Ressource(s switch
            {
                "Firma" => "KM_LBL_FIRMA",
                "Typ" => "KM_LBL_TYP",
                "Beschreibung" => "KM_LBL_BESCHREIBUNG",
                "Nennkaelteleistung_kW" => "KM_LBL_NENNKAELTELEISTUNG",
                "Nenn_EER" => "KM_LBL_NENN_EER",
                "Kaeltemittel" => "KM_LBL_KAELTEMITTEL",
                "ID_Kaeltemittel" => "KM_LBL_ID_KAELTEMITTEL",
                "Rueckkuehlart" => "KM_LBL_RUECKKUEHLART",
                "Mindestteillast_Prozent" => "KM_LBL_MINDESTTEILLAST",
                "Hilfsstrom_Rueckkuehlung_kW" => "KM_LBL_HILFSSTROM",
                "Kaltwasser_Vorlauf_Min" => "KM_LBL_KALTWASSER_MIN",
                "Teillast_Weg" => "KM_LBL_TEILLAST_WEG",
                "Teillastkurve_a" => "KM_LBL_TEILLASTKURVE_A",
                "Teillastkurve_b" => "KM_LBL_TEILLASTKURVE_B",
                "Teillastkurve_c" => "KM_LBL_TEILLASTKURVE_C",
                "Teillastkurve_Lastgrad_Min" => "KM_LBL_TEILLASTKURVE_LASTGRAD_MIN",
                "Taktverlustfaktor_Cd" => "KM_LBL_TAKTVERLUST_CD",
                "Verdichterregelung" => "KM_LBL_VERDICHTERREGELUNG",
                "Kennfeld_Randweg" => "KM_LBL_KENNFELD_RANDWEG",
                "Geraeteart" => "KM_LBL_GERAETEART",
                "Kaeltemittel_GWP" => "KM_LBL_GWP",
                "Kaeltemittel_Fuellmenge_kg" => "KM_LBL_FUELLMENGE",
                "Saisonkennzahl_Art" => "KM_LBL_SAISON_ART",
                "Saisonkennzahl" => "KM_LBL_SAISONKENNZAHL",
                "Freikuehlung_Leistung_kW" => "KM_LBL_FK_LEISTUNG",
                "Freikuehlung_Aussen_C" => "KM_LBL_FK_AUSSEN",
                "Freikuehlung_Ruecklauf_C" => "KM_LBL_FK_RUECKLAUF",
                "Freikuehlung_Hilfsstrom_kW" => "KM_LBL_FK_HILFSSTROM",
                FELD_KENNLINIE_KAELTE => "KM_GRUPPE_KENNLINIE",
                FELD_SORPTION => "SOK_UI_GRUPPE",
                FELD_SORPTION_STUETZSTELLEN => "KATAB_FELD_SORPTION_STUETZSTELLEN",
                FELD_R744 => "R744_UI_GRUPPE",
                _ => null
            }),
            Kinder = new[]
            {
                new Geraetekindprofil
                {
                    // Every child links back through ID_Kaeltemaschine and is labelled through
                    // Ressource, so a missing resource shows the resource key.
                    Projekttabelle = "Tab_Kenndaten_Kaeltemaschine",
                    Stammtabelle = "Tab_Kenndaten_Kaeltemaschine_STAMM",
                    Bezug = "ID_Kaeltemaschine",
                    Schluessel = FELD_KENNLINIE_KAELTE,
                    Anzeige = () => Ressource("KM_GRUPPE_KENNLINIE")
                },
                new Geraetekindprofil
                {
                    Projekttabelle = "Tab_Kaeltemaschine_Sorption",
                    Stammtabelle = "Tab_Kaeltemaschine_Sorption_STAMM",
                    Bezug = "ID_Kaeltemaschine",
                    Schluessel = FELD_SORPTION,
                    Anzeige = () => Ressource("SOK_UI_GRUPPE")
                },
                new Geraetekindprofil
                {
                    Projekttabelle = "Tab_Kenndaten_Sorption",
                    Stammtabelle = "Tab_Kenndaten_Sorption_STAMM",
                    Bezug = "ID_Kaeltemaschine",
                    Schluessel = FELD_SORPTION_STUETZSTELLEN,
                    Anzeige = () => Ressource("KATAB_FELD_SORPTION_STUETZSTELLEN")
                },
                new Geraetekindprofil
                {
                    Projekttabelle = "Tab_Kaeltemaschine_R744",
                    Stammtabelle = "Tab_Kaeltemaschine_R744_STAMM",
                    Bezug = "ID_Kaeltemaschine",
                    Schluessel = FELD_R744,
                    Anzeige = () => Ressource("R744_UI_GRUPPE")
                }
            }
        };

        /// <summary>
        /// Stromganglinie, Solarganglinie and Waermebedarf differ only in the four table names
        /// passed to the factory.
        /// </summary>
        public static Geraeteprofil Stromganglinie { get; } =
            Ganglinie("Tab_Stromganglinie", "Tab_Stromganglinie_STAMM",
                "Tab_StromganglinieDaten", "Tab_StromganglinieDaten_STAMM");

        public static Geraeteprofil Solarganglinie { get; } =
            Ganglinie("Tab_Solarganglinie", "Tab_Solarganglinie_STAMM",
                "Tab_SolarganglinieDaten", "Tab_SolarganglinieDaten_STAMM");

        public static Geraeteprofil Waermebedarf { get; } =
            Ganglinie("Tab_Waermebedarf", "Tab_Waermebedarf_STAMM",
                "Tab_WaermebedarfDaten", "Tab_WaermebedarfDaten_STAMM");

        /// <summary>
        /// Builds a header profile with one child data table linked by ID_Ganglinie. Only
        /// Zeitinterval and Beschreibung have labels; other columns fall back to their own names.
        /// Each call creates new objects, so the three profiles share no instances.
        /// </summary>
        private static Geraeteprofil Ganglinie(string kopf, string kopfStamm,
            string daten, string datenStamm)
        {
            return new Geraeteprofil
            {
                Projekttabelle = kopf,
                Stammtabelle = kopfStamm,
                Anzeige = s => s switch
                {
                    "Zeitinterval" => MyResource.Resource.KATAB_FELD_ZEITRASTER,
                    "Beschreibung" => MyResource.Resource.KATAB_FELD_BESCHREIBUNG,
                    _ => null
                },
                Kinder = new[]
                {
                    new Geraetekindprofil
                    {
                        // The only child in these profiles with Geordnet set.
                        Projekttabelle = daten,
                        Stammtabelle = datenStamm,
                        Bezug = "ID_Ganglinie",
                        Geordnet = true,
                        Schluessel = FELD_GANGLINIE,
                        Anzeige = () => MyResource.Resource.KATAB_FELD_GANGLINIE
                    }
                }
            };
        }

        /// <summary>
        /// Returns the mapped key when the map holds a non-empty entry, otherwise the column
        /// unchanged; for Bhkw, "ptherm" gives PTHERM and an unmapped "Typ" gives "Typ". The null
        /// check covers a profile initialised with Feldschluessel = null.
        /// </summary>
        public string SchluesselZu(string spalte)
        {
            return Feldschluessel != null
                && Feldschluessel.TryGetValue(spalte, out var s)
                && !string.IsNullOrEmpty(s)
                ? s
                : spalte;
        }

        public string AnzeigeZu(string spalte)
        {
            // The null-conditional call tolerates a profile whose Anzeige was set to null.
            var anzeige = Anzeige?.Invoke(SchluesselZu(spalte));
            // The fallback is the original column, not the mapped key. Worked case: " Leistung : "
            // trims to "Leistung :", TrimEnd drops every trailing colon to give "Leistung ", and
            // the last Trim yields "Leistung".
            return string.IsNullOrWhiteSpace(anzeige)
                ? spalte
                : anzeige.Trim().TrimEnd(':').Trim();
        }

        /// <summary>
        /// Duplicate column names, including ones that differ only in case, make ToDictionary throw
        /// ArgumentException; because Karte runs inside static initializers, that surfaces as a
        /// TypeInitializationException when Geraeteprofil is first used.
        /// </summary>
        private static IReadOnlyDictionary<string, string> Karte(
            params (string Spalte, string Schluessel)[] paare)
        {
            return paare.ToDictionary(
                p => p.Spalte, p => p.Schluessel, StringComparer.OrdinalIgnoreCase);
        }

        private static string Profilname(KatalogBrowserArt art, string schluessel)
        {
            // Passes Ressource to Finde and compares field keys with ==, so the match is exact and
            // case-sensitive; a null at any step of the chain yields null.
            return KatalogBrowserProfil.Finde(art, Ressource)?.Detailfelder
                ?.FirstOrDefault(f => f.Schluessel == schluessel)?.Feldname;
        }

        private static string Modulname(ModulKatalogArt art, string schluessel)
        {
            // Same pattern as Profilname, on the module catalog's Felder and their Bezeichnung,
            // with an explicit ordinal comparison.
            return ModulKatalogProfil.Finde(art, Ressource)?.Felder
                ?.FirstOrDefault(f => string.Equals(f.Schluessel, schluessel, StringComparison.Ordinal))
                ?.Bezeichnung;
        }

        private static string Ressource(string schluessel)
        {
            // A null or empty key gives null, which is how a label switch's default case ends in
            // AnzeigeZu's column-name fallback. The resource class's Culture is used when set,
            // otherwise the current UI culture.
            return string.IsNullOrEmpty(schluessel)
                ? null
                : MyResource.Resource.ResourceManager.GetString(
                    schluessel, MyResource.Resource.Culture ?? CultureInfo.CurrentUICulture)
                    // Fallback: fehlt der Ressourcentext, wird der Schlüssel selbst angezeigt.
                    ?? schluessel;
        }
    }
}
