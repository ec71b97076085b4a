using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace EPOS.UI.Standards;
/// <summary>
/// Ein Auswahlfeld mit Bezeichnung, wahlweise gruppierten und gesperrten
/// Einträgen.
/// </summary>
public class Auswahlfeld : ComponentBase
{
    /// <summary>
    /// Der Schlüssel der Platzhalter-Option.
    /// </summary>
    private const int PLATZHALTERSCHLUESSEL = int.MinValue;

    [Parameter] public string Pruefanker { get; set; } = "";
    [Parameter] public string Bezeichnung { get; set; } = "";
    /// <summary>
    /// Ein Hinweis, der beim Überfahren des Felds angezeigt wird.
    /// </summary>
    [Parameter] public string Titel { get; set; } = "";

    /// <summary>Der gerade gewählte Eintrag. Null, wenn keine Wahl getroffen
    /// ist.</summary>
    [Parameter] public int? Auswahl { get; set; }
    [Parameter] public EventCallback<int?> AuswahlChanged { get; set; }

    /// <summary>
    /// Der Text der leeren Wahl. Null, wenn es keine leere Wahl gibt.
    /// </summary>
    [Parameter] public string? Platzhalter { get; set; }

    /// <summary>
    /// Die Einträge des Auswahlangebots in Anzeigereihenfolge.
    /// </summary>
    [Parameter] public IReadOnlyList<(int Id, string Name)> Eintraege { get; set; } = Array.Empty<(int, string)>();

    /// <summary>
    /// Die Kurzbezeichnung des Felds für Bildschirmleser.
    /// </summary>
    [Parameter] public string Kurzname { get; set; } = "";
    /// <summary>Ob das Feld bedienbar ist.</summary>
    [Parameter] public bool Aktiv { get; set; } = true;
    /// <summary>Die Einträge, die nicht gewählt werden können.</summary>
    [Parameter] public IReadOnlyCollection<int> GesperrteEintraege { get; set; } = Array.Empty<int>();

    /// <summary>
    /// Die Gruppennamen der Einträge. Aufeinanderfolgende Einträge derselben
    /// Gruppe werden zusammengefasst; Einträge ohne Gruppe stehen frei.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<int, string>? Gruppen { get; set; }

    /// <summary>
    /// Die Hinweise zu einzelnen gesperrten Einträgen.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<int, string>? GesperrtHinweise { get; set; }

    /// <summary>
    /// Der Hinweis zu gesperrten Einträgen, die keinen eigenen haben.
    /// </summary>
    [Parameter] public string GesperrtHinweis { get; set; } = "";

