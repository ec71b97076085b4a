using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class BedarfsProfileDialog : ComponentBase, IDisposable
{
    /// <summary>Übernimmt den Arbeitsstand des aktuellen Eingabestands; leer bei gültig.</summary>
    string EingabeAnwenden(BedarfsProfilZeile z)
    {
        // An empty string means success; without the input mode there is nothing to apply.
        if (!EingabeartAngeboten) { return ""; }
        // Each block runs only while its mode is active and its working state was edited. Blocks
        // already applied stay on the row if a later check returns an error.
        if (_eingabeartArbeit == "monat" && _monateArbeit != null && _monateBearbeitet)
        {
            string mfehl = Kaelteprofileingabe.PruefeMonate(_monateArbeit, _monateProzent);
            if (mfehl != null) { return mfehl; }
            // In percent mode the entries are taken as shares directly; an empty entry becomes 0
            // through GetValueOrDefault.
            if (_monateProzent)
            {
                z.Monatsanteile = _monateArbeit.Select(a => a.GetValueOrDefault()).ToArray();
            }
            else
            {
                // In MWh mode the row gets both the derived shares and the total, and the shown
                // annual consumption follows the total.
                var (mSumme, mAnteile) = Kaelteprofileingabe.AusMwh(_monateArbeit);
                z.Monatsanteile = mAnteile;
                z.Summe = mSumme;
                _jahresverbrauchMWh = mSumme;
            }
            z.ProfilGeaendert = true;
            // Resetting the flag keeps a second apply from recomputing the months from unchanged
            // input.
            _monateBearbeitet = false;
            Geaendert?.Invoke();
        }
        if (_eingabeartArbeit == "woche" && _wocheArbeit != null && _wocheBearbeitet)
        {
            string wfehl = Kaelteprofileingabe.PruefeWoche(_wocheArbeit);
            if (wfehl != null) { return wfehl; }
            // The row gets a copy, so later edits to the working array do not reach the stored
            // profile.
            z.Wochenprofil = (double[])_wocheArbeit.Clone();
            z.ProfilGeaendert = true;
            _wocheBearbeitet = false;
            Geaendert?.Invoke();
        }
        if (_eingabeartArbeit == "typtag" && _typtageArbeit != null && _typtageBearbeitet)
        {
            string tfehl = _typtageArbeit.Pruefen();
            if (tfehl != null)
            {
                return string.Format(CultureInfo.CurrentCulture, Resource.KBP_MSG_TYPTAGE, tfehl);
            }
            // The row is written, and Geaendert raised, only on the first change or when the
            // working day types differ from the stored ones. Re-applying equal input therefore
            // does not mark the project as changed.
            if (!z.TyptageGeaendert || !Kaeltetyptageingabe.Gleich(z.Typtage, _typtageArbeit))
            {
                z.Typtage = Kaeltetyptageingabe.Kopie(_typtageArbeit);
                z.TyptageGeaendert = true;
                Geaendert?.Invoke();
            }
            // Both flags are cleared even when nothing was written, so the next apply skips this
            // block until the user edits again.
            _typtageBearbeitet = false;
            _typtageVorbelegt = false;
        }
        // The mode is compared ordinally, and Geaendert is raised only when it actually changes.
        if (!string.Equals(z.Eingabeart, _eingabeartArbeit, StringComparison.Ordinal))
        {
            z.Eingabeart = _eingabeartArbeit;
            Geaendert?.Invoke();
        }
        return "";
    }

    /// <summary>Speichern oder Übernehmen übernimmt den Satz in die Projektliste.</summary>
    void BeiSatzUebernommen()
    {
        if (_gewaehlt != null)
        {
            // Fehlschlag: die Überlagerung bleibt offen und zeigt den Fehler.
            string fehler = Bausteine.Katalogladung.Schreiben(SatzAnwenden, TitelText, g => g);
            // Returning before the resets keeps the working state and the overlay open, so the
            // user can correct the input.
            if (fehler.Length > 0)
            {
                _satzUeberlagerungFehler = fehler;
                _zweispalten?.SatzOffenHalten();
                return;
            }
        }
        // Without a selected row nothing is written and the overlay simply closes.
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        _merker = null;
        _deckungArbeit = null;
        EingabeArbeitsstandVerwerfen();
    }

    /// <summary>Übernimmt den neuen Verbrauchswert und die neuen Temperaturen des Profils in die Projektliste.</summary>
    string SatzAnwenden()
    {
        // Only called from BeiSatzUebernommen while _gewaehlt is not null. The steps run in order,
        // and a step that fails returns after earlier steps have already changed the row.
        BedarfsProfilZeile z = _gewaehlt!;
        // 1. Verbrauchswert.
        if (_neuerWert is double wert)
        {
            if (wert < 0)
            {
                return string.Format(MeldungWertUngueltig, _einheit.Text);
            }
            double mwh = _einheit.NachMWh(wert);
            // Exact comparison: only a different MWh value counts as a change and raises
            // Geaendert.
            if (mwh != z.Summe)
            {
                z.Summe = mwh;
                _jahresverbrauchMWh = mwh;
                Geaendert?.Invoke();
            }
            // Cleared only after success, so a rejected negative value stays in the field.
            _neuerWert = null;
        }
        // 2. Temperaturen: Prüfung, dann Übernahme.
        if (MitTemperatur
            // Gleiche Werte sind kein Grund zur Neubewertung.
            && !(_neuVorlauf == z.Vorlauf && _neuRuecklauf == z.Ruecklauf))
        {
            // Without a check delegate the result is null and the temperatures are accepted.
            string etempFehl = TemperaturPruefen?.Invoke(_neuVorlauf, _neuRuecklauf);
            if (!string.IsNullOrEmpty(etempFehl))
            {
                return etempFehl;
            }
            z.Vorlauf = _neuVorlauf;
            z.Ruecklauf = _neuRuecklauf;
            z.TemperaturGeaendert = true;
            _infoTemperatur = TemperaturText(_neuVorlauf, _neuRuecklauf);
            Geaendert?.Invoke();
        }
        // 3. EER-Deckung: eine geaenderte Deckung wird uebernommen.
        if (_deckungArbeit != null && z.Deckung != null)
        {
            if (_deckungArbeit.Pruefgrund() != null)
            {
                return MeldungDeckungOhneEer;
            }
            if (!DeckungGleich(z.Deckung, _deckungArbeit))
            {
                z.Deckung.Uebernehmen(_deckungArbeit);
                Geaendert?.Invoke();
            }
        }
        // 4. Inhalt.
        string fehl = InhaltAnwenden(z);
        if (fehl.Length > 0)
        {
            return fehl;
        }
        // 5. Eingabeart und abgeleitete Werte.
        return EingabeAnwenden(z);
    }

    void BeiSatzVerworfen()
    {
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        Satzmerker? merker = _merker;
        // Only when the saved state was actually written back does the project count as changed.
        // The row is re-selected only if it is still the selected one, to refresh the display.
        if (merker != null && merker.Zurueckschreiben())
        {
            Geaendert?.Invoke();
            if (ReferenceEquals(_gewaehlt, merker.Zeile)) { ProjektzeileWaehlen(merker.Zeile); }
        }
        _merker = null;
        _neuerWert = null;
        // Discarding drops the working coverage so the next open starts from the row's values.
        _deckungArbeit = null;   // Unveraendertes gibt es bei Verwerfen nicht zu uebernehmen
        // Eingabeart-Arbeitsstand zurueck auf das Gespeicherte.
        EingabeArbeitsstandVerwerfen();
    }

    /// <summary>Bearbeiten in der Projektliste öffnet genau eine Zeile.</summary>
    async Task BeiProjektBearbeiten()
    {
        List<BedarfsProfilZeile> ziele = ProjektZiele();
        // Editing needs exactly one marked row and an existing two-column layout.
        if (ziele.Count != 1 || _zweispalten == null) { return; }
        if (!ReferenceEquals(_gewaehlt, ziele[0])) { ProjektzeileWaehlen(ziele[0]); }
        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    /// <summary>Der Stift an einer Projektlistenzeile wählt sie und öffnet die Satzüberlagerung.</summary>
    async Task BeiProjektStift(BedarfsProfilZeile zeile)
    {
        if (_zweispalten == null) { return; }
        if (!ReferenceEquals(_gewaehlt, zeile)) { ProjektzeileWaehlen(zeile); }
        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    /// <summary>
    /// Der Stift an einer Katalogzeile: bei ungeschützten Profilen die Ladevorlagenpflege bzw.
    /// die Stammbearbeitung, sonst die Satzüberlagerung.
    /// </summary>
    async Task BeiKatalogStift(Katalogfilterzeile zeile)
    {
        if (_katalogzeile?.Bezeichner != zeile.Bezeichner)
        {
            KatalogzeileWaehlen(zeile.Bezeichner);
        }
        // Template maintenance takes precedence over master editing; protected profiles always get
        // the overlay.
        if (!zeile.Geschuetzt && LadevorlagenPflege)
        {
            LadevorlageOeffnen(zeile.Bezeichner);
        }
        else if (!zeile.Geschuetzt && TypStammGaben != null)
        {
            BeiDbAendern();
        }
        else
        {
            if (_zweispalten != null) { await _zweispalten.SatzUeberlagerungOeffnen(); }
        }
    }

    /// <summary>
    /// Löschen (Mehrfachauswahl): die markierten Katalogzeilen. Bei mehreren Zielen fallen
    /// geschützte und der Projektliste zugeordnete Profile heraus; bleibt keines übrig, wird
    /// das gemeldet. Sonst legt der Dialog eine Sammelfrage vor (_loeschfrage); gelöscht wird
    /// in LoeschenBeantwortet.
    /// </summary>
    void BeiLoeschenGefragt()
    {
        List<Katalogfilterzeile> ziele = KatalogZiele();
        if (ziele.Count == 0) { return; }
        // Resetting both lists here means a single target never carries over skipped entries from
        // an earlier question.
        _loeschGesperrt = new List<Katalogfilterzeile>();
        _loeschZugeordnet = new List<Katalogfilterzeile>();
        if (ziele.Count == 1)
        {
            // With one target, protected or assigned profiles are not filtered out.
            _loeschziele = ziele;   // Ein Einzelprofil: Löschen ist die ausdrückliche Wahl.
        }
        else
        {
            // A catalogue profile counts as assigned when its identifier equals the name of a
            // project row, compared ordinally.
            var namen = new HashSet<string>(Zeilen.Select(z => z.Name), StringComparer.Ordinal);
            _loeschGesperrt = ziele.Where(z => z.Geschuetzt).ToList();
            _loeschZugeordnet = ziele.Where(z => !z.Geschuetzt && namen.Contains(z.Bezeichner)).ToList();
            _loeschziele = ziele.Where(z => !z.Geschuetzt && !namen.Contains(z.Bezeichner)).ToList();
            if (_loeschziele.Count == 0)
            {
                // If any target is protected, the lock message wins over the list of assigned
                // profiles.
                Melden(_loeschGesperrt.Count > 0
                    ? Resource.ADM_SCHLOSS_ERST_AUFHEBEN
                    : string.Format(
                        Resource.Culture, Resource.BPF_MSG_UEBERSPRUNGEN_ZUGEORDNET,
                        string.Join(", ", _loeschZugeordnet.Select(z => $"„{z.Bezeichner}“"))),
                    WarnStufe.Warnung);
                return;
            }
        }
        _loeschfrage = true;
    }

    /// <summary>
    /// „In Projektliste Aufnehmen" (Mehrfachauswahl): jede Katalogzeile wird über Aufnehmen
    /// angehängt; ein Ablehnungsgrund wird gemeldet und bricht ab. Die Auswahl springt auf die
    /// letzte angelegte Zeile.
    /// </summary>
    void BeiHinzu()
    {
        List<Katalogfilterzeile> ziele = KatalogZiele();
        if (ziele.Count == 0 || Aufnehmen == null) { return; }
        var angelegt = new List<BedarfsProfilZeile>();
        bool abgelehnt = false;
        foreach (Katalogfilterzeile ziel in ziele)
        {
            string name = ziel.Bezeichner;
            string grund = "";
            // The rejection callback records the reason and yields null. A rejection stops the
            // loop, but rows added before it stay in the list.
            BedarfsProfilZeile? neu = Bausteine.Katalogladung.Schreiben(
                () => Aufnehmen(name), name,
                rohgrund => { grund = rohgrund; return null; });
            if (grund.Length > 0)
            {
                Melden(grund, WarnStufe.Warnung);
                abgelehnt = true;
                break;
            }
            if (neu != null)
            {
                Zeilen.Add(neu);
                angelegt.Add(neu);
            }
        }
        if (angelegt.Count == 0) { return; }   // Nichts angelegt
        // Kennt die Kalenderliste den Kalender eines neuen Profils nicht, wird sie neu gelesen.
        if (BetriebskalenderNeuLesen != null && KalenderListe != null
            && angelegt.Any(z => z.KalenderId is int id
                && !KalenderListe.Any(k => k.Item1 == id)))
        {
            _kalenderGelesen = BetriebskalenderNeuLesen();
        }
        KatalogKaestchenLeeren();
        // Several new rows are all marked; a single one clears the marking and is only selected.
        if (angelegt.Count > 1)
        {
            _projektWahl.Setzen(angelegt.Select(Projektschluessel).ToList());
        }
        else
        {
            _projektWahl.Leeren();
        }
        ProjektzeileWaehlen(angelegt[^1]);
        VerwendungStempeln();
        Geaendert?.Invoke();
        // After a rejection the warning stays visible instead of being cleared.
        if (!abgelehnt) { _meldung = ""; }
    }

    /// <summary>
    /// „Aus Projektliste Entfernen" (Mehrfachauswahl): die markierten Zeilen verlassen die
    /// Projektliste; das Profil bleibt im Katalog.
    /// </summary>
    void BeiEntfernen()
    {
        List<BedarfsProfilZeile> ziele = ProjektZiele();
        if (ziele.Count == 0) { return; }
        foreach (BedarfsProfilZeile ziel in ziele)
        {
            Zeilen.Remove(ziel);
            // The key is removed as well, so no stale entry remains for a row that has left the
            // list.
            _schluessel.Remove(ziel);
        }
        _projektWahl.Leeren();
        VerwendungStempeln();
        // Selection falls back to the first remaining row, or else to the first catalogue entry.
        _gewaehlt = Zeilen.Count > 0 ? Zeilen[0] : null;
        if (_gewaehlt != null) { ProjektzeileWaehlen(_gewaehlt); }
        else if (_katalog.Count > 0) { KatalogzeileWaehlen(_katalog[0].Bezeichner); }
        Geaendert?.Invoke();
        _meldung = "";
    }

    /// <summary>Neuen Verbrauchswert in die gewählte Projektzeile schreiben.</summary>
    void BeiUebernehmen()
    {
        // A missing value gets the same message as a missing row.
        if (_gewaehlt == null || _neuerWert == null)
        {
            Melden(MeldungKeineZeile, WarnStufe.Warnung);
            return;
        }
        if (_neuerWert < 0)
        {
            Melden(string.Format(MeldungWertUngueltig, _einheit.Text), WarnStufe.Warnung);
            return;
        }
        _gewaehlt.Summe = _einheit.NachMWh(_neuerWert.Value);
        _jahresverbrauchMWh = _gewaehlt.Summe;
        if (_gewaehlt.Ladeprofil)
        {
            // Die von Hand gesetzte Summe wird als gesetzt markiert.
            _gewaehlt.LadesummeGesetzt = true;
        }
        Geaendert?.Invoke();
        Melden(MeldungUebernommen, WarnStufe.Hinweis);
    }

    /// <summary>
    /// Im Assistenten: der eingegebene Verbrauchswert geht vor dem Simulationslauf in alle
    /// Projektzeilen des angezeigten Profils und wird, wo erlaubt, gesichert.
    /// </summary>
    void SummeVorLaufSichern()
    {
        // Runs only in the wizard, with a non-negative value and a displayed profile name.
        if (!Wizard || _neuerWert is not double wert || wert < 0 || _infoName.Length == 0)
        {
            return;
        }
        double mwh = _einheit.NachMWh(wert);
        bool geaendert = false;
        foreach (BedarfsProfilZeile z in Zeilen)
        {
            // Every project row with the displayed name gets the same value, not just the selected
            // one.
            if (z.Name == _infoName)
            {
                z.Summe = mwh;
                geaendert = true;
            }
        }
        if (geaendert)
        {
            if (_gewaehlt != null && _gewaehlt.Name == _infoName)
            {
                _jahresverbrauchMWh = mwh;
            }
            Geaendert?.Invoke();
        }
        // For Endlaststufe the value is always saved. Otherwise it is saved only when there is no
        // save-state callback or the project is already saved.
        if (Art == BedarfsArt.Brauchwasser
            || ProjektGespeichert == null || ProjektGespeichert())
        {
            SummeSichern?.Invoke(_infoName, mwh);
        }
    }

    /// <summary>
    /// „Eigenverbrauchssimulation": im Projekt öffnet sie die Umstiegsfrage, sonst wird mit den
    /// Profilnamen simuliert und das Ergebnis im Auswertungs-Slot angezeigt.
    /// </summary>
    void BeiSimulation()
    {
        _meldung = "";
        if (SimulationImProjekt)
        {
            if (SimulationOeffnen == null)
            {
                Melden(SimulationGesperrtGrund, WarnStufe.Hinweis);
                return;
            }
            _simulationFrage = true;   // Umstiegsfrage
            return;
        }
        // On the tapping-profile path the simulation may run without a selected profile.
        if (_infoName.Length == 0 && !Zapfprofilweg)
        {
            Melden(MeldungKeineAuswahl, WarnStufe.Warnung);
            return;
        }
        if (Simulieren == null) { return; }
        // The value is stored before the run so the simulation uses the entered consumption.
        SummeVorLaufSichern();
        var namen = new List<string>();
        // Endlaststufe simulates only the displayed profile; otherwise every row name is passed,
        // repeats included.
        if (Art == BedarfsArt.Brauchwasser)
        {
            if (_infoName.Length > 0)
            {
                namen.Add(_infoName);
            }
        }
        else
        {
            foreach (BedarfsProfilZeile z in Zeilen)
            {
                namen.Add(z.Name);
            }
        }
        IReadOnlyDictionary<string, object?>? ergebnis = Simulieren(namen);
        // The warning is shown even when the run returns no result.
        string warnung = SimulationMeldung?.Invoke() ?? "";
        if (warnung.Length > 0) { Melden(warnung, WarnStufe.Warnung); }
        if (ergebnis == null) { return; }
        _ergebnisGaben = ergebnis;
    }

    /// <summary>
    /// Profilstammbearbeitung an genau einem ungeschützten Katalogprofil; geschützte Profile
    /// werden nur mit einem Hinweis beantwortet.
    /// </summary>
    void BeiDbAendern()
    {
        if (TypStammGaben == null) { return; }
        List<Katalogfilterzeile> ziele = KatalogZiele();
        // If the selected catalogue row differs from the target, the target is selected first, so
        // _infoName and the related fields describe that profile.
        if (ziele.Count != 1) { Melden(MeldungKeineAuswahl, WarnStufe.Warnung); return; }   // Eine Profilstammbearbeitung gilt genau einem Profil
        if (ziele[0].Geschuetzt) { Melden(Resource.ADM_SCHLOSS_ERST_AUFHEBEN, WarnStufe.Hinweis); return; }   // Schloss
        if (_katalogzeile?.Bezeichner != ziele[0].Bezeichner) { KatalogzeileWaehlen(ziele[0].Bezeichner); }
        _meldung = "";
        _typStammNeu = false;   // Änderung an einem Bestandsprofil
        _typStammGaben = TypStammGaben(_infoName, _infoBeschreibung, _infoTyp, false);
    }

    void NamensfrageFertig(string name)
    {
        _namensfrage = false;
        // An empty name means the question was cancelled.
        if (string.IsNullOrEmpty(name) || TypStammGaben == null) { return; }
        _typStammNeu = true;   // Neuanlage
        _typStammGaben = TypStammGaben(name, "", "", true);
    }

    void TypStammFertig()
    {
        _typStammGaben = null;
        KatalogLaden();
        if (_infoName.Length > 0) { InfoSetzen(_infoName); }   // Ein geänderter Gabenstand erfrischt die Anzeige
    }

    void LoeschenBeantwortet(bool? antwort)
    {
        _loeschfrage = false;
        // The targets are taken and cleared before the answer is checked, so a cancel also
        // discards them.
        List<Katalogfilterzeile> ziele = _loeschziele;
        _loeschziele = new List<Katalogfilterzeile>();
        if (antwort != true || KatalogLoeschen == null || ziele.Count == 0) { return; }
        int entfernt = 0;
        foreach (Katalogfilterzeile ziel in ziele)
        {
            string loeschName = ziel.Bezeichner;
            // A failed deletion shows its reason and the loop goes on with the remaining targets.
            if (!Bausteine.Katalogladung.Loeschen(() => KatalogLoeschen(loeschName), loeschName, out string klaergrund))
            {
                if (klaergrund.Length > 0) { Melden(klaergrund, WarnStufe.Warnung); }
                continue;
            }
            entfernt++;
            // A deleted profile must not stay selected in the catalogue.
            if (ziel.Bezeichner == _katalogGewaehlt)
            {
                _katalogzeile = null;
                _katalogGewaehlt = "";
            }
        }
        // Without any deletion the catalogue and its marking stay as they are.
        if (entfernt == 0) { return; }
        KatalogKaestchenLeeren();
        KatalogLaden();
        if (MeldungGeloescht.Length > 0) { Melden(MeldungGeloescht, WarnStufe.Hinweis); }
    }

    void Melden(string text, WarnStufe stufe)
    {
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    // ------------------------------------------------------------------
    // Eigenverbrauch — Rechenwegwahl und Zapfprofileingabe
    // ------------------------------------------------------------------

    bool Zapfprofilweg => MitRechenweg && _rechenweg == ZapfprofilWeg.Generator;

    bool MitRechenweg => Art == BedarfsArt.Brauchwasser && RechenwegGesetzt != null;

    IReadOnlyList<(int, string)> Rechenwege => new (int, string)[]
    {
        (0, ZapfprofilEinstiegTexte.OptionBestand),
        (1, ZapfprofilEinstiegTexte.OptionZapfprofil)
    };

    /// <summary>
    /// Option 1 is locked while there are no zones, unless it is already chosen, so the current
    /// choice is never shown as locked.
    /// </summary>
    IReadOnlyDictionary<int, string>? RechenwegGesperrt =>
        _zapfprofilZonen == 0 && _rechenweg != ZapfprofilWeg.Generator
            ? new Dictionary<int, string> { [1] = ZapfprofilEinstiegTexte.HinweisOhneZonen }
            : null;

    bool MitZapfprofilKnopf => Art == BedarfsArt.Brauchwasser
        && (ZapfprofilGaben != null || ZapfprofilSperrgrund.Length > 0);

    RenderFragment? FussAktionen => MitLadeprofilKnopf
        ? LadeprofilKnopf
        : ZapfprofilAktionen;

    // ------------------------------------------------------------------
    // Ladeprofileingabe
    //
    // Im Projektbetrieb öffnet ein „Ladeprofil anlegen/bearbeiten"-Knopf die Ladeprofileingabe;
    // nach dem Schließen ist das angelegte bzw. geänderte Profil in der Projektliste gewählt.
    // ------------------------------------------------------------------

    /// <summary>Ladeprofileingabe-Gaben je Stammnummer; null = die Ladeprofileingabe ist nicht verfügbar.</summary>
    [Parameter] public Func<int, IReadOnlyDictionary<string, object?>>? LadeprofilGaben { get; set; }

    /// <summary>Projektzeile zu einer Stammnummer eines gespeicherten Ladeprofils.</summary>
    [Parameter] public Func<int, BedarfsProfilZeile?>? LadeprofilProjektzeile { get; set; }

    /// <summary>Die Ladeprofileingabe ist offen.</summary>
    public bool LadeprofilOffen => _ladeprofilGaben != null;

    /// <summary>Stromsicht des Dialogs.</summary>
    [Parameter] public Stromsicht Stromsicht { get; set; }

    /// <summary>Auswahl der Katalogzeilen; null: der Modus entscheidet allein.</summary>
    [Parameter] public Func<Katalogfilterzeile, bool>? Katalogauswahl { get; set; }

    /// <summary>
    /// Der Profil-Knopf erscheint bei Lastprofilen außerhalb des Assistenten und nicht in der
    /// Standardprofil-Sicht.
    /// </summary>
    bool MitLadeprofilKnopf => Art == BedarfsArt.Stromverbraucher
        && !Wizard && Stromsicht != Stromsicht.Standardprofil
        && (LadeprofilGaben != null || LadeprofilSperrgrund.Length > 0);

    /// <summary>Beschriftung des Profil-Knopfs: fachlich „Anlegen", beim vorhandenen Ladeprofil „Bearbeiten".</summary>
    public string LadeprofilKnopfText => _gewaehlt?.Ladeprofil == true
        ? Resource.LAD_KNOPF_BEARBEITEN : Resource.LAD_KNOPF_ANLEGEN;

    /// <summary>Der Profil-Knopf: öffnet die Ladeprofileingabe oder meldet den Sperrgrund.</summary>
    RenderFragment? LadeprofilKnopf => builder =>
    {
        // Each branch uses its own sequence numbers for the render tree.
        if (LadeprofilGaben != null)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "epos-knopf epos-ladeprofil-knopf");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LadeprofilOeffnen));
            builder.AddContent(4, LadeprofilKnopfText);
            builder.CloseElement();
            return;
        }
        builder.OpenElement(5, "button");
        builder.AddAttribute(6, "type", "button");
        builder.AddAttribute(7, "class", "epos-knopf epos-ladeprofil-knopf");
        // aria-disabled rather than disabled keeps the button clickable, so a click can report the
        // reason it is locked.
        builder.AddAttribute(8, "aria-disabled", "true");
        builder.AddAttribute(9, "title", LadeprofilSperrgrund);
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
            () => Melden(LadeprofilSperrgrund, WarnStufe.Hinweis)));
        builder.AddContent(11, LadeprofilKnopfText);
        builder.CloseElement();
    };

    /// <summary>
    /// Öffnet die Ladeprofileingabe: am gewählten Ladeprofil dieses, sonst einen neuen Datensatz.
    /// </summary>
    void LadeprofilOeffnen()
    {
        if (LadeprofilGaben == null) { return; }
        _meldung = "";
        // An id of 0 asks for a new record; only a selected load profile opens with its master
        // number.
        int id = _gewaehlt?.Ladeprofil == true ? _gewaehlt.IdStamm : 0;
        _ladeprofilGaben = LadeprofilGaben(id);
        if (id > 0 && _gewaehlt != null)
        {
            // The catalogue state is saved before the sheet is extended, so it can be restored
            // later.
            KatalogstandSichern(_gewaehlt);
            _ladeprofilGaben = LadeblattMitAbtrennung(_gewaehlt, _ladeprofilGaben);
        }
    }

    /// <summary>
    /// Gespeicherte Ladeprofileingabe: bei einer Vorlage wird ihr Name gemerkt, die Stammnummer
    /// des gespeicherten Profils wird für das Schließen vorgemerkt.
    /// </summary>
    void LadeprofilGespeichert(Ladespeicherdaten? e)
    {
        if (e != null && e.Ok && _ladeprofilKatalog && !string.IsNullOrEmpty(e.Bezeichnung))
        {
            _ladevorlageName = e.Bezeichnung;
        }
        // Each master number is recorded once, however often the same profile is saved.
        if (e != null && e.Ok && e.IdStromverbraucher > 0
            && !_ladeprofilGespeichert.Contains(e.IdStromverbraucher))
        {
            _ladeprofilGespeichert.Add(e.IdStromverbraucher);
        }
    }

    /// <summary>
    /// Ladeprofileingabe geschlossen: bei einer Vorlage übernimmt LadevorlageGeschlossen, sonst
    /// werden die gespeicherten Profile in die Projektliste übernommen bzw. dort nachgeführt
    /// und das zuletzt behandelte gewählt.
    /// </summary>
    void LadeprofilGeschlossen(Ladespeicherdaten? e)
    {
        _ladeprofilGaben = null;
        // Focus has to return to the dialog body after the next render.
        _fokusZurueckNoetig = true;   // Nach dem Update in den Dialogrumpf zurück
        if (_ladeprofilKatalog)
        {
            LadevorlageGeschlossen(e);
            return;
        }
        // The closing event is recorded like a save, so a save reported only on close is not lost.
        if (e != null) { LadeprofilGespeichert(e); }
        if (_ladeprofilGespeichert.Count == 0) { return; }
        BedarfsProfilZeile? angehaengt = null;
        foreach (int id in _ladeprofilGespeichert)
        {
            BedarfsProfilZeile? neu = LadeprofilProjektzeile?.Invoke(id);
            if (neu == null) { continue; }
            // Rows are matched by master number; a known row is updated in place instead of being
            // added twice.
            BedarfsProfilZeile? schon = Zeilen.FirstOrDefault(z => z.IdStamm == id);
            if (schon == null)
            {
                Zeilen.Add(neu);
                angehaengt = neu;
            }
            else
            {
                // Neu gerechnet: erscheint als geändert.
                schon.Summe = neu.Summe;
                schon.Ladeprofil = true;
                schon.LadesummeGesetzt = false;   // neu gerechnet: das Ladeblatt darf wieder nachziehen
                schon.KatalogstandGeladen = false;
                schon.LadeprofilErneuern = false;   // Die Erneuerung ist erledigt
                angehaengt = schon;
            }
        }
        // The list is cleared even if no project row came back, so ids do not carry over to the
        // next session.
        _ladeprofilGespeichert.Clear();
        if (angehaengt == null) { return; }
        _projektWahl.Leeren();
        ProjektzeileWaehlen(angehaengt);
        VerwendungStempeln();
        Geaendert?.Invoke();
    }

    /// <summary>„Zurück" der Ladeprofileingabe: zurück zum Tischstand ohne Anlegen.</summary>
    void LadeprofilZurueck() => LadeprofilGeschlossen(null);

    // ------------------------------------------------------------------
    // Rückweg der Ladeprofile der Projektliste
    // ------------------------------------------------------------------

    /// <summary>Die Wege zurück.</summary>
    [Parameter] public Rueckwegwege? RueckwegWege { get; set; }

    /// <summary>Die offene Auswahl der Wege zurück; null bei geschlossener Auswahl.</summary>
    public IReadOnlyList<Rueckwegvorschlag>? Rueckweg => _rueckweg;

    /// <summary>Hinweis, wenn es für die Auswahl keinen Weg zurück gibt.</summary>
    public string RueckwegSperrgrund => Resource.LAD_RUECKWEG_OHNE_AUSWAHL;

    /// <summary>Die markierten Ladeprofile mit Stammsatz.</summary>
    List<BedarfsProfilZeile> RueckwegZiele() =>
        ProjektZiele().Where(z => z.Ladeprofil && z.IdStamm > 0).ToList();

    /// <summary>
    /// Sammelt die Vorschläge für die markierten Ladeprofile; ohne Vorschlag gibt es einen
    /// Hinweis, sonst öffnet sich die Auswahl.
    /// </summary>
    void BeiRueckweg()
    {
        if (RueckwegWege == null) { return; }
        // Duplicate master numbers are removed; with no targets the preview is not called.
        List<int> ids = RueckwegZiele().Select(z => z.IdStamm).Distinct().ToList();
        IReadOnlyList<Rueckwegvorschlag> vorschlaege =
            ids.Count == 0 ? Array.Empty<Rueckwegvorschlag>() : RueckwegWege.Vorschau(ids);
        if (vorschlaege.Count == 0)
        {
            Melden(RueckwegSperrgrund, WarnStufe.Hinweis);
            return;
        }
        _meldung = "";
        _rueckweg = vorschlaege;
    }

    /// <summary>Öffnet die Eigenverbrauchssimulation im Projekt.</summary>
    [Parameter] public Action? SimulationOeffnen { get; set; }

    /// <summary>Die Umstiegsfrage der Eigenverbrauchssimulation ist offen.</summary>
    public bool SimulationFrageOffen => _simulationFrage;

    /// <summary>Die Simulation läuft im Projekt (Lastprofil, Ladeprofil-Sicht, außerhalb des Assistenten).</summary>
    public bool SimulationImProjekt => Art == BedarfsArt.Stromverbraucher
        && Stromsicht == Stromsicht.Ladeprofil && !Wizard;

    /// <summary>Der Grund, aus dem die Simulation gesperrt ist.</summary>
    public string SimulationGesperrtGrund => SimulationSperrgrund.Length > 0
        ? SimulationSperrgrund : Resource.LAD_SIMULATION_GESPERRT;

    async Task SimulationBeantwortet(bool? antwort)
    {
        _simulationFrage = false;
        // A null answer means the question was dismissed without a choice.
        if (antwort is not bool ja || SimulationOeffnen == null)
        {
            return;
        }
        if (ja)
        {
            // If OkWeg does not succeed, the simulation is not opened. "No" closes the dialog
            // without saving and then opens it.
            if (!await OkWeg(true)) { return; }
        }
        else
        {
            await Geschlossen.InvokeAsync(false);
        }
        SimulationOeffnen();
    }

    void RueckwegFertig(string? meldung)
    {
        _rueckweg = null;
        // Null means cancelled; the catalogue is reloaded only after a completed step back.
        if (meldung == null) { return; }
        Melden(meldung, WarnStufe.Hinweis);
        KatalogLaden();   // Der Katalog zeigt den neuen Stand
    }
}
