using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Das Menüband des alten Epos: ein Kopfstreifen mit aufziehenden Klappfenstern, je Punkt eine Spalte
/// untereinander, beliebig tief verschachtelt. Ein gewählter Punkt mit Ziel wird über
/// <see cref="Gewaehlt"/> an das umgebende Blatt gereicht.
/// </summary>
/// <remarks>
/// <para><b>Tastenweg</b>: Links/Rechts wechseln zwischen den Kopftiteln, Abwärts öffnet das Fenster des
/// Kopftitels, Abwärts und Aufwärts bewegen sich in der geöffneten Spalte, Rechts tritt in einen Punkt mit
/// Klappfenster ein, Links geht eine Ebene zurück, Escape, Tab und Wegklick räumen den Pfad weg,
/// Pos1/Ende springen zum ersten und letzten Kopftitel.</para>
/// </remarks>
public class Menueband : ComponentBase, IDisposable
{
    /// <summary>Die Kopfpunkte des Menübands, links bis rechts.</summary>
    [Parameter] public IReadOnlyList<Menuepunkt> Eintraege { get; set; } = Array.Empty<Menuepunkt>();

    /// <summary>Beschriftung der Leiste für die Hilfsgeräte (Bildschirmleser); das Menüblatt reicht den
    /// Namen des Menüs durch, sonst steht eine allgemeine da.</summary>
    [Parameter] public string Bezeichnung { get; set; } = "Hauptmenü";

    /// <summary>Wird gerufen, wenn ein Punkt mit echtem Ziel gewählt wird.</summary>
    [Parameter] public EventCallback<Menuepunkt> Gewaehlt { get; set; }

    /// <summary>Der Pfad der offenen Fenster: [0] das unter dem Kopftitel, [1] das daran hängende, und so
    /// fort; leer, wenn der Streifen eingeklappt ist.</summary>
    private readonly List<Menuepunkt> _pfad = new();

    /// <summary>Die Fokusstellen aller gezeichneten Zeilen, damit der Tastenfokus von Hand genommen
    /// werden kann.</summary>
    private readonly Dictionary<string, ElementReference> _fokusstellen = new(StringComparer.Ordinal);

    /// <summary>Die Fokusstellen der Kopfpunkte, nach Name, damit der Tastenfokus von Hand auf den
    /// Kopftitel gesetzt werden kann.</summary>
    private readonly Dictionary<string, ElementReference> _kopfstellen = new(StringComparer.Ordinal);

    private const string KLASSE_GESPERRT = "epos-menue-gesperrt";

    /// <summary>
    /// Der Kopfpunkt, auf dem der Tastenfokus steht; null setzt auf den ersten bedienbaren Punkt.
    /// </summary>
    private Menuepunkt? _vorn;

    /// <summary>Der Punkt, auf dem der Tastenfokus einer geöffneten Spalte steht; null, wenn die Spalte
    /// gerade nicht geöffnet ist.</summary>
    private Menuepunkt? _zeile;

    /// <summary>
    /// Der Tastenfokus soll im nächsten Zeichenlauf auf den Punkt <see cref="_zeile"/> ziehen: ein frisch
    /// eröffnetes Fenster hat noch keine Fokusstelle.
    /// </summary>
    private bool _fokusNachziehen;

