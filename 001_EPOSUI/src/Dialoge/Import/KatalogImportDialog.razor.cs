/*
 * Runs a Blazor dialog that reads catalogue records from a file or a fixed source, lists them
 * filterable with multi-selection, and writes the chosen ones into the catalogue. Reading,
 * pre-checking and writing are all supplied by the host through delegate parameters; the component
 * only holds state and orders the calls. A read (Einlesen) fills _saetze, from which
 * KatalogzeilenAufbauen builds the filter rows and ListeAufbauen builds the visible _anzeige plus
 * the record-to-row map _stelle. Writing (Schreibgang) calls Vorpruefen, may wait on the overlaid
 * ImportKonflikteDialog through a TaskCompletionSource, then calls Ausfuehren. _laeuft and
 * _abbruch are shared by both runs, and only one of them runs at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Dialog zum Einlesen von Katalogsätzen
/// (<see cref="KatalogImportArt"/>: Heizkessel/-Brenner,
/// Pufferspeicher, Solarkollektoren, Wärmepumpe/Kältemaschine,
/// Stromspeicher, Kältemaschine/Rückkühler).
/// </summary>
public class KatalogImportDialog : ComponentBase
{
    /// <summary>
    /// Ab so vielen Zeilen wandert die Herstellerliste in die
    /// virtualisierte Tabelle (<see cref="Bausteine.Katalogliste"/>).
    /// </summary>
    private const int VIRTUALISIEREN_AB = 120;

    /// <summary>
    /// Chooses the import kind; it selects the help key and the default title, and OnParametersSet
    /// uses it to look up the profile when no ProfilVorgabe is given.
    /// </summary>
    [Parameter]
    public KatalogImportArt Art { get; set; }

    /// <summary>Vorgabe statt Ableitung aus <see cref="Art"/>.</summary>
    [Parameter]
    public KatalogImportProfil? ProfilVorgabe { get; set; }

    /// <summary>
    /// Das vorgegebene Profil, sonst das zur <see cref="Art"/> gefundene.
    /// </summary>
    private KatalogImportProfil Profil => ProfilVorgabe ?? _profil!;

    /// <summary>
    /// Cache of the profile found for Art; it is refreshed only when Art changes, so Profil relies
    /// on OnParametersSet having run before the first render when no preset is given.
    /// </summary>
    private KatalogImportProfil? _profil;

    /// <summary>
    /// Root div of the dialog, captured during rendering and focused once after the first render so
    /// that Escape reaches BeiTaste.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// True while a read or a write runs; it hides the close cross, disables the source and
    /// Übernehmen buttons and makes Escape cancel instead of close.
    /// </summary>
    private bool _laeuft;
    /// <summary>
    /// Progress fraction from the last report; null before the first report of a run and after it
    /// ends.
    /// </summary>
    private double? _anteil;
    /// <summary>
    /// Exists only during a run; its presence decides whether the progress bar offers a cancel
    /// button, and it is disposed and nulled in each run's finally block.
    /// </summary>
    private CancellationTokenSource? _abbruch;

    /// <summary>
    /// Makes sure the initial focus is set only once, even if firstRender were reported again.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Text below the progress bar, built by Fortschrittstext from each report and reset to empty
    /// when a run ends.
    /// </summary>
    private string _fortschrittText = "";

    /// <summary>
    /// Datei-Auswahl mit dem Dateifilter; liefert den gewählten Pfad.
    /// </summary>
    [Parameter]
    public Func<string, Task<string>>? DateiWaehlen { get; set; }

    /// <summary>Liest Quelle und Datei.</summary>
    [Parameter]
    public Func<string, string, IProgress<ImportFortschritt>, CancellationToken, Task<KatalogLeseErgebnis>>? Lesen { get; set; }

    /// <summary>
    /// Ermittelt zur Auswahl die Vorprüfungen — also zu jedem Katalogsatz,
    /// welche Dubletten unter den <em>vorhandenen</em> Datensätzen er trifft.
    /// Nach denen richtet sich, ob der Dialog nachfragt.
    /// </summary>
    [Parameter]
    public Func<IReadOnlyList<int>, IReadOnlyDictionary<int, string>, Task<KatalogVorpruefung>>? Vorpruefen { get; set; }

    /// <summary>Schreibt die Auswahl.</summary>
    [Parameter]
    public Func<int, List<KonfliktEntscheidung>, IReadOnlyDictionary<int, string>, IProgress<ImportFortschritt>, CancellationToken, Task<ImportBilanz>>? Ausfuehren { get; set; }

    /// <summary>
    /// Text der Sammelmeldung zur Bilanz; <c>null</c> meldet nichts.
    /// </summary>
    [Parameter]
    public Func<ImportBilanz, string>? Sammelmeldung { get; set; }

    /// <summary>Text je Lesemeldung; <c>null</c> zeigt keine Lesemeldungen.</summary>
    [Parameter]
    public Func<SpeicherEngine.PruefMeldung, string>? Meldungstext { get; set; }

    /// <summary>
    /// Turns a progress report into display text; when null, the progress text stays empty.
    /// </summary>
    [Parameter]
    public Func<ImportFortschritt, string>? Fortschrittstext { get; set; }

    /// <summary>Meldet das Schließen, mit der Angabe, ob geschrieben wurde.</summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Überschrift; <c>null</c> je nach Art.</summary>
    [Parameter]
    public string? TitelVorgabe { get; set; }

    // --- Beschriftung

    /// <summary>Schlüssel der Hilfe.</summary>
    private string HilfeSchluessel => Art switch
    {
        KatalogImportArt.Puffer => "Form_PufferSp_einlesen.btn_Help",
        KatalogImportArt.Solar => "Form_SolarKollektoren_einlesen.btn_Help",
        KatalogImportArt.Waermepumpe => "Form_WP_einlesen.btn_Help",
        KatalogImportArt.WaermepumpenKaelte => "Form_WP_Kaelte_einlesen.btn_Help",
        KatalogImportArt.Stromspeicher => "Form_Stromspeicher_einlesen.btn_Help",
        KatalogImportArt.Kaeltemaschine => "Form_Kaeltemaschine_einlesen.btn_Help",
        _ => "Form_Heizkessel_einlesen.btn_Help"
    };

    /// <summary>
    /// An explicit TitelVorgabe wins, even an empty one; only null falls back to the resource title
    /// chosen by Art.
    /// </summary>
    private string TitelText => TitelVorgabe ?? Art switch
    {
        KatalogImportArt.Puffer => MyResource.Resource.IMP_KAT_TITEL_PUFFERSPEICHER,
        KatalogImportArt.Solar => MyResource.Resource.IMP_KAT_TITEL_SOLAR,
        KatalogImportArt.Waermepumpe => MyResource.Resource.IMP_KAT_TITEL_WP,
        KatalogImportArt.WaermepumpenKaelte => MyResource.Resource.IMP_KAT_TITEL_WP_KAELTE,
        KatalogImportArt.Stromspeicher => MyResource.Resource.IMP_KAT_TITEL_STROMSPEICHER,
        KatalogImportArt.Kaeltemaschine => MyResource.Resource.IMP_KAT_TITEL_KAELTEMASCHINE,
        _ => MyResource.Resource.IMP_KAT_TITEL_HEIZKESSEL
    };

    /// <summary>Knopfklasse der Quelle; die gewählte ist hervorgehoben.</summary>
    private string Quellenklasse(KatalogImportQuelle q)
        => q.Schluessel == _quelle ? "epos-knopf epos-knopf--gewaehlt" : "epos-knopf";

    /// <summary>
    /// Profile-wide file filter, used by the plain file picker and by file sources that bring no
    /// filter of their own.
    /// </summary>
    private string Dateifilter => Profil.Dateifilter;

    /// <summary>
    /// Beschriftung des Feldes; die Maßeinheit kommt in Klammern dazu.
    /// </summary>
    private string Beschriftung(ImportDetailfeld feld) =>
        feld.Einheit.Length > 0 ? $"{feld.Bezeichnung} [{feld.Einheit}]" : feld.Bezeichnung;

    /// <summary>
    /// Returns the same shared text object each time but writes the current SpalteWahlText into it
    /// first, so a changed parameter reaches the list on the next render.
    /// </summary>
    private Katalogfiltertexte Filtertexte
    {
        get
        {
            _filtertexte.SpalteWahl = SpalteWahlText;
            return _filtertexte;
        }
    }

    /// <summary>Ob die Zeile in der Anzeige gewählt ist.</summary>
    private bool Gewaehlt(Katalogfilterzeile zeile)
        => _wahl.IstGewaehlt(Anzeigeindex(zeile));

    /// <summary>
    /// Stelle der Zeile in der Anzeige, sonst <c>-1</c>.
    /// </summary>
    private int Anzeigeindex(Katalogfilterzeile zeile)
        => _stelle.TryGetValue(zeile.Id, out int stelle) ? stelle : -1;

    /// <summary>Abruf bricht den Lauf ab.</summary>
    private EventCallback AbbrechenCallback
        => EventCallback.Factory.Create(this, () => _abbruch?.Cancel());

    /// <summary>
    /// Die Katalogsätze der gewählten Zeilen.
    /// </summary>
    public IReadOnlyList<int> Markiert
        => _wahl.QuellIndizes(_anzeige.Select(z => z.Quelle).ToList());

    /// <summary>
    /// Die wörtliche Rückmeldung: Meldung und Hinweise aneinander.
    /// </summary>
    public string Meldung =>
        _meldungsliste is not null && _meldung.Length > 0
            ? _meldung + Environment.NewLine + string.Join(Environment.NewLine, _meldungsliste)
            : _meldung;

    /// <summary><c>null</c>, solange nichts zu melden ist.</summary>
    public IReadOnlyList<string>? Meldungsliste
        => _meldung.Length > 0 ? _meldungsliste : null;

    /// <summary>Zahl der angezeigten Zeilen.</summary>
    public int SichtbareZeilen => _anzeige.Count;

    /// <summary>Ob etwas in den Katalog geschrieben wurde.</summary>
    public bool Geschrieben => _geschrieben;

    /// <summary>
    /// Übernehmen needs a finished read with at least one record; the actual selection is checked
    /// later in BeiUebernehmen.
    /// </summary>
    private bool UebernehmenErlaubt => !_laeuft && _saetze.Count > 0;

    /// <summary>
    /// Angezeigte und gelesene Sätze, dazu die Zahl der gewählten.
    /// </summary>
    private string AuswahlZeile
    {
        // Builds the status line shown between list and detail fields.
        get
        {
            // The template gets the displayed count as argument 0 and the read count as argument
            // 1, both formatted N0 in the current culture, so 1234 becomes 1,234 under en-US.
            string auswahl = string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                VorlageAuswahl,
                _anzeige.Count.ToString("N0", System.Globalization.CultureInfo.CurrentCulture),
                _saetze.Count.ToString("N0", System.Globalization.CultureInfo.CurrentCulture));
            // The selection count is appended only when at least one row is chosen, for example 3
            // chosen rows add a middle dot and GewaehltText filled with 3.
            return _wahl.Anzahl > 0
                ? $"{auswahl} · {string.Format(System.Globalization.CultureInfo.CurrentCulture, GewaehltText, _wahl.Anzahl)}"
                : auswahl;
        }
    }

    /// <summary>
    /// Default button and message texts come from the resource file; callers may pass their own
    /// wording.
    /// </summary>
    [Parameter]
    public string DateiText { get; set; } = Resource.IMP_KAT_BTN_DATEI;

    [Parameter]
    public string UebernehmenText { get; set; } = Resource.PVIMP_BTN_UEBERNEHMEN;

    [Parameter]
    public string BeendenText { get; set; } = Resource.IMP_KAT_BTN_BEENDEN;

    [Parameter]
    public string AbbrechenText { get; set; } = Resource.IMPORT_BTN_ABBRECHEN;

    [Parameter]
    public string SpalteWahlText { get; set; } = Resource.KFAK_SP_WAHL;

    [Parameter]
    public string GruppeText { get; set; } = Resource.IMP_KAT_GRP_EIGENSCHAFTEN;

    [Parameter]
    public string KeineAuswahlText { get; set; } = Resource.IMP_KAT_MSG_KEINE_AUSWAHL;

    [Parameter]
    public string LesemeldungenText { get; set; } = Resource.IMP_KAT_MSG_LESEMELDUNGEN;

    /// <summary>
    /// Format template for the status line: argument 0 is the number of displayed rows, argument 1
    /// the number of read records.
    /// </summary>
    [Parameter]
    public string VorlageAuswahl { get; set; } = Resource.IMP_LADE_GELADEN;

    /// <summary>
    /// Format template taking the number of chosen rows as its only argument.
    /// </summary>
    [Parameter]
    public string GewaehltText { get; set; } = Resource.IMP_STATUS_GEWAEHLT;

    /// <summary>
    /// Looks the profile up from Art only when no preset is given and the cached profile is missing
    /// or belongs to another kind, so repeated parameter passes don't rebuild it.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (ProfilVorgabe is null && (_profil is null || _profil.Art != Art))
            _profil = KatalogImportProfil.Finde(Art, ImportTexte.Zu);
    }

    /// <summary>
    /// The root div has tabindex -1 so it can take focus; preventScroll keeps the dialog from
    /// jumping when it gets it.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Later renders return at once, so user focus elsewhere is never taken away again.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>
    /// Sequence numbers are fixed literals so Blazor can match elements between renders; inside
    /// loops the same numbers repeat for each item.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The keydown handler sits on the root, so Escape is caught wherever focus is inside the
        // dialog.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-dialog--fuellend epos-katalogimport");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        // Kopf: Titel, Hilfe, Schließen
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf");
        builder.OpenElement(7, "h1");
        builder.AddAttribute(8, "class", "epos-dialog-titel");
        builder.AddContent(9, TitelText);
        builder.CloseElement();
        builder.OpenComponent<InfoKnopf>(11);
        builder.AddComponentParameter(12, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        // The close cross is left out during a run; closing then has to go through Escape, which
        // cancels instead, or through the Beenden button.
        if (!_laeuft)
        {
            builder.OpenComponent<Schliesskreuz>(13);
            builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, new Func<Task>(BeiSchliessen)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The banner appears only for non-empty messages, so Melden with an empty text, for
        // example from a null Sammelmeldung, shows nothing.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(15);
            builder.AddComponentParameter(16, "Stufe", _meldungStufe);
            builder.AddComponentParameter(17, "Text", _meldung);
            builder.AddComponentParameter(18, "Hinweise", _meldungsliste);
            // For errors null is passed for HinweiseOffen; for warnings, hints and events false is
            // passed.
            builder.AddComponentParameter(19, "HinweiseOffen", _meldungStufe == WarnStufe.Fehler ? (bool?)null : false);
            builder.CloseComponent();
        }

        // Datei oder Quellenknöpfe
        if (Profil.Quellen.Count == 0)
        {
            // Profiles without fixed sources show a single file picker; choosing a path goes to
            // BeiDatei, which starts the read.
            builder.OpenComponent<Dateiwahl>(20);
            builder.AddComponentParameter(21, "Bezeichnung", "");
            builder.AddComponentParameter(22, "KnopfText", DateiText);
            builder.AddComponentParameter(23, "Filter", Dateifilter);
            builder.AddComponentParameter(24, "Pfad", _pfad);
            builder.AddComponentParameter(25, "Waehlen", DateiWaehlen);
            builder.AddComponentParameter(26, "PfadChanged", EventCallback.Factory.Create<string>(this, BeiDatei));
            builder.AddComponentParameter(27, "Aktiv", !_laeuft);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "epos-leiste epos-katalogimport-quellen");
            // Each button's lambda captures its own q, so a click always reads the source it was
            // drawn for.
            foreach (KatalogImportQuelle q in Profil.Quellen)
            {
                builder.OpenElement(30, "button");
                builder.AddAttribute(31, "type", "button");
                builder.AddAttribute(32, "class", Quellenklasse(q));
                builder.AddAttribute(33, "disabled", _laeuft);
                // aria-pressed mirrors the highlight from Quellenklasse, so the chosen source is
                // also announced to assistive technology.
                builder.AddAttribute(34, "aria-pressed", q.Schluessel == _quelle ? "true" : "false");
                builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiQuelle(q)));
                builder.AddContent(36, q.Beschriftung);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.OpenComponent<Fortschritt>(37);
        builder.AddComponentParameter(38, "Sichtbar", _laeuft);
        builder.AddComponentParameter(39, "Anteil", _anteil);
        builder.AddComponentParameter(40, "Text", _fortschrittText);
        // The cancel button is offered only while a token source exists, that is, during a read or
        // a write.
        builder.AddComponentParameter(41, "Abbrechen", _abbruch is not null ? AbbrechenCallback : (EventCallback?)null);
        builder.AddComponentParameter(42, "AbbrechenText", AbbrechenText);
        builder.CloseComponent();

        // Liste oben, Eigenschaften unten
        builder.OpenComponent<Teilbereich>(44);
        builder.AddComponentParameter(45, "Dialogname", "KatalogImportDialog");
        builder.AddComponentParameter(46, "UntenKlasse", "epos-katalogimport-details epos-fuellbereich-neben");
        builder.AddAttribute(47, "Oben", (RenderFragment)(oben =>
        {
            oben.OpenComponent<Katalogliste>(48);
            oben.AddComponentParameter(49, "Profil", Profil.Listenprofil);
            oben.AddComponentParameter(50, "Zeilen", _katalogzeilen);
            oben.AddComponentParameter(51, "Filterstand", _filterstand);
            oben.AddComponentParameter(52, "Texte", Filtertexte);
            oben.AddComponentParameter(53, "Mehrfach", true);
            oben.AddComponentParameter(54, "IstGewaehlt", new Func<Katalogfilterzeile, bool>(Gewaehlt));
            oben.AddComponentParameter(55, "Mehrfachwahl", EventCallback.Factory.Create<Katalogliste.Mehrfachklick>(this, BeiMehrfachwahl));
            oben.AddComponentParameter(56, "Doppelklick", EventCallback.Factory.Create<Katalogfilterzeile>(this, BeiDoppelklickZeile));
            oben.AddComponentParameter(57, "Allewahl", EventCallback.Factory.Create<Katalogliste.Mehrfachalle>(this, BeiMehrfachalle));
            // After each filter change the list calls back here, and ListeAufbauen rebuilds the
            // displayed rows and carries over the selection.
            oben.AddComponentParameter(58, "Gefiltert", EventCallback.Factory.Create(this, new Action(ListeAufbauen)));
            oben.AddComponentParameter(59, "VirtualisierenAb", VIRTUALISIEREN_AB);
            oben.CloseComponent();
        }));
        builder.AddAttribute(60, "Zwischen", (RenderFragment)(zwischen =>
        {
            zwischen.OpenComponent<Herleitungszeile>(61);
            zwischen.AddComponentParameter(62, "Text", AuswahlZeile);
            zwischen.CloseComponent();
            zwischen.OpenComponent<Gruppenkopf>(64);
            zwischen.AddComponentParameter(65, "Titel", GruppeText);
            zwischen.CloseComponent();
        }));
        builder.AddAttribute(66, "Unten", (RenderFragment)(unten =>
        {
            // The detail fields show values of _detailSatz; with no detail record each field shows
            // an empty string.
            foreach (ImportDetailfeld feld in Profil.Detailfelder)
            {
                unten.OpenComponent<Textfeld>(67);
                unten.AddComponentParameter(68, "Bezeichnung", Beschriftung(feld));
                unten.AddComponentParameter(69, "Wert", Feldwert(feld.Schluessel));
                // Each field's change handler captures its own feld, but only the NAME field is
                // acted on by FeldSetzen.
                unten.AddComponentParameter(70, "WertChanged", EventCallback.Factory.Create<string>(this, (string w) => FeldSetzen(feld.Schluessel, w)));
                unten.AddComponentParameter(71, "NurLesen", !feld.Editierbar);
                // Only the description field is multi-line, shown with two rows.
                unten.AddComponentParameter(72, "Mehrzeilig", feld.Schluessel == "BESCHREIBUNG");
                unten.AddComponentParameter(73, "Zeilen", 2);
                unten.CloseComponent();
            }
        }));
        builder.CloseComponent();

        if (Profil.Hinweis.Length > 0)
        {
            builder.OpenComponent<Herleitungszeile>(74);
            builder.AddComponentParameter(75, "Text", Profil.Hinweis);
            builder.CloseComponent();
        }

        // Knopfleiste
        builder.OpenElement(76, "div");
        builder.AddAttribute(77, "class", "epos-leiste");
        builder.AddMarkupContent(78, "<span class=\"epos-leiste-fueller\"></span>");
        builder.OpenElement(79, "button");
        builder.AddAttribute(80, "type", "button");
        builder.AddAttribute(81, "class", "epos-knopf");
        // Disabled during a run and while nothing has been read.
        builder.AddAttribute(82, "disabled", !UebernehmenErlaubt);
        builder.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(BeiUebernehmen)));
        builder.AddContent(84, UebernehmenText);
        builder.CloseElement();
        builder.OpenElement(86, "button");
        builder.AddAttribute(87, "type", "button");
        builder.AddAttribute(88, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(89, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(BeiSchliessen)));
        builder.AddContent(90, BeendenText);
        builder.CloseElement();
        builder.CloseElement();

        // Konfliktdialog
        builder.OpenComponent<Ueberlagerung>(92);
        // The overlay cannot be closed on its own; the only way out is the conflict dialog's
        // Geschlossen callback.
        builder.AddComponentParameter(93, "Offen", _konflikteOffen);
        builder.AddComponentParameter(94, "Titel", "");
        builder.AddComponentParameter(95, "Schliessbar", false);
        builder.AddAttribute(96, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // The conflict dialog component exists only while open, so each conflict query starts
            // it anew with the current checks.
            if (_konflikteOffen)
            {
                inhalt.OpenComponent<ImportKonflikteDialog>(97);
                inhalt.AddComponentParameter(98, "Pruefungen", _konfliktPruefungen);
                inhalt.AddComponentParameter(99, "VergebeneNamen", _konfliktNamen);
                // Its result, or null when cancelled, completes the task that Schreibgang awaits.
                inhalt.AddComponentParameter(100, "Geschlossen", EventCallback.Factory.Create<List<KonfliktEntscheidung>>(this, KonflikteFertig));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// An empty path, as after cancelling the file picker, only clears _pfad and reads nothing.
    /// </summary>
    private Task BeiDatei(string pfad)
    {
        _pfad = pfad;
        return string.IsNullOrEmpty(pfad) ? Task.CompletedTask : Einlesen(_quelle, pfad);
    }

    /// <summary>
    /// Clicks during a run are ignored so that a second read cannot reset the state of the running
    /// one.
    /// </summary>
    private async Task BeiQuelle(KatalogImportQuelle quelle)
    {
        if (_laeuft) return;
        // The source is remembered before any read, so its button stays highlighted even if the
        // file choice is then cancelled.
        _quelle = quelle.Schluessel;
        // Sources not backed by a file are read right away with an empty path.
        if (!quelle.AusDatei)
        {
            await Einlesen(quelle.Schluessel, "");
            return;
        }
        if (DateiWaehlen is null) return;
        // A file source uses its own filter if it has one, otherwise the profile's filter.
        var pfad = await DateiWaehlen(quelle.Dateifilter.Length > 0 ? quelle.Dateifilter : Profil.Dateifilter);
        if (string.IsNullOrEmpty(pfad)) return;
        await Einlesen(quelle.Schluessel, pfad);
    }

    /// <summary>
    /// Lauf mit Fortschritt und Abbruch; Lesemeldungen erscheinen
    /// im <see cref="Warnbanner"/>.
    /// </summary>
    private async Task Einlesen(string quelle, string pfad)
    {
        // Clears every result of the previous read before starting: records, rows, selection,
        // edited names, filter and search, detail record and message.
        if (Lesen is null) return;
        _laeuft = true;
        _anteil = null;
        _fortschrittText = "";
        _meldung = "";
        _saetze = Array.Empty<KatalogZeile>();
        _katalogzeilen = Array.Empty<Katalogfilterzeile>();
        _anzeige.Clear();
        _stelle.Clear();
        _wahl.Leeren();
        // Edited names are keyed by record index, so they must not survive a read that assigns new
        // indices.
        _bezeichner.Clear();
        _filterstand.Zuruecksetzen();
        _filterstand.Suche = "";
        _detailSatz = -1;
        _abbruch = new CancellationTokenSource();
        try
        {
            // Progress reports may arrive off the render context, so the re-render is requested
            // through InvokeAsync and not awaited.
            var fortschritt = new Progress<ImportFortschritt>(f =>
            {
                _anteil = f.Anteil;
                _fortschrittText = Fortschrittstext?.Invoke(f) ?? "";
                _ = InvokeAsync(StateHasChanged);
            });
            var ergebnis = await Lesen(quelle, pfad, fortschritt, _abbruch.Token);
            _saetze = ergebnis.Zeilen;
            // The filter rows must exist before ListeAufbauen filters them.
            KatalogzeilenAufbauen();
            ListeAufbauen();
            // Read messages are shown only when the host supplies Meldungstext.
            if (ergebnis.Meldungen.Count > 0 && Meldungstext is not null)
            {
                // The banner takes the highest level present: any error makes it an error,
                // otherwise any warning a warning, else a hint.
                var stufe = ergebnis.Meldungen.Any(m => m.Stufe == SpeicherEngine.PruefStufe.Fehler)
                    ? WarnStufe.Fehler
                    : ergebnis.Meldungen.Any(m => m.Stufe == SpeicherEngine.PruefStufe.Warnung)
                        ? WarnStufe.Warnung
                        : WarnStufe.Hinweis;
                var texte = ergebnis.Meldungen.Select(Meldungstext).ToList();
                // A single message is shown as the banner text; several are listed as hints under
                // LesemeldungenText.
                if (texte.Count == 1)
                    Melden(texte[0], stufe);
                else
                    Melden(LesemeldungenText, stufe, texte);
            }
        }
        catch (OperationCanceledException)
        {
            // Abgebrochen: die Liste bleibt leer.
        }
        finally
        {
            // Runs after success, cancellation and other failures alike, so the dialog is never
            // left in the running state.
            _laeuft = false;
            _anteil = null;
            _fortschrittText = "";
            _abbruch?.Dispose();
            _abbruch = null;
            // Clearing the path lets the file picker show no path after the read, and picking the
            // same file again still reports a change.
            _pfad = "";
        }
    }

    // --- Liste und Auswahl

    /// <summary>
    /// Baut die Anzeige nach dem Filterstand neu auf; die Auswahl der
    /// weiterhin sichtbaren Sätze bleibt erhalten.
    /// </summary>
    private void ListeAufbauen()
    {
        // Source indices of the rows chosen so far, taken before _anzeige is replaced so they can
        // be chosen again afterwards.
        List<int> bisherQuellen =
            _wahl.QuellIndizes(_anzeige.Select(z => z.Quelle).ToList());

        IReadOnlyList<Katalogfilterzeile> ergebnis =
            Katalogfilter.Anwenden(Profil.Listenprofil, _katalogzeilen, _filterstand);

        // Both the row list and the record-to-row map are rebuilt, which keeps Anzeigeindex in
        // step with the new order.
        _anzeige = new List<Anzeigezeile>(ergebnis.Count);
        _stelle = new Dictionary<int, int>(ergebnis.Count);
        foreach (Katalogfilterzeile zeile in ergebnis)
        {
            int satz = zeile.Id;
            // Filter row ids are record indices; ids outside the read records are skipped.
            if (satz < 0 || satz >= _saetze.Count) continue;
            _stelle[satz] = _anzeige.Count;
            _anzeige.Add(new Anzeigezeile(
                _anzeige.Count, satz, Bezeichner(satz), _saetze[satz].Firma, _saetze[satz]));
        }

        // Re-selects by record, not by position: if records 5 and 9 were chosen and the filter now
        // shows 9 at row 1 but hides 5, only row 1 stays chosen.
        _wahl.Leeren();
        for (int i = 0; i < _anzeige.Count; i++)
            if (bisherQuellen.Contains(_anzeige[i].Quelle))
                _wahl.Hinzufuegen(i);

        // Der Detailsatz entfällt, wenn er nicht mehr angezeigt wird.
        if (_detailSatz >= 0 && _anzeige.All(z => z.Quelle != _detailSatz))
            _detailSatz = -1;
        // Sonst der erste gewählte Satz.
        if (_detailSatz < 0 && _anzeige.Count > 0 && _wahl.Anzahl > 0)
            _detailSatz = _anzeige.First(z => _wahl.IstGewaehlt(z.Zeile)).Quelle;
    }

    /// <param name="zeile">Zeilenposition der Anzeige.</param>
    private void Anklicken(int zeile, Zeilenwahl.Zeilenklick klick)
    {
        _wahl.Anklicken(zeile, klick.Strg, klick.Umschalt);
        // The clicked row becomes the detail record only if something is still chosen after the
        // click; unchecking the last row clears the details.
        _detailSatz = _wahl.Anzahl > 0 && zeile < _anzeige.Count ? _anzeige[zeile].Quelle : -1;
        // Any click on a row clears the current banner message.
        _meldung = "";
    }

    private void BeiMehrfachalle(Katalogliste.Mehrfachalle alle)
    {
        // Select-all marks every displayed row; deselect clears the selection.
        if (alle.Waehlen)
            _wahl.AlleWaehlen(_anzeige.Count);
        else
            _wahl.Leeren();
        // After select-all the first displayed record fills the detail fields; after deselect they
        // are emptied.
        _detailSatz = _wahl.Anzahl > 0 && _anzeige.Count > 0 ? _anzeige[0].Quelle : -1;
        _meldung = "";
    }

    /// <summary>
    /// Converts the list's click event into Anklicken with the same row index and modifier keys.
    /// </summary>
    private void BeiMehrfachwahl(Katalogliste.Mehrfachklick klick) =>
        Anklicken(klick.Index, new Zeilenwahl.Zeilenklick(klick.Strg, klick.Umschalt));

    /// <summary>
    /// A row not found in the current display gives -1, which BeiDoppelklick ignores.
    /// </summary>
    private Task BeiDoppelklickZeile(Katalogfilterzeile zeile)
        => BeiDoppelklick(Anzeigeindex(zeile));

    /// <summary>Je Satz eine Zeile, die Werte in den Zeilenspalten.</summary>
    private void KatalogzeilenAufbauen()
    {
        // Builds one filter row per read record; the record index serves as id and, written
        // culture-invariant, as key.
        var zeilen = new List<Katalogfilterzeile>(_saetze.Count);
        for (int satz = 0; satz < _saetze.Count; satz++)
        {
            KatalogZeile s = _saetze[satz];
            var zeile = new Katalogfilterzeile(satz, Bezeichner(satz), null)
            { Schluessel = satz.ToString(System.Globalization.CultureInfo.InvariantCulture) };
            // The EINTRAG column uses Bezeichner, so an edited name shows and can be searched.
            zeile.MitText("EINTRAG", Bezeichner(satz));

            // Profiles without their own column list get the fixed columns FIRMA and FILTERWERT.
            if (Profil.Listenspalten.Count == 0)
            {
                zeile.MitText("FIRMA", s.Firma);
                zeile.MitZahl("FILTERWERT", s.Filterwert, Profil.FilterNachkommastellen);
            }
            else
            {
                foreach (KatalogImportSpalte spalte in Profil.Listenspalten)
                {
                    // The profile's filter columns are filled as numbers with their decimal
                    // places, the second filter falling back to 1 decimal when no Zweitfilter is
                    // set; every other column is text from the record.
                    if (spalte.Schluessel == Profil.Filterspalte)
                        zeile.MitZahl(spalte.Schluessel, s.Filterwert, Profil.FilterNachkommastellen);
                    else if (spalte.Schluessel == Profil.Zweitfilterspalte)
                        zeile.MitZahl(spalte.Schluessel, s.Filterwert2, Profil.Zweitfilter?.Nachkommastellen ?? 1);
                    else
                        zeile.MitText(spalte.Schluessel, s.Wert(spalte.Schluessel));
                }
            }
            zeilen.Add(zeile);
        }
        _katalogzeilen = zeilen;
    }

    /// <summary>
    /// An edited name wins only if it is non-empty, so clearing the name field falls back to the
    /// record's own name; out-of-range indices give an empty string.
    /// </summary>
    private string Bezeichner(int satz)
    {
        if (_bezeichner.TryGetValue(satz, out string? b) && b.Length > 0)
            return b;
        return satz < 0 || satz >= _saetze.Count ? "" : _saetze[satz].Name;
    }

    // -------------------------------------------------------------------
    // Eigenschaften lassen sich vor dem Schreiben ändern.

    /// <summary>
    /// Wert des Feldes zum Detailsatz; bei <c>NAME</c> die gegebenenfalls
    /// geänderte Bezeichnung.
    /// </summary>
    private string Feldwert(string schluessel)
        => _detailSatz >= 0 && _detailSatz < _saetze.Count
            ? (schluessel == "NAME" ? Bezeichner(_detailSatz) : _saetze[_detailSatz].Wert(schluessel))
            : "";

    /// <summary>Die Bezeichnung ist die einzige Eigenschaft, die sich ändern lässt.</summary>
    private void FeldSetzen(string schluessel, string wert)
    {
        // Edits of any other field and edits with no detail record are dropped.
        if (schluessel != "NAME" || _detailSatz is < 0)
            return;
        // A null value is stored as empty, which Bezeichner then treats as no edit.
        _bezeichner[_detailSatz] = wert ?? "";
        // Liste mit der neuen Bezeichnung neu aufbauen.
        KatalogzeilenAufbauen();
        // The filter rows are rebuilt first so the list, filter and search see the new name;
        // ListeAufbauen then keeps the selection.
        ListeAufbauen();
    }

    private Task BeiUebernehmen()
    {
        // Does nothing during a run, without a read, or when the host gives no pre-check or write
        // delegate.
        if (!UebernehmenErlaubt || Vorpruefen is null || Ausfuehren is null)
            return Task.CompletedTask;
        List<int> markiert = _wahl.QuellIndizes(_anzeige.Select(z => z.Quelle).ToList());
        // With rows read but none chosen, a hint is shown and nothing is written.
        if (markiert.Count == 0)
        {
            Melden(KeineAuswahlText, WarnStufe.Hinweis);
            return Task.CompletedTask;
        }
        return Schreibgang(markiert);
    }

    /// <summary>
    /// Der Doppelklick schreibt den angeklickten Satz.
    /// </summary>
    private Task BeiDoppelklick(int zeile)
    {
        // Ignored during a run or when a delegate is missing; an index outside the display, such
        // as -1 from Anzeigeindex, is ignored too.
        if (_laeuft || Vorpruefen is null || Ausfuehren is null)
            return Task.CompletedTask;
        if (zeile < 0 || zeile >= _anzeige.Count)
            return Task.CompletedTask;
        // The row is added to the existing selection, but only this one record is written.
        _wahl.Hinzufuegen(zeile);
        _detailSatz = _anzeige[zeile].Quelle;
        _meldung = "";
        return Schreibgang([_anzeige[zeile].Quelle]);
    }

    /// <summary>
    /// Vorprüfung, bei Konflikten Nachfrage, dann der Schreiblauf.
    /// </summary>
    private async Task Schreibgang(List<int> markiert)
    {
        if (Vorpruefen is null || Ausfuehren is null)
            return;
        // The render is awaited before the pre-check so the progress bar and disabled buttons show
        // while Vorpruefen runs.
        _laeuft = true;
        _meldung = "";
        _abbruch = new CancellationTokenSource();
        await InvokeAsync(StateHasChanged);
        try
        {
            // Edited names go to the pre-check so duplicate checks use the names that will be
            // written.
            KatalogVorpruefung vorpruefung = await Vorpruefen(markiert, _bezeichner);

            List<KonfliktEntscheidung>? entscheidungen;
            // Only a conflicting pre-check opens the dialog; otherwise the decisions prepared by
            // the pre-check are used as given.
            if (vorpruefung.Konfliktbehaftet)
            {
                entscheidungen = await KonflikteFragen(vorpruefung.Pruefungen, vorpruefung.VergebeneNamen);
                // Returning here still runs the finally block, which ends the running state.
                if (entscheidungen is null) return;   // Abbruch im Konfliktdialog
            }
            else
                entscheidungen = vorpruefung.AllesImportieren;

            var fortschritt = new Progress<ImportFortschritt>(f =>
            {
                _anteil = f.Anteil;
                _fortschrittText = Fortschrittstext?.Invoke(f) ?? "";
                _ = InvokeAsync(StateHasChanged);
            });
            // The writer gets the number of chosen records, the decisions and the edited names,
            // and reports back a balance.
            ImportBilanz bilanz = await Ausfuehren(markiert.Count, entscheidungen, _bezeichner,
                fortschritt, _abbruch.Token);
            // With no Sammelmeldung the text is empty and no banner appears; any failed record
            // turns the message into a warning.
            Melden(
                Sammelmeldung?.Invoke(bilanz) ?? "",
                bilanz.Fehler > 0 ? WarnStufe.Warnung : WarnStufe.Ereignis);
            // Only a write that stored something clears the selection and the details and sets the
            // flag later reported on closing.
            if (bilanz.EtwasGeschrieben)
            {
                _geschrieben = true;
                _wahl.Leeren();
                _detailSatz = -1;
            }
        }
        catch (OperationCanceledException)
        {
            // Abgebrochen: bisher Geschriebenes bleibt.
        }
        finally
        {
            // Cleans up as in Einlesen; _pfad is left as it is.
            _laeuft = false;
            _anteil = null;
            _fortschrittText = "";
            _abbruch?.Dispose();
            _abbruch = null;
        }
    }

    /// <summary>
    /// Der <see cref="ImportKonflikteDialog"/> löst die Vorprüfung
    /// auf: der Aufrufer wartet, bis der Dialog schließt.
    /// </summary>
    private async Task<List<KonfliktEntscheidung>?> KonflikteFragen(
        IReadOnlyList<ImportPruefung> pruefungen, IReadOnlyCollection<string> namen)
    {
        // Stores the data the overlay shows, opens it, and re-renders so the dialog appears.
        _konfliktPruefungen = pruefungen;
        _konfliktNamen = namen;
        _konflikteOffen = true;
        _konflikteWartet = new TaskCompletionSource<List<KonfliktEntscheidung>?>();
        await InvokeAsync(StateHasChanged);
        // Suspends Schreibgang until KonflikteFertig completes the source; the cancellation token
        // is not involved while waiting.
        return await _konflikteWartet.Task;
    }

    /// <summary>
    /// Closing the overlay first and then completing the task lets Schreibgang continue with the
    /// decisions, or end on null.
    /// </summary>
    private void KonflikteFertig(List<KonfliktEntscheidung>? entscheidungen)
    {
        _konflikteOffen = false;
        // TrySetResult ignores a second completion of the same task.
        _konflikteWartet?.TrySetResult(entscheidungen);
    }

    /// <summary>
    /// A null text counts as empty, which hides the banner; an empty hint list is stored as null so
    /// Meldung and Meldungsliste treat it as absent.
    /// </summary>
    private void Melden(string text, WarnStufe stufe, IReadOnlyList<string>? hinweise = null)
    {
        _meldung = text ?? "";
        _meldungStufe = stufe;
        _meldungsliste = hinweise is not null && hinweise.Count > 0 ? hinweise : null;
    }

    /// <summary>
    /// Reports whether anything was written in this dialog session.
    /// </summary>
    private Task BeiSchliessen() => Geschlossen.InvokeAsync(_geschrieben);

    /// <summary>
    /// <c>Esc</c>: bei laufendem Vorgang abbrechen, sonst schließen.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Every key other than Escape is ignored.
        if (e.Key != "Escape")
            return Task.CompletedTask;
        // While the conflict dialog is open, Escape is left to it and neither cancels nor closes
        // here.
        if (_konflikteOffen)
            return Task.CompletedTask;   // der offene Dialog hat den Vorrang
        // During a run Escape only requests cancellation; the dialog stays open.
        if (_laeuft)
        {
            _abbruch?.Cancel();
            return Task.CompletedTask;
        }
        return Geschlossen.InvokeAsync(_geschrieben);
    }

    /// <summary>
    /// Set once a write stored something and never reset, so closing after several writes still
    /// reports true.
    /// </summary>
    private bool _geschrieben;
    private WarnStufe _meldungStufe;
    /// <summary>
    /// Hint lines below the banner text; null when there are none.
    /// </summary>
    private IReadOnlyList<string>? _meldungsliste;

    private bool _konflikteOffen;
    private IReadOnlyList<ImportPruefung> _konfliktPruefungen = Array.Empty<ImportPruefung>();
    private IReadOnlyCollection<string> _konfliktNamen = Array.Empty<string>();
    /// <summary>
    /// Bridges the conflict overlay and the awaiting Schreibgang; a new source is made for each
    /// query.
    /// </summary>
    private TaskCompletionSource<List<KonfliktEntscheidung>?>? _konflikteWartet;
    /// <summary>
    /// Path shown by the file picker; cleared after each read.
    /// </summary>
    private string _pfad = "";
    /// <summary>
    /// Filter rows built from the records, in record order, before filtering.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _katalogzeilen = Array.Empty<Katalogfilterzeile>();
    private readonly Katalogfilterstand _filterstand = new();
    private readonly Katalogfiltertexte _filtertexte = new();
    /// <summary>
    /// Key of the last chosen source, used to highlight its button and as the source for file reads
    /// from the plain picker.
    /// </summary>
    private string _quelle = "";
    /// <summary>
    /// The read records; positions in this list are the record indices used by _anzeige, _stelle,
    /// _bezeichner and _detailSatz.
    /// </summary>
    private IReadOnlyList<KatalogZeile> _saetze = Array.Empty<KatalogZeile>();
    /// <summary>
    /// Rows currently visible after filtering, in display order; their positions are what _wahl
    /// selects.
    /// </summary>
    private List<Anzeigezeile> _anzeige = [];
    /// <summary>
    /// Maps a record index to its row position in _anzeige; hidden records have no entry.
    /// </summary>
    private Dictionary<int, int> _stelle = new();

    /// <summary>Die Zeilenauswahl der Anzeige.</summary>
    private readonly Zeilenmarkierung _wahl = new();

    /// <summary>
    /// Edited names by record index; also passed to the pre-check and the writer.
    /// </summary>
    private readonly Dictionary<int, string> _bezeichner = new();
    /// <summary>
    /// Record index shown in the detail fields, or -1 for none.
    /// </summary>
    private int _detailSatz = -1;
    /// <summary>
    /// Current banner text; empty means no banner.
    /// </summary>
    private string _meldung = "";

    /// <summary>
    /// Eine Anzeigezeile: Zeile und Quelle; der Katalogsatz trägt Eigenschaften
    /// und Bezeichnung.
    /// </summary>
    public sealed record Anzeigezeile(int Zeile, int Quelle, string Name, string Firma, KatalogZeile Satz);
}
