/*
 * Renders a generic table of items with an optional toolbar, an optional footer row of sums and an
 * optional side detail pane that is fed the currently selected rows. The selection is held as a
 * list of row keys in _gewaehlt. Clicks go through BeiKlick and arrow, Home and End keys through
 * BeiTaste; each computes a new key list, stores it via Setzen and reports it through
 * AuswahlChanged. OnParametersSet adopts a list from the parent only when its Auswahl reference
 * changes. _anker and _fokus hold keys rather than indices and are mapped back to positions with
 * IndexVon on each use. After rendering, a script module is imported once, registered on the
 * table, and asked to scroll the row noted in _zeigen into view.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Rows are identified only by the string from Schluessel, compared ordinally. That string is also
/// the render key of each row, so every row needs a distinct key.
/// </summary>
public class Listeninspektor<TItem> : ComponentBase, IAsyncDisposable
{
    /// <summary>Pfad des JavaScript-Moduls.</summary>
    public const string MODUL = "./_content/EPOS.UI/epos-listeninspektor.js";

    // ------------------------------------------------------------- Parameter

    /// <summary>Seitentitel über der Tabelle.</summary>
    [Parameter] public string Titel { get; set; } = "";

    /// <summary>Kleiner Zusatz in derselben Zeile wie der Titel.</summary>
    [Parameter] public string? Untertitel { get; set; }

    /// <summary>Name für Bedienhilfen, falls der Titel allein nicht reicht.</summary>
    [Parameter] public string? Bezeichnung { get; set; }

    /// <summary>Steuerleiste über der Tabelle; fehlt sie, entfällt die Zeile.</summary>
    [Parameter] public RenderFragment? Werkzeugleiste { get; set; }

    /// <summary>Detailansicht zur gewählten Zeile neben der Tabelle. Fehlt sie, spart der
    /// Baustein sie ab.</summary>
    [Parameter] public RenderFragment<IReadOnlyList<TItem>>? Inspektor { get; set; }

    /// <summary>Titel der Detailansicht aus den gewählten Zeilen.</summary>
    [Parameter] public Func<IReadOnlyList<TItem>, string?>? InspektorTitel { get; set; }

    /// <summary>
    /// Computes the detail pane's subtitle from the selected rows, in list order; a null or empty
    /// result leaves out the subtitle span.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<TItem>, string?>? InspektorUntertitel { get; set; }

    /// <summary>Erlaubt Mehrfachauswahl mit Strg/Befehl und Umschalt.</summary>
    [Parameter] public bool Mehrfach { get; set; }

    /// <summary>Auswahl außerhalb der Tabelle vorgeben.</summary>
    [Parameter] public IReadOnlyList<string>? Auswahl { get; set; }

    /// <summary>
    /// Receives every new key list produced by a click or key press; together with Auswahl it forms
    /// the two-way binding pair.
    /// </summary>
    [Parameter] public EventCallback<IReadOnlyList<string>> AuswahlChanged { get; set; }

    /// <summary>Marke je Zeile (Hinweis, Fehler).</summary>
    [Parameter] public Func<TItem, Zeilenmarke>? Marke { get; set; }

    /// <summary>Wert für das Attribut data-pruefanker je Zeile.</summary>
    [Parameter] public Func<TItem, string?>? Pruefanker { get; set; }

    /// <summary>Zeile erscheint gesperrt (abgedunkelt, aria-disabled), bleibt aber an ihrem Platz.</summary>
    [Parameter] public Func<TItem, bool>? ZeileGesperrt { get; set; }

    /// <summary>
    /// Shows up only as the data-gesperrt attribute on the root section.
    /// </summary>
    [Parameter] public bool Gesperrt { get; set; }

    /// <summary>Zusätzliche CSS-Klasse am Wurzelelement.</summary>
    [Parameter] public string? Zusatzklasse { get; set; }

    /// <summary>
    /// Rows in display order; positions in this list back the row ids, the Shift ranges and the
    /// keyboard moves.
    /// </summary>
    [Parameter] public IReadOnlyList<TItem> Elemente { get; set; } = Array.Empty<TItem>();

    /// <summary>
    /// The default gives every item the same key, so a real key function is needed for selection to
    /// tell rows apart.
    /// </summary>
    [Parameter, EditorRequired] public Func<TItem, string> Schluessel { get; set; } = _ => "";

    /// <summary>
    /// Column definitions, applied in the same order to the head, body and foot cells.
    /// </summary>
    [Parameter] public IReadOnlyList<Listeninspektorspalte<TItem>> Spalten { get; set; } = Array.Empty<Listeninspektorspalte<TItem>>();

    /// <summary>
    /// Shown in one cell spanning all columns when Elemente is empty.
    /// </summary>
    [Parameter] public string Leertext { get; set; } = "";

    /// <summary>
    /// For example, Zusatzklasse "breit" gives "epos-listinsp breit"; a null or empty value adds
    /// nothing.
    /// </summary>
    private string Wurzelklasse =>
        "epos-listinsp" + (string.IsNullOrEmpty(Zusatzklasse) ? "" : " " + Zusatzklasse);

    // ------------------------------------------------------------- Inneres

    private readonly string _id = "epos-listinsp-" + Guid.NewGuid().ToString("N")[..8];
    /// <summary>
    /// Captured table element, handed to the script for registration and scrolling; it is only
    /// usable after the first render.
    /// </summary>
    private ElementReference _tabelle;
    /// <summary>
    /// Last Auswahl reference adopted, so a re-render that passes the same list again does not
    /// overwrite a selection changed by clicks or keys since then.
    /// </summary>
    private IReadOnlyList<string>? _letzteGabe;
    /// <summary>
    /// Selected row keys, as last set by the parent or by Setzen; lookups are linear ordinal scans.
    /// </summary>
    private IReadOnlyList<string> _gewaehlt = Array.Empty<string>();

    /// <summary>Der frei gewählte Startpunkt eines Bereichs — wo der Umschalt-Zeiger aufsetzt.</summary>
    private string? _anker;

    /// <summary>Wo die Tastatur gerade steht.</summary>
    private string? _fokus;

    /// <summary>Zeile, die nach dem nächsten Rendern sichtbar gerückt wird.</summary>
    private string? _zeigen;

    // ---------------------------------------------------------- JavaScript

    [Inject] private IJSRuntime Js { get; set; } = null!;
    /// <summary>
    /// Imported script module; it is set to null when a script call fails, which stops further
    /// scroll requests.
    /// </summary>
    private IJSObjectReference? _modul;
    /// <summary>
    /// Set before the first await, so import and registration are attempted only once, even if that
    /// attempt fails.
    /// </summary>
    private bool _angemeldet;
    /// <summary>
    /// Set by DisposeAsync; checked after the import returns, so a module loaded for an already
    /// disposed component is released at once.
    /// </summary>
    private bool _entsorgt;

    /// <summary>
    /// Builds a section holding a grid, which holds the table card (head, optional toolbar, frame
    /// with the table) and the optional inspector aside. The sequence numbers are fixed per call
    /// site, so elements repeated in loops share numbers and are told apart by SetKey.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", Wurzelklasse);
        // A null attribute value makes Blazor omit the attribute, so data-gesperrt appears only
        // when the table is locked; the other null-valued attributes below work the same way.
        builder.AddAttribute(2, "data-gesperrt", Gesperrt ? "true" : null);
        builder.AddAttribute(3, "data-mehrfach", Mehrfach ? "true" : null);

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-listinsp-raster");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "epos-listinsp-tabellenkarte");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "epos-listinsp-kopf");
        builder.OpenElement(10, "h3");
        builder.AddAttribute(11, "class", "epos-listinsp-titel");
        builder.AddContent(12, Titel);
        builder.CloseElement();
        if (!string.IsNullOrEmpty(Untertitel))
        {
            builder.OpenElement(13, "span");
            builder.AddAttribute(14, "class", "epos-listinsp-untertitel");
            builder.AddContent(15, Untertitel);
            builder.CloseElement();
        }
        builder.CloseElement();

        if (Werkzeugleiste is not null)
        {
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "epos-listinsp-werkzeugleiste");
            builder.AddAttribute(18, "role", "toolbar");
            builder.AddAttribute(19, "aria-label", Titel);
            builder.AddContent(20, Werkzeugleiste);
            builder.CloseElement();
        }

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "epos-listinsp-rahmen");

        builder.OpenElement(23, "table");
        builder.AddAttribute(24, "class", "epos-listinsp-tabelle");
        builder.AddAttribute(25, "role", "grid");
        // tabindex 0 puts keyboard focus on the table itself, not on rows, which is why the active
        // row is announced through aria-activedescendant.
        builder.AddAttribute(26, "tabindex", "0");
        builder.AddAttribute(27, "aria-label", Bezeichnung ?? Titel);
        builder.AddAttribute(28, "aria-multiselectable", Mehrfach ? "true" : null);
        builder.AddAttribute(29, "aria-activedescendant", AktiveZeilenId());
        // Arrow, Home and End keys are handled on the table as a whole; BeiTaste ignores every
        // other key.
        builder.AddAttribute(30, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(31, referenz => _tabelle = referenz);

        builder.OpenElement(32, "thead");
        builder.OpenElement(33, "tr");
        foreach (var spalte in Spalten)
        {
            builder.OpenElement(34, "th");
            builder.AddAttribute(35, "scope", "col");
            builder.AddAttribute(36, "class", Spaltenklasse(spalte));
            builder.AddAttribute(37, "data-spalte", spalte.Schluessel);
            // Breite is inserted verbatim; for example "8rem" gives the style "width: 8rem".
            builder.AddAttribute(38, "style", string.IsNullOrEmpty(spalte.Breite) ? null : "width: " + spalte.Breite);
            builder.AddContent(39, spalte.Kopf);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(41, "tbody");
        if (Elemente.Count == 0)
        {
            builder.OpenElement(42, "tr");
            builder.AddAttribute(43, "class", "epos-listinsp-leerzeile");
            builder.OpenElement(44, "td");
            builder.AddAttribute(45, "class", "epos-listinsp-leer");
            // Math.Max keeps colspan at least 1 when no columns are defined.
            builder.AddAttribute(46, "colspan", Math.Max(1, Spalten.Count));
            builder.AddContent(47, Leertext);
            builder.CloseElement();
            builder.CloseElement();
        }
        for (int zeile = 0; zeile < Elemente.Count; zeile++)
        {
            var element = Elemente[zeile];
            // The key is computed once per row here and captured below by the click handler.
            var schluessel = Schluessel(element);
            var gewaehlt = IstGewaehlt(schluessel);
            var marke = Marke?.Invoke(element) ?? Zeilenmarke.Keine;
            var gesperrt = ZeileGesperrt?.Invoke(element) ?? false;

            builder.OpenElement(48, "tr");
            // Ids come from the row position, not the key; for example, the third row of a
            // component with id epos-listinsp-1a2b3c4d gets epos-listinsp-1a2b3c4d-z2.
            builder.AddAttribute(49, "id", ZeilenId(zeile));
            builder.AddAttribute(50, "class", Zeilenklasse(gewaehlt, marke) + (gesperrt ? " epos-listinsp-zeile--gesperrt" : ""));
            builder.AddAttribute(51, "data-schluessel", schluessel);
            builder.AddAttribute(52, "data-pruefanker", Pruefanker?.Invoke(element));
            builder.AddAttribute(53, "data-marke", Markenwert(marke));
            builder.AddAttribute(54, "aria-selected", gewaehlt ? "true" : "false");
            builder.AddAttribute(55, "aria-disabled", gesperrt ? "true" : null);
            // The lambda captures this row's key, so BeiKlick receives the key and not a position
            // that may have shifted.
            builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => BeiKlick(schluessel, e)));
            // Keys the row by its string, so Blazor matches rows across reordering instead of by
            // position.
            builder.SetKey(schluessel);
            for (int i = 0; i < Spalten.Count; i++)
            {
                var spalte = Spalten[i];
                builder.OpenElement(57, "td");
                builder.AddAttribute(58, "class", Spaltenklasse(spalte));
                builder.AddAttribute(59, "data-spalte", spalte.Schluessel);
                // The marker span goes only into the first cell, ahead of its content, and is
                // aria-hidden because the mark is also carried by data-marke and the row class.
                if (i == 0 && marke != Zeilenmarke.Keine)
                {
                    builder.OpenElement(60, "span");
                    builder.AddAttribute(61, "class", "epos-listinsp-marke epos-listinsp-marke--" + Markenwert(marke));
                    builder.AddAttribute(62, "aria-hidden", "true");
                    builder.CloseElement();
                }
                builder.AddContent(63, spalte.Zelle(element));
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();

        // The footer row is rendered only if at least one column has a sum; columns without one
        // still get a cell, which keeps the columns aligned.
        if (Spalten.Any(s => s.Summe != null))
        {
            builder.OpenElement(64, "tfoot");
            builder.OpenElement(65, "tr");
            builder.AddAttribute(66, "class", "epos-listinsp-summenzeile");
            foreach (var spalte in Spalten)
            {
                builder.OpenElement(67, "td");
                builder.AddAttribute(68, "class", Spaltenklasse(spalte));
                builder.AddAttribute(69, "data-spalte", spalte.Schluessel);
                builder.AddContent(70, spalte.Summe);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        if (Inspektor is not null)
        {
            // Computed once and shared by title, subtitle and content; it follows list order, and
            // selected keys with no matching row drop out.
            var gewaehlte = GewaehlteElemente();
            var inspektorTitel = InspektorTitel?.Invoke(gewaehlte);
            var inspektorUntertitel = InspektorUntertitel?.Invoke(gewaehlte);

            builder.OpenElement(71, "aside");
            builder.AddAttribute(72, "class", "epos-listinsp-inspektor");
            // Falls back to the table title when no inspector title is produced.
            builder.AddAttribute(73, "aria-label", inspektorTitel ?? Titel);
            // The header is rendered if either text is present, so with only a subtitle the h3
            // stays empty.
            if (!string.IsNullOrEmpty(inspektorTitel) || !string.IsNullOrEmpty(inspektorUntertitel))
            {
                builder.OpenElement(74, "div");
                builder.AddAttribute(75, "class", "epos-listinsp-kopf");
                builder.OpenElement(76, "h3");
                builder.AddAttribute(77, "class", "epos-listinsp-titel");
                builder.AddContent(78, inspektorTitel);
                builder.CloseElement();
                if (!string.IsNullOrEmpty(inspektorUntertitel))
                {
                    builder.OpenElement(79, "span");
                    builder.AddAttribute(80, "class", "epos-listinsp-untertitel");
                    builder.AddContent(81, inspektorUntertitel);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.OpenElement(82, "div");
            builder.AddAttribute(83, "class", "epos-listinsp-inspektorinhalt");
            builder.AddContent(84, Inspektor(gewaehlte));
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// A null Auswahl leaves the internal selection untouched, so the component also works without
    /// a bound selection.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Eine von außen gesetzte Auswahl übernimmt der Baustein, sobald sich die Referenz ändert.
        if (Auswahl is not null && !ReferenceEquals(Auswahl, _letzteGabe))
        {
            _gewaehlt = Auswahl;
            _letzteGabe = Auswahl;
        }
    }

    private bool IstGewaehlt(string schluessel)
    {
        foreach (var vorhanden in _gewaehlt)
            if (string.Equals(vorhanden, schluessel, StringComparison.Ordinal)) return true;
        return false;
    }

    /// <summary>Die gewählten Zeilen in Listenfolge — für Inspektortitel und Schaltflächen.</summary>
    private IReadOnlyList<TItem> GewaehlteElemente() =>
        Elemente.Where(e => IstGewaehlt(Schluessel(e))).ToList();

    /// <summary>
    /// Returns the first position whose key matches ordinally, or -1 for a null or unknown key, for
    /// example a focus key whose row has since been removed.
    /// </summary>
    private int IndexVon(string? schluessel)
    {
        if (schluessel is null) return -1;
        for (int i = 0; i < Elemente.Count; i++)
            if (string.Equals(Schluessel(Elemente[i]), schluessel, StringComparison.Ordinal))
                return i;
        return -1;
    }

    private string ZeilenId(int index) => _id + "-z" + index.ToString(CultureInfo.InvariantCulture);

    /// <summary>Id für aria-activedescendant: die Fokuszeile, sonst die erste gewählte Zeile.</summary>
    private string? AktiveZeilenId()
    {
        // A focus key that no longer matches any row falls back to the first selected row in list
        // order; with no selected row either, the attribute is omitted.
        var index = IndexVon(_fokus);
        if (index < 0)
        {
            index = Elemente
                .Select((e, i) => (e, i))
                .Where(p => IstGewaehlt(Schluessel(p.e)))
                .Select(p => p.i)
                .DefaultIfEmpty(-1)
                .First();
        }
        return index < 0 ? null : ZeilenId(index);
    }

    private static string Spaltenklasse(Listeninspektorspalte<TItem> s)
    {
        var ausrichtung = s.Ausrichtung switch
        {
            Spaltenausrichtung.Rechts => "epos-listinsp-rechts",
            Spaltenausrichtung.Mitte => "epos-listinsp-mitte",
            _ => "epos-listinsp-links",
        };
        // For example, Rechts with SchmalAusblenden gives "epos-listinsp-rechts
        // epos-listinsp-schmalweg"; any alignment other than Rechts or Mitte is treated as left.
        return ausrichtung + (s.SchmalAusblenden ? " epos-listinsp-schmalweg" : "");
    }

    /// <summary>
    /// For example, a selected row marked Fehler gets "epos-listinsp-zeile
    /// epos-listinsp-zeile--gewaehlt epos-listinsp-zeile--fehler".
    /// </summary>
    private static string Zeilenklasse(bool gewaehlt, Zeilenmarke marke) =>
        "epos-listinsp-zeile" +
        (gewaehlt ? " epos-listinsp-zeile--gewaehlt" : "") +
        (marke == Zeilenmarke.Keine ? "" : " epos-listinsp-zeile--" + Markenwert(marke));

    /// <summary>
    /// Keine maps to null, which leaves data-marke off the row.
    /// </summary>
    private static string? Markenwert(Zeilenmarke marke) => marke switch
    {
        Zeilenmarke.Hinweis => "hinweis",
        Zeilenmarke.Fehler => "fehler",
        _ => null,
    };

    /// <summary>Alle Zeilen zwischen Anker und Zeiger — in Listenfolge, auch wenn der Zeiger
    /// nach oben geht.</summary>
    private IReadOnlyList<string> Bereich(int a, int b)
    {
        // For example, anchor 5 and pointer 2 give the keys of rows 2, 3, 4 and 5; both arguments
        // must be valid positions in Elemente.
        var von = Math.Min(a, b);
        var bis = Math.Max(a, b);
        var treffer = new List<string>();
        for (int i = von; i <= bis; i++) treffer.Add(Schluessel(Elemente[i]));
        return treffer;
    }

    /// <summary>
    /// Picks one of three cases (toggle, range, single) from the modifier keys and Mehrfach, then
    /// makes the clicked row the focus row.
    /// </summary>
    private Task BeiKlick(string schluessel, MouseEventArgs e)
    {
        IReadOnlyList<string> neu;
        var anker = IndexVon(_anker);

        if (Mehrfach && (e.CtrlKey || e.MetaKey))
        {
            // Removing keeps the order of the remaining keys. Adding rebuilds the list from
            // Elemente so it stays in list order; for example, rows A, B, C with A selected and C
            // clicked give [A, C]. Either way, the clicked row becomes the new anchor.
            neu = IstGewaehlt(schluessel)
                ? _gewaehlt.Where(g => !string.Equals(g, schluessel, StringComparison.Ordinal)).ToList()
                : Elemente.Select(Schluessel).Where(s => IstGewaehlt(s) || string.Equals(s, schluessel, StringComparison.Ordinal)).ToList();
            _anker = schluessel;
        }
        else if (Mehrfach && e.ShiftKey && anker >= 0)
        {
            // Replaces the whole selection with the span from the anchor to the clicked row and
            // leaves the anchor where it is, so repeated Shift-clicks pivot on the same row;
            // without a valid anchor this case is skipped and the click acts as a plain click.
            neu = Bereich(anker, IndexVon(schluessel));
        }
        else
        {
            // A plain click, or any click without Mehrfach, selects only this row and moves the
            // anchor to it.
            neu = new[] { schluessel };
            _anker = schluessel;
        }
        _fokus = schluessel;
        return Setzen(neu);
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Holds the row count; the End case below uses letzter - 1 as the last position.
        var letzter = Elemente.Count;
        if (letzter == 0) return Task.CompletedTask;

        var aktiv = IndexVon(_fokus);
        if (aktiv < 0)
        {
            // Ohne Fokuszeile zählt die letzte gewählte Zeile, sonst der Anfang der Liste.
            aktiv = Elemente.Select((x, k) => (x, k)).Where(p => IstGewaehlt(Schluessel(p.x))).Select(p => p.k).DefaultIfEmpty(-1).Last();
        }
        // Up and down clamp at the ends, and with no reference row both go to the first row. For
        // example, with 4 rows and aktiv 3, ArrowDown stays at 3. Any other key maps to -1 and is
        // ignored.
        var ziel = e.Key switch
        {
            "ArrowDown" => aktiv < 0 ? 0 : Math.Min(aktiv + 1, letzter - 1),
            "ArrowUp" => aktiv < 0 ? 0 : Math.Max(aktiv - 1, 0),
            "Home" => 0,
            "End" => letzter - 1,
            _ => -1,
        };
        if (ziel < 0) return Task.CompletedTask;

        var schluessel = Schluessel(Elemente[ziel]);
        var anker = IndexVon(_anker);

        IReadOnlyList<string> neu;
        if (Mehrfach && e.ShiftKey)
        {
            // Shift without a valid anchor anchors on the current row, or on the target when there
            // is none, so Shift+Down from row 1 selects rows 1 and 2.
            if (anker < 0) { anker = aktiv < 0 ? ziel : aktiv; _anker = Schluessel(Elemente[anker]); }
            neu = Bereich(anker, ziel);
        }
        else
        {
            neu = new[] { schluessel };
            _anker = schluessel;
        }
        _fokus = schluessel;
        // Only keyboard moves set this; clicks do not request scrolling.
        _zeigen = schluessel;
        return Setzen(neu);
    }

    /// <summary>
    /// Stores the list before notifying, so the render after the event shows the new selection even
    /// when the parent does not pass Auswahl back.
    /// </summary>
    private async Task Setzen(IReadOnlyList<string> neu)
    {
        _gewaehlt = neu;
        await AuswahlChanged.InvokeAsync(neu);
    }

    // -------------------------------------------------------------- Lebenszyklus

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        try
        {
            // The first pass imports the module and registers the captured table; later passes
            // only handle scroll requests.
            if (!_angemeldet)
            {
                _angemeldet = true;
                _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
                // The component may have been disposed while the import was awaited; the module is
                // then released and nothing is registered.
                if (_entsorgt) { await DisposeAsync(); return; }
                if (_modul is not null) await _modul.InvokeVoidAsync("anmelden", _tabelle);
            }

            // Nach dem Rendern die vorgemerkte Zeile sichtbar rücken.
            var zeigen = _zeigen;
            // The pending key is read and cleared before the call, so each keyboard move triggers
            // at most one scroll request.
            if (zeigen is not null && _modul is not null)
            {
                _zeigen = null;
                await _modul.InvokeVoidAsync("zeileZeigen", _tabelle, zeigen);
            }
        }
        catch (JSException)
        {
            // Any of these failures drops the module reference, so later renders skip scrolling;
            // _angemeldet stays true, so no new import is attempted.
            _modul = null;
        }
        catch (JSDisconnectedException)
        {
            _modul = null;
        }
        catch (InvalidOperationException)
        {
            _modul = null;
        }
        catch (TaskCanceledException)
        {
            _modul = null;
        }
    }

    /// <summary>
    /// Marks disposal first, so an import still in flight releases its module when it returns; a
    /// second call returns at once because _modul is null by then.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        _entsorgt = true;
        if (_modul is null) return;
        try { await _modul.DisposeAsync(); }
        catch (JSDisconnectedException) { }
        catch (InvalidOperationException) { }
        catch (TaskCanceledException) { }
        _modul = null;
    }
}
