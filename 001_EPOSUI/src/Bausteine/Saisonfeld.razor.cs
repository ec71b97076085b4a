using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Tippfeld der Saison, zwei Gemeinjahrdaten Beginn–Ende. Gelesen wird, was
/// getippt wird. Es haelt aber keinen eigenen Wert neben dem Parameter — die
/// eine Wahrheit liegt im Aufrufer; das Feld b&uuml;ndelt nur die Eingabelogik
/// zweier Datumsfelder in einem Tag.
/// </summary>
public class Saisonfeld : ComponentBase
{
    /// <summary>Beginn der Saison; <c>null</c> hei&szlig;t: leer.</summary>
    [Parameter] public int? Beginn { get; set; }

    /// <summary>Ende der Saison; <c>null</c> hei&szlig;t: leer.</summary>
    [Parameter] public int? Ende { get; set; }

    /// <summary>
    /// Reports both dates together; (null, null) means the field was emptied.
    /// </summary>
    [Parameter] public EventCallback<(int? Beginn, int? Ende)> SaisonChanged { get; set; }

    /// <summary>Eigener Pruefanker des Eingabefelds; leer setzt keinen.</summary>
    [Parameter] public string Pruefanker { get; set; } = "";

    /// <summary>Bezeichnung der Saison; leer liefert reine Eingabe.</summary>
    [Parameter] public string Bezeichnung { get; set; } = "";

    /// <summary>Hilfetext beim Hinzeigen: die zul&auml;ssige
    /// Form der Saison.</summary>
    [Parameter] public string Titel { get; set; } = "";

    [Parameter] public string Platzhalter { get; set; } = "";
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>Feldname im Fehlerspeicher; ohne Name meldet das Feld
    /// nichts weiter und zeigt den Fehler nur selbst.</summary>
    [Parameter] public string Feldname { get; set; } = "";

    /// <summary>
    /// Sent only for fields with a name, and only when the error state changes.
    /// </summary>
    [Parameter] public EventCallback<(string Feld, bool Fehlerhaft)> FehlerZustand { get; set; }
    /// <summary>
    /// A null message clears the field's entry; a text sets it.
    /// </summary>
    [Parameter] public EventCallback<(string Feld, string Meldung)> FehlerMeldung { get; set; }

    /// <summary>Der eigene Text; w&auml;hrend der Eingabe die rohe Eingabe,
    /// nach Parametern die kanonische Anzeige.</summary>
    private string _text = "";

    /// <summary>
    /// Hinweis — der gezeigte Fehler: das Feld meldet die eigene Eingabe als
    /// ungueltig. Solange zeigt es keine neuen Parameter an und behaelt den
    /// bestehenden Text, statt die eigene Eingabe zu ueberschreiben.
    /// </summary>
    public bool Fehlerhaft { get; private set; }

    /// <summary>
    /// Der Benutzer hat das Feld geleert; bis zu einem fremden Wert bleibt
    /// der Text leer.
    /// </summary>
    private bool _geleert;

    /// <summary>
    /// Hinweis — das eigene Echo: der zuletzt gesehene Wert. Trifft ein
    /// Parameter, waehrend das Echo erwartet wird, ist es der zur&uuml;ckgereichte
    /// eigene Wert und nimmt dem Benutzer nichts aus der Hand; ein abweichender
    /// Wert sonst ist ein fremder Wert des Aufrufers.
    /// </summary>
    private (int? Beginn, int? Ende) _gesehen;
    private bool _gesehenGesetzt;
    private bool _echoErwartet;

