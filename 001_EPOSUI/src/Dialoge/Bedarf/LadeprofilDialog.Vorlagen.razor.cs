/*
 * Handles the template, saving, closing and AI-mask parts of the charging-profile dialog, all
 * working on the one edited record `_satz`. Templates come from the `Vorlagen` callback and are
 * cached in `_vorlagen` until a save-as-template clears that cache. A chosen template either
 * replaces the whole record, keeping its identity, designation and calendar fields, or replaces
 * only the standing times after a confirmation question. `Schreiben` runs the checks, blocks on a
 * lock reason or a missing name, hands the record to `Speichern` and updates the id and change
 * state on success. The AI mask reads and writes the record through a cached view of named getters
 * and setters, and nearly all of its writes go through `Aendern`.
 */
using System.Collections.Concurrent;
using EPOS.UI.Dienste;
using KiKern;
using WindowsFormsApplication1;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using SpeicherEngine;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Dialog des Ladeprofils. Die Berechnung und das Speichern macht der Aufrufer — der Dialog prüft, meldet die
/// Befunde, übernimmt Vorlagen und fragt vor dem Ersetzen der Standzeiten durch eine Vorlage.</summary>
public partial class LadeprofilDialog : ComponentBase, IDisposable
{
    /// <summary>Titelleiste mit Schließen anzeigen.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Hilfekapitel, das die Hilfeschaltfläche aufruft.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Ladeprofil.btn_Help";

    /// <summary>
    /// The record being edited; `VorlageUebernehmen` replaces it with a new instance, and
    /// `Schreiben` writes the id returned by the caller back into it.
    /// </summary>
    private LadeprofilSatz _satz = new();
    /// <summary>
    /// Current check findings; they are returned unchanged when there is no `Speichern` callback.
    /// </summary>
    private IReadOnlyList<Ladepruefbefund> _befunde = [];
    /// <summary>
    /// Selected tab key; `Schreiben` switches it back to "FAHRZEUGE" when the designation is
    /// missing.
    /// </summary>
    private string _reiter = "FAHRZEUGE";
    private string _meldung = "";
    /// <summary>
    /// Name typed for save-as-template; it is trimmed only when saved.
    /// </summary>
    private string _vorlageName = "";
    /// <summary>
    /// Confirmation text for replacing standing times; a non-empty value is the pending question,
    /// and the answer handler clears it.
    /// </summary>
    private string _standFrage = "";

    /// <summary>
    /// 96 quarter-hour slots of one day: Wert is minutes since midnight and Text is "hh:mm", e.g. v
    /// = 37 gives 555 and "09:15". The AI view finds a slot by minute / 15.
    /// </summary>
    private static readonly IReadOnlyList<(int Wert, string Text)> Zeiten =
        Enumerable.Range(0, 96).Select(v => (v * 15,
            (v / 4).ToString("00", System.Globalization.CultureInfo.InvariantCulture) + ":"
            + (v % 4 * 15).ToString("00", System.Globalization.CultureInfo.InvariantCulture))).ToList();

    /// <summary>
    /// Start hours run from 0 to 23, while the end hours below run from 1 to 24, so a window can
    /// end at "24:00".
    /// </summary>
    private static readonly IReadOnlyList<(int Wert, string Text)> StundenVon =
        Enumerable.Range(0, 24).Select(h => (h, h.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + ":00")).ToList();

    private static readonly IReadOnlyList<(int Wert, string Text)> StundenBis =
        Enumerable.Range(1, 24).Select(h => (h, h.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + ":00")).ToList();

