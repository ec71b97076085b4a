using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Hilfe;

/// <summary>
/// Das Fenster des Hilfe-Assistenten (Ansicht <c>KI_ASSISTENT</c>): der Gesprächsverlauf, die
/// Eingabe mit Fragen (Antwort des Sprachmodells über <see cref="KiAntwortdienst"/> aus den
/// Fundstellen der Hilfe) und Suchen (nur die Fundstellen), und die Werkzeugliste.
/// <para>
/// Die Gaben setzt <c>AppWurzel</c> aus dem laufenden Aufruf (<see cref="KiChatKontext"/>) und den
/// Feldwerten der zuletzt geöffneten Maske. Die Feldwerte gehen nur mit, wenn der Anwender sie
/// zuschaltet und eingewilligt hat.
/// </para>
/// </summary>
public partial class KiChatDialog : ComponentBase, IDisposable
{
    /// <summary>Der freigegebene Bereich des Aufrufs; leer ohne.</summary>
    [Parameter] public string Kontext { get; set; } = "";

    /// <summary>Der Anzeigename der Maske, aus der der Assistent gerufen wurde.</summary>
    [Parameter] public string Dialogname { get; set; } = "";

    /// <summary>Der Sammelplatz der rufenden Maske; hebt deren Wissensabschnitt in der Suche.</summary>
    [Parameter] public string Kennung { get; set; } = "";

    /// <summary>Die Frage, mit der die Eingabe vorbelegt ist.</summary>
    [Parameter] public string Vorbelegung { get; set; } = "";

    /// <summary>Der Hilfeschlüssel der rufenden Maske.</summary>
    [Parameter] public string Hilfeschluessel { get; set; } = "";

    /// <summary>Liest die Feldwerte der offenen Maske; fehlt die Gabe, gibt es keine.</summary>
    [Parameter] public Func<KiDialogdaten?>? Feldwerte { get; set; }

    /// <summary>Stellt die Einwilligung sicher, dass die Feldwerte übertragen werden dürfen.</summary>
    [Parameter] public Func<Task<bool>>? FeldwerteEinwilligen { get; set; }

    /// <summary>Die Feldwerte sind gesperrt: keine Einwilligung möglich.</summary>
    [Parameter] public bool FeldwerteGesperrt { get; set; }

    /// <summary>Das Fenster schließt.</summary>
    [Parameter] public EventCallback Geschlossen { get; set; }

    [Inject] private IServiceProvider Dienstverzeichnis { get; set; } = null!;

    [Inject] private IJSRuntime Js { get; set; } = null!;

    /// <summary>Anzahl der Fundstellen je Frage.</summary>
    private const int FUNDSTELLEN = 4;

    private const string AKTION_SUCHEN = "HILFE_SUCHEN";
    private const string AKTION_FELDWERTE = "FELDWERTE_LESEN";
    private const string ANGABE_FRAGE = "Frage";

    private readonly List<Gespraechszeile> _zeilen = new();
    private readonly CancellationTokenSource _abbruch = new();
    private IReadOnlyList<KiAktion> _aktionen = Array.Empty<KiAktion>();
    private string _eingabe = "";
    private string _meldung = "";
    private bool _beschaeftigt;
    private bool _mitFeldwerten;
    private bool _werkzeugeOffen;
    private bool _begonnen;

    /// <summary>Die Feldwerte lassen sich anbieten: es gibt die Gabe und sie ist nicht gesperrt.</summary>
    private bool FeldwerteAnbietbar => Feldwerte != null && !FeldwerteGesperrt;

    protected override void OnParametersSet()
    {
        // The opening lines are written once; a re-render with new gaben keeps the conversation.
        if (_begonnen) return;
        _begonnen = true;
        Zeile(Gespraechsrolle.Assistent, FeldwerteAnbietbar ? Resource.KI_CHAT_BEGRUESSUNG_DATEN : Resource.KI_CHAT_BEGRUESSUNG);
        Zeile(Gespraechsrolle.Leise, Kontext.Length > 0 ? Format(Resource.KI_CHAT_KONTEXT, Kontext) : Resource.KI_CHAT_KONTEXT_LEER);
        if (Dialogname.Length > 0) Zeile(Gespraechsrolle.Leise, Format(Resource.KI_CHAT_DIALOGNAME, Dialogname));
        // A help key the catalogue knows offers the explanation of its section as the first question.
        string startfrage = KiChatKontext.StartfrageFuerHilfeschluessel(Hilfeschluessel);
        if (startfrage.Length > 0) Zeile(Gespraechsrolle.Leise, Resource.KI_CHAT_STARTZEILE_ERKLAEREN);
        if (FeldwerteGesperrt) Zeile(Gespraechsrolle.Leise, Resource.KI_CHAT_STARTZEILE_GESPERRT);
        else if (Feldwerte != null) Zeile(Gespraechsrolle.Leise, Resource.KI_CHAT_STARTZEILE_MOEGLICH);
        _eingabe = Vorbelegung.Length > 0 ? Vorbelegung : startfrage;
        _aktionen = Aktionen();
    }

