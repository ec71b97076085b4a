using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using Char = System.Char;
using String = System.String;

namespace EPOS.UI.Dialoge.Bedarf;
public partial class GebaeudeDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Applies the climate region picked in `_klimaWahl`. If it equals the one already stored, the
    /// picker just closes without saving. `Speichern` returns null on success and a message
    /// otherwise. Any thrown message is treated the same way and kept in `_klimaMeldung`, so the
    /// picker stays open.
    /// </summary>
    private void KlimaregionUebernehmen()
    {
        var wahl = _klimaregion;
        if (wahl is null || _klimaWahl is not { } gewaehlt) return;
        if (gewaehlt == wahl.Gewaehlt)
        {
            KlimaregionFertig();
            return;
        }
        // While this flag is set, `BeiKontextwechsel` skips its reload, so a context change raised
        // by the save itself does not reread the demand sheet halfway through.
        _klimaSpeichert = true;
        string? meldung;
        try { meldung = wahl.Speichern(gewaehlt); }
        catch (Exception ex) when (ex is not OutOfMemoryException) { meldung = ex.Message; }
        finally { _klimaSpeichert = false; }
        if (meldung is not null)
        {
            _klimaMeldung = meldung;
            return;
        }
        // A missing name falls back to empty text, so the confirmation still formats.
        var bezeichnung = wahl.Eintraege.FirstOrDefault(e => e.Id == gewaehlt).Bezeichnung ?? "";
        // The picker closes before the refresh, and the confirmation comes only after the reloaded
        // data is in place.
        KlimaregionFertig();
        KlimaregionNachziehen();
        Melden(string.Format(Resource.MPB_KLIMA_GESPEICHERT, bezeichnung), WarnStufe.Hinweis, false);
    }

    /// <summary>
    /// Pulls fresh project values for the current row after a climate change. Only the
    /// "Konditionierung" entry is carried over, into a new dictionary built from the old one, so
    /// the old dictionary object is left unchanged. After that, the check view, the own row and the
    /// demand sheet are refreshed in turn.
    /// </summary>
    private void KlimaregionNachziehen()
    {
        if (_projektGaben is not null && _projektZeile is not null && ProjektGaben is not null)
        {
            try
            {
                var frisch = ProjektGaben(_projektZeile);
                if (frisch is not null && frisch.TryGetValue("Konditionierung", out var kond))
                    _projektGaben = new Dictionary<string, object>(_projektGaben)
                    {
                        ["Konditionierung"] = kond
                    };
            }
            catch (Exception ex) when (ex is not OutOfMemoryException)
            {
                // A failed reread only warns. The version bump and refreshes below still run.
                Melden(ex.Message, WarnStufe.Warnung, false);
            }
        }
        // Counter bumped whenever the model check may have changed. `ModellpruefungGeaendert`
        // bumps it the same way.
        _pruefFassung++;
        _modellpruefungsblatt?.Auffrischen();
        if (_modellpruefungZeile is { } eigene) ZeileAuffrischen?.Invoke(eigene);
        BedarfNeuLesen();
    }
    private void ModellpruefungGeaendert()
    {
        _pruefFassung++;
        if (_modellpruefungZeile is { } eigene) ZeileAuffrischen?.Invoke(eigene);
    }

    /// <summary>
    /// Runs only when a check row is bound and the `BedarfGaben` delegate is set.
    /// </summary>
    private void ModellpruefungSimulation()
    {
        if (_modellpruefungZeile is { } eigene && BedarfGaben is not null)
            SimulationEinesGebaeudes(eigene);
    }

    /// <summary>
    /// Returns null when the 3D view may open, otherwise the lock text. Outside the wizard and with
    /// `ProjektGaben` set, it is never locked. In the wizard, or without `ProjektGaben`, the view
    /// needs both `DateiNeuLesen` and a source for the check row.
    /// </summary>
    private string? ModellpruefungAnsichtSperre()
        => Wizard || ProjektGaben is null
           ? (DateiNeuLesen is null || QuelleVon(_modellpruefungZeile) is null
              ? Resource.MPB_SPERRE_ANSICHT
              : null)
           : null;

    /// <summary>
    /// Opens the reread view for the own row, coloured by the jump target. If `AnsichtImEditor`
    /// handles the jump in the editor, nothing else happens. A hull target is passed as
    /// "huelle.zonen" and every other target as empty text.
    /// </summary>
    private async Task ModellpruefungAnsicht(Pruefsprungziel ziel)
    {
        if (_modellpruefungZeile is not { } eigene || ModellpruefungAnsichtSperre() is not null) return;
        if (AnsichtImEditor(ziel == Pruefsprungziel.Huelle ? "huelle.zonen" : "")) return;
        // Selects the row first if it is not already selected, so the reread below works on the
        // check row.
        if (!ReferenceEquals(_gewaehlt, eigene)) ProjektzeileWaehlen(eigene, true);
        _neulesenFarbmodus = Farbmodusschluessel(ziel);
        // Group, check and surface presets are cleared so the view opens with only the colour mode
        // set.
        _neulesenGruppe = null;
        _neulesenPruefung = null;
        _neulesenFlaeche = null;
        await BeiNeuLesen();
    }

    public FehlbtAnsichtSprung? AnsichtFlaeche => _neulesenFlaeche;

    /// <summary>
    /// Like `ModellpruefungAnsicht`, but always in "randbedingung" colour mode, with the surface
    /// jump kept in `_neulesenFlaeche` for `AnsichtFlaeche` to expose.
    /// </summary>
    private async Task ModellpruefungFlaecheZeigen(FehlbtAnsichtSprung sprung)
    {
        if (_modellpruefungZeile is not { } eigene || ModellpruefungAnsichtSperre() is not null) return;
        if (AnsichtImEditor("huelle.luecke")) return;
        if (!ReferenceEquals(_gewaehlt, eigene)) ProjektzeileWaehlen(eigene, true);
        _neulesenFarbmodus = "randbedingung";
        _neulesenGruppe = null;
        _neulesenPruefung = null;
        _neulesenFlaeche = sprung;
        await BeiNeuLesen();
    }

    /// <summary>
    /// `Huelle` and any unlisted value fall to "zonen", so this switch never yields null.
    /// </summary>
    public static string? Farbmodusschluessel(Pruefsprungziel ziel) => ziel switch
    {
        Pruefsprungziel.Randbedingung => "randbedingung",
        Pruefsprungziel.Aufbau => "aufbau",
        Pruefsprungziel.Befund => "befund",
        _ => "zonen"
    };

    /// <summary>
    /// Clears all four view presets so a reread started from the row opens in its neutral state.
    /// </summary>
    private Task BeiNeuLesenAmSatz()
    {
        _neulesenFarbmodus = null;
        _neulesenGruppe = null;
        _neulesenPruefung = null;
        _neulesenFlaeche = null;
        return BeiNeuLesen();
    }
    public GebaeudeAnsichtPruefung? AnsichtPruefung => _neulesenPruefung;

    /// <summary>
    /// Unlike the other jumps, this neither needs a bound check row nor changes the selection. It
    /// only sets the group, and the check for that group is filled in later by the refresh paths.
    /// </summary>
    private async Task ModellpruefungAnsichtGruppe(Pruefgruppe gruppe)
    {
        if (ModellpruefungAnsichtSperre() is not null) return;
        if (AnsichtImEditor("")) return;
        _neulesenFarbmodus = null;
        _neulesenGruppe = gruppe;
        _neulesenPruefung = null;
        _neulesenFlaeche = null;
        await BeiNeuLesen();
    }

    /// <summary>
    /// Turns a group row into the view's check model. A null row, such as a group no longer
    /// present, gives no check.
    /// </summary>
    internal static GebaeudeAnsichtPruefung? PruefungAus(ModellpruefungGruppenzeile? zeile)
        => zeile is null ? null : new(zeile.Gruppe, zeile.Name, zeile.Befunde);

    /// <summary>
    /// Without an accept action or a shown check, a default callback is returned, which has no
    /// delegate.
    /// </summary>
    private EventCallback<ModellpruefungAuswahl> AnsichtUebernehmenWirt
        => _modellpruefung?.UebernehmenAuswahl is not null && _neulesenPruefung is not null
            ? EventCallback.Factory.Create<ModellpruefungAuswahl>(this,
                a => AnsichtVorschlaege(_modellpruefung.UebernehmenAuswahl, a))
            : default;

    private EventCallback<ModellpruefungAuswahl> AnsichtVerwerfenWirt
        => _modellpruefung?.VerwerfenAuswahl is not null && _neulesenPruefung is not null
            ? EventCallback.Factory.Create<ModellpruefungAuswahl>(this,
                a => AnsichtVorschlaege(_modellpruefung.VerwerfenAuswahl, a))
            : default;

    private EventCallback<Aufbauzuordnungsauftrag> AnsichtAufbauWirt
        => _neulesenStand?.AufbauZuordnen is not null
            ? EventCallback.Factory.Create<Aufbauzuordnungsauftrag>(this, AnsichtAufbauZuordnen)
            : default;

    /// <summary>
    /// Builds the missing-components path at most once per reread state, tracked by reference in
    /// `_fehlbtFuer`. A failed build is cached as null for that state, so the warning appears once
    /// and the build is not retried until `_neulesenStand` changes.
    /// </summary>
    private FehlendeBauteileWeg? AnsichtFehlbtWeg()
    {
        var neulesen = _neulesenStand;
        if (neulesen?.FehlendeBauteile is not { } bau) return null;
        if (!ReferenceEquals(_fehlbtFuer, neulesen))
        {
            _fehlbtFuer = neulesen;
            try { _fehlbtWeg = bau(); }
            catch (Exception ex) when (ex is not OutOfMemoryException)
            {
                _fehlbtWeg = null;
                Melden(ex.Message, WarnStufe.Warnung, false);
            }
        }
        return _fehlbtWeg;
    }

    /// <summary>
    /// Lookup and action are offered only when the reread state can build a missing-components
    /// path.
    /// </summary>
    private Func<string, int, FlaechensteckbriefDaten?>? AnsichtFlaecheSuchenWirt
        => _neulesenStand?.FehlendeBauteile is not null ? AnsichtFlaecheSuchen : null;
    private EventCallback<FlaechensteckbriefAuftrag> AnsichtFlaecheWirt
        => _neulesenStand?.FehlendeBauteile is not null
            ? EventCallback.Factory.Create<FlaechensteckbriefAuftrag>(this, AnsichtFlaecheAusfuehren)
            : default;

    private FlaechensteckbriefDaten? AnsichtFlaecheSuchen(string raum, int dreieck)
    {
        try
        {
            // The room's display name comes from the view data, and the room key is used when no
            // name is found.
            var raumName = _neulesenStand?.Ansicht?.Raum(raum)?.Name;
            return Flaechensteckbriefweg.Suchen(AnsichtFehlbtWeg(), raum, raumName ?? raum, dreieck);
        }
        catch (Exception ex) when (ex is not OutOfMemoryException)
        {
            Melden(ex.Message, WarnStufe.Warnung, false);
            return null;
        }
    }

    /// <summary>
    /// Runs a surface profile action. On success, `AnsichtNachEditor` rereads the view and the
    /// check, as after an edit.
    /// </summary>
    private void AnsichtFlaecheAusfuehren(FlaechensteckbriefAuftrag auftrag)
    {
        var weg = AnsichtFehlbtWeg();
        if (weg is null) return;
        FehlendeBauteileAusgang ausgang;
        try { ausgang = Flaechensteckbriefweg.Ausfuehren(weg, auftrag); }
        catch (Exception ex) when (ex is not OutOfMemoryException)
        {
            Melden(ex.Message, WarnStufe.Warnung, false);
            return;
        }
        if (ausgang.Meldung.Length > 0) Melden(ausgang.Meldung, ausgang.Ok ? WarnStufe.Hinweis : WarnStufe.Warnung, false);
        if (ausgang.Ok) AnsichtNachEditor();
    }

    private EventCallback AnsichtEditorWirt
        => _neulesenStand?.AnsichtNeuLesen is not null ? EventCallback.Factory.Create(this, AnsichtNachEditor) : default;

    /// <summary>
    /// Rereads the view data after an edit. A null result keeps the previous data. When a group is
    /// shown, the model check is run again and the shown check is replaced by that group's current
    /// row, or cleared if the group is gone.
    /// </summary>
    private void AnsichtNachEditor()
    {
        var stand = _neulesenStand;
        if (stand?.AnsichtNeuLesen is not { } wer) return;
        try
        {
            var daten = wer();
            if (daten is not null) stand.Ansicht = daten;
        }
        catch (Exception ex) when (ex is not OutOfMemoryException)
        {
            Melden(ex.Message, WarnStufe.Warnung, false);
        }
        if (_neulesenGruppe is { } gruppe)
            _neulesenPruefung = PruefungAus(_modellpruefung?.Pruefen()?.Gruppen
                .FirstOrDefault(g => g.Gruppe == gruppe));
        _modellpruefungsblatt?.Auffrischen();
        ModellpruefungGeaendert();
    }
    private void AnsichtAufbauZuordnen(Aufbauzuordnungsauftrag auftrag) => AufbauZuordnenIn(_neulesenStand, auftrag);

    /// <summary>
    /// Assigns a construction to the components behind the view's keys. Both `AufbauZuordnen` and
    /// `Ansicht` must be present, and unsaved zones in the project editor block the assignment.
    /// </summary>
    private void AufbauZuordnenIn(GebaeudeNeulesestand? neulesen, Aufbauzuordnungsauftrag auftrag)
    {
        if (neulesen is not { AufbauZuordnen: { } schalter, Ansicht: { } daten } stand) return;
        if (_projekteditor?.ZonenUngespeichert == true)
        {
            Melden(Resource.AUFZ_MSG_ZONEN_UNGESPEICHERT, WarnStufe.Warnung, false);
            return;
        }
        // Example: keys ["a","a","b"] with only "a"→7 known give ids [7] and `ohne` = 1. The
        // distinct ids keep duplicate keys from sending the same component twice.
        var ids = auftrag.Kennungen
            .Where(daten.BauteilIds.ContainsKey)
            .Select(k => daten.BauteilIds[k])
            .Distinct()
            .ToList();
        var ohne = auftrag.Kennungen
            .Distinct(StringComparer.Ordinal)
            .Count(k => !daten.BauteilIds.ContainsKey(k));
        // If no key maps to a project component, nothing is sent to `schalter`.
        if (ids.Count == 0)
        {
            Melden(Resource.AUFZ_MSG_OHNE_PROJEKTBAUTEIL, WarnStufe.Warnung, false);
            return;
        }
        var (ok, meldung) = schalter(ids, auftrag.IdAufbau);
        // On success, the count of unmatched keys is appended to whatever message the switch
        // returned, separated by a space.
        if (ok && ohne > 0)
            meldung = (meldung.Length > 0 ? meldung + " " : "")
                      + string.Format(CultureInfo.CurrentCulture, Resource.AUFZ_MSG_TEILS_OHNE_BAUTEIL, ohne);
        if (meldung.Length > 0) Melden(meldung, ok ? WarnStufe.Hinweis : WarnStufe.Warnung, false);
        if (!ok) return;
        // The view and the check are reread only after a successful assignment.
        if (stand.AnsichtNeuLesen is { } neu)
        {
            try
            {
                var frisch = neu();
                if (frisch is not null) stand.Ansicht = frisch;
            }
            catch (Exception ex) when (ex is not OutOfMemoryException)
            {
                Melden(ex.Message, WarnStufe.Warnung, false);
            }
        }
        if (_neulesenGruppe is { } gruppe)
            _neulesenPruefung = PruefungAus(_modellpruefung?.Pruefen()?.Gruppen
                .FirstOrDefault(g => g.Gruppe == gruppe));
        _modellpruefungsblatt?.Auffrischen();
        ModellpruefungGeaendert();
    }

    /// <summary>
    /// Applies an accept or reject action to the selection in the shown group. Afterwards the view
    /// is reread even when the action reports failure.
    /// </summary>
    private void AnsichtVorschlaege(Func<ModellpruefungAuswahl, ModellpruefungAusgang>? weg,
                                    ModellpruefungAuswahl auswahl)
    {
        if (weg is null || _neulesenGruppe is not { } gruppe) return;
        ModellpruefungAusgang ausgang;
        try { ausgang = weg(auswahl); }
        catch (Exception ex) when (ex is not OutOfMemoryException)
        {
            Melden(ex.Message, WarnStufe.Warnung, false);
            return;
        }
        if (ausgang.Meldung.Length > 0)
            Melden(ausgang.Meldung, ausgang.Ok ? WarnStufe.Hinweis : WarnStufe.Warnung, false);
        if (_neulesenStand is { AnsichtNeuLesen: { } neu })
        {
            try
            {
                var daten = neu();
                if (daten is not null) _neulesenStand.Ansicht = daten;
            }
            catch (Exception ex) when (ex is not OutOfMemoryException)
            {
                Melden(ex.Message, WarnStufe.Warnung, false);
            }
        }
        // A check state returned with the outcome is preferred. Otherwise the model is checked
        // again, and the shown check is rebuilt from the same group.
        var stand = ausgang.Stand ?? _modellpruefung?.Pruefen();
        _neulesenPruefung = PruefungAus(stand?.Gruppen.FirstOrDefault(g => g.Gruppe == gruppe));
        _modellpruefungsblatt?.Auffrischen();
        ModellpruefungGeaendert();
    }

    // --- Übergabe aus der Simulationsliste -----------------------------------

    /// <summary>
    ///     Schließt das Bearbeitungsblatt; eine zuvor offene Simulationsliste kehrt zurück.
    /// </summary>
    private void BedarfFertig()
    {
        // The row returns after closing only if the sheet was actually open and it had been
        // flagged before opening.
        _satzNachBlatt = _bedarfGaben is not null && _satzVorBlatt;
        _satzVorBlatt = false;
        _bedarfGaben = null;
        _bedarfZeile = null;
        // A simulation list that was open before the sheet was opened is restored.
        if (_listeVorBlatt is not null)
        {
            _simulationsliste = _listeVorBlatt;
            _listeVorBlatt = null;
        }
    }

    /// <summary>
    ///     Wächst, wenn das Bearbeitungsblatt neu vorbelegt wird.
    /// </summary>
    public int BedarfFassung => _bedarfFassung;

    /// <summary>
    /// Refills the open demand sheet from the current row. If no data comes back, the sheet closes.
    /// The message is shown only when the failure is not tied to the project file. On success,
    /// `_bedarfFassung` grows, which `BedarfFassung` exposes.
    /// </summary>
    private void BedarfNeuLesen()
    {
        if (_bedarfGaben is null || _bedarfZeile is not { } satz || BedarfGaben is null) return;
        IReadOnlyDictionary<string, object>? vor;
        string meldung;
        bool nachProjektdatei;
        try { vor = BedarfGabenFuer(satz, out meldung, out nachProjektdatei); }
        catch (Exception ex) when (ex is not OutOfMemoryException)
        {
            vor = null;
            meldung = ex.Message;
            nachProjektdatei = false;
        }
        if (vor is null)
        {
            BedarfFertig();
            if (!nachProjektdatei && meldung.Length > 0) Melden(meldung, WarnStufe.Warnung, false);
            return;
        }
        _bedarfGaben = vor;
        _bedarfFassung++;
    }

    private void BeiKontextwechsel()
    {
        // Skipped while a climate region is being saved or when no sheet is open.
        if (_klimaSpeichert || _bedarfGaben is null) return;
        // The reload goes through `InvokeAsync` onto the component's dispatcher and then
        // re-renders. The returned task is not awaited.
        _ = InvokeAsync(() =>
        {
            BedarfNeuLesen();
            StateHasChanged();
        });
    }

    // --- Katalogeinträge löschen ---------------------------------------------

    private void BeiKatalogLoeschen()
    {
        // Sorts the chosen catalog entries into deletable and spared ones. The catalog's own lock
        // reason is asked first and the assistant's only if that is empty. The first reason found
        // is the one reported.
        var ziele = KatalogZiele();
        if (ziele.Count == 0)
        {
            Melden(MeldungKeineWahl, WarnStufe.Warnung, true);
            return;
        }
        var tilgbar = new List<Katalogfilterzeile>();
        var verschont = new List<Katalogfilterzeile>();
        var gesperrt = "";
        foreach (var zeile in ziele)
        {
            var grund = KatalogLoeschsperre?.Invoke(zeile.Bezeichner) ?? "";
            if (grund.Length == 0) grund = AssistentLoeschsperre(zeile);
            if (grund.Length > 0)
            {
                verschont.Add(zeile);
                if (gesperrt.Length == 0) gesperrt = grund;
            }
            else tilgbar.Add(zeile);
        }
        if (tilgbar.Count == 0)
        {
            // For a lone selected entry, the catalog lock text is also stored in `_loeschsperre`.
            if (ziele.Count == 1 && ReferenceEquals(ziele[0], _katalogzeile))
                _loeschsperre = KatalogLoeschsperre?.Invoke(ziele[0].Bezeichner) ?? "";
            // A single entry blocked by the assistant is reported as a hint, anything else as a
            // warning.
            var darfIhn = ziele.Count == 1 && AssistentLoeschsperre(ziele[0]).Length > 0;
            Melden(gesperrt, darfIhn ? WarnStufe.Hinweis : WarnStufe.Warnung, true);
            return;
        }
        // Stages the deletable entries for the confirmation question. Their distinct non-empty
        // hints are joined into one line.
        _loeschziele = tilgbar;
        _loeschUebersprungen = verschont;
        _loeschhinweis = string.Join(" ", tilgbar
            .Select(k => KatalogLoeschhinweis?.Invoke(k.Bezeichner) ?? "")
            .Where(h => h.Length > 0)
            .Distinct());
        _meldung = "";
        _loeschfrage = true;
    }

    private void LoeschenBeantwortet(bool? antwort)
    {
        // Staged lists are cleared before the answer is checked, so a cancel or a repeated answer
        // cannot reuse them.
        _loeschfrage = false;
        var ziele = _loeschziele;
        _loeschziele = [];
        _loeschUebersprungen = [];
        if (antwort != true || KatalogLoeschen is null || ziele.Count == 0) return;
        var geloescht = 0;
        var gemeldet = "";
        foreach (var zeile in ziele)
        {
            var satz = zeile.Id;
            if (ListeSpeichern is not null)
            {
                // Before an entry goes, rows that still point at it without a project copy get
                // copies. If this fails on the first entry, the method stops with nothing deleted
                // and no reload.
                var gestrichen = Zeilen.Where(z => !z.HatProjektkopie && z.IdKatalog == satz).ToList();
                if (!KopienAnlegen(gestrichen, true))
                {
                    if (geloescht == 0) return;
                    // The copy failure is reported instead of the count deleted so far.
                    gemeldet = _meldung;
                    break;
                }
            }
            var bezeichner = zeile.Bezeichner;
            // When deletion fails without a reason, the entry's lock text is used, or the generic
            // failure text if there is none. The loop then continues with the next entry.
            if (!Katalogladung.Loeschen(() => KatalogLoeschen(bezeichner), bezeichner, out var grund))
            {
                if (grund.Length == 0)
                {
                    var knopf = KatalogLoeschsperre?.Invoke(bezeichner) ?? "";
                    if (ReferenceEquals(zeile, _katalogzeile)) _loeschsperre = knopf;
                    grund = knopf.Length > 0 ? knopf : MeldungLoeschFehler;
                }
                gemeldet = grund;
                continue;
            }
            geloescht++;
            // Rows that referred to the deleted entry lose their catalog link.
            foreach (var gemerkt in Zeilen)
                if (gemerkt.IdKatalog == satz) gemerkt.IdKatalog = null;
            if (ReferenceEquals(zeile, _katalogzeile)) { _katalogzeile = null; _katalogGewaehlt = ""; }
        }
        // Reached after the loop or the copy break. Any failure reported along the way replaces
        // the success count. With no failures, one deletion uses `MeldungGeloescht` and, for
        // example, three use `GEB_MSG_LOESCHEN_N` with 3.
        _loeschhinweis = "";
        KatalogKaestchenLeeren();
        KatalogLaden();
        if (gemeldet.Length > 0)
            Melden(gemeldet, WarnStufe.Warnung, true);
        else
            Melden(geloescht == 1 ? MeldungGeloescht
                : string.Format(CultureInfo.CurrentCulture, Resource.GEB_MSG_LOESCHEN_N, geloescht),
                   WarnStufe.Hinweis, true);
    }

    // --- Ausrichtung des Gebäudes --------------------------------------------

    /// <summary>
    ///     Liefert die Ausrichtung eines Satzes; <see langword="null" />: keine Ausrichtung verfügbar.
    /// </summary>
    [Parameter]
    public Func<GebaeudeProjektZeile, GebaeudeAusrichtungDaten?>? Ausrichtung { get; set; }

    /// <summary>
    ///     Dreht den Satz auf den angegebenen Winkel in Grad.
    /// </summary>
    [Parameter]
    public Func<GebaeudeProjektZeile, double, GebaeudeAusrichtungErgebnis>? AusrichtungAendern { get; set; }

    /// <summary>Offene Rückfrage zur Drehung; <see langword="null" />, wenn keine offen ist.</summary>
    public string? AusrichtungFrage => _ausrichtungFrage;

    /// <summary>
    /// Caches the orientation per `IdZ`, including null results, so `Ausrichtung` is called once
    /// per row until the entry is removed. Moving to another row drops the typed angle and any open
    /// question.
    /// </summary>
    private GebaeudeAusrichtungDaten? AusrichtungVon(GebaeudeProjektZeile z)
    {
        if (Ausrichtung is null) return null;
        if (_ausrichtungFuer != z.IdZ)
        {
            _ausrichtungFuer = z.IdZ;
            _ausrichtungWert = null;
            _ausrichtungFrage = null;
        }
        if (!_ausrichtungen.TryGetValue(z.IdZ, out var d))
        {
            d = Ausrichtung(z);
            _ausrichtungen[z.IdZ] = d;
        }
        return d;
    }

    private void BeiAusrichtungWert(double wert) => _ausrichtungWert = wert;

    /// <summary>Drehwinkel von alt nach neu, auf 0…360° gebracht und auf eine Nachkommastelle gerundet.</summary>
    private static double Drehung(double alt, double neu)
    {
        // Example: alt 350, neu 10 gives −340 % 360 = −340, plus 360 = 20, then 20 % 360 = 20.
        // Rounding can reach 360, as with alt 0 and neu 359.96, so that case becomes 0.
        var d = Math.Round(((neu - alt) % 360.0 + 360.0) % 360.0, 1, MidpointRounding.AwayFromZero);
        return d >= 360.0 ? 0.0 : d;
    }

    /// <summary>
    /// Asks for confirmation before rotating. Without a typed value, the target is the current
    /// angle, which gives a zero delta and only a hint.
    /// </summary>
    private void BeiAusrichtungAendern()
    {
        if (_gewaehlt is null || AusrichtungAendern is null
            || AusrichtungVon(_gewaehlt) is not { Aenderbar: true } d) return;
        var soll = _ausrichtungWert ?? d.PlanoberseiteGrad;
        var delta = Drehung(d.PlanoberseiteGrad, soll);
        if (delta == 0.0)
        {
            Melden(AusrichtungUnveraendertText, WarnStufe.Hinweis, false);
            return;
        }
        _ausrichtungFrage = string.Format(CultureInfo.CurrentCulture, AusrichtungFrageText, d.Bauteile,
                                          Zahlen.Anzeigetext(delta));
    }

    /// <summary>
    /// Clears the question first, then re-checks the row and its orientation before rotating.
    /// `AusrichtungAendern` receives the absolute target angle, not the delta.
    /// </summary>
    private void AusrichtungBeantwortet(bool? ja)
    {
        _ausrichtungFrage = null;
        if (ja != true || _gewaehlt is not { } z || AusrichtungAendern is null
            || AusrichtungVon(z) is not { Aenderbar: true } d) return;
        var r = AusrichtungAendern(z, _ausrichtungWert ?? d.PlanoberseiteGrad);
        Melden(r.Meldung, r.Ok ? WarnStufe.Hinweis : WarnStufe.Fehler, false);
        if (!r.Ok) return;
        // Marks the rotation when the remembered row is this one.
        if (_satzmerker is not null && ReferenceEquals(_satzmerker.Zeile, z))
            _ausrichtungGedreht = true;
        // The cached orientation, the typed angle and the reread state are dropped so the rotated
        // row is read afresh when it is selected again below.
        _ausrichtungen.Remove(z.IdZ);
        _ausrichtungWert = null;
        _neulesenStand = null;
        ZeileAuffrischen?.Invoke(z);
        ProjektzeileWaehlen(z, true);
    }
}
