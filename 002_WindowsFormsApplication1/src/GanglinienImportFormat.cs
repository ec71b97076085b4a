using ChartRenderer = WindowsFormsApplication1.Zeichnung.ChartRenderer;
#nullable enable
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SpeicherEngine;

namespace WindowsFormsApplication1;

/// <summary>
/// Gemeinsame Technik des Imports einer Wertereihe aus einer XML- oder Excel-Datei:
/// prüfen - Ablehnung mit Protokoll, anlegen oder ersetzen, schreiben. Für Ganglinien und
/// Quellprofile entscheidet das <see cref="GanglinienImportFormat"/>; Spotpreis und TWW-Wasserhahn
/// treten als eigene Formate hinzu.
/// </summary>
public sealed class GanglinienImportRueckrufe
{
    /// <summary>Nach den Reiheoptionen fragen.</summary>
    public Func<string, GanglinienVorschau, Task<GanglinienImportOptionen>>? Optionen;

    /// <summary>Das Protokoll zeigen.</summary>
    public Func<IList<PruefMeldung>, bool, bool, Task<bool>>? Protokoll;

    /// <summary>Sammelweise Konflikte prüfen und Entscheidungen abfragen.</summary>
    public Func<List<ImportPruefung>, HashSet<string>, Task<List<KonfliktEntscheidung>>>? Konflikte;
}

/// <summary>
/// Where an imported Ganglinie is stored: folder and catalog names plus the create and replace
/// calls. The return value of each call is passed through from the controller.
/// </summary>
public sealed class GanglinienZiel
{
    private GanglinienZiel(string ordner, string katalog,
        Func<string, int, IList<double>, bool> anlegen, Func<string, int, IList<double>, bool> ersetzen)
    {
        Ordner = ordner;
        Katalog = katalog;
        Anlegen = anlegen;
        Ersetzen = ersetzen;
    }

    public string Ordner { get; }
    public string Katalog { get; }
    public Func<string, int, IList<double>, bool> Anlegen { get; }
    public Func<string, int, IList<double>, bool> Ersetzen { get; }

    /// <summary>
    /// Each call builds a fresh controller, so the static instances keep no controller state
    /// between imports.
    /// </summary>
    public static readonly GanglinienZiel Strom = new(
        "Strom", "STROMGANGLINIE",
        static (name, raster, werte) => new StromganglinieStammCtrl().ImportGanglinie(name, raster, werte),
        static (name, raster, werte) => new StromganglinieStammCtrl().ErsetzeGanglinie(name, raster, werte));

    /// <summary>
    /// The heat-demand target ignores the raster argument; only name and values reach the
    /// controller.
    /// </summary>
    public static readonly GanglinienZiel Waermebedarf = new(
        "Waermebedarf", "WAERMEBEDARF",
        static (name, raster, werte) => new WaermebedarfStammCtrl().ImportGanglinie(name, werte),
        static (name, raster, werte) => new WaermebedarfStammCtrl().ErsetzeGanglinie(name, werte));

    /// <summary>Die PV-Ganglinien: Zeitraster und Werte in <see cref="PvGanglinieStammCtrl.STAMM"/>.</summary>
    public static readonly GanglinienZiel Photovoltaik = new(
        "Photovoltaik", "PVGANGLINIE",
        static (name, raster, werte) => PvGanglinieStammCtrl.STAMM.Anlegen(name, raster, werte),
        static (name, raster, werte) => PvGanglinieStammCtrl.STAMM.Ersetzen(name, raster, werte));

    /// <summary>Die Solarthermie-Ganglinien: Zeitraster und Werte in <see cref="SolarganglinieStammCtrl.STAMM"/>.</summary>
    public static readonly GanglinienZiel Solarthermie = new(
        "Solarthermie", "SOLARGANGLINIE",
        static (name, raster, werte) => SolarganglinieStammCtrl.STAMM.Anlegen(name, raster, werte),
        static (name, raster, werte) => SolarganglinieStammCtrl.STAMM.Ersetzen(name, raster, werte));
}

/// <summary>
/// Ergebnis eines Ganglinienimports als Wertereihe: Zeitinterval, Prüfschwere.
/// </summary>
public sealed class GanglinienImportErgebnis
{
    public bool Erfolgreich => Ausgang == ImportAusgang.Erfolg;

    /// <summary>
    /// Starts as Abgebrochen, so a result that is never filled in reports false through
    /// Erfolgreich.
    /// </summary>
    public ImportAusgang Ausgang = ImportAusgang.Abgebrochen;
    public string Bezeichner = "";
    public int Zeitinterval;
    public double[] Werte = Array.Empty<double>();
    public PruefStufe MeldungStufe;
    public string Meldung = "";
    public List<PruefMeldung> Protokoll = new();
    public GanglinienImportOptionen? Optionen;
}