    /// <summary>Die Punkte der Wochengang-Linie: je Wert `Index,Höhe`, die Höhe auf den größten Wert bezogen.</summary>
    private string Wochengangpunkte
    {
        get
        {
            // A missing preview gives an empty series and so an empty point string.
            var reihe = _vorschau?.WochengangKw ?? [];
            var max = reihe.Count > 0 ? reihe.Max() : 0;
            // A maximum that is not greater than zero, including the empty series, becomes 1,
            // which keeps the division below defined.
            if (!(max > 0)) max = 1;
            // Height is 100 − w/max·95, so the peak sits at 5 and zero at 100; e.g. max 40 and w
            // 20 give 52.5. Points are formatted invariantly so that decimals use a dot.
            return string.Join(" ", reihe.Select((w, i) => i.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                           + "," + (100 - ((double)w / max) * 95).ToString("0.##",
                                                               System.Globalization.CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>
    /// Formats with group separators and the given number of decimals in the user's current
    /// culture.
    /// </summary>
    private static string Zahl(double w, int stellen)
        => w.ToString("N" + stellen, System.Globalization.CultureInfo.CurrentCulture);

    /// <summary>
    /// Calls the `Vorlagen` callback only while the cache is null; a missing callback caches an
    /// empty list too.
    /// </summary>
    private IReadOnlyList<LadeVorlage> VorlagenListe => _vorlagen ??= Vorlagen?.Invoke() ?? [];

    private IReadOnlyList<(int Wert, string Text)> VorlagenEintraege =>
        VorlagenListe.Select(v => (v.Id, v.Name)).ToList();

    /// <summary>Die Werte der gewählten Vorlage übernehmen — Zuordnung, Bezeichnung, Beschreibung und Kalender bleiben die
    /// des Satzes. Die Höchstleistung greift nur, wenn sie mitgegeben wurde.</summary>
    private void VorlageUebernehmen()
    {
        // An id that matches no template leaves the record untouched and shows no message.
        var vorlage = VorlagenListe.FirstOrDefault(x => x.Id == _vorlageId);
        if (vorlage is null) return;
        // Works on a copy so that later edits do not change the cached template.
        var neu = vorlage.Satz.Kopie();
        neu.IdStromverbraucher = _satz.IdStromverbraucher;
        neu.Katalog = _satz.Katalog;
        // An empty designation takes the template's name instead.
        neu.Bezeichnung = _satz.Bezeichnung.Length > 0 ? _satz.Bezeichnung : vorlage.Name;
        neu.Beschreibung = _satz.Beschreibung;
        neu.KalenderId = _satz.KalenderId;
        neu.KalenderName = _satz.KalenderName;
        neu.FeiertagWieSonntag = _satz.FeiertagWieSonntag;
        neu.FerienWieSonntag = _satz.FerienWieSonntag;
        // A null or non-positive override keeps the template's own maximum power.
        if (_vorlageLeistung is > 0)
            neu.LeistungMaxKw = _vorlageLeistung.Value;
        Aendern(() => _satz = neu);
        // The phase is derived again from the new minimum power, as `KiZahlSetzen` does when that
        // value changes.
        _phase = PhaseZu(_satz.LeistungMinKw);
        _vorlagenOffen = false;
        Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.LAD_MSG_VORLAGE_UEBERNOMMEN, vorlage.Name),
            Bausteine.WarnStufe.Hinweis);
    }

    /// <summary>Die Standzeiten-Vorlagen: solche, die Standzeiten liefern.</summary>
    private IReadOnlyList<LadeVorlage> StandzeitVorlagen =>
        VorlagenListe.Where(v => v.Satz.Standzeiten.Count > 0).ToList();

    private IReadOnlyList<(int Wert, string Text)> StandzeitVorlagenEintraege =>
        StandzeitVorlagen.Select(v => (v.Id, v.Name)).ToList();

    /// <summary>Als Vorlage speichern — öffnet oder schließt die Namenseingabe, vorbelegt mit der Bezeichnung. Den Namen
    /// schreibt der Aufrufer in die Vorlagenliste.</summary>
    private void AlsVorlageOeffnen()
    {
        // Toggles the name input and closes the standing-times template panel.
        _alsVorlageOffen = !_alsVorlageOffen;
        _standVorlageOffen = false;
        // Prefills only an empty name, so a name typed before closing the input survives reopening
        // it.
        if (_alsVorlageOffen && _vorlageName.Length == 0)
            _vorlageName = _satz.Bezeichnung ?? "";
    }

    private void AlsVorlageSpeichern()
    {
        // With no callback or a blank name nothing happens and no message appears.
        if (VorlageSpeichern is null || string.IsNullOrWhiteSpace(_vorlageName)) return;
        var name = _vorlageName.Trim();
        var ergebnis = VorlageSpeichern(_satz.Kopie(), name);
        if (!ergebnis.Ok)
        {
            // Shows the first error finding, otherwise the first finding of any kind, and
            // otherwise the generic resource text.
            var befund = ergebnis.Befunde.FirstOrDefault(b => b.Art == Ladebefundart.Fehler)
                         ?? ergebnis.Befunde.FirstOrDefault();
            Melden(befund?.Text ?? MyResource.Resource.LAD_MSG_ALS_VORLAGE_FEHLER, Bausteine.WarnStufe.Warnung);
            return;
        }
        // Clearing the cache makes the next `VorlagenListe` access call `Vorlagen` again and so
        // include the new template.
        _vorlagen = null;
        _alsVorlageOffen = false;
        Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.LAD_MSG_ALS_VORLAGE_GESPEICHERT, name),
            Bausteine.WarnStufe.Hinweis);
    }

    /// <summary>Die gewählte Standzeiten-Vorlage ersetzt die Standzeiten — vorher die Frage mit beiden Anzahlen und dem Namen,
    /// denn die eigenen gehen verloren.</summary>
    private void StandzeitenVorlageFragen()
    {
        // Builds the question from the current count, the template's count and its name, e.g. 3
        // own standing times against 5 from the template.
        var vorlage = StandzeitVorlagen.FirstOrDefault(x => x.Id == _standVorlageId);
        if (vorlage is null) return;
        _standFrage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.LAD_FRAGE_STANDZEITEN_ERSETZEN,
            _satz.Standzeiten.Count, vorlage.Satz.Standzeiten.Count, vorlage.Name);
    }

