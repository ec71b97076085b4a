/*
 * Renders a filterable, sortable grid of catalog rows inside a root div, together with a search
 * bar, one filter popover per filterable column, sort buttons, an optional checkbox column, a
 * selection column or whole-row selection, an edit column and a comparison overlay.
 * OnParametersSet adopts the caller's check list and scroll trigger and loads the stored column
 * choice. Neuberechnen then refilters only when a snapshot of rows, profile and filter state
 * differs, and RaengeRechnen derives the visible columns and their CSS rank stages. Selections
 * leave through the GewaehltChanged, GewaehlteChanged, Mehrfachwahl and Allewahl callbacks. The
 * filter state object is shared with the caller. In row-selection mode a JS module is imported
 * once after render to scroll the selected row into view, and DisposeAsync releases it together
 * with the list-selection registration.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Klickbare, filter- und sortierbare Liste für die Anlagenwahl. Reine Maskensoftware: sie arbeitet nur
/// auf den übergebenen Zeilen und schreibt in keine Datenbank. Filtern, Sortieren und Darstellung sind
/// daher beliebig wiederholbar.
/// </summary>
public class Katalogliste : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Row height used when the row itself is the selection. Zeilenmass picks this value over
    /// ZEILENHOEHE and hands it to the grid and to the JS scroll call, so both work with the same
    /// measure.
    /// </summary>
    public const float ZEILENHOEHE_ZEILENWAHL = 46f;
    private const float ZEILENHOEHE = 53f;
    /// <summary>
    /// CSS class appended to every row whose ImProjekt is true. In row-selection mode it comes
    /// after the selection classes, and otherwise it stands alone.
    /// </summary>
    public const string VERWENDET_KLASSE = "epos-zeile--verwendet";
    /// <summary>
    /// Module path imported at most once, in OnAfterRenderAsync, and only in row-selection mode.
    /// </summary>
    public const string MODUL = "./_content/EPOS.UI/epos-katalogliste.js";
    /// <summary>
    /// Upper limit for comparison marks. Markieren refuses a further mark once three are set, and
    /// VergleichFrei enables the compare button only for two or three marks.
    /// </summary>
    public const int HOECHSTENS = 3;
    /// <summary>
    /// Prefix of the settings key. Spaltenschluessel appends the column-choice name, so each
    /// catalog kind keeps its own stored choice.
    /// </summary>
    public const string SPALTEN_PRAEFIX = "Katalogauswahl.Spalten.";

    /// <summary>
    /// Column heads of the open comparison. Null means that Vergleichskoepfe derives the heads from
    /// the marked rows at render time.
    /// </summary>
    private IReadOnlyList<string>? _vergleichKoepfe;
    /// <summary>
    /// Reference of the last check list adopted from, or sent to, the caller. GewaehlteNachziehen
    /// skips a Gewaehlte list with this reference, so the echo of our own GewaehlteChanged call
    /// does not reset the marks.
    /// </summary>
    private IReadOnlyList<string>? _gewaehlteGabe;
    /// <summary>
    /// Grid instance captured during render. Its Huelle is passed to the JS module, so the
    /// after-render logic waits until this is set.
    /// </summary>
    private Raster<Katalogfilterzeile>? _raster;
    /// <summary>
    /// Filled once in OnInitialized from a method group, so every render passes the same delegate
    /// instead of allocating a new one.
    /// </summary>
    private Func<Katalogfilterzeile, string?> _zeilenklasse = null!;
    /// <summary>
    /// Keyboard handler created once and passed to the grid only while ZeilenwahlAktiv. Otherwise
    /// the grid receives a default callback.
    /// </summary>
    private EventCallback<KeyboardEventArgs> _tastenfuehrung;
    private IJSObjectReference? _modul;
    /// <summary>
    /// Set before the import is awaited, so the module is requested only once per component, even
    /// if the import fails or another render starts meanwhile.
    /// </summary>
    private bool _angemeldet;
    /// <summary>
    /// Request to scroll the selected row into view on the next after-render pass. It is set by key
    /// navigation and by a changed Zeigeanlass, and cleared before the JS call.
    /// </summary>
    private bool _zeigen;
    private bool _vergleichOffen;
    /// <summary>
    /// Current filtered and sorted rows, starting empty. Neuberechnen replaces this only when the
    /// membership or order of the rows really changes.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _gefiltert = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// The same rows as an IQueryable, because the grid takes its rows in that form. It is always
    /// replaced together with _gefiltert.
    /// </summary>
    private IQueryable<Katalogfilterzeile> _rasterzeilen = Array.Empty<Katalogfilterzeile>().AsQueryable();
    /// <summary>
    /// Key of the column whose filter popover is open. An empty string means none is open, so at
    /// most one popover shows at a time.
    /// </summary>
    private string _offen = "";
    /// <summary>
    /// Marks in the order they were set, used for comparison columns and the reported check list.
    /// The set below holds the same keys for fast lookups, and every change updates both.
    /// </summary>
    private readonly List<string> _markiert = new();
    private readonly HashSet<string> _markiertMenge = new(StringComparer.Ordinal);
    /// <summary>
    /// Rows shown in the comparison overlay. They are kept after closing until the next comparison
    /// replaces them.
    /// </summary>
    private List<Vergleichzeile> _vergleich = new();
    /// <summary>
    /// Snapshot of the inputs at the last refilter, read by EtwasGeaendert. The counts start at -1,
    /// a value the row count cannot take.
    /// </summary>
    private object? _abzugZeilen;
    private int _abzugZeilenzahl = -1;
    private object? _abzugProfil;
    private object? _abzugStand;
    private string _abzugSuche = "";
    private string _abzugSortierspalte = "";
    private bool _abzugAufsteigend;
    private int _abzugFilterzahl = -1;
    /// <summary>
    /// Filter expression per profile column, in profile order, as read at the last refilter.
    /// </summary>
    private string[] _abzugAusdruecke = Array.Empty<string>();
    /// <summary>
    /// Stored column choice as a key set. Null means no choice is stored, so the defaults given by
    /// StandardAus apply and rank stages may be used.
    /// </summary>
    private HashSet<string>? _spaltenwahl;
    /// <summary>
    /// Column-choice name whose stored value is currently loaded. SpaltenwahlLaden reads the
    /// settings again only when the name differs from this.
    /// </summary>
    private string? _spaltenwahlFuer;
    private Func<Katalogspalte, bool> _istAngezeigt = null!;
    private Func<Katalogspalte, int> _stufeZu = null!;
    /// <summary>
    /// Visible columns in profile order, with their keys mirrored in _angezeigtMenge for
    /// IstAngezeigt. AngezeigteRechnen rebuilds both together.
    /// </summary>
    private List<Katalogspalte> _angezeigt = new();
    private readonly HashSet<string> _angezeigtMenge = new(StringComparer.Ordinal);
    /// <summary>
    /// True only without a stored column choice and when Spaltenraenge reports ranks for the
    /// visible columns. It gates the rank classes in Spaltenklasse and Wurzelklasse.
    /// </summary>
    private bool _hatRaenge;
    /// <summary>
    /// Cached column lengths from Spaltenraenge.Laengen, recomputed only when the row list
    /// reference, its count or the profile changes.
    /// </summary>
    private IReadOnlyDictionary<string, int> _laengen = new Dictionary<string, int>();
    private object? _laengenZeilen;
    private int _laengenZahl = -1;
    private object? _laengenProfil;
    /// <summary>
    /// Rank stage per column key. It is empty when ranks do not apply.
    /// </summary>
    private IReadOnlyDictionary<string, int> _stufen = new Dictionary<string, int>();
    /// <summary>
    /// Key of the column that receives the epos-balken-ab class, with _balkenAb as its stage. An
    /// empty key means no column gets the class.
    /// </summary>
    private string _balkenErsatz = "";
    private int _balkenAb;
    /// <summary>
    /// Handle returned by ListenwahlAnmelden. Null means the list selection is not registered.
    /// </summary>
    private object? _kiWahl;

    // Fehlt die Leistenstelle, bleibt die Suchzeile an ihrem Platz, ohne dafür eine eigene Schale zu brauchen.
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Without a profile nothing is rendered at all: no search bar, no grid and no overlay.
        if (Profil is not null)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", Wurzelklasse);
            // When a cascading section id is present, SectionContent renders the search bar into
            // the matching outlet elsewhere on the page. Otherwise the search bar sits inline
            // above the grid.
            if (Kopfleistenort is not null)
            {
                __builder.OpenComponent<Microsoft.AspNetCore.Components.Sections.SectionContent>(2);
                __builder.AddComponentParameter(3, "SectionId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(Kopfleistenort));
                __builder.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.AddContent(5, Suchzeile);
                }
                ));
                __builder.CloseComponent();
            }
            else
            {
                __builder.AddContent(6, Suchzeile);
            }

            // Shown only after Markieren refused a mark beyond the limit. The role makes screen
            // readers announce it.
            if (_markierhinweis.Length > 0)
            {
                __builder.OpenElement(7, "p");
                __builder.AddAttribute(8, "class", "epos-katalog-markierhinweis");
                __builder.AddAttribute(9, "role", "alert");
                __builder.AddContent(10, _markierhinweis);
                __builder.CloseElement();
            }

            __builder.OpenComponent<Raster<Katalogfilterzeile>>(11);
            __builder.AddComponentParameter(12, "Zeilen", _rasterzeilen);
            __builder.AddComponentParameter(13, "Virtualisiert", Virtualisiert);
            __builder.AddComponentParameter(14, "Zeilenhoehe", Zeilenmass);
            __builder.AddComponentParameter(15, "Zeilenklasse", _zeilenklasse);
            // Key navigation is handed to the grid only in row-selection mode. Otherwise a default
            // callback is passed, so arrow keys do not change the selection.
            __builder.AddComponentParameter(16, "Tastenfuehrung",
                EventCallback.Factory.Create<KeyboardEventArgs>(this, ZeilenwahlAktiv ? _tastenfuehrung : default));
            __builder.AddComponentParameter(17, "Tastenbeschriftung", Texte.Listenbeschriftung);
            __builder.AddAttribute(18, "KindInhalt", (RenderFragment)(__builder2 =>
            {
                // The checkbox column exists only when KaestchenAktiv, meaning Kaestchen is set,
                // the row is the selection and Mehrfach is off.
                if (KaestchenAktiv)
                {
                    __builder2.OpenComponent<TemplateColumn<Katalogfilterzeile>>(19);
                    __builder2.AddComponentParameter(20, "Class", "epos-spalte-kaestchen");
                    __builder2.AddAttribute(21, "HeaderTemplate", (RenderFragment<ColumnBase<Katalogfilterzeile>>)(kopf => __builder3 =>
                    {
                        // The header box is checked only when every filtered row is marked.
                        // Toggling it calls BeiKopfkaestchen, which marks or unmarks all filtered
                        // rows.
                        var alle = AlleSichtbarenMarkiert;
                        __builder3.OpenElement(22, "label");
                        __builder3.AddAttribute(23, "class", "epos-kaestchenzelle epos-kaestchenzelle--kopf");
                        __builder3.AddAttribute(24, "title", alle ? Texte.AlleAbwaehlen : Texte.AlleWaehlen);
                        __builder3.OpenElement(25, "input");
                        __builder3.AddAttribute(26, "type", "checkbox");
                        __builder3.AddAttribute(27, "checked", alle);
                        __builder3.AddAttribute(28, "aria-label", alle ? Texte.AlleAbwaehlen : Texte.AlleWaehlen);
                        __builder3.AddAttribute(29, "onchange",
                            EventCallback.Factory.Create<ChangeEventArgs>(this, BeiKopfkaestchen));
                        // Keeps keydown on the box from bubbling up to the grid's key handling, so
                        // Space toggles the box through its own change event only.
                        __builder3.AddEventStopPropagationAttribute(30, "onkeydown", true);
                        __builder3.CloseElement();
                        __builder3.CloseElement();
                    }));
                    // Each row box reads its state from the mark set, and its change toggles
                    // exactly that row's key.
                    __builder2.AddAttribute(31, "ChildContent", (RenderFragment<Katalogfilterzeile>)(zeile => __builder3 =>
                    {
                        var angekreuzt = _markiertMenge.Contains(zeile.Schluessel);
                        __builder3.OpenElement(32, "label");
                        __builder3.AddAttribute(33, "class", "epos-kaestchenzelle");
                        __builder3.AddAttribute(34, "title", Kaestchenkurztext(zeile));
                        __builder3.OpenElement(35, "input");
                        __builder3.AddAttribute(36, "type", "checkbox");
                        __builder3.AddAttribute(37, "checked", angekreuzt);
                        __builder3.AddAttribute(38, "aria-label", Kaestchenkurztext(zeile));
                        __builder3.AddAttribute(39, "onchange",
                            EventCallback.Factory.Create<ChangeEventArgs>(this, () => KaestchenUmschalten(zeile)));
                        __builder3.AddEventStopPropagationAttribute(40, "onkeydown", true);
                        __builder3.CloseElement();
                        __builder3.CloseElement();
                    }));
                    __builder2.CloseComponent();
                }

                // Without row selection, a separate selection column is used. Mehrfach shows
                // caller-driven multi-selection, and otherwise single selection compares the row
                // key with Gewaehlt.
                if (!ZeilenwahlAktiv)
                {
                    __builder2.OpenComponent<TemplateColumn<Katalogfilterzeile>>(41);
                    __builder2.AddComponentParameter(42, "Title", Texte.SpalteWahl);
                    __builder2.AddComponentParameter(43, "Class", "epos-spalte-wahl");
                    __builder2.AddAttribute(44, "ChildContent", (RenderFragment<Katalogfilterzeile>)(zeile => __builder3 =>
                    {
                        if (Mehrfach)
                        {
                            __builder3.OpenComponent<Zeilenwahl>(45);
                            __builder3.AddComponentParameter(46, "Mehrfach", true);
                            // Multi-selection state comes entirely from the caller's IstGewaehlt.
                            // Clicks are only reported through BeiMehrfachwahl, and nothing is
                            // stored here.
                            __builder3.AddComponentParameter(47, "Gewaehlt", IstGewaehlt is not null && IstGewaehlt(zeile));
                            __builder3.AddComponentParameter(48, "Kurztext", Texte.SpalteWahl);
                            __builder3.AddComponentParameter(49, "Tastenwahl",
                                EventCallback.Factory.Create<Zeilenwahl.Zeilenklick>(this, k => BeiMehrfachwahl(zeile, k)));
                            __builder3.AddComponentParameter(50, "Doppelklick",
                                EventCallback.Factory.Create(this, () => Doppelklick.InvokeAsync(zeile)));
                            __builder3.CloseComponent();
                            return;
                        }

                        __builder3.OpenComponent<Zeilenwahl>(51);
                        __builder3.AddComponentParameter(52, "Gewaehlt", zeile.Schluessel == Gewaehlt);
                        __builder3.AddComponentParameter(53, "Kurztext", Wahlkurztext(zeile));
                        __builder3.AddComponentParameter(54, "Zusatzklasse", Wahlklasse(zeile));
                        // A click with modifier keys first arrives as Tastenwahl and may mark the
                        // row for comparison. BeiZeile then ignores the matching selection event
                        // once.
                        __builder3.AddComponentParameter(55, "Tastenwahl",
                            EventCallback.Factory.Create<Zeilenwahl.Zeilenklick>(this, k => BeiTastenwahl(zeile, k)));
                        __builder3.AddComponentParameter(56, "Gewaehltwerden",
                            EventCallback.Factory.Create(this, () => BeiZeile(zeile)));
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                }

                // One template column per visible column, in profile order.
                for (var i = 0; i < _angezeigt.Count; i++)
                {
                    var spalte = _angezeigt[i];
                    // Decides on which side the filter popover opens. For five columns, Count / 2
                    // is 2, so the columns at indices 2, 3 and 4 open right-aligned. With a single
                    // column nothing is right-aligned because of the i > 0 check.
                    var rechtsbuendig = i > 0 && i >= _angezeigt.Count / 2;
                    __builder2.OpenComponent<TemplateColumn<Katalogfilterzeile>>(57);
                    __builder2.AddComponentParameter(58, "Class", Spaltenklasse(spalte));
                    __builder2.AddAttribute(59, "HeaderTemplate", (RenderFragment<ColumnBase<Katalogfilterzeile>>)(kopf => __builder3 =>
                    {
                        __builder3.OpenElement(60, "div");
                        __builder3.AddAttribute(61, "class", "epos-spaltenkopf");
                        // Sortable columns get a header button that calls BeiSortieren. Others
                        // show plain header text.
                        if (spalte.Sortierbar)
                        {
                            __builder3.OpenElement(62, "button");
                            __builder3.AddAttribute(63, "type", "button");
                            __builder3.AddAttribute(64, "class", "epos-spaltenkopf-titel");
                            __builder3.AddAttribute(65, "title", Kurztext(Texte.Sortieren, spalte));
                            __builder3.AddAttribute(66, "aria-label", Sortiername(spalte));
                            __builder3.AddAttribute(67, "onclick",
                                EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiSortieren(spalte)));
                            __builder3.OpenElement(68, "span");
                            __builder3.AddAttribute(69, "class", "epos-spaltenkopf-text");
                            __builder3.AddAttribute(70, "title", Langtitel(spalte));
                            __builder3.AddContent(71, spalte.Kopftext);
                            __builder3.CloseElement();
                            __builder3.AddMarkupContent(72, "\r\n                                    ");
                            __builder3.OpenElement(73, "span");
                            __builder3.AddAttribute(74, "class", "epos-sortierpfeil");
                            __builder3.AddAttribute(75, "aria-hidden", "true");
                            __builder3.AddContent(76, Sortierzeichen(spalte));
                            __builder3.CloseElement();
                            __builder3.CloseElement();
                        }
                        else
                        {
                            __builder3.OpenElement(77, "span");
                            __builder3.AddAttribute(78, "class", "epos-spaltenkopf-text");
                            __builder3.AddAttribute(79, "title", Langtitel(spalte));
                            __builder3.AddContent(80, spalte.Kopftext);
                            __builder3.CloseElement();
                        }

                        // The funnel icon is filled and drawn with a thicker stroke while the
                        // column has an active filter expression.
                        if (spalte.Filterbar)
                        {
                            var gefiltert = Stand.Gefiltert(spalte.Schluessel);
                            __builder3.OpenElement(81, "button");
                            __builder3.AddAttribute(82, "type", "button");
                            __builder3.AddAttribute(83, "class", Trichterklasse(spalte));
                            // Lowercasing the bool text yields the "true" or "false" value that
                            // ARIA expects.
                            __builder3.AddAttribute(84, "aria-expanded", (_offen == spalte.Schluessel).ToString().ToLowerInvariant());
                            __builder3.AddAttribute(85, "title", Trichterkurztext(spalte));
                            __builder3.AddAttribute(86, "aria-label", Trichterkurztext(spalte));
                            __builder3.AddAttribute(87, "onclick",
                                EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiTrichter(spalte)));
                            __builder3.OpenElement(88, "svg");
                            __builder3.AddAttribute(89, "class", "epos-trichter-bild");
                            __builder3.AddAttribute(90, "viewBox", "0 0 16 16");
                            __builder3.AddAttribute(91, "width", "14");
                            __builder3.AddAttribute(92, "height", "14");
                            __builder3.AddAttribute(93, "aria-hidden", "true");
                            __builder3.AddAttribute(94, "focusable", "false");
                            __builder3.OpenElement(95, "path");
                            __builder3.AddAttribute(96, "d", "M1.5 2.5 h13 l-5 6 v5.5 l-3 1.5 v-7 z");
                            __builder3.AddAttribute(97, "fill", gefiltert ? "currentColor" : "none");
                            __builder3.AddAttribute(98, "stroke", "currentColor");
                            __builder3.AddAttribute(99, "stroke-width", gefiltert ? "2" : "1.3");
                            __builder3.AddAttribute(100, "stroke-linejoin", "round");
                            __builder3.CloseElement();
                            __builder3.CloseElement();
                            __builder3.CloseElement();
                            // The popover is rendered only for the column whose key is in _offen,
                            // so opening another column replaces it.
                            if (_offen == spalte.Schluessel)
                            {
                                __builder3.OpenComponent<Spaltenfilter>(101);
                                __builder3.AddComponentParameter(102, "Spaltenname", spalte.Kopftext);
                                __builder3.AddComponentParameter(103, "Wert", Stand.Ausdruck(spalte.Schluessel));
                                __builder3.AddComponentParameter(104, "Platzhalter", Platzhalter(spalte));
                                __builder3.AddComponentParameter(105, "Hinweis", Hinweis(spalte));
                                __builder3.AddComponentParameter(106, "TextLoeschen", Texte.FilterLoeschen);
                                __builder3.AddComponentParameter(107, "RechtsBuendig", rechtsbuendig);
                                // Every changed expression goes straight to BeiFilter, which
                                // refilters without closing the popover.
                                __builder3.AddComponentParameter(108, "WertChanged",
                                    EventCallback.Factory.Create<string>(this, w => BeiFilter(spalte, w)));
                                __builder3.AddComponentParameter(109, "Geschlossen",
                                    EventCallback.Factory.Create(this, SchliessePopover));
                                __builder3.CloseComponent();
                            }
                        }

                        __builder3.CloseElement();
                    }));
                    __builder2.AddAttribute(110, "ChildContent", (RenderFragment<Katalogfilterzeile>)(zeile => __builder3 =>
                    {
                        // In row-selection mode every cell is clickable and carries aria-current
                        // on the selected row. A plain click selects the row, and Ctrl or Shift
                        // marks it.
                        if (ZeilenwahlAktiv)
                        {
                            var gewaehlt = zeile.Schluessel == Gewaehlt;
                            // The elastic column is the name cell. It also shows the usage mark
                            // for rows in the project and the lock sign for protected rows.
                            if (Spaltenraenge.IstElastisch(spalte))
                            {
                                __builder3.OpenElement(111, "span");
                                __builder3.AddAttribute(112, "class", "epos-zeilenzelle epos-zeilenzelle--name");
                                __builder3.AddAttribute(113, "title", Namenskurztext(zeile));
                                __builder3.AddAttribute(114, "aria-current", gewaehlt ? "true" : null);
                                __builder3.AddAttribute(115, "onclick",
                                    EventCallback.Factory.Create<MouseEventArgs>(this, e => BeiZeilenklick(zeile, e)));
                                __builder3.OpenElement(116, "span");
                                __builder3.AddAttribute(117, "class", "epos-zeilenzelle-text");
                                __builder3.AddContent(118, zeile.Text(spalte.Schluessel));
                                __builder3.CloseElement();
                                if (zeile.ImProjekt)
                                {
                                    __builder3.AddContent(119, Verwendungsmarke);
                                }

                                if (zeile.Geschuetzt)
                                {
                                    __builder3.OpenComponent<Kennzeichen>(120);
                                    __builder3.AddComponentParameter(121, "Kurztext", Texte.Schloss);
                                    __builder3.CloseComponent();
                                }

                                __builder3.CloseElement();
                                return;
                            }

                            __builder3.OpenElement(122, "span");
                            __builder3.AddAttribute(123, "class", "epos-zeilenzelle");
                            __builder3.AddAttribute(124, "title", Zellkurztext(spalte, zeile));
                            __builder3.AddAttribute(125, "aria-current", gewaehlt ? "true" : null);
                            __builder3.AddAttribute(126, "onclick",
                                EventCallback.Factory.Create<MouseEventArgs>(this, e => BeiZeilenklick(zeile, e)));
                            __builder3.AddContent(127, zeile.Text(spalte.Schluessel));
                            __builder3.CloseElement();
                            return;
                        }

                        // Outside row selection, only protected or in-project rows get the wrapper
                        // with marks in the elastic column. All other cells are a plain span.
                        if ((zeile.Geschuetzt || zeile.ImProjekt) && Spaltenraenge.IstElastisch(spalte))
                        {
                            __builder3.OpenElement(128, "span");
                            __builder3.AddAttribute(129, "class", "epos-bezeichner-schloss");
                            __builder3.OpenElement(130, "span");
                            __builder3.AddAttribute(131, "class", Zellenklasse(zeile));
                            __builder3.AddAttribute(132, "title", Zellkurztext(spalte, zeile));
                            __builder3.AddContent(133, zeile.Text(spalte.Schluessel));
                            __builder3.CloseElement();
                            if (zeile.ImProjekt)
                            {
                                __builder3.AddContent(134, Verwendungsmarke);
                            }

                            if (zeile.Geschuetzt)
                            {
                                __builder3.OpenComponent<Kennzeichen>(135);
                                __builder3.AddComponentParameter(136, "Kurztext", Texte.Schloss);
                                __builder3.CloseComponent();
                            }

                            __builder3.CloseElement();
                            return;
                        }

                        __builder3.OpenElement(137, "span");
                        __builder3.AddAttribute(138, "class", Zellenklasse(zeile));
                        __builder3.AddAttribute(139, "title", Zellkurztext(spalte, zeile));
                        __builder3.AddContent(140, zeile.Text(spalte.Schluessel));
                        __builder3.CloseElement();
                    }));
                    __builder2.CloseComponent();
                }

                // The edit column appears only when the caller bound Bearbeiten.
                if (Bearbeiten.HasDelegate)
                {
                    __builder2.OpenComponent<TemplateColumn<Katalogfilterzeile>>(141);
                    __builder2.AddComponentParameter(142, "Class", "epos-spalte-stift");
                    __builder2.AddAttribute(143, "HeaderTemplate", (RenderFragment<ColumnBase<Katalogfilterzeile>>)(kopf => __builder3 =>
                    {
                        __builder3.OpenComponent<Zeilenstift>(144);
                        __builder3.AddComponentParameter(145, "Kopf", true);
                        __builder3.CloseComponent();
                    }));
                    __builder2.AddAttribute(146, "ChildContent", (RenderFragment<Katalogfilterzeile>)(zeile => __builder3 =>
                    {
                        __builder3.OpenComponent<Zeilenstift>(147);
                        __builder3.AddComponentParameter(148, "Hinweis", BearbeitenHinweis);
                        __builder3.AddComponentParameter(149, "Geklickt",
                            EventCallback.Factory.Create(this, () => BeiStift(zeile)));
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                }
            }));
            // Captures the grid instance, which OnAfterRenderAsync needs for its JS calls.
            __builder.AddComponentReferenceCapture(150, wert => _raster = (Raster<Katalogfilterzeile>)wert);
            __builder.CloseComponent();

            // The hint appears when the filter leaves no rows, and also when Zeilen itself is
            // empty.
            if (_gefiltert.Count == 0)
            {
                __builder.OpenElement(151, "p");
                __builder.AddAttribute(152, "class", "epos-katalog-leer");
                __builder.AddContent(153, Texte.KeinTreffer);
                __builder.CloseElement();
            }

            // Heads are built only while the overlay is open. Each head gets an empty first value
            // and the name from Vergleichskoepfe.
            IReadOnlyList<Vergleichskopf> koepfe = _vergleichOffen
                ? Vergleichskoepfe().Select(k => new Vergleichskopf("", k)).ToList()
                : Array.Empty<Vergleichskopf>();
            __builder.OpenComponent<Vergleichsueberlagerung>(154);
            __builder.AddComponentParameter(155, "Offen", _vergleichOffen);
            __builder.AddComponentParameter(156, "Titel", Texte.VergleichTitel);
            __builder.AddComponentParameter(157, "SchliessenText", Texte.VergleichSchliessen);
            __builder.AddComponentParameter(158, "SpalteParameter", Texte.VergleichSpalteParameter);
            __builder.AddComponentParameter(159, "StimmigText", Texte.VergleichStimmig);
            __builder.AddComponentParameter(160, "AbweichendText", Texte.VergleichAbweichend);
            __builder.AddComponentParameter(161, "Koepfe", koepfe);
            __builder.AddComponentParameter(162, "Zeilen", (IReadOnlyList<Vergleichzeile>)_vergleich);
            // Closing only hides the overlay. Marks and comparison rows stay, so the overlay can
            // be reopened with the same data.
            __builder.AddComponentParameter(163, "Geschlossen",
                EventCallback.Factory.Create(this, () => { _vergleichOffen = false; }));
            __builder.CloseComponent();
            __builder.CloseElement();
        }
    }

    // -------------------- Bestand --------------------

    /// <summary>Wo die Suchzeile steht. Weist eine Leistenstelle den Namen "Katalogkopfleiste" kaskadierend aus,
    /// rückt die Suchzeile dorthin in dieselbe Leiste wie Neu und Drucken; das Suchfeld setzt sich vom Rest ab.
    /// Ohne Leistenstelle bleibt die Suchzeile wie bisher oberhalb der Liste stehen (Projektleiste).</summary>
    [CascadingParameter(Name = "Katalogkopfleiste")] public object? Kopfleistenort { get; set; }

    /// <summary>
    /// Search bar content, rendered either inline or into the header section, depending on
    /// Kopfleistenort.
    /// </summary>
    private RenderFragment Suchzeile => __builder2 =>
    {
        __builder2.AddMarkupContent(0, "\r\n    ");
        __builder2.OpenElement(1, "div");
        __builder2.AddAttribute(2, "class", "epos-katalog-suchzeile");
        __builder2.OpenElement(3, "label");
        __builder2.AddAttribute(4, "class", "epos-katalog-suchfeld");
        __builder2.OpenElement(5, "span");
        __builder2.AddAttribute(6, "class", "epos-katalog-suchbeschriftung");
        __builder2.AddContent(7, Texte.Suche);
        __builder2.CloseElement();
        __builder2.AddMarkupContent(8, "\r\n            ");
        __builder2.OpenElement(9, "input");
        __builder2.AddAttribute(10, "type", "search");
        __builder2.AddAttribute(11, "class", "epos-eingabe");
        // The field shows Stand.Suche. Every keystroke fires oninput and runs BeiSuche, which
        // refilters at once.
        __builder2.AddAttribute(12, "value", Stand.Suche);
        __builder2.AddAttribute(13, "placeholder", Texte.SuchePlatzhalter);
        __builder2.AddAttribute(14, "aria-label", Texte.Suche);
        __builder2.AddAttribute(15, "oninput",
        EventCallback.Factory.Create<ChangeEventArgs>(this, BeiSuche));
        __builder2.CloseElement();
        __builder2.CloseElement();
        if (Werkzeug is not null)
        {
                __builder2.OpenElement(16, "span");
                            __builder2.AddAttribute(17, "class", "epos-katalog-werkzeug");
                            __builder2.AddContent(18, Werkzeug);
                __builder2.CloseElement();
        }
        if (Mehrfach)
        {
            // The select-all box appears only with Mehrfach, a bound Allewahl and at least one
            // filtered row.
            if (Allewahl.HasDelegate && _gefiltert.Count > 0)
            {
                var alle = AlleSichtbarenGewaehlt;
                __builder2.OpenElement(19, "label");
                __builder2.AddAttribute(20, "class", "epos-wahl-alle");
                __builder2.AddAttribute(21, "title", alle ? Texte.AlleAbwaehlen : Texte.AlleWaehlen);
                    __builder2.OpenElement(22, "input");
                    __builder2.AddAttribute(23, "type", "checkbox");
                    __builder2.AddAttribute(24, "checked", alle);
                    __builder2.AddAttribute(25, "aria-label", alle ? Texte.AlleAbwaehlen : Texte.AlleWaehlen);
                    __builder2.AddAttribute(26, "onchange",
                    EventCallback.Factory.Create<ChangeEventArgs>(this, BeiAllewahl));
                    __builder2.CloseElement();
                __builder2.AddMarkupContent(27, "\r\n                ");
                __builder2.OpenElement(28, "span");
                __builder2.AddContent(29, Texte.AlleWaehlen);
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
        }
        __builder2.AddMarkupContent(30, "<span class=\"epos-leiste-fueller\"></span>\r\n\r\n        ");
        __builder2.OpenElement(31, "span");
        __builder2.AddAttribute(32, "class", "epos-katalog-treffer");
        // The tooltip carries the full hit line. Visibly it is split into the number part and the
        // trailing word, so the two can be styled separately.
        __builder2.AddAttribute(33, "title", Trefferzeile);
            __builder2.OpenElement(34, "span");
            __builder2.AddAttribute(35, "class", "epos-katalog-treffer-zahl");
            __builder2.AddContent(36, Trefferzahl);
            __builder2.CloseElement();
            if (Trefferwort.Length > 0)
            {
                __builder2.OpenElement(37, "span");
                __builder2.AddAttribute(38, "class", "epos-katalog-treffer-wort");
                __builder2.AddContent(39, Trefferwort);
                __builder2.CloseElement();
            }
        __builder2.CloseElement();
        // The usage legend appears if any row in Zeilen is in the project, even when the filter
        // currently hides that row.
        if (HatVerwendete)
        {
            __builder2.OpenElement(40, "span");
            __builder2.AddAttribute(41, "class", "epos-katalog-verwendetlegende");
            __builder2.AddAttribute(42, "title", Texte.VerwendetHinweis);
            __builder2.AddMarkupContent(43, "<span class=\"epos-verwendet-marke\" aria-hidden=\"true\"></span>\r\n                ");
            __builder2.OpenElement(44, "span");
            __builder2.AddAttribute(45, "class", "epos-katalog-verwendetlegende-text");
            __builder2.AddContent(46, Texte.VerwendetLegende);
            __builder2.CloseElement();
            __builder2.CloseElement();
        }
        // The column picker appears only with a non-empty choice name and at least one non-elastic
        // column.
        if (SpaltenwahlAktiv)
        {
                    __builder2.OpenComponent<Spaltenwahl>(47);
        __builder2.AddComponentParameter(48, "Spalten", WaehlbareSpalten);
        __builder2.AddComponentParameter(49, "Angezeigt", _istAngezeigt);
        __builder2.AddComponentParameter(50, "Stufe", _stufeZu);
        // Tells the picker whether a stored choice exists, which decides whether resetting to the
        // defaults has any effect.
        __builder2.AddComponentParameter(51, "Gemerkt", (object?)(_spaltenwahl is not null));
        __builder2.AddComponentParameter(52, "Texte", (object?)Texte);
        __builder2.AddComponentParameter(53, "Offen", SpaltenwahlOffen);
        __builder2.AddComponentParameter(54, "OffenChanged", EventCallback.Factory.Create<bool>(this, SpaltenwahlOffenSetzen));
        __builder2.AddComponentParameter(55, "Umgeschaltet", EventCallback.Factory.Create<string>(this, SpalteUmschalten));
        __builder2.AddComponentParameter(56, "Standard", EventCallback.Factory.Create(this, SpaltenStandard));
        __builder2.CloseComponent();
        }
        // The compare button belongs to single selection without checkboxes. It stays disabled
        // until two or three rows are marked.
        if (!Mehrfach && Vergleichbar && !KaestchenAktiv)
        {
            __builder2.OpenElement(57, "button");
            __builder2.AddAttribute(58, "type", "button");
            __builder2.AddAttribute(59, "class", "epos-katalog-vergleichknopf");
            __builder2.AddAttribute(60, "disabled", !VergleichFrei);
            __builder2.AddAttribute(61, "title", Vergleichkurztext);
            __builder2.AddAttribute(62, "onclick",
           EventCallback.Factory.Create<MouseEventArgs>(this, BeiVergleichen));
            __builder2.AddContent(63, Vergleichtext);
            __builder2.CloseElement();
        }
        // The reset button appears only while Stand.Gesetzt reports some search, sort or filter.
        if (Stand.Gesetzt)
        {
            __builder2.OpenElement(64, "button");
            __builder2.AddAttribute(65, "type", "button");
            __builder2.AddAttribute(66, "class", "epos-katalog-ruecksetzer");
            __builder2.AddAttribute(67, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, BeiZuruecksetzen));
            __builder2.AddContent(68, Texte.Zuruecksetzen);
            __builder2.CloseElement();
        }
        __builder2.CloseElement();
        __builder2.AddMarkupContent(69, "\r\n    ");
    }
;

    // -------------------- Vergleich --------------------

    /// <summary>
    /// Zeigt die Zeilen zu den übergebenen Schlüsseln nebeneinander an.
    /// </summary>
    public void Vergleichen(IReadOnlyList<string> schluessel)
    {
        // Compares by row keys. See VergleichenNach for order and lookup rules.
        VergleichenNach(schluessel);
    }

    /// <summary>
    /// Vergleicht gelieferte Wertsätze; jeder Satz ist eine Spalte, und sein Kopf darüber.
    /// </summary>
    /// <param name="saetze">Ein Kopf mit seinen Paaren je Wurzel — in dieser Reihenfolge als Spalten.</param>
    public void VergleichenWerte(IReadOnlyList<(string Kopf, IReadOnlyList<(string Kopf, string Wert)> Werte)> saetze)
    {
        ArgumentNullException.ThrowIfNull(saetze);
        // Fewer than two sets cannot be compared, so the call leaves the overlay and its data
        // unchanged.
        if (saetze.Count < 2)
        {
            return;
        }

        // Die Zeilen folgen dem ersten Satz. Die übrigen Sätze werden passend zur Zeile gezogen, ein Gegenstück genügt.
        var zeilen = new List<Vergleichzeile>();
        // Example: set A holds (x, 1) and (y, 2), and set B holds only (y, 2). This gives row x
        // with the values [1, –], marked as differing, and row y with [2, 2], marked as matching.
        // Names that only B has never become rows.
        foreach (var (paarname, paarwert) in saetze[0].Werte)
        {
            var werte = new List<string>();
            foreach (var satz in saetze)
            {
                var wert = "–";
                // The first pair with a matching name wins, so a duplicate name in a set
                // contributes only its first value.
                foreach (var (was, z) in satz.Werte)
                {
                    if (was == paarname)
                    {
                        wert = z;
                        break;
                    }
                }

                werte.Add(wert);
            }

            zeilen.Add(new Vergleichzeile(paarname, werte, Abweichend(werte)));
        }

        // Heads come from the sets in the order given. StateHasChanged is needed because this
        // public method is called outside the component's own event handlers.
        _vergleichKoepfe = saetze.Select(s => s.Kopf).ToList();
        _vergleich = zeilen;
        _markierhinweis = "";
        _vergleichOffen = true;
        StateHasChanged();
    }
    private IEnumerable<string> Vergleichskoepfe()
        => _vergleichKoepfe ?? Vergleichszeilen().Select(z => z.Bezeichner);

    private void VergleichenNach(IReadOnlyList<string> schluessel)
    {
        ArgumentNullException.ThrowIfNull(schluessel);

        // In der Reihenfolge der Vorgabe; unbekannte Schlüssel wirken nicht mit.
        var geraete = new List<Katalogfilterzeile>();
        // Keys are resolved against all of Zeilen, not only the filtered rows. The first row with
        // a key is taken, unknown keys are dropped, and a repeated key yields a repeated column.
        foreach (var schl in schluessel)
        {
            foreach (var zeile in Zeilen)
            {
                if (zeile.Schluessel == schl)
                {
                    geraete.Add(zeile);
                    break;
                }
            }
        }

        // Fewer than two resolved rows leave the overlay and its data as they are.
        if (geraete.Count < 2)
        {
            return;
        }

        // The heads follow the given keys, not the marks.
        _vergleichKoepfe = geraete.Select(z => z.Bezeichner).ToList();
        // With a Vergleichsparameter delegate, rows come from each device's parameter values.
        // Otherwise every profile column becomes one row.
        _vergleich = Vergleichsparameter is null ? AusSpalten(geraete) : AusParametern(geraete);
        _markierhinweis = "";
        _vergleichOffen = true;
        StateHasChanged();
    }

    // -------------------- Parameter --------------------

    /// <summary>Die gestellte Maskenbeschreibung.</summary>
    [Parameter] public Katalogfilterprofil? Profil { get; set; }

    /// <summary>Die vom Aufrufer gehaltenen Stellenwerte.</summary>
    [Parameter] public Katalogfilterstand? Filterstand { get; set; }

    /// <summary>
    /// Creates an empty filter state on first use and stores it in Filterstand, so later reads
    /// return that same object until the caller passes another one.
    /// </summary>
    private Katalogfilterstand Stand => Filterstand ??= new Katalogfilterstand();

    /// <summary>Bekommt den Bezeichner eines markierten Geräts und liefert dessen Werte für den Vergleich.</summary>
    [Parameter] public Func<string, IReadOnlyList<Parameterwert>>? Vergleichsparameter { get; set; }

    [Parameter] public IReadOnlyList<Katalogfilterzeile> Zeilen { get; set; } = Array.Empty<Katalogfilterzeile>();

    [Parameter] public string Gewaehlt { get; set; } = "";

    /// <summary>Aktuelle Auswahl per Bindung.</summary>
    [Parameter] public EventCallback<string> GewaehltChanged { get; set; }

    [Parameter] public bool Vergleichbar { get; set; } = true;

    [Parameter] public Katalogfiltertexte Texte { get; set; } = new Katalogfiltertexte();

    [Parameter] public int VirtualisierenAb { get; set; } = 120;

    /// <summary><c>true</c>: die Zeile selbst ist die Wahl.</summary>
    [Parameter] public bool ZeileIstWahl { get; set; }

    /// <summary>
    /// Mehrfach overrides ZeileIstWahl. With multi-selection, the row never acts as the selection.
    /// </summary>
    private bool ZeilenwahlAktiv => ZeileIstWahl && !Mehrfach;

    /// <summary>Eine Auswahlspalte der Art Kästchen: ein ankreuzbares Kästchen je Zeile. „Angehakt" und „Gewählt"
    /// sind getrennte Stellenwerte (<see cref="Markiert"/> und <see cref="Gewaehlt"/>). Die Tastatur bewegt weiter
    /// die gewählte Zeile, die Leertaste kreuzt sie an.</summary>
    [Parameter] public bool Kaestchen { get; set; }

    /// <summary>Die Kreuze des Aufrufers; eine neu gegebene Liste wird übernommen.</summary>
    [Parameter] public IReadOnlyList<string>? Gewaehlte { get; set; }

    /// <summary>Die Kreuze als Bindung.</summary>
    [Parameter] public EventCallback<IReadOnlyList<string>> GewaehlteChanged { get; set; }

    /// <summary>Ein Zähler des Aufrufers; ändert er sich, wird die gewählte Zeile ins Bild gerollt.</summary>
    [Parameter] public int Zeigeanlass { get; set; }

    /// <summary>
    /// Null until the first OnParametersSet, so the initial value of Zeigeanlass does not trigger a
    /// scroll.
    /// </summary>
    private int? _zeigeanlass;

    private void ZeigeanlassNachziehen()
    {
        // Only a change from a previously seen value requests scrolling. Example: 3 then 4
        // scrolls, while 4 then 4 does not.
        if (_zeigeanlass is { } alt && alt != Zeigeanlass)
        {
            _zeigen = true;
        }

        _zeigeanlass = Zeigeanlass;
    }

    /// <summary>
    /// Checkboxes exist only in single row-selection mode. With Mehrfach or without ZeileIstWahl,
    /// Kaestchen has no effect.
    /// </summary>
    private bool KaestchenAktiv => Kaestchen && ZeilenwahlAktiv;

    private void GewaehlteNachziehen()
    {
        // Only a new list reference is adopted. A list the caller changes in place without
        // replacing it is not picked up again.
        if (!KaestchenAktiv || Gewaehlte is null || ReferenceEquals(Gewaehlte, _gewaehlteGabe))
        {
            return;
        }

        _gewaehlteGabe = Gewaehlte;
        _markiert.Clear();
        _markiertMenge.Clear();
        // Duplicates are dropped and the first occurrence keeps its place. Example: ["a", "b",
        // "a"] becomes the marks ["a", "b"].
        foreach (var eintrag in Gewaehlte)
        {
            if (_markiertMenge.Add(eintrag))
            {
                _markiert.Add(eintrag);
            }
        }
    }

    private Task GewaehlteMelden()
    {
        // A copy is sent so the caller never holds the internal list. Remembering the copy lets
        // GewaehlteNachziehen ignore it when the caller passes it back.
        var neu = new List<string>(_markiert);
        _gewaehlteGabe = neu;
        return GewaehlteChanged.InvokeAsync(neu);
    }

    private Task KaestchenUmschalten(Katalogfilterzeile zeile)
    {
        var schluessel = zeile.Schluessel;
        // Toggles the key in both the set and the list, then reports the whole check list.
        if (_markiertMenge.Remove(schluessel))
        {
            _markiert.Remove(schluessel);
        }
        else
        {
            _markiertMenge.Add(schluessel);
            _markiert.Add(schluessel);
        }

        return GewaehlteMelden();
    }

    /// <summary>
    /// The count check is a quick way out before scanning every row. An empty filter result always
    /// counts as not all marked.
    /// </summary>
    private bool AlleSichtbarenMarkiert
        => _gefiltert.Count > 0 && _markiertMenge.Count >= _gefiltert.Count
            && _gefiltert.All(z => _markiertMenge.Contains(z.Schluessel));

    private Task BeiKopfkaestchen() => AlleSichtbarenMarkieren(!AlleSichtbarenMarkiert);

    /// <summary>Kreuzt oder entkreuzt die gerade gefilterten Zeilen geschlossen und meldet die Kreuzmenge zurück.
    /// Die gewählte Zeile bleibt gewählt.</summary>
    private Task AlleSichtbarenMarkieren(bool waehlen)
    {
        // Marking adds keys in filtered order. Unmarking removes only the visible keys, so marks
        // on rows hidden by the filter survive.
        if (waehlen)
        {
            foreach (var zeile in _gefiltert)
            {
                if (_markiertMenge.Add(zeile.Schluessel))
                {
                    _markiert.Add(zeile.Schluessel);
                }
            }
        }
        else
        {
            foreach (var zeile in _gefiltert)
            {
                if (_markiertMenge.Remove(zeile.Schluessel))
                {
                    _markiert.Remove(zeile.Schluessel);
                }
            }
        }

        return GewaehlteMelden();
    }

    private string Kaestchenkurztext(Katalogfilterzeile zeile)
        => string.Format(CultureInfo.CurrentCulture, Texte.KaestchenZeile, zeile.Bezeichner);

    /// <summary>Das Maß je Zeile; mit Zeilenwahl niedriger als ohne.</summary>
    private float Zeilenmass => ZeilenwahlAktiv ? ZEILENHOEHE_ZEILENWAHL : ZEILENHOEHE;

    /// <summary>Das Maß je Zeile; siehe <c>Zeilenmass</c>.</summary>
    public float Zeilenhoehe => Zeilenmass;

    /// <summary>
    /// Caches the delegates before the first render, which reads them.
    /// </summary>
    protected override void OnInitialized()
    {
        _zeilenklasse = Zeilenklasse;
        _istAngezeigt = IstAngezeigt;
        _stufeZu = StufeZu;
        _tastenfuehrung = EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste);
    }

    // -------------------- Fahrstuhl und Bewegung --------------------

    private string? Zeilenklasse(Katalogfilterzeile zeile)
    {
        // Outside row selection, only the usage class can apply, because the selected and marked
        // states are shown in the selection column instead.
        if (!ZeilenwahlAktiv)
        {
            return zeile.ImProjekt ? VERWENDET_KLASSE : null;
        }

        var basis = Zeilenklasse_(zeile);
        // Example: a selected row in the project gets "epos-zeile--gewaehlt" followed by the usage
        // class. An unselected, unmarked row in the project gets the usage class alone, and any
        // other unselected, unmarked row gets null.
        return zeile.ImProjekt ? basis is null ? VERWENDET_KLASSE : basis + " " + VERWENDET_KLASSE : basis;
    }

    private string? Zeilenklasse_(Katalogfilterzeile zeile)
    {
        var gewaehlt = zeile.Schluessel == Gewaehlt;
        // The count check skips the hash lookup when nothing is marked.
        var markiert = _markiertMenge.Count > 0 && _markiertMenge.Contains(zeile.Schluessel);
        return (gewaehlt, markiert) switch
        {
            (true, true) => "epos-zeile--gewaehlt epos-zeile--markiert",
            (true, false) => "epos-zeile--gewaehlt",
            (false, true) => "epos-zeile--markiert",
            _ => null,
        };
    }

    /// <summary>
    /// With checkboxes active, marks are check marks rather than comparison marks, so the name
    /// tooltip omits the comparison title.
    /// </summary>
    private string Namenskurztext(Katalogfilterzeile zeile)
        => KaestchenAktiv || !_markiertMenge.Contains(zeile.Schluessel)
            ? zeile.Bezeichner
            : zeile.Bezeichner + " · " + Texte.VergleichTitel;
    /// <summary>Die Zeile selbst ist die Wahl: ein Klick auf sie macht sie zur <see cref="Gewaehlt"/>. Mit Strg
    /// oder Umschalt kreuzt er sie an oder markiert sie für den Vergleich.</summary>
    private Task BeiZeilenklick(Katalogfilterzeile zeile, MouseEventArgs e)
    {
        // Modifier clicks toggle the checkbox when checkboxes exist. Otherwise they mark for
        // comparison if comparing is allowed. Every other click selects the row.
        if (KaestchenAktiv && (e.CtrlKey || e.ShiftKey))
        {
            return KaestchenUmschalten(zeile);
        }
        if (Vergleichbar && (e.CtrlKey || e.ShiftKey))
        {
            Markieren(zeile);
            return Task.CompletedTask;
        }

        return Waehlen(zeile);
    }

    private Task Waehlen(Katalogfilterzeile zeile)
    {
        // Zuerst wählen, dann melden.
        Gewaehlt = zeile.Schluessel;
        // Gewaehlt is set locally first, so the next render shows the new selection even if the
        // caller does not bind the value back.
        return GewaehltChanged.InvokeAsync(zeile.Schluessel);
    }

    /// <summary>Die Pfeiltasten, Pos1 und Ende durchwandern die gefilterten Zeilen und wählen sie.</summary>
    private async Task BeiTaste(KeyboardEventArgs e)
    {
        // No filtered rows means there is nothing to navigate to, so the key is ignored.
        var anzahl = _gefiltert.Count;
        if (anzahl == 0)
        {
            return;
        }

        // The index is -1 when nothing is selected or the selected row is filtered out. Arrow keys
        // then jump to the first row.
        var index = IndexVon(Gewaehlt);

        // Die Leertaste kreuzt an, sofern die Spalte Kästchen eingeschaltet ist — die Pfeile wählen weiter die
        // gewählte Zeile.
        if (KaestchenAktiv && (e.Key == " " || e.Key == "Spacebar"))
        {
            // Without a visible selected row, Space does nothing.
            if (index >= 0)
            {
                await KaestchenUmschalten(_gefiltert[index]);
            }

            return;
        }

        // Example with five rows: at index 4, ArrowDown gives Math.Min(5, 4) = 4, so only the
        // scroll happens. With index -1, ArrowUp gives 0. Unlisted keys yield -1 and are ignored.
        var ziel = e.Key switch
        {
            "ArrowDown" => index < 0 ? 0 : Math.Min(index + 1, anzahl - 1),
            "ArrowUp" => index < 0 ? 0 : Math.Max(index - 1, 0),
            "Home" => 0,
            "End" => anzahl - 1,
            _ => -1,
        };

        if (ziel < 0)
        {
            return;
        }

        // Die gewählte Zeile ins Bild rollen, ganz gleich, ob die Wahl sich verschiebt.
        _zeigen = true;
        if (ziel == index)
        {
            // Am Rand der Tabelle kein weiteres Gegenüber.
            return;
        }

        // Selects the target row and reports it through GewaehltChanged. The scroll follows on the
        // next after-render pass.
        await Waehlen(_gefiltert[ziel]);
    }

    /// <summary>
    /// Linear search over the filtered rows. It returns the first match, or -1 if none.
    /// </summary>
    private int IndexVon(string schluessel)
    {
        for (var i = 0; i < _gefiltert.Count; i++)
        {
            if (_gefiltert[i].Schluessel == schluessel)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// JS work is done only in row-selection mode and after the grid instance has been captured.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!ZeilenwahlAktiv || _raster is null)
        {
            return;
        }

        // Any JS failure is swallowed, including a failed import. Because _angemeldet and _zeigen
        // are already cleared, neither step is retried.
        try
        {
            if (!_angemeldet)
            {
                _angemeldet = true;
                _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
                if (_modul is not null)
                {
                    // Passes the grid's Huelle to the module's anmelden function once, right after
                    // a successful import.
                    await _modul.InvokeVoidAsync("anmelden", _raster.Huelle);
                }
            }

            if (_zeigen)
            {
                _zeigen = false;
                // The index is taken in the filtered list, which matches the rows the grid
                // renders. Together with the row height, it is handed to zeileZeigen.
                var index = IndexVon(Gewaehlt);
                if (_modul is not null && index >= 0)
                {
                    await _modul.InvokeVoidAsync("zeileZeigen", _raster.Huelle, index, Zeilenmass);
                }
            }
        }
        catch (Exception)
        {
            // Die Browservorgabe bleibt wirksam.
        }
    }

    /// <summary>
    /// Unregisters the list selection first, and then releases the JS module if one was imported.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        KiWahlAbmelden();
        if (_modul is null)
        {
            return;
        }

        try
        {
            await _modul.DisposeAsync();
        }
        catch (Exception)
        {
            // Das Gerüst ist weg; die Browservorgabe fällt mit ihm zusammen.
        }
    }

    // -------------------- Mehrfachauswahl --------------------

    [Parameter] public bool Mehrfach { get; set; }

    /// <summary>Ob eine Zeile in der Mehrfachauswahl gewählt ist.</summary>
    [Parameter] public Func<Katalogfilterzeile, bool>? IstGewaehlt { get; set; }

    /// <summary>Meldet einen Klick auf die Wahlzelle mit Zeile, Zeilennummer und Tasten.</summary>
    [Parameter] public EventCallback<Mehrfachklick> Mehrfachwahl { get; set; }

    /// <summary>Doppelklick auf eine Zeile: der Aufruf, statt zuerst zu wählen und dann den Knopf zu suchen.</summary>
    [Parameter] public EventCallback<Katalogfilterzeile> Doppelklick { get; set; }

    /// <summary>Ein Griff je Zeile öffnet die zeilenbezogene Änderung.</summary>
    [Parameter] public EventCallback<Katalogfilterzeile> Bearbeiten { get; set; }

    /// <summary>Hinweis am Griff.</summary>
    [Parameter] public string? BearbeitenHinweis { get; set; }

    /// <summary>Der Griff macht die Zeile zur Wahl und öffnet dann die Änderung.</summary>
    private async Task BeiStift(Katalogfilterzeile zeile)
    {
        // Makes the row the selection before opening the edit, so the caller sees the new
        // selection when Bearbeiten runs.
        if (zeile.Schluessel != Gewaehlt)
        {
            await Waehlen(zeile);
        }

        await Bearbeiten.InvokeAsync(zeile);
    }

    /// <summary>Meldet „alle wählen" beziehungsweise „alle abwählen" für die sichtbaren Zeilen.</summary>
    [Parameter] public EventCallback<Mehrfachalle> Allewahl { get; set; }

    /// <summary>Meldet, dass sich die sichtbare Zeilenmenge geändert hat.</summary>
    [Parameter] public EventCallback Gefiltert { get; set; }

    /// <summary>Zusätzliches Werkzeug in der Suchzeile.</summary>
    [Parameter] public RenderFragment? Werkzeug { get; set; }

    /// <summary>Die markierten Schlüssel.</summary>
    public IReadOnlyList<string> Markiert => _markiert;

    /// <summary>
    /// Index is the row's position in the filtered rows, or -1 when the row is not among them.
    /// </summary>
    public sealed record Mehrfachklick(Katalogfilterzeile Zeile, int Index,
        bool Strg, bool Umschalt);

    public sealed record Mehrfachalle(bool Waehlen, IReadOnlyList<Katalogfilterzeile> Zeilen);

    /// <summary>
    /// One comparison line: a label, one value per compared device, and whether any value differs
    /// from the first.
    /// </summary>
    public sealed record Vergleichzeile(string Name, IReadOnlyList<string> Werte, bool Abweichend);

    // -------------------- Vorgang der Ansicht — Textgestalt --------------------

    public bool VergleichOffen => _vergleichOffen;
    public IReadOnlyList<Vergleichzeile> Vergleich => _vergleich;
    public string Markierhinweis => _markierhinweis;
    public IReadOnlyList<Katalogfilterzeile> Angezeigt => _gefiltert;
    public string OffenesPopover => _offen;
    /// <summary>
    /// Virtualization switches on at the threshold. With the default of 120, 119 filtered rows
    /// render plainly and 120 rows are virtualized.
    /// </summary>
    public bool Virtualisiert => _gefiltert.Count >= VirtualisierenAb;

    /// <summary>Zählt, wie oft der Rahmen die Ansicht neu zurückgegeben hat.</summary>
    public int Zeichenlaeufe { get; private set; }

    /// <summary>Zählt, wie oft das Ergebnis der Filterung neu zustande gekommen ist.</summary>
    public int Neurechnungen { get; private set; }

    /// <summary>
    /// Counts every completed render and then aligns the list-selection registration with the
    /// current parameters.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        Zeichenlaeufe++;
        KiWahlNachziehen();
    }

    protected override void OnParametersSet()
    {
        // Caller data is adopted first. The column choice is loaded before refiltering, because
        // RaengeRechnen inside Neuberechnen depends on it.
        GewaehlteNachziehen();
        ZeigeanlassNachziehen();

        var spaltenwechsel = SpaltenwahlLaden();

        Neuberechnen();
        if (spaltenwechsel)
        {
            // Die geänderte Spaltenwahl allein verlangt neue Rangstufen.
            RaengeRechnen();
        }
    }

    /// <summary>Rechnet die gefilterte Menge allein aus Zeilenmenge und Filterstand neu.</summary>
    private void Neuberechnen()
    {
        // Neu nur rechnen, wenn sich etwas geändert hat, das den gefilterten Bestand berührt.
        if (!EtwasGeaendert())
        {
            return;
        }

        // Counts every run that found changed inputs, even when the resulting row set turns out
        // identical.
        Neurechnungen++;
        // Ranks are recomputed before filtering. They depend on rows, profile and the filtered or
        // sorted columns, not on the filter result.
        RaengeRechnen();
        // Without a profile, every row is shown unfiltered.
        var neue = Profil is null ? (IReadOnlyList<Katalogfilterzeile>)Zeilen : Katalogfilter.Anwenden(Profil, Zeilen, Stand);
        // An identical result keeps the previous list and queryable, so the grid receives the same
        // row source as before.
        if (GleicheMenge(neue, _gefiltert))
        {
            return;
        }

        _gefiltert = neue;
        // Das Raster erwartet eine abfragbare Menge.
        _rasterzeilen = neue.AsQueryable();
    }

    /// <summary>Prüft, ob die gefilterte Menge neu gerechnet werden muss — also ob Zeilenmenge, Profil, Suche,
    /// Sortierung oder ein Filter seit der letzten Rechnung anders aussehen.</summary>
    private bool EtwasGeaendert()
    {
        // Snapshot comparison. Replacing the row list, changing its count, or changing the
        // profile, the state object, the search, the sort or the filter count forces a refilter.
        // Replacing one element of the same list at the same count is not detected.
        var spalten = Profil?.Spalten.Count ?? 0;
        if (ReferenceEquals(Zeilen, _abzugZeilen) && (Zeilen?.Count ?? 0) == _abzugZeilenzahl
            && ReferenceEquals(Profil, _abzugProfil) && ReferenceEquals(Stand, _abzugStand)
            && string.Equals(Stand.Suche ?? "", _abzugSuche, StringComparison.Ordinal)
            && string.Equals(Stand.Sortierspalte ?? "", _abzugSortierspalte, StringComparison.Ordinal)
            && Stand.Aufsteigend == _abzugAufsteigend && Stand.Anzahl == _abzugFilterzahl
            && _abzugAusdruecke.Length == spalten)
        {
            var geaendert = false;
            if (Profil is not null)
            {
                for (var i = 0; i < spalten; i++)
                {
                    // Expressions are compared per profile column and ordinally, so a change only
                    // in letter case also counts as a change.
                    if (!string.Equals(Stand.Ausdruck(Profil.Spalten[i].Schluessel), _abzugAusdruecke[i], StringComparison.Ordinal))
                    {
                        geaendert = true;
                        break;
                    }
                }
            }

            if (!geaendert)
            {
                return false;
            }
        }

        // The snapshot is taken only when a change was found, and afterwards it describes the
        // inputs of this refilter.
        _abzugZeilen = Zeilen;
        _abzugZeilenzahl = Zeilen?.Count ?? 0;
        _abzugProfil = Profil;
        _abzugStand = Stand;
        _abzugSuche = Stand.Suche ?? "";
        _abzugSortierspalte = Stand.Sortierspalte ?? "";
        _abzugAufsteigend = Stand.Aufsteigend;
        _abzugFilterzahl = Stand.Anzahl;
        var ausdruecke = new string[spalten];
        for (var i = 0; i < spalten; i++)
        {
            ausdruecke[i] = Stand.Ausdruck(Profil!.Spalten[i].Schluessel);
        }

        _abzugAusdruecke = ausdruecke;
        return true;
    }

    /// <summary>
    /// Two lists count as equal only when they hold the same instances in the same order. Equal
    /// contents in different objects count as different.
    /// </summary>
    private static bool GleicheMenge(IReadOnlyList<Katalogfilterzeile> a, IReadOnlyList<Katalogfilterzeile> b)
    {
        if (ReferenceEquals(a, b))
        {
            return true;
        }

        if (a is null || b is null || a.Count != b.Count)
        {
            return false;
        }

        for (var i = 0; i < a.Count; i++)
        {
            if (!ReferenceEquals(a[i], b[i]))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Fills Texte.Treffer with the filtered count and the total count, each grouped per the
    /// current culture.
    /// </summary>
    private string Trefferzeile =>
        string.Format(CultureInfo.CurrentCulture, Texte.Treffer,
            _gefiltert.Count.ToString("N0", CultureInfo.CurrentCulture),
            Zeilen.Count.ToString("N0", CultureInfo.CurrentCulture));

    /// <summary>Die Kurzform der Trefferzeile, sofern die Trefferzeile mit ihr beginnt; sonst die ganze Zeile.</summary>
    private string Trefferzahl
    {
        get
        {
            // Example: if the full line is "12 of 40 hits" and the short pattern gives "12 of 40",
            // then Trefferzahl is "12 of 40" and Trefferwort is " hits". If the full line does not
            // start with the short form, Trefferzahl is the whole line and Trefferwort is empty.
            var kurz = string.Format(CultureInfo.CurrentCulture, Texte.TrefferKurz,
                _gefiltert.Count.ToString("N0", CultureInfo.CurrentCulture),
                Zeilen.Count.ToString("N0", CultureInfo.CurrentCulture));
            return Trefferzeile.StartsWith(kurz, StringComparison.Ordinal) ? kurz : Trefferzeile;
        }
    }

    /// <summary>Der Rest der Trefferzeile hinter der Zahl.</summary>
    private string Trefferwort => Trefferzeile[Trefferzahl.Length..];

    private Task BeiSuche(ChangeEventArgs e)
    {
        // A null value becomes an empty search. Any open popover closes, the rows are refiltered,
        // and the caller is notified.
        Stand.Suche = e.Value?.ToString() ?? "";
        _offen = "";
        Neuberechnen();
        return Gefiltert.InvokeAsync();
    }

    private Task BeiZuruecksetzen()
    {
        // Clears the shared state through Stand, then refilters and notifies, just as a search
        // change does.
        Stand.Zuruecksetzen();
        _offen = "";
        Neuberechnen();
        return Gefiltert.InvokeAsync();
    }

    private void BeiTrichter(Katalogspalte spalte)
    {
        // Clicking the open column's funnel closes its popover, and clicking another column's
        // funnel moves the popover there.
        _offen = _offen == spalte.Schluessel ? "" : spalte.Schluessel;
    }

    private void SchliessePopover() => _offen = "";

    private Task BeiFilter(Katalogspalte spalte, string ausdruck)
    {
        // The popover stays open here, so typing in the filter field continues without
        // interruption.
        Stand.Setzen(spalte.Schluessel, ausdruck);
        Neuberechnen();
        return Gefiltert.InvokeAsync();
    }

    private Task BeiSortieren(Katalogspalte spalte)
    {
        // Stand decides the new sort column and direction. The open popover closes before
        // refiltering.
        Stand.Sortieren(spalte.Schluessel);
        _offen = "";
        Neuberechnen();
        return Gefiltert.InvokeAsync();
    }

    /// <summary>
    /// Unsorted columns show a neutral sign. The sorted column shows up or down depending on
    /// Aufsteigend.
    /// </summary>
    private string Sortierzeichen(Katalogspalte spalte)
        => Stand.Sortierspalte != spalte.Schluessel ? "⇅" : Stand.Aufsteigend ? "▲" : "▼";

    private string Trichterklasse(Katalogspalte spalte)
        => Stand.Gefiltert(spalte.Schluessel) ? "epos-trichter epos-trichter--gesetzt" : "epos-trichter";

    private string Trichterkurztext(Katalogspalte spalte)
        => Kurztext(Stand.Gefiltert(spalte.Schluessel) ? Texte.TrichterGesetzt : Texte.Trichter, spalte);

    /// <summary>
    /// A missing pattern falls back to "{0}", so only the column head is shown.
    /// </summary>
    private static string Kurztext(string? muster, Katalogspalte spalte)
        => string.Format(CultureInfo.CurrentCulture, muster ?? "{0}", spalte.Kopftext);

    /// <summary>Die ausgeschriebene Beschriftung der Kopftaste, sofern die Spalte eine hat.</summary>
    private static string? Langtitel(Katalogspalte spalte) => spalte.HatLangtext ? spalte.Langtext : null;

    /// <summary>
    /// With a long text, the sort label names both texts, for example a long text "Nominal power"
    /// with head "P" becomes "Nominal power (P)" inside the pattern.
    /// </summary>
    private string Sortiername(Katalogspalte spalte)
        => !spalte.HatLangtext ? Kurztext(Texte.Sortieren, spalte)
            : string.Format(CultureInfo.CurrentCulture, Texte.Sortieren ?? "{0}", spalte.Langtext + " (" + spalte.Kopftext + ")");

    private string Platzhalter(Katalogspalte spalte)
        => spalte.Art == Katalogspaltenart.Zahl ? Texte.PlatzhalterZahl : Texte.PlatzhalterText;

    /// <summary>Der Hinweis nennt bei Zahlenspalten das Suchmuster; bei Textspalten bleibt er leer.</summary>
    private string Hinweis(Katalogspalte spalte)
        => spalte.Art == Katalogspaltenart.Zahl ? Texte.PlatzhalterZahl : "";

    /// <summary>
    /// Example: a right-aligned, filtered column that is neither elastic nor limited, with rank 2
    /// and stage 3, gets "epos-spalte-zahl epos-spalte--gefiltert epos-spalte-rang2
    /// epos-spalte-ab-3". A stage of 0 adds no ab class.
    /// </summary>
    private string Spaltenklasse(Katalogspalte spalte)
    {
        var klasse = spalte.Rechtsbuendig ? "epos-spalte-zahl" : "epos-spalte-text";
        if (Stand.Gefiltert(spalte.Schluessel))
        {
            klasse += " epos-spalte--gefiltert";
        }

        if (Spaltenraenge.IstElastisch(spalte))
        {
            klasse += " epos-spalte--bezeichner";
        }
        else if (Spaltenraenge.IstBegrenzt(spalte))
        {
            klasse += " epos-spalte--begrenzt";
        }

        if (_hatRaenge)
        {
            klasse += " epos-spalte-rang" + ((int)spalte.Rang).ToString(CultureInfo.InvariantCulture);
            if (_stufen.TryGetValue(spalte.Schluessel, out var stufe) && stufe > 0)
            {
                klasse += " epos-spalte-ab-" + stufe.ToString(CultureInfo.InvariantCulture);
            }

            if (_balkenErsatz.Length > 0 && spalte.Schluessel == _balkenErsatz)
            {
                klasse += " epos-balken-ab-" + _balkenAb.ToString(CultureInfo.InvariantCulture);
            }
        }

        return klasse;
    }

    /// <summary>Die gesperrte Zelle trägt die Klasse <c>.epos-gesperrt</c>.</summary>
    private static string Zellenklasse(Katalogfilterzeile zeile)
        => zeile.Geschuetzt ? "epos-gesperrt" : "";

    // -------------------- Spaltenwahl --------------------

    /// <summary>Der umgebende Auswahlrahmen.</summary>
    [CascadingParameter] public Zweispaltenauswahl? Auswahlrahmen { get; set; }

    /// <summary>Je Katalogart getrennt, wie die Aufrufer sie festlegen — eine Anlagenwahl ist eine andere Liste als
    /// eine Katalogliste. Ohne Angabe liegt die Gabe auf dem Namen des aufrufenden Auswahlrahmens.</summary>
    [Parameter] public string? Spaltenwahlname { get; set; }

    /// <summary>
    /// An explicit name wins. Otherwise the surrounding frame's dialog name is used, or an empty
    /// string, which disables the column picker.
    /// </summary>
    private string SpaltenwahlName
        => string.IsNullOrEmpty(Spaltenwahlname) ? Auswahlrahmen?.Dialogname ?? "" : Spaltenwahlname;

    /// <summary>
    /// Settings key under which the column choice is read, written and deleted.
    /// </summary>
    public string Spaltenschluessel => SPALTEN_PRAEFIX + SpaltenwahlName;

    /// <summary>
    /// Returns 0 whenever ranks do not apply or the column has no stage entry.
    /// </summary>
    private int StufeZu(Katalogspalte spalte)
        => _hatRaenge && _stufen.TryGetValue(spalte.Schluessel, out var stufe) ? stufe : 0;

    public IReadOnlyList<string> AngezeigteSpalten => _angezeigt.Select(s => s.Schluessel).ToList();

    public bool SpaltenGewaehlt => _spaltenwahl is not null;

    public bool SpaltenwahlOffen { get; private set; }

    /// <summary>
    /// Only records the picker's open state for the next render, and nothing else changes.
    /// </summary>
    private Task SpaltenwahlOffenSetzen(bool offen)
    {
        SpaltenwahlOffen = offen;
        return Task.CompletedTask;
    }

    private bool SpaltenwahlAktiv => SpaltenwahlName.Length > 0 && WaehlbareSpalten.Count > 0;

    /// <summary>
    /// Elastic columns are never offered in the picker, because Sichtbar always shows them.
    /// </summary>
    private IReadOnlyList<Katalogspalte> WaehlbareSpalten
        => Profil is null ? [] : Profil.Spalten.Where(s => !Spaltenraenge.IstElastisch(s)).ToList();

    private bool IstAngezeigt(Katalogspalte spalte) => _angezeigtMenge.Contains(spalte.Schluessel);

    private bool Sichtbar(Katalogspalte spalte)
    {
        if (Spaltenraenge.IstElastisch(spalte))
        {
            return true;
        }

        // A stored choice lists exactly the shown selectable columns. Without one, a column is
        // shown unless StandardAus is set.
        return _spaltenwahl is not null ? _spaltenwahl.Contains(spalte.Schluessel) : !spalte.StandardAus;
    }

    private void AngezeigteRechnen()
    {
        // Keeps profile order and refills the key set so that IstAngezeigt agrees with the list.
        _angezeigt = Profil is null ? [] : Profil.Spalten.Where(Sichtbar).ToList();
        _angezeigtMenge.Clear();
        foreach (var spalte in _angezeigt)
        {
            _angezeigtMenge.Add(spalte.Schluessel);
        }
    }

    /// <summary>Lädt die gemerkte Spaltenwahl, sobald sich der Name der Spaltenwahl geändert hat. Sie liegt im
    /// Einstellungsspeicher, nicht im Filterstand. Rückgabe: hat sich die Auswahl geändert?</summary>
    private bool SpaltenwahlLaden()
    {
        // Runs on every parameter pass but reads the settings only when the name changes. An empty
        // name leaves no stored choice and still reports a change.
        var name = SpaltenwahlName;
        if (name == _spaltenwahlFuer)
        {
            return false;
        }

        _spaltenwahlFuer = name;
        _spaltenwahl = null;
        if (name.Length == 0)
        {
            return true;
        }

        string? gelesen = null;
        try
        {
            // A failing read is treated like an empty value, so the default columns apply.
            gelesen = WindowsFormsApplication1.Dienste.Einstellungen?.Lies(Spaltenschluessel);
        }
        catch (Exception)
        {
            gelesen = null;
        }

        if (string.IsNullOrWhiteSpace(gelesen))
        {
            return true;
        }

        // Example: "a, b,,c" becomes {a, b, c}. A stored "," yields an empty set, which hides
        // every selectable column instead of falling back to the defaults.
        _spaltenwahl = new HashSet<string>(
            gelesen.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries),
            StringComparer.Ordinal);
        return true;
    }

    /// <summary>Schaltet eine ausblendbare Spalte um und merkt die neue Auswahl je Katalogart.</summary>
    private void SpalteUmschalten(string schluessel)
    {
        // Starts from the selectable columns shown right now, so stale keys in an old stored
        // choice are dropped. Then the given key is toggled.
        var neu = new HashSet<string>(StringComparer.Ordinal);
        foreach (var spalte in WaehlbareSpalten)
        {
            if (_angezeigtMenge.Contains(spalte.Schluessel))
            {
                neu.Add(spalte.Schluessel);
            }
        }

        if (!neu.Remove(schluessel))
        {
            neu.Add(schluessel);
        }

        _spaltenwahl = neu;
        // Stores keys in profile order. An empty choice is written as "," so the next load
        // restores an empty choice rather than the defaults.
        var text = string.Join(",", WaehlbareSpalten.Where(s => neu.Contains(s.Schluessel)).Select(s => s.Schluessel));
        try
        {
            WindowsFormsApplication1.Dienste.Einstellungen?.Schreib(Spaltenschluessel, text.Length == 0 ? "," : text);
        }
        catch (Exception)
        {
            // Der Einstellungsspeicher bleibt geschlossen; die Wahl gilt bis zum nächsten Start.
        }

        // Closes any filter popover and rebuilds the visible columns. A stored choice also turns
        // rank stages off.
        _offen = "";
        RaengeRechnen();
    }

    private void SpaltenStandard()
    {
        // Drops the choice and deletes the stored value, so visibility falls back to StandardAus
        // and rank stages can apply again.
        _spaltenwahl = null;
        SpaltenwahlOffen = false;
        try
        {
            WindowsFormsApplication1.Dienste.Einstellungen?.Loesche(Spaltenschluessel);
        }
        catch (Exception)
        {
            // Der Einstellungsspeicher bleibt geschlossen; die Wahl gilt bis zum nächsten Start.
        }

        RaengeRechnen();
    }

    private bool HatVerwendete
    {
        get
        {
            // Scans all rows, ignoring the filter, and stops at the first row in the project.
            if (Zeilen is null)
            {
                return false;
            }

            foreach (var zeile in Zeilen)
            {
                if (zeile.ImProjekt)
                {
                    return true;
                }
            }

            return false;
        }
    }

    private RenderFragment Verwendungsmarke => __builder2 =>
    {
        __builder2.OpenElement(0, "span");
        __builder2.AddAttribute(1, "class", "epos-verwendet-marke");
        __builder2.AddAttribute(2, "role", "img");
        __builder2.AddAttribute(3, "title", Texte.VerwendetHinweis);
        __builder2.AddAttribute(4, "aria-label", Texte.VerwendetHinweis);
        __builder2.CloseElement();
    }
;

    /// <summary>
    /// Example: ranks active in checkbox mode without a stored choice gives "epos-katalogliste
    /// epos-katalogliste--raenge epos-katalogliste--zeilenwahl epos-katalogliste--kaestchen".
    /// </summary>
    private string Wurzelklasse
        => (_hatRaenge ? "epos-katalogliste epos-katalogliste--raenge" : "epos-katalogliste")
            + (ZeilenwahlAktiv ? " epos-katalogliste--zeilenwahl" : "")
            + (KaestchenAktiv ? " epos-katalogliste--kaestchen" : "")
            + (_spaltenwahl is not null ? " epos-katalogliste--spaltenwahl" : "");

    /// <summary>Die Rangstufe je Spalte.</summary>
    public IReadOnlyDictionary<string, int> Stufen => _stufen;

    private void RaengeRechnen()
    {
        // The visible columns are always rebuilt first, even when ranks turn out not to apply.
        AngezeigteRechnen();
        _hatRaenge = _spaltenwahl is null && Spaltenraenge.HatRaenge(_angezeigt);
        if (Profil is null || !_hatRaenge)
        {
            _stufen = new Dictionary<string, int>();
            return;
        }

        // Lengths are recomputed only for a new row list, a changed row count or a new profile.
        // Filter or sort changes reuse the cache.
        if (!ReferenceEquals(Zeilen, _laengenZeilen) || (Zeilen?.Count ?? 0) != _laengenZahl
            || !ReferenceEquals(Profil, _laengenProfil))
        {
            _laengen = Spaltenraenge.Laengen(Profil, Zeilen ?? []);
            _laengenZeilen = Zeilen;
            _laengenZahl = Zeilen?.Count ?? 0;
            _laengenProfil = Profil;
        }

        // The last argument is true outside plain row selection, meaning with a selection column
        // or with checkboxes.
        _stufen = Spaltenraenge.Stufen(_angezeigt, _laengen, Festgehalten, !ZeilenwahlAktiv || KaestchenAktiv);
        BalkenErsatzRechnen();
    }

    private void BalkenErsatzRechnen()
    {
        _balkenErsatz = "";
        _balkenAb = 0;
        // Only plain row selection with at least two visible columns qualifies. A first column
        // without a positive stage leaves no column with the class.
        if (!ZeilenwahlAktiv || KaestchenAktiv || Profil is null || _angezeigt.Count < 2)
        {
            return;
        }

        if (!_stufen.TryGetValue(_angezeigt[0].Schluessel, out var ab) || ab <= 0)
        {
            return;
        }

        // Example: if the first column has stage 2 and the third column is the first with stage 0,
        // the third column gets "epos-balken-ab-2". Columns without a stage entry are skipped.
        foreach (var spalte in _angezeigt)
        {
            if (_stufen.TryGetValue(spalte.Schluessel, out var stufe) && stufe == 0)
            {
                _balkenErsatz = spalte.Schluessel;
                _balkenAb = ab;
                return;
            }
        }
    }

    /// <summary>Gefilterte oder sortierte Spalten bleiben stehen.</summary>
    private bool Festgehalten(Katalogspalte spalte)
        => Stand.Gefiltert(spalte.Schluessel) || Stand.Sortierspalte == spalte.Schluessel;

    private static string? Zellkurztext(Katalogspalte spalte, Katalogfilterzeile zeile)
    {
        // Tooltips exist only for elastic or limited columns. Empty text and a single dash produce
        // no tooltip.
        if (!Spaltenraenge.IstElastisch(spalte) && !Spaltenraenge.IstBegrenzt(spalte))
        {
            return null;
        }

        var text = zeile.Text(spalte.Schluessel);
        return text.Length == 0 || text == "–" ? null : text;
    }

    /// <summary>
    /// Set by BeiTastenwahl when a modifier click marked the row. If BeiZeile arrives while the
    /// flag is set, it consumes the flag once and leaves the selection unchanged.
    /// </summary>
    private bool _tastenklick;

    private Task BeiZeile(Katalogfilterzeile zeile)
    {
        if (_tastenklick)
        {
            _tastenklick = false;
            return Task.CompletedTask;
        }

        // Same order as Waehlen: set locally, then report.
        Gewaehlt = zeile.Schluessel;
        return GewaehltChanged.InvokeAsync(zeile.Schluessel);
    }

    // -------------------- Mehrfachauswahl --------------------

    private bool AlleSichtbarenGewaehlt
        => _gefiltert.Count > 0 && IstGewaehlt is not null && _gefiltert.All(IstGewaehlt);

    /// <summary>
    /// Sends the opposite of the current all-selected state together with the filtered rows. The
    /// caller applies it through its own state.
    /// </summary>
    private Task BeiAllewahl() => Allewahl.InvokeAsync(new Mehrfachalle(!AlleSichtbarenGewaehlt, _gefiltert));

    /// <summary>Ist mit Kästchen und mit Mehrfachauswahl samt Allewahl anzumelden — nicht aber bei einfacher Zeilenwahl.</summary>
    private bool KiWahlAktiv => KaestchenAktiv || (Mehrfach && Allewahl.HasDelegate);

    /// <summary>
    /// Called after each render. It registers once when the list selection becomes active and
    /// unregisters as soon as it no longer applies.
    /// </summary>
    private void KiWahlNachziehen()
    {
        if (KiWahlAktiv && _kiWahl is null)
        {
            // AlleSetzen is routed through InvokeAsync, so it runs on the component's dispatcher
            // even when called from outside a UI event.
            _kiWahl = KiMaskenbruecke.ListenwahlAnmelden(KiKatalogwahl.Zugaenge(new KiKatalogwahlQuelle
            {
                Sichtbar = () => _gefiltert.Count,
                Gewaehlt = KiGewaehlt,
                AlleSetzen = w => InvokeAsync(() => KiAlleSetzen(w)),
            }));
        }
        else if (!KiWahlAktiv)
        {
            KiWahlAbmelden();
        }
    }

    private void KiWahlAbmelden()
    {
        // Does nothing when not registered, so DisposeAsync and repeated calls can invoke it
        // freely.
        if (_kiWahl is null)
        {
            return;
        }

        KiMaskenbruecke.ListenwahlAbmelden(_kiWahl);
        _kiWahl = null;
    }

    /// <summary>Der wirksame Wahlstand: das Angehakte mit Kästchen, sonst das Gewählte der Mehrfachauswahl.</summary>
    private int KiGewaehlt()
    {
        // With checkboxes, counts visible checked rows. Otherwise it counts visible rows that the
        // caller's IstGewaehlt reports, or 0 without that delegate.
        if (KaestchenAktiv)
        {
            return _gefiltert.Count(z => _markiertMenge.Contains(z.Schluessel));
        }

        return IstGewaehlt is not null ? _gefiltert.Count(IstGewaehlt) : 0;
    }

    /// <summary>
    /// Applies to visible rows only. StateHasChanged is needed because this runs outside the
    /// component's own event handling.
    /// </summary>
    private async Task KiAlleSetzen(bool waehlen)
    {
        if (KaestchenAktiv)
        {
            await AlleSichtbarenMarkieren(waehlen);
        }
        else if (Mehrfach && Allewahl.HasDelegate)
        {
            await Allewahl.InvokeAsync(new Mehrfachalle(waehlen, _gefiltert));
        }

        StateHasChanged();
    }

    private Task BeiMehrfachwahl(Katalogfilterzeile zeile, Zeilenwahl.Zeilenklick klick)
    {
        var index = -1;
        // The position is found by reference in the filtered rows, and -1 means the row is not
        // currently visible.
        for (var i = 0; i < _gefiltert.Count; i++)
        {
            if (ReferenceEquals(_gefiltert[i], zeile))
            {
                index = i;
                break;
            }
        }

        return Mehrfachwahl.InvokeAsync(new Mehrfachklick(zeile, index, klick.Strg, klick.Umschalt));
    }

    private void BeiTastenwahl(Katalogfilterzeile zeile, Zeilenwahl.Zeilenklick klick)
    {
        // Any non-modifier click clears the flag. That way only a modifier click suppresses the
        // following selection event.
        _tastenklick = Vergleichbar && (klick.Strg || klick.Umschalt);
        if (!_tastenklick)
        {
            return;
        }

        Markieren(zeile);
    }

    // -------------------- Vergleich --------------------

    private string _markierhinweis = "";

    /// <summary>
    /// Clicking a marked row unmarks it. With three marks present, a fourth is refused and the
    /// limit hint is shown. Any other click clears the hint.
    /// </summary>
    private void Markieren(Katalogfilterzeile zeile)
    {
        _markierhinweis = "";
        var schluessel = zeile.Schluessel;
        if (_markiert.Remove(schluessel))
        {
            _markiertMenge.Remove(schluessel);
            return;
        }

        if (_markiert.Count >= HOECHSTENS)
        {
            _markierhinweis = Texte.VergleichGrenze;
            return;
        }

        _markiert.Add(schluessel);
        _markiertMenge.Add(schluessel);
    }

    private bool VergleichFrei => _markiert.Count >= 2 && _markiert.Count <= HOECHSTENS;

    /// <summary>
    /// No marks show the plain label. With two marks, the label gets VergleichMarkiert formatted
    /// with 2 in parentheses.
    /// </summary>
    private string Vergleichtext
        => _markiert.Count == 0 ? Texte.Vergleichen
            : Texte.Vergleichen + " (" + string.Format(CultureInfo.CurrentCulture, Texte.VergleichMarkiert, _markiert.Count) + ")";

    private string Vergleichkurztext => VergleichFrei ? Texte.Vergleichen : Texte.VergleichHinweis;

    /// <summary>Die markierten Zeilen in der Folge des Markierens.</summary>
    private IReadOnlyList<Katalogfilterzeile> Vergleichszeilen()
    {
        // Keeps the marking order and looks rows up in all of Zeilen. Marks whose row no longer
        // exists are skipped.
        var treffer = new List<Katalogfilterzeile>();
        foreach (var schl in _markiert)
        {
            foreach (var zeile in Zeilen)
            {
                if (zeile.Schluessel == schl)
                {
                    treffer.Add(zeile);
                    break;
                }
            }
        }

        return treffer;
    }

    private void BeiVergleichen()
    {
        // Fails silently unless two or three marks exist and at least two of them still resolve to
        // rows.
        if (!VergleichFrei)
        {
            return;
        }

        var geraete = Vergleichszeilen();
        if (geraete.Count < 2)
        {
            return;
        }

        // Clears explicit heads, so the overlay names its columns after the marked rows.
        _vergleichKoepfe = null;
        _vergleich = Vergleichsparameter is null ? AusSpalten(geraete) : AusParametern(geraete);
        _markierhinweis = "";
        _vergleichOffen = true;
    }

    private List<Vergleichzeile> AusParametern(IReadOnlyList<Katalogfilterzeile> geraete)
    {
        var saetze = new List<IReadOnlyList<Parameterwert>>();
        foreach (var geraet in geraete)
        {
            // Calls the delegate once per device with its Bezeichner. A null result counts as an
            // empty value set.
            saetze.Add(Vergleichsparameter!(geraet.Bezeichner) ?? []);
        }

        // Die Zeilen folgen dem ersten Gerät. Die übrigen Geräte werden passend zur Zeile gezogen, ein Gegenstück genügt.
        var zeilen = new List<Vergleichzeile>();
        // Rows follow the first device's values. Others are matched by their Spalte and show a
        // dash where missing, and an empty first set yields no rows.
        foreach (var paar in saetze[0])
        {
            var werte = new List<string>();
            foreach (var satz in saetze)
            {
                werte.Add(Wert(satz, paar.Eintrag.Spalte));
            }

            zeilen.Add(new Vergleichzeile(Beschriftung(paar.Eintrag), werte, Abweichend(werte)));
        }

        return zeilen;
    }

    private static string Wert(IReadOnlyList<Parameterwert> satz, string spalte)
    {
        foreach (var paar in satz)
        {
            // The first pair with a matching Spalte wins.
            if (paar.Eintrag.Spalte == spalte)
            {
                return paar.Wert;
            }
        }

        return "–";
    }

    /// <summary>
    /// Example: display text "Height" with unit "mm" becomes "Height [mm]". An empty unit leaves
    /// the text unchanged.
    /// </summary>
    private static string Beschriftung(ParameterEintrag eintrag)
        => eintrag.Einheit.Length > 0 ? eintrag.Anzeigetext + " [" + eintrag.Einheit + "]" : eintrag.Anzeigetext;

    private List<Vergleichzeile> AusSpalten(IReadOnlyList<Katalogfilterzeile> geraete)
    {
        var zeilen = new List<Vergleichzeile>();
        // Uses every profile column, including columns the picker currently hides.
        foreach (var spalte in Profil!.Spalten)
        {
            var werte = new List<string>();
            foreach (var zeile in geraete)
            {
                werte.Add(zeile.Text(spalte.Schluessel));
            }

            zeilen.Add(new Vergleichzeile(spalte.Kopftext, werte, Abweichend(werte)));
        }

        return zeilen;
    }

    private static bool Abweichend(IReadOnlyList<string> werte)
    {
        // Compares each value ordinally with the first. "1,0" and "1.0" therefore differ, while a
        // single value never differs.
        for (var i = 1; i < werte.Count; i++)
        {
            if (!string.Equals(werte[0], werte[i], StringComparison.Ordinal))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Maps a comparison line to the class for differing or matching values.
    /// </summary>
    private static string Vergleichsklasse(Vergleichzeile v) => v.Abweichend ? "epos-vergleich--abweichend" : "epos-vergleich--stimmig";

    /// <summary>
    /// Uses the ordered mark list, which is short in comparison mode.
    /// </summary>
    private string Wahlklasse(Katalogfilterzeile zeile) => _markiert.Contains(zeile.Schluessel) ? "epos-anlagenwahl--markiert" : "";

    private string Wahlkurztext(Katalogfilterzeile zeile) => _markiert.Contains(zeile.Schluessel)
        ? Texte.SpalteWahl + " · " + Texte.VergleichTitel
        : Texte.SpalteWahl;
    /// <summary>
    /// JS runtime used to import the scroll module.
    /// </summary>
    [Inject] private IJSRuntime Js { get; set; } = null!;

}
