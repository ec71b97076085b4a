/*
 * Renders a nested tree as ul/li elements with ARIA tree roles, drawing only the children of open
 * nodes. The open set is either controlled from outside (Offen plus OffenChanged) or kept in
 * _offen, which is seeded from VonVornOffen each time a new Wurzeln instance arrives. Selection
 * goes through Gewaehlt and GewaehltChanged, and choosing the selected node again clears it.
 * _fokus holds the one node with tabindex 0. A single keydown handler on the root moves that focus
 * through Sichtliste, the visible nodes in display order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

public partial class Baumansicht
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // With no roots only the paragraph appears, so there is no tree role and no keyboard
        // handler.
        if (Wurzeln.Count == 0)
        {
            __builder.OpenElement(0, "p");
            __builder.AddAttribute(1, "class", "epos-baum-leer");
            __builder.AddContent(2, LeerText);
            __builder.CloseElement();
                    return;
        }
        __builder.OpenElement(3, "ul");
        __builder.AddAttribute(4, "class", "epos-baum");
        __builder.AddAttribute(5, "role", "tree");
        __builder.AddAttribute(6, "aria-label", Bezeichnung);
        // One handler serves the whole tree. Keys act on the node in _fokus, not on the event
        // target.
        __builder.AddAttribute(7, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        for (int i0 = 0; i0 < Wurzeln.Count; i0++)
        {
            var k = Wurzeln[i0];
            // Levels start at 1 and positions are 1-based. With three roots, the second gets
            // aria-level 1, aria-setsize 3 and aria-posinset 2.
            __builder.AddContent(8, Zeichnen(k, 1, Wurzeln.Count, i0 + 1));
        }
        __builder.CloseElement();
    }

    /// <summary>Welche Knoten aufgeklappt sind, auch steuerbar.</summary>
    private IReadOnlySet<string> OffeneMenge => Offen ?? _offen;

    /// <summary>Die Knoten, die aufgeklappt sind, auch dann wenn die Menge von aussen gesteuert wird.</summary>
    public IReadOnlySet<string> Aufgeklappt => OffeneMenge;

    /// <summary>
    /// Seeding runs only when uncontrolled and only for a new Wurzeln reference. It only adds keys,
    /// so nodes already open stay open, and childless nodes are never added.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Die offenen Knoten einmal aus dem Anfangszustand holen, wenn sie nicht gesteuert kommen.
        if (Offen == null && !ReferenceEquals(_gesehen, Wurzeln))
        {
            foreach (var k in Flach(Wurzeln))
                if (k.VonVornOffen && k.Kinder.Count > 0) _offen.Add(k.Schluessel);
            _gesehen = Wurzeln;
        }

        // Der Fokus muss auf einem Knoten liegen, der da ist.
        if (_fokus == null || Finden(_fokus) == null)
            _fokus = Gewaehlt ?? (Wurzeln.Count > 0 ? Wurzeln[0].Schluessel : null);
    }

    /// <summary>Zeichnet einen Knoten mit allen seinen Kindern.</summary>
    private RenderFragment Zeichnen(Baumknoten k, int ebene, int geschwister, int platz)
    {
        return b =>
        {
            bool hat = k.Kinder.Count > 0;
            bool auf = hat && OffeneMenge.Contains(k.Schluessel);
            bool gewaehlt = string.Equals(k.Schluessel, Gewaehlt, StringComparison.Ordinal);

            b.OpenElement(0, "li");
            b.AddAttribute(1, "role", "treeitem");
            b.AddAttribute(2, "class", "epos-baum-knoten" + (gewaehlt ? " epos-baum-knoten--gewaehlt" : ""));
            b.AddAttribute(3, "aria-level", ebene);
            b.AddAttribute(4, "aria-setsize", geschwister);
            b.AddAttribute(5, "aria-posinset", platz);
            b.AddAttribute(6, "aria-selected", gewaehlt ? "true" : "false");
            // Roving tabindex: only the focused node is reachable with Tab, and the other nodes
            // are reached with the arrow keys.
            b.AddAttribute(7, "tabindex", string.Equals(k.Schluessel, _fokus, StringComparison.Ordinal) ? 0 : -1);
            b.AddAttribute(8, "data-schluessel", k.Schluessel);
            if (hat) b.AddAttribute(9, "aria-expanded", auf ? "true" : "false");

            b.OpenElement(10, "div");
            b.AddAttribute(11, "class", "epos-baum-zeile");
            if (hat)
            {
                // The toggle is hidden from assistive technology and from Tab; keyboard users
                // expand and collapse with the arrow keys instead.
                b.OpenElement(12, "button");
                b.AddAttribute(13, "type", "button");
                b.AddAttribute(14, "class", "epos-baum-schalter");
                b.AddAttribute(15, "aria-hidden", "true");
                b.AddAttribute(16, "tabindex", -1);
                b.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Umschalten(k.Schluessel)));
                // Keeps the toggle click from bubbling to ancestor elements.
                b.AddEventStopPropagationAttribute(18, "onclick", true);
                b.AddContent(19, auf ? "▾" : "▸");
                b.CloseElement();
            }
            else
            {
                b.OpenElement(20, "span");
                b.AddAttribute(21, "class", "epos-baum-schalter epos-baum-schalter--leer");
                b.AddAttribute(22, "aria-hidden", "true");
                b.CloseElement();
            }

            b.OpenElement(23, "span");
            b.AddAttribute(24, "class", "epos-baum-text");
            // The second click of a double-click that expands the node does not clear the selection again.
            b.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                e => e.Detail > 1 && AufKlappenBeiDoppelklick && hat && string.Equals(k.Schluessel, Gewaehlt, StringComparison.Ordinal)
                    ? Task.CompletedTask : Waehlen(k.Schluessel)));
            // With the guard on the click handler, a double click on an unselected parent works
            // like this: click one (Detail 1) selects it, click two (Detail 2) is ignored, and the
            // dblclick event toggles it open.
            if (AufKlappenBeiDoppelklick & hat)
                b.AddAttribute(26, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Umschalten(k.Schluessel)));
            // Only leaves can be dragged, and only when a handler is bound.
            if (!hat && ZiehenBeginnt.HasDelegate)
            {
                b.AddAttribute(27, "draggable", "true");
                b.AddAttribute(28, "ondragstart", EventCallback.Factory
                    .Create<DragEventArgs>(this, () => ZiehenBeginnt.InvokeAsync(k.Schluessel)));
            }
            // A supplied KnotenInhalt replaces both the text and the Kennzeichen badge.
            if (KnotenInhalt != null) b.AddContent(29, KnotenInhalt(k));
            else
            {
                b.AddContent(30, k.Text);
                if (k.Kennzeichen.Length > 0)
                { b.OpenElement(31, "span"); b.AddAttribute(32, "class", "epos-baum-kennzeichen"); b.AddContent(33, k.Kennzeichen); b.CloseElement(); }
            }
            b.CloseElement();

            b.CloseElement();

            // Closed subtrees are not rendered at all. Children recurse one level deeper, with the
            // sibling count of their own group.
            if (hat && auf)
            {
                b.OpenElement(34, "ul");
                b.AddAttribute(35, "role", "group");
                for (int i0 = 0; i0 < k.Kinder.Count; i0++)
                {
                    var c = k.Kinder[i0];
                    b.AddContent(36, Zeichnen(c, ebene + 1, k.Kinder.Count, i0 + 1));
                }
                b.CloseElement();
            }

            b.CloseElement();
        };
    }

    /// <summary>
    /// Choosing the node that is already selected clears the selection (null). The local value is
    /// set before notifying, so the next render shows it even without two-way binding.
    /// </summary>
    private async Task Waehlen(string schluessel)
    {
        _fokus = schluessel;
        string? neu = string.Equals(schluessel, Gewaehlt, StringComparison.Ordinal) ? null : schluessel;
        Gewaehlt = neu;
        await GewaehltChanged.InvokeAsync(neu);
    }

    private async Task Umschalten(string schluessel)
    {
        // Works on a copy, so a controlled set is never changed in place and the parent receives a
        // new instance. If Remove finds nothing, the key is added.
        var neu = new HashSet<string>(OffeneMenge, StringComparer.Ordinal);
        if (!neu.Remove(schluessel)) neu.Add(schluessel);

        if (Offen == null) _offen = neu;                  // ungesteuert, selbst merken
        else await OffenChanged.InvokeAsync(neu);

        _fokus = schluessel;
        StateHasChanged();
    }

    /// <summary>
    /// Sets one direction explicitly. If the key is already in the wanted state, it returns before
    /// any callback or render; for example, opening a node that is already open does nothing.
    /// </summary>
    private async Task Aufklappen(string schluessel, bool auf)
    {
        var neu = new HashSet<string>(OffeneMenge, StringComparer.Ordinal);
        if (auf ? !neu.Add(schluessel) : !neu.Remove(schluessel)) return;

        if (Offen == null) _offen = neu;
        else await OffenChanged.InvokeAsync(neu);
        StateHasChanged();
    }

    // ------------------------------------------------------------------ Tastatur

    /// <summary>Liste aller sichtbaren Knoten in der Reihenfolge, wie sie stehen.</summary>
    private List<Baumknoten> Sichtliste()
    {
        // Pre-order walk that descends only into open parents, matching the rendered order of
        // nodes.
        var liste = new List<Baumknoten>();
        void Gehen(IReadOnlyList<Baumknoten> knoten)
        {
            foreach (var k in knoten)
            {
                liste.Add(k);
                if (k.Kinder.Count > 0 && OffeneMenge.Contains(k.Schluessel)) Gehen(k.Kinder);
            }
        }
        Gehen(Wurzeln);
        return liste;
    }

    /// <summary>
    /// Lazy pre-order walk over every node, whether its parent is open or closed.
    /// </summary>
    private static IEnumerable<Baumknoten> Flach(IReadOnlyList<Baumknoten> knoten)
    {
        foreach (var k in knoten)
        {
            yield return k;
            foreach (var c in Flach(k.Kinder)) yield return c;
        }
    }

    private Baumknoten? Finden(string? schluessel)
    {
        if (schluessel == null) return null;
        foreach (var k in Flach(Wurzeln))
            if (string.Equals(k.Schluessel, schluessel, StringComparison.Ordinal)) return k;
        return null;
    }

    /// <summary>
    /// Returns null for a root or an unknown key.
    /// </summary>
    private Baumknoten? Elter(string schluessel)
    {
        foreach (var k in Flach(Wurzeln))
            foreach (var c in k.Kinder)
                if (string.Equals(c.Schluessel, schluessel, StringComparison.Ordinal)) return k;
        return null;
    }

    private async Task BeiTaste(KeyboardEventArgs e)
    {
        var liste = Sichtliste();
        if (liste.Count == 0) return;

        // The focus may sit inside a collapsed subtree, because collapsing does not move it. It is
        // then missing from the visible list, and the first visible node is used.
        int i = _fokus == null ? -1 : liste.FindIndex(k => string.Equals(k.Schluessel, _fokus, StringComparison.Ordinal));
        if (i < 0) i = 0;
        var k = liste[i];
        bool hat = k.Kinder.Count > 0;
        bool auf = hat && OffeneMenge.Contains(k.Schluessel);

        switch (e.Key)
        {
            case "ArrowDown":
                // Up and Down stop at the ends and do not wrap.
                if (i + 1 < liste.Count) { _fokus = liste[i + 1].Schluessel; StateHasChanged(); }
                break;
            case "ArrowUp":
                if (i > 0) { _fokus = liste[i - 1].Schluessel; StateHasChanged(); }
                break;
            case "ArrowRight":
                // On a closed parent, Right opens it; on an open parent, it moves to the first
                // child; on a leaf, it does nothing.
                if (hat && !auf) await Aufklappen(k.Schluessel, true);
                else if (hat) { _fokus = k.Kinder[0].Schluessel; StateHasChanged(); }
                break;
            case "ArrowLeft":
                // On an open parent, Left closes it; otherwise it moves to the parent, and on a
                // root it does nothing.
                if (auf) await Aufklappen(k.Schluessel, false);
                else
                {
                    var eltern = Elter(k.Schluessel);
                    if (eltern != null) { _fokus = eltern.Schluessel; StateHasChanged(); }
                }
                break;
            case "Home":
                _fokus = liste[0].Schluessel; StateHasChanged();
                break;
            case "End":
                _fokus = liste[^1].Schluessel; StateHasChanged();
                break;
            case "Enter":
            // Enter and Space select the node, or clear the selection if it is already selected.
            // Any other key is ignored.
            case " ":
                await Waehlen(k.Schluessel);
                break;
        }
    }
}
