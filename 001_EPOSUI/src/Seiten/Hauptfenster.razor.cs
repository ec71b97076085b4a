/*
 * Code-behind for a Blazor main window that routes menu rows and keyboard shortcuts to views
 * through a menu band and a root component. At initialization the host can receive a callback
 * through FreigabeAnmelden, and later calls to it replace the menu entries and developer mark.
 * Choosing a row closes the band, then offers the target to the optional Weg handler, and opens it
 * in the root component only if Weg is missing or returns false. The help key prefers a context
 * reported through HilfekontextGemeldet over the fixed parameter.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Seiten;

public partial class Hauptfenster : ComponentBase
{
    [Parameter] public IReadOnlyList<Menuepunkt> Eintraege { get; set; } = Menuetabelle.Sichtbar(Freigabestufe.NurTeile);
    [Parameter] public Func<string, string, Task<bool>>? Weg { get; set; }
    [Parameter] public Action<Action<IReadOnlyList<Menuepunkt>, string, string>>? FreigabeAnmelden { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // Hands FreigabeSetzen to the host once; if FreigabeAnmelden is null, the entries can
        // never be replaced afterwards.
        FreigabeAnmelden?.Invoke(FreigabeSetzen);
    }

    /// <summary>
    /// The host may call this off the render thread, so the update is dispatched through
    /// InvokeAsync before StateHasChanged; the results go into the separate ...Neu fields, which
    /// KuerzelListe and Taste read in preference to Eintraege.
    /// </summary>
    private void FreigabeSetzen(IReadOnlyList<Menuepunkt> eintraege, string marke, string markeTip)
        => InvokeAsync(() =>
        {
            _band?.Schliessen();
            // A null list falls back to the NurTeile visible set, the same as the Eintraege
            // default.
            _eintraegeNeu = eintraege ?? Menuetabelle.Sichtbar(Freigabestufe.NurTeile);
            _markeNeu = marke ?? "";
            _markeTipNeu = markeTip ?? "";
            StateHasChanged();
        });
    [Parameter] public string MenueBezeichnung { get; set; } = "Hauptmenü";

    [Parameter] public string Produktname { get; set; } = "EPOS-Plan";
    [Parameter] public string Gattung { get; set; } = "Energieplanungs-Software";
    [Parameter] public string Claim { get; set; } = "Energie · Planung · Optimierung · Simulation";
    [Parameter] public string VersionText { get; set; } = "";
    [Parameter] public string EntwicklerMarke { get; set; } = "";
    [Parameter] public string EntwicklerMarkeTip { get; set; } = "";

    [Parameter] public string HilfeSchluessel { get; set; } = "Hauptfenster.btn_Help";
    public string KopfbandSchluessel
    {
        get
        {
            // Only a reported context whose Da is set overrides HilfeSchluessel.
            return _hilfekontext.Da ? _hilfekontext.Schluessel : HilfeSchluessel;
        }
    }

    public bool AssistentSteht => KiChatKontext.AssistentStehtFuer(KopfbandSchluessel);
    private Hilfekontext _hilfekontext = Hilfekontext.Keiner;

    /// <summary>
    /// A null report becomes Keiner, so KopfbandSchluessel can always read _hilfekontext.
    /// </summary>
    private void HilfekontextGemeldet(Hilfekontext kontext) => _hilfekontext = kontext ?? Hilfekontext.Keiner;

    [Parameter] public SeitenZustand Zustand { get; set; }

    [Parameter] public IReadOnlyDictionary<string, object>? StartseiteGaben { get; set; }

    [Parameter] public string Startansicht { get; set; } = "STARTSEITE";

    [Parameter] public string Starthinweis { get; set; } = "";

    [Parameter] public string StarthinweisTitel { get; set; } = "Katalog aktualisiert";

    [Parameter] public string StarthinweisOk { get; set; } = "OK";

    /// <summary>
    /// Starts open; once StarthinweisSchliessen has run, nothing here reopens it.
    /// </summary>
    private bool _starthinweisOffen = true;

    private void StarthinweisSchliessen()
    {
        _starthinweisOffen = false;
    }

    [Parameter] public IReadOnlyDictionary<string, object>? BerichteKostenGaben { get; set; }

    [Parameter] public Func<int, IReadOnlyDictionary<string, object>>? AssistentGaben { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? StromspeicherAuslegungGaben { get; set; }

    [Parameter] public Func<int, IReadOnlyDictionary<string, object>>? PufferAuslegungGaben { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? SimulationGaben { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? BaustoffKatalogGaben { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? BauteilaufbauKatalogGaben { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? KaeltemaschineKatalogGaben { get; set; }

    [Parameter] public Func<int, IReadOnlyDictionary<string, object>>? KaeltemaschineAnlageGaben { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? BetriebskalenderGaben { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? BauteilkatalogImportGaben { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? SonnenschutzKatalogGaben { get; set; }

    [Parameter] public Func<IReadOnlyDictionary<string, object>>? SonneneintragsanteileGaben { get; set; }

    [Parameter] public LizenzLage Lizenzlage { get; set; }

    private AppWurzel? _wurzel;

    private Menueband? _band;
    private IReadOnlyList<Menuepunkt>? _eintraegeNeu;
    private string? _markeNeu;
    private string? _markeTipNeu;

    public async Task Springe(Menuepunkt punkt)
    {
        // A row without a target does nothing at all, not even closing the band.
        if (punkt == null || string.IsNullOrEmpty(punkt.Ziel))
        {
            return;
        }
        _band?.Schliessen();
        // A true result from Weg means the host handled the target; if _wurzel is still null, a
        // fall-through opens nothing.
        if (Weg != null && await Weg(punkt.Ziel, punkt.Argument))
        {
            return;
        }
        _wurzel?.OeffneMaske(punkt.Ziel, punkt.Argument);
    }

    /// <summary>
    /// Die Tastenkürzel, die neben den Menüzeilen stehen (Strg+N, Strg+O, F1), durch Leerzeichen
    /// getrennt; die Wirtsseite hält den Browser bei ihnen zurück.
    /// </summary>
    public string KuerzelListe => string.Join(" ", Zeilen(_eintraegeNeu ?? Eintraege).Select(p => p.Kuerzel).Where(k => k.Length > 0).Distinct());

    /// <summary>
    /// Ein Tastendruck, der das Kürzel einer Menüzeile trifft, wählt die Zeile wie ein Klick;
    /// eine gesperrte Zeile bleibt ohne Wirkung.
    /// </summary>
    public async Task Taste(KeyboardEventArgs e)
    {
        // An empty string means the event carried no key.
        string kuerzel = Kuerzel(e);
        if (kuerzel.Length == 0)
        {
            return;
        }
        // Rows are searched depth-first, so when two rows share a shortcut the first one wins; if
        // that row is locked, the key does nothing and later matches are not tried.
        var punkt = Zeilen(_eintraegeNeu ?? Eintraege).FirstOrDefault(p => p.Kuerzel == kuerzel);
        if (punkt != null && !punkt.Gesperrt)
        {
            await Springe(punkt);
        }
    }

    /// <summary>Das Kürzel des Tastendrucks in der Schreibweise der Menütafel, etwa „Strg+O“ oder „F1“.</summary>
    internal static string Kuerzel(KeyboardEventArgs e)
    {
        if (string.IsNullOrEmpty(e?.Key))
        {
            return "";
        }
        // Single characters are uppercased, so Ctrl with "o" gives "Strg+O", while named keys such
        // as "F1" stay unchanged. Modifiers always come in the order Strg, Alt, Umschalt, so
        // Ctrl+Shift+s gives "Strg+Umschalt+S".
        string taste = e.Key.Length == 1 ? e.Key.ToUpperInvariant() : e.Key;
        return (e.CtrlKey ? "Strg+" : "") + (e.AltKey ? "Alt+" : "") + (e.ShiftKey ? "Umschalt+" : "") + taste;
    }

    /// <summary>Alle Zeilen des Menüs, jede Ebene, ohne Trennstriche.</summary>
    private static IEnumerable<Menuepunkt> Zeilen(IEnumerable<Menuepunkt> punkte)
        => punkte.Where(p => !p.Trenner).SelectMany(p => new[] { p }.Concat(Zeilen(p.Untereintraege)));

    public bool Zeige(string schluessel)
    {
        // Returns true only if the root component exists and reports that it opened the view.
        return _wurzel?.OeffneMaske(schluessel) == true;
    }
}
