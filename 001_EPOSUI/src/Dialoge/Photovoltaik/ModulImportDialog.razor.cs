using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using EPOS.UI.Dialoge.Import;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Photovoltaik;

/// <summary>Der Geräteimport. Das Fenster holt die Zeilen aus dem Netz oder aus
/// Dateien, zeigt sie als Katalog, wartet auf eine Wahl und trägt erst dann die
/// gewählten Sätze ein; alle Abläufe gehen über <see cref="ModulImportWege"/>.</summary>
public partial class ModulImportDialog : ComponentBase
{
    private ModulImportProfil _profil;

    [Parameter] public ModulImportArt Art { get; set; }
    /// <summary>Ein fertiges Profil — für Aufrufer, deren Ablauf vom Schalter
    /// abweicht. Gesetzt gewinnt es gegenüber <see cref="Art"/>.</summary>
    [Parameter] public ModulImportProfil ProfilVorgabe { get; set; }
    private ModulImportProfil Profil => ProfilVorgabe ?? _profil;
    /// <summary>Die gewählte Quelle; ein erfolgreicher Abruf setzt sie.</summary>
    [Parameter] public string Quelle { get; set; } = "CEC";
    /// <summary>Die nötigen Abläufe. Der Aufrufer reicht sie an; sie kennen den Kern.</summary>
    [Parameter] public ModulImportWege Wege { get; set; } = new ModulImportWege();
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Beschriftungen der Knöpfe.</summary>
    [Parameter] public string ZuruecksetzenText { get; set; } = PVIMP_BTN_ZURUECKSETZEN;
    [Parameter] public string UebernehmenText { get; set; } = PVIMP_BTN_UEBERNEHMEN;
    [Parameter] public string SchliessenText { get; set; } = PVIMP_BTN_BEENDEN;
    [Parameter] public string AbbrechenText { get; set; } = IMPORT_BTN_ABBRECHEN;
    /// <summary>Die Spaltenwahl-Schaltfläche des Katalogs.</summary>
    [Parameter] public string SpalteWahlText { get; set; } = KFAK_SP_WAHL;
    /// <summary>Antworten der Plausibilitätsrückfrage.</summary>
    [Parameter] public string JaText { get; set; } = ALLG_BTN_JA;
    [Parameter] public string NeinText { get; set; } = ALLG_BTN_NEIN;
    [Parameter] public string PlausiFrage { get; set; } = PVIMP_PLAUSI_FRAGE;
    [Parameter] public string TextGespeichert { get; set; } = PVIMP_MSG_GESPEICHERT;
    [Parameter] public string TextAktualisiert { get; set; } = PVIMP_MSG_AKTUALISIERT;
    [Parameter] public string TextSchreibfehler { get; set; } = PVIMP_MSG_SCHREIBFEHLER;
    [Parameter] public string TextBereitsEingelesen { get; set; } = IMP_KAT_MSG_BEREITS_EINGELESEN;
    /// <summary>Hinweis nach dem Einlesen mehrerer Dateien (<c>{0}</c> Dateien,
    /// <c>{1}</c> Zeilen).</summary>
    [Parameter] public string MehrereDateienText { get; set; } = PVIMP_MSG_MEHRERE_DATEIEN;
    /// <summary>Statuszeile: <c>{0}</c> die Zahl der Markierten.</summary>
    [Parameter] public string GewaehltText { get; set; } = IMP_STATUS_GEWAEHLT;
    /// <summary>Bilanz des Schreibgangs: <c>{0}</c> übernommen, <c>{1}</c> übersprungen.</summary>
    [Parameter] public string BilanzText { get; set; } = IMP_MSG_BILANZ;
    /// <summary>Das Bündel der Plausibilitätsrückfrage: bei Sammelfragen trägt
    /// jede Gruppe ihre Namen.</summary>
    [Parameter] public string PlausiBuendelText { get; set; } = PVIMP_PLAUSI_BUENDEL;
    [Parameter] public string PlausiWeitereText { get; set; } = PVIMP_PLAUSI_WEITERE;
    [Parameter] public string TextNameVergeben { get; set; } = PVIMP_MSG_NAME_VERGEBEN;

    // Elemente

