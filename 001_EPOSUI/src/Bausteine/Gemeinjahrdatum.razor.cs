using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using EPOS.UI.Standards;

namespace EPOS.UI.Bausteine;

/// <summary>Ein Datumsfeld für einen Jahrestag im Gemeinjahr (<c>TT.MM.</c>); den 29.02. gibt es
/// nicht. Ein mit eingegebenes Jahr wird verworfen, und das Feld weist darauf hin.</summary>
public class Gemeinjahrdatum : ComponentBase
{
    /// <summary>Der Jahrestag, der in den Kern geht; <c>null</c> ohne Eingabe.</summary>
    [Parameter] public int? Wert { get; set; }
    [Parameter] public EventCallback<int?> WertChanged { get; set; }
    [Parameter] public string Pruefanker { get; set; } = "";
    [Parameter] public string Bezeichnung { get; set; } = "";
    [Parameter] public string Titel { get; set; } = "";
    [Parameter] public string Platzhalter { get; set; } = "";
    [Parameter] public string Hinweis { get; set; } = "";
    [Parameter] public string JahrHinweis { get; set; } = "Ohne Jahr: Das Jahr wurde verworfen, es gilt das Gemeinjahr.";
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>Der Feldname für den <see cref="FehlerZustand"/>-Rückruf und die Entwürfe.
    /// Ohne Eintrag keine Meldung.</summary>
    [Parameter] public string Feldname { get; set; } = "";

    /// <summary>Die Fehlermeldung unter dem Feld bei ungültiger Eingabe.</summary>
    [Parameter] public string Meldung { get; set; } = "Ungültiges Datum: TT.MM. im Gemeinjahr; den 29.02. gibt es nicht.";

    /// <summary><c>(Feldname, fehlerhaft)</c> beim Wechsel; für den Dialoginhalt.</summary>
    [Parameter] public EventCallback<(string Feldname, bool Fehlerhaft)> FehlerZustand { get; set; }

    /// <summary>Ablage für ungültige Zwischenwerte; ohne Kaskade läuft das Datumsfeld ohne sie.</summary>
    [CascadingParameter] public Feldentwuerfe? Entwuerfe { get; set; }

    private string _text = "";
    private bool _tippt;
    private bool _geleert;
    private bool _jahrVerworfen;
    /// <summary>
    /// Last outside value seen, used to tell a real outside change from the echo of our own
    /// WertChanged.
    /// </summary>
    private int? _gesehen;
    private bool _gesehenGesetzt;
    /// <summary>
    /// Set after we raise WertChanged, so the next parameter pass treats the returned value as our
    /// own and not as foreign.
    /// </summary>
    private bool _echoErwartet;

    public bool Fehlerhaft { get; private set; }

