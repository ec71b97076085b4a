/*
 * Renders the operating-times group of the generator dialog as a collapsible section holding the
 * time-program fields, an optional maximum flow-temperature field with its derivation line, and
 * the lock-time group. A warning banner follows the section whenever the rules helper reports an
 * error for the current set. The open states of the section and of the time grid live only in this
 * component and change through the children's two-way callbacks. Edits from the child groups and
 * from the maximum field are written into Satz and reported to the parent through Geaendert.
 */
namespace EPOS.UI.Dialoge.Erzeuger;

using System.Globalization;
using System.Threading.Tasks;

using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

/// <summary>
/// Betriebszeitengruppe im Erzeugerdialog.
/// </summary>
public class BetriebszeitenGruppe : ComponentBase
{
    /// <summary>
    /// Kennung des Feldes Vorlaufmaximalwert.
    /// </summary>
    public const string FELD_VORLAUF_MAX = "erz-vorlauf-max";

    /// <summary>
    /// Changed only by the Klappgruppe's OffenChanged callback and exposed read-only through Offen.
    /// It is not a parameter, so a re-render from the parent does not reset it.
    /// </summary>
    private bool _offen;

    /// <summary>
    /// Öffnungszustand des Zeitrasters.
    /// </summary>
    private bool _rasterOffen;

    /// <summary>
    /// Der Zeitprogrammsatz, den die Gruppe bearbeitet.
    /// </summary>
    [Parameter]
    public IBetriebszeitenSatz? Satz
    {
        get; set;
    }

    /// <summary>
    /// Die Prosa — Gruppentitel, Feldbeschriftungen, Hinweise.
    /// </summary>
    [Parameter]
    public BetriebszeitenTexte Texte
    {
        get; set;
    } = BetriebszeitenTexte.FuerErzeuger();

    /// <summary>
    /// Bedienbereitschaft durchgereicht.
    /// </summary>
    [Parameter]
    public bool Aktiv
    {
        get; set;
    } = true;

    /// <summary>
    /// Kennung, an die Zeitprogrammfelder durchgereicht.
    /// </summary>
    [Parameter]
    public string? Kennung
    {
        get; set;
    } = "erz-zeitprogramm";

    /// <summary>
    /// Änderungsmeldung nach oben.
    /// </summary>
    [Parameter]
    public EventCallback Geaendert
    {
        get; set;
    }

    /// <summary>
    /// Öffnungszustand.
    /// </summary>
    public bool Offen => _offen;

    /// <inheritdoc/>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-erz-betriebszeiten");
        builder.AddAttribute(2, "data-gruppe", "betriebszeiten");

        builder.OpenComponent<Klappgruppe>(3);
        builder.AddComponentParameter(4, "Klasse", "epos-erz-betriebszeiten-klapp");
        builder.AddComponentParameter(5, "TitelKlasse", "epos-formulargruppe-titel");
        builder.AddComponentParameter(6, "Titel", Texte.GruppeBetriebszeiten);
        // The header addition is recomputed from Satz and Texte on every render, so it reflects
        // edits made by the child components.
        builder.AddComponentParameter(7, "Zusatz", Betriebszeitenregeln.GruppenKopf(Satz, Texte));
        builder.AddComponentParameter(8, "Offen", _offen);
        builder.AddComponentParameter(9, "OffenChanged", EventCallback.Factory.Create<bool>(this, wert =>
        {
            // Because the callback is created with this as receiver, Blazor re-renders this
            // component after it runs, and the new value flows back into the Klappgruppe as Offen.
            _offen = wert;
        }));
        // The section's content is produced by Inhalt, which runs whenever the Klappgruppe renders
        // its child content.
        builder.AddAttribute(10, "ChildContent", (RenderFragment)Inhalt);
        builder.CloseComponent();

        // The check is re-evaluated on every render. The banner is a sibling of the Klappgruppe
        // inside the outer div, not part of its content.
        var fehler = Betriebszeitenregeln.Fehler(Satz, Texte);
        if (fehler != null)
        {
            builder.OpenComponent<Warnbanner>(41);
            builder.AddComponentParameter(42, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(43, "Text", fehler);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    private void Inhalt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ZeitprogrammFelder>(11);
        builder.AddComponentParameter(12, "Satz", Satz);
        builder.AddComponentParameter(13, "Texte", Texte);
        builder.AddComponentParameter(14, "Aktiv", Aktiv);
        builder.AddComponentParameter(15, "Kennung", Kennung);
        // Both child groups use the same Melden callback, so the parent sees one kind of change
        // notification regardless of which field was edited.
        builder.AddComponentParameter(16, "Geaendert", EventCallback.Factory.Create(this, Melden));
        builder.AddComponentParameter(17, "RasterOffen", _rasterOffen);
        builder.AddComponentParameter(18, "RasterOffenChanged", EventCallback.Factory.Create<bool>(this, wert =>
        {
            _rasterOffen = wert;
        }));
        builder.CloseComponent();

        // With no Satz the field is still shown, and it has no value. Only a set whose
        // MitVorlaufMax is false gets the plain effect line instead.
        if (Satz?.MitVorlaufMax ?? true)
        {
            var vorlauf = Satz?.Vorlauf;

            builder.OpenComponent<Zahlenfeld>(19);
            builder.AddComponentParameter(20, "Bezeichnung", Texte.LabelVorlaufMax);
            builder.AddComponentParameter(21, "Feldname", FELD_VORLAUF_MAX);
            builder.AddComponentParameter(22, "Einheit", "°C");
            builder.AddComponentParameter(23, "Titel", Texte.ZeileBetriebszeitenWirkung);
            builder.AddComponentParameter(24, "Wert", Satz?.VorlaufMax);
            // Input is bounded to 20–120 °C.
            builder.AddComponentParameter(25, "Min", (double?)20d);
            builder.AddComponentParameter(26, "Max", (double?)120d);
            builder.AddComponentParameter(27, "Platzhalter",
                vorlauf is int v && v > 0 ? v.ToString(CultureInfo.CurrentCulture) : string.Empty);
            builder.AddComponentParameter(28, "Aktiv", Aktiv);
            builder.AddComponentParameter(29, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiVorlaufMax));
            builder.CloseComponent();
            builder.AddMarkupContent(30, "\r\n            ");

            builder.OpenComponent<Herleitungszeile>(31);
            builder.AddComponentParameter(32, "Text", Betriebszeitenregeln.VorlaufMaxZeile(Satz, Texte));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<Herleitungszeile>(33);
            builder.AddComponentParameter(34, "Text", Texte.ZeileBetriebszeitenWirkung);
            builder.CloseComponent();
        }

        builder.OpenComponent<SperrzeitenGruppe>(35);
        builder.AddComponentParameter(36, "Satz", Satz);
        builder.AddComponentParameter(37, "Texte", Texte);
        builder.AddComponentParameter(38, "Aktiv", Aktiv);
        builder.AddComponentParameter(39, "MitHeizstab", false);
        builder.AddComponentParameter(40, "Geaendert", EventCallback.Factory.Create(this, Melden));
        builder.CloseComponent();
    }

    /// <summary>
    /// When Satz is null the entered value is discarded, but the change is still reported upward.
    /// </summary>
    private Task BeiVorlaufMax(double? wert)
    {
        if (Satz != null)
        {
            Satz.VorlaufMax = wert;
        }

        return Melden();
    }

    /// <summary>
    /// When the parent binds no Geaendert handler, the default EventCallback completes without
    /// doing anything.
    /// </summary>
    private Task Melden() => Geaendert.InvokeAsync();
}
