/*
 * Renders the building master-sheet groups as a hand-built Blazor render tree that reads from and
 * writes to one shared working state, `Arbeit`. In edit mode, `BuildRenderTree` emits four groups:
 * envelope, windows, key figures and all data. Each group is wrapped by `GruppeZeichnen` in a
 * `Stammblattgruppe` whose child fragment holds the fields. In read mode it emits only prepared
 * `Stammblattwert` lists. Every field's change callback runs through `Setze`, and every error
 * report runs through `FehlerMelden`; both update `Arbeit` first and then raise `Geaendert`. The
 * parent owns the open state of "all data": this component only asks for it to be toggled.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

using WindowsFormsApplication1.Zeichnung;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using MyResource = WindowsFormsApplication1.MyResource;
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Gruppen im Stammblatt Gebäude: Hülle, Fenster, Kenngrößen und alle
/// Daten; im Lesemodus als Stammblattwerte. Die eingebetteten Eingaben
/// schreiben ihre geänderten Werte in den Arbeitsstand und melden das über
/// die Geaendert-Rückruffunktion.
/// </summary>
public class GebaeudeStammblattFelder : ComponentBase
{
    /// <summary>
    /// The working state that every field reads its value from and writes its changes into. It is
    /// also handed on unchanged to the two transfer child components.
    /// </summary>
    [Parameter] [EditorRequired]
    public GebaeudeArbeitsstand Arbeit { get; set; } = new GebaeudeArbeitsstand();

    /// <summary>
    /// Labels and row texts for the envelope table and most fields. It is also passed through to
    /// both transfer child components.
    /// </summary>
    [Parameter]
    public GebaeudeHuelleTexte Texte { get; set; } = new GebaeudeHuelleTexte();

    /// <summary>
    /// Supplies the `Feldname` values for the envelope rows and several fields. That name is what a
    /// `Zahlenfeld` reports back together with its error state.
    /// </summary>
    [Parameter]
    public GebaeudePrueftexte Prueftexte { get; set; } = new GebaeudePrueftexte();

    /// <summary>
    /// Group titles, notes and the labels of the north/south window and key-figure fields.
    /// </summary>
    [Parameter]
    public GebaeudeStammblattTexte Beschriftungen { get; set; }
        = new GebaeudeStammblattTexte();

    /// <summary>
    /// Used only by being passed on to the heat and cooling transfer child components.
    /// </summary>
    [Parameter]
    public int EntprellungMs { get; set; } = 400;

    /// <summary>
    /// Hinweiszeile zu den Altfeldern, oben in "Alle Daten"; nur angezeigt,
    /// wenn sie nicht leer ist.
    /// </summary>
    [Parameter]
    public string HinweisAltfelder { get; set; } = "";

    /// <summary>
    /// Switches `BuildRenderTree` to the read-only branch. In that branch, `Arbeit` is not read for
    /// the envelope and no input fields are built.
    /// </summary>
    [Parameter]
    public bool Lesemodus { get; set; }

    /// <summary>
    /// Die Huellfelder als Stammblattwerte im Lesemodus.
    /// </summary>
    [Parameter]
    public IReadOnlyList<Stammblattwert> HuelleWerte { get; set; }

    /// <summary>
    /// Die übrigen Daten als Stammblattwerte im Lesemodus; ohne Werte
    /// entfällt die Gruppe.
    /// </summary>
    [Parameter]
    public IReadOnlyList<Stammblattwert> AlleDatenWerte { get; set; }

    /// <summary>
    /// Bound from the parent. This component never assigns it and only requests a change through
    /// `AlleDatenOffenChanged`.
    /// </summary>
    [Parameter]
    public bool AlleDatenOffen { get; set; }

    /// <summary>
    /// Raised by `Umschalten` with the negated current value. Without a binding parent, the section
    /// stays as it is.
    /// </summary>
    [Parameter]
    public EventCallback<bool> AlleDatenOffenChanged { get; set; }

    /// <summary>
    /// Raised after every value change and every error-state report, always after `Arbeit` has been
    /// updated.
    /// </summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Die Übergabe-Herleitung, an die Wärme- und Kälteübergabefelder
    /// weitergereicht.
    /// </summary>
    [Parameter]
    public Func<GebaeudeKatalogDaten, UebergabeHerleitungDaten> UebergabeHerleitung { get; set; }

    /// <summary>
    /// Called with `Arbeit.Stand` only while the soil default is in effect. If no delegate is set,
    /// `ErdreichAuskunftZeile` receives null.
    /// </summary>
    [Parameter]
    public Func<GebaeudeKatalogDaten, ErdreichAuskunftDaten> ErdreichAuskunft { get; set; }

    /// <summary>
    /// Die Wochenvorschau der Übergabe-Sollwerte, an die Wärmeübergabefelder
    /// weitergereicht.
    /// </summary>
    [Parameter]
    public Func<double[], Zeichenmodell> WochenVorschau { get; set; }

    /// <summary>
    /// Sequence numbers are fixed per call site so Blazor can diff renders. The bases passed to the
    /// helpers leave gaps because each helper uses its base plus a few following numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Read branch: the envelope group shows values instead of child content. A null
        // `HuelleWerte` falls back to `Stammblattwert.Keine`.
        if (Lesemodus)
        {
            builder.OpenComponent<Stammblattgruppe>(0);
            builder.AddComponentParameter(1, "Titel", Beschriftungen.GruppeHuelle);
            builder.AddComponentParameter(2, "Lesemodus", true);
            builder.AddComponentParameter(3, "Werte", HuelleWerte ?? Stammblattwert.Keine);
            builder.CloseComponent();
            // The property pattern is false both for null and for an empty list, so the all-data
            // group is omitted in either case.
            if (AlleDatenWerte is { Count: > 0 })
                GruppeZeichnen(builder, 4, Beschriftungen.AlleDaten, AlleDatenLesen);
            return;
        }

        // `GruppeZeichnen` occupies base to base+2, so 10, 92, 146 and 189 cannot overlap the
        // envelope table's numbers 13 to 90 or the other groups' contents.
        GruppeZeichnen(builder, 10, Beschriftungen.GruppeHuelle, HuelleInhalt);
        GruppeZeichnen(builder, 92, Beschriftungen.GruppeFenster,
            b => RasterZeichnen(b, 95, Fensterfelder));
        GruppeZeichnen(builder, 146, Beschriftungen.GruppeKenngroessen,
            b => RasterZeichnen(b, 149, Kenngroessenfelder));
        GruppeZeichnen(builder, 189, Beschriftungen.AlleDaten, AlleDatenInhalt);
    }

    /// <summary>
    /// Child content of the read-mode all-data group. The toggle button always shows, but the value
    /// list only appears while the parent reports the section as open.
    /// </summary>
    private void AlleDatenLesen(RenderTreeBuilder b)
    {
        b.AddContent(7, Aufklapper);
        if (AlleDatenOffen)
        {
            b.OpenComponent<Stammblattwerte>(8);
            b.AddComponentParameter(9, "Werte", AlleDatenWerte);
            b.CloseComponent();
        }
    }

    /// <summary>
    /// Builds a three-column table with one row per `Arbeit.Huellzeilen` entry. Below it come the
    /// floor fields, the soil-coupling line, the conductance line and a fixed note.
    /// </summary>
    private void HuelleInhalt(RenderTreeBuilder b)
    {
        b.OpenElement(13, "div");
        b.AddAttribute(14, "class", "pellabex-raster-huelle pellabex-raster-huelle--frei");
        b.OpenElement(15, "table");
        b.AddAttribute(16, "class", "pellabex-raster pellabex-huelltabelle pellabex-gebaeude-huellraster");
        b.OpenElement(17, "thead");
        b.OpenElement(18, "tr");
        b.OpenElement(19, "th");
        b.AddContent(20, Texte.SpalteBauteil);
        b.CloseElement();
        b.OpenElement(22, "th");
        b.AddContent(23, Texte.SpalteKennwert);
        b.CloseElement();
        b.OpenElement(25, "th");
        b.AddContent(26, Texte.SpalteGroesse);
        b.CloseElement();
        b.CloseElement();
        b.CloseElement();
        b.OpenElement(28, "tbody");
        foreach (Huellzeile z in Arbeit.Huellzeilen)
        {
            b.OpenElement(29, "tr");
            b.AddAttribute(30, "data-bauteil", z.Bauteil);
            // Rows are keyed by component so the diff matches them by `Bauteil` rather than
            // position; each `Bauteil` may therefore appear only once.
            b.SetKey(z.Bauteil);
            b.OpenElement(31, "th");
            b.AddAttribute(32, "scope", "row");
            b.AddContent(33, Texte.Zeile(z.Bauteil));
            b.CloseElement();
            b.OpenElement(35, "td");
            // Thermal-bridge rows take a linear value in W/(mK) limited to 0 to 2. All other rows
            // take a U-value in W/(m²K) limited to 0.1 to 6, so a wall row rejects 0.05 but a
            // bridge row accepts 0.
            ZahlenfeldZeichnen(b, 36, z.Kennwert, w => Arbeit.KennwertSetzen(z.Bauteil, w),
                Prueftexte.Kennwertname(z.Bauteil, Texte),
                einheit: z.IstWaermebruecke ? "W/(mK)" : "W/(m²K)",
                min: z.IstWaermebruecke ? 0d : 0.1,
                max: z.IstWaermebruecke ? 2d : 6d);
            b.CloseElement();
            b.OpenElement(45, "td");
            // The window row shows its size as text with two decimals and no input. Every other
            // row gets an editable size field.
            if (z.Bauteil == Huellbauteil.Fenster)
            {
                b.OpenElement(46, "span");
                b.AddAttribute(47, "class", "pellabex-zahl pellabex-fensterflaeche-gerechnet");
                b.AddContent(48, Zahl(z.Groesse, 2));
                b.AddMarkupContent(49, " m²");
                b.CloseElement();
            }
            else
            {
                // Size has a lower bound of 0 and no upper bound. The unit is metres for thermal
                // bridges (a length) and square metres otherwise.
                ZahlenfeldZeichnen(b, 50, z.Groesse, w => Arbeit.GroesseSetzen(z.Bauteil, w),
                    Prueftexte.Groessenname(z.Bauteil, Texte),
                    einheit: z.IstWaermebruecke ? "m" : "m²",
                    min: 0);
            }
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
        b.CloseElement();

        RasterZeichnen(b, 58, Bodenfelder);
        // When the soil default has no effect, the lock text is shown in place of the soil
        // information. Otherwise the information line appears only if it is non-empty.
        if (!Arbeit.ErdreichVorgabeWirkt)
        {
            HerleitungZeichnen(b, 83, Texte.SperreErdreichUWirksam);
        }
        else
        {
            string auskunft = Arbeit.ErdreichAuskunftZeile(Texte, ErdreichAuskunft?.Invoke(Arbeit.Stand));
            if (!string.IsNullOrEmpty(auskunft))
                HerleitungZeichnen(b, 85, auskunft);
        }
        // Recomputed from `Arbeit.HT` and `Arbeit.HVe` on every render, so it follows each edit
        // once `Geaendert` has triggered a new render.
        HerleitungZeichnen(b, 87, Leitwertzeile);
        HerleitungZeichnen(b, 90, Beschriftungen.HinweisHuelle);
    }

    /// <summary>
    /// The cellar temperature field exists only while the stored boundary condition is exactly
    /// "KELLER". The effective soil U-value field is always rendered, but it is disabled and titled
    /// with the lock text when the soil default does not apply.
    /// </summary>
    private void Bodenfelder(RenderTreeBuilder b)
    {
        // Options 0, 1 and 2 stand for soil, cellar and outside air, as listed in `Randeintraege`.
        // The selected index comes from `Arbeit.Randindex`, and a choice goes to
        // `Arbeit.RandbedingungWaehlen`.
        AuswahlZeichnen(b, 60, Texte.SpalteRandbedingung + " " + Texte.ZeileBodenplatte,
            Randeintraege, Arbeit.Randindex, i => Arbeit.RandbedingungWaehlen(i));
        if (Arbeit.Stand.GrundflaecheRandbedingung == "KELLER")
        {
            ZahlenfeldZeichnen(b, 65, Arbeit.Stand.Kellertemperatur,
                w => Arbeit.Stand.Kellertemperatur = w,
                Feld(Texte.LabelKellertemperatur),
                bezeichnung: Feld(Texte.LabelKellertemperatur),
                einheit: "°C",
                platzhalter: Vorgabe(Gebaeudemodellvorgaben.Kellertemperatur));
        }
        ZahlenfeldZeichnen(b, 73, Arbeit.Stand.ErdreichUWirksam,
            w => Arbeit.Stand.ErdreichUWirksam = w,
            Feld(Texte.LabelErdreichUWirksam),
            bezeichnung: Feld(Texte.LabelErdreichUWirksam),
            einheit: "W/(m²K)",
            platzhalter: Texte.HinweisErdreichUWirksam,
            titel: Arbeit.ErdreichVorgabeWirkt ? Texte.HinweisErdreichUWirksam : Texte.SperreErdreichUWirksam,
            aktiv: Arbeit.ErdreichVorgabeWirkt);
    }

    /// <summary>
    /// North and south take their field names and labels from `Prueftexte` and `Beschriftungen`.
    /// East and west use `Texte` and a placeholder from `Arbeit`. Two read-only totals follow.
    /// </summary>
    private void Fensterfelder(RenderTreeBuilder b)
    {
        ZahlenfeldZeichnen(b, 97, Arbeit.Stand.FensterflaecheNord,
            w => Arbeit.Stand.FensterflaecheNord = w,
            Prueftexte.FeldFFNord,
            bezeichnung: Beschriftungen.LabelFFNord, einheit: "m²", min: 0);
        ZahlenfeldZeichnen(b, 106, Arbeit.Stand.FensterflaecheSued,
            w => Arbeit.Stand.FensterflaecheSued = w,
            Prueftexte.FeldFFSued,
            bezeichnung: Beschriftungen.LabelFFSued, einheit: "m²", min: 0);
        ZahlenfeldZeichnen(b, 115, Arbeit.Stand.FensterflaecheOst,
            w => Arbeit.Stand.FensterflaecheOst = w,
            Texte.FeldFFOst,
            bezeichnung: Feld(Texte.LabelFFOst), einheit: "m²", min: 0,
            platzhalter: Arbeit.OstWestPlatzhalter(Texte));
        ZahlenfeldZeichnen(b, 125, Arbeit.Stand.FensterflaecheWest,
            w => Arbeit.Stand.FensterflaecheWest = w,
            Texte.FeldFFWest,
            bezeichnung: Feld(Texte.LabelFFWest), einheit: "m²", min: 0,
            platzhalter: Arbeit.OstWestPlatzhalter(Texte));
        // Both totals come from `Arbeit` at render time and are shown with two decimals; they are
        // never entered.
        LesefeldZeichnen(b, 135, Feld(Texte.LabelFFSummeOstWest), "m²", Zahl(Arbeit.SummeOstWest, 2));
        LesefeldZeichnen(b, 141, Feld(Texte.LabelFFGesamt), "m²", Zahl(Arbeit.Fenstergesamt, 2));
    }

    /// <summary>
    /// The window transmittance has no unit and is bounded to 0 to 1. The other key figures only
    /// have a lower bound of 0.
    /// </summary>
    private void Kenngroessenfelder(RenderTreeBuilder b)
    {
        ZahlenfeldZeichnen(b, 151, Arbeit.Stand.FlaecheNutzer,
            w => Arbeit.Stand.FlaecheNutzer = w,
            Prueftexte.FeldFlaecheNutzer,
            bezeichnung: Beschriftungen.LabelFlaecheNutzer, einheit: "m²", min: 0);
        ZahlenfeldZeichnen(b, 160, Arbeit.Stand.Raumhoehe,
            w => Arbeit.Stand.Raumhoehe = w,
            Prueftexte.FeldRaumhoehe,
            bezeichnung: Beschriftungen.LabelRaumhoehe, einheit: "m", min: 0);
        ZahlenfeldZeichnen(b, 169, Arbeit.Stand.Fensterdurchlassgrad,
            w => Arbeit.Stand.Fensterdurchlassgrad = w,
            Prueftexte.FeldFensterdurchlassgrad,
            bezeichnung: Beschriftungen.LabelFensterdurchlassgrad, min: 0, max: 1);
        HerleitungZeichnen(b, 178, Beschriftungen.HinweisFensterdurchlassgrad);
        ZahlenfeldZeichnen(b, 181, Arbeit.Stand.Luftwechselrate,
            w => Arbeit.Stand.Luftwechselrate = w,
            Prueftexte.FeldLuftwechsel,
            bezeichnung: Beschriftungen.LabelLuftwechsel, einheit: "1/h", min: 0);
    }

    /// <summary>
    /// Child content of the edit-mode all-data group. While closed, only the toggle renders; the
    /// early return leaves out everything else, including both transfer child components.
    /// </summary>
    private void AlleDatenInhalt(RenderTreeBuilder b)
    {
        b.AddContent(192, Aufklapper);
        if (!AlleDatenOffen)
            return;

        b.OpenElement(193, "div");
        b.AddAttribute(194, "class", "pellabex-gebaeude-alledaten");
        // An empty note produces no line at all.
        if (HinweisAltfelder.Length > 0)
            HerleitungZeichnen(b, 195, HinweisAltfelder);

        AbschnittZeichnen(b, 197, Texte.GruppeModellparameter);
        RasterZeichnen(b, 201, Modellfelder);
        HerleitungZeichnen(b, 274, Arbeit.Luftwechselzeile(Texte));
        HerleitungZeichnen(b, 277, Arbeit.Rechenwegzeile(Texte));
        HerleitungZeichnen(b, 280, Texte.HinweisModellparameter);

        AbschnittZeichnen(b, 283, Texte.Uebergabe.Gruppe);
        b.OpenComponent<GebaeudeWaermeuebergabeFelder>(287);
        b.AddComponentParameter(288, "Arbeit", Arbeit);
        b.AddComponentParameter(289, "Texte", Texte);
        // The parent's callback is wrapped in a new callback with this component as receiver. That
        // way, a change in the child also triggers a render here.
        b.AddComponentParameter(290, "Geaendert", EventCallback.Factory.Create(this, () => Geaendert.InvokeAsync()));
        b.AddComponentParameter(291, "Herleitung", UebergabeHerleitung);
        b.AddComponentParameter(292, "WochenVorschau", WochenVorschau);
        b.AddComponentParameter(293, "EntprellungMs", EntprellungMs);
        // A fixed identifier for the heat transfer child component. The cooling transfer child
        // below gets no such identifier and no week preview.
        b.AddComponentParameter(294, "Kennung", "gebaeude-admin-sollwertprofil");
        b.CloseComponent();

        AbschnittZeichnen(b, 296, Texte.GruppeKuehlung);
        b.OpenElement(300, "div");
        b.AddAttribute(301, "class", "pellabex-berechnungshilfe");
        // Each help button gets a lookup key and a default short text from the resources. The
        // assistant is switched off by `InfoKnopfZeichnen`.
        InfoKnopfZeichnen(b, 302, "Form_Gebaeude_Kuehlung.btn_Help", MyResource.Resource.HILFE_KUEHLUNG_KNOPF);
        b.AddMarkupContent(306, " ");
        InfoKnopfZeichnen(b, 307, "Form_Gebaeude_Kuehlung.Grundlagen", MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
        b.CloseElement();
        RasterZeichnen(b, 312, Kuehlfelder);
        HerleitungZeichnen(b, 328, Arbeit.Kuehlungszeile(Texte));
        HerleitungZeichnen(b, 331, Texte.ZeileKuehlungProjekt);
        // The existing-method note appears only when the calculation method is not VDI 6007.
        if (!Arbeit.IstVdi6007)
            HerleitungZeichnen(b, 333, Texte.ZeileKuehlungBestandsweg);

        b.OpenComponent<GebaeudeKuehluebergabeFelder>(335);
        b.AddComponentParameter(336, "Arbeit", Arbeit);
        b.AddComponentParameter(337, "Texte", Texte);
        b.AddComponentParameter(338, "Geaendert", EventCallback.Factory.Create(this, () => Geaendert.InvokeAsync()));
        b.AddComponentParameter(339, "Herleitung", UebergabeHerleitung);
        b.AddComponentParameter(340, "EntprellungMs", EntprellungMs);
        b.CloseComponent();
        // Closes the wrapper div opened at the start of the open section.
        b.CloseElement();
    }

    /// <summary>
    /// Each model field has its own range and a placeholder formatted from the model defaults. The
    /// exception is maximum heating power, whose placeholder is the "unlimited" text and whose
    /// minimum is 0.01 kW.
    /// </summary>
    private void Modellfelder(RenderTreeBuilder b)
    {
        ZahlenfeldZeichnen(b, 203, Arbeit.Stand.Rahmenanteil,
            w => Arbeit.Stand.Rahmenanteil = w,
            Feld(Texte.LabelRahmenanteil),
            bezeichnung: Feld(Texte.LabelRahmenanteil), min: 0, max: 0.99,
            platzhalter: Vorgabe(Gebaeudemodellvorgaben.Rahmenanteil));
        ZahlenfeldZeichnen(b, 213, Arbeit.Stand.Verschattungsfaktor,
            w => Arbeit.Stand.Verschattungsfaktor = w,
            Feld(Texte.LabelVerschattung),
            bezeichnung: Feld(Texte.LabelVerschattung), min: 0.01, max: 1,
            platzhalter: Vorgabe(Gebaeudemodellvorgaben.Verschattungsfaktor));
        ZahlenfeldZeichnen(b, 223, Arbeit.Stand.MasseanteilAussen,
            w => Arbeit.Stand.MasseanteilAussen = w,
            Feld(Texte.LabelMasseanteil),
            bezeichnung: Feld(Texte.LabelMasseanteil), min: 0.05, max: 0.95,
            platzhalter: Vorgabe(Gebaeudemodellvorgaben.MasseanteilAussen));
        ZahlenfeldZeichnen(b, 233, Arbeit.Stand.Innenflaechenfaktor,
            w => Arbeit.Stand.Innenflaechenfaktor = w,
            Feld(Texte.LabelInnenflaechenfaktor),
            bezeichnung: Feld(Texte.LabelInnenflaechenfaktor), min: 0.5, max: 10,
            platzhalter: Vorgabe(Gebaeudemodellvorgaben.Innenflaechenfaktor));
        ZahlenfeldZeichnen(b, 243, Arbeit.Stand.HeizungStrahlungsanteil,
            w => Arbeit.Stand.HeizungStrahlungsanteil = w,
            Feld(Texte.LabelHeizungStrahlung),
            bezeichnung: Feld(Texte.LabelHeizungStrahlung), min: 0, max: 1,
            platzhalter: Vorgabe(Gebaeudemodellvorgaben.HeizungStrahlungsanteil));
        ZahlenfeldZeichnen(b, 253, Arbeit.Stand.HeizleistungMax,
            w => Arbeit.Stand.HeizleistungMax = w,
            Feld(Texte.LabelHeizleistungMax),
            bezeichnung: Feld(Texte.LabelHeizleistungMax), einheit: "kW", min: 0.01,
            platzhalter: Texte.VorgabeUnbegrenzt);
        SchalterZeichnen(b, 263, Texte.LabelAussenStrahlung, Arbeit.Stand.AussenbauteileStrahlung,
            w => Arbeit.Stand.AussenbauteileStrahlung = w);
        // Maps the flag to the list index: VDI 6007 is 0 and daily balance is 1, matching
        // `Rechenwegeintraege`. The chosen index goes to `Arbeit.RechenwegWaehlen`.
        AuswahlZeichnen(b, 268, Feld(Texte.LabelRechenweg), Rechenwegeintraege,
            Arbeit.IstVdi6007 ? 0 : 1, i => Arbeit.RechenwegWaehlen(i));
    }

    /// <summary>
    /// Switching cooling goes through `Arbeit.KuehlungSetzen` with the texts rather than a direct
    /// assignment. The maximum cooling power field appears only while cooling is active.
    /// </summary>
    private void Kuehlfelder(RenderTreeBuilder b)
    {
        SchalterZeichnen(b, 314, Texte.LabelKuehlungAktiv, Arbeit.Stand.KuehlungAktiv,
            w => Arbeit.KuehlungSetzen(w, Texte));
        if (Arbeit.Stand.KuehlungAktiv)
        {
            ZahlenfeldZeichnen(b, 318, Arbeit.Stand.KuehlleistungMax,
                w => Arbeit.Stand.KuehlleistungMax = w,
                Feld(Texte.LabelKuehlleistungMax),
                bezeichnung: Feld(Texte.LabelKuehlleistungMax), einheit: "kW", min: 0.01,
                platzhalter: Texte.VorgabeUnbegrenzt);
        }
    }

    /// <summary>
    /// Uses sequence numbers sequenz to sequenz+2. The fragment is passed with `AddAttribute` as
    /// the group's `KindInhalt`.
    /// </summary>
    private static void GruppeZeichnen(RenderTreeBuilder b, int sequenz, string titel, RenderFragment inhalt)
    {
        b.OpenComponent<Stammblattgruppe>(sequenz);
        b.AddComponentParameter(sequenz + 1, "Titel", titel);
        b.AddAttribute(sequenz + 2, "KindInhalt", inhalt);
        b.CloseComponent();
    }

    /// <summary>
    /// Uses sequenz and sequenz+1 and wraps the fragment in a `Formularraster`.
    /// </summary>
    private static void RasterZeichnen(RenderTreeBuilder b, int sequenz, RenderFragment inhalt)
    {
        b.OpenComponent<Formularraster>(sequenz);
        b.AddAttribute(sequenz + 1, "KindInhalt", inhalt);
        b.CloseComponent();
    }

    /// <summary>
    /// Uses sequenz and sequenz+1; the text is passed as it is, without a check for empty.
    /// </summary>
    private static void HerleitungZeichnen(RenderTreeBuilder b, int sequenz, string text)
    {
        b.OpenComponent<Herleitungszeile>(sequenz);
        b.AddComponentParameter(sequenz + 1, "Text", text);
        b.CloseComponent();
    }

    /// <summary>
    /// Uses sequenz to sequenz+2 for a paragraph that serves as a subsection heading.
    /// </summary>
    private static void AbschnittZeichnen(RenderTreeBuilder b, int sequenz, string text)
    {
        b.OpenElement(sequenz, "p");
        b.AddAttribute(sequenz + 1, "class", "pellabex-stammblattwerte-abschnitt");
        b.AddContent(sequenz + 2, text);
        b.CloseElement();
    }

    /// <summary>
    /// Uses sequenz to sequenz+3.
    /// </summary>
    private static void InfoKnopfZeichnen(RenderTreeBuilder b, int sequenz, string schluessel, string kurztext)
    {
        b.OpenComponent<InfoKnopf>(sequenz);
        b.AddComponentParameter(sequenz + 1, "Schluessel", schluessel);
        b.AddComponentParameter(sequenz + 2, "StandardKurztext", kurztext);
        b.AddComponentParameter(sequenz + 3, "MitAssistent", false);
        b.CloseComponent();
    }

    /// <summary>
    /// Uses sequenz to sequenz+4 for a `Textfeld` locked with `NurLesen`. It shows a preformatted
    /// value that the user cannot change.
    /// </summary>
    private static void LesefeldZeichnen(RenderTreeBuilder b, int sequenz, string bezeichnung, string einheit, string wert)
    {
        b.OpenComponent<Textfeld>(sequenz);
        b.AddComponentParameter(sequenz + 1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(sequenz + 2, "Einheit", einheit);
        b.AddComponentParameter(sequenz + 3, "Wert", wert);
        b.AddComponentParameter(sequenz + 4, "NurLesen", true);
        b.CloseComponent();
    }

    /// <summary>
    /// Takes only one outer sequence number, because `OpenRegion` gives the inner frames their own
    /// numbering from 0. Optional settings are passed only when given, so otherwise `Zahlenfeld`
    /// keeps its own defaults.
    /// </summary>
    private void ZahlenfeldZeichnen(RenderTreeBuilder b, int sequenz, double? wert, Action<double?> setzen,
        string feldname, string bezeichnung = null, string einheit = null, double? min = null,
        double? max = null, string platzhalter = null, string titel = null, bool? aktiv = null)
    {
        b.OpenRegion(sequenz);
        b.OpenComponent<Zahlenfeld>(0);
        if (bezeichnung != null)
            b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        if (einheit != null)
            b.AddComponentParameter(2, "Einheit", einheit);
        if (min.HasValue)
            b.AddComponentParameter(3, "Min", min);
        if (max.HasValue)
            b.AddComponentParameter(4, "Max", max);
        if (platzhalter != null)
            b.AddComponentParameter(5, "Platzhalter", platzhalter);
        if (titel != null)
            b.AddComponentParameter(6, "Titel", titel);
        if (aktiv.HasValue)
            b.AddComponentParameter(7, "Aktiv", aktiv.Value);
        b.AddComponentParameter(8, "Feldname", feldname);
        // The field reports its name and error flag. `FehlerMelden` forwards the pair to `Arbeit`
        // and then raises `Geaendert`.
        b.AddComponentParameter(9, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
        b.AddComponentParameter(10, "Wert", wert);
        // A new value is written through the caller's setter inside `Setze`, so `Arbeit` changes
        // before the parent hears about it.
        b.AddComponentParameter(11, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Setze(() => setzen(w))));
        b.CloseComponent();
        b.CloseRegion();
    }

    /// <summary>
    /// Uses sequenz to sequenz+3. A toggle is passed through `Setze` just like a number change.
    /// </summary>
    private void SchalterZeichnen(RenderTreeBuilder b, int sequenz, string bezeichnung, bool wert, Action<bool> setzen)
    {
        b.OpenComponent<Schalter>(sequenz);
        b.AddComponentParameter(sequenz + 1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(sequenz + 2, "Wert", wert);
        b.AddComponentParameter(sequenz + 3, "WertChanged",
            EventCallback.Factory.Create<bool>(this, w => Setze(() => setzen(w))));
        b.CloseComponent();
    }

    /// <summary>
    /// Uses sequenz to sequenz+4. The selection is a nullable index into `eintraege`, and the
    /// handler receives the new index.
    /// </summary>
    private void AuswahlZeichnen(RenderTreeBuilder b, int sequenz, string bezeichnung,
        IReadOnlyList<(int Wert, string Text)> eintraege, int? auswahl, Action<int?> waehlen)
    {
        b.OpenComponent<Auswahlfeld>(sequenz);
        b.AddComponentParameter(sequenz + 1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(sequenz + 2, "Eintraege", eintraege);
        b.AddComponentParameter(sequenz + 3, "Auswahl", auswahl);
        b.AddComponentParameter(sequenz + 4, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, i => Setze(() => waehlen(i))));
        b.CloseComponent();
    }

    /// <summary>
    /// Built anew on each access and embedded by both the read and the edit all-data groups.
    /// `aria-expanded` and the arrow character both follow `AlleDatenOffen`, and a click calls
    /// `Umschalten`.
    /// </summary>
    private RenderFragment Aufklapper => b =>
    {
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", "pellabex-modulparameter-knopf");
        b.AddAttribute(3, "aria-expanded", AlleDatenOffen ? "true" : "false");
        b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Umschalten));
        b.OpenElement(5, "span");
        b.AddAttribute(6, "class", "pellabex-modulparameter-pfeil");
        b.AddAttribute(7, "aria-hidden", "true");
        b.AddContent(8, AlleDatenOffen ? "▾" : "▸");
        b.CloseElement();
        b.AddMarkupContent(9, " ");
        b.OpenElement(10, "span");
        b.AddContent(11, Beschriftungen.AlleDaten);
        b.CloseElement();
        b.CloseElement();
    };

    /// <summary>
    /// Only requests the flipped state: the display changes only once the parent passes the new
    /// `AlleDatenOffen` back in.
    /// </summary>
    private Task Umschalten() =>
        AlleDatenOffenChanged.InvokeAsync(!AlleDatenOffen);

    /// <summary>
    /// Runs the write first and then raises `Geaendert`, so the parent reads the already updated
    /// state.
    /// </summary>
    private Task Setze(Action weg)
    {
        weg();
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Same order as `Setze`: `Arbeit` records the field's error state before the parent is
    /// notified.
    /// </summary>
    private Task FehlerMelden((string Feld, bool Fehler) e)
    {
        Arbeit.FehlerMelden(e);
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Die Leitwerte unter der Tabelle: Transmission und Ventilation je für
    /// sich und in der Summe.
    /// </summary>
    private string Leitwertzeile =>
        $"{Feld(Texte.LabelHT)} {Zahl(Arbeit.HT, 1)} W/K" +
        $" · {Feld(Texte.LabelHVe)} {Zahl(Arbeit.HVe, 1)} W/K" +
        $" · {Feld(Texte.LabelHGes)} {Zahl(Arbeit.HT + Arbeit.HVe, 1)} W/K";

    /// <summary>
    /// Die wählbaren Randbedingungen der Grundfläche.
    /// </summary>
    private IReadOnlyList<(int Wert, string Text)> Randeintraege => new[]
    {
        (0, Texte.RandErdreich),
        (1, Texte.RandKeller),
        (2, Texte.RandAussenluft)
    };

    /// <summary>
    /// Die wählbaren Rechenwege: VDI 6007 oder Tagesbilanz.
    /// </summary>
    private IReadOnlyList<(int Wert, string Text)> Rechenwegeintraege => new[]
    {
        (0, Texte.RechenwegVdi6007),
        (1, Texte.RechenwegTagesbilanz)
    };
    /// <summary>
    /// Formats a model default as placeholder text using the shared `GebaeudeArbeitsstand`
    /// formatting and the current texts.
    /// </summary>
    private string Vorgabe(double wert) =>
        GebaeudeArbeitsstand.Vorgabe(wert, Texte);

    /// <summary>
    /// Formatting with a fixed number of decimals, delegated to `GebaeudeArbeitsstand` so numbers
    /// here look the same as in its lines.
    /// </summary>
    private static string Zahl(double? wert, int stellen) =>
        GebaeudeArbeitsstand.Zahl(wert, stellen);

    /// <summary>
    /// Label formatting, delegated to `GebaeudeArbeitsstand`. The same helper supplies both the
    /// field name and the visible label for many fields.
    /// </summary>
    private static string Feld(string beschriftung) =>
        GebaeudeArbeitsstand.Feld(beschriftung);
}
