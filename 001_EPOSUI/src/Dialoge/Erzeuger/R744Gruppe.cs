/*
 * Renders the R744 section of a refrigeration-machine dialog as a Blazor component built by hand
 * in BuildRenderTree. It also offers static helpers that decide visibility, produce read-only
 * lines and build data-sheet rows. The component edits Wirt.R744 in place. Each input's change
 * callback goes through Feld, which writes the value, clears any pending message and raises
 * Geaendert to inform the owner. Project behaviour arrives through Gaben: a missing delegate
 * either falls back to the neutral R744 code test or hides the matching button, line, banner or
 * preview. Placeholder defaults come from V, and the preview is recomputed only when a signature
 * of its inputs changes.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Der R744-Abschnitt im Kälteerzeuger-Dialog: der Kreisprozess, die
/// Vorgaben, die Systemvariante mit Ejektor und Mitteldruck, die Herkunftszeilen,
/// die Anpassung, die Typkennfeld-Übernahme und die Vorschau.
///
/// <para>Die Gruppe schreibt nichts auf die Festplatte: jede Änderung geht über
/// <see cref="Geaendert"/> nach außen.</para></summary>
public class R744Gruppe : ComponentBase
{
    #region Parameter

    /// <summary>Die Texte der Gruppe. Ohne Vorgabe erscheinen die neutralen Texte.</summary>
    [Parameter] public KaeltemaschineR744Texte Texte { get; set; } = new();

    /// <summary>
    /// Optional project hooks and defaults. When null, V uses the standard defaults, IstR744 uses
    /// the neutral code check, and the fitting, type-map, hint and preview parts are not shown.
    /// </summary>
    [Parameter] public R744Gaben? Gaben { get; set; }

    /// <summary>
    /// When false, neither the capture button nor the button bar is rendered, switches get Aktiv
    /// false, and Feld drops every value change.
    /// </summary>
    [Parameter] public bool Bearbeitbar { get; set; } = true;

    /// <summary>Die Kältemaschine; die Gruppe liest und schreibt ihre R744-Felder.</summary>
    [Parameter] public KaeltemaschineDaten Wirt { get; set; } = new();

    /// <summary>Meldet jede Änderung an den Eigentümer.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Default values for placeholders and for new data. It is read on each access, so a change of
    /// Gaben takes effect on the next render.
    /// </summary>
    private R744Vorgaben V => Gaben?.Vorgaben ?? R744Vorgaben.Standard;

    #endregion

    #region Datenprüfung

    /// <summary>Die projektseitige Prüfung der Erzeugerart oder - ohne sie - der neutrale
    /// Vergleich der Schreibweisen.</summary>
    private bool IstR744(string? code) =>
        Gaben?.IstR744 is { } istR744 ? istR744(code) : IstR744Code(code);

    /// <summary>Der neutrale Vergleich: ohne Bindestriche und Leerzeichen, ohne
    /// Rücksicht auf Groß- und Kleinschreibung.</summary>
    public static bool IstR744Code(string? code) =>
        !string.IsNullOrWhiteSpace(code) &&
        string.Equals(code.Trim().Replace("-", "").Replace(" ", ""), "R744",
            StringComparison.OrdinalIgnoreCase);

    /// <summary>Ob der R744-Abschnitt einer Kältemaschine gezeigt wird: nie bei einer
    /// Sorptionsmaschine; sonst, wenn sie R744-Daten trägt oder ihr Kältemittel als
    /// R744 gilt. Den Vergleich bringt das Projekt mit; ohne ihn gilt die neutrale
    /// Prüfung der Kältemittelangabe.</summary>
    public static bool Sichtbar(KaeltemaschineDaten d, R744Gaben gaben) =>
        gaben is not null && d.Sorption is null &&
        (d.R744 is not null
            || (gaben.IstR744 is { } istR744 ? istR744(d.Kaeltemittel) : IstR744Code(d.Kaeltemittel)));

    /// <summary>
    /// Formats with at most four decimals in the user's culture and drops trailing zeros: 1.23456
    /// becomes 1.2346 and 2.0 becomes 2.
    /// </summary>
    private static string Z(double v) => v.ToString("0.####", CultureInfo.CurrentCulture);

    /// <summary>Die Eintragsliste einer Auswahl: je Bezeichnung ihre Nummer.</summary>
    private static IReadOnlyList<(int Nummer, string Text)> Eintraege(
        IReadOnlyList<string> texte) =>
        texte.Select((t, i) => (i, t)).ToList();

    #endregion

    #region Anpassung

    /// <summary>
    /// Feedback from fitting or type-map takeover, shown as a status banner until a field edit or
    /// removal clears it.
    /// </summary>
    private string? _meldung;
    /// <summary>
    /// Chooses the banner level for _meldung: true gives a warning, false a hint. It is only read
    /// while _meldung is non-empty.
    /// </summary>
    private bool _meldungFehler;

    /// <summary>
    /// Project hint about the whole machine, shown as a warning banner. It is null when Gaben or
    /// its Hinweis delegate is missing.
    /// </summary>
    private string? Hinweis() => Gaben?.Hinweis?.Invoke(Wirt);

    /// <summary>
    /// Name of the chosen variant for the preview column header. A null or out-of-range index
    /// yields an empty string instead of throwing.
    /// </summary>
    private string Variantenname(KaeltemaschineR744Daten r) =>
        r.SystemvarianteIndex is { } i && i >= 0 && i < Texte.Systemvarianten.Count
            ? Texte.Systemvarianten[i] : "";

    /// <summary>Die Lesezeilen: Herkunft, Güte und die Liefergradbeiwerte, soweit angegeben.</summary>
    public static IReadOnlyList<string> Lesezeilen(KaeltemaschineR744Daten r,
        KaeltemaschineR744Texte t)
    {
        // Each line is added only when its source data is present, so the list may be empty and
        // the render loop then adds nothing.
        var zeilen = new List<string>();
        // The origin index is range-checked against the text list, so an unknown index just omits
        // the line.
        if (r.HerkunftIndex is { } h && h >= 0 && h < t.Herkuenfte.Count)
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, t.Herkunft, t.Herkuenfte[h]));
        // Quality is shown with one to three decimals: 0.87654 becomes 0.877 and 1 becomes 1.0.
        if (r.Guete is { } g)
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, t.Guete,
                g.ToString("0.0##", CultureInfo.CurrentCulture)));
        // This line needs both coefficients; with only one of them set, no line is written.
        if (r.LambdaVA is { } a && r.LambdaVB is { } b)
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, t.LambdaV,
                a.ToString("0.###", CultureInfo.CurrentCulture),
                b.ToString("0.###", CultureInfo.CurrentCulture)));
        return zeilen;
    }

    /// <summary>Die Zeile zum Typkennfeld der Nennkälteleistung; ohne Typkennfeld-Gabe keine.</summary>
    private string? Typkennfeldzeile()
    {
        // Without the type-map delegate the line is omitted entirely, rather than reporting that
        // no entry was found.
        if (Gaben?.Typkennfeld is null)
            return null;
        // The negated comparison catches NaN as well as zero and negative capacities, because NaN
        // fails every comparison; none of these reaches the lookup.
        if (!(Wirt.Nennkaelteleistung > 0))
            return Texte.TypkennfeldOhne;
        // Gaben cannot be null here, because the first check already returned for that case.
        var anlage = Gaben.Typkennfeld(Wirt.Nennkaelteleistung);
        return anlage is null
            ? Texte.TypkennfeldOhne
            : string.Format(CultureInfo.CurrentCulture, Texte.TypkennfeldZeile, anlage.Bezeichner);
    }

    #endregion

    #region Ausgabe

    /// <summary>Die R744-Werte als Stammblattzeilen; ohne Daten eine einzige Zeile.</summary>
    public static IReadOnlyList<Stammblattwert> Werte(KaeltemaschineR744Daten? r,
        KaeltemaschineR744Texte t)
    {
        // Gives an empty cell for a missing value, otherwise the same four-decimal format as Z.
        string Zahl(double? v) => v?.ToString("0.####", CultureInfo.CurrentCulture) ?? "";
        // Looks up a list entry; a null or out-of-range index gives an empty cell.
        string L(IReadOnlyList<string> liste, int? i) =>
            i is { } n && n >= 0 && n < liste.Count ? liste[n] : "";

        // Without R744 data the data sheet still gets one row, so the group heading never
        // disappears.
        if (r is null)
            return [new(t.Gruppe, t.OhneDaten, "")];
        // These rows keep this order whatever the variant; the optional ejector and
        // medium-pressure rows are appended after them.
        var werte = new List<Stammblattwert>
        {
            new(t.Rechenweg, r.Kreisprozess ? t.RechenwegKreisprozess : t.RechenwegKennlinie, ""),
            new(t.LabelApproach, Zahl(r.Approach), t.EinheitK),
            new(t.LabelGraedigkeit, Zahl(r.Graedigkeit), t.EinheitK),
            new(t.LabelVerfluessigungMin, Zahl(r.VerfluessigungMin), t.EinheitGradC),
            new(t.LabelUnterkuehlung, Zahl(r.Unterkuehlung), t.EinheitK),
            new(t.LabelUmschalt, Zahl(r.Umschalt), t.EinheitGradC),
            new(t.LabelVerdampfer, Zahl(r.VerdampferGraedigkeit), t.EinheitK),
            new(t.LabelUeberhitzung, Zahl(r.Ueberhitzung), t.EinheitK),
            new(t.LabelHochdruck, Zahl(r.HochdruckMax), t.EinheitBar),
            new(t.LabelEtaIsA, Zahl(r.EtaIsA), ""),
            new(t.LabelEtaIsB, Zahl(r.EtaIsB), ""),
            new(t.LabelSystemvariante, L(t.Systemvarianten, r.SystemvarianteIndex), ""),
            new(t.LabelVariantenfaktor, Zahl(r.Variantenfaktor), ""),
        };
        // Ejektor und Mitteldruck nur, wo die gewählte Variante sie hat.
        if (R744Variantenplatz.MitEjektor(r.SystemvarianteIndex))
        {
            // The toggle row below parses as (EjektorNurTranskritisch ?? true) ? Ja : Nein,
            // because ?? binds tighter than the conditional operator.
            werte.Add(new(t.LabelEjektorWirkungsgrad, Zahl(r.EjektorWirkungsgrad), ""));
            // Ohne Angabe gilt der Schalter als an.
            werte.Add(new(t.LabelEjektorNurTranskritisch,
                r.EjektorNurTranskritisch ?? true ? t.Ja : t.Nein, ""));
        }
        // This is checked independently of the ejector test, so a variant that has both gets all
        // four extra rows.
        if (R744Variantenplatz.MitParallelverdichter(r.SystemvarianteIndex))
        {
            werte.Add(new(t.LabelMitteldruck, Zahl(r.MitteldruckBar), t.EinheitBar));
            werte.Add(new(t.LabelMitteldruckMax, Zahl(r.MitteldruckMaxBar), t.EinheitBar));
        }
        return werte;
    }

    /// <summary>
    /// Sequence numbers here are fixed per source position, as the Blazor diff requires. Helpers
    /// wrap their content in regions, so each can number from 0 without clashing with these.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-r744-gruppe");
        // The presence of R744 data decides between the capture prompt and the full editor; it is
        // read once per render.
        var r = Wirt.R744;
        if (r is null)
        {
            // Without data, only a note appears and, if editable, a capture button.
            Herleitung(builder, 2, Texte.OhneDaten);
            if (Bearbeitbar)
            {
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "epos-leiste");
                Knopf(builder, 5, "epos-knopf epos-r744-erfassen", false, Erfassen, Texte.Erfassen);
                builder.CloseElement();
            }
        }
        else
        {
            // Data may exist for a machine whose refrigerant is not judged R744. Then a hint
            // banner is shown, but editing stays possible.
            if (!IstR744(Wirt.Kaeltemittel))
                Banner(builder, 6, "epos-r744-kaeltemittel", WarnStufe.Hinweis, Texte.HinweisKaeltemittel);
            // The switch writes straight into r through Feld, so it only takes effect when
            // editable.
            SchalterFeld(builder, 7, Texte.Schalter, r.Kreisprozess, w => r.Kreisprozess = w);
            Herleitung(builder, 8, Texte.HinweisVorgabe);
            builder.OpenComponent<Formularraster>(9);
            // The fields are passed to the form grid as a child fragment; the lambda captures r,
            // the same object the handlers write to.
            builder.AddComponentParameter(10, "KindInhalt", (RenderFragment)(b => Felder(b, r)));
            builder.CloseComponent();

            // Ejector controls appear only for variants that R744Variantenplatz reports as having
            // an ejector. The toggle shows as on when no value is stored.
            if (R744Variantenplatz.MitEjektor(r.SystemvarianteIndex))
            {
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "epos-r744-ejektor");
                SchalterFeld(builder, 13, Texte.LabelEjektorNurTranskritisch,
                    r.EjektorNurTranskritisch ?? true, w => r.EjektorNurTranskritisch = w);
                // The default efficiency is named only while the field is empty, so the user sees
                // which value applies.
                if (r.EjektorWirkungsgrad is null)
                    Herleitung(builder, 14, string.Format(CultureInfo.CurrentCulture,
                        Texte.HinweisEjektorVorgabe, Z(V.EjektorWirkungsgrad)));
                builder.CloseElement();
            }
            // The medium-pressure hint appears only while no medium pressure is entered.
            if (R744Variantenplatz.MitParallelverdichter(r.SystemvarianteIndex) && r.MitteldruckBar is null)
            {
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "epos-r744-mitteldruck");
                Herleitung(builder, 17, Texte.HinweisMitteldruck);
                builder.CloseElement();
            }

            Herleitung(builder, 18, Texte.HinweisVariante);
            Herleitung(builder, 19, Texte.HinweisPunkte);
            // Each read-only line gets its own wrapper div, and all of them reuse sequence 20,
            // which Blazor allows inside a loop.
            foreach (var zeile in Lesezeilen(r, Texte))
            {
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "epos-r744-lesezeile");
                Herleitung(builder, 22, zeile);
                builder.CloseElement();
            }
            // This is evaluated on every render, and the takeover button repeats the lookup at
            // click time.
            var typkennfeld = Typkennfeldzeile();
            if (typkennfeld is not null)
            {
                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", "epos-r744-lesezeile epos-r744-typkennfeld");
                Herleitung(builder, 25, typkennfeld);
                builder.CloseElement();
            }

            if (Bearbeitbar)
            {
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "epos-leiste");
                // Fitting stays disabled unless the cycle calculation is on and the machine has at
                // least one characteristic point.
                if (Gaben?.Anpassen is not null)
                    Knopf(builder, 28, "epos-knopf epos-r744-anpassen",
                        !r.Kreisprozess || Wirt.Kennlinie.Count == 0, Anpassen, Texte.Anpassen);
                // The takeover button is disabled for a capacity that is not positive or is NaN,
                // matching Typkennfeldzeile.
                if (Gaben?.Typkennfeld is not null)
                    Knopf(builder, 29, "epos-knopf epos-r744-typkennfeld-knopf",
                        !(Wirt.Nennkaelteleistung > 0), TypkennfeldUebernehmen, Texte.Typkennfeld);
                Knopf(builder, 30, "epos-knopf epos-r744-entfernen", false, Entfernen, Texte.Entfernen);
                builder.CloseElement();
            }

            // The message banner has role status, so assistive technology announces fitting and
            // takeover results.
            if (!string.IsNullOrEmpty(_meldung))
            {
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "epos-r744-meldung");
                builder.AddAttribute(33, "role", "status");
                builder.OpenComponent<Warnbanner>(34);
                builder.AddComponentParameter(35, "Stufe", _meldungFehler ? WarnStufe.Warnung : WarnStufe.Hinweis);
                builder.AddComponentParameter(36, "Text", _meldung);
                builder.CloseComponent();
                builder.CloseElement();
            }

            // The project hint is evaluated on every render, so it follows the current machine
            // state.
            var hinweis = Hinweis();
            if (!string.IsNullOrEmpty(hinweis))
                Banner(builder, 37, "epos-r744-hinweis", WarnStufe.Warnung, hinweis);

            // The preview is added as its own fragment, so its sequence numbers start again at 0.
            builder.AddContent(38, Vorschaubild(r));
        }
        builder.CloseElement();
    }

    /// <summary>Die Felder des Formularrasters.</summary>
    private void Felder(RenderTreeBuilder b, KaeltemaschineR744Daten r)
    {
        // Each field shows the default from V as its placeholder, so an empty entry visibly means
        // the default applies; the value stays null until something is typed.
        ZahlFeld(b, 0, Texte.LabelApproach, Texte.EinheitK, Z(V.Approach),
            r.Approach, w => r.Approach = w);
        ZahlFeld(b, 1, Texte.LabelGraedigkeit, Texte.EinheitK, Z(V.Graedigkeit),
            r.Graedigkeit, w => r.Graedigkeit = w);
        ZahlFeld(b, 2, Texte.LabelVerfluessigungMin, Texte.EinheitGradC, Z(V.VerfluessigungMin),
            r.VerfluessigungMin, w => r.VerfluessigungMin = w);
        ZahlFeld(b, 3, Texte.LabelUnterkuehlung, Texte.EinheitK, Z(V.Unterkuehlung),
            r.Unterkuehlung, w => r.Unterkuehlung = w);
        ZahlFeld(b, 4, Texte.LabelUmschalt, Texte.EinheitGradC, Z(V.Umschalt),
            r.Umschalt, w => r.Umschalt = w);
        ZahlFeld(b, 5, Texte.LabelVerdampfer, Texte.EinheitK, Z(V.VerdampferGraedigkeit),
            r.VerdampferGraedigkeit, w => r.VerdampferGraedigkeit = w);
        ZahlFeld(b, 6, Texte.LabelUeberhitzung, Texte.EinheitK, Z(V.Ueberhitzung),
            r.Ueberhitzung, w => r.Ueberhitzung = w);
        ZahlFeld(b, 7, Texte.LabelHochdruck, Texte.EinheitBar, Z(V.HochdruckMax),
            r.HochdruckMax, w => r.HochdruckMax = w);
        // The efficiency fields have no unit, so ZahlFeld leaves out the Einheit parameter.
        ZahlFeld(b, 8, Texte.LabelEtaIsA, null, Z(V.EtaIsA),
            r.EtaIsA, w => r.EtaIsA = w);
        ZahlFeld(b, 9, Texte.LabelEtaIsB, null, Z(V.EtaIsB),
            r.EtaIsB, w => r.EtaIsB = w);

        // The variant is a selection list whose numbers are the zero-based positions in
        // Texte.Systemvarianten, as built by Eintraege.
        b.OpenComponent<Auswahlfeld>(10);
        b.AddComponentParameter(11, "Bezeichnung", Texte.LabelSystemvariante);
        b.AddComponentParameter(12, "Eintraege", Eintraege(Texte.Systemvarianten));
        // A null index is displayed as the single-stage default, but r keeps null until the user
        // picks an entry.
        b.AddComponentParameter(13, "Auswahl", (int?)(r.SystemvarianteIndex ?? V.SystemEinstufig));
        // The choice goes through Feld like any input, and the next render then adds or removes
        // the ejector and medium-pressure fields.
        b.AddComponentParameter(14, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => Feld(() => r.SystemvarianteIndex = w)));
        b.CloseComponent();

        ZahlFeld(b, 15, Texte.LabelVariantenfaktor, null, Z(V.Variantenfaktor),
            r.Variantenfaktor, w => r.Variantenfaktor = w);
        if (R744Variantenplatz.MitEjektor(r.SystemvarianteIndex))
            ZahlFeld(b, 16, Texte.LabelEjektorWirkungsgrad, null, Z(V.EjektorWirkungsgrad),
                r.EjektorWirkungsgrad, w => r.EjektorWirkungsgrad = w);
        if (R744Variantenplatz.MitParallelverdichter(r.SystemvarianteIndex))
        {
            // Medium pressure has no numeric default; unlike the other fields, its placeholder is
            // the optimum text.
            ZahlFeld(b, 17, Texte.LabelMitteldruck, Texte.EinheitBar, Texte.PlatzhalterOptimum,
                r.MitteldruckBar, w => r.MitteldruckBar = w);
            ZahlFeld(b, 18, Texte.LabelMitteldruckMax, Texte.EinheitBar, Z(V.MitteldruckMax),
                r.MitteldruckMaxBar, w => r.MitteldruckMaxBar = w);
        }
    }

    /// <summary>
    /// Wraps one number input in a region, so its inner sequence numbers 0 to 6 are independent of
    /// the caller's. The label also serves as the field name.
    /// </summary>
    private void ZahlFeld(RenderTreeBuilder b, int sequenz, string bezeichnung, string? einheit,
        string platzhalter, double? wert, Action<double?> setzen)
    {
        b.OpenRegion(sequenz);
        b.OpenComponent<Zahlenfeld>(0);
        b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(2, "Feldname", bezeichnung);
        // When einheit is null, the Einheit parameter is left out entirely rather than passed as
        // null.
        if (einheit is not null)
            b.AddComponentParameter(3, "Einheit", einheit);
        b.AddComponentParameter(4, "Platzhalter", platzhalter);
        b.AddComponentParameter(5, "Wert", wert);
        // The callback is bound to this component, so after Feld runs setzen the group re-renders
        // with the new value.
        b.AddComponentParameter(6, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Feld(() => setzen(w))));
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Uses the same region pattern as ZahlFeld for a switch. Aktiv mirrors Bearbeitbar, and Feld
    /// also ignores changes when the group is not editable.
    /// </summary>
    private void SchalterFeld(RenderTreeBuilder b, int sequenz, string bezeichnung, bool wert,
        Action<bool> setzen)
    {
        b.OpenRegion(sequenz);
        b.OpenComponent<Schalter>(0);
        b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(2, "Wert", wert);
        b.AddComponentParameter(3, "WertChanged",
            EventCallback.Factory.Create<bool>(this, w => Feld(() => setzen(w))));
        b.AddComponentParameter(4, "Aktiv", Bearbeitbar);
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Renders a button of type button, so it never submits an enclosing form. A false disabled
    /// value leaves the attribute out.
    /// </summary>
    private void Knopf(RenderTreeBuilder b, int sequenz, string klasse, bool gesperrt,
        Func<Task> aktion, string text)
    {
        b.OpenRegion(sequenz);
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", klasse);
        b.AddAttribute(3, "disabled", gesperrt);
        // Blazor awaits the action and re-renders this component afterwards, even when the action
        // did not raise Geaendert.
        b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, aktion));
        b.AddContent(5, text);
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// Emits one derivation line in its own region, so callers can pass any sequence number.
    /// </summary>
    private static void Herleitung(RenderTreeBuilder b, int sequenz, string text)
    {
        b.OpenRegion(sequenz);
        b.OpenComponent<Herleitungszeile>(0);
        b.AddComponentParameter(1, "Text", text);
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Wraps a warning banner in a div with its own CSS class, so each banner can be styled or
    /// located separately.
    /// </summary>
    private static void Banner(RenderTreeBuilder b, int sequenz, string klasse, WarnStufe stufe,
        string text)
    {
        b.OpenRegion(sequenz);
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", klasse);
        b.OpenComponent<Warnbanner>(2);
        b.AddComponentParameter(3, "Stufe", stufe);
        b.AddComponentParameter(4, "Text", text);
        b.CloseComponent();
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// Emits one table cell, th or td, with an optional class. Vorschaubild uses it for both the
    /// header and the body.
    /// </summary>
    private static void Zelle(RenderTreeBuilder b, int sequenz, string element, string? klasse,
        string text)
    {
        b.OpenRegion(sequenz);
        b.OpenElement(0, element);
        if (klasse is not null)
            b.AddAttribute(1, "class", klasse);
        b.AddContent(2, text);
        b.CloseElement();
        b.CloseRegion();
    }

    #endregion

    #region Rede

    /// <summary>Eine Feldänderung: sie schreibt den Wert, räumt eine Rückmeldung der
    /// Anpassung weg und meldet nach außen.</summary>
    private Task Feld(Action schreiben)
    {
        // In read-only mode the change is dropped and the owner is not notified.
        if (!Bearbeitbar)
            return Task.CompletedTask;
        schreiben();
        // A pending fitting or takeover message is cleared by the first edit, since it no longer
        // describes the current values.
        _meldung = null;
        return Geaendert.InvokeAsync();
    }

    private Task Erfassen()
    {
        // Starts a fresh data set with the cycle calculation on and the single-stage variant. All
        // other values stay null and thus follow the defaults.
        Wirt.R744 = new KaeltemaschineR744Daten
        {
            Kreisprozess = true,
            SystemvarianteIndex = V.SystemEinstufig,
        };
        // Clears a removal mark that Entfernen may have set earlier.
        Wirt.R744Entfernen = false;
        return Geaendert.InvokeAsync();
    }

    private Task Entfernen()
    {
        Wirt.R744 = null;
        // Besides dropping the data, the removal is also recorded explicitly on the host.
        Wirt.R744Entfernen = true;
        _meldung = null;
        return Geaendert.InvokeAsync();
    }

    private Task Anpassen()
    {
        // Returns without effect when no fitting delegate is present.
        if (Gaben?.Anpassen is null)
            return Task.CompletedTask;
        // The delegate receives the whole machine, including its characteristic points.
        var ergebnis = Gaben.Anpassen(Wirt);
        if (ergebnis.R744 is null)
        {
            // Meldung statt Stillschweigen: der Anwender soll wissen, warum nichts
            // geschehen ist.
            _meldung = ergebnis.Meldung;
            // A failed fit leaves the data unchanged and does not call Geaendert. The warning
            // still appears because the click event re-renders this component.
            _meldungFehler = true;
            return Task.CompletedTask;
        }
        // Die Anlage bleibt; nur die R744-Werte treten an ihre Stelle.
        Wirt.R744 = ergebnis.R744;
        // The success text is filled with the number of characteristic points and the fitted
        // quality, which shows as 0.0 when the result carries none.
        _meldung = string.Format(CultureInfo.CurrentCulture, Texte.AnpassenOk,
            Wirt.Kennlinie.Count, ergebnis.R744.Guete.GetValueOrDefault().ToString("0.0##", CultureInfo.CurrentCulture));
        _meldungFehler = false;
        return Geaendert.InvokeAsync();
    }

    /// <summary>Die R744-Werte aus dem Typkennfeld zur Nennkälteleistung als Kopie
    /// übernehmen.</summary>
    private Task TypkennfeldUebernehmen()
    {
        // The lookup runs again with the current capacity at click time, instead of reusing the
        // displayed line.
        var anlage = Gaben?.Typkennfeld?.Invoke(Wirt.Nennkaelteleistung);
        if (anlage is null)
        {
            _meldung = Texte.TypkennfeldOhne;
            _meldungFehler = true;
            return Task.CompletedTask;
        }
        // Assigns the result of Kopie rather than the template's own R744 object, and clears any
        // removal mark.
        Wirt.R744 = anlage.R744.Kopie();
        Wirt.R744Entfernen = false;
        _meldung = string.Format(CultureInfo.CurrentCulture, Texte.TypkennfeldUebernommen,
            anlage.Bezeichner);
        _meldungFehler = false;
        return Geaendert.InvokeAsync();
    }

    #endregion

    #region Vorschau

    /// <summary>
    /// Cache key of the last preview, a string built from all preview inputs; it is null until the
    /// first computation.
    /// </summary>
    private string? _vorschauSignatur;
    /// <summary>
    /// Last result of the preview delegate, which may itself be null.
    /// </summary>
    private R744VorschauDaten? _vorschau;

    /// <summary>Die Vorschau der Eingaben; neu gerechnet wird nur, wenn sich die
    /// Eingaben geändert haben.</summary>
    private R744VorschauDaten? Vorschau(KaeltemaschineR744Daten r)
    {
        // Without a preview delegate there is no preview and no cache update.
        if (Gaben?.Vorschau is null)
            return null;
        // Only the first characteristic point enters the signature, so edits to later points alone
        // do not trigger a recomputation.
        var erstePunkte = Wirt.Kennlinie.FirstOrDefault();
        // Values are converted with the invariant culture and joined with |, and null becomes an
        // empty part. For example, Kreisprozess true, Approach 2.5 and Graedigkeit null start the
        // key with True|2.5||.
        var signatur = string.Join("|", new object?[]
        {
            r.Kreisprozess, r.Approach, r.Graedigkeit, r.VerfluessigungMin,
            r.Unterkuehlung, r.Umschalt, r.VerdampferGraedigkeit, r.Ueberhitzung,
            r.HochdruckMax, r.EtaIsA, r.EtaIsB, r.Variantenfaktor, r.LambdaVA, r.LambdaVB,
            Wirt.Nennkaelteleistung, r.SystemvarianteIndex, r.EjektorWirkungsgrad,
            r.MitteldruckBar, r.MitteldruckMaxBar, r.EjektorNurTranskritisch,
            Wirt.Hilfsstrom, Wirt.Kaeltemittel,
            erstePunkte?.Rueckkuehltemperatur, erstePunkte?.Kaltwassertemperatur
        }.Select(o => Convert.ToString(o, CultureInfo.InvariantCulture)));
        // The preview is recomputed only when the key changes; renders for other reasons reuse the
        // cached result.
        if (signatur != _vorschauSignatur)
        {
            _vorschauSignatur = signatur;
            _vorschau = Gaben.Vorschau(Wirt);
        }
        return _vorschau;
    }

    /// <summary>
    /// Returns a fragment that calls Vorschau only when it is rendered. Nothing at all is emitted
    /// when there is no preview.
    /// </summary>
    private RenderFragment Vorschaubild(KaeltemaschineR744Daten r) => builder =>
    {
        var vorschau = Vorschau(r);
        if (vorschau is null)
            return;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-r744-vorschau");
        // With no rows, only the message line is shown; with no message either, the div stays
        // empty.
        if (vorschau.Zeilen.Count == 0)
        {
            if (!string.IsNullOrEmpty(vorschau.Meldung))
                Herleitung(builder, 2, string.Format(CultureInfo.CurrentCulture,
                    Texte.VorschauOhne, vorschau.Meldung));
        }
        else
        {
            builder.OpenElement(3, "p");
            builder.AddAttribute(4, "class", "epos-leisezeile epos-r744-vorschau-titel");
            builder.AddContent(5, string.Format(CultureInfo.CurrentCulture, Texte.Vorschau,
                vorschau.KaltwasserC.ToString("0.#", CultureInfo.CurrentCulture)));
            builder.CloseElement();
            // With the cycle calculation off, the table is still shown, together with a note.
            if (!r.Kreisprozess)
                Herleitung(builder, 6, Texte.VorschauAus);
            if (!string.IsNullOrEmpty(vorschau.MeldungVariante))
                Banner(builder, 7, "epos-r744-variante-ohne", WarnStufe.Hinweis,
                    string.Format(CultureInfo.CurrentCulture,
                        Texte.VorschauVarianteOhne, vorschau.MeldungVariante));

            builder.OpenElement(8, "table");
            builder.AddAttribute(9, "class", "epos-raster epos-r744-vorschautafel");
            builder.OpenElement(10, "thead");
            builder.OpenElement(11, "tr");
            Zelle(builder, 12, "th", null, $"{Texte.SpalteLuft} [{Texte.EinheitGradC}]");
            Zelle(builder, 13, "th", null, Texte.SpalteBetrieb);
            Zelle(builder, 14, "th", null, $"{Texte.SpalteHochdruck} [{Texte.EinheitBar}]");
            // With a variant, two EER headers replace the single one, and each row's first EER
            // cell then sits under the single-stage column.
            if (vorschau.MitVariante)
            {
                Zelle(builder, 15, "th", "epos-r744-sp-einstufig", Texte.SpalteEinstufig);
                Zelle(builder, 16, "th", "epos-r744-sp-variante",
                    string.Format(CultureInfo.CurrentCulture, Texte.SpalteVariante, Variantenname(r)));
            }
            else
            {
                Zelle(builder, 17, "th", null, Texte.SpalteEer);
            }
            Zelle(builder, 18, "th", null, $"{Texte.SpalteKaelte} [{Texte.EinheitKw}]");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(19, "tbody");
            foreach (var z in vorschau.Zeilen)
            {
                builder.OpenElement(20, "tr");
                // Transcritical rows get an extra modifier class on top of the base row class.
                builder.AddAttribute(21, "class",
                    "epos-r744-vorschauzeile" + (z.Transkritisch ? " epos-r744-vorschauzeile--trans" : ""));
                Zelle(builder, 22, "td", null, z.LufteintrittC.ToString("0.#", CultureInfo.CurrentCulture));
                Zelle(builder, 23, "td", null, z.Transkritisch ? Texte.Transkritisch : Texte.Subkritisch);
                Zelle(builder, 24, "td", null, z.HochdruckBar.ToString("0.0", CultureInfo.CurrentCulture));
                Zelle(builder, 25, "td", null, z.Eer.ToString("0.00", CultureInfo.CurrentCulture));
                // NaN marks a missing value and renders as an empty cell instead of the text NaN.
                if (vorschau.MitVariante)
                    Zelle(builder, 26, "td", "epos-r744-variante",
                        double.IsNaN(z.EerVariante) ? "" : z.EerVariante.ToString("0.00", CultureInfo.CurrentCulture));
                Zelle(builder, 27, "td", null,
                    double.IsNaN(z.KaelteKw) ? "" : z.KaelteKw.ToString("0.0", CultureInfo.CurrentCulture));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    };

    #endregion
}
