using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>Was die Dateiwahl der Seite erfragt.</summary>
public enum Dateiwahlart
{
    /// <summary>Eine bestehende Datei zum Öffnen.</summary>
    Oeffnen,

    /// <summary>Ein Zielpfad zum Speichern; sein Ordner muss bestehen.</summary>
    Speichern,

    /// <summary>Ein bestehender Ordner.</summary>
    Ordner,

    /// <summary>Eine bestehende Datei oder ein bestehender Ordner (dessen Dateien).</summary>
    DateiOderOrdner,
}

/// <summary>
/// Die Dialoge der Seite an Stelle der Fenster des früheren Programms: die Dateiwahl fragt in
/// einer Überlagerung nach einem Pfad auf dieser Maschine (das Programm läuft hier und lauscht nur
/// auf 127.0.0.1), Meldungen und Warnungen stehen als Banner oben auf der Seite, „Warten“ zeigt die
/// Arbeitsanzeige. Die Komponente meldet sich beim <see cref="Seitendialogdienst"/> an, über den
/// <c>Dienste.Datei</c> und <c>Dienste.Dialog</c> sie erreichen; jeder Anstoß von außen läuft über
/// den Dispatcher der Komponente.
/// </summary>
public partial class Seitendialoge : ComponentBase
{
    /// <summary>Eine offene Frage der Dateiwahl.</summary>
    private sealed class Frage
    {
        public Dateiwahlart Art;
        public string Titel = "";
        public string Filter = "";
        public string Vorschlag = "";
        public string Pfad = "";
        public string Fehler = "";
        public TaskCompletionSource<string?> Antwort = new(TaskCreationOptions.RunContinuationsAsynchronously);
    }

    /// <summary>Eine Meldung der Seite.</summary>
    private sealed record Meldungseintrag(WarnStufe Stufe, string Text);

    /// <summary>So viele Meldungen stehen höchstens; die älteste weicht.</summary>
    private const int MELDUNGEN_HOECHSTENS = 5;

    private Frage? _frage;
    private readonly List<Meldungseintrag> _meldungen = new();
    private int _warten;

    /// <summary>Der zuletzt gewählte Ordner: Vorbelegung der nächsten Wahl.</summary>
    private static string? _letzterOrdner;

    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string WartenText { get; set; } = "Bitte warten …";
    [Parameter] public string DateiText { get; set; } = "Pfad der Datei auf diesem Rechner:";
    [Parameter] public string OrdnerText { get; set; } = "Pfad des Ordners auf diesem Rechner:";
    [Parameter] public string DateiFehltText { get; set; } = "Die Datei „{0}“ gibt es nicht.";
    [Parameter] public string OrdnerFehltText { get; set; } = "Den Ordner „{0}“ gibt es nicht.";
    [Parameter] public string PfadLeerText { get; set; } = "Bitte einen Pfad angeben.";
    [Parameter] public string PfadUngueltigText { get; set; } = "„{0}“ ist kein gültiger Pfad.";

    private string Beschriftung => _frage?.Art == Dateiwahlart.Ordner ? OrdnerText : DateiText;

    /// <summary>Der Synchronisationskontext des Dispatchers, auf dem die Komponente läuft.</summary>
    private SynchronizationContext? _kontext;

    protected override void OnInitialized()
    {
        _kontext = SynchronizationContext.Current;
        Seitendialogdienst.Anmelden(this);
    }

    public void Dispose()
    {
        Seitendialogdienst.Abmelden(this);
        // A question still open when the page goes away is answered as cancelled, so no caller
        // waits for ever.
        _frage?.Antwort.TrySetResult(null);
        _frage = null;
    }

    /// <summary>Der Dispatcher der Komponente: läuft der Aufrufer gerade darauf?</summary>
    internal bool AufDispatcher => _kontext != null && ReferenceEquals(SynchronizationContext.Current, _kontext);

    /// <summary>
    /// Öffnet die Dateiwahl und gibt den bestätigten Pfad; <c>null</c> bei Abbruch. Eine noch
    /// offene Frage wird dabei abgebrochen.
    /// </summary>
    internal Task<string?> Fragen(Dateiwahlart art, string? titel, string? filter, string? vorschlag, string? startordner)
    {
        var frage = new Frage
        {
            Art = art,
            Titel = titel ?? "",
            Filter = filter ?? "",
            Vorschlag = vorschlag ?? "",
            Pfad = Vorbelegung(art, vorschlag, startordner),
        };
        _ = InvokeAsync(() =>
        {
            _frage?.Antwort.TrySetResult(null);
            _frage = frage;
            StateHasChanged();
        });
        return frage.Antwort.Task;
    }

    /// <summary>Zeigt eine Meldung oben auf der Seite.</summary>
    internal void Melden(WarnStufe stufe, string? text, string? titel)
    {
        string zeile = string.IsNullOrEmpty(titel) ? text ?? "" : titel + ": " + text;
        _ = InvokeAsync(() =>
        {
            _meldungen.Add(new Meldungseintrag(stufe, zeile));
            if (_meldungen.Count > MELDUNGEN_HOECHSTENS) _meldungen.RemoveAt(0);
            StateHasChanged();
        });
    }

