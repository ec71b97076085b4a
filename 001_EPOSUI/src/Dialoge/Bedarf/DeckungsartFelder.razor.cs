/*
 * A Blazor component that shows and edits the fields of a DeckungsartDaten object held by the
 * calling page. BuildRenderTree wraps the shared Inhalt fragment either in a collapsible
 * Klappgruppe or in a fixed Formulargruppe, depending on Klappbar. Inhalt always shows the
 * Deckungsart selection; the EER path, points, carrier and meter fields appear only when
 * Daten.IstSplit, and the second point only when Daten.IstLinear. Each change handler writes
 * straight into Daten and then calls Melden, which raises Geaendert so the parent can react.
 * Eintraege and Index map string-valued lists to list positions, which is what the selection
 * fields work with.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.MyResource;
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Felder der Deckungsart: Art, EER-Weg, Stützpunkte, Stromträger und Zähler.
/// </summary>
public class DeckungsartFelder : ComponentBase
{
    /// <summary>Die Deckungsart, die hier bearbeitet wird. Die aufrufende Seite hält sie.</summary>
    [Parameter] public DeckungsartDaten Daten { get; set; } = new();

    /// <summary>Die wählbaren Stromträger.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Text)> Stromtraeger { get; set; } = Array.Empty<(int, string)>();

    /// <summary>Ob die nicht klappbare Gruppe ihren Titel zeigt.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Gesperrt: alle Felder nur zur Ansicht.</summary>
    [Parameter] public bool Gesperrt { get; set; }

    /// <summary>Der im Projekt gewählte Stromträger oder 0, wenn keiner genannt ist.</summary>
    [Parameter] public int ProjektStromtraeger { get; set; }

    /// <summary>
    /// Der hier gewählte Stromträger ist ein anderer als der im Projekt.
    /// </summary>
    internal bool TraegerAbweichend => Daten.KuehlIdCarrier is int i && i > 0 && i != ProjektStromtraeger;
    /// <summary>
    /// Meldet jede Änderung nach außen.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Ob die Gruppe sich zeigen und zuklappen lässt.
    /// </summary>
    [Parameter] public bool Klappbar { get; set; }

    /// <summary>
    /// Open state of the collapsible group, kept across renders; _vorher remembers which Daten
    /// instance that state was set up for.
    /// </summary>
    bool _offen;
    DeckungsartDaten? _vorher;

    protected override void OnParametersSet()
    {
        // The state is reset only when a different Daten object arrives by reference. Re-renders
        // with the same object keep the user's choice; a new object whose IstSplit is true starts
        // open, otherwise closed.
        if (ReferenceEquals(_vorher, Daten)) return;
        _vorher = Daten;
        _offen = Daten.IstSplit;
    }

    /// <summary>
    /// Without Klappbar there is nothing to collapse, so the content counts as open whatever _offen
    /// holds.
    /// </summary>
    public bool Offen => !Klappbar || _offen;

    /// <summary>
    /// Passed to every field, so Gesperrt makes all inputs read-only at once.
    /// </summary>
    bool Aktiv => !Gesperrt;

    /// <summary>
    /// Text of the current Deckungsart for the group header. If no entry's value matches
    /// Daten.Deckungsart, the first entry's text is shown.
    /// </summary>
    string ArtText
    {
        get
        {
            foreach ((var wert, var text) in DeckungsartDaten.Deckungsarten)
                if (wert == Daten.Deckungsart) return text;
            return DeckungsartDaten.Deckungsarten[0].Text;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Collapsible path: the header shows the title plus the current type as Zusatz, and the
        // open state is bound both ways.
        if (Klappbar)
        {
            __builder.OpenComponent<Klappgruppe>(0);
            __builder.AddComponentParameter(1, "Klasse", "epos-deckung");
            __builder.AddComponentParameter(2, "Titel", Resource.DECK_GRUPPE);
            __builder.AddComponentParameter(3, "Zusatz", ArtText);
            __builder.AddComponentParameter(4, "Offen", _offen);
            // The callback only stores the new state. Because it is created with this as receiver,
            // Blazor re-renders this component after it runs.
            __builder.AddComponentParameter(5, "OffenChanged", EventCallback.Factory.Create<bool>(this, o => { _offen = o; }));
            __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(gruppe => gruppe.AddContent(7, Inhalt)));
            __builder.CloseComponent();
            return;
        }

        // Fixed path: when TitelAnzeigen is false, an empty title is passed instead of the group
        // title.
        __builder.OpenElement(8, "div");
        __builder.AddAttribute(9, "class", "epos-deckung");
        __builder.OpenComponent<Formulargruppe>(10);
        __builder.AddComponentParameter(11, "Titel", TitelAnzeigen ? Resource.DECK_GRUPPE : "");
        __builder.AddComponentParameter(12, "KindInhalt", (RenderFragment)(gruppe => gruppe.AddContent(13, Inhalt)));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    /// <summary>
    /// Both paths insert this same fragment. Its sequence numbers are fixed literals so Blazor can
    /// match the fields between renders even when conditional parts come and go.
    /// </summary>
    RenderFragment Inhalt => __builder =>
    {
        __builder.OpenComponent<Formularraster>(15);
        __builder.AddComponentParameter(16, "KindInhalt", (RenderFragment)(raster =>
        {
            raster.OpenComponent<Auswahlfeld>(17);
            raster.AddComponentParameter(18, "Bezeichnung", Resource.DECK_LBL_ART);
            raster.AddComponentParameter(19, "Eintraege", Eintraege(DeckungsartDaten.Deckungsarten));
            // The selection is the list position of the current value; an unknown value shows as
            // position 0.
            raster.AddComponentParameter(20, "Auswahl", (int?)Index(DeckungsartDaten.Deckungsarten, Daten.Deckungsart));
            raster.AddComponentParameter(21, "Aktiv", Aktiv);
            raster.AddComponentParameter(22, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiDeckung));
            raster.CloseComponent();

            // These fields belong only to the split type. For other types they are not rendered,
            // but their values stay in Daten.
            if (Daten.IstSplit)
            {
                raster.OpenComponent<Auswahlfeld>(23);
                raster.AddComponentParameter(24, "Bezeichnung", Resource.DECK_LBL_EER_WEG);
                raster.AddComponentParameter(25, "Eintraege", Eintraege(DeckungsartDaten.EerWege));
                raster.AddComponentParameter(26, "Auswahl", (int?)Index(DeckungsartDaten.EerWege, Daten.EerWeg));
                raster.AddComponentParameter(27, "Aktiv", Aktiv);
                raster.AddComponentParameter(28, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiEerWeg));
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(30);
                // The label becomes the numbered form when there are two points, while Feldname
                // always uses the first-point label.
                raster.AddComponentParameter(31, "Bezeichnung", Daten.IstLinear ? Resource.DECK_LBL_EER1 : Resource.DECK_LBL_EER);
                raster.AddComponentParameter(32, "Feldname", Resource.DECK_LBL_EER1);
                raster.AddComponentParameter(33, "Wert", Daten.Eer1);
                raster.AddComponentParameter(34, "Nachkommastellen", (int?)2);
                raster.AddComponentParameter(35, "Aktiv", Aktiv);
                raster.AddComponentParameter(36, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiEer1));
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(38);
                raster.AddComponentParameter(39, "Bezeichnung", Daten.IstLinear ? Resource.DECK_LBL_TAUSSEN1 : Resource.DECK_LBL_TAUSSEN);
                raster.AddComponentParameter(40, "Feldname", Resource.DECK_LBL_TAUSSEN1);
                raster.AddComponentParameter(41, "Einheit", "°C");
                raster.AddComponentParameter(42, "Wert", Daten.Taussen1);
                // The outside temperature input is limited to -20 to 50 °C.
                raster.AddComponentParameter(43, "Min", (double?)-20d);
                raster.AddComponentParameter(44, "Max", (double?)50d);
                raster.AddComponentParameter(45, "Aktiv", Aktiv);
                raster.AddComponentParameter(46, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiTaussen1));
                raster.CloseComponent();

                // A second EER and temperature pair exists only for the linear path.
                if (Daten.IstLinear)
                {
                    raster.OpenComponent<Zahlenfeld>(47);
                    raster.AddComponentParameter(48, "Bezeichnung", Resource.DECK_LBL_EER2);
                    raster.AddComponentParameter(49, "Feldname", Resource.DECK_LBL_EER2);
                    raster.AddComponentParameter(50, "Wert", Daten.Eer2);
                    raster.AddComponentParameter(51, "Nachkommastellen", (int?)2);
                    raster.AddComponentParameter(52, "Aktiv", Aktiv);
                    raster.AddComponentParameter(53, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiEer2));
                    raster.CloseComponent();

                    raster.OpenComponent<Zahlenfeld>(55);
                    raster.AddComponentParameter(56, "Bezeichnung", Resource.DECK_LBL_TAUSSEN2);
                    raster.AddComponentParameter(57, "Feldname", Resource.DECK_LBL_TAUSSEN2);
                    raster.AddComponentParameter(58, "Einheit", "°C");
                    raster.AddComponentParameter(59, "Wert", Daten.Taussen2);
                    raster.AddComponentParameter(60, "Min", (double?)-20d);
                    raster.AddComponentParameter(61, "Max", (double?)50d);
                    raster.AddComponentParameter(62, "Aktiv", Aktiv);
                    raster.AddComponentParameter(63, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiTaussen2));
                    raster.CloseComponent();
                }

                raster.OpenComponent<Auswahlfeld>(64);
                raster.AddComponentParameter(65, "Bezeichnung", Resource.DECK_LBL_TRAEGER);
                raster.AddComponentParameter(66, "Eintraege", Stromtraeger);
                // Carrier Ids are used as they are, not as positions; null leaves the placeholder
                // shown.
                raster.AddComponentParameter(67, "Auswahl", Daten.KuehlIdCarrier);
                raster.AddComponentParameter(68, "Platzhalter", Resource.DECK_PLATZHALTER_TRAEGER);
                raster.AddComponentParameter(69, "Aktiv", Aktiv);
                raster.AddComponentParameter(70, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiTraeger));
                raster.CloseComponent();

                raster.OpenComponent<Schalter>(72);
                raster.AddComponentParameter(73, "Bezeichnung", Resource.DECK_LBL_ZAEHLER);
                raster.AddComponentParameter(74, "Wert", Daten.KuehlEigenerZaehler);
                raster.AddComponentParameter(75, "Aktiv", Aktiv);
                raster.AddComponentParameter(76, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiZaehler));
                raster.CloseComponent();
            }
        }));
        __builder.CloseComponent();

        // The meter hint appears for the split type unless the carrier differs from the project's.
        // Example: project 3 and carrier 3 shows it, carrier 5 hides it, and a null carrier also
        // shows it.
        if (Daten.IstSplit && !TraegerAbweichend)
        {
            __builder.OpenComponent<Herleitungszeile>(77);
            __builder.AddComponentParameter(78, "Text", Resource.KMA_HINWEIS_ZAEHLER);
            __builder.CloseComponent();
        }

        // Each point that is a default value gets its own line showing that value.
        if (Daten.PunktEinsIstVorgabe)
        {
            __builder.OpenComponent<Herleitungszeile>(79);
            __builder.AddComponentParameter(80, "Text", Vorgabezeile(Daten.Eer1, Daten.Taussen1));
            __builder.CloseComponent();
        }
        if (Daten.PunktZweiIstVorgabe)
        {
            __builder.OpenComponent<Herleitungszeile>(81);
            __builder.AddComponentParameter(82, "Text", Vorgabezeile(Daten.Eer2, Daten.Taussen2));
            __builder.CloseComponent();
        }
        __builder.OpenComponent<Herleitungszeile>(83);
        __builder.AddComponentParameter(84, "Text", Resource.DECK_HINWEIS);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds the text of a default line: the EER label, the EER via Zahlen.Anzeigetext with 1 and
    /// the temperature with 0, joined and passed as the only format argument. Null values are shown
    /// as 0.
    /// </summary>
    internal static string Vorgabezeile(double? eer, double? t) =>
        string.Format(System.Globalization.CultureInfo.CurrentCulture,
                      Resource.DECK_HRL_VORGABE, $"{Resource.DECK_LBL_EER} {Zahlen.Anzeigetext(eer ?? 0, 1)} · {Zahlen.Anzeigetext(t ?? 0, 0)} °C");

    /// <summary>
    /// Turns a value/text list into entries whose Id is the position. Example: [("A", "Alpha"),
    /// ("B", "Beta")] gives [(0, "Alpha"), (1, "Beta")].
    /// </summary>
    static IReadOnlyList<(int Id, string Text)> Eintraege(IReadOnlyList<(string Wert, string Text)> liste)
    {
        var auswahl = new List<(int Id, string Text)>();
        for (int i = 0; i < liste.Count; i++) auswahl.Add((i, liste[i].Text));
        return auswahl;
    }

    /// <summary>
    /// Returns the position of the first entry whose value equals wert, or 0 if none does. For the
    /// list above, "B" gives 1 and "X" gives 0.
    /// </summary>
    static int Index(IReadOnlyList<(string Wert, string Text)> liste, string wert)
    {
        for (int i = 0; i < liste.Count; i++)
            if (liste[i].Wert == wert) return i;
        return 0;
    }

    Task BeiDeckung(int? i)
    {
        // A null or out-of-range position changes nothing and does not report a change.
        if (i is not { } z || z < 0 || z >= DeckungsartDaten.Deckungsarten.Count) return Task.CompletedTask;
        // DeckungSetzen receives the string value, not the position, so Daten stores the value
        // that Index later looks up.
        Daten.DeckungSetzen(DeckungsartDaten.Deckungsarten[z].Wert);
        _offen = _offen || Daten.IstSplit; // eben gewählt soll sich nicht verstecken
        return Melden();
    }

    Task BeiEerWeg(int? i)
    {
        // Same guard as for the type: only a valid position of EerWege is applied.
        if (i is not { } z || z < 0 || z >= DeckungsartDaten.EerWege.Count) return Task.CompletedTask;
        Daten.EerWegSetzen(DeckungsartDaten.EerWege[z].Wert);
        return Melden();
    }

    /// <summary>
    /// The numeric handlers store the value as given, including null when a field is cleared, and
    /// report every change.
    /// </summary>
    Task BeiEer1(double? w)   { Daten.Eer1 = w;     return Melden(); }
    Task BeiTaussen1(double? w){ Daten.Taussen1 = w; return Melden(); }
    Task BeiEer2(double? w)   { Daten.Eer2 = w;     return Melden(); }
    Task BeiTaussen2(double? w){ Daten.Taussen2 = w; return Melden(); }
    /// <summary>
    /// A null Id clears the carrier. That makes TraegerAbweichend false, so the meter hint shows
    /// again.
    /// </summary>
    Task BeiTraeger(int? id)  { Daten.KuehlIdCarrier = id; return Melden(); }
    Task BeiZaehler(bool w)   { Daten.KuehlEigenerZaehler = w; return Melden(); }

    /// <summary>
    /// All handlers end here, so the parent hears of each edit only after Daten has already been
    /// changed.
    /// </summary>
    Task Melden() => Geaendert.InvokeAsync();
}
