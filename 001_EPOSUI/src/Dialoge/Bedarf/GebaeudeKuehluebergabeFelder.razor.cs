/*
 * Builds the cooling-transfer section of a building dialog by hand in a render tree: a switch, a
 * type selection, number fields and a column of derivation lines, all reading and writing the
 * shared GebaeudeArbeitsstand passed in as Arbeit. Every edit goes through Setze or one of the
 * error reporters, which change the work state first and then raise Geaendert so the parent
 * renders again. After each render, OnAfterRender compares a fingerprint of the work state with
 * the last one. When it differs, it starts Abwarten, which runs the parent's Herleitung function
 * on a probe state, at once the first time and after the debounce delay later on. The result is
 * stored for the derived lines and the rated-output placeholder, and a newer change cancels a run
 * that is still waiting.
 */
namespace EPOS.UI.Dialoge.Bedarf;

using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;

/// <summary>
/// Die Felder der <b>Kühl-Übergabe</b> – als <b>eigene Komponente</b>.
/// </summary>
/// <remarks>
/// Die <b>Werte</b> der Felder liegen im Arbeitsstand; die Komponente baut nur die
/// <b>Felder</b> und berechnet die <b>Herleitung</b> über die zu ihr gereichte Funktion,
/// nach jeder Änderung entprellt.
/// </remarks>
public class GebaeudeKuehluebergabeFelder : ComponentBase, IDisposable
{
    /// <summary>
    /// Last result of Herleitung. It is null until the first derivation finishes, and again after a
    /// derivation throws; the effective, rated-output and flow lines and the rated-output
    /// placeholder read it.
    /// </summary>
    private UebergabeHerleitungDaten? _herleitung;
    /// <summary>
    /// Fingerprint of the work state for which the last derivation was scheduled; null means none
    /// has been scheduled yet, which makes the next one run without delay.
    /// </summary>
    private string? _abdruck;
    /// <summary>
    /// Token source of the most recently scheduled derivation; it is replaced on every changed
    /// fingerprint and cancelled on dispose.
    /// </summary>
    private CancellationTokenSource? _entprellung;

    /// <summary>Die Änderung des Arbeitsstands, sobald der Planer die Maske ändert.</summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Die Herleitungs-Funktion des Schirms – ohne sie wird nichts hergeleitet.
    /// </summary>
    [Parameter]
    public Func<GebaeudeKatalogDaten, UebergabeHerleitungDaten>? Herleitung { get; set; }

    /// <summary>
    /// Das Präfix der Prüfanker vor den Feldern. Leer gibt die Komponente keine.
    /// </summary>
    [Parameter]
    public string? Ankerpraefix { get; set; }

    /// <summary>Der Prüfanker des Feldes <paramref name="feld"/>.</summary>
    private string Anker(string feld) =>
        string.IsNullOrEmpty(Ankerpraefix) ? "" : Ankerpraefix + "." + feld;

    private KuehluebergabeTexte K => Texte.Kuehluebergabe;

    /// <summary>Die Herleitung, wie zuletzt von der Funktion gemeldet.</summary>
    public UebergabeHerleitungDaten? Hergeleitet => _herleitung;

    /// <summary>Die Zahl der bisher gereichten Herleitungen.</summary>
    public int Herleitungen { get; private set; }

    /// <inheritdoc/>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A hidden section renders nothing, not even the wrapper div, but OnAfterRender still runs
        // and can still derive if the transfer is active.
        if (!Arbeit.KuehluebergabeSichtbar) return;

        // Sequence numbers are fixed per source position so Blazor can diff renders; 15 to 136 are
        // taken by FelderBauen, which is why this method resumes at 137.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "gebk-kuehluebergabe");

