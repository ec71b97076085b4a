/*
 * Holds the menu band as a single static tree, `Kopf`, built from the `Fenster`, `Punkt` and
 * `Rechts` helpers when the type is first used. The public members read this one tree and never
 * change it. `Alle` flattens it once into a list of every named point. `Sichtbar` prunes it
 * recursively for one release level. `Kataloge` flattens only the administration branch and keeps
 * the points whose target the caller accepts. Static initializers run in textual order, so `Kopf`
 * must stay declared above `Alle`; if it were moved below, `Flach(Kopf)` would run while `Kopf` is
 * still null.
 */
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Tafel des Menübands: Kopftitel und Klappfenster aus den MENU_*-Texten, die Ziele aus den
/// Maskenzielen (<see cref="KiMaskenziele"/>) und den Ansichten der Oberfläche. Ziele, die die
/// Oberfläche nicht selbst führt, leitet der Wirt (<c>Hauptfenster.Weg</c>).
/// </summary>
/// <remarks>
/// Die Stufen: <see cref="Freigabestufe.NurTeile"/> zeigt Projekte, Simulation, Sprache und Hilfe,
/// <see cref="Freigabestufe.Anwender"/> dazu die Administration der Kataloge,
/// <see cref="Freigabestufe.Entwickler"/> dazu das Entwicklermenü.
/// </remarks>
public static class Menuetabelle
{
    /// <summary>
    /// Short aliases so the table can pass a level to `Fenster` in one letter. `Punkt` takes no
    /// level, so leaf points keep the default `NurTeile` and only windows carry a higher level.
    /// </summary>
    private const Freigabestufe T = Freigabestufe.NurTeile;
    private const Freigabestufe A = Freigabestufe.Anwender;
    private const Freigabestufe E = Freigabestufe.Entwickler;

