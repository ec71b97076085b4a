using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using PONS = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>Der Schlossknopf einer Katalogzeile mit der Rückfrage der Schlossumschaltung: nur der Knopf
/// gehört dem Bausteil; <see cref="Geschaltet">was das Umschalten auslöst</see>, bestimmt der Dialog.
/// Abgelehnte Umschaltungen meldet <see cref="Abgelehnt"/>.</summary>
public class Katalogschloss : ComponentBase
{
    private readonly Schlossumschaltung _schloss = new();
    private EventCallback _ausfuehren;

    /// <summary>Der Weg des Schlosses; fehlt er, malt das Bausteil nichts.</summary>
    [Parameter]
    public Schlossweg? Weg { get; set; }

    /// <summary>Die Filterzeile, deren Schreibrecht der Knopf umschaltet; fehlt sie, bleibt der Knopf
    /// abgeschaltet.</summary>
    [Parameter]
    public Katalogfilterzeile? Zeile { get; set; }

    /// <summary>Die Eingabe hat ungespeicherte Änderungen.</summary>
    [Parameter]
    public bool Ungespeichert { get; set; }

    /// <summary>Ist ein Sperrgrund gesetzt, trägt der Knopf ihn als Titel, und ein Klick meldet ihn
    /// über <see cref="Abgelehnt"/>, statt umzuschalten.</summary>
    [Parameter]
    public string? Sperrgrund { get; set; }

    /// <summary>Die Fassung ist nur zum Lesen geöffnet – der Knopf schaltet nicht.</summary>
    [Parameter]
    public bool NurLesen { get; set; }

    /// <summary>Die Umschaltung ist geschrieben; trägt den geschriebenen Status.</summary>
    [Parameter]
    public EventCallback<string> Geschaltet { get; set; }

    /// <summary>Das Umschalten abgelehnt; trägt den Grund.</summary>
    [Parameter]
    public EventCallback<string> Abgelehnt { get; set; }

    /// <summary>Der Wortlaut des Ja-Knopfes und des Nein-Knopfes der Rückfrage.</summary>
    [Parameter]
    public string JaText { get; set; } = PONS.ALLG_BTN_JA;

    [Parameter]
    public string NeinText { get; set; } = PONS.ALLG_BTN_NEIN;

    /// <summary>Die Rückfrage ist gestellt.</summary>
    public bool FrageOffen => _schloss.FrageOffen;

    /// <summary>Ob die Zeile entsperrt ist.</summary>
    public bool Entsperrt(Katalogfilterzeile zeile) => _schloss.Entsperrt(zeile);

    /// <summary>
    /// Without a row the targets are empty rather than null.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> Ziele =>
        Zeile is not null ? [Zeile] : [];

    /// <summary>
    /// The callback is created once, so every render hands Handlung the same instance instead of a
    /// new one.
    /// </summary>
    protected override void OnInitialized() =>
        _ausfuehren = EventCallback.Factory.Create(this, BeiKlick);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Weg is null)
            return;

        Auswahlhandlung? handlung = _schloss.Handlung(Weg, _ausfuehren, Ziele, NurLesen);
        // A reason from the dialog overrides the lock's own state. The button gets aria-disabled
        // rather than disabled, so the click still arrives and can report the reason.
        if (handlung is not null && Sperrgrund is string grund)
            GesperrterKnopf(builder, handlung, grund);
        else if (handlung is not null)
            Knopf(builder, handlung);

        // The question is rendered even when no button is drawn, so an open question stays
        // visible. It is skipped only when Weg is null.
        builder.OpenComponent<Rueckfrage>(20);
        builder.AddComponentParameter(21, "Offen", _schloss.FrageOffen);
        builder.AddComponentParameter(22, "TitelText", _schloss.Titel);
        builder.AddComponentParameter(23, "Frage", _schloss.Frage);
        // No is the default answer, so a careless Enter does not switch the lock.
        builder.AddComponentParameter(24, "VorgabeNein", true);
        builder.AddComponentParameter(25, "JaText", JaText);
        builder.AddComponentParameter(26, "NeinText", NeinText);
        builder.AddComponentParameter(27, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiAntwort));
        builder.CloseComponent();
    }

    private void GesperrterKnopf(RenderTreeBuilder builder, Auswahlhandlung handlung, string grund)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-knopf epos-katalogschloss");
        builder.AddAttribute(3, "aria-disabled", "true");
        builder.AddAttribute(4, "title", grund);
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiGesperrtemKlick));
        builder.AddContent(6, handlung.Text);
        builder.CloseElement();
    }

    private void Knopf(RenderTreeBuilder builder, Auswahlhandlung handlung)
    {
        bool gesperrt = handlung.Sperrgrund.Length > 0;
        string? titel = gesperrt
            ? handlung.Sperrgrund
            : handlung.Kurztext.Length > 0 ? handlung.Kurztext : null;

        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "class", "epos-knopf epos-katalogschloss");
        // Without a row, or when the action is marked off, the button is truly disabled and no
        // click arrives.
        builder.AddAttribute(13, "disabled", Zeile is null || handlung.Aus);
        builder.AddAttribute(14, "title", titel);
        // A reason from the action itself only marks the button. The click still goes to BeiKlick,
        // which lets Fragen decide.
        builder.AddAttribute(15, "aria-disabled", gesperrt ? "true" : null);
        builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKlick));
        builder.AddContent(17, handlung.Text);
        builder.CloseElement();
    }

    /// <summary>Der Klick auf den gesperrten Knopf meldet den Sperrgrund an den Dialog.</summary>
    private Task BeiGesperrtemKlick() => Abgelehnt.InvokeAsync(Sperrgrund ?? "");

    /// <summary>Der Klick auf den Knopf stellt die Rückfrage oder meldet, warum nicht umgeschaltet wird.</summary>
    private async Task BeiKlick()
    {
        // This repeats the disabled state in case a click still reaches the handler.
        if (NurLesen || Zeile is null)
            return;
        // A null result means the question was opened. Any text is a reason not to switch, and it
        // goes to Abgelehnt.
        string? sperre = _schloss.Fragen(Weg, Ziele, Ungespeichert, null);
        if (sperre is not null)
            await Abgelehnt.InvokeAsync(sperre);
    }

    /// <summary>Der Antwortweg: ein geschriebener Status geht an <see cref="Geschaltet"/>, ein Fehler an
    /// <see cref="Abgelehnt"/>.</summary>
    private async Task BeiAntwort(bool? antwort)
    {
        // If nothing was written and there is no error text, the question was declined or
        // dismissed, and neither callback fires.
        Schlossausgang aus = _schloss.Beantwortet(antwort, Weg);
        if (aus.Geschrieben)
            await Geschaltet.InvokeAsync(aus.Status);
        else if (aus.Fehler.Length > 0)
            await Abgelehnt.InvokeAsync(aus.Fehler);
    }
}
