using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>
/// Der Katalogabgleich: zeigt die Fassungen von Datenbank und Paket, prüft und gleicht den Katalog ab und
/// listet die Vergleichszeilen mit ihrer Aktion und ihrem Hinweis.
/// </summary>
public partial class KatalogabgleichDialog
{
    /// <summary>Die Kennung des Reiters „Geräte".</summary>
    public const string REITER_GERAETE = "GERAETE";

    /// <summary>Die Kennung des Reiters „TWW".</summary>
    public const string REITER_TWW = "TWW";

    /// <summary>Der Zustand des Paketes und der Datenbank beim Öffnen.</summary>
    [Parameter] public KatalogabgleichStand Stand { get; set; }

    /// <summary>Die Prüfung — der Katalog gegen den Bestand, ohne zu schreiben.</summary>
    [Parameter] public Func<Task<KatalogabgleichAntwort>> Pruefen { get; set; }

    /// <summary>
    /// Der Abgleich — die eigentliche Änderung; die Frage stellt der Dialog davor.
    /// </summary>
    [Parameter] public Func<Task<KatalogabgleichAntwort>> Abgleichen { get; set; }

    /// <summary>
    /// Stellt eine Zeile wieder her; erhält die Tabelle und den Schlüssel der Zeile.
    /// </summary>
    [Parameter] public Func<string, string, Task<KatalogabgleichAntwort>> Wiederherstellen { get; set; }

    /// <summary>
    /// Der Schritt zurück ins Menü; übergibt, ob der Dialog etwas geschrieben hat.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Ob die Entwicklerknöpfe eingeblendet werden.</summary>
    [Parameter] public bool Entwickler { get; set; }

    /// <summary>Die Kennung des ersten Reiters.</summary>
    [Parameter] public string StartReiter { get; set; } = REITER_GERAETE;

    /// <summary>Der Schlüssel der Hilfe zu diesem Dialog.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Katalogabgleich.btn_Help";

    /// <summary>
    /// Die Parameter der TWW-Berichtigung. Kommt sie <c>null</c>, gibt es den Reiter nicht.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<string, object> TwwBerichtigung { get; set; }

    /// <summary>
    /// Die Parameter des Normteil-Bereichs im Reiter „TWW". Kommt sie <c>null</c>, ist der Bereich nicht da.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<string, object> TwwNormteil { get; set; }

    /// <summary>Die Überschrift des einlappbaren Bereichs — aus den Texten des Normteil-Dialogs.</summary>
    private string TwwNormteilTitel =>
        TwwNormteil != null && TwwNormteil.TryGetValue("Texte", out var o) && o is TwwNormteilTexte t
            ? t.Titel
            : new TwwNormteilTexte().Titel;

    /// <summary>
    /// Starts open; the markup only sets it, nothing here changes it.
    /// </summary>
    private bool _normteilAuf = true;

    /// <summary>Der Normteil ist geändert worden.</summary>
    private void NormteilGeaendert(bool offen) => _geschrieben = true;

    /// <summary>Die TWW-Berichtigung ist geändert worden.</summary>
    private void TwwGeaendert(int offen) => _geschrieben = true;

    /// <summary>Welcher Reiter zu sehen ist.</summary>
    private string _reiter = REITER_GERAETE;

    /// <summary>Der Reiter, der gerade zu sehen ist.</summary>
    public string AktiverReiter => _reiter;

    /// <summary>Die Texte des Dialogs.</summary>
    [Parameter] public KatalogabgleichTexte Texte { get; set; }

    /// <summary>
    /// Defaults used whenever no texts are supplied.
    /// </summary>
    private readonly KatalogabgleichTexte _vorgabeTexte = new();

    /// <summary>Die Texte, mit denen der Dialog arbeitet — der gelieferte Beleg, sonst die Vorgabe.</summary>
    private KatalogabgleichTexte T => Texte ?? _vorgabeTexte;

    private KatalogabgleichStand _stand = KatalogabgleichStand.Leer;
    private List<KatalogabgleichZeile> _zeilen = new();
    private bool _geprueft;
    private bool _laeuft;
    private bool _geschrieben;
    private string _status = "";
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Info;
    private bool _abgleichFrageOffen;
    private KatalogabgleichZeile _wiederherstellen;
    private string _wiederherstellenFrage = "";

    /// <summary>Ob der Dialog etwas verändert <i>hat</i>.</summary>
    public bool Geschrieben => _geschrieben;

    /// <summary>Die Vergleichsliste, wie sie die Oberfläche sieht.</summary>
    public IReadOnlyList<KatalogabgleichZeile> Zeilen => _zeilen;

    protected override void OnInitialized()
    {
        // Without a given state the empty one stands in, so the template can read its fields and
        // the log without null checks.
        _stand = Stand ?? KatalogabgleichStand.Leer;
        // The TWW tab is only chosen when its parameters exist; otherwise a requested start tab
        // falls back to devices, because no such tab is rendered.
        _reiter = TwwBerichtigung != null && StartReiter == REITER_TWW ? REITER_TWW : REITER_GERAETE;
    }

