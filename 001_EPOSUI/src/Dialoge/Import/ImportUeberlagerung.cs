/*
 * Shows an overlay that holds either the catalog import dialog or the module import dialog, chosen
 * by which parameter dictionary is set, and stays closed while both are null. The chosen
 * dictionary's entries are passed as the dialog's parameters. The dialog's bool close result is
 * forwarded through `Geschlossen`.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Photovoltaik;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Die Überlagerung, die je nach Übergabe den Katalogimport oder den Modulimport zeigt.
/// Ohne Übergabe bleibt sie geschlossen.
/// </summary>
public class ImportUeberlagerung : ComponentBase
{
    /// <summary>Die Übergabe der Kataloge; <c>null</c> für die Module.</summary>
    [Parameter]
    public IReadOnlyDictionary<string, object>? KatalogGaben { get; set; }

    /// <summary>Die Übergabe der Module; <c>null</c> für den Katalog.</summary>
    [Parameter]
    public IReadOnlyDictionary<string, object>? ModulGaben { get; set; }

    /// <summary>
    /// Carries the bool the inner dialog reports on closing unchanged; the owner is expected to
    /// clear the dictionaries to close the overlay.
    /// </summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Offen, sobald eine Übergabe gesetzt ist.</summary>
    public bool Offen => KatalogGaben is not null || ModulGaben is not null;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Ueberlagerung>(0);
        builder.AddComponentParameter(1, "Offen", Offen);
        builder.AddComponentParameter(2, "Titel", "");
        // Not closable from the overlay itself, so only the inner dialog can end it.
        builder.AddComponentParameter(3, "Schliessbar", false);
        builder.AddComponentParameter(4, "Zusatzklasse", "epos-ueberlagerung--breit");
        builder.AddAttribute(5, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // If both dictionaries are set, the catalog import wins and the module dictionary is
            // ignored.
            if (KatalogGaben is not null)
            {
                inhalt.OpenComponent<KatalogImportDialog>(6);
                // Each dictionary entry becomes a parameter of the dialog, keyed by its name.
                inhalt.AddMultipleAttributes(7, KatalogGaben);
                inhalt.AddComponentParameter(8, "Geschlossen", EventCallback.Factory.Create<bool>(this, BeiGeschlossen));
                inhalt.CloseComponent();
            }
            else if (ModulGaben is not null)
            {
                inhalt.OpenComponent<ModulImportDialog>(9);
                inhalt.AddMultipleAttributes(10, ModulGaben);
                inhalt.AddComponentParameter(11, "Geschlossen", EventCallback.Factory.Create<bool>(this, BeiGeschlossen));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    private Task BeiGeschlossen(bool geschrieben) => Geschlossen.InvokeAsync(geschrieben);
}
