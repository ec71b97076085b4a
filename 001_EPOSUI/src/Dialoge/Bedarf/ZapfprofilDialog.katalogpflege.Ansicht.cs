using EPOS.UI.Dialoge.Admin;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Die Streifen von Berichtigung und Normteil des Katalogs, wenn das Programm sie gibt (wie in der
    /// Verwaltung der Nutzungsarten); ihre Ansichten öffnen sich in einer Überlagerung, ein geänderter Stand
    /// liest den Katalog nach und stößt die Vorschau neu an (<see cref="BerichtigungGeaendert"/>).
    /// </summary>
    private void HinweiseZeichnen(RenderTreeBuilder b)
    {
        b.OpenComponent<TwwBerichtigungHinweis>(0);
        b.AddComponentParameter(1, nameof(TwwBerichtigungHinweis.Zahl), BerichtigungZahl);
        b.AddComponentParameter(2, nameof(TwwBerichtigungHinweis.Gaben), BerichtigungGaben);
        b.AddComponentParameter(3, nameof(TwwBerichtigungHinweis.Texte), BerichtigungTexte);
        b.AddComponentParameter(4, nameof(TwwBerichtigungHinweis.Geaendert), EventCallback.Factory.Create(this, BerichtigungGeaendert));
        b.CloseComponent();
        b.OpenComponent<TwwNormteilHinweis>(5);
        b.AddComponentParameter(6, nameof(TwwNormteilHinweis.Offen), NormteilOffen);
        b.AddComponentParameter(7, nameof(TwwNormteilHinweis.Gaben), NormteilGaben);
        b.AddComponentParameter(8, nameof(TwwNormteilHinweis.Texte), NormteilTexte);
        b.AddComponentParameter(9, nameof(TwwNormteilHinweis.Geaendert), EventCallback.Factory.Create(this, BerichtigungGeaendert));
        b.CloseComponent();
    }
}
