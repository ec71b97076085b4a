/*
 * Edits a working copy of the draft in `Daten.Entwurf` through text, number and choice fields
 * under three headers. The dialog is built by hand in `BuildRenderTree`. Every edit goes through
 * `Setzen`, which clears the shown warning. Number fields report invalid input into `_fehlfelder`.
 * When OK is pressed, `OkBefund` combines those reports with availability and required-field
 * checks. Only a complete draft is passed, as a further copy, to the caller's `Speichern` delegate
 * through `Katalogladung.Schreiben`, and only a successful result is raised through `Geschlossen`.
 * The same draft is exposed to the KI mask registration through a cached
 * `TwwNutzungsartEditorKiSicht`, whose setters run list and range checks before going through
 * `Setzen`; the registration is made in `OnInitialized` and released in `Dispose`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using KiKern;

using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;



namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Editor einer Trinkwarmwasser-Nutzungsart: arbeitet auf einer Kopie des
/// übergebenen Entwurfs (<see cref="TwwNutzungsartEditorDaten"/>) und speichert nie selbst —
/// das übernimmt der Aufrufer über <see cref="Speichern"/>.
/// <para>Die Maske meldet sich in <c>OnInitialized</c> bei der KI an
/// (<see cref="TwwNutzungsartEditorKiSicht"/>) und in <c>Dispose</c> wieder ab; die
/// Katalog-Wahlfelder gehen über <see cref="EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege{T}"/>.</para></summary>
public class TwwNutzungsartEditor : ComponentBase, IDisposable
{
    /// <summary>
    /// Tolerance for deciding whether the mean of the monthly factors equals 1; a mean of 1.0000004
    /// counts as 1, while 1.001 does not.
    /// </summary>
    private const double TOLERANZ = 1e-6;

    /// <summary>
    /// Set to false before the focus call in `OnAfterRenderAsync`, so the root is focused at most
    /// once per component instance.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Root div captured during rendering; it holds a usable reference only after the first render,
    /// which is why focusing happens in `OnAfterRenderAsync`.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Working draft, replaced in `OnInitialized` by a copy of `Daten.Entwurf`; edits here never
    /// reach the caller's object except through the copy handed to `Speichern`.
    /// </summary>
    private TwwNutzungsartEntwurfDaten _e = new();
    /// <summary>
    /// Warning text shown in a banner while non-empty; `BeiErgebnis` sets it when OK is refused,
    /// and every `Setzen` clears it.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Identifier passed to the warning banner together with `_meldung`, and cleared together with
    /// it.
    /// </summary>
    private string _kennung = "";
    /// <summary>
    /// Names of number fields currently reporting invalid input; the ordinal sorted set collapses
    /// duplicates and gives a stable order in the error message.
    /// </summary>
    private readonly SortedSet<string> _fehlfelder = new(StringComparer.Ordinal);
    /// <summary>
    /// Mask registration created in `OnInitialized` and released in `Dispose`.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Cache for the view built in `KiSicht`; null until it is first requested.
    /// </summary>
    private TwwNutzungsartEditorKiSicht? _kiSicht;

    /// <summary>
    /// Mode, availability, hint, the draft and the catalogue lists for the choice fields; the lists
    /// are read on every render, but the draft only once in `OnInitialized`.
    /// </summary>
    [Parameter] public TwwNutzungsartEditorDaten Daten { get; set; } = new();
    [Parameter] public TwwNutzungsartAdminTexte Texte { get; set; } = new();

    /// <summary>Schreibweg des Aufrufers; der Editor gibt dessen Ergebnis nur weiter.</summary>
    [Parameter] public Func<TwwEditorModus, TwwNutzungsartEntwurfDaten, TwwNutzungsartSpeicherErgebnis>? Speichern { get; set; }
    /// <summary>
    /// Raised with the save result after a successful save, and with null on cancel.
    /// </summary>
    [Parameter] public Microsoft.AspNetCore.Components.EventCallback<TwwNutzungsartSpeicherErgebnis> Geschlossen { get; set; }
    /// <summary>
    /// Help key handed to `InfoKnopf`.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Brauchwasser_Nutzungsarten.grp_Editor";
    /// <summary>
    /// When false, the title and the close cross are left out and the header gets the modifier
    /// class.
    /// </summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;
    [Parameter] public string OkText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_OK;
    [Parameter] public string AbbrechenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN;

    /// <summary>Aktueller Stand des Entwurfs.</summary>
    public TwwNutzungsartEntwurfDaten Entwurf => _e;
    /// <summary>
    /// Current warning text; empty when nothing is shown.
    /// </summary>
    public string Meldung => _meldung;
    /// <summary>
    /// Title by mode; any mode other than `Neu` or `Aendern` falls back to the "save as" title.
    /// </summary>
    public string Titel => Daten.Modus switch
    {
        TwwEditorModus.Neu => Texte.EditorTitelNeu,
        TwwEditorModus.Aendern => Texte.EditorTitelAendern,
        _ => Texte.EditorTitelSpeichernUnter
    };

    /// <summary>
    /// Sequence numbers are fixed per source position and increase through each builder; keep them
    /// constant and ascending when adding elements, so that diffing matches components correctly.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-tww-editor");
        // tabindex -1 lets the root be focused from code, so it receives Escape without becoming a
        // tab stop.
        builder.AddAttribute(2, "tabindex", "-1");
        // Every key on the dialog reaches `BeiTaste`; only Escape has an effect.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Fills `_wurzel` once the element exists, for the focus call after the first render.
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // With the title shown, the class gets no modifier, only a trailing space.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, Titel);
            builder.CloseElement();
        }
        // The info button is rendered even without a title; the title also serves as its short
        // text and dialog name.
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(12, "StandardKurztext", Titel);
        builder.AddComponentParameter(13, "Dialogname", Titel);
        builder.CloseComponent();
        // The close cross appears only with a title and cancels the same way as Escape.
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(14);
            builder.AddComponentParameter(15, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // An unavailable editor shows `Daten.Grund` as an error banner; `OkBefund` refuses OK with
        // the same text.
        if (!Daten.Verfuegbar)
        {
            builder.OpenComponent<Warnbanner>(16);
            builder.AddComponentParameter(17, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(18, "Text", Daten.Grund);
            builder.CloseComponent();
        }
        // The hint line appears only when `Daten.Hinweis` is non-empty; its `Length` is read
        // directly, so it is expected to be non-null.
        if (Daten.Hinweis.Length > 0)
        {
            builder.OpenElement(19, "p");
            builder.AddAttribute(20, "class", "epos-leisezeile epos-tww-editor-hinweis");
            builder.AddContent(21, Daten.Hinweis);
            builder.CloseElement();
        }
        // Shows the message of the last refused OK or failed save until the next edit clears it.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(22);
            builder.AddComponentParameter(23, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(24, "Text", _meldung);
            builder.AddComponentParameter(25, "Kennung", _kennung);
            builder.CloseComponent();
        }

        builder.OpenComponent<Gruppenkopf>(26);
        builder.AddComponentParameter(27, "Titel", Texte.EditorGruppeKennung);
        // Group content goes in as a `RenderFragment` under "KindInhalt"; the inner
        // `Formularraster` gets a further fragment that calls `KennungAufbauen` when it renders.
        builder.AddAttribute(28, "KindInhalt", new RenderFragment(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(29);
            gruppe.AddAttribute(30, "KindInhalt", new RenderFragment(KennungAufbauen));
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(56);
        builder.AddComponentParameter(57, "Titel", Texte.EditorGruppeBedarf);
        builder.AddAttribute(58, "KindInhalt", new RenderFragment(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(59);
            gruppe.AddAttribute(60, "KindInhalt", new RenderFragment(BedarfAufbauen));
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(110);
        builder.AddComponentParameter(111, "Titel", Texte.EditorGruppeZeit);
        builder.AddAttribute(112, "KindInhalt", new RenderFragment(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(113);
            gruppe.AddAttribute(114, "KindInhalt", new RenderFragment(ZeitAufbauen));
            gruppe.CloseComponent();
            // Coherence line: recomputed from the current draft on every render, and marked as
            // deviating unless the monthly mean equals 1 within `TOLERANZ`.
            gruppe.OpenComponent<Kohaerenzzeile>(137);
            gruppe.AddComponentParameter(138, "Text", Monatstext);
            gruppe.AddComponentParameter(139, "Zustand", MonateEins ? KohaerenzZustand.Stimmig : KohaerenzZustand.Abweichung);
            gruppe.CloseComponent();
            gruppe.OpenComponent<Herleitungszeile>(141);
            // `Daten.Wochenfaktoren` is wrapped in an array so that it reaches the pattern as the
            // single argument {0}.
            gruppe.AddComponentParameter(142, "Text", Format(Texte.EditorWoche, new object[] { Daten.Wochenfaktoren }));
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SpeichernLeiste>(144);
        builder.AddComponentParameter(145, "OkText", OkText);
        builder.AddComponentParameter(146, "AbbrechenText", AbbrechenText);
        // The save bar reports true for OK and false for cancel; both are handled in
        // `BeiErgebnis`.
        builder.AddComponentParameter(147, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Text fields store null as an empty string. A cleared choice arrives as null and is stored as
    /// 0, which `Wahl` turns back into "no selection" so the placeholder shows.
    /// </summary>
    private void KennungAufbauen(RenderTreeBuilder b)
    {
        b.OpenComponent<Textfeld>(31);
        b.AddComponentParameter(32, "Bezeichnung", Texte.LabelBezeichner);
        b.AddComponentParameter(33, "Wert", _e.Bezeichner);
        b.AddComponentParameter(34, "WertChanged", EventCallback.Factory.Create<string>(this, v => Setzen(() => _e.Bezeichner = v ?? string.Empty)));
        b.CloseComponent();

        b.OpenComponent<Textfeld>(36);
        b.AddComponentParameter(37, "Bezeichnung", Texte.LabelKatalogversion);
        b.AddComponentParameter(38, "Wert", _e.Katalogversion);
        b.AddComponentParameter(39, "Kurz", true);
        b.AddComponentParameter(40, "WertChanged", EventCallback.Factory.Create<string>(this, v => Setzen(() => _e.Katalogversion = v ?? string.Empty)));
        b.CloseComponent();

        // The shown entries come from `Daten.Bezugsarten`, the same list `WahlSetzen` checks for
        // KI changes.
        b.OpenComponent<Auswahlfeld>(42);
        b.AddComponentParameter(43, "Bezeichnung", Texte.LabelBezugsart);
        b.AddComponentParameter(44, "Eintraege", Daten.Bezugsarten);
        b.AddComponentParameter(45, "Auswahl", Wahl(_e.Bezugsart));
        b.AddComponentParameter(46, "Platzhalter", Texte.EditorKeineWahl);
        b.AddComponentParameter(47, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, id => Setzen(() => _e.Bezugsart = id.GetValueOrDefault())));
        b.CloseComponent();

        // The daily-profile set choice, required by `OkBefund` only while `Daten.Tagesgangsaetze`
        // is non-empty.
        b.OpenComponent<Auswahlfeld>(49);
        b.AddComponentParameter(50, "Bezeichnung", Texte.LabelTagesgangsatz);
        b.AddComponentParameter(51, "Eintraege", Daten.Tagesgangsaetze);
        b.AddComponentParameter(52, "Auswahl", Wahl(_e.IdTagesgangsatz));
        b.AddComponentParameter(53, "Platzhalter", Texte.EditorKeineWahl);
        b.AddComponentParameter(54, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, id => Setzen(() => _e.IdTagesgangsatz = id.GetValueOrDefault())));
        b.CloseComponent();
    }

    /// <summary>
    /// Builds three demand levels (0 low, 1 middle, 2 high), each with a value, a lower and an
    /// upper bound, followed by the tap temperature, the cold water temperature and the balance
    /// boundary.
    /// </summary>
    private void BedarfAufbauen(RenderTreeBuilder b)
    {
        for (int i = 0; i < 3; i++)
        {
            // The loop index is copied because the lambdas below capture variables. Capturing `i`
            // itself would make every handler see 3 after the loop and index past the end of the
            // arrays.
            int niveau = i;
            // The bound labels are formatted with the level name and also serve as `Feldname`, so
            // error reports name each field as the user sees it.
            string untere = Format(Texte.LabelUntereGrenze, Niveau(niveau));
            string obere = Format(Texte.LabelObereGrenze, Niveau(niveau));

            b.OpenComponent<Zahlenfeld>(61);
            b.AddComponentParameter(62, "Bezeichnung", Niveau(niveau));
            b.AddComponentParameter(63, "Einheit", Texte.EinheitBedarf);
            b.AddComponentParameter(64, "Min", (double?)0d);
            // `Feldname` is the key under which `FehlerZustandMelden` tracks invalid input; two
            // fields with the same label would share one entry.
            b.AddComponentParameter(65, "Feldname", Niveau(niveau));
            b.AddComponentParameter(66, "Wert", _e.Bedarf[niveau]);
            b.AddComponentParameter(67, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => _e.Bedarf[niveau] = w)));
            b.AddComponentParameter(68, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
            // The same sequence numbers repeat on each pass of the loop, so the keys (prefixes b,
            // u and o plus the level) keep each of the nine components bound to its own value.
            b.SetKey("b" + niveau.ToString());
            b.CloseComponent();

            b.OpenComponent<Zahlenfeld>(70);
            b.AddComponentParameter(71, "Bezeichnung", untere);
            b.AddComponentParameter(72, "Einheit", Texte.EinheitBedarf);
            b.AddComponentParameter(73, "Min", (double?)0d);
            b.AddComponentParameter(74, "Feldname", untere);
            b.AddComponentParameter(75, "Wert", _e.BedarfMin[niveau]);
            b.AddComponentParameter(76, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => _e.BedarfMin[niveau] = w)));
            b.AddComponentParameter(77, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
            b.SetKey("u" + niveau.ToString());
            b.CloseComponent();

            b.OpenComponent<Zahlenfeld>(79);
            b.AddComponentParameter(80, "Bezeichnung", obere);
            b.AddComponentParameter(81, "Einheit", Texte.EinheitBedarf);
            b.AddComponentParameter(82, "Min", (double?)0d);
            b.AddComponentParameter(83, "Feldname", obere);
            b.AddComponentParameter(84, "Wert", _e.BedarfMax[niveau]);
            b.AddComponentParameter(85, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => _e.BedarfMax[niveau] = w)));
            b.AddComponentParameter(86, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
            b.SetKey("o" + niveau.ToString());
            b.CloseComponent();
        }

        // Temperature fields get no `Min`, unlike the demand fields and their bounds.
        b.OpenComponent<Zahlenfeld>(87);
        b.AddComponentParameter(88, "Bezeichnung", Texte.LabelZapftemperatur);
        b.AddComponentParameter(89, "Einheit", Texte.EinheitGrad);
        b.AddComponentParameter(90, "Feldname", Texte.LabelZapftemperatur);
        b.AddComponentParameter(91, "Wert", _e.Zapftemperatur);
        b.AddComponentParameter(92, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => _e.Zapftemperatur = w)));
        b.AddComponentParameter(93, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
        b.CloseComponent();

        b.OpenComponent<Zahlenfeld>(95);
        b.AddComponentParameter(96, "Bezeichnung", Texte.LabelKaltwasser);
        b.AddComponentParameter(97, "Einheit", Texte.EinheitGrad);
        b.AddComponentParameter(98, "Feldname", Texte.LabelKaltwasser);
        b.AddComponentParameter(99, "Wert", _e.Kaltwasser);
        b.AddComponentParameter(100, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => _e.Kaltwasser = w)));
        b.AddComponentParameter(101, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
        b.CloseComponent();

        // Balance boundary choice; a cleared selection is stored as 0, and `OkBefund` reports it
        // as empty.
        b.OpenComponent<Auswahlfeld>(103);
        b.AddComponentParameter(104, "Bezeichnung", Texte.LabelBilanzgrenze);
        b.AddComponentParameter(105, "Eintraege", Daten.Bilanzgrenzen);
        b.AddComponentParameter(106, "Auswahl", Wahl(_e.Bilanzgrenze));
        b.AddComponentParameter(107, "Platzhalter", Texte.EditorKeineWahl);
        b.AddComponentParameter(108, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, id => Setzen(() => _e.Bilanzgrenze = id.GetValueOrDefault())));
        b.CloseComponent();
    }

    /// <summary>
    /// Calendar choice, holiday factor and twelve monthly factors, all with the same `Setzen` and
    /// error-report wiring as the demand fields.
    /// </summary>
    private void ZeitAufbauen(RenderTreeBuilder b)
    {
        b.OpenComponent<Auswahlfeld>(115);
        b.AddComponentParameter(116, "Bezeichnung", Texte.LabelKalender);
        b.AddComponentParameter(117, "Eintraege", Daten.Kalenderarten);
        b.AddComponentParameter(118, "Auswahl", Wahl(_e.Kalenderart));
        b.AddComponentParameter(119, "Platzhalter", Texte.EditorKeineWahl);
        b.AddComponentParameter(120, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, id => Setzen(() => _e.Kalenderart = id.GetValueOrDefault())));
        b.CloseComponent();

        b.OpenComponent<Zahlenfeld>(122);
        b.AddComponentParameter(123, "Bezeichnung", Texte.LabelFerienfaktor);
        b.AddComponentParameter(124, "Min", (double?)0d);
        b.AddComponentParameter(125, "Feldname", Texte.LabelFerienfaktor);
        b.AddComponentParameter(126, "Wert", _e.Ferienfaktor);
        b.AddComponentParameter(127, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => _e.Ferienfaktor = w)));
        b.AddComponentParameter(128, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
        b.CloseComponent();

        for (int i = 0; i < 12; i++)
        {
            // Copied per pass for the same capture reason as in `BedarfAufbauen`.
            int monat = i;
            b.OpenComponent<Zahlenfeld>(129);
            b.AddComponentParameter(130, "Bezeichnung", Monat(monat));
            b.AddComponentParameter(131, "Min", (double?)0d);
            // Combines the group label and the month name, so each month has its own entry in
            // `_fehlfelder`.
            b.AddComponentParameter(132, "Feldname", Texte.LabelMonatsfaktoren + " · " + Monat(monat));
            b.AddComponentParameter(133, "Wert", _e.Monatsfaktoren[monat]);
            b.AddComponentParameter(134, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setzen(() => _e.Monatsfaktoren[monat] = w)));
            b.AddComponentParameter(135, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
            // Keys m0 to m11 keep each month's component stable across re-renders.
            b.SetKey("m" + monat.ToString());
            b.CloseComponent();
        }
    }

    /// <summary>
    /// A null draft becomes a fresh empty one. Later changes to `Daten.Entwurf` by the parent are
    /// not picked up, because the copy is taken only here.
    /// </summary>
    protected override void OnInitialized()
    {
        _e = (Daten.Entwurf ?? new()).Kopie();
        // `KiSicht` is passed as a delegate, so the view is built on demand rather than during
        // initialization.
        _kiMaske = KiMaskenanmeldung.Fuer("TwwNutzungsartEditor", KiSicht, KiHaken());
    }

    /// <summary>
    /// Focuses the root after the first render, so Escape works without clicking into the dialog
    /// first.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            // The true argument asks the browser to focus without scrolling.
            await _wurzel.FocusAsync(true);
        }
    }

    /// <summary>
    /// Level index to label; any index other than 0 or 1 yields the high label.
    /// </summary>
    private string Niveau(int n) => n switch { 0 => Texte.LabelBedarfNiedrig, 1 => Texte.LabelBedarfMittel, _ => Texte.LabelBedarfHoch };
    /// <summary>
    /// Falls back to the 1-based month number when `Daten.Monatsnamen` is too short; index 11 with
    /// ten names yields "12".
    /// </summary>
    private string Monat(int m) => m < Daten.Monatsnamen.Count ? Daten.Monatsnamen[m] : (m + 1).ToString(System.Globalization.CultureInfo.CurrentCulture);
    /// <summary>
    /// An id of 0 or less means "no selection": `Wahl(0)` is null and `Wahl(5)` is 5.
    /// </summary>
    private static int? Wahl(int id) => id > 0 ? id : null;

    /// <summary>
    /// Formats with the current culture. A malformed pattern, or one referring to more arguments
    /// than given, returns the raw pattern instead of throwing; a null pattern yields "".
    /// </summary>
    private static string Format(string muster, params object[] werte)
    {
        try { return string.Format(System.Globalization.CultureInfo.CurrentCulture, muster ?? "", werte); }
        catch (FormatException) { return muster ?? ""; }
    }

    /// <summary>
    /// Empty monthly factors count as 0. Eleven factors of 1 and one empty give 11/12 ≈ 0.917; an
    /// empty array gives NaN.
    /// </summary>
    private double Monatsmittel => _e.Monatsfaktoren.Length == 0
        ? double.NaN
        : _e.Monatsfaktoren.Sum(m => m ?? 0d) / _e.Monatsfaktoren.Length;
    /// <summary>
    /// A NaN mean compares false, so it is reported as a deviation.
    /// </summary>
    private bool MonateEins => Math.Abs(Monatsmittel - 1.0) <= TOLERANZ;
    /// <summary>
    /// A deviating mean is shown with at most three decimals in the current culture, for example
    /// 0.917.
    /// </summary>
    private string Monatstext => MonateEins
        ? Texte.EditorMonateEins
        : Format(Texte.EditorMonateMittel, Monatsmittel.ToString("0.###", System.Globalization.CultureInfo.CurrentCulture));

    /// <summary>Grund, warum der Entwurf nicht angenommen werden kann: fehlende Verfügbarkeit,
    /// fehlerhafte Eingaben (<see cref="_fehlfelder"/>) oder leere Pflichtfelder;
    /// leer, wenn alles passt.</summary>
    private string OkBefund()
    {
        // Checks run in a fixed order (availability, then invalid inputs, then empty required
        // fields), and only the first failing category is reported.
        if (!Daten.Verfuegbar)
        {
            return Daten.Grund;
        }
        if (_fehlfelder.Count > 0)
        {
            // Invalid field names appear in the ordinal order of the sorted set, joined by commas.
            return Format(Texte.EditorFehleingabe, string.Join(", ", _fehlfelder));
        }
        // Labels of all empty required fields are collected, so one message names every gap; the
        // bounds and the holiday factor are not required.
        List<string> leer = [];
        if (string.IsNullOrWhiteSpace(_e.Bezeichner)) leer.Add(Texte.LabelBezeichner);
        if (string.IsNullOrWhiteSpace(_e.Katalogversion)) leer.Add(Texte.LabelKatalogversion);
        // Catalogue choices count as empty when 0 or less, matching what `Wahl` shows as no
        // selection.
        if (_e.Bezugsart <= 0) leer.Add(Texte.LabelBezugsart);
        // A daily-profile set is required once the catalogue offers one; the first one arises in
        // the daily-profile editor of a saved usage type.
        if (_e.IdTagesgangsatz <= 0 && Daten.Tagesgangsaetze.Count > 0) leer.Add(Texte.LabelTagesgangsatz);
        for (int i = 0; i < 3; i++)
        {
            // Only the three demand values are required, not their lower and upper bounds.
            if (_e.Bedarf[i] is null) leer.Add(Niveau(i));
        }
        if (_e.Zapftemperatur is null) leer.Add(Texte.LabelZapftemperatur);
        if (_e.Kaltwasser is null) leer.Add(Texte.LabelKaltwasser);
        if (_e.Bilanzgrenze <= 0) leer.Add(Texte.LabelBilanzgrenze);
        if (_e.Kalenderart <= 0) leer.Add(Texte.LabelKalender);
        // One label covers all twelve monthly factors if any one of them is empty.
        if (_e.Monatsfaktoren.Any(m => m is null)) leer.Add(Texte.LabelMonatsfaktoren);
        return leer.Count > 0 ? Format(Texte.EditorPflicht, string.Join(", ", leer)) : "";
    }

    /// <summary>
    /// Cancel closes with null. OK first validates, then saves through the caller, and closes only
    /// after a successful result.
    /// </summary>
    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Abbrechen();
            return;
        }
        string befund = OkBefund();
        if (befund.Length > 0)
        {
            // Entwurf unvollständig: Dialog bleibt offen und nennt die Ursache.
            _meldung = befund;
            // This identifier is shown in the banner alongside the message.
            _kennung = "ZPGK_GRUND_ENTWURF_UNVOLLSTAENDIG";
            return;
        }
        // Without a save delegate the dialog stays open and shows `Texte.GrundOhneWeg`.
        if (Speichern is null)
        {
            _meldung = Texte.GrundOhneWeg;
            return;
        }
        // Mode and a fresh copy are taken before the call, so the delegate receives a snapshot
        // that later edits of `_e` cannot change.
        TwwEditorModus modus = Daten.Modus;
        TwwNutzungsartEntwurfDaten zuSpeichern = _e.Kopie();
        // The last argument turns a text `g` into a failed result (not Ok, 0, message `g`, empty
        // identifier); the label `_e.Bezeichner` is passed alongside.
        TwwNutzungsartSpeicherErgebnis ergebnis = Katalogladung.Schreiben(
            () => Speichern(modus, zuSpeichern), _e.Bezeichner,
            g => new TwwNutzungsartSpeicherErgebnis(false, 0, g, ""));
        // A failed save keeps the dialog open and shows the result's message and identifier.
        if (!ergebnis.Ok)
        {
            _meldung = ergebnis.Meldung;
            _kennung = ergebnis.Kennung;
            return;
        }
        // Only a successful save closes the dialog, handing the result to the parent.
        await Geschlossen.InvokeAsync(ergebnis);
    }

    /// <summary>
    /// Cancel closes with a null result, which the parent can tell apart from a save result.
    /// </summary>
    private Task Abbrechen() => Geschlossen.InvokeAsync(null);

    /// <summary>
    /// Every key other than Escape is ignored.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) =>
        e.Key == "Escape" ? Abbrechen() : Task.CompletedTask;

    // ------------------------------------------------------------------
    // KI-Haken: alles Fachliche am Entwurf geht denselben Weg wie die Eingabefelder —
    // Setzen leert dabei Meldung und Kennung. Zahlenfelder werden über
    // ZapfprofilKiRegeln.Bereich geprüft, die Monatsfaktoren verlangen genau zwölf Werte.
    // Die Katalog-Wahlfelder prüfen gegen dieselbe Liste, die der Auswahlkasten zeigt.
    // ------------------------------------------------------------------
    private string? Setzen(Action weg)
    {
        // The change runs first, then the warning is cleared, so any edit dismisses a stale
        // message. The null return is the no-refusal result, whereas the KI setters return refusal
        // texts from `ZapfprofilKiRegeln`.
        weg();
        _meldung = "";
        _kennung = "";
        return null;
    }

    /// <summary>
    /// A field may report the same state repeatedly; the set keeps a single entry per name, and
    /// `OkBefund` blocks OK while any entry remains.
    /// </summary>
    private void FehlerZustandMelden((string Name, bool Falsch) f)
    {
        if (f.Falsch)
        {
            _fehlfelder.Add(f.Name);
        }
        else
        {
            _fehlfelder.Remove(f.Name);
        }
    }

    /// <summary>Zahlenfeld-Weg: Lesen, Setzen, angezeigter Feldname und Untergrenze
    /// (siehe <see cref="ZapfprofilKiRegeln.Bereich"/>); unbekannte Felder haben keinen
    /// Setzweg.</summary>
    private (Func<double?> Lesen, Action<double?>? Setzen, string Name, double? Minimum) Zahlweg(string feld) => feld switch
    {
        "BedarfNiedrig" => (() => _e.Bedarf[0], w => _e.Bedarf[0] = w, Niveau(0), 0),
        "BedarfMittel" => (() => _e.Bedarf[1], w => _e.Bedarf[1] = w, Niveau(1), 0),
        "BedarfHoch" => (() => _e.Bedarf[2], w => _e.Bedarf[2] = w, Niveau(2), 0),
        "BedarfNiedrigMin" => (() => _e.BedarfMin[0], w => _e.BedarfMin[0] = w, Format(Texte.LabelUntereGrenze, Niveau(0)), 0),
        "BedarfNiedrigMax" => (() => _e.BedarfMax[0], w => _e.BedarfMax[0] = w, Format(Texte.LabelObereGrenze, Niveau(0)), 0),
        "BedarfMittelMin" => (() => _e.BedarfMin[1], w => _e.BedarfMin[1] = w, Format(Texte.LabelUntereGrenze, Niveau(1)), 0),
        "BedarfMittelMax" => (() => _e.BedarfMax[1], w => _e.BedarfMax[1] = w, Format(Texte.LabelObereGrenze, Niveau(1)), 0),
        "BedarfHochMin" => (() => _e.BedarfMin[2], w => _e.BedarfMin[2] = w, Format(Texte.LabelUntereGrenze, Niveau(2)), 0),
        "BedarfHochMax" => (() => _e.BedarfMax[2], w => _e.BedarfMax[2] = w, Format(Texte.LabelObereGrenze, Niveau(2)), 0),
        "Zapftemperatur" => (() => _e.Zapftemperatur, w => _e.Zapftemperatur = w, Texte.LabelZapftemperatur, null),
        "Kaltwasser" => (() => _e.Kaltwasser, w => _e.Kaltwasser = w, Texte.LabelKaltwasser, null),
        "Ferienfaktor" => (() => _e.Ferienfaktor, w => _e.Ferienfaktor = w, Texte.LabelFerienfaktor, 0),
        _ => (() => null, null, feld, null)
    };

    /// <summary>Katalog-Wahl: eine Kennzahl, die nicht in der sichtbaren Liste steht, wird
    /// abgelehnt; ohne Kennzahl wird die Wahl geleert.</summary>
    private string? WahlSetzen(int? id, IReadOnlyList<(int Id, string Name)> liste, string feld, Action<int> weg)
    {
        // An id missing from the shown list is refused. With list ids {3, 7}, 5 is refused and 7
        // is set, while null clears the choice.
        if (id is { } v && liste.All(e => e.Id != v))
        {
            return ZapfprofilKiRegeln.Gesperrt(feld);
        }
        // Null is stored as 0, the value that `Wahl` reads back as no selection.
        return Setzen(() => weg(id ?? 0));
    }

    private string? ZahlSetzen(string feld, double? w)
    {
        // Unknown field names get no setter and are refused under their own name.
        var (_, setzen, name, minimum) = Zahlweg(feld);
        if (setzen is null)
        {
            return ZapfprofilKiRegeln.Gesperrt(feld);
        }
        // The range check uses the display name and the field's minimum (null for the
        // temperatures); any non-null result is the refusal text and is returned unchanged.
        if (ZapfprofilKiRegeln.Bereich(name, w, minimum) is { } absage)
        {
            return absage;
        }
        // Writes only after both checks pass, through `Setzen`, so the warning is cleared exactly
        // as for manual input.
        return Setzen(() => setzen(w));
    }

    /// <summary>
    /// The view is built once and cached. Its delegates read and write `_e` at call time, so the
    /// cached view always works on the current draft.
    /// </summary>
    private TwwNutzungsartEditorKiSicht KiSicht()
    {
        var eigen = _kiSicht;
        if (eigen is null)
        {
            // Readers return choices through `Wahl`, so 0 appears as null. Choice setters check
            // against the same `Daten` lists the choice fields display.
            TwwNutzungsartEditorKiSicht sicht = new()
            {
                BezeichnerLesen = () => _e.Bezeichner,
                BezeichnerSetzen = v => Setzen(() => _e.Bezeichner = v ?? ""),
                KatalogversionLesen = () => _e.Katalogversion,
                KatalogversionSetzen = v => Setzen(() => _e.Katalogversion = v ?? ""),
                BezugsartLesen = () => Wahl(_e.Bezugsart),
                BezugsartSetzen = id => WahlSetzen(id, Daten.Bezugsarten, Texte.LabelBezugsart, v => _e.Bezugsart = v),
                BezugsartEintraege = () => KiMaskenanmeldung.Eintraege(Daten.Bezugsarten, e => e.Id, e => e.Name),
                TagesgangsatzLesen = () => Wahl(_e.IdTagesgangsatz),
                TagesgangsatzSetzen = id => WahlSetzen(id, Daten.Tagesgangsaetze, Texte.LabelTagesgangsatz, v => _e.IdTagesgangsatz = v),
                TagesgangsatzEintraege = () => KiMaskenanmeldung.Eintraege(Daten.Tagesgangsaetze, e => e.Id, e => e.Name),
                BilanzgrenzeLesen = () => Wahl(_e.Bilanzgrenze),
                BilanzgrenzeSetzen = id => WahlSetzen(id, Daten.Bilanzgrenzen, Texte.LabelBilanzgrenze, v => _e.Bilanzgrenze = v),
                BilanzgrenzeEintraege = () => KiMaskenanmeldung.Eintraege(Daten.Bilanzgrenzen, e => e.Id, e => e.Name),
                KalenderLesen = () => Wahl(_e.Kalenderart),
                KalenderSetzen = id => WahlSetzen(id, Daten.Kalenderarten, Texte.LabelKalender, v => _e.Kalenderart = v),
                KalenderEintraege = () => KiMaskenanmeldung.Eintraege(Daten.Kalenderarten, e => e.Id, e => e.Name),
                ZahlLesen = feld => Zahlweg(feld).Lesen(),
                ZahlSetzen = ZahlSetzen,
                MonateLesen = () => (double?[])_e.Monatsfaktoren.Clone(),
                MonateSetzen = r =>
                {
                    // Exactly twelve values are required; null or any other length is refused as a
                    // whole.
                    if (r is null || r.Length != 12)
                    {
                        return ZapfprofilKiRegeln.Gesperrt(Texte.LabelMonatsfaktoren);
                    }
                    // Every month is checked against a minimum of 0 before anything is written, so
                    // a single refusal leaves all factors unchanged.
                    for (int i = 0; i < r.Length; i++)
                    {
                        if (ZapfprofilKiRegeln.Bereich(Monat(i), r[i], 0) is { } absage)
                        {
                            return absage;
                        }
                    }
                    // Stores a copy so that later changes to the caller's array do not alter the
                    // draft; `MonateLesen` likewise hands out a copy.
                    return Setzen(() => _e.Monatsfaktoren = (double?[])r.Clone());
                }
            };
            // Cached so that every later request returns the same view instance.
            _kiSicht = sicht;
            eigen = sicht;
        }
        return eigen;
    }

    /// <summary>
    /// `Auffrischen` re-renders through `InvokeAsync`, so that changes made outside a UI event
    /// become visible. `Pruefen` exposes `OkBefund`, the same check the OK button uses.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = OkBefund
    };

    /// <summary>
    /// Releases the mask registration; the null-conditional call covers a component disposed before
    /// `OnInitialized` ran.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
    }
}
