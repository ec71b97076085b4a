/*
 * Edits a photovoltaic remuneration model that the caller passes in, and shows derived status
 * lines, warnings and revenue previews computed from that model and the energy and price data in
 * the parameters. The render tree binds each field's change callback straight to the model. Every
 * computed property is re-evaluated on render, so texts, locks and previews follow the latest
 * input without separate state. Saving goes only through the caller's Speichern delegate, from the
 * accept button or the tariff jump. Closing reports through Geschlossen whether a save succeeded
 * and which jump was chosen. A JSON snapshot taken at initialization lets the tariff jump skip
 * saving when the model is unchanged. A best/worst scenario overlay and an AI mask registration
 * act on the same model through the same handlers.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using EPOS.UI.Seiten.Simulation;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using System.Text.Json;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Dialog für die Photovoltaik-Vergütung. Ergebnis und Speichern liegen
/// beim Aufrufer.
/// </summary>
public class PhotovoltaikVerguetungDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Edited in place: every field callback writes into this object, and cancelling does not
    /// restore earlier values. The caller learns from the first value of the closing result whether
    /// a save happened.
    /// </summary>
    [Parameter] public ProjektPhotovoltaikModel Modell { get; set; } = new();
    /// <summary>
    /// Used as the capacity whenever the model has no override. It is also passed unchanged to the
    /// revenue calculation.
    /// </summary>
    [Parameter] public double KwpRechnerisch { get; set; }
    /// <summary>
    /// A value of zero or less makes the preview show its no-result text instead of calling the
    /// revenue calculation.
    /// </summary>
    [Parameter] public double EinspeisungMWh { get; set; }
    /// <summary>
    /// Generation minus feed-in, floored at zero, is the self-consumed energy handed to the revenue
    /// calculation. Zero or less here suppresses the key-figure line.
    /// </summary>
    [Parameter] public double ErzeugungMWh { get; set; }
    [Parameter] public double BedarfMWh { get; set; }
    /// <summary>
    /// These optional storage, investment and operating figures are forwarded unchanged to the
    /// key-figure calculation.
    /// </summary>
    [Parameter] public double? EvQuoteSpeicher { get; set; }
    [Parameter] public double? AutarkieSpeicher { get; set; }
    [Parameter] public double? InvestPv { get; set; }
    [Parameter] public double? BetriebPv { get; set; }
    /// <summary>
    /// Fixed purchase price, used when the series toggle is off or the series price is null. The
    /// key-figure calculation always receives this value, whatever the toggle says.
    /// </summary>
    [Parameter] public double? StrompreisEurKwh { get; set; }
    /// <summary>Der Bezugspreis aus der Spotpreisreihe (€/kWh), mit „Bezug aus Preisreihe“ statt <see cref="StrompreisEurKwh"/>.</summary>
    [Parameter] public double? StrompreisReiheEurKwh { get; set; }
    /// <summary>Die stündliche PV-Einspeisung des Laufs (kWh) und die Spotpreise (ct/kWh) für Kappung und § 51.</summary>
    [Parameter] public double[]? EinspeisungStunden { get; set; }
    /// <summary>
    /// Both hourly arrays are passed to the revenue calculation with the null-forgiving operator,
    /// so nothing here checks them for null.
    /// </summary>
    [Parameter] public double[]? Spotpreise { get; set; }
    /// <summary>
    /// Checked for null in KennzahlText even though the type is not marked nullable. Without it the
    /// key-figure line shows a dash.
    /// </summary>
    [Parameter] public WirtschaftlichkeitParameter WirtParameter { get; set; }

    /// <summary>
    /// Lookup by key and year. When it is missing, or returns null for a key, KatalogWert falls
    /// back to the default given at the call site.
    /// </summary>
    [Parameter] public Func<string, int, double?>? Katalog { get; set; }
    /// <summary>
    /// When absent, the revenue calculation receives a function that returns null for every year.
    /// </summary>
    [Parameter] public Func<int, double?>? Jahresmarktwert { get; set; }
    /// <summary>
    /// Returns false on failure. A missing delegate is treated the same as a failed save.
    /// </summary>
    [Parameter] public Func<bool>? Speichern { get; set; }
    /// <summary>
    /// The import button is rendered only when this delegate is set.
    /// </summary>
    [Parameter] public Func<Task<MarktwertImport>>? MarktwerteImportieren { get; set; }

    /// <summary>Meldet das Ergebnis an den Aufrufer.</summary>
    [Parameter] public EventCallback<PvVerguetungErgebnis> Geschlossen { get; set; }

    /// <summary>
    /// The button for own values appears only when this flag is set and EigeneWerte has a delegate.
    /// </summary>
    [Parameter] public bool Uebernommen { get; set; }
    [Parameter] public EventCallback EigeneWerte { get; set; }
    [Parameter] public string HerkunftText { get; set; } = "";
    /// <summary>
    /// Passed to the info button as its lookup key.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_PhotovoltaikVerguetung.btn_Help";
    /// <summary>
    /// Also controls the close cross. Without a title the dialog closes only through Escape, the
    /// save bar or the jump buttons.
    /// </summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    private readonly PhotovoltaikVerguetungTexte _t = new();
    /// <summary>
    /// Set after a successful Speichern call and never reset, so a later cancel still reports that
    /// a save happened.
    /// </summary>
    private bool _gespeichert;
    /// <summary>
    /// Ensures the root element receives focus only once, on the first render.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Captured root div that gets focus, so key presses reach BeiTaste without a click first.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Choices for the two apply selectors. PvSchalterwahlen maps between their indices and the
    /// model values.
    /// </summary>
    private IReadOnlyList<Steuerwahl> _schalter = Array.Empty<Steuerwahl>();
    /// <summary>
    /// The positions 0 and 1 match the numbers used by EinspeiseartNr and EinspeiseartGewaehlt.
    /// </summary>
    private IReadOnlyList<(int Nr, string Text)> _einspeisearten = Array.Empty<(int, string)>();
    /// <summary>
    /// The positions 0 to 3 match VermarktungNr, VermarktungGewaehlt and the locked indices in
    /// GesperrteFormen.
    /// </summary>
    private IReadOnlyList<(int Nr, string Text)> _vermarktungsformen = Array.Empty<(int, string)>();
    /// <summary>
    /// Shown as an info banner when non-empty. Cleared by the import and scenario actions.
    /// </summary>
    private string _hinweis = "";
    /// <summary>
    /// Shown as an error banner when non-empty. Set by failed validation, failed saving or a failed
    /// import.
    /// </summary>
    private string _fehler = "";
    /// <summary>
    /// JSON of the model taken at load and after each save through the tariff jump, so TarifKlick
    /// can detect edits.
    /// </summary>
    private string _abzugBeimLaden = "";
    /// <summary>
    /// Tags for which scenario pair the overlay is editing.
    /// </summary>
    public const string PV_DV = "DV";
    public const string PV_PPA = "PPA";
    /// <summary>
    /// Non-null exactly while the scenario overlay is open. Holds the parameters handed to the case
    /// input dialog.
    /// </summary>
    private IReadOnlyDictionary<string, object?>? _szenarioGaben;
    private readonly SzenariopaarTexte _sz = new();
    private string _szenarioTitel = "";
    /// <summary>
    /// Kept because the overlay's result does not say which pair it belongs to. PvSzenarioFertig
    /// reads it to route the values.
    /// </summary>
    private string _szenarioArt = "";
    /// <summary>
    /// Registration handle for the AI mask, released in Dispose.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Built lazily by KiSicht and then reused.
    /// </summary>
    private PhotovoltaikVerguetungKiSicht? _kiSicht;

    /// <summary>
    /// Fills the choice lists and corrects an inadmissible marketing form before taking the
    /// snapshot.
    /// </summary>
    protected override void OnInitialized()
    {
        // Registers the mask with a factory for the view and a hook that re-renders on request.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_PhotovoltaikVerguetung", () => KiSicht(), KiHaken());
        _schalter = PvSchalterwahlen.Liste(_t);
        _einspeisearten =
        [
            (0, _t.Ueberschuss),
            (1, _t.Voll)
        ];
        _vermarktungsformen =
        [
            (0, _t.Ev),
            (1, _t.Marktpraemie),
            (2, _t.Ppa),
            (3, _t.Keine)
        ];
        // Runs before the snapshot, so a form switched to market premium here counts as loaded
        // state. The tariff jump alone will not save because of this correction.
        ZulaessigkeitPruefen();
        _abzugBeimLaden = Abzug();
    }

    /// <summary>
    /// Moves focus to the root element after the first render, without scrolling the page.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // firstRender and the flag both guard, so focus is set once per component instance.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Root container, made focusable with tabindex -1, that routes key presses to BeiTaste.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // The reference only exists after rendering, which is why focusing happens in
        // OnAfterRenderAsync.
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        builder.OpenElement(5, "div");
        // Without a title the header gets an extra class but still holds the info button.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, _t.Titel);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            // The close cross closes without a jump and without saving.
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, () => Schliessen(PvSprung.Keiner)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<Schalter>(15);
        builder.AddComponentParameter(16, "Bezeichnung", _t.Aktiv);
        builder.AddComponentParameter(17, "Wert", Modell.Aktiv);
        // The active switch writes to the model directly and runs no admissibility check.
        builder.AddComponentParameter(18, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Modell.Aktiv = w));
        builder.CloseComponent();

        // The origin line appears only when the caller supplies text.
        if (!string.IsNullOrEmpty(HerkunftText))
        {
            builder.OpenComponent<Herleitungszeile>(19);
            builder.AddComponentParameter(20, "Text", HerkunftText);
            builder.CloseComponent();
        }

        if (Uebernommen && EigeneWerte.HasDelegate)
        {
            builder.OpenElement(21, "button");
            builder.AddAttribute(22, "type", "button");
            builder.AddAttribute(23, "class", "epos-knopf");
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EigeneWerteKlick));
            builder.AddContent(25, _t.BtnEigeneWerte);
            builder.CloseElement();
        }

        builder.OpenComponent<Gruppenkopf>(26);
        builder.AddComponentParameter(27, "Titel", _t.GAnlage);
        builder.AddComponentParameter(28, "Symbol", "☀");
        // Each group passes its content as a nested render fragment. Sequence numbers are
        // literals, so they stay stable across renders whichever branches run.
        builder.AddAttribute(29, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Herleitungszeile>(30);
            gruppe.AddComponentParameter(31, "Text", _t.Kwp);
            gruppe.AddComponentParameter(32, "Formel", KwpText);
            gruppe.CloseComponent();

            gruppe.OpenComponent<Formularraster>(34);
            gruppe.AddAttribute(35, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Zahlenfeld>(36);
                raster.AddComponentParameter(37, "Bezeichnung", _t.KwpOverride);
                // A missing override is displayed as 0. LeistungGeaendert maps 0 back to null, so
                // clearing the field restores the computed capacity.
                raster.AddComponentParameter(38, "Wert", Modell.KwpOverride ?? 0d);
                raster.AddComponentParameter(39, "WertChanged", EventCallback.Factory.Create<double?>(this, LeistungGeaendert));
                raster.AddComponentParameter(40, "Min", 0d);
                raster.AddComponentParameter(41, "Max", 100000d);
                raster.AddComponentParameter(42, "Nachkommastellen", 2);
                raster.CloseComponent();

                // The date field goes through Ibn, which treats DateTime.MinValue as unset.
                raster.OpenComponent<Datumsfeld>(44);
                raster.AddComponentParameter(45, "Bezeichnung", _t.Ibn);
                raster.AddComponentParameter(46, "Wert", Ibn);
                raster.AddComponentParameter(47, "WertChanged", EventCallback.Factory.Create<DateOnly?>(this, IbnGeaendert));
                raster.CloseComponent();

                raster.OpenElement(49, "div");
                raster.AddAttribute(50, "class", "epos-formulargruppe");
                raster.AddAttribute(51, "title", _t.DegradationTip);
                raster.OpenComponent<Zahlenfeld>(52);
                raster.AddComponentParameter(53, "Bezeichnung", _t.Degradation);
                // A missing degradation is displayed as 0. DegradationGeaendert stores 0 as null.
                raster.AddComponentParameter(54, "Wert", Modell.Degradation ?? 0d);
                raster.AddComponentParameter(55, "WertChanged", EventCallback.Factory.Create<double?>(this, DegradationGeaendert));
                raster.AddComponentParameter(56, "Min", 0d);
                raster.AddComponentParameter(57, "Max", 20d);
                raster.AddComponentParameter(58, "Nachkommastellen", 2);
                raster.CloseComponent();
                raster.CloseElement();

                raster.OpenComponent<Optionsgruppe>(60);
                raster.AddComponentParameter(61, "Bezeichnung", _t.GEinspeiseart);
                raster.AddComponentParameter(62, "Eintraege", _einspeisearten);
                // Mapped from the string code: any code other than the full feed-in code shows
                // option 0.
                raster.AddComponentParameter(63, "Auswahl", EinspeiseartNr);
                raster.AddComponentParameter(64, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, EinspeiseartGewaehlt));
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();

            // One warning banner is rendered per threshold that Kwp exceeds.
            foreach (var warnung in Anlagenwarnungen)
            {
                gruppe.OpenComponent<Warnbanner>(65);
                gruppe.AddComponentParameter(66, "Stufe", WarnStufe.Warnung);
                gruppe.AddComponentParameter(67, "Text", warnung);
                gruppe.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(69);
        builder.AddComponentParameter(70, "Titel", _t.GAw);
        builder.AddComponentParameter(71, "Symbol", "€");
        builder.AddAttribute(72, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(73);
            gruppe.AddAttribute(74, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Zahlenfeld>(75);
                raster.AddComponentParameter(76, "Bezeichnung", _t.AwOverride);
                raster.AddComponentParameter(77, "Wert", Modell.AwOverride ?? 0d);
                // Zero or negative input clears the override, so Aw falls back to the calculator's
                // mix value.
                raster.AddComponentParameter(78, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Modell.AwOverride = w > 0 ? w : null));
                raster.AddComponentParameter(79, "Min", 0d);
                raster.AddComponentParameter(80, "Max", 100d);
                raster.AddComponentParameter(81, "Nachkommastellen", 2);
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();

            gruppe.OpenComponent<Herleitungszeile>(83);
            gruppe.AddComponentParameter(84, "Text", AwText);
            gruppe.CloseComponent();
            gruppe.OpenComponent<Herleitungszeile>(86);
            // Shows how the calculator derived the applicable value for the current capacity, date
            // and feed-in type.
            gruppe.AddComponentParameter(87, "Text", Satz.Herleitung);
            gruppe.CloseComponent();
            gruppe.OpenComponent<Herleitungszeile>(89);
            gruppe.AddComponentParameter(90, "Text", EvText);
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(92);
        builder.AddComponentParameter(93, "Titel", _t.GVermarktung);
        builder.AddComponentParameter(94, "Symbol", "⇄");
        builder.AddAttribute(95, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(96);
            gruppe.AddAttribute(97, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Optionsgruppe>(98);
                raster.AddComponentParameter(99, "Eintraege", _vermarktungsformen);
                // Indices of forms that the current capacity does not allow, from GesperrteFormen.
                raster.AddComponentParameter(100, "Gesperrt", GesperrteFormen);
                raster.AddComponentParameter(101, "Auswahl", VermarktungNr);
                raster.AddComponentParameter(102, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, VermarktungGewaehlt));
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(104);
                raster.AddComponentParameter(105, "Bezeichnung", _t.Dv);
                raster.AddComponentParameter(106, "Wert", Modell.DvEntgelt ?? 0d);
                // The direct marketing fee is stored as entered, including 0, unlike the PPA
                // price.
                raster.AddComponentParameter(107, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Modell.DvEntgelt = w));
                raster.AddComponentParameter(108, "Min", 0d);
                raster.AddComponentParameter(109, "Max", 10d);
                raster.AddComponentParameter(110, "Nachkommastellen", 2);
                // Editable only when market premium (index 2 in the list order, number 1) is
                // selected.
                raster.AddComponentParameter(111, "Aktiv", IstMarktpraemie);
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(113);
                raster.AddComponentParameter(114, "Bezeichnung", _t.PpaPreis);
                raster.AddComponentParameter(115, "Wert", Modell.PpaPreis ?? 0d);
                raster.AddComponentParameter(116, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Modell.PpaPreis = w > 0 ? w : null));
                raster.AddComponentParameter(117, "Min", 0d);
                raster.AddComponentParameter(118, "Max", 100d);
                raster.AddComponentParameter(119, "Nachkommastellen", 2);
                // Enabled for number 2, which the list labels as PPA and VermarktungGewaehlt
                // stores as PV_SONSTIGE_DV.
                raster.AddComponentParameter(120, "Aktiv", IstPpa);
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(122);
                raster.AddComponentParameter(123, "Bezeichnung", _t.PpaAufschlag);
                raster.AddComponentParameter(124, "Wert", Modell.PpaSpotAufschlag ?? 0d);
                // The surcharge may be negative down to -100. Only exactly 0 is stored as null.
                raster.AddComponentParameter(125, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Modell.PpaSpotAufschlag = w == 0 ? null : w));
                raster.AddComponentParameter(126, "Min", -100d);
                raster.AddComponentParameter(127, "Max", 100d);
                raster.AddComponentParameter(128, "Nachkommastellen", 2);
                raster.AddComponentParameter(129, "Aktiv", IstPpa);
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();

            gruppe.OpenElement(131, "div");
            gruppe.AddAttribute(132, "class", "epos-szenarioleiste");
            gruppe.OpenComponent<SzenarioKnopf>(133);
            gruppe.AddComponentParameter(134, "Text", _t.SzDv);
            gruppe.AddComponentParameter(135, "Aktiv", IstMarktpraemie);
            // The button shows whether a best/worst pair is maintained, plus a short text of the
            // pair.
            gruppe.AddComponentParameter(136, "Gepflegt", DvSzenarioGepflegt);
            gruppe.AddComponentParameter(137, "Kurztext", PvSzenarioKurztext(PV_DV));
            gruppe.AddComponentParameter(138, "GepflegtText", _sz.Gepflegt);
            gruppe.AddComponentParameter(139, "WarnungText", _sz.OhneErwartetKurz);
            gruppe.AddComponentParameter(140, "Angefordert", EventCallback.Factory.Create(this, () => PvSzenarioOeffnen(PV_DV)));
            gruppe.CloseComponent();
            gruppe.OpenComponent<SzenarioKnopf>(142);
            gruppe.AddComponentParameter(143, "Text", _t.SzPpa);
            gruppe.AddComponentParameter(144, "Aktiv", IstPpa);
            gruppe.AddComponentParameter(145, "Gepflegt", PpaSzenarioGepflegt);
            gruppe.AddComponentParameter(146, "Kurztext", PvSzenarioKurztext(PV_PPA));
            gruppe.AddComponentParameter(147, "GepflegtText", _sz.Gepflegt);
            gruppe.AddComponentParameter(148, "WarnungText", _sz.OhneErwartetKurz);
            gruppe.AddComponentParameter(149, "Angefordert", EventCallback.Factory.Create(this, () => PvSzenarioOeffnen(PV_PPA)));
            gruppe.CloseComponent();
            gruppe.CloseElement();

            // Each line notes that maintained scenario values currently have no effect.
            foreach (var zeile in PvSzenarioZeilen)
            {
                gruppe.OpenComponent<Kohaerenzzeile>(150);
                gruppe.AddComponentParameter(151, "Text", zeile);
                gruppe.AddComponentParameter(152, "Zustand", KohaerenzZustand.Abweichend);
                gruppe.CloseComponent();
            }

            gruppe.OpenComponent<Herleitungszeile>(153);
            gruppe.AddComponentParameter(154, "Text", VermarktungHinweis);
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(156);
        builder.AddComponentParameter(157, "Titel", _t.G51);
        builder.AddAttribute(158, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(159);
            gruppe.AddAttribute(160, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Auswahlfeld>(161);
                raster.AddComponentParameter(162, "Bezeichnung", _t.Anwenden);
                raster.AddComponentParameter(163, "Eintraege", TarifWahlen.Eintraege(_schalter));
                // The selector works by index. PvSchalterwahlen converts between index and the
                // stored model value.
                raster.AddComponentParameter(164, "Auswahl", PvSchalterwahlen.Index(Modell.Par51_Anwenden));
                raster.AddComponentParameter(165, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, n => Modell.Par51_Anwenden = PvSchalterwahlen.Wert(n)));
                raster.CloseComponent();

                raster.OpenComponent<Ganzzahlfeld>(167);
                raster.AddComponentParameter(168, "Bezeichnung", _t.IMSys);
                raster.AddComponentParameter(169, "Wert", Modell.IMSys_Einbaujahr ?? 0);
                // Years below 2000, for example the 0 shown for an empty field, are stored as
                // null.
                raster.AddComponentParameter(170, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Modell.IMSys_Einbaujahr = w >= 2000 ? w : null));
                raster.AddComponentParameter(171, "Min", 0);
                raster.AddComponentParameter(172, "Max", 2100);
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(174);
                raster.AddComponentParameter(175, "Bezeichnung", _t.Ausfall);
                raster.AddComponentParameter(176, "Wert", Modell.AusfallanteilProzent ?? 0d);
                // The outage share is stored as entered, including 0.
                raster.AddComponentParameter(177, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Modell.AusfallanteilProzent = w));
                raster.AddComponentParameter(178, "Min", 0d);
                raster.AddComponentParameter(179, "Max", 100d);
                raster.AddComponentParameter(180, "Nachkommastellen", 1);
                raster.AddComponentParameter(181, "Einheit", "%");
                raster.CloseComponent();

                raster.OpenComponent<Schalter>(183);
                raster.AddComponentParameter(184, "Bezeichnung", _t.Par51a);
                raster.AddComponentParameter(185, "Wert", Modell.Par51a_Kompensieren);
                raster.AddComponentParameter(186, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Modell.Par51a_Kompensieren = w));
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();

            gruppe.OpenComponent<Herleitungszeile>(188);
            gruppe.AddComponentParameter(189, "Text", Par51Status);
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(191);
        builder.AddComponentParameter(192, "Titel", _t.GBezug);
        builder.AddAttribute(193, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Schalter>(194);
            gruppe.AddComponentParameter(195, "Bezeichnung", _t.BezugReihe);
            // Chooses which purchase price Erloes uses: the series price or the fixed price.
            gruppe.AddComponentParameter(196, "Wert", Modell.BezugAusPreisreihe);
            gruppe.AddComponentParameter(197, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Modell.BezugAusPreisreihe = w));
            gruppe.CloseComponent();
            gruppe.OpenComponent<Herleitungszeile>(199);
            gruppe.AddComponentParameter(200, "Text", _t.Stromsteuer);
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(202);
        builder.AddComponentParameter(203, "Titel", _t.GKappung);
        builder.AddAttribute(204, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(205);
            gruppe.AddAttribute(206, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Auswahlfeld>(207);
                raster.AddComponentParameter(208, "Bezeichnung", _t.Anwenden);
                raster.AddComponentParameter(209, "Eintraege", TarifWahlen.Eintraege(_schalter));
                // Same index mapping as the § 51 selector. KappungStatus reads the index back.
                raster.AddComponentParameter(210, "Auswahl", PvSchalterwahlen.Index(Modell.Kappung60_Anwenden));
                raster.AddComponentParameter(211, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, n => Modell.Kappung60_Anwenden = PvSchalterwahlen.Wert(n)));
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();
            gruppe.OpenComponent<Herleitungszeile>(213);
            gruppe.AddComponentParameter(214, "Text", KappungStatus);
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(216);
        builder.AddComponentParameter(217, "Titel", _t.GVorschau);
        builder.AddComponentParameter(218, "Symbol", "Σ");
        builder.AddAttribute(219, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Herleitungszeile>(220);
            // Both preview lines are computed on every render. Each one evaluates Erloes again.
            gruppe.AddComponentParameter(221, "Text", VorschauText);
            gruppe.CloseComponent();
            gruppe.OpenComponent<Herleitungszeile>(223);
            gruppe.AddComponentParameter(224, "Text", KennzahlText);
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        // Import button, rendered only when an import delegate exists.
        if (MarktwerteImportieren is not null)
        {
            builder.OpenElement(225, "button");
            builder.AddAttribute(226, "type", "button");
            builder.AddAttribute(227, "class", "epos-knopf epos-sprung");
            builder.AddAttribute(228, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MarktwerteKlick));
            builder.AddContent(229, _t.BtnMarktwerte);
            builder.CloseElement();
        }

        builder.OpenElement(230, "button");
        builder.AddAttribute(231, "type", "button");
        builder.AddAttribute(232, "class", "epos-knopf epos-sprung");
        // The tariff jump may save before closing. See TarifKlick.
        builder.AddAttribute(233, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TarifKlick));
        builder.AddContent(234, _t.BtnTarif);
        builder.CloseElement();

        builder.OpenComponent<Herleitungszeile>(236);
        builder.AddComponentParameter(237, "Text", _t.SprungHinweis);
        builder.CloseComponent();

        // Info and error banners can be shown at the same time.
        if (!string.IsNullOrEmpty(_hinweis))
        {
            builder.OpenComponent<Warnbanner>(238);
            builder.AddComponentParameter(239, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(240, "Text", _hinweis);
            builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(_fehler))
        {
            builder.OpenComponent<Warnbanner>(241);
            builder.AddComponentParameter(242, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(243, "Text", _fehler);
            builder.CloseComponent();
        }

        // The save bar reports true for accept and false for cancel to BeiErgebnis.
        builder.OpenComponent<SpeichernLeiste>(244);
        builder.AddComponentParameter(245, "OkText", _t.BtnUebernehmen);
        builder.AddComponentParameter(246, "AbbrechenText", _t.BtnAbbrechen);
        builder.AddComponentParameter(247, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        // Closing the overlay through its own frame passes null, which discards the scenario
        // input.
        builder.OpenComponent<Ueberlagerung>(249);
        builder.AddComponentParameter(250, "Offen", _szenarioGaben is not null);
        builder.AddComponentParameter(251, "Titel", _szenarioTitel);
        builder.AddComponentParameter(252, "Geschlossen", EventCallback.Factory.Create(this, () => PvSzenarioFertig(null)));
        builder.AddAttribute(253, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_szenarioGaben is not null)
            {
                inhalt.OpenComponent<CaseEingabeDialog>(254);
                // The stored parameter dictionary is splatted onto the dialog, then the title is
                // blanked and the result callback is set.
                inhalt.AddMultipleAttributes(255, _szenarioGaben);
                inhalt.AddComponentParameter(256, "TitelText", "");
                inhalt.AddComponentParameter(257, "Geschlossen", EventCallback.Factory.Create<CaseEingabeErgebnis>(this, PvSzenarioFertig));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Culture used for all formatted texts and handed to the calculators.
    /// </summary>
    private static CultureInfo Kultur => BhwTexte.Kultur;

    /// <summary>
    /// DateTime.MinValue marks an unset commissioning date. Setting null writes it back, and a date
    /// becomes midnight of that day.
    /// </summary>
    private DateOnly? Ibn
    {
        get => Modell.Inbetriebnahme > DateTime.MinValue
            ? DateOnly.FromDateTime(Modell.Inbetriebnahme)
            : null;
        set => Modell.Inbetriebnahme = value.HasValue
            ? value.Value.ToDateTime(TimeOnly.MinValue)
            : DateTime.MinValue;
    }

    /// <summary>
    /// Year used for catalog lookups. It is the commissioning year, or the current year while no
    /// date is set, so thresholds can change when the date is entered.
    /// </summary>
    private int Jahr => Modell.Inbetriebnahme > DateTime.MinValue
        ? Modell.Inbetriebnahme.Year
        : DateTime.Now.Year;

    /// <summary>Die wirksame installierte Leistung: Override oder Berechnung.</summary>
    public double Kwp => Modell.KwpOverride ?? KwpRechnerisch;

    /// <summary>
    /// Only the exact code PV_VOLL maps to 1. Null or any other code maps to 0.
    /// </summary>
    private int? EinspeiseartNr => string.Equals(Modell.Einspeiseart, "PV_VOLL", StringComparison.Ordinal) ? 1 : 0;

    /// <summary>
    /// Null or any number other than 1 stores the surplus feed-in code.
    /// </summary>
    private void EinspeiseartGewaehlt(int? nummer) =>
        Modell.Einspeiseart = nummer.GetValueOrDefault() == 1
            ? "PV_VOLL"
            : "PV_UEBERSCHUSS";

    /// <summary>
    /// Always shows the computed capacity, and appends the override when one is set.
    /// </summary>
    private string KwpText
    {
        get
        {
            var text = string.Format(Kultur, _t.KwpWert, KwpRechnerisch);
            if (Modell.KwpOverride is not null)
            {
                text += string.Format(Kultur, _t.KwpOverrideZusatz, Modell.KwpOverride.Value);
            }
            return text;
        }
    }

    /// <summary>
    /// Example with the default thresholds: Kwp 1500 exceeds 1000 and gives the tender warning, but
    /// not 2000, so there is no electricity-tax warning.
    /// </summary>
    public IReadOnlyList<string> Anlagenwarnungen
    {
        get
        {
            var warnungen = new List<string>();
            // The catalog value may differ by year, because KatalogWert uses Jahr.
            if (Kwp > KatalogWert("EEG_AUSSCHREIBUNG_GRENZE_KW", 1000d))
            {
                warnungen.Add(_t.WarnAusschreibung);
            }
            if (Kwp > KatalogWert("STROMST_GRENZE_BEFREIUNG_9_1_3_KW", 2000d))
            {
                warnungen.Add(_t.WarnStromsteuer);
            }
            return warnungen;
        }
    }

    /// <summary>
    /// The same warnings as one space-separated string.
    /// </summary>
    public string Anlagenwarnung => string.Join(" ", Anlagenwarnungen);

    /// <summary>
    /// Returns the fallback when no catalog is set or the catalog has no value, so the result is
    /// non-null despite the nullable type.
    /// </summary>
    private double? KatalogWert(string schluessel, double rueckfall) =>
        Katalog is null ? rueckfall : Katalog(schluessel, Jahr) ?? rueckfall;

    /// <summary>
    /// Capacity is floored at 0.001, so the calculator receives a positive value even when neither
    /// the override nor the computed capacity is above zero.
    /// </summary>
    public EegSatzErgebnis Satz => EegSatzRechner.AnzulegenderWert(
        Math.Max(0.001, Kwp), Modell.Inbetriebnahme, Modell.Einspeiseart, Katalog, Kultur);

    /// <summary>
    /// The value to be applied: the manual override, otherwise the mix value from Satz.
    /// </summary>
    private double Aw => Modell.AwOverride ?? Satz.AwMixCt;

    private string AwText
    {
        get
        {
            // The note about the override is appended only when one is set.
            var text = string.Format(Kultur, _t.AwZeile, Aw);
            if (Modell.AwOverride is not null)
            {
                text += $" {_t.AwOverrideZusatz}";
            }
            return text;
        }
    }

    /// <summary>
    /// Net rate is Aw minus the self-consumption discount, floored at 0. Example: Aw 8.0 and
    /// discount 0.4 give 7.6, while Aw 0.3 gives 0.
    /// </summary>
    private string EvText
    {
        get
        {
            var ev = KatalogWert("EEG_EV_ABSCHLAG", 0.4) ?? 0.4d;
            return string.Format(Kultur, _t.EvSatz, ev, Math.Max(0, Aw - ev));
        }
    }

    /// <summary>
    /// Null or unknown codes map to 0, the self-consumption form.
    /// </summary>
    private int? VermarktungNr => string.Equals(Modell.Vermarktungsform, "PV_MARKTPRAEMIE", StringComparison.Ordinal)
        ? 1
        : string.Equals(Modell.Vermarktungsform, "PV_SONSTIGE_DV", StringComparison.Ordinal)
            ? 2
            : string.Equals(Modell.Vermarktungsform, "PV_KEINE", StringComparison.Ordinal)
                ? 3
                : 0;

    /// <summary>
    /// Null or any number outside 1 to 3 stores PV_EV.
    /// </summary>
    private void VermarktungGewaehlt(int? nummer) =>
        Modell.Vermarktungsform = nummer switch
        {
            1 => "PV_MARKTPRAEMIE",
            2 => "PV_SONSTIGE_DV",
            3 => "PV_KEINE",
            _ => "PV_EV"
        };

    /// <summary>
    /// These flags enable the fee fields and mark the matching scenario buttons as active.
    /// </summary>
    private bool IstMarktpraemie => VermarktungNr == 1;
    private bool IstPpa => VermarktungNr == 2;

    /// <summary>
    /// The small tolerance keeps capacities at the threshold allowed: with the default 100, Kwp
    /// 100.00005 still qualifies.
    /// </summary>
    private bool EvErlaubt => Kwp <= KatalogWert("EEG_EV_GRENZE_KW", 100d) + 0.0001;

    /// <summary>Keine Vermarktung ist nur unter der Katalogschwelle (Vorgabe 200 kWp) wählbar.</summary>
    private bool KeineErlaubt => Kwp < KatalogWert("EEG_UNENTGELTLICH_GRENZE_KW", 200d);

    /// <summary>
    /// Index 0 (self-consumption) and index 3 (no marketing) are the only forms that can be locked.
    /// </summary>
    public IReadOnlyList<int> GesperrteFormen
    {
        get
        {
            var gesperrt = new List<int>(2);
            if (!EvErlaubt) gesperrt.Add(0);
            if (!KeineErlaubt) gesperrt.Add(3);
            return gesperrt;
        }
    }

    /// <summary>
    /// Ist die gewählte Vermarktungsform nicht zulässig, wird auf Marktprämie umgesetzt.
    /// </summary>
    private void ZulaessigkeitPruefen()
    {
        // Only a locked form that is currently selected is switched. Forms that are still allowed
        // stay as they are.
        if ((!EvErlaubt && VermarktungNr == 0) ||
            (!KeineErlaubt && VermarktungNr == 3))
        {
            Modell.Vermarktungsform = "PV_MARKTPRAEMIE";
        }
    }

    /// <summary>
    /// Null, 0 or negative input clears the override. For null the comparison is false, so null is
    /// stored.
    /// </summary>
    private void LeistungGeaendert(double? wert)
    {
        Modell.KwpOverride = wert > 0 ? wert : null;
        ZulaessigkeitPruefen();
    }

    /// <summary>
    /// Null or non-positive degradation is stored as null.
    /// </summary>
    private void DegradationGeaendert(double? wert) =>
        Modell.Degradation = wert > 0 ? wert : null;

    /// <summary>
    /// The date changes Jahr and therefore the catalog thresholds, so admissibility is checked
    /// again afterwards.
    /// </summary>
    private void IbnGeaendert(DateOnly? datum)
    {
        Ibn = datum;
        ZulaessigkeitPruefen();
    }

    /// <summary>
    /// While self-consumption is locked, the hint explains the lock instead of showing the general
    /// note.
    /// </summary>
    private string VermarktungHinweis =>
        !EvErlaubt ? _t.EvGesperrt : _t.Hinweis21c;
    /// <summary>
    /// Lets BeiTaste ignore Escape while the overlay is open, so Escape does not close the whole
    /// dialog.
    /// </summary>
    public bool SzenarioOffen => _szenarioGaben is not null;

    /// <summary>
    /// The pair counts as maintained according to Szenariopaar, compared with the main fee, where
    /// null counts as 0.
    /// </summary>
    public bool DvSzenarioGepflegt =>
        Szenariopaar.Gepflegt(Modell.DvEntgeltBest, Modell.DvEntgeltWorst, Modell.DvEntgelt ?? 0);

    public bool PpaSzenarioGepflegt =>
        Szenariopaar.Gepflegt(Modell.PpaPreisBest, Modell.PpaPreisWorst, Modell.PpaPreis ?? 0);

    /// <summary>
    /// Any kind other than PV_PPA produces the direct marketing text.
    /// </summary>
    private string PvSzenarioKurztext(string art) => art == PV_PPA
        ? Szenariopaar.Kurztext(Modell.PpaPreisBest, Modell.PpaPreisWorst, Modell.PpaPreis ?? 0, "ct/kWh", 2)
        : Szenariopaar.Kurztext(Modell.DvEntgeltBest, Modell.DvEntgeltWorst, Modell.DvEntgelt ?? 0, "ct/kWh", 2);

    /// <summary>
    /// Returns nothing when neither pair is maintained. An inactive model gives a single line,
    /// otherwise there is one line for each maintained pair whose form is not selected.
    /// </summary>
    public IReadOnlyList<string> PvSzenarioZeilen
    {
        get
        {
            var zeilen = new List<string>();
            var dv = DvSzenarioGepflegt;
            var ppa = PpaSzenarioGepflegt;
            if (!dv && !ppa)
            {
                return zeilen;
            }
            if (!Modell.Aktiv)
            {
                zeilen.Add(_t.SzInaktiv);
                return zeilen;
            }
            if (dv && !IstMarktpraemie)
            {
                zeilen.Add(_t.SzDvOhneWirkung);
            }
            if (ppa && !IstPpa)
            {
                zeilen.Add(_t.SzPpaOhneWirkung);
            }
            return zeilen;
        }
    }

    /// <summary>
    /// Records which pair is edited, then builds the overlay parameters with the same upper limits
    /// as the fee fields: 100 for PPA and 10 for direct marketing.
    /// </summary>
    private void PvSzenarioOeffnen(string art)
    {
        var ppa = art == PV_PPA;
        var bezeichnung = ppa ? _t.SzPpa : _t.SzDv;
        _szenarioArt = ppa ? PV_PPA : PV_DV;
        _szenarioTitel = Szenariopaar.Titel(bezeichnung);
        _szenarioGaben = ppa
            ? Szenariopaar.Gaben(bezeichnung, bezeichnung, "ct/kWh", Modell.PpaPreis,
                Modell.PpaPreisBest, Modell.PpaPreisWorst, 2, 100d, PvSzenarioZeilen,
                false, false)
            : Szenariopaar.Gaben(bezeichnung, bezeichnung, "ct/kWh", Modell.DvEntgelt,
                Modell.DvEntgeltBest, Modell.DvEntgeltWorst, 2, 10d, PvSzenarioZeilen,
                false, false);
        // Old banners are cleared so that they do not sit beside the overlay.
        _hinweis = "";
        _fehler = "";
    }

    /// <summary>
    /// The kind is read before the reset, because the reset clears it. A null result leaves the
    /// stored pair unchanged.
    /// </summary>
    private void PvSzenarioFertig(CaseEingabeErgebnis? ergebnis)
    {
        var art = _szenarioArt;
        _szenarioGaben = null;
        _szenarioArt = "";
        if (ergebnis is null)
        {
            return;
        }
        if (art == PV_PPA)
        {
            // Only the best and worst values are written. The main price stays as set in the
            // field.
            Modell.PpaPreisBest = Szenariopaar.Wert(ergebnis.BestCase);
            Modell.PpaPreisWorst = Szenariopaar.Wert(ergebnis.WorstCase);
        }
        else
        {
            Modell.DvEntgeltBest = Szenariopaar.Wert(ergebnis.BestCase);
            Modell.DvEntgeltWorst = Szenariopaar.Wert(ergebnis.WorstCase);
        }
    }

    /// <summary>
    /// Checks run in a fixed order: before the cutoff date the plant counts as old. At or above the
    /// capacity limit the rule applies, otherwise a known IMSys year decides.
    /// </summary>
    public string Par51Status
    {
        get
        {
            if (Modell.Inbetriebnahme < PvErloesRechner.Par51Stichtag)
            {
                return _t.Altanlage;
            }

            var grenze = KatalogWert("EEG_51_GRENZE_KW", 100d);
            if (Kwp >= grenze)
            {
                return _t.Greift;
            }
            // Example: an IMSys installed in 2026 is reported as taking effect in 2027.
            return Modell.IMSys_Einbaujahr is int jahrIMSys
                ? string.Format(Kultur, _t.GreiftImSys, jahrIMSys + 1)
                : _t.Verschont;
        }
    }

    /// <summary>
    /// Index 2 means off. Index 1 means on. Any other choice applies only for the self-consumption
    /// form without an IMSys year.
    /// </summary>
    public string KappungStatus
    {
        get
        {
            var wahl = PvSchalterwahlen.Index(Modell.Kappung60_Anwenden);
            if (wahl == 2)
            {
                return _t.KappungAus;
            }
            return wahl == 1 || (VermarktungNr == 0 && Modell.IMSys_Einbaujahr is null)
                ? _t.KappungAn
                : _t.KappungInaktiv;
        }
    }

    /// <summary>
    /// Recomputed on each access, and each preview text accesses it once. Self-consumption example:
    /// 50 MWh generated and 30 MWh fed in give 20 MWh, converted to kWh. The purchase price is the
    /// series price when the toggle is set and that price exists, otherwise the fixed price,
    /// otherwise 0.
    /// </summary>
    private PvErloesErgebnis Erloes => PvErloesRechner.Rechne(
        Modell, KwpRechnerisch, EinspeisungMWh,
        EinspeisungStunden!, Spotpreise!, 20,
        Katalog, Jahresmarktwert ?? (jahr => null), Kultur,
        Energieeinheit.KWh.AusMWh(Math.Max(0, ErzeugungMWh - EinspeisungMWh)),
        (Modell.BezugAusPreisreihe ? StrompreisReiheEurKwh : null) ?? StrompreisEurKwh ?? 0);

    /// <summary>
    /// Year-one revenue is the first element of JeJahr, or 0 when that array is null or empty.
    /// </summary>
    public string VorschauText
    {
        get
        {
            if (EinspeisungMWh <= 0)
            {
                return _t.VorschauOhneErgebnis;
            }
            var erloes = Erloes;
            return string.Format(Kultur, _t.Vorschau,
                EinspeisungMWh,
                erloes.SatzJahr1Ct,
                erloes.JeJahr?.Length > 0 ? erloes.JeJahr[0] : 0d,
                erloes.VerguetungsausfallKwh,
                erloes.VerguetungsausfallEur,
                erloes.Kompensation51aEur,
                erloes.LetztesVerguetungsjahr);
        }
    }

    /// <summary>
    /// Uses the fixed purchase price and the yearly revenues from Erloes, together with the
    /// caller's interest, period and price escalation.
    /// </summary>
    public string KennzahlText
    {
        get
        {
            if (ErzeugungMWh <= 0 || WirtParameter is null)
            {
                return "—";
            }
            var k = PvKennzahlenRechner.Rechne(
                ErzeugungMWh, EinspeisungMWh, BedarfMWh,
                EvQuoteSpeicher, AutarkieSpeicher, InvestPv, BetriebPv,
                WirtParameter.Zinssatz, WirtParameter.Betrachtungszeitraum, WirtParameter.PreissteigerungEnergie,
                StrompreisEurKwh, Erloes.JeJahr, Kultur);
            return PvKennzahlenRechner.Anzeige(k, Kultur);
        }
    }

    /// <summary>
    /// Banners are cleared first, so a null import result leaves no message at all.
    /// </summary>
    private async Task MarktwerteKlick()
    {
        _hinweis = "";
        _fehler = "";
        if (MarktwerteImportieren is null)
        {
            return;
        }
        var ergebnis = await MarktwerteImportieren();
        if (ergebnis is null)
        {
            return;
        }
        if (ergebnis.Ok)
        {
            _hinweis = _t.ImportOk + ergebnis.Bericht;
        }
        else
        {
            _fehler = _t.ImportFehler + ergebnis.Bericht;
        }
    }

    /// <summary>
    /// Der Tarif-Sprung schließt den Dialog mit PvSprung.Tarif. Die
    /// Projektfelder werden genau dann gespeichert, wenn sie sich geändert
    /// haben.
    /// </summary>
    private async Task TarifKlick()
    {
        _fehler = "";
        if (Abzug() != _abzugBeimLaden)
        {
            // An active model without a commissioning date blocks both the save and the jump.
            if (Modell.Aktiv && Modell.Inbetriebnahme == DateTime.MinValue)
            {
                _fehler = _t.IbnPflicht;
                return;
            }
            if (Speichern is null || !Speichern())
            {
                _fehler = _t.MsgSpeicherfehler;
                return;
            }
            _gespeichert = true;
            // The snapshot is renewed after saving, so that it matches what was saved.
            _abzugBeimLaden = Abzug();
        }
        await Schliessen(PvSprung.Tarif);
    }

    /// <summary>
    /// Serializes the whole model. An edit that is undone gives the same string again, so it counts
    /// as unchanged.
    /// </summary>
    private string Abzug() => JsonSerializer.Serialize(Modell);

    /// <summary>
    /// Waits for the caller's handler, then closes without a jump and without saving.
    /// </summary>
    private async Task EigeneWerteKlick()
    {
        await EigeneWerte.InvokeAsync();
        await Schliessen(PvSprung.Keiner);
    }

    /// <summary>
    /// Cancel closes at once, without validation. Accept needs a commissioning date for an active
    /// model and then a successful save before it closes.
    /// </summary>
    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Schliessen(PvSprung.Keiner);
            return;
        }
        _fehler = "";
        if (Modell.Aktiv && Modell.Inbetriebnahme == DateTime.MinValue)
        {
            _fehler = _t.IbnPflicht;
            return;
        }
        if (Speichern is null || !Speichern())
        {
            _fehler = _t.MsgSpeicherfehler;
            return;
        }
        _gespeichert = true;
        await Schliessen(PvSprung.Keiner);
    }

    /// <summary>
    /// Reports the saved flag and the chosen jump. The dialog does not remove itself; that is left
    /// to the caller.
    /// </summary>
    private Task Schliessen(PvSprung sprung) =>
        Geschlossen.InvokeAsync(new PvVerguetungErgebnis(_gespeichert, sprung));

    /// <summary>
    /// Escape closes without a jump, but only while no scenario overlay is open.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) =>
        e.Key == "Escape" && !SzenarioOffen ? Schliessen(PvSprung.Keiner) : Task.CompletedTask;

    /// <summary>
    /// Created once and cached. Its setters go through the same handlers as the UI, so the
    /// admissibility check also runs for AI edits. Nachziehen re-renders through InvokeAsync.
    /// </summary>
    private PhotovoltaikVerguetungKiSicht KiSicht() => _kiSicht ??= new PhotovoltaikVerguetungKiSicht
    {
        ModellLesen = () => Modell,
        LeistungSetzen = LeistungGeaendert,
        DegradationSetzen = DegradationGeaendert,
        IbnSetzen = w => IbnGeaendert(KiTag(w)),
        EinspeiseartSetzen = w => EinspeiseartGewaehlt(string.Equals(w, "PV_VOLL", StringComparison.Ordinal) ? 1 : 0),
        VermarktungSetzen = KiVermarktung,
        EinspeiseartEintraege = () => KiMaskenanmeldung.Eintraege(
            new[]
            {
                new KiWahleintrag("PV_UEBERSCHUSS", _t.Ueberschuss),
                new KiWahleintrag("PV_VOLL", _t.Voll)
            },
            z => z.Schluessel, z => z.Text),
        VermarktungEintraege = () => KiMaskenanmeldung.Eintraege(
            new[]
            {
                new KiWahleintrag("PV_EV", _t.Ev),
                new KiWahleintrag("PV_MARKTPRAEMIE", _t.Marktpraemie),
                new KiWahleintrag("PV_SONSTIGE_DV", _t.Ppa),
                new KiWahleintrag("PV_KEINE", _t.Keine)
            },
            z => z.Schluessel, z => z.Text),
        SchalterEintraege = () => KiMaskenanmeldung.Eintraege(_schalter, z => z.Wert, z => z.Text),
        Nachziehen = () => InvokeAsync(StateHasChanged)
    };

    /// <summary>
    /// Blank input gives null, which clears the date. Otherwise the invariant culture is tried
    /// first, then the current culture.
    /// </summary>
    private static DateOnly? KiTag(string wert)
    {
        if (string.IsNullOrWhiteSpace(wert))
        {
            return null;
        }
        return DateOnly.TryParse(wert, CultureInfo.InvariantCulture, out var tag)
            || DateOnly.TryParse(wert, CultureInfo.CurrentCulture, out tag)
            ? tag
            : null;
    }

    /// <summary>
    /// Unknown strings map to 0 and are stored as PV_EV through VermarktungGewaehlt.
    /// </summary>
    private void KiVermarktung(string wert) =>
        VermarktungGewaehlt(string.Equals(wert, "PV_MARKTPRAEMIE", StringComparison.Ordinal) ? 1
            : string.Equals(wert, "PV_SONSTIGE_DV", StringComparison.Ordinal) ? 2
            : string.Equals(wert, "PV_KEINE", StringComparison.Ordinal) ? 3 : 0);

    /// <summary>
    /// The hook lets the mask request a re-render on the component's dispatcher.
    /// </summary>
    private KiMaskenhaken KiHaken() => new() { Auffrischen = () => InvokeAsync(StateHasChanged) };

    /// <summary>
    /// Releases the AI mask registration. If initialization never ran, the handle is null and
    /// nothing happens.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();
}
