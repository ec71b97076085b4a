/*
 * Renders the data sheet of one Bauteil as a single aside element by writing the render tree by
 * hand, with display-ready strings from Daten and labels from Texte. From top to bottom it writes
 * a header, a list of identifier, level, finding, boundary and optional body, an optional
 * selection block and hint, the calculation values, the build-up with its layer table for
 * non-transparent parts, the jump buttons, and the embedded editor with a closing note. Which rows
 * and buttons appear depends on two things: whether strings in Daten are empty, and whether the
 * parent has bound each EventCallback, tested with HasDelegate. The private properties Befundtext,
 * Stufentext and Sprungmaterial work out fallback names and the jump target from the parameters
 * each time they are read, so nothing is kept between renders.
 */
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>Der Steckbrief eines Bauteils: die Werte in Bereichen — Kopf, Auswahl, Rechnung,
/// Aufbau — mit Herkunft je Wert.</summary>
public class Bauteilsteckbrief : ComponentBase
{
    /// <summary>Die aufgelösten Werte des Bauteils, die der Träger reicht.</summary>
    [Parameter]
    [EditorRequired]
    public BauteilsteckbriefDaten Daten { get; set; } = new();

    /// <summary>Der aufgelöste Name der Stufe; leer, gilt der Schlüssel der Stufe.</summary>
    [Parameter]
    public string? StufenName { get; set; }

    /// <summary>Die Texte des Steckbriefs.</summary>
    [Parameter]
    public BauteilsteckbriefTexte Texte { get; set; } = new();

    /// <summary>Der Sprung zur Baustoffzuordnung mit dem Materialschlüssel der ersten nicht
    /// weggelassenen Schicht.</summary>
    [Parameter]
    public EventCallback<string> ZurBaustoffzuordnung { get; set; }

    /// <summary>
    /// Invoked with Daten.IdBauteil when its button is clicked. The button appears only when a
    /// delegate is bound and Daten.IdBauteil has a value, so the handler never receives a missing
    /// id.
    /// </summary>
    [Parameter]
    public EventCallback<int> ZumBauteil { get; set; }

    /// <summary>Der Sprung zum Zuordnen eines Aufbaus.</summary>
    [Parameter]
    public EventCallback AufbauZuordnen { get; set; }

    /// <summary>Der Bauteileditor unter dem Steckbrief hat Einträge geändert.</summary>
    [Parameter]
    public EventCallback BauteileditorGeaendert { get; set; }

    /// <summary>Die aufgelöste Auswahl. Gesetzt, zeigt der Steckbrief die Gruppe
    /// <b>Auswahl</b>: die Zahl, die Arten und die Aufbauten.</summary>
    [Parameter]
    public Bauteilauswahl? Auswahl { get; set; }

    /// <summary>Das Aufheben der Auswahl; vorhanden, zeigt der Steckbrief den Hinweis mit
    /// dem Knopf.</summary>
    [Parameter]
    public EventCallback AuswahlAufheben { get; set; }

    /// <summary>Das Schließen; vorhanden, trägt der Kopf den <b>x</b>-Knopf.</summary>
    [Parameter]
    public EventCallback Geschlossen { get; set; }

    /// <summary>Der aufgelöste Name des Befunds; leer, gilt der Schlüssel des Befunds.</summary>
    [Parameter]
    public string? BefundName { get; set; }

    /// <summary>Der aufgelöste Körper; leer, fehlt die Zeile.</summary>
    [Parameter]
    public string? Koerper { get; set; }

    /// <summary>Ob der Körper abgeleitet ist oder aus der Datei stammt.</summary>
    [Parameter]
    public bool? KoerperAbgeleitet { get; set; }

    /// <summary>
    /// Falls back to the key that GebaeudeAnsichtBefundstufen.Schluessel gives for Daten.Befund
    /// when no resolved BefundName is passed. Null and "" both count as absent, so a parent that
    /// passes an empty string still gets the key shown.
    /// </summary>
    private string Befundtext
    {
        get
        {
            return string.IsNullOrEmpty(BefundName)
                ? GebaeudeAnsichtBefundstufen.Schluessel(Daten.Befund)
                : BefundName;
        }
    }