    /// <summary>
    /// Die Hinweise zu nicht gesperrten Einträgen.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<int, string>? Eintragstitel { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-feld");
        // Blazor omits an attribute whose value is null, so an empty hint adds no title at all.
        builder.AddAttribute(2, "title", string.IsNullOrEmpty(Titel) ? null : Titel);
        if (!string.IsNullOrEmpty(Bezeichnung))
        {
            builder.OpenElement(3, "span");
            builder.AddAttribute(4, "class", "epos-feld-text");
            builder.AddContent(5, Bezeichnung);
            builder.CloseElement();
        }

        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "epos-feld-zeile");
        builder.OpenElement(8, "select");
        builder.AddAttribute(9, "data-pruefanker", string.IsNullOrEmpty(Pruefanker) ? null : Pruefanker);
        builder.AddAttribute(10, "class", "epos-eingabe");
        // The select's value is the Id as text. With no selection it is empty, which matches the
        // placeholder option's value (without a placeholder: a hidden empty option, so the browser
        // shows no choice instead of the first entry).
        builder.AddAttribute(11, "value", Auswahl?.ToString() ?? "");
        builder.AddAttribute(12, "aria-label", string.IsNullOrEmpty(Kurzname) ? null : Kurzname);
        // Blazor drops a false boolean attribute, so disabled appears only when Aktiv is false.
        builder.AddAttribute(13, "disabled", !Aktiv);
        builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiAuswahl));
        if (Platzhalter is not null || Auswahl is null)
        {
            builder.OpenElement(15, "option");
            builder.AddAttribute(16, "value", "");
            builder.AddAttribute(17, "selected", Auswahl is null);
            builder.AddAttribute(30, "hidden", Platzhalter is null);
            // The key int.MinValue belongs to the placeholder. Entries are keyed by their Id, so
            // no entry Id may take that value.
            builder.SetKey(PLATZHALTERSCHLUESSEL);
            builder.AddContent(18, Platzhalter);
            builder.CloseElement();
        }

        // Optgroups are built only when Gruppen has entries. Otherwise all entries are listed flat
        // in the given order.
        if (Gruppen is { Count: > 0 })
        {
            foreach (var (gruppenname, gruppe) in Gruppenfolge())
            {
                // A run of entries without a group is emitted as bare options, outside any
                // optgroup.
                if (gruppenname is null)
                {
                    foreach (var eintrag in gruppe)
                    {
                        builder.AddContent(19, Option(eintrag));
                    }

                    continue;
                }

                builder.OpenElement(20, "optgroup");
                builder.AddAttribute(21, "label", gruppenname);
                foreach (var eintrag in gruppe)
                {
                    builder.AddContent(22, Option(eintrag));
                }

                builder.CloseElement();
            }
        }
        else
        {
            foreach (var eintrag in Eintraege)
            {
                builder.AddContent(23, Option(eintrag));
            }
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Die Einträge in Anzeigereihenfolge, zusammengefasst zu Folgen
    /// derselben Gruppe.
    /// </summary>
    private IEnumerable<(string? Gruppenname, List<(int Id, string Name)> Eintaege)> Gruppenfolge()
    {
        // Only consecutive entries of the same group are merged. For example, Ids 1,2,3,4 with
        // groups A,A,none,A give (A,[1,2]), (null,[3]), (A,[4]), so group A appears twice. An
        // empty Eintraege yields nothing.
        List<(int, string)>? eintaeg = null;
        string? gruppename = null;
        foreach (var eintrag in Eintraege)
        {
            var zusammen = Gruppen is not null
                           && Gruppen.TryGetValue(eintrag.Id, out var zu)
                           ? zu
                           : null;
            // Checking eintaeg for null makes the first entry start a new run, even when its group
            // is null and matches the initial gruppename.
            if (eintaeg is not null && zusammen == gruppename)
            {
                eintaeg.Add(eintrag);
                continue;
            }

            if (eintaeg is not null)
            {
                yield return (gruppename, eintaeg);
            }

            gruppename = zusammen;
            eintaeg = new List<(int, string)> { eintrag };
        }

        // The last run is still pending after the loop, so it has to be emitted here.
        if (eintaeg is not null)
        {
            yield return (gruppename, eintaeg);
        }
    }

    private RenderFragment Option((int Id, string Name) eintrag) => builder =>
    {
        builder.OpenElement(24, "option");
        builder.AddAttribute(25, "value", eintrag.Id);
        builder.AddAttribute(26, "disabled", IstGesperrt(eintrag.Id));
        builder.AddAttribute(27, "title", Sperrtitel(eintrag.Id));
        builder.AddAttribute(28, "selected", Auswahl == eintrag.Id);
        // Options are keyed by Id. Blazor rejects duplicate keys among siblings, so Ids within one
        // run must be distinct.
        builder.SetKey(eintrag.Id);
        builder.AddContent(29, eintrag.Name);
        builder.CloseElement();
    };

    private bool IstGesperrt(int id) =>
        GesperrteEintraege is { Count: > 0 }
        && GesperrteEintraege.Contains(id);

    /// <summary>
    /// Der Hinweis zu einem Eintrag: bei gesperrten der eigene Sperrhinweis
    /// (<see cref="GesperrtHinweise"/>), sonst der allgemeine; bei anderen
    /// der Eintragstitel.
    /// </summary>
    private string? Sperrtitel(int id)
    {
        if (IstGesperrt(id))
        {
            if (GesperrtHinweise is not null
                && GesperrtHinweise.TryGetValue(id, out var hinweis)
                && !string.IsNullOrEmpty(hinweis))
            {
                return hinweis;
            }

            // An empty general hint gives null, so the option gets no title.
            return GesperrtHinweis.Length <= 0 ? null : GesperrtHinweis;
        }

        // Entries that are not blocked show only their own title. An empty text counts as none.
        return Eintragstitel is not null
               && Eintragstitel.TryGetValue(id, out var text)
               && !string.IsNullOrEmpty(text)
            ? text
            : null;
    }

    private Task BeiAuswahl(ChangeEventArgs e)
    {
        // If Zahlen.GanzzahlParsen fails, the choice becomes null, meaning no selection.
        int? neu = Zahlen.GanzzahlParsen(e.Value?.ToString() ?? "", out var zahl)
            ? zahl
            : null;
        // A blocked Id is ignored. Auswahl keeps its value and AuswahlChanged is not raised.
        if (neu is not null && IstGesperrt(neu.Value))
        {
            return Task.CompletedTask;
        }

        // Auswahl is set before notifying, so the next render shows the new choice even when the
        // parent does not bind it back.
        Auswahl = neu;
        return AuswahlChanged.InvokeAsync(Auswahl);
    }
}
