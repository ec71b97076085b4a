using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Standards;

/// <summary>
/// Ein schmales Eingabefeld für eine Zahl mit einer kurzen Bezeichnung darüber.
/// Ein leeres Feld ist ein fehlender Wert, eine ungültige Eingabe färbt das Feld rot.
/// (Mit mehr als einer Maßeinheit in <see cref="Einheiten"/> wird aus der angehängten Einheit ein Wahlfeld daneben,
/// dessen Wahl <see cref="EinheitAuswahl"/> hält.)
/// </summary>
public class Zahlenfeld : ComponentBase
{
    /// <summary>Der Wert (leer bedeutet, daß nichts eingegeben wurde).</summary>
    [Parameter] public double? Wert { get; set; }
    [Parameter] public EventCallback<double?> WertChanged { get; set; }
    [Parameter] public string Bezeichnung { get; set; } = "";
    [Parameter] public string Titel { get; set; } = "";
    [Parameter] public string Pruefanker { get; set; } = "";
    /// <summary>Die angehängte Einheit (zum Beispiel „Tage“ oder „%“), wenn es kein Wahlfeld gibt.</summary>
    [Parameter] public string Einheit { get; set; } = "";
    /// <summary>Die Maßeinheiten, die das Wahlfeld anbietet (Kennung und Bezeichnung); erst ab zwei Maßeinheiten wird das Wahlfeld gezeigt.</summary>
    [Parameter] public IReadOnlyList<(int Kennung, string Anzeige)>? Einheiten { get; set; }
    /// <summary>Die gewählte Maßeinheit (Kennung).</summary>
    [Parameter] public int EinheitAuswahl { get; set; }
    [Parameter] public EventCallback<int> EinheitAuswahlChanged { get; set; }
    /// <summary>Die kurze Bezeichnung des Wahlfelds für die Sprachausgabe.</summary>
    [Parameter] public string EinheitenName { get; set; } = "";
    [Parameter] public double? Min { get; set; }
    [Parameter] public double? Max { get; set; }
    [Parameter] public int? Nachkommastellen { get; set; }
    [Parameter] public string Platzhalter { get; set; } = "";
    /// <summary>Ob das Feld bedient werden kann.</summary>
    [Parameter] public bool Aktiv { get; set; } = true;
    /// <summary>Die Kennung des Feldes für Fehlerstand und Entwürfe; leer heißt, es wird nichts gemeldet und nichts abgelegt.</summary>
    [Parameter] public string Feldname { get; set; } = "";
    /// <summary>Meldet den Fehlerstand des Feldes an die Aufrufstelle (Kennung und ob das Feld fehlerhaft ist).</summary>
    [Parameter] public EventCallback<(string Feldname, bool Fehlerhaft)> FehlerZustand { get; set; }
    /// <summary>Der Text, der für „aus“ steht; bleibt leer, wenn es keine „aus“-Ausprägung gibt.</summary>
    [Parameter] public string AusText { get; set; } = "";
    /// <summary>Die abgelegten Entwürfe ungültiger Eingaben; fehlen sie, bleibt das Feld ohne Wiederherstellung.</summary>
    [CascadingParameter] public Feldentwuerfe? Entwuerfe { get; set; }

    /// <summary>Der angezeigte Text.</summary>
    private string _text = "";

    /// <summary>Ob das Feld eine „aus“-Ausprägung kennt.</summary>
    private bool MitAus => !string.IsNullOrEmpty(AusText);
    /// <summary>
    /// The comparison trims and ignores case. With AusText "aus", an entry of " AUS " counts as
    /// off.
    /// </summary>
    private bool IstAusText(string text) => MitAus && string.Equals(text.Trim(), AusText.Trim(), StringComparison.CurrentCultureIgnoreCase);

    /// <summary>Ob das Feld gerade „aus“ zeigt.</summary>
    public bool ZeigtAus => MitAus && !Fehlerhaft && Wert is { } w && double.IsNaN(w);

    /// <summary>Ob im Feld eine ungültige Eingabe steht.</summary>
    public bool Fehlerhaft { get; private set; }

    /// <summary>Ob im Feld ausdrücklich nichts steht.</summary>
    public bool Geleert => _geleert;
    private bool _geleert;