    /// <summary>
    /// Same fallback as Befundtext, for the level: an empty or null StufenName shows the key of
    /// Daten.Stufe instead.
    /// </summary>
    private string Stufentext
    {
        get
        {
            return string.IsNullOrEmpty(StufenName)
                ? GebaeudeAnsichtAufbaustufen.Schluessel(Daten.Stufe)
                : StufenName;
        }
    }

    /// <summary>Das Material hinter dem Sprung: der Materialschlüssel der ersten nicht
    /// weggelassenen Schicht; ohne Sprung gibt es keinen.</summary>
    private string? Sprungmaterial
    {
        get
        {
            // Evaluated anew on every read. Without a bound ZurBaustoffzuordnung the result is
            // null, which suppresses the button. Otherwise layers marked Weggelassen are skipped
            // and the first non-empty material key wins. For layers A (omitted, key "k1"), B (key
            // "") and C (key "k3") the result is "k3". If no kept layer has a key, FirstOrDefault
            // yields null and the button is hidden as well.
            return ZurBaustoffzuordnung.HasDelegate
                ? Daten.Schichten.Where(s => !s.Weggelassen)
                    .Select(s => s.Materialschluessel)
                    .FirstOrDefault(m => !string.IsNullOrEmpty(m))
                : null;
        }
    }

    /// <summary>Ein leerer Wert: der Strich steht statt des Maßes.</summary>
    private static string Strich(string text)
    {
        // Only an empty string is replaced: Strich("") gives "–", while any text of at least one
        // character, even a single space, passes through unchanged.
        return text.Length > 0 ? text : "–";
    }

    /// <summary>
    /// Each numbered call gives Blazor's diff a fixed sequence number for its place in the source.
    /// The numbers rise through the method and gaps between them are allowed, but a number must
    /// stay with its element, because the diff matches frames across renders by these numbers.
    /// Every OpenElement must be paired with a CloseElement inside the same branch, so that the
    /// tree stays balanced whichever conditions hold.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The root aside wraps all output, including the editor, and is closed by the last call of
        // the method. data-stufe takes the raw level key rather than the resolved StufenName, so
        // the attribute stays the same whichever name is shown.
        builder.OpenElement(0, "aside");
        builder.AddAttribute(1, "class", "epos-steckbrief");
        builder.AddAttribute(2, "aria-label", Texte.Titel);
        builder.AddAttribute(3, "data-kennung", Daten.Kennung);
        builder.AddAttribute(4, "data-stufe", GebaeudeAnsichtAufbaustufen.Schluessel(Daten.Stufe));

