using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Standards;

/// <summary>
/// Whole-number field with optional Min/Max; an invalid entry is shown as typed, is not passed to
/// WertChanged, and can be parked in the cascaded Feldentwuerfe under Feldname so it survives the
/// component being recreated.
/// </summary>
public class Ganzzahlfeld : ComponentBase
{
    [Parameter] public string  Pruefanker  { get; set; } = "";
    [Parameter] public string  Bezeichnung { get; set; } = "";
    [Parameter] public string  Titel       { get; set; } = "";

    /// <summary>Einheit hinter dem Eingabefeld.</summary>
    [Parameter] public string  Einheit     { get; set; } = "";

    [Parameter] public int?    Wert        { get; set; }
    [Parameter] public EventCallback<int?> WertChanged { get; set; }

    [Parameter] public string  Platzhalter { get; set; } = "";
    [Parameter] public int?    Min         { get; set; }
    [Parameter] public int?    Max         { get; set; }
    [Parameter] public bool    Aktiv       { get; set; } = true;
    [Parameter] public string  Feldname    { get; set; } = "";
    [Parameter] public EventCallback<(string Feld, bool Fehlerhaft)> FehlerZustand { get; set; }

    [CascadingParameter] public Feldentwuerfe? Entwuerfe { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-feld epos-feld--kurz");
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

        builder.OpenElement(8, "input");
        builder.AddAttribute(9, "data-pruefanker", string.IsNullOrEmpty(Pruefanker) ? null : Pruefanker);
        // The error class and aria-invalid follow Fehlerhaft, which is set only by input or by a
        // restored draft.
        builder.AddAttribute(10, "class", "epos-eingabe " + (Fehlerhaft ? "epos-fehleingabe" : ""));
        builder.AddAttribute(11, "type", "text");
        builder.AddAttribute(12, "inputmode", "numeric");
        builder.AddAttribute(13, "value", _text);
        builder.AddAttribute(14, "placeholder", string.IsNullOrEmpty(Platzhalter) ? null : Platzhalter);
        builder.AddAttribute(15, "aria-invalid", Fehlerhaft ? "true" : null);
        builder.AddAttribute(16, "disabled", !Aktiv);
        // Bound to oninput, so every keystroke is validated and, when valid, reported immediately.
        builder.AddAttribute(17, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        // Wie im Textfeld: der Renderbaum folgt der Eingabe, kein Rücklauf überschreibt schneller Getipptes.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();

        if (!string.IsNullOrEmpty(Einheit))
        {
            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "epos-einheit");
            builder.AddContent(20, Einheit);
            builder.CloseElement();
        }

        builder.CloseElement();
        // Eine abgewiesene Eingabe sagt, warum sie nicht gilt.
        if (Fehlerhaft)
        {
            builder.OpenElement(21, "span");
            builder.AddAttribute(22, "class", "epos-feld-meldung");
            builder.AddAttribute(23, "role", "alert");
            builder.AddContent(24, Zahlen.Abweisung(_text, Min, Max, true));
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Holt einen abgelegten Entwurf zurück, solange er zum selben
    /// Wert gehört und noch eine Fehleingabe ist; sonst wird er verworfen.</summary>
    private bool EntwurfWiederherstellen()
    {
        // Without a cascaded store or a Feldname there is nothing to restore and no error to
        // clear.
        if (Entwuerfe is null || Feldname.Length == 0) return false;
        if (!Entwuerfe.Holen(Feldname, out Feldentwuerfe.Entwurf entwurf)) return false;

        // nur eine Fehleingabe zum selben Wert kehrt zurück
        if (Feldentwuerfe.GleicherParameter(entwurf, Wert) && IstFehleingabe(entwurf.Text))
        {
            _text       = entwurf.Text;
            _geleert    = false;
            Fehlerhaft  = true;
            // Returns false because the field is still in error; true means a stale draft was
            // dropped and the caller should clear the reported error.
            return false;
        }
        // A draft made for a different Wert, or one that is now valid, would show outdated text,
        // so it is removed.
        Entwuerfe.Entfernen(Feldname);
        return true;
    }

    private void EntwurfEntfernen()
    {
        if (Feldname.Length > 0) Entwuerfe?.Entfernen(Feldname);
    }

    /// <summary>
    /// Blank text is not an error; it means the field was deliberately emptied.
    /// </summary>
    private bool IstFehleingabe(string text) =>
        text.Trim().Length > 0 && (!Zahlen.GanzzahlParsen(text, out int zahl) || !ImBereich(zahl));

    // Was ungültig ist, trägt sein Entwurf zurück.
    protected override async Task OnParametersSetAsync()
    {
        bool erstmals = !_gesehenGesetzt;
        // A value counts as external only when it differs from the last seen one and is not the
        // echo of our own WertChanged call.
        bool fremd    = _gesehenGesetzt && !_echoErwartet && !Equals(Wert, _gesehen);
        _gesehen      = Wert;
        _gesehenGesetzt = true;
        _echoErwartet = false;

        // Drafts are restored only on the first parameter set, which is when the component has
        // just been created.
        bool geklaert = erstmals && EntwurfWiederherstellen();

        // ein fremder Wert verwirft Leerung, Entwurf und Fehleingabe
        if (fremd) { _geleert = false; EntwurfEntfernen(); if (Fehlerhaft) { Fehlerhaft = false; _text = ""; geklaert = Feldname.Length > 0; } }
        Anzeigen();
        // Reported after Anzeigen so the text already matches the state the parent hears about.
        if (geklaert) await FehlerZustand.InvokeAsync((Feldname, false));
    }

    /// <summary>Die Eingabe ist stehengeblieben, wo der Wert nicht gilt; was
    /// gilt, erscheint lesend als Werksanzeige, was steht, bleibt stehen.</summary>
    private void Anzeigen()
    {
        if (Fehlerhaft) return;

        // Absicht vor Anzeige: was leer ist, bleibt leer
        if (_geleert) return;

        // ohne Wert und ohne Eingabe bleibt das Feld leer
        if (!Wert.HasValue && _text.Trim().Length == 0) return;

        // Die Eingabe bleibt stehen, solange sie denselben Zahlenwert trägt.
        if (Wert.HasValue && Zahlen.GanzzahlParsen(_text, out int eingabe) && eingabe == Wert.Value) return;

        _text = Zahlen.Anzeigetext(Wert);
    }

    private string _text = "";
    private bool   _geleert;
    private int?   _gesehen;
    private bool   _gesehenGesetzt;
    private bool   _echoErwartet;

    /// <summary>Die Eingabe ist keine ganze Zahl im erlaubten Bereich.</summary>
    public bool Fehlerhaft { get; private set; }

    /// <summary>Das Feld ist vorsätzlich leer; das Schlusswort liegt bei der
    /// Anwendung, die den Grund kennt.</summary>
    public bool Geleert => _geleert;

    private async Task FehlerSetzen(bool fehlerhaft)
    {
        // Repeated states are not reported, so the parent gets only real transitions.
        if (Fehlerhaft == fehlerhaft) return;
        Fehlerhaft = fehlerhaft;
        if (Feldname.Length > 0)
            await FehlerZustand.InvokeAsync((Feldname, fehlerhaft));
    }

    private async Task BeiEingabe(ChangeEventArgs e)
    {
        _text = e.Value?.ToString() ?? "";
        _echoErwartet = false;

        // leere Eingabe: das Feld ist bewusst geleert, der Wert wird null
        if (_text.Trim().Length == 0)
        {
            // Emptying clears draft and error before the null value is sent, so the parent never
            // sees an error for a blank field.
            EntwurfEntfernen();
            await FehlerSetzen(false);
            _geleert      = true;
            Wert          = null;
            // Set before invoking so the parent's re-render with this value is not treated as
            // external.
            _echoErwartet = true;
            await WertChanged.InvokeAsync(null);
            return;
        }

        _geleert = false;

        // gültige ganze Zahl im Bereich: Wert übernehmen
        if (Zahlen.GanzzahlParsen(_text, out int nWert) && ImBereich(nWert))
        {
            EntwurfEntfernen();
            await FehlerSetzen(false);
            Wert          = nWert;
            _echoErwartet = true;
            await WertChanged.InvokeAsync(nWert);
        }
        else
        {
            // sonst den Entwurf ablegen und als Fehleingabe melden
            if (Feldname.Length > 0) Entwuerfe?.Ablegen(Feldname, _text, _gesehen);
            await FehlerSetzen(true);
        }
    }

    /// <summary>
    /// Bounds are inclusive, and a missing bound is not checked.
    /// </summary>
    private bool ImBereich(int nWert)
    {
        if (Min.HasValue && nWert < Min.Value) return false;
        if (Max.HasValue && nWert > Max.Value) return false;
        return true;
    }
}
