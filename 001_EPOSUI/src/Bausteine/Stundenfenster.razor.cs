using System.Globalization;
using System.Text.RegularExpressions;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Eingabefeld für ein Stundenfenster, geschrieben als <c>14-07</c>, <c>14 07</c> oder
/// <c>14h–7h</c>.
///
/// Der Baustein geht vom fertigen Paar aus: der Aufrufer gibt <b>Anfang</b> und <b>Ende</b> vor
/// und bekommt die Änderung als Tupel zurück. Eine Falscheingabe bleibt stehen, wird als Fehler
/// gemeldet und, wenn ein Baukasten vorhanden ist, dort als Entwurf abgelegt.
/// </summary>
public class Stundenfenster : ComponentBase
{
    /// <summary>
    /// Zwei Stundenangaben mit optionalem <c>h</c> oder <c>Uhr</c>, getrennt durch Strich,
    /// Schrägstrich oder Leerraum.
    /// </summary>
    private static readonly Regex MUSTER = new Regex(
        @"^\s*(?<von>[0-9]{1,2})\s*(?:h|uhr)?\s*(?:[-–—/]|\s)\s*(?<bis>[0-9]{1,2})\s*(?:h|uhr)?\s*$",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    /// <summary>
    /// Holds the raw text exactly as typed, so a wrong entry stays in the field until a valid one
    /// replaces it.
    /// </summary>
    private string _text = "";

    /// <summary>Ob der Benutzer das Feld geleert hat; dann füllt die Anzeige es nicht nach.</summary>
    private bool _geleert;

    /// <summary>Der zuletzt gesehene Parameterstand.</summary>
    private (int? von, int? bis) _gesehen;

    /// <summary>
    /// Tells the very first parameter set apart from later ones; only the first one looks for a
    /// stored draft.
    /// </summary>
    private bool _gesehenGesetzt;

    /// <summary>Ob der nächste Parameterstand das Echo der eigenen Änderung ist.</summary>
    private bool _echoErwartet;

    /// <summary>Der Wert für <c>data-pruefanker</c> am Eingabefeld; leer entfällt er.</summary>
    [Parameter]
    public string Pruefanker { get; set; } = "";

    /// <summary>Bezeichnung vor dem Feld; leer entfällt sie.</summary>
    [Parameter]
    public string Bezeichnung { get; set; } = "";

    /// <summary>Hover-Erklärung zum Feld; leer bleibt das Feld ohne Erklärung.</summary>
    [Parameter]
    public string Titel { get; set; } = "";

    /// <summary>Platzhaltertext im leeren Feld; leer entfällt er.</summary>
    [Parameter]
    public string Platzhalter { get; set; } = "";

    /// <summary>Einheit rechts neben dem Feld.</summary>
    [Parameter]
    public string Einheit { get; set; } = "";

    /// <summary>Ob das Feld zu bearbeiten ist.</summary>
    [Parameter]
    public bool Aktiv { get; set; } = true;

    /// <summary>
    /// Der Name des Feldes für Fehlermeldungen und Entwürfe; ohne ihn meldet das Feld nichts und
    /// legt nichts ab.
    /// </summary>
    [Parameter]
    public string Feldname { get; set; } = "";

    /// <summary>Der Anfang des vorgegebenen Paars; leer ist die Anzeige leer.</summary>
    [Parameter]
    public int? Von { get; set; }

    /// <summary>Das Ende des vorgegebenen Paars, siehe <see cref="Von" />.</summary>
    [Parameter]
    public int? Bis { get; set; }

    /// <summary>Meldet die Änderung als <c>(von, bis)</c>; ein geleertes Feld meldet <c>(null, null)</c>.</summary>
    [Parameter]
    public EventCallback<(int? von, int? bis)> FensterChanged { get; set; }

    /// <summary>Meldet den Fehlerzustand des Feldes.</summary>
    [Parameter]
    public EventCallback<(string feld, bool fehlerhaft)> FehlerZustand { get; set; }

    /// <summary>Meldet den Wortlaut der Fehlermeldung zum Feld; <c>null</c> hebt sie auf.</summary>
    [Parameter]
    public EventCallback<(string feld, string? text)> FehlerMeldung { get; set; }

    /// <summary>Der Baukasten der Seite für liegengebliebene Eingaben.</summary>
    [CascadingParameter]
    public Feldentwuerfe? Entwuerfe { get; set; }

    /// <summary>Ob das Feld eine Falscheingabe hält.</summary>
    public bool Fehlerhaft { get; private set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-feld epos-feld--kurz epos-stundenfenster");
        builder.AddAttribute(2, "title", String.IsNullOrEmpty(Titel) ? null : Titel);
        if (!String.IsNullOrEmpty(Bezeichnung))
        {
            builder.OpenElement(3, "span");
            builder.AddAttribute(4, "class", "epos-feld-text");
            builder.AddContent(5, Bezeichnung);
            builder.CloseElement();
        }
        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "epos-feld-zeile");

        builder.OpenElement(8, "input");
        builder.AddAttribute(9, "data-pruefanker", String.IsNullOrEmpty(Pruefanker) ? null : Pruefanker);
        builder.AddAttribute(10, "class", "epos-eingabe " + (Fehlerhaft ? "epos-fehleingabe" : ""));
        builder.AddAttribute(11, "type", "text");
        builder.AddAttribute(12, "inputmode", "numeric");
        builder.AddAttribute(13, "autocomplete", "off");
        builder.AddAttribute(14, "value", _text);
        builder.AddAttribute(15, "aria-invalid", Fehlerhaft ? "true" : null);
        builder.AddAttribute(16, "placeholder", String.IsNullOrEmpty(Platzhalter) ? null : Platzhalter);
        builder.AddAttribute(17, "disabled", !Aktiv);
        builder.AddAttribute(18, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        builder.CloseElement();

        if (!String.IsNullOrEmpty(Einheit))
        {
            builder.OpenElement(19, "span");
            builder.AddAttribute(20, "class", "epos-einheit");
            builder.AddContent(21, Einheit);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Setzt den Anzeigetext aus einem Paar; fehlt ein Wert, ist er leer.</summary>
    public static string Anzeigetext(int? von, int? bis) =>
        von.HasValue && bis.HasValue
            ? von.Value.ToString(CultureInfo.InvariantCulture) + "–" + bis.Value.ToString(CultureInfo.InvariantCulture)
            : "";

    /// <summary>
    /// Übernimmt einen neuen Parameterstand. Ändert er sich, ohne dass das Echo der eigenen
    /// Änderung erwartet wurde, verwirft das Feld Entwurf und Falscheingabe.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        (int? von, int? bis) = (Von, Bis);
        bool erstmals = !_gesehenGesetzt;
        // A change only counts as from outside when it is not the echo of this field's own
        // FensterChanged, and only if the pair really changed.
        bool einmischen = _gesehenGesetzt && !_echoErwartet
            && (von != _gesehen.von || bis != _gesehen.bis);
        _gesehen = (von, bis);
        _gesehenGesetzt = true;
        // The echo is waited for just once; any later set of parameters counts as a normal one
        // again.
        _echoErwartet = false;

        // Beim ersten Stand einen liegengebliebenen Entwurf holen.
        bool zugemischt = erstmals && EntwurfWiederherstellen();

        if (einmischen)
        {
            // Der Wert wurde von außen geändert: die alte Eingabe gilt nicht mehr.
            _geleert = false;
            EntwurfEntfernen();
            if (Fehlerhaft)
            {
                Fehlerhaft = false;
                _text = "";
                // The error is only reported as cleared when the field has a name, because without
                // one nothing was ever reported.
                zugemischt = Feldname.Length > 0;
            }
        }

        Anzeigen();

        if (zugemischt)
        {
            await FehlerMeldung.InvokeAsync((Feldname, null));
            await FehlerZustand.InvokeAsync((Feldname, false));
        }
    }

    /// <summary>
    /// Stellt eine Falscheingabe aus dem Baukasten wieder her, wenn sie zum jetzigen
    /// Parameterstand gehört; sonst wird der Entwurf entfernt und <c>true</c> geliefert.
    /// </summary>
    private bool EntwurfWiederherstellen()
    {
        if (Entwuerfe == null || Feldname.Length == 0)
        {
            return false;
        }
        if (!Entwuerfe.Holen(Feldname, out Feldentwuerfe.Entwurf entwurf))
        {
            return false;
        }
        // A draft is only restored when it was stored for this same pair, is still invalid and is
        // not blank; otherwise it is dropped.
        if (Feldentwuerfe.GleicherParameter(entwurf, (Von, Bis))
            && !Lesen(entwurf.Text, out _, out _)
            && entwurf.Text.Trim().Length > 0)
        {
            _text = entwurf.Text;
            _geleert = false;
            Fehlerhaft = true;
            // Returns false because the error is still there and nothing has to be cleared.
            return false;
        }
        Entwuerfe.Entfernen(Feldname);
        // True makes the caller clear a message that may still be showing from the dropped draft.
        return true;
    }

    private void EntwurfEntfernen()
    {
        if (Feldname.Length > 0)
        {
            Entwuerfe?.Entfernen(Feldname);
        }
    }

    /// <summary>
    /// Setzt den Anzeigetext aus dem Paar, es sei denn, die Eingabe ist fehlerhaft, geleert oder
    /// bedeutet schon dasselbe Paar.
    /// </summary>
    private void Anzeigen()
    {
        if (Fehlerhaft)
        {
            // Der falsche Inhalt bleibt stehen, bis ein gültiger kommt.
            return;
        }
        if (_geleert)
        {
            return;
        }
        // When the pair is empty and the text is blank, the field is left as it is.
        if ((!Von.HasValue || !Bis.HasValue) && _text.Trim().Length == 0)
        {
            return;
        }
        // When the text already reads as the same pair, it stays as typed, so "14 7" is not
        // rewritten as "14–7".
        if (Von.HasValue && Bis.HasValue && Lesen(_text, out int von, out int bis)
            && von == Von.Value && bis == Bis.Value)
        {
            return;
        }
        _text = Anzeigetext(Von, Bis);
    }

    /// <summary>
    /// Leer meldet das Fenster leer; ein gültiges Stundenfenster wird gemeldet; eine
    /// Falscheingabe bleibt stehen, wird abgelegt und als Fehler gemeldet.
    /// </summary>
    private async Task BeiEingabe(ChangeEventArgs e)
    {
        _text = e.Value?.ToString() ?? "";
        _echoErwartet = false;

        if (_text.Trim().Length == 0)
        {
            EntwurfEntfernen();
            // _geleert is set before FehlerSetzen, so a render that its callbacks cause does not
            // fill the empty field again with the old pair before the parent answers.
            _geleert = true;
            await FehlerSetzen(false);
            // Setting Von and Bis here means the echo looks unchanged, so OnParametersSetAsync
            // finds no change from outside.
            Von = null;
            Bis = null;
            _echoErwartet = true;
            await FensterChanged.InvokeAsync((null, null));
        }
        else if (Lesen(_text, out int von, out int bis))
        {
            _geleert = false;
            EntwurfEntfernen();
            await FehlerSetzen(false);
            Von = von;
            Bis = bis;
            _echoErwartet = true;
            await FensterChanged.InvokeAsync((von, bis));
        }
        else
        {
            _geleert = false;
            if (Feldname.Length > 0)
            {
                // The draft is stored together with the pair last seen, so that on restore it only
                // counts for that same pair.
                Entwuerfe?.Ablegen(Feldname, _text, _gesehen);
                await FehlerMeldung.InvokeAsync((Feldname, Meldungstext(Feldname, _text)));
            }
            await FehlerSetzen(true);
        }
    }

    /// <summary>
    /// Liest ein Stundenfenster; beide Zahlen sind Tagesstunden, 0 bis 23, und das Fenster ist
    /// nicht leer.
    /// </summary>
    public static bool Lesen(string text, out int von, out int bis)
    {
        Match treffer = MUSTER.Match(text ?? "");
        von = 0;
        bis = 0;
        if (!treffer.Success)
        {
            return false;
        }
        int wertVon = Int32.Parse(treffer.Groups["von"].Value, CultureInfo.InvariantCulture);
        int wertBis = Int32.Parse(treffer.Groups["bis"].Value, CultureInfo.InvariantCulture);
        // The pattern allows two digits, so values like 24 to 99 are turned away here. The same
        // hour twice would be an empty window and is turned away too. A window like 22-6 across
        // midnight is accepted.
        if (wertVon < 0 || wertVon > 23 || wertBis < 0 || wertBis > 23 || wertVon == wertBis)
        {
            return false;
        }
        von = wertVon;
        bis = wertBis;
        return true;
    }

    /// <summary>
    /// Die Fehlermeldung <c>STF_MSG_KEIN_FENSTER</c>, geformt mit der Eingabe als erstem und dem
    /// Feldnamen als zweitem Platzhalter.
    /// </summary>
    public static string Meldungstext(string feld, string eingabe) =>
        String.Format(CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.STF_MSG_KEIN_FENSTER, eingabe.Trim(), feld);

    /// <summary>
    /// Zieht den Fehleranzeiger nach und meldet den Umschlag; beim Verlassen des Fehlers wird
    /// auch die Meldung aufgehoben.
    /// </summary>
    private async System.Threading.Tasks.Task FehlerSetzen(bool fehlerhaft)
    {
        // Only a change of state is reported, so typing inside an error does not send the same
        // event again.
        if (Fehlerhaft == fehlerhaft)
        {
            return;
        }
        Fehlerhaft = fehlerhaft;
        if (Feldname.Length == 0)
        {
            // Ohne Namen gibt es nichts zu melden.
            return;
        }
        // The message is cleared before the state is set to false, so no error text is left over.
        if (!fehlerhaft)
        {
            await FehlerMeldung.InvokeAsync((Feldname, null));
        }
        await FehlerZustand.InvokeAsync((Feldname, fehlerhaft));
    }
}
