/*
 * Builds, per catalog kind, the description of what the catalog import shows: where entries come
 * from, the list columns and filter columns, the property fields and a hint. Finde picks the
 * settings for a KatalogImportArt in one switch, using small local helpers that turn short keys
 * into resource keys and pass them through the given text function. After the switch it sets Art
 * and stores that text function on the profile. Listenprofil builds a Katalogfilterprofil from
 * these settings on first read and caches it, labelling the entry and manufacturer columns with
 * the stored text function, so Art and _text must already be set then.
 */
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Eine Quelle des Katalogimports: ein Knopf, der eine Datei wählen lässt (<see cref="AusDatei"/>)
/// oder unmittelbar liest.
/// </summary>
public sealed record KatalogImportQuelle(string Schluessel, string Beschriftung, bool AusDatei, string Dateifilter = "");

/// <summary>
/// Eine Listenspalte des Katalogimports; Zahlenspalten tragen Einheit und Nachkommastellen.
/// </summary>
public sealed record KatalogImportSpalte(string Schluessel, string Kopftext, bool Zahl = false, string Einheit = "", int Nachkommastellen = 1);

/// <summary>Ein Eigenschaftsfeld unter der Liste; nur die Bezeichnung lässt sich ändern.</summary>
public sealed record ImportDetailfeld(string Schluessel, string Bezeichnung, string Einheit = "", bool Editierbar = false);

/// <summary>
/// Was der Katalogimport je <see cref="KatalogImportArt"/> zeigt: Dateifilter oder Quellen, die
/// Listenspalten mit Filterspalte(n), die Eigenschaftsfelder und einen Hinweis.
/// </summary>
public sealed class KatalogImportProfil
{
    /// <summary>Die Spalte mit der Bezeichnung, vor allen <see cref="Listenspalten"/>.</summary>
    public const string SPALTE_EINTRAG = "EINTRAG";

    /// <summary>
    /// Set only by Finde, after the switch; it forms the name of the list profile, "IMPORT_"
    /// followed by the enum name.
    /// </summary>
    public KatalogImportArt Art { get; private set; }

    /// <summary>Filter der Dateiwahl („Beschreibung (*.x)|*.x“).</summary>
    public string Dateifilter { get; init; } = "";

    /// <summary>Quellenknöpfe; leer: eine Dateiwahl.</summary>
    public IReadOnlyList<KatalogImportQuelle> Quellen { get; init; } = [];

    /// <summary>
    /// Die Listenspalten nach der Bezeichnung; Zahlenspalten sind nur die Filterspalte und der
    /// <see cref="Zweitfilter"/>, die übrigen führt die Liste als Text.
    /// </summary>
    public IReadOnlyList<KatalogImportSpalte> Listenspalten { get; init; } = [];

    /// <summary>Schlüssel der Listenspalte mit dem Filterwert.</summary>
    public string Filterspalte { get; init; } = "";

    /// <summary>
    /// Decimal places of the filter value; Puffer sets 0 and Solar 2, the other kinds keep the
    /// default of 1.
    /// </summary>
    public int FilterNachkommastellen { get; init; } = 1;

    /// <summary>Die Listenspalte mit dem zweiten Filterwert; <c>null</c> ohne.</summary>
    public KatalogImportSpalte? Zweitfilter { get; init; }

    /// <summary>
    /// Null exactly when no Zweitfilter is set; only Stromspeicher and WaermepumpenKaelte set one
    /// in Finde.
    /// </summary>
    public string? Zweitfilterspalte => Zweitfilter?.Schluessel;

    /// <summary>
    /// Built by Finde with NAME and FIRMA first; only the NAME field is marked editable.
    /// </summary>
    public IReadOnlyList<ImportDetailfeld> Detailfelder { get; init; } = [];

    /// <summary>Hinweis unter den Eigenschaften; leer: keiner.</summary>
    public string Hinweis { get; init; } = "";

    /// <summary>
    /// Das Filterprofil der Liste: die Bezeichnung, dann die Listenspalten (Zahlenspalten rechtsbündig
    /// mit Einheit); ohne Listenspalten Hersteller und Filterwert.
    /// </summary>
    public Katalogfilterprofil Listenprofil => _listenprofil ??= ListenprofilBauen();

    /// <summary>
    /// Cache for Listenprofil, filled on the first read; every later read returns the same object.
    /// </summary>
    private Katalogfilterprofil? _listenprofil;

    /// <summary>Die Beschriftungen, mit denen <see cref="Finde"/> baute.</summary>
    private Func<string, string> _text = s => s;

