/*
 * Renders a Blazor inspector panel for the selected building parts, with an optional remedy area
 * for a reported gap placed above the part data. BuildRenderTree draws the header, then the remedy
 * area (BehebungZeichnen) or a resolved notice, then the part values (DatenZeichnen, which calls
 * SchichtenZeichnen for the layer table), then the caller's field fragment, and finally either a
 * replacement fragment or the action row (HandlungenZeichnen). The user's picks in the remedy area
 * are kept in private fields. OnParametersSet resets them only when the gap's kind or identifiers
 * change, so parent re-renders with the same gap keep what was chosen. The remedy buttons turn
 * those fields into a BehebungAuftrag for the Beheben callback, and static helpers format numbers,
 * angles and provenance labels in the current culture.
 */
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Bauteilinspektor der Produktarbeitsfläche – lesende Darstellung eines ausgewählten Bauteils
/// mit dem Behebungsbereich einer gemeldeten Lücke.
/// </summary>
public class Bauteilinspektor : ComponentBase
{
    /// <summary>
    /// Value of the selected entry in the main choice list. Null selects the leading "–" entry,
    /// which is only offered when a U value can be typed. OnParametersSet and QuelleWaehlen seed
    /// it, the select's onchange overwrites it, and BeiBeheben sends it as the order's choice,
    /// treating an empty string as no choice.
    /// </summary>
    private string? _wahl;
    /// <summary>
    /// Value of the kind select. It is seeded from ArtVorgabe or the first kind entry, and sent as
    /// ArtWahl only when it is non-empty.
    /// </summary>
    private string? _artWahl;
    /// <summary>
    /// True while the surcharge button of the assumption toggle is pressed and false while the copy
    /// button is. It is reset to false for each new gap, and BeiBeheben only passes it on when the
    /// gap offers an assumption and has a surcharge target.
    /// </summary>
    private bool _zuschlag;
    /// <summary>
    /// True when the source toggle stands on the catalog side. SichtbareWahlen reads it to decide
    /// which choices are listed, so changing it changes the choice list.
    /// </summary>
    private bool _quelleKatalog;
    /// <summary>
    /// Key of the gap the input fields were last reset for. OnParametersSet compares a freshly
    /// built key against it to decide whether the user's input must be discarded.
    /// </summary>
    private string? _behebungsschluessel;
    /// <summary>
    /// Raw U text exactly as typed. It is not checked on change, only parsed and range-checked in
    /// BeiBeheben when the remedy button is pressed.
    /// </summary>
    private string _uText = string.Empty;
    /// <summary>
    /// Error text shown as an alert line in the remedy area; empty means no line. It is set by
    /// failed validation or a click on the locked surcharge button, and cleared on reset and before
    /// each order is sent.
    /// </summary>
    private string _fehler = string.Empty;

    /// <summary>Die ausgewählten Bauteile; leer = kein Bauteil oder Projekt ausgewählt.</summary>
    [Parameter]
    public ArbeitsflaecheInspektorDaten? Daten { get; set; }

    /// <summary>Ersatzüberschrift des Kopfs ohne Bauteildaten (das Projekt).</summary>
    [Parameter]
    public string? Titel { get; set; }

    /// <summary>Zweite Zeile des Kopfs ohne Bauteildaten (der Bauwerkszusatz).</summary>
    [Parameter]
    public string? Untertitel { get; set; }

    /// <summary>Anzahl der ausgewählten Bauteile.</summary>
    [Parameter]
    public int Zahl { get; set; } = 1;

    /// <summary>Die Beschriftungen.</summary>
    [Parameter]
    public ArbeitsflaecheTexte Texte { get; set; } = new();

    /// <summary>Die zu behebende Lücke; ohne sie entfällt der Behebungsbereich.</summary>
    [Parameter]
    public BehebungDaten? Behebung { get; set; }

    /// <summary>
    /// Die Lücke ist behoben – ohne offene Lücke steht statt des Behebungsbereichs ein Hinweis.
    /// </summary>
    [Parameter]
    public bool Behoben { get; set; }

    /// <summary>Die gewählte Aufbaugeltung.</summary>
    [Parameter]
    public Aufbaugeltung Geltung { get; set; }

    /// <summary>
    /// Two-way partner of Geltung. The scope radio buttons in DatenZeichnen invoke it with their
    /// fixed scope. The component never writes Geltung itself, so the checked radio only changes
    /// once the parent passes the new value back.
    /// </summary>
    [Parameter]
    public EventCallback<Aufbaugeltung> GeltungChanged { get; set; }

    /// <summary>Ob der Knopf zum Wählen eines Aufbaus gezeigt wird.</summary>
    [Parameter]
    public bool KannWaehlen { get; set; }

    /// <summary>
    /// Raised by the choose button in the action row, which is only drawn when KannWaehlen is true
    /// and is disabled while Aktiv is false.
    /// </summary>
    [Parameter]
    public EventCallback AufbauWaehlen { get; set; }

    /// <summary>Das ausgewählte Bauteil bearbeiten.</summary>
    [Parameter]
    public EventCallback Bearbeiten { get; set; }

    /// <summary>Ob der Meldungsknopf in der Handlungszeile gezeigt wird.</summary>
    [Parameter]
    public bool MitMeldungen { get; set; }

    /// <summary>Öffnet die Meldungen; ohne Empfänger bleibt der Knopf gesperrt.</summary>
    [Parameter]
    public EventCallback Meldungen { get; set; }

    /// <summary>Bestätigt die Abweichung des U-Werts von der Datei.</summary>
    [Parameter]
    public EventCallback Bestaetigen { get; set; }

    /// <summary>Die Abweichung ist bereits bestätigt.</summary>
    [Parameter]
    public bool Bestaetigt { get; set; }

    /// <summary>Grund, aus dem das Bestätigen gesperrt ist; leer = nicht gesperrt.</summary>
    [Parameter]
    public string? BestaetigenSperre { get; set; }

    /// <summary>Ob die Knöpfe bedienbar sind.</summary>
    [Parameter]
    public bool Aktiv { get; set; } = true;

    /// <summary>Die Felder des Bauteilabschnitts, unter den Angaben des Bauteils.</summary>
    [Parameter]
    public RenderFragment? Felder { get; set; }

    /// <summary>Ersetzt die Handlungszeile, wenn gesetzt.</summary>
    [Parameter]
    public RenderFragment? Zuordnung { get; set; }

    /// <summary>Weitere Handlungen in der Handlungszeile.</summary>
    [Parameter]
    public RenderFragment? Aktionen { get; set; }

    /// <summary>Eigene Handlungszeile unter der Handlungszeile.</summary>
    [Parameter]
    public RenderFragment? Auswahlaktionen { get; set; }

    /// <summary>
    /// Receives every remedy order, from the main button, the form button and the append button.
    /// While no delegate is bound, all three buttons render disabled.
    /// </summary>
    [Parameter]
    public Microsoft.AspNetCore.Components.EventCallback<BehebungAuftrag> Beheben { get; set; }

    /// <summary>Öffnet das Blatt eines Nebenwegs der Behebung.</summary>
    [Parameter]
    public Microsoft.AspNetCore.Components.EventCallback<string> Nebenweg { get; set; }

