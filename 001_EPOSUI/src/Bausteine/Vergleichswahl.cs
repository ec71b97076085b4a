using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Wahl der Stände, die ein Bericht vergleicht: je Stand ein Umschaltknopf. Ein fester Eintrag
/// (das Stammprojekt) ist immer gewählt und lässt sich nicht abwählen.
/// </summary>
public class Vergleichswahl : ComponentBase
{
    /// <summary>Ein Stand der Wahl.</summary>
    /// <param name="Id">Die Id des Projekts.</param>
    /// <param name="Text">Die Beschriftung des Knopfs.</param>
    /// <param name="Fest">Ist der Eintrag immer gewählt (Bezug des Vergleichs)?</param>
    public sealed record Eintrag(int Id, string Text, bool Fest);

    /// <summary>Die Beschriftung der Gruppe.</summary>
    [Parameter] public string Bezeichnung { get; set; } = "";

    [Parameter] public IReadOnlyList<Eintrag> Eintraege { get; set; } = Array.Empty<Eintrag>();

    /// <summary>Die gewählten Ids.</summary>
    [Parameter] public IReadOnlyList<int> Gewaehlt { get; set; } = Array.Empty<int>();

    /// <summary>Der Titel an einem festen Eintrag: warum er nicht abzuwählen ist.</summary>
    [Parameter] public string FestTipp { get; set; } = "";

    /// <summary>Ohne Aktiv lässt sich nichts umschalten (etwa während eines Laufs).</summary>
    [Parameter] public bool Aktiv { get; set; } = true;

    [Parameter] public EventCallback<IReadOnlyList<int>> GewaehltChanged { get; set; }

    /// <summary>Ist der Eintrag gewählt? Feste immer.</summary>
    public bool IstGewaehlt(Eintrag eintrag) => eintrag.Fest || (Gewaehlt ?? Array.Empty<int>()).Contains(eintrag.Id);

    /// <summary>
    /// Die Wahl nach dem Umschalten eines Eintrags, in der Reihenfolge der Einträge; feste bleiben
    /// gewählt, ein fester Eintrag schaltet nicht.
    /// </summary>
    public IReadOnlyList<int> Umgeschaltet(Eintrag eintrag)
    {
        var an = new HashSet<int>(Gewaehlt ?? Array.Empty<int>());
        if (!eintrag.Fest && !an.Remove(eintrag.Id)) an.Add(eintrag.Id);
        return (Eintraege ?? Array.Empty<Eintrag>()).Where(e => e.Fest || an.Contains(e.Id)).Select(e => e.Id).Distinct().ToList();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-vergleichswahl");
        builder.AddAttribute(2, "role", "group");
        builder.AddAttribute(3, "aria-label", Bezeichnung);
        if (!string.IsNullOrEmpty(Bezeichnung))
        {
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "epos-vergleichswahl-titel");
            builder.AddContent(6, Bezeichnung);
            builder.CloseElement();
        }
        foreach (var eintrag in Eintraege ?? Array.Empty<Eintrag>())
        {
            var an = IstGewaehlt(eintrag);
            builder.OpenElement(7, "button");
            builder.SetKey(eintrag.Id);
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "class", an ? "epos-knopf epos-vergleichswahl-knopf epos-knopf--gewaehlt" : "epos-knopf epos-vergleichswahl-knopf");
            builder.AddAttribute(10, "aria-pressed", an ? "true" : "false");
            builder.AddAttribute(11, "disabled", !Aktiv || eintrag.Fest);
            builder.AddAttribute(12, "title", eintrag.Fest && FestTipp.Length > 0 ? FestTipp : null);
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Umschalten(eintrag)));
            builder.AddContent(14, eintrag.Text);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private Task Umschalten(Eintrag eintrag)
        => !Aktiv || eintrag.Fest ? Task.CompletedTask : GewaehltChanged.InvokeAsync(Umgeschaltet(eintrag));
}
