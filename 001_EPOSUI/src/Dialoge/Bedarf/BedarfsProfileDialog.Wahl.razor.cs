using System.Collections.Generic;
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using KiKern;
using WindowsFormsApplication1;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Bedarfsprofile — Auswahl und Bearbeitung von Lastprofilen.
/// </summary>
public partial class BedarfsProfileDialog : ComponentBase, IDisposable
{
    // Fokus einmalig im Wurzelfenster, sobald der Baum gerendert steht.

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Only the very first render focuses the root, and the flag keeps this from running again
        // even if firstRender repeats; the early return skips the later focus steps for this pass.
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            await _wurzel.FocusAsync(true);
            return;
        }

        // Eintritt aus dem Satzblatt: den Satz der Profilwahl zeigen,
        // erst wenn das Blatt wieder geschlossen ist
        if (_satzWiederOeffnen && !BlattOffen && _zweispalten is not null)
        {
            _satzWiederOeffnen = false;
            // The record overlay places focus itself, so the later focus grab must not run and
            // pull focus back to the root.
            _fokusZurueckNoetig = false;     // der Satzgriff stellt den Fokus selbst
            // The size the overlay had before is carried over, so the reopened overlay looks as it
            // did when the sheet was entered.
            _satzRueckkehr = _satzGross;      // die Rückkehr gleicht dem Vorher
            _satzGross = false;
            // Waiting until no sheet is open keeps the overlay from opening underneath the sheet
            // that is still closing.
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }

        // nach Rückkehr aus einem gekapselten Blatt den Pfeilblock wieder fangen
        if (_fokusZurueckNoetig && !BlattOffen)
        {
            // Clearing the flag first means focus is taken back only once after a sheet closes,
            // not on every later render.
            _fokusZurueckNoetig = false;
            await _wurzel.FocusAsync(true);
        }
    }

    // KiSicht: Schnittstelle für den KiService.
    // Baut einmalig die Schnittstellenbeschreibung, hält den Aufrufen im Dialog die Nähe.
    private BedarfsProfileKiSicht KiSicht() => _kiSicht ??= new BedarfsProfileKiSicht
    {
        // --- Ablesen ---
        EinheitLesen = () => EinheitIndex,
        // Einheit wählt aus — denselben Weg wie die Auswahlleiste
        EinheitSetzen = EinheitWaehlen,
        EinheitEintraege = () => KiMaskenanmeldung.Eintraege(Einheitenwahl, e => e.Nr, e => e.Text),
        NeuerWertLesen = () => _neuerWert,
        // der Wert in der gewählten Einheit
        NeuerWertSetzen = w => _neuerWert = w,
        ProfilLesen = () => _infoName,           // der gewählte Profilname
        TypLesen = () => _infoTyp,
        BeschreibungLesen = () => _infoBeschreibung,
        JahresverbrauchLesen = () => Jahresverbrauch,
        SummeLesen = () => _einheit.Formatiere(_einheit.AusMWh(Summe())),
        BedarfsartLesen = () => Art.ToString(),
        // gewählter Rechenweg — ohne Rechenweg keine Angabe
        RechenwegLesen = () => MitRechenweg ? (int)_rechenweg : null,
        RechenwegSetzen = KiRechenweg,
        RechenwegEintraege = () => KiMaskenanmeldung.Eintraege(Rechenwege, e => e.Item1,
            e => e.Item2),
        // der Kaltwasserwert — nur solange sein Feld auch sichtbar ist
        KaltwasserLesen = () => KaltwasserSichtbar ? _kaltwasser : null,
        // der Zugang der Eingabe: die Prüfung übernimmt KaltwasserUebernehmen
        KaltwasserSetzen = w =>
        {
            // The assistant goes through the same check as the input field, so a rejected value
            // returns the same message and changes nothing.
            string e = KaltwasserUebernehmen(w);
            // The assistant call comes from outside the render cycle, so the redraw is queued
            // through InvokeAsync and not awaited.
            _ = InvokeAsync(StateHasChanged);
            return e;
        },
        KalenderLesen = () => Betriebskalender == null ? null : _gewaehlt?.KalenderId ?? 0,
        KalenderSetzen = KalenderGewaehlt,
        GebaeudeFerienLesen = () =>
            FerienGebaeude == null ? null : _gewaehlt?.GebaeudeFerienId ?? 0,
        // das Wahlfenster der Maske — derselbe Weg wie von Hand
        GebaeudeFerienSetzen = FerienGewaehlt,
        GebaeudeFerienEintraege = () => KiMaskenanmeldung.Eintraege(
            FerienWahlEintraege, e => e.Id, e => e.Name),
        KaelteArtLesen = () => KaelteArten == null
            ? null
            : KaelteArtIndex,
        KaelteArtSetzen = KaelteArtGewaehlt,
        KaelteArtEintraege = () => KiMaskenanmeldung.Eintraege(KaelteArtEintraege,
            t => t.Index, t => t.Name),
        KaeltespeicherLesen = () => KaeltespeicherSichtbar
            ? _gewaehlt.IdKaeltespeicher
            : null,
        KaeltespeicherSetzen = KaeltespeicherGewaehlt,
        KaeltespeicherEintraege = () => KiMaskenanmeldung.Eintraege(Kaeltespeicher, t => t.Id,
            t => t.Text),
        // die gesperrte Eintragsart bleibt draußen — wie im Fenster
        EingabeartLesen = () => EingabeartIndex,
        EingabeartSetzen = EingabeartGewaehlt,
        EingabeartEintraege = () => KiMaskenanmeldung.Eintraege(
            EingabeartEintraege.Where(e => !EingabeartGesperrt.Contains(e.Nummer)).ToList(),
            e => e.Nummer, e => e.Text),
        KalenderEintraege = () => KiMaskenanmeldung.Eintraege(KalenderWahlEintraege,
            e => e.Id, e => e.Name),
        DeckungLesen = () => DeckungSichtbar ? _gewaehlt.Deckung : null,
        TraegerEintraege = () => KiMaskenanmeldung.Eintraege(Stromtraeger,
            t => t.Id, t => t.Text),
    };

    // KiService-Rechenweg: ohne Rechenweg meldet die Maske ihren Hinweis,
    // beim Zapfprofil den Sperrgrund.
    private string? KiRechenweg(int? id)
    {
        // Without a calculation method the assistant gets the same message the form would show:
        // the tap profile's lock reason if it has one, otherwise the general hint.
        if (!MitRechenweg)
            return Art == BedarfsArt.Brauchwasser && ZapfprofilSperrgrund.Length > 0
                ? ZapfprofilSperrgrund
                : MyResource.Resource.KI_DLG_BPF_RECHENWEG_NUR_BW;
        // der gesperrte Weg wird nicht gewählt, die Meldung wird hier genannt
        if (id == 1 && RechenwegGesperrt != null)
            return ZapfprofilEinstiegTexte.HinweisOhneZonen;
        RechenwegWaehlen(id);
        return null;
    }

    // KiService-Maskenklammer: Auffrischen und Speichern des Blatts.
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => _ = InvokeAsync(StateHasChanged),
        Speichern = () => Task.FromResult(KiUebernehmen()),
    };

    // KiService-Speichern: dieselben Prüfungen wie der Übernahmeknopf im Fenster,
    // derselbe Weg — BeiUebernehmen(). Ohne Warnung "ok", sonst "abgelehnt" mit der
    // im Fenster angezeigten Begründung.
    private KiErgebnis KiUebernehmen()
    {
        // Saving runs the same handler as the accept button; only a message at warning level
        // counts as a rejection, so a plain hint still returns ok.
        BeiUebernehmen();
        return _meldungStufe == WarnStufe.Warnung
            ? KiErgebnis.Abgelehnt(_meldung)
            : KiErgebnis.Ok(_infoName, null, 1);
    }

    public void Dispose() => _kiMaske?.Dispose();

    // ---------------------------------------------------------------
    // Einheiten-Umschaltung — die Zahlen folgen, der Wert bleibt
    // ---------------------------------------------------------------
    private void EinheitWaehlen(int? id)
    {
        // A null id falls back to the first unit; ids outside the unit list are ignored instead of
        // throwing.
        int index = id ?? 0;
        if (index < 0 || index >= Energieeinheit.Alle.Count) return;
        Energieeinheit je = Energieeinheit.Alle[index];
        if (je == _einheit) return;

        // der noch nicht übernommene Wert nimmt die neue Einheit an
        if (_neuerWert is double w)
            _neuerWert = je.AusMWh(_einheit.NachMWh(w));

        // The unit is switched only after the conversion, because the conversion still needs the
        // old unit to turn the value into MWh.
        _einheit = je;
        EinheitGewaehlt?.Invoke(je);
    }

    // Der Katalog wird neu gelesen; die gewählte Zeile bleibt erhalten,
    // sofern sie noch im Katalog steht.
    private void KatalogLaden()
    {
        KatalogauswahlAuffrischen?.Invoke();
        // A read error goes into _listeFehler and is not thrown, so the catalogue can come back
        // empty.
        _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        if (Katalogauswahl != null) _katalog = _katalog.Where(Katalogauswahl).ToList();
        VerwendungStempeln();
        // Multi-select keys whose rows are gone after the reload are dropped, so the collective
        // actions never point at removed rows.
        _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));

        // A catalogue row is looked up again only if one was selected; if it is no longer in the
        // catalogue, the selection is cleared.
        if (_katalogzeile == null) return;
        _katalogzeile = Katalogsatz(_katalogGewaehlt);
        if (_katalogzeile == null) _katalogGewaehlt = "";
    }

    // die Verwendung im Projekt an der Katalogliste vermerken
    private void VerwendungStempeln()
        => Katalogverwendung.Stempeln(_katalog, Zeilen.Select(z => z.Name));

    private Katalogfilterzeile? Katalogsatz(string bezeichner)
    {
        // An empty name never matches, so a cleared selection can't hit a row with an empty name.
        if (string.IsNullOrEmpty(bezeichner)) return null;
        foreach (var e in _katalog)
            if (e.Bezeichner == bezeichner) return e;
        return null;
    }

    // Jahresverbrauch des Profils = Summe über alle Zeilen
    private double Summe()
    {
        double s = 0;
        foreach (var z in Zeilen) s += z.Summe;
        return s;
    }

    // Aus dem Projekt gewählt
    private void ProjektzeileWaehlen(BedarfsProfilZeile z)
    {
        _gewaehlt = z;
        // Project and catalogue selections shut each other out; choosing a project row clears the
        // catalogue row.
        _katalogzeile = null;
        _katalogGewaehlt = "";
        _jahresverbrauchMWh = z.Summe;
        InfoSetzen(z.Name);
        // das Inhaltsobjekt führt Typ und Beschreibung; fehlt es, bleiben
        // die Texte stehen, die InfoSetzen gelesen hat
        if (z.Inhalt is Bedarfsinhalt inh)
        {
            // This overwrites the type and description read by InfoSetzen, so the project's own
            // content takes priority over the catalogue text.
            _infoTyp = inh.Typ;
            _infoBeschreibung = inh.Beschreibung;
        }
        // The input fields start with the row's own temperatures, not the catalogue values.
        _neuVorlauf = z.Vorlauf;
        _neuRuecklauf = z.Ruecklauf;
        _infoTemperatur = TemperaturText(z.Vorlauf, z.Ruecklauf);
    }

    // aus dem Katalog — ohne Katalogsatz keine Wahl
    private void KatalogzeileWaehlen(string bezeichner)
    {
        Katalogfilterzeile? z = Katalogsatz(bezeichner);
        if (z == null) return;
        _katalogzeile = z;
        _katalogGewaehlt = z.Bezeichner;
        // Choosing a catalogue row clears the project row, so the project-only fields (calendar,
        // cooling, storage) report no selection.
        _gewaehlt = null;
        // With no annual-total callback the annual consumption shows 0.
        _jahresverbrauchMWh = Jahressumme?.Invoke(z.Bezeichner) ?? 0;
        InfoSetzen(z.Bezeichner);
    }

    // Katalogdaten nachladen
    private void InfoSetzen(string name)
    {
        BedarfsProfilInfo? info = Katalogladung.Satz(() => Info?.Invoke(name), name,
            out _satzFehler);
        // If no record can be read, the info texts from the previous selection stay as they are.
        if (info == null) return;
        _infoName = info.Name;
        _infoBeschreibung = info.Beschreibung;
        _infoTyp = info.Typ;
        _infoTemperatur = TemperaturText(info.Vorlauf, info.Ruecklauf);
    }

    // Die Eintragsliste des Feriengebäudes — der Betriebskalender voran, wie
    // im Fenster die erste Zeile
    private IReadOnlyList<(int Id, string Name)> FerienWahlEintraege
    {
        get
        {
            // Entry 0 stands for "as operating calendar"; the setters turn 0 into null.
            var wahl = new List<(int, string)>
                { (0, MyResource.Resource.BKW_FERIEN_KALENDER) };
            foreach (FeriengebaeudeEintrag f in FerienGebaeude
                ?? System.Array.Empty<FeriengebaeudeEintrag>())
                wahl.Add((f.Id, string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BKW_FERIEN_WIE_GEBAEUDE, f.Name)));
            return wahl;
        }
    }

    // Die Eintragsliste des Betriebskalenders — "ohne Kalender" voran
    private IReadOnlyList<(int Id, string Name)> KalenderWahlEintraege
    {
        get
        {
            var wahl = new List<(int, string)> { (0, TextOhneKalender) };
            if (KalenderListe != null) wahl.AddRange(KalenderListe);
            return wahl;
        }
    }

    // Der Index der gewählten Kälteart, ein unbekannter Wert
    // stellt auf den ersten Eintrag
    private int? KaelteArtIndex
    {
        get
        {
            // With no cooling types or no selected row, index 0 is returned, never null, even
            // though the property type allows null.
            if (KaelteArten == null || _gewaehlt == null) return 0;
            for (int i = 0; i < KaelteArten.Count; i++)
                if (string.Equals(KaelteArten[i].Kennung, _gewaehlt.KaelteArt,
                        StringComparison.OrdinalIgnoreCase)) return i;
            return 0;
        }
    }

    // die Kältearten als Wahleinträge, die Liste ist leer,
    // wo die Maske keine liefert
    private IReadOnlyList<(int Index, string Name)> KaelteArtEintraege
        => KaelteArten == null
        ? System.Array.Empty<(int, string)>()
        : KaelteArten.Select((a, i) => (i, a.Text)).ToList();

    // Die gewählte Kälteart übernehmen. Nur bei "PROZESS" bleibt der
    // Kältespeicher, sonst wird er geleert, damit kein alter Wert verbleibt.
    private void KaelteArtGewaehlt(int? index)
    {
        if (_gewaehlt == null)
        {
            Melden(MeldungKeineAuswahl, WarnStufe.Warnung);
            return;
        }

        if (KaelteArten == null || index == null
            || index.Value < 0 || index.Value >= KaelteArten.Count) return;
        string neu = KaelteArten[index.Value].Kennung;
        // An unchanged value raises no change event, so the project is not marked as changed.
        if (string.Equals(_gewaehlt.KaelteArt, neu, StringComparison.Ordinal)) return;

        _gewaehlt.KaelteArt = neu;
        // Any type other than PROZESS clears the storage, because the storage field is only shown
        // for PROZESS and an old id would stay hidden.
        if (!string.Equals(neu, "PROZESS", StringComparison.OrdinalIgnoreCase))
            _gewaehlt.IdKaeltespeicher = null;

        Geaendert?.Invoke();
    }

    // Die Wahl des Kältespeichers gibt es nur bei der Kälteart "PROZESS"
    private bool KaeltespeicherSichtbar
        => KaelteArten != null && _gewaehlt != null
        && string.Equals(_gewaehlt.KaelteArt, "PROZESS", StringComparison.OrdinalIgnoreCase);

    // Der gewählte Kältespeicher, Eintrag 0 bedeutet keiner
    private void KaeltespeicherGewaehlt(int? id)
    {
        if (_gewaehlt == null)
        {
            Melden(MeldungKeineAuswahl, WarnStufe.Warnung);
            return;
        }

        if (!KaeltespeicherSichtbar) return;

        // Ids of 0 or below mean "none" and are stored as null.
        int? neu = id != null && id.Value > 0 ? id : null;
        if (_gewaehlt.IdKaeltespeicher == neu) return;
        _gewaehlt.IdKaeltespeicher = neu;
        Geaendert?.Invoke();
    }

    // Ein Wahlwert des Betriebskalenders — ohne Kalender entfällt auch
    // das Feriengebäude
    private void KalenderGewaehlt(int? id)
    {
        if (_gewaehlt == null)
        {
            Melden(MeldungKeineAuswahl, WarnStufe.Warnung);
            return;
        }

        int? neu = id != null && id.Value > 0 ? id : null;
        if (_gewaehlt.KalenderId == neu) return;
        _gewaehlt.KalenderId = neu;
        // Building holidays depend on a calendar, so removing the calendar also clears them.
        if (neu == null) _gewaehlt.GebaeudeFerienId = null;
        Geaendert?.Invoke();
    }

    // Ein Wahlwert des Feriengebäudes, Eintrag 0 wie von Hand — ohne
    // Betriebskalender ist er gesperrt
    private void FerienGewaehlt(int? id)
    {
        if (_gewaehlt == null)
        {
            Melden(MeldungKeineAuswahl, WarnStufe.Warnung);
            return;
        }

        int? neu = id != null && id.Value > 0 ? id : null;
        // Building holidays can only be set with a calendar of id > 0; clearing them (0 or null)
        // is always allowed.
        if (neu != null && _gewaehlt.KalenderId is not > 0)
        {
            Melden(MyResource.Resource.BKW_HINW_FERIEN_OHNE_KALENDER, WarnStufe.Warnung);
            return;
        }
        if (_gewaehlt.GebaeudeFerienId == neu) return;
        _gewaehlt.GebaeudeFerienId = neu;
        Geaendert?.Invoke();
    }

    private void FerienGesperrt(string grund) => Melden(grund, WarnStufe.Warnung);

    // Die erste Zeile, deren Feriengebäude zum Kalender nicht zulässig ist,
    // samt Grund. Liest nur Zustand.
    public (BedarfsProfilZeile Zeile, string Grund)? UnzulaessigeGebaeudeferien()
    {
        if (GebaeudeferienPruefen == null) return null;
        foreach (BedarfsProfilZeile z in Zeilen)
        {
            // Rows without building holidays are skipped; only set pairs go to the check, and the
            // first one that fails is returned.
            if (z.GebaeudeFerienId is not > 0) continue;
            string? grund = GebaeudeferienPruefen(z.KalenderId, z.GebaeudeFerienId);
            if (grund is { Length: > 0 }) return (z, grund);
        }
        return null;
    }

    // Temperaturwahl des Profils (Vorlauf/Rücklauf).
    // Ungültige Wertepaare meldet die Prüfung als Warnung.
    private void BeiTemperaturUebernehmen()
    {
        if (_gewaehlt == null)
        {
            Melden(MeldungKeineAuswahl, WarnStufe.Warnung);
            return;
        }

        // With no check callback every pair of values is accepted.
        string? fehler = TemperaturPruefen?.Invoke(_neuVorlauf, _neuRuecklauf);
        if (!string.IsNullOrEmpty(fehler))
        {
            Melden(fehler, WarnStufe.Warnung);
            return;
        }

        _gewaehlt.Vorlauf = _neuVorlauf;
        _gewaehlt.Ruecklauf = _neuRuecklauf;
        // The flag marks the temperatures as set by hand for whoever uses the row later.
        _gewaehlt.TemperaturGeaendert = true;
        // die Anzeige zieht mit
        _infoTemperatur = TemperaturText(_neuVorlauf, _neuRuecklauf);
        Geaendert?.Invoke();
        Melden(MeldungTemperaturUebernommen, WarnStufe.Hinweis);
    }

    // Zustand der Projektliste und der Katalogliste
    public Bereichswahl ProjektWahl => _projektWahl;
    public Bereichswahl KatalogWahl => _katalogWahl;

    public bool SatzUeberlagerungOffen => _satzGross;

    // Projektzeilen erhalten einen festen kurzen Schlüssel für die Auswahl
    private string Projektschluessel(BedarfsProfilZeile z)
        => _schluessel.TryGetValue(z, out string? s)
           ? s
           : _schluessel[z] = "z" + _naechsterSchluessel++.ToString(CultureInfo.InvariantCulture);

    private IReadOnlyList<string> ProjektSchluessel()
        => Zeilen.Select(Projektschluessel).ToList();

    // die Schlüssel der sichtbaren Katalogzeilen; folgt der Sicht,
    // nicht dem Datenbestand
    private IReadOnlyList<string> KatalogSichtbar()
        => (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

    // Ziele der Sammelwirkung — die gewählten Projektzeilen,
    // sonst die allein gewählte Zeile
    private List<BedarfsProfilZeile> ProjektZiele()
        => _projektWahl.Anzahl > 0
        ? _projektWahl.Gewaehlte
            .Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s))
            .OfType<BedarfsProfilZeile>().ToList()
        : (_gewaehlt != null ? new() { _gewaehlt } : new());

    // Ziele der Sammelwirkung im Katalog — die gewählten Katalogzeilen,
    // sonst die allein gewählte Zeile
    private List<Katalogfilterzeile> KatalogZiele()
        => _katalogWahl.Anzahl > 0
        ? _katalogWahl.Gewaehlte
            .Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
            .OfType<Katalogfilterzeile>().ToList()
        : (_katalogzeile != null ? new() { _katalogzeile } : new());

    // Klick auf die Projektzeile
    private void ProjektZeileKlick(BedarfsProfilZeile zeile)
    {
        // Clicking the row that is already selected does nothing, so fields being edited are not
        // reset from the row.
        if (!ReferenceEquals(_gewaehlt, zeile)) ProjektzeileWaehlen(zeile);
    }

    // die gewählte Zeile wird markiert
    private string? ProjektZeilenklasse(BedarfsProfilZeile zeile)
        => ReferenceEquals(zeile, _gewaehlt) ? "epos-zeile--gewaehlt" : null;

    // Tastensteuerung der Projektliste
    private Task BeiProjektTaste(KeyboardEventArgs e)
        => _zweispalten is null ? Task.CompletedTask : _zweispalten.ProjektTasteAsync(e.Key);

    // die Tastensteuerung der Projektliste meldet den Schlüssel
    private void BeiProjektTastenwahl(string schluessel)
    {
        BedarfsProfilZeile? z = Zeilen.FirstOrDefault(x => Projektschluessel(x) == schluessel);
        if (z != null) ProjektZeileKlick(z);
    }

    // Katalogauswahl gesperrt, solange ein Projektsatz gilt
    private string? KatalogSperrgrund => SatzArt == Satzmarke.Projektsatz ? MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ : null;
}