    /// <summary>
    /// With part data, a count of at most one shows the part's name, and a larger count formats
    /// InspektorZahl with it; Zahl 3, for example, is inserted into that pattern. Without part data
    /// the header falls back to Titel, or to an empty string when Titel is null.
    /// </summary>
    private string Kopftitel
    {
        get
        {
            if (Daten != null)
            {
                return Zahl <= 1 ? Daten.Name : Format(Texte.InspektorZahl, Zahl);
            }
            return Titel ?? string.Empty;
        }
    }

    /// <summary>
    /// With part data, only exactly one selected part gets the fixed "selected" line; any other
    /// count returns null, and BuildRenderTree then draws no span. Without part data the second
    /// header line is Untertitel.
    /// </summary>
    private string? Kopfzeile
    {
        get
        {
            if (Daten != null)
            {
                return Zahl != 1 ? null : MyResource.BTI_GEWAEHLT_EINS;
            }
            return Untertitel;
        }
    }

    /// <summary>
    /// The outer div exposes the gap kind and remedy kind as data attributes. With no gap both
    /// values are null, and Blazor leaves null-valued attributes out of the markup.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-bauteilinspektor");
        builder.AddAttribute(2, "data-luecke", Behebung?.LueckeArt);
        builder.AddAttribute(3, "data-behebung", Behebung?.Art);

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-arbeitsflaeche-inspektorkopf epos-bauteilinspektor-kopf");
        builder.AddAttribute(6, "data-sperre", Daten?.Sperrgrund);
        builder.OpenElement(7, "h3");
        builder.AddAttribute(8, "class", "epos-arbeitsflaeche-untertitel");
        builder.AddContent(9, Kopftitel);
        builder.CloseElement();
        // The property is read once; a null or empty line means the count span is not drawn at
        // all.
        var kopfzeile = Kopfzeile;
        if (!string.IsNullOrEmpty(kopfzeile))
        {
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "epos-bauteilinspektor-zahl");
            builder.AddContent(12, kopfzeile);
            builder.CloseElement();
        }
        builder.CloseElement();

        // A passed gap takes precedence, and Behoben is only consulted when no gap is present. A
        // part that has both a gap and Behoben therefore shows the remedy area, not the resolved
        // notice.
        if (Behebung is { } behebung)
        {
            BehebungZeichnen(builder, behebung);
        }
        else if (Behoben)
        {
            builder.OpenElement(207, "p");
            builder.AddAttribute(208, "class", "epos-bauteilinspektor-behoben");
            builder.AddAttribute(209, "role", "status");
            builder.AddContent(210, MyResource.BTI_BEHOBEN);
            builder.CloseElement();
        }

        if (Daten is { } daten)
        {
            DatenZeichnen(builder, daten);
        }

        // Felder is rendered even without part data. When Zuordnung is set it replaces the whole
        // action row, so the choose, edit and messages buttons as well as Aktionen and
        // Auswahlaktionen disappear. Without Zuordnung the action row still needs Daten.
        builder.AddContent(396, Felder);
        if (Zuordnung != null)
        {
            builder.AddContent(397, Zuordnung);
        }
        else if (Daten != null)
        {
            HandlungenZeichnen(builder, Daten);
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Builds the remedy area in this order: title, long text, hint, optional prefilled value,
    /// optional proposal, input fields, assumption toggle, error line and buttons. Optional blocks
    /// appear only when their text or list is non-empty or their flag is set. The input handlers
    /// only update private fields; nothing reaches the parent until one of the buttons is clicked.
    /// </summary>
    private void BehebungZeichnen(RenderTreeBuilder builder, BehebungDaten b)
    {
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "epos-bauteilinspektor-luecke");
        builder.AddAttribute(15, "data-art", b.LueckeArt);
        builder.AddAttribute(16, "role", "group");
        builder.AddAttribute(17, "aria-label", b.Titel);

        builder.OpenElement(18, "p");
        builder.AddAttribute(19, "class", "epos-bauteilinspektor-lueckentitel");
        builder.OpenElement(20, "b");
        builder.AddMarkupContent(21, "⚠ ");
        builder.AddContent(22, b.Titel);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(24, "p");
        builder.AddAttribute(25, "class", "epos-bauteilinspektor-langtext");
        builder.AddAttribute(26, "title", b.Langtext);
        builder.AddContent(27, b.Langtext);
        builder.CloseElement();

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "epos-bauteilinspektor-behebung");

        builder.OpenElement(31, "span");
        builder.AddAttribute(32, "class", "epos-bauteilinspektor-hinweis");
        builder.AddAttribute(33, "title", b.Hinweis);
        builder.OpenElement(34, "b");
        builder.AddContent(35, MyResource.BTI_BEHEBEN);
        builder.CloseElement();
        builder.AddContent(36, " ");
        builder.AddContent(37, b.Hinweis);
        builder.CloseElement();

        // The prefilled value block needs a non-empty Vorbelegt and always carries the fixed area
        // marker next to the value.
        if (b.Vorbelegt.Length > 0)
        {
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "epos-bauteilinspektor-vorbelegt");
            builder.AddAttribute(40, "data-test", "bti-vorbelegt");
            builder.OpenElement(41, "span");
            builder.AddAttribute(42, "class", "epos-bauteilinspektor-leise");
            builder.AddContent(43, MyResource.BTI_VORBELEGT);
            builder.CloseElement();
            builder.OpenElement(44, "b");
            builder.AddAttribute(45, "class", "epos-bauteilinspektor-vorbelegtwert");
            builder.AddAttribute(46, "title", b.Vorbelegt);
            builder.AddContent(47, b.Vorbelegt);
            builder.CloseElement();
            builder.AddMarkupContent(48, " ");
            builder.OpenElement(49, "span");
            builder.AddAttribute(50, "class", "epos-bauteilinspektor-marke");
            builder.AddAttribute(51, "data-marke", "flaeche");
            builder.AddContent(52, MyResource.BTI_MARKE_FLAECHE);
            builder.CloseElement();
            builder.CloseElement();
        }

        // The proposal block needs a non-empty Vorschlag. The level marker and the reasoning
        // inside it are each shown only when their own text is non-empty.
        if (b.Vorschlag.Length > 0)
        {
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "epos-bauteilinspektor-vorschlag");
            builder.AddAttribute(55, "data-test", "bti-vorschlag");
            builder.OpenElement(56, "b");
            builder.AddContent(57, b.Vorschlag);
            builder.CloseElement();
            if (b.Marke.Length > 0)
            {
                builder.OpenElement(58, "span");
                // MarkeStufe is both appended to the epos-samz-marke-- class and exposed as
                // data-stufe, so the marker's styling depends on the level value.
                builder.AddAttribute(59, "class", "epos-samz-marke epos-samz-marke--" + b.MarkeStufe);
                builder.AddAttribute(60, "data-test", "bti-marke");
                builder.AddAttribute(61, "data-stufe", b.MarkeStufe);
                builder.AddAttribute(62, "title", MyResource.BTI_STUFE_HINWEIS);
                builder.AddContent(63, b.Marke);
                builder.CloseElement();
            }
            if (b.Begruendung.Length > 0)
            {
                builder.OpenElement(64, "span");
                builder.AddAttribute(65, "class", "epos-bauteilinspektor-begruendung");
                builder.AddAttribute(66, "data-test", "bti-begruendung");
                builder.AddAttribute(67, "title", b.Begruendung);
                builder.AddContent(68, b.Begruendung);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.OpenElement(69, "div");
        builder.AddAttribute(70, "class", "epos-bauteilinspektor-felder");
        builder.AddAttribute(71, "data-test", "bti-felder");

        // The U input is bound one way: it displays _uText, and onchange stores whatever text
        // arrives, or an empty string for a null value, without validating it.
        if (b.MitU)
        {
            builder.OpenElement(72, "label");
            builder.AddAttribute(73, "class", "epos-bauteilinspektor-feld");
            builder.OpenElement(74, "span");
            builder.AddContent(75, MyResource.BTI_U_FELD);
            builder.CloseElement();
            builder.AddMarkupContent(76, " ");
            builder.OpenElement(77, "input");
            builder.AddAttribute(78, "type", "text");
            builder.AddAttribute(79, "inputmode", "decimal");
            builder.AddAttribute(80, "class", "epos-feld epos-bauteilinspektor-u");
            builder.AddAttribute(81, "value", _uText);
            builder.AddAttribute(82, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                (ChangeEventArgs e) => { _uText = e.Value?.ToString() ?? string.Empty; }));
            builder.CloseElement();
            builder.CloseElement();
        }

        // Each option is marked selected by comparing its value with _artWahl. Because
        // OnParametersSet seeds _artWahl with ArtVorgabe or the first entry, one option normally
        // matches.
        if (b.ArtWahlen.Count > 0)
        {
            builder.OpenElement(83, "label");
            builder.AddAttribute(84, "class", "epos-bauteilinspektor-feld");
            builder.OpenElement(85, "span");
            builder.AddContent(86, MyResource.BTI_ART);
            builder.CloseElement();
            builder.AddMarkupContent(87, " ");
            builder.OpenElement(88, "select");
            builder.AddAttribute(89, "class", "epos-feld epos-bauteilinspektor-artwahl");
            builder.AddAttribute(90, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                (ChangeEventArgs e) => { _artWahl = e.Value?.ToString(); }));
            foreach (var artwahl in b.ArtWahlen)
            {
                builder.OpenElement(91, "option");
                builder.AddAttribute(92, "value", artwahl.Wert);
                builder.AddAttribute(93, "selected", artwahl.Wert == _artWahl);
                builder.AddContent(94, artwahl.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        // Two buttons act as a segmented switch, and the pressed state of both is derived from
        // _quelleKatalog. A click goes through QuelleWaehlen, which also resets the main choice to
        // the first entry visible on the new side.
        if (b.MitQuelle)
        {
            builder.OpenElement(95, "div");
            builder.AddAttribute(96, "class", "epos-bauteilinspektor-annahme");
            builder.AddAttribute(97, "role", "group");
            builder.AddAttribute(98, "aria-label", MyResource.BTI_QUELLE);
            builder.AddAttribute(99, "data-test", "bti-quelle");
            builder.OpenElement(100, "span");
            builder.AddContent(101, MyResource.BTI_QUELLE);
            builder.CloseElement();
            builder.AddMarkupContent(102, " ");
            builder.OpenElement(103, "span");
            builder.AddAttribute(104, "class", "epos-samz-segment");

            builder.OpenElement(105, "button");
            builder.AddAttribute(106, "type", "button");
            builder.AddAttribute(107, "class", _quelleKatalog ? "epos-knopf" : "epos-knopf epos-knopf--gewaehlt");
            builder.AddAttribute(108, "aria-pressed", _quelleKatalog ? "false" : "true");
            builder.AddAttribute(109, "data-test", "bti-quelle-bestehend");
            builder.AddAttribute(110, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => QuelleWaehlen(b, false)));
            builder.AddContent(111, MyResource.BTI_QUELLE_BESTEHEND);
            builder.CloseElement();
            builder.AddMarkupContent(112, " ");
            builder.OpenElement(113, "button");
            builder.AddAttribute(114, "type", "button");
            builder.AddAttribute(115, "class", _quelleKatalog ? "epos-knopf epos-knopf--gewaehlt" : "epos-knopf");
            builder.AddAttribute(116, "aria-pressed", _quelleKatalog ? "true" : "false");
            builder.AddAttribute(117, "data-test", "bti-quelle-katalog");
            builder.AddAttribute(118, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => QuelleWaehlen(b, true)));
            builder.AddContent(119, MyResource.BTI_QUELLE_KATALOG);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        // The main choice list appears only when the gap has choices. When a U value can also be
        // typed, a leading "–" entry lets the user pick nothing and rely on the typed value. That
        // entry is selected while _wahl is null.
        if (b.Wahlen.Count > 0)
        {
            builder.OpenElement(120, "label");
            builder.AddAttribute(121, "class", "epos-bauteilinspektor-feld");
            if (b.WahlBeschriftung.Length > 0)
            {
                builder.OpenElement(122, "span");
                builder.AddContent(123, b.WahlBeschriftung);
                builder.CloseElement();
            }
            builder.OpenElement(124, "select");
            builder.AddAttribute(125, "class", "epos-feld epos-bauteilinspektor-wahl");
            builder.AddAttribute(126, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                (ChangeEventArgs e) => { _wahl = e.Value?.ToString(); }));
            if (b.MitU)
            {
                builder.OpenElement(127, "option");
                builder.AddAttribute(128, "value");
                builder.AddAttribute(129, "selected", _wahl == null);
                builder.AddMarkupContent(130, "–");
                builder.CloseElement();
            }
            // Only the choices valid for the current source side are listed. Without a source
            // toggle, SichtbareWahlen returns all choices.
            foreach (var wahl in SichtbareWahlen(b))
            {
                builder.OpenElement(131, "option");
                builder.AddAttribute(132, "value", wahl.Wert);
                builder.AddAttribute(133, "selected", wahl.Wert == _wahl);
                builder.AddContent(134, wahl.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();

        // The assumption toggle chooses between surcharge and copy. When the gap has no surcharge
        // target, the surcharge button is only marked aria-disabled and still receives clicks.
        // Such a click writes the locked hint into _fehler, which the alert line below then shows,
        // instead of pressing the button.
        if (b.MitAnnahme)
        {
            builder.OpenElement(135, "div");
            builder.AddAttribute(136, "class", "epos-bauteilinspektor-annahme");
            builder.AddAttribute(137, "role", "group");
            builder.AddAttribute(138, "aria-label", MyResource.BTI_ANNAHME);
            builder.AddAttribute(139, "data-test", "bti-annahme");
            builder.OpenElement(140, "span");
            builder.AddContent(141, MyResource.BTI_ANNAHME);
            builder.CloseElement();
            builder.AddMarkupContent(142, " ");
            builder.OpenElement(143, "span");
            builder.AddAttribute(144, "class", "epos-samz-segment");

            var zuschlagziel = b.Zuschlagziel;
            if (zuschlagziel != null)
            {
                builder.OpenElement(145, "button");
                builder.AddAttribute(146, "type", "button");
                builder.AddAttribute(147, "class", _zuschlag ? "epos-knopf epos-knopf--gewaehlt" : "epos-knopf");
                builder.AddAttribute(148, "aria-pressed", _zuschlag ? "true" : "false");
                builder.AddAttribute(149, "data-test", "bti-zuschlag");
                // The tooltip inserts the surcharge target into the hint pattern through the
                // current culture.
                builder.AddAttribute(150, "title", Format(MyResource.BTI_ANNAHME_ZUSCHLAG_HINWEIS, zuschlagziel));
                builder.AddAttribute(151, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _zuschlag = true; }));
                builder.AddContent(152, MyResource.BTI_ANNAHME_ZUSCHLAG);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(153, "button");
                builder.AddAttribute(154, "type", "button");
                builder.AddAttribute(155, "class", "epos-knopf");
                builder.AddAttribute(156, "aria-pressed", "false");
                builder.AddAttribute(157, "aria-disabled", "true");
                builder.AddAttribute(158, "data-test", "bti-zuschlag");
                builder.AddAttribute(159, "title", MyResource.BTI_ANNAHME_ZUSCHLAG_GESPERRT);
                builder.AddAttribute(160, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => { _fehler = MyResource.BTI_ANNAHME_ZUSCHLAG_GESPERRT; }));
                builder.AddContent(161, MyResource.BTI_ANNAHME_ZUSCHLAG);
                builder.CloseElement();
            }

            builder.OpenElement(162, "button");
            builder.AddAttribute(163, "type", "button");
            // The copy button is the pressed one whenever _zuschlag is false, which is the state
            // after every reset. It therefore counts as the default assumption.
            builder.AddAttribute(164, "class", _zuschlag ? "epos-knopf" : "epos-knopf epos-knopf--gewaehlt");
            builder.AddAttribute(165, "aria-pressed", _zuschlag ? "false" : "true");
            builder.AddAttribute(166, "data-test", "bti-kopie");
            builder.AddAttribute(167, "title", MyResource.BTI_ANNAHME_KOPIE_HINWEIS);
            builder.AddAttribute(168, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _zuschlag = false; }));
            builder.AddContent(169, MyResource.BTI_ANNAHME_KOPIE);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        // The error line sits between the input fields and the buttons, and it is drawn only while
        // _fehler is non-empty.
        if (_fehler.Length > 0)
        {
            builder.OpenElement(170, "p");
            builder.AddAttribute(171, "class", "epos-leisezeile epos-bauteilinspektor-fehler");
            builder.AddAttribute(172, "role", "alert");
            builder.AddContent(173, _fehler);
            builder.CloseElement();
        }

        builder.OpenElement(174, "div");
        builder.AddAttribute(175, "class", "epos-bauteilinspektor-behebungsknoepfe");

        builder.OpenElement(176, "button");
        builder.AddAttribute(177, "type", "button");
        builder.AddAttribute(178, "class", "epos-knopf epos-knopf--primaer epos-bauteilinspektor-beheben");
        builder.AddAttribute(179, "data-art", b.Art);
        // The main button is disabled when the panel is inactive or no Beheben receiver is bound.
        // Its click runs BeiBeheben, which validates the fields first.
        builder.AddAttribute(180, "disabled", !Aktiv || !Beheben.HasDelegate);
        builder.AddAttribute(181, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiBeheben));
        builder.AddContent(182, b.Knopf);
        builder.CloseElement();

        // The form button sends an order of kind "formular" that carries only the gap identifiers.
        // It ignores the typed U value and all selections, and its tooltip falls back to a generic
        // hint when FormularTitel is null.
        var formular = b.Formular;
        if (!string.IsNullOrEmpty(formular))
        {
            builder.OpenElement(183, "button");
            builder.AddAttribute(184, "type", "button");
            builder.AddAttribute(185, "class", "epos-knopf epos-bauteilinspektor-formular");
            builder.AddAttribute(186, "data-art", "formular");
            builder.AddAttribute(187, "data-test", "bti-formular");
            builder.AddAttribute(188, "title", b.FormularTitel ?? MyResource.BTI_K_FORMULAR_HINWEIS);
            builder.AddAttribute(189, "disabled", !Aktiv || !Beheben.HasDelegate);
            builder.AddAttribute(190, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => Beheben.InvokeAsync(new BehebungAuftrag("formular", b.Kennungen, null, null))));
            builder.AddContent(191, formular);
            builder.CloseElement();
        }

        // One button is drawn per side route. Without a Nebenweg receiver the buttons stay
        // clickable but are marked aria-disabled and show the locked tooltip, and their click
        // completes without doing anything. With a receiver, the click passes the route's sheet
        // value.
        foreach (var weg in b.Nebenwege)
        {
            builder.OpenElement(192, "button");
            builder.AddAttribute(193, "type", "button");
            builder.AddAttribute(194, "class", "epos-knopf epos-bauteilinspektor-nebenweg");
            builder.AddAttribute(195, "data-blatt", weg.Blatt);
            builder.AddAttribute(196, "aria-disabled", Nebenweg.HasDelegate ? null : "true");
            builder.AddAttribute(197, "title", Nebenweg.HasDelegate ? weg.Titel : MyResource.BTI_NW_GESPERRT);
            builder.AddAttribute(198, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => Nebenweg.HasDelegate ? Nebenweg.InvokeAsync(weg.Blatt) : Task.CompletedTask));
            builder.AddContent(199, weg.Text);
            builder.CloseElement();
        }

        // The append button appears only with a non-empty Anhaengen text and runs BeiAnhaengen.
        var anhaengen = b.Anhaengen;
        if (!string.IsNullOrEmpty(anhaengen))
        {
            builder.OpenElement(200, "button");
            builder.AddAttribute(201, "type", "button");
            builder.AddAttribute(202, "class", "epos-knopf epos-bauteilinspektor-anhaengen");
            builder.AddAttribute(203, "data-art", "anhaengen");
            builder.AddAttribute(204, "disabled", !Aktiv || !Beheben.HasDelegate);
            builder.AddAttribute(205, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAnhaengen));
            builder.AddContent(206, anhaengen);
            builder.CloseElement();
        }

        // These three calls close the button row, the remedy div opened at sequence 29 and the gap
        // group opened at 13. The assumption toggle, error line and buttons therefore sit inside
        // the remedy div.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Shows the values of the selected parts. With several parts and the lock reason
    /// "verschieden", the value list is skipped entirely. With several parts otherwise, only kind,
    /// boundary and area are listed. The detail rows (angles, zones, U source, temperature factor,
    /// neighbour temperature, sun protection) need Zahl to be at most 1. After the list follow the
    /// lock text, the construction block when IdAufbau is set, and the scope radios when the part
    /// is editable.
    /// </summary>
    private void DatenZeichnen(RenderTreeBuilder builder, ArbeitsflaecheInspektorDaten c)
    {
        bool mehrere = Zahl > 1;

        if (!mehrere || c.Sperrgrund != "verschieden")
        {
            builder.OpenElement(211, "dl");
            builder.AddAttribute(212, "class", "epos-arbeitsflaeche-werte");
            builder.OpenElement(213, "dt");
            builder.AddContent(214, Texte.Art);
            builder.CloseElement();
            builder.OpenElement(215, "dd");
            builder.AddContent(216, c.ArtText);
            builder.CloseElement();
            builder.OpenElement(218, "dt");
            builder.AddContent(219, Texte.Rand);
            builder.CloseElement();
            builder.OpenElement(220, "dd");
            builder.AddContent(221, c.Randbedingung);
            builder.CloseElement();
            builder.OpenElement(223, "dt");
            builder.AddContent(224, Texte.Flaeche);
            builder.CloseElement();
            builder.OpenElement(226, "dd");
            // The area is rounded to one decimal; for example, 12.34 becomes "12.3" in an English
            // culture. It is followed by m² and the provenance marker.
            builder.AddContent(227, Zahltext(c.FlaecheM2, 1));
            builder.AddMarkupContent(228, " m² ");
            builder.AddContent(229, Herkunftsmarke(c.FlaecheHerkunftSchluessel));
            builder.CloseElement();

            if (!mehrere)
            {
                builder.OpenElement(230, "dt");
                builder.AddContent(231, Texte.NeigungAzimut);
                builder.CloseElement();
                builder.OpenElement(232, "dd");
                builder.AddContent(233, Winkel(c.Neigung));
                builder.AddMarkupContent(234, " · ");
                builder.AddContent(235, Winkel(c.Azimut));
                builder.CloseElement();

                // Only a list with more than one zone is shown as a comma-separated row. With zero
                // or one entry the scalar Zone property is shown instead.
                if (c.Zonen.Count > 1)
                {
                    builder.OpenElement(236, "dt");
                    builder.AddContent(237, Texte.Zonen);
                    builder.CloseElement();
                    builder.OpenElement(238, "dd");
                    builder.AddAttribute(239, "class", "epos-bauteilinspektor-zonen");
                    builder.AddContent(240, string.Join(", ", c.Zonen.Select(z => z.ToString(CultureInfo.CurrentCulture))));
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(241, "dt");
                    builder.AddContent(242, Texte.Zone);
                    builder.CloseElement();
                    builder.OpenElement(243, "dd");
                    builder.AddContent(244, c.Zone.ToString(CultureInfo.CurrentCulture));
                    builder.CloseElement();
                }

                builder.OpenElement(245, "dt");
                builder.AddContent(246, MyResource.BTI_UQUELLE);
                builder.CloseElement();
                builder.OpenElement(248, "dd");
                builder.AddAttribute(249, "class", "epos-bauteilinspektor-uquelle");
                // The data attribute and the visible text both come from UQuelleSchluessel, so the
                // key and the label always agree.
                builder.AddAttribute(250, "data-uquelle", UQuelleSchluessel(c));
                builder.AddContent(251, UQuelleText(c));
                builder.CloseElement();

                // The temperature factor row is drawn only when a value exists. It shows three
                // decimals followed by its provenance marker.
                if (c.Temperaturfaktor is double temperaturfaktor)
                {
                    builder.OpenElement(252, "dt");
                    builder.AddContent(253, Texte.Temperaturfaktor);
                    builder.CloseElement();
                    builder.OpenElement(255, "dd");
                    builder.AddAttribute(256, "class", "epos-arbeitsflaeche-temperaturfaktor");
                    builder.AddContent(257, Zahltext(temperaturfaktor, 3));
                    builder.AddContent(258, " ");
                    builder.AddContent(259, Herkunftsmarke(c.TemperaturfaktorHerkunftSchluessel));
                    builder.CloseElement();
                }

                if (c.Nachbartemperatur is double nachbartemperatur)
                {
                    builder.OpenElement(260, "dt");
                    builder.AddContent(261, Texte.Nachbartemperatur);
                    builder.CloseElement();
                    builder.OpenElement(262, "dd");
                    builder.AddAttribute(263, "class", "epos-arbeitsflaeche-nachbartemperatur");
                    builder.AddContent(264, Zahltext(nachbartemperatur, 1));
                    builder.AddMarkupContent(265, " °C");
                    builder.CloseElement();
                }

                if (c.Sonnenschutz.Length > 0)
                {
                    builder.OpenElement(266, "dt");
                    builder.AddContent(267, Texte.Sonnenschutz);
                    builder.CloseElement();
                    builder.OpenElement(268, "dd");
                    builder.AddAttribute(269, "class", "epos-arbeitsflaeche-sonnenschutz");
                    builder.AddContent(270, c.Sonnenschutz);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }

        // Only the three known lock reasons produce a text. Any other reason, or null, produces an
        // empty string and no status line.
        var sperrtext = Sperrtext(c.Sperrgrund);
        if (!string.IsNullOrEmpty(sperrtext))
        {
            builder.OpenElement(271, "p");
            builder.AddAttribute(272, "class", "epos-leisezeile epos-arbeitsflaeche-sperre");
            builder.AddAttribute(273, "role", "status");
            builder.AddContent(274, sperrtext);
            builder.CloseElement();
        }

        // The construction block needs IdAufbau. It shows the construction name and the U value,
        // each with its provenance marker, and, when a file U value exists, that value and its
        // deviation.
        if (c.IdAufbau.HasValue)
        {
            builder.OpenElement(275, "dl");
            builder.AddAttribute(276, "class", "epos-arbeitsflaeche-werte epos-arbeitsflaeche-aufbauwerte");
            builder.OpenElement(277, "dt");
            builder.AddContent(278, Texte.Aufbau);
            builder.CloseElement();
            builder.OpenElement(279, "dd");
            builder.AddContent(280, c.Aufbau);
            builder.AddContent(281, " ");
            builder.AddContent(282, Herkunftsmarke(c.AufbauHerkunftSchluessel));
            builder.CloseElement();
            builder.OpenElement(284, "dt");
            builder.AddContent(285, Texte.U);
            builder.CloseElement();
            builder.OpenElement(286, "dd");
            builder.AddAttribute(287, "class", "epos-arbeitsflaeche-u");
            builder.AddContent(288, UText(c.UWert));
            builder.AddContent(289, " ");
            builder.AddContent(290, Herkunftsmarke(c.UHerkunftSchluessel));
            builder.CloseElement();

            if (c.UDatei is double uDatei)
            {
                builder.OpenElement(291, "dt");
                builder.AddContent(292, Texte.UDatei);
                builder.CloseElement();
                builder.OpenElement(294, "dd");
                builder.AddContent(295, UText(uDatei));
                // The deviation is shown only when its magnitude reaches one percent. For example,
                // -2.4 appears as 2 through Math.Abs and rounding to whole numbers, while 0.6 is
                // hidden together with the confirm controls.
                if (c.UAbweichungProzent is double abweichung && Math.Abs(abweichung) >= 1d)
                {
                    builder.OpenElement(296, "span");
                    builder.AddAttribute(297, "class", "epos-leisezeile epos-arbeitsflaeche-abweichung");
                    builder.AddMarkupContent(298, " – ");
                    builder.AddContent(299, Format(Texte.Abweichung, Zahltext(Math.Abs(abweichung), 0)));
                    builder.CloseElement();

                    // A confirmed deviation shows a label. Otherwise the confirm button appears
                    // only for a single part and only when a Bestaetigen receiver is bound.
                    if (Bestaetigt)
                    {
                        builder.OpenElement(300, "span");
                        builder.AddAttribute(301, "class", "epos-leisezeile epos-bauteilinspektor-bestaetigt");
                        builder.AddContent(302, MyResource.BTI_BESTAETIGT);
                        builder.CloseElement();
                    }
                    else if (Bestaetigen.HasDelegate && !mehrere)
                    {
                        builder.OpenElement(303, "button");
                        builder.AddAttribute(304, "type", "button");
                        builder.AddAttribute(305, "class", "epos-knopf epos-bauteilinspektor-bestaetigen");
                        // Any non-empty lock text disables the button.
                        builder.AddAttribute(306, "disabled", !Aktiv || !string.IsNullOrEmpty(BestaetigenSperre));
                        builder.AddAttribute(307, "title", BestaetigenSperre);
                        builder.AddAttribute(308, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Bestaetigen.InvokeAsync()));
                        builder.AddContent(309, MyResource.BTI_BESTAETIGEN);
                        builder.CloseElement();
                    }

                    // The validity note appears whenever the deviation is confirmed or the confirm
                    // button was offered. It shows the lock reason in place of the
                    // permanent-confirmation text when BestaetigenSperre is set.
                    if (Bestaetigt || (Bestaetigen.HasDelegate && !mehrere))
                    {
                        builder.OpenElement(310, "span");
                        builder.AddAttribute(311, "class", "epos-leisezeile epos-bauteilinspektor-geltung");
                        builder.AddContent(312, string.IsNullOrEmpty(BestaetigenSperre) ? MyResource.BTI_BESTAETIGT_DAUERHAFT : BestaetigenSperre);
                        builder.CloseElement();
                    }
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            // The layer picture is a child component and is drawn only when Schichtbild has
            // entries. The layer table below depends separately on Schichten.
            if (c.Schichtbild.Count > 0)
            {
                builder.OpenComponent<Schichtbild>(313);
                builder.AddComponentParameter(314, "Schichten", c.Schichtbild);
                builder.CloseComponent();
            }

            if (c.Schichten.Count > 0)
            {
                SchichtenZeichnen(builder, c);
            }
        }

        // Both scope radios share one name, so the browser treats them as a group. Each onchange
        // ignores the event data and reports the fixed scope of its own radio. The second radio
        // needs more than one part with this construction, and its label formats that count and
        // the construction name.
        if (c.Bearbeitbar)
        {
            builder.OpenElement(375, "fieldset");
            builder.AddAttribute(376, "class", "epos-arbeitsflaeche-geltung");
            builder.OpenElement(377, "legend");
            builder.AddContent(378, Texte.Geltung);
            builder.CloseElement();
            builder.AddMarkupContent(379, " ");
            builder.OpenElement(380, "label");
            builder.OpenElement(381, "input");
            builder.AddAttribute(382, "type", "radio");
            builder.AddAttribute(383, "name", "epos-arbeitsflaeche-geltung");
            builder.AddAttribute(384, "checked", Geltung == Aufbaugeltung.Auswahl);
            builder.AddAttribute(385, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                () => GeltungChanged.InvokeAsync(Aufbaugeltung.Auswahl)));
            builder.CloseElement();
            builder.AddMarkupContent(386, " ");
            builder.AddContent(387, Texte.GeltungNur);
            builder.CloseElement();

            if (c.ZahlMitAufbau > 1)
            {
                builder.OpenElement(388, "label");
                builder.OpenElement(389, "input");
                builder.AddAttribute(390, "type", "radio");
                builder.AddAttribute(391, "name", "epos-arbeitsflaeche-geltung");
                builder.AddAttribute(392, "checked", Geltung == Aufbaugeltung.GleicherAufbau);
                builder.AddAttribute(393, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                    () => GeltungChanged.InvokeAsync(Aufbaugeltung.GleicherAufbau)));
                builder.CloseElement();
                builder.AddMarkupContent(394, " ");
                builder.AddContent(395, Format(Texte.GeltungAlle, c.ZahlMitAufbau, c.Aufbau));
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Draws the layer table with columns for material, thickness, λ, ρ, c and provenance, one row
    /// per layer, followed by a line with the unit text.
    /// </summary>
    private void SchichtenZeichnen(RenderTreeBuilder builder, ArbeitsflaecheInspektorDaten c)
    {
        builder.OpenElement(315, "div");
        builder.AddAttribute(316, "class", "epos-arbeitsflaeche-schichtrahmen");
        builder.OpenElement(317, "table");
        builder.AddAttribute(318, "class", "epos-raster epos-arbeitsflaeche-schichten");
        builder.OpenElement(319, "thead");
        builder.OpenElement(320, "tr");
        builder.OpenElement(321, "th");
        builder.AddContent(322, Texte.SpalteBaustoff);
        builder.CloseElement();
        builder.OpenElement(324, "th");
        builder.AddAttribute(325, "class", "epos-arbeitsflaeche-zahl");
        builder.AddContent(326, Texte.SpalteDicke);
        builder.CloseElement();
        // These three header cells are fixed markup. They are the only headers whose text does not
        // come from Texte.
        builder.AddMarkupContent(328, "<th class=\"epos-arbeitsflaeche-zahl\">λ</th>");
        builder.AddMarkupContent(329, "<th class=\"epos-arbeitsflaeche-zahl\">ρ</th>");
        builder.AddMarkupContent(330, "<th class=\"epos-arbeitsflaeche-zahl\">c</th>");
        builder.OpenElement(331, "th");
        builder.AddContent(332, Texte.SpalteHerkunft);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(334, "tbody");
        foreach (var schicht in c.Schichten)
        {
            builder.OpenElement(335, "tr");
            builder.AddAttribute(336, "class", "epos-arbeitsflaeche-schicht");
            builder.AddAttribute(337, "data-schicht", schicht.Index);
            builder.AddAttribute(338, "data-entfaellt", schicht.Entfaellt ? "true" : null);
            // The key lets Blazor match rows across renders by layer index instead of position.
            // Index values must therefore be unique within Schichten, because Blazor rejects
            // duplicate sibling keys.
            builder.SetKey(schicht.Index);

            builder.OpenElement(339, "td");
            builder.AddAttribute(340, "class", "epos-arbeitsflaeche-schicht-baustoff");
            builder.AddAttribute(341, "title", schicht.Baustoff);
            builder.AddContent(342, schicht.Baustoff);
            // The share is a fraction that is shown as a whole percentage; for example, 0.25
            // becomes "25 %".
            if (schicht.Anteil is double anteil)
            {
                builder.OpenElement(343, "span");
                builder.AddAttribute(344, "class", "epos-leisezeile");
                builder.AddContent(345, Zahltext(100d * anteil, 0));
                builder.AddContent(346, " %");
                builder.CloseElement();
            }
            if (schicht.Entfaellt)
            {
                builder.OpenElement(347, "span");
                builder.AddAttribute(348, "class", "epos-leisezeile");
                builder.AddMarkupContent(349, " – ");
                builder.AddContent(350, Texte.Entfaellt);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(352, "td");
            builder.AddAttribute(353, "class", "epos-arbeitsflaeche-zahl");
            builder.AddContent(354, Zahltext(schicht.DickeMm, 1));
            builder.CloseElement();
            builder.OpenElement(356, "td");
            builder.AddAttribute(357, "class", "epos-arbeitsflaeche-zahl");
            builder.AddContent(358, Wert(schicht.Lambda, 3));
            builder.CloseElement();
            builder.OpenElement(360, "td");
            builder.AddAttribute(361, "class", "epos-arbeitsflaeche-zahl");
            // Density and heat capacity go through Tausender, which groups thousands with a narrow
            // space and shows "–" for a missing value.
            builder.AddContent(362, Tausender(schicht.Rohdichte));
            builder.CloseElement();
            builder.OpenElement(364, "td");
            builder.AddAttribute(365, "class", "epos-arbeitsflaeche-zahl");
            builder.AddContent(366, Tausender(schicht.Cp));
            builder.CloseElement();
            builder.OpenElement(368, "td");
            builder.AddAttribute(369, "class", "epos-arbeitsflaeche-schicht-herkunft");
            builder.AddContent(370, Herkunftsmarke(schicht.HerkunftSchluessel));
            builder.CloseElement();

            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(372, "p");
        builder.AddAttribute(373, "class", "epos-leisezeile epos-arbeitsflaeche-einheiten");
        builder.AddContent(374, Texte.Einheiten);
        builder.CloseElement();
    }

    /// <summary>
    /// Builds the action row: the choose button when KannWaehlen is true, the edit button when the
    /// part is editable and a receiver is bound, then the caller's Aktionen, then the messages
    /// button. Auswahlaktionen gets its own row after it.
    /// </summary>
    private void HandlungenZeichnen(RenderTreeBuilder builder, ArbeitsflaecheInspektorDaten daten)
    {
        builder.OpenElement(398, "div");
        builder.AddAttribute(399, "class", "epos-arbeitsflaeche-handlungen");

        if (KannWaehlen)
        {
            builder.OpenElement(400, "button");
            builder.AddAttribute(401, "type", "button");
            builder.AddAttribute(402, "class", "epos-knopf epos-arbeitsflaeche-waehlen");
            builder.AddAttribute(403, "disabled", !Aktiv);
            builder.AddAttribute(404, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AufbauWaehlen.InvokeAsync()));
            builder.AddContent(405, Texte.Waehlen);
            builder.CloseElement();
        }

        if (daten.Bearbeitbar && Bearbeiten.HasDelegate)
        {
            builder.OpenElement(406, "button");
            builder.AddAttribute(407, "type", "button");
            builder.AddAttribute(408, "class", "epos-knopf epos-knopf--primaer epos-arbeitsflaeche-bearbeiten");
            builder.AddAttribute(409, "disabled", !Aktiv);
            builder.AddAttribute(410, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Bearbeiten.InvokeAsync()));
            builder.AddContent(411, Texte.Bearbeiten);
            builder.CloseElement();
        }

        builder.AddContent(412, Aktionen);

        // The messages button uses aria-disabled rather than disabled, so it keeps receiving
        // clicks. Without a receiver those clicks do nothing, and the tooltip switches to the
        // locked text.
        if (MitMeldungen)
        {
            builder.OpenElement(413, "button");
            builder.AddAttribute(414, "type", "button");
            builder.AddAttribute(415, "class", "epos-knopf epos-bauteilinspektor-meldungen");
            builder.AddAttribute(416, "aria-disabled", Meldungen.HasDelegate ? null : "true");
            builder.AddAttribute(417, "title", Meldungen.HasDelegate ? MyResource.BTI_MELDUNGEN_HINWEIS : MyResource.BTI_MELDUNGEN_GESPERRT);
            builder.AddAttribute(418, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => Meldungen.HasDelegate ? Meldungen.InvokeAsync() : Task.CompletedTask));
            builder.AddContent(419, MyResource.BTI_MELDUNGEN);
            builder.CloseElement();
        }
        builder.CloseElement();

        if (Auswahlaktionen != null)
        {
            builder.OpenElement(420, "div");
            builder.AddAttribute(421, "class", "epos-arbeitsflaeche-handlungen epos-bauteilinspektor-auswahlaktionen");
            builder.AddContent(422, Auswahlaktionen);
            builder.CloseElement();
        }
    }

    protected override void OnParametersSet()
    {
        var schluessel = Behebung is null
            ? null
            : Behebung.Art + "\u001F" + string.Join("\u001F", Behebung.Kennungen);
        if (schluessel == _behebungsschluessel)
        {
            return;
        }
        _behebungsschluessel = schluessel;

        // The source toggle starts on the catalog side only when the gap offers it and none of its
        // choices counts as existing. This must be set before _wahl, because SichtbareWahlen reads
        // it.
        _quelleKatalog = Behebung is { MitQuelle: true } b && !b.Wahlen.Any(BehebungDaten.IstBestehend);
        // Without a U field, the choice falls back to Vorgabe or the first visible entry, so one
        // option is selected whenever any exist. With a U field it stays at Vorgabe or null, which
        // selects the "–" entry.
        _wahl = Behebung is not null && !Behebung.MitU
            ? Behebung.Vorgabe ?? SichtbareWahlen(Behebung).FirstOrDefault()?.Wert
            : Behebung?.Vorgabe;
        _artWahl = Behebung is null
            ? null
            : Behebung.ArtVorgabe ?? Behebung.ArtWahlen.FirstOrDefault()?.Wert;
        // The typed U value, the error and the assumption are cleared for every new gap, so no
        // input carries over to a different gap.
        _uText = string.Empty;
        _fehler = string.Empty;
        _zuschlag = false;
    }

    /// <summary>
    /// Without a source toggle all choices are returned. With it, only choices whose IstBestehend
    /// result differs from _quelleKatalog are kept: existing ones on the existing side and the
    /// others on the catalog side. Where is lazy, so the filter reads _quelleKatalog when the list
    /// is enumerated.
    /// </summary>
    private IEnumerable<Behebungswahl> SichtbareWahlen(BehebungDaten b)
    {
        if (!b.MitQuelle)
        {
            return b.Wahlen;
        }
        return b.Wahlen.Where(w => BehebungDaten.IstBestehend(w) != _quelleKatalog);
    }

    /// <summary>
    /// Switching sides picks the first choice visible on the new side, or null when that side is
    /// empty. This happens even when a U field exists, so the "–" entry is not reselected here.
    /// </summary>
    private void QuelleWaehlen(BehebungDaten b, bool katalog)
    {
        _quelleKatalog = katalog;
        _wahl = SichtbareWahlen(b).FirstOrDefault()?.Wert;
    }

    /// <summary>
    /// Sends an order of kind "anhaengen" with only the gap identifiers and clears the error text.
    /// A null gap returns at once without calling the receiver.
    /// </summary>
    private Task BeiAnhaengen()
    {
        var behebung = Behebung;
        if (behebung is null)
        {
            return Task.CompletedTask;
        }
        _fehler = string.Empty;
        return Beheben.InvokeAsync(new BehebungAuftrag("anhaengen", behebung.Kennungen, null, null));
    }

    /// <summary>
    /// Validates before sending. A typed U value is parsed only when the gap has a U field and the
    /// text is not blank. After that, a gap with a U field needs either a valid U value or a
    /// choice. Any failure sets the U error and returns without calling Beheben. The order carries
    /// the kind, identifiers, choice, U value and optional kind choice.
    /// </summary>
    private async Task BeiBeheben()
    {
        var behebung = Behebung;
        if (behebung is null)
        {
            return;
        }

        double? u = null;
        if (behebung.MitU && !string.IsNullOrWhiteSpace(_uText))
        {
            // The text is parsed in the current culture and must lie in the range from just above
            // 0 up to and including 20. For example, "0,35" in a German culture becomes 0.35 and
            // passes, while "0" or "25" sets the error. NumberStyles.Float accepts a sign, a
            // decimal point and an exponent, but no thousands separators.
            if (!double.TryParse(_uText.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out var wert)
                || wert <= 0d || wert > 20d)
            {
                _fehler = MyResource.BTI_U_UNGUELTIG;
                return;
            }
            u = wert;
        }

        // An empty selection, such as the "–" entry, counts as no choice.
        var wahl = string.IsNullOrEmpty(_wahl) ? null : _wahl;
        if (behebung.MitU && !u.HasValue && wahl == null)
        {
            _fehler = MyResource.BTI_U_UNGUELTIG;
            return;
        }

        _fehler = string.Empty;
        // The surcharge flag is true only when the gap offers an assumption, the surcharge button
        // is pressed and a surcharge target exists. In every other case the copy assumption is
        // sent.
        await Beheben.InvokeAsync(new BehebungAuftrag(behebung.Art, behebung.Kennungen, wahl, u)
        {
            ArtWahl = string.IsNullOrEmpty(_artWahl) ? null : _artWahl,
            Zuschlag = behebung.MitAnnahme && _zuschlag && behebung.Zuschlagziel != null,
        });
    }

    /// <summary>
    /// Maps the three known lock reasons to their labels. Null or any other value gives an empty
    /// string, which the caller skips.
    /// </summary>
    private string Sperrtext(string? sperre) => sperre switch
    {
        "verschieden" => Texte.InspektorVerschieden,
        "transparent" => Texte.InspektorTransparent,
        "ohne_aufbau" => Texte.InspektorOhneAufbau,
        _ => "",
    };

    /// <summary>
    /// Classifies where a U value comes from. Without a U value the result is always "keine". Layer
    /// and catalog provenance give "aufbau", file provenance gives "datei", manual gives "hand" and
    /// default gives "vorgabe". Null or unknown provenance falls back on whether a construction is
    /// assigned; for example, U 0.28 with null provenance and IdAufbau set gives "aufbau".
    /// </summary>
    public static string UQuelleSchluessel(ArbeitsflaecheInspektorDaten d)
    {
        if (!d.UWert.HasValue)
        {
            return "keine";
        }
        return d.UHerkunftSchluessel switch
        {
            "schichten" or "katalog" => "aufbau",
            "datei" or "projektdatei" => "datei",
            "manuell" => "hand",
            "vorgabe" => "vorgabe",
            _ => d.IdAufbau.HasValue ? "aufbau" : "hand",
        };
    }

    /// <summary>
    /// Turns the key into its label. "keine" reaches the default case, and "vorgabe" reuses the
    /// provenance label for defaults.
    /// </summary>
    private static string UQuelleText(ArbeitsflaecheInspektorDaten d) => UQuelleSchluessel(d) switch
    {
        "aufbau" => MyResource.BTI_UQ_AUFBAU,
        "datei" => MyResource.BTI_UQ_DATEI,
        "hand" => MyResource.BTI_UQ_HAND,
        "vorgabe" => MyResource.BTSB_HK_VORGABE,
        _ => MyResource.BTI_UQ_KEINE,
    };

    /// <summary>
    /// Returns a fragment that is rendered where it is inserted. Null or unknown keys produce no
    /// text and therefore no span, so no empty marker appears.
    /// </summary>
    private RenderFragment Herkunftsmarke(string? schluessel) => builder =>
    {
        var text = Herkunftstext(schluessel, Texte);
        if (!string.IsNullOrEmpty(text))
        {
            builder.OpenElement(423, "span");
            builder.AddAttribute(424, "class", "epos-arbeitsflaeche-herkunft");
            builder.AddAttribute(425, "data-herkunft", schluessel);
            builder.AddContent(426, text);
            builder.CloseElement();
        }
    };

    /// <summary>
    /// Maps provenance keys to labels. Two labels come from the passed Texte and the rest from
    /// resources. Null or unknown keys give an empty string.
    /// </summary>
    internal static string Herkunftstext(string? schluessel, ArbeitsflaecheTexte texte) => schluessel switch
    {
        "datei" => MyResource.BTSB_HK_DATEI,
        "schichten" => MyResource.BTSB_HK_SCHICHTEN,
        "vorgabe" => MyResource.BTSB_HK_VORGABE,
        "projektdatei" => MyResource.BTSB_HK_PROJEKTDATEI,
        "katalog" => MyResource.BTSB_HK_KATALOG,
        "manuell" => texte.VonHand,
        "nachbartemperatur" => MyResource.BTSB_HK_NACHBARTEMPERATUR,
        "projekt" => texte.HerkunftProjekt,
        _ => "",
    };

    private static string Format(string muster, params object[] werte) =>
        string.Format(CultureInfo.CurrentCulture, muster, werte);

    /// <summary>
    /// Rounds first and then formats with the same number of digits plus group separators.
    /// Math.Round rounds halves to even by default, so 2.5 with 0 digits gives 2. In a German
    /// culture, 1234.56 with 1 digit gives "1.234,6".
    /// </summary>
    private static string Zahltext(double wert, int stellen) =>
        Math.Round(wert, stellen).ToString("N" + stellen.ToString(), CultureInfo.CurrentCulture);

    /// <summary>
    /// Shows "–" for a missing value; otherwise it uses the same rounding as Zahltext.
    /// </summary>
    private static string Wert(double? wert, int stellen) =>
        wert is double w ? Zahltext(w, stellen) : "–";

    /// <summary>
    /// Formats whole numbers with U+202F, a narrow no-break space, as the thousands separator; for
    /// example, 1800 gives "1 800" with that space, and null gives "–". Cloning leaves the shared
    /// culture object untouched and provides a writable copy to change.
    /// </summary>
    public static string Tausender(double? wert)
    {
        if (wert is not double w)
        {
            return "–";
        }
        var format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
        format.NumberGroupSeparator = "\u202F";
        return Math.Round(w, 0).ToString("N0", format);
    }

    /// <summary>
    /// U values are shown with two decimals, or as "–" when missing.
    /// </summary>
    private static string UText(double? u) =>
        u is double wert ? Zahltext(wert, 2) : "–";

    /// <summary>
    /// Angles are rounded to whole degrees; for example, 37.6 gives "38°", and a missing angle
    /// gives "–".
    /// </summary>
    private static string Winkel(double? w) =>
        w is double wert ? Zahltext(wert, 0) + "°" : "–";
}