    private bool _ersterAufbau = true;
    // Der Fokus liegt erst nach dem ersten Durchgang im DOM — ein Fokus aus dem
    // Aufbau griffe ins Leere.
    private ElementReference _wurzel;
    private bool _laeuft;
    private System.Threading.CancellationTokenSource _abbruch;
    private string _fortschrittText = "";

    /// <summary>
    /// The callback reads _abbruch when it fires, so after the run the stored source is null and
    /// pressing cancel has no effect.
    /// </summary>
    private EventCallback AbbrechenCallback => EventCallback.Factory.Create(this, () => _abbruch?.Cancel());

    // Zustand

    private List<ImportZeile> _zeilen = [];
    private List<ImportZeile> _anzeige = [];
    private readonly Zeilenmarkierung _wahl = new();
    private readonly List<object> _gewaehlte = [];
    private readonly HashSet<object> _gewaehlteMenge = new(ReferenceEqualityComparer.Instance);
    // Der zuletzt angeklickte Satz.
    private object _zuletzt;

    // Der Filter arbeitet auf den Katalogzeilen; Markierung, Anker und Wahl
    // laufen über die Anzeigestellen.
    private IReadOnlyList<Katalogfilterzeile> _katalogzeilen = [];
    private readonly Katalogfilterstand _filterstand = new();
    private readonly Katalogfiltertexte _filtertexte = new();
    private Katalogfiltertexte Filtertexte
    {
        get
        {
            _filtertexte.SpalteWahl = SpalteWahlText;
            return _filtertexte;
        }
    }

    private string _meldung = "";
    private string _status = "";

    private bool Gewaehltzeile(Katalogfilterzeile k)
        => k.Id is >= 0 && k.Id < _zeilen.Count && _gewaehlteMenge.Contains(_zeilen[k.Id].Satz);

    private int Anzeigeindex(Katalogfilterzeile k)
    {
        if (k.Id is < 0 || k.Id >= _zeilen.Count) return -1;
        var satz = _zeilen[k.Id].Satz;
        for (var n = 0; n < _anzeige.Count; n++) if (ReferenceEquals(_anzeige[n].Satz, satz)) return n;
        return -1;
    }

    private void BeiMehrfachwahl(Katalogliste.Mehrfachklick klick)
        => Anklicken(klick.Index, new Zeilenwahl.Zeilenklick(klick.Strg, klick.Umschalt));

    private Task BeiDoppelklickZeile(Katalogfilterzeile k) => BeiDoppelklick(Anzeigeindex(k));

    /// <summary>Die eingelesenen Zeilen als Filterzeilen. Die Reihenfolge spiegelt
    /// die Zeilenliste; Zahlenspalten tragen zusätzlich ihren Zahlenwert.</summary>
    // Die erste Zahlenspalte des Profils bekommt Zahl1, jede weitere Zahl2.
    private void KatalogzeilenAufbauen()
    {
        var ergebnis = new List<Katalogfilterzeile>(_zeilen.Count);
        for (var i = 0; i < _zeilen.Count; i++)
        {
            var z = _zeilen[i];
            // The id is the row's position in _zeilen. Gewaehltzeile, Anzeigeindex and Filtern all
            // rely on this, so the list must not be reordered after this runs.
            var kz = new Katalogfilterzeile(i, z.Name, null) { Schluessel = i.ToString(System.Globalization.CultureInfo.InvariantCulture) };
            foreach (var spalte in Profil.Spalten)
            {
                double? zahl = null;
                for (var n = 0; n < Profil.Zahlspalten.Count; n++)
                    if (Profil.Zahlspalten[n] == spalte.Schluessel) zahl = n == 0 ? z.Zahl1 : z.Zahl2;
                kz.Mit(spalte.Schluessel, new Katalogwert(z.Spalte(spalte.Schluessel), zahl));
            }
            ergebnis.Add(kz);
        }
        _katalogzeilen = ergebnis;
    }