    /// <summary>Die Kopftitel des vollen Menüs, links bis rechts.</summary>
    private static readonly IReadOnlyList<Menuepunkt> Kopf = new[]
    {
        Fenster("MENU_PROJEKTE", T,
            Punkt("MENU_PROJEKT_NEU", "PROJEKT_NEU", kuerzel: "Strg+N"),
            Punkt("MENU_PROJEKT_OEFFNEN", "PROJEKTLISTE", kuerzel: "Strg+O"),
            Punkt("MENU_ZULETZT_GEOEFFNET", "PROJEKT_ZULETZT"),
            Punkt("MENU_PROJEKT_BEARBEITEN", "PROJEKT_BEARBEITEN"),
            Punkt("MENU_PROJEKT_BRENNSTOFFE", "PROJEKT_BRENNSTOFFE"),
            Punkt("MENU_PROJEKT_LOESCHEN", "PROJEKT_LOESCHEN"),
            Menuepunkt.Strich(),
            Punkt("MENU_VARIANTE_SPEICHERN", KiMaskenziele.PROJEKT_VARIANTE),
            Punkt("MENU_VARIANTEN_BERICHT", "BERICHTE_KOSTEN", KiMaskenziele.BLATT_BERICHT),
            Punkt("MENU_EXPORT_IMPORT", "PROJEKT_TRANSFER")),
        Fenster("MENU_ADMINISTRATION", A,
            Fenster("MENU_ENERGIESYSTEME", A,
                Punkt("MENU_KESSEL", "Form_Heizkessel_Admin"),
                Punkt("MENU_BHKW", "Form_BHKWAdmin"),
                Punkt("MENU_WP", "Form_WP"),
                Punkt("MENU_SOLARKOLLEKTOREN", "Form_SolarKollektorenAdmin"),
                Punkt("MENU_PUFFER_SP", "Form_PufferSp_Admin"),
                Punkt("MENU_KAELTEMASCHINEN", KiMaskenziele.KAELTEMASCHINE_KATALOG),
                // Ohne eigenen Menütext: die Titel ihrer Masken.
                Punkt("KMT_TITEL", KiMaskenziele.KAELTEMITTEL),
                Punkt("RKW_TITEL", KiMaskenziele.RUECKKUEHLWERK),
                Fenster("MENU_PHOTOVOLTAIK", A,
                    Punkt("MENU_PV_MODULE", "Form_AdminPV"),
                    Punkt("MENU_WECHSELRICHTER", "Form_AdminWechselrichter")),
                Punkt("MENU_STROMSPEICHER", "Form_AdminStromspeicher"),
                Punkt("MENU_STROM_BEDARFUND_SP", KiMaskenziele.STROMSPEICHER_AUSLEGUNG),
                Punkt("FLOTTE_PEAK_TITEL", "Form_PeakShaving")),
            Fenster("MENU_GEBAEUDE", A,
                Punkt("MENU_GEB_BEARBEITEN", "Form_Gebaeude_Admin"),
                Punkt("MENU_GEB_TYPEN", "Form_EingGebTyp"),
                Menuepunkt.Strich(),
                Punkt("MENU_BAUSTOFFE", KiMaskenziele.BAUSTOFF_KATALOG),
                Punkt("MENU_BAUTEILAUFBAUTEN", KiMaskenziele.BAUTEILAUFBAU_KATALOG),
                Punkt("MENU_BAUTEILKATALOG_EINLESEN", "BAUTEILKATALOG_IMPORT"),
                Punkt("MENU_SONNENSCHUTZVORRICHTUNGEN", "SONNENSCHUTZ_KATALOG"),
                Punkt("MENU_SONNENEINTRAGSANTEILE", "SONNENEINTRAGSANTEILE"),
                Punkt("MENU_BETRIEBSKALENDER", KiMaskenziele.BETRIEBSKALENDER)),
            Fenster("MENU_PROFILE_LASTGAENGE", A,
                Punkt("MENU_STROMGANGLINIE", "Form_Stromganglinie_Admin"),
                Fenster("MENU_BRAUCHWASSER", A,
                    Punkt("MENU_BRAUCHWASSERPROFILE", "Form_Brauchwasser_Admin"),
                    Punkt("MENU_BRAUCHWASSER_NUTZUNGSARTEN", "Form_Brauchwasser_Nutzungsarten")),
                Punkt("MENU_PROZESSWAERME", "Form_Prozesswaerme_Admin"),
                Punkt("MENU_KAELTEBEDARF", "Form_Kaeltebedarf_Admin"),
                Punkt("MENU_STROMVERBRAUCHER", "Form_Stromverbraucher_Admin"),
                Menuepunkt.Strich(),
                Punkt("MENU_WAERMEBEDARF_EXTERN", "Form_AdminWaermeeinlesen"),
                Punkt("MENU_SOL_THERM_GANGLINIE", "Form_Solarganglinie"),
                Punkt("MENU_PV_GANGLINIE", "Form_PvGanglinie")),
            Fenster("MENU_KLIMA", A,
                Punkt("MENU_KLIMADATEN", KiMaskenziele.KLIMADATEN)),
            // Ohne eigenen Menütext: der Titel der Maske.
            Punkt("ADM_DUBLETTEN_TITEL", "KATALOG_DUBLETTEN"),
            Punkt("MENU_KOSTEN_VERWALTUNG", KiMaskenziele.KOSTENVERWALTUNG),
            Punkt("KDLG_MENUE_ENERGIETRAEGER", KiMaskenziele.ENERGIETRAEGER_VERWALTUNG),
            Punkt("ND_TITEL", KiMaskenziele.NUTZUNGSDAUER_VERWALTUNG),
            Punkt("GESETZ_TITEL", KiMaskenziele.GESETZESKATALOG),
            Menuepunkt.Strich(),
            Punkt("MENU_EINSTELLUNGEN", KiMaskenziele.EINSTELLUNGEN)),
        Punkt("MENU_SIMULATION", "SIMULATION"),
        Fenster("MENU_SPRACHE", T,
            Punkt("MENU_DEUTSCH", "SPRACHE", "de"),
            Punkt("MENU_ENGLISCH", "SPRACHE", "en")),
        Fenster("MENU_ENTWICKLUNG", E,
            Punkt("MENU_ENTW_DIAGNOSE", "ENTWICKLER_DIAGNOSE"),
            Punkt("MENU_ENTW_AUSNAHMEN", "ENTWICKLER_AUSNAHMEN"),
            Punkt("MENU_ENTW_PROTOKOLLORDNER", "ENTWICKLER_PROTOKOLLORDNER"),
            Punkt("MENU_ENTW_DATENBANKORDNER", "ENTWICKLER_DATENBANKORDNER"),
            Punkt("MENU_ENTW_WEBWERKZEUGE", "ENTWICKLER_WEBWERKZEUGE", bereich: Entwicklerbereiche.WEBVIEW_WERKZEUGE),
            Menuepunkt.Strich(),
            Punkt("MENU_ENTW_AUSLIEFERUNG", "AUSLIEFERUNGSSPERREN"),
            Punkt("MENU_ENTW_WIEDERHERSTELLEN", "KATALOGABGLEICH", bereich: Entwicklerbereiche.KATALOG_WIEDERHERSTELLEN),
            Menuepunkt.Strich(),
            Punkt("MENU_ENTW_AUS", "ENTWICKLERMODUS_AUS")),
        Rechts(Fenster("MENU_HELP", T,
            Punkt("MENU_DOKUMENTATION", "DOKUMENTATION", kuerzel: "F1"),
            Punkt("MENU_FERNWARTUNG", "FERNWARTUNG"),
            Menuepunkt.Strich(),
            Punkt("MENU_LIZENZ", "LIZENZ"),
            Punkt("MENU_LIZENZ_VERWALTUNG", "LIZENZ_VERWALTUNG"),
            Menuepunkt.Strich(),
            Punkt("MENU_VERSION", "VERSION"))),
    };

    /// <summary>
    /// Alle Punkte mit Namen, jede Ebene, in der Reihenfolge des Menüs (Kopftitel vor seinen
    /// Zeilen); ohne Trennstriche.
    /// </summary>
    public static IReadOnlyList<Menuepunkt> Alle { get; } = Flach(Kopf).ToList();

