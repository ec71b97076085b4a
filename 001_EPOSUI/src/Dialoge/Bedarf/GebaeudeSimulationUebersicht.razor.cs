/*
 * Renders the result overview of a building simulation from the Daten parameter. It shows
 * key-figure tiles, an adjustable comfort band, a switchable chart, the energy balance, the
 * building envelope, summer overheating, the monthly values and one row per zone. BuildRenderTree
 * writes the markup by hand with numbered sequence calls and hands repeated pieces to the static
 * helpers Kachel, Kopf and Zahl and to the Knopfgruppe fragments. The selected zone in _zone is
 * the state most of the view hangs on: Bilanz, SolarOrientierungen, the availability flags and the
 * chart choice all derive from it, and ZoneSetzen turns off options the new zone cannot show.
 * Chart and month-picture models come from caller delegates and are cached until Daten or the
 * delegate changes. The comfort-band limits are read once in OnInitialized and written back
 * through GebaeudeKomfortband on every change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Simulationsübersicht: Kacheln mit mehrzeiligem Unterpunkt und
/// Quellen-Hinweis (<see cref="EPOS.UI.Bausteine.Kennzahlkachel"/>), das
/// einstellbare Behaglichkeitsband, die wählbare Grafik
/// (<see cref="GebaeudeGrafikwahl"/>, <see cref="EPOS.UI.Bausteine.DiagrammSvg"/>),
/// die Bilanz aller Posten mit Stand-Markierung, die Hüllfläche, die
/// Sommer-Übersicht je Zone, die Monatsübersicht (umschaltbar zum Bild) und
/// die Übersicht je Zone. Die Wahlen dieser Sicht — Grafikart, Bilanzzone,
/// Einheit, Lastart — sind Oberflächenstand und verlassen sie nicht.
/// </summary>
public class GebaeudeSimulationUebersicht : ComponentBase
{
    /// <summary>
    /// Die Daten der Simulation.
    /// </summary>
    [Parameter] public GebaeudeBedarfDaten Daten { get; set; } = new GebaeudeBedarfDaten();

    /// <summary>
    /// Die Vorbehalte je Zonenname.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<string, string> Vorbehalte { get; set; } = new Dictionary<string, string>();

    /// <summary>
    /// Die Einheit der Monatswerte.
    /// </summary>
    [Parameter] public Energieeinheit Einheit { get; set; } = Energieeinheit.KWh;

    /// <summary>
    /// Liefert das Zeichenmodell des Monatsbilds.
    /// </summary>
    [Parameter] public Func<Zeichenmodell>? Monatsbild { get; set; }

    /// <summary>
    /// The getter is read only while rendering the picture view, so the Monatsbild delegate is not
    /// called while the month table is shown.
    /// </summary>
    Zeichenmodell? MonatsbildModell
    {
        get
        {
            // The cached model is rebuilt when it is still null or when Einheit, Daten or the
            // Monatsbild delegate has changed since it was built.
            if (_monatsbild == null || _monatsbildEinheit != Einheit
                || !ReferenceEquals(_monatsbildDaten, Daten) || _monatsbildAuftrag != Monatsbild)
            {
                // A null Monatsbild delegate yields a null model, and that null is stored. Because
                // the null check above runs again on the next read, a null model is rebuilt on
                // every access.
                _monatsbild = Monatsbild?.Invoke();
                // The inputs are recorded after the delegate call so the next read can compare
                // against exactly what produced the cached model.
                _monatsbildEinheit = Einheit;
                _monatsbildDaten = Daten;
                _monatsbildAuftrag = Monatsbild;
            }
            // Returns the cached instance unchanged between renders, so DiagrammSvg receives the
            // same model object while nothing relevant changes.
            return _monatsbild;
        }
    }

    /// <summary>
    /// Switches the month section between the table (false) and the DiagrammSvg picture (true). It
    /// only takes effect when a Monatsbild delegate is present.
    /// </summary>
    bool _alsBild;
    /// <summary>
    /// Marks the month section as enlarged through the data-gross attribute. MonatGrossUmschalten
    /// and AlsBildUmschalten keep it true only while _alsBild is true.
    /// </summary>
    bool _monatGross;
    /// <summary>
    /// Cached month-picture model, together with the three fields below that hold the inputs it was
    /// built from.
    /// </summary>
    Zeichenmodell? _monatsbild;
    Energieeinheit _monatsbildEinheit;
    GebaeudeBedarfDaten? _monatsbildDaten;
    Func<Zeichenmodell>? _monatsbildAuftrag;
    /// <summary>
    /// Selected chart kind. Its numeric value also serves as the button index in the Bildknoepfe
    /// group.
    /// </summary>
    GebaeudeGrafikart _grafik;
    /// <summary>
    /// Requests per-m² values. Grafikwahl passes it on only for the Jahr and Monat charts, and
    /// ZoneSetzen clears it when the new zone has no area.
    /// </summary>
    bool _jeM2;
    /// <summary>
    /// Requests the cooling load instead of the heating load. Grafikwahl passes it on only for the
    /// Auslegungstag chart.
    /// </summary>
    bool _kuehllast;
    /// <summary>
    /// Whether the comfort-band input fields are unfolded below the tile row.
    /// </summary>
    bool _bandOffen;
    /// <summary>
    /// Chart models per distinct Grafikwahl. Null results are stored as well, so a failed lookup is
    /// not retried for the same choice.
    /// </summary>
    readonly Dictionary<GebaeudeGrafikwahl, Zeichenmodell?> _grafiken = new();
    /// <summary>
    /// Daten and Grafikauftrag as they were when _grafiken was filled. A change to either one
    /// empties the cache in GrafikModell.
    /// </summary>
    GebaeudeBedarfDaten? _grafikDaten;
    Func<GebaeudeGrafikwahl, Zeichenmodell>? _grafikAuftrag;

    /// <summary>
    /// Gibt, ob das Monatsbild vergrößert gezeigt wird.
    /// </summary>
    public bool MonatGross => _monatGross;

    /// <summary>
    /// Schaltet <see cref="MonatGross"/> um. Beim Vergrößern wird auf das
    /// Bild umgeschaltet.
    /// </summary>
    public void MonatGrossUmschalten()
    {
        // Enlarging switches to the picture, because only the picture has an enlarged state.
        // Shrinking leaves _alsBild as it is.
        _monatGross = !_monatGross;
        if (_monatGross)
        {
            _alsBild = true;
        }
    }

    void MonatTaste(KeyboardEventArgs e)
    {
        // Only Escape while enlarged is handled here. The render turns on stopPropagation for
        // keydown only while _monatGross is true, so in that state the key does not reach outer
        // handlers.
        if (e.Key == "Escape" && _monatGross)
        {
            _monatGross = false;
        }
    }

    void AlsBildUmschalten()
    {
        // Going back to the table also drops the enlarged state, so data-gross is never left set
        // on a table.
        _alsBild = !_alsBild;
        if (!_alsBild)
        {
            _monatGross = false;
        }
    }

    /// <summary>
    /// Liefert je Grafikwahl das Zeichenmodell.
    /// </summary>
    [Parameter] public Func<GebaeudeGrafikwahl, Zeichenmodell>? Grafikauftrag { get; set; }

    /// <summary>
    /// Display numbers and month names follow the current UI culture. Values written into HTML
    /// input attributes use KZahl with the invariant culture instead.
    /// </summary>
    static System.Globalization.CultureInfo C => System.Globalization.CultureInfo.CurrentCulture;

    // --- Aufbau ---

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The root div carries the zone count as data-zonen, which stylesheets or tests can read.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "gebb-f2");
        __builder.AddAttribute(2, "data-zonen", Daten.Zonen.Count);

        // Without a climate entry Klimazeile is null and the paragraph is left out entirely.
        if (Klimazeile is { } klima)
        {
            __builder.OpenElement(3, "p");
            __builder.AddAttribute(4, "class", "epos-leisezeile gebb-f2-klima");
            __builder.AddContent(5, klima);
            __builder.CloseElement();
        }

        // Kacheln
        __builder.OpenElement(6, "div");
        // The tiles live inside a list container. Each Kachel call uses six sequence numbers,
        // starting at 9, 15, 21 and so on.
        __builder.AddAttribute(7, "class", "gebb-f2-karten");
        __builder.AddAttribute(8, "role", "list");
        // For the heating and cooling tiles the same text serves as both the subline and its hover
        // hint.
        Kachel(__builder, 9, MyResource.Resource.GBB_SIM_K_HEIZ, HeizWert, HeizUnter, HeizUnter);
        Kachel(__builder, 15, MyResource.Resource.GBB_SIM_K_KUEHL, KuehlWert, KuehlUnter, KuehlUnter);
        Kachel(__builder, 21, MyResource.Resource.GBB_SIM_K_LAST, Kw(Daten.MaxLastKw), LastUnter, LastUnter);
        // The full-load-hours tile shows an empty value when the figure is missing, instead of a
        // dash.
        Kachel(__builder, 27, MyResource.Resource.GBB_SIM_K_VOLL,
            Daten.VollbenutzungsstundenH is { } voll ? N0(voll) + " h" : "", VollUnter, VollUnter);
        // The overheating tile gets its own hover hint with the 2 h and 4 h window hours, while
        // the subline shows the 0 h and 2 h windows.
        Kachel(__builder, 33, MyResource.Resource.GBB_SIM_K_UEBER, UeberWert, UeberUnter, UeberTipp);
        // KomfortWert is a percentage with one decimal, for example 93.25 becomes "93.3 %" in an
        // English culture.
        Kachel(__builder, 39, MyResource.Resource.GBB_SIM_K_KOMFORT,
            KomfortWert is { } komfort ? komfort.ToString("0.0", C) + " %" : "", KomfortUnter, KomfortTipp);

        // The band editor appears only when the data supplies a KomfortMitBand function that can
        // recompute the comfort share for other band limits.
        if (Daten.KomfortMitBand != null)
        {
            __builder.OpenElement(44, "div");
            __builder.AddAttribute(45, "class", "gebb-f2-komfortband" + (_bandOffen ? " gebb-f2-komfortband--offen" : ""));
            // The limits are written with the invariant culture so stylesheets and tests see a
            // stable decimal dot.
            __builder.AddAttribute(46, "data-unten", KZahl(_bandUnten));
            __builder.AddAttribute(47, "data-oben", KZahl(_bandOben));
            __builder.OpenElement(48, "button");
            __builder.AddAttribute(49, "type", "button");
            __builder.AddAttribute(50, "class", "epos-knopf gebb-f2-komfortband-knopf");
            __builder.AddAttribute(51, "aria-expanded", _bandOffen ? "true" : "false");
            __builder.AddAttribute(52, "title", KomfortTipp);
            // The toggle only flips _bandOffen. Blazor re-renders after the event callback, which
            // shows or hides the fields below.
            __builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _bandOffen = !_bandOffen; }));
            __builder.AddContent(54, BandKurz);
            __builder.CloseElement();
            // The two number inputs and the reset button exist in the markup only while the band
            // is open.
            if (_bandOffen)
            {
                __builder.OpenElement(55, "span");
                __builder.AddAttribute(56, "class", "gebb-f2-komfortband-felder");
                __builder.AddAttribute(57, "role", "group");
                __builder.AddAttribute(58, "aria-label", MyResource.Resource.GBB_W8_KOMFORTBAND);
                __builder.AddAttribute(59, "title", KomfortTipp);

                __builder.OpenElement(60, "label");
                __builder.AddContent(61, MyResource.Resource.GBB_W8_KOMFORTBAND_UNTEN);
                __builder.OpenElement(63, "input");
                __builder.AddAttribute(64, "type", "number");
                __builder.AddAttribute(65, "class", "epos-eingabe gebb-f2-komfortband-unten");
                __builder.AddAttribute(66, "min", "0");
                // Both inputs allow 0 to 10 in steps of 0.5. These are browser hints only;
                // BandSetzen applies its own limit through GebaeudeKomfortband.Grenze.
                __builder.AddAttribute(67, "max", KZahl(10));
                __builder.AddAttribute(68, "step", "0.5");
                // A number input's value attribute needs a dot decimal, so KZahl formats with the
                // invariant culture; 1.5 is written as "1.5" even in a German UI.
                __builder.AddAttribute(69, "value", KZahl(_bandUnten));
                // The true argument tells BandSetzen to change the lower limit. The upper input
                // below passes false.
                __builder.AddAttribute(70, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => BandSetzen(e.Value, true)));
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(72, "label");
                __builder.AddContent(73, MyResource.Resource.GBB_W8_KOMFORTBAND_OBEN);
                __builder.OpenElement(75, "input");
                __builder.AddAttribute(76, "type", "number");
                __builder.AddAttribute(77, "class", "epos-eingabe gebb-f2-komfortband-oben");
                __builder.AddAttribute(78, "min", "0");
                __builder.AddAttribute(79, "max", KZahl(10));
                __builder.AddAttribute(80, "step", "0.5");
                __builder.AddAttribute(81, "value", KZahl(_bandOben));
                __builder.AddAttribute(82, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => BandSetzen(e.Value, false)));
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(84, "button");
                __builder.AddAttribute(85, "type", "button");
                __builder.AddAttribute(86, "class", "epos-knopf gebb-f2-komfortband-vorgabe");
                // BandVorgabe sets both limits back to 1 and stores them.
                __builder.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BandVorgabe));
                __builder.AddContent(88, MyResource.Resource.GBB_W8_KOMFORTBAND_VORGABE);
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        // Closes the tile row that was opened before the tiles.
        __builder.CloseElement();

        // Grafiken
        if (Grafikauftrag != null)
        {
            // The chart section is rendered only when a Grafikauftrag delegate exists. Without it
            // there are no chart buttons either.
            __builder.OpenElement(89, "section");
            __builder.AddAttribute(90, "class", "gebb-f2-karte gebb-f2-grafiken");
            __builder.AddAttribute(91, "aria-label", MyResource.Resource.GBB_W8_GRAFIKEN);
            // The data attributes mirror the current choice, for example data-bild="tag",
            // data-bezug="-1" for the whole building and data-einheit="kwh".
            __builder.AddAttribute(92, "data-bild", GrafikMerkmal);
            __builder.AddAttribute(93, "data-bezug", _zone);
            // Reads JeM2 from Grafikwahl rather than _jeM2, so it reports kwhm2 only when the
            // chart kind can actually show per-m² values.
            __builder.AddAttribute(94, "data-einheit", Grafikwahl.JeM2 ? "kwhm2" : "kwh");
            // Kopf leaves its header div open. Nothing else goes into it here, so it is closed
            // right away.
            Kopf(__builder, 95, MyResource.Resource.GBB_W8_GRAFIKEN, MyResource.Resource.GBB_W8_GRAFIKEN_LEISE);
            __builder.CloseElement();
            __builder.OpenElement(105, "div");
            __builder.AddAttribute(106, "class", "gebb-bild gebb-f2-grafikbild");
            __builder.OpenComponent<DiagrammSvg>(107);
            // GrafikModell may call Grafikauftrag the first time a choice is seen. Later renders
            // with the same choice reuse the cached model.
            __builder.AddComponentParameter(108, "Modell", GrafikModell);
            __builder.AddComponentParameter(109, "Kennung", "gebaeude-bilanz-" + GrafikMerkmal);
            __builder.AddComponentParameter(110, "Bezeichnung", GrafikTitel);
            __builder.AddComponentParameter(111, "PlatzhalterText", GrafikLeer);
            __builder.AddComponentParameter(112, "Einheit", GrafikEinheit);
            __builder.AddComponentParameter(113, "EinheitRechts", GrafikEinheitRechts);
            // The button bar goes inside the chart component as a render fragment, so its buttons
            // appear in the chart's own frame.
            __builder.AddComponentParameter(114, "Leistenwahl", Grafikleiste);
            __builder.AddComponentParameter(115, "Palette", Farbpalette.Aktuell);
            __builder.AddComponentParameter(116, "OhneZoom", true);
            // The key changes with every choice, so Blazor replaces the DiagrammSvg instance
            // instead of updating it. No zoom or other chart state carries over from one choice to
            // the next.
            __builder.SetKey(GrafikSchluessel);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        // Two-column layout: the balance on one side and the envelope and summer cards stacked on
        // the other.
        __builder.OpenElement(117, "div");
        __builder.AddAttribute(118, "class", "gebb-f2-spalten");

        // Bilanz
        __builder.OpenElement(119, "section");
        // The balance section follows the selected zone through Bilanz and BilanzLeise.
        __builder.AddAttribute(120, "class", "gebb-f2-karte gebb-f2-bilanz");
        __builder.AddAttribute(121, "aria-label", MyResource.Resource.GBB_SIM_BILANZ_TITEL);
        // The header stays open after Kopf so the zone buttons can be placed inside it before it
        // is closed.
        Kopf(__builder, 122, MyResource.Resource.GBB_SIM_BILANZ_TITEL, BilanzLeise);
        // The zone buttons appear only when there are at least two zones and at least one of them
        // has balance entries.
        if (ZonenMitBilanz)
        {
            // Button index 0 is the building and index i+1 is zone i, hence _zone + 1 for the
            // pressed button and i - 1 when choosing.
            __builder.AddContent(131, Knopfgruppe(MyResource.Resource.GBB_W8_L_BEZUG, "data-bilanzzone", Bezugsknoepfe,
                _zone + 1, i => ZoneSetzen(i - 1)));
        }
        __builder.CloseElement();

        __builder.OpenElement(133, "table");
        __builder.AddAttribute(134, "class", "gebb-f2-tab gebb-f2-bilanztab");
        // data-stand and the extra column depend on MitStand, so the colgroup, the header and
        // every row must all check the same flag.
        __builder.AddAttribute(135, "data-stand", MitStand ? "1" : "0");
        __builder.OpenElement(136, "colgroup");
        // Four base columns: item name, kWh/a, kWh/m²a and share.
        __builder.AddMarkupContent(137, "<col><col class=\"gebb-f2-sp-zahl\"><col class=\"gebb-f2-sp-zahl\"><col class=\"gebb-f2-sp-anteil\">");
        if (MitStand)
        {
            __builder.AddMarkupContent(138, "<col class=\"gebb-f2-sp-stand\">");
        }
        __builder.CloseElement();
        __builder.OpenElement(140, "thead");
        __builder.OpenElement(141, "tr");
        __builder.OpenElement(142, "th");
        __builder.AddContent(143, MyResource.Resource.GBB_SIM_SP_POSTEN);
        __builder.CloseElement();
        __builder.AddMarkupContent(144, "<th class=\"epos-zahl\">kWh/a</th>");
        __builder.AddMarkupContent(145, "<th class=\"epos-zahl\">kWh/m²a</th>");
        Zahl(__builder, 146, MyResource.Resource.GBB_SIM_SP_ANTEIL, "th");
        if (MitStand)
        {
            __builder.OpenElement(149, "th");
            __builder.AddContent(150, MyResource.Resource.GBB_SIM_SP_STAND);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.OpenElement(152, "tbody");
        // Losses are listed before gains. Each group gets a sum row, then its items, with the
        // shares computed against that group's own sum.
        foreach (Bilanzgruppe gruppe in new[] { Bilanzgruppe.Verluste, Bilanzgruppe.Gewinne })
        {
            List<GebaeudeBilanzposten> posten = Bilanz.Where(p => p.Gruppe == gruppe).ToList();
            // The group sum is null as soon as one item has no kWh value. An empty group sums to
            // 0, which then shows "—" as its share because only positive sums count.
            double? summe = posten.All(p => p.Kwh != null) ? posten.Sum(p => p.Kwh!.Value) : null;

            __builder.OpenElement(153, "tr");
            __builder.AddAttribute(154, "class", "gebb-f2-gruppe");
            __builder.AddAttribute(155, "data-gruppe", gruppe == Bilanzgruppe.Verluste ? "verluste" : "gewinne");
            __builder.OpenElement(156, "td");
            __builder.AddContent(157, gruppe == Bilanzgruppe.Verluste
                ? MyResource.Resource.GBB_SIM_GRP_VERLUSTE
                : MyResource.Resource.GBB_SIM_GRP_GEWINNE);
            __builder.CloseElement();
            Zahl(__builder, 159, Kwh(summe));
            // The specific group value adds up the items' own per-m² values when all of them have
            // one; otherwise it divides the sum by the building's floor area.
            Zahl(__builder, 162, Spez(summe, posten));
            // A positive group sum is by definition 100 % of itself. A zero or missing sum shows a
            // dash.
            Zahl(__builder, 166, summe is > 0 ? "100 %" : "—");
            if (MitStand)
            {
                __builder.AddMarkupContent(169, "<td></td>");
            }
            __builder.CloseElement();

            // Items keep the order of the Bilanz list, filtered to the current group.
            foreach (GebaeudeBilanzposten q in posten)
            {
                __builder.OpenElement(170, "tr");
                // data-posten carries the raw key such as "transmission.wand", while the cell
                // shows the localized text from Postentext.
                __builder.AddAttribute(171, "data-posten", q.Schluessel);
                __builder.OpenElement(172, "td");
                __builder.AddContent(173, Postentext(q.Schluessel));
                __builder.CloseElement();
                Zahl(__builder, 175, Kwh(q.Kwh));
                Zahl(__builder, 178, Spez(q));
                // For example 250 kWh out of a group sum of 1000 kWh gives "25 %". Math.Round
                // rounds midpoints to the even number by default, so 12.5 % appears as "12 %".
                Zahl(__builder, 182, Anteil(q.Kwh, summe));
                if (MitStand)
                {
                    __builder.OpenElement(185, "td");
                    __builder.OpenElement(186, "span");
                    __builder.AddAttribute(187, "class", "gebb-f2-mk");
                    // The marker's data-stand and its text both come from the item's Bilanzstand.
                    // Any value other than Heute and HeuteStunden is shown as new.
                    __builder.AddAttribute(188, "data-stand", Standmerkmal(q.Stand));
                    __builder.AddContent(189, Standtext(q.Stand));
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();

                // Directly after the solar item, one indented row per orientation is inserted,
                // taken from the selected zone or the whole building.
                if (q.Schluessel == "solar")
                {
                    foreach (GebaeudeBilanzposten s in SolarOrientierungen)
                    {
                        __builder.OpenElement(190, "tr");
                        __builder.AddAttribute(191, "class", "gebb-f2-unter");
                        __builder.AddAttribute(192, "data-posten", s.Schluessel);
                        __builder.OpenElement(193, "td");
                        __builder.AddContent(194, Postentext(s.Schluessel));
                        __builder.CloseElement();
                        Zahl(__builder, 196, Kwh(s.Kwh));
                        Zahl(__builder, 199, Spez(s));
                        // Orientation rows get no share, because they are parts of the solar item
                        // and not of the group sum.
                        __builder.AddMarkupContent(202, "<td class=\"epos-zahl\">—</td>");
                        if (MitStand)
                        {
                            __builder.AddMarkupContent(203, "<td></td>");
                        }
                        __builder.CloseElement();
                    }
                }
            }
        }
        // Closes tbody, then the table, before the explanatory paragraph. The section itself is
        // closed after the paragraph.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.OpenElement(205, "p");
        __builder.AddAttribute(206, "class", "epos-leisezeile gebb-f2-erklaer");
        __builder.AddContent(207, MyResource.Resource.GBB_SIM_BILANZ_ERKLAER);
        __builder.CloseElement();
        __builder.CloseElement();

        // The right-hand column stacks the envelope card and, when there is data for it, the
        // summer card.
        __builder.OpenElement(209, "div");
        __builder.AddAttribute(210, "class", "gebb-f2-stapel");

        // Huelle
        __builder.OpenElement(211, "section");
        // Note that the envelope card always uses Daten.HuelleWirksam, independent of the selected
        // zone.
        __builder.AddAttribute(212, "class", "gebb-f2-karte gebb-f2-karte--hell gebb-f2-huelle");
        __builder.AddAttribute(213, "aria-label", MyResource.Resource.GBB_SIM_HUELLE_TITEL);
        __builder.OpenElement(214, "div");
        __builder.AddAttribute(215, "class", "gebb-f2-kk");
        __builder.OpenElement(216, "span");
        __builder.AddAttribute(217, "class", "gebb-f2-kk-titel");
        __builder.AddContent(218, MyResource.Resource.GBB_SIM_HUELLE_TITEL);
        __builder.CloseElement();
        __builder.OpenElement(220, "span");
        __builder.AddAttribute(221, "class", "gebb-f2-kk-leise");
        // Written as "H" plus markup with a subscript T, because AddContent would encode the sub
        // tag as text.
        __builder.AddContent(222, "H");
        __builder.AddMarkupContent(223, "<sub>T</sub> ");
        __builder.AddContent(224, MyResource.Resource.GBB_SIM_HUELLE_LEISE);
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.OpenElement(226, "table");
        __builder.AddAttribute(227, "class", "gebb-f2-tab gebb-f2-huelletab");
        __builder.OpenElement(228, "thead");
        __builder.OpenElement(229, "tr");
        __builder.OpenElement(230, "th");
        __builder.AddContent(231, MyResource.Resource.GBB_SIM_SP_ART);
        __builder.CloseElement();
        Zahl(__builder, 232, MyResource.Resource.GBB_SIM_SP_FLAECHE, "th");
        Zahl(__builder, 236, MyResource.Resource.GBB_SIM_SP_UMITTEL, "th");
        __builder.AddMarkupContent(239, "<th class=\"epos-zahl\">H<sub>T</sub> W/K</th>");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.OpenElement(241, "tbody");
        // One row per envelope part in the given order. Arttext turns known kinds into localized
        // text and shows other kinds as they are.
        foreach (GebaeudeHuellposten u in Daten.HuelleWirksam)
        {
            __builder.OpenElement(242, "tr");
            __builder.AddAttribute(243, "data-art", u.Art);
            __builder.OpenElement(244, "td");
            __builder.AddContent(245, Arttext(u.Art));
            __builder.CloseElement();
            Zahl(__builder, 246, Z0(u.FlaecheM2));
            Zahl(__builder, 250, Z2(u.UMittel));
            // H_T appears in W/K without decimals, next to the area without decimals and the mean
            // U-value with two.
            Zahl(__builder, 253, Z0(u.HtWk));
            __builder.CloseElement();
        }
        IReadOnlyList<GebaeudeHuellposten> huelle = Daten.HuelleWirksam;
        // Each total is null as soon as one part lacks that value; an empty envelope sums to 0.
        double? flaeche = huelle.All(h => h.FlaecheM2 != null) ? huelle.Sum(h => h.FlaecheM2!.Value) : null;
        double? ht = huelle.All(h => h.HtWk != null) ? huelle.Sum(h => h.HtWk!.Value) : null;
        __builder.OpenElement(256, "tr");
        __builder.AddAttribute(257, "class", "gebb-f2-gruppe");
        __builder.AddAttribute(258, "data-art", "gesamt");
        __builder.OpenElement(259, "td");
        __builder.AddContent(260, MyResource.Resource.GBB_SIM_ART_GESAMT);
        __builder.CloseElement();
        Zahl(__builder, 261, Z0(flaeche));
        // The total mean U-value is H_T divided by area, for example 300 W/K over 600 m² gives
        // "0.50". With zero area or a missing total it shows a dash.
        Zahl(__builder, 265, Z2(flaeche is { } a && a > 0 && ht is { } h ? h / a : null));
        Zahl(__builder, 268, Z0(ht));
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();

        // Sommer
        if (Sommerzeilen.Any(z => z.Kh != null))
        {
            // The summer card appears only when at least one row, zone or building, has an
            // overheating value in Kh.
            __builder.OpenElement(271, "section");
            __builder.AddAttribute(272, "class", "gebb-f2-karte gebb-f2-karte--hell gebb-f2-sommer");
            __builder.AddAttribute(273, "aria-label", MyResource.Resource.GBB_SIM_SOMMER_TITEL);
            Kopf(__builder, 274, MyResource.Resource.GBB_SIM_SOMMER_TITEL, MyResource.Resource.GBB_SIM_SOMMER_LEISE);
            __builder.CloseElement();
            __builder.OpenElement(284, "table");
            __builder.AddAttribute(285, "class", "gebb-f2-tab gebb-f2-sommertab");
            __builder.OpenElement(286, "thead");
            __builder.OpenElement(287, "tr");
            __builder.OpenElement(288, "th");
            __builder.AddContent(289, MyResource.Resource.GBB_SIM_SP_ZONE);
            __builder.CloseElement();
            Zahl(__builder, 290, MyResource.Resource.GBB_SIM_SP_UEBERKH, "th");
            Zahl(__builder, 294, MyResource.Resource.GBB_SIM_SP_STUNDEN024, "th");
            Zahl(__builder, 297, MyResource.Resource.GBB_SIM_SP_MAXUEBER, "th");
            // Also written as markup so the S subscripts render.
            __builder.AddMarkupContent(301, "<th class=\"epos-zahl\">S<sub>vorh</sub> / S<sub>zul</sub></th>");
            __builder.OpenElement(302, "th");
            __builder.AddContent(303, MyResource.Resource.GBB_SIM_SP_AMPEL);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.OpenElement(305, "tbody");
            foreach (Sommerzeile w in Sommerzeilen)
            {
                // Each row's traffic-light dot and label come from comparing its Kh against its
                // own limit.
                var (punkt, beschriftung) = Ampel(w.Kh, w.Grenze);
                __builder.OpenElement(306, "tr");
                __builder.OpenElement(307, "td");
                __builder.AddContent(308, w.Name);
                __builder.CloseElement();
                Zahl(__builder, 309, Z0(w.Kh));
                // The hours above the three temperature windows share one cell, such as "120 / 40
                // / 5".
                Zahl(__builder, 313, Stunden024(w.S0, w.S2, w.S4));
                // These two columns always show a dash in this table.
                __builder.AddMarkupContent(316, "<td class=\"epos-zahl\">—</td>");
                __builder.AddMarkupContent(317, "<td class=\"epos-zahl\">—</td>");
                __builder.OpenElement(318, "td");
                __builder.OpenElement(319, "span");
                __builder.AddAttribute(320, "class", "gebb-f2-ampel");
                __builder.AddAttribute(321, "data-ampel", punkt);
                __builder.AddContent(322, beschriftung);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.OpenElement(324, "p");
            __builder.AddAttribute(325, "class", "epos-leisezeile gebb-f2-erklaer");
            __builder.AddContent(326, MyResource.Resource.GBB_SIM_SOMMER_ERKLAER);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // Closes the stacking column, then the two-column layout.
        __builder.CloseElement();
        __builder.CloseElement();

        // Monate
        __builder.OpenElement(328, "section");
        // The whole month section is the element that carries the enlarged state and handles
        // Escape.
        __builder.AddAttribute(329, "class", "gebb-f2-karte gebb-f2-monate");
        __builder.AddAttribute(330, "aria-label", MyResource.Resource.GBB_SIM_MONAT_TITEL);
        // A null value makes Blazor leave out the attribute, so data-gross exists only while
        // enlarged.
        __builder.AddAttribute(331, "data-gross", _monatGross ? "true" : null);
        __builder.AddAttribute(332, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, MonatTaste));
        // Stops keydown from bubbling only while enlarged, so Escape closes this view without also
        // reaching outer handlers such as a surrounding dialog.
        __builder.AddEventStopPropagationAttribute(333, "onkeydown", _monatGross);
        // The subline names the unit of the monthly values, taken from the Einheit parameter.
        Kopf(__builder, 334, MyResource.Resource.GBB_SIM_MONAT_TITEL,
            string.Format(C, MyResource.Resource.GBB_SIM_MONAT_LEISE_EINHEIT, Einheit.Text));
        // Both toggle buttons depend on a Monatsbild delegate. Without one the section can show
        // only the table.
        if (Monatsbild != null)
        {
            __builder.OpenElement(343, "button");
            __builder.AddAttribute(344, "type", "button");
            __builder.AddAttribute(345, "class", "epos-knopf gebb-f2-kk-knopf gebb-f2-alsbild");
            __builder.AddAttribute(346, "aria-pressed", _alsBild ? "true" : "false");
            __builder.AddAttribute(347, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AlsBildUmschalten));
            // The label names the view you would switch to: the table while the picture shows, and
            // the picture otherwise.
            __builder.AddContent(348, _alsBild ? MyResource.Resource.GBB_SIM_MONAT_TABELLE : MyResource.Resource.GBB_SIM_MONAT_BILD);
            __builder.CloseElement();
            __builder.OpenElement(350, "button");
            __builder.AddAttribute(351, "type", "button");
            __builder.AddAttribute(352, "class", "epos-knopf gebb-f2-kk-knopf gebb-f2-monat-gross");
            __builder.AddAttribute(353, "aria-pressed", _monatGross ? "true" : "false");
            // The keyboard shortcut is announced only while Escape actually does something.
            __builder.AddAttribute(354, "aria-keyshortcuts", _monatGross ? "Escape" : null);
            __builder.AddAttribute(355, "title", _monatGross
                ? MyResource.Resource.GEXP_ZR_VERKLEINERN_TIPP
                : MyResource.Resource.GEXP_ZR_VERGROESSERN_TIPP);
            __builder.AddAttribute(356, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MonatGrossUmschalten));
            __builder.AddContent(357, _monatGross ? MyResource.Resource.GEXP_ZR_VERKLEINERN : MyResource.Resource.GEXP_ZR_VERGROESSERN);
            __builder.CloseElement();
        }
        __builder.CloseElement();

        // The picture needs both the user's choice and a delegate. If the delegate is removed
        // after _alsBild was set, the table is shown instead.
        if (_alsBild && Monatsbild != null)
        {
            __builder.OpenElement(358, "div");
            __builder.AddAttribute(359, "class", "gebb-bild gebb-f2-monatsbild");
            __builder.OpenComponent<DiagrammSvg>(360);
            // The cached model is rebuilt when Einheit, Daten or the delegate changes, so
            // switching the unit yields a picture in the new unit.
            __builder.AddComponentParameter(361, "Modell", MonatsbildModell);
            __builder.AddComponentParameter(362, "Kennung", "gebaeude-monatsbilanz");
            __builder.AddComponentParameter(363, "Bezeichnung", MyResource.Resource.GBB_SIM_MONAT_TITEL);
            __builder.AddComponentParameter(364, "PlatzhalterText", "—");
            __builder.AddComponentParameter(365, "Einheit", Einheit.Text);
            __builder.AddComponentParameter(366, "Palette", Farbpalette.Aktuell);
            // Colour choices from the chart are passed on to Farbwahlkanal, which is shared beyond
            // this component; resets go the same way.
            __builder.AddComponentParameter(367, "FarbwahlErlaubt", true);
            __builder.AddComponentParameter(368, "FarbeGewaehlt",
                EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, x => Farbwahlkanal.Setze(x.Item1, x.Item2)));
            __builder.AddComponentParameter(369, "FarbeZurueckgesetzt",
                EventCallback.Factory.Create<Farbrolle>(this, r => Farbwahlkanal.Zuruecksetzen(r)));
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        else
        {
            // Table view: one item column, twelve month columns and one year column.
            __builder.OpenElement(370, "table");
            __builder.AddAttribute(371, "class", "gebb-f2-tab gebb-f2-monatstab");
            __builder.OpenElement(372, "colgroup");
            __builder.AddMarkupContent(373, "<col class=\"gebb-f2-sp-posten\">");
            // The twelve col elements reuse one sequence number inside the loop.
            for (int m = 0; m < 12; m++)
            {
                __builder.AddMarkupContent(374, "<col>");
            }
            __builder.AddMarkupContent(375, "<col class=\"gebb-f2-sp-jahr\">");
            __builder.CloseElement();
            __builder.OpenElement(377, "thead");
            __builder.OpenElement(378, "tr");
            __builder.OpenElement(379, "th");
            __builder.AddContent(380, MyResource.Resource.GBB_SIM_SP_POSTEN_KURZ);
            __builder.CloseElement();
            for (int m = 0; m < 12; m++)
            {
                // Month headers come from the current culture's abbreviated month names with a
                // trailing dot removed; index 0 is January.
                Zahl(__builder, 381, C.DateTimeFormat.AbbreviatedMonthNames[m].TrimEnd('.'), "th");
            }
            Zahl(__builder, 384, MyResource.Resource.GBB_SIM_SP_JAHR, "th");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.OpenElement(388, "tbody");
            // Rows come from Monatszeilen in a fixed order. A row with no values is marked open
            // and gets the "new" marker text as its hover title.
            foreach (Monatszeile zeile in Monatszeilen)
            {
                __builder.OpenElement(389, "tr");
                __builder.AddAttribute(390, "data-zeile", zeile.Schluessel);
                // The class is open for missing values, indented for orientation rows and none
                // otherwise; null leaves the attribute out.
                __builder.AddAttribute(391, "class", zeile.Werte == null ? "gebb-f2-offen" : zeile.Unter ? "gebb-f2-unter" : null);
                __builder.AddAttribute(392, "title", zeile.Werte == null ? MyResource.Resource.GBB_SIM_MK_NEU : null);
                __builder.OpenElement(393, "td");
                __builder.AddContent(394, zeile.Text);
                __builder.CloseElement();
                for (int m = 0; m < 12; m++)
                {
                    // Each cell converts kWh to the chosen unit unless the row is the temperature
                    // row, which stays in °C.
                    Zahl(__builder, 395, zeile.Werte is { } werte ? Monatswert(werte[m], zeile.Temperatur) : "—");
                }
                // The year column is the sum of the months for energy rows and the mean room
                // temperature for the temperature row.
                Zahl(__builder, 398, zeile.Jahr is { } jahr ? Monatswert(jahr, zeile.Temperatur) : "—");
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();

        // Zonen
        __builder.OpenElement(402, "section");
        // The per-zone table lists every zone in Daten.Zonen, followed by one building total row.
        __builder.AddAttribute(403, "class", "gebb-f2-karte gebb-f2-jezone");
        __builder.AddAttribute(404, "aria-label", MyResource.Resource.GBB_SIM_ZONE_TITEL);
        Kopf(__builder, 405, MyResource.Resource.GBB_SIM_ZONE_TITEL, MyResource.Resource.GBB_SIM_ZONE_LEISE);
        __builder.CloseElement();
        __builder.OpenElement(415, "table");
        __builder.AddAttribute(416, "class", "gebb-f2-tab gebb-f2-zonentab");
        __builder.OpenElement(417, "thead");
        __builder.OpenElement(418, "tr");
        __builder.OpenElement(419, "th");
        __builder.AddContent(420, MyResource.Resource.GBB_SIM_SP_ZONE);
        __builder.CloseElement();
        Zahl(__builder, 421, MyResource.Resource.GBB_SIM_SP_NUTZFLAECHE, "th");
        Zahl(__builder, 425, MyResource.Resource.GBB_SIM_SP_HEIZEN, "th");
        __builder.AddMarkupContent(428, "<th class=\"epos-zahl\">kWh/m²a</th>");
        Zahl(__builder, 429, MyResource.Resource.GBB_SIM_SP_KUEHLEN, "th");
        Zahl(__builder, 432, MyResource.Resource.GBB_SIM_SP_MAXHEIZ, "th");
        Zahl(__builder, 436, MyResource.Resource.GBB_SIM_SP_ZEITPUNKT, "th");
        Zahl(__builder, 439, MyResource.Resource.GBB_SIM_SP_MAXKUEHL, "th");
        Zahl(__builder, 443, MyResource.Resource.GBB_SIM_SP_UEBERKH_KURZ, "th");
        Zahl(__builder, 446, MyResource.Resource.GBB_SIM_SP_UNTERKH, "th");
        Zahl(__builder, 450, MyResource.Resource.GBB_SIM_SP_RAUM, "th");
        // The last column shows the caller's reservation text for the zone, looked up by zone
        // name.
        __builder.OpenElement(453, "th");
        __builder.AddContent(454, MyResource.Resource.GBB_SIM_SP_VORBEHALT);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.OpenElement(456, "tbody");
        foreach (GebaeudeBedarfZoneDaten zone in Daten.Zonen)
        {
            // The zone's heating demand, converted from MWh to kWh, is reused for the absolute
            // column and the per-m² column.
            double? heiz = K(zone.HeizwaermeMwh);
            __builder.OpenElement(457, "tr");
            // Unheated zones get a separate row class and show text or dashes in the heating
            // columns.
            __builder.AddAttribute(458, "class", zone.IstBeheizt ? null : "gebb-zone-unbeheizt");
            __builder.AddAttribute(459, "data-zone", zone.Name);
            __builder.OpenElement(460, "td");
            __builder.AddContent(461, zone.Name);
            __builder.CloseElement();
            Zahl(__builder, 462, Flaeche(zone.NutzflaecheM2));
            Zahl(__builder, 466, zone.IstBeheizt ? Kwh(heiz) : MyResource.Resource.GBB_SIM_UNBEHEIZT);
            // The per-m² value needs a heated zone, a positive area and a known demand, for
            // example 4500 kWh over 90 m² gives "50.0".
            Zahl(__builder, 470, zone.IstBeheizt && zone.NutzflaecheM2 is { } f && f > 0 && heiz is { } hw
                ? (hw / f).ToString("0.0", C)
                : "—");
            // The cooling columns are filled for unheated zones too; only heat demand and peak
            // heating load depend on IstBeheizt.
            Zahl(__builder, 474, Kwh(K(zone.KaeltebedarfMwh)));
            Zahl(__builder, 478, zone.IstBeheizt ? Kw(zone.MaxLastKw) : "—");
            // The peak time appears in short form such as "08.01. 10 h", or a dash without an
            // hour.
            Zahl(__builder, 482, Zeitpunktkurz(zone.MaxLastStundeH));
            Zahl(__builder, 486, Kw(zone.KaeltespitzeKw));
            Zahl(__builder, 490, Z0(zone.UebertemperaturKh));
            Zahl(__builder, 493, Z0(zone.UntertemperaturKh));
            Zahl(__builder, 497, Z1(zone.MittlereRaumtemperaturC));
            __builder.OpenElement(501, "td");
            // Zones without an entry in Vorbehalte show a plain dash instead of the marker.
            if (Vorbehalte.TryGetValue(zone.Name, out string? vorbehalt))
            {
                __builder.OpenElement(502, "span");
                __builder.AddAttribute(503, "class", "gebb-f2-mk");
                __builder.AddAttribute(504, "data-stand", "vorbehalt");
                __builder.AddContent(505, vorbehalt);
                __builder.CloseElement();
            }
            else
            {
                __builder.AddMarkupContent(506, "<span>—</span>");
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // The total row takes its values directly from the building data and does not add up the
        // zone rows.
        __builder.OpenElement(507, "tr");
        __builder.AddAttribute(508, "class", "gebb-f2-gruppe");
        __builder.AddAttribute(509, "data-zone");
        __builder.OpenElement(510, "td");
        __builder.AddContent(511, MyResource.Resource.GBB_SIM_GEBAEUDE);
        __builder.CloseElement();
        Zahl(__builder, 512, Flaeche(Daten.NutzflaecheM2));
        Zahl(__builder, 516, Kwh(K(Daten.HeizwaermeMwh)));
        // Here the building's own specific heating figure is used, not a quotient computed in this
        // view.
        Zahl(__builder, 520, Z1(Daten.SpezifischerHeizwaermeKwhM2));
        Zahl(__builder, 524, Kwh(K(Daten.KuehlenergieMwh)));
        Zahl(__builder, 528, Kw(Daten.MaxLastKw));
        Zahl(__builder, 531, Zeitpunktkurz(Daten.MaxLastStundeH));
        Zahl(__builder, 535, Kw(Daten.KaeltelastMaxKw));
        Zahl(__builder, 539, Z0(Daten.UebertemperaturKh));
        Zahl(__builder, 542, Z0(Daten.UntertemperaturKh));
        Zahl(__builder, 546, Z1(Daten.MittlereRaumtemperaturC));
        __builder.AddMarkupContent(549, "<td></td>");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.CloseElement();
    }

    /// <summary>
    /// Eine Kennzahlkachel mit Titel, Wert, Unterpunkt und Hinweis.
    /// </summary>
    static void Kachel(RenderTreeBuilder b, int s, string titel, string wert, string quelle, string hinweis)
    {
        // The tile uses the sequence numbers s to s+4, so calls in one block must start at least
        // five apart.
        b.OpenComponent<Kennzahlkachel>(s);
        b.AddComponentParameter(s + 1, "Titel", titel);
        b.AddComponentParameter(s + 2, "Wert", wert);
        b.AddComponentParameter(s + 3, "Quelle", quelle);
        b.AddComponentParameter(s + 4, "QuelleHinweis", hinweis);
        b.CloseComponent();
    }

    /// <summary>
    /// Der Kopf einer Karte mit Titel und leiser Zeile; der Rahmen bleibt
    /// offen für weitere Knöpfe.
    /// </summary>
    static void Kopf(RenderTreeBuilder b, int s, string titel, string leise)
    {
        // The outer div is deliberately left open. Every caller must close it with CloseElement
        // after adding any extra header buttons, or the element tree becomes unbalanced.
        b.OpenElement(s, "div");
        b.AddAttribute(s + 1, "class", "gebb-f2-kk");
        b.OpenElement(s + 2, "span");
        b.AddAttribute(s + 3, "class", "gebb-f2-kk-titel");
        b.AddContent(s + 4, titel);
        b.CloseElement();
        // s+5 is skipped, so Kopf uses up to s+8 and callers leave room for that.
        b.OpenElement(s + 6, "span");
        b.AddAttribute(s + 7, "class", "gebb-f2-kk-leise");
        b.AddContent(s + 8, leise);
        b.CloseElement();
    }

    /// <summary>
    /// Eine rechtsbündige Zahlenzelle.
    /// </summary>
    static void Zahl(RenderTreeBuilder b, int s, string text, string element = "td")
    {
        // The element defaults to td; header cells pass "th". The cell uses the sequence numbers s
        // to s+2.
        b.OpenElement(s, element);
        b.AddAttribute(s + 1, "class", "epos-zahl");
        b.AddContent(s + 2, text);
        b.CloseElement();
    }

    /// <summary>
    /// Die Zone, deren Bilanz die Bilanzkacheln zeigen. -1 bedeutet: die
    /// Gebäudebilanz, also die Summe aller Bilanzen.
    /// </summary>
    int _zone = -1;

    /// <summary>
    /// An index outside the zone list, including the -1 default, means the whole building.
    /// </summary>
    GebaeudeBedarfZoneDaten? Bezugszone => _zone >= 0 && _zone < Daten.Zonen.Count ? Daten.Zonen[_zone] : null;

    /// <summary>
    /// All balance views read from here, so changing _zone changes the table, the month sums and
    /// the stand column together.
    /// </summary>
    IReadOnlyList<GebaeudeBilanzposten> Bilanz => Bezugszone?.Bilanz ?? Daten.BilanzWirksam;

    /// <summary>
    /// The stand column is hidden only when every item has a value and is marked Neu. For example
    /// three items all with kWh and Neu hide it, while one item with stand Heute, or one missing
    /// value, shows it. An empty balance also shows it.
    /// </summary>
    bool MitStand =>
        Bilanz.Count <= 0 || !Bilanz.All(p => p.Kwh != null && p.Stand == Bilanzstand.Neu);

    /// <summary>
    /// With a single zone the building and the zone would be the same, so zone selection starts at
    /// two zones.
    /// </summary>
    bool ZonenMitBilanz =>
        Daten.Zonen.Count >= 2 && Daten.Zonen.Any(z => z.Bilanz.Count > 0);

    /// <summary>
    /// Ob die gewählte Zone Energie-je-Fläche kennt.
    /// </summary>
    bool BezugFlaecheDa => Bezugszone?.BilanzFlaecheDa ?? Daten.BilanzFlaecheDa;

    /// <summary>
    /// Ob die gewählte Zone einen Kuehltag kennt.
    /// </summary>
    bool BezugKuehltagDa => Bezugszone?.BilanzKuehltagDa ?? Daten.BilanzKuehltagDa;

    /// <summary>
    /// Ob die gewählte Zone einen Übertemperatur-Tag kennt.
    /// </summary>
    bool BezugUeberDa => Bezugszone?.BilanzUebertemperaturDa ?? Daten.BilanzUebertemperaturDa;

    /// <summary>
    /// A selected zone puts its name in front of the subline, for example "Office · " followed by
    /// the resource text.
    /// </summary>
    string BilanzLeise =>
        Bezugszone is { } bz
            ? $"{bz.Name} · {MyResource.Resource.GBB_SIM_BILANZ_LEISE}"
            : MyResource.Resource.GBB_SIM_BILANZ_LEISE;

    /// <summary>
    /// Sets the zone, then turns off choices the new zone cannot serve. The flags are read after
    /// the assignment, so they describe the new zone.
    /// </summary>
    void ZoneSetzen(int zone)
    {
        _zone = zone;
        // Per-m² display needs an area. Without one the unit falls back to kWh.
        if (!BezugFlaecheDa)
        {
            _jeM2 = false;
        }

        // Without a known cooling design day the load chart falls back to the heating load.
        if (!BezugKuehltagDa)
        {
            _kuehllast = false;
        }

        // Wird Übertemperatur gezeigt, gibt sich die Wahl in der neuen Zone
        // wieder auf, wenn diese keinen Übertemperatur-Tag kennt.
        if (!BezugUeberDa && _grafik == GebaeudeGrafikart.Uebertemperatur)
        {
            _grafik = GebaeudeGrafikart.Jahr;
        }
    }

    /// <summary>
    /// Die Knöpfe der Bilanzzone: das Gebäude und jede Zone.
    /// </summary>
    IReadOnlyList<(string Merkmal, string Text, bool Gewaehlt, string? Hinweis)> Bezugsknoepfe =>
        new[] { ("gebaeude", MyResource.Resource.GBB_W8_L_GEBAEUDE, true, (string?)null) }.Concat(
                Daten.Zonen.Select((z, i) => (
                    Merkmal: "zone" + i.ToString(CultureInfo.InvariantCulture),
                    Text: z.Name,
                    z.Bilanz.Count > 0,
                    z.Bilanz.Count > 0 ? null : MyResource.Resource.GBB_W8_LEER)))
            .ToList();

    /// <summary>
    /// Die von den Knöpfen gewählte Grafik.
    /// </summary>
    GebaeudeGrafikwahl Grafikwahl => new(
        _grafik,
        _jeM2 && _grafik is GebaeudeGrafikart.Jahr or GebaeudeGrafikart.Monat,
        _zone,
        _kuehllast && _grafik == GebaeudeGrafikart.Auslegungstag);

    /// <summary>
    /// Die gewählte Grafik, aus dem Bestand oder einmalig gemacht.
    /// </summary>
    Zeichenmodell? GrafikModell
    {
        // The getter runs during rendering, so a cache miss calls Grafikauftrag in the middle of a
        // render.
        get
        {
            GebaeudeGrafikwahl wahl = Grafikwahl;
            // The cache is keyed by the Grafikwahl value and is emptied when Daten or
            // Grafikauftrag changes. A null result is stored too, so Grafikauftrag runs at most
            // once per distinct choice.
            if (!ReferenceEquals(_grafikDaten, Daten) || _grafikAuftrag != Grafikauftrag)
            {
                _grafiken.Clear();
                _grafikDaten = Daten;
                _grafikAuftrag = Grafikauftrag;
            }
            // A cached null is returned as found too, because TryGetValue succeeds for stored null
            // entries.
            if (_grafiken.TryGetValue(wahl, out Zeichenmodell? gefunden)) return gefunden;

            // A missing delegate gives a null model, which DiagrammSvg receives along with the
            // GrafikLeer placeholder text.
            Zeichenmodell? m = Grafikauftrag?.Invoke(wahl);
            _grafiken[wahl] = m;
            return m;
        }
    }

    /// <summary>
    /// Der Schlüssel des Diagramms; er wechselt mit jeder Wahl.
    /// </summary>
    string GrafikSchluessel => "bilanz|" + Grafikwahl;

    /// <summary>
    /// The Uebertemperatur kind and any other value fall into the default branch, "ueber".
    /// </summary>
    string GrafikMerkmal => _grafik switch
    {
        GebaeudeGrafikart.Jahr => "jahr",
        GebaeudeGrafikart.Monat => "monat",
        GebaeudeGrafikart.Auslegungstag => "tag",
        _ => "ueber"
    };

    /// <summary>
    /// The design-day chart is titled by load type, so the title follows the heating/cooling
    /// toggle.
    /// </summary>
    string GrafikTitel => _grafik switch
    {
        GebaeudeGrafikart.Jahr => MyResource.Resource.GBB_W8_T_JAHR,
        GebaeudeGrafikart.Monat => MyResource.Resource.GBB_W8_T_MONAT,
        GebaeudeGrafikart.Auslegungstag => _kuehllast
            ? MyResource.Resource.GBB_W8_L_KUEHLLAST
            : MyResource.Resource.GBB_W8_L_HEIZLAST,
        _ => MyResource.Resource.GBB_W8_T_UEBER
    };

    /// <summary>
    /// Energy charts switch between kWh and kWh/m² through Grafikwahl.JeM2, so the unit matches
    /// what the model was asked for.
    /// </summary>
    string GrafikEinheit => _grafik switch
    {
        GebaeudeGrafikart.Auslegungstag => "kW",
        GebaeudeGrafikart.Uebertemperatur => "Kh",
        _ => Grafikwahl.JeM2 ? "kWh/m²" : "kWh"
    };

    /// <summary>
    /// The right axis unit is hours for overheating, none for the year chart and °C for the month
    /// and design-day charts.
    /// </summary>
    string GrafikEinheitRechts => _grafik switch
    {
        GebaeudeGrafikart.Uebertemperatur => "h",
        GebaeudeGrafikart.Jahr => "",
        _ => "°C"
    };

    /// <summary>
    /// Chooses why a chart may be empty: per-m² requested without an area, cooling requested
    /// without a cooling day, or overheating without data. Anything else gets the generic empty
    /// text.
    /// </summary>
    string GrafikLeer =>
        _jeM2 && !BezugFlaecheDa && _grafik is GebaeudeGrafikart.Jahr or GebaeudeGrafikart.Monat
            ? MyResource.Resource.GBB_W8_GESPERRT_M2
            : _grafik == GebaeudeGrafikart.Auslegungstag && _kuehllast && !BezugKuehltagDa
                ? MyResource.Resource.GBB_W8_GESPERRT_KUEHL
                : _grafik == GebaeudeGrafikart.Uebertemperatur && !BezugUeberDa
                    ? MyResource.Resource.GBB_W8_LEER_UEBER
                    : MyResource.Resource.GBB_W8_LEER;

    /// <summary>
    /// The button index is cast straight to the enum, so Bildknoepfe must list its buttons in the
    /// enum's numeric order: Jahr, Monat, Auslegungstag, Uebertemperatur.
    /// </summary>
    void GrafikSetzen(int i) => _grafik = (GebaeudeGrafikart)i;

    /// <summary>
    /// The first three chart kinds are always selectable. Overheating is enabled only when the
    /// chosen zone or the building has that data, and otherwise carries a hint.
    /// </summary>
    IReadOnlyList<(string Merkmal, string Text, bool Gewaehlt, string? Hinweis)> Bildknoepfe =>
    [
        ("jahr", MyResource.Resource.GBB_W8_L_JAHR, true, (string?)null),
        ("monat", MyResource.Resource.GBB_W8_L_MONAT, true, (string?)null),
        ("tag", MyResource.Resource.GBB_W8_L_TAG, true, (string?)null),
        ("ueber", MyResource.Resource.GBB_W8_L_UEBER, BezugUeberDa,
            BezugUeberDa ? null : MyResource.Resource.GBB_W8_LEER_UEBER)
    ];

    /// <summary>
    /// Index 0 is kWh and index 1 is kWh/m². The handler in Grafikleiste maps index 1 to _jeM2.
    /// </summary>
    IReadOnlyList<(string Merkmal, string Text, bool Gewaehlt, string? Hinweis)> Einheitknoepfe =>
    [
        ("kwh", "kWh", true, (string?)null),
        ("kwhm2", "kWh/m²", BezugFlaecheDa,
            BezugFlaecheDa ? null : MyResource.Resource.GBB_W8_GESPERRT_M2)
    ];

    /// <summary>
    /// Index 0 is heating and index 1 is cooling. The cooling button stays disabled without a
    /// cooling design day.
    /// </summary>
    IReadOnlyList<(string Merkmal, string Text, bool Gewaehlt, string? Hinweis)> Lastknoepfe =>
    [
        ("heiz", MyResource.Resource.GBB_W8_L_HEIZLAST, true, (string?)null),
        ("kuehl", MyResource.Resource.GBB_W8_L_KUEHLLAST, BezugKuehltagDa,
            BezugKuehltagDa ? null : MyResource.Resource.GBB_W8_GESPERRT_KUEHL)
    ];

    /// <summary>
    /// Die Knopfleiste der Grafik: Bild, Einheit, Lastart und Bilanzzone.
    /// </summary>
    RenderFragment Grafikleiste => __builder2 =>
    {
        // The chart-kind buttons are always present. The unit and load groups appear only for the
        // kinds that use them.
        __builder2.AddContent(550, Knopfgruppe(MyResource.Resource.GBB_W8_L_BILD, "data-bild", Bildknoepfe,
            (int)_grafik, GrafikSetzen));

        if (_grafik is GebaeudeGrafikart.Jahr or GebaeudeGrafikart.Monat)
        {
            // The pressed index is derived from _jeM2, so the group reflects the stored flag even
            // after ZoneSetzen cleared it.
            __builder2.AddContent(551, Knopfgruppe(MyResource.Resource.GBB_W8_L_EINHEIT, "data-einheit", Einheitknoepfe,
                _jeM2 ? 1 : 0, i => _jeM2 = i == 1));
        }

        if (_grafik == GebaeudeGrafikart.Auslegungstag)
        {
            __builder2.AddContent(552, Knopfgruppe(MyResource.Resource.GBB_W8_L_TAG, "data-last", Lastknoepfe,
                _kuehllast ? 1 : 0, i => _kuehllast = i == 1));
        }

        // Shows the same zone group as the balance header. Both call ZoneSetzen, so a choice in
        // one changes the other and the chart alike.
        if (ZonenMitBilanz)
        {
            __builder2.AddContent(553, Knopfgruppe(MyResource.Resource.GBB_W8_L_BEZUG, "data-bilanzzone", Bezugsknoepfe,
                _zone + 1, i => ZoneSetzen(i - 1)));
        }
    };

    /// <summary>
    /// Eine Knopfliste des Wahlbandes — wie die der Belastung, deren
    /// <c>.epos-diagramm-*</c>-Rahmen sie erbt, nur in eigenen
    /// <c>data-</c>-Merkmalen.
    /// </summary>
    RenderFragment Knopfgruppe(string hinweis, string merkmal,
        IReadOnlyList<(string Merkmal, string Text, bool Gewaehlt, string? Hinweis)> knoepfe,
        int gewaehlt, Action<int> waehlen) => __builder2 =>
    {
        // The fragment reuses the same sequence numbers for each button inside the loop, and again
        // for each group.
        __builder2.OpenElement(554, "span");
        __builder2.AddAttribute(555, "class", "epos-diagramm-einheiten gebb-f2-wahl");
        __builder2.AddAttribute(556, "role", "group");
        __builder2.AddAttribute(557, "aria-label", hinweis);
        for (int i = 0; i < knoepfe.Count; i++)
        {
            // The loop variable is copied because a C# for-loop variable is one shared variable;
            // without the copy every click handler would see the final value of i.
            int stelle = i;
            var (kennung, text, freigeschaltet, erklaerung) = knoepfe[i];
            __builder2.OpenElement(558, "button");
            __builder2.AddAttribute(559, "type", "button");
            __builder2.AddAttribute(560, "class", "epos-diagramm-knopf");
            // The data attribute's name comes from the caller, for example data-bild="jahr" or
            // data-bilanzzone="zone0".
            __builder2.AddMultipleAttributes(561, new Dictionary<string, object> { [merkmal] = kennung });
            // The pressed state compares the caller's index with the button position. In the zone
            // group the building is position 0.
            __builder2.AddAttribute(562, "aria-pressed", gewaehlt == stelle ? "true" : "false");
            // A false value makes Blazor leave out the disabled attribute, so enabled buttons
            // carry none.
            __builder2.AddAttribute(563, "disabled", !freigeschaltet);
            // A disabled button shows why it is disabled, and other buttons fall back to the group
            // label.
            __builder2.AddAttribute(564, "title", erklaerung ?? hinweis);
            __builder2.AddAttribute(565, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                // The click is checked again against the enabled flag, so a disabled button does
                // nothing even if the event still arrives.
                if (freigeschaltet) waehlen(stelle);
            }));
            __builder2.AddContent(566, text);
            __builder2.CloseElement();
        }
        __builder2.CloseElement();
    };

    // --- Zahlentexte ---

    /// <summary>
    /// Eine Zahl ohne Kommastelle mit Tausendertrennung.
    /// </summary>
    static string N0(double v) => v.ToString("#,##0", C);
    /// <summary>
    /// Null and NaN both show as a dash, so missing simulation values never appear as "NaN".
    /// </summary>
    static string Z0(double? v) => v is { } x && !double.IsNaN(x) ? N0(x) : "—";
    /// <summary>
    /// One decimal in the current culture, for example 21.35 becomes "21.4" in English.
    /// </summary>
    static string Z1(double? v) => v is { } x && !double.IsNaN(x) ? x.ToString("0.0", C) : "—";
    /// <summary>
    /// Two decimals, used for U-values.
    /// </summary>
    static string Z2(double? v) => v is { } x && !double.IsNaN(x) ? x.ToString("0.00", C) : "—";
    /// <summary>
    /// kWh cells use the same format as Z0, with thousands separators and no decimals.
    /// </summary>
    static string Kwh(double? v) => Z0(v);

    /// <summary>
    /// Converts MWh to kWh through Energieeinheit and keeps null as null.
    /// </summary>
    static double? K(double? mwh) => mwh is { } x ? Energieeinheit.KWh.AusMWh(x) : null;

    /// <summary>
    /// Kilowatts with one decimal and the unit appended, for example "12.3 kW".
    /// </summary>
    static string Kw(double? v) => v is { } x && !double.IsNaN(x) ? x.ToString("0.0", C) + " kW" : "—";
    /// <summary>
    /// Area must be positive. Zero, negative or missing areas show a dash.
    /// </summary>
    static string Flaeche(double? v) => v is > 0 ? N0(v.Value) + " m²" : "—";

    /// <summary>
    /// Der Wert je m²: eigenständig gebildet, sonst das Verhältnis.
    /// </summary>
    string Spez(GebaeudeBilanzposten p) =>
        p.KwhM2 is { } m ? Z1(m) : Spez(p.Kwh);

    /// <summary>
    /// Prefers the sum of the items' own per-m² values when every item has one. An empty list falls
    /// back to the sum divided by area.
    /// </summary>
    string Spez(double? summe, IReadOnlyList<GebaeudeBilanzposten> posten) =>
        posten.Count > 0 && posten.All(p => p.KwhM2 is not null)
            ? Z1(posten.Sum(p => p.KwhM2!.Value))
            : Spez(summe);

    /// <summary>
    /// The ratio fallback applies only to the whole building. With a zone selected it shows a dash,
    /// because the building area would be the wrong basis. For example 12000 kWh over 150 m² gives
    /// "80.0".
    /// </summary>
    string Spez(double? kwh) =>
        kwh is { } v && Bezugszone == null && Daten.NutzflaecheM2 is { } n && n > 0
            ? (v / n).ToString("0.0", C)
            : "—";

    /// <summary>
    /// A share needs a positive sum; a zero sum would mean dividing by zero and shows a dash.
    /// </summary>
    static string Anteil(double? teil, double? summe) =>
        teil is { } a && summe is { } s && s > 0
            ? Math.Round(100 * a / s).ToString("0", C) + " %"
            : "—";

    /// <summary>
    /// Ein Wert der Monatstabelle: ohne Kommastelle, Temperatur mit einer.
    /// </summary>
    static string Monatszahl(double v, bool temperatur)
        => double.IsNaN(v) ? "—" : temperatur ? v.ToString("0.0", C) : N0(v);

    /// <summary>
    /// Ein Monatswert in der gewählten Einheit; Temperatur bleibt °C.
    /// </summary>
    string Monatswert(double kwh, bool temperatur)
        => !temperatur && !double.IsNaN(kwh) && Einheit != WindowsFormsApplication1.Energieeinheit.KWh
            ? Einheit.Formatiere(Einheit.AusKWh(kwh))
            : Monatszahl(kwh, temperatur);

    /// <summary>
    /// Der Zeitpunkt eines Spitzenwerts mit Datum, für den Kachelunterpunkt.
    /// </summary>
    static string Zeitpunkt(int? stunde)
    {
        // A missing hour gives an empty string, which LastUnter checks to leave that part out.
        if (stunde is not { } h) return "";
        // The hour counts from the start of the year, for example hour 178 is 7 days and 10 hours,
        // which is 8 January at 10:00.
        var s = new DateTime(2001, 1, 1).AddHours(h); // kein Schalttag im Auge
        // The resource text receives the day and month, such as "08.01.", and the hour as an
        // integer.
        return string.Format(C, MyResource.Resource.GBB_SIM_K_ZEITPUNKT, s.ToString("dd.MM.", C), s.Hour);
    }

    /// <summary>
    /// Der kurze Zeitpunkt des Lastspaltentitels (<c>08.01. 11 h</c>).
    /// </summary>
    static string Zeitpunktkurz(int? stunde)
    {
        // The short form shows a dash rather than an empty string, because it fills a table cell.
        if (stunde is not { } h) return "—";
        var s = new DateTime(2001, 1, 1).AddHours(h); // kein Schalttag im Auge
        return s.ToString("dd.MM.", C) + " " + s.Hour.ToString(C) + " h";
    }

    // --- Kachelwerte ---

    string HeizWert => Daten.SpezifischerHeizwaermeKwhM2 is { } v
        ? v.ToString("0.0", C) + " kWh/m²a"
        : N0(Energieeinheit.KWh.AusMWh(Daten.HeizwaermeMwh)) + " kWh/a";

    /// <summary>
    /// The subline starts with the building's absolute kWh/a and adds one "name value" pair per
    /// heated zone with area and demand, for example "Office 52".
    /// </summary>
    string HeizUnter
    {
        get
        {
            var teile = new List<string> { N0(Energieeinheit.KWh.AusMWh(Daten.HeizwaermeMwh)) + " kWh/a" };
            foreach (GebaeudeBedarfZoneDaten z in Daten.Zonen)
            {
                if (z.IstBeheizt && z.NutzflaecheM2 is { } f && f > 0 && z.HeizwaermeMwh is { } v)
                {
                    // The zone value is kWh per m² without decimals, while the tile value above
                    // uses one decimal.
                    teile.Add(z.Name + " " + (Energieeinheit.KWh.AusMWh(v) / f).ToString("0", C));
                }
            }
            // Parts are joined with a middle dot, the separator used in the other sublines as
            // well.
            return string.Join(" · ", teile);
        }
    }
    /// <summary>
    /// Without cooling energy the tile value stays empty.
    /// </summary>
    string KuehlWert => Daten.KuehlenergieMwh is { } v
        ? N0(Energieeinheit.KWh.AusMWh(v)) + " kWh/a"
        : "";
    /// <summary>
    /// With positive cooling energy the subline gives cooling hours and peak cooling load.
    /// Otherwise it says no cooling is needed, adding the zone count when there is more than one
    /// zone.
    /// </summary>
    string KuehlUnter
    {
        get
        {
            if (Daten.KuehlenergieMwh is { } v && v > 0)
            {
                return string.Format(C, MyResource.Resource.GBB_SIM_K_KUEHL_STUNDEN,
                    Daten.KuehlstundenH is { } s ? N0(s) : "—",
                    Daten.KaeltelastMaxKw is { } kw ? kw.ToString("0.0", C) : "—");
            }
            string frei = MyResource.Resource.GBB_SIM_K_KUEHL_FREI;
            return Daten.Zonen.Count > 1
                ? frei + " · " + string.Format(C, MyResource.Resource.GBB_SIM_K_ZONEN, Daten.Zonen.Count)
                : frei;
        }
    }

    /// <summary>
    /// Uhrzeit und Außentemperatur unter der Heizlastspitze mit der
    /// Auslegungszahl unter dem Strich.
    /// </summary>
    string LastUnter
    {
        // Builds the subline from the peak time, the outdoor temperature at the peak and the
        // design heating load. Only the design load part is added unconditionally.
        get
        {
            // Parts that are unknown are skipped rather than shown as empty gaps.
            var teile = new List<string>();
            string zp = Zeitpunkt(Daten.MaxLastStundeH);
            if (zp.Length > 0) teile.Add(zp);
            if (Daten.MaxLastAussenC is { } t)
            {
                // Negative temperatures get a typographic minus sign in place of the hyphen, for
                // example "−12 °C".
                teile.Add(t.ToString("0", C).Replace("-", "−") + " °C");
            }
            teile.Add(string.Format(C, MyResource.Resource.GBB_SIM_K_AUSLEGUNG,
                Kw(Daten.AuslegungsheizlastKw)));
            return string.Join(" · ", teile);
        }
    }

    /// <summary>
    /// Die Bezugsstunden der Vollbenutzungsstunden-Kachel: die Betriebsstunden
    /// der Heizung und die Vollbenutzungsstunden der Kälte.
    /// </summary>
    string VollUnter => string.Format(C, MyResource.Resource.GBB_SIM_K_VOLL_UNTER,
        Daten.BetriebsstundenHeizungH is { } h ? N0(h) : "—",
        Daten.VollbenutzungsstundenKaelteH is { } k ? N0(k) : "—");
    /// <summary>
    /// Adds the hours above the limit after the Kh figure when they are known, for example "850
    /// Kh/a · 120 h".
    /// </summary>
    string UeberWert => Daten.UebertemperaturKh is { } v
        ? N0(v) + " Kh/a"
            + (Daten.UebertemperaturStunden0H is { } s ? " · " + N0(s) + " h" : "")
        : "";
    /// <summary>
    /// The subline and the hint use different windows (0/2 h and 2/4 h), each followed by the limit
    /// value, and both fall back to the no-overheating text.
    /// </summary>
    string UeberUnter => Daten.UebertemperaturKh is { } v
        ? string.Format(C, MyResource.Resource.GBB_SIM_K_UEBER_UNTER,
            Z0(Daten.UebertemperaturStunden0H), Z0(Daten.UebertemperaturStunden2H), Z0(Daten.UebertemperaturGrenzwertKh))
        : MyResource.Resource.GBB_SIM_K_UEBER_OHNE;
    string UeberTipp => Daten.UebertemperaturKh is { } v
        ? string.Format(C, MyResource.Resource.GBB_SIM_K_UEBER_TIPP,
            Z0(Daten.UebertemperaturStunden2H), Z0(Daten.UebertemperaturStunden4H), Z0(Daten.UebertemperaturGrenzwertKh))
        : MyResource.Resource.GBB_SIM_K_UEBER_OHNE;
    /// <summary>
    /// The comfort subline repeats the band limits so the tile shows which band its percentage
    /// refers to.
    /// </summary>
    string KomfortUnter => string.Format(C, MyResource.Resource.GBB_SIM_K_KOMFORT_UNTER,
        Z0(Daten.UntertemperaturKh), _bandUnten.ToString("0.0", C), _bandOben.ToString("0.0", C));

    /// <summary>
    /// Both limits start at 1 and are replaced in OnInitialized by the stored values; BandVorgabe
    /// restores 1 and 1.
    /// </summary>
    double _bandUnten = 1, _bandOben = 1;

    /// <summary>
    /// The band is read once on first initialization. Later parameter changes do not reload it, so
    /// the local values stay authoritative while the component lives.
    /// </summary>
    protected override void OnInitialized()
    {
        (_bandUnten, _bandOben) = GebaeudeKomfortband.Lies();
    }

    /// <summary>
    /// Der Behaglichkeitsanteil im eingestellten Band, ersatzweise der der
    /// Eingabedatei.
    /// </summary>
    double? KomfortWert => Daten.KomfortMitBand is { } band
        ? band(_bandUnten, _bandOben)
        : Daten.KomfortProzent;

    /// <summary>
    /// The band hint is used both on the tile and on the band button and fields, so all three show
    /// the same limits.
    /// </summary>
    string KomfortTipp => string.Format(C, MyResource.Resource.GBB_W8_KOMFORTBAND_TIPP,
        _bandUnten.ToString("0.0", C), _bandOben.ToString("0.0", C));

    string BandKurz => string.Format(C, MyResource.Resource.GBB_W8_KOMFORTBAND_KURZ,
        _bandUnten.ToString("0.0", C), _bandOben.ToString("0.0", C));

    /// <summary>
    /// Up to two decimals with a dot and no trailing zeros, for example 0.5 gives "0.5" and 2 gives
    /// "2".
    /// </summary>
    static string KZahl(double k) => k.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Handles a change event from one of the two band inputs. The value is converted to text
    /// first, so both string and numeric event values are accepted.
    /// </summary>
    void BandSetzen(object? wert, bool unten)
    {
        // A comma is turned into a dot before invariant parsing, so "1,5" and "1.5" both give 1.5.
        if (!double.TryParse(Convert.ToString(wert, CultureInfo.InvariantCulture)?.Replace(',', '.'),
                System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v))
        {
            // Unparseable input, such as an empty field, leaves both limits and the stored band
            // unchanged.
            return;
        }

        // Every accepted value goes through GebaeudeKomfortband.Grenze before it is used, so only
        // its result reaches the fields and the store.
        v = GebaeudeKomfortband.Grenze(v);
        if (unten)
        {
            _bandUnten = v;
        }
        else
        {
            _bandOben = v;
        }

        // Both limits are stored together on every change, so the stored pair always matches what
        // the view shows.
        GebaeudeKomfortband.Schreib(_bandUnten, _bandOben);
    }

    void BandVorgabe()
    {
        // Resets both limits to 1 and stores them right away; the next render recomputes
        // KomfortWert with the new band.
        _bandUnten = _bandOben = 1;
        GebaeudeKomfortband.Schreib(_bandUnten, _bandOben);
    }

    /// <summary>
    /// Die Solargewinne je Orientierung, aus der gewählten Zone oder dem
    /// ganzen Gebäude.
    /// </summary>
    IReadOnlyList<GebaeudeBilanzposten> SolarOrientierungen =>
        Bezugszone?.SolarJeOrientierung ?? Daten.SolarJeOrientierung;

    // --- Klimakappe ---

    /// <summary>Klimazeile: Region voran, dann die drei Temperaturwerte in °C
    /// und — nur wenn beziffert — die Einstrahlung in kWh/m²a. Ohne
    /// Klimaeintrag nichts.</summary>
    string? Klimazeile
    {
        // The three temperatures use one decimal with a typographic minus, and the irradiation is
        // added only when it is known.
        get
        {
            string T(double t) => t.ToString("0.0", C).Replace("-", "−");
            Dialoge.Bedarf.GebaeudeKlimakennwerte? k = Daten.Klima;
            if (k == null) return null;
            string rest = string.Format(C, MyResource.Resource.GBB_SIM_KLIMA,
                T(k.MinC), T(k.MittelC), T(k.MaxC));
            if (k.EinstrahlungKwhM2 is { } ein)
            {
                rest += " · " + N0(ein) + " kWh/m²a";
            }
            // The region goes first only when it is non-empty, so an empty region leaves no
            // leading separator.
            return k.Region.Length > 0 ? k.Region + " · " + rest : rest;
        }
    }

    // --- Schlüssel und Texte ---

    static string Postentext(string schluessel) => schluessel switch
    {
        "transmission.wand" => MyResource.Resource.GBB_SIM_P_TRANS_WAND,
        "transmission.dach" => MyResource.Resource.GBB_SIM_P_TRANS_DACH,
        "transmission.fenster" => MyResource.Resource.GBB_SIM_P_TRANS_FENSTER,
        "transmission.boden" => MyResource.Resource.GBB_SIM_P_TRANS_BODEN,
        "lueftung" => MyResource.Resource.GBB_SIM_P_LUEFTUNG,
        "kuehlung" => MyResource.Resource.GBB_SIM_P_KUEHLUNG,
        "nachtauskuehlung" => MyResource.Resource.GBB_SIM_P_NACHT,
        "solar" => MyResource.Resource.GBB_SIM_P_SOLAR,
        "innere.personen" => MyResource.Resource.GBB_SIM_P_PERSONEN,
        "innere.geraete" => MyResource.Resource.GBB_SIM_P_GERAETE,
        "heizwaerme" => MyResource.Resource.GBB_SIM_P_HEIZ,
        "speicher" => MyResource.Resource.GBB_SIM_P_SPEICHER,
        "transmission.sonstiges" => MyResource.Resource.GBB_W8_P_TRANS_SONST,
        "waermebruecken" => MyResource.Resource.GBB_W8_P_WB,
        "austausch.nachbarzonen" => MyResource.Resource.GBB_W8_P_NACHBAR,
        "lueftung.kalender" => MyResource.Resource.GBB_W8_P_LUEFT_KAL,
        "lueftung.zonen" => MyResource.Resource.GBB_W8_P_LUEFT_ZONEN,
        "innere.konstant" => MyResource.Resource.GBB_W8_P_INNERE_KONST,
        "solar.nord" => Davon(MyResource.Resource.GBB_W8_ORI_NORD),
        "solar.ost" => Davon(MyResource.Resource.GBB_W8_ORI_OST),
        "solar.sued" => Davon(MyResource.Resource.GBB_W8_ORI_SUED),
        "solar.west" => Davon(MyResource.Resource.GBB_W8_ORI_WEST),
        "solar.horizontal" => Davon(MyResource.Resource.GBB_W8_ORI_HORIZONTAL),
        _ => schluessel
    };

    /// <summary>
    /// Wraps an orientation name in the "of which" resource text, so orientation rows read as parts
    /// of the solar gains.
    /// </summary>
    static string Davon(string orientierung) =>
        string.Format(C, MyResource.Resource.GBB_SIM_P_SOLAR_DAVON, orientierung);

    /// <summary>
    /// Maps the stand to the data-stand value used for styling; every value other than the two
    /// named ones becomes "neu".
    /// </summary>
    static string Standmerkmal(Bilanzstand s) => s switch
    {
        Bilanzstand.Heute => "heute",
        Bilanzstand.HeuteStunden => "stunden",
        _ => "neu"
    };

    /// <summary>
    /// The text follows the same mapping as Standmerkmal, so marker and style always agree.
    /// </summary>
    static string Standtext(Bilanzstand s) => s switch
    {
        Bilanzstand.Heute => MyResource.Resource.GBB_SIM_MK_HEUTE,
        Bilanzstand.HeuteStunden => MyResource.Resource.GBB_SIM_MK_HEUTE_STUNDEN,
        _ => MyResource.Resource.GBB_SIM_MK_NEU
    };

    // --- Huelle ---

    static string Arttext(string art) => art switch
    {
        "fenster" => MyResource.Resource.GBB_SIM_ART_FENSTER,
        "dach" => MyResource.Resource.GBB_SIM_ART_DACH,
        "wand" => MyResource.Resource.GBB_SIM_ART_WAND,
        "erdreich" => MyResource.Resource.GBB_SIM_ART_ERDREICH,
        "sonstiges" => MyResource.Resource.GBB_W8_ART_SONSTIGES,
        _ => art
    };

    // --- Sommeruebersicht ---

    sealed record Sommerzeile(
        string Name, double? Kh, double? Grenze, int? S0, int? S2, int? S4);

    /// <summary>
    /// Die Übertemperatur-Zeilen je Zone, und ohne Zonen die eine
    /// Gebäudezeile.
    /// </summary>
    IEnumerable<Sommerzeile> Sommerzeilen =>
        Daten.Zonen.Count <= 0
            ? [new Sommerzeile(MyResource.Resource.GBB_SIM_GEBAEUDE,
                Daten.UebertemperaturKh, Daten.UebertemperaturGrenzwertKh,
                Daten.UebertemperaturStunden0H, Daten.UebertemperaturStunden2H,
                Daten.UebertemperaturStunden4H)]
            : Daten.Zonen.Select(z => new Sommerzeile(z.Name,
                z.UebertemperaturKh, z.UebertemperaturGrenzwertKh,
                z.UebertemperaturStunden0H, z.UebertemperaturStunden2H,
                z.UebertemperaturStunden4H));

    /// <summary>
    /// Die Stunden auf die drei Zeitfenster in einer Spalte.
    /// </summary>
    static string Stunden024(int? s0, int? s2, int? s4) =>
        s0 != null || s2 != null || s4 != null
            ? $"{Z0(s0)} / {Z0(s2)} / {Z0(s4)}"
            : "—";

    /// <summary>
    /// Die Ampel: die Grenze gehört noch zur grünen Stelle, darüber wird
    /// sie rot.
    /// </summary>
    static (string Punkt, string Beschriftung) Ampel(double? kh, double? grenze)
        => kh is { } k && grenze is { } g && g > 0
            ? k <= g
                ? ("gruen", MyResource.Resource.GBB_SIM_AMPEL_OK)
                : ("rot", MyResource.Resource.GBB_SIM_AMPEL_UEBER)
            : ("", "—");

    // --- Monatsuebersicht ---
    // Je Zeile zwölf Monatswerte und die Jahressumme; eine Zeile bleibt offen,
    // wenn einer ihrer Posten keine zwölf Monatswerte kennt.
    sealed record Monatszeile(
        string Schluessel, string Text, IReadOnlyList<double>? Werte, double? Jahr,
        bool Temperatur = false, bool Unter = false);

    /// <summary>
    /// Yields the rows in a fixed display order. Orientation rows come right after the solar sum,
    /// and room temperature comes last.
    /// </summary>
    IEnumerable<Monatszeile> Monatszeilen
    {
        get
        {
            // Each Summenzeile call collects the matching items from the current Bilanz, so the
            // month table follows the selected zone.
            yield return Summenzeile("heizwaerme", MyResource.Resource.GBB_SIM_M_HEIZ, "heizwaerme");
            yield return Summenzeile("transmission", MyResource.Resource.GBB_SIM_M_TRANS, GebaeudeBilanzschluessel.TRANSMISSION);
            yield return Summenzeile("lueftung", MyResource.Resource.GBB_SIM_M_LUEFT, GebaeudeBilanzschluessel.LUEFTUNG_ALLE);
            yield return Summenzeile("solar", MyResource.Resource.GBB_SIM_M_SOLAR, "solar");
            // Orientation rows with fewer than twelve monthly values are skipped rather than shown
            // as open rows.
            foreach (GebaeudeBilanzposten o in SolarOrientierungen)
            {
                IReadOnlyList<double>? werte = o.MonateKwh;
                if (werte is { Count: >= 12 })
                {
                    yield return new Monatszeile(o.Schluessel, Postentext(o.Schluessel),
                        werte, werte.Sum(), Unter: true);
                }
            }
            yield return Summenzeile("innere", MyResource.Resource.GBB_SIM_M_INNERE, GebaeudeBilanzschluessel.INNERE);
            yield return Summenzeile("kuehlung", MyResource.Resource.GBB_SIM_M_KUEHL, "kuehlung");
            // Room temperature comes from the building data and not from the selected zone. Fewer
            // than twelve values leave the row open, while the year cell still shows the mean
            // temperature.
            IReadOnlyList<double> monate = Daten.RaumtemperaturMonatC;
            yield return new Monatszeile(
                "raumtemperatur", MyResource.Resource.GBB_SIM_M_RAUM,
                monate.Count >= 12 ? monate : null, Daten.MittlereRaumtemperaturC,
                Temperatur: true);
        }
    }

    /// <summary>
    /// Die Monatssummen der genannten Bilanzposten.
    /// </summary>
    Monatszeile Summenzeile(string schluessel, string text, params string[] posten)
    {
        // Matches items whose key is in the given list, so one row can add several items, such as
        // all transmission keys.
        List<GebaeudeBilanzposten> gefunden = Bilanz.Where(b => posten.Contains(b.Schluessel)).ToList();
        // No matching item, or one item with fewer than twelve months, gives an open row whose
        // cells all show a dash; the row is never partly filled.
        if (gefunden.Count == 0 || gefunden.Any(b => b.MonateKwh is not { Count: >= 12 }))
        {
            return new Monatszeile(schluessel, text, null, null);
        }

        // Adds up each month across the items, for example January 300 plus 200 kWh gives 500.
        // Only the first twelve values of each item are used.
        double[] werte = Enumerable.Range(0, 12)
            .Select(m => gefunden.Sum(b => b.MonateKwh![m]))
            .ToArray();
        // The year value is the sum of the twelve monthly sums.
        return new Monatszeile(schluessel, text, werte, werte.Sum());
    }
}