    // Zwei Daten, getrennt durch Strich, Gedankenstrich, Schraegstrich,
    // "bis" oder "to". Der Trenner steht als Ganzes zwischen den Daten.
    private static readonly Regex MUSTER = new(
        @"^\s*(?<a>[0-9][0-9.\s]*?)\s*(?:[-–—/]|\bbis\b|\bto\b)\s*(?<b>[0-9][0-9.\s]*?)\s*$",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-feld epos-feld--kurz epos-saisonfeld");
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
        // When valid, the class keeps only the base name plus a trailing space.
        builder.AddAttribute(10, "class", "epos-eingabe " + (Fehlerhaft ? "epos-fehleingabe" : ""));
        builder.AddAttribute(11, "type", "text");
        builder.AddAttribute(12, "inputmode", "decimal");
        builder.AddAttribute(13, "autocomplete", "off");
        builder.AddAttribute(14, "value", _text);
        builder.AddAttribute(15, "aria-invalid", Fehlerhaft ? "true" : null);
        builder.AddAttribute(16, "placeholder", string.IsNullOrEmpty(Platzhalter) ? null : Platzhalter);
        // A false value for a bool attribute leaves disabled off the element altogether.
        builder.AddAttribute(17, "disabled", !Aktiv);
        builder.AddAttribute(18, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Kanonische Form zweier Saisondaten: beide Gemeinjahrdaten, verbunden
    /// durch einen Gedankenstrich. Fehlt eines der Daten, liefert sie die
    /// leere Zeichenkette.
    /// </summary>
    public static string Anzeigetext(int? beginn, int? ende)
    {
        // A season is shown only when both dates are set; one date alone is displayed as empty.
        if (beginn is null || ende is null) return "";
        return Gemeinjahrdatum.Anzeigetext(beginn) + "–" + Gemeinjahrdatum.Anzeigetext(ende);
    }

    /// <summary>
    /// Liest eine Eingabe wie <c>01.01.2024 bis 31.12.2025</c> als zwei
    /// Gemeinjahrdaten; jedes Datum wird fuer sich gelesen. Jede andere Form
    /// wird abgewiesen — ein Datum ohne Trenner ist gerade keine Saison.
    /// </summary>
    public static bool Lesen(string? text, out int beginn, out int ende)
    {
        // On failure both outputs are zero; callers must check the return value.
        beginn = ende = 0;
        // Null is read as empty, and the pattern needs a digit on each side, so empty text never
        // matches.
        var treffer = MUSTER.Match(text ?? "");
        if (!treffer.Success) return false;
        if (!Gemeinjahrdatum.Lesen(treffer.Groups["a"].Value, out var a)) return false;
        if (!Gemeinjahrdatum.Lesen(treffer.Groups["b"].Value, out var b)) return false;
        beginn = a;
        ende = b;
        return true;
    }

    /// <summary>
    /// Meldungstext <c>GBB_NUTZ_SAISON_FEHLER</c> mit der getippten Eingabe
    /// und dem Feldnamen.
    /// </summary>
    public static string Meldungstext(string feld, string eingabe) =>
        string.Format(System.Globalization.CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.GBB_NUTZ_SAISON_FEHLER, eingabe.Trim(), feld);

    /// <summary>Setzt den eigenen Fehlerzustand und meldet ihn vorwaerts.</summary>
    private async Task FehlerSetzen(bool fehlerhaft)
    {
        // Unchanged state sends nothing, so the state callback fires only on a real change, while
        // an invalid keystroke still sends a fresh message each time.
        if (Fehlerhaft == fehlerhaft) return;
        Fehlerhaft = fehlerhaft;
        // Without a field name the error is shown only locally.
        if (Feldname.Length == 0) return;
        if (!fehlerhaft)
            await FehlerMeldung.InvokeAsync((Feldname, (string?)null));  // vor dem Zustand
        await FehlerZustand.InvokeAsync((Feldname, fehlerhaft));
    }

    protected override async Task OnParametersSetAsync()
    {
        var gesetzt = (Beginn, Ende);
        // Das Echo ist der zur&uuml;ckgereichte eigene Wert; alles
        // andere ist ein fremder Wert des Aufrufers.
        var fremd = _gesehenGesetzt && !_echoErwartet && gesetzt != _gesehen;
        _gesehen = gesetzt;
        _gesehenGesetzt = true;
        // The echo expectation covers exactly one parameter pass; any later differing value counts
        // as the caller's own.
        _echoErwartet = false;

        var fehlerEntfernt = false;
        if (fremd)
        {
            _geleert = false;
            // Hinweis — die Entfernung der eigenen Meldung: ein fremder Wert
            // wird aufgenommen und holt die eigene Fehlermeldung weg. Sonst
            // trüge die Saison ihre eigene Meldung weiter, obwohl sie nie auf
            // den gezeigten Wert bezogen war.
            if (Fehlerhaft)
            {
                Fehlerhaft = false;
                // Clearing the text lets Anzeigen below write the canonical display of the new
                // foreign value instead of keeping the rejected input.
                _text = "";
                fehlerEntfernt = Feldname.Length > 0;
            }
        }

        // Runs after the foreign check, so an error removed above no longer blocks the display
        // update.
        Anzeigen();

        if (fehlerEntfernt)
        {
            // Message before state, the same order FehlerSetzen uses when clearing.
            await FehlerMeldung.InvokeAsync((Feldname, (string?)null));
            await FehlerZustand.InvokeAsync((Feldname, false));
        }
    }

    /// <summary>
    /// Wertaufnahme von vorne: ein gezeigter Fehler oder ein geleertes Feld
    /// bleibt stehen; eine Eingabe, die schon den Parametern entspricht,
    /// bleibt unveraendert.
    /// </summary>
    private void Anzeigen()
    {
        if (Fehlerhaft || _geleert) return;
        // A missing date with an empty field keeps the field empty rather than writing the empty
        // canonical text over it.
        if ((Beginn is null || Ende is null) && _text.Trim().Length == 0) return;
        // Typed text that already reads as the current values stays as typed; "1.1.2024 bis
        // 31.12.2025" is not rewritten to the canonical dash form.
        if (Beginn is not null && Ende is not null
            && Lesen(_text, out var a, out var b) && a == Beginn && b == Ende) return;
        _text = Anzeigetext(Beginn, Ende);
    }

    /// <summary>
    /// Eingabe rueckwaerts: das Leeren, die Saisonzerlegung, die Meldung vor
    /// dem Zustand.
    /// </summary>
    private async Task BeiEingabe(ChangeEventArgs e)
    {
        _text = e.Value?.ToString() ?? "";
        // Any keystroke cancels a pending echo; it is set again only when a value is actually
        // reported.
        _echoErwartet = false;

        // Die Leerenerkennung laeuft VOR der Saisonzerlegung: eine leere
        // Eingabe leert die Saison, ohne zerlegt zu werden. Das Feld merkt
        // sich das Leeren, damit der zurueckgereichte leere Wert die Eingabe
        // nicht ueberschreibt.
        if (_text.Trim().Length == 0)
        {
            await FehlerSetzen(false);
            _geleert = true;
            // The local parameters take the reported value at once, so a re-render before the
            // caller answers shows no stale season.
            Beginn = null;
            Ende = null;
            // Set before the callback, because the caller may set parameters again while
            // InvokeAsync is still running, and that pass must be taken as our own echo.
            _echoErwartet = true;
            await SaisonChanged.InvokeAsync((null, null));
            return;
        }

        // Any non-empty input ends the emptied state, so the next parameter pass may show values
        // again.
        _geleert = false;
        var gelesen = Lesen(_text, out var b, out var e2);
        // Valid input removes the error before the new season is reported.
        if (gelesen) await FehlerSetzen(false);

        if (gelesen)
        {
            Beginn = b;
            Ende = e2;
            _echoErwartet = true;
            await SaisonChanged.InvokeAsync((b, e2));
            return;
        }

        // Beim Meldungsschreiben braucht das Feld seinen Feldnamen — ein
        // unbenanntes Feld hat keinen Fehlernamen, unter dem ein Vaterteil es
        // fuehrt.
        if (Feldname.Length > 0)
            await FehlerMeldung.InvokeAsync((Feldname, Meldungstext(Feldname, _text)));
        // The state is set after the message, so the message is already present when the caller
        // learns the field is faulty.
        await FehlerSetzen(true);
    }
}
