/*
 * A Blazor component that renders the heat-transfer inputs of a building and the derived text
 * lines below them, with Teil choosing which section appears. Every edit goes through Setze, which
 * writes into the shared GebaeudeArbeitsstand first and then raises Geaendert; field limit
 * violations go through FehlerMelden the same way. After each render, OnAfterRender compares a
 * fingerprint of the working state with the previous one and, on a change, starts a debounced
 * derivation in Abwarten. Its result lands in _herleitung, is shown through H and is then reported
 * via HerleitungGeaendert. Dispose cancels any derivation still waiting.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Wärmeübergabe des Gebäudes: wie die Heizung an den Innenraum gelangt, aus welcher Vorlauftemperatur
/// und welcher Leistung, bis zum Proportionalband des Reglers und zum Zeitprogramm.
/// </summary>
public class GebaeudeWaermeuebergabeFelder : ComponentBase, IDisposable
{
    /// <summary>Der Arbeitsstand, den der Eltern-Schlüssel bereitstellt; er trägt auch das aktuelle Zeitprogramm.</summary>
    [Parameter, EditorRequired] public GebaeudeArbeitsstand Arbeit { get; set; } = new();

    /// <summary>Texte der Wärmeübergabe.</summary>
    [Parameter] public GebaeudeHuelleTexte Texte { get; set; } = new();

    /// <summary>Wie viel Leerlauf nach der letzten Änderung abgewartet wird, bevor die Herleitung neu entsteht.</summary>
    [Parameter] public int EntprellungMs { get; set; } = 400;

    /// <summary>
    /// Wird aufgerufen, sobald die Übergabe geändert wurde.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Die Herleitung des Stamms: die Außentemperatur der Auslegung und die Leistung daraus.</summary>
    [Parameter] public Func<GebaeudeKatalogDaten, UebergabeHerleitungDaten>? Herleitung { get; set; }

    /// <summary>Die Vorschau des Wochenprofils im Zeitprogramm.</summary>
    [Parameter] public Func<double[], Zeichenmodell>? WochenVorschau { get; set; }

    /// <summary>Knopftext für die Übergabe der Wochenwerte.</summary>
    [Parameter] public string KalenderKnopf { get; set; } = "In den Kalender übernehmen";

    /// <summary>Der Hinweis darunter und am Knopf.</summary>
    [Parameter] public string KalenderHinweis { get; set; } = "Das Zeitprogramm wird die Standardwoche des Heizkalenders.";

    /// <summary>
    /// Übernimmt das eingegebene Zeitprogramm in den Heizkalender.
    /// </summary>
    [Parameter] public EventCallback InDenKalender { get; set; }

    /// <summary>Kennung des Zeitprogrammfeldes, damit mehrere auf derselben Seite stehen dürfen.</summary>
    [Parameter] public string Kennung { get; set; } = "gebaeude-sollwertprofil";

    /// <summary>
    /// Welcher Teil der Wärmeübergabe gezeigt wird; ohne Angabe alle Felder.
    /// </summary>
    [Parameter] public UebergabeTeil Teil { get; set; }

    /// <summary>
    /// Das Präfix der Prüfanker der Felder. Ohne es tragen die Felder keinen Anker.
    /// </summary>
    [Parameter] public string? Ankerpraefix { get; set; }

    /// <summary>
    /// Eine anderswo schon berechnete Herleitung; sie wird gezeigt, wenn hier keine <see cref="Herleitung"/> gesetzt ist.
    /// </summary>
    [Parameter] public UebergabeHerleitungDaten? Vorgerechnet { get; set; }

    /// <summary>
    /// Meldet die hier neu berechnete Herleitung, nachdem sie gezeigt wurde.
    /// </summary>
    [Parameter] public EventCallback<UebergabeHerleitungDaten> HerleitungGeaendert { get; set; }

    private bool MitAuslegung => Teil is UebergabeTeil.Alles or UebergabeTeil.Auslegung;
    private bool MitHeizkurve => Teil is UebergabeTeil.Alles or UebergabeTeil.Heizkurve;

    /// <summary>
    /// Written only by Abwarten: null until the first derivation finishes, and reset to null when a
    /// derivation throws.
    /// </summary>
    private UebergabeHerleitungDaten? _herleitung;

    /// <summary>
    /// The precomputed value wins only when no local Herleitung delegate exists; with a delegate
    /// the local result is used even while it is still null, so Vorgerechnet is then ignored.
    /// </summary>
    private UebergabeHerleitungDaten? H => Herleitung is null && Vorgerechnet is not null ? Vorgerechnet : _herleitung;

    /// <summary>
    /// With prefix "p", Anker("waerme.art") gives "p.waerme.art"; without a prefix it returns an
    /// empty string, not null, so child components still receive a Pruefanker parameter.
    /// </summary>
    private string Anker(string feld) => Ankerpraefix is { Length: > 0 } ? Ankerpraefix + "." + feld : "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "gebk-waermeuebergabe");
        // A null value makes Blazor omit the attribute, so data-teil appears only for a single
        // part, e.g. Heizkurve gives "heizkurve".
        builder.AddAttribute(2, "data-teil", Teil != UebergabeTeil.Alles ? Teil.ToString().ToLowerInvariant() : null);

        // The Zeitprogramm part has no input fields; every other part renders the Felder grid
        // first and the derivation lines after it.
        if (Teil != UebergabeTeil.Zeitprogramm)
        {
            builder.OpenComponent<Formularraster>(3);
            builder.AddAttribute(4, "KindInhalt", (RenderFragment)Felder);
            builder.CloseComponent();
        }

        // Each branch uses its own sequence range (10, 20, 30, 40) so the diff does not match
        // lines of one part against lines of another; default covers Alles and any other value.
        switch (Teil)
        {
            case UebergabeTeil.Auslegung:
                Zeile(builder, 10, Arbeit.UebergabeArtZeile(Texte));
                // The outside-temperature and nominal-power lines take H, so they follow the
                // latest derivation or the precomputed one.
                if (Arbeit.UebergabeAktiv)
                {
                    Zeile(builder, 11, Arbeit.UebergabeAussenZeile(Texte, H));
                    builder.AddMarkupContent(12, "\r\n                ");
                    Zeile(builder, 13, Arbeit.UebergabeNennleistungZeile(Texte, H));
                }
                Zeile(builder, 14, U.ZeileProjekt);
                // The Bestandsweg line is left out for VDI 6007 states, here and in the default
                // branch.
                if (!Arbeit.IstVdi6007)
                    Zeile(builder, 15, U.ZeileBestandsweg);
                break;

            case UebergabeTeil.Heizkurve:
                if (Arbeit.UebergabeAktiv)
                {
                    Zeile(builder, 20, Arbeit.UebergabeHeizkurveZeile(Texte, H));
                    if (Arbeit.Stand.HeizkurveAktiv)
                        Zeile(builder, 21, string.Format(CultureInfo.CurrentCulture, U.ZeileRaumeinfluss, 10d));
                    Zeile(builder, 22, GebaeudeArbeitsstand.UebergabeBandZeile(Texte));
                }
                break;

            case UebergabeTeil.Zeitprogramm:
                if (Arbeit.UebergabeAktiv)
                {
                    builder.OpenElement(30, "div");
                    builder.AddAttribute(31, "class", "pellabex-gbb-anl-rasterbehaelter");
                    // Passing null instead of an empty anchor drops the data-pruefanker attribute
                    // entirely when no prefix is set.
                    builder.AddAttribute(32, "data-pruefanker", string.IsNullOrEmpty(Ankerpraefix) ? null : Anker("zeitprogramm.raster"));
                    builder.AddContent(33, Zeitprogramm);
                    builder.CloseElement();
                    // Kalenderknopf renders nothing unless a handler is bound and profile values
                    // exist, so this may add no markup.
                    builder.AddContent(34, Kalenderknopf);
                    Zeile(builder, 35, Arbeit.UebergabeProfilZeile(Texte));
                }
                break;

            default:
                Zeile(builder, 40, Arbeit.UebergabeArtZeile(Texte));
                if (Arbeit.UebergabeAktiv)
                {
                    Zeile(builder, 41, Arbeit.UebergabeRaumZeile(Texte));
                    builder.AddMarkupContent(42, "\r\n                ");
                    Zeile(builder, 43, Arbeit.UebergabeAussenZeile(Texte, H));
                    builder.AddMarkupContent(44, "\r\n                ");
                    Zeile(builder, 45, Arbeit.UebergabeNennleistungZeile(Texte, H));
                    builder.AddMarkupContent(46, "\r\n                ");
                    Zeile(builder, 47, Arbeit.UebergabeHeizkurveZeile(Texte, H));
                    if (Arbeit.Stand.HeizkurveAktiv)
                        Zeile(builder, 48, string.Format(CultureInfo.CurrentCulture, U.ZeileRaumeinfluss, 10d));
                    Zeile(builder, 49, GebaeudeArbeitsstand.UebergabeBandZeile(Texte));
                    builder.OpenElement(50, "p");
                    builder.AddAttribute(51, "class", "pellabex-stammblattwerte-abschnitt");
                    builder.AddContent(52, U.LabelSollwertprofil);
                    builder.CloseElement();
                    builder.AddContent(53, Zeitprogramm);
                    builder.AddContent(54, Kalenderknopf);
                    Zeile(builder, 55, Arbeit.UebergabeProfilZeile(Texte));
                }
                Zeile(builder, 56, U.ZeileProjekt);
                if (!Arbeit.IstVdi6007)
                    Zeile(builder, 57, U.ZeileBestandsweg);
                break;
        }

        builder.CloseElement();
    }

    /// <summary>Die Eingabefelder im Formularraster: Heizkreis, Auslegung, Heizkurve und Proportionalband.</summary>
    private void Felder(RenderTreeBuilder b)
    {
        if (MitAuslegung)
        {
            // The switch goes through HeizkreisSetzen rather than a direct assignment; the type
            // selection only appears while the circuit is active.
            Schalterzeile(b, 0, U.LabelHeizkreisAktiv, "waerme.aktiv", Arbeit.Stand.HeizkreisAktiv, w => Arbeit.HeizkreisSetzen(w));
            if (Arbeit.Stand.HeizkreisAktiv)
            {
                b.OpenComponent<Auswahlfeld>(1);
                b.AddComponentParameter(2, "Bezeichnung", U.LabelArt);
                b.AddComponentParameter(3, "Eintraege", Arbeit.Arteintraege(Texte));
                b.AddComponentParameter(4, "Pruefanker", Anker("waerme.art"));
                b.AddComponentParameter(5, "Auswahl", (int?)Arbeit.Artindex);
                // Choosing a type runs ArtWaehlen inside Setze, so the state already holds the new
                // type when Geaendert fires.
                b.AddComponentParameter(6, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Setze(() => Arbeit.ArtWaehlen(i))));
                b.CloseComponent();
            }
        }

        // Limits passed here: exponent 1 to 1.6, flow 25 to 90 °C, return unbounded, room 15 to 26
        // °C, outside −30 to 5 °C, power at least 0.01 kW with no maximum. Placeholders show
        // type-dependent defaults, or derived values from H for outside temperature and power.
        if (Arbeit.UebergabeAktiv && MitAuslegung)
        {
            Zahlenfeldzeile(b, 10, U.LabelExponent, null, "waerme.exponent", 1d, 1.6,
                GebaeudeArbeitsstand.UebergabeVorgabe(Waermeuebergabevorgaben.Exponent(Arbeit.Stand.UebergabeArt), Texte),
                Arbeit.Stand.UebergabeExponent, w => Arbeit.Stand.UebergabeExponent = w);
            b.AddMarkupContent(11, "\r\n                ");
            Zahlenfeldzeile(b, 12, U.LabelAuslegungVorlauf, "°C", "waerme.vorlauf", 25d, 90d,
                GebaeudeArbeitsstand.UebergabeVorgabe(Waermeuebergabevorgaben.Vorlauf(Arbeit.Stand.UebergabeArt), Texte),
                Arbeit.Stand.AuslegungVorlauf, w => Arbeit.Stand.AuslegungVorlauf = w);
            b.AddMarkupContent(13, "\r\n                ");
            Zahlenfeldzeile(b, 14, U.LabelAuslegungRuecklauf, "°C", "waerme.ruecklauf", null, null,
                GebaeudeArbeitsstand.UebergabeVorgabe(Waermeuebergabevorgaben.Ruecklauf(Arbeit.Stand.UebergabeArt), Texte),
                Arbeit.Stand.AuslegungRuecklauf, w => Arbeit.Stand.AuslegungRuecklauf = w);
            b.AddMarkupContent(15, "\r\n                ");
            // GetValueOrDefault turns a missing daytime setpoint into 0 before it is formatted as
            // the placeholder.
            Zahlenfeldzeile(b, 16, U.LabelAuslegungRaum, "°C", "waerme.raum", 15d, 26d,
                GebaeudeArbeitsstand.UebergabeVorgabe(Arbeit.Stand.SollTag.GetValueOrDefault(), Texte),
                Arbeit.Stand.AuslegungRaumtemperatur, w => Arbeit.Stand.AuslegungRaumtemperatur = w);
            b.AddMarkupContent(17, "\r\n                ");
            Zahlenfeldzeile(b, 18, U.LabelAuslegungAussen, "°C", "waerme.aussen", -30d, 5d,
                GebaeudeArbeitsstand.UebergabeHergeleitet(H?.AuslegungAussenC, Texte),
                Arbeit.Stand.AuslegungAussentemperatur, w => Arbeit.Stand.AuslegungAussentemperatur = w);
            b.AddMarkupContent(19, "\r\n                ");
            Zahlenfeldzeile(b, 20, U.LabelNennleistung, "kW", "waerme.nennleistung", 0.01, null,
                GebaeudeArbeitsstand.UebergabeHergeleitet(H?.AuslegungsheizlastKw, Texte),
                Arbeit.Stand.UebergabeLeistungNennKw, w => Arbeit.Stand.UebergabeLeistungNennKw = w);
        }

        if (Arbeit.UebergabeAktiv && MitHeizkurve)
        {
            // The curve parameters are shown only while the curve is switched on; the band
            // selection below appears regardless.
            Schalterzeile(b, 30, U.LabelHeizkurveAktiv, "heizkurve.aktiv", Arbeit.Stand.HeizkurveAktiv, w => Arbeit.HeizkurveSetzen(w));
            if (Arbeit.Stand.HeizkurveAktiv)
            {
                Zahlenfeldzeile(b, 31, U.LabelHeizkurveNiveau, "K", "heizkurve.niveau", -10d, 10d,
                    GebaeudeArbeitsstand.UebergabeVorgabe(Waermeuebergabevorgaben.HeizkurveNiveau, Texte),
                    Arbeit.Stand.HeizkurveNiveau, w => Arbeit.Stand.HeizkurveNiveau = w);
                b.AddMarkupContent(32, "\r\n                    ");
                Zahlenfeldzeile(b, 33, U.LabelHeizkurveSteilheit, null, "heizkurve.steilheit", 0.2, 3d,
                    GebaeudeArbeitsstand.UebergabeVorgabe(Waermeuebergabevorgaben.HeizkurveSteilheit, Texte),
                    Arbeit.Stand.HeizkurveSteilheit, w => Arbeit.Stand.HeizkurveSteilheit = w);
                // With mitPlatzhalter false the Platzhalter parameter is not passed at all, so the
                // field keeps its own default rather than receiving null.
                Zahlenfeldzeile(b, 34, U.LabelHeizkurveRaumeinfluss, "K/K", "heizkurve.raumeinfluss", 0d, 10d,
                    null,
                    Arbeit.Stand.HeizkurveRaumeinfluss, w => Arbeit.Stand.HeizkurveRaumeinfluss = w,
                    mitPlatzhalter: false);
            }

            // Optionsgruppe receives no Pruefanker, so the anchor sits on this wrapping div
            // instead.
            b.OpenElement(40, "div");
            b.AddAttribute(41, "class", "pellabex-gbb-anl-ankerhuelle");
            b.AddAttribute(42, "data-pruefanker", string.IsNullOrEmpty(Ankerpraefix) ? null : Anker("regler.band"));
            b.OpenComponent<Optionsgruppe>(43);
            b.AddComponentParameter(44, "Bezeichnung", U.LabelProportionalband);
            b.AddComponentParameter(45, "Eintraege", GebaeudeArbeitsstand.Bandeintraege(Texte));
            b.AddComponentParameter(46, "Auswahl", (int?)Arbeit.BandIndex);
            b.AddComponentParameter(47, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Setze(() => Arbeit.BandWaehlen(i))));
            b.CloseComponent();
            b.CloseElement();

            // The free band field appears only for band index 3 and writes through BandSetzen
            // rather than straight into the state.
            if (Arbeit.BandIndex == 3)
            {
                Zahlenfeldzeile(b, 50, U.LabelBandFrei, "K", "regler.band_frei", 0d, 5d,
                    GebaeudeArbeitsstand.UebergabeVorgabe(Waermeuebergabevorgaben.Proportionalband, Texte),
                    Arbeit.Stand.ReglerProportionalband, w => Arbeit.BandSetzen(w));
            }
        }
    }

    private void Schalterzeile(RenderTreeBuilder b, int sequenz, string bezeichnung, string feld, bool wert, Action<bool> setzen)
    {
        // A region gives the helper its own sequence space, so each row can number from 0 while
        // the caller's sequenz keeps rows apart.
        b.OpenRegion(sequenz);
        b.OpenComponent<Schalter>(0);
        b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(2, "Pruefanker", Anker(feld));
        b.AddComponentParameter(3, "Wert", wert);
        // Toggling runs the caller's setter inside Setze, so Geaendert always follows the change.
        b.AddComponentParameter(4, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Setze(() => setzen(w))));
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Optional values are only added when present, so an absent unit, limit or placeholder leaves
    /// the Zahlenfeld's own default in place.
    /// </summary>
    private void Zahlenfeldzeile(RenderTreeBuilder b, int sequenz, string bezeichnung, string? einheit, string feld,
        double? min, double? max, string? platzhalter, double? wert, Action<double?> setzen, bool mitPlatzhalter = true)
    {
        b.OpenRegion(sequenz);
        b.OpenComponent<Zahlenfeld>(0);
        b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        if (einheit is not null)
            b.AddComponentParameter(2, "Einheit", einheit);
        b.AddComponentParameter(3, "Pruefanker", Anker(feld));
        if (min.HasValue)
            b.AddComponentParameter(4, "Min", min);
        if (max.HasValue)
            b.AddComponentParameter(5, "Max", max);
        if (mitPlatzhalter)
            b.AddComponentParameter(6, "Platzhalter", platzhalter);
        b.AddComponentParameter(7, "Feldname", Feld(bezeichnung));
        // Limit violations are reported to FehlerMelden rather than blocking the value; the value
        // itself still reaches the setter through WertChanged.
        b.AddComponentParameter(8, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(9, "Wert", wert);
        b.AddComponentParameter(10, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Setze(() => setzen(w))));
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Static because it only shows text and binds no callbacks to this instance.
    /// </summary>
    private static void Zeile(RenderTreeBuilder b, int sequenz, string text)
    {
        b.OpenRegion(sequenz);
        b.OpenComponent<Herleitungszeile>(0);
        b.AddComponentParameter(1, "Text", text);
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Das Wochenprofil der Regelung im Wochenraster, mit der Bestandswoche als Vorgabe.
    /// </summary>
    private RenderFragment Zeitprogramm => __builder =>
    {
        // Bound to ProfilWerte with the Bestandswoche as default and limits of 0 to 30 °C; edits
        // go through ProfilGeaendert, so ProfilSetzen runs before Geaendert.
        __builder.OpenComponent<Wochenraster>(0);
        __builder.AddComponentParameter(1, "Wert", Arbeit.ProfilWerte);
        __builder.AddComponentParameter(2, "WertChanged", EventCallback.Factory.Create<double[]>(this, ProfilGeaendert));
        __builder.AddComponentParameter(3, "Vorgabe", Arbeit.Bestandswoche);
        __builder.AddComponentParameter(4, "Min", (double?)0d);
        __builder.AddComponentParameter(5, "Max", (double?)30d);
        __builder.AddComponentParameter(6, "Einheit", "°C");
        // Kennung separates the grid's element identities when several of these components are on
        // one page.
        __builder.AddComponentParameter(7, "Kennung", Kennung);
        __builder.AddComponentParameter(8, "Texte", U.Raster);
        __builder.AddComponentParameter(9, "Vorschau", WochenVorschau);
        __builder.AddComponentParameter(10, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        __builder.CloseComponent();
    };

    private RenderFragment Kalenderknopf => __builder =>
    {
        // The button requires a bound handler and profile values; the hint text appears both as
        // the button's tooltip and as the line below it.
        if (InDenKalender.HasDelegate && Arbeit.ProfilWerte is not null)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "pellabex-zeilenknoepfe");
            __builder.OpenElement(2, "button");
            __builder.AddAttribute(3, "type", "button");
            __builder.AddAttribute(4, "class", "pellabex-knopf pellabex-uebergabe-in-den-kalender");
            __builder.AddAttribute(5, "title", KalenderHinweis);
            __builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, InDenKalender));
            __builder.AddContent(7, KalenderKnopf);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(8, "\r\n            ");
            __builder.OpenElement(9, "p");
            __builder.AddAttribute(10, "class", "pellabex-leisezeile");
            __builder.AddContent(11, KalenderHinweis);
            __builder.CloseElement();
        }
    };

    /// <summary>
    /// Shorthand for the heat-transfer texts within Texte.
    /// </summary>
    private WaermeuebergabeTexte U => Texte.Uebergabe;

    /// <summary>
    /// Die zuletzt hier berechnete Herleitung.
    /// </summary>
    public UebergabeHerleitungDaten? Hergeleitet => _herleitung;

    /// <summary>Wie oft die Wärmeübergabe hergeleitet wurde.</summary>
    public int Herleitungen { get; private set; }

    /// <summary>Eine Änderung ausführen und sie melden.</summary>
    private Task Setze(Action weg)
    {
        // The change runs first so the parent sees the updated state when notified; returning the
        // task lets the EventCallback await the parent's handler.
        weg.Invoke();
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Eine Grenzverletzung eines Feldes an den Arbeitsstand geben und die Änderung melden.
    /// </summary>
    private Task FehlerMelden((string Sprecher, bool Gesetzt) e)
    {
        // The tuple carries which field reports and whether its error is set or cleared; the
        // working state records it before the parent is notified.
        Arbeit.UebergabeFehlerMelden(e);
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Passes the whole new array to ProfilSetzen.
    /// </summary>
    private Task ProfilGeaendert(double[] werte) => Setze(() => Arbeit.ProfilSetzen(werte));

    /// <summary>Der Feldname zu einer Beschriftung.</summary>
    private static string Feld(string beschriftung) => GebaeudeArbeitsstand.Feld(beschriftung);

    /// <summary>
    /// Without a delegate or with the transfer inactive nothing is derived, and _abdruck stays as
    /// it was.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        if (Herleitung is null || !Arbeit.UebergabeAktiv) return;

        var abdruck = Arbeit.Abdruck();
        // An unchanged fingerprint ends here, so the re-render caused by StateHasChanged in
        // Abwarten does not start another derivation when nothing else has changed.
        if (abdruck == _abdruck) return;
        
        // The first fingerprint derives with no delay, so initial values appear at once; later
        // changes wait EntprellungMs.
        bool grundwert = _abdruck is null;
        _abdruck = abdruck;

        // Cancelling the previous source restarts the wait: with 400 ms and edits at 0 and 300 ms,
        // only one derivation runs, at about 700 ms.
        _entprellung?.Cancel();
        _entprellung?.Dispose();
        var quelle = _entprellung = new CancellationTokenSource();

        // The task is deliberately not awaited; failures of the derivation itself are caught
        // inside Abwarten.
        _ = Abwarten(quelle, grundwert ? 0 : EntprellungMs);
    }

    private async Task Abwarten(CancellationTokenSource quelle, int ms)
    {
        // With a delay of 0 the derivation runs synchronously inside OnAfterRender up to the first
        // await.
        if (ms > 0)
        {
            try { await Task.Delay(ms, quelle.Token); }
            catch (TaskCanceledException) { return; }
        }
        // A newer change or Dispose may have cancelled the source after the delay completed, and
        // the delegate may have been removed meanwhile; either case drops this run.
        if (quelle.IsCancellationRequested || Herleitung is null) return;

        // Counts attempts, including those that end in an exception.
        Herleitungen++;
        try
        {
            // The delegate receives the result of Probestand rather than the working state itself.
            _herleitung = Herleitung(Arbeit.Probestand());
        }
        catch (Exception)
        {
            // A failed derivation leaves no stale result behind; it shows as not derived, and the
            // next change derives again.
            _herleitung = null;
        }

        // InvokeAsync moves back onto the renderer's context, since the code may resume elsewhere
        // after Task.Delay; rendering comes before notification so the result is shown before the
        // parent hears of it, and a failure reports null.
        await InvokeAsync(StateHasChanged);
        if (HerleitungGeaendert.HasDelegate)
            await InvokeAsync(() => HerleitungGeaendert.InvokeAsync(_herleitung));
    }

    /// <summary>
    /// Null until the first fingerprint is taken; it is kept when the transfer is switched off and
    /// on again.
    /// </summary>
    private string? _abdruck;
    /// <summary>
    /// The source of the most recently scheduled derivation; each change replaces it and disposes
    /// the old one.
    /// </summary>
    private CancellationTokenSource? _entprellung;

    public void Dispose()
    {
        // Cancelling makes a waiting Abwarten return through its TaskCanceledException handler, so
        // no derivation starts after disposal.
        _entprellung?.Cancel();
        _entprellung?.Dispose();
        _entprellung = null;
    }
}