    /// <summary>
    /// Assembles the columns in display order and wraps them as a filter profile named after Art.
    /// </summary>
    private Katalogfilterprofil ListenprofilBauen()
    {
        // The entry column comes first, with rank Immer.
        var spalten = new List<Katalogspalte>
        {
            new(SPALTE_EINTRAG, _text("IMP_KAT_SP_EINTRAG"), "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Immer)
        };
        // Every profile Finde returns has list columns, so it never takes this branch; the
        // fallback adds a manufacturer text column and an unlabelled number column FILTERWERT.
        if (Listenspalten.Count == 0)
        {
            // Labelled through _text, so with the identity text the header is the key
            // IMP_KAT_SP_HERSTELLER itself.
            spalten.Add(new Katalogspalte("FIRMA", _text("IMP_KAT_SP_HERSTELLER"), "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Sekundaer));
            spalten.Add(new Katalogspalte("FILTERWERT", "", "", Katalogspaltenart.Zahl, true, true, Katalogspaltenrang.Primaer));
        }
        else
            foreach (var s in Listenspalten)
                spalten.Add(s.Zahl
                    ? new Katalogspalte(s.Schluessel, s.Kopftext, "", Katalogspaltenart.Zahl, true, true, Katalogspaltenrang.Primaer, false, s.Einheit)
                    : new Katalogspalte(s.Schluessel, s.Kopftext, "", Katalogspaltenart.Text, true, true));
        // For example, Art Puffer gives the name "IMPORT_Puffer".
        return Katalogfilterprofil.AusSpalten("IMPORT_" + Art, spalten);
    }

    /// <summary>Das Profil zur Art; <paramref name="text"/> liefert die Beschriftung zum Ressourcenschlüssel.</summary>
    public static KatalogImportProfil Finde(KatalogImportArt art, Func<string, string>? text = null)
    {
        // Without a text function every label is the raw resource key, such as
        // "IMP_KAT_SP_MODELL".
        var t = text ?? (s => s);
        // Text column; Sp("TYP", "MODELL") gives key TYP with header t("IMP_KAT_SP_MODELL").
        KatalogImportSpalte Sp(string schluessel, string kopf) => new(schluessel, t("IMP_KAT_SP_" + kopf));
        // Number column; Zahl("VOLUMEN", "VOLUMEN", "LITER", 0) gives header
        // t("IMP_KAT_SP_VOLUMEN"), unit t("IMP_KAT_EINH_LITER") and 0 decimals.
        KatalogImportSpalte Zahl(string schluessel, string kopf, string einheit, int stellen = 1)
            => new(schluessel, t("IMP_KAT_SP_" + kopf), true, t("IMP_KAT_EINH_" + einheit), stellen);
        // The unit is looked up only when a unit key is given, otherwise it stays empty;
        // F("VOLUMEN", "LITER") gives label t("IMP_KAT_FELD_VOLUMEN") and unit
        // t("IMP_KAT_EINH_LITER").
        ImportDetailfeld F(string schluessel, string einheit = "")
            => new(schluessel, t("IMP_KAT_FELD_" + schluessel), einheit.Length > 0 ? t("IMP_KAT_EINH_" + einheit) : "", schluessel == "NAME");
        // NAME and FIRMA head every detail list.
        ImportDetailfeld[] Kopf() => [F("NAME"), F("FIRMA")];
        // File filter of every kind except Stromspeicher, which instead has one source button that
        // reads without a file choice.
        const string VDI = "VDI 3805 (*.zip;*.vdi)|*.zip;*.vdi";

        // Heizkessel, and any value not named, takes the last arm. Waermepumpe and
        // WaermepumpenKaelte share an arm: the cooling variant adds the cooling column, the second
        // filter, the cooling field and a hint, while the plain variant has the ZUSATZHEIZUNG
        // field instead.
        KatalogImportProfil p = art switch
        {
            KatalogImportArt.Puffer => new()
            {
                Dateifilter = VDI,
                Listenspalten = [Sp("FIRMA", "HERSTELLER"), Sp("SPEICHERTYP", "MODELL"), Zahl("VOLUMEN", "VOLUMEN", "LITER", 0)],
                Filterspalte = "VOLUMEN",
                FilterNachkommastellen = 0,
                Detailfelder = [.. Kopf(), F("SPEICHERTYP"), F("VOLUMEN", "LITER"), F("VERLUSTE", "W"), F("STANDBY", "KWHD"), F("BESCHREIBUNG")],
            },
            KatalogImportArt.Solar => new()
            {
                Dateifilter = VDI,
                Listenspalten = [Sp("FIRMA", "HERSTELLER"), Sp("TYP", "MODELL"), Zahl("APERTUR", "APERTUR", "M2", 2), Sp("H0", "ETA")],
                Filterspalte = "APERTUR",
                FilterNachkommastellen = 2,
                Detailfelder = [.. Kopf(), F("TYP"), F("APERTUR", "M2"), F("H0", "PROZENT"), F("A1", "WM2K"), F("A2", "WM2K"), F("KDIR"), F("KDIFF"), F("BESCHREIBUNG")],
            },
            KatalogImportArt.Waermepumpe or KatalogImportArt.WaermepumpenKaelte => new()
            {
                Dateifilter = VDI,
                Listenspalten = art == KatalogImportArt.WaermepumpenKaelte
                    ? [Sp("FIRMA", "HERSTELLER"), Sp("QUELLE", "QUELLE"), Zahl("THLEISTUNG", "LEISTUNG_TH", "KWTH"), Zahl("KUEHLLEISTUNG", "LEISTUNG_KUEHL", "KWCOOL")]
                    : [Sp("FIRMA", "HERSTELLER"), Sp("QUELLE", "QUELLE"), Zahl("THLEISTUNG", "LEISTUNG_TH", "KWTH")],
                Filterspalte = "THLEISTUNG",
                Zweitfilter = art == KatalogImportArt.WaermepumpenKaelte ? Zahl("KUEHLLEISTUNG", "LEISTUNG_KUEHL", "KWCOOL") : null,
                Detailfelder = art == KatalogImportArt.WaermepumpenKaelte
                    ? [.. Kopf(), F("TYP"), F("QUELLE"), F("BAUART"), F("AUFSTELLUNG"), F("THLEISTUNG", "KWTH"), F("KUEHLLEISTUNG", "KWCOOL"), F("MAXVORLAUF"), F("KENNFELDPUNKTE"), F("BESCHREIBUNG")]
                    : [.. Kopf(), F("TYP"), F("QUELLE"), F("BAUART"), F("AUFSTELLUNG"), F("THLEISTUNG", "KWTH"), F("MAXVORLAUF"), F("ZUSATZHEIZUNG"), F("KENNFELDPUNKTE"), F("BESCHREIBUNG")],
                Hinweis = art == KatalogImportArt.WaermepumpenKaelte ? t("IMP_KAT_HINWEIS_KAELTE") : "",
            },
            KatalogImportArt.Stromspeicher => new()
            {
                Quellen = [new("BSLIB", t("IMP_KAT_QUELLE_BSLIB"), false)],
                Listenspalten = [Sp("FIRMA", "HERSTELLER"), Sp("MODELL", "MODELL"), Sp("CHEMIE", "CHEMIE"), Zahl("ENERGIE", "ENERGIE", "KWH"), Zahl("LEISTUNG", "LEISTUNG", "KW")],
                Filterspalte = "ENERGIE",
                Zweitfilter = Zahl("LEISTUNG", "LEISTUNG", "KW"),
                Detailfelder = [.. Kopf(), F("MODELL"), F("CHEMIE"), F("ENERGIE", "KWH"), F("LEISTUNG", "KW"), F("ETA_RT", "PROZENT"), F("BESCHREIBUNG")],
            },
            KatalogImportArt.Kaeltemaschine => new()
            {
                Dateifilter = VDI,
                Listenspalten = [Sp("FIRMA", "HERSTELLER"), Sp("TYP", "MODELL"), Zahl("KAELTELEISTUNG", "KAELTELEISTUNG", "KW")],
                Filterspalte = "KAELTELEISTUNG",
                Detailfelder = [.. Kopf(), F("TYP"), F("KAELTEMITTEL"), F("RUECKKUEHLART"), F("KAELTELEISTUNG", "KW"), F("NENN_EER"), F("MINDESTTEILLAST", "PROZENT"), F("STUFEN"), F("BESCHREIBUNG")],
                Hinweis = t("IMP_KAT_HINWEIS_KAELTEMASCHINE"),
            },
            _ => new()
            {
                Dateifilter = VDI,
                Listenspalten = [Sp("FIRMA", "HERSTELLER"), Sp("TYP", "MODELL"), Zahl("LEISTUNG", "LEISTUNG", "KW")],
                Filterspalte = "LEISTUNG",
                Detailfelder = [.. Kopf(), F("TYP"), F("BRENNSTOFF"), F("BAUART"), F("LEISTUNG", "KW"), F("MINDESTLEISTUNG", "KW"), F("WIRKUNGSGRAD", "PROZENT"), F("WIRKUNGSGRAD30", "PROZENT"), F("BESCHREIBUNG")],
                Hinweis = t("IMP_KAT_HINWEIS_KOSTEN"),
            },
        };
        // Set once here after the switch, so the arms need not repeat it and the shared heat pump
        // arm still keeps the requested kind.
        p.Art = art;
        // Kept so that Listenprofil later labels its columns with the same text function that
        // labelled the other columns.
        p._text = t;
        return p;
    }
}
