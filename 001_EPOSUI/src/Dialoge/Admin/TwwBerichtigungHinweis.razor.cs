using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>
///     EPOS0043-6 M5l: Hinweis an der Einrichtungsseite, dass offene Berichtigungsvorgänge
///     in der Warteschlange liegen. Die Berichtigungsansicht öffnet sich in einer
///     Überlagerung über der Seite (Ueberlagerung).
/// </summary>
public class TwwBerichtigungHinweis : ComponentBase
{
    /// <summary>Wie viele Zeilen zu berichtigen sind — steuert, ob der Streifen da ist.</summary>
    [Parameter]
    public int Zahl { get; set; }

    /// <summary>Die Geber für die Berichtigungsansicht; fehlen sie, fehlt auch der Streifen.</summary>
    [Parameter]
    public Func<IReadOnlyDictionary<string, object>?>? Gaben { get; set; }

    /// <summary>Die Texte der Ansicht außen (Sprachpaket TWW); sind keine da, gilt die deutsche Fassung.</summary>
    [Parameter]
    public TwwBerichtigungTexte? Texte { get; set; }

    /// <summary>Ruft, wenn sich beim Berichtigen die Zahl der offenen Zeilen geändert hat.</summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>Die Texte der Anzeige; ohne Vorgabe der Einbindung gilt die eingebaute deutsche Fassung.</summary>
    private TwwBerichtigungTexte T => Texte ?? _vorgabeTexte;
    private readonly TwwBerichtigungTexte _vorgabeTexte = new();

    /// <summary>Trägt der Baustein gerade die Berichtigungsansicht?</summary>
    public bool AnsichtOffen => _gaben is not null;

    private IReadOnlyDictionary<string, object>? _gaben;
    private int _zahl;
    /// <summary>
    /// Starts at -1, which no row count takes, so the first parameter set always copies Zahl.
    /// </summary>
    private int _zahlGegeben = -1;

    protected override void OnParametersSet()
    {
        // Zahl is only copied when the parent passes a new value; in between, the count from
        // BeiOffenGeaendert stands even if the parent re-renders with its old value.
        if (Zahl != _zahlGegeben)
        {
            _zahlGegeben = Zahl;
            _zahl = Zahl;
        }
    }

    /// <summary>
    /// Exactly one row gets the singular text; zero never reaches here because the banner is hidden
    /// then.
    /// </summary>
    private string Hinweistext => _zahl == 1
        ? T.HinweisEine
        : string.Format(System.Globalization.CultureInfo.CurrentCulture, T.HinweisMehrere, _zahl);

    private void Oeffnen()
    {
        if (Gaben is null) return;
        // The provider may return null, in which case the overlay stays closed.
        _gaben = Gaben();
    }

    private void Schliessen()
    {
        _gaben = null;
    }

    private async Task BeiOffenGeaendert(int offen)
    {
        // The banner updates at once from the view's count; the parent is then told to refresh its
        // own state.
        _zahl = offen;
        await Geaendert.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The banner needs both a positive count and a provider, since its action could not open
        // anything otherwise.
        if (_zahl > 0 && Gaben is not null)
        {
            __builder.OpenComponent<Warnbanner>(0);
            __builder.AddComponentParameter(1, "Stufe", WarnStufe.Hinweis);
            __builder.AddComponentParameter(2, "Text", Hinweistext);
            __builder.AddComponentParameter(3, "Kennung", "tww-berichtigung");
            __builder.AddComponentParameter(4, "Aktion", EventCallback.Factory.Create(this, Oeffnen));
            __builder.AddComponentParameter(5, "AktionText", T.Ansehen);
            __builder.CloseComponent();
        }

        // The overlay is always in the tree and only toggled through Offen, so its place in the
        // render tree stays stable.
        __builder.OpenComponent<Ueberlagerung>(6);
        __builder.AddComponentParameter(7, "Offen", _gaben is not null);
        __builder.AddComponentParameter(8, "Titel", T.Titel);
        __builder.AddComponentParameter(9, "Zusatzklasse", "epos-ueberlagerung--breit");
        __builder.AddComponentParameter(10, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
        __builder.AddAttribute(11, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_gaben is not null)
            {
                inhalt.OpenComponent<TwwBerichtigungAnsicht>(12);
                // The provided entries become the view's parameters; the two set after them are
                // always supplied by this component.
                inhalt.AddMultipleAttributes(13, _gaben);
                inhalt.AddComponentParameter(14, "OffenGeaendert", EventCallback.Factory.Create<int>(this, BeiOffenGeaendert));
                inhalt.AddComponentParameter(15, "Spaeter", EventCallback.Factory.Create(this, Schliessen));
                inhalt.CloseComponent();
            }
        }));
        __builder.CloseComponent();
    }
}
