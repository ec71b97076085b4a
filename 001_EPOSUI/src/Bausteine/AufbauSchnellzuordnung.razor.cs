/*
 * Shows the quick assignment of constructions (Aufbau) as a Blazor component: one table row per
 * group of building parts, with a tick, a choice between the suggestion and its alternatives or
 * search hits, and a scope (Geltung), plus rows for parts without a construction that take a type
 * code or a catalog construction. Rows and every action come through the Weg parameter: its
 * delegates read the state for a grouping, compute the preview, take over choices, change types,
 * search and undo. The user's choices live only in the component's dictionaries keyed by row key,
 * and every fresh state clears them in Neu. Every take-over runs through Ausfuehren, which blocks
 * a second run while one is active, adopts the returned or re-read state and then reports
 * Geaendert to the caller. A keyboard handler on the grid moves the active row and ticks, chooses
 * or applies, using the same row order as the table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Schnellzuordnung eines Aufbaus als Baustein. Tasten, Haken, Gruppierung und Rückgängig hängen am
/// Stand des Bausteins; die gewählten Zeilen holt der Aufrufer über <see cref="Wahlen"/> ab.
/// </summary>
public class AufbauSchnellzuordnung : ComponentBase
{
    // ―――――――――――――――――――――――――――――――― Weg und Rückgabe ――――――――――――――――――――――――――――――――

    [Parameter, EditorRequired]
    public AufbauSchnellzuordnungWeg Weg { get; set; } = new();

    /// <summary>
    /// Help key handed to the InfoKnopf in the header, together with the default short text.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Modellpruefung.dlg_Aufbauzuordnung";

    /// <summary>Der Schließen-Knopf wurde gedrückt.</summary>
    [Parameter] public EventCallback Geschlossen { get; set; }

    /// <summary>Der Aufbau wurde zugeordnet; der Aufrufer soll die Zeilen neu lesen.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Die Überschrift entfällt, weil der Aufrufer sie schon trägt. Der Hilfeknopf bleibt.
    /// </summary>
    [Parameter] public bool OhneTitel { get; set; }

    // ―――――――――――――――――――――――――――――――― Stand ――――――――――――――――――――――――――――――――

    private readonly Dictionary<string, Wahl> _wahl = new(StringComparer.Ordinal);
    /// <summary>
    /// Keys of the groups whose part rows are expanded; Umschalten toggles membership and Neu
    /// clears it. The per-group choices sit in _wahl, which holds entries only for groups the user
    /// has touched; WahlVon supplies a default for the rest.
    /// </summary>
    private readonly HashSet<string> _offen = new(StringComparer.Ordinal);
    /// <summary>
    /// Preview text from Weg.Vorschau, recomputed after every change to a group choice; empty when
    /// there are no groups.
    /// </summary>
    private string _vorschau = "";
    /// <summary>
    /// Status message from the last search or take-over; an empty string hides the paragraph.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Hints returned by the last take-over, each rendered as its own paragraph.
    /// </summary>
    private IReadOnlyList<string> _hinweise = Array.Empty<string>();
    /// <summary>
    /// Current grouping; its numeric value is the value of the grouping select and is passed to
    /// every Weg call.
    /// </summary>
    private Aufbaugruppierungsart _art;
    /// <summary>
    /// Index of the active row within Folge, which is the order of the table rows; it drives the
    /// highlight, aria-activedescendant and the keyboard actions.
    /// </summary>
    private int _zeile;
    /// <summary>
    /// State last read or returned by Weg; null before the first read, and then the component shows
    /// only the not-read message.
    /// </summary>
    private AufbauSchnellStand? _stand;
    /// <summary>
    /// OnParametersSet compares this by reference with Weg, so only a new Weg instance triggers a
    /// reload; re-renders with the same instance keep the choices.
    /// </summary>
    private AufbauSchnellzuordnungWeg? _gezeigterWeg;        // erkennt einen neuen Weg
    /// <summary>
    /// True while Ausfuehren runs; it disables buttons and makes further calls to Ausfuehren return
    /// at once.
    /// </summary>
    private bool _laeuft;

    /// <summary>
    /// Search hits per group key; Optionen appends them to that group's alternatives, and Neu
    /// clears them with the choices.
    /// </summary>
    private readonly Dictionary<string, IReadOnlyList<AufbauSchnellalternativeZeile>> _treffer = new(StringComparer.Ordinal);
    /// <summary>
    /// Text of the search box; kept across renders so the box shows what was last entered, even
    /// when the search did not run.
    /// </summary>
    private string _suchtext = "";

    /// <summary>
    /// Die Entscheidung je Ersatzzeile: der Aufbau, auf den einzeln übernommen wird, und sein
    /// Übernommen-Schalter.
    /// </summary>
    private readonly Dictionary<string, (int IdAufbau, bool Haken)> _ersatzwahl = new(StringComparer.Ordinal);

    /// <summary>
    /// Lets the caller read the state the component currently shows.
    /// </summary>
    public AufbauSchnellStand? Stand => _stand;

    /// <summary>
    /// Lets the caller read the active row index.
    /// </summary>
    public int Zeile => _zeile;

    /// <summary>
    /// Builds the take-over list: every group whose choice is ticked and still selectable, with its
    /// scope and either null for the suggestion (index 0) or the id of option index-1. Example:
    /// index 2 yields the IdAufbau of the second entry of Optionen(g).
    /// </summary>
    public IReadOnlyList<AufbauSchnellwahlDaten> Wahlen => (_stand?.Gruppen ?? Array.Empty<AufbauSchnellgruppeZeile>())
        .Select(g => (g, Wahl: WahlVon(g)))
        .Where(x => x.Wahl.Haken && Waehlbar(x.g, x.Wahl))
        .Select(x => new AufbauSchnellwahlDaten(x.g.Schluessel, x.Wahl.Geltung,
            x.Wahl.Index == 0 ? null : Optionen(x.g)[x.Wahl.Index - 1].IdAufbau))
        .ToList();

    /// <summary>
    /// Gives the option list behind index 1 onward of the choice select; index 0 is always the
    /// suggestion and is not part of this list.
    /// </summary>
    public IReadOnlyList<AufbauSchnellalternativeZeile> Optionen(AufbauSchnellgruppeZeile g)
    {
        // Nach der Suche kommen die Treffer hinter den Alternativen zur Wahl, ohne doppelte Aufbauten; der
        // Vorschlag bleibt die erste Zeile.
        if (_treffer.TryGetValue(g.Schluessel, out IReadOnlyList<AufbauSchnellalternativeZeile>? treffer)
            && treffer.Count > 0)
        {
            // Example: alternatives with ids 10 and 11 plus hits 11 and 12 give 10, 11, 12, so a
            // hit that is already an alternative keeps the alternative's position.
            return g.Alternativen.Concat(treffer.Where(x => g.Alternativen.All(a => a.IdAufbau != x.IdAufbau))).ToList();
        }
        // Without hits, or after a search that found none, the plain alternatives apply.
        return g.Alternativen;
    }

    /// <summary>
    /// Yields the stage shown after the arrow in a part row for the current choice of its group.
    /// </summary>
    private string StufeNach(AufbauSchnellgruppeZeile g, Wahl w)
    {
        // Ein Vorschlag ohne U-Wert oder eine Alternative, die nur den U-Wert trägt, erreicht Stufe B.
        if (w.Index <= 0 || w.Index > Optionen(g).Count) return g.HatVorschlag && !g.VorschlagU.HasValue ? "B" : "A";
        // Here the index points into the options, so the chosen option alone decides: an option
        // flagged NurU gives B, any other A.
        return Optionen(g)[w.Index - 1].NurU ? "B" : "A";
    }

    // Sucht im Projekt und setzt die Auswahl auf den ersten Treffer.
    private void Suchen(AufbauSchnellgruppeZeile g, string? text)
    {
        // Stored first so the box keeps the entry even when the search below does not run.
        _suchtext = text ?? "";
        // Without a search delegate or with blank text, previous hits and the message stay
        // unchanged.
        if (Weg.Suchen == null || string.IsNullOrWhiteSpace(_suchtext)) return;
        // The trimmed text goes to Weg.Suchen together with the grouping and the group key.
        IReadOnlyList<AufbauSchnellalternativeZeile> treffer = Weg.Suchen(_art, g.Schluessel, _suchtext.Trim());
        // An empty hit list is stored too, which makes Optionen fall back to the plain
        // alternatives.
        _treffer[g.Schluessel] = treffer;
        if (treffer.Count == 0)
        {
            // No hit: only the message changes, the current choice stays.
            _meldung = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SZA_SUCHE_KEINE, _suchtext.Trim());
            return;
        }
        // The message reports the hit count and the group title.
        _meldung = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SZA_SUCHE_TREFFER, treffer.Count, g.Titel);
        // The first hit is always found in the merged list, either at its alternative position or
        // appended; +1 below skips the suggestion at index 0.
        int index = Optionen(g).ToList().FindIndex(x => x.IdAufbau == treffer[0].IdAufbau);
        // Waehlen also ticks the row, because a valid positive index is selectable.
        Waehlen(g, index + 1);
    }

    /// <summary>
    /// Count shown on the take-all button and used to disable it: ticked groups plus ticked
    /// replacement rows.
    /// </summary>
    private int Angehakt => Wahlen.Count + Ersatzwahlen.Count;

    // Die Gruppen je Art mit den Ersatzzeilen derselben Art; Ersatzzeilen einer Art ohne Gruppen folgen
    // in eigenen Abschnitten.
    private IReadOnlyList<Artabschnitt> Abschnitte(IReadOnlyList<AufbauSchnellErsatzZeile> ersatz)
    {
        // One section per group kind, in the order the kinds first appear, with the replacement
        // rows whose ArtText matches the kind's text (ordinal comparison).
        var abschnitte = (_stand?.Gruppen ?? Array.Empty<AufbauSchnellgruppeZeile>())
            .GroupBy(g => g.Art)
            .Select(a => new Artabschnitt(a.Key, a.First().ArtText, a.ToList(),
                ersatz.Where(e => string.Equals(e.ArtText, a.First().ArtText, StringComparison.Ordinal)).ToList()))
            .ToList();
        // Kind texts already covered by a group section, so their replacement rows are not listed
        // twice.
        var gesehen = new HashSet<string>(abschnitte.Select(a => a.ArtText), StringComparer.Ordinal);
        // Replacement rows whose kind has no groups are bundled by ArtText after the group
        // sections.
        foreach (var rest in ersatz.Where(e => !gesehen.Contains(e.ArtText)).GroupBy(e => e.ArtText))
        {
            // The "ersatz:" prefix keeps the data-art value of these sections apart from the kind
            // keys of group sections.
            abschnitte.Add(new Artabschnitt("ersatz:" + rest.Key, rest.Key,
                Array.Empty<AufbauSchnellgruppeZeile>(), rest.ToList()));
        }
        // An empty state and no replacement rows give an empty list, so no tbody is drawn.
        return abschnitte;
    }

    /// <summary>Die angehakten Ersatzzeilen mit ihrem gewählten Katalogaufbau.</summary>
    public IReadOnlyList<AufbauSchnellErsatzwahl> Ersatzwahlen => _ersatzwahl
        .Where(x => x.Value.Haken)
        .Select(x => new AufbauSchnellErsatzwahl(x.Key, x.Value.IdAufbau))
        .ToList();

    // Katalogaufbauten stehen nur zur Wahl, wenn der Weg sie mit übernehmen kann.
    private IReadOnlyList<AufbauSchnellalternativeZeile> Katalogwahl(AufbauSchnellErsatzZeile z)
        => Weg.UebernehmenMitErsatz != null ? z.Katalog ?? Array.Empty<AufbauSchnellalternativeZeile>()
                                            : Array.Empty<AufbauSchnellalternativeZeile>();

    /// <summary>
    /// The catalog construction chosen for a replacement row, or null when there is no entry or its
    /// id is no longer offered by Katalogwahl.
    /// </summary>
    private AufbauSchnellalternativeZeile? GewaehlterKatalog(AufbauSchnellErsatzZeile z)
        => _ersatzwahl.TryGetValue(z.Schluessel, out var w) ? Katalogwahl(z).FirstOrDefault(k => k.IdAufbau == w.IdAufbau) : null;

    /// <summary>
    /// Tick state of a replacement row; false when no catalog construction was chosen for it.
    /// </summary>
    private bool ErsatzHaken(AufbauSchnellErsatzZeile z) => _ersatzwahl.TryGetValue(z.Schluessel, out var w) && w.Haken;

    /// <summary>
    /// Catalog options carry the "k:" prefix in the same select as the type codes, so ErsatzWaehlen
    /// can tell the two kinds of value apart.
    /// </summary>
    private static string KatalogWert(int id) => "k:" + id.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Only changes an existing entry; without a chosen catalog construction there is nothing to
    /// tick, and the checkbox is disabled then anyway.
    /// </summary>
    private void ErsatzHakenSetzen(AufbauSchnellErsatzZeile z, bool an)
    {
        // The chosen id stays; only the tick flag is replaced.
        if (_ersatzwahl.TryGetValue(z.Schluessel, out var w)) _ersatzwahl[z.Schluessel] = (w.IdAufbau, an);
    }

    /// <summary>
    /// Handles the replacement row's select: a catalog value is stored locally, any other value
    /// counts as a type code and goes on to Weg.
    /// </summary>
    private Task ErsatzWaehlen(AufbauSchnellErsatzZeile z, string? wert)
    {
        // A value counts as a catalog choice only with the prefix, an integer after it and an id
        // that Katalogwahl still offers. Example: "k:42" with 42 in the catalog stores (42, true).
        if (wert != null && wert.StartsWith("k:", StringComparison.Ordinal)
            && int.TryParse(wert.AsSpan(2), NumberStyles.Integer, CultureInfo.InvariantCulture, out int id)
            && Katalogwahl(z).Any(k => k.IdAufbau == id))
        {
            // Choosing a catalog construction ticks the row at once; nothing is sent to Weg until
            // the take-over.
            _ersatzwahl[z.Schluessel] = (id, true);
            return Task.CompletedTask;
        }
        // Any other value drops the catalog choice before the type code is handled, so the row no
        // longer counts in Ersatzwahlen.
        _ersatzwahl.Remove(z.Schluessel);
        // TypWaehlen calls Weg only for a non-empty code that differs from the row's current
        // Typcode.
        return TypWaehlen(z, wert);
    }

    // ―――――――――――――――――――――――――――――――― Darstellung ――――――――――――――――――――――――――――――――

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Outer section; the header with title and help button always renders, the rest depends on
        // whether a state has been read.
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-schnellzuordnung");
        builder.AddAttribute(2, "aria-label", MyResource.Resource.SZA_TITEL);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-schnellzuordnung-kopf");
        // The title is left out when the caller already shows one; the help button stays.
        if (!OhneTitel)
        {
            builder.OpenElement(5, "h4");
            builder.AddAttribute(6, "class", "epos-steckbrief-gruppe");
            builder.AddContent(7, MyResource.Resource.SZA_TITEL);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(8);
        builder.AddComponentParameter(9, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(10, "StandardKurztext", MyResource.Resource.SZA_HILFE_KURZ);
        builder.AddComponentParameter(11, "MitAssistent", false);
        builder.CloseComponent();
        builder.CloseElement();

        // No state yet: only the not-read alert appears, without table or buttons.
        if (_stand == null)
        {
            builder.OpenElement(12, "p");
            builder.AddAttribute(13, "class", "epos-kond-feldmeldung epos-schnellzuordnung-ohne");
            builder.AddAttribute(14, "role", "alert");
            builder.AddContent(15, MyResource.Resource.MPB_MSG_NICHT_GELESEN);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(16, "p");
            builder.AddAttribute(17, "class", "epos-leisezeile epos-schnellzuordnung-zaehlung");
            builder.AddAttribute(18, "data-wert", "kopf");
            // Count line supplied as Kopf by the state.
            builder.AddContent(19, _stand.Kopf);
            builder.CloseElement();

            builder.OpenElement(21, "label");
            builder.AddAttribute(22, "class", "epos-schnellzuordnung-gruppierung");
            builder.OpenElement(23, "span");
            builder.AddContent(24, MyResource.Resource.SZA_GRUPPIEREN);
            builder.CloseElement();
            builder.OpenElement(26, "select");
            builder.AddAttribute(27, "class", "epos-eingabe");
            // Select values 0, 1 and 2 are the numeric grouping values; BeiGruppierung parses them
            // back.
            builder.AddAttribute(28, "value", (int)_art);
            builder.AddAttribute(29, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiGruppierung));
            builder.OpenElement(30, "option");
            builder.AddAttribute(31, "value", "0");
            builder.AddContent(32, MyResource.Resource.SZA_GRUPPIERUNG_NAME);
            builder.CloseElement();
            // The storey grouping is offered only when the state says storeys exist.
            if (_stand.MitGeschoss)
            {
                builder.OpenElement(33, "option");
                builder.AddAttribute(34, "value", "1");
                builder.AddContent(35, MyResource.Resource.SZA_GRUPPIERUNG_GESCHOSS);
                builder.CloseElement();
            }
            builder.OpenElement(36, "option");
            builder.AddAttribute(37, "value", "2");
            builder.AddContent(38, MyResource.Resource.SZA_GRUPPIERUNG_ZONE);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Read once per render, because ErsatzZeilen calls the Weg delegate on every access.
            IReadOnlyList<AufbauSchnellErsatzZeile> ersatz = ErsatzZeilen;
            // Neither groups nor replacement rows: the empty note stands in for the table.
            if (_stand.Gruppen.Count == 0 && ersatz.Count == 0)
            {
                builder.OpenElement(39, "p");
                builder.AddAttribute(40, "class", "epos-leisezeile epos-schnellzuordnung-leer");
                builder.AddContent(41, MyResource.Resource.SZA_LEER);
                builder.CloseElement();
            }
            if (_stand.Gruppen.Count > 0 || ersatz.Count > 0)
            {
                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "epos-raster-huelle epos-schnellzuordnung-huelle");
                builder.AddAttribute(44, "tabindex", "0");
                builder.AddAttribute(45, "role", "grid");
                builder.AddAttribute(46, "aria-label", MyResource.Resource.SZA_TITEL);
                // Points at the row id that GruppeZeichnen gives the active row, so assistive
                // tools follow the keyboard focus of the grid.
                builder.AddAttribute(47, "aria-activedescendant", ZeilenId(_zeile));
                // The grid container takes focus and receives keys; controls inside rows stop
                // keydown propagation so typing in them does not trigger these shortcuts.
                builder.AddAttribute(48, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
                builder.OpenElement(49, "table");
                builder.AddAttribute(50, "class", "epos-raster epos-schnellzuordnung-liste");

                builder.OpenElement(51, "thead");
                builder.OpenElement(52, "tr");
                builder.OpenElement(53, "th");
                builder.AddAttribute(54, "class", "epos-schnellzuordnung-hakenspalte");
                builder.AddAttribute(55, "title", MyResource.Resource.SZA_SPALTE_WAHL);
                builder.AddMarkupContent(56, "✓");
                builder.CloseElement();
                builder.OpenElement(58, "th");
                builder.AddContent(59, MyResource.Resource.SZA_SPALTE_GRUPPE);
                builder.CloseElement();
                builder.OpenElement(61, "th");
                builder.AddAttribute(62, "class", "epos-gebimport-zahl");
                builder.AddContent(63, MyResource.Resource.SZA_SPALTE_ANZAHL);
                builder.CloseElement();
                builder.OpenElement(65, "th");
                builder.AddAttribute(66, "class", "epos-gebimport-zahl");
                builder.AddContent(67, MyResource.Resource.SZA_SPALTE_FLAECHE);
                builder.CloseElement();
                builder.OpenElement(69, "th");
                builder.AddAttribute(70, "class", "epos-gebimport-zahl");
                builder.AddContent(71, MyResource.Resource.SZA_SPALTE_ZIELU);
                builder.CloseElement();
                builder.OpenElement(73, "th");
                builder.AddContent(74, MyResource.Resource.SZA_SPALTE_VORSCHLAG);
                builder.CloseElement();
                builder.OpenElement(76, "th");
                builder.AddAttribute(77, "class", "epos-gebimport-zahl");
                builder.AddContent(78, MyResource.Resource.SZA_SPALTE_U);
                builder.CloseElement();
                builder.OpenElement(80, "th");
                builder.AddContent(81, MyResource.Resource.SZA_SPALTE_GELTUNG);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // One tbody per section, each opened by a heading row spanning all eight columns.
                foreach (Artabschnitt abschnitt in Abschnitte(ersatz))
                {
                    builder.OpenElement(82, "tbody");
                    builder.AddAttribute(83, "data-art", abschnitt.Art);
                    builder.OpenElement(84, "tr");
                    builder.AddAttribute(85, "class", "epos-schnellzuordnung-art");
                    builder.OpenElement(86, "th");
                    builder.AddAttribute(87, "colspan", "8");
                    builder.AddContent(88, abschnitt.ArtText);
                    builder.CloseElement();
                    builder.CloseElement();
                    // Group rows come before the replacement rows of the same section; the group
                    // order matches Folge, which the keyboard index relies on.
                    foreach (AufbauSchnellgruppeZeile g in abschnitt.Gruppen) GruppeZeichnen(builder, g);
                    foreach (AufbauSchnellErsatzZeile z in abschnitt.Ersatz) ErsatzZeichnen(builder, z);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                // The search box needs a search delegate and at least one group.
                IReadOnlyList<AufbauSchnellgruppeZeile> folge = Folge;
                if (Weg.Suchen != null && folge.Count > 0)
                {
                    // The search targets the active row, clamped in case _zeile lies outside the
                    // list.
                    AufbauSchnellgruppeZeile aktiv = folge[Math.Clamp(_zeile, 0, folge.Count - 1)];
                    builder.OpenElement(274, "label");
                    builder.AddAttribute(275, "class", "epos-schnellzuordnung-suche");
                    builder.OpenElement(276, "span");
                    builder.AddContent(277, MyResource.Resource.SZA_SUCHE);
                    builder.CloseElement();
                    builder.OpenElement(279, "input");
                    builder.AddAttribute(280, "type", "search");
                    builder.AddAttribute(281, "class", "epos-eingabe epos-schnellzuordnung-suchfeld");
                    builder.AddAttribute(282, "value", _suchtext);
                    builder.AddAttribute(283, "placeholder",
                        string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SZA_SUCHE_PLATZHALTER, aktiv.Titel));
                    builder.AddAttribute(284, "onchange",
                        EventCallback.Factory.Create<ChangeEventArgs>(this, e => Suchen(aktiv, e.Value?.ToString())));
                    // Stops typing in the search box from reaching the grid's key handler, where
                    // Space, Enter or arrows would act on rows.
                    builder.AddEventStopPropagationAttribute(285, "onkeydown", true);
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenElement(286, "p");
                builder.AddAttribute(287, "class", "epos-leisezeile epos-schnellzuordnung-tasten");
                builder.AddContent(288, MyResource.Resource.SZA_TASTEN);
                builder.CloseElement();
                builder.OpenElement(290, "p");
                builder.AddAttribute(291, "class", "epos-schnellzuordnung-vorschau");
                builder.AddAttribute(292, "role", "status");
                builder.AddAttribute(293, "data-wert", "vorschau");
                builder.AddContent(294, _vorschau);
                builder.CloseElement();
            }

            // The message shows whether or not the table is drawn, as long as a state exists.
            if (_meldung.Length > 0)
            {
                builder.OpenElement(295, "p");
                builder.AddAttribute(296, "class", "epos-leisezeile epos-schnellzuordnung-meldung");
                builder.AddAttribute(297, "role", "status");
                builder.AddAttribute(298, "data-wert", "meldung");
                builder.AddContent(299, _meldung);
                builder.CloseElement();
            }
            foreach (string hinweis in _hinweise)
            {
                builder.OpenElement(300, "p");
                builder.AddAttribute(301, "class", "epos-leisezeile epos-schnellzuordnung-hinweis");
                builder.AddAttribute(302, "data-wert", "hinweis");
                builder.AddContent(303, hinweis);
                builder.CloseElement();
            }

            builder.OpenElement(304, "div");
            builder.AddAttribute(305, "class", "epos-leiste epos-schnellzuordnung-leiste");
            builder.OpenElement(306, "button");
            builder.AddAttribute(307, "type", "button");
            builder.AddAttribute(308, "class", "epos-knopf epos-schnellzuordnung-zurueck");
            // Undo is disabled while a take-over runs and when Weg reports nothing to undo.
            builder.AddAttribute(309, "disabled", _laeuft || !Weg.KannZuruecknehmen());
            builder.AddAttribute(310, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zuruecknehmen));
            builder.AddContent(311, MyResource.Resource.SZA_BTN_ZURUECK);
            builder.CloseElement();
            builder.OpenElement(313, "button");
            builder.AddAttribute(314, "type", "button");
            builder.AddAttribute(315, "class", "epos-knopf epos-schnellzuordnung-schliessen");
            builder.AddAttribute(316, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Geschlossen.InvokeAsync()));
            builder.AddContent(317, MyResource.Resource.SZA_BTN_SCHLIESSEN);
            builder.CloseElement();
            builder.OpenElement(319, "button");
            builder.AddAttribute(320, "type", "button");
            builder.AddAttribute(321, "class", "epos-knopf epos-knopf--primaer epos-schnellzuordnung-alle");
            // Take-all is disabled during a run and when nothing is ticked; its label carries the
            // same count.
            builder.AddAttribute(322, "disabled", _laeuft || Angehakt == 0);
            builder.AddAttribute(323, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AlleUebernehmen));
            builder.AddContent(324, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SZA_BTN_ALLE, Angehakt));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Draws one group row and, when expanded, its part rows below it.
    /// </summary>
    private void GruppeZeichnen(RenderTreeBuilder builder, AufbauSchnellgruppeZeile g)
    {
        // Position in Folge; it is the row's id suffix and the value a click writes into _zeile.
        int index = Index(g);
        Wahl wahl = WahlVon(g);
        bool offen = _offen.Contains(g.Schluessel);

        builder.OpenElement(89, "tr");
        builder.AddAttribute(90, "id", ZeilenId(index));
        // The active row gets the highlight class and aria-selected=true.
        builder.AddAttribute(91, "class", "epos-schnellzuordnung-gruppe " + (index == _zeile ? "epos-schnellzuordnung-aktiv" : ""));
        builder.AddAttribute(92, "data-gruppe", g.Schluessel);
        builder.AddAttribute(93, "aria-selected", index == _zeile ? "true" : "false");
        builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _zeile = index; }));

        builder.OpenElement(95, "td");
        builder.AddAttribute(96, "class", "epos-schnellzuordnung-hakenspalte");
        builder.OpenElement(97, "input");
        builder.AddAttribute(98, "type", "checkbox");
        builder.AddAttribute(99, "class", "epos-schnellzuordnung-haken");
        builder.AddAttribute(100, "checked", wahl.Haken);
        // A row whose choice is not selectable, e.g. index 0 without a suggestion, cannot be
        // ticked.
        builder.AddAttribute(101, "disabled", !Waehlbar(g, wahl));
        builder.AddAttribute(102, "aria-label", g.Titel);
        builder.AddAttribute(103, "onchange",
            EventCallback.Factory.Create<ChangeEventArgs>(this, e => Haken(g, e.Value is bool an && an)));
        // Like every control in the row, keys pressed here do not reach the grid handler.
        builder.AddEventStopPropagationAttribute(104, "onkeydown", true);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(106, "td");
        builder.OpenElement(107, "button");
        builder.AddAttribute(108, "type", "button");
        builder.AddAttribute(109, "class", "epos-schnellzuordnung-auf");
        builder.AddAttribute(110, "aria-expanded", offen ? "true" : "false");
        builder.AddAttribute(111, "title", MyResource.Resource.SZA_AUFKLAPPEN);
        // Toggles expansion; the click also bubbles to the row and makes it active.
        builder.AddAttribute(112, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { Umschalten(g); }));
        builder.AddEventStopPropagationAttribute(113, "onkeydown", true);
        builder.AddContent(114, offen ? "▾" : "▸");
        builder.CloseElement();
        builder.OpenElement(116, "span");
        builder.AddAttribute(117, "class", "epos-schnellzuordnung-titel");
        builder.AddContent(118, g.Titel);
        builder.CloseElement();
        if (g.Typgruppe.Length > 0)
        {
            builder.OpenElement(119, "span");
            builder.AddAttribute(120, "class", "epos-leisezeile epos-schnellzuordnung-typ");
            builder.AddMarkupContent(121, " · ");
            builder.AddContent(122, g.Typgruppe);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(124, "td");
        builder.AddAttribute(125, "class", "epos-gebimport-zahl");
        builder.AddContent(126, g.Anzahl);
        builder.CloseElement();
        builder.OpenElement(128, "td");
        builder.AddAttribute(129, "class", "epos-gebimport-zahl");
        builder.AddContent(130, g.Flaeche);
        builder.CloseElement();
        builder.OpenElement(132, "td");
        builder.AddAttribute(133, "class", "epos-gebimport-zahl");
        builder.AddContent(134, g.ZielU);
        builder.CloseElement();

        builder.OpenElement(136, "td");
        builder.OpenElement(137, "select");
        builder.AddAttribute(138, "class", "epos-eingabe epos-schnellzuordnung-wahl");
        // The select's value is the choice index: 0 for the suggestion, k+1 for option k.
        builder.AddAttribute(139, "value", wahl.Index);
        builder.AddAttribute(140, "aria-label", MyResource.Resource.SZA_SPALTE_VORSCHLAG);
        builder.AddAttribute(141, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Waehlen(g, Ganzzahl(e))));
        builder.AddEventStopPropagationAttribute(142, "onkeydown", true);
        builder.OpenElement(143, "option");
        builder.AddAttribute(144, "value", "0");
        // With a suggestion its origin is appended in parentheses; without one the text stands
        // alone.
        builder.AddContent(145, g.HatVorschlag ? g.Vorschlag + " (" + g.Herkunft + ")" : g.Vorschlag);
        builder.CloseElement();
        IReadOnlyList<AufbauSchnellalternativeZeile> optionen = Optionen(g);
        for (int k = 0; k < optionen.Count; k++)
        {
            builder.OpenElement(146, "option");
            builder.AddAttribute(147, "value", k + 1);
            builder.AddAttribute(148, "data-aufbau", optionen[k].IdAufbau);
            builder.AddContent(149, optionen[k].Text);
            builder.CloseElement();
        }
        builder.CloseElement();
        // The reasoning is shown only while the suggestion itself is chosen.
        if (wahl.Index == 0 && g.Begruendung.Length > 0)
        {
            builder.OpenElement(150, "div");
            builder.AddAttribute(151, "class", "epos-leisezeile epos-schnellzuordnung-begruendung");
            builder.AddContent(152, g.Begruendung);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(154, "td");
        builder.AddAttribute(155, "class", "epos-gebimport-zahl");
        builder.AddAttribute(156, "data-wert", "u");
        // U of the current choice, or a dash when that choice has none.
        builder.AddContent(157, Zahl(GewaehltU(g, wahl)));
        builder.CloseElement();

        builder.OpenElement(159, "td");
        builder.OpenElement(160, "select");
        builder.AddAttribute(161, "class", "epos-eingabe epos-schnellzuordnung-geltung");
        builder.AddAttribute(162, "value", (int)wahl.Geltung);
        builder.AddAttribute(163, "aria-label", MyResource.Resource.SZA_SPALTE_GELTUNG);
        // With fewer than two scopes there is nothing to switch, so the select is disabled.
        builder.AddAttribute(164, "disabled", g.Geltungen.Count < 2);
        builder.AddAttribute(165, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Gelten(g, e.Value?.ToString())));
        builder.AddEventStopPropagationAttribute(166, "onkeydown", true);
        foreach (AufbauSchnellgeltungZeile geltung in g.Geltungen)
        {
            builder.OpenElement(167, "option");
            builder.AddAttribute(168, "value", (int)geltung.Geltung);
            builder.AddContent(169, geltung.Text);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        if (offen)
        {
            // Part rows are drawn with the group's current choice, so stage and deviation follow
            // every change.
            foreach (AufbauSchnellbauteilZeile bauteil in g.Bauteile) BauteilZeichnen(builder, g, wahl, bauteil);
        }
    }

    /// <summary>
    /// Draws one part row, aligned with the header: empty tick cell, name with zone, empty count
    /// cell, area, current U, stage from old to new, deviation, and the editor cell under the scope
    /// column.
    /// </summary>
    private void BauteilZeichnen(RenderTreeBuilder builder, AufbauSchnellgruppeZeile g, Wahl wahl, AufbauSchnellbauteilZeile o)
    {
        builder.OpenElement(170, "tr");
        builder.AddAttribute(171, "class", "epos-schnellzuordnung-bauteil");
        builder.AddAttribute(172, "data-bauteil", o.IdBauteil);
        builder.AddMarkupContent(173, "<td></td>");
        builder.OpenElement(174, "td");
        builder.AddContent(175, o.Name);
        builder.AddContent(176, " ");
        builder.OpenElement(177, "span");
        builder.AddAttribute(178, "class", "epos-leisezeile");
        builder.AddMarkupContent(179, "· ");
        builder.AddContent(180, o.Zone);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(181, "<td></td>");
        builder.OpenElement(182, "td");
        builder.AddAttribute(183, "class", "epos-gebimport-zahl");
        builder.AddContent(184, o.Flaeche);
        builder.CloseElement();
        builder.OpenElement(186, "td");
        builder.AddAttribute(187, "class", "epos-gebimport-zahl");
        builder.AddContent(188, Zahl(o.U));
        builder.CloseElement();
        builder.OpenElement(190, "td");
        builder.AddContent(191, o.Stufe);
        builder.AddMarkupContent(192, " → ");
        builder.AddContent(193, StufeNach(g, wahl));
        builder.CloseElement();
        builder.OpenElement(195, "td");
        builder.AddAttribute(196, "class", "epos-gebimport-zahl");
        builder.AddAttribute(197, "data-wert", "abweichung");
        builder.AddAttribute(198, "title", MyResource.Resource.SZA_SPALTE_ABWEICHUNG);
        // Deviation of the chosen U from this part's current U; empty when either is missing.
        builder.AddContent(199, Abweichung(o, GewaehltU(g, wahl)));
        builder.CloseElement();

        builder.OpenElement(201, "td");
        // A Bauteileditor delegate from Weg is called directly with the part id; without one, the
        // BauteileditorStart component opens the editor and reports back through EditorGeaendert.
        Func<int, bool>? editor = Weg.Bauteileditor;
        if (editor != null)
        {
            // Local copy of the id for the click lambda.
            int idBauteil = o.IdBauteil;
            builder.OpenElement(202, "button");
            builder.AddAttribute(203, "type", "button");
            builder.AddAttribute(204, "class", "epos-knopf epos-bauteileditor-oeffnen epos-schnellzuordnung-editor");
            builder.AddAttribute(205, "data-einstieg", "entwurf");
            builder.AddAttribute(206, "disabled", _laeuft);
            // The bool result of the delegate is not used here.
            builder.AddAttribute(207, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { editor(idBauteil); }));
            builder.AddContent(208, MyResource.Resource.BTE_BTN_OEFFNEN);
            builder.CloseElement();
        }
        else
        {
            builder.OpenComponent<BauteileditorStart>(209);
            builder.AddComponentParameter(210, "IdBauteil", (int?)o.IdBauteil);
            builder.AddComponentParameter(211, "Klasse", "epos-schnellzuordnung-editor");
            builder.AddComponentParameter(212, "Geaendert", EventCallback.Factory.Create(this, EditorGeaendert));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Draws a row for parts without a construction, which take either a different type code or a
    /// catalog construction.
    /// </summary>
    private void ErsatzZeichnen(RenderTreeBuilder builder, AufbauSchnellErsatzZeile z)
    {
        IReadOnlyList<AufbauSchnellalternativeZeile> katalog = Katalogwahl(z);
        AufbauSchnellalternativeZeile? gewaehlt = GewaehlterKatalog(z);

        builder.OpenElement(213, "tr");
        builder.AddAttribute(214, "class", "epos-schnellzuordnung-gruppe epos-schnellzuordnung-ersatz");
        builder.AddAttribute(215, "data-ersatz", z.Schluessel);

        builder.OpenElement(216, "td");
        builder.AddAttribute(217, "class", "epos-schnellzuordnung-hakenspalte");
        builder.OpenElement(218, "input");
        builder.AddAttribute(219, "type", "checkbox");
        builder.AddAttribute(220, "class", "epos-schnellzuordnung-haken");
        // Checked only when a catalog construction is chosen and its tick is on.
        builder.AddAttribute(221, "checked", gewaehlt != null && ErsatzHaken(z));
        // Only a chosen catalog construction can be ticked; type changes are applied immediately
        // instead of through the tick.
        builder.AddAttribute(222, "disabled", _laeuft || gewaehlt == null);
        builder.AddAttribute(223, "aria-label", z.Titel);
        builder.AddAttribute(224, "onchange",
            EventCallback.Factory.Create<ChangeEventArgs>(this, ev => ErsatzHakenSetzen(z, ev.Value is bool an && an)));
        builder.AddEventStopPropagationAttribute(225, "onkeydown", true);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(227, "td");
        builder.OpenElement(228, "span");
        builder.AddAttribute(229, "class", "epos-schnellzuordnung-titel");
        builder.AddContent(230, z.Titel);
        builder.CloseElement();
        builder.OpenElement(232, "span");
        builder.AddAttribute(233, "class", "epos-marke epos-schnellzuordnung-ersatzmarke");
        builder.AddAttribute(234, "title", MyResource.Resource.SZA_ERSATZ_KOPF);
        builder.AddContent(235, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SZA_ERSATZ_MARKE, z.UDatei));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(237, "td");
        builder.AddAttribute(238, "class", "epos-gebimport-zahl");
        builder.AddContent(239, z.Anzahl);
        builder.CloseElement();
        builder.OpenElement(241, "td");
        builder.AddAttribute(242, "class", "epos-gebimport-zahl");
        builder.AddContent(243, z.Flaeche);
        builder.CloseElement();
        builder.OpenElement(245, "td");
        builder.AddAttribute(246, "class", "epos-gebimport-zahl");
        builder.AddContent(247, z.UDatei);
        builder.CloseElement();

        builder.OpenElement(249, "td");
        builder.OpenElement(250, "select");
        builder.AddAttribute(251, "class", "epos-eingabe epos-schnellzuordnung-wahl epos-schnellzuordnung-typwahl");
        // The select shows the prefixed catalog value when one is chosen, otherwise the row's
        // current type code.
        builder.AddAttribute(252, "value", gewaehlt == null ? z.Typcode : KatalogWert(gewaehlt.IdAufbau));
        // Disabled while running, or when neither type changes (no TypWaehlen delegate) nor
        // catalog constructions are available; && binds before ||.
        builder.AddAttribute(253, "disabled", _laeuft || Weg.TypWaehlen == null && katalog.Count == 0);
        builder.AddAttribute(254, "aria-label", MyResource.Resource.SZA_SPALTE_VORSCHLAG);
        builder.AddAttribute(255, "title", MyResource.Resource.SZA_ERSATZ_TYPWAHL);
        builder.AddAttribute(256, "onchange",
            EventCallback.Factory.Create<ChangeEventArgs>(this, ev => ErsatzWaehlen(z, ev.Value?.ToString())));
        builder.AddEventStopPropagationAttribute(257, "onkeydown", true);
        // Catalog options come first, then the type codes; each option also sets selected so the
        // shown entry matches the value.
        foreach (AufbauSchnellalternativeZeile k in katalog)
        {
            builder.OpenElement(258, "option");
            builder.AddAttribute(259, "value", KatalogWert(k.IdAufbau));
            builder.AddAttribute(260, "data-aufbau", k.IdAufbau);
            builder.AddAttribute(261, "selected", gewaehlt?.IdAufbau == k.IdAufbau);
            // Keys keep option elements stable when the lists change between renders.
            builder.SetKey(KatalogWert(k.IdAufbau));
            builder.AddContent(262, k.Text);
            builder.CloseElement();
        }
        foreach (AufbauSchnelltypZeile typ in z.Typen)
        {
            builder.OpenElement(263, "option");
            builder.AddAttribute(264, "value", typ.Code);
            builder.AddAttribute(265, "data-typ", typ.Code);
            builder.AddAttribute(266, "selected", gewaehlt == null && typ.Code == z.Typcode);
            builder.SetKey(typ.Code);
            builder.AddContent(267, typ.Text);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(269, "td");
        builder.AddAttribute(270, "class", "epos-gebimport-zahl");
        builder.AddAttribute(271, "data-wert", "u");
        // Without a catalog choice the U from the file is shown as given; otherwise the chosen
        // construction's U, formatted.
        builder.AddContent(272, gewaehlt == null ? z.UDatei : Zahl(gewaehlt.U));
        builder.CloseElement();
        // Empty cell under the scope column.
        builder.AddMarkupContent(273, "<td></td>");
        builder.CloseElement();
    }

    // ―――――――――――――――――――――――――――――――― Lebenszyklus ――――――――――――――――――――――――――――――――

    protected override void OnParametersSet()
    {
        // Same Weg instance: keep all choices; only a new instance resets the component.
        if (ReferenceEquals(_gezeigterWeg, Weg)) return;
        _gezeigterWeg = Weg;
        _meldung = "";
        _hinweise = Array.Empty<string>();
        // The first read also happens here, with the current grouping.
        Neu(Weg.Lesen(_art));
    }

    /// <summary>
    /// Takes a new state and drops every local choice: group choices, search hits, expanded groups
    /// and replacement choices.
    /// </summary>
    private void Neu(AufbauSchnellStand stand)
    {
        _stand = stand;
        _wahl.Clear();
        _treffer.Clear();
        _offen.Clear();
        _ersatzwahl.Clear();
        // Keeps the active row within the new list. Example: _zeile 7 with 5 groups becomes 4;
        // with no groups or no state it becomes 0.
        _zeile = Math.Clamp(_zeile, 0, Math.Max(0, (_stand?.Gruppen.Count ?? 1) - 1));
        VorschauRechnen();
    }

    /// <summary>
    /// Only a state with at least one group is passed to Weg.Vorschau; otherwise the preview is
    /// empty.
    /// </summary>
    private void VorschauRechnen()
        => _vorschau = _stand is { Gruppen.Count: > 0 } ? Weg.Vorschau(_art, Wahlen) : "";

    // ―――――――――――――――――――――――――――――――― Tastatur ――――――――――――――――――――――――――――――――

    private static string ZeilenId(int i) => "epos-sza-zeile-" + i.ToString(CultureInfo.InvariantCulture);

    // Die Gruppen in gleicher Reihenfolge wie in der Tabelle, damit Nach-oben und Nach-unten blättern.
    private IReadOnlyList<AufbauSchnellgruppeZeile> Folge
        => (_stand?.Gruppen ?? Array.Empty<AufbauSchnellgruppeZeile>()).GroupBy(g => g.Art).SelectMany(x => x).ToList();

    /// <summary>
    /// Finds the row's position in Folge by key; Folge is rebuilt on every call.
    /// </summary>
    private int Index(AufbauSchnellgruppeZeile g) => Folge.ToList().FindIndex(x => x.Schluessel == g.Schluessel);

    /// <summary>
    /// Rows without an entry default to ticked exactly when a suggestion exists, on index 0 and
    /// with group scope.
    /// </summary>
    private Wahl WahlVon(AufbauSchnellgruppeZeile g)
        => _wahl.TryGetValue(g.Schluessel, out Wahl? w) ? w : new Wahl(g.HatVorschlag, 0, Aufbaugeltungsweite.Gruppe);

    /// <summary>
    /// Index 0 is selectable only with a suggestion; a positive index only while it lies within the
    /// current option list.
    /// </summary>
    private bool Waehlbar(AufbauSchnellgruppeZeile g, Wahl w) => w.Index <= 0 ? g.HatVorschlag : w.Index <= Optionen(g).Count;

    /// <summary>
    /// The suggestion's U applies for index 0 or an index outside the options; otherwise the U of
    /// option index-1.
    /// </summary>
    private double? GewaehltU(AufbauSchnellgruppeZeile g, Wahl w)
        => w.Index <= 0 || w.Index > Optionen(g).Count ? g.VorschlagU : (double?)Optionen(g)[w.Index - 1].U;

    /// <summary>
    /// Two decimals in the current culture; null yields a dash.
    /// </summary>
    private static string Zahl(double? u) => u is double w ? w.ToString("0.00", CultureInfo.CurrentCulture) : "—";

    /// <summary>
    /// Formats the change from the part's U to the new U as an absolute value and percent.
    /// </summary>
    private static string Abweichung(AufbauSchnellbauteilZeile b, double? neu)
    {
        // A missing or non-positive old U gives nothing, so the percentage never divides by zero;
        // a missing new U also gives nothing.
        if (b.U is not double u || u <= 0 || neu is not double n) return "";
        // Example: old 0.30, new 0.24 gives "-0.06 (-20 %)"; old 0.20, new 0.25 gives "+0.05 (+25
        // %)"; no change gives "+0.00 (0 %)".
        double d = n - u;
        return (d >= 0 ? "+" : "") + d.ToString("0.00", CultureInfo.CurrentCulture)
            + " (" + (d / u * 100).ToString("+0;-0;0", CultureInfo.CurrentCulture) + " %)";
    }

    /// <summary>
    /// Every choice change ends here, so the preview always follows the stored choice.
    /// </summary>
    private void Setzen(AufbauSchnellgruppeZeile g, Wahl w)
    {
        _wahl[g.Schluessel] = w;
        VorschauRechnen();
    }

    /// <summary>
    /// Only the tick changes; index and scope are kept.
    /// </summary>
    private void Haken(AufbauSchnellgruppeZeile g, bool an) => Setzen(g, WahlVon(g) with { Haken = an });

    /// <summary>
    /// Sets the choice index and lets the tick follow its selectability.
    /// </summary>
    private void Waehlen(AufbauSchnellgruppeZeile g, int index)
    {
        // Clamped to 0..option count. Example: Alt+5 on a group with 3 options selects option 3.
        var w = WahlVon(g) with { Index = Math.Clamp(index, 0, Optionen(g).Count) };
        // Choosing the suggestion on a group without one unticks the row; any valid option ticks
        // it.
        Setzen(g, w with { Haken = Waehlbar(g, w) });
    }

    /// <summary>
    /// Unparsable select values fall back to 0, the suggestion.
    /// </summary>
    private static int Ganzzahl(ChangeEventArgs e)
        => int.TryParse(e.Value?.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;

    private void Gelten(AufbauSchnellgruppeZeile g, string? wert)
    {
        // Unparsable values leave the scope unchanged; a parsed code is cast to the scope enum.
        if (int.TryParse(wert, NumberStyles.Integer, CultureInfo.InvariantCulture, out int code))
            Setzen(g, WahlVon(g) with { Geltung = (Aufbaugeltungsweite)code });
    }

    private void Umschalten(AufbauSchnellgruppeZeile g)
    {
        // Remove returns false when the key was absent, so the same call either closes or opens
        // the group.
        if (!_offen.Remove(g.Schluessel)) _offen.Add(g.Schluessel);
    }

    /// <summary>Gruppieren ist eine Sache der ganzen Liste.</summary>
    private void BeiGruppierung(ChangeEventArgs e)
    {
        // Unparsable values leave grouping and choices unchanged.
        if (!int.TryParse(e.Value?.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int code)) return;
        _art = (Aufbaugruppierungsart)code;
        _zeile = 0;
        // A new grouping reads a new state; Neu then drops all choices, and the active row is back
        // at the top.
        Neu(Weg.Lesen(_art));
    }
    /// <summary>
    /// Keyboard control of the grid; with no groups the keys do nothing.
    /// </summary>
    private async Task BeiTaste(KeyboardEventArgs e)
    {
        if (_stand == null || _stand.Gruppen.Count == 0) return;
        IReadOnlyList<AufbauSchnellgruppeZeile> folge = Folge;
        // The active row, clamped in case _zeile lies outside the list.
        var g = folge[Math.Clamp(_zeile, 0, folge.Count - 1)];
        string t = e.Key ?? "";
        if (e.CtrlKey && (t == "a" || t == "A"))
        {
            // Ctrl+A resets every group to its suggestion, ticked where a suggestion exists;
            // scopes are kept.
            foreach (AufbauSchnellgruppeZeile x in _stand.Gruppen)
                _wahl[x.Schluessel] = WahlVon(x) with { Haken = x.HatVorschlag, Index = 0 };
            // The entries were written directly rather than through Setzen, so the preview is
            // recomputed once here.
            VorschauRechnen();
        }
        else if (e.CtrlKey && (t == "z" || t == "Z")) await Zuruecknehmen();
        else if (e.AltKey && t.Length == 1 && t[0] >= '1' && t[0] <= '5') Waehlen(g, t[0] - '0');
        else if (t == "ArrowDown") _zeile = Math.Min(_zeile + 1, _stand.Gruppen.Count - 1);
        else if (t == "ArrowUp") _zeile = Math.Max(_zeile - 1, 0);
        else if (t == " " || t == "Spacebar")
        {
            var w = WahlVon(g);
            if (Waehlbar(g, w)) Haken(g, !w.Haken);
        }
        else if (t == "Enter")
        {
            var w = WahlVon(g);
            // Enter applies only the active row immediately, with its current index and scope, if
            // its choice is selectable; its tick is not consulted.
            if (Waehlbar(g, w)) await Ausfuehren(() => Weg.Uebernehmen(_art,
                new[] { new AufbauSchnellwahlDaten(g.Schluessel, w.Geltung, w.Index == 0 ? null : Optionen(g)[w.Index - 1].IdAufbau) }));
        }
    }

    /// <summary>
    /// The combined delegate is used only when replacement rows are ticked and Weg offers it;
    /// Katalogwahl offers catalog choices only with that delegate, so without it no replacement row
    /// can be ticked.
    /// </summary>
    private Task AlleUebernehmen()
        => Ersatzwahlen.Count > 0 && Weg.UebernehmenMitErsatz is { } mit
            ? Ausfuehren(() => mit(_art, Wahlen, Ersatzwahlen))
            : Ausfuehren(() => Weg.Uebernehmen(_art, Wahlen));

    // ―――――――――――――――――――――――――――――――― Editor an einem Bauteil ――――――――――――――――――――――――――――――――

    /// <summary>Der Bauteileditor hat etwas geändert: den Stand neu lesen und die Änderung weitermelden.</summary>
    private async Task EditorGeaendert()
    {
        // Reloading via Neu also drops the local choices, since the edited part may change the
        // rows.
        Neu(Weg.Lesen(_art));
        await Geaendert.InvokeAsync();
    }

    // ―――――――――――――――――――――――――――――――― Bauteile ohne Aufbau ――――――――――――――――――――――――――――――――

    private IReadOnlyList<AufbauSchnellErsatzZeile> ErsatzZeilen => Weg.Ersatz?.Invoke() ?? Array.Empty<AufbauSchnellErsatzZeile>();

    /// <summary>
    /// The type is changed at once through Ausfuehren; an empty or unchanged code does nothing.
    /// </summary>
    private Task TypWaehlen(AufbauSchnellErsatzZeile z, string? code)
        => Weg.TypWaehlen != null && !string.IsNullOrEmpty(code) && !string.Equals(code, z.Typcode, StringComparison.Ordinal)
            ? Ausfuehren(() => Weg.TypWaehlen(_art, z.Schluessel, code))
            : Task.CompletedTask;

    /// <summary>Die Seite kehrt zum letzten Schritt zurück: getroffene Angaben liegen dann wieder bereit.</summary>
    private Task Zuruecknehmen()
        => Weg.KannZuruecknehmen() ? Ausfuehren(() => Weg.Zuruecknehmen(_art)) : Task.CompletedTask;

    /// <summary>
    /// Runs one Weg action: blocks repeats, adopts the result, shows its message and hints, and
    /// notifies the caller on success.
    /// </summary>
    private async Task Ausfuehren(Func<AufbauSchnellAusgang> weg)
    {
        // A second call during a run, e.g. Enter pressed twice, is ignored.
        if (_laeuft) return;
        _laeuft = true;
        try
        {
            // The delegate runs synchronously; its result carries the new state, message, hints
            // and the Ok flag.
            var ausgang = weg();
            // Without a returned state the current grouping is read again; Neu clears the choices,
            // but message and hints are set after it.
            Neu(ausgang.Stand ?? Weg.Lesen(_art));
            _meldung = ausgang.Meldung ?? "";
            _hinweise = ausgang.Hinweise ?? Array.Empty<string>();
            // The caller is only notified on success and only when it bound Geaendert.
            if (ausgang.Ok && Geaendert.HasDelegate) await Geaendert.InvokeAsync();
        }
        finally { _laeuft = false; }
    }

    /// <summary>Der Stand einer Gruppenzeile — wer die Haken zählt, geht über <see cref="Wahlen" />.</summary>
    public sealed record Wahl(bool Haken, int Index, Aufbaugeltungsweite Geltung);

    /// <summary>
    /// One tbody of the table: the kind key written to data-art, the heading text, and its group
    /// and replacement rows.
    /// </summary>
    private sealed record Artabschnitt(string Art, string ArtText,
        IReadOnlyList<AufbauSchnellgruppeZeile> Gruppen, IReadOnlyList<AufbauSchnellErsatzZeile> Ersatz);
}
