/*
 * Draws a finished hydraulic schema as an SVG and reports clicks and key presses back to the
 * parent through callbacks. BuildRenderTree shows either a status paragraph for an empty picture
 * or, in paint order, the arrow markers, column heads, edges, nodes, cascade band and legend.
 * Small helpers for text, rectangles and lines each use a fixed block of sequence numbers. The
 * parent owns the selection: clicks only raise Ausgewaehlt, and the new key comes back through
 * Gewaehlt, which drives highlighting, CSS classes and the focus step in OnAfterRenderAsync.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Das Hydraulikschema als SVG. Die Klasse rechnet nichts: Geometrie liefert der Schemabauer
/// im Projektkern, hier wird das Ergebnis nur gemalt und Klicks gemeldet.
/// </summary>
public class Schema : ComponentBase
{
    /// <summary>
    /// Layout measures in SVG user units for the inside of a node box. Text is never measured in
    /// the browser, so ZEICHEN_BREITE is a fixed estimate of 6 units per character.
    /// </summary>
    private const int KNOTEN_RAND = 8;
    private const int TITEL_HOEHE = 19;
    private const int ZEILE_HOEHE = 15;
    private const int BADGE_HOEHE = 17;
    private const int LEGENDE_ZEILE = 20;
    private const int BAHN_TITEL = 20;
    private const double ZEICHEN_BREITE = 6d;

    /// <summary>Das fertige Bild aus dem Projektkern; ist es leer, erscheint der Leerhinweis.</summary>
    [Parameter] public SchemaBild? Layout { get; set; }

    /// <summary>
    /// A null Layout falls back to SchemaBild.Leer, so the drawing methods and the two counters
    /// below never have to check for null.
    /// </summary>
    private SchemaBild Bild => this.Layout ?? SchemaBild.Leer;

    /// <summary>Der gewählte Knoten (Schlüssel), leer ohne Auswahl.</summary>
    [Parameter] public string Gewaehlt { get; set; } = "";

    /// <summary>Nach einem Einfachklick, also nur zum Anzeigen.</summary>
    [Parameter] public EventCallback<string> Ausgewaehlt { get; set; }

    /// <summary>Nach einem Doppelklick auf einen Knoten. Ohne Anbindung ohne Wirkung.</summary>
    [Parameter] public EventCallback<string> BearbeitenGewuenscht { get; set; }

    /// <summary>
    /// Liefert zum Schlüssel die Einladung zum Bearbeiten oder null. Ein Knoten ohne Einladung
    /// öffnet per Doppelklick oder Enter keinen Editor. Ist kein Hinweisgeber gesetzt, gilt
    /// jeder Knoten als bearbeitbar.
    /// </summary>
    [Parameter] public System.Func<string, string?>? Editorhinweis { get; set; }

    /// <summary>Holt den gewählten Knoten nach dem Zeichnen in den Tastaturfokus.</summary>
    [Parameter] public bool SichtbarMachen { get; set; } = true;

    /// <summary>Hinweis, wenn das Bild leer ist.</summary>
    [Parameter] public string LeerText { get; set; } = "Für dieses Projekt ist noch keine Hydraulik konfiguriert.";

    /// <summary>Zugängliche Bezeichnung der Grafik.</summary>
    [Parameter] public string Bezeichnung { get; set; } = "Hydraulikschema";

    /// <summary>Anzahl der gezeichneten Knoten.</summary>
    public int Knotenzahl => this.Bild.Knoten.Count;

    /// <summary>Anzahl der gezeichneten Kanten.</summary>
    public int Kantenzahl => this.Bild.Kanten.Count;

    /// <summary>
    /// Element reference of each node group, keyed by node key and filled during rendering.
    /// OnAfterRenderAsync looks up the selected key here to move keyboard focus.
    /// </summary>
    private readonly Dictionary<string, ElementReference> _kaesten = [];
    /// <summary>
    /// The last key that received focus. It keeps the focus step from running again on every render
    /// while the selection stays the same.
    /// </summary>
    private string _zuletztGezeigt = "";

    /// <summary>
    /// SVG paints in document order, so the markers go first and the edges before the nodes. The
    /// node boxes therefore cover edge ends, and the band and legend are drawn last on top.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-schema");
        if (this.Bild.IstLeer)
        {
            builder.OpenElement(2, "p");
            builder.AddAttribute(3, "class", "epos-schema-leer");
            builder.AddAttribute(4, "role", "status");
            builder.AddContent(5, this.LeerText);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(6, "svg");
            builder.AddAttribute(7, "class", "epos-schema-bild");
            // The viewBox matches width and height, so one user unit is one pixel, and every
            // coordinate from the picture is used unscaled.
            builder.AddAttribute(8, "viewBox", $"0 0 {this.Bild.Breite} {this.Bild.Hoehe}");
            builder.AddAttribute(9, "width", this.Bild.Breite);
            builder.AddAttribute(10, "height", this.Bild.Hoehe);
            builder.AddAttribute(11, "role", "group");
            builder.AddAttribute(12, "aria-label", this.Bezeichnung);
            // The markers must exist in defs before any edge or band arrow refers to them through
            // marker-end.
            this.PfeileZeichnen(builder);
            this.KoepfeZeichnen(builder);
            this.KantenZeichnen(builder);
            foreach (var knoten in this.Bild.Knoten)
                this.KnotenZeichnen(builder, knoten);
            this.BandZeichnen(builder);
            this.LegendeZeichnen(builder);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Die Pfeilspitzen, je Kantenart eine Markierung.</summary>
    private void PfeileZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(13, "defs");
        // One marker is written for each value in Pfeilarten, so every edge kind that a path or
        // band arrow names has a matching id.
        foreach (var art in Pfeilarten)
        {
            builder.OpenElement(14, "marker");
            builder.AddAttribute(15, "id", this.PfeilId(art));
            builder.AddAttribute(16, "markerWidth", "10");
            builder.AddAttribute(17, "markerHeight", "8");
            // refX 10 puts the triangle tip at the line end. userSpaceOnUse keeps the arrow at 10
            // by 8 units whatever the stroke width of a highlighted edge.
            builder.AddAttribute(18, "refX", "10");
            builder.AddAttribute(19, "refY", "4");
            builder.AddAttribute(20, "orient", "auto");
            builder.AddAttribute(21, "markerUnits", "userSpaceOnUse");
            builder.OpenElement(22, "path");
            builder.AddAttribute(23, "d", "M0,0 L10,4 L0,8 z");
            builder.AddAttribute(24, "class", "epos-schema-pfeil " + Kantenklasse(art));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Spaltenköpfe und, falls vorhanden, die Kältebahn mit Trenner und eigenen Köpfen.</summary>
    private void KoepfeZeichnen(RenderTreeBuilder builder)
    {
        var bild = this.Bild;
        // Both counts bound the loop, so when the head and position lists differ in length, only
        // the shared prefix is labelled. Each head is centred over its column at the middle of the
        // head strip.
        for (var i = 0; i < bild.Spaltenkoepfe.Count && i < bild.SpaltenX.Count; i++)
            Beschriftung(builder, 25, "epos-schema-spaltenkopf", bild.SpaltenX[i] + bild.SpaltenBreite[i] / 2,
                bild.Rand + bild.KopfHoehe / 2, "middle", bild.Spaltenkoepfe[i], mittig: true);

        // Without a cooling lane, the separator, lane title and cooling column heads are all
        // skipped.
        if (!bild.HatKaelte)
            return;
        // Sequence numbers are spaced so that Beschriftung (which uses up to folge+7) and Linie
        // (up to folge+6) never overlap: 25–32, 33–39, 40–47, 50–57.
        Linie(builder, 33, "epos-schema-bahntrenner", bild.Rand, bild.KaelteOben, bild.Breite - bild.Rand, bild.KaelteOben);
        Beschriftung(builder, 40, "epos-schema-bahnkopf", bild.Rand, bild.KaelteOben + 10, "central", bild.KaelteTitel);
        for (var i = 0; i < bild.KaelteSpaltenkoepfe.Count && i < bild.SpaltenX.Count; i++)
            Beschriftung(builder, 50, "epos-schema-spaltenkopf epos-schema-spaltenkopf--kaelte", bild.SpaltenX[i] + bild.SpaltenBreite[i] / 2,
                bild.KaelteOben + BAHN_TITEL + bild.KopfHoehe / 2, "middle", bild.KaelteSpaltenkoepfe[i], mittig: true);
    }

    /// <summary>Die Kanten mit Pfeil, bei Vorrang mit Prioritätskreis und Ziffer.</summary>
    private void KantenZeichnen(RenderTreeBuilder builder)
    {
        foreach (var kante in this.Bild.Kanten)
        {
            builder.OpenElement(60, "path");
            builder.AddAttribute(61, "class", this.Kantenklasse(kante));
            builder.AddAttribute(62, "d", kante.Pfad);
            builder.AddAttribute(63, "fill", "none");
            builder.AddAttribute(64, "stroke-width", this.Strichbreite(kante));
            builder.AddAttribute(65, "marker-end", "url(#" + this.PfeilId(kante.Art) + ")");
            builder.CloseElement();
            // An edge without a positive priority gets only its path. A priority of 1 or more adds
            // a circle with radius 9 and the digit, centred on the edge midpoint.
            if (kante.Prioritaet <= 0)
                continue;
            builder.OpenElement(66, "circle");
            builder.AddAttribute(67, "class", "epos-schema-priokreis");
            builder.AddAttribute(68, "cx", kante.MitteX);
            builder.AddAttribute(69, "cy", kante.MitteY);
            builder.AddAttribute(70, "r", "9");
            builder.CloseElement();
            Beschriftung(builder, 71, "epos-schema-prioziffer", kante.MitteX, kante.MitteY, "central", kante.Prioritaet, mittig: true);
        }
    }

    /// <summary>Ein Knoten: Kasten, Rang, Titel, Zeilen, Badges und Warnzeile.</summary>
    private void KnotenZeichnen(RenderTreeBuilder builder, SchemaKnoten knoten)
    {
        // A node counts as selected only on an exact key match. This drives aria-pressed, the halo
        // and the selected CSS class.
        var gewaehlt = knoten.Schluessel == this.Gewaehlt;
        builder.OpenElement(80, "g");
        builder.AddAttribute(81, "class", this.Knotenklasse(knoten));
        builder.AddAttribute(82, "tabindex", "0");
        builder.AddAttribute(83, "role", "button");
        builder.AddAttribute(84, "aria-label", knoten.Titel);
        builder.AddAttribute(85, "aria-pressed", gewaehlt ? "true" : "false");
        // Doppelklick returns either a dictionary holding only ondblclick or an empty shared one.
        // Nodes the edit hint refuses therefore get no double-click handler at all.
        builder.AddMultipleAttributes(86, this.Doppelklick(knoten.Schluessel)!);
        builder.AddAttribute(87, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.Waehlen(knoten.Schluessel)));
        builder.AddAttribute(88, "onkeydown", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, e => this.BeiTaste(e, knoten.Schluessel)));
        // The reference is stored again on every render under the node key, so the focus step
        // finds the current element.
        builder.AddElementReferenceCapture(89, referenz => this._kaesten[knoten.Schluessel] = referenz);
        builder.OpenElement(90, "title");
        builder.AddContent(91, this.Kurzhinweis(knoten));
        builder.CloseElement();

        // The halo is drawn before the box with the same geometry and rounding, so the box paints
        // over its inside.
        if (gewaehlt)
            Rechteck(builder, 92, "epos-schema-halo", knoten.X, knoten.Y, knoten.Breite, knoten.Hoehe, Ecke(knoten));
        Rechteck(builder, 100, "epos-schema-kasten", knoten.X, knoten.Y, knoten.Breite, knoten.Hoehe, Ecke(knoten));

        var mitRang = !string.IsNullOrEmpty(knoten.Rang);
        // The title baseline sits 17 units below the top: the 8 unit margin plus 9. A rank, when
        // present, shifts the title right by 16 units.
        var titelY = knoten.Y + KNOTEN_RAND + 9;
        if (mitRang)
            Beschriftung(builder, 110, "epos-schema-rang", knoten.X + KNOTEN_RAND, titelY, "central", knoten.Rang);
        Beschriftung(builder, 120, "epos-schema-titel", knoten.X + KNOTEN_RAND + (mitRang ? 16 : 0), titelY, "central", knoten.TitelAnzeige);

        // Rows start under the title strip. For a node at Y 100, the first row is at 127 with its
        // text at 134, the second at 142 with text at 149, and y ends at 157.
        var y = knoten.Y + KNOTEN_RAND + TITEL_HOEHE;
        foreach (var zeile in knoten.Zeilen)
        {
            Beschriftung(builder, 130, "epos-schema-zeile", knoten.X + KNOTEN_RAND, y + 7, "central", zeile);
            y += ZEILE_HOEHE;
        }

        if (knoten.Badges.Count > 0)
        {
            var x = knoten.X + KNOTEN_RAND;
            foreach (var badge in knoten.Badges)
            {
                // Badge width is the estimated text width plus 12, so "Puffer" (6 characters)
                // gives 36 + 12 = 48 units.
                var breite = Textbreite(badge) + 12;
                // The first badge that would cross the inner right margin ends the loop. Later
                // badges are dropped even if they are narrower.
                if (x + breite > knoten.X + knoten.Breite - KNOTEN_RAND)
                    break;
                Rechteck(builder, 140, "epos-schema-badge", x, y, breite, BADGE_HOEHE, 8);
                Beschriftung(builder, 150, "epos-schema-badgetext", x + breite / 2, y + 8, "central", badge, mittig: true);
                x += breite + 4;
            }
            // After a badge row, y moves 20 units: the 17 unit badge height plus a gap of 3.
            y += 20;
        }

        if (knoten.Warnung)
        {
            // The warning strip spans the box width minus both margins and passes null rounding,
            // so it has square corners.
            Rechteck(builder, 160, "epos-schema-warnflaeche", knoten.X + KNOTEN_RAND, y, knoten.Breite - 2 * KNOTEN_RAND, ZEILE_HOEHE, null);
            Beschriftung(builder, 170, "epos-schema-warntext", knoten.X + KNOTEN_RAND + 2, y + 7, "central", this.Warnzeile(knoten));
        }
        builder.CloseElement();
    }

    /// <summary>Die Kaskadenkette als Pillen mit Pfeilen, dazu die Kältekette.</summary>
    private void BandZeichnen(RenderTreeBuilder builder)
    {
        var bild = this.Bild;
        Beschriftung(builder, 180, "epos-schema-bandkopf", bild.Rand, bild.BandOben + 8, "central", this.KetteKopfText);
        // The "no chain" text appears only when the band is empty and the picture has no cascade.
        // An empty band with a cascade shows just the header.
        if (bild.Band.Count == 0 && !bild.HatKaskade)
        {
            Beschriftung(builder, 190, "epos-schema-zeile", bild.Rand, bild.BandOben + 24, "central", this.KeineKetteText);
        }
        else
        {
            SchemaBandglied? vorheriges = null;
            foreach (var glied in bild.Band)
            {
                // A connector is drawn only between consecutive members on the same row that do
                // not start a new chain. A member wrapped onto a new row, or one that starts a
                // chain, has no incoming arrow.
                if (!glied.Kettenanfang && vorheriges is not null && vorheriges.Y == glied.Y)
                {
                    var mitte = glied.Y + glied.Hoehe / 2;
                    // The arrow runs at mid height from 3 units right of the previous pill to 3
                    // units left of this one, in the colour and with the marker of the member's
                    // PfeilDavor kind.
                    Linie(builder, 200, "epos-schema-bandpfeil " + Kantenklasse(glied.PfeilDavor),
                        vorheriges.X + vorheriges.Breite + 3, mitte, glied.X - 3, mitte, this.PfeilId(glied.PfeilDavor));
                }
                builder.OpenElement(210, "g");
                builder.AddAttribute(211, "class", this.Bandklasse(glied));
                builder.AddAttribute(212, "tabindex", "0");
                builder.AddAttribute(213, "role", "button");
                builder.AddAttribute(214, "aria-label", glied.Text);
                builder.AddMultipleAttributes(215, this.Doppelklick(glied.Schluessel)!);
                builder.AddAttribute(216, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.Waehlen(glied.Schluessel)));
                builder.AddAttribute(217, "onkeydown", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, e => this.BeiTaste(e, glied.Schluessel)));
                // A corner radius of half the height turns the rectangle into a pill with fully
                // round ends.
                Rechteck(builder, 220, "epos-schema-pille", glied.X, glied.Y, glied.Breite, glied.Hoehe, glied.Hoehe / 2);
                Beschriftung(builder, 230, "epos-schema-pillentext", glied.X + glied.Breite / 2, glied.Y + glied.Hoehe / 2, "central", glied.Text, mittig: true);
                builder.CloseElement();
                vorheriges = glied;
            }
        }

        // A negative KaelteKetteOben means the cooling chain line has no place, so it is skipped
        // even when a cooling lane exists.
        if (bild.HatKaelte && bild.KaelteKetteOben >= 0)
            Beschriftung(builder, 240, "epos-schema-zeile epos-schema-kaeltekette", bild.Rand, bild.KaelteKetteOben + 10, "central", bild.KaelteKetteText);
    }

    /// <summary>Die Legende, zeilenweise umbrochen, mit Marken oder Linienmustern.</summary>
    private void LegendeZeichnen(RenderTreeBuilder builder)
    {
        var bild = this.Bild;
        var x = bild.Rand;
        var y = bild.LegendeOben;
        foreach (var eintrag in bild.Legende)
        {
            var textbreite = Textbreite(eintrag.Text);
            // A legend entry has a mark sized to its text plus 12, or else a fixed 26 unit line
            // sample.
            var zeichen = eintrag.Marke ? Textbreite(eintrag.MarkeText) + 12 : 26;
            // Wrap when the entry plus a 14 unit reserve would pass the right margin. The x > Rand
            // test keeps at least one entry on each row, so an entry too wide for the picture
            // still draws instead of leaving an empty row. Example: Breite 800, Rand 20, x 700, a
            // 10 character text (60) and a line sample (26) give 700 + 60 + 26 + 14 = 800 > 780,
            // so the entry wraps.
            if (x + textbreite + zeichen + 14 > bild.Breite - bild.Rand && x > bild.Rand)
            {
                x = bild.Rand;
                y += LEGENDE_ZEILE;
            }
            var mitte = y + 10;
            if (eintrag.Marke)
            {
                Rechteck(builder, 250, "epos-schema-badge epos-schema-legendemarke", x, y + 1, zeichen, BADGE_HOEHE, 8);
                Beschriftung(builder, 260, "epos-schema-badgetext", x + zeichen / 2, mitte, "central", eintrag.MarkeText, mittig: true);
                Beschriftung(builder, 270, "epos-schema-legendetext", x + zeichen + 6, mitte, "central", eintrag.Text);
                // The text starts at zeichen + 6, so advancing by zeichen + textbreite + 32 leaves
                // a 26 unit gap before the next entry.
                x += zeichen + textbreite + 32;
            }
            else
            {
                Linie(builder, 280, Legendenklasse(eintrag), x, mitte, x + 26, mitte);
                Beschriftung(builder, 290, "epos-schema-legendetext", x + 32, mitte, "central", eintrag.Text);
                // The text starts 32 units after the 26 unit line, so advancing by textbreite + 52
                // leaves a 20 unit gap after it.
                x += textbreite + 52;
            }
        }
    }

    /// <summary>Ein Text in einer Gruppe, wahlweise mittig ausgerichtet.</summary>
    private static void Beschriftung(RenderTreeBuilder builder, int folge, string klasse, object x, object y, string grundlinie, object? inhalt, bool mittig = false)
    {
        // Uses sequence numbers folge through folge+7, so callers space their calls at least 8
        // apart. Each text gets its own group wrapper. Without mittig the SVG default start anchor
        // applies.
        builder.OpenElement(folge, "g");
        builder.OpenElement(folge + 1, "text");
        builder.AddAttribute(folge + 2, "class", klasse);
        builder.AddAttribute(folge + 3, "x", x);
        builder.AddAttribute(folge + 4, "y", y);
        if (mittig)
            builder.AddAttribute(folge + 5, "text-anchor", "middle");
        builder.AddAttribute(folge + 6, "dominant-baseline", grundlinie);
        builder.AddContent(folge + 7, inhalt);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Ein Rechteck, mit Eckenrundung nur wenn angegeben.</summary>
    private static void Rechteck(RenderTreeBuilder builder, int folge, string klasse, object x, object y, object breite, object hoehe, object? rundung)
    {
        // Uses folge through folge+7. rx and ry are written only for a non-null rounding, so null
        // gives sharp corners.
        builder.OpenElement(folge, "rect");
        builder.AddAttribute(folge + 1, "class", klasse);
        builder.AddAttribute(folge + 2, "x", x);
        builder.AddAttribute(folge + 3, "y", y);
        builder.AddAttribute(folge + 4, "width", breite);
        builder.AddAttribute(folge + 5, "height", hoehe);
        if (rundung is not null)
        {
            builder.AddAttribute(folge + 6, "rx", rundung);
            builder.AddAttribute(folge + 7, "ry", rundung);
        }
        builder.CloseElement();
    }

    /// <summary>Eine Linie, auf Wunsch mit Pfeilspitze.</summary>
    private static void Linie(RenderTreeBuilder builder, int folge, string klasse, object x1, object y1, object x2, object y2, string? pfeilId = null)
    {
        // Uses folge through folge+6. marker-end is set only when a marker id is passed.
        builder.OpenElement(folge, "line");
        builder.AddAttribute(folge + 1, "class", klasse);
        builder.AddAttribute(folge + 2, "x1", x1);
        builder.AddAttribute(folge + 3, "y1", y1);
        builder.AddAttribute(folge + 4, "x2", x2);
        builder.AddAttribute(folge + 5, "y2", y2);
        if (pfeilId is not null)
            builder.AddAttribute(folge + 6, "marker-end", "url(#" + pfeilId + ")");
        builder.CloseElement();
    }

    /// <summary>
    /// Focus moves only when the selection changes to a key not yet focused. Clearing the selection
    /// resets the memory, so choosing the same key again focuses it again.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // A cleared selection forgets the last focused key. Nothing is focused with focusing
        // switched off or with no selection.
        if (string.IsNullOrEmpty(this.Gewaehlt))
            this._zuletztGezeigt = "";
        if (!this.SichtbarMachen || string.IsNullOrEmpty(this.Gewaehlt))
            return;
        if (this.Gewaehlt == this._zuletztGezeigt)
            return;
        this._zuletztGezeigt = this.Gewaehlt;
        // A key with no captured reference is skipped. Any exception from FocusAsync is ignored,
        // so a failed focus does not end the render cycle with an error.
        if (this._kaesten.TryGetValue(this.Gewaehlt, out var feld))
            try { await feld.FocusAsync(); }
            catch { }
    }

    /// <summary>
    /// Selecting only raises the callback. The highlight appears once the parent passes the key
    /// back through Gewaehlt.
    /// </summary>
    private Task Waehlen(string schluessel) => this.Ausgewaehlt.InvokeAsync(schluessel);
    private Task Bearbeiten(string schluessel) => this.BearbeitenGewuenscht.InvokeAsync(schluessel);

    /// <summary>
    /// Without a hint provider every key is editable. Otherwise a key is editable when the provider
    /// returns any non-null text, including an empty one.
    /// </summary>
    private bool HatEditor(string schluessel) => this.Editorhinweis is null || this.Editorhinweis(schluessel) is not null;

    private static readonly IReadOnlyDictionary<string, object?> OhneDoppelklick = new Dictionary<string, object?>();

    private IReadOnlyDictionary<string, object?> Doppelklick(string schluessel)
        => this.HatEditor(schluessel)
            ? new Dictionary<string, object?> { ["ondblclick"] = EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.Bearbeiten(schluessel)) }
            : OhneDoppelklick;

    private Task BeiTaste(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e, string schluessel)
    {
        // "Spacebar" is the older key name some browsers report for the space key.
        if (e.Key is " " or "Spacebar")
            return this.Waehlen(schluessel);
        if (e.Key != "Enter")
            return Task.CompletedTask;
        // Enter wählt zuerst aus, Enter im gewählten Kasten öffnet den Editor.
        if (schluessel != this.Gewaehlt)
            return this.Waehlen(schluessel);
        return this.HatEditor(schluessel) ? this.Bearbeiten(schluessel) : Task.CompletedTask;
    }

    /// <summary>
    /// Character count times 6, rounded up. Null or empty text is 0 wide.
    /// </summary>
    private static int Textbreite(string text) => string.IsNullOrEmpty(text) ? 0 : (int)System.Math.Ceiling(text.Length * ZEICHEN_BREITE);

    /// <summary>Die Farbklasse einer Kante nach ihrer Art.</summary>
    private static string Kantenklasse(SchemaKantenart art) => art switch
    {
        SchemaKantenart.Ladung => "epos-schema--ladung",
        SchemaKantenart.Versorgung => "epos-schema--versorgung",
        SchemaKantenart.Prozess => "epos-schema--prozess",
        SchemaKantenart.Kaskade => "epos-schema--kaskade",
        _ => "epos-schema--quelle",
    };

    // Je Kantenart eine Pfeilmarkierung; die Kennung ist je Komponente eindeutig.
    private readonly string _id = "s" + System.Guid.NewGuid().ToString("N")[..8];
    /// <summary>
    /// The per-instance prefix keeps marker ids apart when several schemas render on one page,
    /// because SVG marker references resolve across the whole document.
    /// </summary>
    private string PfeilId(SchemaKantenart art) => this._id + "-pfeil-" + art.ToString().ToLowerInvariant();

    private static readonly SchemaKantenart[] Pfeilarten =
        [SchemaKantenart.Quelle, SchemaKantenart.Kaskade, SchemaKantenart.Ladung, SchemaKantenart.Versorgung, SchemaKantenart.Prozess];

    /// <summary>Eine Kante am gewählten Knoten wird hervorgehoben.</summary>
    private bool Hervorgehoben(SchemaKante k) => !string.IsNullOrEmpty(this.Gewaehlt) && (k.Von == this.Gewaehlt || k.Nach == this.Gewaehlt);

    private string Kantenklasse(SchemaKante k)
    {
        var klasse = "epos-schema-kante " + Kantenklasse(k.Art);
        if (this.Hervorgehoben(k))
            klasse += " epos-schema-kante--hervor";
        return klasse;
    }

    /// <summary>
    /// Both widths come from the picture, so the layout core decides how much thicker a highlighted
    /// edge is.
    /// </summary>
    private int Strichbreite(SchemaKante k) => this.Hervorgehoben(k) ? this.Bild.LinienBreiteHervor : this.Bild.LinienBreite;

    /// <summary>Eine Legendenlinie in den Farben der Kanten, gestrichelt wie die Nebenstrecken.</summary>
    private static string Legendenklasse(SchemaLegendeeintrag e)
    {
        var klasse = "epos-schema-legendelinie " + Kantenklasse(e.Art);
        if (e.Gestrichelt)
            klasse += " epos-schema-legendelinie--gestrichelt";
        return klasse;
    }

    /// <summary>Die Warnzeile je nach Art. Der Abnehmer hat seinen eigenen Text.</summary>
    private string Warnzeile(SchemaKnoten n) => n.Art == SchemaKnotenart.Abnehmer ? this.AbnehmerWarnungText : this.WarnungText;

    /// <summary>Text der Warnzeile für alle Knoten außer Abnehmern.</summary>
    [Parameter] public string WarnungText { get; set; } = "Vorlauf unter dem Puffer-Sollwert";

    /// <summary>Warnzeile eines Abnehmers.</summary>
    [Parameter] public string AbnehmerWarnungText { get; set; } = "Kein Versorger";

    /// <summary>Überschrift der Kette.</summary>
    [Parameter] public string KetteKopfText { get; set; } = "Kaskadenkette";

    /// <summary>Text, wenn keine Kaskade im Projekt steht.</summary>
    [Parameter] public string KeineKetteText { get; set; } = "Dieses Projekt führt keine Kaskade.";

    /// <summary>
    /// CSS-Klassenfolge eines Knotens, je nach Art, ob er der Betrachtete ist und ob eine
    /// Plausibilitätswarnung vorliegt.
    /// </summary>
    private string Knotenklasse(SchemaKnoten n)
    {
        // Classes stack on the lowercased kind. A cascaded heat pump source, for example, gets the
        // kind, the quelle-wp and the gestrichelt class together.
        var klasse = "epos-schema-knoten epos-schema-knoten--" + n.Art.ToString().ToLowerInvariant();
        if (n.Art == SchemaKnotenart.Quelle && n.IstWaermepumpe)
            klasse += " epos-schema-knoten--quelle-wp";
        if (n.Art == SchemaKnotenart.Erzeuger && n.Kaskade)
            klasse += " epos-schema-knoten--kaskade";
        if (n.Art == SchemaKnotenart.Quelle && n.Kaskade)
            klasse += " epos-schema-knoten--gestrichelt";
        if (n.Kaelte)
            klasse += " epos-schema-knoten--kaelte";
        if (n.Warnung)
            klasse += " epos-schema-knoten--warnung";
        if (n.Schluessel == this.Gewaehlt)
            klasse += " epos-schema-knoten--gewaehlt";
        return klasse;
    }

    /// <summary>CSS-Klassenfolge eines Kettenglieds, je nach Art und Auswahl.</summary>
    private string Bandklasse(SchemaBandglied g)
    {
        var klasse = "epos-schema-band epos-schema-band--" + g.Art.ToString().ToLowerInvariant();
        if (g.Schluessel == this.Gewaehlt)
            klasse += " epos-schema-band--gewaehlt";
        return klasse;
    }

    /// <summary>Eckenrundung: Quellen leicht, Abnehmer als Pille, alle übrigen etwas stärker.</summary>
    private static int Ecke(SchemaKnoten n) => n.Art switch
    {
        SchemaKnotenart.Quelle => 4,
        SchemaKnotenart.Abnehmer => n.Hoehe / 2,
        _ => 6,
    };

    /// <summary>Kurzhinweis als Tooltip: Titel, Hinweis, Warnung und Einladung zum Bearbeiten.</summary>
    private string Kurzhinweis(SchemaKnoten n)
    {
        var hinweis = n.Titel;
        if (!string.IsNullOrEmpty(n.Hinweis))
            hinweis += "\n" + n.Hinweis;
        // The warning text is added only while the node is flagged, so a stale Warntext on an
        // unflagged node stays hidden.
        if (n.Warnung && !string.IsNullOrEmpty(n.Warntext))
            hinweis += "\n" + n.Warntext;
        // The edit invitation is appended only when the provider returns non-empty text. An
        // editable node whose hint is empty therefore has no invitation line in its tooltip.
        var einladung = this.Editorhinweis?.Invoke(n.Schluessel);
        if (!string.IsNullOrEmpty(einladung))
            hinweis += "\n" + einladung;
        return hinweis;
    }
}
