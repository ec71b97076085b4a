/*
 * Renders the overview tab of the building dialog as a Blazor component with a hand-built render
 * tree. When a working state is present, it shows key figures and, if available, the three level
 * shares as a bar and a list, all taken from GebaeudebereichDaten. A card lists up to five
 * messages, errors first, and each message with an area raises Springen with a
 * GebaeudeBereichssprung. Collapsible cards show the import origin, with a reload button, and the
 * building profile. OnParametersSetAsync turns the messages into a GebaeudebereichMarke and passes
 * it to MarkeGeaendert only when it differs from the one last reported, which is kept in
 * _gemeldet.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Bereichsübersicht als erster Reiter des Gebäudedialogs.
///
/// Oben stehen die Kennzahlen des Gebäudes und, sofern bestimmbar, die Anteile
/// der Kennzahlstufen als Balken. Darunter folgt eine eigene Karte für das, was
/// noch fehlt: Fehler vor Hinweisen, jeweils mit Sprung in ihren Bereich.
///
/// Außerhalb des Importzustands führt die Übersicht die Karte «Herkunft» mit
/// «Neu einlesen»; liegt ein Steckbrief vor, folgt dessen Karte.
///
/// Sie wertet nur aus: Die Zahlen liefert <see cref="GebaeudebereichDaten"/>, ihr
/// Format <see cref="GebaeudeArbeitsstand"/>.
/// </summary>
public class BereichUebersicht : ComponentBase
{
    /// <summary>So viele Zonennamen zeigt die Kurzliste; weitere stehen nur im Titel.</summary>
    public const int ZONEN_KURZ = 3;

    /// <summary>Es werden höchstens so viele Meldungen gezeigt.</summary>
    public const int HOECHSTENS = 5;

    /// <summary>Das Gebäude.</summary>
    [Parameter] public int IdProjekt { get; set; }
    [Parameter] public int IdGebaeude { get; set; }

    /// <summary>Der Arbeitsstand; <c>null</c>, solange das Gebäude noch nicht eingelesen ist.</summary>
    [Parameter] public GebaeudeArbeitsstand? Stand { get; set; }

    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Meldet den Bereichszustand für das Reiterkreuz.</summary>
    [Parameter] public EventCallback<GebaeudebereichMarke> MarkeGeaendert { get; set; }

    /// <summary>
    /// Springt aus einer Meldung unmittelbar in ihren Bereich und bei einzeln
    /// ansteuerbaren Meldungen zu deren Feld. Ohne diesen Rücksprung
    /// entfällt der Fuß der Karte.
    /// </summary>
    [Parameter] public EventCallback<GebaeudeBereichssprung> Springen { get; set; }

    /// <summary>Alle Meldungen des Gebäudes; die Karte zeigt sie an einer Stelle.</summary>
    [Parameter] public IReadOnlyList<GebaeudeMeldung> Meldungen { get; set; } = Array.Empty<GebaeudeMeldung>();

    /// <summary>Meldet die unterschiedliche Herkunft einzelner Angaben.</summary>
    [Parameter] public IReadOnlyList<string> Herkunftshinweise { get; set; } = Array.Empty<string>();

    /// <summary>Der Steckbrief des Gebäudes; ohne ihn entfällt seine Karte.</summary>
    [Parameter] public GebaeudeSteckbrief? Steckbrief { get; set; }

    /// <summary>
    /// Die Datei, aus der das Gebäude eingelesen wurde.
    /// </summary>
    [Parameter] public GebaeudeImportquelleAngabe? Importquelle { get; set; }

    /// <summary>Löst «Neu einlesen» aus.</summary>
    [Parameter] public EventCallback DateiNeuLesen { get; set; }

    /// <summary>Im Importzustand entfällt die Karte «Herkunft».</summary>
    [Parameter] public bool Importzustand { get; set; }

    /// <summary>Die Zusatzzeile im Kopf der Steckbrief-Karte.</summary>
    private string Steckbriefzusatz =>
        string.Join(" · ", new[]
        {
            Steckbrief?.Gebaeudeart ?? "",
            Steckbrief?.Baujahr ?? "",
            Resource.GEBG_UEB_RECHNUNG_NICHT,
        }.Where(s => s.Length > 0));

    /// <summary>Fehler zuerst, sonst in ihrer Reihenfolge; höchstens <see cref="HOECHSTENS"/>.</summary>
    private IEnumerable<GebaeudeMeldung> Gezeigte =>
        Meldungen.Select((m, i) => (Meldung: m, Reihe: i))
            .OrderBy(x => x.Meldung.Schwere == Markenart.Fehler ? 0 : 1)
            .ThenBy(x => x.Reihe)
            .Take(HOECHSTENS)
            .Select(x => x.Meldung);

    /// <summary>Worauf der Sprung aus der Karte zielt.</summary>
    private static string Sprungtext(GebaeudeMeldung m) =>
        m.Bereich == "huelle"
            ? Resource.GEBG_UEB_ZU_BAUTEILEN
            : string.IsNullOrEmpty(m.Anker) ? Resource.GEBG_UEB_ZUM_BEREICH : Resource.GEBG_UEB_ZUM_FELD;

    /// <summary>Die ersten <see cref="ZONEN_KURZ"/> Namen; weitere werden mit «…» angedeutet.</summary>
    public static string Zonenkurzliste(IEnumerable<string> namen)
    {
        // The names are materialised once, so the count and the first items come from a single
        // enumeration. Example: four names A, B, C, D give "A · B · C · …", while exactly three
        // give "A · B · C" with no ellipsis. An empty sequence gives an empty string.
        var liste = namen.ToList();
        var vorn = string.Join(" · ", liste.Take(ZONEN_KURZ));
        return liste.Count <= ZONEN_KURZ ? vorn : vorn + " · …";
    }

    /// <summary>
    /// Runs after every parameter update, so the mark always follows the current Meldungen list.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        // Any error makes the mark Fehler. Otherwise any message at all makes it Hinweis, and an
        // empty list makes it Vollstaendig. The second argument is always an empty string here.
        var marke = Meldungen.Any(h => h.Schwere == Markenart.Fehler)
            ? new GebaeudebereichMarke(Markenart.Fehler, "")
            : Meldungen.Count > 0
                ? new GebaeudebereichMarke(Markenart.Hinweis, "")
                : new GebaeudebereichMarke(Markenart.Vollstaendig, "");
        // Compares against the last reported mark using the type's own equality. A parent that
        // re-renders with unchanged messages therefore gets no repeated callback. On the first
        // call _gemeldet is null, so the first mark is always reported.
        if (marke == _gemeldet)
        {
            return;
        }
        // The field is updated before the await. If the callback makes the parent pass parameters
        // again, the nested call already sees the new mark and returns without reporting it twice.
        _gemeldet = marke;
        await MarkeGeaendert.InvokeAsync(marke);
    }

    /// <summary>
    /// The mark last sent through MarkeGeaendert; null until the first parameter update.
    /// </summary>
    private GebaeudebereichMarke? _gemeldet;

    /// <summary>
    /// Sequence numbers are fixed literals per call site, so Blazor's diff can match elements
    /// between renders. Inside the message loop the same numbers repeat for every item. Keep each
    /// number tied to its position when you reorder or insert elements.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Root container. Its CloseElement is the last statement of this method.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gebg-ueb");

        // Kopf mit Titel und Rechenweg
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-gebg-kopf");
        // The heading is always shown. The calculation-method line beside it appears only when a
        // working state exists.
        builder.OpenElement(4, "h2");
        builder.AddAttribute(5, "class", "epos-gebg-titel");
        builder.AddContent(6, Resource.GEBG_UEBERSICHT);
        builder.CloseElement();
        if (Stand != null)
        {
            // IstVdi6007 chooses between two resource texts for the method, and that text is
            // inserted into the GEBG_UEB_RECHENWEG pattern.
            var weg = Stand.IstVdi6007 ? Resource.GEBG_UEB_WEG_VDI6007 : Resource.GEBG_UEB_WEG_TAGESBILANZ;
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-gebg-kopfzeile epos-gebg-kopf-zusatz");
            builder.AddAttribute(9, "data-wert", "rechenweg");
            builder.AddContent(10, Format(Resource.GEBG_UEB_RECHENWEG, weg));
            builder.CloseElement();
        }
        builder.CloseElement();

        // Kennzahlen und Stufen
        if (Stand != null)
        {
            // Computed before any tile is opened, because whether the mean-U tile appears depends
            // on it having a value.
            var mittleresU = GebaeudebereichDaten.MittleresU(Stand);

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "epos-gebg-kacheln");
            builder.OpenElement(13, "dl");
            builder.AddAttribute(14, "class", "epos-gebg-kennzahlen");

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "epos-gebg-kennzahl");
            builder.AddAttribute(17, "data-kennzahl", "nutzflaeche");
            builder.OpenElement(18, "dt");
            builder.AddContent(19, Resource.GEBG_UEB_NUTZFLAECHE);
            builder.CloseElement();
            // These markup strings add whitespace text nodes between the elements, like the gaps
            // in a markup template. Removing them can change inline spacing.
            builder.AddMarkupContent(20, "\r\n                    ");
            builder.OpenElement(21, "dd");
            // Usable area with one decimal through the shared number format; the unit is appended
            // as a separate text node.
            builder.AddContent(22, Zahl(GebaeudebereichDaten.Nutzflaeche(Stand), 1));
            builder.AddMarkupContent(23, " m²");
            builder.CloseElement();
            builder.AddMarkupContent(24, "\r\n                    ");
            builder.OpenElement(25, "dd");
            builder.AddAttribute(26, "class", "epos-gebg-kennzahl-unter");
            // The subline says whether the area was summed from zones or belongs to the building
            // as a whole, depending on whether any zones exist.
            builder.AddContent(27, Stand.Zonen.Count > 0 ? Resource.GEBG_UEB_AUS_ZONEN : Resource.GEBG_UEB_DES_GEBAEUDES);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(28, "\r\n                ");

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "epos-gebg-kennzahl");
            builder.AddAttribute(31, "data-kennzahl", "volumen");
            builder.OpenElement(32, "dt");
            builder.AddContent(33, Resource.GEBG_UEB_VOLUMEN);
            builder.CloseElement();
            builder.AddMarkupContent(34, "\r\n                    ");
            builder.OpenElement(35, "dd");
            // Volume is nullable. Without a value the tile shows an em dash instead of a number
            // and unit.
            var volumen = GebaeudebereichDaten.Volumen(Stand);
            builder.AddContent(36, volumen.HasValue ? Zahl(volumen, 0) + " m³" : "—");
            builder.CloseElement();
            builder.AddMarkupContent(37, "\r\n                    ");
            builder.OpenElement(38, "dd");
            builder.AddAttribute(39, "class", "epos-gebg-kennzahl-unter");
            builder.AddContent(40, Resource.GEBG_UEB_BEHEIZT);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n                ");

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "epos-gebg-kennzahl");
            builder.AddAttribute(44, "data-kennzahl", "ht");
            // The label is raw markup so that the T can be set as a subscript.
            builder.AddMarkupContent(45, "<dt>H<sub>T</sub></dt>\r\n                    ");
            builder.OpenElement(46, "dd");
            // Transmission value with one decimal, in W/K.
            builder.AddContent(47, Zahl(GebaeudebereichDaten.HT(Stand), 1));
            builder.AddContent(48, " W/K");
            builder.CloseElement();
            builder.AddMarkupContent(49, "\r\n                    ");
            builder.OpenElement(50, "dd");
            builder.AddAttribute(51, "class", "epos-gebg-kennzahl-unter");
            builder.AddContent(52, Resource.GEBG_UEB_HT_UNTER);
            builder.CloseElement();
            builder.CloseElement();

            // The mean-U tile is rendered only when MittleresU returns a value, so the list holds
            // four or five tiles.
            if (mittleresU.HasValue)
            {
                builder.OpenElement(53, "div");
                builder.AddAttribute(54, "class", "epos-gebg-kennzahl");
                builder.AddAttribute(55, "data-kennzahl", "umittel");
                builder.OpenElement(56, "dt");
                builder.AddContent(57, Resource.GEBG_UEB_UMITTEL);
                builder.CloseElement();
                builder.AddMarkupContent(58, "\r\n                        ");
                builder.OpenElement(59, "dd");
                // Mean U-value with two decimals.
                builder.AddContent(60, Zahl(mittleresU.Value, 2));
                builder.AddMarkupContent(61, " W/(m²K)");
                builder.CloseElement();
                builder.AddMarkupContent(62, "\r\n                        ");
                builder.OpenElement(63, "dd");
                builder.AddAttribute(64, "class", "epos-gebg-kennzahl-unter");
                builder.AddContent(65, Resource.GEBG_UEB_UMITTEL_UNTER);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(66, "div");
            builder.AddAttribute(67, "class", "epos-gebg-kennzahl");
            builder.AddAttribute(68, "data-kennzahl", "zonen");
            builder.OpenElement(69, "dt");
            builder.AddContent(70, Resource.GEBG_UEB_ZONEN);
            builder.CloseElement();
            builder.AddMarkupContent(71, "\r\n                    ");
            builder.OpenElement(72, "dd");
            // Zone count formatted for the current UI culture.
            builder.AddContent(73, Stand.Zonen.Count.ToString(CultureInfo.CurrentCulture));
            builder.CloseElement();
            builder.AddMarkupContent(74, "\r\n                    ");
            builder.OpenElement(75, "dd");
            builder.AddAttribute(76, "class", "epos-gebg-kennzahl-unter epos-gebg-kennzahl-unter--kurz");
            // The full list goes into the title only when there are more than ZONEN_KURZ zones,
            // which is exactly when the short list ends in an ellipsis. With a null value Blazor
            // omits the attribute, so up to three zones get no tooltip.
            builder.AddAttribute(77, "title",
                Stand.Zonen.Count > ZONEN_KURZ ? string.Join(" · ", Stand.Zonen.Select(z => z.Bezeichner)) : null);
            // Null zone names count as empty text in the short list. Without any zones a fixed
            // text is shown instead of an empty line.
            builder.AddContent(78, Stand.Zonen.Count > 0
                ? Zonenkurzliste(Stand.Zonen.Select(z => z.Bezeichner ?? ""))
                : Resource.GEBG_UEB_OHNE_ZONEN);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // Stufenanteile can return null. In that case the whole level block, bar and list
            // alike, is left out. Each share is a fraction that is multiplied by 100 for display.
            var anteile = GebaeudebereichDaten.Stufenanteile(Stand);
            if (anteile is not null)
            {
                builder.OpenElement(79, "div");
                builder.AddAttribute(80, "class", "epos-gebg-vollstaendigkeit");
                builder.OpenElement(81, "span");
                builder.AddAttribute(82, "class", "epos-gebg-vollstaendigkeit-titel");
                builder.AddContent(83, Resource.GEBG_UEB_STUFEN);
                builder.CloseElement();
                builder.AddMarkupContent(84, "\r\n                    ");
                builder.OpenElement(85, "span");
                builder.AddAttribute(86, "class", "epos-gebg-stufenbalken");
                // The coloured bar is hidden from assistive technology, because the list below
                // gives the same shares as text.
                builder.AddAttribute(87, "aria-hidden", "true");
                builder.OpenElement(88, "span");
                builder.AddAttribute(89, "class", "epos-gebg-stufe-marke--a");
                // Example: a share of 0.456 gives the style "width:45.6%", while its list entry
                // shows "46 %".
                builder.AddAttribute(90, "style", Breite(anteile.A));
                builder.CloseElement();
                builder.AddMarkupContent(91, "\r\n                        ");
                builder.OpenElement(92, "span");
                builder.AddAttribute(93, "class", "epos-gebg-stufe-marke--b");
                builder.AddAttribute(94, "style", Breite(anteile.B));
                builder.CloseElement();
                builder.AddMarkupContent(95, "\r\n                        ");
                builder.OpenElement(96, "span");
                builder.AddAttribute(97, "class", "epos-gebg-stufe-marke--c");
                builder.AddAttribute(98, "style", Breite(anteile.C));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(99, "\r\n                    ");
                builder.OpenElement(100, "ul");
                builder.AddAttribute(101, "class", "epos-gebg-stufen");
                // Each row is a RenderFragment from Stufenzeile, embedded at this point with its
                // own sequence numbers.
                builder.AddContent(102, Stufenzeile("a", Resource.GEBG_UEB_STUFE_A, anteile.A));
                builder.AddMarkupContent(103, "\r\n                        ");
                builder.AddContent(104, Stufenzeile("b", Resource.GEBG_UEB_STUFE_B, anteile.B));
                builder.AddMarkupContent(105, "\r\n                        ");
                builder.AddContent(106, Stufenzeile("c", Resource.GEBG_UEB_STUFE_C, anteile.C));
                builder.CloseElement();
                builder.CloseElement();
            }

            // Closes the tile container opened at the start of the key-figure block. The level
            // block sits inside it.
            builder.CloseElement();
        }

        // Karte «Was fehlt»
        builder.OpenElement(107, "section");
        // The missing-items card is rendered whether or not a working state exists.
        builder.AddAttribute(108, "class", "epos-gebg-fehltkarte");
        builder.AddAttribute(109, "aria-label", Resource.GEBG_UEB_FEHLT);
        builder.OpenElement(110, "div");
        builder.AddAttribute(111, "class", "epos-gebg-fehltkarte-kopf");
        builder.OpenElement(112, "h3");
        builder.AddAttribute(113, "class", "epos-gebg-fehltkarte-titel");
        builder.AddContent(114, Resource.GEBG_UEB_FEHLT);
        builder.CloseElement();
        // The count line appears only when there are messages. It covers every message, even
        // though at most HOECHSTENS are listed.
        if (Meldungen.Count > 0)
        {
            // Any severity other than Fehler counts as a hint. Example: two errors and seven
            // others give the counts 2 and 7, while the list below shows only five entries.
            var fehler = Meldungen.Count(h => h.Schwere == Markenart.Fehler);
            var hinweise = Meldungen.Count(h => h.Schwere != Markenart.Fehler);
            builder.OpenElement(115, "span");
            builder.AddAttribute(116, "class", "epos-gebg-kopfzeile");
            builder.AddAttribute(117, "data-wert", "fehltzahl");
            builder.AddContent(118, Format(Resource.GEBG_UEB_FEHLT_ZAHL, fehler, hinweise));
            builder.CloseElement();
        }
        builder.CloseElement();

        // With no messages the card shows a single no-findings paragraph and neither a list nor a
        // footer.
        if (Meldungen.Count == 0)
        {
            builder.OpenElement(119, "p");
            builder.AddAttribute(120, "class", "epos-gebg-hinweis epos-gebg-fehlt-leer");
            builder.AddAttribute(121, "data-befund", "keiner");
            builder.AddContent(122, Resource.GEBG_UEB_OHNE_BEFUND);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(123, "ul");
            builder.AddAttribute(124, "class", "epos-gebg-fehlt");
            // Gezeigte sorts errors first and keeps the original order within each group. Example:
            // H1, F1, H2, F2, H3, H4, H5 become F1, F2, H1, H2, H3, and H4 and H5 are not shown.
            foreach (var meldung in Gezeigte)
            {
                var istFehler = meldung.Schwere == Markenart.Fehler;
                builder.OpenElement(125, "li");
                // The modifier class and the label below both depend only on whether the severity
                // is Fehler.
                builder.AddAttribute(126, "class", "epos-gebg-fehlt-zeile epos-gebg-fehlt-zeile--" + (istFehler ? "fehler" : "hinweis"));
                builder.AddAttribute(127, "data-bereich", meldung.Bereich);
                builder.AddAttribute(128, "data-kennung", meldung.Kennung);
                builder.OpenElement(129, "span");
                builder.AddAttribute(130, "class", "epos-gebg-fehlt-art");
                builder.AddContent(131, istFehler ? Resource.GEBG_UEB_FEHLER : Resource.GEBG_UEB_HINWEIS);
                builder.CloseElement();
                builder.AddMarkupContent(132, "\r\n                        ");
                builder.OpenElement(133, "span");
                builder.AddAttribute(134, "class", "epos-gebg-fehlt-text");
                builder.AddContent(135, meldung.Was);
                builder.CloseElement();
                // A message with an empty area gets no area label and no jump button. Only its
                // text is shown.
                if (meldung.Bereich.Length > 0)
                {
                    builder.OpenElement(136, "span");
                    builder.AddAttribute(137, "class", "epos-gebg-fehlt-bereich");
                    // The displayed area title comes from GebaeudeKatalogDialog.BereichTitel,
                    // looked up with the area key.
                    builder.AddContent(138, GebaeudeKatalogDialog.BereichTitel(meldung.Bereich));
                    builder.CloseElement();
                    builder.AddMarkupContent(139, "\r\n                            ");
                    builder.OpenElement(140, "button");
                    builder.AddAttribute(141, "type", "button");
                    builder.AddAttribute(142, "class", "epos-knopf epos-gebg-zumfeld");
                    // Without a Springen handler the button is still rendered but disabled. With
                    // the value false, Blazor omits the disabled attribute entirely.
                    builder.AddAttribute(143, "disabled", !Springen.HasDelegate);
                    // The lambda captures the foreach variable, which is a fresh variable for each
                    // iteration, so each button jumps to its own message. A null anchor is passed
                    // as an empty string.
                    builder.AddAttribute(144, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                        () => Springen.InvokeAsync(new GebaeudeBereichssprung(meldung.Bereich, meldung.Anker ?? string.Empty))));
                    // Button text: the area "huelle" always says "to components". Otherwise a
                    // message without an anchor says "to area" and one with an anchor says "to
                    // field".
                    builder.AddContent(145, Sprungtext(meldung));
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            // The footer button leads to the "pruefen" area with no anchor and is shown only when
            // a Springen handler is bound.
            if (Springen.HasDelegate)
            {
                builder.OpenElement(146, "div");
                builder.AddAttribute(147, "class", "epos-gebg-fehltkarte-fuss");
                builder.OpenElement(148, "button");
                builder.AddAttribute(149, "type", "button");
                builder.AddAttribute(150, "class", "epos-gebg-allemeldungen");
                builder.AddAttribute(151, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => Springen.InvokeAsync(new GebaeudeBereichssprung("pruefen", string.Empty))));
                builder.AddContent(152, Resource.GEBG_UEB_ALLE);
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        // Closes the missing-items section.
        builder.CloseElement();
        builder.AddMarkupContent(153, "\r\n\r\n    ");

        // Klappkarten «Herkunft» und «Steckbrief»
        builder.OpenElement(154, "div");
        builder.AddAttribute(155, "class", "epos-gebg-ueb-paar");
        // In the import state the origin card is left out entirely, so the pair container may hold
        // only the profile card, or nothing.
        if (!Importzustand)
        {
            // A native details element; since no open attribute is set, it starts collapsed and
            // the browser handles opening and closing.
            builder.OpenElement(156, "details");
            builder.AddAttribute(157, "class", "epos-gebg-klapp");
            builder.AddAttribute(158, "data-karte", "herkunft");
            builder.OpenElement(159, "summary");
            builder.AddAttribute(160, "class", "epos-gebg-klapp-kopf");
            builder.AddContent(161, Resource.GEBG_UEB_HERKUNFT);
            builder.OpenElement(162, "span");
            builder.AddAttribute(163, "class", "epos-gebg-klapp-zusatz");
            // The collapsed header shows the file name, or the no-source text when no import
            // source is given.
            builder.AddContent(164, Importquelle?.Dateiname ?? Resource.GEBG_UEB_HERKUNFT_KEINE);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(165, "\r\n                ");
            builder.OpenElement(166, "div");
            builder.AddAttribute(167, "class", "epos-gebg-klapp-inhalt");
            if (Importquelle is not null)
            {
                builder.OpenElement(168, "p");
                builder.AddAttribute(169, "class", "epos-gebg-hinweis");
                builder.AddAttribute(170, "data-wert", "quelle");
                // Passes format text, file name and time in that order as arguments to the
                // resource pattern, formatted with the current culture.
                builder.AddContent(171, Format(Resource.GEBG_UEB_HERKUNFT_DATEI,
                    Importquelle.Formattext, Importquelle.Dateiname, Importquelle.Zeitpunkt));
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(172, "p");
                builder.AddAttribute(173, "class", "epos-gebg-hinweis");
                builder.AddAttribute(174, "data-wert", "quelle");
                builder.AddContent(175, Resource.GEBG_UEB_HERKUNFT_KEINE);
                builder.CloseElement();
            }
            // Each origin hint becomes its own paragraph below the source line; an empty list adds
            // nothing.
            foreach (var hinweis in Herkunftshinweise)
            {
                builder.OpenElement(176, "p");
                builder.AddAttribute(177, "class", "epos-gebg-hinweis epos-gebg-herkunft-hinweis");
                builder.AddAttribute(178, "data-wert", "hinweis");
                builder.AddContent(179, hinweis);
                builder.CloseElement();
            }
            // The reload button needs both an import source and a bound DateiNeuLesen handler; if
            // either is missing, the action row is absent.
            if (Importquelle is not null && DateiNeuLesen.HasDelegate)
            {
                builder.OpenElement(180, "div");
                builder.AddAttribute(181, "class", "epos-gebg-klapp-aktion");
                builder.OpenElement(182, "button");
                builder.AddAttribute(183, "type", "button");
                builder.AddAttribute(184, "class", "epos-knopf epos-gebg-neulesen");
                builder.AddAttribute(185, "title", Resource.GEB_BTN_NEU_LESEN_HINWEIS);
                builder.AddAttribute(186, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => DateiNeuLesen.InvokeAsync()));
                builder.AddContent(187, Resource.GEB_BTN_NEU_LESEN);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        // The profile card appears only when a Steckbrief is given, and it is independent of the
        // import state.
        if (Steckbrief is not null)
        {
            builder.OpenElement(188, "details");
            builder.AddAttribute(189, "class", "epos-gebg-klapp");
            builder.AddAttribute(190, "data-karte", "steckbrief");
            builder.OpenElement(191, "summary");
            builder.AddAttribute(192, "class", "epos-gebg-klapp-kopf");
            builder.AddContent(193, Resource.GEBG_UEB_STECKBRIEF);
            builder.OpenElement(194, "span");
            builder.AddAttribute(195, "class", "epos-gebg-klapp-zusatz");
            // Steckbriefzusatz joins building type, construction year and a fixed resource text
            // with " · " and drops empty parts. Example: an empty type and year "1975" give "1975
            // · " followed by that text.
            builder.AddContent(196, Steckbriefzusatz);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(197, "\r\n                ");
            builder.OpenElement(198, "div");
            builder.AddAttribute(199, "class", "epos-gebg-klapp-inhalt");
            builder.OpenElement(200, "dl");
            builder.AddAttribute(201, "class", "epos-gebg-steckbrief");
            // Steckbriefzeile renders nothing for empty values, so the list can have fewer than
            // five rows.
            builder.AddContent(202, Steckbriefzeile("gebaeudeart", Resource.GEBG_UEB_GEBAEUDEART, Steckbrief.Gebaeudeart));
            builder.AddMarkupContent(203, "\r\n                        ");
            builder.AddContent(204, Steckbriefzeile("baujahr", Resource.GEBG_UEB_BAUJAHR, Steckbrief.Baujahr));
            builder.AddMarkupContent(205, "\r\n                        ");
            builder.AddContent(206, Steckbriefzeile("klasse", Resource.GEBG_UEB_KLASSE, Steckbrief.Baualtersklasse));
            builder.AddMarkupContent(207, "\r\n                        ");
            builder.AddContent(208, Steckbriefzeile("energiestandard", Resource.GEBG_UEB_ENERGIESTANDARD, Steckbrief.Energiestandard));
            builder.AddMarkupContent(209, "\r\n                        ");
            builder.AddContent(210, Steckbriefzeile("verwendung", Resource.GEBG_UEB_VERWENDUNG, Steckbrief.Verwendung));
            builder.CloseElement();
            // The edit button jumps to the "geometrie" area with no anchor and needs a Springen
            // handler.
            if (Springen.HasDelegate)
            {
                builder.OpenElement(211, "div");
                builder.AddAttribute(212, "class", "epos-gebg-klapp-aktion");
                builder.OpenElement(213, "button");
                builder.AddAttribute(214, "type", "button");
                builder.AddAttribute(215, "class", "epos-knopf epos-gebg-steckbrief-bearbeiten");
                builder.AddAttribute(216, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => Springen.InvokeAsync(new GebaeudeBereichssprung("geometrie", string.Empty))));
                builder.AddContent(217, Resource.GEBG_UEB_STECKBRIEF_BEARBEITEN);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        // Closes the pair container of the two collapsible cards.
        builder.CloseElement();

        // Closes the root container.
        builder.CloseElement();
    }

    /// <summary>
    /// Delegates to GebaeudeArbeitsstand.Zahl, so the figures here use the same number format as
    /// the rest of the working state.
    /// </summary>
    private static string Zahl(double? w, int stellen) => GebaeudeArbeitsstand.Zahl(w, stellen);

    /// <summary>
    /// Format patterns from resources are filled in with the current UI culture.
    /// </summary>
    private static string Format(string muster, params object[] werte) =>
        string.Format(CultureInfo.CurrentCulture, muster, werte);

    /// <summary>Stilangabe für die Breite eines Balkenteils aus dem Anteil der Stufe.</summary>
    private static string Breite(double anteil) =>
        "width:" + (100.0 * anteil).ToString("0.#", CultureInfo.InvariantCulture) + "%";

    /// <summary>
    /// Returns a fragment for one level row. Its sequence numbers start at 218, above those of
    /// BuildRenderTree. The level key goes into the data attribute and the modifier class, and its
    /// uppercase form is the badge text.
    /// </summary>
    private static RenderFragment Stufenzeile(string stufe, string text, double anteil) => builder =>
    {
        builder.OpenElement(218, "li");
        builder.AddAttribute(219, "class", "epos-gebg-stufe");
        builder.AddAttribute(220, "data-stufe", stufe);
        builder.OpenElement(221, "span");
        builder.AddAttribute(222, "class", "epos-gebg-stufe-marke epos-gebg-stufe-marke--" + stufe);
        builder.AddContent(223, stufe.ToUpperInvariant());
        builder.CloseElement();
        builder.AddMarkupContent(224, "\r\n            ");
        builder.OpenElement(225, "span");
        builder.AddAttribute(226, "class", "epos-gebg-stufe-text");
        builder.AddContent(227, text);
        builder.CloseElement();
        builder.AddMarkupContent(228, "\r\n            ");
        builder.OpenElement(229, "span");
        builder.AddAttribute(230, "class", "epos-gebg-stufe-wert");
        // N0 rounds to a whole percentage in the current culture. Example: 0.456 becomes "46",
        // while the bar width keeps one decimal.
        builder.AddContent(231, (100.0 * anteil).ToString("N0", CultureInfo.CurrentCulture));
        builder.AddContent(232, " %");
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Returns a fragment for one profile row, keyed by the field name in the data attribute.
    /// </summary>
    private static RenderFragment Steckbriefzeile(string feld, string bezeichnung, string wert) => builder =>
    {
        // An empty value produces no row at all, not even its label.
        if (wert.Length > 0)
        {
            builder.OpenElement(233, "div");
            builder.AddAttribute(234, "class", "epos-gebg-steckbrief-zeile");
            builder.AddAttribute(235, "data-feld", feld);
            builder.OpenElement(236, "dt");
            builder.AddContent(237, bezeichnung);
            builder.CloseElement();
            builder.AddMarkupContent(238, "\r\n                ");
            builder.OpenElement(239, "dd");
            builder.AddContent(240, wert);
            builder.CloseElement();
            builder.CloseElement();
        }
    };
}