    // Die Rückfrage hält den Ablauf an; die Antwort hebt ihn wieder.
    private const int PLAUSI_NAMEN_MAX = 200;
    private bool _plausiOffen;
    private System.Threading.Tasks.TaskCompletionSource<bool> _plausiWartet;
    /// <summary>Die gebündelte Darstellung der letzten Rückfrage — bei Sammelfragen
    /// Gruppen mit Namensliste statt verketteter Sätze. Der Inhalt schaltet für
    /// jede Gruppe ein Klappfeld.</summary>
    public IReadOnlyList<PlausiGruppe> PlausiGruppen => _plausiGruppen;
    private IReadOnlyList<PlausiGruppe> _plausiGruppen = [];
    /// <summary>Ob die Rückfrage gerade steht.</summary>
    public bool PlausiOffen => _plausiOffen;
    private string _plausiText = "";

    // Bestand & Puffer
    public int SichtbareZeilen => _anzeige.Count;
    private string StatusText
    {
        get
        {
            var s = _status.Length > 0 ? _status : Profil.StatusBereit;
            // For example, with three records chosen the status reads the status text, then " · ",
            // then GewaehltText filled with 3. Records that are filtered out are included in that
            // count.
            return _gewaehlte.Count == 0 ? s : s + " · " + string.Format(GewaehltText, _gewaehlte.Count);
        }
    }

    /// <summary>
    /// The button also stays disabled while no pre-check is provided, because the write run needs
    /// one for every record.
    /// </summary>
    private bool UebernehmenErlaubt => !_laeuft && _gewaehlte.Count > 0 && Wege.Vorpruefen != null;

    // Knöpfe

    private bool Istgewaehlt(ImportZeile zeile) => _wahl.IstGewaehlt(zeile.Nummer);

    private bool IstQuelle(ImportQuelle q)
        => string.Equals(q.Schluessel, Quelle, StringComparison.OrdinalIgnoreCase);

    // Der Wahlzustand der Schalter kommt aus der Klasse.
    private string Quellenklasse(ImportQuelle q)
        => IstQuelle(q) ? "epos-knopf epos-knopf--gewaehlt" : "epos-knopf";

    // Die erreichbaren Quellen — die Leiste zeigt nur, was die Wege hergeben:
    // ohne Netzweg kein Abruf, ohne Dateiweg keine Datei.
    private IEnumerable<ImportQuelle> Erreichbar
        => Profil.Quellen.Where(q => q.AusDemNetz ? Wege.Netz != null : (Wege.DateiWaehlen != null || Wege.DateienWaehlen != null) && Wege.DateiLaden != null);

    private string Feldwert(ImportFeld feld) => GewaehlteZeile?.Feld(feld.Schluessel) ?? "";

    // Elemente

    /// <summary>Der zuletzt angeklickte Satz.</summary>
    public object Gewaehlt => _zuletzt;
    /// <summary>Die gewählten Sätze.</summary>
    public IReadOnlyList<object> Gewaehlte => _gewaehlte;
    /// <summary>Der zuletzt angeklickte Satz als Anzeigezeile — ohne Markierung <c>null</c>.</summary>
    public ImportZeile GewaehlteZeile
        => _zuletzt == null ? null : _anzeige.FirstOrDefault(z => ReferenceEquals(z.Satz, _zuletzt));
    public string Meldung => _meldung;

    protected override void OnParametersSet()
    {
        // Ein fertig übergebenes Profil gewinnt; sonst kommt es aus der Art.
        if (ProfilVorgabe == null && (_profil == null || _profil.Art != Art))
            Aufbauen();
    }

    protected override void OnInitialized()
    {
        if (ProfilVorgabe == null && _profil == null) Aufbauen();
    }

