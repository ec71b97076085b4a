/*
 * Edits a set of operating calendars in a Blazor dialog whose markup is built by hand in
 * BuildRenderTree. Every edit goes through Feld, which changes the working record _satz, marks it
 * changed and clears the message and the save bar. SpeichernKlick first rejects half-filled
 * periods, then runs the Pruefen and Speichern callbacks on a copy and reloads the list through
 * Nachladen. Deleting takes two steps: LoeschenFragen sets the question text, and FrageBeantwortet
 * runs the delete and reloads. A building's periods can be taken over through an overlay, and the
 * same fields are exposed to the KI registration through delegates that read _satz each time they
 * are called.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Pflege der Betriebskalender: Auswahl und Anlage von Kalendern, Bezeichner, Bundesland,
/// Feiertags- und Ferienregel, vier feste Betriebsferienzeiträume, freie Betriebsferienliste,
/// Ferienfaktor und Kürzung sowie die Übernahme der Ferien eines Gebäudes.
/// </summary>
public class BetriebskalenderDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Supplies the stored calendars; it is called again after every successful save or delete, and
    /// null is treated as an empty list.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<BetriebskalenderDaten>>? Laden { get; set; }
    /// <summary>
    /// Checks a copy of the record before saving; an empty or null result means no error, any other
    /// text is shown as a warning and stops the save.
    /// </summary>
    [Parameter] public Func<BetriebskalenderDaten, string>? Pruefen { get; set; }
    /// <summary>
    /// Writes a copy of the record and returns error text, with empty or null meaning success; when
    /// it is null the save path returns false at once.
    /// </summary>
    [Parameter] public Func<BetriebskalenderDaten, string>? Speichern { get; set; }
    /// <summary>
    /// Deletes by Id and returns error text, with empty or null meaning success; when null,
    /// confirming the delete question does nothing.
    /// </summary>
    [Parameter] public Func<int, string>? Loeschen { get; set; }
    /// <summary>
    /// Counts how often a calendar Id is used, for the delete question; when null the count shown
    /// is 0.
    /// </summary>
    [Parameter] public Func<int, int>? Verwendungen { get; set; }
    /// <summary>
    /// When set, it is called on every render with the live record and its text is shown as an
    /// extra derivation line.
    /// </summary>
    [Parameter] public Func<BetriebskalenderDaten, string>? Herleitung { get; set; }
    /// <summary>
    /// Receives true when the user confirmed with OK or when anything was saved or deleted during
    /// this dialog session, even if the dialog is then cancelled.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    /// <summary>
    /// Index i of this list appears in the state dropdown as value i + 1, because value 0 is
    /// reserved for the "none" entry.
    /// </summary>
    [Parameter] public IReadOnlyList<Bundeslandeintrag> Laender { get; set; } = Array.Empty<Bundeslandeintrag>();
    /// <summary>
    /// Read once in OnInitialized; when null, the take-over-from-building button is not rendered at
    /// all.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<BetriebskalenderGebaeude>>? Gebaeude { get; set; }
    [Parameter] public bool TitelAnzeigen { get; set; } = true;
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Betriebskalender.btn_Help";

    /// <summary>
    /// Number of fixed holiday slots; the render loop, HalberZeitraum and GebaeudeUebernehmen index
    /// _satz.Von and _satz.Bis from 0 to 3, so both arrays must hold at least four entries.
    /// </summary>
    private const int FERIEN = 4;
    /// <summary>
    /// Guards the focus call so it runs only once, together with the firstRender flag.
    /// </summary>
    private bool _ersterAufbau = true;
    private ElementReference _wurzel;
    /// <summary>
    /// Captured during rendering, so it is still null while OnInitialized runs; every use therefore
    /// goes through the null-conditional operator.
    /// </summary>
    private SpeichernLeiste? _leiste;
    /// <summary>
    /// The calendars from the last load; the dropdown and KalenderWaehlen look up entries here by
    /// Id.
    /// </summary>
    private List<BetriebskalenderDaten> _liste = new();
    /// <summary>
    /// The working record shown in the form; it comes from Kopie, so edits reach the list only
    /// through Speichern and a reload.
    /// </summary>
    private BetriebskalenderDaten _satz = new();
    /// <summary>
    /// True after any edit through Feld and reset by Zeigen; Beenden saves on OK only while it is
    /// true.
    /// </summary>
    private bool _geaendert;
    /// <summary>
    /// Set after a successful save or delete, so that closing with cancel still reports true to
    /// Geschlossen.
    /// </summary>
    private bool _geschrieben;
    /// <summary>
    /// An empty string means no banner is rendered.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungStufe;
    /// <summary>
    /// An empty string means the delete question is closed; Escape and FrageBeantwortet clear it.
    /// </summary>
    private string _frage = "";
    /// <summary>Die Datumsfelder, die gerade eine ungültige Eingabe zeigen (ihr Wert ist dann nicht übernommen).</summary>
    private readonly HashSet<string> _fehlfelder = new();
    /// <summary>
    /// Snapshot taken once at initialisation; the selection overlay and GebaeudeUebernehmen index
    /// into it.
    /// </summary>
    private IReadOnlyList<BetriebskalenderGebaeude> _gebaeude = Array.Empty<BetriebskalenderGebaeude>();
    private bool _gebaeudewahlOffen;
    /// <summary>
    /// Selected row in the building overlay; -1 means none, and confirming with -1 shows a hint and
    /// leaves the overlay open.
    /// </summary>
    private int _gebaeudeIndex = -1;
    private Dienste.KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Built on first request by KiSicht and then reused, so the registration always gets the same
    /// instance.
    /// </summary>
    private BetriebskalenderKiSicht? _kiSicht;

    /// <summary>Ist die Gebäudeauswahl offen?</summary>
    public bool GebaeudewahlOffen => _gebaeudewahlOffen;

    /// <summary>Der angezeigte Kalender.</summary>
    public BetriebskalenderDaten Satz => _satz;

    /// <summary>Aktuelle Meldung (Test).</summary>
    public string Meldung => _meldung;

    /// <summary>Die offene Rückfrage-Zeile; leer, wenn keine offen ist (Test).</summary>
    public string OffeneFrage => _frage;

    /// <summary>Liest die Kalender und zeigt den ersten, bei leerer Liste einen leeren; meldet die Maske bei der KI an.</summary>
    protected override void OnInitialized()
    {
        // Loading with 0 selects the entry with Id 0 if one exists, otherwise the first entry, and
        // otherwise an empty new record.
        Nachladen(0);
        _gebaeude = Gebaeude?.Invoke() ?? Array.Empty<BetriebskalenderGebaeude>();
        // The view is passed as a factory, so KiSicht is built only when the registration asks for
        // it; KiHaken gives it a way to trigger a re-render.
        _kiMaske = Dienste.KiMaskenanmeldung.Fuer<BetriebskalenderKiSicht>("Form_Betriebskalender", () => KiSicht(),
            KiHaken(), Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
    }

    /// <summary>Setzt beim ersten Aufbau den Fokus auf den Dialog.</summary>
    /// <param name="firstRender">Erste Darstellung.</param>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // preventScroll keeps the page from jumping while the root div, which has tabindex -1 so
        // it can take focus, receives focus and with it the Escape handling in BeiTaste.
        if (firstRender && _ersterAufbau) { _ersterAufbau = false; await _wurzel.FocusAsync(preventScroll: true); }
    }

    /// <summary>Gibt die KI-Anmeldung wieder frei.</summary>
    public void Dispose() => _kiMaske?.Dispose();

    // ------------------------------------------------------------------ Aufbau

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        // Escape is handled on the root div, so key presses bubbling up from any field inside the
        // dialog reach BeiTaste.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        // Kopf
        builder.OpenElement(5, "div");
        // The modifier class is added only when the title is hidden; with a title, the class list
        // ends with a trailing space.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, MyResource.Resource.BKAL_TITEL);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(12, "Dialogname", MyResource.Resource.BKAL_TITEL);
        builder.CloseComponent();
        if (TitelAnzeigen)
        {
            // The close cross is shown only with a title and closes through Beenden(false), so
            // Geschlossen still reports true if something was saved.
            builder.OpenComponent<Schliesskreuz>(13);
            builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, () => Beenden(false)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenElement(16, "p");
        builder.AddAttribute(17, "class", "epos-kontextzeile");
        builder.AddContent(18, MyResource.Resource.BKAL_KONTEXT);
        builder.CloseElement();

        // The banner exists only while a message is set; Feld clears it on the next edit.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(19);
            builder.AddComponentParameter(20, "Stufe", _meldungStufe);
            builder.AddComponentParameter(21, "Text", _meldung);
            builder.CloseComponent();
        }

        // Kalenderauswahl, Neu, Löschen, aus Gebäude
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "epos-kontextleiste");
        builder.OpenComponent<Auswahlfeld>(24);
        builder.AddComponentParameter(25, "Bezeichnung", MyResource.Resource.BKAL_LBL_LISTE);
        builder.AddComponentParameter(26, "Eintraege", ListenEintraege);
        // An unsaved record (Id 0 or below) passes null, so the dropdown shows its placeholder
        // instead of a selection.
        int? auswahl = _satz.Id > 0 ? _satz.Id : null;
        builder.AddComponentParameter(27, "Auswahl", auswahl);
        builder.AddComponentParameter(28, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, KalenderWaehlen));
        // With no stored calendars the placeholder signals an empty list; otherwise it marks the
        // unsaved new record.
        builder.AddComponentParameter(29, "Platzhalter", _liste.Count == 0 ? MyResource.Resource.BKAL_LEER : MyResource.Resource.BKAL_NEU_PLATZHALTER);
        builder.CloseComponent();

        builder.OpenElement(31, "button");
        builder.AddAttribute(32, "type", "button");
        builder.AddAttribute(33, "class", "epos-knopf");
        // Neu throws away unsaved edits without asking, because Zeigen replaces _satz and resets
        // _geaendert.
        builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Neu));
        builder.AddContent(35, MyResource.Resource.BKAL_BTN_NEU);
        builder.CloseElement();

        builder.OpenElement(37, "button");
        builder.AddAttribute(38, "type", "button");
        builder.AddAttribute(39, "class", "epos-knopf");
        // Only aria-disabled is set, so the button stays clickable; LoeschenFragen itself answers
        // an unsaved record with a hint.
        builder.AddAttribute(40, "aria-disabled", _satz.Id > 0 ? null : "true");
        builder.AddAttribute(41, "title", MyResource.Resource.BKAL_BTN_LOESCHEN);
        builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoeschenFragen));
        builder.AddContent(43, MyResource.Resource.BKAL_BTN_LOESCHEN);
        builder.CloseElement();

        if (Gebaeude != null)
        {
            builder.OpenElement(44, "button");
            builder.AddAttribute(45, "type", "button");
            builder.AddAttribute(46, "class", "epos-knopf epos-knopf--aus-gebaeude");
            // As with delete, the button stays clickable without buildings, and
            // GebaeudewahlOeffnen shows the hint in that case.
            builder.AddAttribute(47, "aria-disabled", _gebaeude.Count > 0 ? null : "true");
            builder.AddAttribute(48, "title", _gebaeude.Count > 0 ? MyResource.Resource.BKAL_HINW_AUS_GEBAEUDE : MyResource.Resource.BKAL_SPERRE_KEIN_GEBAEUDE);
            builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GebaeudewahlOeffnen));
            builder.AddContent(50, MyResource.Resource.BKAL_BTN_AUS_GEBAEUDE);
            builder.CloseElement();
        }
        builder.CloseElement();

        // Stammfelder und feste Ferienzeiträume
        builder.OpenComponent<Formularraster>(52);
        // The fragment runs while the grid renders, so it reads the fields of _satz as they are at
        // that moment.
        builder.AddAttribute(53, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Textfeld>(54);
            inhalt.AddComponentParameter(55, "Bezeichnung", MyResource.Resource.BKAL_LBL_BEZEICHNER);
            inhalt.AddComponentParameter(56, "Wert", _satz.Bezeichner);
            inhalt.AddComponentParameter(57, "Hoechstlaenge", (int?)100);
            // A null text from the field is stored as an empty string, so the record's name is
            // never set to null from here.
            inhalt.AddComponentParameter(58, "WertChanged", EventCallback.Factory.Create<string>(this, w => Feld(() => _satz.Bezeichner = w ?? "")));
            inhalt.CloseComponent();

            inhalt.OpenComponent<Auswahlfeld>(60);
            inhalt.AddComponentParameter(61, "Bezeichnung", MyResource.Resource.BKAL_LBL_BUNDESLAND);
            inhalt.AddComponentParameter(62, "Eintraege", LaenderEintraege);
            inhalt.AddComponentParameter(63, "Auswahl", (int?)LandIndex);
            // The chosen index goes through LandGewaehlt, which turns it back into a state code or
            // null.
            inhalt.AddComponentParameter(64, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, LandGewaehlt));
            inhalt.CloseComponent();

            inhalt.OpenComponent<Schalter>(66);
            inhalt.AddComponentParameter(67, "Bezeichnung", MyResource.Resource.BKAL_LBL_FEIERTAG);
            inhalt.AddComponentParameter(68, "Wert", _satz.FeiertagWieSonntag);
            inhalt.AddComponentParameter(69, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Feld(() => _satz.FeiertagWieSonntag = w)));
            inhalt.CloseComponent();

            inhalt.OpenComponent<Schalter>(71);
            inhalt.AddComponentParameter(72, "Bezeichnung", MyResource.Resource.BKAL_LBL_FERIEN_SONNTAG);
            inhalt.AddComponentParameter(73, "Wert", _satz.FerienWieSonntag);
            inhalt.AddComponentParameter(74, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Feld(() => _satz.FerienWieSonntag = w)));
            inhalt.CloseComponent();

            for (var c = 0; c < FERIEN; c++)
            {
                // The loop variable is copied because a C# for loop shares one variable across
                // iterations, and lambdas capturing c would all see its final value, 4.
                var ii = c;
                inhalt.OpenComponent<Gemeinjahrdatum>(75);
                inhalt.AddComponentParameter(76, "Bezeichnung", string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKAL_LBL_FERIEN_VON, ii + 1));
                // Field names such as ferien1_von identify the field in the _fehlfelder set; slot
                // numbering in names and labels is 1-based.
                inhalt.AddComponentParameter(77, "Feldname", "ferien" + (ii + 1) + "_von");
                inhalt.AddComponentParameter(78, "Meldung", MyResource.Resource.KOND_TXT_GEMEINJAHR);
                inhalt.AddComponentParameter(79, "Hinweis", MyResource.Resource.KOND_TXT_DATUM_FORMAT);
                inhalt.AddComponentParameter(80, "JahrHinweis", MyResource.Resource.KOND_TXT_DATUM_JAHR);
                inhalt.AddComponentParameter(81, "Platzhalter", MyResource.Resource.KOND_TXT_PLATZHALTER_DATUM_BEGINN);
                inhalt.AddComponentParameter(82, "Wert", _satz.Von[ii]);
                // Setting a date goes through Feld, so it also marks the record changed; a null
                // value clears that end of the period.
                inhalt.AddComponentParameter(83, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Feld(() => _satz.Von[ii] = w)));
                // The date component reports whether it holds an unparsed entry; the save path
                // refuses while any field is in that state.
                inhalt.AddComponentParameter(84, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Gemeinjahrdatum>(85);
                inhalt.AddComponentParameter(86, "Bezeichnung", string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKAL_LBL_FERIEN_BIS, ii + 1));
                inhalt.AddComponentParameter(87, "Feldname", "ferien" + (ii + 1) + "_bis");
                inhalt.AddComponentParameter(88, "Meldung", MyResource.Resource.KOND_TXT_GEMEINJAHR);
                inhalt.AddComponentParameter(89, "Hinweis", MyResource.Resource.KOND_TXT_DATUM_FORMAT);
                inhalt.AddComponentParameter(90, "JahrHinweis", MyResource.Resource.KOND_TXT_DATUM_JAHR);
                inhalt.AddComponentParameter(91, "Platzhalter", MyResource.Resource.KOND_TXT_PLATZHALTER_DATUM_ENDE);
                inhalt.AddComponentParameter(92, "Wert", _satz.Bis[ii]);
                inhalt.AddComponentParameter(93, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Feld(() => _satz.Bis[ii] = w)));
                inhalt.AddComponentParameter(94, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // Betriebsferienliste
        builder.OpenElement(95, "section");
        builder.AddAttribute(96, "class", "epos-kalender-ferienliste");
        builder.AddAttribute(97, "aria-label", MyResource.Resource.BKAL_LBL_FERIENLISTE);
        builder.OpenElement(98, "h2");
        builder.AddAttribute(99, "class", "epos-kond-abschnitt-titel");
        builder.AddContent(100, MyResource.Resource.BKAL_LBL_FERIENLISTE);
        builder.CloseElement();
        // An empty free holiday list shows a hint line instead of rows.
        if (_satz.Liste.Count == 0)
        {
            builder.OpenElement(101, "p");
            builder.AddAttribute(102, "class", "epos-leisezeile epos-kalender-ferienliste-leer");
            builder.AddContent(103, MyResource.Resource.BKAL_LISTE_LEER);
            builder.CloseElement();
        }
        for (var b = 0; b < _satz.Liste.Count; b++)
        {
            // Copied for the same closure reason as in the fixed slots; the row object z is
            // captured as well, so edits go to that row even if the list changes.
            var ii = b;
            var z = _satz.Liste[ii];
            var zeilenName = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKAL_LBL_LISTE_NAME, ii + 1);
            builder.OpenElement(104, "div");
            builder.AddAttribute(105, "class", "epos-kalender-ferienzeile");
            builder.AddAttribute(106, "data-ferien", ii + 1);
            // Keying by the row object lets Blazor match components to rows when a middle row is
            // removed, instead of shifting input state to the next row.
            builder.SetKey(z);

            builder.OpenComponent<Textfeld>(107);
            builder.AddComponentParameter(108, "Bezeichnung", zeilenName);
            builder.AddComponentParameter(109, "Wert", z.Name ?? "");
            builder.AddComponentParameter(110, "Hoechstlaenge", (int?)100);
            // Blank or whitespace-only names are stored as null, so an unnamed row and a cleared
            // name look the same.
            builder.AddComponentParameter(111, "WertChanged", EventCallback.Factory.Create<string>(this, w => Feld(() => z.Name = string.IsNullOrWhiteSpace(w) ? null : w)));
            builder.CloseComponent();

            builder.OpenComponent<Gemeinjahrdatum>(113);
            builder.AddComponentParameter(114, "Bezeichnung", string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKAL_LBL_LISTE_VON, ii + 1));
            // Names like liste2_von are built from the current position, so they follow the row's
            // place in the list.
            builder.AddComponentParameter(115, "Feldname", "liste" + (ii + 1) + "_von");
            builder.AddComponentParameter(116, "Meldung", MyResource.Resource.KOND_TXT_GEMEINJAHR);
            builder.AddComponentParameter(117, "Hinweis", MyResource.Resource.KOND_TXT_DATUM_FORMAT);
            builder.AddComponentParameter(118, "JahrHinweis", MyResource.Resource.KOND_TXT_DATUM_JAHR);
            builder.AddComponentParameter(119, "Platzhalter", MyResource.Resource.KOND_TXT_PLATZHALTER_DATUM_BEGINN);
            builder.AddComponentParameter(120, "Wert", z.Von);
            builder.AddComponentParameter(121, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Feld(() => z.Von = w)));
            builder.AddComponentParameter(122, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
            builder.CloseComponent();

            builder.OpenComponent<Gemeinjahrdatum>(123);
            builder.AddComponentParameter(124, "Bezeichnung", string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKAL_LBL_LISTE_BIS, ii + 1));
            builder.AddComponentParameter(125, "Feldname", "liste" + (ii + 1) + "_bis");
            builder.AddComponentParameter(126, "Meldung", MyResource.Resource.KOND_TXT_GEMEINJAHR);
            builder.AddComponentParameter(127, "Hinweis", MyResource.Resource.KOND_TXT_DATUM_FORMAT);
            builder.AddComponentParameter(128, "JahrHinweis", MyResource.Resource.KOND_TXT_DATUM_JAHR);
            builder.AddComponentParameter(129, "Platzhalter", MyResource.Resource.KOND_TXT_PLATZHALTER_DATUM_ENDE);
            builder.AddComponentParameter(130, "Wert", z.Bis);
            builder.AddComponentParameter(131, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Feld(() => z.Bis = w)));
            builder.AddComponentParameter(132, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustand));
            builder.CloseComponent();

            builder.OpenElement(133, "button");
            builder.AddAttribute(134, "type", "button");
            builder.AddAttribute(135, "class", "epos-knopf epos-kalender-ferien-entfernen");
            builder.AddAttribute(136, "aria-label", zeilenName + " · " + MyResource.Resource.BKAL_BTN_ZEILE_ENTFERNEN);
            // The captured index ii is the position at render time; ListeEntfernen ignores indexes
            // that are out of range.
            builder.AddAttribute(137, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ListeEntfernen(ii)));
            builder.AddContent(138, MyResource.Resource.BKAL_BTN_ZEILE_ENTFERNEN);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.OpenElement(139, "div");
        builder.AddAttribute(140, "class", "epos-zeilenknoepfe");
        builder.OpenElement(141, "button");
        builder.AddAttribute(142, "type", "button");
        builder.AddAttribute(143, "class", "epos-knopf epos-kalender-ferien-neu");
        builder.AddAttribute(144, "title", MyResource.Resource.KOND_TXT_DATUM_FORMAT);
        builder.AddAttribute(145, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ListeHinzufuegen));
        builder.AddContent(146, MyResource.Resource.BKAL_BTN_ZEILE_HINZU);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Ferienfaktor und Kürzung
        builder.OpenComponent<Formularraster>(148);
        builder.AddAttribute(149, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Zahlenfeld>(150);
            inhalt.AddComponentParameter(151, "Bezeichnung", MyResource.Resource.BKAL_LBL_FAKTOR);
            inhalt.AddComponentParameter(152, "Feldname", MyResource.Resource.BKAL_LBL_FAKTOR);
            inhalt.AddComponentParameter(153, "Einheit", "%");
            inhalt.AddComponentParameter(154, "Min", (double?)0d);
            inhalt.AddComponentParameter(155, "Max", (double?)100d);
            inhalt.AddComponentParameter(156, "Nachkommastellen", (int?)0);
            inhalt.AddComponentParameter(157, "Wert", (double?)_satz.FerienfaktorProzent);
            // The factor field is inactive while holidays count as Sundays, matching the
            // alternative derivation text below.
            inhalt.AddComponentParameter(158, "Aktiv", !_satz.FerienWieSonntag);
            // A cleared factor is stored as 0 rather than null.
            inhalt.AddComponentParameter(159, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => _satz.FerienfaktorProzent = w ?? 0)));
            inhalt.CloseComponent();

            inhalt.OpenComponent<Schalter>(161);
            inhalt.AddComponentParameter(162, "Bezeichnung", MyResource.Resource.BKAL_LBL_KUERZEN);
            inhalt.AddComponentParameter(163, "Wert", _satz.FerienKuerzen);
            inhalt.AddComponentParameter(164, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Feld(() => _satz.FerienKuerzen = w)));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        // Herleitung
        builder.OpenComponent<Herleitungszeile>(166);
        builder.AddComponentParameter(167, "Text", MyResource.Resource.BKAL_HRL_FEIERTAG);
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(169);
        builder.AddComponentParameter(170, "Text", MyResource.Resource.BKAL_HRL_FERIENLISTE);
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(172);
        builder.AddComponentParameter(173, "Text", MyResource.Resource.BKAL_HRL_FERIEN_SONNTAG);
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(175);
        // The factor line switches to its locked text when holidays count as Sundays.
        builder.AddComponentParameter(176, "Text", _satz.FerienWieSonntag ? MyResource.Resource.BKAL_HRL_FAKTOR_GESPERRT : MyResource.Resource.BKAL_HRL_FAKTOR);
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(178);
        builder.AddComponentParameter(179, "Text", MyResource.Resource.BKAL_HRL_KUERZEN);
        builder.CloseComponent();
        if (Herleitung != null)
        {
            builder.OpenComponent<Herleitungszeile>(180);
            // Called on every render, so its text follows each edit without a save.
            builder.AddComponentParameter(181, "Text", Herleitung(_satz));
            builder.CloseComponent();
        }

        // Speichern / OK / Abbrechen
        builder.OpenComponent<SpeichernLeiste>(182);
        builder.AddComponentParameter(183, "MitSpeichern", true);
        // Geaendert enables saving in the bar; the click result is discarded here, because
        // SpeichernKlick shows its outcome itself.
        builder.AddComponentParameter(184, "SatzMarkiert", true);
        builder.AddComponentParameter(185, "Geaendert", _geaendert);
        builder.AddComponentParameter(186, "Gespeichertwerden", EventCallback.Factory.Create(this, () => { SpeichernKlick(); }));
        builder.AddComponentParameter(187, "OkText", MyResource.Resource.ALLG_BTN_OK);
        builder.AddComponentParameter(188, "AbbrechenText", MyResource.Resource.ALLG_BTN_ABBRECHEN);
        // OK and cancel both end in Beenden, which on OK first saves pending changes.
        builder.AddComponentParameter(189, "Ergebnis", EventCallback.Factory.Create<bool>(this, Beenden));
        // The captured bar is what Feld, Zeigen and SpeichernKlick reset or signal through Leeren,
        // Fehler and Gespeichert.
        builder.AddComponentReferenceCapture(190, r => _leiste = (SpeichernLeiste)r);
        builder.CloseComponent();

        // Gebäudeauswahl
        builder.OpenComponent<Ueberlagerung>(192);
        builder.AddComponentParameter(193, "Offen", _gebaeudewahlOffen);
        builder.AddComponentParameter(194, "Titel", MyResource.Resource.BKAL_TITEL_AUS_GEBAEUDE);
        // Closing the overlay by its own means only hides it and leaves the record untouched.
        builder.AddComponentParameter(195, "Geschlossen", EventCallback.Factory.Create(this, GebaeudewahlSchliessen));
        builder.AddAttribute(196, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenElement(197, "div");
            inhalt.AddAttribute(198, "class", "epos-dialog epos-kalender-gebaeudewahl");
            inhalt.OpenElement(199, "p");
            inhalt.AddAttribute(200, "class", "epos-kontextzeile");
            inhalt.AddContent(201, MyResource.Resource.BKAL_TXT_GEBAEUDE_WAHL);
            inhalt.CloseElement();

            inhalt.OpenElement(203, "div");
            inhalt.AddAttribute(204, "class", "epos-kalender-gebaeudeliste");
            inhalt.AddAttribute(205, "role", "radiogroup");
            inhalt.AddAttribute(206, "aria-label", MyResource.Resource.BKAL_TITEL_AUS_GEBAEUDE);
            for (var f = 0; f < _gebaeude.Count; f++)
            {
                var ii = f;
                inhalt.OpenComponent<Zeilenwahl>(207);
                inhalt.AddComponentParameter(208, "Gewaehlt", _gebaeudeIndex == ii);
                inhalt.AddComponentParameter(209, "Kurztext", _gebaeude[ii].Bezeichner);
                inhalt.AddComponentParameter(210, "Beschriftung", GebaeudeZeile(_gebaeude[ii]));
                // A single click only marks the row; a double click takes the building over at
                // once.
                inhalt.AddComponentParameter(211, "Gewaehltwerden", EventCallback.Factory.Create(this, () => { _gebaeudeIndex = ii; }));
                inhalt.AddComponentParameter(212, "Doppelklick", EventCallback.Factory.Create(this, () => GebaeudeUebernehmen(ii)));
                inhalt.CloseComponent();
            }
            inhalt.CloseElement();

            inhalt.OpenComponent<SpeichernLeiste>(214);
            inhalt.AddComponentParameter(215, "OkText", MyResource.Resource.ALLG_BTN_OK);
            inhalt.AddComponentParameter(216, "AbbrechenText", MyResource.Resource.ALLG_BTN_ABBRECHEN);
            // OK takes the marked building over; cancel just closes the overlay.
            inhalt.AddComponentParameter(217, "Ergebnis", EventCallback.Factory.Create<bool>(this, GebaeudewahlErgebnis));
            inhalt.CloseComponent();
            inhalt.CloseElement();
        }));
        builder.CloseComponent();

        // Rückfrage Löschen
        builder.OpenComponent<Rueckfrage>(219);
        // The question dialog is open exactly while _frage holds text.
        builder.AddComponentParameter(220, "Offen", _frage.Length > 0);
        builder.AddComponentParameter(221, "Frage", _frage);
        builder.AddComponentParameter(222, "TitelText", MyResource.Resource.BKAL_TITEL);
        builder.AddComponentParameter(223, "JaText", MyResource.Resource.ALLG_BTN_JA);
        builder.AddComponentParameter(224, "NeinText", MyResource.Resource.ALLG_BTN_NEIN);
        // The answer is nullable, and only true leads to a delete.
        builder.AddComponentParameter(225, "Beantwortet", EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Built once and cached in _kiSicht; its delegates read _satz when called, so after Zeigen
    /// replaces the record they act on the new one.
    /// </summary>
    private BetriebskalenderKiSicht KiSicht() =>
        _kiSicht ??= new BetriebskalenderKiSicht
        {
            KalenderLesen = () => _satz.Id > 0 ? _satz.Id : null,
            KalenderSetzen = id => KalenderWaehlen(id),
            KalenderEintraege = () => Dienste.KiMaskenanmeldung.Eintraege(ListenEintraege, z => z.Item1, z => z.Item2),
            BezeichnungLesen = () => _satz.Bezeichner ?? "",
            BezeichnungSetzen = w => Feld(() => _satz.Bezeichner = w ?? ""),
            BundeslandLesen = () => _satz.Bundesland ?? "",
            BundeslandSetzen = BundeslandSetzen,
            BundeslandEintraege = () => Dienste.KiMaskenanmeldung.Eintraege(LaenderEintraege, z => z.Item1 == 0 ? "" : Laender[z.Item1 - 1].Kennung, z => z.Item2),
            FeiertagLesen = () => _satz.FeiertagWieSonntag,
            FeiertagSetzen = w => Feld(() => _satz.FeiertagWieSonntag = w),
            FerienSonntagLesen = () => _satz.FerienWieSonntag,
            FerienSonntagSetzen = w => Feld(() => _satz.FerienWieSonntag = w),
            VonLesen = i => _satz.Von[i],
            VonSetzen = (i, w) => Feld(() => _satz.Von[i] = w),
            BisLesen = i => _satz.Bis[i],
            BisSetzen = (i, w) => Feld(() => _satz.Bis[i] = w),
            ListeLesen = () => _satz.Liste.Select((z, i) => new BetriebsferienKiZeile
            {
                NummerLesen = () => (i + 1).ToString(CultureInfo.InvariantCulture),
                NameLesen = () => z.Name ?? "",
                NameSetzen = w => Feld(() => z.Name = string.IsNullOrWhiteSpace(w) ? null : w),
                VonLesen = () => z.Von, VonSetzen = w => Feld(() => z.Von = w),
                BisLesen = () => z.Bis, BisSetzen = w => Feld(() => z.Bis = w),
            }).ToList(),
            FaktorLesen = () => _satz.FerienfaktorProzent,
            FaktorSetzen = w => Feld(() => _satz.FerienfaktorProzent = w ?? 0),
            KuerzenLesen = () => _satz.FerienKuerzen,
            KuerzenSetzen = w => Feld(() => _satz.FerienKuerzen = w)
        };

    /// <summary>
    /// The registration can refresh the view; InvokeAsync moves StateHasChanged onto the
    /// component's renderer context, because the call may come from outside it.
    /// </summary>
    private KiMaskenhaken KiHaken() => new() { Auffrischen = () => InvokeAsync(StateHasChanged) };

    /// <summary>
    /// A fresh list on each access; entries without a name are shown with an empty text.
    /// </summary>
    private IReadOnlyList<(int Id, string Anzeige)> ListenEintraege =>
        _liste.Select(k => (k.Id, k.Bezeichner ?? "")).ToList();

    private IReadOnlyList<(int Id, string Name)> LaenderEintraege
    {
        get
        {
            // Entry 0 stands for no state; real states follow as 1 to Laender.Count, e.g.
            // Laender[0] becomes value 1.
            var eintraege = new List<(int Id, string Name)> { new(0, MyResource.Resource.BKAL_BUNDESLAND_KEINES) };
            for (var i = 0; i < Laender.Count; i++) eintraege.Add(new(i + 1, Laender[i].Name));
            return eintraege;
        }
    }

    /// <summary>
    /// Maps the record's state code to the dropdown value: no code or an unknown code gives 0, a
    /// code equal to Laender[2].Kennung gives 3.
    /// </summary>
    private int LandIndex
    {
        get
        {
            if (string.IsNullOrEmpty(_satz.Bundesland)) return 0;
            for (var i = 0; i < Laender.Count; i++) if (Laender[i].Kennung == _satz.Bundesland) return i + 1;
            return 0;
        }
    }

    /// <summary>
    /// The single path for every edit: it applies the change, marks the record changed, drops the
    /// current message and resets the save bar so it no longer shows a saved or failed state.
    /// </summary>
    private void Feld(Action setzen)
    {
        setzen();
        _geaendert = true;
        _meldung = "";
        _leiste?.Leeren();
    }

    /// <summary>
    /// Reverses LaenderEintraege: value 0, null or anything above Laender.Count clears the state,
    /// and value 2 stores Laender[1].Kennung.
    /// </summary>
    private void LandGewaehlt(int? index)
    {
        var wert = index ?? 0;
        Feld(() => _satz.Bundesland = wert <= 0 || wert > Laender.Count ? null : Laender[wert - 1].Kennung);
    }

    /// <summary>Setzt das Bundesland per Kennung; eine unbekannte Kennung wird abgewiesen.</summary>
    private void BundeslandSetzen(string kennung)
    {
        // Input is trimmed, so " BY " and "BY" are treated alike, and blank input clears the
        // state.
        var k = (kennung ?? "").Trim();
        // The exception is thrown before Feld runs, so a rejected code leaves the record and its
        // changed flag untouched.
        if (k.Length > 0 && !Laender.Any(l => l.Kennung == k))
            throw new InvalidOperationException(MyResource.Resource.BKAL_MSG_BUNDESLAND);
        Feld(() => _satz.Bundesland = k.Length == 0 ? null : k);
    }

    /// <summary>
    /// Works on the loaded list; an Id that is not there, including null, changes nothing.
    /// </summary>
    private void KalenderWaehlen(int? id)
    {
        var gewaehlt = _liste.FirstOrDefault(x => x.Id == id);
        if (gewaehlt == null) return;
        // Unsaved edits to the previous record are dropped, since Zeigen replaces _satz and resets
        // the changed flag.
        Zeigen(gewaehlt);
    }

    private void Neu()
    {
        // The message is cleared after Zeigen, because Zeigen itself leaves the banner as it was.
        Zeigen(new BetriebskalenderDaten());
        _meldung = "";
    }

    /// <summary>
    /// Shows the result of Kopie rather than the list entry itself, marks it unchanged and resets
    /// the save bar.
    /// </summary>
    private void Zeigen(BetriebskalenderDaten k)
    {
        _satz = k.Kopie();
        _geaendert = false;
        _leiste?.Leeren();
    }

    /// <summary>Merkt sich, welches Datumsfeld eine ungültige Eingabe zeigt.</summary>
    private void FehlerZustand((string Feldname, bool Fehlerhaft) meldung)
    {
        // A set of names means repeated reports for the same field count once, and a later valid
        // entry removes it.
        if (meldung.Fehlerhaft) _fehlfelder.Add(meldung.Feldname);
        else _fehlfelder.Remove(meldung.Feldname);
    }

    /// <summary>Ob ein Zeitraum nur ein Ende hat oder ein Datumsfeld eine ungültige Eingabe zeigt.</summary>
    private bool HalberZeitraum()
    {
        // Any date field still holding an invalid entry counts as a half period, so saving is
        // refused.
        if (_fehlfelder.Count > 0) return true;
        for (var i = 0; i < FERIEN; i++)
            if ((_satz.Von[i] == null) != (_satz.Bis[i] == null)) return true;
        // The same one-sided check for each row of the free list.
        return _satz.Liste.Any(z => (z.Von == null) != (z.Bis == null));
    }

    // ------------------------------------------------------------------ Betriebsferienliste

    /// <summary>Legt eine leere Zeile an; Bezeichnung ist optional.</summary>
    private void ListeHinzufuegen()
    {
        // Adding a row counts as an edit, so the record is marked changed even before anything is
        // typed into it.
        Feld(() => _satz.Liste.Add(new BetriebsferienZeile()));
    }

    /// <summary>Entfernt eine Zeile; ausserhalb der Liste passiert nichts.</summary>
    private void ListeEntfernen(int index)
    {
        // An out-of-range index returns before Feld, so the changed flag is not touched.
        if (index < 0 || index >= _satz.Liste.Count) return;
        Feld(() => _satz.Liste.RemoveAt(index));
    }

    private void Nachladen(int auswahl)
    {
        // A new list is built from the result, and null from Laden or a missing callback gives an
        // empty list.
        _liste = new List<BetriebskalenderDaten>(Laden?.Invoke() ?? Array.Empty<BetriebskalenderDaten>());
        // Falls back to the first entry when no Id matches, and to a new empty record when the
        // list is empty.
        var gewaehlt = _liste.FirstOrDefault(x => x.Id == auswahl) ?? _liste.FirstOrDefault();
        Zeigen(gewaehlt ?? new BetriebskalenderDaten());
    }

    /// <summary>Prüft halbe Zeiträume, speichert eine Kopie des Satzes und lädt die Liste neu.</summary>
    private bool SpeichernKlick()
    {
        // Without a save callback nothing is checked or stored, and Beenden then keeps the dialog
        // open on OK with pending changes.
        if (Speichern == null) return false;
        // A period with only one end set, or a date field showing an invalid entry, is rejected
        // before any callback runs. Empty periods (both ends null) are allowed.
        if (HalberZeitraum())
        {
            Melden(MyResource.Resource.BKAL_MSG_FERIEN_DATUM, WarnStufe.Warnung);
            _leiste?.Fehler();
            return false;
        }

        // Both callbacks get the same copy, so the form keeps showing _satz unchanged if either
        // one reports an error.
        var satz = _satz.Kopie();
        var fehler = Pruefen?.Invoke(satz);
        // Speichern runs only when Pruefen returned no error text; a missing Pruefen counts as no
        // error.
        if (string.IsNullOrEmpty(fehler)) fehler = Speichern(satz);
        if (!string.IsNullOrEmpty(fehler)) { Melden(fehler, WarnStufe.Warnung); _leiste?.Fehler(); return false; }

        _geschrieben = true;
        // The saved record is reselected by the copy's Id after the callbacks; if no loaded entry
        // has that Id, the first entry is shown.
        Nachladen(satz.Id);
        // The message is set after Nachladen, because Nachladen resets the save bar but keeps the
        // banner text.
        Melden(MyResource.Resource.BKAL_MSG_GESPEICHERT, WarnStufe.Hinweis);
        _leiste?.Gespeichert();
        return true;
    }

    /// <summary>Löschen: fragt mit der Zahl der Verwendungen nach.</summary>
    private void LoeschenFragen()
    {
        // An unsaved record cannot be deleted, so only a hint is shown and no question opens.
        if (_satz.Id <= 0) { Melden(MyResource.Resource.BKAL_MSG_NICHT_GESPEICHERT, WarnStufe.Hinweis); return; }
        var n = Verwendungen?.Invoke(_satz.Id) ?? 0;
        // The question shows the record's name and its usage count; a missing Verwendungen
        // callback gives 0.
        _frage = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKAL_FRAGE_LOESCHEN, _satz.Bezeichner, n);
    }

    private void FrageBeantwortet(bool? antwort)
    {
        // The question closes on every answer, including no answer, before anything else happens.
        _frage = "";
        if (antwort != true || Loeschen == null) return;
        var fehler = Loeschen(_satz.Id);
        // On error the question stays closed and the list and record are left as they were.
        if (!string.IsNullOrEmpty(fehler)) { Melden(fehler, WarnStufe.Warnung); return; }
        _geschrieben = true;
        // Reloading with 0 selects the entry with Id 0 if one exists, otherwise the first entry,
        // or an empty record when none are left.
        Nachladen(0);
        Melden(MyResource.Resource.BKAL_MSG_GELOESCHT, WarnStufe.Hinweis);
    }

    // ------------------------------------------------------------------ Gebäude

    /// <summary>Bezeichner, Bundesland und Zahl der Ferienzeiträume eines Gebäudes.</summary>
    private string GebaeudeZeile(BetriebskalenderGebaeude g)
    {
        // Bundesland zum Anzeigen: zum Kennzeichen den Namen suchen; leer gibt den Eintrag "keines"
        var bl = string.IsNullOrEmpty(g.Bundesland) ? MyResource.Resource.BKAL_BUNDESLAND_KEINES
            : Laender.FirstOrDefault(l => l.Kennung == g.Bundesland)?.Name ?? g.Bundesland;
        // The count is the number of the building's periods before any split into fixed slots and
        // free list.
        return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKAL_GEBAEUDE_ZEILE, g.Bezeichner, bl, g.Ferien.Count);
    }

    /// <summary>Öffnet die Gebäudeauswahl; ein einzelnes Gebäude ist vorgewählt, bei mehreren keines.</summary>
    private void GebaeudewahlOeffnen()
    {
        if (_gebaeude.Count == 0) { Melden(MyResource.Resource.BKAL_SPERRE_KEIN_GEBAEUDE, WarnStufe.Hinweis); return; }
        // With exactly one building it is preselected so OK works at once; with several the user
        // must pick one.
        _gebaeudeIndex = _gebaeude.Count == 1 ? 0 : -1;
        _gebaeudewahlOffen = true;
    }

    private void GebaeudewahlSchliessen() => _gebaeudewahlOffen = false;

    /// <summary>
    /// OK with no row marked reaches GebaeudeUebernehmen with -1, which shows a hint and keeps the
    /// overlay open.
    /// </summary>
    private void GebaeudewahlErgebnis(bool ok) { if (!ok) GebaeudewahlSchliessen(); else GebaeudeUebernehmen(_gebaeudeIndex); }

    /// <summary>Übernimmt Bundesland und Ferienzeiträume eines Gebäudes in den aktuellen Kalender.</summary>
    private void GebaeudeUebernehmen(int index)
    {
        // Guards both -1 and a stale index; the hint asks for a selection and nothing is changed.
        if (index < 0 || index >= _gebaeude.Count)
        { Melden(MyResource.Resource.BKAL_MSG_GEBAEUDE_WAEHLEN, WarnStufe.Hinweis); return; }
        var g = _gebaeude[index];
        // Betriebskalender.FerienAufteilen returns the periods for the fixed slots and those for
        // the free list as separate collections.
        var (spalten, liste) = Betriebskalender.FerienAufteilen(g.Ferien.Select(f => new Ferienzeitraum(f.Item1, f.Item2)));
        Feld(() =>
        {
            // The building's state is taken over only if it is in Laender; a missing or unknown
            // code clears the record's state.
            _satz.Bundesland = !string.IsNullOrEmpty(g.Bundesland) && Laender.Any(l => l.Kennung == g.Bundesland) ? g.Bundesland : null;
            for (var i = 0; i < FERIEN; i++)
            {
                // Slots beyond the returned count are cleared, e.g. two fixed periods fill slots 1
                // and 2 and set slots 3 and 4 to null on both ends.
                _satz.Von[i] = i < spalten.Count ? spalten[i].Von : null;
                _satz.Bis[i] = i < spalten.Count ? spalten[i].Bis : null;
            }
            // The free list is replaced as a whole, so rows entered earlier are dropped and the
            // new rows have no name.
            _satz.Liste = liste.Select(f => new BetriebsferienZeile { Von = f.Von, Bis = f.Bis }).ToList();
        });
        _gebaeudewahlOffen = false;
        // The message set after Feld survives, because Feld clears the message only before this
        // line runs; the variant with counts is chosen when periods went to the free list.
        if (liste.Count > 0)
            Melden(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKAL_MSG_UEBERNOMMEN_LISTE,
                g.Bezeichner, g.Ferien.Count, liste.Count), WarnStufe.Hinweis);
        else
            Melden(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKAL_MSG_UEBERNOMMEN, g.Bezeichner), WarnStufe.Hinweis);
    }

    private void Melden(string text, WarnStufe stufe)
    {
        // A null text is stored as empty, which hides the banner.
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    private async Task Beenden(bool ok)
    {
        // On OK with pending changes the dialog stays open if the save fails, so the error can be
        // seen.
        if (ok && _geaendert && !SpeichernKlick()) return;
        // Cancel still reports true when a save or delete already happened, so the caller can
        // reload.
        await Geschlossen.InvokeAsync(ok || _geschrieben);
    }

    private async Task BeiTaste(KeyboardEventArgs e)
    {
        // Only Escape is handled; the key name is compared exactly, so other keys pass through
        // unchanged.
        if (!string.Equals(e.Key, "Escape", StringComparison.Ordinal)) return;
        // Escape closes the innermost layer first: an open question, then the building overlay,
        // and only then the dialog itself as a cancel.
        if (_frage.Length > 0) { _frage = ""; return; }
        if (_gebaeudewahlOffen) { GebaeudewahlSchliessen(); return; }
        await Beenden(false);
    }
}