    /// <summary>Der Tastenfokus soll im nächsten Zeichenlauf auf den Kopftitel <see cref="_vorn"/> ziehen.</summary>
    private bool _kopfNachziehen;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "nav");
        __builder.AddAttribute(1, "class", "epos-menueband");
        __builder.AddAttribute(2, "role", "menubar");
        __builder.AddAttribute(3, "aria-label", Bezeichnung);
        __builder.AddAttribute(4, "onkeydown", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, BeiTaste));
        foreach (var p in Eintraege)
        {
            if (p.Trenner)
            {
                __builder.AddMarkupContent(5, "<span class=\"epos-menueband-trenner\" role=\"separator\"></span>");
            }
            else if (p.Klappt)
            {
                __builder.OpenElement(6, "div");
                __builder.AddAttribute(7, "class", Punktklasse(p));
                __builder.OpenElement(8, "button");
                __builder.AddAttribute(9, "type", "button");
                __builder.AddAttribute(10, "role", "menuitem");
                __builder.AddAttribute(11, "class", "epos-menueband-knopf");
                __builder.AddAttribute(12, "id", Kennung(p));
                __builder.AddAttribute(13, "aria-haspopup", "true");
                // Level 0 is the window directly under a head entry; Untermenue starts its rows at
                // level 1.
                __builder.AddAttribute(14, "aria-expanded", Offen(p, 0) ? "true" : "false");
                // Roving tab index: exactly one head entry is in the tab order, either the focused
                // one or, before any move, the first usable one.
                __builder.AddAttribute(15, "tabindex", Vorn(p) ? 0 : -1);
                __builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => Umschalten(p, 0)));
                __builder.AddElementReferenceCapture(43, r => _kopfstellen[p.Name] = r);
                __builder.AddContent(17, Bild(p));
                __builder.OpenElement(18, "span");
                __builder.AddAttribute(19, "class", "epos-menueband-text");
                __builder.AddContent(20, p.Text);
                __builder.CloseElement();
                __builder.CloseElement();
                if (Offen(p, 0))
                {
                    __builder.OpenElement(21, "div");
                    __builder.AddAttribute(22, "class", "epos-menueband-klappe");
                    __builder.AddAttribute(23, "role", "menu");
                    __builder.AddAttribute(24, "aria-labelledby", Kennung(p));
                    __builder.AddContent(25, Untermenue(p, 1));
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(26, "button");
                __builder.AddAttribute(27, "type", "button");
                __builder.AddAttribute(28, "role", "menuitem");
                __builder.AddAttribute(29, "class", Knopfklasse(p));
                __builder.AddAttribute(30, "id", Kennung(p));
                __builder.AddAttribute(31, "tabindex", Vorn(p) ? 0 : -1);
                // A null value leaves the attribute out entirely, so unlocked entries carry
                // neither aria-disabled nor a title.
                __builder.AddAttribute(32, "aria-disabled", p.Gesperrt ? "true" : null);
                __builder.AddAttribute(33, "title", p.Gesperrt ? p.Sperrgrund : null);
                __builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => Waehlen(p)));
                __builder.AddElementReferenceCapture(44, r => _kopfstellen[p.Name] = r);
                __builder.AddContent(35, Bild(p));
                __builder.OpenElement(36, "span");
                __builder.AddAttribute(37, "class", "epos-menueband-text");
                __builder.AddContent(38, p.Text);
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
        __builder.CloseElement();
        // This area is drawn only while a window is open, and outside the nav, so a click on the
        // strip itself never reaches it.
        if (_pfad.Count > 0)
        {
            // Klickfläche unter dem geöffneten Streifen: ein Klick neben ihn räumt die Fenster weg.
            __builder.OpenElement(39, "div");
            __builder.AddAttribute(40, "class", "epos-menueband-schliessflaeche");
            __builder.AddAttribute(41, "aria-hidden", "true");
            __builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Schliessen));
            __builder.CloseElement();
        }
    }

    /// <summary>Die bedienbaren Kopfpunkte, links bis rechts, ohne die Trenner: die Reihenfolge des
    /// Tastenhinblätterns.</summary>
    private IReadOnlyList<Menuepunkt> Bedienbar => Eintraege.Where(p => !p.Trenner).ToList();

    /// <summary>Ist der Punkt auf dieser Ebene gerade offen?</summary>
    private bool Offen(Menuepunkt p, int ebene) => _pfad.Count > ebene && ReferenceEquals(_pfad[ebene], p);

    /// <summary>Die Punkte, die in der geöffneten Spalte blättern: die Kinder des tiefsten offenen Fensters
    /// (leer, wenn kein Fenster offen ist); die Trenner zählen nicht mit.</summary>
    private IReadOnlyList<Menuepunkt> Klappenliste() => _pfad.Count == 0
        ? Array.Empty<Menuepunkt>()
        : _pfad[^1].Untereintraege.Where(p => !p.Trenner).ToList();

    /// <summary>Fenster rückwärts schließen, bis nur noch die ersten <paramref name="ebene"/>
    /// Fenster des Pfads offen sind.</summary>
    private void BisEbene(int ebene)
    {
        // BisEbene(0) empties the path completely; larger values keep the windows above that
        // level.
        while (_pfad.Count > ebene)
        {
            _pfad.RemoveAt(_pfad.Count - 1);
        }
    }

    /// <summary>Steht der Tastenfokus des Kopftitels auf diesem Punkt (sonst der erste bedienbare Punkt)?</summary>
    private bool Vorn(Menuepunkt p) => _vorn != null
        ? ReferenceEquals(_vorn, p)
        : Bedienbar.Count > 0 && ReferenceEquals(Bedienbar[0], p);

    /// <summary>
    /// The id is derived from Name and is also used by aria-labelledby on the window, so it must be
    /// unique on the page.
    /// </summary>
    private static string Kennung(Menuepunkt p) => "menue-" + p.Name;

    /// <summary>Die Klasse eines Kopfpunkts mit Fenster, rechtsbündig, wenn der Punkt es verlangt.</summary>
    private static string Punktklasse(Menuepunkt p)
        => p.RechtsBuendig ? "epos-menueband-punkt epos-menueband-punkt--rechts" : "epos-menueband-punkt";

    /// <summary>Die Klasse eines Kopfpunkts ohne Fenster: rechtsbündig und gesperrt je nach Punkt.</summary>
    private static string Knopfklasse(Menuepunkt p)
    {
        var klasse = p.RechtsBuendig ? "epos-menueband-knopf epos-menueband-knopf--rechts" : "epos-menueband-knopf";
        return p.Gesperrt ? klasse + " " + KLASSE_GESPERRT : klasse;
    }

    /// <summary>Das Bild des Punkts, sofern er eines hat (aus Wwwroot/bilder/menue/).</summary>
    private RenderFragment? Bild(Menuepunkt p)
        => string.IsNullOrEmpty(p.Bild) ? null : (__builder =>
        {
            __builder.OpenElement(0, "img");
            __builder.AddAttribute(1, "class", "epos-menueband-bild");
            __builder.AddAttribute(2, "src", "_content/EPOS.UI/bilder/menue/" + p.Bild + ".png");
            __builder.AddAttribute(3, "alt", "");
            // Das Bild beschriftet keinen wählbaren Punkt: ohne diese Versteckung läse der Bildschirmleser
            // den Dateinamen mitten aus dem Namen der Auswahl heraus.
            __builder.AddAttribute(4, "aria-hidden", "true");
            __builder.CloseElement();
        });

    /// <summary>
    /// Der Inhalt eines Klappfensters: die Zeilen des Punkts <paramref name="eltern"/> untereinander, samt
    /// der Trennstriche; ein offener Punkt zeigt sein eigenes Fenster gleich darunter.
    /// </summary>
    private RenderFragment Untermenue(Menuepunkt eltern, int ebene) => builder =>
    {
        var __region = 0;
        foreach (var kind in eltern.Untereintraege)
        {
            // Each child row gets its own region so that the fixed sequence numbers inside it,
            // including the nested call to Untermenue, do not collide between siblings when the
            // renderer diffs rows that appear, vanish or open.
            builder.OpenRegion(__region++);
            if (kind.Trenner)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "epos-menueband-strich");
                builder.AddAttribute(2, "role", "separator");
                builder.CloseElement();
                builder.CloseRegion();
                continue;
            }
            var offen = kind.Klappt && Offen(kind, ebene);
            builder.OpenElement(3, "button");
            builder.AddAttribute(4, "type", "button");
            builder.AddAttribute(5, "role", "menuitem");
            builder.AddAttribute(6, "class", kind.Gesperrt
                ? "epos-menueband-zeile " + KLASSE_GESPERRT : "epos-menueband-zeile");
            builder.AddAttribute(7, "id", Kennung(kind));
            // Only the marked row is reachable by Tab; all the others are focused in code.
            builder.AddAttribute(8, "tabindex", ReferenceEquals(_zeile, kind) ? "0" : "-1");
            if (kind.Klappt)
            {
                builder.AddAttribute(9, "aria-haspopup", "true");
                builder.AddAttribute(10, "aria-expanded", offen ? "true" : "false");
                builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => Umschalten(kind, ebene)));
            }
            else
            {
                // Eine gesperrte Zeile bleibt stehen, nur ohne Ziel: sie ist ausgegraut und
                // zeigt beim Überfahren den Sperrgrund.
                if (kind.Gesperrt)
                {
                    builder.AddAttribute(41, "aria-disabled", "true");
                    builder.AddAttribute(42, "title", kind.Sperrgrund);
                }
                builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => Waehlen(kind)));
            }
            // The focus target is stored under the entry's Name, so names must be unique across
            // all open windows; a second entry with the same name overwrites the first, and focus
            // then lands on whichever row rendered last.
            builder.AddElementReferenceCapture(13, r => _fokusstellen[kind.Name] = r);
            if (!string.IsNullOrEmpty(kind.Bild))
            {
                builder.OpenElement(14, "img");
                builder.AddAttribute(15, "class", "epos-menueband-bild");
                builder.AddAttribute(16, "src", "_content/EPOS.UI/bilder/menue/" + kind.Bild + ".png");
                builder.AddAttribute(17, "alt", "");
                // Das Bild beschriftet keinen wählbaren Punkt (s. o.).
                builder.AddAttribute(18, "aria-hidden", "true");
                builder.CloseElement();
            }
            builder.OpenElement(19, "span");
            builder.AddAttribute(20, "class", "epos-menueband-text");
            builder.AddContent(21, kind.Text);
            builder.CloseElement();
            if (!string.IsNullOrEmpty(kind.Kuerzel))
            {
                builder.OpenElement(22, "span");
                builder.AddAttribute(23, "class", "epos-menueband-kuerzel");
                builder.AddContent(24, kind.Kuerzel);
                builder.CloseElement();
            }
            if (kind.Klappt)
            {
                builder.OpenElement(25, "span");
                builder.AddAttribute(26, "class", "epos-menueband-pfeil");
                builder.AddAttribute(27, "aria-hidden", "true");
                builder.AddContent(28, "▸");
                builder.CloseElement();
            }
            builder.CloseElement();
            if (offen)
            {
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "epos-menueband-klappe epos-menueband-klappe--tief");
                builder.AddAttribute(31, "role", "menu");
                builder.AddAttribute(32, "aria-labelledby", Kennung(kind));
                builder.AddContent(33, Untermenue(kind, ebene + 1));
                builder.CloseElement();
            }
            builder.CloseRegion();
        }
    };

    /// <summary>
    /// Hält den Tastenfokus auf dem markierten Punkt: beim Blättern und bei jedem neu geöffneten Fenster.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool ersteAnzeige)
    {
        if (_kopfNachziehen)
        {
            _kopfNachziehen = false;
            var kopf = _vorn ?? Bedienbar.FirstOrDefault();
            if (kopf != null && _kopfstellen.TryGetValue(kopf.Name, out var knopf))
            {
                await knopf.FocusAsync();
            }
        }
        if (!_fokusNachziehen)
        {
            return;
        }
        // The flag is reset before the await, so a render that happens while focusing does not
        // queue the same focus again.
        _fokusNachziehen = false;
        // If the marked row has no captured reference yet, for example because it was not drawn,
        // the focus simply stays where it is.
        if (_zeile != null && _fokusstellen.TryGetValue(_zeile.Name, out var stelle))
        {
            await stelle.FocusAsync();
        }
    }

    /// <summary>
    /// Öffnet oder schließt das Fenster des Punkts <paramref name="p"/> auf der Ebene
    /// <paramref name="ebene"/>; tiefere Fenster schließen dabei. Auf der Kopfebene rückt der Tastenfokus
    /// des Kopftitels auf den Punkt, darunter wird er zur markierten Zeile.
    /// </summary>
    private void Umschalten(Menuepunkt p, int ebene)
    {
        // This is read before the path is cut back, because cutting back would remove the entry
        // itself. Clicking an already open entry therefore closes it, and clicking another entry
        // swaps windows on that level.
        var warOffen = Offen(p, ebene);
        BisEbene(ebene);
        if (!warOffen)
        {
            _pfad.Add(p);
        }
        if (ebene == 0)
        {
            _vorn = p;
        }
        // On the top level no row of a window is marked, so the first ArrowDown inside the window
        // starts at its first row.
        _zeile = ebene == 0 ? null : p;
    }

    // ---------------------------------------------------------- Wahl --

    /// <summary>
    /// Die Wahl eines Punkts: der Streifen klappt zu, und ein echtes Ziel tritt ins Menüblatt hinauf.
    /// </summary>
    private async Task Waehlen(Menuepunkt p)
    {
        // A locked entry does nothing at all; the windows stay open so the user can keep browsing.
        if (p.Gesperrt)
        {
            return;
        }
        // The strip closes before the callback, so it is already collapsed whatever the
        // surrounding page does with the choice. Entries without a target only close the strip.
        Schliessen();
        if (!string.IsNullOrEmpty(p.Ziel))
        {
            await Gewaehlt.InvokeAsync(p);
        }
    }

    /// <summary>Alle offenen Fenster schließen; danach ist der Streifen wieder eingeklappt.</summary>
    public void Schliessen()
    {
        _pfad.Clear();
        _zeile = null;
        // Clearing drops the references of rows that are about to disappear; rows still drawn
        // capture theirs again on the next render, so a stale reference is never focused.
        _fokusstellen.Clear();
        _fokusNachziehen = false;
    }

    // ---------------------------------------------------- Tastenführung --

    /// <summary>Die Tastenführung des Bands: Einsprung vom Tastenfeld aus.</summary>
    private void BeiTaste(KeyboardEventArgs e)
    {
        var kopf = Bedienbar;
        if (kopf.Count == 0)
        {
            return;
        }
        // An unset or vanished head entry counts as position 0, so the arrow keys always have a
        // valid starting point.
        var stelle = _vorn == null ? 0 : Suchen(kopf, _vorn);
        if (stelle < 0)
        {
            stelle = 0;
        }
        switch (e.Key)
        {
            case "Escape":
                Schliessen();
                _kopfNachziehen = true;
                break;
            case "Tab":
                Schliessen();
                break;
            case "ArrowLeft":
                // Inside a nested window, Left goes back one level. In the top window, or with
                // everything closed, it moves to the previous head entry instead.
                if (_pfad.Count > 1)
                {
                    EbeneZurueck();
                }
                else
                {
                    // Wraps at the left end: with 4 head entries at position 0, (0 - 1 + 4) % 4 =
                    // 3, the last one.
                    Kopfwechsel(kopf[(stelle - 1 + kopf.Count) % kopf.Count]);
                }
                break;
            case "ArrowRight":
                // Right only descends when the marked row opens a window of its own; otherwise it
                // moves to the next head entry and wraps, for example 3 → (3 + 1) % 4 = 0.
                if (_pfad.Count > 0 && _zeile is { Klappt: true })
                {
                    // Using the path length as the level appends the new window below the deepest
                    // one that is open, unless the marked row is that deepest window itself.
                    Aufklappen(_zeile, ReferenceEquals(_pfad[^1], _zeile) ? _pfad.Count - 1 : _pfad.Count);
                }
                else
                {
                    Kopfwechsel(kopf[(stelle + 1) % kopf.Count]);
                }
                break;
            case "ArrowDown":
                if (_pfad.Count > 0)
                {
                    Wandern(1);
                }
                else if (kopf[stelle].Klappt)
                {
                    // With everything closed, Down opens the focused head entry's window at level
                    // 0 and marks its first row.
                    _vorn = kopf[stelle];
                    Aufklappen(_vorn, 0);
                }
                break;
            case "ArrowUp":
                if (_pfad.Count > 0)
                {
                    Wandern(-1);
                }
                break;
            case "Home":
                _vorn = kopf[0];
                _kopfNachziehen = true;
                break;
            case "End":
                _vorn = kopf[^1];
                _kopfNachziehen = true;
                break;
        }
    }

    /// <summary>Öffnet das Fenster des Punkts auf der Ebene <paramref name="ebene"/> und markiert seine
    /// erste Zeile.</summary>
    private void Aufklappen(Menuepunkt p, int ebene)
    {
        BisEbene(ebene);
        _pfad.Add(p);
        _zeile = Klappenliste().FirstOrDefault();
        // An empty window marks nothing, so no focus move is requested.
        _fokusNachziehen = _zeile != null;
    }

    /// <summary>Schließt das tiefste Fenster; sein Punkt wird wieder zur markierten Zeile.</summary>
    private void EbeneZurueck()
    {
        // The entry is read before it is removed; afterwards the deepest window is its parent,
        // which lists it as a row, so focus returns to it.
        _zeile = _pfad[^1];
        _pfad.RemoveAt(_pfad.Count - 1);
        _fokusNachziehen = true;
    }

    /// <summary>Bewegt die Markierung in der geöffneten Spalte um <paramref name="schritt"/> Zeilen,
    /// an den Enden ringsum.</summary>
    private void Wandern(int schritt)
    {
        var zeilen = Klappenliste();
        if (zeilen.Count == 0)
        {
            return;
        }
        var stelle = _zeile == null ? -1 : Suchen(zeilen, _zeile);
        // Without a marked row, Down starts at the first row and Up at the last. Otherwise the
        // step wraps around: 5 rows, position 4, step +1 gives (4 + 1 + 5) % 5 = 0; position 0,
        // step -1 gives 4.
        _zeile = stelle < 0
            ? (schritt > 0 ? zeilen[0] : zeilen[^1])
            : zeilen[(stelle + schritt + zeilen.Count) % zeilen.Count];
        _fokusNachziehen = true;
    }

    /// <summary>Wechselt auf einen anderen Kopftitel; war ein Fenster offen, öffnet sich dessen Fenster.</summary>
    private void Kopfwechsel(Menuepunkt neu)
    {
        // This is captured before the path is cleared. Moving sideways keeps the strip open only
        // if it was already open and the new entry opens a window; a plain button head entry
        // leaves it closed.
        var warOffen = _pfad.Count > 0;
        _vorn = neu;
        _kopfNachziehen = true;
        _pfad.Clear();
        _zeile = null;
        if (warOffen && neu.Klappt)
        {
            _pfad.Add(neu);
        }
    }

    /// <summary>Die Stelle des Punkts in der Liste nach Bezug, -1, wenn er fehlt.</summary>
    private static int Suchen(IReadOnlyList<Menuepunkt> liste, Menuepunkt gesucht)
    {
        for (var i = 0; i < liste.Count; i++)
        {
            if (ReferenceEquals(liste[i], gesucht))
            {
                return i;
            }
        }
        return -1;
    }

    public void Dispose()
    {
        // This drops the open path and the stored element references along with the component.
        Schliessen();
    }
}
