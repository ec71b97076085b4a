/*
 * Renders an editable form for one heat-pump record held in the mutable Daten object, and also
 * provides static helpers that turn the same record into label/value/unit rows for display
 * elsewhere. BuildRenderTree fills a Formularraster with text, select, integer, decimal and switch
 * fields. Most of these fields are wrapped by Rahmen in an Abweichungsrahmen, keyed by a field
 * name and given the Abweichend delegate. Every change callback writes straight into Daten and
 * then calls Melden, which raises Geaendert, so the parent sharing that object is told after each
 * edit. Select fields work on indexes: Eintraege and Index map the stored text to a list position,
 * and Wert maps a chosen position back to text.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Waermepumpe;

public class WaermepumpeStammFelder : ComponentBase
{
    /// <summary>
    /// Treats null and the empty string alike as no rate. This decides the shown text, whether the
    /// unit span is rendered, and whether the empty-rate hint appears.
    /// </summary>
    private bool HatKostensatz => !string.IsNullOrEmpty(Daten.Kostensatz);

    /// <summary>
    /// The null-forgiving operator relies on HatKostensatz having already ruled out null and empty.
    /// </summary>
    private string KostensatzText => HatKostensatz ? Daten.Kostensatz! : "–";

    /// <summary>
    /// Static, so it needs no component instance. It yields 14 rows in a fixed order, each as
    /// label, text value and unit. Nulls become "", numbers use the current culture, and Mehrleiter
    /// becomes the yes/no text. For example, a null Baujahr gives "", and a Nennleistung of 12
    /// passes through Zahl as "12" with the kW unit.
    /// </summary>
    public static IReadOnlyList<Stammblattwert> Kenndatenwerte(WaermepumpeStammDaten daten, WaermepumpeStammFelderTexte texte) =>
    [
        new(texte.LabelName, daten.Name, ""),
        new(texte.LabelHersteller, daten.Firma, ""),
        new(texte.LabelBeschreibung, daten.Beschreibung, ""),
        new(texte.LabelTyp, daten.Typ, ""),
        new(texte.LabelRegelung, daten.Regelung, ""),
        new(texte.LabelAufstellung, daten.Aufstellung, ""),
        new(texte.LabelBauart, daten.Bauart, ""),
        new(texte.LabelBaujahr, daten.Baujahr?.ToString(CultureInfo.CurrentCulture) ?? "", ""),
        new(texte.LabelNennleistung, Zahl(daten.Nennleistung), texte.EinheitKw),
        new(texte.LabelHeizstab, Zahl(daten.Heizstab), texte.EinheitKw),
        new(texte.LabelKuehlleistung, Zahl(daten.Kuehlleistung), texte.EinheitKw),
        new(texte.LabelMindestleistung, Zahl(daten.MindestleistungKw), texte.EinheitKw),
        new(texte.LabelTaktverlustCd, Zahl(daten.TaktverlustfaktorCd), ""),
        new(texte.LabelMehrleiter, daten.Mehrleiter ? texte.WertJa : texte.WertNein, ""),
    ];

    /// <summary>
    /// Always exactly one row. The unit is dropped when the rate is null or empty, so no lone unit
    /// is shown. A null rate becomes "".
    /// </summary>
    public static IReadOnlyList<Stammblattwert> Kostenwerte(WaermepumpeStammDaten daten, WaermepumpeStammFelderTexte texte) =>
    [
        new(texte.LabelKostensatz, daten.Kostensatz ?? "",
            string.IsNullOrEmpty(daten.Kostensatz) ? "" : daten.KostensatzEinheit ?? ""),
    ];

    /// <summary>
    /// A null value gives "". Integer values such as Nennleistung reach this method through the
    /// implicit int? to double? conversion.
    /// </summary>
    private static string Zahl(double? wert) => wert?.ToString(CultureInfo.CurrentCulture) ?? "";

    /// <summary>
    /// Edited in place by every handler below. The parent sees changes through the shared
    /// reference, and the default instance lets the component render without this parameter.
    /// </summary>
    [Parameter]
    public WaermepumpeStammDaten Daten { get; set; } = new();

    /// <summary>Meldet je Zahlenfeld (Feldname), ob sein Text keine gültige Zahl ist; das Feld behält dann den letzten Wert.</summary>
    [Parameter]
    public EventCallback<(string Feld, bool Fehlerhaft)> FehlerZustand { get; set; }

    /// <summary>
    /// Supplies all labels, units, placeholders and hint lines used in both the form and the static
    /// row builders.
    /// </summary>
    [Parameter]
    public WaermepumpeStammFelderTexte Texte { get; set; } = new();

    /// <summary>
    /// Handed unchanged, together with each frame's key, to every Abweichungsrahmen. The Name field
    /// and the hint lines get no frame.
    /// </summary>
    [Parameter]
    public Func<string, bool>? Abweichend { get; set; }

    /// <summary>
    /// When false, every input is read-only or inactive. The other Aenderbar flags only narrow this
    /// further, because they are combined with it by AND.
    /// </summary>
    [Parameter]
    public bool Aktiv { get; set; } = true;

    /// <summary>
    /// Affects only the Name field.
    /// </summary>
    [Parameter]
    public bool BezeichnerAenderbar { get; set; } = true;

    /// <summary>
    /// Defaults to false, so the cooling-capacity field stays inactive unless the parent enables
    /// it.
    /// </summary>
    [Parameter]
    public bool KuehlleistungAenderbar { get; set; }

    /// <summary>
    /// Controls the minimum-output and Cd fields together.
    /// </summary>
    [Parameter]
    public bool TeillastAenderbar { get; set; } = true;

    /// <summary>
    /// Mit Kostensatz oder ohne.
    /// </summary>
    [Parameter]
    public bool MitKostensatz { get; set; } = true;

    /// <summary>
    /// Replaceable by the parent. Wert resolves a chosen index against whichever list is current
    /// when the callback runs.
    /// </summary>
    [Parameter]
    public IReadOnlyList<string> Typen { get; set; } = TYPEN;

    [Parameter]
    public IReadOnlyList<string> Leistungsstufen { get; set; } = LEISTUNGSSTUFEN;

    [Parameter]
    public IReadOnlyList<string> Aufstellungen { get; set; } = AUFSTELLUNGEN;

    /// <summary>
    /// The year select uses the year itself as the entry key, not its position in this list.
    /// </summary>
    [Parameter]
    public IReadOnlyList<int> Baujahre { get; set; } = BAUJAHRE;

    /// <summary>
    /// Raised after every single field write, via Melden.
    /// </summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Each handler follows the same pattern: write to Daten first, then notify, so the parent
    /// already sees the new value when Geaendert fires.
    /// </summary>
    private Task BeiName(string wert)
    {
        Daten.Name = wert;
        return Melden();
    }

    private Task BeiFirma(string wert)
    {
        Daten.Firma = wert;
        return Melden();
    }

    private Task BeiBeschreibung(string wert)
    {
        Daten.Beschreibung = wert;
        return Melden();
    }

    /// <summary>
    /// Receives int? from Ganzzahlfeld, and null clears the stored value.
    /// </summary>
    private Task BeiNennleistung(int? wert)
    {
        Daten.Nennleistung = wert;
        return Melden();
    }

    private Task BeiHeizstab(int? wert)
    {
        Daten.Heizstab = wert;
        return Melden();
    }

    /// <summary>
    /// Unlike the other numeric handlers, a cleared field stores 0 rather than null, so the next
    /// render shows 0.
    /// </summary>
    private Task BeiKuehlleistung(double? wert)
    {
        Daten.Kuehlleistung = wert ?? 0;
        return Melden();
    }

    private Task BeiMindestleistung(double? wert)
    {
        Daten.MindestleistungKw = wert;
        return Melden();
    }

    private Task BeiTaktverlustCd(double? wert)
    {
        Daten.TaktverlustfaktorCd = wert;
        return Melden();
    }

    private Task BeiMehrleiter(bool wert)
    {
        Daten.Mehrleiter = wert;
        return Melden();
    }

    /// <summary>
    /// The index comes from Auswahlfeld. Through Wert, null clears Typ, while -1 (the prepended
    /// foreign entry) keeps the current text.
    /// </summary>
    private Task BeiTyp(int? index)
    {
        Daten.Typ = Wert(Typen, Daten.Typ, index);
        return Melden();
    }

    private Task BeiRegelung(int? index)
    {
        Daten.Regelung = Wert(Leistungsstufen, Daten.Regelung, index);
        return Melden();
    }

    private Task BeiAufstellung(int? index)
    {
        Daten.Aufstellung = Wert(Aufstellungen, Daten.Aufstellung, index);
        return Melden();
    }

    /// <summary>
    /// Resolves against the static BAUARTEN list, not against a parameter.
    /// </summary>
    private Task BeiBauart(int? index)
    {
        Daten.Bauart = Wert(BAUARTEN, Daten.Bauart, index);
        return Melden();
    }

    /// <summary>
    /// The select key is the year itself, so it is stored directly. Null clears the year.
    /// </summary>
    private Task BeiBaujahr(int? jahr)
    {
        Daten.Baujahr = jahr;
        return Melden();
    }

    private Task Melden() => Geaendert.InvokeAsync();

    /// <summary>
    /// Steht der Wert eines geladenen Datensatzes in keiner Liste, hängt sie ihn vorn an.
    /// </summary>
    private IReadOnlyList<(int Index, string Text)> Eintraege(IReadOnlyList<string> feste, string wert)
    {
        // Example: with the list TYPEN and the stored value "X", the result is (-1,"X") followed
        // by (0,"Sole-Wasser") through (3,"Luft-Luft-Klimagerät"). A null or empty value yields
        // only the fixed entries.
        var posten = new List<(int, string)>();

        if (!string.IsNullOrEmpty(wert) && !feste.Contains(wert))
        {
            // The -1 key pairs with Index returning -1 for the same value, so the foreign entry
            // shows as selected.
            posten.Add((-1, wert));
        }

        for (var i = 0; i < feste.Count; i++)
        {
            posten.Add((i, feste[i]));
        }

        return posten;
    }

    /// <summary>
    /// Returns null for no selection, the position on an ordinal match, or -1 for a value outside
    /// the list. For example, "stetig" in LEISTUNGSSTUFEN gives 2, and "" gives null.
    /// </summary>
    private int? Index(IReadOnlyList<string> feste, string wert)
    {
        if (string.IsNullOrEmpty(wert))
        {
            return null;
        }

        for (var i = 0; i < feste.Count; i++)
        {
            if (string.Equals(feste[i], wert, StringComparison.Ordinal))
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Inverse of Index. A null index clears the value to "". The value -1, and any index past the
    /// end, keep the previous text instead of throwing. For example, index 1 in AUFSTELLUNGEN gives
    /// "Innen- oder Außenaufstellung".
    /// </summary>
    private string? Wert(IReadOnlyList<string> feste, string? bisher, int? index)
    {
        if (!index.HasValue)
        {
            return "";
        }

        if (index.Value < 0)
        {
            return bisher;
        }

        if (index.Value >= feste.Count)
        {
            return bisher;
        }

        return feste[index.Value];
    }

    /// <summary>
    /// Uses the same prepend rule as Eintraege, but keyed by the year. For example, a Baujahr of
    /// 2012 gives (2012,"2012") followed by 2025 down to 2016. A null Baujahr gives only the list.
    /// </summary>
    private IReadOnlyList<(int Index, string Text)> Baujahreintraege
    {
        get
        {
            var posten = new List<(int, string)>();

            if (Daten.Baujahr is int baujahr && !Baujahre.Contains(baujahr))
            {
                posten.Add((baujahr, baujahr.ToString()));
            }

            foreach (var jahr in Baujahre)
            {
                posten.Add((jahr, jahr.ToString()));
            }

            return posten;
        }
    }

    /// <summary>
    /// Stored as plain text in Daten, so changing a spelling here makes older records show up as
    /// the prepended foreign entry.
    /// </summary>
    public static readonly IReadOnlyList<string> TYPEN =
        ["Sole-Wasser", "Wasser-Wasser", "Luft-Wasser", "Luft-Luft-Klimagerät"];

    public static readonly IReadOnlyList<string> LEISTUNGSSTUFEN =
        ["einstufig", "zweistufig", "stetig"];

    public static readonly IReadOnlyList<string> AUFSTELLUNGEN =
        ["Außenaufstellung", "Innen- oder Außenaufstellung", "Innenaufstellung", "ohne Typenbeschreibung"];

    /// <summary>Die Bauarten, nach denen die Kältemittelprüfung eine Luft-Wasser-Wärmepumpe einordnet.</summary>
    public static readonly IReadOnlyList<string> BAUARTEN =
        [WindowsFormsApplication1.Kaeltemittelregeln.WP_BAUART_MONOBLOCK, WindowsFormsApplication1.Kaeltemittelregeln.WP_BAUART_KOMPAKT,
         WindowsFormsApplication1.Kaeltemittelregeln.WP_BAUART_SPLIT];

    /// <summary>
    /// Newest first. Years outside this range still appear through Baujahreintraege.
    /// </summary>
    public static readonly IReadOnlyList<int> BAUJAHRE = [2025, 2024, 2023, 2022, 2021, 2020, 2019, 2018, 2017, 2016];

    /// <summary>
    /// Uses sequence numbers sequenz to sequenz+3. Callers therefore start the inner field at
    /// sequenz+4, as with Firma at 8 and its Textfeld at 12. The content is passed as a
    /// RenderFragment under ChildContent.
    /// </summary>
    private void Rahmen(RenderTreeBuilder builder, int sequenz, string schluessel, RenderFragment inhalt)
    {
        builder.OpenComponent<Abweichungsrahmen>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Abweichend", Abweichend);
        builder.AddComponentParameter(sequenz + 2, "Schluessel", schluessel);
        builder.AddAttribute(sequenz + 3, "ChildContent", inhalt);
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the tree by hand with literal sequence numbers that must stay unique and fixed per
    /// call site for Blazor's diffing. The Bauart block uses 172–181, numbers used nowhere else in
    /// this method.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Formularraster>(0);
        // The whole form lives inside this fragment, and raster is the builder for
        // Formularraster's content.
        builder.AddAttribute(1, "KindInhalt", (RenderFragment)(raster =>
        {
            // The Name field has no Abweichungsrahmen. It is read-only when the form is inactive
            // or the name may not be changed.
            raster.OpenComponent<Textfeld>(2);
            raster.AddComponentParameter(3, "Bezeichnung", Texte.LabelName);
            raster.AddComponentParameter(4, "Wert", Daten.Name);
            // Creating the callback with this as the receiver makes this component re-render after
            // the handler finishes.
            raster.AddComponentParameter(5, "WertChanged", EventCallback.Factory.Create<string>(this, BeiName));
            raster.AddComponentParameter(6, "NurLesen", !Aktiv || !BezeichnerAenderbar);
            raster.CloseComponent();

            Rahmen(raster, 8, "Firma", feld =>
            {
                feld.OpenComponent<Textfeld>(12);
                feld.AddComponentParameter(13, "Bezeichnung", Texte.LabelHersteller);
                feld.AddComponentParameter(14, "Wert", Daten.Firma);
                feld.AddComponentParameter(15, "WertChanged", EventCallback.Factory.Create<string>(this, BeiFirma));
                feld.AddComponentParameter(16, "NurLesen", !Aktiv);
                feld.CloseComponent();
            });
            Rahmen(raster, 18, "Beschreibung", feld =>
            {
                feld.OpenComponent<Textfeld>(22);
                feld.AddComponentParameter(23, "Bezeichnung", Texte.LabelBeschreibung);
                feld.AddComponentParameter(24, "Wert", Daten.Beschreibung);
                feld.AddComponentParameter(25, "WertChanged", EventCallback.Factory.Create<string>(this, BeiBeschreibung));
                feld.AddComponentParameter(26, "NurLesen", !Aktiv);
                feld.AddComponentParameter(27, "Mehrzeilig", true);
                feld.AddComponentParameter(28, "Zeilen", 3);
                feld.CloseComponent();
            });

            // Eintraege and Index both receive the same list and stored value, which keeps the -1
            // entry and the -1 selection in step.
            Rahmen(raster, 30, "Typ", feld =>
            {
                feld.OpenComponent<Auswahlfeld>(34);
                feld.AddComponentParameter(35, "Bezeichnung", Texte.LabelTyp);
                feld.AddComponentParameter(36, "Eintraege", Eintraege(Typen, Daten.Typ));
                feld.AddComponentParameter(37, "Auswahl", Index(Typen, Daten.Typ));
                feld.AddComponentParameter(38, "Aktiv", Aktiv);
                feld.AddComponentParameter(39, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiTyp));
                feld.CloseComponent();
            });
            Rahmen(raster, 41, "Regelung", feld =>
            {
                feld.OpenComponent<Auswahlfeld>(45);
                feld.AddComponentParameter(46, "Bezeichnung", Texte.LabelRegelung);
                feld.AddComponentParameter(47, "Eintraege", Eintraege(Leistungsstufen, Daten.Regelung));
                feld.AddComponentParameter(48, "Auswahl", Index(Leistungsstufen, Daten.Regelung));
                feld.AddComponentParameter(49, "Aktiv", Aktiv);
                feld.AddComponentParameter(50, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiRegelung));
                feld.CloseComponent();
            });
            Rahmen(raster, 52, "Aufstellung", feld =>
            {
                feld.OpenComponent<Auswahlfeld>(56);
                feld.AddComponentParameter(57, "Bezeichnung", Texte.LabelAufstellung);
                feld.AddComponentParameter(58, "Eintraege", Eintraege(Aufstellungen, Daten.Aufstellung));
                feld.AddComponentParameter(59, "Auswahl", Index(Aufstellungen, Daten.Aufstellung));
                feld.AddComponentParameter(60, "Aktiv", Aktiv);
                feld.AddComponentParameter(61, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiAufstellung));
                feld.CloseComponent();
            });
            Rahmen(raster, 172, "Bauart", feld =>
            {
                feld.OpenComponent<Auswahlfeld>(176);
                feld.AddComponentParameter(177, "Bezeichnung", Texte.LabelBauart);
                feld.AddComponentParameter(178, "Eintraege", Eintraege(BAUARTEN, Daten.Bauart));
                feld.AddComponentParameter(179, "Auswahl", Index(BAUARTEN, Daten.Bauart));
                feld.AddComponentParameter(180, "Aktiv", Aktiv);
                feld.AddComponentParameter(181, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiBauart));
                feld.CloseComponent();
            });
            // Auswahl is the year itself, matched against the year keys produced by
            // Baujahreintraege.
            Rahmen(raster, 63, "Baujahr", feld =>
            {
                feld.OpenComponent<Auswahlfeld>(67);
                feld.AddComponentParameter(68, "Bezeichnung", Texte.LabelBaujahr);
                feld.AddComponentParameter(69, "Eintraege", Baujahreintraege);
                feld.AddComponentParameter(70, "Auswahl", Daten.Baujahr);
                feld.AddComponentParameter(71, "Aktiv", Aktiv);
                feld.AddComponentParameter(72, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiBaujahr));
                feld.CloseComponent();
            });

            // The label text doubles as the Feldname, so FehlerZustand reports for this field
            // carry the label. The Mindestleistung and Cd fields use separate Feld texts instead.
            Rahmen(raster, 74, "Nennleistung", feld =>
            {
                feld.OpenComponent<Ganzzahlfeld>(78);
                feld.AddComponentParameter(79, "Bezeichnung", Texte.LabelNennleistung);
                feld.AddComponentParameter(80, "Einheit", Texte.EinheitKw);
                feld.AddComponentParameter(81, "Feldname", Texte.LabelNennleistung);
                feld.AddComponentParameter(82, "Wert", Daten.Nennleistung);
                feld.AddComponentParameter(83, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiNennleistung));
                feld.AddComponentParameter(84, "Aktiv", Aktiv);
                feld.AddComponentParameter(85, "FehlerZustand", FehlerZustand);
                feld.CloseComponent();
            });
            // The frame key is "Heizung", although the field edits Heizstab.
            Rahmen(raster, 86, "Heizung", feld =>
            {
                feld.OpenComponent<Ganzzahlfeld>(90);
                feld.AddComponentParameter(91, "Bezeichnung", Texte.LabelHeizstab);
                feld.AddComponentParameter(92, "Einheit", Texte.EinheitKw);
                feld.AddComponentParameter(93, "Feldname", Texte.LabelHeizstab);
                feld.AddComponentParameter(94, "Wert", Daten.Heizstab);
                feld.AddComponentParameter(95, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiHeizstab));
                feld.AddComponentParameter(96, "Aktiv", Aktiv);
                feld.AddComponentParameter(97, "FehlerZustand", FehlerZustand);
                feld.CloseComponent();
            });
            // The stored value is cast to double? to match the Zahlenfeld Wert parameter. The
            // field is editable only when both Aktiv and KuehlleistungAenderbar are true.
            Rahmen(raster, 98, "Kuehlleistung", feld =>
            {
                feld.OpenComponent<Zahlenfeld>(102);
                feld.AddComponentParameter(103, "Bezeichnung", Texte.LabelKuehlleistung);
                feld.AddComponentParameter(104, "Einheit", Texte.EinheitKw);
                feld.AddComponentParameter(105, "Feldname", Texte.LabelKuehlleistung);
                feld.AddComponentParameter(106, "Wert", (double?)Daten.Kuehlleistung);
                feld.AddComponentParameter(107, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiKuehlleistung));
                feld.AddComponentParameter(108, "Aktiv", Aktiv && KuehlleistungAenderbar);
                feld.AddComponentParameter(109, "FehlerZustand", FehlerZustand);
                feld.CloseComponent();
            });

            // The placeholder text appears when no value is set. Min 0 and Max 1000 are handed to
            // Zahlenfeld as bounds.
            Rahmen(raster, 110, "Mindestleistung_kW", feld =>
            {
                feld.OpenComponent<Zahlenfeld>(114);
                feld.AddComponentParameter(115, "Bezeichnung", Texte.LabelMindestleistung);
                feld.AddComponentParameter(116, "Einheit", Texte.EinheitKw);
                feld.AddComponentParameter(117, "Feldname", Texte.FeldMindestleistung);
                feld.AddComponentParameter(118, "Wert", Daten.MindestleistungKw);
                feld.AddComponentParameter(119, "Platzhalter", Texte.PlatzhalterOhneTakt);
                feld.AddComponentParameter(120, "Min", (double?)0d);
                feld.AddComponentParameter(121, "Max", (double?)1000d);
                feld.AddComponentParameter(122, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiMindestleistung));
                feld.AddComponentParameter(123, "Aktiv", Aktiv && TeillastAenderbar);
                feld.AddComponentParameter(124, "FehlerZustand", FehlerZustand);
                feld.CloseComponent();
            });
            // The Einheit slot carries a hint text instead of a unit. Bounds 0 to 1 are passed to
            // Zahlenfeld.
            Rahmen(raster, 125, "Taktverlustfaktor_Cd", feld =>
            {
                feld.OpenComponent<Zahlenfeld>(129);
                feld.AddComponentParameter(130, "Bezeichnung", Texte.LabelTaktverlustCd);
                feld.AddComponentParameter(131, "Einheit", Texte.HinweisTaktverlustCd);
                feld.AddComponentParameter(132, "Feldname", Texte.FeldTaktverlustCd);
                feld.AddComponentParameter(133, "Wert", Daten.TaktverlustfaktorCd);
                feld.AddComponentParameter(134, "Platzhalter", Texte.PlatzhalterCdVorgabe);
                feld.AddComponentParameter(135, "Min", (double?)0d);
                feld.AddComponentParameter(136, "Max", (double?)1d);
                feld.AddComponentParameter(137, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiTaktverlustCd));
                feld.AddComponentParameter(138, "Aktiv", Aktiv && TeillastAenderbar);
                feld.AddComponentParameter(139, "FehlerZustand", FehlerZustand);
                feld.CloseComponent();
            });
            Rahmen(raster, 140, "Mehrleitergeraet", feld =>
            {
                feld.OpenComponent<Schalter>(144);
                feld.AddComponentParameter(145, "Bezeichnung", Texte.LabelMehrleiter);
                feld.AddComponentParameter(146, "Wert", Daten.Mehrleiter);
                feld.AddComponentParameter(147, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiMehrleiter));
                feld.AddComponentParameter(148, "Aktiv", Aktiv);
                feld.CloseComponent();
            });

            // An explanatory line under the switch, rendered without a frame.
            raster.OpenComponent<Herleitungszeile>(150);
            raster.AddComponentParameter(151, "Text", Texte.ErlMehrleiter);
            raster.CloseComponent();

            // When false, the whole cost-rate block, including its hint lines, is left out. The
            // rate is display-only and never editable here.
            if (MitKostensatz)
            {
                raster.OpenElement(152, "div");
                raster.AddAttribute(153, "class", "epos-feld");

                raster.OpenElement(154, "span");
                raster.AddAttribute(155, "class", "epos-feld-text");
                raster.AddContent(156, Texte.LabelKostensatz);
                raster.CloseElement();

                raster.OpenElement(158, "span");
                raster.AddAttribute(159, "class", "epos-feld-zeile");
                raster.OpenElement(160, "span");
                raster.AddAttribute(161, "class", "epos-lesewert");
                raster.AddContent(162, KostensatzText);
                raster.CloseElement();
                // The unit span is only emitted with a rate, matching the rule in Kostenwerte.
                if (HatKostensatz)
                {
                    raster.OpenElement(163, "span");
                    raster.AddAttribute(164, "class", "epos-einheit");
                    raster.AddContent(165, Daten.KostensatzEinheit);
                    raster.CloseElement();
                }
                raster.CloseElement();

                raster.CloseElement();

                raster.OpenComponent<Herleitungszeile>(167);
                raster.AddComponentParameter(168, "Text", Texte.HerleitungKostensatz);
                raster.CloseComponent();
                // The empty-rate hint comes after the derivation line, so both are shown when no
                // rate is set.
                if (!HatKostensatz)
                {
                    raster.OpenComponent<Herleitungszeile>(169);
                    raster.AddComponentParameter(170, "Text", Texte.HinweisKostensatzLeer);
                    raster.CloseComponent();
                }
            }
        }));
        builder.CloseComponent();
    }
}
