/*
 * Builds the cooling section of a multi-step sizing page as a Blazor render fragment, and
 * `_schritt` decides which content is drawn. All figures come from `D.Kaelte`; when that is null,
 * only the empty wrapper div is rendered. ANLAGE lists the `Saetze`, BEDARF shows demand and
 * operating values plus an expert-only charge-window editor, and KRITERIEN breaks each set into
 * KK1 to KK3. Any other step value shows the result, the curve, the trial run and the takeover
 * controls. Input goes through EventCallbacks bound to this component, which update fields and
 * then re-render.
 */
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Seiten.Pufferspeicher;

public partial class PufferAuslegungSeite
{
    /// <summary>
    /// Default instances keep these members non-null when the parent omits the parameter, so the
    /// fragment can read `Daten` and `Texte` without checks.
    /// </summary>
    [Parameter] public PufferAuslegungStartDaten Daten { get; set; } = new();
    [Parameter] public PufferAuslegungTexte Texte { get; set; } = new();
    /// <summary>
    /// Default key used when the parent supplies none; the text is kept as it stands.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_PufferAuslegung.btn_Help";

    // Eingabestand
    private static readonly string[] KLASSENWERTE =
        { "", "HEIZUNG", "TRINKWASSER", "KOMBI", "PROZESS" };

    /// <summary>
    /// Current wizard step; `KaelteSchritt` switches on it, and any value other than ANLAGE, BEDARF
    /// or KRITERIEN falls through to the result view.
    /// </summary>
    private string _schritt = "ANLAGE";
    private PufferAuslegungStufe _stufe = PufferAuslegungStufe.Standard;
    private PufferAuslegungEingabeDaten _eingabe = new();
    private string _pufferName = "";
    private string _katalogherkunft = "";
    private string _bezeichner = "";
    private string _meldung = "";

    /// <summary>
    /// Turns an entered hour into a whole number, rounding halves away from zero, so 6.5 becomes 7
    /// and 6.4 becomes 6; null stays null so a cleared field clears its bound.
    /// </summary>
    private static System.Nullable<int> Stunde(System.Nullable<double> w) =>
        w.HasValue ? (int)System.Math.Round(w.Value, System.MidpointRounding.AwayFromZero) : (System.Nullable<int>)null;

