/*
 * Runs a Blazor admin dialog for one demand catalog. Catalog rows, record data and every write
 * come through delegate parameters. For the selected record it keeps the loaded values (_typ,
 * _beschreibung, _monate) beside working copies (_arbeit*), and counts the differences to set
 * _geaendert. Changing rows, creating, deleting, duplicating, opening a load profile and closing
 * all warn and stop while _geaendert is set. After a successful save, delete, duplicate, lock
 * change or sub-dialog close, KatalogLaden reloads the list and reselects a row. The Ki mask
 * registration reaches the same fields and handlers through the lambdas built in KiSicht and
 * KiHaken.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bedarfs-Verwaltungsmaske: links der Katalog der Bedarfsart, rechts der gewählte Satz
/// mit Typ, Beschreibung und Monatswerten.
/// </summary>
public partial class BedarfAdminDialog : IDisposable
{
    private Ganglinienexport? _csvNaht;
    /// <summary>
    /// Makes sure the root element gets focus only once, even if OnAfterRenderAsync sees
    /// firstRender again.
    /// </summary>
    private bool _ersterAufbau = true;
    private ElementReference _wurzel;
    private IReadOnlyList<string> _typliste = [];
    private IReadOnlyList<Katalogfilterzeile> _katalog = [];
    private Katalogfilterstand _filterstand = new();
    /// <summary>
    /// Bezeichner of the selected catalog row. An empty string means no row is selected, which is
    /// what ZeileGewaehlt tests.
    /// </summary>
    private string _gewaehlt = "";
    private string _beschreibung = "";
    private string _typ = "";
    private string _jahressumme = "";
    /// <summary>
    /// The working copies the user edits. Zuruecksetzen fills them from the loaded values, and
    /// GeaenderteFelder compares them field by field against those values.
    /// </summary>
    private string _arbeitTyp = "";
    private string _arbeitBeschreibung = "";
    /// <summary>
    /// Twelve monthly slots, index 0 for the first month. Null means no value was loaded for that
    /// month.
    /// </summary>
    private double?[] _monate = new double?[12];
    private double?[] _arbeitMonate = new double?[12];
    /// <summary>
    /// Names of fields that currently report an input error. Any entry keeps _geaendert true and
    /// makes Pruefbefund fail.
    /// </summary>
    private readonly HashSet<string> _fehlerhaft = new(StringComparer.Ordinal);
    private string _meldung = "";
    private WarnStufe _meldungStufe;
    /// <summary>
    /// _listeFehler holds the error from loading the list or the types. _satzFehler holds the error
    /// from loading or acting on the selected record, and a non-empty value blocks saving.
    /// </summary>
    private string _listeFehler = "";
    private string _satzFehler = "";
    private string _loeschfrageText = "";
    private bool _geaendert;
    private bool _loeschfrage;
    private bool _namensfrage;
    private bool _typProfilOffen;
    /// <summary>
    /// A non-null dictionary here means the matching sub-dialog is open. ErgebnisOffen,
    /// TypStammOffen, LadeprofilOffen and BeiTaste all test for that.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _typStammGaben;
    private IReadOnlyDictionary<string, object>? _ergebnisGaben;
    private IReadOnlyDictionary<string, object>? _typProfilGaben;
    private IReadOnlyDictionary<string, object>? _ladeprofilGaben;
    private string? _ladeprofilName;
    private Katalogfilterzeile? _fokuszeile;
    /// <summary>
    /// True when the focused row is protected. Every edit handler then returns at once, and
    /// BeiSpeichern refuses to save.
    /// </summary>
    private bool _auslieferung;
    private readonly Zeilenauswahl _auswahl = new();
    private IReadOnlyList<string>? _vergleichskoepfe;
    private IReadOnlyList<Vergleichszeile>? _vergleichszeilen;
    /// <summary>
    /// Bezeichner of all protected rows, rebuilt by KatalogLaden. Deleting and the delete lock
    /// reason use it to keep protected rows out.
    /// </summary>
    private HashSet<string> _geschuetzt = new(StringComparer.Ordinal);
    /// <summary>
    /// Kept from BeiLoeschen until LoeschenBeantwortet: the names to delete, and how many protected
    /// targets stay.
    /// </summary>
    private List<string> _loeschziele = [];
    private int _loeschBleiben;
    private bool _duplizierfrage;
    private string _kopievorschlag = "";
    private string _duplizierQuelle = "";
    private string _statusText = "";
    private bool _statusFehler;
    private readonly Schlossumschaltung _schloss = new();
    /// <summary>
    /// Created once in OnInitialized, so every render hands the same callback instances to the
    /// action bar.
    /// </summary>
    private EventCallback _vergleichen;
    private EventCallback _duplizieren;
    private EventCallback _schlossHandlung;
    private EventCallback _loeschen;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;
    /// <summary>
    /// Column key of the extra origin field that VergleichBauen appends to each compared record.
    /// </summary>
    private const string HERKUNFT = "__HERKUNFT";

    [Parameter] public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }

    /// <summary>
    /// Built on first access and cached in _csvNaht. It stays null while no CsvSpeichern delegate
    /// is supplied, and once built it keeps the delegate it was created with.
    /// </summary>
    private Ganglinienexport? CsvNaht
        => CsvSpeichern == null ? null : _csvNaht ??= new Ganglinienexport(CsvSpeichern, null);

    [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }
    [Parameter] public Func<string, IReadOnlyList<Parameterwert>>? Vergleichsparameter { get; set; }
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
    [Parameter] public Func<string, (string Beschreibung, string Typ)?>? Kopf { get; set; }
    [Parameter] public Func<string, string?>? Jahressumme { get; set; }
    [Parameter] public Func<string, BedarfLoeschAusgang>? Loeschen { get; set; }
    [Parameter] public Func<string, bool>? Exists { get; set; }
    [Parameter] public Func<int, string, KatalogSpeicherErgebnis>? Duplizieren { get; set; }
    [Parameter] public EPOS.UI.Bausteine.Schlossweg? Schloss { get; set; }
    [Parameter] public Func<string, bool>? TypGesperrt { get; set; }
    [Parameter] public Func<string, string, string, bool, IReadOnlyDictionary<string, object>?>? TypStammGaben { get; set; }
    [Parameter] public Func<IReadOnlyDictionary<string, object>?>? TypProfilGaben { get; set; }
    [Parameter] public Func<string, IReadOnlyDictionary<string, object>>? Vorschau { get; set; }
    [Parameter] public Func<IReadOnlyList<string>>? Typen { get; set; }
    [Parameter] public Func<string, double[]?>? Monatswerte { get; set; }
    [Parameter] public Func<string, string, string, double[], KatalogSpeicherErgebnis>? Speichern { get; set; }
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    [Parameter] public IReadOnlyList<string>? Monatsnamen { get; set; }
    [Parameter] public IReadOnlyList<string>? Feldnamen { get; set; }

    private KiMaskenanmeldung? _kiMaske;
    private BedarfAdminKiSicht? _kiSicht;

    public bool Geaendert => _geaendert;
    public string ArbeitTyp => _arbeitTyp;

    private bool ZeileGewaehlt => _gewaehlt.Length > 0;

    /// <summary>
    /// Setting the status always clears _statusFehler. Callers that report an error must set
    /// _statusFehler after assigning the status.
    /// </summary>
    private string _status
    {
        get => _statusText;
        set
        {
            _statusText = value;
            _statusFehler = false;
        }
    }

    public IReadOnlyList<string> Kaestchen => _auswahl.Gewaehlte;
    /// <summary>
    /// True only while comparison mode is on and comparison rows have actually been built.
    /// </summary>
    public bool Vergleicht => _auswahl.Vergleich && _vergleichszeilen != null;
    public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? Array.Empty<Vergleichszeile>();
    public string Status => _status;
    public bool Duplizierfrage => _duplizierfrage;
    public bool Schlossfrage => _schloss.FrageOffen;

    /// <summary>
    /// Example: a non-protected record of type "X" gives "X · " followed by the own-record text.
    /// With an empty type, only the origin text is shown.
    /// </summary>
    private string Unterzeile
    {
        get
        {
            var herkunft = _auslieferung ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ;
            return _typ.Length > 0 ? _typ + " · " + herkunft : herkunft;
        }
    }

    private IReadOnlyList<Stammblattkennzahl> Kennzahlen => Stammblattkopf.Kennzahlen(Katalogprofil, _fokuszeile, 3);

    private string Wochenprofiltext
        => string.Format(CultureInfo.CurrentCulture, Resource.ADM_SB_WOCHENPROFIL_TYP, _typ);

    /// <summary>
    /// While the sheet is already open this yields the default callback, so the open action does
    /// nothing.
    /// </summary>
    private EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

    /// <summary>
    /// Builds the actions in a fixed order: compare, which needs at least two ticked rows, then
    /// duplicate, then lock, then delete. Duplicate appears only when a Duplizieren delegate is
    /// supplied and allows at most one row. Lock appears only when _schloss.Handlung returns an
    /// action.
    /// </summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        var handlungen = new List<Auswahlhandlung>(3)
        {
            new(Filtertexte.Vergleichen, _vergleichen)
            {
                Mindestens = 2,
                ZahlGrund = Resource.ADM_AW_VERGLEICHEN_GRUND,
                Gedrueckt = _auswahl.Vergleich
            }
        };
        if (Duplizieren != null)
        {
            handlungen.Add(new(BtnDuplizierenText, _duplizieren)
            {
                Hoechstens = 1,
                ZahlGrund = Resource.ADM_AW_DUPLIZIEREN_GRUND
            });
        }

        var schloss = _schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele, false);
        if (schloss is not null)
        {
            handlungen.Add(schloss);
        }

        handlungen.Add(new(BtnLoeschenText, _loeschen) { Sperrgrund = LoeschSperrgrund });
        return handlungen;
    }

    /// <summary>
    /// Returns the lock text only when there are targets and all of them are protected. Example:
    /// targets A (protected) and B give "", because B can still be deleted. With no targets it also
    /// gives "", so BeiLoeschen can report MeldungKeineWahl.
    /// </summary>
    private string LoeschSperrgrund
    {
        get
        {
            var ziele = _auswahl.Ziele(_gewaehlt);
            if (ziele.Count == 0)
            {
                return "";
            }

            foreach (var ziel in ziele)
            {
                if (!_geschuetzt.Contains(ziel))
                {
                    return "";
                }
            }

            return Resource.ADM_AW_LOESCHEN_GESPERRT;
        }
    }

    private void Warnen(string text)
    {
        Melden(text, WarnStufe.Warnung);
    }

    /// <summary>
    /// _statusFehler is set after _status because the _status setter resets it to false.
    /// </summary>
    private void SpeichernAbgelehnt(string? grund)
    {
        Warnen(grund ?? "");
        _status = grund ?? "";
        _statusFehler = true;
    }

    /// <summary>
    /// Hands the ticked rows to _auswahl. If comparison mode is still on afterwards, the comparison
    /// is rebuilt for the new set; otherwise the old rows are dropped.
    /// </summary>
    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        _auswahl.Setzen(gewaehlte);
        if (_auswahl.Vergleich)
        {
            VergleichBauen();
            return;
        }

        _vergleichszeilen = null;
    }

    private void BeiAufheben()
    {
        _auswahl.Aufheben();
        _vergleichszeilen = null;
    }

    private void BeiVergleichen()
    {
        // VergleichUmschalten returns whether comparison mode is on after toggling, and the rows
        // are built only in that case.
        if (_auswahl.VergleichUmschalten())
        {
            VergleichBauen();
            return;
        }

        _vergleichszeilen = null;
    }

    private void BeiVergleichZurueck()
    {
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Has two paths. Without Vergleichsparameter, the ticked keys are matched against _katalog by
    /// Schluessel, names not found are dropped, and rows are built from the profile's columns; with
    /// no profile the result is empty. With Vergleichsparameter, each name's parameter values
    /// become labelled fields plus an origin field, and Vergleichsbau.AusFeldern lines them up.
    /// </summary>
    private void VergleichBauen()
    {
        var namen = _auswahl.Gewaehlte;
        _vergleichskoepfe = namen;
        if (Vergleichsparameter == null)
        {
            var zeilen = namen
                .Select(n => _katalog.FirstOrDefault(x => x.Schluessel == n))
                .Where(x => x is not null)
                .Select(x => x!)
                .ToList();
            _vergleichszeilen = Katalogprofil is not null
                ? Vergleichsbau.AusSpalten(Katalogprofil, zeilen)
                : Array.Empty<Vergleichszeile>();
            return;
        }

        var felder = new List<IReadOnlyList<Vergleichsfeld>>(namen.Count);
        foreach (var name in namen)
        {
            var satz = new List<Vergleichsfeld>();
            // If SatzDazu yields null, that name gets no parameter fields and keeps only its
            // origin field. Whatever SatzDazu records lands in _satzFehler through the ref
            // argument.
            var parameter = Katalogladung.SatzDazu(() => Vergleichsparameter(name), name, ref _satzFehler)
                ?? Array.Empty<Parameterwert>();
            foreach (var p in parameter)
            {
                // Example: Anzeigetext "Leistung" with Einheit "kW" gives "Leistung [kW]". An
                // empty unit leaves the plain text.
                var text = p.Eintrag.Einheit.Length > 0
                    ? p.Eintrag.Anzeigetext + " [" + p.Eintrag.Einheit + "]"
                    : p.Eintrag.Anzeigetext;
                satz.Add(new Vergleichsfeld(p.Eintrag.Spalte, text, p.Wert));
            }

            satz.Add(new Vergleichsfeld(HERKUNFT, Resource.ADM_VG_HERKUNFT,
                _geschuetzt.Contains(name) ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ));
            felder.Add(satz);
        }

        _vergleichszeilen = Vergleichsbau.AusFeldern(felder);
    }

    public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;

    public Katalogfilterstand Filterstand => _filterstand;
    public string Gewaehlt => _gewaehlt;
    public string Meldung => _meldung;
    public string JahressummeText => _jahressumme;
    public bool ErgebnisOffen => _ergebnisGaben != null;
    public bool TypStammOffen => _typStammGaben != null;

    protected override void OnParametersSet()
    {
        // Runs on every parameter set, so a Filtertexte instance the parent replaces still gets
        // the column label.
        Filtertexte.SpalteWahl = SpalteWahlText;
    }

    /// <summary>
    /// The callbacks are created before anything can render. The type list is read before
    /// KatalogLaden, but its error is merged afterwards, because KatalogLaden overwrites
    /// _listeFehler through its out argument. A catalog error therefore takes precedence over a
    /// type error.
    /// </summary>
    protected override void OnInitialized()
    {
        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
        _blattOeffnen = EventCallback.Factory.Create(this, () => { _auswahl.BlattOffen = true; });
        _blattSchliessen = EventCallback.Factory.Create(this, () => { _auswahl.BlattOffen = false; });
        // Without a preset or a profile, the register key is built from Art. For example, Art
        // Kaelte gives "BEDARF_Kaelte".
        _filterstand = Filterstandvorgabe
            ?? Katalogfilterregister.Stand(Katalogprofil?.Schluessel ?? "BEDARF_" + Art.ToString());
        _typliste = Katalogladung.Lesen(Typen, TitelText, out var typFehler);
        KatalogLaden();
        if (_listeFehler.Length == 0)
        {
            _listeFehler = typFehler;
        }

        // The registration is disposed in Dispose. The view is passed as a factory, so it is built
        // only when first requested.
        _kiMaske = KiMaskenanmeldung.Fuer(KiMaske, () => KiSicht(), KiHaken(), []);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }

        _ersterAufbau = false;
        // The argument true is FocusAsync's preventScroll flag.
        await _wurzel.FocusAsync(true);
    }

    /// <summary>
    /// Every Art not listed, Prozesswaerme included, maps to the process-heat mask name.
    /// </summary>
    public string KiMaske => Art switch
    {
        WindowsFormsApplication1.BedarfsArt.Stromverbraucher => "Form_Stromverbraucher_Admin",
        WindowsFormsApplication1.BedarfsArt.Brauchwasser => "Form_Brauchwasser_Admin",
        WindowsFormsApplication1.BedarfsArt.Kaelte => "Form_Kaeltebedarf_Admin",
        _ => "Form_Prozesswaerme_Admin"
    };

    private BedarfAdminKiSicht KiSicht()
    {
        // Built once and cached. Its lambdas read the fields at call time, so they always see the
        // current record. The setters route through the same handlers as the UI, so the protection
        // and change tracking apply to them too.
        return _kiSicht ??= new BedarfAdminKiSicht
        {
            SatzLesen = () => _gewaehlt,
            SatzSetzen = KiSatzWaehlen,
            SatzEintraege = () => KiMaskenanmeldung.Eintraege(_katalog, z => z.Bezeichner, z => z.Bezeichner),
            BeschreibungLesen = () => _arbeitBeschreibung,
            BeschreibungSetzen = BeiBeschreibung,
            TypLesen = () => _arbeitTyp,
            TypSetzen = KiTypSetzen,
            TypEintraege = () => KiMaskenanmeldung.Eintraege(_typliste, t => t, t => t),
            MonatLesen = m => _arbeitMonate[m],
            MonatSetzen = BeiMonat,
            JahressummeLesen = () => _jahressumme,
            BedarfsartLesen = () => Art.ToString(),
            LadestandLesen = () => KatalogKiSperre.Ladestand(_listeFehler, _satzFehler)
        };
    }

    /// <summary>
    /// Returns null when the row was changed or was already selected. Returns the warning text when
    /// unsaved edits block the change. A null bezeichner is treated as "".
    /// </summary>
    private string? KiSatzWaehlen(string bezeichner)
    {
        var name = bezeichner ?? "";
        if (name == _gewaehlt)
        {
            return null;
        }

        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return Resource.ADM_MSG_UNGESPEICHERT;
        }

        BeiZeile(name);
        return null;
    }

    /// <summary>
    /// Takes the type as text rather than an index, so it can set a type that is not in _typliste.
    /// Typeintraege then lists it under index -1.
    /// </summary>
    private void KiTypSetzen(string typ)
    {
        if (_auslieferung)
        {
            return;
        }

        _arbeitTyp = typ ?? "";
        Nachziehen();
    }

    private WindowsFormsApplication1.KiMaskenhaken KiHaken()
    {
        return new WindowsFormsApplication1.KiMaskenhaken
        {
            Auffrischen = () => { InvokeAsync(StateHasChanged); },
            Schreibgeschuetzt = () => _auslieferung,
            Schreibschutzgrund = () => MeldungSpeichernGesperrt,
            Sperrgrund = f => KatalogKiSperre.Feldsperre(f, _listeFehler, _satzFehler, "satz"),
            Pruefen = () => Pruefbefund() ?? "",
            Speichern = () => Task.FromResult(KiSpeichern())
        };
    }

    /// <summary>
    /// Checks run in this order: loading lock, no save delegate, no selected record, protected
    /// record, nothing changed, validation. Only then does BeiSpeichern run. Success is read from
    /// _geaendert afterwards, because BeiSpeichern clears it only after a successful write;
    /// otherwise the message it left in _meldung is reported.
    /// </summary>
    private KiKern.KiErgebnis KiSpeichern()
    {
        var sperre = KatalogKiSperre.Aktionssperre(_listeFehler, _satzFehler);
        if (sperre != null)
        {
            return KiKern.KiErgebnis.Abgelehnt(sperre);
        }

        if (Speichern == null)
        {
            return KiKern.KiErgebnis.Abgelehnt(Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        }

        if (_gewaehlt.Length == 0)
        {
            return KiKern.KiErgebnis.Abgelehnt(Resource.KI_DLG_ADMIN_OHNE_SATZ.Replace("{0}", TitelText));
        }

        if (_auslieferung)
        {
            return KiKern.KiErgebnis.Abgelehnt(MeldungSpeichernGesperrt);
        }

        if (!_geaendert)
        {
            return KiKern.KiErgebnis.Abgelehnt(Resource.KI_DLG_ADMIN_OHNE_AENDERUNG.Replace("{0}", TitelText));
        }

        var befund = Pruefbefund();
        if (befund != null)
        {
            Warnen(befund);
            return KiKern.KiErgebnis.Abgelehnt(befund);
        }

        BeiSpeichern();
        return _geaendert ? KiKern.KiErgebnis.Fehlgeschlagen(_meldung) : KiKern.KiErgebnis.Ok(_status, null, 1);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    /// <summary>
    /// Without a Katalogzeilen delegate nothing changes. Otherwise it reloads the rows, rebuilds
    /// the protected set, reconciles the ticked rows with the current keys and refreshes any
    /// comparison. It then reselects a row, which reloads that record and discards pending working
    /// edits.
    /// </summary>
    public void KatalogLaden()
    {
        if (Katalogzeilen == null)
        {
            return;
        }

        // _listeFehler is replaced on every load, so an earlier error disappears once loading
        // succeeds.
        _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        _geschuetzt = new HashSet<string>(_katalog.Where(z => z.Geschuetzt).Select(z => z.Bezeichner), StringComparer.Ordinal);
        _auswahl.Abgleichen(_katalog.Select(z => z.Schluessel));
        if (_auswahl.Vergleich)
        {
            VergleichBauen();
        }
        else
        {
            _vergleichszeilen = null;
        }

        if (_katalog.Count == 0)
        {
            Leeren();
            return;
        }

        // A selection that no longer exists, or the initial empty selection, falls back to the
        // first row. Example: on the first load _gewaehlt is "", no row has that Bezeichner, so
        // row 0 is selected.
        if (_katalog.All(z => z.Bezeichner != _gewaehlt))
        {
            Waehlen(_katalog[0].Bezeichner);
            return;
        }

        Waehlen(_gewaehlt);
    }

    private void BeiZeile(string bezeichner)
    {
        // Clicking the row that is already selected keeps pending edits, because Waehlen would
        // reload the record and discard them.
        if (_geaendert && bezeichner == _gewaehlt)
        {
            return;
        }

        // A different row while edits are pending: warn and keep the current record.
        if (_geaendert && bezeichner != _gewaehlt)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }

        Waehlen(bezeichner);
    }

    /// <summary>
    /// Loads everything for one record: its protection flag, annual sum, header and monthly values.
    /// Each call goes through SatzDazu, which can write an error into _satzFehler, cleared
    /// beforehand. It ends in Zuruecksetzen, so the working copies start equal to the loaded
    /// values.
    /// </summary>
    private void Waehlen(string? bezeichner)
    {
        _gewaehlt = bezeichner ?? "";
        _meldung = "";
        _fokuszeile = _katalog.FirstOrDefault(z => z.Bezeichner == _gewaehlt);
        _auslieferung = _fokuszeile?.Geschuetzt ?? false;
        _satzFehler = "";
        var gewaehlt = _gewaehlt;
        _jahressumme = Jahressumme == null
            ? ""
            : Katalogladung.SatzDazu(() => Jahressumme(gewaehlt), gewaehlt, ref _satzFehler) ?? "";

        var kopf = Katalogladung.SatzDazu(() =>
        {
            var k = Kopf?.Invoke(gewaehlt);
            // Kopf's nullable tuple becomes a one-element array, or null when the delegate is
            // missing or returns no value. kopf[0] is read only when it is non-null.
            return k.HasValue ? new[] { k.Value } : null;
        }, gewaehlt, ref _satzFehler);
        if (kopf != null)
        {
            _beschreibung = kopf[0].Beschreibung;
            _typ = kopf[0].Typ;
        }

        var werte = Katalogladung.SatzDazu(() => Monatswerte?.Invoke(gewaehlt), gewaehlt, ref _satzFehler);
        _monate = new double?[12];
        if (werte != null)
        {
            // Copies at most 12 values. Example: a 10-value array leaves months 11 and 12 null,
            // and Pruefbefund then names the first of them as missing if Monatswerte is supplied.
            for (var m = 0; m < 12 && m < werte.Length; m++)
            {
                _monate[m] = werte[m];
            }
        }

        Zuruecksetzen();
    }

    private void Zuruecksetzen()
    {
        _arbeitTyp = _typ;
        _arbeitBeschreibung = _beschreibung;
        // Cloning keeps _monate separate from the array being edited. A shared array would make
        // GeaenderteFelder never see a monthly change.
        _arbeitMonate = (double?[])_monate.Clone();
        _fehlerhaft.Clear();
        _geaendert = false;
    }

    private void Leeren()
    {
        _fokuszeile = null;
        _auslieferung = false;
        _gewaehlt = "";
        _beschreibung = "";
        _typ = "";
        _jahressumme = "";
    }

    /// <summary>
    /// Only opens the name question. The record is created in NamensfrageFertig.
    /// </summary>
    private void BeiNeu()
    {
        if (TypStammGaben == null)
        {
            return;
        }

        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }

        _meldung = "";
        _namensfrage = true;
    }

    /// <summary>
    /// A null or empty name from the question means cancel. An existing name shows
    /// MeldungNameBelegt. Otherwise the type-master dialog opens with the new name, empty type and
    /// description, and true.
    /// </summary>
    private void NamensfrageFertig(string? name)
    {
        _namensfrage = false;
        if (string.IsNullOrEmpty(name) || TypStammGaben == null)
        {
            return;
        }

        _satzFehler = "";
        if (Exists != null && Katalogladung.Wert(() => Exists(name), name, true, out _satzFehler))
        {
            // When the existence check returns true together with an error text in _satzFehler,
            // that error alone stands and no name-taken warning is added.
            if (_satzFehler.Length == 0)
            {
                Melden(MeldungNameBelegt, WarnStufe.Warnung);
            }

            return;
        }

        // The delegate is copied into a local, and the lambda calls that copy.
        var gaben = TypStammGaben;
        _typStammGaben = Katalogladung.Satz(() => gaben(name, "", "", true), name, out _satzFehler);
    }

    private void TypStammFertig()
    {
        // Closing reloads the catalog, so a newly created record shows up. The current selection
        // is kept if it still exists.
        _typStammGaben = null;
        KatalogLaden();
    }

    private void BeiTypAendern()
    {
        if (TypProfilGaben == null)
        {
            return;
        }

        _meldung = "";
        var gaben = TypProfilGaben;
        // The profile counts as open only when the delegate returns a dictionary. The out argument
        // replaces _satzFehler either way.
        _typProfilGaben = Katalogladung.Satz(() => gaben(), _gewaehlt, out _satzFehler);
        _typProfilOffen = _typProfilGaben != null;
    }

    /// <summary>Schließt das Typprofil; ein dort angelegter Typ steht danach in der Typauswahl des Satzes.</summary>
    private void TypProfilFertig()
    {
        _typProfilOffen = false;
        // Only the type list is reloaded, not the catalog. _listeFehler takes the type error only
        // when it is empty, so an existing list error stays visible.
        _typliste = Katalogladung.Lesen(Typen, TitelText, out var typFehler);
        if (_listeFehler.Length == 0)
        {
            _listeFehler = typFehler;
        }
    }

    /// <summary>
    /// Splits the targets into deletable and protected names. Protected ones are never deleted, but
    /// they are counted in _loeschBleiben for the final status. Example: targets A, B (protected),
    /// C give loeschbar [A, C] and bleibend [B]; the question lists A and C and adds a note naming
    /// B.
    /// </summary>
    private void BeiLoeschen()
    {
        if (Loeschen == null)
        {
            return;
        }

        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }

        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0)
        {
            Melden(MeldungKeineWahl, WarnStufe.Hinweis);
            return;
        }

        var loeschbar = ziele.Where(z => !_geschuetzt.Contains(z)).ToList();
        var bleibend = ziele.Where(z => _geschuetzt.Contains(z)).ToList();
        if (loeschbar.Count == 0)
        {
            Warnen(Resource.ADM_AW_LOESCHEN_GESPERRT);
            return;
        }

        _loeschziele = loeschbar;
        _loeschBleiben = bleibend.Count;
        var frage = loeschbar.Count == 1
            ? string.Format(VorlageLoeschfrage, loeschbar[0])
            : string.Format(CultureInfo.CurrentCulture, Resource.ADM_LOESCHEN_FRAGE_MEHR, loeschbar.Count, string.Join(", ", loeschbar));
        if (bleibend.Count > 0)
        {
            frage = frage + " " + string.Format(CultureInfo.CurrentCulture, Resource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", bleibend));
        }

        _loeschfrageText = frage;
        _loeschfrage = true;
    }

    /// <summary>
    /// Only an explicit true proceeds; false and null both cancel. Records are deleted one at a
    /// time, only the first failure reason is kept, and the catalog is reloaded once afterwards if
    /// anything was deleted.
    /// </summary>
    private void LoeschenBeantwortet(bool? antwort)
    {
        _loeschfrage = false;
        if (antwort != true || Loeschen == null)
        {
            return;
        }

        var geloescht = 0;
        string? fehler = null;
        foreach (var name in _loeschziele)
        {
            var grund = "";
            // The third argument maps a reason text to Fehlgeschlagen and stores it in grund, so
            // that text takes precedence over the generic messages below.
            var ausgang = Katalogladung.Loeschen(() => Loeschen(name), name, g =>
            {
                grund = g;
                return BedarfLoeschAusgang.Fehlgeschlagen;
            });
            if (ausgang == BedarfLoeschAusgang.Geloescht)
            {
                geloescht++;
            }
            else if (fehler == null)
            {
                fehler = grund.Length > 0
                    ? grund
                    : ausgang == BedarfLoeschAusgang.Schreibgeschuetzt ? MeldungSchreibgeschuetzt : MeldungLoeschfehler;
            }
        }

        // gesamt includes the protected targets, so verblieben counts them as remaining. Example:
        // three deletable plus one protected target with two deleted gives gesamt 4 and verblieben
        // 2, which selects the "deleted, some remain" message.
        var gesamt = _loeschziele.Count + _loeschBleiben;
        var verblieben = gesamt - geloescht;
        var einzeln = _loeschziele.Count == 1 ? _loeschziele[0] : "";
        // The targets are cleared before KatalogLaden runs, so nothing from this round carries
        // over.
        _loeschziele = [];
        if (geloescht > 0)
        {
            KatalogLaden();
        }

        if (fehler != null)
        {
            Warnen(fehler);
        }

        if (geloescht == 0)
        {
            return;
        }

        // When there was only one target, the status names that record. Otherwise it gives counts.
        _status = gesamt == 1
            ? string.Format(MeldungGeloescht, einzeln)
            : verblieben > 0
                ? string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT_BLEIBEN, geloescht, verblieben)
                : string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT, geloescht);
    }

    private void BeiDuplizieren()
    {
        if (Duplizieren == null)
        {
            return;
        }

        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }

        var ziele = _auswahl.Ziele(_gewaehlt);
        // Needs exactly one target. Any other count returns silently, which matches the action's
        // limit of one row.
        if (ziele.Count != 1)
        {
            return;
        }

        _duplizierQuelle = ziele[0];
        _meldung = "";
        _kopievorschlag = Katalogkopie.Namensvorschlag(_duplizierQuelle, NameVergeben);
        _duplizierfrage = true;
    }

    /// <summary>
    /// Checks the loaded catalog first, then the Exists delegate. Without Exists, a name that is
    /// not in the list counts as free.
    /// </summary>
    private bool NameVergeben(string name)
    {
        if (_katalog.Any(z => z.Bezeichner == name))
        {
            return true;
        }

        return Exists?.Invoke(name) ?? false;
    }

    private string? NameBelegt(string name)
    {
        // Returns the name-taken message for a taken name and null for a free one.
        return NameVergeben(name) ? MeldungNameBelegt : null;
    }

    /// <summary>
    /// A null name means cancel. The source row is looked up again by Bezeichner, and nothing
    /// happens if it has disappeared. Duplizieren gets the source row's Id together with the new
    /// name.
    /// </summary>
    private void BeiDuplizierName(string? name)
    {
        _duplizierfrage = false;
        if (name == null || Duplizieren == null)
        {
            return;
        }

        var zeile = _katalog.FirstOrDefault(z => z.Bezeichner == _duplizierQuelle);
        if (zeile is null)
        {
            return;
        }

        var ergebnis = Katalogladung.Schreiben(() => Duplizieren(zeile.Id, name), name,
            g => new KatalogSpeicherErgebnis(false, g, name));
        if (!ergebnis.Ok)
        {
            Warnen(ergebnis.Meldung);
            return;
        }

        _auswahl.Aufheben();
        _vergleichszeilen = null;
        // The new name is selected before KatalogLaden, so the reload keeps it selected instead of
        // falling back to the first row.
        _gewaehlt = ergebnis.Name;
        KatalogLaden();
        _status = string.Format(MeldungDupliziert, _duplizierQuelle, ergebnis.Name);
    }

    private IReadOnlyList<Katalogfilterzeile> SchlossZiele
        => Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _katalog);

    private void BeiSchloss()
    {
        // A non-null text from Fragen is shown as a warning and nothing else happens. Otherwise
        // the message line is cleared.
        var fehler = _schloss.Fragen(Schloss, SchlossZiele, _geaendert, TypBleibtGesperrt);
        if (fehler != null)
        {
            Warnen(fehler);
            return;
        }

        _meldung = "";
    }

    /// <summary>
    /// Collects the distinct non-empty TYP values of the targets for which TypGesperrt is true.
    /// None gives "", one gives the singular text and several give a list. Example: types T1, T1,
    /// T2 with only T1 locked give the singular text for T1.
    /// </summary>
    private string TypBleibtGesperrt(IReadOnlyList<Katalogfilterzeile> ziele)
    {
        if (TypGesperrt == null)
        {
            return "";
        }

        var typen = ziele
            .Select(z => z.Text("TYP"))
            .Where(t => !string.IsNullOrEmpty(t))
            .Distinct(StringComparer.Ordinal)
            .Where(t => TypGesperrt(t))
            .ToList();
        if (typen.Count == 0)
        {
            return "";
        }

        if (typen.Count != 1)
        {
            return string.Format(CultureInfo.CurrentCulture, Resource.ADM_SCHLOSS_TYP_BLEIBT_MEHR, string.Join(", ", typen));
        }

        return string.Format(CultureInfo.CurrentCulture, Resource.ADM_SCHLOSS_TYP_BLEIBT, typen[0]);
    }

    private void BeiSchlossAntwort(bool? antwort)
    {
        // Only a completed write reloads the catalog and shows the outcome's status. Otherwise an
        // error text, if there is one, is shown as a warning.
        var ausgang = _schloss.Beantwortet(antwort, Schloss);
        if (!ausgang.Geschrieben)
        {
            if (ausgang.Fehler.Length > 0)
            {
                Warnen(ausgang.Fehler);
            }

            return;
        }

        KatalogLaden();
        _meldung = "";
        _status = ausgang.Status;
    }

    /// <summary>
    /// Opens the preview for the selected record. The preview view counts as open only when the
    /// delegate returns a dictionary, and _satzFehler is replaced by the out argument.
    /// </summary>
    private void BeiGrafik()
    {
        if (!ZeileGewaehlt || Vorschau == null)
        {
            return;
        }

        _meldung = "";
        var gewaehlt = _gewaehlt;
        _ergebnisGaben = Katalogladung.Satz(() => Vorschau(gewaehlt), gewaehlt, out _satzFehler);
    }

    private void Melden(string? text, WarnStufe stufe)
    {
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    private Task Beenden()
    {
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return Task.CompletedTask;
        }

        // Passes true to the parent's close callback, and only when no edits are pending.
        return Geschlossen.InvokeAsync(true);
    }

    /// <summary>
    /// Entries for the type drop-down. A working type missing from _typliste is put first with
    /// index -1, so it still shows. Example: list [A, B] with working type "C" gives (-1, C), (0,
    /// A), (1, B).
    /// </summary>
    private IReadOnlyList<(int, string)> Typeintraege
    {
        get
        {
            var eintraege = new List<(int, string)>();
            if (_arbeitTyp.Length > 0 && !_typliste.Contains(_arbeitTyp))
            {
                eintraege.Add((-1, _arbeitTyp));
            }

            for (var i = 0; i < _typliste.Count; i++)
            {
                eintraege.Add((i, _typliste[i]));
            }

            return eintraege;
        }
    }

    /// <summary>
    /// Null for an empty type, the ordinal match's index, or -1 for a type missing from the list,
    /// which matches the -1 entry in Typeintraege.
    /// </summary>
    private int? Typindex
    {
        get
        {
            if (_arbeitTyp.Length == 0)
            {
                return null;
            }

            for (var i = 0; i < _typliste.Count; i++)
            {
                if (string.Equals(_typliste[i], _arbeitTyp, StringComparison.Ordinal))
                {
                    return i;
                }
            }

            return -1;
        }
    }

    /// <summary>
    /// Null clears the type and an index in range selects that type. Index -1 or any other
    /// out-of-range value leaves the type unchanged, but Nachziehen still runs.
    /// </summary>
    private void BeiTyp(int? index)
    {
        if (_auslieferung)
        {
            return;
        }

        if (!index.HasValue)
        {
            _arbeitTyp = "";
        }
        else if (index.Value >= 0 && index.Value < _typliste.Count)
        {
            _arbeitTyp = _typliste[index.Value];
        }

        Nachziehen();
    }

    private void BeiBeschreibung(string wert)
    {
        if (_auslieferung)
        {
            return;
        }

        _arbeitBeschreibung = wert ?? "";
        Nachziehen();
    }

    /// <summary>
    /// monat is the 0-based index into the 12 working slots. Null stores an empty month.
    /// </summary>
    private void BeiMonat(int monat, double? wert)
    {
        if (_auslieferung)
        {
            return;
        }

        _arbeitMonate[monat] = wert;
        Nachziehen();
    }

    /// <summary>
    /// An error marks the record as changed directly. Clearing an error leaves _geaendert as it is;
    /// it is recomputed on the next edit through Nachziehen.
    /// </summary>
    private void BeiFehlerZustand((string Feld, bool Fehler) meldung)
    {
        if (meldung.Fehler)
        {
            _fehlerhaft.Add(meldung.Feld);
            _geaendert = true;
            return;
        }

        _fehlerhaft.Remove(meldung.Feld);
    }

    /// <summary>
    /// Any edit recomputes the change flag, and clears the message and the status line.
    /// </summary>
    private void Nachziehen()
    {
        _geaendert = GeaenderteFelder > 0 || _fehlerhaft.Count > 0;
        _meldung = "";
        _status = "";
    }

    /// <summary>
    /// Counts the type, the description and each month whose working value differs from the loaded
    /// one. A null against a number counts as a change. Example: a new type plus two edited months
    /// gives 3.
    /// </summary>
    private int GeaenderteFelder
    {
        get
        {
            var anzahl = 0;
            if (!string.Equals(_arbeitTyp, _typ, StringComparison.Ordinal))
            {
                anzahl++;
            }

            if (!string.Equals(_arbeitBeschreibung, _beschreibung, StringComparison.Ordinal))
            {
                anzahl++;
            }

            for (var m = 0; m < 12; m++)
            {
                if (_arbeitMonate[m] != _monate[m])
                {
                    anzahl++;
                }
            }

            return anzahl;
        }
    }

    private string Aenderungshinweis
    {
        get
        {
            if (!_geaendert)
            {
                return "";
            }

            var anzahl = GeaenderteFelder;
            if (anzahl == 1)
            {
                return Resource.ADM_SB_GEAENDERT_EINS;
            }

            // A count of 0 while _geaendert is set means only field errors are pending, which
            // gives the open-changes text.
            return anzahl > 1
                ? string.Format(CultureInfo.CurrentCulture, Resource.ADM_SB_GEAENDERT, anzahl)
                : Resource.ADM_SB_GEAENDERT_OFFEN;
        }
    }

    private string Monatsname(int m)
    {
        if (Monatsnamen == null || Monatsnamen.Count <= m)
        {
            // Falls back to the 1-based month number. Example: m = 0 gives "1" when no name list
            // covers it.
            return (m + 1).ToString(CultureInfo.CurrentCulture);
        }

        return Monatsnamen[m];
    }

    private string Feldname(int m)
    {
        if (Feldnamen == null || Feldnamen.Count <= m)
        {
            // Falls back to the month name, and through it to the month number.
            return Monatsname(m);
        }

        return Feldnamen[m];
    }

    /// <summary>
    /// Shows the loaded values, not the working copies, so the sheet changes only after a save and
    /// reload.
    /// </summary>
    private IReadOnlyList<Stammblattwert> Kenndatenwerte =>
    [
        new Stammblattwert(LabelName, _gewaehlt, ""),
        new Stammblattwert(LabelTyp, _typ, ""),
        new Stammblattwert(LabelBeschreibung, _beschreibung, ""),
        new Stammblattwert(LabelJahressumme, _jahressumme, EinheitText)
    ];

    /// <summary>
    /// Formats the loaded months with up to four decimals. Example: 12.345678 shows as "12.3457"
    /// and a null month as "".
    /// </summary>
    private IReadOnlyList<Stammblattwert> Monatswertwerte
        => Enumerable.Range(0, 12)
            .Select(m => new Stammblattwert(
                Monatsname(m),
                _monate[m]?.ToString("0.####", CultureInfo.CurrentCulture) ?? "",
                EinheitMonat))
            .ToList();

    /// <summary>
    /// A protected record and a record that failed to load are refused with an error status. No
    /// changes, no save delegate or no selection return silently. Failed validation is refused with
    /// its reason. After a successful write the catalog is reloaded and the status shows the local
    /// save time as HH:mm.
    /// </summary>
    private void BeiSpeichern()
    {
        if (_auslieferung)
        {
            SpeichernAbgelehnt(MeldungSpeichernGesperrt);
            return;
        }

        // A record that failed to load is incomplete and must not overwrite the stored one.
        if (_satzFehler.Length > 0)
        {
            SpeichernAbgelehnt(_satzFehler);
            return;
        }

        if (!_geaendert || Speichern == null || _gewaehlt.Length == 0)
        {
            return;
        }

        var befund = Pruefbefund();
        if (befund != null)
        {
            SpeichernAbgelehnt(befund);
            return;
        }

        var werte = new double[12];
        for (var m = 0; m < 12; m++)
        {
            // Each month sends its working value, else its loaded value, else 0. Pruefbefund
            // already demands all months when Monatswerte is supplied, so the fallback matters
            // only without it.
            werte[m] = _arbeitMonate[m] ?? _monate[m].GetValueOrDefault();
        }

        var ergebnis = Katalogladung.Schreiben(() => Speichern(_gewaehlt, _arbeitTyp, _arbeitBeschreibung, werte), _gewaehlt,
            g => new KatalogSpeicherErgebnis(false, g, _gewaehlt));
        if (!ergebnis.Ok)
        {
            SpeichernAbgelehnt(ergebnis.Meldung);
            return;
        }

        // The flag is cleared before the reload, because KatalogLaden does nothing without
        // Katalogzeilen and could not reset it then.
        _geaendert = false;
        KatalogLaden();
        _status = string.Format(CultureInfo.CurrentCulture, Resource.ADM_STATUS_GESPEICHERT,
            DateTime.Now.ToString("HH:mm", CultureInfo.CurrentCulture));
    }

    /// <summary>
    /// Returns the first problem found, or null: a field reporting an input error, then a type that
    /// is blank after trimming, then the first empty month. Months are required only when a
    /// Monatswerte delegate is supplied.
    /// </summary>
    private string? Pruefbefund()
    {
        if (_fehlerhaft.Count > 0)
        {
            return string.Format(CultureInfo.CurrentCulture, MeldungZahlFehlt, _fehlerhaft.First());
        }

        if (_arbeitTyp.Trim().Length == 0)
        {
            return MeldungTypFehlt;
        }

        if (Monatswerte != null)
        {
            for (var m = 0; m < 12; m++)
            {
                if (!_arbeitMonate[m].HasValue)
                {
                    return string.Format(CultureInfo.CurrentCulture, MeldungZahlFehlt, Feldname(m));
                }
            }
        }

        return null;
    }

    private void BeiVerwerfen()
    {
        // Restores the last loaded values without asking the source again.
        Zuruecksetzen();
        _meldung = "";
    }

    /// <summary>
    /// Escape does nothing while any question or sub-dialog is open. Otherwise it first closes an
    /// open sheet, and only then tries to close the dialog.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape")
        {
            return Task.CompletedTask;
        }

        if (_loeschfrage || _namensfrage || _typProfilOffen || _duplizierfrage || _schloss.FrageOffen
            || _typStammGaben != null || _ergebnisGaben != null || LadeprofilOffen)
        {
            return Task.CompletedTask;
        }

        if (_auswahl.BlattOffen)
        {
            _auswahl.BlattOffen = false;
            return Task.CompletedTask;
        }

        return Beenden();
    }

    [Parameter] public Func<string?, IReadOnlyDictionary<string, object>?>? LadeprofilGaben { get; set; }

    [Parameter] public Func<string, bool>? IstLadeprofil { get; set; }

    public bool LadeprofilOffen => _ladeprofilGaben != null;

    /// <summary>
    /// Needs a LadeprofilGaben delegate, a selected row, and IstLadeprofil confirming the row. A
    /// missing IstLadeprofil counts as no.
    /// </summary>
    private bool GewaehltMitLadeprofil
        => LadeprofilGaben != null && ZeileGewaehlt && (IstLadeprofil?.Invoke(_gewaehlt) ?? false);

    private void LadeprofilOeffnen(string? name)
    {
        if (LadeprofilGaben == null)
        {
            return;
        }

        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }

        _meldung = "";
        _ladeprofilName = null;
        // A null or empty name is passed on as null.
        _ladeprofilGaben = LadeprofilGaben(string.IsNullOrEmpty(name) ? null : name);
    }

    private void LadeprofilGespeichert(Ladespeicherdaten? e)
    {
        // Remembers the name only for a save that reports Ok, so LadeprofilGeschlossen can select
        // it later.
        if (e is not null && e.Ok)
        {
            _ladeprofilName = e.Bezeichnung;
        }
    }

    /// <summary>
    /// Reloads the catalog, then selects the saved profile's record if it is now listed, or else
    /// reloads the current record. _ladeprofilName is cleared at the end so it cannot affect the
    /// next opening.
    /// </summary>
    private void LadeprofilGeschlossen(Ladespeicherdaten? e)
    {
        if (e is not null)
        {
            LadeprofilGespeichert(e);
        }

        _ladeprofilGaben = null;
        KatalogLaden();
        if (!string.IsNullOrEmpty(_ladeprofilName) && _katalog.Any(z => z.Bezeichner == _ladeprofilName))
        {
            Waehlen(_ladeprofilName);
        }
        else if (!string.IsNullOrEmpty(_gewaehlt))
        {
            Waehlen(_gewaehlt);
        }

        _ladeprofilName = null;
    }

    private void LadeprofilZurueck()
    {
        // Closing without data keeps the current selection.
        LadeprofilGeschlossen(null);
    }

    /// <summary>
    /// Selects the Ki mask name and, when no profile is set, the filter register key.
    /// </summary>
    [Parameter] public WindowsFormsApplication1.BedarfsArt Art { get; set; } = WindowsFormsApplication1.BedarfsArt.Prozesswaerme;
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();
    [Parameter] public string BtnDuplizierenText { get; set; } = Resource.ADM_BTN_DUPLIZIEREN;
    [Parameter] public string MeldungDupliziert { get; set; } = Resource.ADM_MSG_DUPLIZIERT;
    [Parameter] public string TitelText { get; set; } = "";
    [Parameter] public string LabelKatalog { get; set; } = "";
    [Parameter] public string LabelJahressumme { get; set; } = "";
    [Parameter] public string EinheitText { get; set; } = "";
    [Parameter] public string LabelName { get; set; } = Resource.BADM_LBL_NAME;
    [Parameter] public string LabelBeschreibung { get; set; } = Resource.BADM_LBL_BESCHREIBUNG;
    [Parameter] public string LabelTyp { get; set; } = Resource.BADM_LBL_TYP;
    [Parameter] public string SpalteWahlText { get; set; } = Resource.KFAK_SP_WAHL;
    [Parameter] public string BtnAendernText { get; set; } = "";
    [Parameter] public string BtnNeuText { get; set; } = "";
    [Parameter] public string BtnTypAendernText { get; set; } = "";
    [Parameter] public string BtnLoeschenText { get; set; } = "";
    [Parameter] public string BtnGrafikText { get; set; } = Resource.BADM_BTN_GRAFIK;
    [Parameter] public string BtnBeendenText { get; set; } = Resource.BADM_BTN_BEENDEN;
    [Parameter] public string OkText { get; set; } = Resource.ALLG_BTN_OK;
    [Parameter] public string AbbrechenText { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
    [Parameter] public string JaText { get; set; } = Resource.ALLG_BTN_JA;
    [Parameter] public string NeinText { get; set; } = Resource.ALLG_BTN_NEIN;
    [Parameter] public string TitelLoeschen { get; set; } = Resource.PSP_TITEL_LOESCHEN;
    [Parameter] public string VorlageLoeschfrage { get; set; } = Resource.PSP_MELDUNG_WIRKLICH_LOESCHEN;
    [Parameter] public string MeldungKeineWahl { get; set; } = "";
    [Parameter] public string MeldungGeloescht { get; set; } = Resource.BADM_MSG_GELOESCHT;
    [Parameter] public string MeldungLoeschfehler { get; set; } = Resource.BADM_MSG_LOESCHEN_FEHLER;
    [Parameter] public string MeldungSchreibgeschuetzt { get; set; } = Resource.BADM_MSG_SCHREIBGESCHUETZT;
    [Parameter] public string MeldungNameBelegt { get; set; } = Resource.BTYP_MSG_NAME_BELEGT;
    [Parameter] public string MeldungNameFehlt { get; set; } = Resource.BTYP_MSG_NAME_LEER;
    [Parameter] public string HilfeSchluessel { get; set; } = "";

    [Parameter] public string BtnSpeichernText { get; set; } = Resource.ADM_BTN_SPEICHERN;
    [Parameter] public string BtnVerwerfenText { get; set; } = Resource.ADM_BTN_VERWERFEN;
    [Parameter] public string GruppeMonateText { get; set; } = Resource.BTYP_GRP_MONATE;
    [Parameter] public string EinheitMonat { get; set; } = "MWh";
    [Parameter] public string MeldungTypFehlt { get; set; } = Resource.BTYP_MSG_TYP_STROM;
    [Parameter] public string MeldungZahlFehlt { get; set; } = Resource.BTYP_MSG_ZAHL;
    [Parameter] public string MeldungSpeichernGesperrt { get; set; } = Resource.ADM_SPEICHERN_GESPERRT;
}
