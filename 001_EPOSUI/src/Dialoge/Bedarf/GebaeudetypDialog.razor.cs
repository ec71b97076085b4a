using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using KiKern;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using EPOS.UI.Dialoge.Allgemein;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Gebäudetyp als Dialog im Baustein Katalograhmen: Liste, Auswahlleiste und
/// Stammblatt mit den Stundenkurven des gewählten Typs.
///
/// Der Name eines Typs ist der Schlüssel, unter dem sein Satz gelesen wird. Ein Satz
/// trägt seine Kurven und seine Beschreibung; das Speichern schreibt beide getrennt.
/// </summary>
public partial class GebaeudetypDialog : Farbwahlwirt, IDisposable
{
    // ---------------------------------------------------------------- Eingänge

    /// <summary>Die Zeilen des Katalogs; geliefert, haben sie Vorrang vor Typen.</summary>
    [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }

    /// <summary>
    /// Die Namen der Typen, wenn keine Katalogzeilen geliefert werden; je Name
    /// entsteht eine Zeile mit laufender Nummer.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<string>>? Typen { get; set; }

    /// <summary>Der ganze Satz eines Typs, zum Namen gesucht.</summary>
    [Parameter] public Func<string, GebaeudetypDaten?>? Lies { get; set; }

    /// <summary>Schreibt die Stundenverteilung eines Typs.</summary>
    [Parameter] public Func<int, double[,], bool>? Speichern { get; set; }

    /// <summary>
    /// Schreibt die Beschreibung eines Typs; eigene Bewegung, nicht im Speichern
    /// der Stundenverteilung mit geschrieben.
    /// </summary>
    [Parameter] public Func<int, string, bool>? BeschreibungSpeichern { get; set; }

    /// <summary>
    /// Legt einen neuen Gebäudetyp mit Name, Beschreibung und Kurvenzahl an und liefert
    /// seine Zeilennummer, 0 bei einer Ablehnung.
    /// </summary>
    [Parameter] public Func<string, string, int, int>? Anlegen { get; set; }

    /// <summary>Löscht einen Satz.</summary>
    [Parameter] public Func<int, bool>? Loeschen { get; set; }

    /// <summary>
    /// Legt einen neuen Typ als Kopie des Satzes unter dem angegebenen Namen an und
    /// liefert das Ergebnis samt Meldung und endgültigem Namen.
    /// </summary>
    [Parameter] public Func<int, string, Dialoge.Erzeuger.KatalogSpeicherErgebnis>? Duplizieren { get; set; }

    /// <summary>Der Schlossweg an den gewählten Zeilen.</summary>
    [Parameter] public EPOS.UI.Bausteine.Schlossweg? Schloss { get; set; }

    /// <summary>
    /// Die Verwendung der Typen als (Name, Anzahl der Gebäude); ein verwendeter Typ
    /// wird nicht gelöscht.
    /// </summary>
    [Parameter] public Func<IReadOnlyDictionary<string, int>>? Verwendung { get; set; }

    /// <summary>
    /// Das Diagramm einer Kurve aus ihren 24 Stundenwerten. Ohne Modell zeigt das
    /// Diagramm den Platzhaltertext.
    /// </summary>
    [Parameter] public Func<double[], Zeichenmodell?>? Bild { get; set; }

    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Ein vorgegebener Satz, gezeigt ohne Lesezugriff, solange sein Name gewählt ist.</summary>
    [Parameter] public GebaeudetypDaten Daten { get; set; } = new();

    // ------------------------------------------------------------ Einstellung

