using Microsoft.AspNetCore.Components;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// „Normwerte einlesen" – lädt eine Normwert-Liste aus der gewählten Quelle,
/// zeigt die Vorschau samt Hinweisen und liest sie auf Bestätigung ein.
/// </summary>
public partial class NormwerteEinlesenDialog : ComponentBase
{
    [Parameter] public NormwerteWeg Weg { get; set; }
    /// <summary>Titel; ohne gesetzten Wert die
    /// einheitliche Voreinstellung.</summary>
    [Parameter] public string TitelText { get; set; }
    private string Titel => TitelText ?? T.Titel;
    /// <summary>Meldet das Schließen des Dialogs: mit dem Ergebnis der
    /// Einlesung, wenn sie bestätigt und gelungen ist, oder ohne Ergebnis,
    /// wenn er abgebrochen wurde.</summary>
    [Parameter] public EventCallback<RaumnutzungErgebnis> Geschlossen { get; set; }

    /// <summary>Schlüssel der Hilfe zum Dialog.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Nutzungsprofile.dlg_Normwerte";

    /// <summary>
    /// Without a Weg, fall back to default texts so the markup never reads from null.
    /// </summary>
    private NormwerteTexte T => Weg?.Texte ?? new NormwerteTexte();

    private NormwerteVorschau _vorschau;
    private bool _ueberschreiben;
    private string _fehler;
    private string _meldung;

    /// <summary>Ob vorhandene Werte überschrieben werden sollen.</summary>
    public bool Ueberschreiben => _ueberschreiben;

    /// <summary>Die zuletzt geladene Vorschau.</summary>
    public NormwerteVorschau Vorschau => _vorschau;

    /// <summary>Der Sperrgrund der Einlesung: ein Weg ohne Einlesen, keine
    /// oder eine verworfene Vorschau.</summary>
    private string Sperre
    {
        get
        {
            if (Weg?.Einlesen == null)
                return T.SperreDatei;
            if (_vorschau == null)
                return T.SperreDatei;
            // A preview that is Ok unblocks the import even when it lists notes; only a rejected
            // preview blocks with its own message, else the default reason.
            if (_vorschau.Ok)
                return null;
            return !string.IsNullOrEmpty(_vorschau.Meldung)
                ? _vorschau.Meldung
                : T.SperreDatei;
        }
    }

    /// <summary>Die Hinweise der Vorschau als Zeilen je Art – je unbekannte
    /// Nummer, je Nummer ohne Wert, je doppelter Eintrag, je sonstige
    /// Meldung.</summary>
    private IReadOnlyList<(string Name, string Art, string Grund)> Hinweise
    {
        get
        {
            var v = _vorschau;
            if (v == null)
                return Array.Empty<(string Name, string Art, string Grund)>();
            var zeilen = new List<(string Name, string Art, string Grund)>();
            // Notes are grouped by kind in a fixed order: unknown, without values, duplicate,
            // other.
            zeilen.AddRange(v.Unbekannt.Select(t =>
                (T.ArtUnbekannt, "unbekannt", t)));
            zeilen.AddRange(v.OhneWerte.Select(t =>
                (T.ArtOhneWert, "ohnewert", t)));
            zeilen.AddRange(v.Doppelt.Select(t =>
                (T.ArtDoppelt, "doppelt", t)));
            zeilen.AddRange(v.Sonstige.Select(t =>
                (T.ArtSonstige, "meldung", t)));
            return zeilen;
        }
    }

    private string Standtext(NormwerteTreffer t) =>
        t.HatWerte
            ? (t.Eingelesen ? T.StandEingelesen : T.StandVorhanden)
            : T.StandLeer;

    /// <summary>Lädt die Vorschau aus der gewählten Quelle; ein Abbruch der
    /// Dateiwahl tut nichts.</summary>
    private async Task Laden(NormwerteQuelle quelle)
    {
        if (Weg?.Laden == null) return;
        // Clear old error and status text so only the outcome of this action is shown.
        _fehler = _meldung = null;
        NormwerteVorschau v;
        // A load failure shows its message and leaves the previous preview in place.
        try { v = await Weg.Laden(quelle); }
        catch (Exception ausnahme) { _fehler = ausnahme.Message; return; }
        // A null preview keeps the previous preview, so cancelling the file choice does not
        // discard what is already shown.
        if (v == null) return;     // der Nutzer brach die Wahl ab
        _vorschau = v;
    }

    private async Task VorlageSpeichern()
    {
        if (Weg?.VorlageSpeichern == null) return;
        _fehler = _meldung = null;
        var r = await Weg.VorlageSpeichern();
        // A saved template may still carry a message; it is shown as status, not as an error.
        if (!r.Ok) _fehler = r.Meldung;
        else if (!string.IsNullOrEmpty(r.Meldung)) _meldung = r.Meldung;
    }

    private async Task Abschluss(bool ok)
    {
        // Cancelling reports closing with no result and skips every check.
        if (!ok)
        {
            await Geschlossen.InvokeAsync(null);
            return;
        }
        // Recheck the block reason on confirm even if the OK button is disabled, so an import
        // never runs without an accepted preview or an import step.
        var sperre = Sperre;
        if (sperre != null)
        {
            _fehler = sperre;
            return;
        }
        // Weg is not null here: Sperre returns a reason when Weg or Weg.Einlesen is missing.
        var ergebnis = Weg.Einlesen(_ueberschreiben);
        if (!ergebnis.Ok)
        {
            _fehler = ergebnis.Meldung;
            return;
        }
        await Geschlossen.InvokeAsync(ergebnis);
    }
}
