/*
 * Handles the chiller catalog dialog's actions: Escape and closing, duplicating a row, toggling
 * the lock, importing and bulk-loading type maps. Each action reports problems through Warnen and
 * stops there. After a successful write it reloads the list through ListeLaden, clears _meldung
 * and sets _status. Pending edits (_geaendert) block closing, importing and type-map loading. The
 * import path snapshots row names before opening, so ImportFertig can tell which rows are new.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

public partial class KaeltemaschineKatalogDialog : ComponentBase, IDisposable
{
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();

    [Parameter] public KaeltemaschineKatalogTexte Texte { get; set; } = new();
    [Parameter] public string TitelText { get; set; } = MyResource.Resource.KM_TITEL;

    /// <summary>
    /// Schlüssel des Hilfedokuments.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "KaeltemaschineKatalog.btn_Help";

    [Parameter] public Func<IReadOnlyDictionary<string, object>?>? ImportGaben { get; set; }
    [Parameter] public Func<KaeltemaschineTypkennfelderErgebnis>? TypkennfelderLaden { get; set; }
    [Parameter] public int TypkennfelderAnzahl { get; set; }

    /// <summary>
    /// TypkennfelderAnzahl is inserted into the question text using the current culture, so with a
    /// count of 3 a {0} placeholder becomes 3.
    /// </summary>
    private string TypfrageText => string.Format(CultureInfo.CurrentCulture, Texte.FrageTypkennfelder, TypkennfelderAnzahl);

    /// <summary>
    /// Recomputed on every read from the current selection and catalog, so it never holds stale
    /// targets.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> SchlossZiele => Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _katalog);

    private async Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape") return;
        // While any question or the import view is open, Escape does nothing here.
        if (_neuOffen || _loeschfrage || _duplizierfrage || _schloss.FrageOffen || _typfrage || _importGaben is not null) return;
        // An open sheet takes precedence: the first Escape closes only the sheet, and a second one
        // reaches Schliessen.
        if (_auswahl.BlattOffen) { _auswahl.BlattOffen = false; return; }
        await Schliessen();
    }

    private async Task Schliessen()
    {
        // With unsaved changes the dialog stays open and only warns.
        if (_geaendert) { Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        await Geschlossen.InvokeAsync(true);
    }

    private void BeiDuplizierName(string? name)
    {
        // The question is closed first, whatever the answer; a null name means it was cancelled.
        _duplizierfrage = false;
        if (name is null || Duplizieren is null) return;
        var zeile = ZeileZu(_duplizierQuelle);
        // The source row is looked up again by name and may no longer exist, in which case nothing
        // happens.
        if (zeile is null) return;
        // The fallback lambda builds a failed result that carries the message and an id of 0.
        var erg = Katalogladung.Schreiben(
            () => Duplizieren(zeile.Id, name),
            name,
            g => new KaeltemaschineSpeicherErgebnis(false, g, 0));
        // An empty message falls back to the generic error text.
        if (!erg.Ok) { Warnen(string.IsNullOrEmpty(erg.Meldung) ? Texte.Fehler : erg.Meldung); return; }
        _auswahl.Aufheben();
        _vergleichszeilen = null;
        // The new id is formatted with the invariant culture before it is handed to ListeLaden.
        ListeLaden(erg.Id.ToString(CultureInfo.InvariantCulture));
        // The status names the source row and the trimmed new name.
        _status = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_DUPLIZIERT, zeile.Bezeichner, name.Trim());
    }

    private void BeiSchloss()
    {
        // A non-null return means the question was not opened.
        var fehler = _schloss.Fragen(Schloss, SchlossZiele, _geaendert, null);
        if (fehler is not null) { Warnen(fehler); return; }
        _meldung = "";
    }

    private void BeiSchlossAntwort(bool? antwort)
    {
        var ausgang = _schloss.Beantwortet(antwort, Schloss);
        if (!ausgang.Geschrieben)
        {
            // A result that was not written and has no error text is a silent cancel.
            if (ausgang.Fehler.Length > 0) Warnen(ausgang.Fehler);
            return;
        }
        ListeLaden(null);
        _meldung = "";
        _status = ausgang.Status;
    }

    private void ImportOeffnen()
    {
        if (_geaendert) { Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        var fehler = "";
        // Without a provider, gaben stays null and fehler stays empty, so the platform warning
        // below is shown instead.
        IReadOnlyDictionary<string, object>? gaben = ImportGaben is null
            ? null
            : Katalogladung.Satz(() => ImportGaben(), TitelText, out fehler);
        if (fehler.Length > 0) { Warnen(fehler); return; }
        if (gaben is null) { Warnen(Texte.ImportPlattform); return; }
        _meldung = "";
        // Ordinal snapshot of the existing names, used by ImportFertig to find added rows.
        _vorImport = new HashSet<string>(_katalog.Select(z => z.Bezeichner), StringComparer.Ordinal);
        _importGaben = gaben;
    }

    private void ImportFertig(bool geschrieben)
    {
        _importGaben = null;
        if (!geschrieben) return;
        ListeLaden(null);
        // For example, with A and B before and A, B, C after, one row is new and the single-entry
        // message names C; two or more new rows use the count message instead.
        var neu = _katalog.Where(z => !_vorImport.Contains(z.Bezeichner)).ToList();
        if (neu.Count == 0) return;
        _status = neu.Count == 1
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_EINGELESEN, neu[0].Bezeichner)
            : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_IMPORTIERT, neu.Count);
    }

    private void TypkennfelderFragen()
    {
        if (TypkennfelderLaden is null) return;
        if (_geaendert) { Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        _meldung = "";
        _typfrage = true;
    }

    private string _duplizierQuelle = "";
    private string _loeschfrageText = "";
    private List<string> _loeschziele = new();
    private readonly Zeilenauswahl _auswahl = new();
    private string _kennlinienreiter = "EER";
    /// <summary>
    /// Keyed by reference identity, so two data objects with equal contents get separate entries.
    /// </summary>
    private readonly Dictionary<KaeltemaschineDaten, (string Signatur, KaeltemaschineKennlinienbilder Bilder)> _kennlinienbilder = new(ReferenceEqualityComparer.Instance);
    private string _meldung = "";
    private string _statusText = "";
    private readonly Schlossumschaltung _schloss = new();
    private string _listeFehler = "";
    private string _satzFehler = "";
    private string _typwahlMeldung = "";
    private enum Typwahl { Zu, Kurve, Skalieren }
    private readonly Dictionary<string, KaeltemaschineTypkennfeldAnsicht> _typansichten = new(StringComparer.Ordinal);
    private readonly Dictionary<string, string> _typreiter = new(StringComparer.Ordinal);

    private static readonly HashSet<string> TeillastKiFelder = new(StringComparer.Ordinal)
    {
        "teillast_weg", "verdichterregelung",
        "teillastkurve_a", "teillastkurve_b", "teillastkurve_c",
        "teillastkurve_lastgrad_min",
        "taktverlustfaktor_cd", "kennfeld_randweg",
    };
    private string _kopievorschlag = "";
    private bool _ersterAufbau = true;
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    private Katalogfilterstand _filterstand = new();
    private string _gewaehlt = "";
    private KaeltemaschineDaten _daten = new();
    private KaeltemaschineDaten _arbeit = new();
    private KaeltemaschineDaten _neu = new();
    private string _neuMeldung = "";
    private Auskunftseingabe[] _auskunftEingaben = Array.Empty<Auskunftseingabe>();
    private string _auskunftMeldung = "";
    private HashSet<string> _vorImport = new(StringComparer.Ordinal);

    private sealed class Auskunftseingabe
    {
        public double? Aussen { get; set; }
        public double? Lastgrad { get; set; }
    }

    private void BeiTypfrage(bool? ja)
    {
        _typfrage = false;
        // Only an explicit yes continues; both false and null cancel.
        if (ja != true || TypkennfelderLaden is null) return;
        var erg = TypkennfelderLaden();
        if (!erg.Ok) { Warnen(string.IsNullOrEmpty(erg.Meldung) ? Texte.Fehler : erg.Meldung); return; }
        // The list is reloaded only when rows were added, but the status always reports both the
        // added and the skipped counts.
        if (erg.Neu > 0) ListeLaden(null);
        _status = string.Format(CultureInfo.CurrentCulture, Texte.TypkennfelderGeladen, erg.Neu, erg.Uebersprungen);
    }
}