    private void Aufbauen()
    {
        _profil = ModulImportProfil.Finde(Art, ImportTexte.Zu);
    }
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Beim allerersten Durchgang — nicht nach jeder Zeilenwahl; ein Neumalen
        // des Rasters anschließend stiehlt sonst den Fokus aus den Feldern.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // The root gets the focus so that Escape reaches BeiTaste. The argument asks the browser
        // not to scroll to the element.
        await _wurzel.FocusAsync(true);
    }

    private const int VIRTUALISIEREN_AB = 120;

    private Task BeiQuelle(ImportQuelle quelle) => _laeuft ? Task.CompletedTask : quelle.AusDemNetz ? AusDemNetz(quelle) : AusDerDatei(quelle);

    private async Task AusDemNetz(ImportQuelle quelle)
    {
        if (Wege.Netz == null) return;
        _laeuft = true;
        _meldung = "";
        _abbruch = new System.Threading.CancellationTokenSource();
        await InvokeAsync(StateHasChanged);
        try
        {
            var fortschritt = new Progress<CecFortschritt>(f =>
            {
                _fortschrittText = Wege.Meldungstext?.Invoke(f) ?? "";
                // Progress reports can arrive off the render context, so the redraw goes through
                // InvokeAsync and is not awaited.
                _ = InvokeAsync(StateHasChanged);
            });
            // A cancelled fetch ends quietly. The previous rows and the previous source stay as
            // they were.
            Uebernehmen(await Wege.Netz(quelle.Schluessel, fortschritt, _abbruch.Token), quelle);
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            _laeuft = false;
            _fortschrittText = "";
            _abbruch?.Dispose();
            _abbruch = null;
        }
    }

    private async Task AusDerDatei(ImportQuelle quelle)
    {
        if (Wege.DateiLaden == null) return;
        if (Wege.DateienWaehlen == null && Wege.DateiWaehlen == null) return;
        IReadOnlyList<string> pfade;
        if (Wege.DateienWaehlen != null)
        {
            pfade = await Wege.DateienWaehlen(quelle) ?? Array.Empty<string>();
        }
        else
        {
            var pfad = await Wege.DateiWaehlen(quelle);
            // An empty or null path from the single-file picker counts as no choice, and the
            // method returns before any state changes.
            pfade = string.IsNullOrEmpty(pfad) ? Array.Empty<string>() : new[] { pfad };
        }
        if (pfade.Count == 0) return;
        _laeuft = true;
        _meldung = "";
        await InvokeAsync(StateHasChanged);
        try
        {
            var saetze = new List<object>();
            ImportLeseErgebnis letztes = null;
            var gelesen = 0;
            foreach (var pfad in pfade)
            {
                if (string.IsNullOrEmpty(pfad)) continue;
                var erg = await Wege.DateiLaden(quelle, pfad);
                if (erg == null) continue;
                if (!erg.Erfolgreich)
                {
                    Melden(Wege.Meldungstext?.Invoke(erg.Meldung) ?? "", WarnStufe.Fehler);
                    continue;
                }
                saetze.AddRange(erg.Saetze);
                letztes = erg;
                gelesen++;
            }
            // If every file failed or came back empty, the previous rows stay and only the last
            // error remains visible.
            if (gelesen == 0 || letztes == null) return;
            // A single file's result is passed through unchanged. Several are merged, and the
            // message from the last successful file is kept.
            Uebernehmen(gelesen == 1 ? letztes : new ImportLeseErgebnis(true, saetze, letztes.Meldung), quelle);
            // The note for several files comes after Uebernehmen, so it replaces any error
            // reported for an individual file.
            if (gelesen > 1) Melden(string.Format(MehrereDateienText, gelesen, saetze.Count), WarnStufe.Hinweis);
        }
        finally { _laeuft = false; }
    }

    private void Uebernehmen(ImportLeseErgebnis erg, ImportQuelle quelle)
    {
        if (erg == null) return;
        if (!erg.Erfolgreich)
        {
            Melden(Wege.Meldungstext?.Invoke(erg.Meldung) ?? "", WarnStufe.Fehler);
            return;
        }
        Quelle = quelle.Schluessel;
        _zeilen = [];
        foreach (var satz in erg.Saetze)
        {
            // Passing _zeilen.Count as the number keeps it equal to the row's position. Records
            // for which the profile returns null are skipped and take no number, so three records
            // with the middle one rejected give positions 0 and 1.
            var zeile = Profil.Zeile(_zeilen.Count, satz);
            if (zeile != null) _zeilen.Add(zeile);
        }
        // The old records are gone, so the selection, the marking and the last clicked record are
        // all cleared before the catalogue and the filter are rebuilt.
        WahlLeeren();
        KatalogzeilenAufbauen();
        Filtern();
    }

    private void Zuruecksetzen()
    {
        _filterstand.Zuruecksetzen();
        _filterstand.Suche = "";
        WahlLeeren();
        Filtern();
    }

    private void Filtern()
    {
        var treffer = Katalogfilter.Anwenden(Profil.Listenprofil, _katalogzeilen, _filterstand);
        _anzeige = new List<ImportZeile>(treffer.Count);
        foreach (var k in treffer)
        {
            if (k.Id < 0 || k.Id >= _zeilen.Count) continue;
            var zeile = _zeilen[k.Id];
            // Nummer is rewritten on every filter pass to the display position, which is what the
            // marking in _wahl uses. A row that is filtered out keeps its old, stale number.
            zeile.Nummer = _anzeige.Count;
            _anzeige.Add(zeile);
        }
        // The marking is rebuilt from the stored records after every filter pass, so records
        // chosen before a filter change show as marked again once they are visible.
        MarkierungAusWahl();
        _status = string.Format(Profil.StatusGefunden, _anzeige.Count);
    }

    private void Anklicken(int zeile, Zeilenwahl.Zeilenklick klick)
    {
        _wahl.Anklicken(zeile, klick.Strg, klick.Umschalt);
        if (zeile >= 0 && zeile < _anzeige.Count) _zuletzt = _anzeige[zeile].Satz;
        WahlSpeichern();
        _meldung = "";
    }

    private void BeiMehrfachalle(Katalogliste.Mehrfachalle alle)
    {
        if (alle.Waehlen) _wahl.AlleWaehlen(_anzeige.Count);
        else _wahl.Leeren();
        // Selecting all makes the first visible row the detail row, but only if nothing was
        // clicked before.
        if (alle.Waehlen && _anzeige.Count > 0 && _zuletzt == null) _zuletzt = _anzeige[0].Satz;
        WahlSpeichern();
        _meldung = "";
    }

    // Die Markierung der Anzeige aus den gewählten Sätzen.
    private void MarkierungAusWahl()
    {
        _wahl.Leeren();
        if (_gewaehlte.Count == 0) return;
        var gewaehlt = new HashSet<object>(_gewaehlte, ReferenceEqualityComparer.Instance);
        for (var n = 0; n < _anzeige.Count; n++)
            if (gewaehlt.Contains(_anzeige[n].Satz)) _wahl.Hinzufuegen(n);
    }

    // Die gewählten Sätze aus der Markierung; ausgefilterte bleiben gewählt.
    private void WahlSpeichern()
    {
        var sichtbar = new HashSet<object>(_anzeige.Select(z => (object)z.Satz), ReferenceEqualityComparer.Instance);
        // Only visible records are removed and then added back from the marking. Chosen records
        // that are filtered out therefore survive. For example, with five chosen and two visible,
        // clearing the marking leaves three chosen.
        _gewaehlte.RemoveAll(s => sichtbar.Contains(s));
        _gewaehlteMenge.RemoveWhere(s => sichtbar.Contains(s));
        foreach (var n in _wahl.Gewaehlt)
        {
            if (n < 0 || n >= _anzeige.Count) continue;
            _gewaehlte.Add(_anzeige[n].Satz);
            _gewaehlteMenge.Add(_anzeige[n].Satz);
        }
    }

    private void WahlLeeren()
    {
        _gewaehlte.Clear();
        _gewaehlteMenge.Clear();
        _wahl.Leeren();
        _zuletzt = null;
    }

    // Übernehmen

    private Task BeiUebernehmen()
    {
        if (_gewaehlte.Count == 0 || Wege.Vorpruefen == null)
        {
            Melden(Profil.MeldungOhneAuswahl, WarnStufe.Hinweis);
            return Task.CompletedTask;
        }
        // The run works on a copy, because the selection can change while the run is waiting for
        // answers.
        return Schreibgang(new List<object>(_gewaehlte));
    }

    /// <summary>Doppelklick auf eine Zeile: wie Übernehmen, aber für genau diese
    /// Zeile.</summary>
    private Task BeiDoppelklick(int zeile)
    {
        if (_laeuft || zeile < 0 || zeile >= _anzeige.Count) return Task.CompletedTask;
        var satz = _anzeige[zeile].Satz;
        // A double-click adds this row to the existing marking without replacing it, yet only this
        // single record goes into the write run.
        _wahl.Hinzufuegen(zeile);
        _zuletzt = satz;
        WahlSpeichern();
        // The catalogue id is a position in _zeilen, but the marking works on display positions,
        // so the row is searched for by reference in the filtered list. It returns -1 when the row
        // is filtered out, and the double-click handler then does nothing.
        _meldung = "";
        return Wege.Vorpruefen == null ? Task.CompletedTask : Schreibgang([satz]);
    }

    /// <summary>Schreibgang. Zuerst werden alle gewählten Sätze geprüft — eine
    /// gesperrte Zeile bricht den Einzelwahlablauf ab; im Sammelablauf wird sie
    /// mitgezählt und nicht eingelesen. Dann wird gefragt, ob warnungsbehaftete
    /// Zeilen eingelesen werden sollen. Erst danach werden die Namenskonflikte
    /// gemeinsam gefragt (<see cref="KonflikteFragen"/>) und die Sätze eingetragen.</summary>
    private async Task Schreibgang(List<object> saetze)
    {
        // Bei genau einer Zeile bricht eine gesperrte Zeile den Lauf ab; bei
        // mehreren wird sie in die Zählung aufgenommen und übersprungen.
        var einzeln = saetze.Count == 1;
        _laeuft = true;
        _meldung = "";
        await InvokeAsync(StateHasChanged);
        try
        {
            var namen = Namensliste();
            var kandidaten = new List<Kandidat>();
            var warnungen = new List<Kandidat>();
            // Gesperrte zählen im Sammelablauf nur in der Bilanz mit.
            var gesperrt = new List<string>();
            foreach (var satz in saetze)
            {
                var vor = await Wege.Vorpruefen(satz);
                var name = namen.TryGetValue(satz, out var m) ? m : "";
                if (vor.Gesperrt)
                {
                    // With a single row, a blocked record ends the run with its message. The
                    // finally block still resets _laeuft.
                    if (einzeln) { Melden(vor.Plausibilitaet, WarnStufe.Fehler); return; }
                    gesperrt.Add(name);
                    continue;
                }
                var kandidat = new Kandidat(satz, name, vor);
                kandidaten.Add(kandidat);
                if (vor.Plausibilitaet.Length > 0) warnungen.Add(kandidat);
            }
            // Declining the plausibility question ends the whole run. Nothing is written and no
            // summary is shown.
            if (warnungen.Count > 0 && !await PlausiFragen(warnungen)) return;
            // If every record was blocked, only the summary is shown, counting them as skipped.
            if (kandidaten.Count == 0) { Bilanz(0, gesperrt.Count, einzeln); return; }

            DoppelteNamenMarkieren(kandidaten);
            var pruefungen = new List<ImportPruefung>();
            var zuKandidat = new Dictionary<ImportPruefung, Kandidat>();
            foreach (var k in kandidaten)
                foreach (var p in k.Vor.Pruefungen.Where(ImportKonfliktModell.IstKonflikt))
                { pruefungen.Add(p); zuKandidat[p] = k; }
            var entscheidung = new Dictionary<Kandidat, KonfliktEntscheidung>();
            if (pruefungen.Count > 0)
            {
                var ergebnis = await KonflikteFragen(pruefungen, kandidaten.SelectMany(k => k.Vor.VergebeneNamen).Distinct().ToList());
                // Ohne Entscheidung für die offenen Zeilen darf nicht geschrieben werden.
                if (ergebnis == null || ergebnis.Count == 0) return;
                foreach (var e in ergebnis)
                    if (e.Pruefung != null && zuKandidat.TryGetValue(e.Pruefung, out var z)) entscheidung[z] = e;
            }

            var uebernommen = 0;
            // Gesperrte zählen als übersprungen in die Bilanz.
            var uebersprungen = gesperrt.Count;
            // Im Lauf schon vergebene Namen — eine zweite Zeile mit demselben Namen
            // wird nicht erneut angelegt.
            var imLauf = new HashSet<string>(StringComparer.Ordinal);
            // Übergangene Namen, gemeldet nach der Bilanz.
            var vergeben = new List<string>();
            foreach (var k in kandidaten)
            {
                if (!entscheidung.TryGetValue(k, out var e))
                {
                    // A record without a conflict decision is created under its own name, subject
                    // to the name check in Anlegen.
                    if (await Anlegen(k.Satz, k.Name, einzeln, imLauf, vergeben)) uebernommen++; else uebersprungen++;
                    continue;
                }
                switch (e.Aktion)
                {
                    case KonfliktAktion.Ueberschreiben:
                        // Overwriting needs an existing entry. Without one the case falls through
                        // to the skip below, and a single row then gets the already-read message.
                        if (e.Pruefung?.Vorhanden is { } alt)
                        {
                            // After an overwrite the name counts as taken within this run, so a
                            // later row with the same name is not created again.
                            if (await Schreiben(k.Satz, k.Name, false, alt.Id, einzeln)) { uebernommen++; imLauf.Add(DublettenPruefung.NormalisiereName(k.Name)); }
                            else uebersprungen++;
                            continue;
                        }
                        break;
                    case KonfliktAktion.AlsNeuAnlegen:
                        if (await Anlegen(k.Satz, e.NeuerName, einzeln, imLauf, vergeben)) uebernommen++; else uebersprungen++;
                        continue;
                    case KonfliktAktion.Anlegen:
                        if (await Anlegen(k.Satz, k.Name, einzeln, imLauf, vergeben)) uebernommen++; else uebersprungen++;
                        continue;
                }
                if (einzeln) Melden(TextBereitsEingelesen, WarnStufe.Hinweis);
                uebersprungen++;
            }
            Bilanz(uebernommen, uebersprungen, einzeln);
            if (!einzeln && vergeben.Count > 0)
                _meldung += " " + string.Format(System.Globalization.CultureInfo.CurrentCulture, TextNameVergeben,
                    string.Join(", ", vergeben.Take(3)) + (vergeben.Count > 3 ? " …" : ""));
        }
        finally { _laeuft = false; }
    }

    private Dictionary<object, string> Namensliste()
    {
        var namen = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
        foreach (var z in _zeilen) namen[z.Satz] = z.Name;
        return namen;
    }

    private void Bilanz(int uebernommen, int uebersprungen, bool einzeln)
    {
        // For a single row the messages from Schreiben and Anlegen already describe the outcome,
        // so no summary is shown.
        if (einzeln) return;
        Melden(string.Format(BilanzText, uebernommen, uebersprungen), uebernommen > 0 ? WarnStufe.Erfolg : WarnStufe.Warnung);
    }

    /// <summary>Ein Name ist doppelt im Lauf, wenn er häufiger auftritt als einmal.</summary>
    private static void DoppelteNamenMarkieren(List<Kandidat> kandidaten)
    {
        var zaehler = new Dictionary<string, int>(StringComparer.Ordinal);
        foreach (var k in kandidaten)
        {
            var norm = DublettenPruefung.NormalisiereName(k.Name);
            // Names are counted after normalisation, so two rows whose names differ only in ways
            // NormalisiereName removes count as duplicates.
            zaehler[norm] = zaehler.TryGetValue(norm, out var n) ? n + 1 : 1;
        }
        foreach (var k in kandidaten)
            if (zaehler[DublettenPruefung.NormalisiereName(k.Name)] > 1)
                foreach (var p in k.Vor.Pruefungen) p.NameDoppeltInAuswahl = true;
    }

    private async Task<bool> Anlegen(object satz, string name, bool einzeln, HashSet<string> imLauf, List<string> vergeben)
    {
        var norm = DublettenPruefung.NormalisiereName(name);
        // Names already taken in this run are checked first. The inventory lookup only happens
        // when a lookup is provided.
        var schonVergeben = imLauf.Contains(norm) || (Wege.NameVergeben != null && await Wege.NameVergeben(name));
        if (schonVergeben)
        {
            vergeben.Add(name);
            if (einzeln) Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture, TextNameVergeben, name), WarnStufe.Warnung);
            return false;
        }
        // A new record gets 0 as its inventory id. The id is only used for overwriting.
        var ok = await Schreiben(satz, name, true, 0, einzeln);
        if (ok) imLauf.Add(norm);
        return ok;
    }

    private async Task<bool> Schreiben(object satz, string name, bool neu, int bestandsId, bool melden)
    {
        bool ok;
        if (neu) ok = Wege.Anlegen != null && await Wege.Anlegen(satz, name);
        else ok = Wege.Ueberschreiben != null && await Wege.Ueberschreiben(satz, bestandsId);
        if (melden) Melden(ok ? (neu ? TextGespeichert : TextAktualisiert) : TextSchreibfehler, ok ? WarnStufe.Erfolg : WarnStufe.Fehler);
        // The flag is never reset. It is what the dialog reports back on close, so any successful
        // write in any run counts.
        if (ok) _geschrieben = true;
        return ok;
    }

    /// <summary>Die Plausibilitätsrückfrage; die Antwort kommt über
    /// <see cref="PlausiFertig"/>.</summary>
    private async Task<bool> PlausiFragen(List<Kandidat> warnungen)
    {
        // Sammelfrage: die Verstöße werden gebündelt, jede Gruppe trägt ihre Namen.
        var sammel = warnungen.Count > 1 && warnungen.All(k => k.Vor.PlausiRegeln.Count > 0);
        _plausiGruppen = sammel ? PlausiBuendel.Buendeln(warnungen.Select(k => (k.Name, (IReadOnlyList<PlausiRegel>)k.Vor.PlausiRegeln))) : [];
        _plausiText = warnungen.Count == 1
            ? warnungen[0].Vor.Plausibilitaet + " " + PlausiFrage
            : (sammel ? PlausiFrage : string.Join(Environment.NewLine, warnungen.Select(k => k.Name + ": " + k.Vor.Plausibilitaet)) + Environment.NewLine + PlausiFrage);
        _plausiOffen = true;
        _plausiWartet = new System.Threading.Tasks.TaskCompletionSource<bool>();
        await InvokeAsync(StateHasChanged);
        return await _plausiWartet.Task;
    }

    private void PlausiFertig(bool? antwort)
    {
        _plausiOffen = false;
        // A dismissed question, where the answer is null, counts as no. TrySetResult lets a
        // repeated answer pass without effect.
        _plausiWartet?.TrySetResult(antwort == true);
    }

    // Konfliktdialog

    private bool _konflikteOffen;
    private IReadOnlyList<ImportPruefung> _konfliktPruefungen;
    private IReadOnlyCollection<string> _konfliktNamen;
    private System.Threading.Tasks.TaskCompletionSource<List<KonfliktEntscheidung>> _konflikteWartet;

    /// <summary>Die offenen Namenskonflikte gesammelt gefragt — jede Zeile bekommt
    /// ihre eigene Antwort.</summary>
    private async Task<List<KonfliktEntscheidung>> KonflikteFragen(IReadOnlyList<ImportPruefung> pruefungen, IReadOnlyCollection<string> namen)
    {
        _konfliktPruefungen = pruefungen;
        _konfliktNamen = namen;
        _konflikteOffen = true;
        _konflikteWartet = new System.Threading.Tasks.TaskCompletionSource<List<KonfliktEntscheidung>>();
        await InvokeAsync(StateHasChanged);
        return await _konflikteWartet.Task;
    }

    private void KonflikteFertig(List<KonfliktEntscheidung> entscheidungen)
    {
        _konflikteOffen = false;
        // The decisions go back to the waiting write run. A null list there counts as an abort.
        _konflikteWartet?.TrySetResult(entscheidungen);
    }

    // Diagnose & Zeilenstand

    private void Melden(string text, WarnStufe stufe)
    {
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }
    private WarnStufe _meldungStufe;

    // Abbruch & Abruf

    private bool _geschrieben;

    /// <summary>Schließt den Dialog; ob ein Satz eingetragen wurde, geht an den
    /// Aufrufer zurück.</summary>
    private Task BeiSchliessen() => Geschlossen.InvokeAsync(_geschrieben);

    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape") return Task.CompletedTask;
        // Bei offener Konfliktfrage bleibt die Taste beim Baustein.
        if (_konflikteOffen) return Task.CompletedTask;
        // Escape during a run only cancels the network fetch. File loading and the write run
        // create no cancellation source, so the key does nothing there.
        if (_laeuft) { _abbruch?.Cancel(); return Task.CompletedTask; }
        return Geschlossen.InvokeAsync(_geschrieben);
    }

    private sealed record Kandidat(object Satz, string Name, ImportVorpruefung Vor);
}