/// <summary>
/// Was eine Wertereihendatei ausmacht: Einheit, Achse, Werteanzahl (0 nimmt die Datei hin)
/// und die wählbaren Optionen.
/// </summary>
public sealed class GanglinienImportFormat
{
    /// <summary>Kennung der Ganglinie.</summary>
    public const string KENNUNG_GANGLINIE = "GANGLINIE";

    /// <summary>Kennung des Quellprofils.</summary>
    public const string KENNUNG_QUELLPROFIL = "QUELLPROFIL";

    /// <summary>Kennung des Jahresspotpreises.</summary>
    public const string KENNUNG_SPOTPREIS = "SPOTPREIS";

    /// <summary>Kennung der TWW-Messreihe.</summary>
    public const string KENNUNG_TWW_MESSREIHE = "TWW_MESSREIHE";

    /// <summary>
    /// Defaults to GANGLINIE, so an initializer that omits Kennung yields a format for which
    /// IstGanglinie is true.
    /// </summary>
    public string Kennung { get; init; } = KENNUNG_GANGLINIE;

    public string Einheit { get; init; } = "kW";

    /// <summary>Schlüssel der Achsenbeschriftung für Zeitraum und Jahresbild.</summary>
    public string AchsenSchluessel { get; init; } = "CHART_ACHSE_LEISTUNG";

    /// <summary>Farbrolle des Einzelreihenbilds.</summary>
    public WindowsFormsApplication1.Zeichnung.Farbrolle Farbrolle { get; init; } = WindowsFormsApplication1.Zeichnung.Farbrolle.BEDARF;

    /// <summary>
    /// Verlangte Wertereihenzahl; 0 nimmt die Datei hin (Ganglinie, Spotpreis, TWW-Messreihe).
    /// </summary>
    public int Werteanzahl { get; init; }

    public bool Einheitswahl { get; init; }
    public bool Rasterwahl { get; init; }

    /// <summary>Angebotsoption „Werte aufsummieren".</summary>
    public bool Summe { get; init; }

    public bool Nennleistung { get; init; }

    /// <summary>Jahresfeld; der Spotpreis setzt es.</summary>
    public bool Jahresfeld { get; init; }

    /// <summary>Zeitraum- oder Tagesbild.</summary>
    public GanglinienBildart Bildart { get; init; }

    /// <summary>Bildreihe aus den gewählten Optionen; Jahres- oder Tagesreihe.</summary>
    public Func<double[], double[]>? Bildreihe { get; init; }

    /// <summary>Bildzeichner.</summary>
    public Func<double[], WindowsFormsApplication1.Zeichnung.Zeichenmodell>? Bildzeichner { get; init; }

    /// <summary>Prüfung der Werte.</summary>
    public Func<double[], string>? Pruefung { get; init; }

    /// <summary>
    /// Bilderkennung an der Datei; der Wasserhahn liefert ein Tagesbild.
    /// </summary>
    public Func<string, GanglinienDateibild>? Dateibild { get; init; }

    /// <summary>Jahrvorschlag aus der Datei.</summary>
    public Func<string, int>? Jahrvorschlag { get; init; }

    public bool IstGanglinie => Kennung == KENNUNG_GANGLINIE;

    /// <summary>Überschrift für Zeitraum- und Jahresbild.</summary>
    public string Achsentitel => Text(AchsenSchluessel);

    /// <summary>Titel des Optionenfensters.</summary>
    public string Titel => Text(string.IsNullOrEmpty(TitelSchluessel)
        ? "IMPORT_TITEL_OPTIONEN" : TitelSchluessel);

    /// <summary>
    /// When empty, Titel falls back to the key IMPORT_TITEL_OPTIONEN.
    /// </summary>
    public string TitelSchluessel { get; init; } = "";

    /// <summary>
    /// Resolves a resource key in the current resource culture. An empty key gives an empty text.
    /// If the lookup throws or finds an empty entry, the key itself is returned, so the label is
    /// never blank.
    /// </summary>
    private static string Text(string schluessel)
    {
        if (string.IsNullOrEmpty(schluessel)) return "";
        string? txt = null;
        try { txt = MyResource.Resource.ResourceManager.GetString(schluessel, MyResource.Resource.Culture); }
        catch { }
        return string.IsNullOrEmpty(txt) ? schluessel : txt;
    }

    /// <summary>Die Eigenwerte einer Gangliniendatei (kW).</summary>
    public static GanglinienImportFormat Ganglinie => new()
    {
        Kennung = KENNUNG_GANGLINIE, Einheit = "kW", AchsenSchluessel = "CHART_ACHSE_LEISTUNG",
        Farbrolle = WindowsFormsApplication1.Zeichnung.Farbrolle.BEDARF,
        Einheitswahl = true, Rasterwahl = true, Summe = true, Nennleistung = true
    };

