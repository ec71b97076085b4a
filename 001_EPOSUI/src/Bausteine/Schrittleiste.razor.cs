using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>Die Fortschrittsanzeige eines mehrschrittigen Vorgangs: je Schritt die
/// Ziffer, der Titel, ein Kurztitel und eine optionale Unterzeile; der Zustand
/// (aktiv, ok, offen) und die Fehlerzahl stehen als Datenattribute am Schritt, der
/// aktive Schritt trägt aria-current. Bedienung per Tastatur: die Pfeiltasten, Pos1
/// und Ende bewegen den Fokus zwischen den Schritten</summary>
public class Schrittleiste : ComponentBase
{
    /// <summary>Die Nummer des aktiven Schritts (aufrufergetragen)</summary>
    [Parameter]
    public int Aktiv { get; set; }

    /// <summary>Anklang bei Wahl eines Schritts</summary>
    [Parameter]
    public EventCallback<int> AktivChanged { get; set; }

    /// <summary>Die Schritte in Reihenfolge</summary>
    [Parameter, EditorRequired]
    public IReadOnlyList<SchrittleisteSchritt> Schritte { get; set; } = Array.Empty<SchrittleisteSchritt>();

    /// <summary>Die vorwärts weisende Schaltung am Leistenende; ohne Vorgang entfällt sie</summary>
    [Parameter]
    public EventCallback Weiter { get; set; }

    /// <summary>Die Zeichenfolge der Weiter-Schaltung;
    /// leer → keine Schaltung</summary>
    [Parameter]
    public string WeiterText { get; set; } = "";

    /// <summary>Die Bezeichnung des Schrittbandes</summary>
    [Parameter]
    public string Bezeichnung { get; set; } = "";

    /// <summary>Ein zusätzliches Klassenzeichen (beim Aufrufer gestaltet)</summary>
    [Parameter]
    public string Klasse { get; set; } = "";

    /// <summary>Die Schaltflächen der Schritte, für die Fokusführung per Tastatur</summary>
    private ElementReference[] _knoepfe = Array.Empty<ElementReference>();

    /// <summary>Das Band als Navigation mit einer Liste der Schritte; Ziffer und
    /// Kurztitel sind vor dem Vorlesen verborgen, der volle Titel steht im Tooltip.
    /// Darunter die Weiter-Schaltung, wenn ein Vorgang und ein Text da sind</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "nav");
        builder.AddAttribute(1, "class", $"epos-schrittleiste {Klasse}");
        builder.AddAttribute(2, "aria-label", Bezeichnung);
        builder.OpenElement(3, "ol");
        builder.AddAttribute(4, "class", "epos-schrittleiste-liste");
        for (int at = 0; at < Schritte.Count; at++)
        {
            // Copies the loop index so each lambda captures its own position rather than the final
            // value of the counter.
            int platz = at;
            var s = Schritte[at];
            // The caller's Aktiv wins over the step's own state, so exactly the step with that
            // number shows as active.
            bool aktiv = s.Nummer == Aktiv;
            string zustand = aktiv ? "aktiv" : s.Zustand switch
            {
                SchrittZustand.Ok => "ok",
                SchrittZustand.Aktiv => "offen",
                _ => "offen"
            };
            // A null value drops the data-fehler attribute entirely, so zero errors leave no
            // attribute behind.
            object? fehler = s.Fehler > 0 ? s.Fehler : null;

            builder.OpenElement(5, "li");
            builder.AddAttribute(6, "class", "epos-schrittleiste-eintrag");
            // Keys by step number so the diff keeps each button tied to its step when steps are
            // inserted or reordered; numbers must be unique.
            builder.SetKey(s.Nummer);

            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "class", "epos-schritt");
            builder.AddAttribute(10, "data-schritt", s.Nummer);
            builder.AddAttribute(11, "data-zustand", zustand);
            builder.AddAttribute(12, "data-fehler", fehler);
            // A null value removes aria-current, so only the active step carries it.
            builder.AddAttribute(13, "aria-current", aktiv ? "step" : null);
            builder.AddAttribute(14, "title", s.Titel);
            builder.AddAttribute(15, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(s)));
            builder.AddAttribute(16, "onkeydown",
                EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => Taste(e, platz)));
            // Relies on _knoepfe having one slot per step; OnParametersSet resizes it before each
            // render.
            builder.AddElementReferenceCapture(17, knopf => _knoepfe[platz] = knopf);

            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "epos-schritt-nr");
            builder.AddAttribute(20, "aria-hidden", "true");
            builder.AddContent(21, s.Nummer);
            builder.CloseElement();
            builder.AddMarkupContent(22, "\r\n                    ");

            builder.OpenElement(23, "span");
            builder.AddAttribute(24, "class", "epos-schritt-text");
            builder.OpenElement(25, "span");
            builder.AddAttribute(26, "class", "epos-schritt-titel");
            builder.AddContent(27, s.Titel);
            builder.CloseElement();
            builder.AddMarkupContent(28, "\r\n                        ");
            builder.OpenElement(29, "span");
            builder.AddAttribute(30, "class", "epos-schritt-kurz");
            builder.AddAttribute(31, "aria-hidden", "true");
            builder.AddContent(32, s.Kurztitel);
            builder.CloseElement();
            if (!string.IsNullOrEmpty(s.Unterzeile))
            {
                builder.OpenElement(33, "span");
                builder.AddAttribute(34, "class", "epos-schritt-unter");
                builder.AddContent(35, s.Unterzeile);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        // Both a handler and a text are required; either missing hides the button.
        if (Weiter.HasDelegate && !string.IsNullOrEmpty(WeiterText))
        {
            builder.OpenElement(36, "span");
            builder.AddAttribute(37, "class", "epos-schrittleiste-weiter");
            builder.OpenElement(38, "button");
            builder.AddAttribute(39, "type", "button");
            builder.AddAttribute(40, "class", "epos-knopf epos-schrittleiste-weiterknopf");
            builder.AddAttribute(41, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => Weiter.InvokeAsync()));
            builder.AddContent(42, WeiterText);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // Reallocates only when the count changes, so captured references survive renders with the
        // same number of steps.
        if (_knoepfe.Length != Schritte.Count)
            _knoepfe = new ElementReference[Schritte.Count];
    }

    /// <summary>
    /// Only reports the choice; the highlight changes when the caller passes a new Aktiv back.
    /// </summary>
    private async Task Waehlen(SchrittleisteSchritt s)
    {
        await AktivChanged.InvokeAsync(s.Nummer);
    }

    private async Task Taste(KeyboardEventArgs e, int platz)
    {
        // Targets are list positions, not step numbers; for example, ArrowRight on position 2 of 4
        // moves to position 3, and on position 3 it does nothing.
        int ziel = e.Key switch
        {
            "ArrowRight" => platz + 1,
            "ArrowLeft" => platz - 1,
            "Home" => 0,
            "End" => Schritte.Count - 1,
            _ => -1
        };
        // Out-of-range moves and Home on the first or End on the last step are ignored instead of
        // wrapping.
        if (ziel < 0 || ziel >= Schritte.Count || ziel == platz)
            return;
        // Focus can fail when the reference is not yet attached or the element is gone; losing
        // focus movement is accepted.
        try { await _knoepfe[ziel].FocusAsync(); }
        catch (InvalidOperationException) { }
    }
}