    /// <summary>Ob statt der angehängten Einheit ein Wahlfeld gezeigt wird.</summary>
    private bool MitEinheitenwahl => Einheiten is { } einheiten && einheiten.Count > 1;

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
        builder.AddAttribute(10, "class", "epos-eingabe " + (Fehlerhaft ? "epos-fehleingabe" : ZeigtAus ? "epos-eingabe--aus" : ""));
        builder.AddAttribute(11, "type", "text");
        builder.AddAttribute(12, "inputmode", "decimal");
        builder.AddAttribute(13, "value", _text);
        builder.AddAttribute(14, "aria-invalid", Fehlerhaft ? "true" : null);
        builder.AddAttribute(15, "placeholder", string.IsNullOrEmpty(Platzhalter) ? null : Platzhalter);
        builder.AddAttribute(16, "disabled", !Aktiv);
        builder.AddAttribute(17, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        // Wie im Textfeld: der Renderbaum folgt der Eingabe, kein Rücklauf überschreibt schneller Getipptes.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        if (MitEinheitenwahl)
        {
            builder.OpenElement(18, "select");
            builder.AddAttribute(19, "class", "epos-eingabe epos-einheitwahl");
            builder.AddAttribute(20, "aria-label", string.IsNullOrEmpty(EinheitenName) ? null : EinheitenName);
            builder.AddAttribute(21, "disabled", !Aktiv);
            builder.AddAttribute(22, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEinheit));
            foreach (var einheit in Einheiten!)
            {
                builder.OpenElement(23, "option");
                builder.AddAttribute(24, "value", einheit.Kennung);
                builder.AddAttribute(25, "selected", einheit.Kennung == EinheitAuswahl);
                builder.SetKey(einheit.Kennung);
                builder.AddContent(26, einheit.Anzeige);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        else if (!string.IsNullOrEmpty(Einheit))
        {
            builder.OpenElement(27, "span");
            builder.AddAttribute(28, "class", "epos-einheit");
            builder.AddContent(29, Einheit);
            builder.CloseElement();
        }
        builder.CloseElement();
        // Eine abgewiesene Eingabe sagt, warum sie nicht gilt.
        if (Fehlerhaft)
        {
            builder.OpenElement(30, "span");
            builder.AddAttribute(31, "class", "epos-feld-meldung");
            builder.AddAttribute(32, "role", "alert");
            builder.AddContent(33, Zahlen.Abweisung(_text, Min, Max, false));
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private Task BeiEinheit(ChangeEventArgs e)
    {
        // An option value that is not an integer is ignored and not reported.
        if (!int.TryParse(e.Value?.ToString(), out var kennung)) return Task.CompletedTask;
        return EinheitAuswahlChanged.InvokeAsync(kennung);
    }

    private async Task FehlerSetzen(bool fehlerhaft)
    {
        // Only changes of state are reported, so the parent gets one message per transition.
        if (Fehlerhaft == fehlerhaft) return;
        Fehlerhaft = fehlerhaft;
        // Without a Feldname the red state still applies locally, but nothing is reported.
        if (Feldname.Length > 0) await FehlerZustand.InvokeAsync((Feldname, fehlerhaft));
    }

    /// <summary>Der zuletzt übergebene Wert.</summary>
    private double? _gesehen;
    /// <summary>
    /// This is a separate flag because null is itself a valid value that has been seen.
    /// </summary>
    private bool _gesehenGesetzt;
    /// <summary>Ob der nächste übergebene Wert die Antwort auf die eigene letzte Eingabe ist; dann gilt er nicht als Fremdänderung.</summary>
    private bool _echoErwartet;

    protected override async Task OnParametersSetAsync()
    {
        // Der erste gesehene Satz der Sitzung ist keine Fremdänderung (sonst wäre jeder Neuaufbau der Seite ein Bruch).
        var ersterSatz = !_gesehenGesetzt;
        // Ein Wert, der nicht aus der eigenen Eingabe stammt, ist eine Fremdänderung.
        var fremd = _gesehenGesetzt && !_echoErwartet && !Equals(Wert, _gesehen);
        _gesehen = Wert;
        _gesehenGesetzt = true;
        _echoErwartet = false;
        // Ein abgelegter Entwurf wird beim ersten Erscheinen des Feldes wiederhergestellt.
        var hergestellt = ersterSatz && EntwurfWiederherstellen();
        if (fremd)
        {
            _geleert = false;
            EntwurfEntfernen();
            // A foreign value replaces a red entry. The text is cleared so that Anzeigen formats
            // the new value, and the cleared error is reported when a Feldname exists.
            if (Fehlerhaft) { Fehlerhaft = false; _text = ""; hergestellt = Feldname.Length > 0; }
        }
        Anzeigen();
        // This reports "not faulty" after a stale draft was dropped or a red entry was replaced
        // from outside.
        if (hergestellt) await FehlerZustand.InvokeAsync((Feldname, false));
    }

    /// <summary>Setzt den abgelegten Entwurf des Feldes wieder ein, wenn er zum übergebenen Wert passt und eine Fehleingabe ist; sonst wird er entfernt.</summary>
    private bool EntwurfWiederherstellen()
    {
        // true means a stale draft was removed and the caller should report that the field is
        // fine. false means there was no draft, or the draft was put back as a red entry.
        if (Entwuerfe is null || Feldname.Length == 0 || !Entwuerfe.Holen(Feldname, out var entwurf)) return false;
        // The draft must belong to the same incoming value. If the parent has meanwhile received
        // another value, the old invalid text no longer applies.
        if (Feldentwuerfe.GleicherParameter(entwurf, Wert) && IstFehleingabe(entwurf.Text))
        {
            _text = entwurf.Text;
            _geleert = false;
            Fehlerhaft = true;
            return false;
        }
        Entwuerfe.Entfernen(Feldname);
        return true;
    }

    /// <summary>Räumt den abgelegten Entwurf des Feldes weg.</summary>
    private void EntwurfEntfernen()
    {
        if (Feldname.Length > 0) Entwuerfe?.Entfernen(Feldname);
    }

    /// <summary>Ob der Text im Feld eine Fehleingabe ist: nicht leer, nicht „aus“ und entweder keine Zahl oder außerhalb des Bereichs.</summary>
    private bool IstFehleingabe(string text)
        => text.Trim().Length > 0 && !IstAusText(text) && (!Zahlen.ZahlParsen(text, out var dWert) || !ImBereich(dWert));

    /// <summary>
    /// The order matters: a red field, a field cleared on purpose and an empty field without a
    /// value all keep their text. Only then are "off" and number formatting applied.
    /// </summary>
    private void Anzeigen()
    {
        // Ein rotes Feld zeigt weiter, was eingegeben wurde.
        if (Fehlerhaft) return;
        // Ein ausdrücklich geleertes Feld bleibt leer.
        if (_geleert) return;
        // Ohne Wert und ohne Text bleibt das Feld, wie es ist.
        if (Wert is null && _text.Trim().Length == 0) return;
        // Mit „aus“-Ausprägung: ein „aus“-Satz (NaN) wird als Text angezeigt.
        if (MitAus && Wert is { } wAus && double.IsNaN(wAus))
        {
            if (!IstAusText(_text)) _text = AusText;
            return;
        }
        // Ein Text, der schon den Wert ergibt, bleibt so stehen, wie er eingegeben wurde.
        if (Wert is { } w && Zahlen.ZahlParsen(_text, out var zahl) && zahl == w) return;
        _text = Zahlen.Anzeigetext(Wert, Nachkommastellen);
    }

    private async Task BeiEingabe(ChangeEventArgs e)
    {
        _text = e.Value?.ToString() ?? "";
        // Each input starts as not expecting an echo. Only a successful report below sets the flag
        // again.
        _echoErwartet = false;
        if (_text.Trim().Length == 0) // leer heißt: kein Wert
        {
            EntwurfEntfernen();
            await FehlerSetzen(false);
            _geleert = true;
            Wert = null;
            // Wert and the echo flag are set before the callback, because the parent's answer can
            // arrive during the await.
            _echoErwartet = true;
            await WertChanged.InvokeAsync(null);
            return;
        }
        _geleert = false;
        if (IstAusText(_text)) // „aus“ wird als NaN gemeldet
        {
            EntwurfEntfernen();
            await FehlerSetzen(false);
            Wert = double.NaN;
            _echoErwartet = true;
            await WertChanged.InvokeAsync(double.NaN);
            return;
        }
        // Min and Max are inclusive bounds. A number outside them is handled like text that does
        // not parse.
        if (Zahlen.ZahlParsen(_text, out var dWert) && ImBereich(dWert))
        {
            EntwurfEntfernen();
            await FehlerSetzen(false);
            Wert = dWert;
            _echoErwartet = true;
            await WertChanged.InvokeAsync(dWert);
            return;
        }
        // The draft stores the last value received, so it is only restored while the parent still
        // holds that value.
        if (Feldname.Length > 0) Entwuerfe?.Ablegen(Feldname, _text, _gesehen);
        // Wert is not reported in this case, so the parent keeps its previous value while the
        // field turns red.
        await FehlerSetzen(true);
    }

    private bool ImBereich(double dWert)
    {
        if (Min.HasValue && dWert < Min.Value) return false;
        if (Max.HasValue && dWert > Max.Value) return false;
        return true;
    }
}
