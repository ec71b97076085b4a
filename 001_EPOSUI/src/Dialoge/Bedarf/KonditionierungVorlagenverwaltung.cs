/*
 * A Blazor component for managing the conditioning templates of one group (Groesse) at a time.
 * Users can preview, rename, duplicate, copy to another group, lock and delete templates.
 * BuildRenderTree draws the group tabs, the template table, a status line, a weekly preview and
 * three overlays: the lock question, the delete question and the copy panel. Event handlers call
 * KonditionierungBearbeitung for every read and write and keep only the UI state in fields.
 * Rejected actions show a message in a warning banner that expires. After every successful write
 * the component raises Geaendert so the parent can refresh.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Verwaltet die Vorlagen der Konditionierung je Groesse: zeigen,
/// umbenennen, duplizieren, nach einer anderen Groesse kopieren,
/// schuetzen und loeschen.
/// </summary>
public partial class KonditionierungVorlagenverwaltung : ComponentBase
{
    /// <summary>
    /// The shared empty target list is the reset value of _kopierziele. Because of it,
    /// FirstOrDefault, Select and ToDictionary on the copy targets always run on a list, never on
    /// null, even while the copy panel is closed.
    /// </summary>
    private static readonly IReadOnlyList<KonditionierungKopierziel> KEINE_ZIELE = Array.Empty<KonditionierungKopierziel>();
    /// <summary>
    /// Passed to the Warnbanner as its expiry time. When the banner reports expiry, the Verfallen
    /// callback clears _meldung.
    /// </summary>
    private static readonly TimeSpan MELDUNGSDAUER = TimeSpan.FromSeconds(8);

    /// <summary>
    /// The group whose tab is active. It is copied from the Groesse parameter only once, then
    /// changed only by GroesseWaehlen, so re-renders of the parent do not reset the user's tab.
    /// </summary>
    private KonditionierungGroesse _groesse;
    /// <summary>
    /// Set on the first OnParametersSet, so the parameter copy in that method runs exactly once per
    /// component instance.
    /// </summary>
    private bool _gesetzt;

    /// <summary>
    /// Id of the template shown in the preview, or null. Gewaehlt resolves it against the current
    /// list, so a stale id simply yields no preview.
    /// </summary>
    private long? _gewaehlt;
    /// <summary>
    /// Id of the one row currently in rename mode. While it is set, that row shows the text field
    /// and the save and cancel buttons in place of its normal actions.
    /// </summary>
    private long? _umbenennen;
    private string _neuerName = "";
    private string _nameFehler;
    /// <summary>
    /// The template awaiting delete confirmation. Being non-null is exactly what opens the second
    /// Rueckfrage, and LoeschenBeantwortet clears it on any answer.
    /// </summary>
    private KonditionierungVorlageDaten _loeschen;

    // -- Die Wochenvorschau der gewaehlten Vorlage. --

    private WindowsFormsApplication1.Zeichnung.Zeichenmodell _modell;

    // -- Kopieren nach einer anderen Groesse. --
    private KonditionierungVorlageDaten _kopieren;
    /// <summary>
    /// The targets offered by the open copy panel. Whenever the panel is closed, this is
    /// KEINE_ZIELE.
    /// </summary>
    private IReadOnlyList<KonditionierungKopierziel> _kopierziele = KEINE_ZIELE;
    /// <summary>
    /// The selected target as the integer value of its Ziel enum, which is also the option value in
    /// the Optionsgruppe. It is null while the panel is closed.
    /// </summary>
    private int? _kopierziel;
    private string _kopierName = "";
    private double? _kopierSollwert;
    /// <summary>
    /// Set from the number field's FehlerZustand callback when the comfort field holds input it
    /// could not parse. The same pattern applies to _absenkFehleingabe for the setback field.
    /// </summary>
    private bool _sollwertFehleingabe;
    private double? _kopierAbsenkwert;
    private bool _absenkFehleingabe;
    private string _kopierNameFehler;
    private string _kopierSollwertFehler;
    private string _kopierAbsenkFehler;
    private string _kopierFehler;

    // -- Die Statuszeile nach einem erfolgreichen Eingriff. --

    private string _zeile;

    // -- Die Warnzeile: abgewiesene Eingriffe erscheinen im Warnbanner. --
    private string _meldung;
    /// <summary>
    /// The severity passed to the Warnbanner together with _meldung. Hinweis is used for lock or
    /// missing-target reasons, and Warnung for failed writes.
    /// </summary>
    private WarnStufe _meldungStufe;

    /// <summary>
    /// Die Meldung im Warnbanner; sie verfaellt nach einigen Sekunden.
    /// </summary>
    public string Meldung => _meldung;

    /// <summary>
    /// Sets the banner text and severity. It returns a completed task so the async handlers can
    /// await it in the same way they await other steps.
    /// </summary>
    private Task Melden(string text, WarnStufe stufe)
    {
        // A null or empty text is ignored, so a blank failure message never replaces or clears a
        // banner that is already showing.
        if (!string.IsNullOrEmpty(text))
        {
            _meldung = text;
            _meldungStufe = stufe;
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// It is required and is dereferenced throughout rendering and in every handler, so it must be
    /// set before the first render.
    /// </summary>
    [Parameter, EditorRequired]
    public KonditionierungBearbeitung Bearbeitung { get; set; } = null!;

    /// <summary>
    /// Die Groesse, mit der die Verwaltung oeffnet.
    /// </summary>
    [Parameter]
    public KonditionierungGroesse Groesse { get; set; }

    [Parameter]
    public KonditionierungTexte Texte { get; set; } = new();

    [Parameter]
    public KonditionierungFragetexte Fragen { get; set; } = new();

    [Parameter]
    public string JaText { get; set; } = "Ja";

    [Parameter]
    public string NeinText { get; set; } = "Nein";

    /// <summary>
    /// Nach jedem Schreiben.
    /// </summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Die gewaehlte Groesse.
    /// </summary>
    public KonditionierungGroesse AktiveGroesse => _groesse;

    /// <summary>
    /// Hand-written render tree. Each call site has a fixed sequence number, and numbers inside
    /// loops repeat for every item, as the Blazor diff expects. New elements need new unique
    /// numbers rather than renumbering existing ones, or the diff will match the wrong frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kond-verwaltung");

        // The banner exists only while a message is pending. Once Verfallen sets _meldung to null,
        // the next render drops it.
        if (_meldung != null)
        {
            builder.OpenComponent<Warnbanner>(2);
            builder.AddComponentParameter(3, "Stufe", _meldungStufe);
            builder.AddComponentParameter(4, "Text", _meldung);
            builder.AddComponentParameter(5, "Verfaellt", (TimeSpan?)MELDUNGSDAUER);
            // The callback is created with this component as receiver, so after it clears the
            // message the component re-renders and the banner disappears.
            builder.AddComponentParameter(6, "Verfallen", EventCallback.Factory.Create(this, () => { _meldung = null; }));
            builder.CloseComponent();
        }

        builder.OpenElement(7, "p");
        builder.AddAttribute(8, "class", "epos-leisezeile epos-kond-verwaltung-sofort");
        builder.AddContent(9, Texte.HinweisVorlageSofort);
        builder.CloseElement();
        builder.AddMarkupContent(10, "\r\n\r\n    ");

        // Die Reiter der Groessen.
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "epos-kond-verwaltung-groessen");
        builder.AddAttribute(13, "role", "tablist");
        builder.AddAttribute(14, "aria-label", Texte.LabelGroesse);

        // One tab per entry of KonditionierungDaten.Alle, in that order. A click goes to
        // GroesseWaehlen with the group captured by the foreach variable.
        foreach (var groesse in KonditionierungDaten.Alle)
        {
            var aktiv = groesse == _groesse;

            builder.OpenElement(15, "button");
            builder.AddAttribute(16, "type", "button");
            builder.AddAttribute(17, "role", "tab");
            builder.AddAttribute(18, "class", "epos-knopf epos-kond-verwaltung-groesse " + (aktiv ? "epos-knopf--gewaehlt" : ""));
            builder.AddAttribute(19, "aria-selected", aktiv ? "true" : "false");
            // Roving tabindex: only the active tab is reachable with the Tab key (0), and the
            // others get -1.
            builder.AddAttribute(20, "tabindex", aktiv ? 0 : -1);
            builder.AddAttribute(21, "data-groesse", (int)groesse);
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => GroesseWaehlen(groesse)));
            builder.AddContent(23, Bearbeitung.Groessenname(groesse));
            builder.CloseElement();
        }

        builder.CloseElement();

        // Liste calls Bearbeitung.Vorlagen on every access. The count here, the row loop and
        // Gewaehlt each read the current data.
        if (Liste.Count == 0)
        {
            builder.OpenElement(24, "p");
            builder.AddAttribute(25, "class", "epos-leisezeile epos-kond-verwaltung-leer");
            builder.AddContent(26, Texte.TextVorlagenLeer);
            builder.CloseElement();
        }
        else
        {
            // Computed once before the loop because the reason depends only on _groesse and is the
            // same for every row. When it is null, copying is allowed.
            var kopierSperre = KopierSperre;

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "epos-raster-huelle epos-raster-huelle--frei epos-kond-verwaltung-liste");
            builder.OpenElement(29, "table");
            builder.AddAttribute(30, "class", "epos-raster epos-kond-vorlagenliste");
            builder.AddAttribute(31, "data-groesse", (int)_groesse);

            builder.OpenElement(32, "thead");
            builder.OpenElement(33, "tr");
            builder.OpenElement(34, "th");
            builder.AddContent(35, Texte.SpalteName);
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n                        ");
            builder.OpenElement(37, "th");
            builder.AddContent(38, Texte.LabelVorlageNutzung);
            builder.CloseElement();
            builder.AddMarkupContent(39, "\r\n                        ");
            builder.OpenElement(40, "th");
            builder.AddAttribute(41, "class", "epos-zellenaktionen");
            builder.AddContent(42, Texte.SpalteAktionen);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(43, "\r\n                ");

            builder.OpenElement(44, "tbody");

            foreach (var vorlage in Liste)
            {
                // At most one row is marked selected and at most one is in rename mode, because
                // both flags compare against a single nullable id.
                var gewaehlt = vorlage.Id == _gewaehlt;
                var imUmbenennen = vorlage.Id == _umbenennen;
                // A delivered template gets the lock reason. That reason then disables renaming
                // and deleting for the row and becomes their tooltip.
                var schloss = vorlage.Ausgeliefert ? Texte.GrundVorlageGesperrt : null;

                builder.OpenElement(45, "tr");
                builder.AddAttribute(46, "data-vorlage", vorlage.Id);
                builder.AddAttribute(47, "class", gewaehlt ? "epos-kond-vorlage--gewaehlt" : "");
                builder.AddAttribute(48, "aria-selected", gewaehlt ? "true" : "false");
                // The template id is the diff key, so rows keep their identity when templates are
                // added, removed or reordered after a write.
                builder.SetKey(vorlage.Id);

                // Die Namenszelle: das Namensfeld beim Umbenennen, sonst der Zeigeknopf.
                builder.OpenElement(49, "td");
                builder.AddAttribute(50, "class", "epos-kond-vorlage-namenszelle");

                // In rename mode the name cell holds the text field and an optional error line
                // below it. Otherwise it holds the button that selects the template for preview,
                // plus a badge if the template is delivered.
                if (imUmbenennen)
                {
                    builder.OpenElement(51, "div");
                    builder.AddAttribute(52, "class", "epos-kond-vorlage-name " + (_nameFehler == null ? "" : "epos-kond-feldfehler"));
                    builder.OpenComponent<Textfeld>(53);
                    builder.AddComponentParameter(54, "Bezeichnung", Texte.LabelVorlageName);
                    builder.AddComponentParameter(55, "Wert", _neuerName);
                    builder.AddComponentParameter(56, "WertChanged", EventCallback.Factory.Create<string>(this, NameGeaendert));
                    // The text field limits the name to 80 characters. Any other name rule comes
                    // back from VorlageUmbenennen as a name error.
                    builder.AddComponentParameter(57, "Hoechstlaenge", (int?)80);
                    builder.CloseComponent();

                    if (_nameFehler != null)
                    {
                        builder.OpenElement(58, "p");
                        builder.AddAttribute(59, "class", "epos-kond-feldmeldung");
                        builder.AddAttribute(60, "role", "alert");
                        builder.AddContent(61, _nameFehler);
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(62, "button");
                    builder.AddAttribute(63, "type", "button");
                    builder.AddAttribute(64, "class", "epos-textknopf epos-kond-vorlage-zeigen");
                    builder.AddAttribute(65, "aria-pressed", gewaehlt ? "true" : "false");
                    builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Zeigen(vorlage.Id)));
                    builder.AddContent(67, vorlage.Name);
                    builder.CloseElement();

                    if (vorlage.Ausgeliefert)
                    {
                        builder.OpenComponent<Kennzeichen>(68);
                        builder.AddComponentParameter(69, "Kurztext", Texte.GrundVorlageGesperrt);
                        builder.CloseComponent();
                    }
                }

                builder.CloseElement();
                builder.AddMarkupContent(70, "\r\n                            ");

                builder.OpenElement(71, "td");
                builder.AddContent(72, Nutzungstext(vorlage.Nutzung));
                builder.CloseElement();
                builder.AddMarkupContent(73, "\r\n                            ");

                // Die Aktionen der Zeile.
                builder.OpenElement(74, "td");
                builder.AddAttribute(75, "class", "epos-zellenaktionen");
                builder.OpenElement(76, "span");
                builder.AddAttribute(77, "class", "epos-zellenaktionen-inhalt");

                if (imUmbenennen)
                {
                    builder.OpenElement(78, "button");
                    builder.AddAttribute(79, "type", "button");
                    builder.AddAttribute(80, "class", "epos-knopf epos-knopf--primaer epos-kond-umbenennen-schreiben");
                    builder.AddAttribute(81, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UmbenennenSchreiben));
                    builder.AddContent(82, Texte.KnopfSpeichern);
                    builder.CloseElement();
                    builder.AddMarkupContent(83, "\r\n                                        ");
                    builder.OpenElement(84, "button");
                    builder.AddAttribute(85, "type", "button");
                    builder.AddAttribute(86, "class", "epos-knopf epos-kond-umbenennen-abbrechen");
                    builder.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UmbenennenAbbrechen));
                    builder.AddContent(88, Texte.KnopfAbbrechen);
                    builder.CloseElement();
                }
                else
                {
                    // An action button is rendered only when the matching operation is available
                    // on Bearbeitung.Weg. For rename, duplicate and delete, that means the
                    // delegate is non-null.
                    if (Bearbeitung.Weg.VorlageUmbenennen != null)
                    {
                        builder.OpenElement(89, "button");
                        builder.AddAttribute(90, "type", "button");
                        builder.AddAttribute(91, "class", "epos-knopf epos-kond-umbenennen");
                        // aria-disabled is used instead of the disabled attribute, so the click
                        // still reaches Umbenennen, which then shows the lock reason in the
                        // banner. A null value leaves the attribute out.
                        builder.AddAttribute(92, "aria-disabled", schloss == null ? null : "true");
                        builder.AddAttribute(93, "title", schloss ?? Texte.KnopfUmbenennen);
                        builder.AddAttribute(94, "aria-label", vorlage.Name + " – " + Texte.KnopfUmbenennen);
                        // The lock reason is passed along. For a delivered template the handler
                        // only reports the reason and never enters rename mode.
                        builder.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Umbenennen(vorlage, schloss)));
                        builder.AddContent(96, Texte.KnopfUmbenennen);
                        builder.CloseElement();
                    }

                    if (Bearbeitung.Weg.VorlageDuplizieren != null)
                    {
                        builder.OpenElement(97, "button");
                        builder.AddAttribute(98, "type", "button");
                        builder.AddAttribute(99, "class", "epos-knopf epos-kond-duplizieren");
                        builder.AddAttribute(100, "aria-label", vorlage.Name + " – " + Texte.KnopfDuplizieren);
                        builder.AddAttribute(101, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Duplizieren(vorlage)));
                        builder.AddContent(102, Texte.KnopfDuplizieren);
                        builder.CloseElement();
                    }

                    // The copy button follows the same aria-disabled pattern. When copying is
                    // blocked, its click is routed to KopierenOeffnen, which shows the reason
                    // instead of opening the panel.
                    if (Bearbeitung.Weg.Bietet(KonditionierungHandlung.VorlageKopieren))
                    {
                        builder.OpenElement(103, "button");
                        builder.AddAttribute(104, "type", "button");
                        builder.AddAttribute(105, "class", "epos-knopf epos-kond-kopieren-nach");
                        builder.AddAttribute(106, "aria-disabled", kopierSperre == null ? null : "true");
                        builder.AddAttribute(107, "title", kopierSperre ?? Texte.HinweisKopierenNach);
                        builder.AddAttribute(108, "aria-label", vorlage.Name + " – " + Texte.KnopfKopierenNach);
                        builder.AddAttribute(109, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => KopierenOeffnen(vorlage, kopierSperre)));
                        builder.AddContent(110, Texte.KnopfKopierenNach);
                        builder.CloseElement();
                    }

                    // The lock switch works out label, short text and enabled state from the
                    // one-row array that describes this template. A null result means no lock
                    // button is shown for the row.
                    var handlung = _schloss.Handlung(Bearbeitung.Weg.VorlageSchloss, EventCallback.Empty,
                        new Katalogfilterzeile[] { Schlosszeile(vorlage) }, false);

                    // Unlike rename and delete, this button uses the real disabled attribute, so
                    // when handlung.Aus is true no click is delivered at all. When it is enabled,
                    // the click opens the lock question through SchlossFragen.
                    if (handlung != null)
                    {
                        builder.OpenElement(111, "button");
                        builder.AddAttribute(112, "type", "button");
                        builder.AddAttribute(113, "class", "epos-knopf epos-kond-schloss");
                        builder.AddAttribute(114, "disabled", handlung.Aus);
                        builder.AddAttribute(115, "title", handlung.Kurztext);
                        builder.AddAttribute(116, "aria-label", vorlage.Name + " – " + handlung.Text);
                        builder.AddAttribute(117, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SchlossFragen(vorlage)));
                        builder.AddContent(118, handlung.Text);
                        builder.CloseElement();
                    }

                    if (Bearbeitung.Weg.VorlageLoeschen != null)
                    {
                        builder.OpenElement(119, "button");
                        builder.AddAttribute(120, "type", "button");
                        builder.AddAttribute(121, "class", "epos-knopf epos-kond-loeschen");
                        builder.AddAttribute(122, "aria-disabled", schloss == null ? null : "true");
                        builder.AddAttribute(123, "title", schloss ?? Texte.KnopfLoeschen);
                        builder.AddAttribute(124, "aria-label", vorlage.Name + " – " + Texte.KnopfLoeschen);
                        builder.AddAttribute(125, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Loeschen(vorlage, schloss)));
                        builder.AddContent(126, Texte.KnopfLoeschen);
                        builder.CloseElement();
                    }
                }

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // The status line appears only after a successful action has set _zeile. role=status lets
        // assistive technology announce it.
        if (_zeile != null)
        {
            builder.OpenElement(127, "p");
            builder.AddAttribute(128, "class", "epos-leisezeile epos-kond-verwaltung-zeile");
            builder.AddAttribute(129, "role", "status");
            builder.AddContent(130, _zeile);
            builder.CloseElement();
        }

        // Die Vorschau der gewaehlten Vorlage.
        var gezeigt = Gewaehlt;

        // There is no preview when nothing is selected or when the selected id no longer exists in
        // the current group's list.
        if (gezeigt != null)
        {
            builder.OpenElement(131, "div");
            builder.AddAttribute(132, "class", "epos-kond-verwaltung-vorschau");

            // The description paragraph is drawn only when the description has text.
            if (gezeigt.Beschreibung.Length > 0)
            {
                builder.OpenElement(133, "p");
                builder.AddAttribute(134, "class", "epos-leisezeile epos-kond-vorlage-beschreibung");
                builder.AddContent(135, gezeigt.Beschreibung);
                builder.CloseElement();
            }

            builder.OpenElement(136, "p");
            builder.AddAttribute(137, "class", "epos-leisezeile epos-kond-vorschau-vorlage");
            builder.AddContent(138, string.Format(System.Globalization.CultureInfo.CurrentCulture,
                Texte.TextVorschauVorlage, gezeigt.Name));
            builder.CloseElement();

            // The chart is shown only when a weekly preview is available. It draws _modell, which
            // Zeigen or OnParametersSet loaded earlier.
            if (Bearbeitung.Weg.WochenVorschau != null)
            {
                builder.OpenComponent<DiagrammSvg>(139);
                builder.AddComponentParameter(140, "Modell", _modell);
                // The group number is part of the chart id, so the previews of different groups
                // get distinct ids.
                builder.AddComponentParameter(141, "Kennung", "kond-verwaltung-vorschau-" + ((int)_groesse).ToString());
                builder.AddComponentParameter(142, "Bezeichnung", Texte.LabelVorschauWoche);
                builder.AddComponentParameter(143, "Einheit", Einheit);
                builder.AddComponentParameter(144, "OhneZoom", true);
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        // Die Rueckfragen: Schloss und Loeschen.
        builder.OpenComponent<Rueckfrage>(145);
        // Open state, title and question all come from _schloss. The answer goes to
        // SchlossBeantwortet, which passes it back to _schloss.
        builder.AddComponentParameter(146, "Offen", _schloss.FrageOffen);
        builder.AddComponentParameter(147, "TitelText", _schloss.Titel);
        builder.AddComponentParameter(148, "Frage", _schloss.Frage);
        // Both confirmations default to No, so dismissing them does not trigger the write.
        builder.AddComponentParameter(149, "VorgabeNein", true);
        builder.AddComponentParameter(150, "Beantwortet", EventCallback.Factory.Create<bool?>(this, SchlossBeantwortet));
        builder.AddComponentParameter(151, "JaText", JaText);
        builder.AddComponentParameter(152, "NeinText", NeinText);
        builder.CloseComponent();
        builder.AddMarkupContent(153, "\r\n    ");

        builder.OpenComponent<Rueckfrage>(154);
        // The delete question is open exactly while _loeschen holds a template. Its text comes
        // from Loeschfrage.
        builder.AddComponentParameter(155, "Offen", _loeschen != null);
        builder.AddComponentParameter(156, "TitelText", Texte.KnopfLoeschen);
        builder.AddComponentParameter(157, "Frage", Loeschfrage);
        builder.AddComponentParameter(158, "VorgabeNein", true);
        builder.AddComponentParameter(159, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschenBeantwortet));
        builder.AddComponentParameter(160, "JaText", JaText);
        builder.AddComponentParameter(161, "NeinText", NeinText);
        builder.CloseComponent();
        builder.AddMarkupContent(162, "\r\n\r\n    ");

        // Die Kopiertafel.
        builder.OpenComponent<Ueberlagerung>(163);
        // The copy panel is open while _kopieren is set. Closing it through the overlay runs
        // KopierenAbbrechen, which resets every copy field.
        builder.AddComponentParameter(164, "Offen", _kopieren != null);
        builder.AddComponentParameter(165, "Titel", Kopiertitel);
        builder.AddComponentParameter(166, "Geschlossen", EventCallback.Factory.Create(this, KopierenAbbrechen));
        builder.AddAttribute(167, "KindInhalt", (RenderFragment)(tafel =>
        {
            tafel.OpenElement(168, "div");
            tafel.AddAttribute(169, "class", "epos-kond-kopieren");

            tafel.OpenComponent<Formularraster>(170);
            tafel.AddComponentParameter(171, "Einspaltig", true);
            tafel.AddAttribute(172, "KindInhalt", (RenderFragment)(felder =>
            {
                felder.OpenComponent<Optionsgruppe>(173);
                felder.AddComponentParameter(174, "Bezeichnung", Texte.LabelKopierziel);
                felder.AddComponentParameter(175, "Eintraege", Kopierzieleintraege);
                felder.AddComponentParameter(176, "Auswahl", _kopierziel);
                felder.AddComponentParameter(177, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, KopierzielGewaehlt));
                felder.AddComponentParameter(178, "Beschreibungen", Kopierregeln);
                felder.CloseComponent();
                felder.AddMarkupContent(179, "\r\n                        ");

                felder.OpenElement(180, "div");
                felder.AddAttribute(181, "class", "epos-kond-vorlage-name " + (_kopierNameFehler == null ? "" : "epos-kond-feldfehler"));
                felder.OpenComponent<Textfeld>(182);
                felder.AddComponentParameter(183, "Bezeichnung", Texte.LabelVorlageName);
                felder.AddComponentParameter(184, "Wert", _kopierName);
                felder.AddComponentParameter(185, "WertChanged", EventCallback.Factory.Create<string>(this, KopierNameGeaendert));
                felder.AddComponentParameter(186, "Hoechstlaenge", (int?)80);
                felder.CloseComponent();

                if (_kopierNameFehler != null)
                {
                    felder.OpenElement(187, "p");
                    felder.AddAttribute(188, "class", "epos-kond-feldmeldung");
                    felder.AddAttribute(189, "role", "alert");
                    felder.AddContent(190, _kopierNameFehler);
                    felder.CloseElement();
                }

                felder.CloseElement();

                var ziel = GewaehltesKopierziel;

                // The setpoint fields appear only for a target that carries a comfort setpoint. A
                // target without one copies the template directly and shows only target and name.
                if (ziel != null)
                {
                    // Both number fields take their bounds from the target's Min and Max. The
                    // setback field also shows the target's off text, so it may stay empty.
                    if (ziel.Komfortsollwert.HasValue)
                    {
                        felder.OpenElement(191, "div");
                        felder.AddAttribute(192, "class", "epos-kond-kopieren-sollwert " + (_kopierSollwertFehler == null ? "" : "epos-kond-feldfehler"));
                        felder.OpenComponent<Zahlenfeld>(193);
                        felder.AddComponentParameter(194, "Bezeichnung", Texte.LabelKomfortsollwert);
                        felder.AddComponentParameter(195, "Einheit", "°C");
                        felder.AddComponentParameter(196, "Wert", _kopierSollwert);
                        felder.AddComponentParameter(197, "WertChanged", EventCallback.Factory.Create<double?>(this, KopierSollwertGeaendert));
                        felder.AddComponentParameter(198, "Min", (double?)ziel.Min);
                        felder.AddComponentParameter(199, "Max", (double?)ziel.Max);
                        felder.AddComponentParameter(200, "Feldname", Texte.LabelKomfortsollwert);
                        // The number field reports its parse state here, and SollwertFehlerZustand
                        // keeps track of it separately from the entered value.
                        felder.AddComponentParameter(201, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, SollwertFehlerZustand));
                        felder.CloseComponent();

                        if (_kopierSollwertFehler != null)
                        {
                            felder.OpenElement(202, "p");
                            felder.AddAttribute(203, "class", "epos-kond-feldmeldung");
                            felder.AddAttribute(204, "role", "alert");
                            felder.AddContent(205, _kopierSollwertFehler);
                            felder.CloseElement();
                        }

                        felder.CloseElement();
                        felder.AddMarkupContent(206, "\r\n                            ");

                        felder.OpenElement(207, "div");
                        felder.AddAttribute(208, "class", "epos-kond-kopieren-absenkwert " + (_kopierAbsenkFehler == null ? "" : "epos-kond-feldfehler"));
                        felder.OpenComponent<Zahlenfeld>(209);
                        felder.AddComponentParameter(210, "Bezeichnung", Texte.LabelAbsenksollwert);
                        felder.AddComponentParameter(211, "Einheit", "°C");
                        felder.AddComponentParameter(212, "Wert", _kopierAbsenkwert);
                        felder.AddComponentParameter(213, "Titel", Texte.HinweisAbsenksollwert);
                        felder.AddComponentParameter(214, "AusText", Texte.ZelleAus);
                        felder.AddComponentParameter(215, "WertChanged", EventCallback.Factory.Create<double?>(this, KopierAbsenkwertGeaendert));
                        felder.AddComponentParameter(216, "Min", (double?)ziel.Min);
                        felder.AddComponentParameter(217, "Max", (double?)ziel.Max);
                        felder.AddComponentParameter(218, "Feldname", Texte.LabelAbsenksollwert);
                        felder.AddComponentParameter(219, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, AbsenkFehlerZustand));
                        felder.CloseComponent();

                        if (_kopierAbsenkFehler != null)
                        {
                            felder.OpenElement(220, "p");
                            felder.AddAttribute(221, "class", "epos-kond-feldmeldung");
                            felder.AddAttribute(222, "role", "alert");
                            felder.AddContent(223, _kopierAbsenkFehler);
                            felder.CloseElement();
                        }

                        felder.CloseElement();

                        felder.OpenComponent<Herleitungszeile>(224);
                        felder.AddComponentParameter(225, "Text", Texte.HinweisKopierenAbsenkzeiten);
                        felder.CloseComponent();
                    }
                }
            }));
            tafel.CloseComponent();

            // A panel-wide error appears below the form rather than under a single field.
            if (_kopierFehler != null)
            {
                tafel.OpenElement(226, "p");
                tafel.AddAttribute(227, "class", "epos-kond-feldmeldung epos-kond-kopieren-fehler");
                tafel.AddAttribute(228, "role", "alert");
                tafel.AddContent(229, _kopierFehler);
                tafel.CloseElement();
            }

            tafel.OpenElement(230, "p");
            tafel.AddAttribute(231, "class", "epos-leisezeile epos-kond-kopieren-sofort");
            tafel.AddContent(232, Texte.HinweisVorlageSofort);
            tafel.CloseElement();
            tafel.AddMarkupContent(233, "\r\n                ");

            // The save bar reports Ok or Cancel as a bool, and KopierenErgebnis decides between
            // writing and closing.
            tafel.OpenComponent<SpeichernLeiste>(234);
            tafel.AddComponentParameter(235, "OkText", Texte.KnopfKopieren);
            tafel.AddComponentParameter(236, "AbbrechenText", Texte.KnopfAbbrechen);
            tafel.AddComponentParameter(237, "Ergebnis", EventCallback.Factory.Create<bool>(this, KopierenErgebnis));
            tafel.CloseComponent();

            tafel.CloseElement();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // Later parameter updates are ignored, so the active tab, selection and preview survive
        // re-renders of the parent.
        if (_gesetzt) return;

        _gesetzt = true;
        _groesse = Groesse;
        // The initially selected template comes from Bearbeitung for the opening group and may be
        // null.
        _gewaehlt = Bearbeitung.GewaehlteVorlage(_groesse)?.Id;
        // The preview model is loaded only when a template id exists. Otherwise the preview stays
        // empty.
        _modell = _gewaehlt is { } id ? Bearbeitung.Vorschau(_groesse, id) : null;
    }

    /// <summary>
    /// Die Vorlagen der gewaehlten Groesse.
    /// </summary>
    private IReadOnlyList<KonditionierungVorlageDaten> Liste => Bearbeitung.Vorlagen(_groesse);

    private KonditionierungVorlageDaten Gewaehlt
    {
        get
        {
            // With no selected id there is nothing to look up, so the preview is hidden.
            if (_gewaehlt is not { } id)
            {
                return null;
            }

            // Searches the current list rather than caching the template. After a delete or
            // reload, a missing id yields null.
            return Liste.FirstOrDefault(v => v.Id == id);
        }
    }

    /// <summary>
    /// Ventilation shows "1/h", humidity "%", every other quantity degrees Celsius.
    /// </summary>
    private string Einheit => _groesse switch
    {
        KonditionierungGroesse.Lueftung => "1/h",
        KonditionierungGroesse.Feuchte => "%",
        _ => "°C"
    };

    /// <summary>
    /// Delegates formatting of the usage value to the texts object, which is supplied as a
    /// parameter.
    /// </summary>
    private string Nutzungstext(string n) => Texte.Nutzungsanzeige(n);

    /// <summary>
    /// Die Loeschfrage mit dem Hinweis zur Vorlage.
    /// </summary>
    private string Loeschfrage => _loeschen == null
        ? ""
        : string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Fragen.VorlageLoeschen, _loeschen.Name) + " "
          + string.Format(System.Globalization.CultureInfo.CurrentCulture,
              Texte.HinweisVorlageLoeschen, _loeschen.Name);

    /// <summary>
    /// Switching tabs drops the selection, the preview model and any open rename. The ids belong to
    /// the previous group's list and would not match.
    /// </summary>
    private void GroesseWaehlen(KonditionierungGroesse g)
    {
        // Clicking the active tab again changes nothing and keeps the selection and any rename in
        // progress.
        if (g == _groesse) return;

        _groesse = g;
        _gewaehlt = null;
        _modell = null;
        UmbenennenAbbrechen();
    }

    /// <summary>
    /// Selecting a template loads its preview model right away, so the next render can draw the
    /// chart.
    /// </summary>
    private void Zeigen(long id)
    {
        _gewaehlt = id;
        _modell = Bearbeitung.Vorschau(_groesse, id);
    }

    // -- Umbenennen. Das Feld erscheint in der Zeile selbst; eine
    //    geschuetzte Vorlage nennt den Grund im Warnbanner. --

    private async Task Umbenennen(KonditionierungVorlageDaten v, string schloss)
    {
        // A delivered template is not renamed. The lock reason appears as a hint in the banner.
        if (schloss != null)
        {
            await Melden(schloss, WarnStufe.Hinweis);
            return;
        }

        // Entering rename mode starts the field with the current name and clears any earlier name
        // error. Only this row switches, because _umbenennen holds one id.
        _umbenennen = v.Id;
        _neuerName = v.Name;
        _nameFehler = null;
    }

    private void NameGeaendert(string w)
    {
        // A null from the field is stored as an empty string. Typing clears the name error so it
        // does not stay on screen after the user corrects the name.
        _neuerName = w ?? "";
        _nameFehler = null;
    }

    /// <summary>
    /// Resets the whole rename state. GroesseWaehlen, KopierenOeffnen and a successful save reuse
    /// it, so at most one editor is ever open.
    /// </summary>
    private void UmbenennenAbbrechen()
    {
        _umbenennen = null;
        _neuerName = "";
        _nameFehler = null;
    }

    private async Task UmbenennenSchreiben()
    {
        // Returns without effect when no row is in rename mode.
        if (_umbenennen is not { } id) return;

        // The new name is passed unchanged. Validation and the write happen in Bearbeitung, and
        // the result says whether the failure concerns the name.
        var ergebnis = Bearbeitung.VorlageUmbenennen(id, _neuerName);

        if (!ergebnis.Ok)
        {
            // Ein Fehler am Namen steht unter dem Feld; alles andere im Warnbanner.
            if (ergebnis.AmNamen)
            {
                // The editor stays open with the entered name, so the user can correct it and save
                // again.
                _nameFehler = ergebnis.Meldung;
            }
            else
            {
                await Melden(ergebnis.Meldung, WarnStufe.Warnung);
            }

            return;
        }

        // The editor is closed before the status text is set and the parent is notified. The
        // status uses the name returned by the write, or an empty string if no template came back.
        UmbenennenAbbrechen();
        _zeile = string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Texte.TextVorlageUmbenannt, ergebnis.Vorlage?.Name ?? "");
        // Raised only after a successful write, so the parent refreshes once per change.
        await Geaendert.InvokeAsync();
    }

    // -- Duplizieren und Loeschen. --

    private async Task Duplizieren(KonditionierungVorlageDaten v)
    {
        // Duplicating needs no confirmation and no name input. Bearbeitung chooses the copy's
        // name, which the status line then reports next to the source name.
        var ergebnis = Bearbeitung.VorlageDuplizieren(v.Id);

        if (!ergebnis.Ok)
        {
            await Melden(ergebnis.Meldung, WarnStufe.Warnung);
            return;
        }

        _zeile = string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Texte.TextVorlageDupliziert, ergebnis.Vorlage?.Name ?? "", v.Name);

        // When the result carries the new copy, it is selected and previewed immediately.
        if (ergebnis.Vorlage is { } kopie) Zeigen(kopie.Id);

        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// A delivered template is refused with its lock reason. Any other template only opens the
    /// confirmation, and the actual delete happens in LoeschenBeantwortet.
    /// </summary>
    private async Task Loeschen(KonditionierungVorlageDaten v, string schloss)
    {
        if (schloss != null)
        {
            await Melden(schloss, WarnStufe.Hinweis);
            return;
        }

        _loeschen = v;
    }

    private async Task LoeschenBeantwortet(bool? antwort)
    {
        // The pending template is taken and cleared first, so the dialog closes on every answer,
        // including a dismissal reported as null.
        var v = _loeschen;
        _loeschen = null;

        // Only an explicit yes with a pending template continues. No and null return without
        // writing.
        if (antwort != true || v == null)
        {
            return;
        }

        var ergebnis = Bearbeitung.VorlageLoeschen(v.Id);

        if (!ergebnis.Ok)
        {
            await Melden(ergebnis.Meldung, WarnStufe.Warnung);
            return;
        }

        // Deleting the previewed template also clears selection and preview model, so no chart of
        // a removed template stays on screen.
        if (_gewaehlt == v.Id)
        {
            _gewaehlt = null;
            _modell = null;
        }

        _zeile = string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Texte.TextVorlageGeloescht, v.Name);
        await Geaendert.InvokeAsync();
    }

    // -- Kopieren: die Vorlage wird unter einer anderen Groesse eingetragen,
    //    bei Bedarf mit Komfort- und Absenksollwert. --

    public bool KopierenOffen => _kopieren != null;

    /// <summary>
    /// Null means at least one copy target exists for the active group. Otherwise it returns the
    /// formatted reason naming the group, which becomes the tooltip and the banner text.
    /// </summary>
    private string KopierSperre => Bearbeitung.Kopierziele(_groesse).Count == 0
        ? string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Texte.GrundKeinKopierziel, Bearbeitung.Groessenname(_groesse))
        : null;

    /// <summary>
    /// Matches by the integer of the target's Ziel. While _kopierziel is null no target compares
    /// equal, so the result is null and no setpoint fields are drawn.
    /// </summary>
    private KonditionierungKopierziel GewaehltesKopierziel
        => _kopierziele.FirstOrDefault(z => (int)z.Ziel == _kopierziel);

    private string Kopiertitel => _kopieren == null
        ? ""
        : string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.LabelKopierenNach, _kopieren.Name);

    /// <summary>
    /// Die Zieloptionen; der Wert ist die Zahl von
    /// <see cref="KonditionierungKopierziel.Ziel"/>, der Text der Groessenname.
    /// </summary>
    private IReadOnlyList<(int Id, string Text)> Kopierzieleintraege
        => _kopierziele.Select(z => ((int)z.Ziel, Bearbeitung.Groessenname(z.Ziel))).ToList();

    /// <summary>
    /// Die Beschreibung je Ziel: mit Komfortsollwert die Zeitstruktur, sonst die direkte Kopie.
    /// </summary>
    private IReadOnlyDictionary<int, string> Kopierregeln
        => _kopierziele.ToDictionary(z => (int)z.Ziel, z => z.Komfortsollwert.HasValue
            ? Texte.HinweisKopierenZeitstruktur
            : Texte.HinweisKopierenDirekt);

    /// <summary>
    /// Opens the copy panel for one template. It looks up the targets, cancels any rename, stores
    /// the source and its name, and preselects the first target.
    /// </summary>
    private async Task KopierenOeffnen(KonditionierungVorlageDaten v, string sperre)
    {
        // When a block reason is given, the targets are not fetched and the empty list forces the
        // message branch below.
        var ziele = sperre == null ? Bearbeitung.Kopierziele(v.Groesse) : KEINE_ZIELE;

        if (ziele.Count == 0)
        {
            // Shows the given block reason, or builds the same no-target text for the template's
            // own group when the lookup returns an empty list.
            await Melden(sperre ?? string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.GrundKeinKopierziel, Bearbeitung.Groessenname(v.Groesse)), WarnStufe.Hinweis);
            return;
        }

        // A rename in progress is cancelled, so the row editor and the copy panel are never open
        // together.
        UmbenennenAbbrechen();

        _kopieren = v;
        _kopierziele = ziele;
        _kopierName = v.Name;
        _kopierNameFehler = null;
        _kopierFehler = null;
        // Taking index 0 is valid because the empty case returned above. The first target also
        // supplies the default setpoints.
        KopierzielSetzen(ziele[0]);
    }

    /// <summary>
    /// Handles a choice in the target option group. Ids that match no offered target, including
    /// null, are ignored and the current choice stays.
    /// </summary>
    private void KopierzielGewaehlt(int? id)
    {
        var ziel = _kopierziele.FirstOrDefault(z => (int)z.Ziel == id);

        if (ziel == null)
        {
            return;
        }

        KopierzielSetzen(ziel);
        _kopierNameFehler = null;
        _kopierFehler = null;
    }

    /// <summary>
    /// Die Sollwerte folgen dem gewaehlten Ziel.
    /// </summary>
    private void KopierzielSetzen(KonditionierungKopierziel ziel)
    {
        // The setpoints are reset to the chosen target's defaults on every switch, discarding
        // values typed for the previous target. Switching to a target without a comfort setpoint
        // leaves the comfort value null.
        _kopierziel = (int)ziel.Ziel;
        _kopierSollwert = ziel.Komfortsollwert;
        _sollwertFehleingabe = false;
        _kopierSollwertFehler = null;
        // The setback default comes from the target in the same way. Both parse flags and both
        // error texts are cleared, so no error from the previous target carries over.
        _kopierAbsenkwert = ziel.Absenksollwert;
        _absenkFehleingabe = false;
        _kopierAbsenkFehler = null;
    }

    private void KopierNameGeaendert(string w)
    {
        _kopierName = w ?? "";
        _kopierNameFehler = null;
    }

    /// <summary>
    /// A new value clears the field's error text. The parse state is tracked separately through
    /// SollwertFehlerZustand.
    /// </summary>
    private void KopierSollwertGeaendert(double? w)
    {
        _kopierSollwert = w;
        _kopierSollwertFehler = null;
    }

    /// <summary>
    /// Records whether the field holds unparsable input. The error text is cleared only when the
    /// field reports valid input, so an existing message stays while the input is still bad.
    /// </summary>
    private void SollwertFehlerZustand((string Meldung, bool Eingabe) zustand)
    {
        _sollwertFehleingabe = zustand.Eingabe;

        // The same rule applies to the setback field in AbsenkFehlerZustand below.
        if (!zustand.Eingabe)
        {
            _kopierSollwertFehler = null;
        }
    }

    private void KopierAbsenkwertGeaendert(double? w)
    {
        _kopierAbsenkwert = w;
        _kopierAbsenkFehler = null;
    }

    private void AbsenkFehlerZustand((string Meldung, bool Eingabe) zustand)
    {
        _absenkFehleingabe = zustand.Eingabe;

        if (!zustand.Eingabe)
        {
            _kopierAbsenkFehler = null;
        }
    }

    /// <summary>
    /// Returns every copy field to its initial value. KEINE_ZIELE in particular keeps the target
    /// lookups working on an empty list while the panel is closed.
    /// </summary>
    private void KopierenAbbrechen()
    {
        _kopieren = null;
        _kopierziele = KEINE_ZIELE;
        _kopierziel = null;
        _kopierName = "";
        _kopierSollwert = null;
        _sollwertFehleingabe = false;
        _kopierAbsenkwert = null;
        _absenkFehleingabe = false;
        _kopierNameFehler = null;
        _kopierSollwertFehler = null;
        _kopierAbsenkFehler = null;
        _kopierFehler = null;
    }

    /// <summary>
    /// Die Schreibleiste: Ok kopiert, Abbrechen schliesst die Tafel.
    /// </summary>
    private Task KopierenErgebnis(bool ok)
    {
        // Ok hands over to KopierenSchreiben and returns its task. Only Cancel closes the panel
        // here.
        if (ok)
        {
            return KopierenSchreiben();
        }

        KopierenAbbrechen();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Formats a value with at most two decimals in the current culture. For example, 20 becomes
    /// "20", 21.456 becomes "21.46", and 21.5 becomes "21,5" under a German culture.
    /// </summary>
    private static string Zahl(double w) => w.ToString("0.##", System.Globalization.CultureInfo.CurrentCulture);

    // -- Das Schloss: ausgelieferte Vorlagen sind gegen Umbenennen
    //    und Loeschen geschuetzt. --

    private readonly Schlossumschaltung _schloss = new();

    /// <summary>
    /// Tells callers whether the lock question is open. Its state lives entirely in _schloss.
    /// </summary>
    public bool Schlossfrage => _schloss.FrageOffen;

    /// <summary>
    /// Die Filterzeile einer Vorlage fuer das Schloss: Nummer, Name und
    /// ob sie ausgeliefert ist.
    /// </summary>
    private static Katalogfilterzeile Schlosszeile(KonditionierungVorlageDaten v)
        => new((int)v.Id, v.Name, null) { Geschuetzt = v.Ausgeliefert };

    /// <summary>
    /// Hands the answer and the lock operation to _schloss, which performs any write and reports
    /// the outcome.
    /// </summary>
    private async Task SchlossBeantwortet(bool? antwort)
    {
        var ausgang = _schloss.Beantwortet(antwort, Bearbeitung.Weg.VorlageSchloss);

        // When nothing was written, an error text is shown only if it is non-empty, so a plain No
        // or a dismissal stays silent.
        if (!ausgang.Geschrieben)
        {
            if (ausgang.Fehler.Length > 0)
            {
                await Melden(ausgang.Fehler, WarnStufe.Warnung);
            }
            return;
        }

        // The template list is reloaded before the status is set and the parent is notified, so
        // the next render shows the changed lock state.
        Bearbeitung.VorlagenNeuLaden();
        _zeile = ausgang.Status;
        await Geaendert.InvokeAsync();
    }
}
