using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Standards;

/// <summary>
/// Ein Eingabefeld in der gemeinsamen Bauweise: eine Bezeichnung darüber, gegebenenfalls eine Einheit und die Marke des
/// Vorlagenfelds dahinter. Mit <see cref="Mehrzeilig"/> wird ein mehrzeiliges Feld daraus.
/// </summary>
public class Textfeld : ComponentBase
{
    [Parameter] public string Bezeichnung { get; set; } = "";
    [Parameter] public string Titel { get; set; } = "";
    [Parameter] public string Pruefanker { get; set; } = "";
    [Parameter] public string Wert { get; set; } = "";
    [Parameter] public EventCallback<string> WertChanged { get; set; }
    [Parameter] public string Platzhalter { get; set; } = "";
    [Parameter] public string Einheit { get; set; } = "";
    [Parameter] public int? Hoechstlaenge { get; set; }
    [Parameter] public bool Mehrzeilig { get; set; }
    [Parameter] public int Zeilen { get; set; } = 6;
    [Parameter] public bool Kurz { get; set; }
    [Parameter] public bool Festbreite { get; set; }
    [Parameter] public bool NurLesen { get; set; }
    /// <summary>Das Vorlagenfeld, in das die Eingabe fließt (zum Beispiel <c>FIB_WP</c>); leer heißt, es gibt keines.</summary>
    [Parameter] public string Vorlagenfeld { get; set; } = "";
    /// <summary>Die Stufe, die der Knopf des Vorlagenfelds zeigt.</summary>
    [Parameter] public Bausteine.Vorlagenfeldstufe VorlagenfeldStufe { get; set; }
    /// <summary>Der Hinweis zur Stufe des Knopfs.</summary>
    [Parameter] public string VorlagenfeldHinweis { get; set; } = "";

    /// <summary>Der angezeigte Text (vom Rücklauf über <see cref="WertChanged"/> unabhängig, damit eine Eingabe sofort sichtbar wird).</summary>
    private string _anzeige = "";
    /// <summary>
    /// null means no parameters have been seen yet, so the first pass always takes Wert into the
    /// display.
    /// </summary>
    private string? _letzterWert;

    /// <summary>Die Marke des Vorlagenfelds; leer, wenn kein Vorlagenfeld angegeben ist.</summary>
    private RenderFragment? Marke => string.IsNullOrEmpty(Vorlagenfeld)
        ? null
        : b =>
        {
            // When no template field is given, Marke is null and AddContent renders nothing in its
            // place.
            b.OpenComponent<Bausteine.Vorlagenfeldknopf>(38);
            b.AddComponentParameter(39, nameof(Bausteine.Vorlagenfeldknopf.Vorlagenfeld), Vorlagenfeld);
            b.AddComponentParameter(40, nameof(Bausteine.Vorlagenfeldknopf.Stufe), VorlagenfeldStufe);
            b.AddComponentParameter(41, nameof(Bausteine.Vorlagenfeldknopf.StufenHinweis), VorlagenfeldHinweis);
            b.CloseComponent();
        };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Mehrzeilig)
        {
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "epos-feld epos-feld--breit");
            builder.AddAttribute(2, "title", string.IsNullOrEmpty(Titel) ? null : Titel);
            if (!string.IsNullOrEmpty(Bezeichnung))
            {
                builder.OpenElement(3, "span");
                builder.AddAttribute(4, "class", "epos-feld-text");
                builder.AddContent(5, Bezeichnung);
                builder.CloseElement();
            }
            builder.OpenElement(6, "textarea");
            builder.AddAttribute(7, "data-pruefanker", string.IsNullOrEmpty(Pruefanker) ? null : Pruefanker);
            builder.AddAttribute(8, "class", "epos-eingabe epos-eingabe--mehrzeilig " + (Festbreite ? "epos-eingabe--festbreite" : ""));
            builder.AddAttribute(9, "rows", Zeilen);
            // A null Hoechstlaenge leaves the maxlength attribute out, so there is no length
            // limit.
            builder.AddAttribute(10, "maxlength", Hoechstlaenge);
            builder.AddAttribute(11, "placeholder", Platzhalter);
            // When NurLesen is false, Blazor leaves the boolean attribute out.
            builder.AddAttribute(12, "readonly", NurLesen);
            builder.AddAttribute(13, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
            // Die Eingabe gleicht den Wert im Renderbaum an, damit ein Rücklauf keine schneller getippten Zeichen überschreibt.
            builder.SetUpdatesAttributeName("value");
            // Als Wert, nicht als Inhalt: der Inhalt setzt nur den Anfangstext, ein geleertes Feld bliebe im Browser stehen.
            builder.AddAttribute(14, "value", _anzeige);
            builder.CloseElement();
            builder.AddContent(16, Marke);
            builder.CloseElement();
            return;
        }
        builder.OpenElement(17, "label");
        builder.AddAttribute(18, "class", "epos-feld" + (Kurz ? " epos-feld--kurz" : ""));
        builder.AddAttribute(19, "title", string.IsNullOrEmpty(Titel) ? null : Titel);
        if (!string.IsNullOrEmpty(Bezeichnung))
        {
            builder.OpenElement(20, "span");
            builder.AddAttribute(21, "class", "epos-feld-text");
            builder.AddContent(22, Bezeichnung);
            builder.CloseElement();
        }
        builder.OpenElement(23, "span");
        builder.AddAttribute(24, "class", "epos-feld-zeile");
        builder.OpenElement(25, "input");
        builder.AddAttribute(26, "data-pruefanker", string.IsNullOrEmpty(Pruefanker) ? null : Pruefanker);
        builder.AddAttribute(27, "class", "epos-eingabe");
        builder.AddAttribute(28, "type", "text");
        builder.AddAttribute(29, "value", _anzeige);
        builder.AddAttribute(30, "maxlength", Hoechstlaenge);
        builder.AddAttribute(31, "placeholder", Platzhalter);
        builder.AddAttribute(32, "readonly", NurLesen);
        builder.AddAttribute(33, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        if (!string.IsNullOrEmpty(Einheit))
        {
            builder.OpenElement(34, "span");
            builder.AddAttribute(35, "class", "epos-einheit");
            builder.AddContent(36, Einheit);
            builder.CloseElement();
        }
        builder.AddContent(37, Marke);
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        var text = Wert ?? "";
        // Eine Änderung von außen wird angenommen; was unverändert kam, verwirft die Eingabe hier nicht (sie steht schon in der Anzeige).
        if (_letzterWert is null || !string.Equals(text, _letzterWert, StringComparison.Ordinal)) _anzeige = text;
        // A null Wert is stored as "", so it does not count as "not seen yet" again.
        _letzterWert = text;
    }

    private Task BeiEingabe(ChangeEventArgs e)
    {
        // This guards against input in read-only mode, which is reported to no one.
        if (NurLesen) return Task.CompletedTask;
        _anzeige = e.Value?.ToString() ?? "";
        // The display is updated before the callback, so the typed text stays visible whether or
        // not the parent's answer comes back.
        return WertChanged.InvokeAsync(_anzeige);
    }
}
