/*
 * Turns edits in the dialog into recalculations and builds the texts shown for the result. Each
 * setter writes one field of `_eingabe` and calls `Geaendert`, which marks the result stale,
 * cancels any pending debounce and background run, then recomputes either at once or after
 * `EntprellungMs`. `Neurechnen` picks the cancellable background run via `StochastischRechnen` or
 * the synchronous `Rechnen` on a copy with stochastics off. Both paths end in `ErgebnisSetzen`,
 * which opens the constructor only when the new result is the first to contain groups without a
 * time record. A background run identifies itself by comparing `_lauf` with its own token source,
 * so a superseded run drops its result.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace EPOS.UI.Dialoge.Bedarf;

// Dialog „Auslegung Zapfprofil“ — Rechnung und Lastspitzen-Datei laufen über die
// vorgegebenen Funktionen. Die Gruppen-Karten lösen den Konstruktor über
// ZapfprofilAuslegungsgruppeDaten.KonstruktorOeffnen aus.
// Änderungen werden entprellt neu gerechnet. Der Konstruktor öffnet von selbst nur,
// wenn eine neue Rechnung als erste Gruppen ohne Zeitsatz liefert.
// Mit Stochastik läuft die Rechnung im Hintergrund und lässt sich abbrechen.
public partial class ZapfprofilAuslegungDialog : IDisposable
{

    private string Standtext(ZapfprofilKarteDaten k)
    {
        // Only `AusserhalbGueltigkeit` gets its own wording; every other card state falls back to
        // the not-calculable text.
        var basis = k.Stand == ZapfprofilKartenstand.AusserhalbGueltigkeit
            ? Texte.StandAusserhalb
            : Texte.StandNichtRechenbar;
        // The card's own text is appended after a dash only when it is non-empty.
        return k.Text.Length > 0 ? basis + " — " + k.Text : basis;
    }

    /// <summary>
    /// `Zuschlag` is a share, so `Prozent` turns 0.15 into "15 %"; a missing person count or key
    /// figure shows as a dash.
    /// </summary>
    private string Vergleichseingaben(ZapfprofilVergleichDaten v) => Format(
        Texte.VergleichEingaben,
        Zahl(v.LadeleistungKw, "N1"), v.LadeManuell ? Texte.Manuell : Texte.Auto,
        v.Personen != null ? Zahl(v.Personen, "N0") : "–", v.KennzahlN != null ? Zahl(v.KennzahlN, "N1") : "–",
        Zahl(v.Nutzanteil, "N2"), Prozent(v.Zuschlag));

    private string Groesstertext(ZapfprofilVergleichDaten v)
    {
        // The first method flagged `Groesster` wins; if none is flagged or its volume is null, a
        // dash is shown.
        var g = v.Verfahren.FirstOrDefault(z => z.Groesster);
        return g != null && g.VolumenL != null ? g.Verfahren + " · " + Zahl(g.VolumenL, "N0") + " l" : "–";
    }

    private string Listentext(ZapfprofilVergleichDaten v)
    {
        // Priority order: nominal content (with the multi-storage note appended), then
        // multi-storage alone, then the no-list text only when a band maximum exists, else a dash.
        if (v.NenninhaltL != null)
            return Format(Texte.Nenninhalt, Zahl(v.NenninhaltL, "N0")) + (v.Mehrspeicher ? " · " + Texte.Mehrspeicher : "");
        if (v.Mehrspeicher) return Texte.Mehrspeicher;
        return v.BandMaxL != null ? Texte.OhneListe : "–";
    }

    /// <summary>
    /// All three values must be present; the cast of `ReserveAnteil` to double happens only after
    /// its null check.
    /// </summary>
    private string Fuellstandtext(ZapfprofilVergleichDaten v) =>
        v.MinFuellstandKwh != null && v.KapazitaetKwh != null && v.ReserveAnteil != null
            ? Format(Texte.Fuellstand,
                Zahl(v.MinFuellstandKwh, "N1"), Zahl(v.KapazitaetKwh, "N1"),
                Prozent((double)v.ReserveAnteil), Fuellstandbezugtext(v))
            : "–";

    private string Status
    {
        // Priority: a running ensemble, then no result (empty text), then the status of a result
        // that was not calculated, then the point-group text.
        get
        {
            if (EnsembleLaeuft) return Texte.StatusEnsembleLaeuft;
            if (_ergebnis == null) return "";
            if (_ergebnis.Zustand != ZapfprofilAuslegungZustand.Gerechnet) return _ergebnis.Status;
            var punkt = _ergebnis.Punktgruppe;
            return punkt != null ? Format(Texte.StatusPunkt, Punkttext(punkt)) : Texte.StatusOhnePunkt;
        }
    }

    // Zeigt die Statusleiste so, wie sie aus Ergebnis, Lauf oder Vergleich folgt
    // — nach jeder Zustandsänderung; der Erfolg stumm.
    private void StatusNachziehen()
    {
        // The last shown text is kept, so the bar is only redrawn when the status actually
        // changes.
        if (_leiste == null || Status == _statusGezeigt) return;
        _statusGezeigt = Status;
        // A retry is offered only for an aborted result, and never while an ensemble run is still
        // going.
        var mitVersuch = _ergebnis != null && _ergebnis.Zustand == ZapfprofilAuslegungZustand.Abgebrochen;
        _leiste.Zeigen(Status, mitVersuch && !EnsembleLaeuft);
    }

    /// <summary>
    /// Uses the current culture, so 1234.5 with "N1" prints as "1.234,5" under German settings;
    /// null prints as a dash.
    /// </summary>
    private static string Zahl(double? wert, string format) =>
        wert.HasValue ? wert.Value.ToString(format, CultureInfo.CurrentCulture) : "–";

    private static string Liter(double? wert) => wert.HasValue ? Zahl(wert, "N0") + " l" : "–";

    private static string Prozent(double anteil) => (anteil * 100.0).ToString("N0", CultureInfo.CurrentCulture) + " %";

    private static string Format(string muster, params object[] werte)
    {
        // A null pattern becomes empty; a malformed pattern, such as a placeholder index beyond
        // the given values, returns the raw pattern instead of throwing.
        try { return string.Format(CultureInfo.CurrentCulture, muster ?? "", werte); }
        catch (FormatException) { return muster ?? ""; }
    }

    private void BedarfstagWaehlen(int? id)
    {
        // A null id counts as 0, which selects the default rule; negative ids are fixed choices,
        // and positive ids refer to entries in `Daten.Bedarfstage`.
        switch (id.GetValueOrDefault())
        {
            case 0:
                _eingabe.Quelle = ZapfprofilBedarfstagquelle.Vorgaberegel;
                _eingabe.IdBedarfstag = null;
                break;
            case -1:
                _eingabe.Quelle = ZapfprofilBedarfstagquelle.Stundenprofil;
                _eingabe.IdBedarfstag = null;
                break;
            case -3:
                _eingabe.Quelle = ZapfprofilBedarfstagquelle.Din4708Profil;
                _eingabe.IdBedarfstag = null;
                break;
            case -4:
                _eingabe.Quelle = ZapfprofilBedarfstagquelle.Konstruktor;
                _eingabe.IdBedarfstag = null;
                break;
            case -5:
            case -2:
                // `id.Value` cannot fail here because a null id maps to 0; a blocked choice only
                // sets the hint and returns without recalculating, so the input keeps its previous
                // source.
                _hinweis = Sperrgruende.TryGetValue(id.Value, out var grund) ? grund : "";
                return;
            default:
                var tag = Daten.Bedarfstage.FirstOrDefault(x => x.Id == id);
                // A known but non-selectable day is ignored silently.
                if (tag != null && !tag.Waehlbar) return;
                // An id not found in the list is still stored, with `Konstruktor` as its source.
                _eingabe.Quelle = tag?.Quelle ?? ZapfprofilBedarfstagquelle.Konstruktor;
                _eingabe.IdBedarfstag = id;
                break;
        }
        Geaendert();
    }

    /// <summary>
    /// The numeric setters store the value unchecked, including null, and always recalculate.
    /// </summary>
    private void SpeicherCSetzen(double? w) { _eingabe.SpeicherC = w; Geaendert(); }
    private void ErzeugerSetzen(double? w) { _eingabe.ErzeugerKw = w; Geaendert(); }
    private void UebertragerSetzen(double? w) { _eingabe.UebertragerKw = w; Geaendert(); }
    private void SensorSetzen(double? w) { _eingabe.SensorhoeheAnteil = w; Geaendert(); }
    private void SpeicherartSetzen(int? id)
    {
        // The enum setters ignore null and undefined values, so such input triggers no
        // recalculation.
        if (id is not { } i || !System.Enum.IsDefined(typeof(ZapfprofilSpeicherart), i)) return;
        _eingabe.Speicherart = (ZapfprofilSpeicherart)i; Geaendert();
    }
    private void ErzeugerartSetzen(int? id)
    {
        if (id is not { } i || !System.Enum.IsDefined(typeof(ZapfprofilErzeugerart), i)) return;
        _eingabe.Erzeugerart = (ZapfprofilErzeugerart)i; Geaendert();
    }
    private void WerkstoffSetzen(int? id)
    {
        if (id is not { } i || !System.Enum.IsDefined(typeof(ZapfprofilWerkstoff), i)) return;
        _eingabe.Werkstoff = (ZapfprofilWerkstoff)i; Geaendert();
    }
    private void BauformSetzen(int? id)
    {
        if (id is not { } i || !System.Enum.IsDefined(typeof(ZapfprofilSpeicherbauform), i)) return;
        _eingabe.Speicherbauform = (ZapfprofilSpeicherbauform)i; Geaendert();
    }
    private void UebertemperaturSetzen(double? w) { _eingabe.HeizmittelUebertemperaturK = w; Geaendert(); }
    private void TraegheitWasserSetzen(double? w) { _eingabe.TraegheitWasserKg = w; Geaendert(); }
    private void TraegheitMasseSetzen(double? w) { _eingabe.TraegheitMasseKg = w; Geaendert(); }
    private void TraegheitKapazitaetSetzen(double? w) { _eingabe.TraegheitWaermekapazitaet = w; Geaendert(); }
    private void TraegheitUmgebungSetzen(double? w) { _eingabe.TraegheitUmgebungC = w; Geaendert(); }
    /// <summary>
    /// Only id 1 means manual; any other id, including null, switches back to automatic.
    /// </summary>
    private void LadeModusSetzen(int? id) { _eingabe.LadeAuto = id != 1; Geaendert(); }
    private void LadeManuellSetzen(double? w) { _eingabe.LadeManuellKw = w; Geaendert(); }

    private void LadefensterSetzen(double? w) { _eingabe.LadefensterH = w; Geaendert(); }
    private void LadefensterBeginnSetzen(double? w) { _eingabe.LadefensterBeginnH = w; Geaendert(); }
    private void NutzanteilSetzen(double? w) { _eingabe.Nutzanteil = w; Geaendert(); }
    private void ZuschlagSetzen(double? w) { _eingabe.Zuschlag = w; Geaendert(); }
    private void PersonenModusSetzen(int? id) { _eingabe.PersonenAuto = id != 1; Geaendert(); }
    private void PersonenManuellSetzen(double? w) { _eingabe.PersonenManuell = w; Geaendert(); }
    private void FuellstandSetzen(int? id)
    {
        if (id is not { } i || !System.Enum.IsDefined(typeof(ZapfprofilFuellstandbezug), i)) return;
        _eingabe.FuellstandBezug = (ZapfprofilFuellstandbezug)i; Geaendert();
    }

    // Übernahme der Ladeleistung: der Ermittlungsvorschlag wird als manuelle
    // Vorgabe übertragen.
    private void LadeVorschlagUebernehmen(double? vorschlag)
    {
        if (vorschlag is not { } v) return;
        // Storing the proposal alone would have no effect while automatic mode is on, so the mode
        // is switched to manual as well.
        _eingabe.LadeManuellKw = v;
        _eingabe.LadeAuto = false;
        Geaendert();
    }

    private void StochastischSetzen(bool an)
    {
        // An unchanged value returns early to avoid a needless recalculation.
        if (_eingabe.Stochastisch == an) return;
        _eingabe.Stochastisch = an;
        // Without stochastics the realisation count no longer applies, so its field error is
        // dropped.
        if (!an) _fehlfelder.Remove(Texte.LabelRealisierungen);
        Geaendert();
    }

    private void PerzentilSetzen(int? id)
    {
        // Only percentiles offered in `Daten.Perzentile` are accepted, and only when they differ
        // from the current one.
        if (id is not { } i || !Daten.Perzentile.Contains(i) || _eingabe.Perzentil == i) return;
        _eingabe.Perzentil = i;
        Geaendert();
    }

    // Anzahl der Realisierungen der Auslegungsrechnung.
    private void RealisierungenSetzen(int? wert)
    {
        if (wert == _eingabe.RealisierungenAuslegung) return;
        _eingabe.RealisierungenAuslegung = wert;
        Geaendert();
    }

    private void FehlerZustandMelden((string Feld, bool HatFehler) f)
    {
        // Fields with errors are collected by label; clearing an error removes the label again.
        if (f.HatFehler) _fehlfelder.Add(f.Feld);
        else _fehlfelder.Remove(f.Feld);
    }

    private void UebergabeGesperrt() => _hinweis = Texte.GrundUebergeben;

    private async Task Uebergabe()
    {
        if (Uebergeben == null) return;
        _hinweis = "";
        // A copy of the input is handed over; a null message means success and triggers
        // `UebergabeBereit`, while any text is shown as the hint.
        var meldung = await Uebergeben(_eingabe.Kopie());
        _hinweis = meldung ?? "";
        if (meldung == null) await UebergabeBereit.InvokeAsync();
    }

    private void KonstruktorOeffnen()
    {
        _hinweis = "";
        _konstruktorOffen = true;
    }

    private void KonstruktorFertig(ZapfprofilBedarfstagDaten tag)
    {
        // The constructor is always closed; a null day means it was cancelled, and the input stays
        // untouched.
        _konstruktorOffen = false;
        if (tag == null) return;
        // Der Konstruktor bewertet frisch, nicht die alten Bezugsmengen.
        _eingabe.Entwurf = tag.Kopie();
        _eingabe.Konstruktorzeilen = tag.Konstruktorzeilen.Select(z => z.Kopie()).ToList();
        _eingabe.KonstruktorBezugsart = null;
        _eingabe.KonstruktorBezugsmenge = null;
        _eingabe.KonstruktorBezugHinweis = "";
        // As with choice -4, the source becomes `Konstruktor` with no day id.
        _eingabe.Quelle = ZapfprofilBedarfstagquelle.Konstruktor;
        _eingabe.IdBedarfstag = null;
        Geaendert();
    }

    // Eine Eingabeänderung: das alte Ergebnis verfällt; neu wird nach einem Moment
    // der Ruhe gerechnet (NORM_APP_ZAPFPROFIL.md §18.5), und der Konstruktor öffnet
    // danach nur, wenn das neue Ergebnis keine Zeitsätze hat.
    private void Geaendert()
    {
        // The old result is marked stale and the old run and debounce are cancelled before
        // anything is scheduled, so only the latest edit leads to a calculation.
        _hinweis = "";
        _aktuell = false;
        LaufVerwerfen();
        EntprellungAbbrechen();
        // Without `Rechnen` nothing is computed, even if `StochastischRechnen` is set.
        if (Rechnen == null) return;
        if (EntprellungMs <= 0)
        {
            Neurechnen();
            return;
        }
        var quelle = new CancellationTokenSource();
        _entprellung = quelle;
        // The task is not awaited; cancellation and disposal are caught inside it.
        EntprellungAbwarten(quelle);
    }

    private async Task EntprellungAbwarten(CancellationTokenSource quelle)
    {
        try
        {
            await Task.Delay(EntprellungMs, quelle.Token);
            // The source is checked again after the delay and inside `InvokeAsync`, because a
            // newer edit can cancel it between those points.
            if (quelle.IsCancellationRequested) return;
            await InvokeAsync(() =>
            {
                if (quelle.IsCancellationRequested) return;
                Neurechnen();
                StateHasChanged();
            });
        }
        catch (OperationCanceledException) { }
        catch (ObjectDisposedException) { }
    }

    private void EntprellungAbbrechen()
    {
        var alt = _entprellung;
        // The field is cleared first, then the old source is cancelled before it is disposed, so
        // its pending delay ends.
        _entprellung = null;
        if (alt == null) return;
        try { alt.Cancel(); } catch (ObjectDisposedException) { }
        alt.Dispose();
    }

    private void Neurechnen(bool konstruktorFolgen = true)
    {
        // Mit Stochastik läuft die Rechnung im Hintergrund.
        if (_eingabe.Stochastisch && StochastischRechnen != null)
        {
            EnsembleStarten(konstruktorFolgen);
            return;
        }

        // A still-running background run is discarded before the synchronous result replaces it.
        LaufVerwerfen();
        DeterministischRechnen(konstruktorFolgen);
    }

    // Deterministische Variante: durchgereichte Kopie, jedoch vorsichtshalber
    // ohne Stochastik (die bliebe sonst das stille Rückfallverhalten).
    private void DeterministischRechnen(bool konstruktorFolgen)
    {
        if (Rechnen == null) return;
        var kopie = _eingabe.Kopie();
        // The copy is forced to deterministic, so `Rechnen` never receives the stochastic flag.
        kopie.Stochastisch = false;
        ErgebnisSetzen(Rechnen(kopie), konstruktorFolgen);
    }

    private void ErgebnisSetzen(ZapfprofilAuslegungDaten neu, bool konstruktorFolgen)
    {
        var vorher = _ergebnis;
        _ergebnis = neu;
        // The result counts as current only when one was returned.
        _aktuell = neu != null;
        // Passing the previous result lets `KonstruktorFaellig` react only to the transition.
        if (konstruktorFolgen && KonstruktorFaellig(vorher, neu))
            _konstruktorOffen = true;
    }

    // Die POINT-Lauffolge. Wird der Hintergrundlauf abgebrochen, läuft die
    // deterministische Rechnung mit einem Hinweis.
    private void EnsembleStarten(bool konstruktorFolgen)
    {
        LaufVerwerfen();
        var lauf = new CancellationTokenSource();
        _lauf = lauf;
        _aktuell = false;
        // The input is copied now, so later edits cannot change a run already in flight; the task
        // is not awaited.
        EnsembleLaufen(lauf, _eingabe.Kopie(), konstruktorFolgen);
    }

    private async Task EnsembleLaufen(CancellationTokenSource quelle, ZapfprofilAuslegungEingabeDaten kopie, bool konstruktorFolgen)
    {
        ZapfprofilAuslegungDaten ergebnis = null;
        var abgebrochen = false;
        try
        {
            ergebnis = await StochastischRechnen(kopie, quelle.Token);
        }
        catch (OperationCanceledException)
        {
            // Cancellation is recorded separately; any other exception becomes an aborted result
            // that carries its message for the status bar.
            abgebrochen = true;
        }
        catch (Exception e)
        {
            ergebnis = new ZapfprofilAuslegungDaten
            {
                Zustand = ZapfprofilAuslegungZustand.Abgebrochen,
                Grund = e.Message,
                Status = Format(Texte.StatusOhne, e.Message),
            };
        }
        try
        {
            var aktuell = false;
            await InvokeAsync(() =>
            {
                // A run replaced or discarded via `_lauf` leaves its result unused and sends no
                // notification.
                if (!ReferenceEquals(_lauf, quelle)) return;
                aktuell = true;
                _lauf = null;
                if (abgebrochen) EnsembleAbgebrochen();
                else ErgebnisSetzen(ergebnis, konstruktorFolgen);
                StateHasChanged();
            });
            // Only the current run notifies; the callback gets null after a cancellation and the
            // result otherwise.
            if (aktuell && LastspitzenGerechnet.HasDelegate)
                await InvokeAsync(() => LastspitzenGerechnet.InvokeAsync(abgebrochen ? null : ergebnis));
        }
        catch (ObjectDisposedException) { }
        finally
        {
            // Each run disposes its own source in every case, which is why `LaufVerwerfen` only
            // cancels.
            quelle.Dispose();
        }
    }

    // Abbrechen löst aus; das Ergebnis sortiert der Lauf wie gewohnt ein.
    private void EnsembleAbbrechen()
    {
        // `_lauf` is left set, so the run still passes its identity check and ends in
        // `EnsembleAbgebrochen`.
        try { _lauf?.Cancel(); } catch (ObjectDisposedException) { }
    }

    // Nach dem Abbruch: Stochastik aus und deterministisch nachrechnen, ohne den
    // Konstruktor von selbst zu öffnen.
    private void EnsembleAbgebrochen()
    {
        // Stochastics stay off afterwards, so later edits also compute deterministically until it
        // is switched on again.
        _eingabe.Stochastisch = false;
        _fehlfelder.Remove(Texte.LabelRealisierungen);
        // False keeps the constructor from opening after an abort.
        DeterministischRechnen(false);
        _hinweis = Texte.HinweisEnsembleAbgebrochen;
    }

    private void LaufVerwerfen()
    {
        var alt = _lauf;
        _lauf = null;
        if (alt == null) return;
        // No dispose here; the run releases its source in its own `finally` block.
        try { alt.Cancel(); } catch (ObjectDisposedException) { }
    }

    // Der Hinweis nach §18.5: gefragt wird einmalig, wenn die neue Rechnung als
    // erste ein Ergebnis ohne Zeitsatz hat.
    private bool KonstruktorFaellig(ZapfprofilAuslegungDaten vorher, ZapfprofilAuslegungDaten neu) =>
        Konstruieren != null && OhneTag(neu) && !OhneTag(vorher);

    /// <summary>
    /// A null result counts as having all time records.
    /// </summary>
    private static bool OhneTag(ZapfprofilAuslegungDaten d) =>
        d != null && d.Gruppen.Any(g => g.KonstruktorOeffnen);
}