    private async Task BeiPruefen()
    {
        // Repeated clicks while a step runs are ignored even if the button has not re-rendered as
        // disabled yet.
        if (Pruefen == null || _laeuft)
        {
            return;
        }
        await Ausfuehren(Pruefen, geprueft: true);
    }

    private void BeiAbgleichen()
    {
        if (Abgleichen == null || _laeuft)
        {
            return;
        }
        // Die Frage gehört vor den Schreibschritt.
        _abgleichFrageOffen = true;
    }

    private async Task AbgleichBeantwortet(bool? ja)
    {
        // The question closes on every answer; only an explicit yes runs the update, and a null
        // answer counts as no.
        _abgleichFrageOffen = false;
        if (ja != true || Abgleichen == null)
        {
            return;
        }
        await Ausfuehren(Abgleichen, geprueft: false);
    }

    private void BeiWiederherstellen(KatalogabgleichZeile z)
    {
        if (Wiederherstellen == null || _laeuft)
        {
            return;
        }
        // A non-null pending row is what opens the restore question and makes Escape leave it
        // alone.
        _wiederherstellen = z;
        // Die Frage nennt die Zeile.
        _wiederherstellenFrage = string.Format(System.Globalization.CultureInfo.CurrentCulture, T.FrageWiederherstellen, z.Satz);
    }

    private async Task WiederherstellenBeantwortet(bool? ja)
    {
        // The row is taken and cleared before the await, so the question closes at once and a
        // second answer finds nothing to restore.
        var z = _wiederherstellen;
        _wiederherstellen = null;
        if (ja != true || z == null || Wiederherstellen == null)
        {
            // A declined question, a row gone since it was asked or a missing callback writes
            // nothing; the pending row is already cleared above, so the question closes either
            // way.
            return;
        }
        _laeuft = true;
        try
        {
            var antwort = await Wiederherstellen(z.Tabelle, z.Schluessel);
            Melden(antwort.Ok ? WarnStufe.Info : WarnStufe.Error, antwort.Meldung);
            if (antwort.Ok)
            {
                _geschrieben = true;
                // Only a successful restore removes its row; on failure it stays in the list, so
                // it can be tried again.
                _zeilen.Remove(z);
            }
            if (antwort.Stand != null)
            {
                _stand = antwort.Stand;
            }
        }
        finally
        {
            _laeuft = false;
        }
    }

    /// <summary>Führt einen Schritt — Prüfung oder Abgleich —, zeigt seine Liste und schreibt ihre Meldung.</summary>
    private async Task Ausfuehren(Func<Task<KatalogabgleichAntwort>> weg, bool geprueft)
    {
        _laeuft = true;
        // The old message is cleared before the step, so a failing call leaves no stale success
        // text on screen.
        _meldung = "";
        try
        {
            var antwort = await weg();
            // A missing list counts as empty, and the answer's list is copied, so a later removal
            // on restore never touches the caller's collection.
            _zeilen = new List<KatalogabgleichZeile>(antwort.Zeilen ?? System.Array.Empty<KatalogabgleichZeile>());
            // Set even after a write, so an empty list reads as "no change" rather than the
            // initial empty state.
            _geprueft = true;
            _status = antwort.Zusammenfassung ?? "";
            // Only a successful update marks the dialog as written; a check never does, whatever
            // it returns.
            if (!geprueft && antwort.Ok)
            {
                // Der Abgleich hat geschrieben.
                _geschrieben = true;
            }
            // A missing state keeps the one shown, so versions and log never go blank because a
            // step did not send them.
            if (antwort.Stand != null)
            {
                _stand = antwort.Stand;
            }
            var meldung = antwort.Meldung ?? "";
            // Eine erfolgreiche Prüfung ohne eigene Meldung bekommt den Hinweis, dass nur geprüft wurde.
            if (geprueft && antwort.Ok && meldung.Length == 0)
            {
                meldung = T.NurGeprueft;
            }
            Melden(antwort.Ok ? WarnStufe.Info : WarnStufe.Error, meldung);
        }
        finally
        {
            _laeuft = false;
        }
    }

    private void Melden(WarnStufe stufe, string text)
    {
        _meldungStufe = stufe;
        // A null message is stored as empty, so the banner stays hidden.
        _meldung = text ?? "";
    }

    private async Task Schliessen()
    {
        // Solange ein Schritt läuft, reagiert der Knopf nicht.
        if (_laeuft)
        {
            return;
        }
        // Reports whether anything was written, so the caller can reload its data only when
        // needed.
        await Geschlossen.InvokeAsync(_geschrieben);
    }

    private async Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape")
        {
            return;
        }
        // Eine offene Rückfrage fängt die Taste selbst.
        if (_abgleichFrageOffen || _wiederherstellen != null)
        {
            return;
        }
        await Schliessen();
    }
}