    /// <summary>Schaltet die Arbeitsanzeige ein oder aus (gezählt: jedes Ein braucht sein Aus).</summary>
    internal void Warten(bool an)
    {
        _ = InvokeAsync(() =>
        {
            _warten = Math.Max(0, _warten + (an ? 1 : -1));
            StateHasChanged();
        });
    }

    private void MeldungSchliessen(Meldungseintrag m) => _meldungen.Remove(m);

    private Task Taste(KeyboardEventArgs e)
    {
        if (e.Key == "Enter") Bestaetigen();
        return Task.CompletedTask;
    }

    private void Bestaetigen()
    {
        if (_frage == null) return;
        string? pfad = Pruefen(_frage.Art, _frage.Pfad, _frage.Vorschlag, out string fehler,
            (DateiFehltText, OrdnerFehltText, PfadLeerText, PfadUngueltigText));
        if (pfad == null)
        {
            _frage.Fehler = fehler;
            return;
        }
        _letzterOrdner = _frage.Art == Dateiwahlart.Ordner ? pfad : Path.GetDirectoryName(pfad);
        Frage f = _frage;
        _frage = null;
        f.Antwort.TrySetResult(pfad);
    }

    private void Abbrechen()
    {
        Frage? f = _frage;
        _frage = null;
        f?.Antwort.TrySetResult(null);
    }

    /// <summary>
    /// Der volle Pfad, wenn die Eingabe zur Art passt: zum Öffnen eine bestehende Datei, zum
    /// Speichern ein Pfad in einem bestehenden Ordner (nennt die Eingabe einen Ordner, gilt der
    /// Vorschlag darin), sonst ein bestehender Ordner. Ein relativer Pfad gilt vom Arbeitsordner
    /// des Programms, „~“ vom Heimordner aus. Passt die Eingabe nicht, <c>null</c> und der Grund.
    /// </summary>
    internal static string? Pruefen(Dateiwahlart art, string? eingabe, string? vorschlag, out string fehler,
        (string dateiFehlt, string ordnerFehlt, string leer, string ungueltig) texte)
    {
        fehler = "";
        string roh = (eingabe ?? "").Trim().Trim('"');
        if (roh.Length == 0) { fehler = texte.leer; return null; }
        string pfad;
        try
        {
            if (roh == "~" || roh.StartsWith("~/", StringComparison.Ordinal))
                roh = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), roh.Length > 1 ? roh[2..] : "");
            pfad = Path.GetFullPath(roh);
        }
        catch (Exception e) when (e is ArgumentException or NotSupportedException or PathTooLongException or System.Security.SecurityException)
        {
            fehler = string.Format(texte.ungueltig, roh);
            return null;
        }
        switch (art)
        {
            case Dateiwahlart.Oeffnen:
                if (File.Exists(pfad)) return pfad;
                fehler = string.Format(texte.dateiFehlt, pfad);
                return null;
            case Dateiwahlart.Ordner:
            case Dateiwahlart.DateiOderOrdner:
                if (Directory.Exists(pfad)) return Path.TrimEndingDirectorySeparator(pfad);
                if (art == Dateiwahlart.DateiOderOrdner && File.Exists(pfad)) return pfad;
                fehler = string.Format(texte.ordnerFehlt, pfad);
                return null;
            default:
                if (Directory.Exists(pfad))
                {
                    if (string.IsNullOrWhiteSpace(vorschlag)) { fehler = string.Format(texte.ungueltig, pfad); return null; }
                    return Path.Combine(pfad, Path.GetFileName(vorschlag.Trim()));
                }
                string? ordner = Path.GetDirectoryName(pfad);
                if (string.IsNullOrEmpty(Path.GetFileName(pfad))) { fehler = string.Format(texte.ungueltig, pfad); return null; }
                if (ordner != null && Directory.Exists(ordner)) return pfad;
                fehler = string.Format(texte.ordnerFehlt, ordner ?? pfad);
                return null;
        }
    }

    /// <summary>Die Vorbelegung des Pfadfelds: der Startordner oder der zuletzt gewählte, beim Speichern mit dem Vorschlag.</summary>
    private static string Vorbelegung(Dateiwahlart art, string? vorschlag, string? startordner)
    {
        string ordner = !string.IsNullOrWhiteSpace(startordner) ? startordner
            : _letzterOrdner ?? Directory.GetCurrentDirectory();
        if (art == Dateiwahlart.Speichern && !string.IsNullOrWhiteSpace(vorschlag))
            return Path.IsPathRooted(vorschlag) ? vorschlag : Path.Combine(ordner, vorschlag);
        return art == Dateiwahlart.Ordner ? ordner : ordner + Path.DirectorySeparatorChar;
    }
}
