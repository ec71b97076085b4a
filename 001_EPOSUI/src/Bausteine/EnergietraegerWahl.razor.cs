/*
 * Picks one entry from a flat list in two steps: the first Auswahlfeld lists the distinct group
 * names, the second lists the entries of the current group, and only an entry Id goes back to the
 * parent through AuswahlChanged. The group is not a parameter. It is derived from the selected
 * entry, and _gruppe only remembers the last picked group for when no known entry is selected.
 * Picking a group at once reports that group's first entry, so the parent's Auswahl and the shown
 * group stay in step.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Standards;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Energieträger-Wahl mit Gruppen-Ebene vorweg: erst die Gruppe, dann
/// die Art, auf dem Bildschirm zwei Auswahlfelder. Einträge ohne Gruppe
/// landen in der Sammelgruppe „Sonstige".
/// </summary>
public class EnergietraegerWahl : ComponentBase
{
    public sealed record Eintrag(int Id, string Gruppe, string Name);

    [Parameter] public IReadOnlyList<Eintrag> Eintraege { get; set; } = Array.Empty<Eintrag>();
    /// <summary>
    /// Id of the chosen entry, not a list position; null or an unknown Id makes the group step fall
    /// back on the last picked group.
    /// </summary>
    [Parameter] public int? Auswahl { get; set; }
    [Parameter] public EventCallback<int?> AuswahlChanged { get; set; }
    [Parameter] public bool Aktiv { get; set; } = true;
    [Parameter] public string LabelGruppe { get; set; } = "Energieträger:";
    [Parameter] public string LabelArt { get; set; } = "Art:";

    /// <summary>Gruppe für Einträge ohne Gruppennamen: die Sammelgruppe
    /// „Sonstige”.</summary>
    [Parameter] public string GruppeSonstige { get; set; } = "Sonstige";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-traegerwahl");
        builder.OpenComponent<Auswahlfeld>(2);
        builder.AddComponentParameter(3, "Bezeichnung", LabelGruppe);
        // The group field works on list positions, not names: Gruppen pairs each name with its
        // index, and BeiGruppe maps the index back.
        builder.AddComponentParameter(4, "Eintraege", Gruppen);
        builder.AddComponentParameter(5, "Auswahl", GruppenIndex);
        builder.AddComponentParameter(6, "Aktiv", Aktiv);
        builder.AddComponentParameter(7, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiGruppe));
        builder.CloseComponent();
        builder.OpenComponent<Auswahlfeld>(9);
        builder.AddComponentParameter(10, "Bezeichnung", LabelArt);
        builder.AddComponentParameter(11, "Eintraege", Arten);
        builder.AddComponentParameter(12, "Auswahl", Auswahl);
        builder.AddComponentParameter(13, "Aktiv", Aktiv);
        builder.AddComponentParameter(14, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiArt));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Null or empty group names fold into GruppeSonstige, so an entry whose group is literally
    /// that text joins the same group.
    /// </summary>
    private string GruppeVon(Eintrag e) =>
        string.IsNullOrEmpty(e.Gruppe) ? GruppeSonstige : e.Gruppe;

    /// <summary>
    /// Distinct names in order of first appearance; groups "Gas", "", "Gas" give ["Gas",
    /// "Sonstige"], so index 1 means Sonstige.
    /// </summary>
    private List<string> Gruppennamen()
    {
        var namen = new List<string>();
        foreach (var e in Eintraege)
            if (!namen.Contains(GruppeVon(e))) namen.Add(GruppeVon(e));
        return namen;
    }

    private IReadOnlyList<(int Index, string Bez)> Gruppen
    {
        get
        {
            var stufe = new List<(int, string)>();
            int i = 0;
            foreach (var g in Gruppennamen()) stufe.Add((i++, g));
            return stufe;
        }
    }

    /// <summary>Gruppe des gewählten Eintrags, sonst die zuletzt
    /// gewählte Gruppe.</summary>
    private string? AktuelleGruppe
    {
        get
        {
            // The selected entry wins over _gruppe; with duplicate Ids the first match decides.
            if (Auswahl is int id)
                foreach (var e in Eintraege) if (e.Id == id) return GruppeVon(e);
            return _gruppe;
        }
    }
    private string? _gruppe;

    private int? GruppenIndex
    {
        get
        {
            var g = AktuelleGruppe; if (g == null) return null;
            var nur = Gruppennamen(); int i = nur.IndexOf(g);
            // A remembered group that no longer occurs in Eintraege gives no index, so the group
            // field shows nothing selected.
            if (i < 0) return null;
            return i;
        }
    }

    private IReadOnlyList<(int Index, string Bez)> Arten
    {
        get
        {
            var stufe = new List<(int, string)>();
            var g = AktuelleGruppe; if (g == null) return stufe;
            foreach (var e in Eintraege)
                if (GruppeVon(e) == g) stufe.Add((e.Id, e.Name));
            return stufe;
        }
    }

    private Task BeiGruppe(int? index)
    {
        if (index is null) return Task.CompletedTask;
        var nur = Gruppennamen();
        if (index < 0 || index >= nur.Count) return Task.CompletedTask;
        // Stored before reporting, so the group stays shown even if the parent answers with null.
        _gruppe = nur[index.Value];
        // erste Art der Gruppe wählen
        foreach (var e in Eintraege)
            if (GruppeVon(e) == _gruppe) return AuswahlChanged.InvokeAsync(e.Id);
        // Reached only if no entry of the chosen group is found; the selection is then cleared.
        return AuswahlChanged.InvokeAsync(null);
    }

    private Task BeiArt(int? id) => AuswahlChanged.InvokeAsync(id);
}
