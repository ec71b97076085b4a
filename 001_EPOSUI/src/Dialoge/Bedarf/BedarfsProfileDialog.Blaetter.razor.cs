using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class BedarfsProfileDialog : ComponentBase, IDisposable
{
    // ────────────────── Zapfprofil ──────────────────

    /// <summary>Der Zapfprofilknopf, sofern der Dialog ihn anbietet; sonst null.</summary>
    private RenderFragment ZapfprofilAktionen => MitZapfprofilKnopf ? ZapfprofilKnopf : null;

    /// <summary>Der Knopf zum Zapfprofilfenster; ohne Zugang gesperrt mit dem Sperrgrund als Titel.</summary>
    private RenderFragment ZapfprofilKnopf => builder =>
    {
        // Without access the button is still rendered and clickable. It uses aria-disabled instead
        // of disabled so the click still fires and ZapfprofilVerweigert can report the reason.
        if (ZapfprofilGaben is not null)
        {
            // Both branches use their own sequence numbers (0–4 and 5–11), so the renderer never
            // mistakes one button form for the other when access changes.
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "epos-knopf epos-zapfprofil-knopf");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZapfprofilOeffnen));
            builder.AddContent(4, ZapfprofilKnopfText);
            builder.CloseElement();
            return;
        }
        builder.OpenElement(5, "button");
        builder.AddAttribute(6, "type", "button");
        builder.AddAttribute(7, "class", "epos-knopf epos-zapfprofil-knopf");
        builder.AddAttribute(8, "aria-disabled", "true");
        builder.AddAttribute(9, "title", ZapfprofilSperrgrund);
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZapfprofilVerweigert));
        builder.AddContent(11, ZapfprofilKnopfText);
        builder.CloseElement();
    };

    /// <summary>Beschriftung des Knopfs: Bearbeiten, sobald eine Zapfprofilrechnung Zonen hat.</summary>
    private string ZapfprofilKnopfText =>
        _zapfprofilZonen > 0 ? ZapfprofilEinstiegTexte.KnopfBearbeiten : ZapfprofilEinstiegTexte.Knopf;

    /// <summary>
    /// This check repeats the one in ZumZapfprofil because the enabled button calls this method
    /// directly.
    /// </summary>
    private void ZapfprofilOeffnen()
    {
        if (ZapfprofilGaben is null) return;
        // Clears the old message so it does not linger while the tap-profile window is open.
        _meldung = "";
        _zapfprofilGaben = ZapfprofilGaben();
    }

    private void ZapfprofilVerweigert() => Melden(ZapfprofilSperrgrund, WarnStufe.Hinweis);

    private void ZumZapfprofil()
    {
        if (ZapfprofilGaben is null)
        {
            ZapfprofilVerweigert();
            return;
        }
        ZapfprofilOeffnen();
    }

    /// <summary>Zapfprofilfenster schließen; ein Ergebnis wird übernommen und setzt den Rechenweg.</summary>
    private void ZapfprofilGeschlossen(ZapfprofilErgebnisDaten ergebnis)
    {
        // Rows written in the window are taken over before the null check, so they are kept even
        // when the window is left without a result.
        _zapfprofilGaben = null;
        _fokusZurueckNoetig = true;
        // This runs on every close, so rows saved before a cancel still appear in the list.
        ZapfprofilProjektzeilenAufnehmen();
        if (ergebnis is null) return;
        ZapfprofilUebernommen?.Invoke(ergebnis);
        _rechenweg = ZapfprofilWeg.Generator;
        // The button label switches to "edit" only when the result has at least one zone.
        _zapfprofilZonen = ergebnis.Eingabe.Zonen.Count;
    }

    private void ZapfprofilZurueck() => ZapfprofilGeschlossen(null);

    /// <summary>Merkt die Nummer eines im Zapfprofilfenster erfolgreich geschriebenen Satzes vor.</summary>
    private void ZapfprofilProjektzeileVormerken(ZapfprofilProfilsatzErgebnis ergebnis)
    {
        // Only successful writes with a positive number are noted; failed or zero ids are dropped.
        if (ergebnis is { Erfolg: true, Id: > 0 })
            _zapfprofilProjektzeilen.Add(ergebnis.Id);
    }

    /// <summary>
    /// Die im Zapfprofilfenster geschriebenen Sätze in die Liste aufnehmen, den letzten wählen
    /// und stempeln. Noch nicht gelesene Nummern werden nachgelesen.
    /// </summary>
    private void ZapfprofilProjektzeilenAufnehmen()
    {
        if (_zapfprofilProjektzeilen.Count == 0) return;
        var neu = new List<BedarfsProfilZeile>();
        foreach (var id in _zapfprofilProjektzeilen)
        {
            // Numbers already in the list are skipped, so one row is never added twice.
            if (Zeilen.Any(z => z.IdZ == id)) continue;
            // A number the lookup cannot resolve is skipped without a message.
            if (ZapfprofilProjektzeile?.Invoke(id) is { } z)
            {
                Zeilen.Add(z);
                neu.Add(z);
            }
        }

        // The pending list is emptied even if some lookups failed; those numbers are not retried.
        _zapfprofilProjektzeilen.Clear();
        if (neu.Count == 0) return;
        // The selection is cleared first, so only the newest added row ends up chosen.
        _projektWahl.Leeren();
        ProjektzeileWaehlen(neu[neu.Count - 1]);
        VerwendungStempeln();
        Geaendert?.Invoke();
    }

    // ────────────────── Betriebskalender ──────────────────

    private void KalenderblattOeffnen()
    {
        if (BetriebskalenderGaben is null) return;
        // Snapshot of the calendars before opening. NeuerKalender compares it with the list read
        // afterwards to find a newly created calendar.
        _kalenderVorher = KalenderListe ?? Array.Empty<(int, string)>();
        // Remembers whether the large record view was open, so it can be reopened afterwards.
        _satzWiederOeffnen = _satzGross;
        _kalenderGaben = BetriebskalenderGaben();
    }

    /// <summary>
    /// Kalenderblatt schließen: die Kalender neu lesen, verwaiste Verweise der Zeilen lösen und
    /// einen neu angelegten Kalender der gewählten Zeile zuweisen.
    /// </summary>
    private void KalenderblattGeschlossen(bool geschrieben)
    {
        _kalenderGaben = null;
        _fokusZurueckNoetig = true;
        // Without a reread delegate, stale calendar references on the rows stay as they are.
        if (BetriebskalenderNeuLesen is null) return;
        var frisch = BetriebskalenderNeuLesen();
        var id = Betriebskalenderwahl.NeuerKalender(_kalenderVorher, frisch);
        _kalenderGelesen = frisch;
        foreach (var z in Zeilen)
            if (z.KalenderId is int k && !frisch.Any(f => f.Item1 == k)) z.KalenderId = null;
        // The new calendar is assigned only if the sheet was saved, a new calendar was found and a
        // row is selected.
        if (geschrieben && id is int v && _gewaehlt is not null)
            KalenderGewaehlt(v);
    }

    private void KalenderblattZurueck() => KalenderblattGeschlossen(false);

    /// <summary>Einen angebotenen Rechenweg wählen; unbekannte oder unveränderte Werte bleiben ohne Wirkung.</summary>
    private void RechenwegWaehlen(int? id)
    {
        // Null or values outside ZapfprofilWeg are ignored, so no invalid method is ever cast.
        if (id is not int i || !Enum.IsDefined(typeof(ZapfprofilWeg), i)) return;
        var weg = (ZapfprofilWeg)i;
        // An unchanged method raises no RechenwegGesetzt event.
        if (weg == _rechenweg) return;
        _rechenweg = weg;
        RechenwegGesetzt?.Invoke(weg);
    }

    // ─── Bestand: Kaltwassertemperatur ───

    /// <summary>Das Eingabefeld zeigt sich nur beim Rechenweg Bestand.</summary>
    private bool KaltwasserSichtbar => MitRechenweg && KaltwasserGesetzt is not null && _rechenweg == ZapfprofilWeg.Bestand;

    /// <summary>Die übernommene Kaltwassertemperatur; null, solange keine gesetzt ist.</summary>
    public double? Kaltwasser => _kaltwasser;

    /// <summary>Der Vorschlagswert.</summary>
    private static string KaltwasserVorgabeText =>
        10.0.ToString("0", CultureInfo.CurrentCulture);
    /// <summary>Laufender Hinweis mit Vorgabe und Bereich.</summary>
    private static string KaltwasserHinweis => string.Format(
        CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.BWK_HINW_KALTWASSER,
        KaltwasserVorgabeText,
        0.0.ToString("0", CultureInfo.CurrentCulture),
        30.0.ToString("0", CultureInfo.CurrentCulture));

    /// <summary>Der Bereichsfehlertext aus der Grenzprüfung.</summary>
    private static string KaltwasserBereichsfehler =>
        BrauchwasserKaltwasserCtrl.Pruefung(31.0);

    private void KaltwasserFehlerZustand((string Wert, bool Fehler) z) =>
        _kaltwasserFehler = z.Fehler;

    private void KaltwasserSetzen(double? wert)
    {
        var meldung = KaltwasserUebernehmen(wert);
        if (!string.IsNullOrEmpty(meldung)) Melden(meldung, WarnStufe.Warnung);
    }

    /// <summary>
    /// Die Kaltwassertemperatur prüfen und übernehmen: null bei Erfolg, sonst die Meldung.
    /// </summary>
    private string KaltwasserUebernehmen(double? wert)
    {
        // The order matters. Visibility is checked first, then the range, then the owner's own
        // check; the value is stored only if all three pass.
        if (!KaltwasserSichtbar)
            return WindowsFormsApplication1.MyResource.Resource.KI_DLG_BPF_KALTWASSER_NUR_BESTAND;

        var bereich = BrauchwasserKaltwasserCtrl.Pruefung(wert);
        if (bereich.Length > 0) return bereich;
        // A null reply from the owner counts as accepted.
        var meldung = KaltwasserGesetzt(wert) ?? "";
        if (meldung.Length > 0) return meldung;
        _kaltwasser = wert;
        _kaltwasserFehler = false;
        return null;
    }

    private async Task BeiErgebnis(bool ok) => await OkWeg(ok);

    /// <summary>
    /// Abschluss des Dialogs: bei Bestätigung Deckung, Gebäudeferien und Kaltwasser prüfen und
    /// speichern; im Fehlerfall bleibt der Dialog offen.
    /// </summary>
    private async Task<bool> OkWeg(bool ok)
    {
        // Checks run in order: cooling coverage, building holidays, cold water, then saving. The
        // first failure keeps the dialog open, and a faulty row is selected so it can be seen.
        if (ok && UnzulaessigeDeckung() is { } zeile)
        {
            if (!ReferenceEquals(_gewaehlt, zeile)) ProjektzeileWaehlen(zeile);
            Melden(MeldungDeckungOhneEer + " (" + zeile.Name + ")", WarnStufe.Fehler);
            return false;
        }
        if (ok && UnzulaessigeGebaeudeferien() is { } ferien && ferien.Item1 is { } ferienZeile && ferien.Item2 is { } grund)
        {
            if (!ReferenceEquals(_gewaehlt, ferienZeile)) ProjektzeileWaehlen(ferienZeile);
            Melden(grund + " (" + ferienZeile.Name + ")", WarnStufe.Fehler);
            return false;
        }
        // A rejected entry left in the field blocks OK even though _kaltwasser still holds the
        // last accepted value.
        if (ok && KaltwasserSichtbar && _kaltwasserFehler)
        {
            Melden(KaltwasserBereichsfehler, WarnStufe.Fehler);
            return false;
        }
        // With no save delegate, saving is skipped and the dialog closes.
        if (ok && Speichern is not null)
        {
            var meldung = Katalogladung.Schreiben(() => Speichern() ?? "", TitelText, text => text);
            if (meldung.Length > 0) { Melden(meldung, WarnStufe.Fehler); return false; }
        }
        // Geschlossen is raised only after every check and the save have passed.
        await Geschlossen.InvokeAsync(ok);
        return true;
    }
    private Task Abbrechen() => Geschlossen.InvokeAsync(false);

    // ─── Übergabe an die Pufferauslegung ───

    /// <summary>Öffnet die Pufferauslegung nach der Übergabefrage.</summary>
    [Parameter] public Action PufferAuslegungOeffnen { get; set; }
    public bool UebergabeFrageOffen => _uebergabeFrage;
    private void UebergabeBereit()
    {
        if (PufferAuslegungOeffnen is null) return;
        _uebergabeFrage = true;
    }
    private async Task UebergabeBeantwortet(bool? antwort)
    {
        // The question is closed before any awaiting, so it cannot be answered twice.
        _uebergabeFrage = false;
        // Null means the question was dismissed: nothing is saved, closed or opened.
        if (antwort is null) return;
        if (antwort == true)
        {
            // Das offene Zapfprofil gibt seinen Wert voran, dann wird der Satz abgeschlossen.
            if (ZapfprofilOffen && _zapfprofil is not null && !await _zapfprofil.OkUebernehmen()) return;
            // A failed check or save stops the handover, and buffer sizing stays closed.
            if (!await OkWeg(true)) return;
        }
        else
        {
            // "No" closes without saving but still goes on to buffer sizing.
            await Geschlossen.InvokeAsync(false);
        }
        PufferAuslegungOeffnen?.Invoke();
    }

    // ─── Deckung ───

    /// <summary>Die Deckung zeigt sich nur in der Küche bei einer gewählten Zeile mit Deckungsangabe.</summary>
    public bool DeckungSichtbar => Art == BedarfsArt.Kaelte && _gewaehlt?.Deckung is not null;
    /// <summary>Der Arbeitsstand der Deckung.</summary>
    public DeckungsartDaten DeckungArbeitsstand => _deckungArbeit;

    /// <summary>Inhaltsgleichheit zweier Deckungsangaben.</summary>
    private static bool DeckungGleich(DeckungsartDaten a, DeckungsartDaten b) =>
        a.Deckungsart == b.Deckungsart && a.EerWeg == b.EerWeg
        && a.Eer1 == b.Eer1 && a.Taussen1 == b.Taussen1 && a.Eer2 == b.Eer2 && a.Taussen2 == b.Taussen2
        && a.KuehlIdCarrier == b.KuehlIdCarrier && a.KuehlEigenerZaehler == b.KuehlEigenerZaehler;

    /// <summary>Die erste Küchen-Zeile ohne zulässige Deckung, sonst null.</summary>
    public BedarfsProfilZeile UnzulaessigeDeckung() =>
        Art == BedarfsArt.Kaelte
            ? Zeilen.FirstOrDefault(z => z.Deckung?.Pruefgrund() != null)
            : null;

    /// <summary>
    /// Escape is not passed on while the lock question is open, so it answers that question instead
    /// of closing the dialog.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Die Schutzanfrage gehört der Schlossfrage, nicht dem Dialog.
        if (e.Key == "Escape" && _katalogschloss?.FrageOffen == true) return Task.CompletedTask;
        // Escape schließt nur, wenn kein untergeordnetes Fenster offen ist.
        return e.Key == "Escape" && _ergebnisGaben is null && _typStammGaben is null && !_typProfilOffen && !_namensfrage && !_loeschfrage && _zapfprofilGaben is null && _ladeprofilGaben is null && !_satzGross && _rueckweg is null && !_simulationFrage
            ? Abbrechen() : Task.CompletedTask;
    }

    /// <summary>Der gemeinsame Katalogschloss-Dialog.</summary>
    [Parameter] public Schlossweg Schloss { get; set; }
    /// <summary>Schlossfrage offen?</summary>
    public bool Schlossfrage => _katalogschloss?.FrageOffen == true;
    /// <summary>Geschaltet: den Katalog neu lesen, Meldung.</summary>
    private void BeiSchlossGeschaltet(string status) { KatalogLaden(); Melden(status ?? "", WarnStufe.Hinweis); }
    /// <summary>Abgelehnt: Grund melden.</summary>
    private void BeiSchlossAbgelehnt(string grund) => Melden(grund ?? "", WarnStufe.Warnung);
}
