/*
 * Renders and edits the layers of a building component as a table of rows, where each row covers
 * either one layer or a run of section layers that together form a split row. BuildRenderTree
 * draws the toolbar, the table, the edit fields of the selected row and a collapsible split
 * editor. The handlers change Stand, and then Fertig re-derives the row ranges in _ebenen and
 * raises Geaendert. Splitting works on a separate working copy held in _teilung, which reaches
 * Stand only through AbschnitteUebernehmen. The material picker, its search text and the focus
 * moves after closing share state fields, which OnAfterRenderAsync reads after each render.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die Schichten eines Bauteils – die Eingabe seines Aufbaus.
    ///
    /// Die Zeilen stehen von innen nach außen; die zweite Spalte trägt den Baustoff,
    /// dazu Dicke, die Kennwerte des Stoffes und der Wärmedurchlasswiderstand R.
    ///
    /// MitBelueftet zeigt in der Zeile einer Luftschicht zusätzlich den Schalter „belüftet“.
    /// </summary>
    public partial class Schichtliste : ComponentBase
    {
        /// <summary>Die Kennung „freie Eingabe“ ohne Baustoff.</summary>
        private const int FREI = 0;

        /// <summary>
        /// Open state of the split group. Teilen sets it to true, and so does ZelleOeffnen for a
        /// split row. The group reports user toggles back through OffenChanged.
        /// </summary>
        private bool _teilenOffen;
        /// <summary>
        /// True while the picker under the selected homogeneous row is open. ZelleOeffnen toggles
        /// it. Waehlen, LuftschichtAnlegen, AbschnittWaehlerOeffnen and WaehlerSchliessen reset it.
        /// </summary>
        private bool _waehlerOffen;
        /// <summary>
        /// Captured from the material cell of the selected row, so focus can return to that cell
        /// after its picker closes.
        /// </summary>
        private ElementReference _zelle;
        /// <summary>
        /// Index into the split copy's layers of the section whose picker is open, or null. Opening
        /// it closes the row picker, so at most one section picker is open at a time.
        /// </summary>
        private int? _abschnittWaehler;
        /// <summary>
        /// Section cell that should get focus again after its picker closed. OnAfterRenderAsync
        /// reads this value and clears it.
        /// </summary>
        private int? _abschnittFokus;
        /// <summary>
        /// Section cell references keyed by layer index. Each render overwrites them and nothing
        /// here removes them, so OnAfterRenderAsync looks them up with TryGetValue.
        /// </summary>
        private readonly Dictionary<int, ElementReference> _abschnittZellen = new();

        /// <summary>Die Schichten des Bauteils.</summary>
        [Parameter, EditorRequired]
        public BauteilaufbauArbeitsstand Stand { get; set; } = new(null);

        /// <summary>Baustoffe der Datenquelle und des Projekts.</summary>
        [Parameter]
        public IReadOnlyList<BaustoffWahl> Baustoffe { get; set; } = Array.Empty<BaustoffWahl>();

        /// <summary>Meldet jede Änderung an den Aufrufer.</summary>
        [Parameter]
        public EventCallback Geaendert { get; set; }

        /// <summary>
        /// Die Herleitung für die Vorschau der Abschnitts-Übernahme.
        /// Fehlt sie, zeigt die Vorschau Striche.
        /// </summary>
        [Parameter]
        public Func<BauteilaufbauDaten, IReadOnlyList<HerleitungszeileDaten>>? Vorschau { get; set; }

        /// <summary>
        /// Der Schalter Belüftet in der Zeile der Luftschicht.
        /// </summary>
        [Parameter]
        public bool MitBelueftet { get; set; }

        /// <summary>
        /// Die markierte Zeile (Ebene).
        /// </summary>
        public int? Gewaehlt { get; private set; }

        /// <summary>Ob eine geänderte Teilung offen ist.</summary>
        public bool TeilungOffen => _teilung is not null && _teilungGeaendert;

        /// <summary>
        /// The sequence numbers are fixed literals, one per source position, as the render tree
        /// diff expects. Rows in the loop reuse the same numbers on every pass. Renumbering
        /// existing calls changes how old and new output are matched.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-schichtliste");
            builder.AddAttribute(2, "data-wert", "schichtliste");

            // Leiste: Auswahl, Verschieben, Entfernen, Anlegen
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "epos-schichtliste-leiste");
            builder.AddAttribute(5, "role", "toolbar");
            builder.AddAttribute(6, "aria-label", Resource.BTE_SL_ZEILENLEISTE);
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-leisezeile epos-schichtliste-gewaehlt");
            // The selected index is zero-based and the label shows it one-based, so row 0 reads as
            // 1.
            builder.AddContent(9, Gewaehlt is int nummer
                ? string.Format(CultureInfo.CurrentCulture, Resource.BTE_SL_GEWAEHLT, nummer + 1)
                : Resource.BTE_SL_KEINE_WAHL);
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n        ");

            builder.OpenElement(11, "button");
            builder.AddAttribute(12, "type", "button");
            builder.AddAttribute(13, "class", "epos-knopf epos-schichtliste-knopf");
            builder.AddAttribute(14, "data-aktion", "hoch");
            builder.AddAttribute(15, "title", Texte.NachInnen);
            builder.AddAttribute(16, "aria-label", Texte.NachInnen);
            // Moving inward is disabled when nothing is selected or the innermost row (index 0) is
            // selected, because Verschieben(-1) would have nowhere to go.
            builder.AddAttribute(17, "disabled", Gewaehlt is null or 0);
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Verschieben(-1)));
            builder.AddMarkupContent(19, "<span aria-hidden=\"true\">▲</span>");
            builder.CloseElement();
            builder.AddMarkupContent(20, "\r\n        ");

            builder.OpenElement(21, "button");
            builder.AddAttribute(22, "type", "button");
            builder.AddAttribute(23, "class", "epos-knopf epos-schichtliste-knopf");
            builder.AddAttribute(24, "data-aktion", "runter");
            builder.AddAttribute(25, "title", Texte.NachAussen);
            builder.AddAttribute(26, "aria-label", Texte.NachAussen);
            // Moving outward is disabled when nothing is selected or the last row is selected.
            // With three rows, index 2 meets 2 >= 3 - 1 and stays disabled.
            builder.AddAttribute(27, "disabled", Gewaehlt is not int unten || unten >= _ebenen.Count - 1);
            builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Verschieben(1)));
            builder.AddMarkupContent(29, "<span aria-hidden=\"true\">▼</span>");
            builder.CloseElement();
            builder.AddMarkupContent(30, "\r\n        ");

            builder.OpenElement(31, "button");
            builder.AddAttribute(32, "type", "button");
            builder.AddAttribute(33, "class", "epos-knopf epos-schichtliste-knopf");
            builder.AddAttribute(34, "data-aktion", "entfernen");
            builder.AddAttribute(35, "title", Texte.Entfernen);
            builder.AddAttribute(36, "aria-label", Texte.Entfernen);
            // Removing needs a selection. Entfernen checks the selection again and returns if
            // there is none.
            builder.AddAttribute(37, "disabled", Gewaehlt is null);
            builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Entfernen));
            builder.AddMarkupContent(39, "<span aria-hidden=\"true\">✕</span>");
            builder.CloseElement();
            builder.AddMarkupContent(40, "\r\n        <span class=\"epos-schichtliste-luecke\"></span>\r\n        ");

            builder.OpenElement(41, "button");
            builder.AddAttribute(42, "type", "button");
            builder.AddAttribute(43, "class", "epos-knopf epos-schichtliste-knopf epos-schichtliste-neu");
            builder.AddAttribute(44, "data-aktion", "neu");
            builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Anlegen));
            builder.AddContent(46, Texte.NeueSchicht);
            builder.CloseElement();
            builder.AddMarkupContent(47, "\r\n        ");

            builder.OpenElement(48, "button");
            builder.AddAttribute(49, "type", "button");
            builder.AddAttribute(50, "class", "epos-knopf epos-schichtliste-knopf epos-schichtliste-neu");
            builder.AddAttribute(51, "data-aktion", "luftschicht");
            builder.AddAttribute(52, "title", Resource.BTE_SL_LUFTSCHICHT_TITEL);
            builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LuftschichtAnlegen));
            builder.AddContent(54, Resource.BTE_SL_LUFTSCHICHT_NEU);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(55, "\r\n    ");

            // Die Tabelle der Ebenen
            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "epos-schichtliste-rolle");
            builder.OpenElement(58, "table");
            builder.AddAttribute(59, "class", "epos-schichtliste-tabelle");
            builder.AddAttribute(60, "aria-label", Texte.Raster);
            // The colgroup declares seven columns. The picker row further down spans them with
            // colspan 7, so the two must change together.
            builder.AddMarkupContent(61, "<colgroup><col class=\"epos-sl-nr\"><col><col class=\"epos-sl-zahl\"><col class=\"epos-sl-zahl\"><col class=\"epos-sl-zahl\"><col class=\"epos-sl-zahl\"><col class=\"epos-sl-zahl\"></colgroup>\r\n            ");
            builder.OpenElement(62, "thead");
            builder.OpenElement(63, "tr");
            builder.AddMarkupContent(64, "<th scope=\"col\">#</th>\r\n                    ");
            builder.OpenElement(65, "th");
            builder.AddAttribute(66, "scope", "col");
            builder.AddContent(67, Resource.BTE_SL_SPALTE_BAUSTOFF);
            builder.CloseElement();
            builder.AddMarkupContent(68, "\r\n                    ");
            builder.AddMarkupContent(69, "<th scope=\"col\" class=\"epos-sl-z\">d mm</th>\r\n                    ");
            builder.AddMarkupContent(70, "<th scope=\"col\" class=\"epos-sl-z\">λ</th>\r\n                    ");
            builder.AddMarkupContent(71, "<th scope=\"col\" class=\"epos-sl-z\">ρ</th>\r\n                    ");
            builder.AddMarkupContent(72, "<th scope=\"col\" class=\"epos-sl-z\">c</th>\r\n                    ");
            builder.AddMarkupContent(73, "<th scope=\"col\" class=\"epos-sl-z\">R</th>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(74, "\r\n            ");

            builder.OpenElement(75, "tbody");
            for (var ebene = 0; ebene < _ebenen.Count; ebene++)
            {
                // zeile copies the loop variable because the click and key handlers created below
                // run later, and C# shares one for-loop variable across all iterations.
                var zeile = ebene;
                // a and b are the first and last layer index of this row in Stand.Schichten, both
                // inclusive. a == b marks a homogeneous row, and b > a marks a row split into
                // sections.
                var (a, b) = _ebenen[zeile];
                var gewaehlt = Gewaehlt == zeile;

                builder.OpenElement(76, "tr");
                builder.AddAttribute(77, "class", gewaehlt ? "epos-sl-zeile epos-sl-zeile--gewaehlt" : "epos-sl-zeile");
                builder.AddAttribute(78, "data-ebene", zeile + 1);
                builder.AddAttribute(79, "aria-selected", gewaehlt ? "true" : "false");
                builder.AddAttribute(80, "tabindex", "0");
                builder.AddAttribute(81, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(zeile)));
                builder.AddAttribute(82, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, t => Taste(t, zeile)));
                builder.OpenElement(83, "td");
                builder.AddContent(84, zeile + 1);
                builder.CloseElement();

                // Only the selected row gets an interactive material cell. Other rows show plain
                // text with the full description as the tooltip.
                if (gewaehlt)
                {
                    builder.OpenElement(85, "td");
                    builder.AddAttribute(86, "class", "epos-sl-baustoff epos-sl-baustoff--waehler");
                    builder.AddAttribute(87, "tabindex", "0");
                    builder.AddAttribute(88, "role", "button");
                    builder.AddAttribute(89, "data-wert", "baustoffzelle");
                    builder.AddAttribute(90, "title", a == b ? Resource.BTE_SW_ZELLE : Resource.BTE_SW_INHOMOGEN);
                    builder.AddAttribute(91, "aria-haspopup", "dialog");
                    builder.AddAttribute(92, "aria-expanded", _waehlerOffen ? "true" : "false");
                    // Clicking opens the picker for a homogeneous row. For a split row it only
                    // opens the split group, as ZelleOeffnen shows.
                    builder.AddAttribute(93, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZelleOeffnen(a, b)));
                    // Stopping propagation keeps the row's own click and key handlers from also
                    // running, so Enter on this cell opens the picker without also passing through
                    // Taste.
                    builder.AddEventStopPropagationAttribute(94, "onclick", true);
                    builder.AddAttribute(95, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, t => ZelleTaste(t, a, b)));
                    builder.AddEventStopPropagationAttribute(96, "onkeydown", true);
                    // The captured reference lets OnAfterRenderAsync put focus back on this cell
                    // once WaehlerSchliessen has set _zelleFokus.
                    builder.AddElementReferenceCapture(97, r => _zelle = r);
                    builder.OpenElement(98, "span");
                    builder.AddAttribute(99, "class", "epos-sl-zelltext");
                    builder.AddContent(100, Baustoffzelle(a, b));
                    builder.CloseElement();
                    builder.AddMarkupContent(101, "<span class=\"epos-sl-pfeil\" aria-hidden=\"true\">▾</span>");
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(102, "td");
                    builder.AddAttribute(103, "class", "epos-sl-baustoff");
                    builder.AddAttribute(104, "title", Baustofftitel(a, b));
                    builder.AddContent(105, Baustoffzelle(a, b));
                    builder.CloseElement();
                }

                builder.OpenElement(106, "td");
                builder.AddAttribute(107, "class", "epos-sl-z");
                // Only the thickness of layer a is shown because DickeSetzen writes one value to
                // every layer of the row.
                builder.AddContent(108, Zahl(Stand.Schichten[a].DickeMm, "0.#"));
                builder.CloseElement();
                builder.AddMarkupContent(109, "\r\n                        ");
                builder.OpenElement(110, "td");
                builder.AddAttribute(111, "class", "epos-sl-z");
                // For a split row each value is listed per section and joined with " / ", for
                // example 0.04 / 0.13. A null value shows as a dash.
                builder.AddContent(112, Je(a, b, s => Zahl(s.Lambda, "0.0##")));
                builder.CloseElement();
                builder.AddMarkupContent(113, "\r\n                        ");
                builder.OpenElement(114, "td");
                builder.AddAttribute(115, "class", "epos-sl-z");
                builder.AddContent(116, Je(a, b, s => Zahl(s.Rho, "#,##0")));
                builder.CloseElement();
                builder.AddMarkupContent(117, "\r\n                        ");
                builder.OpenElement(118, "td");
                builder.AddAttribute(119, "class", "epos-sl-z");
                builder.AddContent(120, Je(a, b, s => Zahl(s.Cp, "#,##0")));
                builder.CloseElement();
                builder.AddMarkupContent(121, "\r\n                        ");
                builder.OpenElement(122, "td");
                builder.AddAttribute(123, "class", "epos-sl-z");
                // R per layer is read from Kennwerte by the same layer index. An index beyond that
                // list, or a null entry, gives a dash.
                builder.AddContent(124, RText(a, b));
                builder.CloseElement();
                builder.CloseElement();

                // The picker appears as an extra table row only for the selected homogeneous row
                // while it is open. Split rows choose materials per section inside the split
                // group.
                if (gewaehlt && _waehlerOffen && a == b)
                {
                    builder.OpenElement(125, "tr");
                    builder.AddAttribute(126, "class", "epos-sl-waehlerzeile");
                    builder.OpenElement(127, "td");
                    builder.AddAttribute(128, "colspan", "7");
                    builder.AddContent(129, Waehler(a));
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();

            // With no rows, a hint replaces the empty body. The new-layer buttons in the toolbar
            // remain enabled.
            if (_ebenen.Count == 0)
            {
                builder.OpenElement(130, "p");
                builder.AddAttribute(131, "class", "epos-leisezeile");
                builder.AddContent(132, Texte.Leer);
                builder.CloseElement();
            }
            builder.CloseElement();

            // Die Felder der gewählten Ebene und ihre Teilung
            if (Gewaehlt is int w && w < _ebenen.Count)
            {
                // The w < _ebenen.Count guard keeps the lookup in range. s is the row's first
                // layer, and the field handlers below capture that object and write to it.
                var (a, b) = _ebenen[w];
                var s = Stand.Schichten[a];
                var beschriftung = string.Format(CultureInfo.CurrentCulture, Resource.BTE_SL_GEWAEHLT, w + 1);

                builder.OpenElement(133, "div");
                builder.AddAttribute(134, "class", "epos-schichtliste-felder");
                builder.AddAttribute(135, "data-wert", "schichtfelder");
                // The key combines the row and Stand.Fassung. Selecting another row, or a new
                // Fassung of the stand, therefore makes the fields get created afresh instead of
                // being reused.
                builder.SetKey($"f{w}-{Stand.Fassung}");

                builder.OpenComponent<Zahlenfeld>(136);
                builder.AddComponentParameter(137, "Bezeichnung", Texte.SpalteDicke);
                builder.AddComponentParameter(138, "Wert", s.DickeMm);
                builder.AddComponentParameter(139, "Feldname", beschriftung + " – " + Texte.SpalteDicke);
                // Thickness can be edited on every row. For a split row, DickeSetzen applies the
                // one value to all of its sections.
                builder.AddComponentParameter(140, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, v => DickeSetzen(a, b, v)));
                builder.CloseComponent();

                // Lambda, density, heat capacity and the air-layer switch are shown only for
                // homogeneous rows. A split row edits lambda per section inside the split group.
                if (a == b)
                {
                    builder.OpenComponent<Zahlenfeld>(141);
                    builder.AddComponentParameter(142, "Bezeichnung", Texte.SpalteLambda);
                    builder.AddComponentParameter(143, "Wert", s.Lambda);
                    builder.AddComponentParameter(144, "Feldname", beschriftung + " – " + Texte.SpalteLambda);
                    // Setzen runs the assignment, then lets Stand recompute through Eingabe, then
                    // re-derives the rows and notifies the caller.
                    builder.AddComponentParameter(145, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, v => Setzen(() => s.Lambda = v)));
                    builder.CloseComponent();
                    builder.AddMarkupContent(146, "\r\n                ");

                    builder.OpenComponent<Zahlenfeld>(147);
                    builder.AddComponentParameter(148, "Bezeichnung", Texte.SpalteRho);
                    builder.AddComponentParameter(149, "Wert", s.Rho);
                    builder.AddComponentParameter(150, "Feldname", beschriftung + " – " + Texte.SpalteRho);
                    builder.AddComponentParameter(151, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, v => Setzen(() => s.Rho = v)));
                    builder.CloseComponent();
                    builder.AddMarkupContent(152, "\r\n                ");

                    builder.OpenComponent<Zahlenfeld>(153);
                    builder.AddComponentParameter(154, "Bezeichnung", Texte.SpalteCp);
                    builder.AddComponentParameter(155, "Wert", s.Cp);
                    builder.AddComponentParameter(156, "Feldname", beschriftung + " – " + Texte.SpalteCp);
                    builder.AddComponentParameter(157, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, v => Setzen(() => s.Cp = v)));
                    builder.CloseComponent();
                    builder.AddMarkupContent(158, "\r\n                ");

                    builder.OpenElement(159, "span");
                    builder.AddAttribute(160, "class", "epos-schichtliste-luft");
                    builder.AddAttribute(161, "title", Texte.LuftschichtHinweis);
                    builder.OpenComponent<Schalter>(162);
                    builder.AddComponentParameter(163, "Bezeichnung", Texte.Luftschicht);
                    builder.AddComponentParameter(164, "Wert", s.IstLuftschicht);
                    builder.AddComponentParameter(165, "WertChanged",
                        EventCallback.Factory.Create<bool>(this, v => Setzen(() => s.IstLuftschicht = v)));
                    builder.CloseComponent();
                    builder.CloseElement();

                    // The ventilated switch appears only when the caller enables MitBelueftet and
                    // the layer is currently flagged as an air layer.
                    if (MitBelueftet && s.IstLuftschicht)
                    {
                        builder.OpenElement(166, "span");
                        builder.AddAttribute(167, "class", "epos-schichtliste-belueftet");
                        builder.OpenComponent<Schalter>(168);
                        builder.AddComponentParameter(169, "Bezeichnung", Texte.Belueftet);
                        builder.AddComponentParameter(170, "Wert", s.Belueftet);
                        builder.AddComponentParameter(171, "WertChanged",
                            EventCallback.Factory.Create<bool>(this, v => Setzen(() => s.Belueftet = v)));
                        builder.CloseComponent();
                        builder.CloseElement();
                    }
                }
                builder.CloseElement();

                // TeilungFuer returns the working copy for this row and creates a new one when
                // needed. Once sections have been added there, its row ranges can differ from
                // those in Stand.
                var tl = TeilungFuer(w);
                // If the copy has no row at index w, the range from Stand is used instead, so the
                // split content below still has bounds.
                var (ta, tb) = w >= tl.Ebenen().Count ? (a, b) : tl.Ebenen()[w];

                builder.OpenComponent<Klappgruppe>(172);
                builder.AddComponentParameter(173, "Titel",
                    string.Format(CultureInfo.CurrentCulture, Resource.BTE_SL_TEILEN, w + 1));
                builder.AddComponentParameter(174, "Zusatz", Resource.BTE_SL_TEILEN_ZUSATZ);
                builder.AddComponentParameter(175, "Klasse", "epos-schichtliste-teilen");
                builder.AddComponentParameter(176, "Anker", "schicht-teilen");
                builder.AddComponentParameter(177, "Offen", _teilenOffen);
                builder.AddComponentParameter(178, "OffenChanged",
                    EventCallback.Factory.Create<bool>(this, v => _teilenOffen = v));
                // ChildContent is the fragment built by Teilungsinhalt from this row's copy and
                // the section bounds ta and tb within that copy.
                builder.AddAttribute(179, "ChildContent", Teilungsinhalt(w, tl, ta, tb));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        /// <summary>Der Inhalt der Teilung einer Ebene: Abschnitte, Summe, Vorschau und Übernahme.</summary>
        private RenderFragment Teilungsinhalt(int ebene, BauteilaufbauArbeitsstand tl, int ta, int tb) => builder =>
        {
            builder.OpenElement(180, "div");
            builder.AddAttribute(181, "class", "epos-schichtliste-abschnitte");
            builder.AddAttribute(182, "data-wert", "abschnitte");

            // Sections are listed only when this row in the copy is already split. For ta == tb,
            // only the add button and the take-over row are rendered.
            if (tb > ta)
            {
                for (var i = ta; i <= tb; i++)
                {
                    // index is captured per pass for the handlers. It points into tl.Schichten,
                    // which is the working copy and not Stand.
                    var index = i;
                    var ab = tl.Schichten[index];
                    // Letters count from the row's first layer: ta gives 'a' and ta + 1 gives 'b'.
                    // The same rule labels the preview bar below.
                    var buchstabe = ((char)('a' + (index - ta))).ToString();
                    var beschriftung = string.Format(CultureInfo.CurrentCulture, Resource.BTE_SL_ABSCHNITT,
                        (ebene + 1).ToString(CultureInfo.CurrentCulture) + " " + buchstabe);
                    // offen marks the single section whose picker is open, which drives
                    // aria-expanded and whether the picker is rendered under it.
                    var offen = _abschnittWaehler == index;

                    builder.OpenElement(183, "div");
                    builder.AddAttribute(184, "class", "epos-schichtliste-abschnitt");
                    builder.AddAttribute(185, "data-abschnitt", buchstabe);
                    builder.OpenElement(186, "span");
                    builder.AddAttribute(187, "class", "epos-schichtliste-abschnitt-nr");
                    builder.AddContent(188, buchstabe);
                    builder.CloseElement();
                    builder.AddMarkupContent(189, "\r\n                            ");

                    builder.OpenElement(190, "span");
                    builder.AddAttribute(191, "class", "epos-sl-baustoff epos-sl-baustoff--waehler epos-schichtliste-abschnitt-stoff");
                    builder.AddAttribute(192, "tabindex", "0");
                    builder.AddAttribute(193, "role", "button");
                    builder.AddAttribute(194, "data-wert", "abschnitt-baustoff");
                    builder.AddAttribute(195, "aria-label", beschriftung + " – " + Texte.Baustoff);
                    builder.AddAttribute(196, "title", Resource.BTE_SW_ZELLE);
                    builder.AddAttribute(197, "aria-haspopup", "dialog");
                    builder.AddAttribute(198, "aria-expanded", offen ? "true" : "false");
                    builder.AddAttribute(199, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AbschnittWaehlerOeffnen(index)));
                    builder.AddAttribute(200, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, t => AbschnittZelleTaste(t, index)));
                    // The reference is stored by layer index so that focus can return to this cell
                    // after its picker closes.
                    builder.AddElementReferenceCapture(201, r => _abschnittZellen[index] = r);
                    builder.OpenElement(202, "span");
                    builder.AddAttribute(203, "class", "epos-sl-zelltext");
                    builder.AddContent(204, Stoffzelle(ab));
                    builder.CloseElement();
                    builder.AddMarkupContent(205, "<span class=\"epos-sl-pfeil\" aria-hidden=\"true\">▾</span>");
                    builder.CloseElement();
                    builder.AddMarkupContent(206, "\r\n                            ");

                    builder.OpenComponent<Zahlenfeld>(207);
                    builder.AddComponentParameter(208, "Bezeichnung", Texte.SpalteLambda);
                    builder.AddComponentParameter(209, "Wert", ab.Lambda);
                    builder.AddComponentParameter(210, "Feldname", beschriftung + " – " + Texte.SpalteLambda);
                    // Section edits go through Teilen. They change only the copy and mark the
                    // split as changed, and Stand stays untouched until take-over.
                    builder.AddComponentParameter(211, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, v => Teilen(() => ab.Lambda = v)));
                    builder.CloseComponent();
                    builder.AddMarkupContent(212, "\r\n                            ");

                    builder.OpenComponent<Zahlenfeld>(213);
                    builder.AddComponentParameter(214, "Bezeichnung", Resource.BTE_SL_ANTEIL);
                    // The share is stored as a fraction and shown as a percent, so 0.25 shows as
                    // 25. The field is bounded to 0 through 100 with one decimal.
                    builder.AddComponentParameter(215, "Wert", ab.Flaechenanteil * 100);
                    builder.AddComponentParameter(216, "Min", (double?)0);
                    builder.AddComponentParameter(217, "Max", (double?)100);
                    builder.AddComponentParameter(218, "Nachkommastellen", (int?)1);
                    builder.AddComponentParameter(219, "Feldname", beschriftung + " – " + Resource.BTE_SL_ANTEIL);
                    // The entered percent is divided by 100 before AnteilSetzen runs on the copy,
                    // so 40 becomes 0.4. An empty field passes null.
                    builder.AddComponentParameter(220, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, v => Teilen(() =>
                            _teilung!.AnteilSetzen(index, v is { } p ? p / 100.0 : null))));
                    builder.CloseComponent();
                    builder.CloseElement();

                    if (offen)
                    {
                        builder.OpenElement(221, "div");
                        builder.AddAttribute(222, "class", "epos-schichtliste-abschnitt-waehler");
                        builder.AddAttribute(223, "data-abschnitt-waehler", buchstabe);
                        builder.AddContent(224, Waehler(index));
                        builder.CloseElement();
                    }
                }
            }

            builder.OpenElement(225, "div");
            builder.AddAttribute(226, "class", "epos-schichtliste-abschnittfuss");
            builder.OpenElement(227, "button");
            builder.AddAttribute(228, "type", "button");
            builder.AddAttribute(229, "class", "epos-knopf epos-schichtliste-knopf");
            builder.AddAttribute(230, "data-aktion", "abschnitt");
            // Adding a section also goes through Teilen, which creates the copy for the selected
            // row first if none exists.
            builder.AddAttribute(231, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AbschnittHinzu(ebene)));
            builder.AddContent(232, Resource.BTE_SL_ABSCHNITT_NEU);
            builder.CloseElement();

            // Ebenensumme returns the sum of shares together with an acceptance flag, or null. The
            // sum and the homogeneous button appear only for a split row that has a sum.
            if (tb > ta && tl.Ebenensumme(tb) is { } summe)
            {
                // anteil is a fraction, so 0.95 displays as 95. When ok is false, the warning
                // class is added and data-ok becomes "nein".
                var (anteil, ok) = summe;
                builder.OpenElement(233, "span");
                builder.AddAttribute(234, "class", ok ? "epos-schichtliste-summe" : "epos-schichtliste-summe epos-schichtliste-summe--warn");
                builder.AddAttribute(235, "data-wert", "summe");
                builder.AddAttribute(236, "data-ok", ok ? "ja" : "nein");
                builder.AddContent(237, string.Format(CultureInfo.CurrentCulture, Resource.BTE_SL_SUMME,
                    (anteil * 100).ToString("0.#", CultureInfo.CurrentCulture)));
                builder.CloseElement();
                builder.AddMarkupContent(238, "\r\n                        ");
                builder.OpenElement(239, "button");
                builder.AddAttribute(240, "type", "button");
                builder.AddAttribute(241, "class", "epos-knopf epos-schichtliste-knopf");
                builder.AddAttribute(242, "data-aktion", "homogen");
                // Homogen asks the copy to make the row homogeneous again. Like every other split
                // edit, it stays a draft until it is taken over.
                builder.AddAttribute(243, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Homogen(ebene)));
                builder.AddContent(244, Resource.BTE_SL_HOMOGEN);
                builder.CloseElement();
            }
            builder.CloseElement();

            if (tb > ta)
            {
                builder.OpenElement(245, "div");
                builder.AddAttribute(246, "class", "epos-schichtliste-vorschau");
                builder.AddAttribute(247, "data-wert", "teilen-vorschau");
                builder.OpenElement(248, "div");
                builder.AddAttribute(249, "class", "epos-schichtliste-vorschaubalken");
                builder.AddAttribute(250, "aria-hidden", "true");
                for (var r = ta; r <= tb; r++)
                {
                    var s = tl.Schichten[r];
                    // Each section's grow factor in the bar is its share in percent. A null or
                    // negative share counts as 0 and therefore gets no grow space.
                    var teil = Math.Max(0, s.Flaechenanteil ?? 0) * 100;
                    var buchstabe = ((char)('a' + (r - ta))).ToString();
                    builder.OpenElement(251, "span");
                    builder.AddAttribute(252, "class", "epos-schichtliste-vorschauteil");
                    builder.AddAttribute(253, "data-abschnitt", buchstabe);
                    // The flex value is formatted with the invariant culture so the CSS gets a dot
                    // as the decimal separator. The tooltip uses the current culture.
                    builder.AddAttribute(254, "style", "flex: " + teil.ToString("0.###", CultureInfo.InvariantCulture) + " 1 0");
                    builder.AddAttribute(255, "title", buchstabe + " · " + StoffName(s) + " ("
                        + teil.ToString("0.#", CultureInfo.CurrentCulture) + " %)");
                    builder.AddContent(256, buchstabe);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.AddMarkupContent(257, "\r\n                        ");
                builder.OpenElement(258, "p");
                builder.AddAttribute(259, "class", "epos-leisezeile");
                builder.AddAttribute(260, "data-wert", "teilen-r");
                // VorschauText evaluates the draft data of the copy, not Stand, so the preview
                // reflects edits that have not been taken over yet.
                builder.AddContent(261, VorschauText(tl));
                builder.CloseElement();
                builder.CloseElement();
            }

            // sperre is the text of the reason the take-over is blocked, or null when taking over
            // is allowed.
            var sperre = UebernahmeSperre(tl, ta, tb);
            builder.OpenElement(262, "div");
            builder.AddAttribute(263, "class", "epos-zeilenknoepfe");
            builder.OpenElement(264, "button");
            builder.AddAttribute(265, "type", "button");
            builder.AddAttribute(266, "class", "epos-knopf epos-schichtliste-knopf");
            builder.AddAttribute(267, "data-aktion", "abschnitte-uebernehmen");
            // The button uses aria-disabled rather than disabled, so it stays clickable.
            // AbschnitteUebernehmen therefore checks the same block again and returns while it
            // applies.
            builder.AddAttribute(268, "aria-disabled", sperre is null ? "false" : "true");
            builder.AddAttribute(269, "title", sperre ?? "");
            builder.AddAttribute(270, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AbschnitteUebernehmen(ebene)));
            builder.AddContent(271, Resource.BTE_SL_UEBERNEHMEN);
            builder.CloseElement();
            // The reason is printed only after an edit. Before that, the block is the "nothing
            // changed" reason, which appears only as the tooltip.
            if (sperre is not null && _teilungGeaendert)
            {
                builder.OpenElement(272, "span");
                builder.AddAttribute(273, "class", "epos-leisezeile");
                builder.AddAttribute(274, "data-wert", "teilen-sperre");
                builder.AddContent(275, sperre);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        };

        /// <summary>
        /// Die offene Teilung einer Ebene. Sie bleibt erhalten, solange die Ebene dieselbe ist
        /// und sie geändert wurde oder die Fassung noch stimmt.
        /// </summary>
        private BauteilaufbauArbeitsstand? TeilungFuer(int ebene)
        {
            // An existing copy is reused for the same row when it has edits, or when Stand's
            // Fassung has not moved. An unedited copy of an older Fassung is replaced and so picks
            // up outside changes. An edited copy is kept even if Stand changed in the meantime.
            if (_teilung is not null && _teilungEbene == ebene
                && (_teilungGeaendert || _teilungFassung == Stand.Fassung))
                return _teilung;

            // The copy is wrapped from Stand.Arbeit.Kopie(). _teilungFassung records the Fassung
            // it was taken from, and the changed flag starts out false.
            _teilung = new BauteilaufbauArbeitsstand(Stand.Arbeit.Kopie());
            _teilungEbene = ebene;
            _teilungFassung = Stand.Fassung;
            _teilungGeaendert = false;
            return _teilung;
        }

        /// <summary>
        /// Dropping the copy also clears the changed flag, so TeilungOffen becomes false and the
        /// next TeilungFuer starts again from Stand.
        /// </summary>
        private void TeilungVerwerfen()
        {
            _teilung = null;
            _teilungEbene = null;
            _teilungGeaendert = false;
        }

        /// <summary>
        /// Teilen is the single entry point for split edits. It makes sure a copy exists for the
        /// selected row, runs the step on it, recomputes the copy with Eingabe, flags it as changed
        /// and keeps the group open.
        /// </summary>
        private Task Teilen(Action schritt)
        {
            if (Gewaehlt is int a)
                TeilungFuer(a);

            // With no selection and no existing copy there is nothing to edit, so the step is
            // skipped and nothing is flagged.
            if (_teilung is null)
                return Task.CompletedTask;

            schritt();
            _teilung.Eingabe();
            _teilungGeaendert = true;
            _teilenOffen = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The null-forgiving operator relies on Teilen, which runs the step only after the check
        /// that _teilung is not null.
        /// </summary>
        private Task AbschnittHinzu(int ebene)
            => Teilen(() => _teilung!.AbschnittHinzu(ebene));

        private Task Homogen(int ebene)
            => Teilen(() => _teilung!.EbeneHomogen(ebene));

        /// <summary>
        /// Warum die Übernahme nicht geht – nichts geändert, oder die Anteile der Abschnitte
        /// ergeben keine volle Ebene. Null, wo sie geht.
        /// </summary>
        private string? UebernahmeSperre(BauteilaufbauArbeitsstand t, int ta, int tb)
        {
            // Unedited drafts are checked first, so the "nothing changed" reason takes precedence
            // over the sum check.
            if (!_teilungGeaendert)
                return Resource.BTE_SL_UEBERNEHMEN_NICHTS;

            // For a split row, a sum whose flag is false blocks the take-over. A null sum does not
            // block it.
            if (tb > ta && t.Ebenensumme(tb) is { Item2: false })
                return Resource.BTE_SL_UEBERNEHMEN_SUMME;

            return null;
        }

        /// <summary>
        /// Die aufgeteilte Ebene in den Stand übernehmen und die Teilung verwerfen.
        /// </summary>
        private Task AbschnitteUebernehmen(int ebene)
        {
            // Take-over applies only when the copy belongs to this row. A call for any other row
            // is ignored.
            if (_teilung is not { } t || _teilungEbene != ebene)
                return Task.CompletedTask;

            var ebenen = t.Ebenen();
            // The bounds and the block are checked again here because the button stays clickable
            // while it is blocked.
            if (ebene >= ebenen.Count || UebernahmeSperre(t, ebenen[ebene].Item1, ebenen[ebene].Item2) is not null)
                return Task.CompletedTask;

            var (a, b) = ebenen[ebene];
            // Layers a through b of the copy are taken, for example 3 to 5 gives Skip(3).Take(3).
            // Each layer passes through Kopie() before EbeneErsetzen receives the list. If
            // EbeneErsetzen returns false, the draft stays as it is.
            if (!Stand.EbeneErsetzen(ebene, t.Arbeit.Schichten.Skip(a).Take(b - a + 1)
                                            .Select(s => s.Kopie()).ToList()))
                return Task.CompletedTask;

            // The draft is dropped only after a successful replace, and then Fertig re-derives the
            // rows and notifies the caller.
            TeilungVerwerfen();
            return Fertig();
        }

        /// <summary>
        /// Looks up the layer's IdBaustoff in Baustoffe. A missing id, or an id with no matching
        /// entry, gives null.
        /// </summary>
        private BaustoffWahl? Stoff(BauteilschichtDaten s)
            => s.IdBaustoff is int id ? Baustoffe.FirstOrDefault(b => b.Id == id) : null;

        private string StoffName(BauteilschichtDaten s)
        {
            // The name falls back step by step: material text when the material name is empty,
            // then the air-layer label, then a name from a file, then the free-input label.
            if (Stoff(s) is { } stoff)
                return stoff.Name.Length > 0 ? stoff.Name : stoff.Text;
            if (s.IstLuftschicht)
                return Texte.Luftschicht;
            return NameAusDatei(s) ?? Resource.BTE_SL_FREI;
        }

        /// <summary>Der Name aus einer eingelesenen Datei, solange kein Baustoff gewählt ist.</summary>
        private static string? NameAusDatei(BauteilschichtDaten s)
        {
            // A file name counts only for a layer with no material id, that is not an air layer,
            // and whose text is not blank. The name is returned trimmed.
            if (s.IdBaustoff.HasValue || s.IstLuftschicht || string.IsNullOrWhiteSpace(s.NameAusDatei))
                return null;
            return s.NameAusDatei.Trim();
        }

        /// <summary>Die Baustoffzelle eines Abschnitts: Name und Gruppe.</summary>
        private RenderFragment Stoffzelle(BauteilschichtDaten s) => builder =>
        {
            // Renders a section of the copy the same way Baustoffzelle renders a homogeneous row:
            // the name in bold, then the group, a file-name hint, or a dash for plain free input.
            // An air layer without a material gets no second part.
            var stoff = Stoff(s);
            builder.OpenElement(276, "b");
            builder.AddContent(277, StoffName(s));
            builder.CloseElement();

            if (stoff?.Gruppe is { Length: > 0 } gruppe)
            {
                builder.OpenElement(278, "span");
                builder.AddAttribute(279, "class", "epos-leisezeile epos-sl-rest");
                builder.AddContent(280, gruppe);
                builder.CloseElement();
            }
            else if (NameAusDatei(s) is not null)
            {
                builder.OpenElement(281, "span");
                builder.AddAttribute(282, "class", "epos-leisezeile epos-sl-rest epos-sl-dateiname");
                builder.AddContent(283, Resource.BTE_SL_NAME_DATEI);
                builder.CloseElement();
            }
            else if (stoff is null && !s.IstLuftschicht)
            {
                builder.AddMarkupContent(284, "<span class=\"epos-leisezeile epos-sl-rest\">—</span>");
            }
        };

        /// <summary>Eine Zelle – der eine Stoff, oder was die Abschnitte ergeben.</summary>
        private RenderFragment Baustoffzelle(int a, int b) => builder =>
        {
            if (a == b)
            {
                var schicht = Stand.Schichten[a];
                var stoff = Stoff(schicht);
                builder.OpenElement(285, "b");
                builder.AddContent(286, StoffName(schicht));
                builder.CloseElement();

                if (stoff?.Gruppe is { Length: > 0 } gruppe)
                {
                    builder.OpenElement(287, "span");
                    builder.AddAttribute(288, "class", "epos-leisezeile epos-sl-rest");
                    builder.AddContent(289, gruppe);
                    builder.CloseElement();
                }
                else if (NameAusDatei(schicht) is not null)
                {
                    builder.OpenElement(290, "span");
                    builder.AddAttribute(291, "class", "epos-leisezeile epos-sl-rest epos-sl-dateiname");
                    builder.AddContent(292, Resource.BTE_SL_NAME_DATEI);
                    builder.CloseElement();
                }
                else if (stoff is null && !schicht.IstLuftschicht)
                {
                    builder.AddMarkupContent(293, "<span class=\"epos-leisezeile epos-sl-rest\">—</span>");
                }
            }
            else
            {
                // A split row shows the split label, followed by its sections with their shares as
                // built by Abschnittstext.
                builder.OpenElement(294, "b");
                builder.AddContent(295, Resource.BTE_SL_INHOMOGEN);
                builder.CloseElement();
                builder.OpenElement(296, "span");
                builder.AddAttribute(297, "class", "epos-sl-rest");
                builder.AddContent(298, Abschnittstext(a, b));
                builder.CloseElement();
            }
        };

        /// <summary>Die Abschnitte einer Ebene mit ihren Anteilen, mit · verkettet.</summary>
        private string Abschnittstext(int a, int b)
            => string.Join(" · ", Enumerable.Range(a, b - a + 1).Select(i =>
            {
                // Each section shows its name and, when it is set, its share. A share of 0.15 adds
                // " 15 %", and a null share adds nothing.
                var s = Stand.Schichten[i];
                return StoffName(s) + (s.Flaechenanteil is {} f
                    ? " " + (f * 100).ToString("0.#", CultureInfo.CurrentCulture) + " %" : "");
            }));

        /// <summary>Der Titel der Baustoffzelle einer nicht gewählten Zeile.</summary>
        private string Baustofftitel(int a, int b) => a == b
            ? StoffName(Stand.Schichten[a])
            : Resource.BTE_SL_INHOMOGEN + " " + Abschnittstext(a, b);

        /// <summary>Eine Kennzahl über die Schichten der Zeile, mit / verkettet.</summary>
        private string Je(int a, int b, Func<BauteilschichtDaten, string> wert)
            => string.Join(" / ", Enumerable.Range(a, b - a + 1).Select(i => wert(Stand.Schichten[i])));

        /// <summary>R je Schicht, mit / verkettet – der Wärmedurchlasswiderstand.</summary>
        private string RText(int a, int b)
            => string.Join(" / ", Enumerable.Range(a, b - a + 1).Select(i =>
                i < Kennwerte.RJeSchicht_M2KW.Count && Kennwerte.RJeSchicht_M2KW[i] is {} r
                    ? r.ToString("0.00", CultureInfo.CurrentCulture) : "—"));

        /// <summary>
        /// Formats with the current culture and shows a dash for null. For example, 1234.4 with
        /// "#,##0" gives "1,234" under an English culture.
        /// </summary>
        private static string Zahl(double? w, string format)
            => w?.ToString(format, CultureInfo.CurrentCulture) ?? "—";

        /// <summary>Zeile wählen; eine andere Zeile schließt Vorschlag und Teilung.</summary>
        private void Waehlen(int ebene)
        {
            // Only a change of row closes the pickers and discards the split draft. Clicking the
            // already selected row keeps them.
            if (Gewaehlt != ebene)
            {
                _waehlerOffen = false;
                _abschnittWaehler = null;
                TeilungVerwerfen();
            }
            Gewaehlt = ebene;
        }

        /// <summary>
        /// Die Baustoffzelle öffnet den Vorschlag; bei einer geteilten Ebene klappt sie die Teilung auf.
        /// </summary>
        private void ZelleOeffnen(int a, int b)
        {
            // For a split row the cell only opens the split group, because materials are chosen
            // per section there.
            if (a != b)
            {
                _teilenOffen = true;
                return;
            }

            // A homogeneous row toggles its picker and closes any section picker. Opening the
            // picker clears the search and requests focus for the search box after rendering.
            _waehlerOffen = !_waehlerOffen;
            _abschnittWaehler = null;
            if (_waehlerOffen)
            {
                _suchtext = "";
                _sucheFokus = true;
            }
        }

        private void AbschnittWaehlerOeffnen(int index)
        {
            _waehlerOffen = false;
            // Clicking the same section again closes its picker, and clicking another section
            // switches to that one. The row picker is closed first.
            _abschnittWaehler = _abschnittWaehler == index ? null : index;
            if (_abschnittWaehler is not null)
            {
                _suchtext = "";
                _sucheFokus = true;
            }
        }

        private void AbschnittZelleTaste(KeyboardEventArgs t, int index)
        {
            // Enter, space and ArrowDown only open a picker and never close an open one. Escape
            // closes only this section's picker.
            if (t.Key is "Enter" or " " or "ArrowDown")
            {
                if (_abschnittWaehler != index)
                    AbschnittWaehlerOeffnen(index);
            }
            else if (t.Key == "Escape" && _abschnittWaehler == index)
            {
                WaehlerSchliessen();
            }
        }

        private void ZelleTaste(KeyboardEventArgs t, int a, int b)
        {
            // Same key rules for the row cell: open keys do nothing while the picker is open, and
            // Escape closes it.
            if (t.Key is "Enter" or " " or "ArrowDown")
            {
                if (!_waehlerOffen)
                    ZelleOeffnen(a, b);
            }
            else if (t.Key == "Escape" && _waehlerOffen)
            {
                WaehlerSchliessen();
            }
        }

        /// <summary>Nach dem Schließen kehrt der Fokus an den Auslöser zurück.</summary>
        private bool _zelleFokus;

        /// <summary>Schließen gibt den Fokus an den Auslöser.</summary>
        private void WaehlerSchliessen()
        {
            // An open section picker is closed first, and focus is queued for its cell. Only when
            // no section picker is open does the row picker close, with focus going back to the
            // row cell.
            if (_abschnittWaehler is int aus)
            {
                _abschnittWaehler = null;
                _abschnittFokus = aus;
                return;
            }

            _waehlerOffen = false;
            _zelleFokus = true;
        }

        /// <summary>
        /// Escape anywhere inside the picker reaches this handler on the dialog element and closes
        /// it through WaehlerSchliessen.
        /// </summary>
        private void WaehlerTaste(KeyboardEventArgs t)
        {
            if (t.Key == "Escape")
                WaehlerSchliessen();
        }
        /// <summary>
        /// The search text is shared by the row picker and the section pickers, and it is cleared
        /// each time one of them opens.
        /// </summary>
        private string _suchtext = "";

        /// <summary>Höchstens so viele Einträge je Gruppe im Vorschlag.</summary>
        private const int WAEHLER_HOECHSTENS = 50;

        /// <summary>Das Suchfeld des geöffneten Vorschlags bekommt den Fokus.</summary>
        private bool _sucheFokus;

        /// <summary>
        /// Captured from the search box of the open picker. Opening one picker closes the other, so
        /// one search box is in play at a time.
        /// </summary>
        private ElementReference _suche;

        /// <summary>
        /// Handles one focus request per render, in priority order: search box, then a section
        /// cell, then the row cell. Each flag is cleared before the await.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool erstes)
        {
            // The search box is focused only if a picker is still open after the render finished.
            // Otherwise the flag is kept for a later render.
            if (_sucheFokus && (_waehlerOffen || _abschnittWaehler is not null))
            {
                _sucheFokus = false;
                await _suche.FocusAsync(preventScroll: true);
            }
            else if (_abschnittFokus is int abschnitt)
            {
                _abschnittFokus = null;
                if (_abschnittZellen.TryGetValue(abschnitt, out var zelle))
                    await zelle.FocusAsync(preventScroll: true);
            }
            else if (_zelleFokus && !_waehlerOffen && Gewaehlt is not null)
            {
                // The row cell exists only while a row is selected and its picker is closed, hence
                // the checks before focusing _zelle.
                _zelleFokus = false;
                await _zelle.FocusAsync(preventScroll: true);
            }
        }

        /// <summary>Der Suchfilter des Vorschlags über Name, Text, Gruppe und Altnamen.</summary>
        private List<BaustoffWahl> Treffer(bool katalog)
        {
            // The search is trimmed, and an empty search matches every entry of the requested
            // group. Matching is case-insensitive in the current culture across name, text, group
            // and old names.
            var s = _suchtext.Trim();
            return Baustoffe.Where(w => w.Katalog == katalog
                && (s.Length == 0
                    || w.Name.Contains(s, StringComparison.CurrentCultureIgnoreCase)
                    || w.Text.Contains(s, StringComparison.CurrentCultureIgnoreCase)
                    || w.Gruppe.Contains(s, StringComparison.CurrentCultureIgnoreCase)
                    || w.Altnamen.Contains(s, StringComparison.CurrentCultureIgnoreCase))).ToList();
        }

        /// <summary>Gruppe und Kennwerte eines Eintrags im Vorschlag.</summary>
        private static string Kennwerttext(BaustoffWahl w)
        {
            // Parts missing on the entry are left out. For example, lambda 0.035 with no group,
            // density or capacity gives just "λ 0.035".
            var teile = new List<string>();
            if (w.Gruppe.Length > 0)
                teile.Add(w.Gruppe);
            if (w.Lambda is { } l) teile.Add("λ " + l.ToString("0.0###", CultureInfo.CurrentCulture));
            if (w.Rho is { } r)    teile.Add("ρ " + r.ToString("#,##0", CultureInfo.CurrentCulture));
            if (w.Cp is { } c)      teile.Add("c " + c.ToString("#,##0", CultureInfo.CurrentCulture));
            return string.Join(" · ", teile);
        }

        /// <summary>Der Vorschlag darunter – Projekt und Katalog, je Gruppe begrenzt, dazu die freie Eingabe.</summary>
        private RenderFragment Waehler(int index) => builder =>
        {
            // Lists project materials before catalog ones, each under a header showing the full
            // hit count, and ends with the free-input entry. index is the layer that WaehlerNehmen
            // passes on to Stoff.
            builder.OpenElement(299, "div");
            builder.AddAttribute(300, "class", "epos-sl-waehler");
            builder.AddAttribute(301, "role", "dialog");
            builder.AddAttribute(302, "aria-label", Resource.BTE_SW_TITEL);
            builder.AddAttribute(303, "data-wert", "baustoffwaehler");
            builder.AddAttribute(304, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, WaehlerTaste));

            builder.OpenElement(305, "input");
            builder.AddAttribute(306, "class", "epos-eingabe epos-sl-waehler-suche");
            builder.AddAttribute(307, "type", "search");
            builder.AddAttribute(308, "placeholder", Resource.BTE_SW_SUCHE);
            builder.AddAttribute(309, "aria-label", Resource.BTE_SW_SUCHE);
            // The value is bound from _suchtext on each render, and oninput writes it back, so the
            // hit lists filter as the user types.
            builder.AddAttribute(310, "value", _suchtext);
            builder.AddAttribute(311, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => _suchtext = e.Value?.ToString() ?? string.Empty));
            builder.AddElementReferenceCapture(312, r => _suche = r);
            builder.CloseElement();
            builder.AddMarkupContent(313, "\r\n            ");

            builder.OpenElement(314, "div");
            builder.AddAttribute(315, "class", "epos-sl-wl");
            foreach (var katalog in new[] { false, true })
            {
                var treffer = Treffer(katalog);
                builder.OpenElement(316, "div");
                builder.AddAttribute(317, "class", "epos-sl-wl-gruppe");
                builder.AddAttribute(318, "data-gruppe", katalog ? "katalog" : "projekt");
                builder.AddContent(319, string.Format(CultureInfo.CurrentCulture,
                    katalog ? Resource.BTE_SW_KATALOG : Resource.BTE_SW_PROJEKT, treffer.Count));
                builder.CloseElement();

                // Only the first WAEHLER_HOECHSTENS hits become buttons. With 73 hits, 50 are
                // shown and the "more" line reports 23.
                foreach (var w in treffer.Take(WAEHLER_HOECHSTENS))
                {
                    // id is copied so the click handler keeps this entry's id rather than reading
                    // the loop variable later.
                    var id = w.Id;
                    builder.OpenElement(320, "button");
                    builder.AddAttribute(321, "type", "button");
                    builder.AddAttribute(322, "class", "epos-sl-wl-eintrag");
                    builder.AddAttribute(323, "data-id", id);
                    builder.AddAttribute(324, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => WaehlerNehmen(index, id)));
                    builder.OpenElement(325, "b");
                    builder.AddContent(326, w.Name.Length > 0 ? w.Name : w.Text);
                    builder.CloseElement();
                    builder.OpenElement(327, "span");
                    builder.AddAttribute(328, "class", "epos-leisezeile");
                    builder.AddContent(329, Kennwerttext(w));
                    builder.CloseElement();
                    builder.CloseElement();
                }

                if (treffer.Count > WAEHLER_HOECHSTENS)
                {
                    builder.OpenElement(330, "span");
                    builder.AddAttribute(331, "class", "epos-leisezeile epos-sl-wl-mehr");
                    builder.AddContent(332, string.Format(CultureInfo.CurrentCulture, Resource.BTE_SW_MEHR,
                        treffer.Count - WAEHLER_HOECHSTENS));
                    builder.CloseElement();
                }
            }

            // The free entry sends FREI, which Stoff turns into a null id so the layer drops its
            // material.
            builder.OpenElement(333, "button");
            builder.AddAttribute(334, "type", "button");
            builder.AddAttribute(335, "class", "epos-sl-wl-eintrag epos-sl-wl-frei");
            builder.AddAttribute(336, "data-id", FREI);
            builder.AddAttribute(337, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => WaehlerNehmen(index, FREI)));
            builder.OpenElement(338, "b");
            builder.AddContent(339, Resource.BTE_SL_FREI_WAHL);
            builder.CloseElement();
            builder.OpenElement(340, "span");
            builder.AddAttribute(341, "class", "epos-leisezeile");
            builder.AddContent(342, Resource.BTE_SW_FREI_HINWEIS);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        };

        /// <summary>Zeile wählen mit der Tastatur.</summary>
        private void Taste(KeyboardEventArgs t, int ebene)
        {
            // Enter or space on a focused row selects it, just like a click.
            if (t.Key is "Enter" or " ")
                Waehlen(ebene);

        }
        /// <summary>Nach einer Änderung: Ebenen neu ausrollen, dem Aufrufer Bescheid geben.</summary>
        private Task Fertig()
        {
            // The row ranges are re-derived from Stand before notifying, so the next render uses
            // the new bounds.
            _ebenen = Stand.Ebenen();
            return Geaendert.InvokeAsync();
        }

        /// <summary>Übernimmt den Eintrag des Vorschlags in die Schicht und schließt den Vorschlag.</summary>
        private Task WaehlerNehmen(int index, int id)
        {
            // Closing comes first, so the focus request is already queued when the material change
            // causes the next render.
            WaehlerSchliessen();
            return Stoff(index, id);
        }

        /// <summary>Ändert den Stoff einer Schicht; die freie Eingabe löscht ihn.</summary>
        private Task Stoff(int index, int? id)
        {
            // An id equal to FREI becomes null, and StoffWaehlen also receives the material list.
            Stand.StoffWaehlen(index, id is FREI ? null : id, Baustoffe);
            return Fertig();
        }

        /// <summary>Eine eingegebene Zahl übernehmen und den Stand neu rechnen lassen.</summary>
        private Task Setzen(Action schritt)
        {
            // The assignment runs first, then Stand.Eingabe recomputes, then Fertig re-derives the
            // rows and notifies the caller.
            schritt();
            Stand.Eingabe();
            return Fertig();
        }

        /// <summary>
        /// Die Dicke aller Schichten des Abschnitts auf eine Zahl.
        /// </summary>
        private Task DickeSetzen(int a, int b, double? wert)
        {
            // The thickness goes to every layer from a to b, which is why the table can show a
            // split row's thickness from layer a alone.
            for (var i = a; i <= b; i++)
                Stand.Schichten[i].DickeMm = wert;
            Stand.Eingabe();
            return Fertig();
        }

        /// <summary>
        /// Der Anteil eines Abschnitts an der Ebene – Prozent in einen Bruch.
        /// </summary>
        private Task AnteilSetzen(int index, double? prozent)
        {
            // 40 percent becomes 0.4, and null clears the share in Stand.
            Stand.AnteilSetzen(index, prozent is { } p ? p / 100.0 : null);
            return Fertig();
        }

        /// <summary>Neue Schicht außen; sie wird gewählt.</summary>
        private Task Anlegen()
        {
            // The new layer is added on the outside, so the last row becomes the selected one.
            Stand.SchichtAnlegen();
            _ebenen = Stand.Ebenen();
            Gewaehlt = _ebenen.Count - 1;
            return Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Neue Luftschicht außen; sie wird gewählt.
        /// </summary>
        private Task LuftschichtAnlegen()
        {
            // SchichtAnlegen returns the new layer, which is flagged as an air layer before
            // Eingabe recomputes. The picker closes because the new row takes the selection.
            Stand.SchichtAnlegen().IstLuftschicht = true;
            Stand.Eingabe();
            _ebenen = Stand.Ebenen();
            Gewaehlt = _ebenen.Count - 1;
            _waehlerOffen = false;
            return Geaendert.InvokeAsync();
        }

        /// <summary>Eine Ebene nach innen oder außen; die Auswahl geht mit.</summary>
        private Task Verschieben(int richtung)
        {
            // richtung -1 moves the row inward and +1 outward. If there is no selection or
            // EbeneVerschieben returns false, nothing changes.
            if (Gewaehlt is not { } a || !Stand.EbeneVerschieben(a, richtung))
                return Task.CompletedTask;
            // Math.Sign keeps the selection on the moved row, so moving from index 2 with +1
            // selects 3.
            Gewaehlt = a + Math.Sign(richtung);
            return Fertig();
        }

        /// <summary>Schicht ab; die Auswahl bleibt bei der Zeile, die nachrückt.</summary>
        private Task Entfernen()
        {
            // The split draft is discarded because the row indices after the removed row shift by
            // one.
            if (Gewaehlt is not { } a || !Stand.EbeneEntfernen(a))
                return Task.CompletedTask;
            TeilungVerwerfen();
            _ebenen = Stand.Ebenen();
            // The selection stays at the same index, which now holds the row that moved up, or
            // else goes to the new last row. Removing index 2 of 3 rows leaves 2 rows and selects
            // 1. With no rows left, the selection is null.
            Gewaehlt = _ebenen.Count == 0 ? null : Math.Min(a, _ebenen.Count - 1);
            return Geaendert.InvokeAsync();
        }
        /// <summary>
        /// Working copy used to split one row. Edits stay in it until AbschnitteUebernehmen writes
        /// them to Stand.
        /// </summary>
        private BauteilaufbauArbeitsstand? _teilung;

        /// <summary>
        /// The row the copy belongs to. TeilungFuer and AbschnitteUebernehmen compare it with the
        /// requested row.
        /// </summary>
        private int? _teilungEbene;
        /// <summary>
        /// Stand.Fassung at the time the copy was made, used to replace unedited copies once Stand
        /// moves on.
        /// </summary>
        private int _teilungFassung;
        /// <summary>
        /// Set by Teilen. It feeds TeilungOffen, the take-over block, and whether the copy survives
        /// a change of Fassung.
        /// </summary>
        private bool _teilungGeaendert;

        /// <summary>Ebenen neu ausrollen und die Auswahl im gültigen Bereich halten.</summary>
        protected override void OnParametersSet()
        {
            // Rows are re-derived from the current Stand on each parameter set. A missing
            // selection picks row 0, and an index past the end is clamped to the last row, or to
            // null for an empty list.
            _ebenen = Stand.Ebenen();
            if (Gewaehlt is null && _ebenen.Count > 0)
                Gewaehlt = 0;
            if (Gewaehlt is int a && a >= _ebenen.Count)
                Gewaehlt = _ebenen.Count > 0 ? _ebenen.Count - 1 : null;
        }

        /// <summary>
        /// Runs Vorschau on the draft data and picks the result rows by Art. A missing delegate, a
        /// missing row or a null Wert puts a dash in that place.
        /// </summary>
        private string VorschauText(BauteilaufbauArbeitsstand t)
        {
            var h = Vorschau?.Invoke(t.Arbeit);

            string Wert(string art, string format)
                => h?.FirstOrDefault(z => z.Art == art)?.Wert is { } v
                    ? v.ToString(format, CultureInfo.CurrentCulture) : "—";

            // The two limit values are formatted with two decimals and U with three.
            return string.Format(CultureInfo.CurrentCulture, Resource.BTE_SL_VORSCHAU,
                Wert("GrenzwertOben", "0.00"),
                Wert("GrenzwertUnten", "0.00"),
                Wert("U", "0.000"));
        }

        /// <summary>Aufbaukennwerte des Bauteils – was die Schichtliste zeigt.</summary>
        [Parameter]
        public AufbauKennwerteDaten Kennwerte { get; set; } = AufbauKennwerteDaten.Leer;
        /// <summary>Sichtbare Texte.</summary>
        [Parameter]
        public BauteilschichtenTexte Texte { get; set; } = new();
        /// <summary>
        /// Inclusive (A, B) layer ranges, one per row. It starts empty, is set in OnParametersSet
        /// and is re-derived after each change.
        /// </summary>
        private IReadOnlyList<(int A, int B)> _ebenen = Array.Empty<(int A, int B)>();
    }
}