    /// <summary>
    /// Each sequence number is a fixed literal tied to its source position, so Blazor's diff can
    /// match frames across renders; loop bodies reuse the same numbers on purpose. New lines need
    /// their own unique numbers in source order.
    /// </summary>
    private RenderFragment KaelteSchritt => b =>
    {
        b.OpenElement(0, "div");
        // Adds a step-specific modifier class, for example ANLAGE gives
        // `epos-pausl-schritt--anlage`, so styling can differ per step.
        b.AddAttribute(1, "class", "epos-pausl-schritt epos-pausl-kaelte epos-pausl-schritt--" + _schritt.ToLowerInvariant());
        // This overload adds the attribute without a value and serves as a marker on the wrapper.
        b.AddAttribute(2, "data-klasse-kaelte");
        var k = D.Kaelte;
        // Without cooling data no step content is emitted, but the wrapper div is still opened and
        // closed below.
        if (k is not null)
            switch (_schritt)
            {
                case "ANLAGE":
                    // The class and loader inputs are drawn first, then one list item per entry in
                    // `k.Saetze`.
                    b.AddContent(3, KlasseUndLader);
                    b.OpenComponent<Gruppenkopf>(4);
                    b.AddComponentParameter(5, "Titel", Texte.KaeLadersaetze);
                    b.AddAttribute(6, "KindInhalt", (RenderFragment)(kb =>
                    {
                        kb.OpenElement(7, "ul");
                        kb.AddAttribute(8, "class", "epos-pausl-ladersaetze");
                        foreach (var s in k.Saetze)
                        {
                            kb.OpenElement(9, "li");
                            // Only sets flagged `IstBemessend` get the extra modifier class that
                            // highlights the governing set.
                            kb.AddAttribute(10, "class", "epos-pausl-ladersatz" + (s.IstBemessend ? " epos-pausl-ladersatz--bemessend" : ""));
                            // The third value is the name of the governing criterion, or a dash
                            // when `Bemessend` is empty, so the line never shows a blank slot.
                            kb.AddContent(11, Format(Texte.KaeSatzzeile, s.Lader, Lit(s.EmpfehlungL), s.Bemessend.Length > 0 ? s.Bemessend : "—"));
                            kb.CloseElement();
                        }
                        kb.CloseElement();
                    }));
                    b.CloseComponent();
                    break;
                case "BEDARF":
                    b.OpenComponent<Gruppenkopf>(12);
                    b.AddComponentParameter(13, "Titel", Texte.KaeReihe);
                    b.AddAttribute(14, "KindInhalt", (RenderFragment)(kb =>
                    {
                        kb.OpenElement(15, "p");
                        kb.AddAttribute(16, "class", "epos-leisezeile");
                        kb.AddAttribute(17, "data-feld", "Kaeltereihe");
                        // Shows where the demand series came from, above the peak, mean-load and
                        // cooling-day values.
                        kb.AddContent(18, k.Reihenherkunft);
                        kb.CloseElement();
                        kb.AddMarkupContent(19, "\n                        ");
                        kb.AddContent(20, Wertzeile(Texte.KaeSpitze, Kw(k.SpitzeKw), "SpitzeKw"));
                        kb.AddMarkupContent(21, "\n                        ");
                        kb.AddContent(22, Wertzeile(Texte.KaeMittel, Kw(k.MittlereLastKw), "MittlereLastKw"));
                        kb.AddMarkupContent(23, "\n                        ");
                        kb.AddContent(24, Wertzeile(Texte.KaeKuehltage, Z(k.Kuehltage, "N0"), "Kuehltage"));
                    }));
                    b.CloseComponent();
                    b.AddMarkupContent(25, "\n                ");
                    b.OpenComponent<Gruppenkopf>(26);
                    b.AddComponentParameter(27, "Titel", Texte.KaeBetrieb);
                    b.AddAttribute(28, "KindInhalt", (RenderFragment)(kb =>
                    {
                        // A blocking duration of 0 or less shows the no-blocking text instead of a
                        // number; 3 shows the formatted 3 followed by " h".
                        kb.AddContent(29, Wertzeile(Texte.KaeSperrdauer, k.SperrdauerH > 0 ? Z(k.SperrdauerH, "N0") + " h" : Texte.KaeKeineSperre, "SperrdauerH"));
                        kb.AddMarkupContent(30, "\n                        ");
                        kb.OpenElement(31, "p");
                        kb.AddAttribute(32, "class", "epos-leisezeile");
                        kb.AddAttribute(33, "data-feld", "Schwellen");
                        // Origin of the thresholds, shown before the free charging and minimum
                        // discharging powers.
                        kb.AddContent(34, k.Schwellenherkunft);
                        kb.CloseElement();
                        kb.AddMarkupContent(35, "\n                        ");
                        kb.AddContent(36, Wertzeile(Texte.KaeLadeleistung, Kw(k.FreieLadeleistungKw), "Ladeleistung"));
                        kb.AddMarkupContent(37, "\n                        ");
                        kb.AddContent(38, Wertzeile(Texte.KaeEntladeleistung, Kw(k.EntladeleistungMinKw), "Entladeleistung"));
                    }));
                    b.CloseComponent();
                    // The charge-window editor appears only in expert mode and only when the
                    // `KaelteLadefenster` service is present; otherwise BEDARF ends after the
                    // operating group.
                    if (Experte && Dienste?.KaelteLadefenster is not null)
                    {
                        b.OpenComponent<Gruppenkopf>(39);
                        b.AddComponentParameter(40, "Titel", Texte.KaeLadefenster);
                        b.AddAttribute(41, "KindInhalt", (RenderFragment)(kb =>
                        {
                            kb.OpenElement(42, "div");
                            kb.AddAttribute(43, "data-feld", "Ladefenster");
                            kb.OpenComponent<Formularraster>(44);
                            kb.AddAttribute(45, "KindInhalt", (RenderFragment)(fb =>
                            {
                                fb.OpenComponent<Zahlenfeld>(46);
                                fb.AddComponentParameter(47, "Bezeichnung", Texte.KaeLadefensterVon);
                                fb.AddComponentParameter(48, "Einheit", "h");
                                // The stored window bounds are whole hours, so they are widened to
                                // double for the numeric field, and null leaves the field empty.
                                fb.AddComponentParameter(49, "Wert", _ladefensterVon.HasValue ? (double?)_ladefensterVon.Value : null);
                                // Input is limited to the hours 0 to 24 of a day.
                                fb.AddComponentParameter(50, "Min", 0d);
                                fb.AddComponentParameter(51, "Max", 24d);
                                fb.AddComponentParameter(52, "Platzhalter", Texte.KaeLadefensterLeer);
                                // Each field rounds its own value through `Stunde` and passes the
                                // other bound through unchanged, so entering 6.5 in the from field
                                // calls `LadefensterSetzen(7, _ladefensterBis)`.
                                fb.AddComponentParameter(53, "WertChanged", EventCallback.Factory.Create<double?>(this, w => LadefensterSetzen(Stunde(w), _ladefensterBis)));
                                fb.CloseComponent();
                                fb.AddMarkupContent(54, "\n                                        ");
                                fb.OpenComponent<Zahlenfeld>(55);
                                fb.AddComponentParameter(56, "Bezeichnung", Texte.KaeLadefensterBis);
                                fb.AddComponentParameter(57, "Einheit", "h");
                                fb.AddComponentParameter(58, "Wert", _ladefensterBis.HasValue ? (double?)_ladefensterBis.Value : null);
                                fb.AddComponentParameter(59, "Min", 0d);
                                fb.AddComponentParameter(60, "Max", 24d);
                                fb.AddComponentParameter(61, "Platzhalter", Texte.KaeLadefensterLeer);
                                // Mirror of the from field: only the upper bound changes here.
                                fb.AddComponentParameter(62, "WertChanged", EventCallback.Factory.Create<double?>(this, w => LadefensterSetzen(_ladefensterVon, Stunde(w))));
                                fb.CloseComponent();
                            }));
                            kb.CloseComponent();
                            kb.CloseElement();
                            kb.AddMarkupContent(63, "\n                            ");
                            kb.OpenElement(64, "p");
                            kb.AddAttribute(65, "class", "epos-leisezeile");
                            kb.AddContent(66, Texte.KaeLadefensterHinweis);
                            kb.CloseElement();
                        }));
                        b.CloseComponent();
                    }
                    break;
                case "KRITERIEN":
                    // Groups all sets under one section so the criteria view has a single cooling
                    // heading.
                    b.OpenElement(67, "section");
                    b.AddAttribute(68, "class", "epos-pausl-zonengruppe");
                    b.AddAttribute(69, "data-zonengruppe", "Kaelte");
                    b.OpenElement(70, "h3");
                    b.AddAttribute(71, "class", "epos-pausl-zonentitel");
                    b.AddContent(72, Texte.ZoneKaelte);
                    b.CloseElement();
                    foreach (var s in k.Saetze)
                    {
                        b.OpenComponent<Gruppenkopf>(73);
                        b.AddComponentParameter(74, "Titel", s.Lader);
                        b.AddAttribute(75, "KindInhalt", (RenderFragment)(kb =>
                        {
                            // Fixed order KK1, KK2, KK3, each key paired with that set's litre
                            // value.
                            foreach (var z in new[] { ("KK1", s.Kk1L), ("KK2", s.Kk2L), ("KK3", s.Kk3L) })
                            {
                                kb.OpenElement(76, "div");
                                // The row whose key equals the set's `Bemessend` string is marked
                                // as governing; the other rows stay plain.
                                kb.AddAttribute(77, "class", "epos-pausl-zeile" + (s.Bemessend == z.Item1 ? " epos-pausl-zeile--bemessend" : ""));
                                kb.AddAttribute(78, "data-kriterium", z.Item1);
                                kb.OpenElement(79, "span");
                                kb.AddAttribute(80, "class", "epos-pausl-beschriftung");
                                kb.AddContent(81, Texte.Kriterium(z.Item1));
                                kb.CloseElement();
                                kb.AddMarkupContent(82, "\n                                        ");
                                kb.OpenElement(83, "span");
                                kb.AddContent(84, Lit(z.Item2));
                                kb.CloseElement();
                                kb.CloseElement();
                            }
                            // Calculation paths are shown only when `AbStandard` holds; the
                            // criterion rows and notes appear at every level.
                            if (AbStandard)
                                foreach (var w in s.Wege)
                                {
                            kb.OpenElement(85, "p");
                            kb.AddAttribute(86, "class", "epos-pausl-rechenweg");
                            kb.AddContent(87, w);
                            kb.CloseElement();
                                }
                            // Each note of the set becomes a separate banner at Hinweis level.
                            foreach (var h in s.Hinweise)
                            {
                                kb.OpenComponent<Warnbanner>(88);
                                kb.AddComponentParameter(89, "Stufe", WarnStufe.Hinweis);
                                kb.AddComponentParameter(90, "Text", h);
                                kb.CloseComponent();
                            }
                        }));
                        b.CloseComponent();
                    }
                    b.CloseElement();
                    break;
                default:
                    b.OpenComponent<Gruppenkopf>(91);
                    b.AddComponentParameter(92, "Titel", Texte.GruppeZonen);
                    // The group header also shows the volume as a summary figure.
                    b.AddComponentParameter(93, "Summe", Lit(k.VolumenL));
                    b.AddAttribute(94, "KindInhalt", (RenderFragment)(kb =>
                    {
                        kb.OpenElement(95, "p");
                        kb.AddAttribute(96, "class", "epos-leisezeile epos-pausl-kaeltezustand");
                        kb.AddContent(97, k.Zustand);
                        kb.CloseElement();
                        kb.AddMarkupContent(98, "\n                        ");
                        kb.AddContent(99, Wertzeile(Texte.KaeVolumen, Lit(k.VolumenL), "VolumenL"));
                        kb.AddMarkupContent(100, "\n                        ");
                        // Capacity and hours of mean load fall back to a dash when not available;
                        // otherwise they are shown with one decimal and their unit.
                        kb.AddContent(101, Wertzeile(Texte.KaeKapazitaet, k.KapazitaetKwh.HasValue ? Z(k.KapazitaetKwh.Value, "N1") + " kWh" : "—", "KapazitaetKwh"));
                        kb.AddMarkupContent(102, "\n                        ");
                        kb.AddContent(103, Wertzeile(Texte.KaeVorrat, k.StundenMittlererLast.HasValue ? Z(k.StundenMittlererLast.Value, "N1") + " h" : "—", "StundenMittlererLast"));
                        // Up to four optional text lines, in this order, are drawn, and empty ones
                        // are skipped so no blank paragraph appears.
                        foreach (var z in new[] { k.Spreizung, k.Waermeeintrag, k.Leistungen, k.Betrieb }.Where(x => x.Length > 0))
                        {
                            kb.OpenElement(104, "p");
                            kb.AddAttribute(105, "class", "epos-pausl-kaeltezeile");
                            kb.AddContent(106, z);
                            kb.CloseElement();
                        }
                    }));
                    b.CloseComponent();
                    // The neighbouring-stage list is drawn only when it has entries.
                    if (k.Nachbarstufen.Count > 0)
                    {
                        b.OpenComponent<Gruppenkopf>(107);
                        b.AddComponentParameter(108, "Titel", Texte.KaeNachbarstufen);
                        b.AddAttribute(109, "KindInhalt", (RenderFragment)(kb =>
                        {
                            kb.OpenElement(110, "ul");
                            kb.AddAttribute(111, "class", "epos-pausl-kaeltezone");
                            foreach (var z in k.Nachbarstufen)
                            {
                                kb.OpenElement(112, "li");
                                kb.AddContent(113, z);
                                kb.CloseElement();
                            }
                            kb.CloseElement();
                        }));
                        b.CloseComponent();
                    }
                    // A curve needs at least two points, so a single-point or empty series draws
                    // no chart.
                    if (k.Kurve.Count > 1)
                    {
                        b.OpenComponent<Gruppenkopf>(114);
                        b.AddComponentParameter(115, "Titel", Texte.KurveKaelteTitel);
                        b.AddAttribute(116, "KindInhalt", (RenderFragment)(kb =>
                        {
                            kb.OpenElement(117, "div");
                            kb.AddAttribute(118, "class", "epos-pausl-kurvenbild");
                            kb.AddAttribute(119, "data-kurve", "kaelte");
                            kb.OpenComponent<DiagrammSvg>(120);
                            // The chart model is built from the curve points with the cooling
                            // title and the power axis label; zoom and toolbar are turned off.
                            kb.AddComponentParameter(121, "Modell", Kurvenmodell(k.Kurve, Texte.KurveKaelteTitel, Texte.KurveAchseKaelteleistung));
                            kb.AddComponentParameter(122, "Kennung", "pausl-kaeltekurve");
                            kb.AddComponentParameter(123, "Bezeichnung", Texte.KurveKaelteTitel);
                            kb.AddComponentParameter(124, "OhneZoom", true);
                            kb.AddComponentParameter(125, "OhneLeiste", true);
                            kb.CloseComponent();
                            kb.CloseElement();
                        }));
                        b.CloseComponent();
                    }
                    // Result-level notes are shown as separate Hinweis banners after the chart.
                    foreach (var z in k.Hinweise)
                    {
                        b.OpenComponent<Warnbanner>(126);
                        b.AddComponentParameter(127, "Stufe", WarnStufe.Hinweis);
                        b.AddComponentParameter(128, "Text", z);
                        b.CloseComponent();
                    }
                    // The trial-run group exists only when a `Probelauf` service is available.
                    if (Dienste?.Probelauf is not null)
                    {
                        b.OpenComponent<Gruppenkopf>(129);
                        b.AddComponentParameter(130, "Titel", Texte.ProbelaufTitel);
                        b.AddAttribute(131, "KindInhalt", (RenderFragment)(kb =>
                        {
                            kb.OpenElement(132, "div");
                            kb.AddAttribute(133, "class", "epos-pausl-probelauf-leiste");
                            kb.OpenElement(134, "button");
                            kb.AddAttribute(135, "type", "button");
                            kb.AddAttribute(136, "class", "epos-knopf epos-pausl-probelauf-knopf");
                            // The button stays disabled while `_probelaufLaeuft` is set, which
                            // blocks a second start during a run.
                            kb.AddAttribute(137, "disabled", _probelaufLaeuft);
                            kb.AddAttribute(138, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ProbelaufStarten));
                            kb.AddContent(139, Texte.ProbelaufKnopf);
                            kb.CloseElement();
                            kb.CloseElement();
                            // The field is read once into a local, so the failure check and the
                            // figures below use the same result object.
                            var pl = _probelauf;
                            // A failed run shows only its error text; a successful run shows its
                            // figures; with no run yet, only the button is drawn.
                            if (pl is not null && !pl.Erfolg)
                            {
                                kb.OpenComponent<Warnbanner>(140);
                                kb.AddComponentParameter(141, "Stufe", WarnStufe.Fehler);
                                kb.AddComponentParameter(142, "Text", pl.Fehler);
                                kb.CloseComponent();
                            }
                            else if (pl is not null)
                            {
                                // Each figure row carries its own extra class from
                                // `ProbelaufKennzahlen` next to the base row class.
                                foreach (var z in ProbelaufKennzahlen(pl))
                                {
                                    kb.OpenElement(143, "div");
                                    kb.AddAttribute(144, "class", "epos-pausl-zeile " + z.Klasse);
                                    kb.OpenElement(145, "span");
                                    kb.AddAttribute(146, "class", "epos-pausl-beschriftung");
                                    kb.AddContent(147, z.Bezeichnung);
                                    kb.CloseElement();
                                    kb.AddMarkupContent(148, "\n                                        ");
                                    kb.OpenElement(149, "strong");
                                    kb.AddContent(150, z.Zahl);
                                    kb.CloseElement();
                                    kb.CloseElement();
                                }
                            }
                        }));
                        b.CloseComponent();
                    }
                    // Takeover is offered only for a positive volume; a zero, negative or missing
                    // volume shows no takeover group.
                    if (k.VolumenL is > 0)
                    {
                        // Both a positive volume and an `Uebernehmen` service are needed before
                        // the takeover controls appear.
                        if (Dienste?.Uebernehmen is not null)
                        {
                        b.OpenComponent<Gruppenkopf>(151);
                        b.AddComponentParameter(152, "Titel", Texte.GruppeUebernahme);
                        b.AddAttribute(153, "KindInhalt", (RenderFragment)(kb =>
                        {
                            // The catalog line appears only when `k.Katalog` has text.
                            if (k.Katalog.Length > 0)
                            {
                                kb.OpenElement(154, "p");
                                kb.AddAttribute(155, "class", "epos-leisezeile epos-pausl-kaeltekatalog");
                                kb.AddContent(156, k.Katalog);
                                kb.CloseElement();
                            }
                            kb.OpenElement(157, "div");
                            kb.AddAttribute(158, "class", "epos-pausl-kaelteuebernahme");
                            kb.OpenComponent<Schalter>(159);
                            kb.AddComponentParameter(160, "Bezeichnung", Texte.KaelteBetriebsfelder);
                            kb.AddComponentParameter(161, "Wert", _kaelteBetriebsfelder);
                            // The switch only stores its state in `_kaelteBetriebsfelder`; because
                            // the callback is bound to this component, the page re-renders after
                            // the change.
                            kb.AddComponentParameter(162, "WertChanged", EventCallback.Factory.Create<bool>(this, w => _kaelteBetriebsfelder = w));
                            kb.CloseComponent();
                            kb.AddMarkupContent(163, "\n                                ");
                            kb.OpenElement(164, "button");
                            kb.AddAttribute(165, "type", "button");
                            kb.AddAttribute(166, "class", "epos-knopf epos-knopf--primaer epos-pausl-kaelte-uebernehmen");
                            // Clicking runs `UebernehmenKaelte`, after the switch above has set
                            // `_kaelteBetriebsfelder`.
                            kb.AddAttribute(167, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UebernehmenKaelte));
                            kb.AddContent(168, Texte.KaelteUebernehmen);
                            kb.CloseElement();
                            kb.CloseElement();
                        }));
                        b.CloseComponent();
                        }
                    }
                    break;
            }
        // Closes the wrapper div in every case, including when `k` is null.
        b.CloseElement();
    };
}
