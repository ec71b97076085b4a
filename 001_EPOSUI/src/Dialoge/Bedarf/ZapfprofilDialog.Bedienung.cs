using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Auslegungs-Dialog eines Zapfprofils (Arbeitsfenster 3). Der EPOS liefert die
/// Profilvorschau <see cref="Vorschau"/> (Arbeitsfenster 5), prüft sie bei der Übernahme
/// mit <see cref="Pruefen"/> (Arbeitsfenster 6) und legt den Ausgang ab (Arbeitsfenster 7)
/// — über <see cref="ProfilsatzVorschau"/>, <see cref="ProfilsatzKatalog"/> und
/// <see cref="ProfilsatzProjekt"/>.
///
/// Der Auslegungs-Dialog antwortet über <see cref="Geschlossen"/> mit dem Ergebnis:
/// dem Eingabeteil für „OK übernehmen" oder
/// <see langword="null"/> bei Abbrechen.
/// </summary>
public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    private void ZoneNeu()
    {
        // The first guess is one past the zone count, and it rises until no zone has that name.
        // With zones "1" and "3" (count 2), the guess 3 is taken, so the new zone gets 4. A text
        // without a number gives the same name again, which then stays taken twice.
        var nummer = _eingabe.Zonen.Count + 1;
        var name = Format(Texte.ZoneNameVorgabe, nummer);
        while (_eingabe.Zonen.Any(z => z.Name == name) && Format(Texte.ZoneNameVorgabe, nummer + 1) != name)
        {
            name = Format(Texte.ZoneNameVorgabe, ++nummer);
        }
        _eingabe.Zonen.Add(new ZapfprofilZoneDaten { Name = name, Angaben = new ZapfprofilZonenangabenDaten() });
        FehlfelderRaeumen(art => art.Zone);
        // The new zone is always last, so the selection jumps to it. This has to follow the Add.
        _wahl = _eingabe.Zonen.Count - 1;
        _fokusNutzungsart = true;
        PunktUeberholen();
        Geaendert(true);
    }

    private void ZoneDuplizieren()
    {
        var quelle = Gewaehlte;
        if (quelle == null) { return; }
        var kopie = quelle.Kopie();
        // Id 0 makes the copy a new zone. It must not share the source's identity.
        kopie.Id = 0;
        // The copy points back to the source's Id. If the source is itself unsaved (Id 0), it
        // points to the source's own template, so a chain of copies keeps the first template.
        kopie.IdVorlage = quelle.Id != 0 ? quelle.Id : quelle.IdVorlage;
        kopie.Name = Format(Texte.ZoneKopie, quelle.Name);
        // The copy goes directly below the source, and the selection moves onto it in the next
        // steps.
        _eingabe.Zonen.Insert(_wahl + 1, kopie);
        FehlfelderRaeumen(art => art.Zone);
        _wahl += 1;
        PunktUeberholen();
        Geaendert(true);
    }

    private void ZoneEntfernen()
    {
        if (Gewaehlte == null) { return; }
        // Per-column field errors refer to row positions. Inserting or removing a row shifts those
        // positions, so the errors are cleared.
        FehlfelderRaeumen(art => art.Zone);
        // Row errors are keyed by the zone object. The entry must be removed while the object can
        // still be read at _wahl, before RemoveAt.
        _zeilenfehler.Remove(_eingabe.Zonen[_wahl]);
        _eingabe.Zonen.RemoveAt(_wahl);
        // After removing the last row the selection moves up one. If no zones are left, it becomes
        // -1 and Gewaehlte is then expected to yield null.
        if (_wahl >= _eingabe.Zonen.Count) { _wahl = _eingabe.Zonen.Count - 1; }
        PunktUeberholen();
        Geaendert(true);
    }

    // ===== Tabellenzeilen (Arbeitsfenster 3) =====

    private void NameSetzen(string? name)
    {
        if (Gewaehlte is { } z) { ZonennameSetzen(z, name); }
    }

    private void ZeileNutzungsartSetzen(int index, int? id)
    {
        if (index < 0 || index >= _eingabe.Zonen.Count) { return; }
        ZeileMarkieren(index);
        ZonenNutzungsartSetzen(_eingabe.Zonen[index], id);
    }

    private void ZeileBezugsmengeSetzen(int index, double? wert)
    {
        if (index < 0 || index >= _eingabe.Zonen.Count) { return; }
        ZeileMarkieren(index);
        ZonenBezugsmengeSetzen(_eingabe.Zonen[index], wert);
    }

    private void ZeileNiveauSetzen(int index, int? id)
    {
        if (index < 0 || index >= _eingabe.Zonen.Count) { return; }
        ZeileMarkieren(index);
        ZonenNiveauSetzen(_eingabe.Zonen[index], id);
    }

    /// <summary>Wer eine Zeile anfasst, markiert sie — die untere Tafel folgt der Auswahl (Weitertastung 8).</summary>
    private void ZeileMarkieren(int index)
    {
        if (index != _wahl) { ZoneWaehlen(index); }
    }

    private void ZeilenfeldMelden(ZapfprofilZoneDaten z, bool fehlerhaft)
    {
        if (fehlerhaft) { _zeilenfehler.Add(z); }
        else { _zeilenfehler.Remove(z); }
    }

    /// <summary>Das Format der Fehlfelder nennt die Zeile des Bereichs (Selbstversuch 7).</summary>
    private string BereichFeld(string spalte, int index) =>
        Format(Texte.FeldBereich, spalte, index + 1);

    /// <summary>Die Kennzeile unter der Eingabezeile (Weitertastung 8) — Anteil, Rechenweg.</summary>
    private string Bereichkennzeile(int index) =>
        Texte.SpalteAnteil + " " + Zonenanteil(index)
        + " · " + Texte.SpalteRechenweg + " " + Zonenrechenweg(index);

    private void NutzungsartSetzen(int? id)
    {
        if (Gewaehlte is { } z) { ZonenNutzungsartSetzen(z, id); }
    }

    private void BezugsmengeSetzen(double? wert)
    {
        if (Gewaehlte is { } z) { ZonenBezugsmengeSetzen(z, wert); }
    }

    private void NiveauSetzen(int? id)
    {
        if (Gewaehlte is { } z) { ZonenNiveauSetzen(z, id); }
    }

    private void ZonennameSetzen(ZapfprofilZoneDaten z, string? name)
    {
        z.Name = name ?? "";
        Geaendert(false);
    }

    private void ZonenNutzungsartSetzen(ZapfprofilZoneDaten z, int? id)
    {
        // The old value is compared before it is overwritten, so the point is only discarded on a
        // real change. Null counts as 0.
        if (z.IdNutzungsart != (id ?? 0)) { PunktUeberholen(); }
        z.IdNutzungsart = id ?? 0;
        Geaendert(false);
    }

    private void ZonenBezugsmengeSetzen(ZapfprofilZoneDaten z, double? wert)
    {
        // Nullable comparison: going from null to a value, or back, also counts as a change.
        if (z.Bezugsmenge != wert) { PunktUeberholen(); }
        z.Bezugsmenge = wert;
        Geaendert(false);
    }

    private void ZonenNiveauSetzen(ZapfprofilZoneDaten z, int? id)
    {
        // An id that is null or not a defined level is ignored completely. Nothing changes and
        // Geaendert is not called.
        if (id.HasValue && Enum.IsDefined(typeof(ZapfprofilNiveau), id.Value))
        {
            if (z.Niveau != (ZapfprofilNiveau)id.Value) { PunktUeberholen(); }
            z.Niveau = (ZapfprofilNiveau)id.Value;
            Geaendert(false);
        }
    }

    /// <summary>
    /// Der gezeichnete Punkt gilt, bis die Eingabe ihn überholt; ohne Auslegung sagt es die Datenlage.
    /// </summary>
    private bool PunktVorhanden => !_eingabe.PunktUeberholt &&
        (_eingabe.Auslegung is not { } a ? Daten.MitPunkt : a.PunktVolumenL.HasValue || a.PunktLeistungKw.HasValue);

    private void PunktUeberholen()
    {
        // Discarding happens at most once. Once the point is gone or marked superseded, later
        // edits do nothing here.
        if (!PunktVorhanden) { return; }
        if (_eingabe.Auslegung is { } a)
        {
            // With a design present, the stored point values are cleared as well. Without one,
            // only the flag records that the data point no longer applies.
            a.PunktVolumenL = null;
            a.PunktLeistungKw = null;
        }
        _eingabe.PunktUeberholt = true;
    }

    private void AnsichtWaehlen(int? id) => _ansicht = id ?? 0;

    /// <summary>
    /// Every edit invalidates messages, the preview, the annual series, the comparison and the
    /// calibration run. Only structural changes (add, copy, remove) also reset the chosen view.
    /// </summary>
    private void Geaendert(bool ansichtZuruecksetzen = false)
    {
        _okMeldung = "";
        _okKennung = null;
        _hinweis = "";
        _editorStatus = "";
        _kalibrierstatus = "";
        _vorschauAktuell = false;
        _ladehilfeAktuell = false;
        JahresreiheVerwerfen();
        VergleichVeralten();
        KalibrierLaufVerwerfen();
        if (ansichtZuruecksetzen) { _ansicht = 0; }
        VorschauEntprellen();
    }

    /// <summary>
    /// Die Aktualisierung beim Schreiben rechnet erst, wenn die Eingabe ein kurzes Stück
    /// stillsteht; ohne Wartezeit rechnet sie sofort.
    /// </summary>
    private void VorschauEntprellen()
    {
        // Any pending timer is cancelled first, so only the last keystroke in a burst leads to a
        // calculation.
        EntprellungAbbrechen();
        // Without a preview delegate nothing is scheduled. The earlier cancel still applies.
        if (Vorschau == null) { return; }
        if (EntprellungMs <= 0)
        {
            VorschauRechnen();
            return;
        }
        // Each wait gets its own source. The waiting task checks that source, not the field, so a
        // newer timer cannot revive an old one.
        var quelle = new CancellationTokenSource();
        _entprellung = quelle;
        _ = EntprellungAbwarten(quelle);
    }

    private async Task EntprellungAbwarten(CancellationTokenSource quelle)
    {
        try
        {
            await Task.Delay(EntprellungMs, quelle.Token);
            // Cancellation can arrive after the delay ends but before the dispatcher runs the
            // callback. That is why the check is repeated inside InvokeAsync.
            if (quelle.IsCancellationRequested) { return; }
            await InvokeAsync(() =>
            {
                if (quelle.IsCancellationRequested) { return; }
                VorschauRechnen();
                StateHasChanged();
            });
        }
        catch (OperationCanceledException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }

    private void EntprellungAbbrechen()
    {
        var alt = _entprellung;
        // The field is cleared before the cancel, so a call nested inside Cancel finds nothing
        // left to dispose.
        _entprellung = null;
        if (alt == null) { return; }
        try
        {
            // The source may already be disposed by a concurrent path. Cancel then throws, and
            // that is ignored.
            alt.Cancel();
        }
        catch (ObjectDisposedException)
        {
        }
        alt.Dispose();
    }

    // ===== Ablegen (Arbeitsfenster 7) =====

    /// <summary>Eine Aktion des aufklappbaren weiteren Ablegen-Knopfs (Selbstversuch 24).</summary>
    public readonly record struct WeitereAktion(string Name, string FeldFolge, string Bezeichnung, bool Gesperrt, string? Grund, Action Ausfuehren);

    /// <summary>Die Aktionen des Knopfs.</summary>
    private IReadOnlyList<WeitereAktion> AblegenEintraege
    {
        get
        {
            var liste = new List<WeitereAktion>(2);
            if (ProfilsatzVorschau != null && ProfilsatzKatalog != null)
            {
                liste.Add(new WeitereAktion(
                    "katalog",
                    "epos-zapfprofil-ablegen-katalog",
                    Texte.KnopfProfilKatalog,
                    !AblageBereit,
                    AblageBereit ? null : AblageGrund,
                    () => AblageOeffnen(1)));
            }
            if (ProfilsatzVorschau != null && ProfilsatzProjekt != null)
            {
                liste.Add(new WeitereAktion(
                    "projekt",
                    "epos-zapfprofil-ablegen-projekt",
                    Texte.KnopfProfilProjekt,
                    !AblageBereit,
                    AblageBereit ? null : AblageGrund,
                    () => AblageOeffnen(2)));
            }
            return liste;
        }
    }

    /// <summary>
    /// The drop-down is only offered when both targets, catalogue and project, exist. A single
    /// action does not get a menu.
    /// </summary>
    private bool AblegenAngeboten => AblegenEintraege.Count >= 2;

    private void WeitereUmschalten()
    {
        // Opening always starts on the first entry. Focus only needs to follow when the list
        // opens.
        _weitereOffen = !_weitereOffen;
        _weitereAktiv = 0;
        _weitereFokusNoetig = _weitereOffen;
    }

    /// <summary>
    /// Schließt die Liste; <paramref name="fokusZurueck"/> nur bei Escape und beim Auswählen —
    /// ein anderer Knopf behält seinen Fokus (Szenenskizze V).
    /// </summary>
    private async Task WeitereSchliessen(bool fokusZurueck = false)
    {
        _weitereOffen = false;
        _weitereFokusNoetig = false;
        if (!fokusZurueck) { return; }
        // The button may no longer be rendered, or JS may be unavailable. Losing focus is accepted
        // in that case.
        try { await _weitereKnopf.FocusAsync(preventScroll: true); }
        catch (InvalidOperationException) { }
        catch (JSException) { }
    }

    private void WeitereWaehlen(WeitereAktion w)
    {
        _weitereOffen = false;
        _weitereFokusNoetig = false;
        w.Ausfuehren();
    }

    private async Task WeitereTaste(KeyboardEventArgs e)
    {
        var zahl = AblegenEintraege.Count;
        if (!_weitereOffen)
        {
            if (e.Key == "ArrowDown")
            {
                _weitereOffen = true;
                _weitereAktiv = 0;
                _weitereFokusNoetig = true;
            }
            return;
        }
        switch (e.Key)
        {
            case "Escape":
                await WeitereSchliessen(fokusZurueck: true);
                break;
            case "ArrowDown":
                // Arrow keys wrap around. With 2 entries, Up from 0 gives (0+2-1)%2 = 1, and Down
                // from 1 gives 0.
                _weitereAktiv = (_weitereAktiv + 1) % zahl;
                _weitereFokusNoetig = true;
                break;
            case "ArrowUp":
                _weitereAktiv = (_weitereAktiv + zahl - 1) % zahl;
                _weitereFokusNoetig = true;
                break;
            case "Home":
                _weitereAktiv = 0;
                _weitereFokusNoetig = true;
                break;
            case "End":
                _weitereAktiv = zahl - 1;
                _weitereFokusNoetig = true;
                break;
            // Tab closes the list without taking focus back, so the browser's own tab order
            // applies.
            case "Tab":
                _weitereOffen = false;
                _weitereFokusNoetig = false;
                break;
        }
    }

    /// <summary>Nach der Aktivierung per Tastatur zieht der Fokus mit (NACHWEIS 5).</summary>
    private async Task WeitereFokusNachziehen()
    {
        if (!_weitereFokusNoetig) { return; }
        // The flag is cleared before any await, so a re-render during the focus call does not
        // focus twice.
        _weitereFokusNoetig = false;
        var aktiv = _weitereAktiv;
        // References are only used while the list is open and the index lies within the rendered
        // buttons.
        if (!_weitereOffen || aktiv < 0 || aktiv >= _weitereRefs.Length)
        { return; }
        await WeitereModulMelden();
        try { await _weitereRefs[aktiv].FocusAsync(preventScroll: true); }
        catch (InvalidOperationException) { }
        catch (JSException) { }
    }

    /// <summary>Die geöffnete Liste meldet sich beim Menümodul; ein Fehler dabei bleibt ohne Folgen.</summary>
    private async Task WeitereModulMelden()
    {
        try
        {
            // The menu module is imported once and reused. Import or call failures are swallowed
            // because the menu works without it.
            _menueModul ??= await Js.InvokeAsync<IJSObjectReference>("import", MENUE_MODUL);
            if (_menueModul is not null)
            { await _menueModul.InvokeVoidAsync("geoeffnet", _weitereHuelle); }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>Der Ablegen-Knopf erscheint erst mit der Möglichkeit zu ablegen.</summary>
    private bool AblageAngeboten => ProfilsatzVorschau != null && (ProfilsatzKatalog != null || ProfilsatzProjekt != null);

    /// <summary>
    /// Row errors of zones that have since been removed must not block saving, so only errors of
    /// zones still present count.
    /// </summary>
    private bool AblageBereit =>
        _vorschau?.Zustand == ZapfprofilVorschauZustand.Gerechnet
        && _fehlfelder.Count == 0
        && !_zeilenfehler.Any(z => _eingabe.Zonen.Contains(z));

    /// <summary>Grund unter gesperrtem Ablegen — Fehleingabe oder kein Ergebnis.</summary>
    private string AblageGrund =>
        _vorschau?.Zustand == ZapfprofilVorschauZustand.Gerechnet
            ? Texte.ProfilGrundFehleingabe
            : Texte.ProfilGrundKeinErgebnis;

    /// <summary>Hinweis zum Weg der Eingabe im Ablegen-Dialog.</summary>
    private string AblageHinweisWeg =>
        Daten.Eingabe?.Weg == ZapfprofilWeg.Generator
            ? Texte.ProfilHinweisWegGenerator
            : Texte.ProfilHinweisWegBestand;

    private string AblageTitel => _ablage == 1 ? Texte.ProfilKatalogTitel : Texte.KnopfProfilProjekt;

    private void AblageOeffnen(int art)
    {
        _ablageMeldung = "";
        if (ProfilsatzVorschau == null) { return; }
        // Das Ablegen beruht auf der aktuellen Vorschau — eine veraltete rechnet
        // der EPOS vorher neu.
        if (AblageBereit && !_vorschauAktuell && Vorschau != null)
        {
            EntprellungAbbrechen();
            VorschauRechnen();
        }
        if (!AblageBereit)
        {
            _hinweis = AblageGrund;
            return;
        }
        _hinweis = "";
        var stand = ProfilsatzVorschau(_eingabe.Kopie(), true);
        // If the existing-data path reports circulation, the set is calculated again without the
        // circulation part.
        if (stand.BestandswegHatZirkulation)
        {
            // Auf dem Bestandsweg rechnet der EPOS ohne Zirkulationsteil.
            stand = ProfilsatzVorschau(_eingabe.Kopie(), false);
        }
        if (!stand.Gerechnet)
        {
            _hinweis = stand.Grund.Length > 0 ? stand.Grund : Texte.ProfilGrundKeinErgebnis;
            return;
        }
        _psVorschau = stand;
        _psZirkulation = stand.MitZirkulation;
        // Without a project name, the catalogue title is used. The type starts equal to the name,
        // so it follows later name edits.
        _psName = stand.NameProjekt.Length > 0 ? stand.NameProjekt : Texte.ProfilKatalogTitel;
        _psTyp = _psName;
        _psBeschreibung = stand.Beschreibung;
        _psFehler = "";
        _psFehlerKennung = null;
        _ablage = art;
    }

    /// <summary>Ein Typ, der noch dem Namen gleicht, zieht mit dem Namen mit; ist der Typ anders
    /// geworden, bleibt er stehen.</summary>
    private void AblageNameSetzen(string wert)
    {
        // A type that still equals the name follows each name change. Once edited, it stays as it
        // is.
        if (_psTyp == _psName) { _psTyp = wert; }
        _psName = wert;
    }

    private void AblageZirkulationSetzen(bool wert)
    {
        _psZirkulation = wert;
        if (ProfilsatzVorschau == null || _psVorschau == null) { return; }
        // Wer noch am vorgeschlagenen Text steht, bekommt den neuen mit der Umschaltung;
        // hat er selbst gewählt, bleibt seiner stehen.
        var nochAmVorgeschlagenen = _psBeschreibung == _psVorschau.Beschreibung;
        var stand = ProfilsatzVorschau(_eingabe.Kopie(), wert);
        // On failure the previous state and description stay in place, and the error appears in
        // the dialog.
        if (!stand.Gerechnet) { _psFehler = stand.Grund; _psFehlerKennung = stand.Kennung; return; }
        _psVorschau = stand;
        _psFehler = "";
        _psFehlerKennung = null;
        if (nochAmVorgeschlagenen) { _psBeschreibung = stand.Beschreibung; }
    }

    private void AblageSchliessen()
    {
        _ablage = 0;
        _psVorschau = null;
        _psFehler = "";
        _psFehlerKennung = null;
    }

    private void AblageKatalogSpeichern()
    {
        if (ProfilsatzKatalog == null) { return; }
        AblageErgebnis(ProfilsatzKatalog(_eingabe.Kopie(), _psName, _psTyp, _psBeschreibung, _psZirkulation));
    }

    private async Task AblageProjektHinzufuegen()
    {
        if (ProfilsatzProjekt == null) { return; }
        var ergebnis = ProfilsatzProjekt(_eingabe.Kopie(), _psZirkulation);
        AblageErgebnis(ergebnis);
        // The project row event fires only after a successful add.
        if (ergebnis.Erfolg)
        {
            await ProjektzeileAngelegt.InvokeAsync(ergebnis);
        }
    }

    private void AblageErgebnis(ZapfprofilProfilsatzErgebnis e)
    {
        // Misserfolg: eigenes Feld, der Dialog schließt nicht.
        if (!e.Erfolg) { _psFehler = e.Text; _psFehlerKennung = e.Kennung; return; }
        // On success the dialog closes first, then the result message is shown outside it.
        AblageSchliessen();
        _ablageMeldung = e.Text;
        _ablageKennung = e.Kennung;
    }

    private void VorschauRechnen()
    {
        if (Vorschau == null) { return; }
        _vorschau = Vorschau(_eingabe.Kopie());
        // A missing result does not count as current, so the next acceptance tries again.
        _vorschauAktuell = _vorschau != null;
        // The new result may have fewer views, so an index that no longer exists falls back to the
        // first view.
        if (_vorschau != null && _ansicht >= _vorschau.Ansichten.Count) { _ansicht = 0; }
        LadehilfeRechnen();
    }

    private async Task BeiErgebnis(bool ok)
    {
        if (!ok) { await Abbrechen(); return; }
        await OkUebernehmen();
    }

    public async Task<bool> OkUebernehmen()
    {
        // „OK übernehmen“ meint die angezeigte Vorschau (Selbstversuch 7).
        if (!_vorschauAktuell && Vorschau != null)
        {
            EntprellungAbbrechen();
            VorschauRechnen();
        }
        // Die wirksamen Mengen gehen vor der Prüfung in die Zonen.
        WirksameMengenUebernehmen();
        var befund = OkBefund();
        if (befund.Meldung.Length > 0)
        {
            _okMeldung = befund.Meldung;
            _okKennung = befund.Kennung;
            StateHasChanged();
            return false;
        }
        // No pending preview, series or calibration run may run after the dialog has answered.
        EntprellungAbbrechen();
        JahresreiheVerwerfen();
        KalibrierLaufVerwerfen();
        // The result is a copy, always marked with the generator path, whatever path the input
        // came from.
        var ergebnis = _eingabe.Kopie();
        ergebnis.Weg = ZapfprofilWeg.Generator;
        await Geschlossen.InvokeAsync(new ZapfprofilErgebnisDaten(ergebnis));
        return true;
    }

    /// <summary>
    /// Eine positive wirksame Menge ersetzt die Bezugsmenge der Zone.
    /// </summary>
    private void WirksameMengenUebernehmen()
    {
        // Only positive effective quantities replace the stored one. A zero or missing value
        // leaves the entered quantity unchanged.
        for (var i = 0; i < _eingabe.Zonen.Count; i++)
        {
            var z = _eingabe.Zonen[i];
            if (WirksameMenge(z, Nutzungsart(z.IdNutzungsart)) is { } wirksam and > 0)
            {
                z.Bezugsmenge = wirksam;
            }
        }
    }

    private Task Abbrechen()
    {
        EntprellungAbbrechen();
        JahresreiheVerwerfen();
        KalibrierLaufVerwerfen();
        return Geschlossen.InvokeAsync(null);
    }

    /// <summary>
    /// Escape first closes an open menu. Only with no sub-window, save dialog, question or
    /// suggestion open does it cancel the whole dialog.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) =>
        (e.Key == "Escape" && _weitereOffen) ? WeitereSchliessen(fokusZurueck: true)
        // Escape schließt den Dialog nicht, solange ein Unterfenster offen ist (SV 25).
        : (e.Key == "Escape" && _auslegungGaben == null && _tagesgangGaben == null
           && _kategorienGaben == null && _messreihenGaben == null && _typtagGaben == null
           && _ablage == 0 && _frageOffen == false && _vorschlag == null
        ) ? Abbrechen() : Task.CompletedTask;

    /// <summary>
    /// Der erste Befund vor der Übernahme: Eingabefehler vor den Fehlern der Auslegungsprüfung.
    /// Die Kennung liefert der EPOS mit.
    /// </summary>
    private (string Meldung, string? Kennung) OkBefund()
    {
        // Das Gedächtnis vergisst die aus der Zonierung gefallenen Zeilen.
        _zeilenfehler.RemoveWhere(z => !_eingabe.Zonen.Contains(z));
        // Eingabefehler schlagen Fachfehler (Selbstversuch 7 → 7).
        if (_fehlfelder.Count > 0 || _zeilenfehler.Count > 0)
        {
            // Row errors are listed with their 1-based row number, in table order, followed by the
            // field errors.
            var namen = _eingabe.Zonen
                .Select((z, i) => (z, i))
                .Where(p => _zeilenfehler.Contains(p.z))
                .Select(p => BereichFeld(Texte.LabelBezugsmenge, p.i));
            return (Format(Texte.MeldungFehleingabe, string.Join(", ", namen.Concat(_fehlfelder))),
                "ZPG_MSG_FEHLEINGABE");
        }
        // Without a check delegate no findings exist. Only findings of type error block
        // acceptance; warnings pass.
        var fehler = (Pruefen?.Invoke(_eingabe) ?? [])
            .Where(m => m.Art == ZapfprofilMeldungsart.Fehler)
            .ToList();
        // All error texts are joined with spaces, but only the first error's code is returned.
        return (fehler.Count == 0 ? "" : string.Join(" ", fehler.Select(m => m.Text)), fehler.FirstOrDefault()?.Kennung);
    }
}