    /// <summary>Die Hinweiszeile unter dem Feld: der Hinweis auf das verworfene Jahr, sonst der
    /// allgemeine Hinweis.</summary>
    private string Hinweiszeile => _jahrVerworfen && !string.IsNullOrEmpty(JahrHinweis) ? JahrHinweis : (Hinweis ?? "");

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-feld epos-feld--kurz epos-gemeinjahrdatum");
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
        builder.AddAttribute(10, "class", "epos-eingabe " + (Fehlerhaft ? "epos-fehleingabe" : ""));
        builder.AddAttribute(11, "type", "text");
        builder.AddAttribute(12, "inputmode", "decimal");
        builder.AddAttribute(13, "autocomplete", "off");
        builder.AddAttribute(14, "value", _text);
        builder.AddAttribute(15, "aria-invalid", Fehlerhaft ? "true" : null);
        builder.AddAttribute(16, "title", string.IsNullOrEmpty(Hinweis) ? null : Hinweis);
        builder.AddAttribute(17, "placeholder", string.IsNullOrEmpty(Platzhalter) ? null : Platzhalter);
        builder.AddAttribute(18, "disabled", !Aktiv);
        builder.AddAttribute(19, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        builder.AddAttribute(20, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiAenderung));
        builder.CloseElement();
        builder.CloseElement();
        if (Fehlerhaft)
        {
            builder.OpenElement(21, "span");
            builder.AddAttribute(22, "class", "epos-gemeinjahrdatum-meldung");
            builder.AddContent(23, Meldung);
            builder.CloseElement();
        }
        else if (Hinweiszeile.Length > 0)
        {
            builder.OpenElement(24, "span");
            builder.AddAttribute(25, "class", "epos-gemeinjahrdatum-hinweis");
            builder.AddContent(26, Hinweiszeile);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Anzeigetext eines Wertes: <c>TT.MM.</c> im Gemeinjahr.</summary>
    public static string Anzeigetext(int? jahrestag) => WindowsFormsApplication1.Gemeinjahrdatumtext.Anzeigetext(jahrestag);

    public static bool Lesen(string text, out int jahrestag) => WindowsFormsApplication1.Gemeinjahrdatumtext.Lesen(text, out jahrestag);

    /// <summary>Setzt den Fehlerzustand und meldet einen Wechsel.</summary>
    private async Task FehlerSetzen(bool fehlerhaft)
    {
        if (Fehlerhaft == fehlerhaft) return;
        Fehlerhaft = fehlerhaft;
        // Without a field name the state changes, but nobody is notified.
        if (Feldname.Length > 0)
            await FehlerZustand.InvokeAsync((Feldname, fehlerhaft));
    }

    protected override async Task OnParametersSetAsync()
    {
        // On the first pass there is no earlier value, so nothing counts as foreign and a stored
        // draft may be restored.
        var erster = !_gesehenGesetzt;
        // A value counts as foreign only when it differs from the one seen and no echo is pending;
        // the same value again keeps any draft.
        var fremd = _gesehenGesetzt && !_echoErwartet && !Equals(Wert, _gesehen);
        _gesehen = Wert;
        _gesehenGesetzt = true;
        // The echo flag holds for exactly one parameter pass.
        _echoErwartet = false;
        var entwurfZurueck = erster && EntwurfWiederherstellen();
        if (fremd)
        {
            // Fremder Wert von außen: verwirft den Entwurf.
            _geleert = false;
            _tippt = false;
            EntwurfEntfernen();
            if (Fehlerhaft)
            {
                Fehlerhaft = false;
                _text = "";
                // A cleared error is reported as fixed only when a field name exists to report
                // under.
                entwurfZurueck = Feldname.Length > 0;
            }
        }
        Anzeigen();
        // Reports "not faulty" after a discarded draft or after clearing an error, so the dialog
        // drops a stale error entry.
        if (entwurfZurueck)
            await FehlerZustand.InvokeAsync((Feldname, false));
    }

    /// <summary>Stellt einen abgelegten ungültigen Text wieder her, falls er noch zum Wert passt;
    /// sonst wird der Entwurf entfernt.</summary>
    private bool EntwurfWiederherstellen()
    {
        if (Entwuerfe is null || Feldname.Length == 0) return false;
        if (!Entwuerfe.Holen(Feldname, out var entwurf)) return false;
        // A draft comes back only when it belongs to the same value, is not blank and still does
        // not parse; in that case nothing is reported as fixed, so false is returned.
        if (Feldentwuerfe.GleicherParameter(entwurf, Wert) && entwurf.Text.Trim().Length > 0
            && !WindowsFormsApplication1.Gemeinjahrdatumtext.Lesen(entwurf.Text, out _, out _))
        {
            // Unveränderter ungültiger Text: wieder als fehlerhaft anzeigen.
            _text = entwurf.Text;
            _geleert = false;
            _tippt = false;
            Fehlerhaft = true;
            return false;
        }
        // A draft for another value, or one that now parses or is blank, is dropped.
        Entwuerfe.Entfernen(Feldname);
        return true;
    }

    private void EntwurfEntfernen()
    {
        if (Feldname.Length > 0) Entwuerfe?.Entfernen(Feldname);
    }

    private void Anzeigen()
    {
        // Während der Eingabe nichts überschreiben.
        if (_tippt) return;
        // Ungültigen Text stehen lassen.
        if (Fehlerhaft) return;

        // Geleertes Feld bleibt leer.
        if (_geleert) return;
        // With no value and an empty field there is nothing to show.
        if (Wert is null && _text.Trim().Length == 0) return;
        // Der Text steht schon für den Wert: nicht neu schreiben.
        if (Wert is { } vorhanden && WindowsFormsApplication1.Gemeinjahrdatumtext.Lesen(_text, out var rest) && rest == vorhanden) return;
        _text = Anzeigetext(Wert);
        // A rewritten display text no longer comes from user input, so the dropped-year note is
        // cleared.
        _jahrVerworfen = false;
    }

    private void BeiEingabe(ChangeEventArgs e)
    {
        _text = e.Value?.ToString() ?? "";
        _echoErwartet = false;
        // Input only marks typing; parsing and reporting wait for the change event.
        _tippt = true;
        _jahrVerworfen = false;
    }

    private async Task BeiAenderung(ChangeEventArgs e)
    {
        _text = e.Value?.ToString() ?? "";
        _echoErwartet = false;
        _tippt = false;
        _jahrVerworfen = false;

        // Geleert: der Wert entfällt.
        if (_text.Trim().Length == 0)
        {
            _text = "";
            // Leer ist keine ungültige Eingabe: Entwurf und Fehler entfallen.
            EntwurfEntfernen();
            await FehlerSetzen(false);
            // Remembered so Anzeigen does not refill the field when the value comes back as null.
            _geleert = true;
            // Set locally ahead of the callback so the field stays consistent even if the parent
            // does not bind the value.
            Wert = null;
            _echoErwartet = true;
            await WertChanged.InvokeAsync(null);
            return;
        }
        _geleert = false;

        if (WindowsFormsApplication1.Gemeinjahrdatumtext.Lesen(_text, out var jahrestag, out var jahrVerworfen))
        {
            // Normalises the text to the display form, e.g. with a year dropped, so only the day
            // and month remain.
            _text = Anzeigetext(jahrestag);
            _jahrVerworfen = jahrVerworfen;
            EntwurfEntfernen();
            await FehlerSetzen(false);
            Wert = jahrestag;
            _echoErwartet = true;
            await WertChanged.InvokeAsync(jahrestag);
        }
        else
        {
            // Ungültiger Text: ablegen, zusammen mit dem zuletzt gesehenen Wert.
            if (Feldname.Length > 0)
                Entwuerfe?.Ablegen(Feldname, _text, _gesehen);
            // On invalid input the value stays unchanged and no WertChanged is raised.
            await FehlerSetzen(true);
        }
    }
}