    /// <summary>Die Werkzeuge des Fensters: die Hilfe durchsuchen, und die Feldwerte lesen, wo sie sich anbieten.</summary>
    private IReadOnlyList<KiAktion> Aktionen()
    {
        var liste = new List<KiAktion>
        {
            new KiAktion
            {
                Name = AKTION_SUCHEN, Titel = Resource.KI_HILFEBETRIEB_SUCHEN_BTN, Zweck = "Durchsucht die Hilfe nach einer Frage.",
                Wirkung = "Zeigt die passenden Abschnitte im Verlauf.", Stufe = Schutzstufe.Lesend,
                Parameter = new[] { new KiParameter { Name = ANGABE_FRAGE, Anzeigename = ANGABE_FRAGE, Typ = KiParameterTyp.Text, Pflicht = true } }
            }
        };
        if (FeldwerteAnbietbar)
            liste.Add(new KiAktion
            {
                Name = AKTION_FELDWERTE, Titel = "Feldwerte lesen", Zweck = "Liest die Feldwerte der offenen Maske.",
                Wirkung = "Zeigt die Feldwerte im Verlauf.", Stufe = Schutzstufe.Lesend
            });
        return liste;
    }

    private void EingabeGeaendert(string wert)
    {
        _eingabe = wert ?? "";
        _meldung = "";
    }

    /// <summary>Fragen: die Fundstellen zur Frage, mit den Feldwerten, an das Sprachmodell; dessen Antwort und die Quellen in den Verlauf.</summary>
    private async Task Fragen()
    {
        string frage = _eingabe.Trim();
        if (frage.Length == 0)
        {
            _meldung = Resource.KI_AKT_KEINE_FRAGE;
            return;
        }
        Zeile(Gespraechsrolle.Anwender, frage);
        _eingabe = "";
        _beschaeftigt = true;
        try
        {
            var abschnitte = HilfeWissen.Suchen(frage, Kontext, FUNDSTELLEN, Kennung);
            string feldwerte = _mitFeldwerten ? await FeldwerteText() : "";
            // Without any finding and without field values there is nothing to answer from.
            if (abschnitte.Count == 0 && feldwerte.Length == 0)
            {
                Zeile(Gespraechsrolle.Leise, Resource.KI_CHAT_KEINE_TREFFER);
                return;
            }
            var antwort = await KiAntwortdienst.FragenAsync(frage, abschnitte, feldwerte, _abbruch.Token);
            Zeile(Gespraechsrolle.AssistentKopf, Resource.KI_CHAT_ROLLE_ASSISTENT);
            foreach (string zeile in antwort.Text.Split('\n', StringSplitOptions.RemoveEmptyEntries))
                Zeile(Gespraechsrolle.Assistent, zeile.TrimEnd('\r'));
            Fundstellen(Resource.KI_CHAT_QUELLEN, abschnitte);
            Zeile(Gespraechsrolle.Leise, antwort.AusZwischenspeicher
                ? Resource.KI_CHAT_AUS_CACHE
                : Format(Resource.KI_CHAT_VERBRAUCH, antwort.Verbrauch.ToString(CultureInfo.CurrentCulture)));
        }
        catch (OperationCanceledException)
        {
            // Closing the window cancels the question; nothing more is written.
        }
        catch (Exception ausnahme)
        {
            Zeile(Gespraechsrolle.Fehler, Format(Resource.KI_CHAT_FEHLER, ausnahme.Message));
        }
        finally
        {
            _beschaeftigt = false;
        }
    }

    /// <summary>Suchen: nur die Fundstellen der Hilfe zur Eingabe, ohne Sprachmodell.</summary>
    private void Suchen()
    {
        string frage = _eingabe.Trim();
        if (frage.Length == 0 && Kennung.Length == 0)
        {
            _meldung = Resource.KI_AKT_KEINE_FRAGE;
            return;
        }
        if (frage.Length > 0) Zeile(Gespraechsrolle.Anwender, frage);
        Treffer(frage);
    }

    private void Treffer(string frage)
    {
        var abschnitte = HilfeWissen.Suchen(frage, Kontext, FUNDSTELLEN, Kennung);
        if (abschnitte.Count == 0) Zeile(Gespraechsrolle.Leise, Resource.KI_CHAT_KEINE_TREFFER);
        else Fundstellen(Resource.KI_CHAT_ABSCHNITTE, abschnitte);
    }

