/*
 * Runs the workflow of the refrigeration-machine dialog. It deletes catalog entries after a
 * confirmation question, loads missing map types, and reads re-cooling, sorption and coupling data
 * through delegates. It also saves or discards the whole working state. Edits collect in the row
 * list, the heat-pump lists and the year text. Schreiben commits them in a fixed order: the year
 * check, the visible rows, the removals, then the heat pumps and the year. Verwerfen deletes new
 * rows, writes saved rows back to their originals and rolls back heat-pump changes before
 * signalling closure. Every message goes through one shared text and level, so each new message
 * replaces the one before it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Assistent;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Kältemaschinen eines Projekts: die Maschinen mit ihren Katalogsätzen, die Wärmepumpen im
/// Kühlbetrieb, die Rückkühlung und das Inbetriebnahmejahr.
/// </summary>
public partial class KaeltemaschineAnlageDialog : ComponentBase, IDisposable
{
    // ---------------- Texte ----------------

    /// <summary>Titel des Dialogs.</summary>
    [Parameter] public string TitelText { get; set; } = Resource.KMA_TITEL;
    /// <summary>Texte des Dialogs.</summary>
    [Parameter] public KaeltemaschineAnlageTexte Texte { get; set; } = new();
    /// <summary>Schlüssel der Hilfeseite.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "KaeltemaschineAnlage.btn_Help";

    /// <summary>Die Stromträger zur Auswahl (Id, Bezeichnung).</summary>
    [Parameter] public IReadOnlyList<(int, string)> Stromtraeger { get; set; } = Array.Empty<(int, string)>();

    /// <summary>Die Wege zu den Abweichungen einer Kopie von ihrem Katalogsatz.</summary>
    [Parameter] public Katalogabweichungswege? KatalogabweichungWege { get; set; }

    private bool _ersterAufbau = true;
    /// <summary>
    /// Project rows. Rows marked Entfernt stay in this list until Schreiben has deleted them from
    /// the store.
    /// </summary>
    private readonly List<Zeile> _zeilen = new();
    private int _naechsterSchluessel = 1;
    private string _gewaehlt = "";
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    private string _typStatus = "";
    private string _typStatusLang = "";
    private string _listeFehler = "";
    private string _satzFehler = "";
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    private Katalogfilterstand _filterstand = new();
    private string _katalogGewaehlt = "";
    private readonly EPOS.UI.Bausteine.Bereichswahl _projektWahl = new();
    private readonly EPOS.UI.Bausteine.Bereichswahl _katalogWahl = new();
    private IReadOnlyList<string> _katalogKaestchen = new List<string>();
    private string _loeschfrageText = "";
    /// <summary>
    /// Entries held between the delete question and its answer. They are emptied as soon as the
    /// answer arrives.
    /// </summary>
    private List<Katalogfilterzeile> _loeschziele = new();
    private string _kennlinienreiter = "EER";
    /// <summary>
    /// Cached images keyed by device id and a flag. BeiKatalogErneuern drops the entry for (id,
    /// false) so the images are built again.
    /// </summary>
    private readonly Dictionary<(int, bool), (KaeltemaschineKennlinienbilder, Zeichenmodell)> _bilder = new();
    private readonly List<WpEintrag> _wp = new();
    /// <summary>
    /// Ids of heat pumps whose cooling mode was switched on in this session. Discarding switches
    /// them off again and saving just forgets them.
    /// </summary>
    private readonly HashSet<int> _wpEingeschaltet = new();
    /// <summary>
    /// Opaque adoption records of heat pumps. Discarding hands them back in reverse order to undo
    /// them.
    /// </summary>
    private readonly List<object> _wpUebernahmen = new();
    /// <summary>
    /// Ranks as they were when the dialog opened. They are written back on discard, but only if
    /// heat-pump changes exist.
    /// </summary>
    private IReadOnlyDictionary<int, int> _raengeBeimOeffnen = new Dictionary<int, int>();
    private IReadOnlyDictionary<int, int> _raenge = new Dictionary<int, int>();
    private readonly BetriebszeitenTexte _bzTexte = BetriebszeitenTexte.FuerKaeltemaschine();
    /// <summary>
    /// Raw year input. JahrArbeit parses it with the invariant culture, and JahrBefund checks it.
    /// </summary>
    private string _jahrText = "";
    private readonly Katalogabweichungsmerker _abweichung = new();

    // ---------------- Katalog löschen ----------------

    private void BeiLoeschenGefragt()
    {
        // Protected entries are left out. If none remain, the lock refusal is shown instead of a
        // question.
        var ziele = KatalogZiele().Where(z => !z.Geschuetzt).ToList();
        if (ziele.Count == 0) { BeiSchlossAbgelehnt(Resource.ADM_SCHLOSS_ERST_AUFHEBEN); return; }
        _loeschziele = ziele;
        // With one target, the dialog's own question shows its name. With several, the generic
        // text gets the count and the quoted names joined by commas, e.g. 2 and „A“, „B“.
        _loeschfrageText = ziele.Count == 1
            ? string.Format(CultureInfo.CurrentCulture, Texte.FrageKatalogLoeschen,
                ziele[0].Bezeichner)
            : string.Format(Resource.Culture, Resource.AUSWAHL_FRAGE_LOESCHEN_N,
                ziele.Count, string.Join(", ", ziele.Select(z => "„" + z.Bezeichner + "“")));
        _loeschfrage = true;
    }
    private void BeiLoeschfrage(bool? ja)
    {
        _loeschfrage = false;
        // The targets are taken and the field is reset before the answer is checked, so a
        // cancelled question leaves nothing pending.
        var ziele = _loeschziele;
        _loeschziele = new();
        if (ja != true) return;
        int weg = 0;
        foreach (var z in ziele)
        {
            // The delete path is chosen per entry, so a mixed selection of heat-pump and machine
            // entries works.
            Func<int, string>? geraetWeg = KatalogIstWp(z.Schluessel) ? WpKatalogLoeschen : KatalogLoeschen;
            if (geraetWeg == null) continue;
            // A null result from the delete delegate counts as an empty error text, which means
            // success.
            string fehler = EPOS.UI.Bausteine.Katalogladung.Loeschen(() => geraetWeg(z.Id) ?? "", z.Bezeichner, g => g);
            // A failure is reported and the loop moves on. Because Melden overwrites, only the
            // last failure stays visible.
            if (fehler.Length > 0) { Melden(fehler, true); continue; }
            weg++;
            // der gelöschte Satz war gewählt: die Auswahl fällt weg
            if (z.Schluessel == _katalogGewaehlt)
            {
                _katalogGewaehlt = "";
                _katalogZeile = null;
                _katalogWerte = null;
            }
        }
        // The selection boxes are cleared and the catalog reloaded only when at least one entry
        // was actually deleted.
        if (weg == 0) return;
        KatalogKaestchenLeeren();
        KatalogNeuLaden();
    }
    /// <summary>Das Schloss wurde geschaltet: den Katalog neu laden, die gewählte Zeile wieder
    /// wählen und den Stand melden.</summary>
    private void BeiSchlossGeschaltet(string status)
    {
        KatalogNeuLaden();
        // The chosen row is selected again by its key after the reload, and only if a row was
        // chosen.
        if (_katalogZeile != null) KatalogZeileWaehlen(_katalogZeile.Schluessel);
        Melden(status ?? "", false);
    }
    private void BeiSchlossAbgelehnt(string grund) => Melden(grund ?? "", true);
    private void Melden(string text, bool fehler)
    {
        _meldung = text;
        _meldungStufe = fehler ? WarnStufe.Fehler : WarnStufe.Warnung;
    }

    // ---------------- Die Kennfeldtypen im Werk ----------------

    /// <summary>Sind alle Kennfeldtypen geladen? (Anzeige s. TypkennfelderStatus.)</summary>
    public bool AlleTypkennfelderGeladen => _typFehlend == 0;

    /// <summary>Der Stand des letzten Ladens; ohne ihn der Hinweis, dass alle geladen sind.</summary>
    public string? TypkennfelderStatus => _typStatus.Length > 0
        ? _typStatus
        : AlleTypkennfelderGeladen ? Texte.TypkennfelderAlleGeladen : null;

    /// <summary>Liest, wie viele Kennfeldtypen noch fehlen; eine negative Zahl oder ein Fehler
    /// gilt als unbekannt.</summary>
    private void TypkennfelderFehlendLesen()
    {
        // A missing delegate, a negative count and an exception all give null. Null makes
        // AlleTypkennfelderGeladen false, so an unknown state never counts as complete.
        if (TypkennfelderFehlend == null) { _typFehlend = null; return; }
        try
        {
            int n = TypkennfelderFehlend();
            _typFehlend = n < 0 ? null : n;
        }
        catch (Exception) { _typFehlend = null; }
    }
    private void TypkennfelderEinspielen()
    {
        // Nothing to do without a loader or when no map types are missing.
        if (TypkennfelderLaden == null || AlleTypkennfelderGeladen) return;
        // The fallback passed to Schreiben turns a text into a failed result with zero new and
        // zero skipped entries.
        KaeltemaschineTypkennfelderErgebnis ergebnis = EPOS.UI.Bausteine.Katalogladung.Schreiben(TypkennfelderLaden, Texte.Titel,
            g => new KaeltemaschineTypkennfelderErgebnis(false, 0, 0, g));
        if (!ergebnis.Ok)
        {
            // An empty message falls back to the generic error text. The short and long status
            // both carry the same failure.
            _typStatus = ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.TypkennfelderFehler;
            _typStatusLang = _typStatus;
            _typStatusFehler = true;
            Melden(_typStatus, true);
            return;
        }
        // An earlier load failure is cleared from the message line only if it is still the message
        // shown, so other messages survive.
        if (_typStatusFehler && _meldung == _typStatus)
            Melden("", false);
        // Both status texts take the new and skipped counts, e.g. 12 new and 3 skipped.
        _typStatus = string.Format(CultureInfo.CurrentCulture, Texte.TypkennfelderStatus, ergebnis.Neu, ergebnis.Uebersprungen);
        _typStatusLang = string.Format(CultureInfo.CurrentCulture, Texte.TypkennfelderGeladen, ergebnis.Neu, ergebnis.Uebersprungen);
        _typStatusFehler = false;
        // The catalog is reloaded first, then the missing count is read again so the status
        // reflects the new entries.
        KatalogNeuLaden();
        TypkennfelderFehlendLesen();
    }

    /// <summary>Öffnet den Editor der gewählten Katalogzeile, sonst die Katalogverwaltung; mit
    /// ungesicherten Änderungen wird nicht gewechselt.</summary>
    private void VerwaltungOeffnen()
    {
        // Without a selected catalog row, 0 is passed. If the editor opens, nothing else happens.
        if (EditorOeffnen(_katalogZeile?.Id ?? 0, false)) return;
        // Opening the catalog mask leaves the dialog, so unsaved work blocks it.
        if (ArbeitsstandGeaendert)
        { Melden(Texte.VerwaltungUngespeichert, true); return; }
        if (!WindowsFormsApplication1.Dienste.Navigation.OeffneMaske("KAELTEMASCHINE_KATALOG", new object[] { "" }))
            Melden(Texte.VerwaltungNicht, true);
    }

    // ---------------- Rückkühlung ----------------

    private void RueckkuehlungLesen(List<string>? fehler)
    {
        // All three readers follow one rule. A missing delegate clears the value quietly. An
        // exception clears it and adds a message to the list, but only when a list is given.
        // Callers that pass null drop the error.
        if (Rueckkuehlung == null) { _rueckkuehlung = null; return; }
        try { _rueckkuehlung = Rueckkuehlung(); }
        catch (Exception ex) { _rueckkuehlung = null; fehler?.Add(string.Format(CultureInfo.CurrentCulture, Texte.LadenFehler, ex.Message)); }
    }
    private void SorptionLesen(List<string>? fehler)
    {
        if (Sorption == null) { _sorption = null; return; }
        try { _sorption = Sorption(); }
        catch (Exception ex) { _sorption = null; fehler?.Add(string.Format(CultureInfo.CurrentCulture, Texte.LadenFehler, ex.Message)); }
    }
    private void KopplungLesen(List<string>? fehler)
    {
        if (Kopplung == null) { _kopplung = null; return; }
        try { _kopplung = Kopplung(); }
        catch (Exception ex) { _kopplung = null; fehler?.Add(string.Format(CultureInfo.CurrentCulture, Texte.LadenFehler, ex.Message)); }
    }
    /// <summary>
    /// Without the re-cooling delegate, the default callback is used, so no handler is attached.
    /// </summary>
    private EventCallback RueckkuehlwerkeWeg => Rueckkuehlung == null
        ? default : Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, RueckkuehlwerkeOeffnen);
    internal void RueckkuehlwerkeOeffnen() => RueckkuehlwerkeOeffnen(false);
    /// <summary>
    /// Creating a new re-cooling unit needs both the re-cooling delegate and the data-sheet
    /// delegate.
    /// </summary>
    private EventCallback RueckkuehlwerkNeuWeg => Rueckkuehlung != null && RueckkuehlwerkGaben != null
        ? Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => RueckkuehlwerkeOeffnen(true)) : default;
    public bool RkwBlattOffen => _rkwGaben != null;

    /// <summary>Öffnet das Blatt der Rückkühlwerke mit seinen Gaben; ohne Gaben wird zur Maske der
    /// Rückkühlwerke gewechselt, sofern nichts ungesichert ist.</summary>
    internal void RueckkuehlwerkeOeffnen(bool neu)
    {
        // With sheet data, the sheet opens inside the dialog. It remembers whether the large
        // record was open so that state can be restored later.
        if (RueckkuehlwerkGaben != null)
        {
            IReadOnlyDictionary<string, object>? gaben = EPOS.UI.Bausteine.Katalogladung.Satz(RueckkuehlwerkGaben, Texte.KnopfRueckkuehlwerke, out string satzfehler);
            if (gaben == null)
            { Melden(satzfehler.Length > 0 ? satzfehler : Texte.RueckkuehlwerkeNicht, true); return; }
            // The message is cleared directly, so its level stays as it was.
            _meldung = "";
            _rkwNeu = neu;
            _rkwSatzWiederOeffnen = _satzGross;
            _rkwGaben = gaben;
            return;
        }
        // Without sheet data, the dialog navigates to another mask, which is blocked by unsaved
        // work.
        if (ArbeitsstandGeaendert)
        { Melden(Texte.RueckkuehlwerkeUngespeichert, true); return; }
        if (!WindowsFormsApplication1.Dienste.Navigation.OeffneMaske("RUECKKUEHLWERK", new object[] { "" }))
        { Melden(Texte.RueckkuehlwerkeNicht, true); return; }
        // The list is read again after navigation so changes made in the other mask appear. Read
        // errors are dropped.
        RueckkuehlungLesen(null);
    }
    private void RkwBlattZurueck()
    {
        // Closing the sheet resets its state, rereads the unit list and asks for focus to be
        // restored after the sheet.
        _rkwGaben = null;
        _rkwNeu = false;
        RueckkuehlungLesen(null);   // die Liste der Rückkühlwerke mit ihren neuen/geänderten/gelöschten
        _fokusNachBlatt = true;
    }

    // ---------------- Sichern und Verwerfen ----------------

    /// <summary>Sind Maschinen oder Wärmepumpen geändert, hinzugefügt oder gelöscht? (Sichern/Verwerfen.)</summary>
    private bool ArbeitsstandGeaendert
        => _wp.Any(w => w.Entfernt) || _wpUebernahmen.Count > 0 || _wpEingeschaltet.Count > 0
        || _zeilen.Any(z => z.Entfernt || z.Neu || z.Gespeichert || !z.Arbeit.GleicheEingaben(z.Gelesen));

    /// <summary>Schaltet den Kühlbetrieb der entfernten Wärmepumpen ab.</summary>
    private bool WaermepumpenSchreiben()
    {
        if (WpKuehlbetriebSetzen == null) return true;
        // The list is copied because entries are removed from _wp inside the loop. The loop stops
        // at the first failure, and pumps already switched off stay removed.
        foreach (WpEintrag w in _wp.Where(w => w.Entfernt).ToList())
        {
            string? fehler;
            try { fehler = WpKuehlbetriebSetzen(w.Daten.IdWp, false); }
            catch (Exception) { fehler = Texte.WaermepumpenFehler; }
            // An exception from the delegate is replaced by the generic heat-pump error text.
            if (!string.IsNullOrEmpty(fehler)) { Melden(fehler, true); return false; }
            _wp.Remove(w);
        }
        // The pending lists are cleared only after every removed pump was switched off.
        _wpUebernahmen.Clear();
        _wpEingeschaltet.Clear();
        return true;
    }

    /// <summary>Nimmt Übernahmen und eingeschalteten Kühlbetrieb der Wärmepumpen zurück und stellt
    /// die Ränge vom Öffnen wieder her.</summary>
    private void WaermepumpenVerwerfen()
    {
        // This is checked before the lists are cleared, so it decides whether the ranks are
        // restored.
        bool geaendert = _wpUebernahmen.Count > 0 || _wpEingeschaltet.Count > 0;
        // Adoptions are undone newest first.
        for (int i = _wpUebernahmen.Count - 1; i >= 0; i--)
        {
            object uebernahme = _wpUebernahmen[i];
            EPOS.UI.Bausteine.Katalogladung.Schreiben(() =>
            {
                WpUebernahmeZuruecknehmen?.Invoke(uebernahme);
                return "";
            }, Texte.Titel, g => g);
        }
        // Every pump switched on in this session is switched off again.
        foreach (int id in _wpEingeschaltet)
            EPOS.UI.Bausteine.Katalogladung.Schreiben(() => WpKuehlbetriebSetzen?.Invoke(id, false) ?? "", Texte.Titel, g => g);
        if (geaendert && KaelteRaengeWiederherstellen != null)
            EPOS.UI.Bausteine.Katalogladung.Schreiben(() => KaelteRaengeWiederherstellen(_raengeBeimOeffnen) ?? "", Texte.Titel, g => g);
        _wpUebernahmen.Clear();
        _wpEingeschaltet.Clear();
    }

    /// <summary>Der Befund eines Satzes: erst die Betriebszeiten, dann die Prüfung der Maske;
    /// <c>null</c>, wenn nichts anschlägt.</summary>
    private string? Pruefbefund(KaeltemaschineAnlageDaten d)
    {
        string? fehler;
        // Operating-time rules apply only when the record uses operating times, and the first
        // finding wins. An empty result from Pruefen counts as no finding.
        if (d.Betriebszeiten && (fehler = Betriebszeitenregeln.Fehler(d, _bzTexte)) != null)
            return fehler;
        fehler = Pruefen?.Invoke(d);
        return string.IsNullOrEmpty(fehler) ? null : fehler;
    }

    private async Task BeiErgebnis(bool ok)
    {
        // Cancelling discards the work. Verwerfen itself signals closure with false.
        if (!ok)
        {
            await Verwerfen();
            return;
        }
        // The dialog closes with true only after a successful save. Otherwise it stays open and
        // shows the message Schreiben set.
        if (Schreiben()) await Geschlossen.InvokeAsync(true);
    }

    // ---------------- Inbetriebnahmejahr ----------------

    /// <summary>Das Inbetriebnahmejahr aus dem Eingabetext; leer oder ungültig ergibt <c>null</c>.</summary>
    internal int? JahrArbeit
    {
        // Invalid text reads as null, the same as empty. JahrBefund is what tells them apart.
        get => JahrAusText(_jahrText, out int? j) ? j : null;
        // The setter writes invariant digits, and null becomes empty text.
        set => _jahrText = value?.ToString(CultureInfo.InvariantCulture) ?? "";
    }
    private void JahrLesen(List<string> fehler)
    {
        // Without the year delegate, this project has no year field and nothing is read.
        if (Inbetriebnahmejahr == null) return;
        try
        {
            // _jahrBeimOeffnen is the baseline that JahrSchreiben compares against.
            _jahrBeimOeffnen = Inbetriebnahmejahr();
            _jahrText = _jahrBeimOeffnen?.ToString(CultureInfo.InvariantCulture) ?? "";
        }
        catch (Exception ex) { fehler.Add(string.Format(CultureInfo.CurrentCulture, Texte.LadenFehler, ex.Message)); }
    }
    /// <summary>
    /// Ein geändertes Jahr: ein ungültiges wird gleich gemeldet (nicht erst beim OK), ein
    /// gültiges nimmt die Meldung des Jahres wieder weg.
    /// </summary>
    private void JahrGeaendert(string? text)
    {
        // The old finding is computed before the text changes, so its message can be removed later
        // if it is still shown.
        string? alt = JahrBefund();
        _jahrText = text ?? "";
        string? befund = JahrBefund();
        if (befund != null) Melden(befund, true);
        else if (alt != null && _meldung == alt) _meldung = "";
    }
    private static bool JahrAusText(string? text, out int? jahr)
    {
        // The text is trimmed first, so " 2024 " gives 2024. Empty text returns true with null,
        // and "20x4" returns false.
        string t = (text ?? "").Trim();
        jahr = null;
        if (t.Length == 0) return true;                    // leer: keine Eingabe, kein Fehler
        if (!int.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n))
            return false;                                  // kein gültiges Jahr
        jahr = n;
        return true;
    }
    /// <summary>Der Befund zum eingegebenen Jahr (Meldung mit den Grenzen 2000 und 2100).</summary>
    private string? JahrBefund()
    {
        if (Inbetriebnahmejahr == null) return null;         // dieses Projekt ohne Eingabefeld
        // The range is decided by ProjektKopfRegeln.JahrGueltig. The message only shows 2000 and
        // 2100 as bounds.
        return JahrAusText(_jahrText, out int? k) && ProjektKopfRegeln.JahrGueltig(k)
            ? null : string.Format(CultureInfo.CurrentCulture, Texte.JahrAusserhalb, 2000, 2100);
    }
    /// <summary>Nur ein geändertes Jahr wird geschrieben.</summary>
    private bool JahrSchreiben()
    {
        if (Inbetriebnahmejahr == null) return true;         // dieses Projekt ohne Eingabefeld
        if (!JahrAusText(_jahrText, out int? k)) return true; // mit falschem Text gibt es den Befund oben schon
        // Example: opened with 2015. Text "2015" writes nothing, while empty text gives null,
        // which differs, so the setter is called with null.
        if (k == _jahrBeimOeffnen) return true;              // unverändert seit dem Öffnen: nichts zu tun
        string? fehler = InbetriebnahmejahrSetzen == null ? Texte.JahrNichtGeschrieben
            : InbetriebnahmejahrSetzen(k);
        if (!string.IsNullOrEmpty(fehler)) { Melden(fehler, true); return false; }
        // The baseline is updated so a second save does not write the same year again.
        _jahrBeimOeffnen = k;
        return true;
    }

    /// <summary>Sichert Jahr, Maschinen, Löschungen und Wärmepumpen; bei einem Fehler wird die
    /// betroffene Zeile gewählt und gemeldet.</summary>
    private bool Schreiben()
    {
        // An invalid year stops the save before any row is written.
        _meldung = "";
        string? jahrFehler = JahrBefund();
        if (jahrFehler != null) { Melden(jahrFehler, true); return false; }
        // The first failing row is selected and its message shown. Rows written before it stay
        // written.
        foreach (Zeile zeile in Sichtbare)
        {
            if (!AnlageSchreiben(zeile, out string? fehler))
            {
                ProjektZeileWaehlen(zeile);
                Melden(fehler ?? "", true);
                return false;
            }
        }
        // The list is copied because rows are removed. Deletion stops at the first failure.
        foreach (Zeile weg in _zeilen.Where(z => z.Entfernt).ToList())
        {
            if (!AnlageLoeschen(weg)) return false;
            _zeilen.Remove(weg);
        }
        // Each row's Original becomes a copy of the read state, or of the working state if none
        // was read. This is the state Verwerfen writes back for rows marked Gespeichert.
        foreach (Zeile zeile in _zeilen)
            zeile.Original = zeile.Gelesen?.Kopie() ?? zeile.Arbeit.Kopie();
        // The year is written only if the heat pumps were written successfully.
        return WaermepumpenSchreiben() && JahrSchreiben();
    }

    /// <summary>Nimmt neue Maschinen zurück, stellt gespeicherte wieder her und schließt.</summary>
    private Task Verwerfen()
    {
        // The list is copied because new rows are removed while iterating.
        foreach (Zeile zeile in _zeilen.ToList())
        {
            if (zeile.Neu)
            {
                AnlageLoeschen(zeile);
                _zeilen.Remove(zeile);
            }
            else if (zeile.Gespeichert)
            {
                KaeltemaschineAnlageDaten? alt = zeile.Original;
                // Rows saved in between are written back from their Original, with the row's name
                // as the label for any error.
                if (alt != null && Speichern != null)
                    EPOS.UI.Bausteine.Katalogladung.Schreiben(() => Speichern(alt), alt.Bezeichner, g => g);
            }
        }
        WaermepumpenVerwerfen();
        return Geschlossen.InvokeAsync(false);
    }

    private async Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape") return;
        // Escape is ignored while a sheet, the lock question, the editor or the large record is
        // open, because those handle the key themselves.
        if (WpBlattOffen || RkwBlattOffen) return;   // die nehmen ihre Taste selbst
        if ((_katalogschloss?.FrageOffen ?? false) || _editorGaben != null || _satzGross) return;
        // An open delete question is closed by Escape without closing the dialog.
        if (_loeschfrage)
        {
            _loeschfrage = false;
            return;
        }
        await Verwerfen();
    }

    // ---------------- KI ----------------

    private KaeltemaschineAnlageKiSicht KiSicht() => _kiSicht ??= new KaeltemaschineAnlageKiSicht
    {
        AnlageLesen = () => _gewaehlt,
        AnlageSetzen = Waehlen,
        AnlageEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(Sichtbare,
            z => z.Schluessel, z => z.Arbeit.Bezeichner),
        Stromtraeger = () => Stromtraeger,
        ArbeitLesen = () => Aktuell?.Arbeit,
        JahrLesen = () => JahrArbeit,
        JahrSetzen = j => JahrArbeit = j,
        Rueckkuehlwerke = () => _rueckkuehlung,
        SorptionGaben = () => _sorption,
        Geaendert = () => InvokeAsync(StateHasChanged),
    };

    /// <summary>Die Haken der KI-Anmeldung: Auffrischen, Prüfen und Speichern.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () =>
        {
            // The year finding comes first, then the current row's check. Empty text means nothing
            // was found, including when no row is open.
            string? j = JahrBefund();
            return j ?? (Aktuell is { } k ? Pruefbefund(k.Arbeit) ?? "" : "");
        },
        Speichern = () => Task.FromResult(KiSpeichern()),
    };
    private KiKern.KiErgebnis KiSpeichern()
    {
        // Without a save delegate, the KI request is refused, with the dialog title put in place
        // of {0}.
        if (Speichern == null) return KiKern.KiErgebnis.Abgelehnt(
            Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", Texte.Titel));
        // Schreiben runs at once, and the refresh is only queued. A refusal carries the message
        // Schreiben left behind, and success reports the number of visible rows.
        bool ok = Schreiben();
        InvokeAsync(StateHasChanged);
        return ok ? KiKern.KiErgebnis.Ok(Texte.Titel, null, Sichtbare.Count)
            : KiKern.KiErgebnis.Abgelehnt(_meldung);
    }
    /// <summary>
    /// Releases the KI mask registration if one exists.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    // ---------------- Katalogabweichungen ----------------

    private Katalogabweichungsmerker Abw
    {
        get
        {
            // The paths are set again on every access, so changes to the parameter reach the
            // marker.
            _abweichung.Wege = KatalogabweichungWege;
            return _abweichung;
        }
    }

    /// <summary>Die Geräte-Id der Kopie im offenen Satz, sonst 0.</summary>
    private int SatzKopieId => Aktuell?.Arbeit.GeraetId ?? 0;

    /// <summary>
    /// The hint exists only when the open record holds a catalog copy.
    /// </summary>
    private string? SatzAbweichungstext => SatzKopieId > 0 ? Abw.Hinweis(SatzKopieId) : null;

    /// <summary>
    /// Yields a test per field name, and null when there is no copy or no deviation paths.
    /// </summary>
    private Func<string, bool>? FeldAbweichend => SatzKopieId > 0 && KatalogabweichungWege != null
        ? s => SatzKopieId > 0 && Abw.Betrifft(SatzKopieId, s)
        : null;

    /// <summary>Erneuert die Kopie aus dem Katalog und übernimmt das Gerät in den offenen Satz.</summary>
    private void BeiKatalogErneuern()
    {
        Zeile? zeile = Aktuell;
        // A renewal needs an open row whose device is a catalog copy.
        if (zeile == null || SatzKopieId <= 0) return;
        // The id is captured before renewing because SatzKopieId is read from the current row.
        int id = SatzKopieId;
        bool ok = Abw.Erneuern(id);
        if (ok)
        {
            // The record is read again by its AnlagenId. Only its device is copied into the
            // working and read states, so other edits in the row are kept.
            KaeltemaschineAnlageDaten? neu = AnlageLesen(zeile.Arbeit.AnlagenId);
            if (neu != null && neu.Geraet != null)
            {
                zeile.Arbeit.Geraet = neu.Geraet;
                if (zeile.Gelesen != null) zeile.Gelesen.Geraet = neu.Geraet;
            }
        }
        // The cached image for this copy is dropped whether or not the renewal succeeded.
        _bilder.Remove((id, false));
        // Success is shown at warning level and failure at error level.
        Melden(ok ? Resource.KATAB_MSG_ERNEUERT_GERAET : Resource.KATAB_MSG_ERNEUERN_FEHLER, !ok);
    }
}