    /// <summary>Die Quellprofildatei der Betriebsart (°C).</summary>
    public static GanglinienImportFormat Quellprofil(string betriebsart) => new()
    {
        Kennung = KENNUNG_QUELLPROFIL, Einheit = "°C", AchsenSchluessel = "CHART_ACHSE_QUELLTEMPERATUR",
        Farbrolle = WindowsFormsApplication1.Zeichnung.Farbrolle.QUELLTEMPERATUR,
        Werteanzahl = DbWerte.QuellprofilWerteanzahl(betriebsart),
        TitelSchluessel = "IMPORT_TITEL_QUELLPROFIL",
        Bildreihe = werte => QuellprofilCtrl.Jahresprofil(betriebsart, werte) ?? werte
    };

    /// <summary>Die Wert-CSV des Jahresspotpreises (ct/kWh).</summary>
    public static GanglinienImportFormat Spotpreis() => new()
    {
        Kennung = KENNUNG_SPOTPREIS, Einheit = "ct/kWh", AchsenSchluessel = "IMPORT_ACHSE_SPOTPREIS",
        Farbrolle = WindowsFormsApplication1.Zeichnung.Farbrolle.KOSTENPROFIL,
        Werteanzahl = 0, Jahresfeld = true, TitelSchluessel = "IMPORT_TITEL_SPOTPREIS",
        Jahrvorschlag = pfad => new SpotpreisImportCtrl().Pruefe(pfad).Jahr,
        Dateibild = SpotpreisDateibild
    };

    /// <summary>
    /// Erkennt, prüft und zeichnet die Spotpreiswertereihe; ihr Kopf nennt Jahr, Mittel, Minimum und Maximum.
    /// </summary>
    internal static GanglinienDateibild SpotpreisDateibild(string pfad)
    {
        var lauf = new SpotpreisImportCtrl().Pruefe(pfad);
        // Rejected when the check failed or produced no series. A blank protocol is replaced by
        // the fixed no-data text; otherwise the trimmed protocol becomes the reason.
        if (!lauf.Erfolgreich || lauf.Reihe == null)
            return GanglinienDateibild.Abgelehnt(string.IsNullOrWhiteSpace(lauf.Protokoll)
                ? MyResource.Resource.PREIS_IMPORT_KEINE_DATEN : lauf.Protokoll.Trim());
        // Copies the hourly series, so the preview and the caller do not share the array held by
        // the check result.
        var werte = (double[])lauf.Reihe.StundenreiheCtKwh.Clone();
        var format = Spotpreis();
        // Prices use the current culture with three decimals, e.g. 8.1234 becomes "8,123" under
        // German settings. The year is formatted with the invariant culture.
        var kommaKultur = System.Globalization.CultureInfo.CurrentCulture;
        string probe = string.Format(System.Globalization.CultureInfo.CurrentCulture,
            MyResource.Resource.IMPORT_PROBE_SPOTPREIS,
            lauf.Jahr.ToString(System.Globalization.CultureInfo.InvariantCulture),
            lauf.Reihe.MittelCtKwh.ToString("0.000", kommaKultur),
            lauf.Reihe.MinCtKwh.ToString("0.000", kommaKultur),
            lauf.Reihe.MaxCtKwh.ToString("0.000", kommaKultur));
        // The chart gets no title of its own; the heading string carries year and price figures.
        var modell = ChartRenderer.JahresverlaufModell("", werte, format.Achsentitel, format.Farbrolle);
        // An empty reason marks the file as accepted.
        return new GanglinienDateibild(modell, werte, probe, "");
    }

    /// <summary>Die Wert-CSV einer TWW-Messreihe (Wh oder l).</summary>
    internal static GanglinienImportFormat TwwMessreihe(ZapfMessgroesse? groesse, Func<string, GanglinienDateibild> dateibild) => new()
    {
        Kennung = KENNUNG_TWW_MESSREIHE, Einheit = GanglinienTagesbild.Einheit(groesse),
        AchsenSchluessel = groesse == ZapfMessgroesse.Volumen ? "IMPORT_ACHSE_TWW_VOLUMEN" : "IMPORT_ACHSE_TWW_ENERGIE",
        Farbrolle = WindowsFormsApplication1.Zeichnung.Farbrolle.WARMWASSER,
        Werteanzahl = 0, Bildart = GanglinienBildart.Tag,
        TitelSchluessel = "IMPORT_TITEL_TWW_MESSREIHE", Dateibild = dateibild
    };
}

/// <summary>
/// Das Bild einer geprüften Wertereihendatei: die Zeichenanweisung, die geprüften Werte, die
/// Zahlenkette des Kopfs und der Ablehnungsgrund.
/// </summary>
public sealed record GanglinienDateibild(WindowsFormsApplication1.Zeichnung.Zeichenmodell? Modell, double[] Werte, string Kennzahl, string Grund, string Einheit = "")
{
    /// <summary>
    /// A rejection carries no model and no values. A null reason becomes empty, so Grund is never
    /// null from this factory.
    /// </summary>
    public static GanglinienDateibild Abgelehnt(string grund) => new(null, Array.Empty<double>(), "", grund ?? "");
}
