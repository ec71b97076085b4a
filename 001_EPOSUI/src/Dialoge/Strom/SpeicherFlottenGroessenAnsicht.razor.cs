/*
 * Renders a Blazor component for a fleet sizing result. It shows a header with the statement and
 * the recommendation, then either the selected unit's grid picture with its column and row cuts
 * and an optional detail picture, or the piece-count picture, and below that a sortable,
 * filterable candidate table. OnParametersSet resets selection, sort and filter state only when a
 * different result object arrives, and then calls Zeichnen. Zeichnen rebuilds the drawing models
 * but skips the rebuild when its cache key is unchanged. The unit picker, the sliders and the
 * switches registered with the cascading Ergebnisanzeige all write the selected indices and call
 * Zeichnen, while sorting and filtering go through the shared Katalogfilterstand and Filtern.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Simulation;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>Größen- und Raster‑Suche: das Raster je Einheit mit seinen Schnitten (bzw. der Stückzahlverlauf)
/// und die gefundenen Kandidaten als sortier- und filterbare Liste.</summary>
public class SpeicherFlottenGroessenAnsicht : ComponentBase, IDisposable
{
    /// <summary>
    /// The result being shown. OnParametersSet compares it by reference, so only a new object
    /// resets selection and filters; changing an object in place does not. When it is null, only
    /// the empty-state paragraph is rendered.
    /// </summary>
    [Parameter] public SpeicherEngine.FlottenAuslegungErgebnis Ergebnis { get; set; } = default!;

    /// <summary>
    /// Receives the candidate whose adopt button was pressed. Without a delegate, every adopt
    /// button is rendered disabled.
    /// </summary>
    [Parameter] public EventCallback<FlottenKandidatZusammenfassung> KandidatUebernehmen { get; set; }

    /// <summary>CSV‑Vergleich der angezeigten Auslegung anfordern.</summary>
    [Parameter] public EventCallback Csv { get; set; }

    /// <summary>
    /// Wraps Csv in a callback bound to this component so it can be handed to DiagrammSvg. Without
    /// a handler it yields the default callback.
    /// </summary>
    private EventCallback CsvVergleich
        => Csv.HasDelegate ? EventCallback.Factory.Create(this, () => Csv.InvokeAsync()) : default;

    /// <summary>Ob der CSV‑Vergleich am Bild angeboten wird – dann entfällt die eigene Schaltfläche.</summary>
    private bool VergleichAmBild => Methode != SpeicherEngine.FlottenSuchmethode.Stueckzahl
        ? _raster is { IstLeer: false }
        : _stueckmodell is not null || _stueckrastermodell is not null;

    /// <summary>Die Zahl der Einheiten; ab zwei gibt es eine Einheitenwahl.</summary>
    [Parameter] public int Einheiten { get; set; } = 1;

    /// <summary>Die Suchmethode, nach der die Ergebnisanzeige gezeichnet wird.</summary>
    [Parameter] public SpeicherEngine.FlottenSuchmethode Methode { get; set; } = SpeicherEngine.FlottenSuchmethode.Raster;

    /// <summary>
    /// Holds the sort column, the sort direction and the filter expression of each column. It is
    /// created once and reset in OnParametersSet rather than replaced.
    /// </summary>
    private readonly Katalogfilterstand _stand = new();
    /// <summary>
    /// Grid data for the currently selected unit. It is set to Leer in piece-count mode, and
    /// Rasterdaten may also return an empty grid.
    /// </summary>
    private FlottenRasterdaten _raster = FlottenRasterdaten.Leer;
    /// <summary>
    /// All candidate rows of the current result; Zeilen is the subset that Filtern leaves after
    /// filtering and sorting.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _alle = Array.Empty<Katalogfilterzeile>();
    private IReadOnlyList<Katalogfilterzeile> Zeilen { get; set; } = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Cache key of the last drawn models: "STUECK" in piece-count mode, "unit|column|row" in grid
    /// mode. An empty value forces the next Zeichnen to rebuild.
    /// </summary>
    private string _schluessel = "";
    /// <summary>
    /// Key of the column whose filter popup is open, or empty when none is open; because it holds a
    /// single key, at most one popup is open at a time.
    /// </summary>
    private string _offen = "";
    private int _einheit = -1;   // -1 = Summe
    private int _spalte = -1;    // -1 = beste Stelle
    /// <summary>
    /// Like _spalte, -1 lets Zeichnen place the row at the best position; after Zeichnen has drawn
    /// a non-empty grid, both indices lie within their axes.
    /// </summary>
    private int _zeile = -1;

    /// <summary>Die gewählte Einheit und Stelle im Raster.</summary>
    public int GewaehlteEinheit => _einheit;
    /// <summary>
    /// Axis values at the selected indices, or NaN when an index lies outside its axis, as it does
    /// at -1.
    /// </summary>
    public double GewaehlterSpaltenwert => Achsenwert(_raster.Spaltenwerte, _spalte);
    public double GewaehlterZeilenwert => Achsenwert(_raster.Zeilenwerte, _zeile);

    /// <summary>
    /// Example: for the axis {10, 20, 30}, stelle 2 gives 30, while stelle 3 or -1 gives NaN.
    /// </summary>
    private static double Achsenwert(IReadOnlyList<double> achse, int stelle)
        => stelle >= 0 && stelle < achse.Count ? achse[stelle] : double.NaN;

    /// <summary>Der Auslegungsmodus des gezeichneten Rasters.</summary>
    public FlottenAuslegungsmodus Achsenmodus => _raster.Modus;

    /// <summary>Ob zur gewählten Einheit ein Ausschnitt gezeichnet ist.</summary>
    public bool HatAusschnitt => _ausschnittmodell is not null;

    /// <summary>Die zuletzt gezeigten Kandidatenzeilen.</summary>
    public IReadOnlyList<Katalogfilterzeile> SichtbareZeilen => Zeilen;

    /// <summary>
    /// Current culture for the formatted resource texts; the picture keys and the slider parsing
    /// use the invariant culture instead.
    /// </summary>
    private static System.Globalization.CultureInfo Kultur => System.Globalization.CultureInfo.CurrentCulture;

    private Katalogfilterprofil? _profil;
    /// <summary>
    /// The column profile is fetched once per component instance and then cached; it defines both
    /// the table columns and the rules Filtern applies.
    /// </summary>
    private Katalogfilterprofil Profil => _profil ??= SpeicherFlottenAnzeigeCtrl.Kandidatenprofil();
    /// <summary>
    /// The result for which the state was last initialized; it is compared by reference.
    /// </summary>
    private SpeicherEngine.FlottenAuslegungErgebnis? _gezeichnet;

    /// <summary>
    /// Without a result, only the empty-state paragraph is rendered; otherwise header, pictures and
    /// candidate list are rendered in that order. Sequence numbers are written by hand and each
    /// helper keeps its own range, so any new element needs numbers that are not yet used.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-flotte-groessen");
        if (Ergebnis is null)
        {
            Absatz(builder, 2, "epos-flotte-leer", Resource.FLOTTE_GROESSEN_LEER);
        }
        else
        {
            Kopf(builder);
            Bilder(builder);
            Kandidatenliste(builder);
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Uses the three sequence numbers stelle, stelle+1 and stelle+2, which is why callers space
    /// their calls at least three apart (for example 8, 12, 16).
    /// </summary>
    private static void Absatz(RenderTreeBuilder builder, int stelle, string klasse, string? text)
    {
        builder.OpenElement(stelle, "p");
        builder.AddAttribute(stelle + 1, "class", klasse);
        builder.AddContent(stelle + 2, text);
        builder.CloseElement();
    }

    /// <summary>
    /// After the title and the fixed hint texts, it shows either a hint banner when the null
    /// variant won or the recommendation paragraph, never both.
    /// </summary>
    private void Kopf(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Gruppenkopf>(5);
        builder.AddComponentParameter(6, "Titel", Resource.FLOTTE_GROESSEN_TITEL);
        builder.CloseComponent();
        Absatz(builder, 8, "epos-flotte-hinweis", Resource.FLOTTE_GROESSEN_UNTERTITEL);
        Absatz(builder, 12, "epos-flotte-hinweis", Ergebnis.Aussage);
        Absatz(builder, 16, "epos-flotte-hinweis", Resource.FLOTTE_GROESSEN_ENDLICHES_RASTER);
        if (Ergebnis.NullvarianteGewonnen)
        {
            builder.OpenComponent<Warnbanner>(19);
            builder.AddComponentParameter(20, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(21, "Text", Resource.FLOTTE_EMPF_NULLVARIANTE);
            builder.CloseComponent();
        }
        else
        {
            Absatz(builder, 22, "epos-flotte-hinweis", Empfehlung);
        }
    }

    /// <summary>
    /// In piece-count mode it prefers the piece-count curve, falls back to the piece-count grid,
    /// and otherwise shows the no-grid note. In grid mode an empty grid also yields that note. Each
    /// branch uses distinct sequence numbers.
    /// </summary>
    private void Bilder(RenderTreeBuilder builder)
    {
        if (Methode == SpeicherEngine.FlottenSuchmethode.Stueckzahl)
        {
            if (_stueckmodell is not null)
                Stueckbild(builder, 25, _stueckmodell, "flotte-stueckzahl", Resource.FLOTTE_STUECK_BILD_ALT);
            else if (_stueckrastermodell is not null)
                Stueckbild(builder, 32, _stueckrastermodell, "flotte-stueckraster", Resource.FLOTTE_STUECK_RASTER_ALT);
            else
                Absatz(builder, 39, "epos-flotte-hinweis", Resource.FLOTTE_GROESSEN_KEIN_RASTER);
        }
        else if (_raster.IstLeer)
        {
            Absatz(builder, 42, "epos-flotte-hinweis", Resource.FLOTTE_GROESSEN_KEIN_RASTER);
        }
        else
        {
            Rasterbilder(builder);
        }
    }

    /// <summary>
    /// A section holding one DiagrammSvg with CSV export. It uses stelle to stelle+6, so the calls
    /// at 25 and 32 do not overlap.
    /// </summary>
    private void Stueckbild(RenderTreeBuilder builder, int stelle, Zeichenmodell modell, string kennung, string bezeichnung)
    {
        builder.OpenElement(stelle, "section");
        builder.AddAttribute(stelle + 1, "class", "epos-simerg-block");
        builder.OpenComponent<DiagrammSvg>(stelle + 2);
        builder.AddComponentParameter(stelle + 3, "Modell", modell);
        builder.AddComponentParameter(stelle + 4, "Kennung", kennung);
        builder.AddComponentParameter(stelle + 5, "CsvExport", EventCallback.Factory.Create(this, CsvVergleich));
        builder.AddComponentParameter(stelle + 6, "Bezeichnung", bezeichnung);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Like Stueckbild but without a section wrapper and without CSV export; it is used for the cut
    /// and detail pictures. The model may be null. It uses four sequence numbers.
    /// </summary>
    private static void Bild(RenderTreeBuilder builder, int stelle, Zeichenmodell? modell, string kennung, string bezeichnung)
    {
        builder.OpenComponent<DiagrammSvg>(stelle);
        builder.AddComponentParameter(stelle + 1, "Modell", modell);
        builder.AddComponentParameter(stelle + 2, "Kennung", kennung);
        builder.AddComponentParameter(stelle + 3, "Bezeichnung", bezeichnung);
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds two parts. The left column holds the optional unit picker, the grid picture, its
    /// footnote and the detail picture. The right section holds two sliders and the column and row
    /// cut pictures.
    /// </summary>
    private void Rasterbilder(RenderTreeBuilder builder)
    {
        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "epos-flotte-groessen-bilder");

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "epos-flotte-groessen-spalte");
        builder.OpenElement(49, "section");
        builder.AddAttribute(50, "class", "epos-simerg-block");
        // The unit picker appears only with more than one unit; its entries come from
        // Einheitenwahl, with the sum at -1.
        if (Einheiten > 1)
        {
            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "epos-flotte-groessen-steuerung");
            builder.OpenComponent<Auswahlfeld>(53);
            builder.AddComponentParameter(54, "Bezeichnung", Resource.FLOTTE_GROESSEN_LBL_EINHEIT);
            builder.AddComponentParameter(55, "Eintraege", Einheitenwahl);
            builder.AddComponentParameter(56, "Auswahl", (int?)_einheit);
            builder.AddComponentParameter(57, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, EinheitGesetzt));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.OpenComponent<DiagrammSvg>(58);
        builder.AddComponentParameter(59, "Modell", _rastermodell);
        // The picture key contains the unit key ("gesamt" for the sum), so each unit gets its own
        // picture identity.
        builder.AddComponentParameter(60, "Kennung", "flotte-raster-" + Einheitenkennung);
        builder.AddComponentParameter(61, "CsvExport", EventCallback.Factory.Create(this, CsvVergleich));
        builder.AddComponentParameter(62, "Bezeichnung", Rasterbeschreibung);
        builder.CloseComponent();
        // The footnote appears only when a grid model was drawn and its text is not empty.
        if (_rastermodell is not null && !string.IsNullOrEmpty(_rasterzusatz))
            Absatz(builder, 63, "epos-flotte-hinweis", _rasterzusatz);
        builder.CloseElement();
        if (_ausschnittmodell is not null)
        {
            builder.OpenElement(66, "section");
            builder.AddAttribute(67, "class", "epos-simerg-block");
            Bild(builder, 68, _ausschnittmodell, "flotte-ausschnitt-" + Einheitenkennung, Ausschnittalt);
            Absatz(builder, 73, "epos-flotte-hinweis", Ausschnittsatz);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(77, "section");
        builder.AddAttribute(78, "class", "epos-simerg-block");
        builder.OpenElement(79, "div");
        builder.AddAttribute(80, "class", "epos-flotte-groessen-steuerung");
        // The slider maximum is the axis length minus one, so 5 column values give a range of
        // 0..4. Each Schieber call uses stelle to stelle+21, hence the calls at 81 and 104.
        Schieber(builder, 81, Spaltenschieber, _raster.Spaltenwerte.Count - 1, _spalte, Spaltentext, SpalteGesetzt);
        Schieber(builder, 104, Zeilenschieber, _raster.Zeilenwerte.Count - 1, _zeile, Zeilentext, ZeileGesetzt);
        builder.CloseElement();
        // The key includes unit and index, for example "flotte-schnitt-spalte-gesamt-3" for the
        // sum at column 3.
        Bild(builder, 127, _spaltenmodell, "flotte-schnitt-spalte-" + Einheitenkennung + "-" + _spalte.ToString(), Spaltenbeschreibung);
        Bild(builder, 132, _zeilenmodell, "flotte-schnitt-zeile-" + Einheitenkennung + "-" + _zeile.ToString(), Zeilenbeschreibung);
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// A labelled range input whose formatted value is both read out through aria-valuetext and
    /// shown in a span hidden from assistive technology. It listens to onchange, which fires when
    /// the value is committed rather than on each step while dragging.
    /// </summary>
    private void Schieber(RenderTreeBuilder builder, int stelle, string bezeichnung, int hoechstwert, int wert,
        string werttext, Action<ChangeEventArgs> gesetzt)
    {
        builder.OpenElement(stelle, "label");
        builder.AddAttribute(stelle + 1, "class", "epos-feld epos-flotte-groessen-schieber");
        builder.OpenElement(stelle + 2, "span");
        builder.AddAttribute(stelle + 3, "class", "epos-feld-text");
        builder.AddContent(stelle + 4, bezeichnung);
        builder.CloseElement();
        builder.OpenElement(stelle + 6, "span");
        builder.AddAttribute(stelle + 7, "class", "epos-feld-zeile");
        builder.OpenElement(stelle + 8, "input");
        builder.AddAttribute(stelle + 9, "type", "range");
        builder.AddAttribute(stelle + 10, "min", "0");
        builder.AddAttribute(stelle + 11, "max", hoechstwert);
        builder.AddAttribute(stelle + 12, "step", "1");
        builder.AddAttribute(stelle + 13, "value", wert);
        builder.AddAttribute(stelle + 14, "aria-label", bezeichnung);
        builder.AddAttribute(stelle + 15, "aria-valuetext", werttext);
        builder.AddAttribute(stelle + 16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, gesetzt));
        builder.CloseElement();
        builder.OpenElement(stelle + 18, "span");
        builder.AddAttribute(stelle + 19, "class", "epos-flotte-groessen-wert");
        builder.AddAttribute(stelle + 20, "aria-hidden", "true");
        builder.AddContent(stelle + 21, werttext);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders a toolbar with the hit count and a reset button that appears only while the filter
    /// state is set. Then comes the table, with one header per profile column plus an action column
    /// and one body row per visible row. An empty-result note follows, and last the CSV button when
    /// the picture does not already offer the export.
    /// </summary>
    private void Kandidatenliste(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Gruppenkopf>(136);
        builder.AddComponentParameter(137, "Titel", Resource.FLOTTE_GROESSEN_TITEL_KANDIDATEN);
        builder.CloseComponent();

        builder.OpenElement(138, "div");
        builder.AddAttribute(139, "class", "epos-flotte-groessen-leiste");
        builder.OpenElement(140, "span");
        builder.AddAttribute(141, "class", "epos-flotte-hinweis");
        builder.AddContent(142, Trefferzeile);
        builder.CloseElement();
        if (_stand.Gesetzt)
        {
            builder.OpenElement(143, "button");
            builder.AddAttribute(144, "type", "button");
            builder.AddAttribute(145, "class", "epos-simerg-knopf");
            builder.AddAttribute(146, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FilterZurueck));
            builder.AddContent(147, Resource.FLOTTE_GROESSEN_FILTER_ZURUECK);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(148, "div");
        builder.AddAttribute(149, "class", "epos-raster-huelle");
        builder.OpenElement(150, "table");
        builder.AddAttribute(151, "class", "epos-raster epos-flotte-groessen-tabelle");
        builder.OpenElement(152, "thead");
        builder.OpenElement(153, "tr");
        // The last two columns pass rechtsbuendig to their filter popup; with 6 columns these are
        // indices 4 and 5.
        for (var i = 0; i < Profil.Spalten.Count; i++)
            Spaltenkopf(builder, Profil.Spalten[i], i >= Profil.Spalten.Count - 2);
        builder.OpenElement(206, "th");
        builder.AddAttribute(207, "scope", "col");
        builder.AddAttribute(208, "class", "epos-zellenaktionen");
        builder.AddContent(209, Resource.FLOTTE_GROESSEN_SP_AKTION);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(211, "tbody");
        foreach (var zeile in Zeilen)
            Kandidatenzeile(builder, zeile);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The note appears below the table when no row passes the filters or there are no
        // candidates at all.
        if (Zeilen.Count == 0)
            Absatz(builder, 235, "epos-katalog-leer", Resource.FLOTTE_GROESSEN_KEIN_TREFFER);

        // The own CSV button appears only when a handler exists and VergleichAmBild is false, so
        // the comparison is offered in one place only.
        if (Csv.HasDelegate && !VergleichAmBild)
        {
            builder.OpenElement(238, "div");
            builder.AddAttribute(239, "class", "epos-simerg-schalter");
            builder.OpenElement(240, "button");
            builder.AddAttribute(241, "type", "button");
            builder.AddAttribute(242, "class", "epos-simerg-knopf");
            builder.AddAttribute(243, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Csv.InvokeAsync()));
            builder.AddContent(244, Resource.FLOTTE_BTN_CSV_VERGLEICH);
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Builds a th with aria-sort. Sortable columns get a button that calls Sortieren. Filterable
    /// columns get a funnel button that toggles the popup, and the Spaltenfilter itself while that
    /// column is open. The numbers 154 to 205 repeat for every column of the loop.
    /// </summary>
    private void Spaltenkopf(RenderTreeBuilder builder, Katalogspalte spalte, bool rechtsbuendig)
    {
        builder.OpenElement(154, "th");
        builder.AddAttribute(155, "scope", "col");
        builder.AddAttribute(156, "class", Spaltenklasse(spalte));
        builder.AddAttribute(157, "aria-sort", Sortierlage(spalte));
        builder.OpenElement(158, "div");
        builder.AddAttribute(159, "class", "epos-spaltenkopf");
        if (spalte.Sortierbar)
        {
            builder.OpenElement(160, "button");
            builder.AddAttribute(161, "type", "button");
            builder.AddAttribute(162, "class", "epos-spaltenkopf-titel");
            builder.AddAttribute(163, "title", Kurztext(Resource.FLOTTE_GROESSEN_SORTIEREN, spalte));
            builder.AddAttribute(164, "aria-label", Kurztext(Resource.FLOTTE_GROESSEN_SORTIEREN, spalte));
            builder.AddAttribute(165, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Sortieren(spalte)));
            builder.OpenElement(166, "span");
            builder.AddAttribute(167, "class", "epos-spaltenkopf-text");
            builder.AddContent(168, spalte.Kopftext);
            builder.CloseElement();
            builder.OpenElement(170, "span");
            builder.AddAttribute(171, "class", "epos-sortierpfeil");
            builder.AddAttribute(172, "aria-hidden", "true");
            builder.AddContent(173, Sortierzeichen(spalte));
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(174, "span");
            builder.AddAttribute(175, "class", "epos-spaltenkopf-text");
            builder.AddContent(176, spalte.Kopftext);
            builder.CloseElement();
        }
        if (spalte.Filterbar)
        {
            // Sets the funnel's look: filled with stroke width 2 when a filter is active, outline
            // only with 1.3 otherwise.
            var gefiltert = _stand.Gefiltert(spalte.Schluessel);
            builder.OpenElement(177, "button");
            builder.AddAttribute(178, "type", "button");
            builder.AddAttribute(179, "class", Trichterklasse(spalte));
            // bool.ToString yields "True" or "False", so the value is lowered to the "true" or
            // "false" form that ARIA expects.
            builder.AddAttribute(180, "aria-expanded", (_offen == spalte.Schluessel).ToString().ToLowerInvariant());
            builder.AddAttribute(181, "title", Trichtertext(spalte));
            builder.AddAttribute(182, "aria-label", Trichtertext(spalte));
            builder.AddAttribute(183, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Trichter(spalte)));
            builder.OpenElement(184, "svg");
            builder.AddAttribute(185, "class", "epos-trichter-bild");
            builder.AddAttribute(186, "viewBox", "0 0 16 16");
            builder.AddAttribute(187, "width", "14");
            builder.AddAttribute(188, "height", "14");
            builder.AddAttribute(189, "aria-hidden", "true");
            builder.AddAttribute(190, "focusable", "false");
            builder.OpenElement(191, "path");
            builder.AddAttribute(192, "d", "M1.5 2.5 h13 l-5 6 v5.5 l-3 1.5 v-7 z");
            builder.AddAttribute(193, "fill", gefiltert ? "currentColor" : "none");
            builder.AddAttribute(194, "stroke", "currentColor");
            builder.AddAttribute(195, "stroke-width", gefiltert ? "2" : "1.3");
            builder.AddAttribute(196, "stroke-linejoin", "round");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            if (_offen == spalte.Schluessel)
            {
                builder.OpenComponent<Spaltenfilter>(197);
                builder.AddComponentParameter(198, "Spaltenname", spalte.Kopftext);
                builder.AddComponentParameter(199, "Wert", _stand.Ausdruck(spalte.Schluessel));
                builder.AddComponentParameter(200, "Platzhalter", Platzhalter(spalte));
                builder.AddComponentParameter(201, "Hinweis", Hinweis(spalte));
                builder.AddComponentParameter(202, "TextLoeschen", Resource.FLOTTE_GROESSEN_FILTER_LOESCHEN);
                builder.AddComponentParameter(203, "RechtsBuendig", rechtsbuendig);
                // A changed expression is stored and the rows are filtered again; closing the
                // popup only clears _offen.
                builder.AddComponentParameter(204, "WertChanged", EventCallback.Factory.Create<string>(this, w => Filter(spalte, w)));
                builder.AddComponentParameter(205, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
                builder.CloseComponent();
            }
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Finds the candidate by row key via KandidatId with ordinal comparison. When no candidate
    /// matches, the row gets no marks and no class, and its adopt button is disabled.
    /// </summary>
    private void Kandidatenzeile(RenderTreeBuilder builder, Katalogfilterzeile zeile)
    {
        var kandidat = Kandidat(zeile.Schluessel);
        builder.OpenElement(212, "tr");
        builder.AddAttribute(213, "class", Zeilenklasse(kandidat));
        foreach (var spalte in Profil.Spalten)
        {
            builder.OpenElement(214, "td");
            builder.AddAttribute(215, "class", Spaltenklasse(spalte));
            builder.AddContent(216, zeile.Text(spalte.Schluessel));
            // Marks appear only in the column with key "KANDIDAT": the optimum badge when the
            // candidate is the same instance as BesterKandidat, and the idle badge when Arbeitslos
            // is set.
            if (spalte.Schluessel == "KANDIDAT" && kandidat is not null)
            {
                if (IstOptimum(kandidat))
                {
                    builder.OpenElement(217, "span");
                    builder.AddAttribute(218, "class", "epos-flotte-groessen-marke");
                    builder.AddContent(219, Resource.FLOTTE_GROESSEN_OPTIMUM);
                    builder.CloseElement();
                }
                if (kandidat.Arbeitslos)
                {
                    builder.OpenElement(220, "span");
                    builder.AddAttribute(221, "class", "epos-flotte-groessen-arbeitslos");
                    builder.AddAttribute(222, "title", Resource.FLOTTE_GROESSEN_ARBEITSLOS_TITEL);
                    builder.AddContent(223, Resource.FLOTTE_GROESSEN_ARBEITSLOS);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }
        builder.OpenElement(224, "td");
        builder.AddAttribute(225, "class", "epos-zellenaktionen");
        builder.OpenElement(226, "span");
        builder.AddAttribute(227, "class", "epos-zellenaktionen-inhalt");
        builder.OpenElement(228, "button");
        builder.AddAttribute(229, "type", "button");
        builder.AddAttribute(230, "class", "epos-simerg-knopf");
        // Disabled without a handler or without a candidate; Uebernehmen also ignores a null
        // candidate.
        builder.AddAttribute(231, "disabled", !KandidatUebernehmen.HasDelegate || kandidat is null);
        builder.AddAttribute(232, "title", Resource.FLOTTE_GROESSEN_BTN_UEBERNEHMEN_TITEL);
        builder.AddAttribute(233, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Uebernehmen(kandidat)));
        builder.AddContent(234, Resource.FLOTTE_GROESSEN_BTN_UEBERNEHMEN);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Runs on every parameter update. The full reset happens only for a new result reference,
    /// while Zeichnen runs each time so a changed Methode takes effect; its cache key avoids
    /// needless rebuilds.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Ein neues Ergebnis beginnt ohne Wahl und ohne Filter.
        if (!ReferenceEquals(_gezeichnet, Ergebnis))
        {
            _gezeichnet = Ergebnis;
            _einheit = -1;
            _spalte = -1;
            _zeile = -1;
            // Clearing the cache key makes Zeichnen rebuild the models for the new result, even in
            // piece-count mode where the key would otherwise still read "STUECK".
            _schluessel = "";
            _offen = "";
            _stand.Zuruecksetzen();
            _stand.Sortierspalte = "";
            _stand.Aufsteigend = true;
            // The rows of the new result must be in place before Filtern, which reads _alle.
            _alle = SpeicherFlottenAnzeigeCtrl.Kandidatenzeilen(Ergebnis);
            Filtern();
        }
        Zeichnen();
    }

    /// <summary>Zeichnet je nach Suchmethode das Raster der gewählten Einheit samt Schnitten oder den
    /// Stückzahlverlauf; die Reste der jeweils anderen Anzeige werden dafür zurückgesetzt.</summary>
    private void Zeichnen()
    {
        // Piece-count mode discards the grid and all grid models. If the key is already "STUECK",
        // the piece-count models are kept as they are.
        if (Methode == SpeicherEngine.FlottenSuchmethode.Stueckzahl)
        {
            _raster = FlottenRasterdaten.Leer;
            _rastermodell = null;
            _spaltenmodell = null;
            _zeilenmodell = null;
            _ausschnittmodell = null;
            if (string.Equals(_schluessel, SCHLUESSEL_STUECK, StringComparison.Ordinal)) return;
            _schluessel = SCHLUESSEL_STUECK;
            _stueckmodell = SpeicherFlottenAnzeigeCtrl.StueckzahlModell(Ergebnis, null);
            // Ohne Stückzahlverlauf bleibt das Stückzahlraster.
            _stueckrastermodell = _stueckmodell is null
                ? SpeicherFlottenAnzeigeCtrl.StueckzahlrasterModell(Ergebnis, null, null)
                : null;
            return;
        }
        // Grid mode discards both piece-count models.
        _stueckmodell = null;
        _stueckrastermodell = null;

        // Fetches the grid of the selected unit, where -1 stands for the sum.
        _raster = SpeicherFlottenAnzeigeCtrl.Rasterdaten(Ergebnis, _einheit);
        if (_raster.IstLeer)
        {
            // Noch nicht erprobt oder ohne zulässigen Kandidaten: nichts zu zeichnen.
            _schluessel = "";
            _rastermodell = null;
            _spaltenmodell = null;
            _zeilenmodell = null;
            _ausschnittmodell = null;
            return;
        }
        // Ohne eigene Wahl steht die beste Stelle im Raster.
        if (_spalte < 0) _spalte = Math.Max(_raster.BesteSpalte, 0);
        if (_zeile < 0) _zeile = Math.Max(_raster.BesteZeile, 0);
        // Clamping keeps the indices inside the axes, for example when the previous unit had
        // longer axes: _spalte 7 with 5 values becomes 4. The Math.Max above turns a best position
        // of -1 into 0.
        _spalte = Math.Clamp(_spalte, 0, _raster.Spaltenwerte.Count - 1);
        _zeile = Math.Clamp(_zeile, 0, _raster.Zeilenwerte.Count - 1);
        // Example: sum, column 2, row 0 gives "-1|2|0". An unchanged key returns without building
        // new models.
        var schluessel = _einheit + "|" + _spalte + "|" + _zeile;
        if (string.Equals(schluessel, _schluessel, StringComparison.Ordinal)) return;
        _schluessel = schluessel;
        _rastermodell = SpeicherFlottenAnzeigeCtrl.RasterModell(Ergebnis, _einheit, Einheitenname(_einheit));
        _rasterzusatz = SpeicherFlottenAnzeigeCtrl.Rasterfusszusatz(Ergebnis, _einheit);
        // The cuts are taken at the axis values of the chosen indices, not at the indices
        // themselves.
        _spaltenmodell = SpeicherFlottenAnzeigeCtrl.SchnittmodellBeiSpalte(Ergebnis, _raster.Spaltenwerte[_spalte], _einheit);
        _zeilenmodell = SpeicherFlottenAnzeigeCtrl.SchnittmodellBeiZeile(Ergebnis, _raster.Zeilenwerte[_zeile], _einheit);
        _ausschnittmodell = SpeicherFlottenAnzeigeCtrl.AusschnittModell(Ergebnis, _einheit);
    }

    private string? _rasterzusatz;

    private Zeichenmodell? _rastermodell;
    private Zeichenmodell? _spaltenmodell;
    private Zeichenmodell? _zeilenmodell;
    private Zeichenmodell? _ausschnittmodell;
    private Zeichenmodell? _stueckmodell;
    private Zeichenmodell? _stueckrastermodell;

    /// <summary>
    /// Cache key of piece-count mode; it cannot match a grid key, since those always contain "|".
    /// </summary>
    private const string SCHLUESSEL_STUECK = "STUECK";

    /// <summary>Der Bildschlüssel der gewählten Einheit.</summary>
    private string Einheitenkennung
        => _einheit >= 0 ? _einheit.ToString(CultureInfo.InvariantCulture) : "gesamt";

    /// <summary>
    /// Starts with the sum at -1, followed by the units 0 to Einheiten-1. For example, Einheiten 3
    /// gives four entries: -1, 0, 1, 2. A new list is built on each access.
    /// </summary>
    private IReadOnlyList<(int Stelle, string Bezeichnung)> Einheitenwahl
    {
        get
        {
            var wahl = new List<(int Stelle, string Bezeichnung)> { (-1, Resource.FLOTTE_GROESSEN_SUMME) };
            for (var i = 0; i < Einheiten; i++)
                wahl.Add((i, Einheitenname(i)));
            return wahl;
        }
    }

    /// <summary>
    /// The zero-based index is shown one-based, so index 0 is formatted as unit 1; the sum gets an
    /// empty name.
    /// </summary>
    private string Einheitenname(int stelle)
        => stelle >= 0 ? string.Format(Kultur, Resource.FLOTTE_GROESSEN_EINHEIT, stelle + 1) : "";

    /// <summary>
    /// A null selection means the sum. Column and row go back to -1, so the new unit starts at its
    /// own best position.
    /// </summary>
    private void EinheitGesetzt(int? wert)
    {
        _einheit = wert ?? -1;
        _spalte = -1;
        _zeile = -1;
        Zeichnen();
    }

    private void SpalteGesetzt(ChangeEventArgs e)
    {
        // Reads the slider value, clamped by Stelle, and redraws; an unchanged position leaves the
        // cache key the same, so nothing is rebuilt.
        _spalte = Stelle(e, _raster.Spaltenwerte.Count);
        Zeichnen();
    }

    private void ZeileGesetzt(ChangeEventArgs e)
    {
        _zeile = Stelle(e, _raster.Zeilenwerte.Count);
        Zeichnen();
    }

    /// <summary>Die Ergebnisanzeige der Seite, bei der sich die Ansicht mit ihren Umschaltern meldet.</summary>
    [CascadingParameter] public Ergebnisanzeige? Anzeige { get; set; }

    /// <summary>
    /// Registers the method Anzeigeschalter rather than a ready-made list, so the switches are
    /// built from the state current at the time they are requested; Dispose unregisters.
    /// </summary>
    protected override void OnInitialized()
        => Anzeige?.Melden(this, Anzeigeschalter);

    public void Dispose() => Anzeige?.Abmelden(this);

    /// <summary>Die Umschalter der Ansicht: je Einheit (bei mehreren Einheiten) sowie je Spalten- und
    /// Zeilenstelle des Rasters.</summary>
    public IReadOnlyList<Anzeigeschalter> Anzeigeschalter()
    {
        var schalter = new List<Anzeigeschalter>();
        if (Ergebnis is null || Methode == SpeicherEngine.FlottenSuchmethode.Stueckzahl || _raster.IstLeer) return schalter;

        if (Einheiten > 1)
            foreach (var (stelle, bezeichnung) in Einheitenwahl)
                schalter.Add(Option(Resource.FLOTTE_GROESSEN_LBL_EINHEIT + ": " + bezeichnung,
                    () => _einheit == stelle, () => EinheitGesetzt(stelle)));

        for (var i = 0; i < _raster.Spaltenwerte.Count; i++)
        {
            // A for loop shares its variable across iterations, so without this copy every closure
            // would see the final value of i.
            var stelle = i;
            schalter.Add(Option(Spaltenschieber + ": " + SpeicherFlottenAnzeigeCtrl.Werttext(_raster.Spaltengroesse, _raster.Spaltenwerte[i]),
                () => _spalte == stelle, () => { _spalte = stelle; Zeichnen(); }));
        }

        for (var i = 0; i < _raster.Zeilenwerte.Count; i++)
        {
            var stelle = i;
            schalter.Add(Option(Zeilenschieber + ": " + SpeicherFlottenAnzeigeCtrl.Werttext(_raster.Zeilengroesse, _raster.Zeilenwerte[i]),
                () => _zeile == stelle, () => { _zeile = stelle; Zeichnen(); }));
        }

        return schalter;
    }

    /// <summary>Ein Umschalter, nach dessen Wahl die Ansicht neu gezeichnet wird.</summary>
    private Anzeigeschalter Option(string name, Func<bool> gewaehlt, Action waehlen)
        => EPOS.UI.Seiten.Simulation.Anzeigeschalter.Wahloption(name, gewaehlt, waehlen,
            () => InvokeAsync(StateHasChanged));

    /// <summary>Liest die Stelle eines Schiebers und hält sie zwischen 0 und der Achsenlänge.</summary>
    private static int Stelle(ChangeEventArgs e, int anzahl)
    {
        // Empty axis or text that is not an integer gives 0. Otherwise the value is clamped: "7"
        // with 5 values gives 4, and "-2" gives 0.
        if (anzahl <= 0) return 0;
        return int.TryParse(e.Value?.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var stelle)
            ? Math.Clamp(stelle, 0, anzahl - 1)
            : 0;
    }

    /// <summary>Die Schiebertexte und die vorgelesenen Werte der eingestellten Stelle je Achse.</summary>
    private string Spaltenschieber => SpeicherFlottenAnzeigeCtrl.Schiebertext(_raster.Spaltengroesse);
    private string Zeilenschieber => SpeicherFlottenAnzeigeCtrl.Schiebertext(_raster.Zeilengroesse);
    /// <summary>
    /// These pass the value from Achsenwert, so an index outside the axis hands NaN to Werttext.
    /// </summary>
    private string Spaltentext => SpeicherFlottenAnzeigeCtrl.Werttext(_raster.Spaltengroesse, Achsenwert(_raster.Spaltenwerte, _spalte));
    private string Zeilentext => SpeicherFlottenAnzeigeCtrl.Werttext(_raster.Zeilengroesse, Achsenwert(_raster.Zeilenwerte, _zeile));

    private string Rasterbeschreibung => SpeicherFlottenAnzeigeCtrl.Rasterbeschreibung(_raster.Modus);
    private string Spaltenbeschreibung => SpeicherFlottenAnzeigeCtrl.Schnittbeschreibung(_raster.Zeilengroesse, _raster.Spaltengroesse);
    /// <summary>
    /// The column cut is described by row and column quantity, whereas the row cut uses the
    /// opposite quantity of the grid mode together with the row quantity.
    /// </summary>
    private string Zeilenbeschreibung => SpeicherFlottenAnzeigeCtrl.Schnittbeschreibung(SpeicherFlottenAnzeigeCtrl.Gegengroesse(_raster.Modus), _raster.Zeilengroesse);
    private string Ausschnittalt => SpeicherFlottenAnzeigeCtrl.Ausschnitttitel(Ergebnis, _einheit);
    private string Ausschnittsatz => SpeicherFlottenAnzeigeCtrl.Ausschnittbeschreibung(Ergebnis, _einheit);

    /// <summary>Die Empfehlung nach dem besten Kandidaten.</summary>
    private string Empfehlung
        => Ergebnis?.BesterKandidat?.Zulaessig == true ? Resource.FLOTTE_EMPF_BESTE : Resource.FLOTTE_EMPF_KEINE_ZULAESSIGE;

    /// <summary>
    /// Rebuilds the visible rows from all rows using the profile and the current filter state. It
    /// is called after each new result, sort change, filter change and reset.
    /// </summary>
    private void Filtern() => Zeilen = Katalogfilter.Anwenden(Profil, _alle, _stand);

    /// <summary>
    /// Example: 12 visible rows out of 40 are formatted as the counts 12 and 40.
    /// </summary>
    private string Trefferzeile => string.Format(Kultur, Resource.FLOTTE_GROESSEN_TREFFER, Zeilen.Count, _alle.Count);

    /// <summary>
    /// After the sort state changes, the rows are filtered again so the new order shows.
    /// </summary>
    private void Sortieren(Katalogspalte spalte)
    {
        _stand.Sortieren(spalte.Schluessel);
        Filtern();
    }

    /// <summary>
    /// Clicking the funnel of the open column closes its popup; clicking another column's funnel
    /// moves the popup there.
    /// </summary>
    private void Trichter(Katalogspalte spalte) => _offen = _offen == spalte.Schluessel ? "" : spalte.Schluessel;

    private void Filter(Katalogspalte spalte, string ausdruck)
    {
        _stand.Setzen(spalte.Schluessel, ausdruck);
        Filtern();
    }

    private void Schliessen() => _offen = "";

    /// <summary>Setzt Sortierung und Filter zurück; alle Zeilen sind wieder sichtbar.</summary>
    private void FilterZurueck()
    {
        // Besides resetting the filter state, this also closes any open popup before filtering
        // again.
        _stand.Zuruecksetzen();
        _offen = "";
        Filtern();
    }

    /// <summary>
    /// A column that is not sorted shows the neutral double arrow; Sortierlage maps the same three
    /// states to the aria-sort values.
    /// </summary>
    private string Sortierzeichen(Katalogspalte spalte)
        => _stand.Sortierspalte != spalte.Schluessel ? "⇅" : _stand.Aufsteigend ? "▲" : "▼";

    private string Sortierlage(Katalogspalte spalte)
        => _stand.Sortierspalte != spalte.Schluessel ? "none" : _stand.Aufsteigend ? "ascending" : "descending";

    private string Trichterklasse(Katalogspalte spalte)
        => _stand.Gefiltert(spalte.Schluessel) ? "epos-trichter epos-trichter--gesetzt" : "epos-trichter";

    private string Trichtertext(Katalogspalte spalte)
        => Kurztext(_stand.Gefiltert(spalte.Schluessel) ? Resource.FLOTTE_GROESSEN_TRICHTER_GESETZT : Resource.FLOTTE_GROESSEN_TRICHTER, spalte);

    private static string Kurztext(string muster, Katalogspalte spalte)
        => string.Format(Kultur, muster, spalte.Kopftext);

    /// <summary>
    /// Number columns get the number placeholder and a hint, while text columns get the text
    /// placeholder and no hint.
    /// </summary>
    private static string Platzhalter(Katalogspalte spalte)
        => spalte.Art == Katalogspaltenart.Zahl ? Resource.FLOTTE_GROESSEN_PLATZHALTER_ZAHL : Resource.FLOTTE_GROESSEN_PLATZHALTER_TEXT;

    private static string Hinweis(Katalogspalte spalte)
        => spalte.Art == Katalogspaltenart.Zahl ? Resource.FLOTTE_GROESSEN_HINWEIS_ZAHL : "";

    private static string Spaltenklasse(Katalogspalte spalte)
        => spalte.Rechtsbuendig ? "epos-simerg-zahl" : "";

    private FlottenKandidatZusammenfassung? Kandidat(string schluessel)
        => Ergebnis?.Kandidaten.FirstOrDefault(x => string.Equals(x.KandidatId, schluessel, StringComparison.Ordinal));

    /// <summary>
    /// Compares by reference, so only the very instance held as BesterKandidat counts as the
    /// optimum.
    /// </summary>
    private bool IstOptimum(FlottenKandidatZusammenfassung? kandidat)
        => kandidat is not null && ReferenceEquals(kandidat, Ergebnis?.BesterKandidat);

    private string Zeilenklasse(FlottenKandidatZusammenfassung? kandidat)
    {
        // The optimum check comes before the admissibility check, so an optimum row is never
        // styled as blocked.
        if (kandidat is null) return "";
        if (IstOptimum(kandidat)) return "epos-flotte-groessen-optimum";
        if (!kandidat.Zulaessig) return "epos-flotte-groessen-gesperrt";
        return "";
    }

    /// <summary>
    /// Does nothing for a null candidate and otherwise passes the candidate to KandidatUebernehmen.
    /// </summary>
    private Task Uebernehmen(FlottenKandidatZusammenfassung? kandidat)
        => kandidat is not null ? KandidatUebernehmen.InvokeAsync(kandidat) : Task.CompletedTask;
}
