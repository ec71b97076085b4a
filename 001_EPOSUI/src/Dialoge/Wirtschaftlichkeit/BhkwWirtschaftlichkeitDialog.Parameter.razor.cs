/*
 * This partial class backs a Blazor dialog for editing the economic settings of CHP units and
 * their general settings, and it reads the results of a previous run. The results come from the
 * passed run results or, failing that, from the ErgebnisseLaden delegate. They are kept only for
 * scenario "Erwartet", cached lazily in _ergebnisCache, and feed the hint lists, the quantity
 * chain, the tax line and the block A/B preview. Saving goes through the parallel per-unit lists
 * _staende, _anlageGeschrieben and _anlageFehlversuch, indexed like Anlagen, plus the settings
 * flags. After a successful write the dialog closes through Geschlossen, reporting whether
 * anything was saved and which jump was requested.
 */
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Simulation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Die Maske der BHKW-Wirtschaftlichkeit mit den Anlagen und den allgemeinen Vorgaben.
/// </summary>
public partial class BhkwWirtschaftlichkeitDialog : ComponentBase, IDisposable
{
    /// <summary>Der Name zum Stammprojekt.</summary>
    [Parameter] public string StammName { get; set; } = "";

    /// <summary>Die an der aufrufenden Maske gehaltenen Anlagen, bearbeitet im gehaltenen Stand.</summary>
    [Parameter] public IList<KwkgAnlagenAngabe> Anlagen { get; set; } = new List<KwkgAnlagenAngabe>();

    /// <summary>Die an der aufrufenden Maske gehaltenen Vorgaben, bearbeitet im gehaltenen Stand.</summary>
    [Parameter] public WirtschaftlichkeitParameter Parameter { get; set; } = new WirtschaftlichkeitParameter();

    /// <summary>Die Hinweise zur Doppelpflege von Angaben.</summary>
    [Parameter] public IReadOnlyList<KohaerenzHinweis> Doppelpflege { get; set; } = Array.Empty<KohaerenzHinweis>();

    /// <summary>Die mitgegebenen Ergebnisse des letzten Laufs.</summary>
    [Parameter] public IReadOnlyList<WirtschaftlichkeitErgebnis> ErgebnisseAusLauf { get; set; } = Array.Empty<WirtschaftlichkeitErgebnis>();

    /// <summary>Die Hinweise der Szenarien zur KWK-Einspeisung.</summary>
    [Parameter] public IReadOnlyList<string> EinspeisungKwkSzenarioHinweise { get; set; } = Array.Empty<string>();

    /// <summary>Der Schlüssel der Hilfe zur Maske.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_BhkwWirtschaftlichkeit.btn_Help";

    /// <summary>Ob die Überschrift der Maske angezeigt wird.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Die Grenze der Ausschreibung, wenn der Katalog keinen Wert liefert.</summary>
    [Parameter] public double GrenzeAusschreibungRueckfall { get; set; } = 500d;

    /// <summary>Die Grenze der Stromsteuer, wenn der Katalog keinen Wert liefert.</summary>
    [Parameter] public double GrenzeStromsteuerRueckfall { get; set; } = 2000d;

    // Die Texte der Maske.
    private readonly BhkwWirtschaftlichkeitTexte _t = new();
    private readonly SzenariopaarTexte _sz = new();
    private string _szenarioTitel = "";
    private bool _ersterAufbau = true;

    /// <summary>
    /// Index of the selected unit; -1 means no selection, and the KI view then reports the
    /// selection as null.
    /// </summary>
    private int _aktuell = -1;
    /// <summary>
    /// Status text shown after a write; Schreiben fills it with the failure count and error lines
    /// and clears it on full success.
    /// </summary>
    private string _meldung = "";

    // Die je Anlage und einmal allgemein am Aufrufdatensatz getragenen Zustände: das, was
    // das Schreiben erreicht hat, gegen das, was die Maske hält.
    private readonly List<BhkwAnlagenstand> _staende = new();
    /// <summary>
    /// Set once a unit has been saved; Schreiben and SprungSchreibtMit then skip that index for
    /// good. Both loops stop at the shorter of Anlagen and _staende.
    /// </summary>
    private readonly List<bool> _anlageGeschrieben = new();
    /// <summary>
    /// Marks a unit whose save delegate returned false, so a later change-only write still retries
    /// it even when its state equals the unit.
    /// </summary>
    private readonly List<bool> _anlageFehlversuch = new();
    private BhkwVorgabenstand _vorgaben = new();

