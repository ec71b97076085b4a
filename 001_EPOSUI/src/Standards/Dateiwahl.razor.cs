using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
namespace EPOS.UI.Standards;
/// <summary>
/// Ein Pfadfeld mit Knopf zum Wählen einer Datei.
/// </summary>
public class Dateiwahl : ComponentBase
{
    [Parameter] public string Bezeichnung { get; set; } = "";
    [Parameter] public string Pfad { get; set; } = "";
    [Parameter] public EventCallback<string> PfadChanged { get; set; }
    [Parameter] public string Filter { get; set; } = "";
    [Parameter] public string KnopfText { get; set; } = "Durchsuchen…";
    [Parameter] public string Platzhalter { get; set; } = "";
    /// <summary>Voreingestellt, denn der Pfad wird über den Knopf
    /// gewählt.</summary>
    [Parameter] public bool NurLesen { get; set; } = true;
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>
    /// Ob eine Zieldatei zum Speichern gewählt wird; dann gilt
    /// <see cref="Zielwaehlen"/> statt <see cref="Waehlen"/>.
    /// </summary>
    [Parameter] public bool Speichern { get; set; }

    /// <summary>
    /// Die Wahl einer zu öffnenden Datei nach dem Filter. Liefert den Pfad
    /// oder nichts, wenn die Wahl abgebrochen wurde.
    /// </summary>
    [Parameter] public Func<string, Task<string?>>? Waehlen { get; set; }

    /// <summary>
    /// Die Wahl einer Zieldatei nach dem Filter und dem vorgeschlagenen
    /// Namen. Liefert den Pfad oder nichts, wenn die Wahl abgebrochen wurde.
    /// </summary>
    [Parameter] public Func<string, string, Task<string?>>? Zielwaehlen { get; set; }

    [Parameter] public string Namensvorschlag { get; set; } = "";

    /// <summary>Die zuständige Wahl, je nach Feldart. Ohne sie fehlt der
    /// Knopf.</summary>
    private object? Waehler => Speichern ? Zielwaehlen : Waehlen;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-feld");
        if (!string.IsNullOrEmpty(Bezeichnung))
        {
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "epos-feld-text");
            builder.AddContent(4, Bezeichnung);
            builder.CloseElement();
        }

        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "class", "epos-feld-zeile epos-dateiwahl");
        builder.OpenElement(7, "input");
        builder.AddAttribute(8, "class", "epos-eingabe");
        builder.AddAttribute(9, "type", "text");
        builder.AddAttribute(10, "value", Pfad);
        // The default NurLesen is true, so the path normally changes only through the button.
        builder.AddAttribute(11, "readonly", NurLesen);
        builder.AddAttribute(12, "placeholder", Platzhalter);
        builder.AddAttribute(13, "aria-label", Bezeichnung);
        // oninput fires on every keystroke, so an editable field raises PfadChanged once per
        // change, not on leaving the field.
        builder.AddAttribute(14, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        builder.CloseElement();
        // The button is rendered only when the chooser for the current mode is set. For example,
        // Speichern with only Waehlen given shows no button.
        if (Waehler is not null)
        {
            builder.OpenElement(15, "button");
            builder.AddAttribute(16, "type", "button");
            builder.AddAttribute(17, "class", "epos-knopf");
            // Aktiv disables only the button. Whether the text can be edited depends on NurLesen
            // alone.
            builder.AddAttribute(18, "disabled", !Aktiv);
            builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKlick));
            builder.AddContent(20, KnopfText);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    private async Task BeiEingabe(ChangeEventArgs e)
    {
        // This guard stops a read-only field from changing the path through input events.
        if (NurLesen)
        {
            return;
        }

        Pfad = e.Value?.ToString() ?? "";
        await PfadChanged.InvokeAsync(Pfad);
    }

    private async Task BeiKlick()
    {
        string? neu;
        if (Speichern)
        {
            // Parameters can change between render and click, so the chooser is checked again
            // here.
            if (Zielwaehlen is null)
            {
                return;
            }

            // The parameter can be set to null from outside, so the suggestion falls back to an
            // empty name.
            neu = await Zielwaehlen(Filter, Namensvorschlag ?? "");
        }
        else
        {
            if (Waehlen is null)
            {
                return;
            }

            neu = await Waehlen(Filter);
        }
        // A null or empty result means the choice was cancelled. Pfad stays unchanged and the
        // parent is not notified.
        if (string.IsNullOrEmpty(neu))
        {
            return;
        }

        // Pfad is set before notifying, so the field shows the chosen path even without binding.
        Pfad = neu;
        await PfadChanged.InvokeAsync(Pfad);
    }
}
