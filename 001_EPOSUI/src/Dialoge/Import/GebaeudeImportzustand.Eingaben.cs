/*
 * Handles the input events of the building import dialog. Most handlers return early while the
 * dialog is busy. They then change private state such as room overrides, hand-entered values, the
 * class choice or the project-file zoning, and usually finish with NeuZuordnen so the displayed
 * state is rebuilt. Zoning edits are recorded as GebaeudePlanschritt entries through Schritt or
 * Profilschritt, and a step of kind PROJEKTDATEI marks a plan built from a project file.
 * Acceptance runs through VormerkenIntern, which checks every blocker in turn, builds the result
 * with ErgebnisBauen, filters Pruefen for errors, builds the re-import mapping if one is pending
 * and then calls Uebernehmen. The KI hooks at the end read fields, list choices and report
 * blockers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using SpeicherEngine;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MRes = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Zustand der Gebäude-Importmaske: Gebäudewahl, Projektdatei und Zonierung, Handwerte,
/// Prüfung und Übernahme sowie die Anbindung an den KI-Maskenbeschreiber.
/// </summary>
public partial class GebaeudeImportzustand : ComponentBase, IDisposable
{
    /// <summary>
    /// Adds a REST step aimed at the key of the rule at Reststelle's position. It does nothing if
    /// there is no plan, the dialog is busy, nothing is left over or no rule position exists. When
    /// the profile assignment sets RestBildetNeu, the step goes through Profilschritt instead of
    /// Schritt.
    /// </summary>
    private void BeiRest(GebaeudeZonierungDaten zon)
    {
        GebaeudeZonenplanDaten plan = zon.Plan;
        if (plan == null || RestGesperrt(plan)) return;

        int? rest = Reststelle(zon);
        if (rest == null) return;

        int r = rest.Value;
        GebaeudePlanschritt schritt = new GebaeudePlanschritt(
            "REST", null, null, null, null, null, null,
            zon.Regeln[r].Schluessel);
        GebaeudeProfilzuordnungDaten pz = plan.Profilzuordnung;
        if (pz != null && pz.RestBildetNeu)
        {
            Profilschritt(schritt);
        }
        else
        {
            Schritt(schritt);
        }
    }

    /// <summary>
    /// Rest exists if any room is unassigned or the profile assignment still has open rooms; a
    /// missing Profilzuordnung counts as zero open rooms.
    /// </summary>
    private static bool RestVorhanden(GebaeudeZonenplanDaten plan)
    {
        return plan.NichtZugeordnet.Count > 0
            || (plan.Profilzuordnung?.OffeneRaeume ?? 0) > 0;
    }

    private bool RestGesperrt(GebaeudeZonenplanDaten plan)
    {
        return Beschaeftigt || !RestVorhanden(plan);
    }

    /// <summary>
    /// The busy text outranks the other two, so while work runs the title never reports whether a
    /// rest exists.
    /// </summary>
    private string RestTitel(GebaeudeZonenplanDaten plan)
    {
        if (Beschaeftigt) return Texte.PlanRestBeschaeftigt;
        return RestVorhanden(plan) ? Texte.PlanRestTitel : Texte.PlanRestLeer;
    }

    private void BeiUmbenennen(GebaeudePlanzoneDaten zone, ChangeEventArgs e)
    {
        // A null value becomes the empty string, and an unchanged name adds no step, so no-op
        // renames never enter _planschritte.
        string neu = e.Value?.ToString() ?? "";
        if (neu == zone.Name) return;
        Schritt(new GebaeudePlanschritt("UMBENENNEN", null, zone.Schluessel, null, neu, null));
    }

    private void BeiNutzung(GebaeudePlanzoneDaten zone, string wert)
    {
        // An empty choice maps to null, so clearing the usage of a zone that has none adds no
        // step.
        string? neu = string.IsNullOrEmpty(wert) ? null : wert;
        if (neu == zone.Nutzung) return;
        Schritt(new GebaeudePlanschritt("NUTZUNG", null, zone.Schluessel, null, null, neu));
    }

    private void RaumhakenSetzen(string raum, bool beheizt)
    {
        GebaeudeRaumzeileDaten? r = _stand?.Raeume.FirstOrDefault(
            z => string.Equals(z.Kennung, raum, StringComparison.Ordinal));
        // Only real deviations from the file are kept: setting a room back to its file value drops
        // the override. A room not found in _stand is always stored as an override.
        if (r != null && beheizt == r.BeheiztLautDatei) { _uebersteuert.Remove(raum); return; }
        _uebersteuert[raum] = beheizt;
    }

    private void BeiFilter(ref bool filter, bool wert)
    {
        // The ref parameter lets one handler serve all four filter flags; the list is recomputed
        // at once.
        filter = wert;
        FlaechenFiltern();
    }

    private void BeiFlaeche(string schluessel) => _flaecheGewaehlt = schluessel ?? "";
    private void BeiBauteil(string schluessel) => _bauteilGewaehlt = schluessel ?? "";

    /// <summary>
    /// Active filters combine with AND and inactive ones pass every row; for example, with
    /// _nurFehler and _nurOhneUWert set, only rows flagged both Fehler and OhneUWert remain.
    /// Without zoning data the list is empty.
    /// </summary>
    private void FlaechenFiltern()
    {
        IReadOnlyList<GebaeudeFlaechenzeileDaten> alle = _stand?.Zonierung?.Flaechen ?? Array.Empty<GebaeudeFlaechenzeileDaten>();
        _flaechenzeilen = alle
            .Where(f => (!_nurFehler || f.Fehler)
                     && (!_nurOhneGegenstueck || f.OhneGegenstueck)
                     && (!_nurOhneUWert || f.OhneUWert)
                     && (!_nurBauteilbefund || f.MitBauteilbefund))
            .Select(f => f.Zeile)
            .ToList();
    }

    private GebaeudeFeldzeileDaten MitHandaenderungen(GebaeudeFeldzeileDaten z, string manuellText)
    {
        // TryGetValue also succeeds for a stored null, so a cleared field still shows as MANUELL
        // with an empty value; source evidence and marking are reset in every case.
        if (z.Eingebbar && _handwerte.TryGetValue(z.Zielfeld, out double? w))
        {
            z = z with
            {
                Wert = w,
                HerkunftSchluessel = "MANUELL",
                HerkunftText = manuellText,
                Beleg = "",
                Markierung = GebaeudeZeilenmarkierung.Keine,
            };
        }
        // The tick is applied independently of the value, so a stored tick survives even on rows
        // that are not editable.
        if (z.HakenSetzbar && _handhaken.TryGetValue(z.Zielfeld, out bool h)) z = z with { Haken = h };
        return z;
    }

    /// <summary>Baualtersklasse, die im Feld steht: die gewählte, sonst die der Datei.</summary>
    private int? KlasseAngezeigt => KlasseGewaehlt ? _klasse : (_stand?.KlasseDerDatei ?? _klasse);

    /// <summary>True, sobald die Klasse eine getroffene Wahl ist.</summary>
    public bool KlasseGewaehlt => _klasseGewaehlt;

    /// <summary>Der Nutzer wählt die Baualtersklasse; sie gilt dann statt der aus der Datei.</summary>
    private void BeiKlasse(int? index)
    {
        if (Beschaeftigt) return;
        _klasse = GueltigeKlasse(index);
        // From here on KlasseAngezeigt shows _klasse instead of the class from the file.
        _klasseGewaehlt = true;
        _meldung = "";
        NeuZuordnen();
    }

    private void BeiGebaeude(int? index)
    {
        if (!index.HasValue) return;
        int neu = index.Value;
        // A null, out-of-range or unchanged index leaves everything as it is.
        if (_lesestand == null || neu < 0 || neu >= _lesestand.Gebaeude.Count || neu == _gebaeudeIndex) return;

        _gebaeudeIndex = neu;
        _lesung++;
        VerwendungZuruecksetzen();
        // Every hand-made choice tied to the previous building is cleared so that none of it
        // carries over to the newly selected one.
        _klasseGewaehlt = false;
        _uebersteuert.Clear();
        _handwerte.Clear();
        _handhaken.Clear();
        _baustoffzuordnungen.Clear();
        _alsZoneWahl = null;
        _cadSollwert = false;
        _zonenDateisollwert.Clear();
        ZonenZuruecksetzen();
        _nameGeaendert = false;
        _meldung = "";
        // A loaded project file is dropped because it was read for the previous building index.
        if (_stand?.Projektdatei != null) ProjektdateiEntfernen?.Invoke();
        NeuZuordnen();
    }

    private static IReadOnlyList<GebaeudeImportMeldung> Uebersprungen(GebaeudeProjektdateiDaten sq)
    {
        // Messages without a Kennung, or whose Kennung ends in one of the four suffixes, are left
        // out.
        return sq.Meldungen.Where(m => m.Kennung != null
            && !m.Kennung.EndsWith("_BILANZ", StringComparison.Ordinal)
            && !m.Kennung.EndsWith("_FASSUNG", StringComparison.Ordinal)
            && !m.Kennung.EndsWith("_ZONIERUNG", StringComparison.Ordinal)
            && !m.Kennung.EndsWith("_ZONIERUNG_EINE", StringComparison.Ordinal)).ToList();
    }

    private bool PlanMitProjektdatei => _planschritte.Exists(s => s.Art == "PROJEKTDATEI");

    private async Task BeiProjektdatei()
    {
        // Nothing happens while busy, without a reader, or when the current state does not allow a
        // project file.
        if (Beschaeftigt || ProjektdateiLesen == null || _stand is not { ProjektdateiMoeglich: true }) return;
        string? weg = ProjektdateiWaehlen == null ? null : await ProjektdateiWaehlen();   // null = abgebrochen
        if (string.IsNullOrEmpty(weg)) return;
        // _laeuft marks the read as running; Escape in BeiTaste cancels it through _abbruch.
        _laeuft = true;
        _meldung = "";
        _abbruch = new CancellationTokenSource();
        GebaeudeProjektdateiDaten? sq = null;
        try
        {
            sq = await ProjektdateiLesen(weg, _gebaeudeIndex, _abbruch.Token);
        }
        catch (OperationCanceledException)
        {
            // Abbruch durch den Anwender: nichts anzuzeigen.
        }
        finally
        {
            // The flag and the token source are reset even when reading fails or is cancelled, so
            // later handlers are not left blocked.
            _laeuft = false;
            _abbruch?.Dispose();
            _abbruch = null;
        }

        // Ein Plan, der schon aus einer Projektdatei stammt, wird verworfen.
        if (PlanMitProjektdatei)
        {
            // This runs after a cancelled or failed read as well, so a project-file plan is
            // discarded before the outcome is checked.
            PlanZuruecksetzen();
            _offeneZonen.Clear();
        }
        // The zoning choice is tied to the file, so each new read starts from the file's own
        // zoning.
        _sqZonierung = null;
        if (sq != null && sq.Gelesen) ZonenDerProjektdatei();
        else NeuZuordnen();
    }

    private void ZonenDerProjektdatei()
    {
        // The state is rebuilt first so that the zoning plan reflects the freshly read file.
        NeuZuordnen();
        if (_stand?.Zonierung?.Plan == null || Beschaeftigt) return;
        // Existing steps are not overwritten silently; the user is asked first, and SqBeantwortet
        // acts on the answer.
        if (_planschritte.Count > 0) { _sqFrage = true; return; }
        Schritt(new GebaeudePlanschritt("PROJEKTDATEI", null, null, null, null, null, null, null, false, _sqZonierung));
    }

    private void SqBeantwortet(bool? antwort)
    {
        _sqFrage = false;
        // A closed dialog (null) counts like a no.
        if (antwort != true) return;                 // «Nein»: alles bleibt, wie es steht
        PlanZuruecksetzen();
        _offeneZonen.Clear();
        Schritt(new GebaeudePlanschritt("PROJEKTDATEI", null, null, null, null, null, null, null, false, _sqZonierung));
    }

    /// <summary>Zahl der Planschritte ohne die Schritte der Art <c>PROJEKTDATEI</c>.</summary>
    private int Handschritte => _planschritte.Count(s => s.Art != "PROJEKTDATEI");

    private void BeiZonierung(ChangeEventArgs e)
    {
        string? neu = e.Value as string;
        // The current zoning is the explicit choice, else the file's zoning, else din.
        string alt = _sqZonierung ?? _stand?.Projektdatei?.Zonierung ?? "din";
        if (Beschaeftigt || neu is not ("din" or "sim" or "einheit")
            || neu == alt) return;
        // The unit-based zoning is accepted only if the project file has units.
        if (neu == "einheit"
            && _stand?.Projektdatei is not { HatEinheiten: true }) return;

        // The previous choice is kept so that SqZonierungBeantwortet can restore it if the user
        // declines.
        _sqZonierungAlt = _sqZonierung;
        _sqZonierung = neu;
        // Without a project-file step the choice is only stored; it takes effect when the
        // PROJEKTDATEI step is created.
        if (!PlanMitProjektdatei) return;
        // Rebuilding would discard hand-made steps, so the user is asked first.
        if (Handschritte > 0) { _sqZonierungFrage = true; return; }
        ZonierungNeuAufbauen();
    }

    private void SqZonierungBeantwortet(bool? antwort)
    {
        _sqZonierungFrage = false;
        if (antwort == true) ZonierungNeuAufbauen();
        else _sqZonierung = _sqZonierungAlt;
    }

    private void ZonierungNeuAufbauen()
    {
        // Order matters: the plan and the open zones are cleared before the single PROJEKTDATEI
        // step is added with the current zoning.
        PlanZuruecksetzen();
        _offeneZonen.Clear();
        Schritt(new GebaeudePlanschritt("PROJEKTDATEI", null, null, null, null, null, null, null,
            false, _sqZonierung));
    }

    private void BeiProjektdateiEntfernen()
    {
        if (Beschaeftigt) return;
        ProjektdateiEntfernen?.Invoke();
        // Clearing the choice means a later file starts from its own zoning.
        _sqZonierung = null;                          // die Wahl gilt zur Datei
        if (PlanMitProjektdatei) { PlanZuruecksetzen(); _offeneZonen.Clear(); }
        _meldung = "";
        NeuZuordnen();
    }

    private void BeiBeheizt(GebaeudeRaumzeileDaten raum, bool beheizt)
    {
        // Unlike a change of class, this handler runs even while busy.
        HakenAendern(raum.Kennung, beheizt);
        _meldung = "";
        NeuZuordnen();
    }

    private void BeiCadSollwert(bool wert)
    {
        if (Beschaeftigt || wert == _cadSollwert) return;
        _cadSollwert = wert;
        _meldung = "";
        NeuZuordnen();
    }

    private void BeiAlsZone(bool wert)
    {
        GebaeudeBauteileDaten? b = _stand?.Bauteile;
        // The choice is only stored if building components can become a zone; NeuZuordnen is not
        // called.
        if (b is not { Moeglich: true }) return;
        _alsZoneWahl = wert;
        _meldung = "";
    }

    private void BeiName(string wert)
    {
        _name = wert ?? "";
        // _nameGeaendert records that the name was edited by hand; switching buildings resets it.
        _nameGeaendert = true;
    }

    private void BeiWert(string zielfeld, double? wert)
    {
        int i = _zeilen.FindIndex(z => z.Zielfeld == zielfeld);
        // Unknown or non-editable fields are ignored.
        if (i < 0 || !_zeilen[i].Eingebbar) return;
        _handwerte[zielfeld] = wert;
        // A non-null value also ticks a tickable row; clearing the value leaves the tick as it
        // was.
        if (wert != null && _zeilen[i].HakenSetzbar) _handhaken[zielfeld] = true;
        _zeilen[i] = MitHandaenderungen(_zeilen[i], _stand?.ManuellHerkunftText ?? "");
        _meldung = "";
        NeuZuordnen();
    }

    private void BeiHaken(string zielfeld, bool haken)
    {
        int i = _zeilen.FindIndex(z => z.Zielfeld == zielfeld);
        // Changing a tick updates only this row and does not call NeuZuordnen.
        if (i < 0 || !_zeilen[i].HakenSetzbar) return;
        _handhaken[zielfeld] = haken;
        _zeilen[i] = _zeilen[i] with { Haken = haken };
        _meldung = "";
    }

    private GebaeudeImportErgebnis ErgebnisBauen()
    {
        // Collections are copied with ordinal keys so that later edits in the dialog do not change
        // the result. Empty optional collections are passed as null, and the plan tick is sent
        // only together with plan steps.
        return new GebaeudeImportErgebnis(
            _gebaeudeIndex,
            _klasse,
            _name.Trim(),
            new Dictionary<string, bool>(_uebersteuert, StringComparer.Ordinal),
            _zeilen.ToList(),
            AlsZoneWirksam,
            new Dictionary<string, int?>(_baustoffzuordnungen, StringComparer.Ordinal),
            Zonenregel,
            null,
            CadSollwertWirksam,
            _planschritte.Count > 0 ? _planschritte.ToList() : null,
            _planschritte.Count > 0 ? _plangrundhaken : null,
            _typwahl.Count > 0
                ? new Dictionary<string, string>(_typwahl, StringComparer.Ordinal)
                : null,
            _klasseGewaehlt,
            _aufbauwahl.Count > 0 ? new Dictionary<string, int>(_aufbauwahl, StringComparer.Ordinal) : null,
            _verwendungWohnen,
            _aufbauaenderungen.Count > 0 ? _aufbauaenderungen.ToList() : null,
            _zonenDateisollwert.Count > 0 ? _zonenDateisollwert.ToList() : null);
    }

    // ================================================================
    //  Übernehmen / Abbrechen
    // ================================================================

    private async Task BeiLeiste(bool ok)
    {
        // Cancel closes at once; OK closes only if VormerkenIntern returns a result.
        if (!ok) { await BeiAbbrechen(); return; }

        GebaeudeImportErgebnis? ergebnis = await VormerkenIntern();
        if (ergebnis != null) await Geschlossen.InvokeAsync(ergebnis);
    }

    /// <summary>Übernimmt die Maske von außen. <c>null</c> bedeutet, dass die Übernahme gelungen ist;
    /// sonst kommt der Grund zurück, aus dem noch geändert werden muss.</summary>
    public async Task<string?> VormerkenAsync()
    {
        GebaeudeImportErgebnis? ergebnis = await VormerkenIntern();
        StateHasChanged();
        // On failure the reason is the message that Melden left in _meldung.
        return ergebnis != null ? null : _meldung;
    }

    private async Task<GebaeudeImportErgebnis?> VormerkenIntern()
    {
        // Checks run in a fixed order, and the first blocker that applies is reported alone.
        if (Beschaeftigt) return null;
        if (_stand == null) { Melden(Texte.OkOhneDatei, WarnStufe.Hinweis); return null; }
        if (Uebernehmen == null) { Melden(Texte.OkOhneWeg, WarnStufe.Hinweis); return null; }

        if (NichtZugeordnet > 0)
        {
            Melden(Format(Texte.PlanOkGesperrt, NichtZugeordnet), WarnStufe.Hinweis);
            return null;
        }
        string? profilGrund = ProfilSperrgrund;
        if (profilGrund != null) { Melden(profilGrund, WarnStufe.Hinweis); return null; }
        if (VerwendungFrageOffen)
        {
            Melden(Texte.VwSperre, WarnStufe.Hinweis);
            return null;
        }

        GebaeudeImportErgebnis ergebnis = ErgebnisBauen();
        // Only messages with the Fehler level block; warnings and notes let the acceptance
        // through.
        List<GebaeudeImportMeldung> fehler = (Pruefen?.Invoke(ergebnis)
            ?? Array.Empty<GebaeudeImportMeldung>()).Where(m => m.Stufe == WarnStufe.Fehler).ToList();
        if (fehler.Count > 0)
        {
            Melden(Texte.Gesperrt + Environment.NewLine + string.Join(Environment.NewLine, fehler.Select(m => m.Text)),
                WarnStufe.Fehler);
            // Melden has just cleared _rotZeilen, so the list now holds the ticked, tickable rows
            // marked red, which MarkierungEntfernen can untick later.
            _rotZeilen = _zeilen.Where(z => z.Haken && z.HakenSetzbar && z.Markierung == GebaeudeZeilenmarkierung.Rot)
                                .Select(z => z.Zielfeld).ToList();
            return null;
        }

        // Beim Wiederimport wird die Zuordnung vor der Übernahme gebildet; ein Grund sperrt sie.
        if (Wiederimport != null && _wiederimport == null)
        {
            WiederimportBilden();
            string? grund = _wiederimportGrund;
            if (grund != null)
            {
                Melden(grund, WarnStufe.Fehler);
                return null;
            }
        }

        // While _schreibt is set, BeiAbbrechen and Escape do nothing; the finally clears it even
        // if Uebernehmen throws.
        _schreibt = true;
        _meldung = "";
        string? fehlertext;
        try { fehlertext = await Uebernehmen(ergebnis); }
        finally { _schreibt = false; }

        // A non-null text from Uebernehmen is a failure message, and the dialog stays open.
        if (fehlertext != null)
        {
            Melden(fehlertext, WarnStufe.Fehler);
            return null;
        }
        return ergebnis;
    }

    private void BeiAufbauquelle(string schluessel)
    {
        // Skipped while busy or when no source selector is set.
        if (Beschaeftigt || AufbauquelleWaehlen == null) return;
        AufbauquelleWaehlen(schluessel);
        NeuZuordnen();
    }

    private void BeiNeuExport()
    {
        if (Beschaeftigt) return;
        // Only raises the question; NeuExportBeantwortet closes the dialog if the answer is yes.
        _neuExportFrage = true;
    }

    private async Task NeuExportBeantwortet(bool? ja)
    {
        _neuExportFrage = false;
        if (ja == true) await BeiAbbrechen();
    }

    private async Task BeiAbbrechen()
    {
        // Closing is refused while the result is being written.
        if (_schreibt) return;

        // Any running read is cancelled before the dialog reports a null result, which means
        // nothing was accepted.
        _abbruch?.Cancel();
        await Geschlossen.InvokeAsync(null);
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored while any sub-sheet or question is open, so it closes only the topmost
        // layer.
        if (e.Key != "Escape" || _nutzungsblatt || _profilzuordnung || _baustoffzuordnungenGaben != null
            || _regelFrage != null || _aufhebenFrage || _neuExportFrage) return Task.CompletedTask;
        // During a read Escape only cancels the read and leaves the dialog open.
        if (_laeuft) { _abbruch?.Cancel(); return Task.CompletedTask; }

        return _schreibt ? Task.CompletedTask : BeiAbbrechen();
    }

    // ================================================================
    //  Hilfsmittel
    // ================================================================

    private void MarkierungEntfernen()
    {
        // Each remembered red row is unticked through BeiHaken, then the list is emptied.
        foreach (string feld in _rotZeilen.ToList()) BeiHaken(feld, false);
        _rotZeilen.Clear();
        _meldung = "";
    }

    private void Melden(string text, WarnStufe stufe)
    {
        // Each new message discards the red rows collected for the previous one.
        _rotZeilen = new List<string>();
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    public void Dispose()
    {
        _kiMaske?.Dispose();
        // Cancel can throw ObjectDisposedException if the token source is already disposed; that
        // is ignored here.
        try { _abbruch?.Cancel(); } catch (ObjectDisposedException) { }
    }

    // ================================================================
    //  KI-Maskenbeschreiber
    // ================================================================

    /// <summary>Die Haken, über die der KI-Maskenbeschreiber diese Maske auffrischt und prüft.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = KiPruefen,
        Schreibgeschuetzt = () => Beschaeftigt,
        Schreibschutzgrund = () => MRes.KI_GIMP_LAEUFT,
        Sperrgrund = f => _kiSicht?.Sperrgrund(f),
    };

    /// <summary>Die Fehler, die eine Übernahme jetzt sperren würden; leer, wenn nichts sperrt.</summary>
    private string KiPruefen()
    {
        if (Beschaeftigt) return MRes.KI_GIMP_LAEUFT;
        string? sperre = OkSperrgrund;
        if (sperre != null) return sperre;
        // An empty string means nothing blocks, including when there is no data or no checker.
        if (_stand == null || Pruefen == null) return "";
        IEnumerable<string> fehlermeldungen = Pruefen(ErgebnisBauen())
            .Where(m => m.Stufe == WarnStufe.Fehler).Select(m => m.Text);
        return string.Join(Environment.NewLine, fehlermeldungen);
    }

    /// <summary>Der aktuelle Wert eines Feldes für den KI-Maskenbeschreiber.</summary>
    private object? KiLesen(string feld) => feld switch
    {
        "Baualtersklasse" => KlasseAngezeigt,
        "Quelle" => QuellenId(_quelle),
        "Gebaeude" => _lesestand == null ? null : _gebaeudeIndex,
        "Name" => _name,
        "CadSollwert" => _cadSollwert,
        // Bei angenommener Nordrichtung gilt der Wert der Datei, sofern sie einen hat.
        "Nordrichtung" => _nord is { } n && string.Equals(n.Herkunft, "ANNAHME", StringComparison.Ordinal)
            ? n.DateiPlanoberseiteGrad ?? n.PlanoberseiteGrad : _nord?.PlanoberseiteGrad,
        "Zonenregel" => _stand?.Zonierung is { } zon ? Regelstelle(zon) : null,
        "Zonierung" => KiZonierungsplatz(),
        "AlsZone" => AlsZoneWirksam,
        _ => throw new InvalidOperationException(feld),
    };

    /// <summary>Die Zonierung der Projektdatei als Platz in <see cref="KI_ZONIERUNGEN"/>, von 1 gezählt.</summary>
    private int? KiZonierungsplatz()
    {
        GebaeudeProjektdateiDaten? sq = _stand?.Projektdatei;
        if (sq is not { Gelesen: true }) return null;
        // An explicit choice takes priority over the file's zoning; a value at array index 0
        // yields place 1, and a value not found yields null.
        int i = Array.IndexOf(KI_ZONIERUNGEN, _sqZonierung ?? sq.Zonierung);
        return i >= 0 ? i + 1 : null;
    }

    /// <summary>Die wählbaren Einträge je Feld.</summary>
    private IReadOnlyList<KiWahleintrag> KiWahl(string feld)
    {
        // Unknown fields give an empty list, whereas KiLesen throws for them.
        IReadOnlyList<(int Platz, string Text)> eintraege = feld switch
        {
            "Baualtersklasse" => Klassenliste,
            "Quelle" => Quelleneintraege,
            "Gebaeude" => Gebaeudeliste,
            "Zonenregel" => _stand?.Zonierung is { } zon ? Regelliste(zon) : Array.Empty<(int, string)>(),
            "Zonierung" => new[]
            {
                (1, Texte.SqZonierungDin),
                (2, Texte.SqZonierungSim),
                (3, Texte.SqZonierungEinheit),
            },
            _ => Array.Empty<(int, string)>(),
        };
        // Places are boxed as the entry values and the texts are shown as labels.
        return KiMaskenanmeldung.Eintraege(eintraege, z => (object)z.Platz, z => z.Text);
    }
}
