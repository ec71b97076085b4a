using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

// Speichervermerk – der Knopf samt Vermerk, der die geöffnete Ansicht
// speichert, und daneben der Vermerk „gespeichert: <Uhrzeit>" oder die
// Fehlermeldung.
//
// Der Satz kommt als Parameter von außen – die Steuerung dieses Bausteins
// ist unabhängig von der des Inhalts. Der Vermerk wird geleert, wenn sich
// der Satz ändert, also die geöffnete Ansicht ausgetauscht wird.
public class Speichervermerk : ComponentBase
{
    /// <summary>
    /// The note text is never null, so length checks on it need no null guard; empty means no note
    /// is shown.
    /// </summary>
    private string _text = "";
    private bool _fehler;
    private bool _erstmals = true;
    private bool _warGeaendert;
    private string _satz;

    // Der Text des Knopfs.
    [Parameter] public string Text { get; set; } = ADM_BTN_SPEICHERN;

    // Die Klasse des Knopfs.
    [Parameter] public string KnopfKlasse { get; set; } = "epos-knopf";

    // Ob die geöffnete Ansicht geändert zur Speicherung wartet. Solange
    // nichts geändert ist, zeigt der Knopf den Kurztext für den
    // unveränderten Stand und speichert beim Druck nichts.
    [Parameter] public bool Geaendert { get; set; } = true;

    // Die Kennung des geöffneten Satzes; wechselt sie, wird der Vermerk geleert.
    [Parameter] public string Satz { get; set; }

    // Der Kurztext am Knopf, solange etwas geändert ist.
    [Parameter] public string KurztextAktiv { get; set; }

    // Ob die Speicherung gerade ausgeschlossen ist. Der Knopf erscheint mit
    // seinem Text trotzdem, ist aber gesperrt.
    [Parameter] public bool Gesperrt { get; set; }

    [Parameter] public EventCallback Speichern { get; set; }

    // Der Vermerk – der Erfolgstext oder die Fehlermeldung –
    // oder leer, solange noch nichts gespeichert wurde.
    public string Vermerk => _text;

    // Ob der Vermerk den Schritt meldet, der nicht gelang, und nicht den,
    // der ihn bestätigt.
    public bool VermerkIstFehler => _fehler;

    // Der Kurzsatz am Knopf: ehrlich davor, was der Druck nicht tun wird,
    // solange nichts geändert ist.
    private string Kurztext => Geaendert || Gesperrt ? KurztextAktiv : KurztextUnveraendert;

    public static string KurztextUnveraendert => ADM_TIP_SPEICHERN_UNVERAENDERT;

    // Der Text nach dem Speichern – mit der Uhrzeit.
    public static string TextGespeichert() => string.Format(ADM_STATUS_GESPEICHERT, DateTime.Now.ToString("T"));

    // Der Vermerk wird geleert, sobald wieder etwas geändert ist oder ein
    // anderer Satz geöffnet wird.
    protected override void OnParametersSet()
    {
        // The first parameter set only records the starting state, so a note set before the first
        // render survives it. After that, the note clears on a change from unchanged to changed,
        // or on any change of the record key, null included.
        if (!_erstmals && ((Geaendert && !_warGeaendert) || !string.Equals(Satz, _satz)))
        {
            _text = "";
            _fehler = false;
        }
        _erstmals = false;
        // Remembering the previous flag makes only the rising edge clear the note; staying changed
        // across renders leaves an error note visible.
        _warGeaendert = Geaendert;
        _satz = Satz;
    }

    // Vermerk mit Uhrzeit – der bestätigte Schritt.
    public void Gespeichert() => Setzen(TextGespeichert(), false);

    // Fehlervermerk – der Schritt ist nicht geglückt.
    public void Fehler(string text = null) => Setzen(string.IsNullOrWhiteSpace(text) ? ADM_STATUS_FEHLER : text, true);

    public void Leeren()
    {
        // Skips the extra render request when there is nothing to clear.
        if (_text.Length == 0 && !_fehler) return;
        Setzen("", false);
    }

    private void Setzen(string text, bool fehler)
    {
        _text = text;
        _fehler = fehler;
        // Der Vermerk kann auch von außerhalb des Renderers gesetzt werden.
        _ = InvokeAsync(StateHasChanged);
    }

    private Task BeimKlick()
    {
        // The button is also rendered disabled, but this guard still holds if a click arrives
        // anyway.
        if (Gesperrt) return Task.CompletedTask;
        // Nichts geändert – es wird auch nichts gespeichert; der Vermerk
        // meldet das.
        if (!Geaendert) { Setzen(KurztextUnveraendert, false); return Task.CompletedTask; }
        // Only here is the save callback invoked; the note is set by the caller through
        // Gespeichert or Fehler.
        return Speichern.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-speichervermerk");

        builder.OpenElement(2, "button");
        builder.AddAttribute(3, "type", "button");
        builder.AddAttribute(4, "class", KnopfKlasse);
        builder.AddAttribute(5, "title", Kurztext);
        builder.AddAttribute(6, "disabled", Gesperrt);
        // Ohne Änderung bleibt der Knopf bedienbar, meldet sich aber als inaktiv.
        string ariaGesperrt = Geaendert || Gesperrt ? null : "true";
        builder.AddAttribute(7, "aria-disabled", ariaGesperrt);
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeimKlick));
        builder.AddContent(9, Text);
        builder.CloseElement();

        if (_text.Length > 0)
        {
            // Without an error the class string keeps a trailing space, which browsers ignore.
            string klasse = "epos-status epos-status--amknopf " + (_fehler ? "epos-status--fehler" : "");
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", klasse);
            builder.AddAttribute(12, "role", "status");
            builder.AddContent(13, _text);
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