        // Kopf
        builder.OpenElement(5, "div");
        // Header row: a colour swatch for the level, hidden from assistive technology, then the
        // name as h3 and, optionally, a close button.
        builder.AddAttribute(6, "class", "epos-steckbrief-kopf");
        builder.OpenElement(7, "span");
        builder.AddAttribute(8, "class", "epos-gebansicht-farbfeld");
        // The colour returned for Daten.Stufe is written straight into an inline background style.
        builder.AddAttribute(9, "style", "background:" + GebaeudeAnsichtAufbaustufen.Farbe(Daten.Stufe));
        builder.AddAttribute(10, "aria-hidden", "true");
        builder.CloseElement();
        builder.OpenElement(12, "h3");
        builder.AddAttribute(13, "class", "epos-steckbrief-name");
        builder.AddContent(14, Daten.Name);
        builder.CloseElement();
        // The close button exists only when the parent bound Geschlossen; without it the header
        // holds just the swatch and the name.
        if (Geschlossen.HasDelegate)
        {
            builder.OpenElement(15, "button");
            builder.AddAttribute(16, "type", "button");
            builder.AddAttribute(17, "class", "epos-knopf epos-steckbrief-schliessen");
            builder.AddAttribute(18, "aria-label", Texte.Schliessen);
            builder.AddAttribute(19, "title", Texte.Schliessen);
            // Passing this as receiver makes Blazor re-render this component after the parent's
            // handler completes; the lambda ignores the mouse event arguments.
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Geschlossen.InvokeAsync()));
            // Static markup for the cross glyph; aria-hidden leaves screen readers with the
            // aria-label text instead of the symbol.
            builder.AddMarkupContent(21, "<span aria-hidden=\"true\">✕</span>");
            builder.CloseElement();
        }
        builder.CloseElement();

        // Kennung, Stufe, Befund, Rand, Körper
        builder.OpenElement(23, "dl");
        // First definition list: pairs of a dt label and a dd value, several of the dd elements
        // carrying their own class or data attribute.
        builder.AddAttribute(24, "class", "epos-steckbrief-werte");
        builder.OpenElement(25, "dt");
        builder.AddContent(26, Texte.Kennung);
        builder.CloseElement();
        builder.OpenElement(27, "dd");
        builder.AddAttribute(28, "class", "epos-steckbrief-kennung");
        builder.AddContent(29, Daten.Kennung);
        builder.CloseElement();
        builder.OpenElement(31, "dt");
        builder.AddContent(32, Texte.Stufe);
        builder.CloseElement();
        builder.OpenElement(33, "dd");
        builder.AddAttribute(34, "class", "epos-steckbrief-stufe");
        // Shows StufenName when given, otherwise the level key; see Stufentext.
        builder.AddContent(35, Stufentext);
        builder.CloseElement();
        builder.OpenElement(37, "dt");
        builder.AddContent(38, Texte.Befund);
        builder.CloseElement();
        builder.OpenElement(40, "dd");
        builder.AddAttribute(41, "class", "epos-steckbrief-befund");
        // The finding key appears twice, on the dd and on its swatch span, so either element can
        // be selected by it. The visible text beside it comes from Befundtext.
        builder.AddAttribute(42, "data-befund", GebaeudeAnsichtBefundstufen.Schluessel(Daten.Befund));
        builder.OpenElement(43, "span");
        builder.AddAttribute(44, "class", "epos-gebansicht-farbfeld");
        builder.AddAttribute(45, "data-befund", GebaeudeAnsichtBefundstufen.Schluessel(Daten.Befund));
        builder.AddAttribute(46, "style", "background:" + GebaeudeAnsichtBefundstufen.Farbe(Daten.Befund));
        builder.AddAttribute(47, "aria-hidden", "true");
        builder.CloseElement();
        // Keeps a plain space between swatch and name in the rendered text.
        builder.AddMarkupContent(48, " ");
        builder.OpenElement(49, "span");
        builder.AddAttribute(50, "class", "epos-steckbrief-befundname");
        builder.AddContent(51, Befundtext);
        builder.CloseElement();
        // The reason span is added only for a non-empty Befundgrund; an empty one leaves just the
        // swatch and the name.
        if (Daten.Befundgrund.Length > 0)
        {
            builder.OpenElement(52, "span");
            builder.AddAttribute(53, "class", "epos-steckbrief-grund epos-steckbrief-befundgrund");
            builder.AddContent(54, Daten.Befundgrund);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenElement(56, "dt");
        builder.AddContent(57, Texte.Rand);
        builder.CloseElement();
        builder.OpenElement(58, "dd");
        // Art and Randbedingung share one row, separated by a middle dot added as markup. Neither
        // value is checked for emptiness, so the dot is written whatever they hold.
        builder.AddContent(59, Daten.Art);
        builder.AddMarkupContent(60, " · ");
        builder.AddContent(61, Daten.Randbedingung);
        builder.CloseElement();
        // The body row appears only for a non-empty Koerper.
        if (!string.IsNullOrEmpty(Koerper))
        {
            builder.OpenElement(62, "dt");
            builder.AddContent(63, Texte.Koerper);
            builder.CloseElement();
            builder.OpenElement(65, "dd");
            builder.AddAttribute(66, "class", "epos-steckbrief-koerper");
            // Only an explicit true marks the body as derived; false and null both yield "datei".
            builder.AddAttribute(67, "data-koerper", KoerperAbgeleitet == true ? "abgeleitet" : "datei");
            builder.AddContent(68, Koerper);
            builder.CloseElement();
        }
        // Closes the first definition list; the selection block below sits outside it.
        builder.CloseElement();

        // Auswahl
        var auswahl = Auswahl;
        // Without a resolved selection the whole block is skipped. Role status lets assistive
        // technology announce the count.
        if (auswahl is not null)
        {
            builder.OpenElement(69, "div");
            builder.AddAttribute(70, "class", "epos-steckbrief-auswahl");
            builder.AddAttribute(71, "role", "status");
            builder.AddAttribute(72, "data-zahl", auswahl.Zahl);
            builder.OpenElement(73, "p");
            builder.AddAttribute(74, "class", "epos-steckbrief-auswahlzahl");
            // Texte.Auswahl is used as a composite format string with the count as argument {0}.
            // With a text such as "{0} selected" and Zahl 3, the paragraph reads "3 selected". A
            // text without a placeholder is shown as it is, while a placeholder index above {0}
            // makes string.Format throw a FormatException.
            builder.AddContent(75, string.Format(CultureInfo.CurrentCulture, Texte.Auswahl, auswahl.Zahl));
            builder.CloseElement();
            builder.OpenElement(77, "dl");
            builder.AddAttribute(78, "class", "epos-steckbrief-werte");
            builder.OpenElement(79, "dt");
            builder.AddContent(80, Texte.AuswahlArten);
            builder.CloseElement();
            builder.OpenElement(81, "dd");
            builder.AddAttribute(82, "class", "epos-steckbrief-auswahlarten");
            // The kinds, and below them the build-ups, are joined with ", "; an empty collection
            // gives an empty dd.
            builder.AddContent(83, string.Join(", ", auswahl.Arten));
            builder.CloseElement();
            builder.OpenElement(85, "dt");
            builder.AddContent(86, Texte.AuswahlAufbauten);
            builder.CloseElement();
            builder.OpenElement(87, "dd");
            builder.AddAttribute(88, "class", "epos-steckbrief-auswahlaufbauten");
            builder.AddContent(89, string.Join(", ", auswahl.Aufbauten));
            builder.CloseElement();
            // Closes the inner list and then the selection div.
            builder.CloseElement();
            builder.CloseElement();
        }
        // The hint with its cancel button depends only on whether AuswahlAufheben is bound, not on
        // Auswahl, so it can appear while Auswahl is null.
        if (AuswahlAufheben.HasDelegate)
        {
            builder.OpenElement(90, "p");
            builder.AddAttribute(91, "class", "epos-leisezeile epos-steckbrief-auswahlhinweis");
            builder.AddContent(92, Texte.AuswahlHinweis);
            builder.AddMarkupContent(93, " ");
            builder.OpenElement(94, "button");
            builder.AddAttribute(95, "type", "button");
            builder.AddAttribute(96, "class", "epos-knopf epos-steckbrief-auswahlaufheben");
            builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AuswahlAufheben.InvokeAsync()));
            builder.AddContent(98, Texte.AuswahlAufheben);
            builder.CloseElement();
            builder.CloseElement();
        }

        // Rechnung
        builder.OpenElement(99, "h4");
        // Calculation group: a heading, then a list whose rows for area, area origin, azimuth,
        // inclination and U value are always written, followed by optional rows.
        builder.AddAttribute(100, "class", "epos-steckbrief-gruppe");
        builder.AddContent(101, Texte.GruppeRechnung);
        builder.CloseElement();
        builder.OpenElement(103, "dl");
        builder.AddAttribute(104, "class", "epos-steckbrief-werte");
        builder.OpenElement(105, "dt");
        builder.AddContent(106, Texte.Flaeche);
        builder.CloseElement();
        builder.OpenElement(107, "dd");
        builder.AddAttribute(108, "class", "epos-steckbrief-flaeche");
        builder.AddContent(109, Daten.Flaeche);
        builder.CloseElement();
        builder.OpenElement(111, "dt");
        builder.AddContent(112, Texte.Flaechenherkunft);
        builder.CloseElement();
        builder.OpenElement(114, "dd");
        builder.AddAttribute(115, "class", "epos-steckbrief-flaechenherkunft");
        // A null value makes Blazor omit the attribute, so an empty origin key leaves no
        // data-flaechenherkunft attribute at all rather than an empty one.
        builder.AddAttribute(116, "data-flaechenherkunft", Daten.FlaechenherkunftSchluessel.Length > 0 ? Daten.FlaechenherkunftSchluessel : null);
        builder.AddContent(117, Daten.Flaechenherkunft);
        builder.CloseElement();
        builder.OpenElement(119, "dt");
        builder.AddContent(120, Texte.Azimut);
        builder.CloseElement();
        builder.OpenElement(121, "dd");
        builder.AddContent(122, Daten.Azimut);
        builder.CloseElement();
        builder.OpenElement(124, "dt");
        builder.AddContent(125, Texte.Neigung);
        builder.CloseElement();
        builder.OpenElement(126, "dd");
        builder.AddContent(127, Daten.Neigung);
        builder.CloseElement();
        builder.OpenElement(129, "dt");
        builder.AddContent(130, Texte.UWert);
        builder.CloseElement();
        builder.OpenElement(132, "dd");
        builder.AddAttribute(133, "class", "epos-steckbrief-u");
        // The U value cell carries its origin key as a data attribute, while the span after a
        // space shows the readable origin. Unlike the area origin, this key is passed without an
        // emptiness check.
        builder.AddAttribute(134, "data-herkunft", Daten.UHerkunftSchluessel);
        builder.AddContent(135, Daten.UWert);
        builder.AddContent(136, " ");
        builder.OpenElement(137, "span");
        builder.AddAttribute(138, "class", "epos-steckbrief-herkunft");
        builder.AddContent(139, Daten.UHerkunft);
        builder.CloseElement();
        builder.CloseElement();
        // Temperature factor, neighbour temperature and sun protection each add a row only when
        // their string is non-empty.
        if (Daten.Temperaturfaktor.Length > 0)
        {
            builder.OpenElement(140, "dt");
            builder.AddContent(141, Texte.Temperaturfaktor);
            builder.CloseElement();
            builder.OpenElement(142, "dd");
            builder.AddAttribute(143, "class", "epos-steckbrief-temperaturfaktor");
            builder.AddContent(144, Daten.Temperaturfaktor);
            builder.CloseElement();
        }
        if (Daten.Nachbartemperatur.Length > 0)
        {
            builder.OpenElement(145, "dt");
            builder.AddContent(146, Texte.Nachbartemperatur);
            builder.CloseElement();
            builder.OpenElement(147, "dd");
            builder.AddAttribute(148, "class", "epos-steckbrief-nachbartemperatur");
            builder.AddContent(149, Daten.Nachbartemperatur);
            builder.CloseElement();
        }
        if (Daten.Sonnenschutz.Length > 0)
        {
            builder.OpenElement(150, "dt");
            builder.AddContent(151, Texte.Sonnenschutz);
            builder.CloseElement();
            builder.OpenElement(152, "dd");
            builder.AddAttribute(153, "class", "epos-steckbrief-sonnenschutz");
            builder.AddContent(154, Daten.Sonnenschutz);
            builder.CloseElement();
        }
        // Transparent parts show G value and frame share as they come. All other parts show R1, C1
        // and capacity, each passed through Strich, so an empty value reads as "–".
        if (Daten.Transparent)
        {
            builder.OpenElement(155, "dt");
            builder.AddContent(156, Texte.GWert);
            builder.CloseElement();
            builder.OpenElement(157, "dd");
            builder.AddAttribute(158, "class", "epos-steckbrief-g");
            builder.AddContent(159, Daten.GWert);
            builder.CloseElement();
            builder.OpenElement(161, "dt");
            builder.AddContent(162, Texte.Rahmen);
            builder.CloseElement();
            builder.OpenElement(163, "dd");
            builder.AddAttribute(164, "class", "epos-steckbrief-rahmen");
            builder.AddContent(165, Daten.Rahmenanteil);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(166, "dt");
            builder.AddContent(167, Texte.R1);
            builder.CloseElement();
            builder.OpenElement(168, "dd");
            builder.AddAttribute(169, "class", "epos-steckbrief-r1");
            builder.AddContent(170, Strich(Daten.R1));
            builder.CloseElement();
            builder.OpenElement(172, "dt");
            builder.AddContent(173, Texte.C1);
            builder.CloseElement();
            builder.OpenElement(174, "dd");
            builder.AddAttribute(175, "class", "epos-steckbrief-c1");
            builder.AddContent(176, Strich(Daten.C1));
            builder.CloseElement();
            builder.OpenElement(178, "dt");
            builder.AddContent(179, Texte.Kapazitaet);
            builder.CloseElement();
            builder.OpenElement(180, "dd");
            builder.AddAttribute(181, "class", "epos-steckbrief-kapazitaet");
            builder.AddContent(182, Strich(Daten.Kapazitaet));
            builder.CloseElement();
        }
        // Closes the calculation list; the U hint below follows as a separate paragraph with role
        // note.
        builder.CloseElement();
        // Shown only for a non-empty UHinweis.
        if (Daten.UHinweis.Length > 0)
        {
            builder.OpenElement(183, "p");
            builder.AddAttribute(184, "class", "epos-kond-feldmeldung epos-steckbrief-uhinweis");
            builder.AddAttribute(185, "role", "note");
            builder.AddContent(186, Daten.UHinweis);
            builder.CloseElement();
        }

        // Aufbau
        if (!Daten.Transparent)
        {
            // The whole build-up section exists only for non-transparent parts: display note,
            // heading, build-up line, layer table and missing-values line. A non-empty Rechengrund
            // replaces the default Texte.Anzeige in the first paragraph.
            builder.OpenElement(187, "p");
            builder.AddAttribute(188, "class", "epos-leisezeile epos-steckbrief-anzeige");
            builder.AddContent(189, Daten.Rechengrund.Length > 0 ? Daten.Rechengrund : Texte.Anzeige);
            builder.CloseElement();
            builder.OpenElement(190, "h4");
            builder.AddAttribute(191, "class", "epos-steckbrief-gruppe");
            builder.AddContent(192, Texte.GruppeAufbau);
            builder.CloseElement();
            // An empty Aufbau shows the KeinAufbau text instead of the build-up line. Rank,
            // replacement, layers and missing values are checked on their own, so they can still
            // appear below it.
            if (Daten.Aufbau.Length == 0)
            {
                builder.OpenElement(193, "p");
                builder.AddAttribute(194, "class", "epos-leisezeile epos-steckbrief-keinaufbau");
                builder.AddContent(195, Texte.KeinAufbau);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(196, "p");
                builder.AddAttribute(197, "class", "epos-steckbrief-aufbau");
                builder.AddAttribute(198, "data-herkunft", Daten.AufbauHerkunftSchluessel);
                builder.AddContent(199, Daten.Aufbau);
                builder.AddContent(200, " ");
                builder.OpenElement(201, "span");
                builder.AddAttribute(202, "class", "epos-steckbrief-herkunft");
                builder.AddContent(203, Daten.AufbauHerkunft);
                builder.CloseElement();
                builder.CloseElement();
            }
            // The rank line appears only for a non-empty Aufbaurang.
            if (Daten.Aufbaurang.Length > 0)
            {
                builder.OpenElement(204, "p");
                builder.AddAttribute(205, "class", "epos-leisezeile epos-steckbrief-rang");
                builder.AddContent(206, Daten.Aufbaurang);
                builder.CloseElement();
            }
            if (Daten.Ersatz.Length > 0)
            {
                builder.OpenElement(207, "p");
                builder.AddAttribute(208, "class", "epos-leisezeile epos-steckbrief-ersatz");
                // Texte.Ersatz is formatted with Ersatz as {0} under the current culture, as with
                // the selection count.
                builder.AddContent(209, string.Format(CultureInfo.CurrentCulture, Texte.Ersatz, Daten.Ersatz));
                builder.CloseElement();
            }
            // The table is built only when there is at least one layer. Number columns share the
            // epos-gebimport-zahl class with their headers.
            if (Daten.Schichten.Count > 0)
            {
                builder.OpenElement(210, "div");
                builder.AddAttribute(211, "class", "epos-raster-huelle");
                builder.OpenElement(212, "table");
                builder.AddAttribute(213, "class", "epos-raster epos-steckbrief-schichten");
                builder.OpenElement(214, "thead");
                builder.OpenElement(215, "tr");
                builder.OpenElement(216, "th");
                builder.AddContent(217, Texte.SpalteSchicht);
                builder.CloseElement();
                builder.OpenElement(219, "th");
                builder.AddAttribute(220, "class", "epos-gebimport-zahl");
                builder.AddContent(221, Texte.SpalteDicke);
                builder.CloseElement();
                builder.OpenElement(223, "th");
                builder.AddAttribute(224, "class", "epos-gebimport-zahl");
                builder.AddContent(225, Texte.SpalteLambda);
                builder.CloseElement();
                builder.OpenElement(227, "th");
                builder.AddAttribute(228, "class", "epos-gebimport-zahl");
                builder.AddContent(229, Texte.SpalteRho);
                builder.CloseElement();
                builder.OpenElement(231, "th");
                builder.AddAttribute(232, "class", "epos-gebimport-zahl");
                builder.AddContent(233, Texte.SpalteCp);
                builder.CloseElement();
                builder.OpenElement(235, "th");
                builder.AddContent(236, Texte.SpalteHerkunft);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(238, "tbody");
                // Rows follow the order of Daten.Schichten. Omitted layers stay in the table and
                // are set apart by the modifier class and data-weggelassen.
                for (var index = 0; index < Daten.Schichten.Count; index++)
                {
                    var schicht = Daten.Schichten[index];
                    builder.OpenElement(239, "tr");
                    builder.AddAttribute(240, "class", schicht.Weggelassen
                        ? "epos-steckbrief-schicht epos-steckbrief-schicht--weggelassen"
                        : "epos-steckbrief-schicht");
                    builder.AddAttribute(241, "data-herkunft", schicht.HerkunftSchluessel);
                    // Null omits data-weggelassen for kept layers, so only omitted rows carry the
                    // attribute.
                    builder.AddAttribute(242, "data-weggelassen", schicht.Weggelassen ? "true" : null);
                    // Keying rows by their position makes Blazor's diff match rows by index across
                    // renders. A layer inserted in the middle therefore moves the later layers
                    // onto the existing row elements, and a new element is made only for the last
                    // index.
                    builder.SetKey(index);
                    builder.OpenElement(243, "td");
                    builder.AddContent(244, schicht.Name);
                    if (schicht.Weggelassen)
                    {
                        builder.OpenElement(245, "span");
                        builder.AddAttribute(246, "class", "epos-steckbrief-grund");
                        // For an omitted layer, its reason is formatted into Texte.Weggelassen as
                        // {0} and appended in a span after the name.
                        builder.AddContent(247, string.Format(CultureInfo.CurrentCulture, Texte.Weggelassen, schicht.Grund));
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.OpenElement(249, "td");
                    builder.AddAttribute(250, "class", "epos-gebimport-zahl");
                    builder.AddContent(251, schicht.Dicke);
                    builder.CloseElement();
                    builder.OpenElement(253, "td");
                    builder.AddAttribute(254, "class", "epos-gebimport-zahl");
                    builder.AddContent(255, schicht.Lambda);
                    builder.CloseElement();
                    builder.OpenElement(257, "td");
                    builder.AddAttribute(258, "class", "epos-gebimport-zahl");
                    builder.AddContent(259, schicht.Rohdichte);
                    builder.CloseElement();
                    builder.OpenElement(261, "td");
                    builder.AddAttribute(262, "class", "epos-gebimport-zahl");
                    builder.AddContent(263, schicht.Cp);
                    builder.CloseElement();
                    builder.OpenElement(265, "td");
                    builder.AddAttribute(266, "class", "epos-steckbrief-herkunft");
                    builder.AddContent(267, schicht.Herkunft);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Closes tbody, table and the wrapping div, in that order.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            // The missing-values line appears for a non-empty Fehlt, formatted into Texte.Fehlt as
            // {0}.
            if (Daten.Fehlt.Length > 0)
            {
                builder.OpenElement(268, "p");
                builder.AddAttribute(269, "class", "epos-leisezeile epos-steckbrief-fehlt");
                builder.AddContent(270, string.Format(CultureInfo.CurrentCulture, Texte.Fehlt, Daten.Fehlt));
                builder.CloseElement();
            }
        }

        // Sprünge
        var material = Sprungmaterial;
        // The jump area holds up to three buttons. bauteilSprung repeats the condition of the
        // third one, so the wrapper div is built only when at least one button will follow.
        var bauteilSprung = ZumBauteil.HasDelegate && Daten.IdBauteil.HasValue;
        if (material != null || bauteilSprung || AufbauZuordnen.HasDelegate)
        {
            builder.OpenElement(271, "div");
            builder.AddAttribute(272, "class", "epos-steckbrief-spruenge");
            if (AufbauZuordnen.HasDelegate)
            {
                builder.OpenElement(273, "button");
                builder.AddAttribute(274, "type", "button");
                builder.AddAttribute(275, "class", "epos-knopf epos-steckbrief-aufbauzuordnen");
                builder.AddAttribute(276, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AufbauZuordnen.InvokeAsync()));
                builder.AddContent(277, Texte.AufbauZuordnen);
                builder.CloseElement();
            }
            if (material != null)
            {
                builder.OpenElement(278, "button");
                builder.AddAttribute(279, "type", "button");
                builder.AddAttribute(280, "class", "epos-knopf epos-steckbrief-baustoff");
                builder.AddAttribute(281, "data-material", material);
                // The lambda captures the local material, so a click sends the key worked out in
                // this render.
                builder.AddAttribute(282, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZurBaustoffzuordnung.InvokeAsync(material)));
                builder.AddContent(283, Texte.ZurBaustoffzuordnung);
                builder.CloseElement();
            }
            // The pattern tests IdBauteil again to bind id as a plain int for the callback; the
            // condition is the same as bauteilSprung.
            if (ZumBauteil.HasDelegate && Daten.IdBauteil is int id)
            {
                builder.OpenElement(284, "button");
                builder.AddAttribute(285, "type", "button");
                builder.AddAttribute(286, "class", "epos-knopf epos-steckbrief-bauteil");
                builder.AddAttribute(287, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZumBauteil.InvokeAsync(id)));
                builder.AddContent(288, Texte.ZumBauteil);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        // Bauteileditor
        builder.OpenComponent<BauteileditorStart>(289);
        // The editor is rendered whatever the other parameters hold and receives IdBauteil as the
        // possibly null value from Daten. Parameters are set by name, so these strings must match
        // the parameter names of BauteileditorStart, or setting them fails at runtime.
        builder.AddComponentParameter(290, "IdBauteil", Daten.IdBauteil);
        builder.AddComponentParameter(291, "Klasse", "epos-steckbrief-bauteileditor");
        // Changes reported by the editor are passed on to BauteileditorGeaendert; with no delegate
        // bound there, InvokeAsync completes without doing anything.
        builder.AddComponentParameter(292, "Geaendert", EventCallback.Factory.Create(this, () => BauteileditorGeaendert.InvokeAsync()));
        builder.CloseComponent();
        // The closing note follows the editor inside the aside.
        builder.OpenElement(294, "p");
        builder.AddAttribute(295, "class", "epos-leisezeile epos-steckbrief-nuranzeige");
        builder.AddContent(296, Texte.NurAnzeige);
        builder.CloseElement();
        // Closes the root aside opened at the start of the method.
        builder.CloseElement();
    }
}
