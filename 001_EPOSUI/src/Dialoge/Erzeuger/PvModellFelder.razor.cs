/*
 * A Blazor component renders one block of extra fields for a photovoltaic generator row: a choice
 * between the simple and the extended model, inverter efficiency, system losses and albedo. It
 * writes each edit straight into the shared ErzeugerZeile instance and then raises Geaendert, so
 * the parent sees the new value and can react. PvModellTexte supplies every label, tooltip and
 * hint text. OnParametersSet builds the model list from those texts before each render. The render
 * output depends on ModellErweitert both for the inverter-efficiency field's active state and for
 * which explanatory line is shown.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Texte der Modell-Felder. Der Aufrufer liefert seine eigene Instanz.
/// </summary>
public class PvModellTexte
{
    /// <summary>
    /// Properties marked null! have no default, so a caller that passes its own instance must set
    /// them. A fresh PvModellTexte leaves them null, while the dialog texts further down do have
    /// defaults.
    /// </summary>
    public string ModellEinfach { get; set; } = null!;

    public string ModellErweitert { get; set; } = null!;

    public string LabelModell { get; set; } = null!;

    public string LabelWrWirkungsgrad { get; set; } = null!;

    public string LabelSystemverluste { get; set; } = null!;

    public string LabelAlbedo { get; set; } = null!;

    public string ZeileEinfach { get; set; } = null!;

    public string ZeileErweitert { get; set; } = null!;

    public string HinweisAlbedo { get; set; } = null!;

    public string TipModell { get; set; } = null!;

    public string TipWrWirkungsgrad { get; set; } = null!;

    public string TipSystemverluste { get; set; } = null!;

    public string TipAlbedo { get; set; } = null!;

    // Der Anlagenwerte-Dialog des Wechselrichters.

    /// <summary>{0} der Bezeichner der Anlage.</summary>
    public string DialogTitel { get; set; } = "Anlagenwerte des Wechselrichters – {0}";

    public string KopfEinfach { get; set; } = "Im vereinfachten Modell zählt nur der Wirkungsgrad.";
    public string KopfErweitert { get; set; } = "Im erweiterten Modell begrenzt die Nennleistung die AC-Leistung.";
    public string LabelNennleistung { get; set; } = "Nennleistung [kW]";
    public string LabelEta10 { get; set; } = "η bei 10 % Last";
    public string LabelEta50 { get; set; } = "η bei 50 % Last";
    public string LabelEta100 { get; set; } = "η bei 100 % Last";
    public string TipNennleistung { get; set; } = "AC-Nennleistung des Wechselrichters";
    public string TipEta { get; set; } = "Wirkungsgrad des Wechselrichters (über 0 bis 1)";

    /// <summary>{0} kWp der Anlage, {1} Nennleistung [kW], {2} das DC/AC-Verhältnis.</summary>
    public string DcAc { get; set; } = "{0:N2} kWp zu {1:N2} kW: DC/AC {2:N2}";

    public string DcAcOhne { get; set; } = "Ohne Nennleistung kein DC/AC-Verhältnis.";
    public string Ok { get; set; } = "OK";
    public string Abbrechen { get; set; } = "Abbrechen";
}

/// <summary>
/// Gemeinsamer Block weiterer Steckbrief-Felder:
/// Modellauswahl EPOS-Einfach/-Erweitert, WR-Wirkungsgrad, Systemverluste und Albedo,
/// dazu ein Albedo-Hinweis und die Herleitungszeile des gewählten Modells.
/// </summary>
public class PvModellFelder : ComponentBase
{
    /// <summary>
    /// The default new() instance keeps the property non-null before the parent binds it. The
    /// handlers mutate this object in place, so the parent's row changes without a copy.
    /// </summary>
    [Parameter, EditorRequired]
    public ErzeugerZeile Zeile { get; set; } = new();

    [Parameter]
    public PvModellTexte Texte { get; set; } = new();

    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Stays empty until OnParametersSet fills it with the ids 0 and 1, which map to
    /// ModellErweitert false and true.
    /// </summary>
    private IReadOnlyList<(int, string)> _modelle = Array.Empty<(int, string)>();

    /// <summary>
    /// Herleitungszeile passend zum gewählten Modell.
    /// </summary>
    public string Modellzeile =>
        Zeile.ModellErweitert
            ? Texte.ZeileErweitert
            : Texte.ZeileEinfach;

    /// <summary>
    /// The sequence numbers are fixed constants, so Blazor's diff matches the same frames on every
    /// render. Each field sits in a div whose title attribute shows the tooltip.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-pvmodell");

        // Modellauswahl
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "title", Texte.TipModell);
        builder.OpenComponent<Auswahlfeld>(4);
        builder.AddComponentParameter(5, "Bezeichnung", Texte.LabelModell);
        builder.AddComponentParameter(6, "Eintraege", _modelle);
        // Turns the flag into a list id: true gives 1, false gives 0.
        builder.AddComponentParameter(7, "Auswahl", (int?)(Zeile.ModellErweitert ? 1 : 0));
        // Binding the callback to this makes the component re-render after BeiModell finishes.
        builder.AddComponentParameter(8, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiModell));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(9, "\r\n    ");

        // WR-Wirkungsgrad
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "title", Texte.TipWrWirkungsgrad);
        builder.OpenComponent<Zahlenfeld>(12);
        builder.AddComponentParameter(13, "Bezeichnung", Texte.LabelWrWirkungsgrad);
        builder.AddComponentParameter(14, "Wert", Zeile.WrWirkungsgrad);
        builder.AddComponentParameter(15, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiWirkungsgrad));
        builder.AddComponentParameter(16, "Min", (double?)0d);
        builder.AddComponentParameter(17, "Max", (double?)1d);
        builder.AddComponentParameter(18, "Nachkommastellen", (int?)3);
        // The efficiency field is only editable in the simple model. Switching to the extended
        // model disables it but leaves the stored value as it is.
        builder.AddComponentParameter(19, "Aktiv", !Zeile.ModellErweitert);
        builder.AddComponentParameter(20, "Feldname", "WrWirkungsgrad");
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(21, "\r\n    ");

        // Systemverluste
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "title", Texte.TipSystemverluste);
        builder.OpenComponent<Zahlenfeld>(24);
        builder.AddComponentParameter(25, "Bezeichnung", Texte.LabelSystemverluste);
        builder.AddComponentParameter(26, "Wert", Zeile.Systemverluste);
        builder.AddComponentParameter(27, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiSystemverluste));
        builder.AddComponentParameter(28, "Min", (double?)0d);
        // The field allows 0 to 100, but BeiSystemverluste stores only values above 0.
        builder.AddComponentParameter(29, "Max", (double?)100d);
        builder.AddComponentParameter(30, "Nachkommastellen", (int?)2);
        builder.AddComponentParameter(31, "Feldname", "Systemverluste");
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(32, "\r\n    ");

        // Albedo
        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "title", Texte.TipAlbedo);
        builder.OpenComponent<Zahlenfeld>(35);
        builder.AddComponentParameter(36, "Bezeichnung", Texte.LabelAlbedo);
        builder.AddComponentParameter(37, "Wert", Zeile.Albedo);
        builder.AddComponentParameter(38, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiAlbedo));
        builder.AddComponentParameter(39, "Min", (double?)0d);
        builder.AddComponentParameter(40, "Max", (double?)1d);
        builder.AddComponentParameter(41, "Nachkommastellen", (int?)2);
        builder.AddComponentParameter(42, "Feldname", "Albedo");
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(43, "\r\n    ");

        // Hinweis und Herleitungszeile
        builder.OpenElement(44, "p");
        builder.AddAttribute(45, "class", "epos-herleitung epos-pvmodell-albedo");
        builder.AddContent(46, Texte.HinweisAlbedo);
        builder.CloseElement();
        builder.AddMarkupContent(47, "\r\n\r\n    ");

        // Shows ZeileErweitert or ZeileEinfach via Modellzeile, so it switches as soon as the
        // model choice triggers a re-render.
        builder.OpenElement(48, "p");
        builder.AddAttribute(49, "class", "epos-herleitung epos-pvmodell-zeile");
        builder.AddContent(50, Modellzeile);
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Runs before the first render and again whenever the parent supplies parameters, so changed
    /// texts reach the selection list.
    /// </summary>
    protected override void OnParametersSet()
    {
        _modelle =
        [
            (0, Texte.ModellEinfach),
            (1, Texte.ModellErweitert),
        ];
    }

    /// <summary>
    /// Any id other than 1, including null, selects the simple model.
    /// </summary>
    private Task BeiModell(int? id)
    {
        Zeile.ModellErweitert = id == 1;
        // Raised after every change, even when the value was reset to null. A parent that bound no
        // delegate gets a completed task.
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Values outside the range are stored as null rather than clamped: 0.97 is kept, while 0, 1.2
    /// and null all become null.
    /// </summary>
    private Task BeiWirkungsgrad(double? wert)
    {
        // Anteilswert ]0;1].
        Zeile.WrWirkungsgrad = wert is > 0 and <= 1 ? wert : null;
        return Geaendert.InvokeAsync();
    }

    private Task BeiSystemverluste(double? wert)
    {
        // Only the lower bound is checked here, and 0 itself is rejected: 14 is kept, 0 becomes
        // null, and there is no upper limit in this handler.
        Zeile.Systemverluste = wert is > 0 ? wert : null;
        return Geaendert.InvokeAsync();
    }

    private Task BeiAlbedo(double? wert)
    {
        // Unlike the efficiency, 0 counts as valid: 0 and 0.25 are kept, while -0.1 and 1.5 become
        // null.
        Zeile.Albedo = wert is >= 0 and <= 1 ? wert : null;
        return Geaendert.InvokeAsync();
    }
}
