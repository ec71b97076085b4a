/*
 * Shows a collapsible table of parameters and their usages. The display texts are looked up once
 * per component instance in the resources, with German fallbacks. The open state is taken from
 * VonVornOffen on the first parameter pass only, and after that only Umschalten changes it and
 * reports the new value through OffenGeaendert. For each row, Stufen lists the usages the entry
 * carries in a fixed order. Kurztext, Zeichen and Klasse then map each usage to a label, a symbol
 * and a CSS class, and any other value gets the "keine" variant.
 */
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Einklappbare Tabelle, welche die Parameter samt ihren Werten und ihrer Verwendung zeigt.
/// </summary>
public partial class Parameteruebersicht
{
    /// <summary>
    /// Defaults to an empty array so the markup can enumerate the rows without a null check.
    /// </summary>
    [Parameter]
    public IReadOnlyList<Parameterwert> Zeilen { get; set; } = Array.Empty<Parameterwert>();

    /// <summary>
    /// Each default initializer calls Text when an instance is created, so a caller-supplied value
    /// replaces the resource text entirely.
    /// </summary>
    [Parameter]
    public string Beschriftung { get; set; } = Text("PARV_AUFKLAPPER", "Alle Parameter und ihre Verwendung anzeigen");

    [Parameter]
    public string SpalteParameter { get; set; } = Text("PARV_SPALTE_PARAMETER", "Parameter");

    [Parameter]
    public string SpalteWert { get; set; } = Text("PARV_SPALTE_WERT", "Wert");

    [Parameter]
    public string SpalteVerwendung { get; set; } = Text("PARV_SPALTE_VERWENDUNG", "Verwendung");

    [Parameter] public string TextSimulation { get; set; } = Text("PARV_VERW_SIMULATION", "Simulation");

    [Parameter] public string TextWirtschaft { get; set; } = Text("PARV_VERW_WIRTSCHAFT", "Wirtschaftlichkeit");

    [Parameter] public string TextBericht { get; set; } = Text("PARV_VERW_BERICHT", "Bericht");

    [Parameter] public string TextDialog { get; set; } = Text("PARV_VERW_DIALOG", "nur Anzeige");

    [Parameter] public string TextMaterial { get; set; } = Text("PARV_VERW_MATERIAL", "Material");

    [Parameter] public string TextKeine { get; set; } = Text("PARV_VERW_KEINE", "nicht verwendet");
    
    /// <summary>
    /// Ob die Übersicht beim ersten Aufbau aufgeklappt ist.
    /// </summary>
    [Parameter]
    public bool VonVornOffen { get; set; }

    /// <summary>
    /// Wird gerufen, wenn die Übersicht aufgeklappt oder zugeklappt wird.
    /// </summary>
    [Parameter]
    public EventCallback<bool> OffenGeaendert { get; set; }

    private bool _ersterAufbau = true;
    private bool _offen;

    /// <summary>
    /// Returns the resource string for the key in MyResource.Culture. It falls back to rueckfall
    /// when the lookup yields null or empty, or when it throws.
    /// </summary>
    private static string Text(string schluessel, string rueckfall)
    {
        try
        {
            string? wert = MyResource.ResourceManager.GetString(schluessel, MyResource.Culture);
            return string.IsNullOrEmpty(wert) ? rueckfall : wert;
        }
        catch (Exception)
        {
            return rueckfall;
        }
    }
    
    /// <summary>
    /// Ob die Übersicht aufgeklappt ist.
    /// </summary>
    public bool Offen => _offen;

    /// <summary>
    /// Blazor calls this on every parameter update. The flag applies VonVornOffen only once, so a
    /// later change to it from the parent never overrides the user's toggling.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (!_ersterAufbau)
            return;
        _ersterAufbau = false;
        _offen = VonVornOffen;
    }

    /// <summary>
    /// Flips the state before awaiting the callback, so the parent receives the new value. Without
    /// a delegate, only the internal state changes.
    /// </summary>
    private async Task Umschalten()
    {
        _offen = !_offen;
        if (OffenGeaendert.HasDelegate)
            await OffenGeaendert.InvokeAsync(_offen);
    }

    /// <summary>
    /// Die Verwendungen des Parameters in fester Reihenfolge.
    /// </summary>
    private IReadOnlyList<Verwendung> Stufen(Parameterwert? p)
    {
        // The capacity is only a starting size, since up to five usages can be added. A null row
        // or null Eintrag gives an empty list. For example, an entry with Bericht and Simulation
        // yields [Simulation, Bericht].
        var liste = new List<Verwendung>(3);
        var e    = p?.Eintrag; if (e is null) return liste;
        if (e.Hat(Verwendung.Simulation))     liste.Add(Verwendung.Simulation);
        if (e.Hat(Verwendung.Wirtschaftlich)) liste.Add(Verwendung.Wirtschaftlich);
        if (e.Hat(Verwendung.Bericht))        liste.Add(Verwendung.Bericht);
        if (e.Hat(Verwendung.Dialog))         liste.Add(Verwendung.Dialog);
        if (e.Hat(Verwendung.Material))       liste.Add(Verwendung.Material);
        return liste;
    }

    /// <summary>
    /// Every value not listed falls through to TextKeine.
    /// </summary>
    private string Kurztext(Verwendung v)
        => v switch
        {
            Verwendung.Simulation    => TextSimulation,
            Verwendung.Wirtschaftlich=> TextWirtschaft,
            Verwendung.Bericht       => TextBericht,
            Verwendung.Dialog        => TextDialog,
            Verwendung.Material      => TextMaterial,
            _                        => TextKeine
        };

    /// <summary>
    /// Currently returns the same text as Kurztext.
    /// </summary>
    private string Langtext(Verwendung v) => Kurztext(v);

    /// <summary>
    /// Symbol shown per usage. Unlisted values get "·", matching the TextKeine fallback in
    /// Kurztext.
    /// </summary>
    private static string Zeichen(Verwendung v)
        => v switch
        {
            Verwendung.Simulation     => "∑",
            Verwendung.Wirtschaftlich => "€",
            Verwendung.Bericht        => "▤",
            Verwendung.Dialog         => "◻",
            Verwendung.Material       => "▦",
            _                         => "·"
        };

    /// <summary>
    /// CSS modifier class per usage, following the same cases as Zeichen and Kurztext.
    /// </summary>
    private static string Klasse(Verwendung v)
        => v switch
        {
            Verwendung.Simulation     => "epos-verwendung--simulation",
            Verwendung.Wirtschaftlich => "epos-verwendung--wirtschaft",
            Verwendung.Bericht        => "epos-verwendung--bericht",
            Verwendung.Dialog         => "epos-verwendung--dialog",
            Verwendung.Material       => "epos-verwendung--material",
            _                         => "epos-verwendung--keine"
        };
};
