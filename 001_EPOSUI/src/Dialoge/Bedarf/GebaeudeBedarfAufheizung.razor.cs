/*
 * Renders a building's heat-up demand as a Blazor component built directly with RenderTreeBuilder
 * instead of markup. BuildRenderTree wraps everything in a Gruppenkopf. Its child content is
 * BaueInhalt, which emits a key-figure table, a design table, hint lines, an optional bullet list
 * and, from two zones on, a table per zone. The four static row and cell helpers each open their
 * own region, so their inner sequence numbers restart at zero. Two formatters turn nullable
 * numbers into current-culture text or a dash. Nothing renders while Daten is null.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Aufheizungsbedarf des Gebäudes — die einmalige Aufheizung aus dem
/// Nachtabsenkungsbetrieb auf die Sollraumtemperatur (Abschnitt 9.3.9, Schritt 27).
/// </summary>
/// <remarks>
/// Vorn der Startzustand und die längste Aufheizzeit mit den Tageszählungen,
/// dahinter die Auslegungsgröße mit Heizlast, Zuschlag und Spitzenleistung.
/// Ab zwei Zonen folgt eine Tabelle je Zone.
/// </remarks>
public class GebaeudeBedarfAufheizung : ComponentBase
{
    /// <summary>
    /// Defaults to a fresh instance, so label lookups do not hit null when the parent omits this
    /// parameter.
    /// </summary>
    [Parameter]
    public GebaeudeBedarfAufheizTexte Texte { get; set; } = new();

    [Parameter]
    public GebaeudeBedarfAufheizDaten? Daten { get; set; }

    /// <summary>
    /// Texte.ZeitBei receives three placeholders: the hours, the outside temperature formatted
    /// through Zahl, and the variant. For example, t = 5 and AussenC = -12.0 under German culture
    /// pass "5" and "-12,0".
    /// </summary>
    private string Zeitzeile
    {
        get
        {
            // The pattern binds t only when Daten is non-null and AufheizzeitMaxH has a value.
            // Otherwise the dash is returned, so Daten is non-null on the next line.
            if (Daten?.AufheizzeitMaxH is not int t) { return "—"; }
            return string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                Texte.ZeitBei, t, Zahl(Daten.AussenC), Daten.Variante);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The local copy is what the lambda captures, so the fragment uses this reference even if
        // the Daten property changes before Gruppenkopf renders it.
        var daten = Daten;
        if (daten is null) { return; }

        builder.OpenComponent<Gruppenkopf>(0);
        builder.AddComponentParameter(1, "Titel", Texte.Gruppe);
        // The content is handed over as a RenderFragment, and Gruppenkopf decides where it is
        // rendered.
        builder.AddComponentParameter(2, "KindInhalt", (RenderFragment)(b => BaueInhalt(b, daten)));
        builder.CloseComponent();
    }

    private void BaueInhalt(RenderTreeBuilder b, GebaeudeBedarfAufheizDaten daten)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "gebb-aufheizung");
        // Puts Zustand on the wrapper as a data attribute.
        b.AddAttribute(2, "data-zustand", daten.Zustand);

        // Kennzahlen der Aufheizung
        b.OpenElement(3, "div");
        b.AddAttribute(4, "class", "epos-raster-huelle");
        b.OpenElement(5, "table");
        b.AddAttribute(6, "class", "epos-raster gebb-kennzahlen gebb-aufheiz-kennzahlen");
        b.OpenElement(7, "tbody");
        TextZeile(b, 8, "gebb-aufheiz-zustand", Texte.LabelZustand, daten.Zustandtext);
        // With SchalterAus set, the first table holds only the state row, and HinweisAuskunft is
        // added among the hints below.
        if (!daten.SchalterAus)
        {
            TextZeile(b, 9, "gebb-aufheiz-zeit", Texte.LabelZeitMax, Zeitzeile);
            // An empty Art produces no row instead of a blank one.
            if (daten.Art.Length > 0)
            {
                TextZeile(b, 10, "gebb-aufheiz-art", Texte.LabelArt, daten.Art);
            }
            // Counts go through Ganzzahl, and the capping hours go through Zahl with one decimal.
            // Missing values show as a dash.
            ZahlZeile(b, 11, "gebb-aufheiz-tage", Texte.LabelTage, Ganzzahl(daten.Aufheiztage), string.Empty);
            ZahlZeile(b, 12, "gebb-aufheiz-stunden", Texte.LabelStunden, Ganzzahl(daten.AufheizstundenH), Texte.EinheitH);
            ZahlZeile(b, 13, "gebb-aufheiz-laengste", Texte.LabelLaengste, Ganzzahl(daten.AufheizzeitLaengsteH), Texte.EinheitH);
            ZahlZeile(b, 14, "gebb-aufheiz-begrenzt", Texte.LabelBegrenzt, Ganzzahl(daten.TageBegrenzt), string.Empty);
            ZahlZeile(b, 15, "gebb-aufheiz-unerreichbar", Texte.LabelUnerreichbar, Ganzzahl(daten.TageUnerreichbar), string.Empty);
            ZahlZeile(b, 16, "gebb-aufheiz-nachweisband", Texte.LabelNachweisband, Ganzzahl(daten.TageNachweisband), string.Empty);
            ZahlZeile(b, 17, "gebb-aufheiz-spruenge", Texte.LabelSpruengeAus, Ganzzahl(daten.SpruengeAus), string.Empty);
            ZahlZeile(b, 18, "gebb-aufheiz-kappung", Texte.LabelKappung, Zahl(daten.KappungsstundenH), Texte.EinheitH);
        }
        // Closes tbody, table and div in that order. The next block restarts at sequence 20, so
        // its numbers never collide with 3–18.
        b.CloseElement();
        b.CloseElement();
        b.CloseElement();

        // Auslegung
        b.OpenElement(20, "div");
        b.AddAttribute(21, "class", "epos-raster-huelle");
        b.OpenElement(22, "table");
        b.AddAttribute(23, "class", "epos-raster gebb-kennzahlen gebb-aufheiz-auslegung");
        b.OpenElement(24, "tbody");
        // The kW unit is a fixed literal here, unlike the hour unit, which comes from Texte.
        ZahlZeile(b, 25, "gebb-aufheiz-auslegungsgroesse", Texte.LabelAuslegung, Zahl(daten.AuslegungsgroesseKw), "kW");
        ZahlZeile(b, 26, "gebb-aufheiz-auslegungsheizlast", Texte.LabelAuslegungsheizlast, Zahl(daten.AuslegungsheizlastKw), "kW");
        ZahlZeile(b, 27, "gebb-aufheiz-zuschlag", Texte.LabelZuschlag, Zahl(daten.AufheizzuschlagKw), "kW");
        ZahlZeile(b, 28, "gebb-aufheiz-spitze", Texte.LabelSpitzeIdeal, Zahl(daten.SpitzeKw), "kW");
        ZahlZeile(b, 29, "gebb-aufheiz-tagesmittel", Texte.LabelTagesmittel, Zahl(daten.SpitzeTagesmittelKw), "kW");
        ZahlZeile(b, 30, "gebb-aufheiz-leistung", Texte.LabelLeistung, Zahl(daten.LeistungKw), "kW");
        if (daten.Quelle.Length > 0)
        {
            TextZeile(b, 31, "gebb-aufheiz-quelle", Texte.LabelQuelle, daten.Quelle);
        }
        b.CloseElement();
        b.CloseElement();
        b.CloseElement();

        // Hinweise
        Herleitung(b, 32, Texte.HinweisSpitze);
        if (daten.SchalterAus)
        {
            Herleitung(b, 33, Texte.HinweisAuskunft);
        }
        if (daten.Rueckstufe.Length > 0)
        {
            Herleitung(b, 34, daten.Rueckstufe);
        }
        if (daten.FaktorErstImLauf)
        {
            Herleitung(b, 35, Texte.HinweisFaktorLauf);
        }
        // Only a set manual heat-up time is formatted into HinweisManuell as its single
        // placeholder.
        if (daten.AufheizzeitManuellH is int manuell)
        {
            Herleitung(b, 36, string.Format(
                System.Globalization.CultureInfo.CurrentCulture, Texte.HinweisManuell, manuell));
        }
        if (daten.Hinweise.Count > 0)
        {
            b.OpenElement(37, "ul");
            b.AddAttribute(38, "class", "gebb-aufheiz-hinweise");
            foreach (var hinweis in daten.Hinweise)
            {
                // Every list item reuses sequence 39, which is permitted inside a loop. The items
                // carry no key, so diffing matches them by position.
                b.OpenElement(39, "li");
                b.AddContent(40, hinweis);
                b.CloseElement();
            }
            b.CloseElement();
        }

        // Zonen
        if (daten.Zonen.Count >= 2)
        {
            // The zone table appears only for two or more zones. A single zone would just repeat
            // the building figures above.
            b.OpenElement(41, "div");
            b.AddAttribute(42, "class", "epos-raster-huelle");
            b.OpenElement(43, "table");
            b.AddAttribute(44, "class", "epos-raster gebb-aufheiz-zonen");
            b.OpenElement(45, "thead");
            b.OpenElement(46, "tr");
            Zelle(b, 47, "th", Texte.SpalteZone, false);
            Zelle(b, 48, "th", Texte.SpalteZustand, false);
            Zelle(b, 49, "th", Texte.SpalteZeit, true);
            Zelle(b, 50, "th", Texte.SpalteLeistung, true);
            Zelle(b, 51, "th", Texte.SpalteQuelle, false);
            Zelle(b, 52, "th", Texte.SpalteTage, true);
            Zelle(b, 53, "th", Texte.SpalteLaengste, true);
            Zelle(b, 54, "th", Texte.SpalteKappung, true);
            b.CloseElement();
            b.CloseElement();
            b.OpenElement(55, "tbody");
            for (int i = 0; i < daten.Zonen.Count; i++)
            {
                var zone = daten.Zonen[i];
                b.OpenElement(56, "tr");
                // Keys each row by its index, so keys stay unique within tbody but follow position
                // rather than zone identity.
                b.SetKey(i);
                Zelle(b, 57, "td", zone.Name, false);
                Zelle(b, 58, "td", zone.Zustandtext, false);
                Zelle(b, 59, "td", Ganzzahl(zone.AufheizzeitMaxH), true);
                Zelle(b, 60, "td", Zahl(zone.LeistungKw), true);
                Zelle(b, 61, "td", zone.Quelle, false);
                Zelle(b, 62, "td", Ganzzahl(zone.Aufheiztage), true);
                Zelle(b, 63, "td", Ganzzahl(zone.AufheizzeitLaengsteH), true);
                Zelle(b, 64, "td", Zahl(zone.KappungsstundenH), true);
                b.CloseElement();
            }
            b.CloseElement();
            b.CloseElement();
            b.CloseElement();
            // The zone hint belongs to the zone table and is shown only together with it.
            Herleitung(b, 65, Texte.HinweisZonen);
        }

        // Closes the outer gebb-aufheizung div opened at sequence 0.
        b.CloseElement();
    }

    /// <summary>
    /// The value cell spans two columns so that text rows line up with the three-column ZahlZeile
    /// rows of label, value and unit.
    /// </summary>
    private static void TextZeile(RenderTreeBuilder b, int sequenz, string klasse, string label, string text)
    {
        // The region gives the inner numbers 0–6 their own scope, so each call may reuse them.
        // Only the caller's sequence must differ per call site.
        b.OpenRegion(sequenz);
        b.OpenElement(0, "tr");
        b.AddAttribute(1, "class", klasse);
        b.OpenElement(2, "td");
        b.AddContent(3, label);
        b.CloseElement();
        b.OpenElement(4, "td");
        b.AddAttribute(5, "colspan", "2");
        b.AddContent(6, text);
        b.CloseElement();
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// The number goes in its own cell with the epos-zahl class, and the unit goes in a third cell,
    /// which may be empty for counts.
    /// </summary>
    private static void ZahlZeile(RenderTreeBuilder b, int sequenz, string klasse, string label, string wert, string einheit)
    {
        b.OpenRegion(sequenz);
        b.OpenElement(0, "tr");
        b.AddAttribute(1, "class", klasse);
        b.OpenElement(2, "td");
        b.AddContent(3, label);
        b.CloseElement();
        b.OpenElement(4, "td");
        b.AddAttribute(5, "class", "epos-zahl");
        b.AddContent(6, wert);
        b.CloseElement();
        b.OpenElement(7, "td");
        b.AddContent(8, einheit);
        b.CloseElement();
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// The element name decides between header and data cell, and zahl adds the epos-zahl class for
    /// numeric columns.
    /// </summary>
    private static void Zelle(RenderTreeBuilder b, int sequenz, string element, string text, bool zahl)
    {
        b.OpenRegion(sequenz);
        b.OpenElement(0, element);
        if (zahl)
        {
            b.AddAttribute(1, "class", "epos-zahl");
        }
        b.AddContent(2, text);
        b.CloseElement();
        b.CloseRegion();
    }

    /// <summary>
    /// Renders one Herleitungszeile inside its own region, so the component sequence numbers stay
    /// local.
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
    /// Null, NaN or infinity gives a dash. Otherwise the value gets one decimal with group
    /// separators, for example 1234.56 becomes "1.234,6" under German culture.
    /// </summary>
    private static string Zahl(double? wert)
        => wert is double v && double.IsFinite(v) ? v.ToString("N1", System.Globalization.CultureInfo.CurrentCulture) : "—";

    /// <summary>
    /// Null gives a dash. Otherwise the value gets no decimals but group separators, for example
    /// 8760 becomes "8.760" under German culture.
    /// </summary>
    private static string Ganzzahl(int? wert)
        => wert is int v ? v.ToString("N0", System.Globalization.CultureInfo.CurrentCulture) : "—";
}