    private void StandzeitenVorlageBeantwortet(bool? ja)
    {
        // The question is cleared whatever the answer, even when the template can no longer be
        // found.
        _standFrage = "";
        var vorlage = StandzeitVorlagen.FirstOrDefault(x => x.Id == _standVorlageId);
        if (ja != true || vorlage is null) return;
        // Each standing time is copied, so later edits do not reach the template.
        Aendern(() => _satz.Standzeiten = vorlage.Satz.Standzeiten.Select(z => z.Kopie()).ToList());
        // The previously selected row no longer exists after the replacement.
        _zeile = null;
        _standVorlageOffen = false;
        Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture,
            MyResource.Resource.LAD_MSG_STANDZEITEN_UEBERNOMMEN, vorlage.Name), Bausteine.WarnStufe.Hinweis);
    }

    // ==========================================================
    // Speichern — Prüfung, Speichern und Meldung
    // ==========================================================

    private async Task<Ladespeicherdaten?> Schreiben()
    {
        // The checks run first so that `OkSperrgrund` reflects the current record.
        Pruefe();
        var sperrgrund = OkSperrgrund;
        if (sperrgrund is not null)
        {
            Melden(sperrgrund, Bausteine.WarnStufe.Warnung);
            return null;
        }
        // Only a new record (id ≤ 0) that is not from the catalogue needs a designation here.
        if (_satz.IdStromverbraucher <= 0 && !_satz.Katalog && string.IsNullOrWhiteSpace(_satz.Bezeichnung))
        {
            // Der Name gehört zu den Fahrzeugen — dort den Mangel zeigen.
            _reiter = "FAHRZEUGE";
            Melden(MyResource.Resource.LAD_MSG_BEZEICHNUNG_FEHLT, Bausteine.WarnStufe.Warnung);
            return null;
        }
        // Without a `Speichern` callback it reports success with the current findings and id,
        // without raising `Gespeichert`.
        if (Speichern is null) return new Ladespeicherdaten(true, _befunde, _satz.IdStromverbraucher, null, "");
        var ergebnis = Speichern(_satz);
        if (!ergebnis.Ok)
        {
            // Only an error finding feeds the message; otherwise an empty string is formatted in.
            var erstellt = ergebnis.Befunde.FirstOrDefault(b => b.Art == Ladebefundart.Fehler)?.Text ?? "";
            Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                MyResource.Resource.LAD_MSG_NICHT_GESPEICHERT, erstellt), Bausteine.WarnStufe.Warnung);
            _leiste?.Fehler();
            return null;
        }
        // A newly created record takes its id from the result, so the next save targets the same
        // consumer.
        _satz.IdStromverbraucher = ergebnis.IdStromverbraucher;
        _geaendert = false;
        // The current preview total becomes the new baseline for later comparisons.
        _summeEingabe = SummeDerVorschau();
        _leiste?.Gespeichert();
        // The event fires only after the id and change state have been updated.
        await Gespeichert.InvokeAsync(ergebnis);
        return ergebnis;
    }

    private async Task BeiSpeichern()
    {
        // Success shows a hint and the dialog stays open.
        if (await Schreiben() is not null)
            Melden(MyResource.Resource.LAD_MSG_GESPEICHERT, Bausteine.WarnStufe.Hinweis);
    }

    /// <summary>
    /// ok = false cancels; ok = true saves and closes only if the save succeeded, so a failed save
    /// keeps the dialog open.
    /// </summary>
    private async Task BeiErgebnis(bool ok)
    {
        if (!ok) { await Abbrechen(); return; }
        var ergebnis = await Schreiben();
        if (ergebnis is not null) await Geschlossen.InvokeAsync(ergebnis);
    }

    /// <summary>
    /// Closing with null tells the caller nothing was saved.
    /// </summary>
    private Task Abbrechen() => Geschlossen.InvokeAsync(null);

    private async Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape closes only when the title bar with its close button is shown.
        if (e.Key == "Escape" && TitelAnzeigen) await Abbrechen();
    }

    // ==========================================================
    // KI-Maske
    // ==========================================================

    /// <summary>Die Sicht der KI-Maske auf den Satz — unabhängig vom gewählten Reiter: die Bezeichnung, die Zahlen, die
    /// Schalter, der Lademodus, die Monatswerte und die Zeilen der Standzeiten und Leistungsgrenzfenster.</summary>
    private LadeprofilKiSicht KiSicht() => _kiSicht ??= new()
    {
        BezeichnungLesen = () => _satz.Bezeichnung,
        BezeichnungSetzen = w => { if (!BezeichnungFest) Aendern(() => _satz.Bezeichnung = w); },
        ZahlLesen = KiZahl, ZahlSetzen = KiZahlSetzen,
        SchalterLesen = n => n switch { "QuellePv" => _satz.QuellePv, "QuelleBhkw" => _satz.QuelleBhkw, _ => _satz.SpeicherErlaubt },
        SchalterSetzen = (n, w) =>
        {
            // Any name other than the two sources reads as `SpeicherErlaubt`, and that flag can
            // always be set. A source is set only if sources can be chosen, otherwise a hint
            // appears; an unknown name sets `QuelleBhkw`.
            if (n == "SpeicherErlaubt") Aendern(() => _satz.SpeicherErlaubt = w);
            else if (!QuellenWaehlbar) Melden(QuellenZeile, Bausteine.WarnStufe.Hinweis);
            else if (n == "QuellePv") Aendern(() => _satz.QuellePv = w);
            else Aendern(() => _satz.QuelleBhkw = w);
        },
        LademodusLesen = () => (int) _satz.Modus,
        LademodusSetzen = ModusWaehlen,
        LademodusEintraege = () => KiMaskenanmeldung.Eintraege(Modi, z => z.Wert, z => z.Text),
        MonatswerteLesen = () => _satz.Monatswerte.Select(w => (double?) w).ToArray(),
        MonatswerteSetzen = r => Aendern(() => { for (var m = 0; m < 12 && m < r.Length; m++) _satz.Monatswerte[m] = r[m] ?? _satz.Monatswerte[m]; }),
        JahressummeLesen = () => Zahl(SummeDerVorschau() ?? 0, 0),
        StandzeitenLesen = () => _satz.Standzeiten.Select((z, i) => new LadeStandzeitKiZeile
        {
            Kennzeichen = (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture),
            Ankunft = Tage[z.AnkunftTag - 1] + " " + Zeiten[z.AnkunftMinute / 15].Text,
            Abfahrt = Tage[z.AbfahrtTag - 1] + " " + Zeiten[z.AbfahrtMinute / 15].Text,
            FahrstreckeLesen = () => z.FahrstreckeKm,
            FahrstreckeSetzen = w => Aendern(() => z.FahrstreckeKm = w ?? 0),
        }).ToList(),
        GrenzfensterLesen = () => _satz.Leistungsgrenzen.Select((g, i) => new LadeGrenzfensterKiZeile
        {
            Kennzeichen = (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture),
            TagVon = TagText(g.TagVon), TagBis = TagText(g.TagBis),
            StundeVon = g.StundeVon.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + ":00",
            StundeBis = g.StundeBis.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + ":00",
            GrenzeLesen = () => g.GrenzeKw,
            GrenzeSetzen = w => Aendern(() => g.GrenzeKw = w ?? 0),
        }).ToList(),
    };

    /// <summary>Die Zahlen der KI-Maske nach ihrem Namen — ein unbekannter Name liest sich leer und lässt sich nicht setzen.</summary>
    private double? KiZahl(string n) => n switch
    {
        "Anzahl" => _satz.Anzahl,
        "Kapazitaet" => _satz.KapazitaetKwh,
        "Verbrauch" => _satz.VerbrauchKwhJe100Km,
        "LeistungMax" => _satz.LeistungMaxKw,
        "LeistungMin" => _satz.LeistungMinKw,
        "Wirkungsgrad" => _satz.Wirkungsgrad,
        "Leistungsgrenze" => _satz.LeistungsgrenzeKw,
        "PrognoseAbschlag" => _satz.PrognoseAbschlagProzent,
        "Sicherheitszeit" => _satz.SicherheitszeitH,
        "Reserve" => _satz.ReserveProzent,
        "Sofort" => _satz.SofortProzent,
        "Ziel" => _satz.ZielProzent,
        "Hoechst" => _satz.HoechstProzent,
        "Rang" => _satz.Rang,
        _ => null,
    };

    /// <summary>
    /// A null value becomes 0 for every field except `Leistungsgrenze`. An unknown name changes
    /// nothing but still passes through `Aendern`.
    /// </summary>
    private void KiZahlSetzen(string n, double? w) => Aendern(() =>
    {
        var d = w ?? 0;
        switch (n)
        {
            // Counts are rounded half to even, so 2.5 gives 2 and 3.5 gives 4.
            case "Anzahl": _satz.Anzahl = (int) Math.Round(d); break;
            case "Kapazitaet": _satz.KapazitaetKwh = d; break;
            case "Verbrauch": _satz.VerbrauchKwhJe100Km = d; break;
            case "LeistungMax": _satz.LeistungMaxKw = d; break;
            case "LeistungMin":
                _satz.LeistungMinKw = d;
                // Changing the minimum power also updates the phase selection.
                _phase = PhaseZu(d);
                break;
            case "Wirkungsgrad": _satz.Wirkungsgrad = d; break;
            // Keeps null, so the AI mask can clear the optional limit.
            case "Leistungsgrenze": _satz.LeistungsgrenzeKw = w; break;
            case "PrognoseAbschlag": _satz.PrognoseAbschlagProzent = d; break;
            case "Sicherheitszeit": _satz.SicherheitszeitH = d; break;
            case "Reserve": _satz.ReserveProzent = d; break;
            case "Sofort": _satz.SofortProzent = d; break;
            case "Ziel": _satz.ZielProzent = d; break;
            case "Hoechst": _satz.HoechstProzent = d; break;
            case "Rang": _satz.Rang = (int) Math.Round(d); break;
        }
    });

    /// <summary>
    /// Rerendering goes through `InvokeAsync`, so the hook can be called from outside the
    /// renderer's context.
    /// </summary>
    private KiMaskenhaken KiHaken() => new() { Auffrischen = () => InvokeAsync(StateHasChanged) };

    /// <summary>
    /// Releases the AI mask if one was created.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();
}
