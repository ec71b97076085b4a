/*
 * Renders and edits the sorption data held in Wirt.Sorption, the host record shared with the
 * parent. When that data is null the block shows a hint and, if editable, a button that creates a
 * fresh record. Otherwise it shows selection and number fields, a quality row for the direct
 * medium, read-only lines, and a table of operating points. Every edit runs through Feld, which
 * writes into the shared object first and then raises Geaendert, so the parent always sees the
 * state already changed. The static helpers take data, choices and texts as arguments, so display
 * and checks can compute the same answers without a component instance.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Runtime.CompilerServices;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// V0.68 · Die Sorptionsgruppe als eigener Block: nie gepflegt ein Betätigen, gepflegt die Daten, die
/// Punkte und die Lesezeilen. Die Texte kommen von außen; der Block bleibt ohne FeatureResolver.
/// </summary>
public class SorptionGruppe : ComponentBase
{
    /// <summary>
    /// The quality typed into the direct-medium row lives only here, not in Wirt, until AusGue
    /// turns it into a burner efficiency; it is neither cleared after use nor kept if the component
    /// instance is recreated.
    /// </summary>
    private double? _gueEingabe;

    /// <summary>Die Rückfallzeile aus dem Abgleich – Bauart und Medium. Leer, wenn nichts zu melden ist.</summary>
    [Parameter] public string? Rueckfall { get; set; }

    /// <summary>V0.80 · Der Abgleich hat Daten geliefert, weicht aber vom Katalog ab – ein leiser Hinweis statt
    /// des Rückfalls, denn der Wert wird übernommen. Leer, wenn nichts abweicht.</summary>
    [Parameter] public string? Hinweis { get; set; }

    /// <summary>V0.92 · Die Wärmezahl aus dem Abgleich – bildet die Überblicksgüte ohne Erfassung.</summary>
    [Parameter] public double? Zeta { get; set; }

    /// <summary>V2.17 · Eine Lesezeile, die nach dem Abgleich steht – etwa welche Geltungsbereichsgrenze der
    /// Datenblattwert hält oder verfehlt. Die Erzeugergruppe reicht sie aus dem Abgleich unverändert weiter.</summary>
    [Parameter] public IReadOnlyList<string>? Nh3Zeilen { get; set; }

    /// <summary>Der Stand aus dem Eltern – Betätigung und Hinweise speisen den Wirt.</summary>
    [Parameter] public KaeltemaschineDaten Wirt { get; set; } = new();

    /// <summary>Wahlen und das an der Quelle gewonnene Bild der Sorptionsinformationen.</summary>
    [Parameter] public SorptionWahlen Wahlen { get; set; } = SorptionWahlen.Vorgabe;

    /// <summary>Die Texte der Sorptionsgruppe – die Mittel aus den Fixpunkten.</summary>
    [Parameter] public KaeltemaschineSorptionTexte Texte { get; set; } = new();

    /// <summary>V0.93 · Ob die Punktetabelle bearbeitbar ist. User-Sicht liest und drückt nur; Eingabe, Ergänzen
    /// und Entfernen lässt der Schalter los.</summary>
    [Parameter] public bool Bearbeitbar { get; set; } = true;

    /// <summary>Signalt, dass die Sorptionsdaten geändert wurden – der Wirt steht schon gesetzt.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Each call site carries its own fixed sequence number, which the Blazor diff uses to match
    /// frames between renders; keep the numbers unique and constant for their position when adding
    /// or moving elements.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-sorption-gruppe");
        // The handlers below capture this instance of the sorption data, so every edit writes into
        // the object that was current when the tree was built; replacing Wirt.Sorption takes
        // effect on the next render.
        var s = Wirt.Sorption;
        // No sorption data yet: only the empty hint, plus the capture button in editable mode.
        if (s is null)
        {
            b.OpenComponent<Herleitungszeile>(2);
            b.AddAttribute(3, "Text", Texte.OhneDaten);
            b.CloseComponent();
            // The read-only view gets no way to create data; it shows the hint alone.
            if (Bearbeitbar)
            {
                b.OpenElement(4, "div");
                b.AddAttribute(5, "class", "epos-leiste");
                b.OpenElement(6, "button");
                b.AddAttribute(7, "type", "button");
                b.AddAttribute(8, "class", "epos-knopf epos-sorption-erfassen");
                // Erfassen replaces Wirt.Sorption with a new record and resets the old
                // characteristic values before notifying the parent.
                b.AddAttribute(9, "onclick", EventCallback.Factory.Create(this, Erfassen));
                b.AddContent(10, Texte.Erfassen);
                b.CloseElement();
                b.CloseElement();
            }
        }
        else
        {
            b.OpenComponent<Herleitungszeile>(11);
            b.AddAttribute(12, "Text", Texte.HinweisEer);
            b.CloseComponent();
            b.AddMarkupContent(13, "\n        ");

            // The form grid receives all selection and number fields as one child fragment, built
            // with the same captured data object s.
            b.OpenComponent<Formularraster>(14);
            b.AddAttribute(15, "KindInhalt", (RenderFragment)((__b2) => {
                __b2.OpenComponent<Auswahlfeld>(16);
                __b2.AddAttribute(17, "Bezeichnung", Texte.LabelBauart);
                __b2.AddAttribute(18, "Eintraege", Eintraege(Texte.Bauarten));
                // The blocked design types are recomputed on every render from the release list in
                // Wahlen, so a changed Wahlen parameter updates the field at once.
                __b2.AddAttribute(19, "GesperrteEintraege", GesperrteBauarten);
                __b2.AddAttribute(20, "GesperrtHinweise", GesperrtHinweise(Texte.Bauarten, GesperrteBauarten));
                __b2.AddAttribute(21, "Auswahl", s.BauartIndex);
                // Design changes go through BauartSetzen inside Feld, so the medium and origin
                // corrections in BauartAnwenden happen before Geaendert reaches the parent.
                __b2.AddAttribute(22, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => Feld(() => BauartSetzen(s, w))));
                __b2.CloseComponent();
                __b2.AddMarkupContent(23, "\n                ");
                __b2.OpenComponent<Auswahlfeld>(24);
                __b2.AddAttribute(25, "Bezeichnung", Texte.LabelMedium);
                __b2.AddAttribute(26, "Eintraege", Eintraege(Texte.Medien));
                // GesperrteMedien is evaluated twice from the same state, once for the blocked set
                // and once for its hints, so both always name the same entries.
                __b2.AddAttribute(27, "GesperrteEintraege", GesperrteMedien(s));
                __b2.AddAttribute(28, "GesperrtHinweise", GesperrtHinweise(Texte.Medien, GesperrteMedien(s)));
                __b2.AddAttribute(29, "Auswahl", s.MediumIndex);
                __b2.AddAttribute(30, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => Feld(() => MediumSetzen(s, w))));
                __b2.CloseComponent();
                // The burner field appears only while the medium is Direkt; MediumSetzen fills or
                // clears the value when that condition changes.
                if (Direkt(s))
                {
                    __b2.OpenComponent<Zahlenfeld>(31);
                    __b2.AddAttribute(32, "Bezeichnung", Texte.LabelBrenner);
                    __b2.AddAttribute(33, "Feldname", Texte.LabelBrenner);
                    // The placeholder shows the default efficiency with two decimals in the
                    // current culture, e.g. 0.9 becomes "0,90" under a German culture; it is only
                    // a hint, not a stored value.
                    __b2.AddAttribute(34, "Platzhalter", Wahlen.BrennerVorgabe.ToString("0.00", CultureInfo.CurrentCulture));
                    __b2.AddAttribute(35, "Wert", s.BrennerWirkungsgrad);
                    // The entered value is stored as typed; nothing in this component limits it to
                    // a range.
                    __b2.AddAttribute(36, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.BrennerWirkungsgrad = w)));
                    __b2.CloseComponent();
                }
                // The nominal heat ratio typed here takes precedence over the one from the
                // comparison in ZetaVon, but only when it is greater than zero.
                __b2.OpenComponent<Zahlenfeld>(37);
                __b2.AddAttribute(38, "Bezeichnung", Texte.LabelZeta);
                __b2.AddAttribute(39, "Feldname", Texte.LabelZeta);
                __b2.AddAttribute(40, "Wert", s.NennZeta);
                __b2.AddAttribute(41, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.NennZeta = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(42, "\n                ");
                // Each nominal-point field writes exactly one property of s through Feld; values
                // are stored as entered, with no check against the other fields in this component.
                __b2.OpenComponent<Zahlenfeld>(43);
                __b2.AddAttribute(44, "Bezeichnung", Texte.LabelNennAntrieb);
                __b2.AddAttribute(45, "Feldname", Texte.LabelNennAntrieb);
                __b2.AddAttribute(46, "Einheit", Texte.EinheitGradC);
                __b2.AddAttribute(47, "Wert", s.NennAntrieb);
                __b2.AddAttribute(48, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.NennAntrieb = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(49, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(50);
                __b2.AddAttribute(51, "Bezeichnung", Texte.LabelNennAntriebSpreizung);
                __b2.AddAttribute(52, "Feldname", Texte.LabelNennAntriebSpreizung);
                __b2.AddAttribute(53, "Einheit", Texte.EinheitK);
                __b2.AddAttribute(54, "Wert", s.NennAntriebSpreizung);
                __b2.AddAttribute(55, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.NennAntriebSpreizung = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(56, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(57);
                __b2.AddAttribute(58, "Bezeichnung", Texte.LabelNennKuehlwasser);
                __b2.AddAttribute(59, "Feldname", Texte.LabelNennKuehlwasser);
                __b2.AddAttribute(60, "Einheit", Texte.EinheitGradC);
                __b2.AddAttribute(61, "Wert", s.NennKuehlwasser);
                __b2.AddAttribute(62, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.NennKuehlwasser = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(63, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(64);
                __b2.AddAttribute(65, "Bezeichnung", Texte.LabelNennKuehlwasserSpreizung);
                __b2.AddAttribute(66, "Feldname", Texte.LabelNennKuehlwasserSpreizung);
                __b2.AddAttribute(67, "Einheit", Texte.EinheitK);
                __b2.AddAttribute(68, "Wert", s.NennKuehlwasserSpreizung);
                __b2.AddAttribute(69, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.NennKuehlwasserSpreizung = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(70, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(71);
                __b2.AddAttribute(72, "Bezeichnung", Texte.LabelNennKaltwasser);
                __b2.AddAttribute(73, "Feldname", Texte.LabelNennKaltwasser);
                __b2.AddAttribute(74, "Einheit", Texte.EinheitGradC);
                __b2.AddAttribute(75, "Wert", s.NennKaltwasser);
                __b2.AddAttribute(76, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.NennKaltwasser = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(77, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(78);
                __b2.AddAttribute(79, "Bezeichnung", Texte.LabelNennKaltwasserSpreizung);
                __b2.AddAttribute(80, "Feldname", Texte.LabelNennKaltwasserSpreizung);
                __b2.AddAttribute(81, "Einheit", Texte.EinheitK);
                __b2.AddAttribute(82, "Wert", s.NennKaltwasserSpreizung);
                __b2.AddAttribute(83, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.NennKaltwasserSpreizung = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(84, "\n                ");
                // The min and max drive and cooling-water temperatures are separate fields;
                // nothing here enforces that a minimum stays below its maximum.
                __b2.OpenComponent<Zahlenfeld>(85);
                __b2.AddAttribute(86, "Bezeichnung", Texte.LabelAntriebMin);
                __b2.AddAttribute(87, "Feldname", Texte.LabelAntriebMin);
                __b2.AddAttribute(88, "Einheit", Texte.EinheitGradC);
                __b2.AddAttribute(89, "Wert", s.AntriebMin);
                __b2.AddAttribute(90, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.AntriebMin = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(91, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(92);
                __b2.AddAttribute(93, "Bezeichnung", Texte.LabelAntriebMax);
                __b2.AddAttribute(94, "Feldname", Texte.LabelAntriebMax);
                __b2.AddAttribute(95, "Einheit", Texte.EinheitGradC);
                __b2.AddAttribute(96, "Wert", s.AntriebMax);
                __b2.AddAttribute(97, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.AntriebMax = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(98, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(99);
                __b2.AddAttribute(100, "Bezeichnung", Texte.LabelKuehlwasserMin);
                __b2.AddAttribute(101, "Feldname", Texte.LabelKuehlwasserMin);
                __b2.AddAttribute(102, "Einheit", Texte.EinheitGradC);
                __b2.AddAttribute(103, "Wert", s.KuehlwasserMin);
                __b2.AddAttribute(104, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.KuehlwasserMin = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(105, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(106);
                __b2.AddAttribute(107, "Bezeichnung", Texte.LabelKuehlwasserMax);
                __b2.AddAttribute(108, "Feldname", Texte.LabelKuehlwasserMax);
                __b2.AddAttribute(109, "Einheit", Texte.EinheitGradC);
                __b2.AddAttribute(110, "Wert", s.KuehlwasserMax);
                __b2.AddAttribute(111, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.KuehlwasserMax = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(112, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(113);
                __b2.AddAttribute(114, "Bezeichnung", Texte.LabelHilfsstrom);
                __b2.AddAttribute(115, "Feldname", Texte.LabelHilfsstrom);
                __b2.AddAttribute(116, "Einheit", Texte.EinheitKw);
                __b2.AddAttribute(117, "Wert", s.Hilfsstrom);
                __b2.AddAttribute(118, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.Hilfsstrom = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(119, "\n                ");
                __b2.OpenComponent<Zahlenfeld>(120);
                __b2.AddAttribute(121, "Bezeichnung", Texte.LabelAnfahrverlust);
                __b2.AddAttribute(122, "Feldname", Texte.LabelAnfahrverlust);
                __b2.AddAttribute(123, "Einheit", Texte.EinheitKwh);
                __b2.AddAttribute(124, "Wert", s.Anfahrverlust);
                __b2.AddAttribute(125, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => s.Anfahrverlust = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(126, "\n                ");
                // Minimum run time is an integer field, so the callback carries int? rather than
                // double?.
                __b2.OpenComponent<Ganzzahlfeld>(127);
                __b2.AddAttribute(128, "Bezeichnung", Texte.LabelMindestlaufzeit);
                __b2.AddAttribute(129, "Feldname", Texte.LabelMindestlaufzeit);
                __b2.AddAttribute(130, "Einheit", Texte.EinheitMin);
                __b2.AddAttribute(131, "Wert", s.Mindestlaufzeit);
                __b2.AddAttribute(132, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Feld(() => s.Mindestlaufzeit = w)));
                __b2.CloseComponent();
                __b2.AddMarkupContent(133, "\n                ");
// Unlike design type and medium, blocked origins get a single shared reason,
// Texte.Nh3OhneTypkennfeld, instead of the generic not-released text.
__b2.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(134);
                __b2.AddComponentParameter(135, "Bezeichnung", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelHerkunft));
                __b2.AddComponentParameter(136, "Eintraege", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int Wert, string Titel)>>(Eintraege(Texte.Herkuenfte)));
                __b2.AddComponentParameter(137, "GesperrteEintraege", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyCollection<int>>(GesperrteHerkuenfte(s, Wahlen)));
                // GesperrteHerkuenfte is called again here so the hint keys match the blocked set
                // exactly; both come from the same state and Wahlen.
                __b2.AddComponentParameter(138, "GesperrtHinweise", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyDictionary<int, string>>(GesperrteHerkuenfte(s, Wahlen).ToDictionary(i => i, _ => Texte.Nh3OhneTypkennfeld)));
                __b2.AddComponentParameter(139, "Auswahl", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(s.HerkunftIndex));
                // The origin is written directly with no follow-up correction; the blocked entries
                // above are the only guard in this field.
                __b2.AddComponentParameter(140, "AuswahlChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, w => Feld(() => s.HerkunftIndex = w))));
                __b2.CloseComponent();
            }));
            b.CloseComponent();
            // The quality block for the direct medium sits outside the form grid, after it.
            if (Direkt(s))
            {
                b.OpenElement(141, "div");
                b.AddAttribute(142, "class", "epos-sorption-gue");
                // GueZeile returns the missing-ratio hint, the computed quality, or null when no
                // efficiency exists; only the null case suppresses the line.
                var gue = GueZeile(s, Zeta, Texte);
                if (gue is not null)
                {
                    b.OpenComponent<Herleitungszeile>(143);
                    b.AddAttribute(144, "Text", gue);
                    b.CloseComponent();
                }
                // Deriving the efficiency from a quality is an edit, so the input row and button
                // exist only in editable mode.
                if (Bearbeitbar)
                {
                    b.OpenElement(145, "div");
                    b.AddAttribute(146, "class", "epos-leiste epos-sorption-aus-gue");
                    b.OpenComponent<Zahlenfeld>(147);
                    b.AddAttribute(148, "Bezeichnung", Texte.LabelGueEingabe);
                    b.AddAttribute(149, "Feldname", Texte.LabelGueEingabe);
                    b.AddAttribute(150, "Wert", _gueEingabe);
                    // This field writes only the local _gueEingabe and does not call Feld, so the
                    // parent is not notified; the callback targets this component, which
                    // re-renders itself and refreshes the button's disabled state.
                    b.AddAttribute(151, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _gueEingabe = w));
                    b.CloseComponent();
                    b.AddMarkupContent(152, "\n                        ");
                    b.OpenElement(153, "button");
                    b.AddAttribute(154, "type", "button");
                    b.AddAttribute(155, "class", "epos-knopf epos-sorption-aus-gue-knopf");
                    // The button stays disabled unless both the typed quality and the effective
                    // heat ratio are positive; a quality of 0 or a missing ratio keeps it
                    // inactive, matching the guard inside AusGue.
                    b.AddAttribute(156, "disabled", !(_gueEingabe is > 0 && ZetaVon(s, Zeta) is > 0));
                    // AusGue reads _gueEingabe when clicked, not when rendered, so the latest
                    // typed value is used.
                    b.AddAttribute(157, "onclick", EventCallback.Factory.Create(this, () => AusGue(s)));
                    b.AddContent(158, Texte.AusGue);
                    b.CloseElement();
                    b.CloseElement();
                }
                b.CloseElement();
            }
            // The two-stage hint depends only on the design index matching
            // Wahlen.BauartZweistufig; a null index never matches.
            if (s.BauartIndex is { } bauart && bauart == Wahlen.BauartZweistufig)
            {
                b.OpenElement(159, "div");
                b.AddAttribute(160, "class", "epos-sorption-zweistufig");
                b.OpenComponent<Herleitungszeile>(161);
                b.AddAttribute(162, "Text", Texte.HinweisZweistufig);
                b.CloseComponent();
                b.CloseElement();
            }
            // The deviation hint is a quiet banner at Hinweis level and appears only when the
            // parent passes a non-empty text.
            if (!string.IsNullOrEmpty(Hinweis))
            {
                b.OpenElement(163, "div");
                b.AddAttribute(164, "class", "epos-sorption-hinweis");
                b.OpenComponent<Warnbanner>(165);
                b.AddAttribute(166, "Stufe", WarnStufe.Hinweis);
                b.AddAttribute(167, "Text", Hinweis);
                b.CloseComponent();
                b.CloseElement();
            }
            // The read-only lines come from the static Lesezeilen, so this display and any caller
            // outside the block build identical lines from the same inputs.
            foreach (var zeile in Lesezeilen(s, Rueckfall, Wahlen, Texte))
            {
                b.OpenElement(168, "div");
                b.AddAttribute(169, "class", "epos-sorption-lesezeile");
                b.OpenComponent<Herleitungszeile>(170);
                b.AddAttribute(171, "Text", zeile);
                b.CloseComponent();
                b.CloseElement();
            }
            // The ammonia lines handed down by the parent appear only for an ammonia design; a
            // null list counts as empty.
            if (Wahlen.IstNh3(s.BauartIndex))
            {
                foreach (var zeile in Nh3Zeilen ?? [])
                {
                    b.OpenElement(172, "div");
                    b.AddAttribute(173, "class", "epos-sorption-lesezeile epos-sorption-nh3");
                    b.OpenComponent<Herleitungszeile>(174);
                    b.AddAttribute(175, "Text", zeile);
                    b.CloseComponent();
                    b.CloseElement();
                }
            }
            // Spalten yields six headers, and Spaltenmass has six tracks: five equal value columns
            // and an auto-sized one for the action buttons.
            b.OpenComponent<Zeilenraster>(176);
            b.AddAttribute(177, "Bezeichnung", Texte.Punkte);
            b.AddAttribute(178, "Spalten", Spalten(s));
            b.AddAttribute(179, "Spaltenmass", "minmax(0, 1fr) minmax(0, 1fr) minmax(0, 1fr) minmax(0, 1fr) minmax(0, 1fr) auto");
            b.AddAttribute(180, "KindInhalt", (RenderFragment)(__b2 =>
            {
                // The loop copies the counter into i because a C# for-loop variable is shared
                // across iterations; without the copy every remove handler would see the final
                // counter value.
                for (var __i = 0; __i < s.Punkte.Count; __i++)
                {
                    var i = __i;
                    var p = s.Punkte[i];
                    // The row label uses a one-based number, so the point at index 0 is formatted
                    // with 1 in Texte.Punkt.
                    var kuerzel = string.Format(CultureInfo.CurrentCulture, Texte.Punkt, i + 1);

                    __b2.OpenElement(181, "div");
                    __b2.AddAttribute(182, "class", "epos-zr-zeile epos-sorption-punkt");
                    __b2.AddAttribute(183, "role", "row");
                    // Keying the row by the point object lets Blazor drop the correct row when a
                    // point is removed, instead of shifting input state onto the neighbouring
                    // rows.
                    __b2.SetKey(p);
                    __b2.OpenElement(184, "div");
                    __b2.AddAttribute(185, "class", "epos-zr-zelle");
                    __b2.AddAttribute(186, "role", "cell");
                    __b2.OpenComponent<Zahlenfeld>(187);
                    __b2.AddAttribute(188, "Wert", p.Antrieb);
                    __b2.AddAttribute(189, "Titel", kuerzel + " – " + Texte.SpalteAntrieb);
                    __b2.AddAttribute(190, "Feldname", kuerzel + " – " + Texte.SpalteAntrieb);
                    // The cell writes into the point object p, which is the same instance held in
                    // s.Punkte, so the shared data changes directly.
                    __b2.AddAttribute(191, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => p.Antrieb = w)));
                    __b2.CloseComponent();
                    __b2.CloseElement();
                    __b2.AddMarkupContent(192, "\n                        ");
                    __b2.OpenElement(193, "div");
                    __b2.AddAttribute(194, "class", "epos-zr-zelle");
                    __b2.AddAttribute(195, "role", "cell");
                    __b2.OpenComponent<Zahlenfeld>(196);
                    __b2.AddAttribute(197, "Wert", p.Kuehlwasser);
                    __b2.AddAttribute(198, "Titel", kuerzel + " – " + Texte.SpalteKuehlwasser);
                    __b2.AddAttribute(199, "Feldname", kuerzel + " – " + Texte.SpalteKuehlwasser);
                    __b2.AddAttribute(200, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => p.Kuehlwasser = w)));
                    __b2.CloseComponent();
                    __b2.CloseElement();
                    __b2.AddMarkupContent(201, "\n                        ");
                    __b2.OpenElement(202, "div");
                    __b2.AddAttribute(203, "class", "epos-zr-zelle");
                    __b2.AddAttribute(204, "role", "cell");
                    __b2.OpenComponent<Zahlenfeld>(205);
                    __b2.AddAttribute(206, "Wert", p.Kaltwasser);
                    __b2.AddAttribute(207, "Titel", kuerzel + " – " + Texte.SpalteKaltwasser);
                    __b2.AddAttribute(208, "Feldname", kuerzel + " – " + Texte.SpalteKaltwasser);
                    __b2.AddAttribute(209, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => p.Kaltwasser = w)));
                    __b2.CloseComponent();
                    __b2.CloseElement();
                    __b2.AddMarkupContent(210, "\n                        ");
                    __b2.OpenElement(211, "div");
                    __b2.AddAttribute(212, "class", "epos-zr-zelle");
                    __b2.AddAttribute(213, "role", "cell");
                    __b2.OpenComponent<Zahlenfeld>(214);
                    __b2.AddAttribute(215, "Wert", p.Kaelte);
                    __b2.AddAttribute(216, "Titel", kuerzel + " – " + Texte.SpalteKaelte);
                    __b2.AddAttribute(217, "Feldname", kuerzel + " – " + Texte.SpalteKaelte);
                    __b2.AddAttribute(218, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => p.Kaelte = w)));
                    __b2.CloseComponent();
                    __b2.CloseElement();
                    __b2.AddMarkupContent(219, "\n                        ");
                    __b2.OpenElement(220, "div");
                    __b2.AddAttribute(221, "class", "epos-zr-zelle");
                    __b2.AddAttribute(222, "role", "cell");
                    __b2.OpenComponent<Zahlenfeld>(223);
                    __b2.AddAttribute(224, "Wert", p.Antriebswaerme);
                    __b2.AddAttribute(225, "Titel", kuerzel + " – " + Texte.SpalteAntriebswaerme);
                    __b2.AddAttribute(226, "Feldname", kuerzel + " – " + Texte.SpalteAntriebswaerme);
                    __b2.AddAttribute(227, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(() => p.Antriebswaerme = w)));
                    __b2.CloseComponent();
                    __b2.CloseElement();
                    __b2.AddMarkupContent(228, "\n                        ");
                    __b2.OpenElement(229, "div");
                    __b2.AddAttribute(230, "class", "epos-zr-zelle");
                    __b2.AddAttribute(231, "role", "cell");
                    __b2.OpenElement(232, "span");
                    __b2.AddAttribute(233, "class", "epos-zr-aktionen");
                    // In read-only mode the action cell and its span are still rendered empty, so
                    // the grid keeps its six columns.
                    if (Bearbeitbar)
                    {
                    __b2.OpenElement(234, "button");
                    __b2.AddAttribute(235, "type", "button");
                    __b2.AddAttribute(236, "class", "epos-knopf epos-zr-knopf");
                    __b2.AddAttribute(237, "title", Texte.PunktEntfernen);
                    __b2.AddAttribute(238, "aria-label", kuerzel + " – " + Texte.PunktEntfernen);
                    // RemoveAt uses the index captured at this render; the re-render after
                    // Geaendert rebuilds the rows with fresh indices.
                    __b2.AddAttribute(239, "onclick", EventCallback.Factory.Create(this, () => Feld(() => s.Punkte.RemoveAt(i))));
                    // The cross glyph is hidden from assistive technology; the aria-label above
                    // gives the button its accessible name per point.
                    __b2.AddMarkupContent(240, "<span aria-hidden=\"true\">✕</span>");
                    __b2.CloseElement();
                    }
                    __b2.CloseElement();
                    __b2.CloseElement();
                    __b2.CloseElement();
                }
            }));
            // The closing row follows the point rows and holds the empty hint and the add button.
            b.AddAttribute(241, "AbschlussZeile", (RenderFragment)(__b2 =>
            {
                __b2.OpenElement(242, "div");
                __b2.AddAttribute(243, "class", "epos-zr-neuzeile epos-sorption-punkt-neu");
                __b2.AddAttribute(244, "role", "row");
                // The empty hint appears only with no points; the add button is rendered only
                // when Bearbeitbar is true.
                if (s.Punkte.Count == 0)
                {
                    __b2.OpenElement(245, "p");
                    __b2.AddAttribute(246, "class", "epos-leisezeile");
                    __b2.AddContent(247, Texte.PunkteLeer);
                    __b2.CloseElement();
                }
                if (Bearbeitbar)
                {
                __b2.OpenElement(248, "button");
                __b2.AddAttribute(249, "type", "button");
                __b2.AddAttribute(250, "class", "epos-textknopf");
                // A new point starts as an empty SorptionPunktDaten with no values set, and the
                // change is reported like any other edit.
                __b2.AddAttribute(251, "onclick", EventCallback.Factory.Create(this, () => Feld(() => s.Punkte.Add(new SorptionPunktDaten()))));
                __b2.AddContent(252, Texte.PunktNeu);
                __b2.CloseElement();
                }

                __b2.CloseElement();
            }));
            b.CloseComponent();
            // Removing the whole sorption block is offered only in editable mode.
            if (Bearbeitbar)
            {
                b.OpenElement(253, "div");
                b.AddAttribute(254, "class", "epos-leiste");
                b.OpenElement(255, "button");
                b.AddAttribute(256, "type", "button");
                b.AddAttribute(257, "class", "epos-knopf epos-sorption-entfernen");
                b.AddAttribute(258, "onclick", EventCallback.Factory.Create(this, Entfernen));
                b.AddContent(259, Texte.Entfernen);
                b.CloseElement();
                b.CloseElement();
            }
        }
        // Closes the outer container opened at the start, for both the empty branch and the data
        // branch.
        b.CloseElement();
    }

    // --- Ablage -------------------------------------------------------------------------------------------

    /// <summary>Die Spalten mit ihrer Einheit; die letzte bleibt leer für die Knöpfe.</summary>
    private IReadOnlyList<string> Spalten(KaeltemaschineSorptionDaten s) => [
        $"{Texte.SpalteAntrieb} [{Texte.EinheitGradC}]",
        $"{Texte.SpalteKuehlwasser} [{Texte.EinheitGradC}]",
        $"{(Wahlen.IstNh3(s.BauartIndex) ? Texte.SpalteSole : Texte.SpalteKaltwasser)} [{Texte.EinheitGradC}]",
        $"{Texte.SpalteKaelte} [{Texte.EinheitKw}]",
        $"{Texte.SpalteAntriebswaerme} [{Texte.EinheitKw}]",
        ""];

    /// <summary>Bauarten, die die Freigabeliste nicht führt.</summary>
    private IReadOnlyCollection<int> GesperrteBauarten =>
        Enumerable.Range(0, Texte.Bauarten.Count).Where(i => !Wahlen.FreigegebeneBauarten.Contains(i)).ToList();

    /// <summary>Medien, die die Freigabeliste nicht führt – oder <c>Direkt</c> bei falscher Bauart.</summary>
    private IReadOnlyCollection<int> GesperrteMedien(KaeltemaschineSorptionDaten s) =>
        Enumerable.Range(0, Texte.Medien.Count).Where(i =>
        {
            // An index missing from the release list is blocked whatever the design type is.
            if (!Wahlen.FreigegebeneMedien.Contains(i)) { return true; }
            // Direkt is blocked when it is not the current medium and the design type is missing
            // or not in DirektBauarten; a medium already set to Direkt stays selectable so the
            // field does not show its own value as blocked.
            if (i == Wahlen.MediumDirekt
                && s.MediumIndex != Wahlen.MediumDirekt
                && (s.BauartIndex is not { } b
                    || !Wahlen.DirektBauarten.Contains(b)))
            {
                // Example: with no design type chosen and the default medium set, the Direkt entry
                // is blocked.
                return true; // ungeeignet für die gewählte Bauart
            }
            // Every other released medium is free.
            return false;
        }).ToList();

    /// <summary>Ob gerade <c>Direkt</c> gepflegt ist – das zeigt das Feld Wirkungsgrad und die Gütezeile.</summary>
    private bool Direkt(KaeltemaschineSorptionDaten s) => s.MediumIndex == Wahlen.MediumDirekt;

    /// <summary>Die Wärmezahl für die Lesezeilen und für die Güte: der Wert im Block, sonst der aus dem
    /// Abgleich – damit ist auch eine frisch erfasste Baureihe mit Typkennfeld sofort einrechenbar.</summary>
    public static double? ZetaVon(KaeltemaschineSorptionDaten s, double? zeta) =>
        s.NennZeta is > 0 ? s.NennZeta : zeta is > 0 ? zeta : null;

    /// <summary>V0.92 · Die Überblickszeile für <c>Direkt</c>: ohne Wärmezahl der Hinweis, sonst die Rechnung –
    /// das Ergebnis nach der Anzeigegenauigkeit, der Rechengang am vollen Wert. <c>null</c>, solange der Wirkungsgrad fehlt.</summary>
    public static string? GueZeile(KaeltemaschineSorptionDaten s, double? zeta, KaeltemaschineSorptionTexte texte)
    {
        // The block's own positive heat ratio wins; otherwise the positive one from the comparison
        // is used, otherwise null.
        var z = ZetaVon(s, zeta);
        // The ratio is checked before the efficiency, so a missing ratio yields the hint text even
        // when the efficiency is also missing.
        if (z is null) { return texte.GueOhneZeta; }
        // A null, zero or negative efficiency yields null, and the render then skips the line.
        if (s.BrennerWirkungsgrad is not > 0) { return null; }
        // The quality is ratio times efficiency, e.g. 0.7 × 0.9 = 0.63, formatted with at most
        // three decimals as "0.63" or "0,63" depending on culture.
        return string.Format(CultureInfo.CurrentCulture, texte.GueNenn,
            (z.Value * s.BrennerWirkungsgrad!.Value).ToString("0.###", CultureInfo.CurrentCulture));
    }

    /// <summary>Leitet den Brennerwirkungsgrad aus der eingegebenen Güte und der Wärmezahl her, auf vier
    /// Stellen gerundet. Ohne positive Güte und Wärmezahl geschieht nichts.</summary>
    private Task AusGue(KaeltemaschineSorptionDaten s) =>
        _gueEingabe is > 0 && ZetaVon(s, Zeta) is { } z
            ? Feld(() => s.BrennerWirkungsgrad = Math.Round(_gueEingabe!.Value / z, 4))
            : Task.CompletedTask;

    /// <summary>Bauartwahl des Dialogs – reicht mit den Wahlen an <see cref="BauartAnwenden"/> weiter.</summary>
    private void BauartSetzen(KaeltemaschineSorptionDaten s, int? w) => BauartAnwenden(s, w, Wahlen);

    /// <summary>Der reine Kern der Bauartwahl: setzt die Bauart, fällt bei ungeeigneter Bauart von <c>Direkt</c>
    /// auf das Vorgabemedium zurück und ersetzt bei Ammoniak eine gesperrte Herkunft durch das Datenblatt.</summary>
    public static void BauartAnwenden(KaeltemaschineSorptionDaten s, int? w, SorptionWahlen wahlen)
    {
        // The design type is set first because both checks below judge the new value w, not the
        // old one.
        s.BauartIndex = w;
        // Direkt needs a suitable design type; a null w or one outside DirektBauarten sends the
        // medium back to MediumVorgabe.
        if (s.MediumIndex == wahlen.MediumDirekt
            && (w is not { } b || !wahlen.DirektBauarten.Contains(b)))
        {
            // Direkt nur bei geeigneten Bauarten.
            s.MediumIndex = wahlen.MediumVorgabe;
            // The efficiency belongs only to Direkt, so it is cleared together with the fallback;
            // MediumSetzen follows the same rule.
            s.BrennerWirkungsgrad = null;
        }
        // Only for an ammonia design: an origin in the ammonia blocked set is replaced, while a
        // null origin is left as it is.
        if (wahlen.IstNh3(w) && s.HerkunftIndex is { } h && wahlen.Nh3GesperrteHerkuenfte.Contains(h))
        {
            // The data-sheet origin is the replacement, so after this call an ammonia design never
            // holds a blocked origin.
            s.HerkunftIndex = wahlen.HerkunftDatenblatt; // die andere Herkunft ist für Ammoniak dicht
        }
    }

    /// <summary>Die Herkunft, die Ammoniak verbietet – für Liste, Hinweis und Prüfung dieselbe, damit
    /// die drei nie auseinanderlaufen.</summary>
    public static IReadOnlyCollection<int> GesperrteHerkuenfte(KaeltemaschineSorptionDaten s, SorptionWahlen wahlen) =>
        wahlen.IstNh3(s.BauartIndex)
            ? wahlen.Nh3GesperrteHerkuenfte.Where(h => h != s.HerkunftIndex).ToList()
            : Array.Empty<int>();

    /// <summary>V2.17 · Die Ammoniak-Pflicht: die Punkte, ihre Anzahl und die je Größe verschiedenen
    /// Werte – für die Anzeige und die Prüfung derselben Antwort.</summary>
    public static (int Punkte, int Antrieb, int Kuehlwasser, int Kaltwasser, bool Erfuellt) Nh3Pflicht(
        KaeltemaschineSorptionDaten s, SorptionWahlen wahlen)
    {
        // Only points with all three temperatures count toward the distinct values, while the
        // point count uses every point, incomplete ones included.
        var mehrwertig = s.Punkte
            .Where(p => p.Antrieb is { } && p.Kuehlwasser is { } && p.Kaltwasser is { }).ToList();
        // Distinct compares doubles exactly, so 80 and 80.0001 count as two drive temperatures.
        var antrieb = mehrwertig.Select(p => p.Antrieb!.Value).Distinct().Count();
        var kuehl = mehrwertig.Select(p => p.Kuehlwasser!.Value).Distinct().Count();
        var kalt = mehrwertig.Select(p => p.Kaltwasser!.Value).Distinct().Count();
        // Example: three complete points with chilled water 5, 5 and 5 give kalt = 1, so the
        // requirement fails however many points exist; each of the three values needs at least two
        // distinct entries and the count must reach Nh3Mindestpunkte.
        return (s.Punkte.Count, antrieb, kuehl, kalt,
            s.Punkte.Count >= wahlen.Nh3Mindestpunkte && antrieb >= 2 && kuehl >= 2 && kalt >= 2);
    }

    /// <summary>Mediumwahl: Medium setzen; bei <c>Direkt</c> den Brennerwirkungsgrad vorbelegen, sonst verwerfen.</summary>
    private void MediumSetzen(KaeltemaschineSorptionDaten s, int? w)
    {
        // The medium is set before Direkt(s) is evaluated, so the next line judges the new medium.
        s.MediumIndex = w;
        // Switching to Direkt keeps an existing efficiency or fills in BrennerVorgabe; any other
        // medium, including null, clears it.
        s.BrennerWirkungsgrad = Direkt(s) ? s.BrennerWirkungsgrad ?? Wahlen.BrennerVorgabe : null;
    }

    /// <summary>Die für die User nicht freizugebenden Eintraege – je mit dem Grund.</summary>
    private IReadOnlyDictionary<int, string> GesperrtHinweise(IReadOnlyList<string> texte, IReadOnlyCollection<int> gesperrt) =>
        gesperrt.ToDictionary(i => i, i => string
            .Format(System.Globalization.CultureInfo.CurrentCulture, Texte.NichtFreigegeben, texte[i]));

    /// <summary>
    /// Each text becomes an entry whose value is its list position, so stored indices such as
    /// BauartIndex point into these lists, and reordering a text list changes what existing data
    /// means.
    /// </summary>
    private static IReadOnlyList<(int Wert, string Titel)> Eintraege(IReadOnlyList<string> texte) =>
        texte.Select((t, i) => (i, t)).ToList();

    /// <summary>Die Lesezeilen der Sorptionsgruppe – Rückfall, Güte, Parameter sowie die Zähler für
    /// Adsorption und Ammoniak. <c>public static</c>, damit sie auch ohne den Block gebildet werden können.</summary>
    public static IReadOnlyList<string> Lesezeilen(KaeltemaschineSorptionDaten s, string? rueckfall, SorptionWahlen wahlen, KaeltemaschineSorptionTexte texte)
    {
        // The order of additions here is the order in which the lines are displayed.
        var zeilen = new List<string>();
        // A null design type counts as neither adsorption nor, as far as IstNh3 decides, ammonia.
        var adsorption = s.BauartIndex is { } b && wahlen.AdsorptionBauarten.Contains(b);
        var nh3 = wahlen.IstNh3(s.BauartIndex);
        // The fallback line appears only for designs that are neither adsorption nor ammonia,
        // while no characteristic parameters are maintained, and only when the caller passes
        // non-empty text.
        if (!adsorption && !nh3 && !s.ParameterGepflegt && !string.IsNullOrEmpty(rueckfall))
        {
            zeilen.Add(rueckfall);
        }
        // A stored quality is shown with one to three decimals, e.g. 0.6 as "0.6" and 0.6234 as
        // "0.623".
        if (s.Guete is { } g)
        {
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, texte.Guete, g.ToString("0.0##", CultureInfo.CurrentCulture)));
        }
        // This relies on ParameterGepflegt implying that KennlinieA and KennlinieE are both set;
        // the null-forgiving access would throw otherwise.
        if (s.ParameterGepflegt)
        {
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, texte.Parameter,
                s.KennlinieA!.Value.ToString("0.###", CultureInfo.CurrentCulture),
                s.KennlinieE!.Value.ToString("0.###", CultureInfo.CurrentCulture)));
        }
        // For adsorption the counter line shows only while the point count is below
        // AdsorptionMindestpunkte and disappears once the minimum is reached.
        if (adsorption && s.Punkte.Count < wahlen.AdsorptionMindestpunkte)
        {
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, texte.AdsorptionZaehler, s.Punkte.Count));
        }
        // For ammonia the counter appears only while Nh3Pflicht is unmet, but the binding line
        // Nh3Bindung is added every time.
        if (nh3)
        {
            var (punkte, antrieb, kuehl, kalt, erfuellt) = Nh3Pflicht(s, wahlen);
            if (!erfuellt)
            {
                zeilen.Add(string.Format(CultureInfo.CurrentCulture, texte.Nh3Zaehler,
                    punkte, wahlen.Nh3Mindestpunkte, antrieb, kuehl, kalt));
            }
            zeilen.Add(texte.Nh3Bindung);
        }
        return zeilen;
    }

    /// <summary>Die Werte des Stammblatts für das Sorptionprofil.</summary>
    public static IReadOnlyList<Stammblattwert> Werte(KaeltemaschineSorptionDaten? s, KaeltemaschineSorptionTexte t)
    {
        // A missing value becomes an empty cell rather than a zero.
        string Z(double? v) => v?.ToString("0.###", CultureInfo.CurrentCulture) ?? "";
        // An index that is null, negative or past the end of the list yields an empty label
        // instead of throwing.
        string L(IReadOnlyList<string> liste, int? i) => i is { } n && n >= 0 && n < liste.Count ? liste[n] : "";
        // Without data the sheet holds a single row with the group title and the no-data text;
        // otherwise one row per listed field plus the point count.
        return s is null ? [new(t.Gruppe, t.OhneDaten, "")] : (IReadOnlyList<Stammblattwert>)[
            new(t.LabelBauart, L(t.Bauarten, s.BauartIndex), ""),
            new(t.LabelMedium, L(t.Medien, s.MediumIndex), ""),
            new(t.LabelBrenner, Z(s.BrennerWirkungsgrad), ""),
            new(t.LabelZeta, Z(s.NennZeta), ""),
            new(t.LabelNennAntrieb, Z(s.NennAntrieb), t.EinheitGradC),
            new(t.LabelNennKuehlwasser, Z(s.NennKuehlwasser), t.EinheitGradC),
            new(t.LabelNennKaltwasser, Z(s.NennKaltwasser), t.EinheitGradC),
            new(t.LabelAntriebMin, Z(s.AntriebMin), t.EinheitGradC),
            new(t.LabelAntriebMax, Z(s.AntriebMax), t.EinheitGradC),
            new(t.LabelKuehlwasserMin, Z(s.KuehlwasserMin), t.EinheitGradC),
            new(t.LabelKuehlwasserMax, Z(s.KuehlwasserMax), t.EinheitGradC),
            new(t.LabelHilfsstrom, Z(s.Hilfsstrom), t.EinheitKw),
            new(t.LabelHerkunft, L(t.Herkuenfte, s.HerkunftIndex), ""),
            new(t.Punkte, s.Punkte.Count.ToString(CultureInfo.CurrentCulture), ""),
        ];
    }

    // V0.68 · die Werte liegen schon im Stand (Wirt.Sorption); der EventCallback meldet die Änderung
    // nach oben, der Dialog steuert den Rest.
    private Task Feld(Action schreiben) { schreiben(); return Geaendert.InvokeAsync(); }

    /// <summary>
    /// Creates a fresh record with the default design type, default medium and the type-map origin,
    /// replacing any existing data.
    /// </summary>
    private Task Erfassen()
    {
        Wirt.Sorption = new KaeltemaschineSorptionDaten
            { BauartIndex = Wahlen.BauartVorgabe, MediumIndex = Wahlen.MediumVorgabe,
              HerkunftIndex = Wahlen.HerkunftTypkennfeld };
        // The removal flag is reset so the parent does not treat the new data as deleted.
        Wirt.SorptionEntfernen = false;
        // V2.8 · frische Kennwerte: NennEer und alte Kennlinie weg.
        Wirt.NennEer = null;
        Wirt.Kennlinie.Clear();
        // The parent is told only after every write, so it sees a consistent host record.
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Drops the data and marks the removal on the host record; the parent decides what follows.
    /// </summary>
    private Task Entfernen()
    {
        Wirt.Sorption = null;
        // The flag tells the parent that null here means deliberately removed, which Erfassen
        // resets again.
        Wirt.SorptionEntfernen = true;
        return Geaendert.InvokeAsync();
    }
}
