/*
 * Renders one calendar variant card as a Blazor component whose render tree is built by hand. The
 * card has a header with title, state and a details toggle. Unless the card is read-only, it adds
 * template selection, save and manage buttons, card buttons and a week preview, and it puts the
 * details section after the card as a sibling. The parent owns the data: the card reports choice,
 * apply, refusal, save and rejection through callbacks and expects the new selection back as
 * parameters. Local state holds the open flag, the save form's input and messages, focus jumps
 * that run after rendering, and the preview model. OnParametersSet recomputes that model at once
 * or after a fire-and-forget debounce, which Dispose cancels.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Karte einer Kalender-Variante der Modusseite: angelegt oder nicht,
/// aufgeklappte Einzelheiten, die Vorlagenwahl über
/// <see cref="EPOS.UI.Standards.Auswahlfeld"/>.
///
/// <para>Eine eigene Vorlage wird hier aus der Eingabe der Karte geschrieben.
/// Lehnt die Seite das ab, meldet die Karte den Grund, ohne die Eingabe zu
/// verlieren.</para>
///
/// <para>Die Vorschau zeigt die Woche der gewählten Angaben im Baustein
/// <see cref="DiagrammSvg"/>. Sie wird nur neu gerechnet, wenn sich der
/// <see cref="Vorschauschluessel"/> ändert.</para>
/// </summary>
public class Kalenderkarte : ComponentBase, IDisposable
{
    /// <summary>
    /// The numeric value of this enum feeds the data-groesse attribute, the details id and the
    /// preview id, and it also picks the preview unit.
    /// </summary>
    [Parameter] public KonditionierungGroesse Groesse { get; set; }
    [Parameter] public string Titel { get; set; } = "";
    /// <summary>
    /// Shown as plain text under the title, even in read-only mode.
    /// </summary>
    [Parameter] public string Zustand { get; set; } = "";
    /// <summary>
    /// Chooses which card buttons appear: the create button only while false, the redo-matrix and
    /// discard buttons only while true.
    /// </summary>
    [Parameter] public bool Angelegt { get; set; }
    [Parameter] public bool Aktiv { get; set; }
    /// <summary>
    /// Read-only mode leaves only title and state: the details toggle, template selection, save
    /// form, card buttons, preview and details section are all skipped.
    /// </summary>
    [Parameter] public bool Lesemodus { get; set; }
    [Parameter] public KonditionierungTexte Texte { get; set; } = new();
    [Parameter] public EventCallback Anlegen { get; set; }
    [Parameter] public EventCallback Verwerfen { get; set; }
    [Parameter] public EventCallback MatrixErneut { get; set; }
    /// <summary>
    /// Null removes the details toggle, and the details section is then never rendered, whatever
    /// the open flag says.
    /// </summary>
    [Parameter] public RenderFragment? Einzelheiten { get; set; }
    /// <summary>Die Einzelheiten offen beim ersten Schreiben.</summary>
    [Parameter] public bool Aufgeklappt { get; set; }

    /// <summary>
    /// Wechselt der Wert auf eine Zahl über null, springt der Fokus nach dem
    /// nächsten Schreiben auf die Vorlagenwahl.
    /// </summary>
    [Parameter] public int ListeZeigen { get; set; }

    /// <summary>
    /// Captured from the template-selection group; it stays default while that group is not
    /// rendered.
    /// </summary>
    private ElementReference _wahl;
    /// <summary>
    /// The ListeZeigen value seen at the last parameter set, so that only a change counts.
    /// </summary>
    private int _listeZeigenDavor;
    /// <summary>
    /// Set when the focus should move to the template selection after the next render.
    /// </summary>
    private bool _fokusFaellig;
    /// <summary>
    /// The card's own open state. It is seeded once from Aufgeklappt and then changed only by
    /// Umschalten.
    /// </summary>
    private bool _offen;
    private ElementReference _einzelheitenKopf;
    /// <summary>
    /// Set when the details were just opened, so that the next render can move the focus to their
    /// heading.
    /// </summary>
    private bool _einzelheitenFokusFaellig;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        // Example: an active card with open details gets the class "epos-kond-karte
        // epos-kond--aktiv epos-kond-karte--offen". Otherwise the empty parts leave extra spaces,
        // which do no harm.
        builder.AddAttribute(1, "class", "epos-kond-karte " + (Aktiv ? "epos-kond--aktiv" : "") + " " + (ZeigtEinzelheiten ? "epos-kond-karte--offen" : ""));
        builder.AddAttribute(2, "data-groesse", (int)Groesse);
        builder.AddAttribute(3, "aria-label", Titel);
        KopfSchreiben(builder);
        // Each block below appears only when its own inputs are present, so the parent switches
        // features on by supplying a list, a delegate or a callback.
        if (!Lesemodus && Vorlagen is not null) VorlagenwahlSchreiben(builder);
        if (!Lesemodus && (AlsVorlageSpeichern is not null || VorlagenVerwalten.HasDelegate)) VorlagenknoepfeSchreiben(builder);
        // The div renders as soon as any of the three callbacks is set, even if Angelegt hides
        // every button it would show.
        if (!Lesemodus && (Anlegen.HasDelegate || Verwerfen.HasDelegate || MatrixErneut.HasDelegate)) KartenknoepfeSchreiben(builder);
        if (!Lesemodus && Vorschau is not null) VorschauSchreiben(builder);
        builder.CloseElement();

        // The details are written after the section is closed, so they are a sibling of the card
        // and not a child of it.
        if (ZeigtEinzelheiten) EinzelheitenSchreiben(builder);
    }

    private void KopfSchreiben(RenderTreeBuilder builder)
    {
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-kond-karte-kopf");
        builder.OpenElement(6, "h3");
        builder.AddAttribute(7, "class", "epos-kond-karte-titel");
        builder.AddContent(8, Titel);
        builder.CloseElement();
        builder.AddMarkupContent(9, "\n");
        builder.OpenElement(10, "p");
        builder.AddAttribute(11, "class", "epos-kond-karte-zustand");
        builder.AddContent(12, Zustand);
        builder.CloseElement();
        // The toggle needs content to open, so it is absent without Einzelheiten and also in
        // read-only mode.
        if (!Lesemodus && Einzelheiten is not null)
        {
            builder.OpenElement(13, "button");
            builder.AddAttribute(14, "type", "button");
            builder.AddAttribute(15, "class", "epos-knopf epos-kond-einzelheiten");
            builder.AddAttribute(16, "aria-expanded", _offen ? "true" : "false");
            // Points at the id that EinzelheitenSchreiben puts on the details section. Because the
            // id comes from Groesse, it is unique only while each size appears once on the page.
            builder.AddAttribute(17, "aria-controls", EinzelheitenId);
            builder.AddAttribute(18, "title", Texte.HinweisEinzelheiten);
            builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Umschalten));
            builder.AddContent(20, _offen ? Texte.KnopfEinzelheitenZu : Texte.KnopfEinzelheiten);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private void VorlagenwahlSchreiben(RenderTreeBuilder builder)
    {
        // Joins the card title and the selector label, for example title "Lüftung" gives "Lüftung
        // · " followed by the label. This gives the group and the picker a distinct accessible
        // name on each card.
        var bezeichnung = Titel + " · " + Texte.LabelVorlageAuswahl;

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "epos-vorlage-wahl epos-kond-vorlagewahl");
        // A tabindex of -1 makes the group focusable by script for the ListeZeigen jump but keeps
        // it out of the tab order.
        builder.AddAttribute(23, "tabindex", "-1");
        builder.AddAttribute(24, "role", "group");
        builder.AddAttribute(25, "aria-label", bezeichnung);
        builder.AddElementReferenceCapture(26, r => _wahl = r);

        builder.OpenComponent<Auswahlfeld>(27);
        builder.AddComponentParameter(28, "Bezeichnung", Texte.LabelVorlageAuswahl);
        builder.AddComponentParameter(29, "Kurzname", bezeichnung);
        // The entries are rebuilt from Vorlagen on each render. Ids that do not fit a positive int
        // are left out.
        builder.AddComponentParameter(30, "Eintraege", Eintraege);
        builder.AddComponentParameter(31, "Auswahl", Wahl);
        builder.AddComponentParameter(32, "Platzhalter", Texte.TextVorlageKeine);
        builder.AddComponentParameter(33, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, Waehlen));
        builder.CloseComponent();

        // A lock marker is shown next to the picker only when the selected template is marked as
        // shipped.
        if (Gewaehlt is { Ausgeliefert: true })
        {
            builder.OpenElement(34, "span");
            builder.AddAttribute(35, "class", "epos-vorlage-schlossplatz");
            builder.OpenComponent<Kennzeichen>(36);
            builder.AddComponentParameter(37, "Kurztext", Texte.GrundVorlageGesperrt);
            builder.CloseComponent();
            builder.CloseElement();
        }

        if (Uebernehmen.HasDelegate)
        {
            // An explicit lock reason from the parent wins. If there is none, an empty selection
            // gives the no-template reason, and otherwise grund is null and the button applies.
            var grund = UebernehmenSperre ?? (Gewaehlt is null ? Texte.GrundKeineVorlage : null);
            builder.OpenElement(38, "button");
            builder.AddAttribute(39, "type", "button");
            builder.AddAttribute(40, "class", "epos-knopf epos-kond-uebernehmen");
            // Blazor omits an attribute whose value is null, so aria-disabled appears only while a
            // reason exists. The button itself stays clickable.
            builder.AddAttribute(41, "aria-disabled", grund is null ? null : "true");
            builder.AddAttribute(42, "title", grund ?? Texte.HinweisVorlageUebernehmen);
            // The lambda captures the reason computed in this render, so a click is judged by what
            // the user saw.
            builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UebernehmenGeklickt(grund)));
            builder.AddContent(44, Texte.KnopfUebernehmen);
            builder.CloseElement();
        }
        builder.CloseElement();

        // The description sits outside the group div. A selected template with an empty
        // description gets no paragraph.
        if (Gewaehlt is { } gewaehlt && gewaehlt.Beschreibung.Length > 0)
        {
            builder.OpenElement(45, "p");
            builder.AddAttribute(46, "class", "epos-leisezeile epos-kond-vorlage-beschreibung");
            builder.AddContent(47, gewaehlt.Beschreibung);
            builder.CloseElement();
        }
    }

    private void VorlagenknoepfeSchreiben(RenderTreeBuilder builder)
    {
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "epos-zeilenknoepfe epos-kond-vorlagenknoepfe");
        if (AlsVorlageSpeichern is not null)
        {
            builder.OpenElement(50, "button");
            builder.AddAttribute(51, "type", "button");
            builder.AddAttribute(52, "class", "epos-knopf epos-kond-als-vorlage");
            // Reports whether the save form below is open. The form itself is written after this
            // button row.
            builder.AddAttribute(53, "aria-expanded", _speichernOffen ? "true" : "false");
            builder.AddAttribute(54, "title", Texte.HinweisVorlageSpeichern);
            builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SpeichernUmschalten));
            builder.AddContent(56, Texte.KnopfAlsVorlage);
            builder.CloseElement();
        }
        if (VorlagenVerwalten.HasDelegate)
        {
            builder.OpenElement(57, "button");
            builder.AddAttribute(58, "type", "button");
            builder.AddAttribute(59, "class", "epos-knopf epos-kond-verwalten");
            builder.AddAttribute(60, "title", Texte.LabelVerwaltung);
            builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorlagenVerwalten));
            builder.AddContent(62, Texte.KnopfVorlagenVerwalten);
            builder.CloseElement();
        }
        builder.CloseElement();

        if (_speichernOffen) SpeicherformularSchreiben(builder);

        // The success message stays until the form is toggled again or the next save replaces it,
        // because cancelling the form does not clear it.
        if (_gespeichert is not null)
        {
            // These sequence numbers continue past those of SpeicherformularSchreiben so that
            // every render-tree call site in the component keeps a distinct number.
            builder.OpenElement(121, "p");
            builder.AddAttribute(122, "class", "epos-leisezeile epos-kond-vorlage-gespeichert");
            builder.AddAttribute(123, "role", "status");
            builder.AddContent(124, _gespeichert);
            builder.CloseElement();
        }
    }

    private void SpeicherformularSchreiben(RenderTreeBuilder builder)
    {
        builder.OpenElement(63, "div");
        builder.AddAttribute(64, "class", "epos-kond-vorlage-speichern");
        builder.AddAttribute(65, "role", "group");
        builder.AddAttribute(66, "aria-label", Texte.KnopfAlsVorlage);

        builder.OpenComponent<Formularraster>(67);
        // The child content is a lambda, so it reads _name, _beschreibung, _nutzung and
        // _nameFehler when Formularraster renders it, not when this method runs.
        builder.AddAttribute(68, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenElement(69, "div");
            // A name error marks the name field's wrapper with an error class and adds an alert
            // paragraph under the field.
            inhalt.AddAttribute(70, "class", "epos-kond-vorlage-name " + (_nameFehler is null ? "" : "epos-kond-feldfehler"));
            inhalt.OpenComponent<Textfeld>(71);
            inhalt.AddComponentParameter(72, "Bezeichnung", Texte.LabelVorlageName);
            inhalt.AddComponentParameter(73, "Wert", _name);
            // Typing a new name clears the name error at once, through NameGeaendert.
            inhalt.AddComponentParameter(74, "WertChanged", EventCallback.Factory.Create<string>(this, NameGeaendert));
            inhalt.AddComponentParameter(75, "Hoechstlaenge", (int?)80);
            inhalt.CloseComponent();
            if (_nameFehler is not null)
            {
                inhalt.OpenElement(76, "p");
                inhalt.AddAttribute(77, "class", "epos-kond-feldmeldung");
                inhalt.AddAttribute(78, "role", "alert");
                inhalt.AddContent(79, _nameFehler);
                inhalt.CloseElement();
            }
            inhalt.CloseElement();
            inhalt.AddMarkupContent(80, "\n");

            inhalt.OpenComponent<Textfeld>(81);
            inhalt.AddComponentParameter(82, "Bezeichnung", Texte.LabelVorlageBeschreibung);
            inhalt.AddComponentParameter(83, "Wert", _beschreibung);
            inhalt.AddComponentParameter(84, "WertChanged", EventCallback.Factory.Create<string>(this, (string w) => _beschreibung = w));
            inhalt.AddComponentParameter(85, "Mehrzeilig", true);
            inhalt.AddComponentParameter(86, "Zeilen", 2);
            inhalt.AddComponentParameter(87, "Hoechstlaenge", (int?)400);
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(88, "\n");

            inhalt.OpenElement(89, "div");
            inhalt.AddAttribute(90, "class", "epos-kond-vorlage-nutzung");
            inhalt.OpenComponent<Textfeld>(91);
            inhalt.AddComponentParameter(92, "Bezeichnung", Texte.LabelVorlageNutzung);
            inhalt.AddComponentParameter(93, "Wert", _nutzung);
            inhalt.AddComponentParameter(94, "Hoechstlaenge", (int?)120);
            // A null value from the field is stored as an empty string, so Speichern can trim
            // without a null check.
            inhalt.AddComponentParameter(95, "WertChanged", EventCallback.Factory.Create<string>(this, (string w) => _nutzung = w ?? string.Empty));
            inhalt.CloseComponent();
            inhalt.CloseElement();

            // The suggestion picker appears only for a non-empty list. A null or empty list hides
            // it.
            if (Nutzungsvorschlaege is { Count: > 0 })
            {
                inhalt.OpenComponent<Suchauswahl>(96);
                inhalt.AddComponentParameter(97, "Bezeichnung", LabelNutzungVorschlag);
                inhalt.AddComponentParameter(98, "Eintraege", Vorschlagseintraege);
                // The card always passes no selection. Picking a suggestion therefore only copies
                // its text into the usage field through VorschlagGewaehlt.
                inhalt.AddComponentParameter(99, "Auswahl", (int?)null);
                inhalt.AddComponentParameter(100, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, VorschlagGewaehlt));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(101, "\n");

        builder.OpenElement(102, "p");
        builder.AddAttribute(103, "class", "epos-leisezeile epos-kond-vorlage-sofort");
        builder.AddContent(104, Texte.HinweisVorlageSofort);
        builder.AddContent(105, " ");
        builder.AddContent(106, Texte.HinweisVorlageSpeichern);
        builder.CloseElement();
        builder.AddMarkupContent(107, "\n");

        builder.OpenElement(108, "div");
        builder.AddAttribute(109, "class", "epos-zeilenknoepfe");
        builder.OpenElement(110, "button");
        builder.AddAttribute(111, "type", "button");
        builder.AddAttribute(112, "class", "epos-knopf epos-knopf--primaer epos-kond-vorlage-schreiben");
        // Save runs the parent's function synchronously and keeps the form open when the input is
        // rejected.
        builder.AddAttribute(113, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Speichern));
        builder.AddContent(114, Texte.KnopfSpeichern);
        builder.CloseElement();
        builder.AddMarkupContent(115, "\n");
        builder.OpenElement(116, "button");
        builder.AddAttribute(117, "type", "button");
        builder.AddAttribute(118, "class", "epos-knopf epos-kond-vorlage-abbrechen");
        builder.AddAttribute(119, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SpeichernAbbrechen));
        builder.AddContent(120, Texte.KnopfAbbrechen);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    private void KartenknoepfeSchreiben(RenderTreeBuilder builder)
    {
        builder.OpenElement(125, "div");
        builder.AddAttribute(126, "class", "epos-zeilenknoepfe epos-kond-karte-knoepfe");
        // The create button and the two buttons for a created calendar exclude each other through
        // Angelegt.
        if (!Angelegt && Anlegen.HasDelegate)
        {
            builder.OpenElement(127, "button");
            builder.AddAttribute(128, "type", "button");
            builder.AddAttribute(129, "class", "epos-knopf epos-kond-anlegen");
            builder.AddAttribute(130, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Anlegen));
            builder.AddContent(131, Texte.KnopfKalenderAnlegen);
            builder.CloseElement();
        }
        if (Angelegt && MatrixErneut.HasDelegate)
        {
            builder.OpenElement(132, "button");
            builder.AddAttribute(133, "type", "button");
            builder.AddAttribute(134, "class", "epos-knopf epos-kond-matrix-erneut");
            builder.AddAttribute(135, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MatrixErneut));
            builder.AddContent(136, Texte.KnopfMatrixErneut);
            builder.CloseElement();
        }
        if (Angelegt && Verwerfen.HasDelegate)
        {
            builder.OpenElement(137, "button");
            builder.AddAttribute(138, "type", "button");
            builder.AddAttribute(139, "class", "epos-knopf epos-kond-verwerfen");
            builder.AddAttribute(140, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Verwerfen));
            builder.AddContent(141, Texte.KnopfVerwerfen);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private void VorschauSchreiben(RenderTreeBuilder builder)
    {
        builder.OpenElement(142, "div");
        builder.AddAttribute(143, "class", "epos-kond-vorschau");
        // The selected template's name line shows even when there is no model to draw.
        if (Gewaehlt is { } gewaehlt)
        {
            builder.OpenElement(144, "p");
            builder.AddAttribute(145, "class", "epos-leisezeile epos-kond-vorschau-vorlage");
            builder.AddContent(146, string.Format(CultureInfo.CurrentCulture, Texte.TextVorschauVorlage, gewaehlt.Name));
            builder.CloseElement();
        }
        // The model is null before the first computation, when Vorschau returned null and when
        // Rechnen caught an exception. In each case the parent's empty text, or the default text,
        // is shown instead.
        if (_modell is null)
        {
            builder.OpenElement(147, "p");
            builder.AddAttribute(148, "class", "epos-leisezeile epos-kond-vorschau-leer");
            builder.AddContent(149, VorschauLeer ?? Texte.TextVorschauLeer);
            builder.CloseElement();
        }
        else
        {
            builder.OpenComponent<DiagrammSvg>(150);
            builder.AddComponentParameter(151, "Modell", _modell);
            // The diagram id follows Groesse, like the details id, so cards of different sizes do
            // not share ids.
            builder.AddComponentParameter(152, "Kennung", "kond-vorschau-" + ((int)Groesse).ToString(CultureInfo.InvariantCulture));
            builder.AddComponentParameter(153, "Bezeichnung", Texte.LabelVorschauWoche);
            builder.AddComponentParameter(154, "Einheit", Einheit);
            builder.AddComponentParameter(155, "OhneZoom", true);
            builder.CloseComponent();
        }
        builder.CloseElement();
    }

    private void EinzelheitenSchreiben(RenderTreeBuilder builder)
    {
        builder.OpenElement(156, "section");
        builder.AddAttribute(157, "class", "epos-kond-karte-einzelheiten " + (Aktiv ? "epos-kond--aktiv" : ""));
        builder.AddAttribute(158, "id", EinzelheitenId);
        builder.AddAttribute(159, "data-groesse", (int)Groesse);
        builder.AddAttribute(160, "aria-label", EinzelheitenTitel);
        builder.OpenElement(161, "div");
        builder.AddAttribute(162, "class", "epos-kond-karte-kopf");
        builder.OpenElement(163, "h3");
        builder.AddAttribute(164, "class", "epos-kond-karte-titel epos-kond-einzelheiten-titel");
        // Focusable only by script, as the target of the focus jump after opening.
        builder.AddAttribute(165, "tabindex", "-1");
        builder.AddElementReferenceCapture(166, r => _einzelheitenKopf = r);
        builder.AddContent(167, EinzelheitenTitel);
        builder.CloseElement();
        builder.AddMarkupContent(168, "\n");
        builder.OpenElement(169, "button");
        builder.AddAttribute(170, "type", "button");
        builder.AddAttribute(171, "class", "epos-knopf epos-kond-einzelheiten-zu");
        builder.AddAttribute(172, "aria-controls", EinzelheitenId);
        builder.AddAttribute(173, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Umschalten));
        builder.AddContent(174, Texte.KnopfEinzelheitenZu);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(175, "\n");
        // Renders the parent's details fragment below the heading row.
        builder.AddContent(176, Einzelheiten);
        builder.CloseElement();
    }

    /// <summary>
    /// Focus calls need the rendered elements, so they run here, after rendering, and not in the
    /// event handlers.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Nach dem Aufklappen springt der Fokus auf den Kopf der Einzelheiten.
        if (_einzelheitenFokusFaellig && ZeigtEinzelheiten)
        {
            // The flag is cleared before the await so that a render during the focus call does not
            // focus a second time.
            _einzelheitenFokusFaellig = false;
            await _einzelheitenKopf.FocusAsync();
        }

        // While the selection group is missing, the method returns without clearing the flag, so
        // the jump waits until the group is rendered. If both jumps are due, this one runs last
        // and keeps the focus.
        if (!_fokusFaellig || Lesemodus || Vorlagen is null) return;
        _fokusFaellig = false;
        await _wahl.FocusAsync();
    }

    /// <summary>Für den Aufrufer: Ist die Karte aufgeklappt?</summary>
    public bool Offen => _offen;

    /// <summary>Die Einzelheiten gehören zur Karte, sobald sie offen stehen.</summary>
    private bool ZeigtEinzelheiten => _offen && Einzelheiten is not null && !Lesemodus;

    /// <summary>Kennung der Einzelheiten, die der Kenner nennt (aria-controls).</summary>
    private string EinzelheitenId => "epos-kond-einzelheiten-" + ((int)Groesse).ToString(CultureInfo.InvariantCulture);

    /// <summary>Bezeichnung der aufgeklappten Einzelheiten.</summary>
    private string EinzelheitenTitel => string.Format(
        CultureInfo.CurrentCulture, Texte.LabelEinzelheitenTitel, Titel);

    /// <summary>
    /// Runs only once, so later changes to Aufgeklappt do not open or close a card that already
    /// exists.
    /// </summary>
    protected override void OnInitialized() => _offen = Aufgeklappt;

    /// <summary>
    /// Only opening requests the heading focus. Closing clears any pending request.
    /// </summary>
    private void Umschalten()
    {
        _offen = !_offen;
        _einzelheitenFokusFaellig = _offen;
    }

    // ── Vorlagenwahl ─────────────────────────────────────────────────────────

    /// <summary>Die Vorlagen der Kalenderart; null blendet die Vorlagenwahl aus.</summary>
    [Parameter] public IReadOnlyList<KonditionierungVorlageDaten>? Vorlagen { get; set; }

    /// <summary>Die gewählte Vorlage. null: keine.</summary>
    [Parameter] public long? GewaehlteVorlage { get; set; }

    /// <summary>
    /// The card does not keep the choice itself. The parent must pass it back through
    /// GewaehlteVorlage, or the picker falls back to the old value on the next render.
    /// </summary>
    [Parameter] public EventCallback<long?> VorlageGewaehlt { get; set; }

    /// <summary>Übernimmt die gewählte Vorlage in die Stellung.</summary>
    [Parameter] public EventCallback Uebernehmen { get; set; }

    /// <summary>
    /// Warum die gewählte Vorlage jetzt nicht übernommen werden kann. Die Schaltfläche zeigt den Grund, statt die
    /// Wahl stumm verfliegen zu lassen.
    /// </summary>
    [Parameter] public string? UebernehmenSperre { get; set; }

    /// <summary>Die Übernahme ist abgelehnt worden: der Grund dazu, in der Karte zu melden.</summary>
    [Parameter] public EventCallback<string> Verweigert { get; set; }

    /// <summary>
    /// Schreibt die in der Karte eingetragene Eingabe als Vorlage. Fehlt er, bietet die Karte das Speichern nicht an.
    /// </summary>
    [Parameter] public Func<KonditionierungVorlageEingabe, KonditionierungVorlageErgebnis>? AlsVorlageSpeichern { get; set; }

    /// <summary>Die Seite lädt die Liste neu und bestimmt selbst, welche Vorlage gilt.</summary>
    [Parameter] public EventCallback VorlageGespeichert { get; set; }

    /// <summary>
    /// Receives a save rejection that does not concern the name. Name errors stay at the name field
    /// instead.
    /// </summary>
    [Parameter] public EventCallback<string> Abgelehnt { get; set; }

    /// <summary>Öffnet die Verwaltung der Vorlagen.</summary>
    [Parameter] public EventCallback VorlagenVerwalten { get; set; }

    /// <summary>
    /// Rechnet die Woche unter den gerade gewählten Angaben der Stellung. null blendet die Vorschau aus.
    /// </summary>
    [Parameter] public Func<Zeichenmodell>? Vorschau { get; set; }

    /// <summary>Der Text, wenn die Vorschau nichts zu zeigen hat; null nimmt den Standardtext.</summary>
    [Parameter] public string? VorschauLeer { get; set; }

    /// <summary>
    /// The picker works with int keys, so the list keeps only ids from 1 to int.MaxValue. For
    /// example, ids 0, -3 and 5000000000 are dropped, while 42 becomes (42, name).
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> Eintraege => (Vorlagen ?? [])
        .Where(v => v.Id > 0 && v.Id <= int.MaxValue)
        .Select(v => ((int)v.Id, v.Name))
        .ToList();

    /// <summary>
    /// Derived from the resolved template, not from the raw id, so an id missing from the list
    /// shows the placeholder.
    /// </summary>
    private int? Wahl => Gewaehlt is { } gewaehlt ? (int)gewaehlt.Id : null;

    /// <summary>
    /// Null when no id is set, no list is given or the id is not in the list. The first match wins
    /// if ids repeat.
    /// </summary>
    private KonditionierungVorlageDaten? Gewaehlt => GewaehlteVorlage is { } id
        ? Vorlagen?.FirstOrDefault(v => v.Id == id)
        : null;

    /// <summary>Die Einheit der Vorschau: 1/h bei der Lüftung, % bei den Befeuchtern, sonst °C.</summary>
    private string Einheit => Groesse switch
    {
        KonditionierungGroesse.Lueftung => "1/h",
        KonditionierungGroesse.Luftbefeuchter
            or KonditionierungGroesse.Befeuchter => "%",
        _ => "°C",
    };

    /// <summary>
    /// Widens the picker's int? to the long? of the callback, and the placeholder reports null.
    /// </summary>
    private Task Waehlen(int? id)
        => VorlageGewaehlt.InvokeAsync(id is { } i ? i : null);

    /// <summary>Der Knopf wird nie gesperrt: ist ein Grund da, meldet das Antippen ihn, statt zu übernehmen.</summary>
    private Task UebernehmenGeklickt(string? grund) => grund is null
        ? Uebernehmen.InvokeAsync()
        : Verweigert.InvokeAsync(grund);

    // ── Als Vorlage speichern ────────────────────────────────────────────────

    private string _name = "";
    private string _beschreibung = "";
    private string _nutzung = "";

    /// <summary>
    /// Vorschläge für die Nutzungsart im Speicherformular. Ist die Liste leer, fehlt die Vorschlagswahl.
    /// </summary>
    [Parameter] public IReadOnlyList<string>? Nutzungsvorschlaege { get; set; }

    /// <summary>Bezeichnung des Nutzungsart-Vorschlags im Speicherformular.</summary>
    [Parameter] public string LabelNutzungVorschlag { get; set; } = "Vorschlag aus dem Katalog";

    /// <summary>
    /// Each suggestion gets its list index as id. For example, ["Büro", "Lager"] becomes (0,
    /// "Büro") and (1, "Lager").
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> Vorschlagseintraege => (Nutzungsvorschlaege ?? [])
        .Select((t, i) => (i, t))
        .ToList();

    /// <summary>
    /// A null index or one outside the current list is ignored, because the list may have changed
    /// since the picker rendered.
    /// </summary>
    private void VorschlagGewaehlt(int? i)
    {
        if (i is { } k && Nutzungsvorschlaege is { } liste && k >= 0 && k < liste.Count)
            _nutzung = liste[k];
    }

    private bool _speichernOffen;
    private string? _nameFehler;
    private string? _gespeichert;

    /// <summary>
    /// Opening or closing the form clears the name error and the success message but keeps the
    /// typed input.
    /// </summary>
    private void SpeichernUmschalten()
    {
        _speichernOffen = !_speichernOffen;
        _nameFehler = null;
        _gespeichert = null;
    }

    private void NameGeaendert(string w)
    {
        _name = w ?? "";
        _nameFehler = null;
    }

    /// <summary>
    /// Clears input and name error. The success message is left alone, because Speichern sets it
    /// right after calling this.
    /// </summary>
    private void SpeichernAbbrechen()
    {
        _speichernOffen = false;
        _nameFehler = null;
        _name = "";
        _beschreibung = "";
        _nutzung = "";
    }

    private async Task Speichern()
    {
        if (AlsVorlageSpeichern is null) return;

        // Only the usage is trimmed: blank usage becomes null, while name and description go to
        // the parent as typed.
        var eingabe = new KonditionierungVorlageEingabe(
            _name,
            _beschreibung,
            string.IsNullOrWhiteSpace(_nutzung) ? null : _nutzung.Trim());

        // The parent validates and writes. Its result decides between a field error, a card
        // message and success.
        var ergebnis = AlsVorlageSpeichern(eingabe);
        if (!ergebnis.Ok)
        {
            // Die Meldung gehört an das Feld, wo sie sich beheben lässt; eine
            // Ablehnung, die nicht den Namen betrifft, kommt in die Karte.
            if (ergebnis.AmNamen) _nameFehler = ergebnis.Meldung;
            else await Abgelehnt.InvokeAsync(ergebnis.Meldung);
            // On any rejection the input stays in the form so that the user can correct it.
            return;
        }

        // Prefers the name of the stored template, in case the parent adjusted it, and otherwise
        // uses the trimmed input.
        var name = ergebnis.Vorlage?.Name ?? _name.Trim();
        SpeichernAbbrechen();
        _gespeichert = string.Format(
            CultureInfo.CurrentCulture, Texte.TextVorlageGespeichert, name);
        // The parent is notified only after the form is reset and the message is set, so it
        // reloads the list against a closed form.
        await VorlageGespeichert.InvokeAsync();
    }

    // ── Vorschau ─────────────────────────────────────────────────────────────

    /// <summary>
    /// Kennung der Angaben hinter der Vorschau: ändert er sich, wird die Vorschau neu gerechnet.
    /// </summary>
    [Parameter] public string Vorschauschluessel { get; set; } = "";

    /// <summary>
    /// Entprellung der Vorschau in Millisekunden: das Neurechnen läuft diese Zeit
    /// nach der Änderung nach. Null oder weniger schaltet sie aus; ein Wechsel der
    /// Vorlage rechnet immer sofort.
    /// </summary>
    [Parameter] public int EntprellungMs { get; set; } = 400;

    /// <summary>Das Modell der Vorschau.</summary>
    private Zeichenmodell? _modell;

    /// <summary>Der Schlüssel, für den die Vorschau gerechnet wurde.</summary>
    private string? _schluessel;

    /// <summary>Die Vorlage, für die die Vorschau gerechnet wurde.</summary>
    private long? _wahlDavor;

    /// <summary>Ist die Vorschau schon gerechnet?</summary>
    private bool _gerechnet;

    /// <summary>Die zuletzt laufende Entprellung.</summary>
    private CancellationTokenSource? _entprellung;

    /// <summary>
    /// Runs on each parameter set. It handles the focus trigger first and then decides whether the
    /// preview stays, is recomputed at once or is debounced.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Nur der WECHSEL zaehlt, nicht der wartende Wert, sonst liefe der Fokus
        // bei jedem Schreiben wieder in die Vorlagenwahl.
        if (ListeZeigen != _listeZeigenDavor)
        {
            // Example: a change from 0 to 1 requests focus, a repeated 1 does nothing, 1 to 2
            // requests it again, and 2 to 0 withdraws a pending request.
            _fokusFaellig = ListeZeigen > 0;
            _listeZeigenDavor = ListeZeigen;
        }

        // Without a preview function, or in read-only mode, the model and key are reset so that a
        // later return starts with an immediate computation.
        if (Vorschau is null || Lesemodus)
        {
            _entprellung?.Cancel();
            _modell = null;
            _schluessel = null;
            _gerechnet = false;
            return;
        }
        // Dieselben Angaben: die Vorschau steht. Auch ein Elternteil, das die
        // Karte jedes Mal neu baut, kommt hier nicht aus dem Takt.
        if (_gerechnet && Vorschauschluessel == _schluessel) return;

        // An immediate computation happens on the first run, when debouncing is off, or when the
        // template changed. For example, a key change from "a" to "b" with the same template and
        // 400 ms waits, while a new template recomputes at once.
        var springt = !_gerechnet
                      || EntprellungMs <= 0
                      || GewaehlteVorlage != _wahlDavor;

        _schluessel = Vorschauschluessel;
        _wahlDavor = GewaehlteVorlage;
        _gerechnet = true;
        // Cancels the previous delay. Entprellt assigns its new source before its first await, so
        // _entprellung already points at the new delay when this method returns.
        _entprellung?.Cancel();

        if (springt)
        {
            _modell = Rechnen();
            return;
        }
        // Die alte Woche steht, bis die Entprellung abgelaufen ist.
        _ = Entprellt(_schluessel);
    }

    /// <summary>
    /// Waits out the debounce, drops a result that has been superseded, and then recomputes and
    /// re-renders.
    /// </summary>
    private async Task Entprellt(string schluessel)
    {
        var cts = _entprellung = new CancellationTokenSource();
        try
        {
            // EntprellungMs is above zero here, because zero or less leads to the immediate path
            // in OnParametersSet.
            await Task.Delay(EntprellungMs, cts.Token);
        }
        catch (TaskCanceledException)
        {
            return;
        }
        // Even after a completed delay, a newer key means a newer run is responsible, so this run
        // ends without touching the model.
        if (cts.IsCancellationRequested || schluessel != _schluessel) return;

        _modell = Rechnen();
        // The framework does not await this task and does not re-render after it, so the re-render
        // is requested through InvokeAsync on the component's dispatcher.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Die Vorschau rechnen: ein Fehler dabei zeigt die Karte stumm als
    /// <c>null</c>, er bricht die Seite nicht ab.
    /// </summary>
    private Zeichenmodell? Rechnen()
    {
        // Any exception from the parent's preview function ends as a null model and the empty
        // text.
        try
        {
            return Vorschau?.Invoke();
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Die Entprellung beim Aufgeben der Karte fallenlassen, sie liefe sonst
    /// <c>StateHasChanged</c> ins Leere.
    /// </summary>
    public void Dispose()
    {
        // Cancelling makes a running delay end through the TaskCanceledException path, so no
        // recomputation or re-render follows.
        _entprellung?.Cancel();
    }
}