        builder.OpenElement(2, "p");
        builder.AddAttribute(3, "class", "epos-stammblattwerte-abschnitt");
        builder.AddContent(4, K.Unterabschnitt);
        builder.CloseElement();
        builder.AddMarkupContent(5, "\r\n        ");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "epos-berechnungshilfe");
        builder.OpenComponent<InfoKnopf>(8);
        // The info button looks up its text by help key and falls back to the resource short text;
        // the assistant is switched off.
        builder.AddComponentParameter(9, "Schluessel", "Form_Gebaeude_Kuehluebergabe.btn_Help");
        builder.AddComponentParameter(10, "StandardKurztext", WindowsFormsApplication1.MyResource.Resource.HILFE_KUEHLUEBERGABE_KNOPF);
        builder.AddComponentParameter(11, "MitAssistent", false);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(12, "\r\n        ");

        builder.OpenComponent<Formularraster>(13);
        // FelderBauen is handed over as a RenderFragment, so it runs when the grid renders its
        // child content and reads the work state at that moment.
        builder.AddComponentParameter(14, "KindInhalt", (RenderFragment)FelderBauen);
        builder.CloseComponent();
        builder.AddMarkupContent(137, "\r\n\r\n        ");

        builder.OpenComponent<Herleitungszeile>(138);
        // The type line is shown whenever the section is visible, whether or not the transfer is
        // active.
        builder.AddComponentParameter(139, "Text", Arbeit.KuehlArtZeile(Texte));
        builder.CloseComponent();

        // This uses the computed KuehlUebergabeAktiv on Arbeit, not the stored switch value; when
        // it is false, only the project line follows.
        if (Arbeit.KuehlUebergabeAktiv)
        {
            builder.OpenComponent<Herleitungszeile>(140);
            // Lines given _herleitung show the last derivation, which can be null or lag behind
            // the current inputs by up to the debounce delay.
            builder.AddComponentParameter(141, "Text", Arbeit.KuehlWirksamZeile(Texte, _herleitung));
            builder.CloseComponent();
            builder.AddMarkupContent(142, "\r\n            ");

            builder.OpenComponent<Herleitungszeile>(143);
            builder.AddComponentParameter(144, "Text", Arbeit.KuehlRaumZeile(Texte));
            builder.CloseComponent();
            builder.AddMarkupContent(145, "\r\n            ");

            builder.OpenComponent<Herleitungszeile>(146);
            builder.AddComponentParameter(147, "Text", Arbeit.KuehlNennleistungZeile(Texte, _herleitung));
            builder.CloseComponent();
            builder.AddMarkupContent(148, "\r\n            ");

            builder.OpenComponent<Herleitungszeile>(149);
            builder.AddComponentParameter(150, "Text", Arbeit.KuehlVorlaufZeile(Texte, _herleitung));
            builder.CloseComponent();

            // The limit hint appears only when Arbeit returns a non-empty text.
            string? hinweis = Arbeit.KuehlGrenzeHinweis(Texte);
            if (!string.IsNullOrEmpty(hinweis))
            {
                builder.OpenComponent<Herleitungszeile>(151);
                builder.AddComponentParameter(152, "Text", hinweis);
                builder.CloseComponent();
            }

            if (Arbeit.KuehlkurveFelderSichtbar)
            {
                builder.OpenComponent<Herleitungszeile>(153);
                builder.AddComponentParameter(154, "Text", Arbeit.KuehlkurveZeile(Texte));
                builder.CloseComponent();
            }

            // The limit and sensible-load texts are fixed and always close the active list.
            builder.OpenComponent<Herleitungszeile>(155);
            builder.AddComponentParameter(156, "Text", K.ZeileGrenze);
            builder.CloseComponent();
            builder.AddMarkupContent(157, "\r\n            ");

            builder.OpenComponent<Herleitungszeile>(158);
            builder.AddComponentParameter(159, "Text", K.ZeileSensibel);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<Herleitungszeile>(160);
            builder.AddComponentParameter(161, "Text", K.ZeileProjekt);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    /// <summary>Baut die Felder im Formularraster.</summary>
    private void FelderBauen(RenderTreeBuilder b)
    {
        // The switch writes through KuehluebergabeSetzen rather than setting Stand directly, so
        // Arbeit can adjust dependent values with it.
        b.OpenComponent<Schalter>(15);
        b.AddComponentParameter(16, "Bezeichnung", K.LabelAktiv);
        b.AddComponentParameter(17, "Pruefanker", Anker("kuehluebergabe.aktiv"));
        b.AddComponentParameter(18, "Wert", Arbeit.Stand.KuehluebergabeAktiv);
        b.AddComponentParameter(19, "WertChanged",
            EventCallback.Factory.Create<bool>(this, (bool w) => Setze(() => Arbeit.KuehluebergabeSetzen(w))));
        b.CloseComponent();

        // The type selection follows the stored switch alone, while the remaining fields wait for
        // the computed KuehlUebergabeAktiv in the early return below, so the selection can show
        // without them.
        if (Arbeit.Stand.KuehluebergabeAktiv)
        {
            b.OpenComponent<Auswahlfeld>(20);
            b.AddComponentParameter(21, "Bezeichnung", K.LabelArt);
            b.AddComponentParameter(22, "Pruefanker", Anker("kuehluebergabe.art"));
            b.AddComponentParameter(23, "Eintraege", Arbeit.KuehlArteintraege(Texte));
            b.AddComponentParameter(24, "Auswahl", (int?)Arbeit.KuehlArtindex);
            b.AddComponentParameter(25, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, (int? i) => Setze(() => Arbeit.KuehlArtWaehlen(i))));
            b.CloseComponent();
        }

        if (!Arbeit.KuehlUebergabeAktiv) return;

        // Each number field follows one pattern: Min and Max bound the input, the placeholder
        // shows the default used when empty, FehlerZustand reports (field name, error) back, and
        // WertChanged writes the value straight into Stand through Setze. The exponent is bounded
        // to 1 to 1.6, and its default depends on the chosen transfer type.
        b.OpenComponent<Zahlenfeld>(26);
        b.AddComponentParameter(27, "Bezeichnung", K.LabelExponent);
        b.AddComponentParameter(28, "Pruefanker", Anker("kuehluebergabe.exponent"));
        b.AddComponentParameter(29, "Min", (double?)1d);
        b.AddComponentParameter(30, "Max", (double?)1.6);
        b.AddComponentParameter(31, "Platzhalter",
            GebaeudeArbeitsstand.UebergabeVorgabe(Waermeuebergabevorgaben.KuehlExponent(Arbeit.Stand.KuehlUebergabeArt), Texte));
        b.AddComponentParameter(32, "Feldname", Feld(K.LabelExponent));
        b.AddComponentParameter(33, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(34, "Wert", Arbeit.Stand.KuehlUebergabeExponent);
        b.AddComponentParameter(35, "WertChanged",
            EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => Arbeit.Stand.KuehlUebergabeExponent = w)));
        b.CloseComponent();
        b.AddMarkupContent(36, "\r\n                    ");

        b.OpenComponent<Zahlenfeld>(37);
        b.AddComponentParameter(38, "Bezeichnung", K.LabelNennleistung);
        b.AddComponentParameter(39, "Pruefanker", Anker("kuehluebergabe.nennleistung"));
        b.AddComponentParameter(40, "Einheit", "kW");
        b.AddComponentParameter(41, "Min", (double?)0.01);
        // The rated-output placeholder comes from the last derivation, so it changes only after a
        // derivation completes; the field has a lower bound of 0.01 kW and no upper bound.
        b.AddComponentParameter(42, "Platzhalter", GebaeudeArbeitsstand.KuehlNennleistungPlatzhalter(_herleitung, Texte));
        b.AddComponentParameter(43, "Feldname", Feld(K.LabelNennleistung));
        b.AddComponentParameter(44, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(45, "Wert", Arbeit.Stand.KuehlUebergabeLeistungNennKw);
        b.AddComponentParameter(46, "WertChanged",
            EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => Arbeit.Stand.KuehlUebergabeLeistungNennKw = w)));
        b.CloseComponent();
        b.AddMarkupContent(47, "\r\n                    ");

        b.OpenComponent<Zahlenfeld>(48);
        b.AddComponentParameter(49, "Bezeichnung", K.LabelAuslegungVorlauf);
        b.AddComponentParameter(50, "Pruefanker", Anker("kuehluebergabe.vorlauf"));
        b.AddComponentParameter(51, "Einheit", "°C");
        b.AddComponentParameter(52, "Min", (double?)4d);
        b.AddComponentParameter(53, "Max", (double?)22d);
        b.AddComponentParameter(54, "Platzhalter",
            GebaeudeArbeitsstand.UebergabeVorgabe(Waermeuebergabevorgaben.KuehlVorlauf(Arbeit.Stand.KuehlUebergabeArt), Texte));
        b.AddComponentParameter(55, "Feldname", Feld(K.LabelAuslegungVorlauf));
        b.AddComponentParameter(56, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(57, "Wert", Arbeit.Stand.KuehlAuslegungVorlauf);
        b.AddComponentParameter(58, "WertChanged",
            EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => Arbeit.Stand.KuehlAuslegungVorlauf = w)));
        b.CloseComponent();
        b.AddMarkupContent(59, "\r\n                    ");

        b.OpenComponent<Zahlenfeld>(60);
        b.AddComponentParameter(61, "Bezeichnung", K.LabelAuslegungRuecklauf);
        b.AddComponentParameter(62, "Pruefanker", Anker("kuehluebergabe.ruecklauf"));
        b.AddComponentParameter(63, "Einheit", "°C");
        // Unlike the flow field, the return field passes no Min or Max.
        b.AddComponentParameter(64, "Platzhalter",
            GebaeudeArbeitsstand.UebergabeVorgabe(Waermeuebergabevorgaben.KuehlRuecklauf(Arbeit.Stand.KuehlUebergabeArt), Texte));
        b.AddComponentParameter(65, "Feldname", Feld(K.LabelAuslegungRuecklauf));
        b.AddComponentParameter(66, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(67, "Wert", Arbeit.Stand.KuehlAuslegungRuecklauf);
        b.AddComponentParameter(68, "WertChanged",
            EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => Arbeit.Stand.KuehlAuslegungRuecklauf = w)));
        b.CloseComponent();
        b.AddMarkupContent(69, "\r\n                    ");

        b.OpenComponent<Zahlenfeld>(70);
        b.AddComponentParameter(71, "Bezeichnung", K.LabelAuslegungRaum);
        b.AddComponentParameter(72, "Pruefanker", Anker("kuehluebergabe.raum"));
        b.AddComponentParameter(73, "Einheit", "°C");
        b.AddComponentParameter(74, "Min", (double?)20d);
        b.AddComponentParameter(75, "Max", (double?)30d);
        // The room-temperature default is the cooling set point from Stand, bounded to 20 to 30
        // °C.
        b.AddComponentParameter(76, "Platzhalter", GebaeudeArbeitsstand.UebergabeVorgabe(Arbeit.Stand.KuehlSollwert, Texte));
        b.AddComponentParameter(77, "Feldname", Feld(K.LabelAuslegungRaum));
        b.AddComponentParameter(78, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(79, "Wert", Arbeit.Stand.KuehlAuslegungRaumtemperatur);
        b.AddComponentParameter(80, "WertChanged",
            EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => Arbeit.Stand.KuehlAuslegungRaumtemperatur = w)));
        b.CloseComponent();
        b.AddMarkupContent(81, "\r\n                    ");

        b.OpenComponent<Zahlenfeld>(82);
        b.AddComponentParameter(83, "Bezeichnung", K.LabelVorlaufgrenze);
        b.AddComponentParameter(84, "Pruefanker", Anker("kuehluebergabe.vorlaufgrenze"));
        b.AddComponentParameter(85, "Einheit", "°C");
        b.AddComponentParameter(86, "Min", (double?)4d);
        b.AddComponentParameter(87, "Max", (double?)22d);
        // The flow-limit placeholder is produced by Arbeit, not looked up in the defaults table.
        b.AddComponentParameter(88, "Platzhalter", Arbeit.KuehlGrenzePlatzhalter(Texte));
        b.AddComponentParameter(89, "Feldname", Feld(K.LabelVorlaufgrenze));
        b.AddComponentParameter(90, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(91, "Wert", Arbeit.Stand.KuehlVorlaufgrenze);
        b.AddComponentParameter(92, "WertChanged",
            EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => Arbeit.Stand.KuehlVorlaufgrenze = w)));
        b.CloseComponent();

        b.OpenComponent<Schalter>(93);
        b.AddComponentParameter(94, "Bezeichnung", K.LabelKuehlkurve);
        b.AddComponentParameter(95, "Pruefanker", Anker("kuehluebergabe.kurve"));
        // The stored curve flag is nullable; null is shown as off.
        b.AddComponentParameter(96, "Wert", Arbeit.Stand.KuehlkurveAktiv ?? false);
        b.AddComponentParameter(97, "WertChanged",
            EventCallback.Factory.Create<bool>(this, (bool w) => Setze(() => Arbeit.KuehlkurveSetzen(w))));
        b.CloseComponent();

        // The curve fields appear only when Arbeit reports them visible; the early return skips
        // every field after it.
        if (!Arbeit.KuehlkurveFelderSichtbar) return;

        b.OpenComponent<Zahlenfeld>(98);
        b.AddComponentParameter(99, "Bezeichnung", K.LabelKuehlkurveFusspunkt);
        b.AddComponentParameter(100, "Pruefanker", Anker("kuehluebergabe.fusspunkt"));
        b.AddComponentParameter(101, "Einheit", "°C");
        b.AddComponentParameter(102, "Min", (double?)4d);
        b.AddComponentParameter(103, "Max", (double?)22d);
        // Curve fields report errors to KurveFehlerMelden instead of FehlerMelden, so Arbeit keeps
        // curve errors apart from the other field errors; the base-point default is the effective
        // return temperature.
        b.AddComponentParameter(104, "Platzhalter", GebaeudeArbeitsstand.UebergabeVorgabe(Arbeit.KuehlAuslegungRuecklaufWirksam, Texte));
        b.AddComponentParameter(105, "Feldname", Feld(K.LabelKuehlkurveFusspunkt));
        b.AddComponentParameter(106, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, KurveFehlerMelden));
        b.AddComponentParameter(107, "Wert", Arbeit.Stand.KuehlkurveFusspunkt);
        b.AddComponentParameter(108, "WertChanged",
            EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => Arbeit.Stand.KuehlkurveFusspunkt = w)));
        b.CloseComponent();
        b.AddMarkupContent(109, "\r\n                        ");

        b.OpenComponent<Zahlenfeld>(110);
        b.AddComponentParameter(111, "Bezeichnung", K.LabelKuehlkurveRaumeinfluss);
        b.AddComponentParameter(112, "Pruefanker", Anker("kuehluebergabe.raumeinfluss"));
        b.AddComponentParameter(113, "Einheit", "K/K");
        b.AddComponentParameter(114, "Min", (double?)0d);
        b.AddComponentParameter(115, "Max", (double?)10d);
        b.AddComponentParameter(116, "Feldname", Feld(K.LabelKuehlkurveRaumeinfluss));
        b.AddComponentParameter(117, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, KurveFehlerMelden));
        b.AddComponentParameter(118, "Wert", Arbeit.Stand.KuehlkurveRaumeinfluss);
        b.AddComponentParameter(119, "WertChanged",
            EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => Arbeit.Stand.KuehlkurveRaumeinfluss = w)));
        b.CloseComponent();
        b.AddMarkupContent(120, "\r\n                        ");

        b.OpenComponent<Auswahlfeld>(121);
        b.AddComponentParameter(122, "Bezeichnung", K.LabelKuehlkurveWeg);
        b.AddComponentParameter(123, "Pruefanker", Anker("kuehluebergabe.weg"));
        b.AddComponentParameter(124, "Eintraege", Arbeit.KuehlkurveWegeintraege(Texte));
        b.AddComponentParameter(125, "Auswahl", (int?)Arbeit.KuehlkurveWegIndex);
        b.AddComponentParameter(126, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, (int? i) => Setze(() => Arbeit.KuehlkurveWegWaehlen(i))));
        b.CloseComponent();

        // The outdoor design field is the last one and appears only for the path selection for
        // which Arbeit makes it visible.
        if (!Arbeit.KuehlkurveAussenSichtbar) return;

        b.OpenComponent<Zahlenfeld>(127);
        b.AddComponentParameter(128, "Bezeichnung", K.LabelKuehlkurveAussen);
        b.AddComponentParameter(129, "Pruefanker", Anker("kuehluebergabe.aussen"));
        b.AddComponentParameter(130, "Einheit", "°C");
        b.AddComponentParameter(131, "Min", (double?)0d);
        b.AddComponentParameter(132, "Max", (double?)60d);
        b.AddComponentParameter(133, "Feldname", Feld(K.LabelKuehlkurveAussen));
        b.AddComponentParameter(134, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, KurveFehlerMelden));
        b.AddComponentParameter(135, "Wert", Arbeit.Stand.KuehlkurveAuslegungAussen);
        b.AddComponentParameter(136, "WertChanged",
            EventCallback.Factory.Create<double?>(this, (double? w) => Setze(() => Arbeit.Stand.KuehlkurveAuslegungAussen = w)));
        b.CloseComponent();
    }

    /// <summary>Setzt den Arbeitsstand und sagt der Maske Bescheid.</summary>
    private Task Setze(Action weg)
    {
        // The state changes before Geaendert fires, so the parent renders with the new value.
        // Because the callbacks are created with this component as receiver, it also renders
        // afterwards, and that render's OnAfterRender picks up the changed fingerprint.
        weg();
        return Geaendert.InvokeAsync();
    }

    /// <summary>Meldet den Fehlerzustand aus einem Zahlenfeld des Moduls.</summary>
    private Task FehlerMelden((string Feld, bool Fehler) e)
    {
        // Error reports also raise Geaendert, so the parent renders the changed error state.
        Arbeit.KuehlFehlerMelden(e);
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Meldet den Fehlerzustand aus einem Zahlenfeld <b>der Kühlkurve</b>.
    /// </summary>
    private Task KurveFehlerMelden((string Feld, bool Fehler) e)
    {
        // Same as FehlerMelden, but recorded separately for the curve fields.
        Arbeit.KuehlkurveFehlerMelden(e);
        return Geaendert.InvokeAsync();
    }

    /// <summary>Der Feldname zur Beschriftung eines Feldes.</summary>
    private static string Feld(string beschriftung) => GebaeudeArbeitsstand.Feld(beschriftung);


    /// <inheritdoc/>
    protected override void OnAfterRender(bool firstRender)
    {
        // Ohne Funktion oder ohne aktive Kühl-Übergabe wird nichts hergeleitet.
        if (Herleitung is null || !Arbeit.KuehlUebergabeAktiv) return;

        // Nur neu herleiten, wenn sich der Abdruck des Arbeitsstands geändert hat.
        string abdruck = Arbeit.Abdruck();

        // An unchanged fingerprint ends here. This includes the render caused by the derivation's
        // own StateHasChanged, which is what stops a derivation from triggering itself again.
        if (abdruck == _abdruck) return;

        // Only the very first derivation skips the delay; later changes always wait.
        bool erste = _abdruck is null;
        _abdruck = abdruck;

        // Die erste Herleitung sofort, jede weitere entprellt; eine laufende wird verworfen.
        _entprellung?.Cancel();
        // The previous token source is cancelled before being replaced, so at most one wait is
        // pending.
        _entprellung?.Dispose();
        var neu = new CancellationTokenSource();
        _entprellung = neu;
        // Fire-and-forget. Example with EntprellungMs 400: the first render derives at once; after
        // that, three edits 100 ms apart each cancel the previous wait, and a single derivation
        // runs 400 ms after the last edit.
        _ = Abwarten(neu, erste ? 0 : EntprellungMs);
    }

    /// <summary>
    /// Wartet die Frist ab und reicht dann die Herleitung aus dem Probestand an den Schirm.
    /// </summary>
    private async Task Abwarten(CancellationTokenSource quelle, int ms)
    {
        // With ms 0 no delay is awaited, so the first derivation runs synchronously inside
        // OnAfterRender up to the final await.
        try { if (ms > 0) await Task.Delay(ms, quelle.Token); }
        catch (TaskCanceledException) { return; }

        // Checked again after the wait, because a newer change may have cancelled this run or the
        // function may have been removed in the meantime.
        if (quelle.IsCancellationRequested || Herleitung is null) return;

        // The counter is raised before the call, so it counts every attempt, including derivations
        // that throw.
        int ja = Herleitungen;
        Herleitungen = ja + 1;
        try
        {
            // The derivation receives Arbeit.Probestand() rather than Stand.
            _herleitung = Herleitung(Arbeit.Probestand());
        }
        catch (Exception)
        {
            // A failed derivation leaves no stale result behind; it shows as not derived, and the
            // next change derives again.
            _herleitung = null;
        }
        // Re-renders through InvokeAsync because the continuation after Task.Delay may not be on
        // the renderer's context; the fingerprint is unchanged in that render, so no new
        // derivation starts.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Cancels a wait that is still pending; a derivation that has already passed its wait still
    /// runs to completion.
    /// </summary>
    public void Dispose()
    {
        _entprellung?.Cancel();
        _entprellung?.Dispose();
        _entprellung = null;
    }

    /// <summary>Der Arbeitsstand, der die Zahlen und die Auswahlen hält.</summary>
    [Parameter, EditorRequired]
    public GebaeudeArbeitsstand Arbeit { get; set; } = new();

    /// <summary>Die Texte der Maske.</summary>
    [Parameter]
    public GebaeudeHuelleTexte Texte { get; set; } = new();

    /// <summary>Die Wartezeit in Millisekunden, bevor nach einer Änderung neu hergeleitet wird.</summary>
    [Parameter]
    public int EntprellungMs { get; set; } = 400;
}