    /// <summary>
    /// Das Menü, wie es die Stufe zeigt: Punkte über der Stufe fallen weg, ein Klappfenster ohne
    /// Zeilen ebenso, und Trennstriche stehen nie am Rand oder doppelt.
    /// </summary>
    public static IReadOnlyList<Menuepunkt> Sichtbar(Freigabestufe stufe) => Sieben(Kopf, stufe);

    /// <summary>
    /// Die Kataloge und Verwaltungen der Administration als Reihe ohne Klappfenster: jeder Punkt mit
    /// einem Ziel, das <paramref name="fuehrt"/> annimmt, jedes Ziel einmal.
    /// </summary>
    public static IReadOnlyList<Menuepunkt> Kataloge(Func<string, bool> fuehrt)
    {
        // Checks the filter up front, since the `Where` below would otherwise fail only when it
        // first runs.
        ArgumentNullException.ThrowIfNull(fuehrt);
        // `First` throws if no top-level point has this name, so renaming the administration
        // window in `Kopf` breaks this method.
        var verwaltung = Kopf.First(p => p.Name == "MENU_ADMINISTRATION");
        // Each call gets a new set, so targets are de-duplicated within one call only. A target
        // that appears twice in the branch is returned at its first position in menu order.
        var gesehen = new HashSet<string>(StringComparer.Ordinal);
        // Windows drop out because their `Ziel` is empty, and points with an argument drop out as
        // well. `gesehen.Add` comes last in the `&&` chain, so only targets that `fuehrt` accepted
        // are recorded. Release levels are not checked here.
        return Flach(verwaltung.Untereintraege)
            .Where(p => p.Ziel.Length > 0 && p.Argument.Length == 0 && fuehrt(p.Ziel) && gesehen.Add(p.Ziel))
            .ToList();
    }

    /// <summary>
    /// Builds a new list per level and never touches the static tree. A window is copied only when
    /// some of its rows fell away.
    /// </summary>
    private static IReadOnlyList<Menuepunkt> Sieben(IReadOnlyList<Menuepunkt> punkte, Freigabestufe stufe)
    {
        var liste = new List<Menuepunkt>();
        foreach (var p in punkte)
        {
            // Compares the enum values directly, so a higher value means a higher level. A skipped
            // window takes all its rows with it.
            if (p.Stufe > stufe) continue;
            // A separator is only kept after a visible point. Example: [Strich, X, Strich, Strich,
            // Y, Strich] first becomes [X, Strich, Y, Strich], and the check after the loop then
            // drops the trailing separator.
            if (p.Trenner)
            {
                // No separator at the start or directly after another one.
                if (liste.Count > 0 && !liste[^1].Trenner) liste.Add(p);
                continue;
            }
            // Windows are pruned first, and a window whose rows all vanished is left out entirely
            // rather than shown as an empty drop-down.
            if (p.Untereintraege.Count > 0)
            {
                var kinder = Sieben(p.Untereintraege, stufe);
                if (kinder.Count == 0) continue;
                // Pruning only ever removes entries, so an unchanged count means nothing was
                // removed and the original object can be reused.
                liste.Add(kinder.Count == p.Untereintraege.Count ? p : p.MitUntereintraegen(kinder));
                continue;
            }
            liste.Add(p);
        }
        // A trailing separator can only be caught once the whole level has been seen.
        if (liste.Count > 0 && liste[^1].Trenner) liste.RemoveAt(liste.Count - 1);
        return liste;
    }

    /// <summary>
    /// Walks the tree depth-first and yields a window before its rows, so `Alle` includes titles
    /// with an empty `Ziel`.
    /// </summary>
    private static IEnumerable<Menuepunkt> Flach(IEnumerable<Menuepunkt> punkte)
    {
        foreach (var p in punkte)
        {
            // Separators have no rows, so skipping them loses nothing beneath.
            if (p.Trenner) continue;
            yield return p;
            foreach (var kind in Flach(p.Untereintraege)) yield return kind;
        }
    }

    /// <summary>
    /// Sets no level or picture, so each leaf is visible wherever its enclosing window is.
    /// </summary>
    private static Menuepunkt Punkt(string name, string ziel, string argument = "", string kuerzel = "", string bereich = "")
        => new() { Name = name, Ziel = ziel, Argument = argument, Kuerzel = kuerzel, Bereich = bereich };

    /// <summary>
    /// The `params` array becomes the row list directly, so row order follows the argument order.
    /// </summary>
    private static Menuepunkt Fenster(string name, Freigabestufe stufe, params Menuepunkt[] zeilen)
        => new() { Name = name, Stufe = stufe, Untereintraege = zeilen };

    /// <summary>
    /// Copies only name, level and rows and sets the right alignment. That is enough for the help
    /// window, which has no target, argument, picture, shortcut or area.
    /// </summary>
    private static Menuepunkt Rechts(Menuepunkt p) => new()
    {
        Name = p.Name, Stufe = p.Stufe, Untereintraege = p.Untereintraege, RechtsBuendig = true,
    };
}