    /// <summary>Die Fundstellen unter einer Überschrift; eine mit Verweis wird zum Knopf.</summary>
    private void Fundstellen(string ueberschrift, IReadOnlyList<WissensAbschnitt> abschnitte)
    {
        if (abschnitte.Count == 0) return;
        Zeile(Gespraechsrolle.Ueberschrift, ueberschrift);
        foreach (var a in abschnitte)
            Zeile(Gespraechsrolle.Datenzeile, a.Titel, a.Verweis);
    }

    /// <summary>Die Feldwerte der Maske als Text; leer ohne Einwilligung oder ohne belegte Maske.</summary>
    private async Task<string> FeldwerteText()
    {
        if (!FeldwerteAnbietbar) return "";
        if (FeldwerteEinwilligen != null && !await FeldwerteEinwilligen())
        {
            // The consent was refused: the switch falls back, so the next question goes without.
            _mitFeldwerten = false;
            _meldung = Resource.KI_CHAT_STARTZEILE_GESPERRT;
            return "";
        }
        var daten = Feldwerte!();
        return daten != null && daten.Belegt ? daten.Text : "";
    }

    private async Task FeldwerteUmschalten(bool ein)
    {
        // Switching on asks for consent right away, so a refusal shows before the first question.
        if (ein && FeldwerteEinwilligen != null && !await FeldwerteEinwilligen())
        {
            _mitFeldwerten = false;
            _meldung = Resource.KI_CHAT_STARTZEILE_GESPERRT;
            return;
        }
        _mitFeldwerten = ein;
    }

    private void WerkzeugeUmschalten() => _werkzeugeOffen = !_werkzeugeOffen;

    /// <summary>Führt ein Werkzeug der Liste aus und schreibt sein Ergebnis in den Verlauf.</summary>
    private async Task WerkzeugAusgefuehrt((KiAktion Aktion, IReadOnlyDictionary<string, object> Werte) auftrag)
    {
        Zeile(Gespraechsrolle.Anwender, auftrag.Aktion.Titel);
        switch (auftrag.Aktion.Name)
        {
            case AKTION_SUCHEN:
                if (!auftrag.Werte.TryGetValue(ANGABE_FRAGE, out var frage) || frage is not string text)
                {
                    Zeile(Gespraechsrolle.Warnung, Resource.KI_AKT_KEINE_FRAGE);
                    return;
                }
                Treffer(text);
                return;
            case AKTION_FELDWERTE:
                string feldwerte = await FeldwerteText();
                if (feldwerte.Length == 0)
                {
                    Zeile(Gespraechsrolle.Warnung, Resource.KI_AKT_NICHT_AUSGEFUEHRT);
                    return;
                }
                foreach (string zeile in feldwerte.Split('\n', StringSplitOptions.RemoveEmptyEntries))
                    Zeile(Gespraechsrolle.Datenzeile, zeile.TrimEnd('\r'));
                return;
            default:
                Zeile(Gespraechsrolle.Warnung, Resource.KI_AKT_KEINE_AKTION);
                return;
        }
    }

    private async Task Kopieren(string text)
    {
        bool kopiert = false;
        try
        {
            if (Dienstverzeichnis.GetService(typeof(EPOS.UI.Dienste.IZwischenablage)) is EPOS.UI.Dienste.IZwischenablage ablage)
                kopiert = await ablage.TextSetzenAsync(text);
        }
        catch (Exception)
        {
            kopiert = false;
        }
        if (!kopiert) _meldung = Resource.KI_CHAT_MELDUNG;
    }

    private async Task AdresseOeffnen(string adresse)
    {
        try
        {
            await Js.InvokeVoidAsync("open", adresse, "_blank");
        }
        catch (Exception)
        {
            // Without a window to open in, the address stays readable in the line itself.
            _meldung = adresse;
        }
    }

    private Task Schliessen()
    {
        _abbruch.Cancel();
        return Geschlossen.InvokeAsync();
    }

    private void Zeile(Gespraechsrolle rolle, string text, string adresse = "")
        => _zeilen.Add(new Gespraechszeile(_zeilen.Count.ToString(CultureInfo.InvariantCulture), rolle, text ?? "", adresse ?? ""));

    private static string Format(string rahmen, string wert)
    {
        // A frame with a bad placeholder shows the frame and the value side by side instead of failing.
        try { return string.Format(CultureInfo.CurrentCulture, rahmen ?? "", wert); }
        catch (FormatException) { return (rahmen ?? "") + " " + wert; }
    }

    public void Dispose()
    {
        _abbruch.Cancel();
        _abbruch.Dispose();
    }
}