    // Die Wahllisten der Anlage und der Vorgaben.
    private IReadOnlyList<Steuerwahl> _artA = Array.Empty<Steuerwahl>();
    private IReadOnlyList<Steuerwahl> _fallA = Array.Empty<Steuerwahl>();
    private IReadOnlyList<Steuerwahl> _esA = Array.Empty<Steuerwahl>();
    private IReadOnlyList<Steuerwahl> _aufA = Array.Empty<Steuerwahl>();
    private IReadOnlyList<Steuerwahl> _esP = Array.Empty<Steuerwahl>();
    private IReadOnlyList<Steuerwahl> _aufP = Array.Empty<Steuerwahl>();
    private IReadOnlyList<Steuerwahl> _uaP = Array.Empty<Steuerwahl>();
    private IReadOnlyList<Steuerwahl> _modus = Array.Empty<Steuerwahl>();

    // Die Wirkungstexte je Wahl.
    private IReadOnlyDictionary<int, string> UnternehmensartWirkungen()
    {
        // Maps each choice number to an effect text: "PROD_GEWERBE" and "LAND_FORSTWIRTSCHAFT" get
        // their own texts, and every other value gets the fallback text. If a number repeats, the
        // later choice wins.
        var sichten = new Dictionary<int, string>();
        foreach (var u in _uaP)
            sichten[u.Nummer] = u.Wert == "PROD_GEWERBE" ? _t.UebUaProd
                : u.Wert == "LAND_FORSTWIRTSCHAFT" ? _t.UebUaLand : _t.UebUaKein;
        return sichten;
    }
    private IReadOnlyDictionary<int, string> ModusWirkungen()
    {
        // Only the exact value "ERLOES" (ordinal) gets the revenue text; every other value,
        // including null, gets the disclosure text.
        var sichten = new Dictionary<int, string>();
        foreach (var m in _modus)
            sichten[m.Nummer] = string.Equals(m.Wert, "ERLOES", StringComparison.Ordinal)
                ? _t.UebModusErloes : _t.UebModusAusweis;
        return sichten;
    }

