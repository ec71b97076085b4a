/*
 * Renders the heat pump's device working-range inputs: a refrigerant dropdown and seven nullable
 * number fields bound to the shared `Daten` object, followed by note lines. Choosing a refrigerant
 * stores its code in `Daten.Kaeltemittel` and calls `Schnellwahl`, which fills only the
 * still-empty limit fields from that list entry. The number of filled fields is kept in
 * `_gefuellt` and shown as a note when the component re-renders after the callback. Each field
 * edit writes straight into `Daten` and then raises `Geaendert`. The static `Bereichshinweise` and
 * `Grenzwerte` need only the data and texts, so they can be called without a component instance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Die Geräte-Arbeitsbereiche der WP: Kältemittel, Spreizung mit Auslegungs-, Max.- und Min.-Wert,
/// Mindestvolumenstrom, Rücklauf mit Grenze, Bezugstemperatur, Abwertung.
/// 
/// <para>Liegt ein Wert außerhalb des Bereichs aus <c>GeraetegrenzWerte.WP_BEREICHE</c>, erscheint ein Hinweis,
/// ohne zu blockieren; der Wert wird nicht geklemmt.</para></summary>
public class WaermepumpeGeraetegrenzenFelder : ComponentBase
{
    /// <summary>
    /// Fill count from the latest effective refrigerant selection. Only `BeiKaeltemittel` sets it,
    /// so it keeps its value across later field edits until another selection replaces it, and that
    /// includes being reset to 0.
    /// </summary>
    private int _gefuellt;

    /// <summary>Die editierten Daten.</summary>
    [Parameter]
    public WaermepumpeStammDaten Daten { get; set; } = new();

    /// <summary>
    /// Supplies the labels, units, placeholders and note format strings, and `KaeltemittelText`
    /// maps a refrigerant code to its display text.
    /// </summary>
    [Parameter]
    /// <summary>Texte sind von der Komponente zu übergeben (von dort als Komponentenparameter, zur Kompilierung als Eigenschaft).</summary>
    public WaermepumpeStammFelderTexte Texte { get; set; } = new();

    /// <summary>
    /// Handed unchanged to the dropdown and to all seven number fields.
    /// </summary>
    [Parameter]
    /// <summary>Aktiv ist von der Komponente zu übergeben.</summary>
    public bool Aktiv { get; set; } = true;

    /// <summary>Die Feldtexte des R744-Kreisprozessmodus.</summary>
    [Parameter]
    public WaermepumpeR744Texte R744Texte { get; set; } = new();

    /// <summary>
    /// Raised after every change made here, both single-field edits through `Setzen` and
    /// refrigerant selections. An unset callback completes without effect.
    /// </summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>Anzahl der im letzten Einsetzen gefüllten Felder, 0 wenn keine Vorgabe greift.</summary>
    public int ZuletztGefuellt => _gefuellt;

    /// <summary>
    /// Trims and compares case-insensitively, so " r744 " counts as R744. A null code reaches
    /// `string.Equals` as null and yields false. Used only to decide whether to show
    /// `HinweisNurR744`, which therefore also appears when nothing is selected.
    /// </summary>
    private bool IstR744 => string.Equals(Daten.Kaeltemittel?.Trim(), "R744", StringComparison.OrdinalIgnoreCase);

    /// <summary>Kältemittel-Auswahl als Liste aus (Platz, Anzeige) mit -1 für den nicht listierten Wert.</summary>
    private IReadOnlyList<(int, string)> KaeltemittelEintraege
    {
        // Builds the dropdown entries with the list position as key. A code that is set but not
        // found in `Kaeltemittelliste` is put first under key -1 so the dropdown can still show
        // it. Example: code "X" with a two-entry list gives (-1,"X"), (0,…), (1,…).
        get
        {
            var liste = new List<(int, string)>();
            if (!string.IsNullOrWhiteSpace(Daten.Kaeltemittel) && KaeltemittelPlatz(Daten.Kaeltemittel) < 0)
            {
                liste.Add((-1, Daten.Kaeltemittel));
            }
            // Each entry's text comes from `KaeltemittelText` and not from the entry itself, so
            // labels follow the current `Texte`.
            for (var i = 0; i < Daten.Kaeltemittelliste.Count; i++)
            {
                liste.Add((i, Texte.KaeltemittelText(Daten.Kaeltemittelliste[i].Code)));
            }
            return liste;
        }
    }

    /// <summary>Kreisprozessmodus: wird von außen gereicht, damit die Abwertung als wirkungslos gezeigt wird.</summary>
    [Parameter]
    public bool KreisprozessWirksam { get; set; }

    /// <summary>Lesewerte des gewählten Kältemittels, sonst `null`.</summary>
    public string? KaeltemittelLesewerte
    {
        get
        {
            // An unlisted code gives index -1 and a missing code gives null; both fail the pattern
            // or `i >= 0` test. A listed entry with blank readings also returns null, so the
            // readings note is skipped.
            if (KaeltemittelIndex is { } i && i >= 0 && i < Daten.Kaeltemittelliste.Count
                && !string.IsNullOrWhiteSpace(Daten.Kaeltemittelliste[i].Lesewerte))
            {
                return Daten.Kaeltemittelliste[i].Lesewerte;
            }
            return null;
        }
    }

    /// <summary>
    /// Null for no selection, -1 for a code absent from the list, otherwise its position. Bound as
    /// the dropdown's `Auswahl`, so an unlisted code matches the -1 entry added by
    /// `KaeltemittelEintraege`.
    /// </summary>
    private int? KaeltemittelIndex =>
        string.IsNullOrWhiteSpace(Daten.Kaeltemittel) ? null : KaeltemittelPlatz(Daten.Kaeltemittel);

    /// <summary>
    /// Linear search that returns the first match, so with duplicate codes the earlier entry wins.
    /// The argument is trimmed but the list codes are compared as stored, ignoring case. Returns -1
    /// when nothing matches. Callers pass only non-blank codes, because `code.Trim()` needs a
    /// non-null string.
    /// </summary>
    private int KaeltemittelPlatz(string code)
    {
        for (var i = 0; i < Daten.Kaeltemittelliste.Count; i++)
        {
            if (string.Equals(Daten.Kaeltemittelliste[i].Code, code.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>Kältemittel wählen und dessen Vorgaben in die leeren Felder einsetzen, ohne bereits
    /// vorhandene Eingaben zu überschreiben; `_gefuellt` zählt die belegten Felder.</summary>
    private Task BeiKaeltemittel(int? index)
    {
        // Choosing the -1 entry, which is the unlisted current code, changes nothing and raises no
        // `Geaendert`. The typed code and the previous `_gefuellt` stay as they are. A null index
        // does not match `< 0` and goes on.
        if (index is < 0) { return Task.CompletedTask; }
        // A null index or one beyond the list end gives no entry. The code is then cleared to ""
        // and `Schnellwahl` returns 0, so clearing the selection resets the count but leaves all
        // limit fields untouched.
        var eintrag = index is { } i && i < Daten.Kaeltemittelliste.Count ? Daten.Kaeltemittelliste[i] : null;
        Daten.Kaeltemittel = eintrag?.Code ?? "";
        // Because only empty fields are filled, switching from one refrigerant to another keeps
        // the first one's values. Example: after refrigerant A filled all seven fields, choosing B
        // fills 0 and the count note disappears.
        _gefuellt = Schnellwahl(Daten, eintrag);
        return Geaendert.InvokeAsync();
    }

    /// <summary>Zuweisung ausführen und die Änderung über `Geaendert` melden.</summary>
    private Task Setzen(Action zuweisung)
    {
        // The assignment runs before the callback, so the parent sees the new value when
        // `Geaendert` fires.
        zuweisung();
        return Geaendert.InvokeAsync();
    }

    /// <summary>Füllt nur die leeren Felder mit den Vorgaben des Eintrags und gibt deren Anzahl zurück.</summary>
    public static int Schnellwahl(WaermepumpeStammDaten d, KaeltemittelEintrag? eintrag)
    {
        // Nothing is filled unless an entry exists and its `Klasse` flag is true. A null data
        // object also returns 0.
        if (d is null || eintrag is not { Klasse: true }) { return 0; }
        var gefuellt = 0;
        // Keeps any existing value, including 0. It also leaves the field null when the entry has
        // no default. Only a null field combined with a non-null default increments the counter.
        // Example: field null and default 5 gives 5 and count +1. Field 0 and default 5 stays 0.
        double? Fuellen(double? feld, double? vorgabe)
        {
            if (feld is { } || vorgabe is null) { return feld; }
            gefuellt++;
            return vorgabe;
        }
        // The result ranges from 0 to 7. Three fields take defaults from differently named entry
        // properties: `RuecklaufMaxC` from `RuecklaufGrenzeC`, `RuecklaufBezugC` from
        // `BezugsruecklaufC`, and the abatement from `AbwertungProzentJeK`.
        d.SpreizungAuslegungK = Fuellen(d.SpreizungAuslegungK, eintrag.SpreizungAuslegungK);
        d.SpreizungMaxK = Fuellen(d.SpreizungMaxK, eintrag.SpreizungMaxK);
        d.SpreizungMinK = Fuellen(d.SpreizungMinK, eintrag.SpreizungMinK);
        d.MindestvolumenstromProzent = Fuellen(d.MindestvolumenstromProzent, eintrag.MindestvolumenstromProzent);
        d.RuecklaufMaxC = Fuellen(d.RuecklaufMaxC, eintrag.RuecklaufGrenzeC);
        d.RuecklaufBezugC = Fuellen(d.RuecklaufBezugC, eintrag.BezugsruecklaufC);
        d.RuecklaufAbwertungProzentJeK = Fuellen(d.RuecklaufAbwertungProzentJeK, eintrag.AbwertungProzentJeK);
        return gefuellt;
    }

    /// <summary>Feldhinweise: Werte außerhalb der Bereiche aus `GeraetegrenzWerte`, gleiche
    /// Reihenfolge wie `WP_BEREICHE`.</summary>
    public static IReadOnlyList<string> Bereichshinweise(WaermepumpeStammDaten d, WaermepumpeStammFelderTexte t)
    {
        // `werte`, `bezeichnungen` and `WP_BEREICHE` are matched by index. Their orders must
        // agree, and `WP_BEREICHE` is expected to hold at most seven ranges, one for each value
        // here.
        double?[] werte =
        {
            d.SpreizungAuslegungK, d.SpreizungMaxK, d.SpreizungMinK, d.MindestvolumenstromProzent,
            d.RuecklaufMaxC, d.RuecklaufBezugC, d.RuecklaufAbwertungProzentJeK,
        };
        string[] bezeichnungen =
        {
            t.LabelSpreizungAuslegung, t.LabelSpreizungMax, t.LabelSpreizungMin, t.LabelMindestvolumenstrom,
            t.LabelRuecklaufMax, t.LabelRuecklaufBezug, t.LabelRuecklaufAbwertung,
        };
        var hinweise = new List<string>();
        for (var i = 0; i < GeraetegrenzWerte.WP_BEREICHE.Count; i++)
        {
            var bereich = GeraetegrenzWerte.WP_BEREICHE[i];
            // Each value is tested with its range's `Enthaelt`. A failing value only adds a note.
            // Nothing is clamped or rejected.
            if (!bereich.Enthaelt(werte[i]))
            {
                // `HinweisBereich` receives the label as {0}, the lower bound as {1} and the upper
                // bound as {2}. All three use the current culture, so a bound of 2.5 appears as
                // "2,5" under German settings.
                hinweise.Add(string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    t.HinweisBereich,
                    bezeichnungen[i],
                    bereich.Von.ToString(System.Globalization.CultureInfo.CurrentCulture),
                    bereich.Bis.ToString(System.Globalization.CultureInfo.CurrentCulture)));
            }
        }
        return hinweise;
    }

    /// <summary>
    /// Wraps the grid of dropdown and number fields in a div, then appends note lines in a fixed
    /// order: the R744 abatement note, the refrigerant readings, the quick-select hint, the fill
    /// count, the non-R744 note, the range notes and finally the derivation text. Everything is
    /// read from `Daten` on each render.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-wp-geraetegrenzen");
        __builder.OpenComponent<Formularraster>(2);
        // Each number field passes its label as both `Bezeichnung` and `Feldname`. Its
        // `WertChanged` assigns the edited value, which may be null, to its own property through
        // `Setzen`.
        __builder.AddAttribute(3, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Auswahlfeld>(4);
            __builder2.AddComponentParameter(5, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelKaeltemittel));
            __builder2.AddComponentParameter(6, "Eintraege", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<(int, string)>>(KaeltemittelEintraege));
            __builder2.AddComponentParameter(7, "Auswahl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(KaeltemittelIndex));
            __builder2.AddComponentParameter(8, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Aktiv));
            // `BeiKaeltemittel` receives the dropdown's key: -1, a list position, or null.
            __builder2.AddComponentParameter(9, "AuswahlChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, BeiKaeltemittel)));
            __builder2.AddComponentParameter(10, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.KaeltemittelLeer));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(11, "\r\n            ");
            __builder2.OpenComponent<Zahlenfeld>(12);
            __builder2.AddComponentParameter(13, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelSpreizungAuslegung));
            __builder2.AddComponentParameter(14, "Einheit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.EinheitKelvin));
            __builder2.AddComponentParameter(15, "Feldname", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelSpreizungAuslegung));
            __builder2.AddComponentParameter(16, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Daten.SpreizungAuslegungK));
            __builder2.AddComponentParameter(17, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterVorgabe));
            __builder2.AddComponentParameter(18, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Aktiv));
            __builder2.AddComponentParameter(19, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<double?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<double?>(this, (double? w) => Setzen(() => Daten.SpreizungAuslegungK = w))));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(20, "\r\n            ");
            __builder2.OpenComponent<Zahlenfeld>(21);
            __builder2.AddComponentParameter(22, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelSpreizungMax));
            __builder2.AddComponentParameter(23, "Einheit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.EinheitKelvin));
            __builder2.AddComponentParameter(24, "Feldname", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelSpreizungMax));
            __builder2.AddComponentParameter(25, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Daten.SpreizungMaxK));
            __builder2.AddComponentParameter(26, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterVorgabe));
            __builder2.AddComponentParameter(27, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Aktiv));
            __builder2.AddComponentParameter(28, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<double?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<double?>(this, (double? w) => Setzen(() => Daten.SpreizungMaxK = w))));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(29, "\r\n            ");
            __builder2.OpenComponent<Zahlenfeld>(30);
            __builder2.AddComponentParameter(31, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelSpreizungMin));
            __builder2.AddComponentParameter(32, "Einheit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.EinheitKelvin));
            __builder2.AddComponentParameter(33, "Feldname", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelSpreizungMin));
            __builder2.AddComponentParameter(34, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Daten.SpreizungMinK));
            __builder2.AddComponentParameter(35, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterVorgabe));
            __builder2.AddComponentParameter(36, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Aktiv));
            __builder2.AddComponentParameter(37, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<double?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<double?>(this, (double? w) => Setzen(() => Daten.SpreizungMinK = w))));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(38, "\r\n            ");
            __builder2.OpenComponent<Zahlenfeld>(39);
            __builder2.AddComponentParameter(40, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelMindestvolumenstrom));
            __builder2.AddComponentParameter(41, "Einheit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.EinheitProzent));
            __builder2.AddComponentParameter(42, "Feldname", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelMindestvolumenstrom));
            __builder2.AddComponentParameter(43, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Daten.MindestvolumenstromProzent));
            __builder2.AddComponentParameter(44, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterVorgabe));
            __builder2.AddComponentParameter(45, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Aktiv));
            __builder2.AddComponentParameter(46, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<double?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<double?>(this, (double? w) => Setzen(() => Daten.MindestvolumenstromProzent = w))));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(47, "\r\n            ");
            __builder2.OpenComponent<Zahlenfeld>(48);
            __builder2.AddComponentParameter(49, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelRuecklaufMax));
            __builder2.AddComponentParameter(50, "Einheit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.EinheitGrad));
            __builder2.AddComponentParameter(51, "Feldname", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelRuecklaufMax));
            __builder2.AddComponentParameter(52, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Daten.RuecklaufMaxC));
            __builder2.AddComponentParameter(53, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterVorgabe));
            __builder2.AddComponentParameter(54, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Aktiv));
            __builder2.AddComponentParameter(55, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<double?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<double?>(this, (double? w) => Setzen(() => Daten.RuecklaufMaxC = w))));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(56, "\r\n            ");
            __builder2.OpenComponent<Zahlenfeld>(57);
            __builder2.AddComponentParameter(58, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelRuecklaufBezug));
            __builder2.AddComponentParameter(59, "Einheit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.EinheitGrad));
            __builder2.AddComponentParameter(60, "Feldname", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelRuecklaufBezug));
            __builder2.AddComponentParameter(61, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Daten.RuecklaufBezugC));
            __builder2.AddComponentParameter(62, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterVorgabe));
            __builder2.AddComponentParameter(63, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Aktiv));
            __builder2.AddComponentParameter(64, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<double?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<double?>(this, (double? w) => Setzen(() => Daten.RuecklaufBezugC = w))));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(65, "\r\n            ");
            __builder2.OpenComponent<Zahlenfeld>(66);
            __builder2.AddComponentParameter(67, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelRuecklaufAbwertung));
            __builder2.AddComponentParameter(68, "Einheit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.EinheitProzentJeK));
            __builder2.AddComponentParameter(69, "Feldname", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelRuecklaufAbwertung));
            __builder2.AddComponentParameter(70, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Daten.RuecklaufAbwertungProzentJeK));
            // In cycle mode the abatement field's placeholder switches to the R744 text. The field
            // stays editable and still writes `RuecklaufAbwertungProzentJeK`.
            __builder2.AddComponentParameter(71, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(KreisprozessWirksam ? R744Texte.AbwertungKreisprozess : Texte.PlatzhalterVorgabe));
            __builder2.AddComponentParameter(72, "Aktiv", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Aktiv));
            __builder2.AddComponentParameter(73, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<double?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<double?>(this, (double? w) => Setzen(() => Daten.RuecklaufAbwertungProzentJeK = w))));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        // Explains that the abatement has no effect while the cycle mode from the parent is
        // active.
        if (KreisprozessWirksam)
        {
            __builder.OpenComponent<Herleitungszeile>(74);
            __builder.AddComponentParameter(75, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(R744Texte.HinweisAbwertung));
            __builder.CloseComponent();
        }
        // Shown only when the selected listed refrigerant has non-blank readings.
        if (KaeltemittelLesewerte is { } lesewerte)
        {
            __builder.OpenComponent<Herleitungszeile>(76);
            __builder.AddComponentParameter(77, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(lesewerte));
            __builder.CloseComponent();
        }
        // The quick-select hint is shown on every render, whatever the selection.
        __builder.OpenComponent<Herleitungszeile>(78);
        __builder.AddComponentParameter(79, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Texte.HinweisSchnellwahl));
        __builder.CloseComponent();
        // `HinweisSchnellwahlGefuellt` receives the count as {0}. The note stays on later renders
        // until a new selection changes `_gefuellt`.
        if (ZuletztGefuellt > 0)
        {
            __builder.OpenComponent<Herleitungszeile>(80);
            __builder.AddComponentParameter(81, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.HinweisSchnellwahlGefuellt, ZuletztGefuellt)));
            __builder.CloseComponent();
        }
        // Shown whenever the code is not R744, including when no refrigerant is set.
        if (!IstR744)
        {
            __builder.OpenComponent<Herleitungszeile>(82);
            __builder.AddComponentParameter(83, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Texte.HinweisNurR744));
            __builder.CloseComponent();
        }
        // Range notes are computed again on every render from the current `Daten`, so they update
        // right after each edited field triggers a re-render.
        foreach (var hinweis in Bereichshinweise(Daten, Texte))
        {
            __builder.OpenComponent<Herleitungszeile>(84);
            __builder.AddComponentParameter(85, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(hinweis));
            __builder.CloseComponent();
        }
        __builder.OpenComponent<Herleitungszeile>(86);
        __builder.AddComponentParameter(87, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Texte.HerleitungGeraetegrenzen));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    /// <summary>Stammblattzeilen der Geräte-Arbeitsbereiche: das Kältemittel und die sieben Grenzwerte. Im
    /// Kreisprozess zeigt die Abwertung den R744-Text ohne Einheit.</summary>
    public static IReadOnlyList<Stammblattwert> Grenzwerte(
        WaermepumpeStammDaten d,
        WaermepumpeStammFelderTexte t,
        bool kreisprozess = false,
        WaermepumpeR744Texte? r744 = null)
    {
        // Empty string for null. Otherwise the number is formatted in the current culture, so 7.5
        // gives "7,5" under German settings.
        static string Zahl(double? w) => w is { } x ? x.ToString(System.Globalization.CultureInfo.CurrentCulture) : "";

        // Returns eight rows: the refrigerant without a unit, then the seven limits in the same
        // order as the input fields. A blank code shows `KaeltemittelLeer`. In cycle mode the
        // abatement row shows the R744 text with an empty unit whatever value is stored. A missing
        // `r744` falls back to a new default text set.
        return new[]
        {
            new Stammblattwert(t.LabelKaeltemittel, string.IsNullOrWhiteSpace(d.Kaeltemittel) ? t.KaeltemittelLeer : t.KaeltemittelText(d.Kaeltemittel), ""),
            new Stammblattwert(t.LabelSpreizungAuslegung, Zahl(d.SpreizungAuslegungK), t.EinheitKelvin),
            new Stammblattwert(t.LabelSpreizungMax, Zahl(d.SpreizungMaxK), t.EinheitKelvin),
            new Stammblattwert(t.LabelSpreizungMin, Zahl(d.SpreizungMinK), t.EinheitKelvin),
            new Stammblattwert(t.LabelMindestvolumenstrom, Zahl(d.MindestvolumenstromProzent), t.EinheitProzent),
            new Stammblattwert(t.LabelRuecklaufMax, Zahl(d.RuecklaufMaxC), t.EinheitGrad),
            new Stammblattwert(t.LabelRuecklaufBezug, Zahl(d.RuecklaufBezugC), t.EinheitGrad),
            new Stammblattwert(
                t.LabelRuecklaufAbwertung,
                kreisprozess ? (r744 ?? new()).AbwertungKreisprozess : Zahl(d.RuecklaufAbwertungProzentJeK),
                kreisprozess ? "" : t.EinheitProzentJeK),
        };
    }
}
