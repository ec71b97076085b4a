/*
 * Blazor component that renders a fieldset of radio buttons for the (Id, Text) entries and
 * supports two-way binding through Auswahl and AuswahlChanged. It has three layouts: horizontal,
 * with the effect and description as a tooltip and the selected one's text as a subline; vertical,
 * with the effect inline and the description below; or a single entry alone when NurEintrag is
 * set. A click goes through BeiWahl. Soft-locked entries only raise Verweigert, hard-locked
 * entries or an inactive group do nothing, and otherwise the selection is stored and reported.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

public class Optionsgruppe : ComponentBase
{
    [Parameter] public int? Auswahl { get; set; }
    [Parameter] public bool Aktiv { get; set; } = true;
    /// <summary>
    /// Invoked only from BeiWahl, always with a non-null id.
    /// </summary>
    [Parameter] public EventCallback<int?> AuswahlChanged { get; set; }
    /// <summary>Name der Radiogruppe, eindeutig je Seite; er gilt, soweit kein <see cref="Gruppenname"/> vorgegeben ist.</summary>
    private readonly string _name = "og" + Guid.NewGuid().ToString("N");
    [Parameter] public string Bezeichnung { get; set; } = "";
    /// <summary>Tooltip der Gruppe; leer entfällt er.</summary>
    [Parameter] public string Titel { get; set; } = "";
    /// <summary>Ohne sie steht die Bezeichnung nicht als Legende über der Gruppe.</summary>
    [Parameter] public bool TitelSichtbar { get; set; } = true;
    /// <summary>
    /// The list order is the display order; NurEintrag picks one entry from it by Id.
    /// </summary>
    [Parameter] public IReadOnlyList<(int Id, string Text)> Eintraege { get; set; } = [];
    /// <summary>Name der Radiogruppe; ohne ihn wird ein eigener erzeugt.</summary>
    [Parameter] public string Gruppenname { get; set; } = "";
    /// <summary>Gesperrte Einträge, z.B. Bauformen für Bauteile, die sie nicht haben.</summary>
    [Parameter] public IReadOnlyList<int>? Gesperrt { get; set; }
    /// <summary>Erklärende Beschreibungen je Kennung.</summary>
    [Parameter] public IReadOnlyDictionary<int, string>? Beschreibungen { get; set; }
    /// <summary>
    /// Effect text per Id: shown inline in the vertical layout, and placed first in the horizontal
    /// tooltip.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<int, string>? Wirkungen { get; set; }
    /// <summary>Weich gesperrte Einträge mit ihrem Grund: sie bleiben anklickbar, melden dann aber nur
    /// <see cref="Verweigert"/>; der Grund steht im Tooltip.</summary>
    [Parameter] public IReadOnlyDictionary<int, string>? WeichGesperrt { get; set; }
    /// <summary>
    /// Receives the Id of a soft-locked entry that was clicked.
    /// </summary>
    [Parameter] public EventCallback<int> Verweigert { get; set; }
    /// <summary>Es wird nur dieser eine Eintrag der Liste gezeigt, ohne Legende.</summary>
    [Parameter] public int? NurEintrag { get; set; }
    /// <summary>Die Optionen stehen nebeneinander statt untereinander.
    /// Entfällt bei <see cref="NurEintrag"/>, da die einzelne Option dort untereinander bleibt.</summary>
    [Parameter] public bool Waagerecht { get; set; }

    private bool IstWaagerecht => Waagerecht && !NurEintrag.HasValue;

    private string OptionKlasse(int id) => Auswahl == id ? "epos-option epos-option--gewaehlt" : "epos-option";

    private string? Zeilentipp(int id)
    {
        // Joins the non-empty parts with " · ". Effect "fast" with an empty description gives
        // "fast"; both empty gives null, so no title is written.
        var tipp = string.Join(" · ", new[] { Wirkung(id), Beschreibung(id) }.Where(t => t.Length > 0));
        return tipp.Length == 0 ? null : tipp;
    }

    /// <summary>
    /// Empty when nothing is selected or the selected entry has no texts.
    /// </summary>
    private string Unterzeile => Auswahl is { } id ? Zeilentipp(id) ?? "" : "";

    private string Gruppe => string.IsNullOrEmpty(Gruppenname) ? _name : Gruppenname;
    /// <summary>
    /// The single-entry form gets no radiogroup role.
    /// </summary>
    private string? Rolle => NurEintrag is null ? "radiogroup" : null;
    private string Klasse => NurEintrag is null ? "epos-optionsgruppe" : "epos-optionsgruppe epos-optionsgruppe--einzeln";

    /// <summary>
    /// A null reason counts as empty, i.e. as no soft lock.
    /// </summary>
    private string Grund(int id) => WeichGesperrt is not null && WeichGesperrt.TryGetValue(id, out var g) ? g ?? "" : "";

    // Weich gesperrt heißt nicht zu wählen, sondern verweigert das Klicken mit einer Meldung.
    private bool HartGesperrt(int id) => ((!Aktiv) || !IstWaehlbar(id)) && Grund(id).Length == 0;
    /// <summary>
    /// Soft-locked inputs stay enabled, so aria-disabled marks them as unavailable for assistive
    /// technology.
    /// </summary>
    private string? AriaGesperrt(int id) => Grund(id).Length == 0 ? null : "true";
    private string? Sperrtipp(int id) => Grund(id) is { Length: > 0 } g ? g : null;

    private string Beschreibung(int id) =>
        Beschreibungen is not null && Beschreibungen.TryGetValue(id, out var t) ? t : "";

    private string Wirkung(int id) =>
        Wirkungen is not null && Wirkungen.TryGetValue(id, out var t) ? t : "";

    private bool IstWaehlbar(int id) => Gesperrt is null || !Gesperrt.Contains(id);

    private Task BeiWahl(int id)
    {
        // The soft lock is checked first and reports even while the group is inactive.
        if (Grund(id).Length > 0) return Verweigert.InvokeAsync(id);
        if (!Aktiv || !IstWaehlbar(id)) return Task.CompletedTask;
        // Stored locally so the new selection shows at once; the parent's next Auswahl overrides
        // it.
        Auswahl = id;
        return AuswahlChanged.InvokeAsync(id);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "fieldset");
        builder.AddAttribute(1, "class", Klasse);
        builder.AddAttribute(2, "role", Rolle);
        builder.AddAttribute(3, "aria-label", Bezeichnung);
        builder.AddAttribute(4, "title", string.IsNullOrEmpty(Titel) ? null : Titel);
        // The legend appears only in the full group, when visible and with a non-empty label.
        if (NurEintrag is null && TitelSichtbar && !string.IsNullOrEmpty(Bezeichnung))
        {
            builder.OpenElement(5, "legend");
            builder.AddAttribute(6, "class", "epos-optionsgruppe-titel");
            builder.AddContent(7, Bezeichnung);
            builder.CloseElement();
        }

        if (IstWaagerecht)
        {
            // Nebeneinander: die Erklärung der gewählten Option steht als Unterzeile darunter.
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "epos-optionsgruppe-zeile");
            // NurEintrag cannot apply here, because IstWaagerecht excludes it.
            foreach (var (id, text) in Eintraege)
            {
                builder.OpenElement(10, "label");
                builder.AddAttribute(11, "class", OptionKlasse(id));
                // The label carries the explanation, while the input's own title carries only the
                // lock reason.
                builder.AddAttribute(12, "title", Zeilentipp(id));
                builder.OpenElement(13, "input");
                builder.AddAttribute(14, "class", "epos-option-kasten");
                builder.AddAttribute(15, "type", "radio");
                builder.AddAttribute(16, "name", Gruppe);
                builder.AddAttribute(17, "value", id);
                builder.AddAttribute(18, "checked", Auswahl == id);
                builder.AddAttribute(19, "disabled", HartGesperrt(id));
                builder.AddAttribute(20, "aria-disabled", AriaGesperrt(id));
                builder.AddAttribute(21, "title", Sperrtipp(id));
                // The id from the deconstruction is captured per iteration, so each radio reports
                // its own entry.
                builder.AddAttribute(22, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => BeiWahl(id)));
                builder.CloseElement();
                builder.AddMarkupContent(23, "\n");
                builder.OpenElement(24, "span");
                builder.AddAttribute(25, "class", "epos-feld-text");
                builder.AddContent(26, text);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            // Shows the selected entry's explanation, which the horizontal layout otherwise has
            // only as a tooltip.
            if (Unterzeile is { Length: > 0 } zeile)
            {
                builder.OpenElement(27, "p");
                builder.AddAttribute(28, "class", "epos-option-beschreibung epos-optionsgruppe-unterzeile");
                builder.AddContent(29, zeile);
                builder.CloseElement();
            }
        }
        else
        {
            foreach (var (id, text) in Eintraege)
            {
                // Only the entry matching NurEintrag is rendered; if none matches, the fieldset
                // stays empty.
                if (NurEintrag.HasValue && id != NurEintrag.Value) continue;

                builder.OpenElement(30, "label");
                builder.AddAttribute(31, "class", "epos-option");
                builder.OpenElement(32, "input");
                builder.AddAttribute(33, "class", "epos-option-kasten");
                builder.AddAttribute(34, "type", "radio");
                builder.AddAttribute(35, "name", Gruppe);
                builder.AddAttribute(36, "value", id);
                builder.AddAttribute(37, "checked", Auswahl == id);
                builder.AddAttribute(38, "disabled", HartGesperrt(id));
                builder.AddAttribute(39, "aria-disabled", AriaGesperrt(id));
                builder.AddAttribute(40, "title", Sperrtipp(id));
                builder.AddAttribute(41, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => BeiWahl(id)));
                builder.CloseElement();
                builder.AddMarkupContent(42, "\n");
                builder.OpenElement(43, "span");
                builder.AddAttribute(44, "class", "epos-feld-text");
                builder.AddContent(45, text);
                builder.CloseElement();
                if (Wirkung(id) is { Length: > 0 } wirkung)
                {
                    builder.OpenElement(46, "span");
                    builder.AddAttribute(47, "class", "epos-option-wirkung");
                    builder.AddContent(48, wirkung);
                    builder.CloseElement();
                }
                builder.CloseElement();
                // The description goes after the label, as its own paragraph rather than inside
                // the clickable area.
                if (Beschreibung(id) is { Length: > 0 } beschreibung)
                {
                    builder.OpenElement(49, "p");
                    builder.AddAttribute(50, "class", "epos-option-beschreibung");
                    builder.AddContent(51, beschreibung);
                    builder.CloseElement();
                }
            }
        }
        builder.CloseElement();
    }
}