    /// <summary>Der Katalog; ohne dieses Profil der Gebäudetypstand.</summary>
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }

    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }

    // ------------------------------------------------------------- Zustand

    private ElementReference _wurzel;
    private Katalogfilterprofil? _profil;
    private bool _auslieferung;
    private bool _geaendert;
    private int _kurve;
    private Zeichenmodell? _modell;
    private bool _stundenOffen;
    private bool _neuOffen;
    private bool _duplizierfrage;
    private bool _loeschfrage;
    private int _loeschBleiben;
    private IReadOnlyList<string>? _vergleichskoepfe;
    private IReadOnlyList<Vergleichszeile>? _vergleichszeilen;
    private bool _statusFehler;
    private EventCallback _vergleichen;
    private EventCallback _duplizieren;
    private EventCallback _schlossHandlung;
    private EventCallback _loeschen;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;

    /// <summary>Das Feld der Herkunft in der Vergleichsanzeige.</summary>
    private const string HERKUNFT = "__HERKUNFT";

    private KiMaskenanmeldung? _kiMaske;
    private GebaeudetypKiSicht? _kiSicht;

    private bool _ersterAufbau = true;
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    private Katalogfilterstand _filterstand = new();
    // Der Schlüssel der gewählten Zeile.
    private string _gewaehlt = "";
    private IReadOnlyDictionary<string, int> _verwendung = new Dictionary<string, int>();

    private GebaeudetypDaten _daten = new();
    private double[,] _verteilung = new double[0, 24];

    /// <summary>Die bearbeitete Beschreibung, neben der bearbeiteten Stundenverteilung.</summary>
    private string _arbeitBeschreibung = "";
    private string _stundenMeldung = "";
    private readonly double?[] _felder = new double?[24];
    /// <summary>Die Stundenfelder, die eine ungültige Eingabe zeigen (nach Feldname).</summary>
    private readonly HashSet<string> _stundenFehler = new(StringComparer.Ordinal);

    // Der Satz eines neuen Typs.
    private string _neuName = "";
    private string _neuBeschreibung = "";
    /// <summary>8 oder 5, Vorbelegung acht.</summary>
    private int? _neuKurven = 8;
    private string _neuMeldung = "";

    // Kopieren.
    private string _kopievorschlag = "";
    private string _duplizierQuelle = "";

    // Die Rückfrage des Löschens und die Ziele, die nach ihr gelöscht werden.
    private string _loeschfrageText = "";
    private List<string> _loeschziele = new();

    private readonly Zeilenauswahl _auswahl = new();
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    private string _listeFehler = "";
    private string _satzFehler = "";
    private string _statusText = "";

    /// <summary>Die Umschaltung des Schlosses samt ihrer Rückfrage.</summary>
    private readonly Schlossumschaltung _schloss = new();

    /// <summary>Der Text der Statuszeile; ein neuer Text gilt zunächst nicht als Fehler.</summary>
    private string _status
    {
        get => _statusText;
        set
        {
            _statusText = value;
            _statusFehler = false;
        }
    }

    /// <summary>Die Namen der Typen in der Liste.</summary>
    public IReadOnlyList<string> Typliste => _katalog.Select(z => z.Bezeichner).ToList();

    /// <summary>Der Schlüssel der gewählten Zeile; leer, wenn nichts gewaehlt ist.</summary>
    public string Gewaehlt => _gewaehlt;

    public int Kurvenwahl => _kurve;
    public IReadOnlyList<double> Kurvenwerte => Kurve(_verteilung, _kurve);
    public IReadOnlyList<double?> Felder => _felder;
    public string? Meldung => _meldung;
    public string Status => _status;
    public bool Geaendert => _geaendert;

    /// <summary>Die Eingabe der Stundenwerte ist offen, mit ihrer Meldung.</summary>
    public bool StundenwerteOffen => _stundenOffen;

    /// <summary>Die Eingabe des Namens ist offen.</summary>
    public bool Namensfrage => _neuOffen;

    /// <summary>Die Rückfrage des Löschens ist offen.</summary>
    public bool Loeschfrage => _loeschfrage;

    /// <summary>Die Frage nach dem Namen der Kopie ist offen.</summary>
    public bool Duplizierfrage => _duplizierfrage;

    /// <summary>Die Vergleichsanzeige ist zu den gesetzten Haken aufgebaut.</summary>
    public bool Vergleicht => _auswahl.Vergleich && _vergleichszeilen is not null;

    /// <summary>Die Werte der zuletzt aufgebauten Vergleichsanzeige, je Zeile ihre Felder in der Feldnamenfolge.</summary>
    public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? Array.Empty<Vergleichszeile>();

    /// <summary>
    /// The profile is built once and cached; without a supplied catalogue profile, resource keys
    /// that have no text fall back to the key itself.
    /// </summary>
    private Katalogfilterprofil Profil => _profil ??= Katalogprofil
        ?? Katalogfilterprofil.FuerGebaeudetyp(s => Resource.ResourceManager.GetString(s) ?? s);

    protected override void OnInitialized()
    {
        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
        _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
        _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);

        // A supplied filter state wins; otherwise the state registered under the profile key is
        // used. The profile must exist before the list loads.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Profil.Schluessel);
        // Der Aufrufer kann den Satz als Daten vorgeben; ohne Lesezugriff bleibt er
        // gezeigt, solange sein Name gewählt ist.
        _daten = Daten ?? new GebaeudetypDaten();
        ListeLaden();
        // The assistant view is created lazily on first read and then reused, so its delegates
        // always see the current fields of this dialog.
        _kiMaske = KiMaskenanmeldung.Fuer<GebaeudetypKiSicht>("Form_EingGebTyp", () => KiSicht(), KiHaken(),
            Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus goes to the root only on the very first render, so the Escape key handling on the
        // dialog works without a click first.
        if (!firstRender || !_ersterAufbau)
            return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(true);
    }

    private GebaeudetypKiSicht KiSicht() => _kiSicht ??= new GebaeudetypKiSicht
    {
        TypLesen = () => _daten.Name,
        TypSetzen = name => BeiZeile(SchluesselZu(name)),
        TypEintraege = () => KiMaskenanmeldung.Eintraege(Typliste, t => t),
        KurveLesen = () => _daten.Kurven > 0 ? _kurve : null,
        KurveSetzen = n => BeiKurve(n ?? 0),
        KurveEintraege = () => KiMaskenanmeldung.Eintraege(_daten.Kurvennamen),
        BeschreibungLesen = () => _arbeitBeschreibung,
        BeschreibungSetzen = BeiBeschreibung,
        StundenwerteLesen = () => _daten.Kurven > 0 ? Kurve(_verteilung, _kurve).Select(w => (double?)w).ToArray() : null,
        StundenwerteSetzen = KiStundenwerteSetzen,
        LadestandLesen = () => Bausteine.KatalogKiSperre.Ladestand(_listeFehler, _satzFehler),
    };

    /// <summary>
    /// Die Stundenwerte der gewählten Kurve ändern und wie die Eingabe am Blatt
    /// nachziehen. Abgelehnt: ohne Kurve und am geschützten Satz.
    /// </summary>
    private void KiStundenwerteSetzen(double?[] werte)
    {
        // Both checks come before any write, so a rejected call leaves the working curve
        // untouched.
        if (_daten.Kurven == 0)
            throw new InvalidOperationException(Resource.KI_DLG_GTYP_OHNE_KURVE);
        if (_auslieferung)
            throw new InvalidOperationException(HinweisGesperrt);
        // Extra values beyond hour 24 are ignored, and a null entry keeps the hour's current
        // value. For example, a 3-element array with a null in the middle changes hours 0 and 2
        // only.
        for (int stunde = 0; stunde < 24 && stunde < werte.Length; stunde++)
            if (werte[stunde] is double w)
                _verteilung[_kurve, stunde] = w;
        // An open hourly editor would otherwise show stale fields and write them back over the
        // assistant's values on accept.
        if (_stundenOffen)
        {
            double[] kurve = Kurve(_verteilung, _kurve);
            for (int stunde = 0; stunde < 24; stunde++)
                _felder[stunde] = kurve[stunde];
        }
        Nachziehen();
        BildHolen();
    }

    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => !_daten.Aenderbar,
        Sperrgrund = feld => Bausteine.KatalogKiSperre.Feldsperre(feld, _listeFehler, _satzFehler, "typ"),
        Speichern = () => Task.FromResult(KiSpeichern()),
    };

    /// <summary>
    /// Der Weg des Speicherns für die Assistenz: abgelehnt bei Ladefehlern, ohne
    /// Speicherweg und am geschützten Satz; sonst das Speichern des Blattes.
    /// </summary>
    private KiErgebnis KiSpeichern()
    {
        // Load errors block first, so the assistant never saves over a list or record that failed
        // to load.
        string? sperre = Bausteine.KatalogKiSperre.Aktionssperre(_listeFehler, _satzFehler);
        if (sperre is not null)
            return KiErgebnis.Abgelehnt(sperre);
        if (Speichern is null || _daten.Name.Length == 0)
            return KiErgebnis.Abgelehnt(Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        if (!_daten.Aenderbar)
            return KiErgebnis.Abgelehnt(HinweisGesperrt);
        // Nothing changed counts as success with zero written items rather than a rejection.
        if (!_geaendert)
            return KiErgebnis.Ok(_daten.Name, null, 0);
        BeiSpeichern();
        // BeiSpeichern reports failure only through the message, so an empty message after the
        // call means both writes succeeded.
        return _meldung.Length == 0 ? KiErgebnis.Ok(_daten.Name, null, 1) : KiErgebnis.Abgelehnt(_meldung);
    }

    public void Dispose() => _kiMaske?.Dispose();

    // -------------------------------------------------------------- Katalog

    private void ListeLaden()
    {
        // Die Zeilen liegen vor (Katalogzeilen): ihre Bezeichner gehen an die Anzeige,
        // Auswahl und Speichern laufen über die Schlüssel.
        if (Katalogzeilen is not null)
        {
            // Supplied catalogue rows take priority over the plain type names.
            _katalog = Bausteine.Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        }
        // Sonst je Name eine Zeile mit laufender Nummer, der Name an seinem Feld.
        else
        {
            IReadOnlyList<string> namen = Bausteine.Katalogladung.Lesen(Typen, TitelText, out _listeFehler);
            // Numbers start at 1, so the first name gets row id 1, not 0.
            _katalog = namen
                .Select((n, i) => new Katalogfilterzeile(i + 1, n).MitText("BEZEICHNER", n))
                .ToList();
        }
        // Die Verwendung wird wie eine Liste mit einem Eintrag gelesen.
        IReadOnlyList<IReadOnlyDictionary<string, int>> verwendung = Bausteine.Katalogladung.Lesen<IReadOnlyDictionary<string, int>>(
            Verwendung is null ? null : (() => new[] { Verwendung() }), TitelText, out string verwendungsFehler);
        // A missing or null usage map becomes an empty one, which makes every type count as
        // unused.
        _verwendung = verwendung.Count > 0 && verwendung[0] is { } v
            ? v
            : new Dictionary<string, int>();
        // A list error is kept ahead of a usage error, so only the first error shows.
        if (_listeFehler.Length == 0)
            _listeFehler = verwendungsFehler;
        // Checkboxes for keys that are no longer in the list are dropped before the comparison is
        // rebuilt from them.
        _auswahl.Abgleichen(_katalog.Select(z => z.Schluessel));
        if (_auswahl.Vergleich)
            VergleichBauen();
        else
            _vergleichszeilen = null;
        if (_katalog.Count == 0)
        {
            TypWaehlen("");
        }
        else
        {
            // The previous selection is kept if its key still exists; otherwise the first row is
            // chosen. An empty list selects nothing.
            TypWaehlen(_katalog.Any(z => z.Schluessel == _gewaehlt) ? _gewaehlt : _katalog[0].Schluessel);
        }
    }

    /// <summary>
    /// Der Schlüssel der Zeile zum Namen; ohne passende Zeile kehrt der Name
    /// unverändert wieder.
    /// </summary>
    private string SchluesselZu(string name) =>
        _katalog.FirstOrDefault(z => z.Bezeichner == name)?.Schluessel ?? name;

    private void BeiZeile(string schluessel)
    {
        // Switching rows with unsaved edits is refused. Reselecting the same row is allowed and
        // reloads it, which discards the edits.
        if (_geaendert && schluessel != _gewaehlt)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        TypWaehlen(schluessel);
    }

    /// <summary>
    /// Einen Typ zeigen: den Satz zum Namen der Zeile lesen und die Bearbeitung zurücksetzen.
    /// </summary>
    private void TypWaehlen(string schluessel)
    {
        _meldung = "";
        _gewaehlt = schluessel ?? "";
        // Der Bezeichner der Zeile ist der Name, unter dem der Satz gelesen wird.
        Katalogfilterzeile? zeile = _katalog.FirstOrDefault(z => z.Schluessel == _gewaehlt);
        string name = zeile?.Bezeichner ?? _gewaehlt;
        _satzFehler = "";
        // A failed read sets the record error and gives null, which falls through to the default
        // below.
        GebaeudetypDaten? satz = name.Length > 0 && Lies is not null
            ? Bausteine.Katalogladung.Satz(() => Lies(name), name, out _satzFehler) : null;
        // The supplied Daten are used only when there is no read path and the names match; any
        // other name gets an empty record.
        _daten = satz ?? (name.Length > 0 && Lies is null && Daten.Name == name ? Daten : new GebaeudetypDaten());
        // A record counts as delivered, and so read-only, if its row is protected or a named
        // record is not changeable. An empty record never counts as protected through its data.
        _auslieferung = zeile?.Geschuetzt == true || _daten.Name.Length > 0 && !_daten.Aenderbar;
        _kurve = 0;
        Zuruecksetzen();
    }

    private void Zuruecksetzen()
    {
        // Edits work on a copy, so the loaded record stays the baseline for change counting and
        // discard.
        _verteilung = (double[,])_daten.Verteilung.Clone();
        _arbeitBeschreibung = _daten.Beschreibung;
        _geaendert = false;
        BildHolen();
    }

    private static double[] Kurve(double[,] verteilung, int n)
    {
        double[] kurve = new double[24];
        // An out-of-range curve index gives 24 zeros instead of throwing, so an empty distribution
        // can still be drawn and summed.
        if (n < 0 || n >= verteilung.GetLength(0))
            return kurve;
        for (int stunde = 0; stunde < 24; stunde++)
            kurve[stunde] = verteilung[n, stunde];
        return kurve;
    }

    /// <summary>Das Diagramm der gewählten Kurve holen; ohne Kurven keines.</summary>
    private void BildHolen() => _modell = _daten.Kurven > 0 ? Bild?.Invoke(Kurve(_verteilung, _kurve)) : null;

    /// <summary>
    /// Missing curve names give an empty label rather than an index error.
    /// </summary>
    private string Kurvenname(int n) => _daten.Kurvennamen is null || _daten.Kurvennamen.Count <= n
        ? "" : _daten.Kurvennamen[n];

    private IReadOnlyList<(int Index, string Name)> Kurveneintraege =>
        Enumerable.Range(0, _daten.Kurven).Select(n => (n, Kurvenname(n))).ToList();

    /// <summary>
    /// Der Name des Stundenfeldes; ohne gelieferte Feldnamen "Stunde" mit der
    /// laufenden Nummer.
    /// </summary>
    private string Feldname(int stunde) => Feldnamen is null || Feldnamen.Count <= stunde
        ? "Stunde " + (stunde + 1) : Feldnamen[stunde];

    /// <summary>
    /// Die Namen der Stundenspalten am Satz des Typs.
    /// </summary>
    [Parameter] public IReadOnlyList<string>? Feldnamen { get; set; }

    private void BeiKurve(int? wahl)
    {
        int n = wahl.GetValueOrDefault();
        // Null selects curve 0. Out-of-range choices and the current curve are ignored silently.
        if (n == _kurve || n < 0 || n >= _daten.Kurven)
            return;
        // Ungespeicherte Stundenwerte gehören zur gezeigten Kurve; der Wechsel wartet
        // auf Speichern oder Verwerfen.
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        _meldung = "";
        _kurve = n;
        BildHolen();
    }

    private string? Unterzeile
    {
        get
        {
            return _daten.Name.Length == 0 ? ""
                : _daten.Kurven + " " + Resource.GTYP_KZ_KURVEN + " · "
                    + (_auslieferung
                        ? Resource.ADM_SB_AUSLIEFERUNG
                        : Resource.ADM_SB_EIGENER_SATZ);
        }
    }

    private IReadOnlyList<Stammblattkennzahl> Kennzahlen
    {
        get
        {
            if (_daten.Kurven == 0)
                return Array.Empty<Stammblattkennzahl>();
            double[] kurve = Kurve(_verteilung, _kurve);
            // On a tie the earliest hour wins, because the comparison is strictly greater. An
            // all-zero curve reports hour 0.
            int spitze = 0;
            for (int stunde = 1; stunde < kurve.Length; stunde++)
                if (kurve[stunde] > kurve[spitze])
                    spitze = stunde;
            CultureInfo c = CultureInfo.CurrentCulture;
            return new[]
            {
                new Stammblattkennzahl(_daten.Kurven.ToString(c), Resource.GTYP_KZ_KURVEN),
                new Stammblattkennzahl(string.Format(c, Resource.GTYP_UHR, spitze), Resource.GTYP_KZ_SPITZE),
                new Stammblattkennzahl(kurve.Sum().ToString("0.##", c), Resource.GTYP_KZ_SUMME),
            };
        }
    }

    /// <summary>
    /// Die Erklärung der Kurve im Stammblatt; der Satz nennt die Zahl der Kurven.
    /// </summary>
    private string Kurvenhinweis =>
        string.Format(CultureInfo.CurrentCulture, Resource.GTYP_SB_KURVEN_HINWEIS, _daten.Kurven);

    private IReadOnlyList<Stammblattwert> Kenndatenwerte =>
        new[]
        {
            new Stammblattwert(LabelName, _daten.Name),
            new Stammblattwert(LabelBeschreibung, _daten.Beschreibung),
        };

    private void BeiBeschreibung(string wert) { if (!_auslieferung) { _arbeitBeschreibung = wert ?? ""; Nachziehen(); } }

    private void Nachziehen()
    {
        // The change flag is derived by recounting differences, so editing a value back to the
        // original clears it.
        _geaendert = GeaenderteFelder > 0;
        _meldung = "";
        _status = "";
    }

    /// <summary>Die Felder, die sich vom Satz unterscheiden.</summary>
    private int GeaenderteFelder
    {
        get
        {
            // The description counts as one changed field. Each differing hourly cell counts as
            // one more: a new description plus 3 edited hours gives 4.
            int geaendert = string.Equals(_arbeitBeschreibung, _daten.Beschreibung, StringComparison.Ordinal) ? 0 : 1;
            // Only rows present in both arrays are compared, so a row-count mismatch never goes
            // out of range.
            int zeilen = Math.Min(_verteilung.GetLength(0), _daten.Verteilung.GetLength(0));
            for (int n = 0; n < zeilen; n++)
                for (int stunde = 0; stunde < 24; stunde++)
                    if (_verteilung[n, stunde] != _daten.Verteilung[n, stunde])
                        geaendert++;
            return geaendert;
        }
    }

    private string? Aenderungshinweis
    {
        get
        {
            if (!_geaendert)
                return "";
            int zahl = GeaenderteFelder;
            return zahl == 1
                ? Resource.ADM_SB_GEAENDERT_EINS
                : string.Format(CultureInfo.CurrentCulture, Resource.ADM_SB_GEAENDERT, zahl);
        }
    }

    // Die 24 Stundenwerte der Kurve unter der Überschrift der Kurve.
    private string StundenTitel =>
        string.Format(CultureInfo.CurrentCulture, Resource.GTYP_TITEL_STUNDENWERTE, Kurvenname(_kurve));

    private IReadOnlyList<Stammblattwert> Stundenwertwerte =>
        Kurve(_verteilung, _kurve)
            .Select((w, s) => new Stammblattwert(Feldname(s), w.ToString("0.####", CultureInfo.CurrentCulture)))
            .ToList();

    private void StundenwerteOeffnen()
    {
        if (_daten.Kurven == 0)
            return;
        double[] kurve = Kurve(_verteilung, _kurve);
        for (int stunde = 0; stunde < 24; stunde++)
            _felder[stunde] = kurve[stunde];
        _stundenMeldung = "";
        _meldung = "";
        _stundenOffen = true;
    }

    private void StundenwerteSchliessen()
    {
        _stundenOffen = false;
        _stundenMeldung = "";
        _stundenFehler.Clear();
    }

    /// <summary>Ein Stundenfeld meldet, ob seine Eingabe gilt.</summary>
    private void StundeFehler((string Feld, bool Fehler) zustand)
    {
        if (zustand.Fehler) _stundenFehler.Add(zustand.Feld); else _stundenFehler.Remove(zustand.Feld);
    }

    /// <summary>
    /// Übernehmen: jedes Feld muss eine Zahl sein; dann geht die Eingabe in die
    /// Kurve und gilt bis zum Speichern als Änderung.
    /// </summary>
    private void StundenwerteErgebnis(bool ok)
    {
        // Cancelling discards the field entries; the curve keeps its values.
        if (!ok)
        {
            StundenwerteSchliessen();
            return;
        }
        // On a protected record, accepting just closes the editor, so no write reaches the curve.
        if (_auslieferung)
        {
            StundenwerteSchliessen();
            return;
        }
        // Every field is checked before any value is written, so an empty field or one showing an
        // invalid entry leaves the whole curve unchanged. The editor stays open and names the first such hour.
        for (int stunde = 0; stunde < 24; stunde++)
        {
            if (_felder[stunde] is null || _stundenFehler.Contains(Feldname(stunde)))
            {
                _stundenMeldung = string.Format(CultureInfo.CurrentCulture, MeldungZahlFehlt, Feldname(stunde));
                return;
            }
        }
        for (int stunde = 0; stunde < 24; stunde++)
            _verteilung[_kurve, stunde] = _felder[stunde]!.Value;
        StundenwerteSchliessen();
        Nachziehen();
        BildHolen();
    }

    // -------------------------------------------------------------- Speichern

    private void BeiSpeichern()
    {
        _meldung = "";
        if (_auslieferung)
        {
            SpeichernAbgelehnt(HinweisGesperrt);
            return;
        }
        // With nothing changed or no record loaded, the call returns without any message or
        // status.
        if (!_geaendert || _daten.Name.Length == 0)
            return;
        string grund = "";
        string name = _daten.Name;
        // Stundenwerte und Beschreibung getrennt, jede über ihren eigenen Weg;
        // die Stundenwerte nur, wenn sich außer der Beschreibung etwas geändert hat.
        if (GeaenderteFelder - (BeschreibungAnders ? 1 : 0) > 0)
            if (Speichern is null || !Bausteine.Katalogladung.Schreiben(() => Speichern(_daten.Id, _verteilung), name,
                g => { grund = g; return false; }))
            { SpeichernAbgelehnt(grund.Length > 0 ? grund : MeldungFehler); return; }
        if (BeschreibungAnders)
            if (BeschreibungSpeichern is null || !Bausteine.Katalogladung.Schreiben(() => BeschreibungSpeichern(_daten.Id, _arbeitBeschreibung), name,
                g => { grund = g; return false; }))
            { SpeichernAbgelehnt(grund.Length > 0 ? grund : MeldungFehler); return; }
        // Reloading resets the curve to 0. The previous curve is restored only if the reloaded
        // record still has that many curves.
        int alteKurve = _kurve;
        // The flag is cleared before the reload, which goes through TypWaehlen and resets the edit
        // state anyway.
        _geaendert = false;
        ListeLaden();
        if (alteKurve < _daten.Kurven)
        {
            _kurve = alteKurve;
            BildHolen();
        }
        _status = string.Format(CultureInfo.CurrentCulture, Resource.ADM_STATUS_GESPEICHERT, DateTime.Now.ToString("HH:mm", CultureInfo.CurrentCulture));
    }

    private bool BeschreibungAnders =>
        !string.Equals(_arbeitBeschreibung, _daten.Beschreibung, StringComparison.Ordinal);

    private void BeiVerwerfen()
    {
        Zuruecksetzen();
        _meldung = "";
    }

    // Die Kurvenzahl eines neuen Typs: 8 oder 5.
    private IReadOnlyList<(int Wert, string Name)> Kurvenzahlen =>
        new[] { (8, Resource.GTYP_KURVEN_ACHT), (5, Resource.GTYP_KURVEN_FUENF) };

    private void BeiNeu()
    {
        if (Anlegen is null)
            return;
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        _meldung = "";
        _neuName = "";
        _neuBeschreibung = "";
        _neuKurven = 8;
        _neuMeldung = "";
        _neuOffen = true;
    }

    private void NeuErgebnis(bool ok)
    {
        if (!ok)
        {
            _neuOffen = false;
            return;
        }
        if (Anlegen is null)
            return;
        string name = (_neuName ?? "").Trim();
        if (name.Length == 0)
        {
            _neuMeldung = MeldungNameFehlt;
            return;
        }
        if (NameVergeben(name))
        {
            _neuMeldung = MeldungNameBelegt;
            return;
        }
        // Any value other than 5 becomes 8.
        int kurven = _neuKurven == 5 ? 5 : 8;
        string grund = "";
        // A result of 0 or less, or an exception mapped to 0, means the create was refused.
        if (Bausteine.Katalogladung.Schreiben<int>(() => Anlegen(name, _neuBeschreibung ?? "", kurven), name,
                e => { grund = e; return 0; }) <= 0)
        {
            _neuMeldung = grund.Length > 0 ? grund : MeldungFehler;
            return;
        }
        _neuOffen = false;
        // Die Auswahl wird aufgehoben; der neue Satz steht in der Liste und wird gezeigt.
        _auswahl.Aufheben();
        _vergleichszeilen = null;
        // The name is set as the selection before the reload so it stays selected if it matches a
        // key. The key is then looked up again, because the new row's key may differ from its
        // name.
        _gewaehlt = name;
        ListeLaden();
        _gewaehlt = SchluesselZu(name);
        TypWaehlen(_gewaehlt);
        _status = string.Format(CultureInfo.CurrentCulture, Resource.GTYP_MSG_ANGELEGT, name, kurven);
    }

    /// <summary>Das Blatt aufmachen, wenn es zu ist.</summary>
    private EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

    /// <summary>
    /// Die Auswahlhandlungen am Typenkatalog: Vergleichen ab zwei Zeilen, Kopieren
    /// an genau einer, dazu das Schloss und das Löschen mit seiner Sperre.
    /// </summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        List<Auswahlhandlung> handlungen = new() { new(Filtertexte.Vergleichen, _vergleichen) { Mindestens = 2, ZahlGrund = Resource.ADM_AW_VERGLEICHEN_GRUND, Gedrueckt = _auswahl.Vergleich } };
        if (Duplizieren is not null)
            handlungen.Add(new(BtnDuplizierenText, _duplizieren) { Hoechstens = 1, ZahlGrund = Resource.ADM_AW_DUPLIZIEREN_GRUND });
        Auswahlhandlung? fixierung = _schloss.Handlung(SchlossWeg, _schlossHandlung, SchlossZiele);
        if (fixierung is not null)
            handlungen.Add(fixierung);
        if (Loeschen is not null)
            handlungen.Add(new(BtnLoeschenText, _loeschen) { Sperrgrund = LoeschSperrgrund });
        return handlungen;
    }

    private Katalogfilterzeile? ZeileZu(string schluessel) => _katalog.FirstOrDefault(z => z.Schluessel == schluessel);

    private bool Geschuetzt(string schluessel) => ZeileZu(schluessel)?.Geschuetzt ?? false;

    private int Gebaeude(string schluessel)
    {
        Katalogfilterzeile? z = ZeileZu(schluessel);
        return z is not null && _verwendung.TryGetValue(z.Bezeichner, out int zahl) ? zahl : 0;
    }

    /// <summary>
    /// Der Grund, warum das Löschen gesperrt ist: leer, sobald ein Ziel weder
    /// geschützt noch verwendet ist; sonst die höchste Verwendung der ungeschützten
    /// Ziele oder die allgemeine Sperre.
    /// </summary>
    private string LoeschSperrgrund
    {
        get
        {
            IReadOnlyList<string> ziele = _auswahl.Ziele(_gewaehlt);
            if (ziele.Count == 0)
                return "";
            // Deletion is allowed as soon as one target is neither protected nor used; the blocked
            // ones stay and are listed in the question.
            if (ziele.Any(z => !Geschuetzt(z) && Gebaeude(z) == 0))
                return "";
            // DefaultIfEmpty makes the maximum 0 when all targets are protected, which gives the
            // general lock message instead of a usage count.
            int verwendet = ziele.Where(z => !Geschuetzt(z)).Select(Gebaeude).DefaultIfEmpty().Max();
            return verwendet > 0
                ? string.Format(CultureInfo.CurrentCulture, Resource.GTYP_AW_LOESCHEN_VERWENDET, verwendet)
                : Resource.ADM_AW_LOESCHEN_GESPERRT;
        }
    }

    // ----------------------------------------------------------- Auswahlblatt

    private void Warnen(string? text)
    {
        _meldung = text ?? "";
        _meldungStufe = WarnStufe.Warnung;
    }

    private void SpeichernAbgelehnt(string? grund)
    {
        Warnen(grund);
        _status = grund ?? "";
        _statusFehler = true;
    }

    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        _auswahl.Setzen(gewaehlte);
        if (_auswahl.Vergleich)
            VergleichBauen();
        else
            _vergleichszeilen = null;
    }

    private void BeiAufheben()
    {
        _auswahl.Aufheben();
        _vergleichszeilen = null;
    }

    private void BeiVergleichen()
    {
        if (_auswahl.VergleichUmschalten())
            VergleichBauen();
        else
            _vergleichszeilen = null;
    }

    private void BeiVergleichZurueck()
    {
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Die Felder der gehakten Typen nebeneinander: Kurvenzahl, Beschreibung, die
    /// gewählte Kurve samt ihren Stundenwerten und die Herkunft; was ein Typ nicht
    /// hat, steht leer.
    /// </summary>
    private void VergleichBauen()
    {
        IReadOnlyList<string> schluessel = _auswahl.Gewaehlte;
        _vergleichskoepfe = schluessel.Select(s => ZeileZu(s)?.Bezeichner ?? s).ToList();
        var spalten = new List<IReadOnlyList<Vergleichsfeld>>(schluessel.Count);
        CultureInfo c = CultureInfo.CurrentCulture;
        foreach (string s in schluessel)
        {
            string typ = ZeileZu(s)?.Bezeichner ?? s;
            // Read errors here add to the record error but do not stop the comparison; a failed
            // type shows empty cells.
            GebaeudetypDaten? satz = Bausteine.Katalogladung.SatzDazu(() => Lies?.Invoke(typ), typ, ref _satzFehler);
            // Ohne die gewählte Kurve bleiben Name und Stundenwerte leer.
            var spalte = new List<Vergleichsfeld>
            {
                new("KURVEN", Resource.GTYP_KZ_KURVEN, satz?.Kurven.ToString(c) ?? ""),
                new("BESCHREIBUNG", LabelBeschreibung, satz?.Beschreibung ?? ""),
                new("KURVE", LabelKurve, satz is not null && _kurve < satz.Kurvennamen.Count ? satz.Kurvennamen[_kurve] : ""),
            };
            // The hourly cells show values only if the type has the curve currently chosen. A type
            // with 5 curves gets empty cells while curve 6 is selected.
            double[] kurve = satz?.Kurve(_kurve) ?? new double[24];
            for (int stunde = 0; stunde < 24; stunde++)
                spalte.Add(new("S" + stunde, Feldname(stunde), satz is not null && _kurve < satz.Kurven ? kurve[stunde].ToString("0.####", c) : ""));
            spalte.Add(new(HERKUNFT, Resource.ADM_VG_HERKUNFT, Geschuetzt(s) ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ));
            spalten.Add(spalte);
        }
        _vergleichszeilen = Vergleichsbau.AusFeldern(spalten);
    }

    private void BeiLoeschen()
    {
        if (Loeschen is null)
            return;
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        IReadOnlyList<string> ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0)
            return;
        // Gelöscht wird, was nicht geschützt ist und nicht verwendet wird; geschützte
        // und verwendete Typen bleiben und werden in der Rückfrage genannt.
        List<string> verworfen = ziele.Where(z => !Geschuetzt(z) && Gebaeude(z) == 0).ToList();
        List<string> uebrig = ziele.Where(Geschuetzt).Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        List<string> verwendet = ziele.Where(z => !Geschuetzt(z) && Gebaeude(z) > 0)
            .Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        if (verworfen.Count == 0)
        {
            Warnen(LoeschSperrgrund);
            return;
        }
        _loeschziele = verworfen;
        // The count of kept types feeds the attempted total of the success message after
        // confirmation.
        _loeschBleiben = uebrig.Count + verwendet.Count;
        List<string> namen = verworfen.Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        string frage = namen.Count == 1
            ? string.Format(FrageLoeschen, namen[0])
            : string.Format(CultureInfo.CurrentCulture, Resource.ADM_LOESCHEN_FRAGE_MEHR, namen.Count, string.Join(", ", namen));
        if (uebrig.Count > 0)
            frage += " " + string.Format(CultureInfo.CurrentCulture, Resource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", uebrig));
        if (verwendet.Count > 0)
            frage += " " + string.Format(CultureInfo.CurrentCulture, Resource.GTYP_LOESCHEN_BLEIBEN_VERWENDET, string.Join(", ", verwendet));
        _loeschfrageText = frage;
        _loeschfrage = true;
    }

    private void BeiLoeschfrage(bool? ja)
    {
        _loeschfrage = false;
        if (ja != true || Loeschen is null)
            return;
        // Je Ziel einzeln; gemeldet wird der erste Fehler, die Bleibenden zählen
        // zu den übrigen Typen der Erfolgsmeldung.
        int entfernt = 0;
        string letzter = "", fehler = "";
        foreach (string s in _loeschziele)
        {
            Katalogfilterzeile? zeile = ZeileZu(s);
            // A target that vanished after a reload is skipped and counts as not removed.
            if (zeile is null)
                continue;
            if (Bausteine.Katalogladung.Loeschen(() => Loeschen(zeile.Id), zeile.Bezeichner, out string einzel))
            {
                entfernt++;
                letzter = zeile.Bezeichner;
            }
            else if (fehler.Length == 0)
            {
                fehler = einzel;
            }
        }
        // The success message counts the blocked targets too. For example, 3 deleted and 2 kept
        // gives an attempted 5, of which 2 remain.
        int versucht = _loeschziele.Count + _loeschBleiben;
        int uebrig = versucht - entfernt;
        // Reported as an error when fewer were removed than were queued, including skipped rows.
        bool fehlerbericht = entfernt < _loeschziele.Count;
        _loeschziele = new List<string>();
        // The list is reloaded only when something was removed, so a total failure keeps the
        // current selection.
        if (entfernt > 0)
            ListeLaden();
        if (fehlerbericht)
            Warnen(fehler.Length > 0 ? fehler : MeldungFehler);
        // Ohne ein gelöschtes Ziel keine Erfolgsmeldung.
        if (entfernt == 0)
            return;
        _status = versucht == 1
            ? string.Format(CultureInfo.CurrentCulture, Resource.BADM_MSG_GELOESCHT, letzter)
            : uebrig > 0
                ? string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT_BLEIBEN, entfernt, uebrig)
                : string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT, entfernt);
    }

    // Kopieren an genau einem Ziel: ein freier Name wird vorgeschlagen und im
    // Namensdialog bestätigt; die Kurven gehen mit der Quelle mit.
    private void BeiDuplizieren()
    {
        if (Duplizieren is null)
            return;
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        IReadOnlyList<string> ziele = _auswahl.Ziele(_gewaehlt);
        // Copying needs exactly one target; otherwise the call does nothing.
        if (ziele.Count != 1)
            return;
        _duplizierQuelle = ziele[0];
        _meldung = "";
        _kopievorschlag = Katalogkopie.Namensvorschlag(ZeileZu(_duplizierQuelle)?.Bezeichner ?? _duplizierQuelle, NameVergeben);
        _duplizierfrage = true;
    }

    private bool NameVergeben(string name) => _katalog.Any(z => z.Bezeichner == name);

    /// <summary>
    /// Die Prüfung des Namensfensters: ein vergebener Name wird abgelehnt.
    /// </summary>
    private string? NameBelegt(string name) => NameVergeben(name) ? MeldungNameBelegt : null;

    private void BeiDuplizierName(string? name)
    {
        _duplizierfrage = false;
        if (name is null || Duplizieren is null)
            return;
        Katalogfilterzeile? zeile = ZeileZu(_duplizierQuelle);
        if (zeile is null)
            return;
        // An exception thrown during the copy becomes a failed result that carries its message.
        var ergebnis = Bausteine.Katalogladung.Schreiben(() => Duplizieren(zeile.Id, name), name,
            e => new Dialoge.Erzeuger.KatalogSpeicherErgebnis(false, e, name));
        if (!ergebnis.Ok)
        {
            Warnen(ergebnis.Meldung);
            return;
        }
        _auswahl.Aufheben();
        _vergleichszeilen = null;
        ListeLaden();
        // The selection follows the final name returned by the copy, which may differ from the
        // name that was asked for.
        TypWaehlen(SchluesselZu(ergebnis.Name));
        _status = string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_DUPLIZIERT, zeile.Bezeichner, ergebnis.Name);
    }
    // ------------------------------------------------------------- Schlossroutine

    /// <summary>
    /// Der Schlossweg, nur wenn die Katalogzeilen geliefert werden.
    /// </summary>
    private EPOS.UI.Bausteine.Schlossweg? SchlossWeg => Katalogzeilen is not null ? Schloss : null;

    /// <summary>
    /// Die Zeilen der Auswahl am Schloss.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> SchlossZiele =>
        Bausteine.Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _katalog);

    private void BeiSchloss()
    {
        // Passing the change flag lets the lock refuse while edits are unsaved; a null message
        // means the question opened.
        string? meldung = _schloss.Fragen(SchlossWeg, SchlossZiele, _geaendert);
        if (meldung is not null)
            Warnen(meldung);
        else
            _meldung = "";
    }

    private void BeiSchlossAntwort(bool? antwort)
    {
        Bausteine.Schlossausgang ausgang = _schloss.Beantwortet(antwort, SchlossWeg);
        if (!ausgang.Geschrieben)
        {
            if (ausgang.Fehler.Length > 0)
                Warnen(ausgang.Fehler);
            return;
        }
        ListeLaden();
        _meldung = "";
        _status = ausgang.Status;
    }

    /// <summary>Ob eine Rückfrage des Schlosses offen ist.</summary>
    public bool Schlossfrage => _schloss.FrageOffen;

    // -------------------------------------------------------------- Schließen

    /// <summary>
    /// Die Tastaturweiche am Dialog: Escape schließt, solange keine Rückfrage
    /// offen ist.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored while any overlay or question is open, so it cannot close the dialog
        // from under a pending answer.
        if (e.Key != "Escape" || _neuOffen || _loeschfrage || _stundenOffen || _duplizierfrage || _schloss.FrageOffen)
            return Task.CompletedTask;
        // Ein offenes Blatt geht zuerst zurück zur Liste, erst dann schließt Escape.
        if (_auswahl.BlattOffen)
        { _auswahl.BlattOffen = false; return Task.CompletedTask; }
        return Schliessen();
    }

    private Task Schliessen()
    {
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return Task.CompletedTask;
        }
        // True is passed only on this path, after the unsaved-changes check.
        return Geschlossen.InvokeAsync(true);
    }
}
