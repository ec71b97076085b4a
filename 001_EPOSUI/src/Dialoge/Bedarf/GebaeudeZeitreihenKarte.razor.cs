/*
 * Renders a card that shows a building's time series in three collapsible diagram groups
 * (Temperatur, Heizkuehl, Lasten) and lets the user do several things: page through the year by
 * month or day, zoom to a range, pick places, switch between hourly values and daily means and
 * between kW and W/m², and write CSV files. Rs pulls the series set from the Reihensatz delegate
 * and resets the per-group selections whenever a new set arrives. Wahl turns the current UI state
 * into a selection record, Bild turns that record into a drawing model kept in the _vorrat cache,
 * and each open group hands the model to a DiagrammSvg. The visible window lives in _fenster as
 * hours of an 8760-hour year: user controls set it through FensterAusZeitraum, diagram zooms
 * report it through FensterGemeldet, and OnAfterRenderAsync pushes it to the diagrams after a
 * render whenever _fensterAnwenden is set. Colour changes go to the caller or to Farbwahlkanal,
 * and the cache is emptied then because the models carry the colours.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Dialoge.Export;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using EPOS.UI.Seiten.Simulation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.Zeichnung.ChartRenderer;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using static WindowsFormsApplication1.GebaeudeZeitreihenbild;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>Die Zeitreihen eines Gebaeudes, nach Jahr, Monat oder Tag blaetterbar.</summary>
    public partial class GebaeudeZeitreihenKarte : Bausteine.Farbwahlwirt, IDisposable
    {
        /// <summary>
        /// The export button, the export dialog and the CSV file metadata (Projekt, Lauf) read this
        /// set; the diagrams themselves draw from Rs, not from here.
        /// </summary>
        [Parameter] public GebaeudeZeitreihensatz Satz { get; set; }

        /// <summary>
        /// Rs invokes this delegate only when a different delegate instance arrives. A new instance
        /// counts as a new set and resets the selections, even if it returns the same series.
        /// </summary>
        [Parameter] public Func<GebaeudeReihensatz> Reihensatz { get; set; }

        /// <summary>Der vollstaendige Bedarfslauf. Er liefert die Kennzahlen.</summary>
        [Parameter] public GebaeudeBedarfDaten Daten { get; set; }

        /// <summary>Ablage und Speicherort der Datei.</summary>
        [Parameter] public Func<string, string, Task<KlimaExportErgebnis>> ExportSpeichern { get; set; }

        /// <summary>Einheitenwahl mitteilen.</summary>
        [Parameter] public Action<Energieeinheit> EinheitGewaehlt { get; set; }

        /// <summary>
        /// EnergieGewaehlt overwrites this parameter locally and then reports the choice through
        /// EinheitGewaehlt, so the card shows the new unit before the parent re-renders it.
        /// </summary>
        [Parameter] public Energieeinheit Einheit { get; set; } = Energieeinheit.MWh;

        /// <summary>Beschriftungen und Hinweise.</summary>
        [Parameter] public GebaeudeZeitreihenTexte Texte { get; set; } = new();

        /// <summary>
        /// These labels only become tooltip titles through Tipp. Null or empty labels produce no
        /// title attribute.
        /// </summary>
        [Parameter] public string LabelJahresarbeit { get; set; }
        [Parameter] public string LabelSpitze { get; set; }
        [Parameter] public string LabelVollbenutzung { get; set; }

        /// <summary>Die Ueberschriften und Aussageworte der Datei.</summary>
        [Parameter] public GebaeudeZeitreihenExportTexte ExportTexte { get; set; } = new();

        /// <summary>Der eine Reihensatz des Aufrufers. Bei jedem neuen Satz wird die Vorgabe erneut
        /// eingesetzt.</summary>
        public GebaeudeReihensatz Rs
        {
            // Lazily resolves the series set. When the Reihensatz delegate differs by reference
            // from the one seen last, the getter invokes it, empties the model cache and reseeds
            // the group selections. Every render path and helper reads Rs, so the first access
            // after a parameter change performs the reset.
            get
            {
                if (!ReferenceEquals(_rsAuftrag, Reihensatz))
                {
                    _rsAuftrag = Reihensatz;
                    // A null delegate leaves _rs null, and BuildRenderTree then shows only the
                    // empty-state paragraph.
                    _rs = Reihensatz?.Invoke();
                    // Sichtwahl und Vorrat haften am Satz
                    _vorrat.Clear();
                    // Only the Temperatur and Heizkuehl selections are reseeded here. The Lasten
                    // group keeps its name-based on/off sets (_lastenAus, _lastenTemp) across a
                    // new set.
                    foreach (var g in (GebaeudeReihengruppe[])[GebaeudeReihengruppe.Temperatur, GebaeudeReihengruppe.Heizkuehl])
                    {
                        _gewaehlt[(int)g].Clear();
                        // A null default from Vorgabe yields an empty selection for that group.
                        foreach (var a in Vorgabe(g) ?? System.Array.Empty<string>())
                        {
                            _gewaehlt[(int)g].Add(a);
                        }
                    }
                }
                return _rs;
            }
        }

        /// <summary>
        /// Last value returned by the Reihensatz delegate; only the Rs getter writes it.
        /// </summary>
        private GebaeudeReihensatz _rs;
        /// <summary>
        /// The delegate instance that produced _rs, compared by reference to detect a new set.
        /// </summary>
        private object _rsAuftrag;
        /// <summary>
        /// Selected places: -1 is the whole building, other values are zone ids from Zonenorte. The
        /// list is never emptied, because Ortsperre blocks deselecting the last entry, and element
        /// 0 drives the headline, the key figures and the state strip.
        /// </summary>
        private List<int> _orte = new() { -1 };
        /// <summary>
        /// Whether the place picker popup is open.
        /// </summary>
        private bool _ortwahlOffen;
        /// <summary>
        /// Visible time window in hours of the year, start inclusive and end exclusive; for example
        /// a single day d is (d*24, d*24+24). Null means the whole year.
        /// </summary>
        private (int Von, int Bis)? _fenster;
        /// <summary>
        /// Set by any change that the diagrams must learn about. OnAfterRenderAsync consumes it
        /// after the next render, once the DiagrammSvg references exist.
        /// </summary>
        private bool _fensterAnwenden;
        /// <summary>
        /// Range-selection (drag to zoom) mode, forwarded to every time-ordered diagram through
        /// BereichSetzen.
        /// </summary>
        private bool _bereich;
        /// <summary>
        /// Time axis labelling (date or hour of year), pushed to the diagrams after rendering and
        /// recovered from the enlarged diagram when it is closed.
        /// </summary>
        private Zeitachseneinheit _zeiteinheit;
        /// <summary>
        /// Explicit hourly or daily-mean choice; null falls back to the default in Tagesmittel.
        /// Changing the period resets it to null.
        /// </summary>
        private bool? _tagesmittel;
        private bool _jeFlaeche;
        /// <summary>
        /// Whether load series are split out individually instead of combined; it changes the
        /// series list returned by Arten.
        /// </summary>
        private bool _aufgefaechert;
        private static int _zaehler;
        /// <summary>
        /// Per-instance number taken atomically from a shared counter, used in element ids so that
        /// checkboxes and labels of several cards on one page do not collide.
        /// </summary>
        private readonly int _id = System.Threading.Interlocked.Increment(ref _zaehler);
        /// <summary>Aufgeklappt je Gruppe: Temperatur und Heizung offen, Lasten zu.</summary>
        private readonly bool[] _offen = { true, true, false };
        /// <summary>
        /// Selected series names per group, indexed by the group's enum value. Only the Temperatur
        /// and Heizkuehl entries are used; Lasten uses _lastenAus and _lastenTemp instead.
        /// </summary>
        private readonly HashSet<string>[] _gewaehlt = { new(), new(), new() };
        /// <summary>Abgewaehlte Lasten.</summary>
        private readonly HashSet<string> _lastenAus = new(StringComparer.Ordinal);
        /// <summary>
        /// Live DiagrammSvg references per group, filled by the reference capture in Klappe. An
        /// entry is null while its group is closed or hidden behind an enlarged group.
        /// </summary>
        private readonly DiagrammSvg[] _svg = new DiagrammSvg[3];
        /// <summary>
        /// Per-group band switches; Klappe feeds each one the current model, and Spannenschalter
        /// renders its toggles.
        /// </summary>
        private readonly Bandwahl[] _baender = { new(null), new(null), new(null) };
        /// <summary>Die sortierte Ansicht jeder Darstellung: eigene Einzelwerte nach Hoehe geordnet, ohne
        /// geteilte Zeitachse, ohne Zustandsleiste.</summary>
        private readonly bool[] _sortiert = new bool[3];
        /// <summary>Die angewaehlten Lasten-Linien auf der rechten Achse.</summary>
        private readonly HashSet<string> _lastenTemp = new(StringComparer.Ordinal);
        /// <summary>
        /// Index of the enlarged group, or -1 when none is enlarged. While it is set, Klappe
        /// renders only that group.
        /// </summary>
        private int _gross = -1;

        /// <summary>
        /// Builds the card: the header with the export button, then, if series exist, the
        /// key-figure line, the control bar and the three group panels, and finally the export
        /// overlay. The numeric arguments are render-tree sequence numbers and must stay fixed per
        /// position for diffing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "section");
            __builder.AddAttribute(1, "class", "epos-gebzr");
            __builder.AddAttribute(2, "data-pruefanker", "gebaeude.zeitreihen");
            __builder.AddAttribute(3, "aria-label", Texte.Titel);
            // Passing null omits the attribute, so data-gross is present only while a group is
            // enlarged.
            __builder.AddAttribute(4, "data-gross", _gross >= 0 ? "true" : null);
            __builder.AddAttribute(5, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            // While a group is enlarged, key presses stop here, so the Escape that shrinks it does
            // not also reach handlers of enclosing elements.
            __builder.AddEventStopPropagationAttribute(6, "onkeydown", _gross >= 0);
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "epos-gebzr-kopf");
            __builder.OpenElement(9, "h3");
            __builder.AddAttribute(10, "class", "epos-gebzr-titel");
            __builder.AddContent(11, Texte.Titel);
            __builder.CloseElement();
            __builder.AddMarkupContent(12, "\r\n        ");
            __builder.OpenElement(13, "button");
            __builder.AddAttribute(14, "type", "button");
            __builder.AddAttribute(15, "class", "epos-knopf epos-gebzr-export");
            __builder.AddAttribute(16, "data-pruefanker", "gebaeude.zeitreihen.export");
            __builder.AddAttribute(17, "title", Texte.ExportTipp);
            // Export needs a set that reports series; ExportOeffnen checks the same condition
            // again.
            __builder.AddAttribute(18, "disabled", Satz == null || !Satz.HatReihen);
            __builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExportOeffnen));
            __builder.AddContent(20, Texte.Export);
            __builder.CloseElement();
            __builder.CloseElement();
            // No set or an empty series list shows only the empty-state text; the export overlay
            // below is still rendered.
            if (Rs == null || Rs.Reihen.Count == 0)
            {
                __builder.OpenElement(21, "p");
                __builder.AddAttribute(22, "class", "epos-leisezeile epos-gebzr-leer");
                __builder.AddContent(23, Texte.Leer);
                __builder.CloseElement();
            }
            else
            {
                // Reads Rs once into a local so the rest of this branch uses one set even if the
                // delegate changes.
                var rs = Rs;
                __builder.OpenElement(24, "div");
                __builder.AddAttribute(25, "class", "epos-gebzr-kennzeile");
                __builder.OpenElement(26, "b");
                __builder.AddAttribute(27, "class", "epos-gebzr-ort");
                __builder.AddContent(28, Ortstext);
                __builder.CloseElement();
                __builder.AddMarkupContent(29, "\r\n            ");
                __builder.OpenElement(30, "span");
                __builder.AddAttribute(31, "class", "epos-gebzr-kennzahl");
                __builder.AddAttribute(32, "data-kennzahl", "arbeit");
                __builder.AddAttribute(33, "title", Tipp(LabelJahresarbeit));
                __builder.AddContent(34, Texte.Jahresarbeit);
                __builder.AddContent(35, " ");
                __builder.OpenElement(36, "span");
                __builder.AddAttribute(37, "class", "epos-gebzr-wert");
                __builder.AddContent(38, Arbeitstext);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(39, "\r\n            ");
                __builder.OpenElement(40, "span");
                __builder.AddAttribute(41, "class", "epos-gebzr-kennzahl");
                __builder.AddAttribute(42, "data-kennzahl", "spitze");
                __builder.AddAttribute(43, "title", Tipp(LabelSpitze));
                __builder.AddContent(44, Texte.Spitze);
                __builder.AddContent(45, " ");
                __builder.OpenElement(46, "span");
                __builder.AddAttribute(47, "class", "epos-gebzr-wert");
                __builder.AddContent(48, Spitzentext);
                __builder.CloseElement();
                __builder.CloseElement();
                // The full-load hours figure is shown only when Kennzahlen supplies a value; for a
                // zone with no peak load it is null and the span is skipped.
                if (Kennzahlen.VollbenutzungsstundenH is double vb)
                {
                    __builder.OpenElement(49, "span");
                    __builder.AddAttribute(50, "class", "epos-gebzr-kennzahl");
                    __builder.AddAttribute(51, "data-kennzahl", "vollbenutzung");
                    __builder.AddAttribute(52, "title", Tipp(LabelVollbenutzung));
                    __builder.AddContent(53, Texte.Vollbenutzung);
                    __builder.AddContent(54, " ");
                    __builder.OpenElement(55, "span");
                    __builder.AddAttribute(56, "class", "epos-gebzr-wert");
                    __builder.AddContent(57, vb.ToString("N0", System.Globalization.CultureInfo.CurrentCulture));
                    __builder.AddContent(58, " h");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                // The room temperature figure likewise appears only when the building or zone data
                // provide a value.
                if (MittlereRaumtemperaturC is double raum)
                {
                    __builder.OpenElement(59, "span");
                    __builder.AddAttribute(60, "class", "epos-gebzr-kennzahl");
                    __builder.AddAttribute(61, "data-kennzahl", "raum");
                    __builder.AddContent(62, Texte.Mittlere);
                    __builder.AddContent(63, " ");
                    __builder.OpenElement(64, "span");
                    __builder.AddAttribute(65, "class", "epos-gebzr-wert");
                    __builder.AddContent(66, raum.ToString("0.0", System.Globalization.CultureInfo.CurrentCulture));
                    __builder.AddMarkupContent(67, " °C");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();

                __builder.OpenElement(68, "div");
                __builder.AddAttribute(69, "class", "epos-gebzr-steuer");
                __builder.AddAttribute(70, "data-pruefanker", "gebaeude.zeitreihen.steuer");
                __builder.OpenElement(71, "span");
                __builder.AddAttribute(72, "class", "epos-gebzr-feld");
                __builder.OpenElement(73, "span");
                __builder.AddAttribute(74, "class", "epos-gebzr-feldname");
                __builder.AddContent(75, Texte.Ort);
                __builder.CloseElement();
                // With no zones, the place is fixed to the whole building and shown as plain text
                // instead of a picker.
                if (rs.Zonen.Count > 0)
                {
                    __builder.OpenElement(76, "span");
                    __builder.AddAttribute(77, "class", "epos-gebzr-ortwahl");
                    __builder.OpenElement(78, "button");
                    __builder.AddAttribute(79, "type", "button");
                    __builder.AddAttribute(80, "class", "epos-gebzr-knopf epos-gebzr-ortknopf");
                    __builder.AddAttribute(81, "aria-haspopup", "true");
                    __builder.AddAttribute(82, "aria-expanded", _ortwahlOffen ? "true" : "false");
                    __builder.AddAttribute(83, "title", Texte.OrtTipp);
                    __builder.AddAttribute(84, "data-pruefanker", "gebaeude.zeitreihen.ort");
                    // The button toggles the picker. The full-surface element below closes it on
                    // any click outside the list.
                    __builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _ortwahlOffen = !_ortwahlOffen; }));
                    __builder.AddContent(86, Ortknopftext);
                    __builder.AddMarkupContent(87, " ▾");
                    __builder.CloseElement();
                    if (_ortwahlOffen)
                    {
                        __builder.OpenElement(88, "div");
                        __builder.AddAttribute(89, "class", "epos-farbwahl-schliessflaeche");
                        __builder.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _ortwahlOffen = false; }));
                        __builder.CloseElement();
                        __builder.AddMarkupContent(91, "\r\n                            ");
                        __builder.OpenElement(92, "div");
                        __builder.AddAttribute(93, "class", "epos-gebzr-ortliste");
                        // Clicks inside the list stop here so they do not bubble up to enclosing
                        // elements.
                        __builder.AddEventStopPropagationAttribute(94, "onclick", true);
                        __builder.OpenComponent<Mehrfachauswahl>(95);
                        __builder.AddComponentParameter(96, "Eintraege", Ortseintraege);
                        __builder.AddComponentParameter(97, "Gewaehlt", _orte);
                        // OrteGewaehlt receives the full new list of ids; Ortsperre supplies, per
                        // entry, a reason why it cannot be toggled, and an empty reason means it
                        // can.
                        __builder.AddComponentParameter(98, "GewaehltChanged", EventCallback.Factory.Create<IReadOnlyList<int>>(this, OrteGewaehlt));
                        __builder.AddComponentParameter(99, "Sperrgrund", new Func<int, string>(Ortsperre));
                        __builder.AddComponentParameter(100, "MitSammelknoepfen", false);
                        __builder.AddComponentParameter(101, "Bezeichnung", "");
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(102, "b");
                    __builder.AddAttribute(103, "class", "epos-gebzr-ortfest");
                    __builder.AddContent(104, Texte.Gebaeude);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.AddMarkupContent(105, "\r\n\r\n            ");

                __builder.OpenElement(106, "span");
                __builder.AddAttribute(107, "class", "epos-gebzr-feld");
                __builder.AddAttribute(108, "data-pruefanker", "gebaeude.zeitreihen.zeitraum");
                __builder.OpenElement(109, "span");
                __builder.AddAttribute(110, "class", "epos-gebzr-feldname");
                __builder.AddContent(111, Texte.Zeitraum);
                __builder.CloseElement();
                __builder.AddMarkupContent(112, "\r\n                ");
                __builder.OpenElement(113, "span");
                __builder.AddAttribute(114, "class", "epos-gebzr-segment");
                __builder.AddAttribute(115, "role", "group");
                __builder.AddAttribute(116, "aria-label", Texte.Zeitraum);
                __builder.OpenElement(117, "button");
                __builder.AddAttribute(118, "type", "button");
                __builder.AddAttribute(119, "class", "epos-gebzr-knopf");
                __builder.AddAttribute(120, "data-zeitraum", "jahr");
                // Each period button reports pressed state from _zeitraum. In range mode (Bereich)
                // none of the three is pressed.
                __builder.AddAttribute(121, "aria-pressed", Gedrueckt(_zeitraum == Zr.Jahr));
                __builder.AddAttribute(122, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZeitraumSetzen(Zr.Jahr)));
                __builder.AddContent(123, Texte.Jahr);
                __builder.CloseElement();
                __builder.AddMarkupContent(124, "\r\n                    ");
                __builder.OpenElement(125, "button");
                __builder.AddAttribute(126, "type", "button");
                __builder.AddAttribute(127, "class", "epos-gebzr-knopf");
                __builder.AddAttribute(128, "data-zeitraum", "monat");
                __builder.AddAttribute(129, "aria-pressed", Gedrueckt(_zeitraum == Zr.Monat));
                __builder.AddAttribute(130, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZeitraumSetzen(Zr.Monat)));
                __builder.AddContent(131, Texte.Monat);
                __builder.CloseElement();
                __builder.AddMarkupContent(132, "\r\n                    ");
                __builder.OpenElement(133, "button");
                __builder.AddAttribute(134, "type", "button");
                __builder.AddAttribute(135, "class", "epos-gebzr-knopf");
                __builder.AddAttribute(136, "data-zeitraum", "tag");
                __builder.AddAttribute(137, "aria-pressed", Gedrueckt(_zeitraum == Zr.Tag));
                __builder.AddAttribute(138, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZeitraumSetzen(Zr.Tag)));
                __builder.AddContent(139, Texte.Tag);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(140, "\r\n                ");
                __builder.OpenElement(141, "span");
                __builder.AddAttribute(142, "class", "epos-gebzr-nav");
                __builder.OpenElement(143, "button");
                __builder.AddAttribute(144, "type", "button");
                __builder.AddAttribute(145, "class", "epos-gebzr-knopf epos-gebzr-blaettern");
                __builder.AddAttribute(146, "data-richtung", "zurueck");
                __builder.AddAttribute(147, "aria-label", Texte.ZeitraumZurueck);
                __builder.AddAttribute(148, "title", Texte.ZeitraumZurueck);
                // Paging is delegated to Blaettern with -1 or +1; from the year view this switches
                // to December or January.
                __builder.AddAttribute(149, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Blaettern(-1)));
                __builder.AddMarkupContent(150, "‹");
                __builder.CloseElement();
                __builder.AddMarkupContent(151, "\r\n                    ");
                __builder.OpenElement(152, "b");
                __builder.AddAttribute(153, "class", "epos-gebzr-zeitraum");
                __builder.AddAttribute(154, "aria-live", "polite");
                __builder.AddContent(155, Zeitraumtext);
                __builder.CloseElement();
                __builder.AddMarkupContent(156, "\r\n                    ");
                __builder.OpenElement(157, "button");
                __builder.AddAttribute(158, "type", "button");
                __builder.AddAttribute(159, "class", "epos-gebzr-knopf epos-gebzr-blaettern");
                __builder.AddAttribute(160, "data-richtung", "vor");
                __builder.AddAttribute(161, "aria-label", Texte.ZeitraumVor);
                __builder.AddAttribute(162, "title", Texte.ZeitraumVor);
                __builder.AddAttribute(163, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Blaettern(1)));
                __builder.AddMarkupContent(164, "›");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                // Typical days appear only if the set supplies them. Each button jumps to that day
                // through TagSetzen and shows pressed while that exact day is the active day view.
                var tt = rs.Typtage;
                if (tt != null)
                {
                    __builder.OpenElement(165, "span");
                    __builder.AddAttribute(166, "class", "epos-gebzr-feld");
                    __builder.AddAttribute(167, "data-pruefanker", "gebaeude.zeitreihen.typtag");
                    __builder.OpenElement(168, "span");
                    __builder.AddAttribute(169, "class", "epos-gebzr-feldname");
                    __builder.AddContent(170, Texte.Typtag);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(171, "\r\n                    ");
                    __builder.OpenElement(172, "button");
                    __builder.AddAttribute(173, "type", "button");
                    __builder.AddAttribute(174, "class", "epos-gebzr-knopf");
                    __builder.AddAttribute(175, "data-typtag", "kaeltester");
                    __builder.AddAttribute(176, "title", Typtagtipp(Texte.TippKaeltester, tt.Kaeltester));
                    __builder.AddAttribute(177, "aria-pressed", Gedrueckt(IstTag(tt.Kaeltester)));
                    __builder.AddAttribute(178, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TagSetzen(tt.Kaeltester.Tag)));
                    __builder.AddContent(179, Texte.Kaeltester);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(180, "\r\n                    ");
                    __builder.OpenElement(181, "button");
                    __builder.AddAttribute(182, "type", "button");
                    __builder.AddAttribute(183, "class", "epos-gebzr-knopf");
                    __builder.AddAttribute(184, "data-typtag", "normaler");
                    __builder.AddAttribute(185, "title", Typtagtipp(Texte.TippNormaler, tt.Normaler));
                    __builder.AddAttribute(186, "aria-pressed", Gedrueckt(IstTag(tt.Normaler)));
                    __builder.AddAttribute(187, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TagSetzen(tt.Normaler.Tag)));
                    __builder.AddContent(188, Texte.Normaler);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(189, "\r\n                    ");
                    __builder.OpenElement(190, "button");
                    __builder.AddAttribute(191, "type", "button");
                    __builder.AddAttribute(192, "class", "epos-gebzr-knopf");
                    __builder.AddAttribute(193, "data-typtag", "waermster");
                    __builder.AddAttribute(194, "title", Typtagtipp(Texte.TippWaermster, tt.Waermster));
                    __builder.AddAttribute(195, "aria-pressed", Gedrueckt(IstTag(tt.Waermster)));
                    __builder.AddAttribute(196, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TagSetzen(tt.Waermster.Tag)));
                    __builder.AddContent(197, Texte.Waermster);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                __builder.OpenElement(198, "span");
                __builder.AddAttribute(199, "class", "epos-gebzr-feld");
                __builder.OpenElement(200, "span");
                __builder.AddAttribute(201, "class", "epos-gebzr-feldname");
                __builder.AddContent(202, Texte.Darstellung);
                __builder.CloseElement();
                __builder.AddMarkupContent(203, "\r\n                ");
                __builder.OpenElement(204, "span");
                __builder.AddAttribute(205, "class", "epos-gebzr-segment");
                __builder.AddAttribute(206, "role", "group");
                __builder.AddAttribute(207, "aria-label", Texte.Darstellung);
                __builder.OpenElement(208, "button");
                __builder.AddAttribute(209, "type", "button");
                __builder.AddAttribute(210, "class", "epos-gebzr-knopf");
                __builder.AddAttribute(211, "data-darstellung", "stunden");
                __builder.AddAttribute(212, "aria-pressed", Gedrueckt(!Tagesmittel));
                __builder.AddAttribute(213, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DarstellungSetzen(false)));
                __builder.AddContent(214, Texte.Stundenwerte);
                __builder.CloseElement();
                __builder.AddMarkupContent(215, "\r\n                    ");
                __builder.OpenElement(216, "button");
                __builder.AddAttribute(217, "type", "button");
                __builder.AddAttribute(218, "class", "epos-gebzr-knopf");
                __builder.AddAttribute(219, "data-darstellung", "tagesmittel");
                __builder.AddAttribute(220, "aria-pressed", Gedrueckt(Tagesmittel));
                // In the day view a daily mean is meaningless, so the button is disabled and its
                // tooltip gives the reason instead of the averaging hint.
                __builder.AddAttribute(221, "disabled", _zeitraum == Zr.Tag);
                __builder.AddAttribute(222, "title", _zeitraum == Zr.Tag ? Texte.GrundTagesmittel : GemitteltTipp);
                __builder.AddAttribute(223, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DarstellungSetzen(true)));
                __builder.AddContent(224, Texte.Tagesmittel);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(225, "\r\n\r\n            ");

                __builder.OpenElement(226, "span");
                __builder.AddAttribute(227, "class", "epos-gebzr-feld");
                __builder.OpenElement(228, "span");
                __builder.AddAttribute(229, "class", "epos-gebzr-feldname");
                __builder.AddContent(230, Texte.Einheit);
                __builder.CloseElement();
                __builder.AddMarkupContent(231, "\r\n                ");
                __builder.OpenElement(232, "span");
                __builder.AddAttribute(233, "class", "epos-gebzr-segment");
                __builder.AddAttribute(234, "role", "group");
                __builder.AddAttribute(235, "aria-label", Texte.Bezug);
                __builder.OpenElement(236, "button");
                __builder.AddAttribute(237, "type", "button");
                __builder.AddAttribute(238, "class", "epos-gebzr-knopf");
                __builder.AddAttribute(239, "data-bezug", "kw");
                __builder.AddAttribute(240, "aria-pressed", Gedrueckt(!JeFlaeche));
                __builder.AddAttribute(241, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BezugSetzen(false)));
                __builder.AddContent(242, "kW");
                __builder.CloseElement();
                __builder.AddMarkupContent(243, "\r\n                    ");
                __builder.OpenElement(244, "button");
                __builder.AddAttribute(245, "type", "button");
                __builder.AddAttribute(246, "class", "epos-gebzr-knopf");
                __builder.AddAttribute(247, "data-bezug", "wm2");
                __builder.AddAttribute(248, "aria-pressed", Gedrueckt(JeFlaeche));
                // W/m² needs a positive usable floor area; BezugSetzen and JeFlaeche enforce the
                // same rule in code.
                __builder.AddAttribute(249, "disabled", rs.NutzflaecheM2 <= 0);
                __builder.AddAttribute(250, "title", rs.NutzflaecheM2 <= 0 ? Texte.GrundFlaeche : "");
                __builder.AddAttribute(251, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BezugSetzen(true)));
                __builder.AddMarkupContent(252, "W/m²");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(253, "\r\n                ");
                __builder.OpenElement(254, "select");
                __builder.AddAttribute(255, "class", "epos-eingabe epos-gebzr-energie");
                __builder.AddAttribute(256, "aria-label", Texte.Energieeinheit);
                __builder.AddAttribute(257, "data-pruefanker", "gebaeude.zeitreihen.energie");
                __builder.AddAttribute(258, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, EnergieGewaehlt));
                for (int k = 0; k < Energieeinheit.Alle.Count; k++)
                {
                    __builder.OpenElement(259, "option");
                    // The option value is the index into Energieeinheit.Alle, which
                    // EnergieGewaehlt parses back; the list order must therefore stay stable
                    // between render and change event.
                    __builder.AddAttribute(260, "value", k);
                    __builder.AddAttribute(261, "selected", Energieeinheit.Alle[k] == Einheit);
                    __builder.AddContent(262, Energieeinheit.Alle[k].Text);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(263, "\r\n\r\n            ");

                __builder.OpenElement(264, "span");
                __builder.AddAttribute(265, "class", "epos-gebzr-feld epos-gebzr-zoom");
                __builder.AddAttribute(266, "data-pruefanker", "gebaeude.zeitreihen.zoom");
                __builder.AddAttribute(267, "title", Texte.ZoomTipp);
                __builder.OpenElement(268, "span");
                __builder.AddAttribute(269, "class", "epos-gebzr-feldname");
                __builder.AddContent(270, Texte.Zoom);
                __builder.CloseElement();
                __builder.AddMarkupContent(271, "\r\n                ");
                __builder.OpenElement(272, "span");
                __builder.AddAttribute(273, "class", "epos-gebzr-stufe");
                __builder.AddAttribute(274, "aria-live", "polite");
                __builder.AddContent(275, Stufentext);
                __builder.CloseElement();
                __builder.AddMarkupContent(276, "\r\n                ");
                __builder.OpenElement(277, "button");
                __builder.AddAttribute(278, "type", "button");
                __builder.AddAttribute(279, "class", "epos-gebzr-knopf epos-gebzr-zoomknopf");
                __builder.AddAttribute(280, "data-zoom", "bereich");
                __builder.AddAttribute(281, "aria-pressed", Gedrueckt(_bereich));
                __builder.AddAttribute(282, "title", Texte.ZoomTipp);
                __builder.AddAttribute(283, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BereichUmschalten));
                __builder.AddContent(284, Texte.Bereich);
                __builder.CloseElement();
                __builder.AddMarkupContent(285, "\r\n                ");
                __builder.OpenElement(286, "button");
                __builder.AddAttribute(287, "type", "button");
                __builder.AddAttribute(288, "class", "epos-gebzr-knopf epos-gebzr-zoomknopf");
                __builder.AddAttribute(289, "data-zoom", "voll");
                __builder.AddAttribute(290, "title", Texte.ZoomTipp);
                __builder.AddAttribute(291, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Vollansicht));
                __builder.AddContent(292, "1:1");
                __builder.CloseElement();
                __builder.AddMarkupContent(293, "\r\n                ");
                __builder.OpenComponent<Leistenschalter>(294);
                __builder.AddComponentParameter(295, "Hinweis", Resource.DIAGRAMM_TIP_EINHEIT);
                __builder.AddComponentParameter(296, "Merkmal", "data-einheit");
                __builder.AddComponentParameter(297, "ErsterWert", "datum");
                __builder.AddComponentParameter(298, "ZweiterWert", "stunde");
                __builder.AddComponentParameter(299, "ErsterText", Resource.DIAGRAMM_BTN_DATUM);
                __builder.AddComponentParameter(300, "ZweiterText", Resource.DIAGRAMM_BTN_STUNDE_IM_JAHR);
                // The two-way switch uses 0 for date and 1 for hour of year; the callback maps 1
                // back to StundeImJahr and anything else to Datum.
                __builder.AddComponentParameter(301, "Gewaehlt", _zeiteinheit == Zeitachseneinheit.StundeImJahr ? 1 : 0);
                __builder.AddComponentParameter(302, "GewaehltGeaendert", EventCallback.Factory.Create<int>(this,
                    w => ZeiteinheitWaehlen(w == 1 ? Zeitachseneinheit.StundeImJahr : Zeitachseneinheit.Datum)));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();

                // The panel index passed to Klappe must equal the group's enum value, because Wahl
                // and IstSortiert index _sortiert by enum and Gross casts _gross back to the enum.
                __builder.AddContent(303, Klappe(0, GebaeudeReihengruppe.Temperatur, "gebzr-temp"));
                __builder.AddContent(304, Klappe(1, GebaeudeReihengruppe.Heizkuehl, "gebzr-heizkuehl"));
                __builder.AddContent(305, Klappe(2, GebaeudeReihengruppe.Lasten, "gebzr-lasten"));
                // The status line shows the message from the last CSV save; a cancelled save
                // clears it.
                if (_csvMeldung is { } meldung)
                {
                    __builder.OpenElement(306, "p");
                    __builder.AddAttribute(307, "class", "epos-leisezeile epos-gebzr-csvmeldung");
                    __builder.AddAttribute(308, "role", "status");
                    __builder.AddContent(309, meldung);
                    __builder.CloseElement();
                }
            }
            // The overlay is rendered in every state, but its dialog content exists only while
            // _exportOffen is true.
            __builder.OpenComponent<Ueberlagerung>(310);
            __builder.AddComponentParameter(311, "Offen", _exportOffen);
            __builder.AddComponentParameter(312, "Titel", ExportTexte.Titel);
            __builder.AddComponentParameter(313, "Zusatzklasse", "epos-gebg-blatt epos-gebg-blatt--navy epos-gebg-blatt--export");
            // Closing the overlay itself goes through ExportZu with no message, the same path as
            // the dialog's own close.
            __builder.AddComponentParameter(314, "Geschlossen", EventCallback.Factory.Create(this, () => ExportZu(null)));
            __builder.AddAttribute(315, "Kopfnachsatz", (RenderFragment)(__builder2 =>
            {
                __builder2.AddContent(316, ExportTexte.Unterzeile);
            }));
            __builder.AddAttribute(317, "KindInhalt", (RenderFragment)(__builder2 =>
            {
                // Instantiating the dialog only while open means Blazor disposes it on close, so
                // each opening starts with a fresh dialog.
                if (_exportOffen)
                {
                    __builder2.OpenComponent<GebaeudeZeitreihenExportDialog>(318);
                    __builder2.AddComponentParameter(319, "Satz", Satz);
                    __builder2.AddComponentParameter(320, "Speichern", ExportSpeichern);
                    __builder2.AddComponentParameter(321, "Texte", ExportTexte);
                    __builder2.AddComponentParameter(322, "Geschlossen", EventCallback.Factory.Create<string>(this, ExportZu));
                    __builder2.CloseComponent();
                }
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
        }

        /// <summary>
        /// Read-only view of the export overlay state.
        /// </summary>
        public bool ExportOffen => _exportOffen;

        /// <summary>
        /// The current window in hours, or null for the whole year.
        /// </summary>
        public (int Von, int Bis)? Zeitraum => _fenster;

        /// <summary>
        /// The selected place ids; element 0 is the primary place.
        /// </summary>
        public IReadOnlyList<int> Orte => _orte;

        /// <summary>
        /// Day view never averages; otherwise an explicit choice wins, and without one only the
        /// year view averages. For example, Monat with _tagesmittel null gives false, and Jahr with
        /// null gives true.
        /// </summary>
        public bool Tagesmittel => _zeitraum != Zr.Tag && (_tagesmittel ?? _zeitraum == Zr.Jahr);

        /// <summary>
        /// The per-area view applies only while the current set has a positive floor area, even if
        /// _jeFlaeche was set for an earlier set.
        /// </summary>
        private bool JeFlaeche => _jeFlaeche && Rs?.NutzflaecheM2 > 0;

        /// <summary>
        /// Builds the selection record for one group from the current state. gross=true marks the
        /// enlarged form (Kartenform false). Without a window, Von and Bis are 0.
        /// </summary>
        public GebaeudeZeitreihenBildwahl Wahl(GebaeudeReihengruppe g, bool gross = false)
        {
            var arten = Arten(g);
            // Lasten series on the second axis are opt-in (listed in _lastenTemp), and all other
            // Lasten series are opt-out (not listed in _lastenAus). Other groups use their own
            // selected-name set. Filtering Arten keeps the series order and drops names the set no
            // longer has.
            IReadOnlyCollection<string> gewaehlt = g == GebaeudeReihengruppe.Lasten
                ? arten.Where(a => AufZweiterAchse(g, a) ? _lastenTemp.Contains(a) : !_lastenAus.Contains(a)).ToList()
                : arten.Where(_gewaehlt[(int)g].Contains).ToList();
            // Without a window, Von and Bis are 0; Bild includes them in its key only for the
            // sorted view.
            var (von, bis) = _fenster ?? (0, 0);
            return new GebaeudeZeitreihenBildwahl(g, _orte, gewaehlt, Tagesmittel, JeFlaeche, _aufgefaechert, !gross, _sortiert[(int)g], von, bis);
        }

        /// <summary>
        /// Whether the group's diagram shows sorted values rather than a time axis.
        /// </summary>
        public bool IstSortiert(GebaeudeReihengruppe g) => _sortiert[(int)g];

        /// <summary>
        /// The enlarged group, or null when none is enlarged.
        /// </summary>
        public GebaeudeReihengruppe? Gross => _gross < 0 ? null : (GebaeudeReihengruppe)_gross;

        /// <summary>
        /// Sorted diagrams ignore the shared window, so turning sorting off requests a window push
        /// after rendering to bring the diagram back in line. Repeating the current state does
        /// nothing.
        /// </summary>
        public void SortiertSetzen(int i, bool an)
        {
            if (_sortiert[i] == an) return;
            _sortiert[i] = an;
            _fensterAnwenden = true;
        }

        /// <summary>Schaltet die Vergroesserung einer Darstellung um.</summary>
        public void GrossUmschalten(int i)
        {
            // Before the enlarged diagram goes away, its time unit is kept, so a choice made in
            // the large view survives shrinking.
            if (_gross >= 0)
            {
                var q = _svg[_gross];
                if (q != null) _zeiteinheit = q.Zeiteinheit;
            }
            // The same index shrinks and any other index enlarges. Enlarging also opens that group
            // so there is something to show.
            _gross = _gross == i ? -1 : i;
            if (_gross >= 0) _offen[i] = true;
            // Enlarging or shrinking swaps the keyed DiagrammSvg instances, so every stored
            // reference becomes stale. They are cleared here and recaptured during the next
            // render.
            for (int k = 0; k < _svg.Length; k++) _svg[k] = null;
            _fensterAnwenden = true;
        }

        /// <summary>Der Text zum Tagesmittel-Schalter: die Zahl der zusammengefassten Stunden.</summary>
        private string GemitteltTipp
        {
            get
            {
                // Asks how many hours one point of the averaged Temperatur view covers. A result
                // of 1 or less means no averaging, and the raw hint is shown instead of the count.
                int n = Rasterstunden(Wahl(GebaeudeReihengruppe.Temperatur) with { Tagesmittel = true });
                return n <= 1 ? Texte.GemitteltTippRoh : string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.GemitteltTipp, n);
            }
        }

        private void BeiTaste(KeyboardEventArgs e)
        {
            // Escape shrinks only while a group is enlarged; otherwise the key passes on
            // unhandled.
            if (e.Key == "Escape" && _gross >= 0) GrossUmschalten(_gross);
        }

        /// <summary>
        /// The available series names of a group for the current set, places and split-out setting.
        /// </summary>
        private IReadOnlyList<string> Arten(GebaeudeReihengruppe g) =>
            GebaeudeZeitreihenbild.Arten(Rs, g, _orte, _aufgefaechert);

        private static string Gedrueckt(bool an) => an ? "true" : "false";
        /// <summary>
        /// Only the Lasten group can be locked, namely when the set has no load series.
        /// </summary>
        private bool Gesperrt(GebaeudeReihengruppe g) => g == GebaeudeReihengruppe.Lasten && !HatLasten(Rs);

        /// <summary>
        /// Renders one group panel: the header with collapse, view switch, CSV and enlarge buttons,
        /// then, if open, the diagram, the state strip and the series checkboxes. The fragment is
        /// built lazily during the render, so it reads the state at that moment.
        /// </summary>
        private RenderFragment Klappe(int i, GebaeudeReihengruppe g, string kennung) => __builder =>
        {
            // While another group is enlarged, this one renders nothing, leaving its _svg entry
            // unassigned.
            if (_gross >= 0 && _gross != i) return;
            bool gesperrt = Gesperrt(g);
            // A locked group always counts as closed, whatever _offen says.
            bool offen = _offen[i] && !gesperrt;
            bool gross = _gross == i && offen;
            bool sortiert = _sortiert[i];
            var arten = Arten(g);
            // The selection is computed once and reused for the count in the header, the CSV
            // enablement, the model and the checkbox states.
            var wahl = Wahl(g, gross);
            __builder.OpenElement(323, "div");
            __builder.AddAttribute(324, "class", "epos-gebzr-gruppe" + (offen ? " epos-gebzr-gruppe--offen" : "") + (gross ? " epos-gebzr-gruppe--gross" : ""));
            __builder.AddAttribute(325, "data-gruppe", kennung);
            __builder.AddAttribute(326, "data-sortiert", sortiert ? "true" : null);
            __builder.OpenElement(327, "div");
            __builder.AddAttribute(328, "class", "epos-gebzr-gruppenkopf");
            __builder.OpenElement(329, "button");
            __builder.AddAttribute(330, "type", "button");
            __builder.AddAttribute(331, "class", "epos-gebzr-klappknopf");
            __builder.AddAttribute(332, "aria-expanded", Gedrueckt(offen));
            __builder.AddAttribute(333, "aria-disabled", gesperrt ? "true" : null);
            __builder.AddAttribute(334, "title", gesperrt ? Texte.GrundLasten : null);
            __builder.AddAttribute(335, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => KlappeSchalten(i)));
            __builder.OpenElement(336, "span");
            __builder.AddAttribute(337, "class", "epos-gebzr-pfeil");
            __builder.AddAttribute(338, "aria-hidden", "true");
            __builder.AddContent(339, offen ? "▾" : "▸");
            __builder.CloseElement();
            __builder.AddMarkupContent(340, "\r\n                    ");
            __builder.OpenElement(341, "span");
            __builder.AddAttribute(342, "class", "epos-gebzr-gruppentitel");
            __builder.AddContent(343, WindowsFormsApplication1.GebaeudeZeitreihenbild.Gruppentitel(g));
            __builder.CloseElement();
            __builder.AddMarkupContent(344, "\r\n                    ");
            __builder.OpenElement(345, "span");
            __builder.AddAttribute(346, "class", "epos-leisezeile epos-gebzr-gruppeninfo");
            __builder.AddContent(347, Gruppeninfo(g, arten.Count, wahl.Arten.Count));
            __builder.CloseElement();
            __builder.CloseElement();
            if (!gesperrt)
            {
                __builder.OpenElement(348, "span");
                __builder.AddAttribute(349, "class", "epos-gebzr-segment epos-gebzr-ansicht");
                __builder.AddAttribute(350, "role", "group");
                __builder.AddAttribute(351, "aria-label", Texte.DarstellungKlappe);
                __builder.AddAttribute(352, "title", Texte.SortiertTipp);
                __builder.OpenElement(353, "button");
                __builder.AddAttribute(354, "type", "button");
                __builder.AddAttribute(355, "class", "epos-gebzr-knopf");
                __builder.AddAttribute(356, "data-ansicht", "zeitlich");
                __builder.AddAttribute(357, "aria-pressed", Gedrueckt(!sortiert));
                __builder.AddAttribute(358, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SortiertSetzen(i, false)));
                __builder.AddContent(359, Texte.Zeitlich);
                __builder.CloseElement();
                __builder.AddMarkupContent(360, "\r\n                        ");
                __builder.OpenElement(361, "button");
                __builder.AddAttribute(362, "type", "button");
                __builder.AddAttribute(363, "class", "epos-gebzr-knopf");
                __builder.AddAttribute(364, "data-ansicht", "sortiert");
                __builder.AddAttribute(365, "aria-pressed", Gedrueckt(sortiert));
                __builder.AddAttribute(366, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SortiertSetzen(i, true)));
                __builder.AddContent(367, Texte.Sortiert);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(368, "\r\n                    ");
                __builder.OpenElement(369, "button");
                __builder.AddAttribute(370, "type", "button");
                __builder.AddAttribute(371, "class", "epos-gebzr-knopf epos-gebzr-csv");
                __builder.AddAttribute(372, "data-pruefanker", kennung + ".csv");
                __builder.AddAttribute(373, "title", Texte.CsvTipp);
                __builder.AddAttribute(374, "disabled", wahl.Arten.Count == 0 || ExportSpeichern == null);
                __builder.AddAttribute(375, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CsvSchreiben(g)));
                __builder.AddContent(376, Texte.Csv);
                __builder.CloseElement();
                __builder.AddMarkupContent(377, "\r\n                    ");
                __builder.OpenElement(378, "button");
                __builder.AddAttribute(379, "type", "button");
                __builder.AddAttribute(380, "class", "epos-gebzr-knopf epos-gebzr-grossknopf");
                __builder.AddAttribute(381, "data-pruefanker", kennung + ".gross");
                __builder.AddAttribute(382, "aria-pressed", Gedrueckt(gross));
                __builder.AddAttribute(383, "aria-keyshortcuts", gross ? "Escape" : null);
                __builder.AddAttribute(384, "title", gross ? Texte.VerkleinernTipp : Texte.VergroessernTipp);
                __builder.AddAttribute(385, "disabled", !offen);
                __builder.AddAttribute(386, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => GrossUmschalten(i)));
                __builder.AddContent(387, gross ? Texte.Verkleinern : Texte.Vergroessern);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            if (gesperrt)
            {
                __builder.OpenElement(388, "p");
                __builder.AddAttribute(389, "class", "epos-leisezeile epos-gebzr-grund");
                __builder.AddContent(390, Texte.GrundLasten);
                __builder.CloseElement();
            }
            else if (offen)
            {
                // The cached model for this exact selection is also handed to the band switches,
                // so they know which lines exist.
                var modell = Bild(g, wahl);
                _baender[i].Bild(modell);
                __builder.OpenElement(391, "div");
                __builder.AddAttribute(392, "class", "epos-gebzr-bild");
                // A different key for the small and the large form makes Blazor recreate the
                // diagram on resize instead of reusing it with stale internal state.
                __builder.SetKey(gross ? "gross" : "klein");
                __builder.OpenComponent<DiagrammSvg>(393);
                __builder.AddComponentParameter(394, "Modell", modell);
                __builder.AddComponentParameter(395, "Kennung", gross ? kennung + "-gross" : kennung);
                __builder.AddComponentParameter(396, "Bezeichnung", WindowsFormsApplication1.GebaeudeZeitreihenbild.Gruppentitel(g));
                __builder.AddComponentParameter(397, "OhneLeiste", !gross);
                __builder.AddComponentParameter(398, "ZeigerAlsChips", true);
                __builder.AddComponentParameter(399, "OhneZoom", sortiert);
                __builder.AddComponentParameter(400, "PlatzhalterText", Texte.Leer);
                __builder.AddComponentParameter(401, "BaenderAus", _baender[i].Aus);
                // Band toggles from the diagram land in the same band switches that the checkboxes
                // below use.
                __builder.AddComponentParameter(402, "BandGeschaltet", EventCallback.Factory.Create<(string, bool)>(this, b => _baender[i].Setzen(b.Item1, b.Item2)));
                // Zooms made in this diagram report back with its index, so the sync step can skip
                // the source.
                __builder.AddComponentParameter(403, "FensterGeaendert", EventCallback.Factory.Create<Achsenfenster>(this, f => FensterGemeldet(i, f)));
                // Only the enlarged diagram gets a palette and allows colour editing.
                __builder.AddComponentParameter(404, "Palette", gross ? Farbpalette.Aktuell : null);
                __builder.AddComponentParameter(405, "FarbwahlErlaubt", gross);
                __builder.AddComponentParameter(406, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, x => FarbeAmBild(x.Item1, x.Item2)));
                __builder.AddComponentParameter(407, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, HausfarbeAmBild));
                // Each render recaptures the live instance; code that calls into diagrams reads it
                // from here.
                __builder.AddComponentReferenceCapture(408, r => _svg[i] = (DiagrammSvg)r);
                __builder.CloseComponent();
                __builder.CloseElement();
                // The state strip shares the time axis of the small, time-ordered Temperatur
                // diagram; it is left out when enlarged or sorted.
                if (g == GebaeudeReihengruppe.Temperatur && !gross && !sortiert)
                {
                    __builder.AddContent(409, Zustandsband());
                }
                __builder.OpenElement(410, "div");
                __builder.AddAttribute(411, "class", "epos-diagramm-reihen epos-gebzr-reihen");
                __builder.AddAttribute(412, "role", "group");
                __builder.AddAttribute(413, "aria-label", Texte.Reihen);
                __builder.AddAttribute(414, "data-gruppe", kennung);
                __builder.OpenElement(415, "span");
                __builder.AddAttribute(416, "class", "epos-leisezeile");
                __builder.AddContent(417, Texte.Reihen);
                __builder.CloseElement();
                if (g == GebaeudeReihengruppe.Lasten)
                {
                    __builder.OpenElement(418, "span");
                    __builder.AddAttribute(419, "class", "epos-diagramm-reihe epos-gebzr-reihe epos-gebzr-auffaechern");
                    __builder.OpenElement(420, "input");
                    __builder.AddAttribute(421, "type", "checkbox");
                    __builder.AddAttribute(422, "id", $"gebzr-{_id}-auf");
                    __builder.AddAttribute(423, "checked", _aufgefaechert);
                    __builder.AddAttribute(424, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Auffaechern(e.Value is bool an && an)));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(425, "\r\n                            ");
                    __builder.OpenElement(426, "label");
                    __builder.AddAttribute(427, "for", $"gebzr-{_id}-auf");
                    __builder.AddContent(428, Texte.Aufgefaechert);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                for (int q = 0; q < arten.Count; q++)
                {
                    string a = arten[q];
                    // Inserts the right-axis caption once before each run of second-axis series.
                    // For example, in [A, B, T1, T2] with T1 and T2 on the right axis, the caption
                    // appears only before T1.
                    if (AufZweiterAchse(g, a) && (q == 0 || !AufZweiterAchse(g, arten[q - 1])))
                    {
                        __builder.OpenElement(429, "span");
                        __builder.AddAttribute(430, "class", "epos-leisezeile epos-gebzr-rechts");
                        __builder.AddAttribute(431, "title", Texte.TempRechtsTipp);
                        __builder.AddContent(432, Texte.TempRechts);
                        __builder.CloseElement();
                    }
                    // Element ids combine instance, group and series name, so equal names in
                    // different groups or cards stay distinct.
                    string name = GebaeudeZeitreihenbild.Name(Rs, a, _orte);
                    string id = $"gebzr-{_id}-{i}-{a}";
                    __builder.OpenElement(433, "span");
                    __builder.AddAttribute(434, "class", "epos-diagramm-reihe epos-gebzr-reihe");
                    __builder.AddAttribute(435, "data-reihe", a);
                    __builder.AddAttribute(436, "data-achse", AufZweiterAchse(g, a) ? "rechts" : null);
                    __builder.SetKey(a);
                    __builder.OpenElement(437, "input");
                    __builder.AddAttribute(438, "type", "checkbox");
                    __builder.AddAttribute(439, "id", id);
                    __builder.AddAttribute(440, "checked", wahl.Hat(a));
                    __builder.AddAttribute(441, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => ReiheSchalten(g, a, e.Value is bool an && an)));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(442, "\r\n                            ");
                    __builder.AddContent(443, Farbknopf(a, q, name));
                    __builder.AddMarkupContent(444, "\r\n                            ");
                    __builder.OpenElement(445, "label");
                    __builder.AddAttribute(446, "for", id);
                    __builder.AddContent(447, name);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    // With several places, the band line name gets the primary place appended,
                    // matching how the model names its lines in that case; Spannenschalter renders
                    // nothing if no such line exists.
                    __builder.AddContent(448, Spannenschalter(i, q, _orte.Count > 1 ? name + " · " + Ortsname(Rs, _orte[0]) : name));
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
        };

        private string Gruppeninfo(GebaeudeReihengruppe g, int alle, int gewaehlt)
        {
            string einheit = GebaeudeZeitreihenbild.Einheit(Rs, g, JeFlaeche);
            string zahl = string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.Reihenzahl, gewaehlt, alle);
            // Builds the header note: the unit, a group-specific suffix, and for the first two
            // groups the selected/total count. For Lasten it says whether lines or stacks are
            // drawn, and lines are used when several places are shown or the view is sorted.
            return g switch
            {
                GebaeudeReihengruppe.Temperatur => einheit + " · " + zahl,
                GebaeudeReihengruppe.Heizkuehl => einheit + " · " + Texte.HkNachsatz + " · " + zahl,
                _ => einheit + " · " + Texte.LastenNachsatz + " · " + (_orte.Count > 1 || _sortiert[2] ? Texte.AlsLinien : Texte.Gestapelt),
            };
        }

        /// <summary>
        /// Collapses or expands a panel, ignoring clicks on a locked Lasten panel.
        /// </summary>
        private void KlappeSchalten(int i)
        {
            if (i == 2 && Gesperrt(GebaeudeReihengruppe.Lasten)) return;
            _offen[i] = !_offen[i];
            // A newly opened diagram needs the shared window after it appears; a closed one drops
            // its reference so no calls reach a removed component.
            if (_offen[i]) _fensterAnwenden = true;
            else _svg[i] = null;
        }

        private void ReiheSchalten(GebaeudeReihengruppe g, string art, bool an)
        {
            // Lasten series on the right axis are tracked as opt-in, and the remaining Lasten
            // series as opt-out; see Wahl. Other groups add or remove the name in their own set.
            if (g == GebaeudeReihengruppe.Lasten && AufZweiterAchse(g, art))
            {
                if (an) _lastenTemp.Add(art); else _lastenTemp.Remove(art);
            }
            else if (g == GebaeudeReihengruppe.Lasten)
            {
                if (an) _lastenAus.Remove(art); else _lastenAus.Add(art);
            }
            else if (an) _gewaehlt[(int)g].Add(art);
            else _gewaehlt[(int)g].Remove(art);
            // The selection changes the model, and the new diagram instance needs the window
            // reapplied.
            _fensterAnwenden = true;
        }

        /// <summary>
        /// Splitting changes the series names of the Lasten group, so the window must be pushed
        /// again after the rerender.
        /// </summary>
        private void Auffaechern(bool an)
        {
            _aufgefaechert = an;
            _fensterAnwenden = true;
        }

        /// <summary>Das Zeichenmodell einer Wahl, im Vorrat gemerkt.</summary>
        private Zeichenmodell Bild(GebaeudeReihengruppe g, GebaeudeZeitreihenBildwahl w)
        {
            // The key lists every selection field that shapes the model. The window is included
            // only for the sorted view; a time-ordered model is the same for every window, which
            // reaches it through FensterSetzen instead.
            string schluessel = (int)g + "|" + string.Join(",", w.Orte) + "|" + string.Join(",", w.Arten) + "|" + w.Tagesmittel + "|"
                + w.JeFlaeche + "|" + w.Aufgefaechert + "|" + w.Kartenform + "|" + (w.Sortiert ? w.Von + "-" + w.Bis : "z");
            if (_vorrat.TryGetValue(schluessel, out var modell)) return modell;
            // A simple size bound: past 18 entries the whole cache is emptied rather than evicting
            // single entries.
            if (_vorrat.Count > 18) _vorrat.Clear();
            modell = GebaeudeZeitreihenbild.Modell(Rs, w);
            _vorrat[schluessel] = modell;
            return modell;
        }

        /// <summary>
        /// Picker entries: the whole building (-1) first, then every zone with its display name.
        /// </summary>
        private IReadOnlyList<(int Wert, string Text)> Ortseintraege
        {
            get
            {
                var e = new List<(int, string)> { (-1, Texte.Gebaeude) };
                foreach (int id in Zonenorte(Rs)) e.Add((id, Ortsname(Rs, id)));
                return e;
            }
        }

        /// <summary>
        /// Blocks deselecting the only selected place and selecting a fifth place. For example,
        /// with {-1, 3} selected both may be toggled off, but with four selected every unselected
        /// entry is blocked.
        /// </summary>
        private string Ortsperre(int id) =>
            _orte.Contains(id) ? (_orte.Count == 1 ? Texte.GrundOrtLetzter : "")
                : _orte.Count >= 4 ? Texte.GrundOrte
                : "";

        /// <summary>
        /// One place shows its name; several show a formatted count.
        /// </summary>
        private string Ortknopftext =>
            _orte.Count == 1 ? Ortsname(Rs, _orte[0])
                : string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.OrteZahl, _orte.Count);

        /// <summary>
        /// The headline combines the primary place with the current period text.
        /// </summary>
        private string Ortstext => Ortsname(Rs, _orte[0]) + " · " + Zeitraumtext;

        /// <summary>
        /// Bereich is entered only through a diagram zoom that matches no month or day section.
        /// </summary>
        private enum Zr { Jahr, Monat, Tag, Bereich }
        private Zr _zeitraum = Zr.Jahr;
        /// <summary>
        /// Day counts per month of a non-leap year; with 24 hours per day they sum to the 8760
        /// hours used as the year length.
        /// </summary>
        private static readonly int[] TAGE = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        private int _monat;
        private int _tag;

        /// <summary>
        /// First hour of month m (0-based), summing whole months before it. For example, m = 2
        /// gives (31 + 28) * 24 = 1416.
        /// </summary>
        private static int Monatsbeginn(int m)
        {
            int h = 0;
            for (int k = 0; k < m; k++) h += TAGE[k] * 24;
            return h;
        }

        /// <summary>Der gewaehlte Abschnitt in Worten: ein Monat, ein Tag mit Datum, ein Bereich als Spanne.</summary>
        private string Zeitraumtext => _zeitraum switch
        {
            Zr.Jahr => Texte.Gemeinjahr,
            Zr.Monat => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[_monat],
            Zr.Tag => Zeitachse.Datum(_tag * 24),
            _ => _fenster is { } f ? Zeitachse.Datum(f.Von) + " \u2013 " + Zeitachse.Datum(Math.Max(f.Von, f.Bis - 1)) : Texte.Gemeinjahr,
        };

        /// <summary>
        /// Switching into Monat or Tag starts at the section that contains the current window
        /// start. For example, a window starting at hour 1500 selects month 2, since 1416 ≤ 1500
        /// &lt; 2160, or day 62, since 1500 / 24 = 62. Staying in the same period keeps its month
        /// or day.
        /// </summary>
        private void ZeitraumSetzen(Zr z)
        {
            int von = _fenster?.Von ?? 0;
            if (z == Zr.Monat && _zeitraum != Zr.Monat) _monat = MonatVon(von);
            // Clamping keeps the day inside 0..364 even for a window starting at or after hour
            // 8760.
            if (z == Zr.Tag && _zeitraum != Zr.Tag) _tag = Math.Clamp(von / 24, 0, 364);
            _zeitraum = z;
            // A new period falls back to its default averaging; see Tagesmittel.
            _tagesmittel = null;
            FensterAusZeitraum();
        }

        /// <summary>
        /// Scans from December down and returns the first month whose start is not after the hour.
        /// Negative hours end at the fallback 0.
        /// </summary>
        private static int MonatVon(int stunde)
        {
            // der letzte Monat, der dort noch beginnt
            for (int m = 11; m >= 0; m--) if (stunde >= Monatsbeginn(m)) return m;
            return 0;
        }

        /// <summary>
        /// Derives _fenster from the period: a month or day gives its hour span, range mode keeps
        /// the current window, and the year view clears it. It always requests a push to the
        /// diagrams after rendering.
        /// </summary>
        private void FensterAusZeitraum()
        {
            // For example, _monat = 1 gives (744, 1416) and _tag = 10 gives (240, 264).
            _fenster = _zeitraum switch
            {
                Zr.Monat => (Monatsbeginn(_monat), Monatsbeginn(_monat) + TAGE[_monat] * 24),
                Zr.Tag => (_tag * 24, _tag * 24 + 24),
                Zr.Bereich => _fenster,
                _ => null,
            };
            _fensterAnwenden = true;
        }

        /// <summary>Weiterblaettern: Monat, Tag oder um die Spannenbreite im Bereich - am Ende der Zeitachse
        /// bleibt der Ausschnitt stehen, statt ueberzulaufen.</summary>
        public void Blaettern(int richtung)
        {
            // Only the sign matters, so any positive value steps one section forward and any
            // negative value one back; zero keeps months and days in place.
            int s = Math.Sign(richtung);
            switch (_zeitraum)
            {
                // From the year view, forward opens January and backward opens December.
                case Zr.Jahr:
                    _zeitraum = Zr.Monat;
                    _monat = s > 0 ? 0 : 11;
                    _tagesmittel = null;
                    break;
                case Zr.Monat:
                    // Adding 12 before the remainder keeps the result non-negative, so December
                    // steps forward to January and January back to December.
                    _monat = (_monat + s + 12) % 12;
                    break;
                case Zr.Tag:
                    // Days wrap the same way over 365 days, so day 0 steps back to day 364.
                    _tag = (_tag + s + 365) % 365;
                    break;
                default:
                    // In range mode without a window, nothing moves.
                    if (_fenster is (int vo, int bi))
                    {
                        // The step equals the window width, but at least one day.
                        int breite = Math.Max(24, bi - vo);
                        // The start is clamped so the window stays inside the year. For example,
                        // (8000, 8400) forward gives width 400, start 8400 clamped to 8360, and
                        // window (8360, 8760).
                        int von = Math.Clamp(vo + s * breite, 0, Math.Max(0, 8760 - breite));
                        _fenster = (von, von + breite);
                    }
                    break;
            }
            FensterAusZeitraum();
        }

        /// <summary>
        /// Jumps straight to a day view, used by the typical-day buttons.
        /// </summary>
        public void TagSetzen(int tag)
        {
            _zeitraum = Zr.Tag;
            // Out-of-range days are clamped to the first or last day of the year.
            _tag = Math.Clamp(tag, 0, 364);
            _tagesmittel = null;
            FensterAusZeitraum();
        }

        /// <summary>
        /// A typical-day button is pressed only in day view on that exact day.
        /// </summary>
        private bool IstTag(GebaeudeTyptag t) => _zeitraum == Zr.Tag && _tag == t.Tag;

        /// <summary>
        /// Formats the tooltip with the day's date from its first hour and its mean temperature to
        /// one decimal.
        /// </summary>
        private string Typtagtipp(string vorlage, GebaeudeTyptag t) =>
            string.Format(System.Globalization.CultureInfo.CurrentCulture, vorlage,
                Zeitachse.Datum(t.ErsteStunde), t.MittelC.ToString("0.0", System.Globalization.CultureInfo.CurrentCulture));

        /// <summary>
        /// Stores an explicit hourly or averaged choice; a request for averaging in day view is
        /// ignored.
        /// </summary>
        private void DarstellungSetzen(bool tagesmittel)
        {
            if (tagesmittel && _zeitraum == Zr.Tag) return;   // am Tag gibt es kein Mittel
            _tagesmittel = tagesmittel;
            _fensterAnwenden = true;
        }

        /// <summary>
        /// Per-area mode can only be switched on while the set has a positive floor area.
        /// </summary>
        private void BezugSetzen(bool jeFlaeche)
        {
            _jeFlaeche = jeFlaeche && Rs?.NutzflaecheM2 > 0;
            _fensterAnwenden = true;
        }

        /// <summary>
        /// Parses the option index, which is always rendered with invariant digits. Unparsable or
        /// out-of-range values are ignored without changing the unit.
        /// </summary>
        private void EnergieGewaehlt(ChangeEventArgs e)
        {
            if (!int.TryParse(e.Value?.ToString(), System.Globalization.NumberStyles.Integer,
                    System.Globalization.CultureInfo.InvariantCulture, out int i) || i < 0 || i >= Energieeinheit.Alle.Count) return;
            Einheit = Energieeinheit.Alle[i];
            EinheitGewaehlt?.Invoke(Einheit);
        }

        /// <summary>Die Auswahl des Diagramms uebernehmen: Fenster und Zeitraum. Die uebrigen zeitlichen
        /// Darstellungen stellen sich auf dasselbe Fenster ein.</summary>
        private async Task FensterGemeldet(int quelle, Achsenfenster f)
        {
            (int Von, int Bis)? neu = f == null ? null : (f.Von, f.Bis);
            // A report equal to the current window changes nothing and ends here, so repeated
            // reports of the same window do not resync the diagrams.
            if (neu == _fenster) return;
            _fenster = neu;
            // Zooming out completely returns to the year view. A zoom that exactly matches the
            // active month or day keeps that period, and any other zoom switches to range mode.
            if (!neu.HasValue) _zeitraum = Zr.Jahr;
            else if ((_zeitraum == Zr.Monat && neu == (Monatsbeginn(_monat), Monatsbeginn(_monat) + TAGE[_monat] * 24))
                     || (_zeitraum == Zr.Tag && neu == (_tag * 24, _tag * 24 + 24)))
            {
                // Vorstoss auf dem eigenen Abschnitt
            }
            else _zeitraum = Zr.Bereich;
            // Pushes the new window directly to every other time-ordered diagram. The source
            // already shows it, and sorted diagrams do not use a shared time axis.
            for (int k = 0; k < _svg.Length; k++)
            {
                if (k != quelle && !_sortiert[k] && _svg[k] is { } d) await d.FensterSetzen(neu?.Von, neu?.Bis);
            }
            // Sorted models are cached per window, so they need a rerender to pick up the new
            // window; time-ordered diagrams were already updated above.
            if (_sortiert.Any(x => x)) StateHasChanged();
        }

        /// <summary>
        /// Runs after each render but acts only when a change has requested it. It sends the time
        /// unit, the range mode and the window to every live, time-ordered diagram.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool ersterLauf)
        {
            if (!_fensterAnwenden) return;
            // The flag is cleared before the awaits, so a request made while they run is handled
            // after the following render instead of being lost.
            _fensterAnwenden = false;
            var f = _fenster;
            for (int k = 0; k < _svg.Length; k++)
            {
                // Sorted diagrams and missing references are skipped.
                if (_svg[k] is not { } d || _sortiert[k]) continue;
                d.ZeiteinheitSetzen(_zeiteinheit);
                await d.BereichSetzen(_bereich);
                // A null window is sent only in the year view, where it means the full year.
                // Otherwise a diagram keeps its own zoom until a window exists.
                if (f != null || _zeitraum == Zr.Jahr) await d.FensterSetzen(f?.Von, f?.Bis);
            }
        }

        /// <summary>
        /// Key figures for the primary place: a valid zone id uses that zone's values, and the
        /// building (-1) or an unknown id uses the building totals.
        /// </summary>
        private GanglinienKennzahlen Kennzahlen
        {
            get
            {
                int id = _orte[0];
                // Without run data, everything is zero and full-load hours are null, so the
                // full-load figure is hidden.
                if (Daten == null) return new GanglinienKennzahlen(0, 0, null);
                if (id >= 0 && id < Daten.Zonen.Count && Daten.Zonen[id] is var z)
                {
                    double hw = z.HeizwaermeMwh ?? 0, max = z.MaxLastKw ?? 0;
                    // Full-load hours are the annual heat converted to the KWh unit and divided by
                    // the peak load in kW. With no peak load they stay null rather than dividing
                    // by zero.
                    return new GanglinienKennzahlen(hw, max, max > 0 ? Energieeinheit.KWh.AusMWh(hw) / max : null);
                }
                return new GanglinienKennzahlen(Daten.HeizwaermeMwh, Daten.MaxLastKw, Daten.VollbenutzungsstundenH);
            }
        }

        /// <summary>
        /// The annual energy is converted from MWh into the chosen unit and formatted with that
        /// unit's own formatting and label.
        /// </summary>
        private string Arbeitstext => Einheit.Formatiere(Einheit.AusMWh(Kennzahlen.JahresarbeitMwh)) + " " + Einheit.Text;
        private string Spitzentext => Kennzahlen.SpitzeKw.ToString("N1", System.Globalization.CultureInfo.CurrentCulture) + " kW";
        /// <summary>
        /// A zone uses its own mean room temperature, and the building or an unknown id uses the
        /// building value. Without data the result is null.
        /// </summary>
        private double? MittlereRaumtemperaturC =>
            _orte[0] < 0 || Daten == null || _orte[0] >= Daten.Zonen.Count ? Daten?.MittlereRaumtemperaturC : Daten.Zonen[_orte[0]].MittlereRaumtemperaturC;
        /// <summary>
        /// Trims trailing colons and spaces from a label, so "Spitze:" becomes "Spitze"; null or
        /// empty gives no tooltip.
        /// </summary>
        private static string Tipp(string gabe) => string.IsNullOrEmpty(gabe) ? null : gabe.TrimEnd(':', ' ');

        /// <summary>Der Zeitraum als Faktor: 1 fuer das Jahr, rund 12 fuer einen Monat, 365 fuer einen Tag.</summary>
        private string Stufentext
        {
            get
            {
                // The zoom factor is the year length divided by the window width. For example,
                // January (744 h) gives ×11.8, a day gives ×365, and no window or an empty width
                // gives ×1.
                double m = _fenster is (int von, int bis) && bis > von ? 8760.0 / (bis - von) : 1;
                return "×" + m.ToString("0.#", System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        public bool Bereichsmodus => _bereich;
        public Zeitachseneinheit Zeitskala => _zeiteinheit;

        /// <summary>
        /// Toggles range mode and applies it immediately to every live diagram, sorted ones
        /// included.
        /// </summary>
        public async Task BereichUmschalten()
        {
            _bereich = !_bereich;
            foreach (var d in _svg) if (d != null) await d.BereichSetzen(_bereich);
        }

        /// <summary>Das ganze Jahr zeigen.</summary>
        public async Task Vollansicht()
        {
            // Resets to the full year with the default averaging and tells each time-ordered
            // diagram to show everything. This does not set _fensterAnwenden, because the calls go
            // out directly.
            _zeitraum = Zr.Jahr;
            _tagesmittel = null;
            _fenster = null;
            for (int k = 0; k < _svg.Length; k++)
            {
                if (_svg[k] is { } d && !_sortiert[k]) await d.FensterSetzen(null, null);
            }
        }

        /// <summary>
        /// Applies the time unit to every live diagram at once; diagrams created later receive it
        /// in OnAfterRenderAsync.
        /// </summary>
        public void ZeiteinheitWaehlen(Zeitachseneinheit e)
        {
            _zeiteinheit = e;
            foreach (var d in _svg) d?.ZeiteinheitSetzen(e);
        }

        /// <summary>Die Wertmenge der Wahl als CSV schreiben lassen. Der Speicher liegt beim Aufrufer.</summary>
        private async Task CsvSchreiben(GebaeudeReihengruppe g)
        {
            // The CSV always uses the small-form selection, with the current window and energy
            // unit.
            var w = Wahl(g, false);
            string csv = WindowsFormsApplication1.GebaeudeZeitreihenbild.Csv(Rs, w, _fenster, Einheit,
                Satz?.Projekt ?? "", Satz?.Lauf ?? "");
            // An empty result or a missing save delegate ends here without touching the message or
            // LetzteCsv.
            if (csv.Length == 0 || ExportSpeichern == null) return;
            // The text is kept before saving, so it is available even if saving is cancelled.
            LetzteCsv = csv;
            string datei = Dateiname(WindowsFormsApplication1.GebaeudeZeitreihenbild.Gruppentitel(g));
            var meldung = await ExportSpeichern(csv, datei);
            // A cancelled save clears any earlier status line instead of showing a message.
            _csvMeldung = meldung.Abbruch ? null : meldung.Text;
        }

        private string _csvMeldung;

        /// <summary>
        /// Builds the file name from the building and group title, replacing characters invalid in
        /// file names and spaces with underscores. For example, "Haus A" and "Temperatur" become
        /// "Haus_A_Temperatur.csv". A null building yields a leading underscore.
        /// </summary>
        private string Dateiname(string gruppe)
        {
            string je = Rs?.Gebaeude + "_" + gruppe;
            var s = new System.Text.StringBuilder();
            foreach (char z in je) s.Append(System.IO.Path.GetInvalidFileNameChars().Contains(z) || z == ' ' ? '_' : z);
            return s + ".csv";
        }

        // ---- Export ------------------------------------------------------------------------------
        private bool _exportOffen;

        /// <summary>
        /// Opens the export overlay only when there is a set with series, matching the disabled
        /// state of the button.
        /// </summary>
        private void ExportOeffnen()
        {
            if (Satz == null || !Satz.HatReihen) return;
            _exportOffen = true;
        }

        /// <summary>
        /// The dialog's message is not used; closing only hides the overlay and rerenders.
        /// </summary>
        private void ExportZu(string meldung)
        {
            _exportOffen = false;
            StateHasChanged();
        }

        // ---- Farbwahl je Reihe -------------------------------------------------------------------

        /// <summary>Die Reihe hinter der offenen Feldtafel. Nur eine ist auf einmal offen.</summary>
        private (string Art, int Stelle)? _farbwahl;

        /// <summary>
        /// Incremented each time the colour panel opens or closes, and handed to Farbfeld as Stand.
        /// </summary>
        private int _farbstand;

        /// <summary>Die Reihe, an der die Feldtafel steht - leer, wo keine offen ist.</summary>
        public string OffeneFarbwahl => _farbwahl?.Art;

        /// <summary>Waehlbar, wo wer annimmt: der Aufrufer die Farbe oder ein Farbfeld darunter.</summary>
        private bool FarbwahlDa => FarbeSetzen != null || Bausteine.Farbwahlkanal.Angemeldet;

        /// <summary>
        /// The current palette colour of a role as a hex string for inline styles and the colour
        /// field.
        /// </summary>
        private static string HexVon(Farbrolle r) => Diagrammfarben.Hex(Farbpalette.Aktuell[r]);

        /// <summary>Der Farbknopf der Reihe: ihre Farbe, aufzuklappen in eine Feldtafel mit der Vorgabe darunter.</summary>
        private RenderFragment Farbknopf(string art, int stelle, string name) => __builder =>
        {
            // The colour role depends on both the series name and its position in the list, and
            // the open panel is matched on the same pair.
            var rolle = Rolle(art, stelle);
            string text = string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.Farbe, name);
            bool offen = _farbwahl is (string a, int s) && a == art && s == stelle;
            __builder.OpenElement(494, "button");
            __builder.AddAttribute(495, "type", "button");
            __builder.AddAttribute(496, "class", "epos-gebzr-farbe");
            __builder.AddAttribute(497, "style", "background:" + HexVon(rolle));
            __builder.AddAttribute(498, "data-rolle", rolle.Name);
            __builder.AddAttribute(499, "aria-label", text);
            __builder.AddAttribute(500, "title", text);
            // The swatch is disabled when no one would accept a chosen colour; see FarbwahlDa.
            __builder.AddAttribute(501, "disabled", !FarbwahlDa);
            __builder.AddAttribute(502, "aria-expanded", Gedrueckt(offen));
            __builder.AddAttribute(503, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => FarbwahlUmschalten(art, stelle)));
            __builder.CloseElement();
            if (offen)
            {
                __builder.OpenElement(504, "div");
                // A full-surface element behind the panel closes it on any outside click.
                __builder.AddAttribute(505, "class", "epos-farbwahl-schliessflaeche");
                __builder.AddAttribute(506, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FarbwahlSchliessen));
                __builder.CloseElement();
                __builder.AddMarkupContent(507, "\r\n            ");
                __builder.OpenElement(508, "div");
                __builder.AddAttribute(509, "class", "epos-farbwahl epos-gebzr-farbwahl");
                // Clicks inside the panel stop here so they do not bubble up to enclosing
                // elements.
                __builder.AddEventStopPropagationAttribute(510, "onclick", true);
                __builder.AddAttribute(511, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiFarbwahlTaste));
                __builder.OpenComponent<Farbfeld>(512);
                __builder.AddComponentParameter(513, "Bezeichnung", Diagrammfarben.Anzeigename(rolle));
                __builder.AddComponentParameter(514, "Kennung", $"gebzr-{_id}-farbe-{art}");
                __builder.AddComponentParameter(515, "Wert", HexVon(rolle));
                __builder.AddComponentParameter(516, "Vorgabe", Diagrammfarben.Hex(Farbpalette.Vorgabe[rolle]));
                __builder.AddComponentParameter(517, "Stand", _farbstand);
                __builder.AddComponentParameter(518, "WertChanged", EventCallback.Factory.Create<string>(this, BeiFarbe));
                __builder.CloseComponent();
                __builder.AddMarkupContent(519, "\r\n                ");
                __builder.OpenElement(520, "button");
                __builder.AddAttribute(521, "type", "button");
                __builder.AddAttribute(522, "class", "epos-knopf epos-gebzr-hausfarbe");
                __builder.AddAttribute(523, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiHausfarbe));
                __builder.AddContent(524, Texte.Hausfarbe);
                __builder.CloseElement();
                __builder.CloseElement();
            }
        };

        /// <summary>Die Spanne einer Einzellinie als Zweizustandsschalter.</summary>
        private RenderFragment Spannenschalter(int i, int k, string linie) => __builder =>
        {
            // Renders a band toggle only for lines the band switches know from the current model;
            // otherwise the fragment stays empty.
            var wahl = _baender[i];
            if (!wahl.Hat(linie)) return;
            string name = Spannenband.Name(linie);
            string id = $"gebzr-{_id}-{i}-band-{k}";
            __builder.OpenElement(449, "span");
            __builder.AddAttribute(450, "class", "epos-diagramm-reihe epos-diagramm-reihe--spanne epos-gebzr-reihe epos-gebzr-band");
            __builder.AddAttribute(451, "data-reihe", name);
            __builder.AddAttribute(452, "data-band-linie", linie);
            __builder.OpenElement(453, "input");
            __builder.AddAttribute(454, "type", "checkbox");
            __builder.AddAttribute(455, "id", id);
            __builder.AddAttribute(456, "checked", wahl.An(linie));
            __builder.AddAttribute(457, "aria-label", name);
            __builder.AddAttribute(458, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => wahl.LinieSetzen(linie, e.Value is bool an && an)));
            __builder.CloseElement();
            __builder.AddMarkupContent(459, "\r\n            ");
            __builder.OpenElement(460, "label");
            __builder.AddAttribute(461, "for", id);
            __builder.AddAttribute(462, "title", name);
            __builder.AddContent(463, Texte.Spanne);
            __builder.CloseElement();
            __builder.CloseElement();
        };

        /// <summary>
        /// Draws the heating, summer and outage periods of the primary place as coloured rectangles
        /// under the Temperatur diagram, for the current window or the whole year.
        /// </summary>
        private RenderFragment Zustandsband() => __builder =>
        {
            var von = _fenster?.Von ?? 0;
            var bis = _fenster?.Bis ?? 8760;
            int ort = _orte[0];
            // The last argument is passed straight through to the strip computation.
            var zust = WindowsFormsApplication1.GebaeudeZeitreihenbild.Zustandsband(Rs, ort, von, bis, 400);
            // Fixed left margin and width, in percent of the row, that set the strip's position
            // and length.
            const double fuss = 5.2727272727272725, breit = 92.9090909090909;
            string stil = string.Format(System.Globalization.CultureInfo.InvariantCulture, "margin-left:{0:0.###}%;width:{1:0.###}%", fuss, breit);
            __builder.OpenElement(464, "div");
            __builder.AddAttribute(465, "class", "epos-gebzr-zustandszeile");
            __builder.AddAttribute(466, "data-pruefanker", "gebaeude.zeitreihen.zustand");
            __builder.OpenElement(467, "svg");
            __builder.AddAttribute(468, "class", "epos-gebzr-zustand");
            __builder.AddAttribute(469, "style", stil);
            // The viewBox is one unit per hour of the window and is stretched without keeping
            // aspect, so rectangle x and width can be given in hours relative to the window start.
            __builder.AddAttribute(470, "viewBox", $"0 0 {bis - von} 10");
            __builder.AddAttribute(471, "preserveAspectRatio", "none");
            __builder.AddAttribute(472, "role", "img");
            __builder.AddAttribute(473, "aria-label", Texte.Zustand);
            // Heating periods are drawn first, then summer, then everything else, so later kinds
            // paint over earlier ones where they overlap.
            foreach (var a in zust.OrderBy(a => a.Art == GebaeudeZustandsart.Heiz ? 0 : a.Art == GebaeudeZustandsart.Sommer ? 1 : 2))
            {
                __builder.OpenElement(474, "rect");
                __builder.AddAttribute(475, "class", "epos-gebzr-z epos-gebzr-z--" + Zustandsklasse(a.Art));
                __builder.AddAttribute(476, "x", a.Von - von);
                __builder.AddAttribute(477, "y", "0");
                __builder.AddAttribute(478, "width", a.Bis - a.Von);
                __builder.AddAttribute(479, "height", "10");
                __builder.CloseElement();
            }
            __builder.CloseElement();   // svg
            __builder.AddMarkupContent(480, "\r\n            ");
            __builder.OpenElement(481, "span");
            __builder.AddAttribute(482, "class", "epos-gebzr-zustandslegende");
            __builder.OpenElement(483, "span");
            __builder.AddMarkupContent(484, "<i class=\"epos-gebzr-z--heiz\"></i>");
            __builder.AddContent(485, Texte.ZustandHeiz);
            __builder.CloseElement();
            __builder.AddMarkupContent(486, "\r\n                ");
            __builder.OpenElement(487, "span");
            __builder.AddMarkupContent(488, "<i class=\"epos-gebzr-z--sommer\"></i>");
            __builder.AddContent(489, Texte.ZustandSommer);
            __builder.CloseElement();
            __builder.AddMarkupContent(490, "\r\n                ");
            __builder.OpenElement(491, "span");
            __builder.AddMarkupContent(492, "<i class=\"epos-gebzr-z--ausfall\"></i>");
            __builder.AddContent(493, Texte.ZustandAusfall);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        };

        /// <summary>
        /// CSS suffix per state kind; every kind other than heating and summer is styled as an
        /// outage.
        /// </summary>
        private static string Zustandsklasse(GebaeudeZustandsart a) => a switch
        {
            GebaeudeZustandsart.Heiz => "heiz",
            GebaeudeZustandsart.Sommer => "sommer",
            _ => "ausfall"
        };

        /// <summary>
        /// Opens the panel for this swatch, or closes it if it is already open for the same series
        /// and position. Without an accepting receiver, clicks are ignored.
        /// </summary>
        private void FarbwahlUmschalten(string art, int stelle)
        {
            if (!FarbwahlDa) return;
            _farbwahl = _farbwahl is (string a, int s) && a == art && s == stelle ? null : (art, stelle);
            _farbstand++;
        }

        private void FarbwahlSchliessen() => _farbwahl = null;

        /// <summary>
        /// Escape inside the panel closes only the panel.
        /// </summary>
        private void BeiFarbwahlTaste(KeyboardEventArgs e)
        {
            if (e.Key == "Escape") FarbwahlSchliessen();
        }

        /// <summary>
        /// Takes a hex value from the colour field, using the default alpha of the role. Invalid
        /// input is ignored, and the panel stays open.
        /// </summary>
        private async Task BeiFarbe(string hex)
        {
            if (_farbwahl is not (string art, int stelle)) return;
            var rolle = Rolle(art, stelle);
            if (!Diagrammfarben.Lies(hex, Farbpalette.Vorgabe[rolle].A, out var f)) return;
            FarbwahlSchliessen();
            await FarbeAmBild(rolle, f);
        }

        /// <summary>
        /// Resets the series colour to its default after closing the panel.
        /// </summary>
        private async Task BeiHausfarbe()
        {
            if (_farbwahl is not (string art, int stelle)) return;
            FarbwahlSchliessen();
            await HausfarbeAmBild(Rolle(art, stelle));
        }

        /// <summary>
        /// With a caller-provided setter, the caller stores the colour and the channel is only
        /// notified. Otherwise the channel stores it. Either way, the cached models are emptied.
        /// </summary>
        private async Task FarbeAmBild(Farbrolle rolle, Farbe farbe)
        {
            if (FarbeSetzen != null)
            {
                await FarbeSetzen(rolle, farbe);
                Bausteine.Farbwahlkanal.Melden();
            }
            else await Bausteine.Farbwahlkanal.Setze(rolle, farbe);
            // die gemerkten Modelle tragen noch die alte Farbe
            _vorrat.Clear();
        }

        private async Task HausfarbeAmBild(Farbrolle rolle)
        {
            if (FarbeSetzen != null)
            {
                // A caller that sets colours but gives no reset delegate leaves the reset
                // unhandled, and the cache is kept.
                if (FarbeZuruecksetzen == null) return;
                await FarbeZuruecksetzen(rolle);
                Bausteine.Farbwahlkanal.Melden();
            }
            else await Bausteine.Farbwahlkanal.Zuruecksetzen(rolle);
            _vorrat.Clear();
        }

        /// <summary>
        /// Subscribes to palette changes from other cards; Dispose removes the handler again.
        /// </summary>
        protected override void OnInitialized()
        {
            Bausteine.Farbwahlkanal.Geaendert += PaletteGeaendert;
        }

        private void PaletteGeaendert()
        {
            // The event can fire outside this component's render context, so the work is
            // dispatched through InvokeAsync; the cache is emptied because its models carry the
            // old colours.
            _ = InvokeAsync(() => { _vorrat.Clear(); StateHasChanged(); });
        }

        /// <summary>
        /// Unsubscribing stops the channel from calling this card after it has been removed.
        /// </summary>
        public void Dispose()
        {
            Bausteine.Farbwahlkanal.Geaendert -= PaletteGeaendert;
        }

        /// <summary>
        /// The last CSV text produced by CsvSchreiben, kept even when saving was cancelled.
        /// </summary>
        public string LetzteCsv { get; private set; }

        /// <summary>
        /// Drawing models keyed by the selection string built in Bild; emptied on a new set, on any
        /// colour change and when it grows past its bound.
        /// </summary>
        private readonly Dictionary<string, Zeichenmodell> _vorrat = new(StringComparer.Ordinal);
    }
}