    private IReadOnlyList<string> WirkungStromsteuer()
    {
        var kultur = BhwTexte.Kultur;
        var jahr = Vorschlagsjahr();
        var vermerk = string.Format(_t.UebWirkungJahr1, jahr.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // Uses the first cached result of the stem project; without one the single line only says
        // that no run exists.
        var lauf = Ergebnisse().FirstOrDefault(x => x.IdProjekt == IdStamm);
        if (lauf == null)
            return new[] { vermerk + ": " + _t.UebWirkungOhneLauf };
        // The run's flag picks the key "ERLOES" or "AUSWEIS", and the display text for that key is
        // looked up among the mode choices.
        var modus = BhkwWahlen.TextZu(_modus, lauf.StromsteuerBefreiungAlsErloes ? "ERLOES" : "AUSWEIS");
        return new[]
        {
            vermerk + ": " + string.Format(_t.UebStGebucht,
                lauf.StromsteuerEntlastungJahr1.ToString("N1", kultur),
                lauf.StromsteuerBefreiungJahr1.ToString("N1", kultur), modus),
        };
    }

    private string KwkStromZeile()
    {
        var anlagenstand = AktuellerStand;
        var anlage = Aktuelle;
        // Yields an empty line when there is no selected unit or no held state for it.
        if (anlagenstand == null || anlage == null)
            return "";
        if (!anlagenstand.Abwaermeabfuhr)
            return _t.AKwkFall1;
        // With heat removal enabled, the power-to-heat ratio is derived from the held ratio and
        // the unit's electrical and thermal kW. It is shown with three decimals when determinable,
        // otherwise only its derivation is shown.
        var ks = KwkStromRechner.Stromkennzahl(
            anlagenstand.Stromkennzahl, anlage.PelKW, anlage.PthKW, BhwTexte.Kultur);
        return ks.Bestimmbar
            ? string.Format(_t.AKwkFall2, ks.Wert!.Value.ToString("N3", BhwTexte.Kultur), ks.Herleitung)
            : string.Format(_t.AKwkFall2Ohne, ks.Herleitung);
    }

    /// <summary>
    /// Returns the catalog value only when it exists and is greater than zero. A missing catalog, a
    /// null value, zero, a negative value or an exception all yield the fallback; for example, a
    /// catalog value of 0 with fallback 500 gives 500.
    /// </summary>
    private double Katalogwert(string schluessel, int jahr, double rueckfall)
    {
        try
        {
            var parameter = Katalog?.Invoke(schluessel, jahr);
            if (parameter?.Wert != null && parameter.Wert.Value > 0)
                return parameter.Wert.Value;
        }
        catch { /* Fehler im Katalog: es gilt der Rückfallwert. */ }
        return rueckfall;
    }

    /// <summary>Die Ergebnisse der Projektmenge, zuerst aus den mitgegebenen Laufergebnissen, nur wenn dort keine sind über ErgebnisseLaden.</summary>
    private List<WirtschaftlichkeitErgebnis> Ergebnisse()
    {
        // Once built, even empty, the cache is reused until Schreiben resets it to null after a
        // successful write.
        if (_ergebnisCache != null)
            return _ergebnisCache;

        // 1) Mitgegebene Ergebnisse: nur „Erwartet" weiterverarbeiten.
        var ausCache = new List<WirtschaftlichkeitErgebnis>();
        // Null entries and every scenario other than the exact text "Erwartet" are dropped.
        foreach (var x in ErgebnisseAusLauf)
            if (x != null && string.Equals(x.Szenario, "Erwartet", StringComparison.Ordinal))
                ausCache.Add(x);
        // If any passed result matches, the loader is not asked at all.
        if (ausCache.Count > 0)
        {
            _ergebnisCache = ausCache;
            return _ergebnisCache;
        }

        // 2) Keine mitgegebenen Ergebnisse: Läufer anfragen.
        _ergebnisCache = new List<WirtschaftlichkeitErgebnis>();
        if (ErgebnisseLaden == null)
            return _ergebnisCache;
        try
        {
            // Collects the distinct project ids of the units, in first-seen order, and then the
            // stem project; for example, units in projects 7, 7 and 9 with stem project 3 give [7,
            // 9, 3].
            var projekte = new List<int>();
            foreach (var a in Anlagen)
                if (!projekte.Contains(a.IdProjekt))
                    projekte.Add(a.IdProjekt);
            if (!projekte.Contains(IdStamm))
                projekte.Add(IdStamm);
            foreach (var x in ErgebnisseLaden(projekte))
                if (x != null && string.Equals(x.Szenario, "Erwartet", StringComparison.Ordinal))
                    _ergebnisCache.Add(x);
            // After a load without an exception, the load error is taken from the Ladefehler
            // delegate; a thrown exception is turned into the error text instead.
            _ladefehler = Ladefehler?.Invoke();
        }
        catch (Exception ex)
        {
            _ladefehler = Fehlergrund.Text(ex);
        }
        return _ergebnisCache;
    }

    /// <summary>
    /// Die Fehlergründe in Benutzersprache. Der Ladefehler wird nur mitgenommen, wenn seine
    /// Erklärung nicht schon am Ende eines Hinweises steht.
    /// </summary>
    public List<string> Fehlergruende()
    {
        // Called for its side effect, so that _ladefehler is set before it is checked below.
        Ergebnisse();
        var sammel = new List<string>();
        foreach (var h in AusLaufHinweise())
            sammel.Add(h.Text);
        foreach (var h in Doppelpflege)
            if (h != null && !string.IsNullOrEmpty(h.Text))
                sammel.Add(h.Text);

        var quellen = new List<string>();
        // The collected hint texts serve only as a suffix check. For example, a hint "Projekt 3:
        // Zeitlimit" suppresses the load error "Zeitlimit " because the trimmed error matches
        // after ": ".
        if (!string.IsNullOrWhiteSpace(_ladefehler) && !sammel.Exists(t => t.EndsWith(": " + _ladefehler.Trim(), StringComparison.Ordinal)))
            quellen.Add(_ladefehler);

        // Only the load error, if kept, is passed on to be turned into display lines.
        return Fehlergrund.Anzeigezeilen(quellen, null);
    }
    // Mengenkette.

    private KwkgModulNachweis ModulNachweis(KwkgAnlagenAngabe anlage)
    {
        // Returns the first module, within the results of the unit's project, whose identifier
        // matches the unit's case-insensitively; null if none matches.
        foreach (var x in Ergebnisse())
        {
            if (x.IdProjekt != anlage.IdProjekt || x.KwkgModule == null)
                continue;
            foreach (var n in x.KwkgModule)
                if (string.Equals(n.Bezeichner, anlage.Bezeichner, StringComparison.OrdinalIgnoreCase))
                    return n;
        }
        return null;
    }

    private IReadOnlyList<string> Mengenkette()
    {
        var anlage = Aktuelle;
        if (anlage == null)
            return Array.Empty<string>();
        var m = ModulNachweis(anlage);
        // Without a module for the selected unit, a single placeholder line is shown.
        if (m == null)
            return new[] { _t.HOhneLauf };
        var k = BhwTexte.Kultur;
        // The first line chains gross, auxiliary and net power, the second own use and feed-in,
        // each in MWh with three decimals; the derivation text follows when present.
        var zeilen = new List<string>
        {
            string.Format(_t.HKette1, m.StromBruttoMWh.ToString("N3", k), m.HilfsstromMWh.ToString("N3", k), m.StromNettoMWh.ToString("N3", k)),
            string.Format(_t.HKette2, m.EigenMWh.ToString("N3", k), m.EinspeisungMWh.ToString("N3", k)),
        };
        if (!string.IsNullOrEmpty(m.HerleitungKwkStrom))
            zeilen.Add(m.HerleitungKwkStrom);
        return zeilen;
    }

    /// <summary>
    /// Die Hinweise aus dem Lauf, die nicht zur Doppelpflege gehören, je Text einmal.
    /// </summary>
    public List<KohaerenzHinweis> SteuerlicheHinweise()
    {
        // Keeps the run hints whose text is not among the duplicate-entry texts, deduplicated by
        // exact text, with the first occurrence winning.
        var doppel = DoppelTexte();
        var ausserhalb = new List<KohaerenzHinweis>();
        foreach (var h in AusLaufHinweise())
            if (!doppel.Contains(h.Text)
                && !ausserhalb.Exists(x => string.Equals(x.Text, h.Text, StringComparison.Ordinal)))
                ausserhalb.Add(h);
        return ausserhalb;
    }

    /// <summary>
    /// Die Doppelpflege-Hinweise als Warnung, dazu die gleichlautenden Hinweise aus dem Lauf,
    /// je Text einmal.
    /// </summary>
    public List<KohaerenzHinweis> Doppelpflegehinweise()
    {
        // Each duplicate-entry hint is copied with its severity forced to "WARNUNG" while text and
        // amount are kept, once per exact text.
        var gesamt = new List<KohaerenzHinweis>();
        foreach (var h in Doppelpflege)
            if (h is not null && !string.IsNullOrEmpty(h.Text)
                && !gesamt.Exists(x => string.Equals(x.Text, h.Text, StringComparison.Ordinal)))
                gesamt.Add(new KohaerenzHinweis { Schwere = "WARNUNG", Text = h.Text, Betrag = h.Betrag });
        var doppel = DoppelTexte();
        foreach (var h in AusLaufHinweise())
            if (doppel.Contains(h.Text)
                && !gesamt.Exists(x => string.Equals(x.Text, h.Text, StringComparison.Ordinal)))
                gesamt.Add(h);
        return gesamt;
    }

    private List<string> DoppelTexte()
    {
        // Distinct non-empty texts of the duplicate-entry hints, compared with the default ordinal
        // string equality.
        var doppel = new List<string>();
        foreach (var h in Doppelpflege)
            if (h != null && !string.IsNullOrEmpty(h.Text) && !doppel.Contains(h.Text))
                doppel.Add(h.Text);
        return doppel;
    }

    private List<KohaerenzHinweis> AusLaufHinweise()
    {
        // Flattens the hints of all cached results without deduplication, skipping null hints and
        // empty texts.
        var liste = new List<KohaerenzHinweis>();
        foreach (var e in Ergebnisse())
            if (e.KohaerenzHinweise != null)
                foreach (var h in e.KohaerenzHinweise)
                    if (h != null && !string.IsNullOrEmpty(h.Text))
                        liste.Add(h);
        return liste;
    }

    /// <summary>
    /// "WARNUNG" maps to a warning and "BESTAETIGUNG" to success; any other value, including null,
    /// maps to a plain hint.
    /// </summary>
    private static WarnStufe Stufe(string schwere)
    {
        if (string.Equals(schwere, "WARNUNG", StringComparison.Ordinal)) return WarnStufe.Warnung;
        if (string.Equals(schwere, "BESTAETIGUNG", StringComparison.Ordinal)) return WarnStufe.Erfolg;
        return WarnStufe.Hinweis;
    }

    private string Steuerherkunft()
    {
        // Takes the first non-empty tax origin among the stem project's results, otherwise the
        // fallback text.
        foreach (var e in Ergebnisse())
            if (e.IdProjekt == IdStamm && !string.IsNullOrEmpty(e.SteuerHerkunft))
                return e.SteuerHerkunft;
        return _t.EOhneHerkunft;
    }

    // Die Vorschau der Blöcke A und B zum Stammprojekt, zwei Spalten.

    private IReadOnlyList<(string Kopf, string Inhalt)> Vorschau()
    {
        var liste = Ergebnisse();
        WirtschaftlichkeitErgebnis ausgewaehlt = null;
        // The preview shows the first cached result of the stem project; without one, a single
        // placeholder row is shown.
        foreach (var x in liste)
            if (x.IdProjekt == IdStamm)
            {
                ausgewaehlt = x;
                break;
            }
        if (ausgewaehlt == null)
            return new[] { (_t.VOhneLauf, "") };
        var kultur = BhwTexte.Kultur;
        var zeilen = new List<(string Kopf, string Inhalt)>();
        var rubriken = WirtschaftlichkeitZeilen.Sichtbare(WirtschaftlichkeitZeilen.Kennzahlen(liste, null), liste);
        foreach (var z in rubriken)
        {
            // Only rows of blocks A and B are shown. Rows with indentation get four leading
            // spaces, and heading rows get an empty value column.
            if (z.Block != "A" && z.Block != "B")
                continue;
            zeilen.Add(((z.Einzug > 0 ? "    " : "") + z.Titel, z.IstUeberschrift ? "" : z.Anzeige(ausgewaehlt, kultur)));
        }
        // A placeholder row stands in when no row qualifies; the stand row with the short date and
        // time of the run is always appended.
        if (zeilen.Count == 0)
            zeilen.Add((_t.VOhneRubrik, ""));
        zeilen.Add((string.Format(_t.VStand, ausgewaehlt.Zeitstempel.ToString("g", kultur)), ""));
        return zeilen;
    }

    /// <summary>
    /// Schreibt die noch nicht geschriebenen Anlagen und Vorgaben, mit nurBeiAenderung nur die
    /// geänderten oder zuvor gescheiterten, und schließt bei Gelingen.
    /// </summary>
    private async Task Schreiben(BhkwSprung sprung, bool nurBeiAenderung = false)
    {
        int fehler = 0;
        bool etwasGeschrieben = false;
        // With nurBeiAenderung, a unit is skipped when it has not failed before and its held state
        // still equals it. Without the flag, every unit not yet written is written.
        for (int i = 0; i < Anlagen.Count && i < _staende.Count; i++)
        {
            if (_anlageGeschrieben[i])
                continue;
            if (nurBeiAenderung && !_anlageFehlversuch[i] && _staende[i].Gleicht(Anlagen[i]))
                continue;
            // The held state is applied to the unit before saving; a missing save delegate counts
            // as success.
            _staende[i].Anwenden(Anlagen[i]);
            bool gut = SpeichereAnlage == null || SpeichereAnlage(Anlagen[i]);
            if (!gut)
            {
                fehler++;
                _anlageFehlversuch[i] = true;
            }
            else
            {
                _anlageGeschrieben[i] = true;
                _anlageFehlversuch[i] = false;
                etwasGeschrieben = true;
            }
        }
        // The settings follow the same rules as the units: written once, and in change-only mode
        // only when changed or previously failed.
        if (!_vorgabenGeschrieben
            && (!nurBeiAenderung || _vorgabenFehlversuch || !_vorgaben.Gleicht(Parameter)))
        {
            _vorgaben.Anwenden(Parameter);
            bool gut = SpeichereVorgaben == null || SpeichereVorgaben(Parameter);
            if (!gut)
            {
                fehler++;
                _vorgabenFehlversuch = true;
            }
            else
            {
                _vorgabenGeschrieben = true;
                _vorgabenFehlversuch = false;
                etwasGeschrieben = true;
            }
        }
        // On any failure the dialog stays open and shows the failure count plus the save error
        // lines. If something still succeeded, for example two of three units, it counts as saved
        // and the cache is dropped so results reload.
        if (fehler > 0)
        {
            _meldung = string.Format(_t.MsgFehler, fehler);
            foreach (var zeile in Fehlergrund.Anzeigezeilen(null, Speicherfehler?.Invoke()))
                _meldung += " " + zeile;
            if (etwasGeschrieben)
            {
                _gespeichert = true;
                _ergebnisCache = null;
            }
            _leiste?.Fehler();
            return;
        }
        // A full write marks the dialog saved even when nothing was left to write; a change-only
        // write with nothing written leaves the saved state as it was.
        if (etwasGeschrieben || !nurBeiAenderung)
        {
            _gespeichert = true;
            _ergebnisCache = null;
        }
        _geaendert = false;
        _meldung = "";
        // The dialog closes only when no write failed.
        await Schliessen(sprung);
    }

    /// <summary>
    /// A negative answer discards and closes without writing; a positive one writes only changed or
    /// previously failed entries and then closes.
    /// </summary>
    private Task BeiErgebnis(bool ok)
    {
        if (!ok)
            return Verwerfen();
        return Schreiben(BhkwSprung.Keiner, nurBeiAenderung: true);
    }

    /// <summary>
    /// The jump to the CHP tariff first writes pending changes and only then closes with that jump
    /// target.
    /// </summary>
    private Task SprungBhkwTarif() => Schreiben(BhkwSprung.BhkwTarif, nurBeiAenderung: true);

    /// <summary>Liegt an einer Anlage oder an den Vorgaben eine übernommene Änderung, die noch zu schreiben ist?</summary>
    private bool SprungSchreibtMit
    {
        get
        {
            // Uses the same skip rules as a change-only Schreiben, so true means such a call would
            // attempt at least one write.
            for (int i = 0; i < Anlagen.Count && i < _staende.Count; i++)
            {
                if (_anlageGeschrieben[i])
                    continue;
                if (_anlageFehlversuch[i] || !_staende[i].Gleicht(Anlagen[i]))
                    return true;
            }
            return !_vorgabenGeschrieben && (_vorgabenFehlversuch || !_vorgaben.Gleicht(Parameter));
        }
    }

    /// <summary>
    /// Closing without writing keeps _gespeichert, so saves that succeeded earlier are still
    /// reported to the caller.
    /// </summary>
    private Task Verwerfen() => Schliessen(BhkwSprung.Keiner);

    private Task Schliessen(BhkwSprung sprung)
        => Geschlossen.InvokeAsync(new BhkwWirtschaftlichkeitErgebnis(_gespeichert, sprung));

    /// <summary>
    /// Escape discards only while the scenario panel is not open; otherwise the key is ignored.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
        => !SzenarioOffen && e.Key == "Escape" ? Verwerfen() : Task.CompletedTask;
    // Die Sicht der KI auf die Maske.

    private BhkwWirtschaftlichkeitKiSicht KiSicht() => _kiSicht ??= new BhkwWirtschaftlichkeitKiSicht
    {
        AnlageLesen = () => AktuellerStand,
        VorgabenLesen = () => _vorgaben,
        WahlLesen = () => _aktuell < 0 ? null : _aktuell,
        WahlSetzen = nummer => { if (nummer is { } n && n >= 0 && n < Anlagen.Count) Waehle(Anlagen[n]); },
        AnlagenEintraege = () => KiMaskenanmeldung.Eintraege(Anlagen.Select(a => a.Bezeichner).ToList()),
        AnlagenartEintraege = () => Wahleintraege(_artA),
        EigenfallEintraege = () => Wahleintraege(_fallA),
        EnergiesteuerAEintraege = () => Wahleintraege(_esA),
        AufteilungAEintraege = () => Wahleintraege(_aufA),
        EnergiesteuerPEintraege = () => Wahleintraege(_esP),
        AufteilungPEintraege = () => Wahleintraege(_aufP),
        UnternehmensartEintraege = () => Wahleintraege(_uaP),
        BefreiungsmodusEintraege = () => Wahleintraege(_modus),
        Nachziehen = () => InvokeAsync(() => Setze(() => { })),
    };

    /// <summary>
    /// Each choice becomes a KI entry with its value as key and its text as label.
    /// </summary>
    private static IReadOnlyList<KiWahleintrag> Wahleintraege(IReadOnlyList<Steuerwahl> liste)
        => KiMaskenanmeldung.Eintraege(liste, z => z.Wert, z => z.Text);

    /// <summary>Der Anmelde-Haken mit der Auffrischung.</summary>
    private KiMaskenhaken KiHaken() => new() { Auffrischen = () => InvokeAsync(StateHasChanged) };

    /// <inheritdoc />
    public void Dispose() => _kiMaske?.Dispose();
}
