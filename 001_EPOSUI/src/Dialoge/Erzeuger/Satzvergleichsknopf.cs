using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Der Vergleich für die Ansichten der Geräteseiten, die ihre Listen selbst bauen (Photovoltaik,
/// Stromspeicher): der Knopf „Vergleichen“ stellt den zuletzt gewählten Projektsatz neben den zuletzt
/// gewählten Katalogsatz, Feld für Feld mit den Abweichungen, wie das Paar der <see cref="Zweispaltenauswahl"/>.
/// </summary>
public class Satzvergleichsknopf : ComponentBase
{
    /// <summary>Der Vergleichssatz einer Projektzeile zu ihrem Schlüssel.</summary>
    [Parameter] public Func<string, Vergleichssatz?>? VergleichProjekt { get; set; }

    /// <summary>Der Vergleichssatz einer Katalogzeile zu ihrem Schlüssel.</summary>
    [Parameter] public Func<string, Vergleichssatz?>? VergleichKatalog { get; set; }

    /// <summary>Der Schlüssel der gewählten Projektzeile; leer, solange ein Katalogsatz gewählt ist.</summary>
    [Parameter] public string? ProjektGewaehlt { get; set; }

    /// <summary>Der Schlüssel der gewählten Katalogzeile; leer, solange ein Projektsatz gewählt ist.</summary>
    [Parameter] public string? KatalogGewaehlt { get; set; }

    private string? _projekt;
    private string? _katalog;
    private bool _offen;
    private IReadOnlyList<Vergleichskopf> _koepfe = Array.Empty<Vergleichskopf>();
    private IReadOnlyList<Katalogliste.Vergleichzeile> _zeilen = Array.Empty<Katalogliste.Vergleichzeile>();

    /// <summary>Merkt je Teil die zuletzt gewählte Zeile; eine leere Wahl löscht sie nicht.</summary>
    protected override void OnParametersSet()
    {
        if (!string.IsNullOrEmpty(ProjektGewaehlt)) _projekt = ProjektGewaehlt;
        if (!string.IsNullOrEmpty(KatalogGewaehlt)) _katalog = KatalogGewaehlt;
    }

    /// <summary>Frei, sobald in beiden Teilen eine Zeile gewählt war.</summary>
    private bool Frei => _projekt != null && _katalog != null;

    private void BeiVergleichen()
    {
        if (!Frei) return;
        var saetze = new[] { VergleichProjekt!(_projekt!), VergleichKatalog!(_katalog!) }.OfType<Vergleichssatz>().ToList();
        // A row that has gone since its choice yields no record, and one record alone compares nothing.
        if (saetze.Count < 2) return;
        _koepfe = saetze.Select(v => new Vergleichskopf(v.Herkunftstext, v.Name)).ToList();
        _zeilen = Satzvergleich.Zeilen(saetze);
        _offen = true;
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (VergleichProjekt == null || VergleichKatalog == null) return;
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", "epos-knopf epos-knopf--vergleichen");
        b.AddAttribute(3, "title", Frei ? Resource.AUSWAHL_VERGLEICH_PAAR_HINWEIS : Resource.AUSWAHL_VERGLEICH_SPERRE);
        b.AddAttribute(4, "disabled", !Frei);
        b.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVergleichen));
        b.AddContent(6, Resource.AUSWAHL_BTN_VERGLEICHEN);
        b.CloseElement();
        b.OpenComponent<Vergleichsueberlagerung>(7);
        b.AddComponentParameter(8, nameof(Vergleichsueberlagerung.Offen), _offen);
        b.AddComponentParameter(9, nameof(Vergleichsueberlagerung.Koepfe), _koepfe);
        b.AddComponentParameter(10, nameof(Vergleichsueberlagerung.Zeilen), _zeilen);
        b.AddComponentParameter(11, nameof(Vergleichsueberlagerung.Geschlossen), EventCallback.Factory.Create(this, () => { _offen = false; }));
        b.CloseComponent();
    }
}
