using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>
///     EPOS0043-6 M5j: Hinweis an der Einrichtungsseite, dass die Neuordnung neue
///     Wohnungstabellen anlegen will. Das Normteilrezept öffnet sich in einer
///     Überlagerung über der Seite (Ueberlagerung).
/// </summary>
public class TwwNormteilHinweis : ComponentBase
{
    /// <summary>Meldet, ob zu übernehmen ist — steuert, ob der Streifen da ist.</summary>
    [Parameter]
    public bool Offen { get; set; }

    /// <summary>Die Geber für das Normteilrezept; fehlen sie, fehlt auch der Streifen.</summary>
    [Parameter]
    public Func<IReadOnlyDictionary<string, object>?>? Gaben { get; set; }

    /// <summary>Die Texte des Normteilgeschäfts außen (Sprachpaket TWW); sind keine da, gilt die deutsche Fassung.</summary>
    [Parameter]
    public TwwNormteilTexte? Texte { get; set; }

    /// <summary>Ruft, wenn die Ansicht meldet, dass sich der offene Stand geändert hat.</summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>Die Texte der Anzeige; ohne Vorgabe der Einbindung gilt die eingebaute deutsche Fassung.</summary>
    private TwwNormteilTexte T => Texte ?? _vorgabeTexte;
    private readonly TwwNormteilTexte _vorgabeTexte = new();

    /// <summary>Trägt der Baustein gerade das Normteilrezept?</summary>
    public bool AnsichtOffen => _gaben is not null;

    private IReadOnlyDictionary<string, object>? _gaben;
    private bool _offen;
    /// <summary>
    /// Null before the first parameter set, so the first Offen value, true or false, is always
    /// copied.
    /// </summary>
    private bool? _offenGegeben;

    /// <summary>
    ///     Übernimmt den Parameter nur, wenn er sich geändert hat — dazwischen zieht die
    ///     Ansicht den Streifen nach.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (Offen != _offenGegeben)
        {
            _offenGegeben = Offen;
            _offen = Offen;
        }
    }

    private void Oeffnen()
    {
        if (Gaben is null) return;
        _gaben = Gaben();
    }

    private void Schliessen()
    {
        _gaben = null;
    }

    private async Task BeiOffenGeaendert(bool offen)
    {
        // Lets the view hide or show the banner at once, without waiting for the parent to pass a
        // new Offen.
        _offen = offen;
        await Geaendert.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Hidden both when nothing is pending and when no provider exists to open the view.
        if (_offen && Gaben is not null)
        {
            __builder.OpenComponent<Warnbanner>(0);
            __builder.AddComponentParameter(1, "Stufe", WarnStufe.Hinweis);
            __builder.AddComponentParameter(2, "Text", T.Hinweis);
            __builder.AddComponentParameter(3, "Kennung", "tww-normteil");
            __builder.AddComponentParameter(4, "Aktion", EventCallback.Factory.Create(this, Oeffnen));
            __builder.AddComponentParameter(5, "AktionText", T.Ansehen);
            __builder.CloseComponent();
        }

        // Kept in the tree at all times; only its Offen flag follows whether a parameter set is
        // held.
        __builder.OpenComponent<Ueberlagerung>(6);
        __builder.AddComponentParameter(7, "Offen", _gaben is not null);
        __builder.AddComponentParameter(8, "Titel", T.Titel);
        __builder.AddComponentParameter(9, "Zusatzklasse", "epos-ueberlagerung--breit");
        __builder.AddComponentParameter(10, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
        __builder.AddAttribute(11, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_gaben is not null)
            {
                inhalt.OpenComponent<TwwNormteilAnsicht>(12);
                // The entries are passed as parameters, followed by the callbacks this component
                // owns.
                inhalt.AddMultipleAttributes(13, _gaben);
                inhalt.AddComponentParameter(14, "OffenGeaendert", EventCallback.Factory.Create<bool>(this, BeiOffenGeaendert));
                inhalt.AddComponentParameter(15, "Spaeter", EventCallback.Factory.Create(this, Schliessen));
                inhalt.CloseComponent();
            }
        }));
        __builder.CloseComponent();
    }
}
