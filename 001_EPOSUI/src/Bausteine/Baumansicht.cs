using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Bausteine;

public partial class Baumansicht : ComponentBase
{
    [Parameter] public IReadOnlyList<Baumknoten> Wurzeln { get; set; } = Array.Empty<Baumknoten>();
    [Parameter] public string Bezeichnung { get; set; } = "";
    [Parameter] public string LeerText { get; set; } = "";

    /// <summary>Der gewaehlte Knoten. Schluessel. null heisst ohne Wahl.</summary>
    [Parameter] public string? Gewaehlt { get; set; }
    /// <summary>
    /// Set together with Gewaehlt for two-way binding; receives null when a selection is cleared.
    /// </summary>
    [Parameter] public EventCallback<string?> GewaehltChanged { get; set; }

    /// <summary>Welche Knoten aufgeklappt sind, als Menge von Schluesseln.</summary>
    [Parameter] public IReadOnlySet<string>? Offen { get; set; }
    /// <summary>
    /// When Offen is given the tree only reports changes here and never stores them; the parent
    /// must pass the new set back.
    /// </summary>
    [Parameter] public EventCallback<IReadOnlySet<string>> OffenChanged { get; set; }

    /// <summary>Zeichnet den Inhalt eines Knotens. Der Schalter, das Aufklappen und das Waehlen
    /// liefert der Baum, was hineingezeichnet wird, entscheidet der Fachfall.</summary>
    [Parameter] public RenderFragment<Baumknoten>? KnotenInhalt { get; set; }

    /// <summary>Erlaubt es, einen Knoten ohne Kinder zu ziehen. Geworfen wird mit dem Schluessel.</summary>
    [Parameter] public EventCallback<string> ZiehenBeginnt { get; set; }

    /// <summary>Ob ein Doppelklick auf den Text eines Knotens mit Kindern ihn auf- oder zuklappt.</summary>
    [Parameter] public bool AufKlappenBeiDoppelklick { get; set; } = true;

    /// <summary>Die aufgeklappten Knoten, solange sie nicht von aussen gesteuert werden.</summary>
    private HashSet<string> _offen = new(StringComparer.Ordinal);
    /// <summary>
    /// Last Wurzeln reference whose start state was read, so VonVornOffen is applied once per new
    /// list, not on every parameter update.
    /// </summary>
    private IReadOnlyList<Baumknoten>? _gesehen;

    /// <summary>Der Knoten, auf dem der Tastaturfokus liegt.</summary>
    private string? _fokus;
}
