/*
 * Lets the user adjust how a time-series file is read (separator, decimal mark, value and time
 * column, unit, grid, sheet, header, row range and year) and shows a preview table, a probe
 * summary and a chart before the chosen options are handed back. The detection result passed as a
 * parameter fills the selection lists and fields once. "Refresh", and OK for formats other than
 * Ganglinie, call the Vorschau callback with the options from Optionen; a readable result replaces
 * the preview, and the user's choices are reapplied. Private indices and numbers back the fields:
 * Optionen turns them into a GanglinienImportOptionen, and OptionenInDialog does the reverse. An
 * AI view registered in OnInitialized reads and writes the same state, and Geschlossen receives
 * the options on acceptance or null on cancel, Escape or the close cross.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using EPOS.UI.Dienste;
using KiKern;
using SpeicherEngine;
using WindowsFormsApplication1;
using ResourceKern = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Builds its render tree in code; Dispose unregisters the AI mask that OnInitialized registers.
/// </summary>
public class GanglinieImportOptionenDialog : ComponentBase, IDisposable
{
    // Format der Zeitreihe — steuert Titel, Einheits-, Raster- und Jahresfeld.
    private GanglinienImportFormat? _format;
    /// <summary>
    /// Resolved on first access and cached in _format, so a Format parameter that changes
    /// afterwards has no effect; without a Format the dialog behaves as Ganglinie.
    /// </summary>
    private GanglinienImportFormat F => _format ??= Format ?? GanglinienImportFormat.Ganglinie;

    [Parameter] public GanglinienImportFormat? Format { get; set; }

    // Dialogtitel: Format-spezifisch; Ganglinie und benutzerdefinierter Titel bleiben unverändert.
    private string TitelAnzeige =>
        F.IstGanglinie || TitelText != ResourceKern.IMPORT_TITEL_OPTIONEN
            ? TitelText
            : F.Titel;

    /// <summary>
    /// Initial detection result; OnParametersSet adopts it only while no preview is held, so later
    /// values from the parent are ignored once one is set.
    /// </summary>
    [Parameter] public GanglinienVorschau Erkennung { get; set; } = null!;
    [Parameter] public string Pfad { get; set; } = "";

    // Dateiname (ohne Verzeichnis) — leer = aus dem Pfad.
    [Parameter] public string Dateiname { get; set; } = "";
    /// <summary>
    /// Called with the path and the current options to produce a fresh preview; when null the
    /// Refresh button is disabled and OK closes without a probe run.
    /// </summary>
    [Parameter] public Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>>? Vorschau { get; set; }

    // Schließt den Dialog — Optionen bei Übernahme, leer = Abbruch.
    [Parameter] public EventCallback<GanglinienImportOptionen?> Geschlossen { get; set; }

    // Vorlagen und Beschriftungen — aus den Ressourcen, hier nur weitergereicht.
    [Parameter] public string TitelText { get; set; } = ResourceKern.IMPORT_TITEL_OPTIONEN;
    [Parameter] public string VorlageDatei { get; set; } = ResourceKern.IMPORT_LBL_DATEI;
    [Parameter] public string GruppeFormat { get; set; } = ResourceKern.IMPORT_GRP_OPTIONEN;
    [Parameter] public string LabelTrennzeichen { get; set; } = ResourceKern.IMPORT_LBL_TRENNZEICHEN;
    [Parameter] public string LabelDezimal { get; set; } = ResourceKern.IMPORT_LBL_DEZIMALTRENNER;
    [Parameter] public string LabelWertspalte { get; set; } = ResourceKern.IMPORT_LBL_WERTSPALTE;
    [Parameter] public string LabelZeitspalte { get; set; } = ResourceKern.IMPORT_LBL_ZEITSPALTE;
    [Parameter] public string LabelEinheit { get; set; } = ResourceKern.IMPORT_LBL_EINHEIT;
    [Parameter] public string LabelRaster { get; set; } = ResourceKern.IMPORT_LBL_RASTER;
    [Parameter] public string LabelKonvention { get; set; } = ResourceKern.IMPORT_LBL_KONVENTION;
    [Parameter] public string LabelBlatt { get; set; } = ResourceKern.IMPORT_LBL_BLATT;
    [Parameter] public string LabelKopfzeile { get; set; } = ResourceKern.IMPORT_LBL_KOPFZEILE;
    [Parameter] public string LabelErsteDatenzeile { get; set; } = ResourceKern.IMPORT_LBL_ERSTE_DATENZEILE;
    [Parameter] public string LabelZeilenzahl { get; set; } = ResourceKern.IMPORT_LBL_ZEILENZAHL;
    [Parameter] public string LabelJahr { get; set; } = ResourceKern.IMPORT_LBL_JAHR;
    [Parameter] public string VorlageAbgelehnt { get; set; } = ResourceKern.IMPORT_MSG_FORMAT_ABGELEHNT;
    [Parameter] public string AktualisierenText { get; set; } = ResourceKern.IMPORT_BTN_AKTUALISIEREN;
    [Parameter] public string VorlageVorschau { get; set; } = ResourceKern.IMPORT_GRP_VORSCHAU;
    [Parameter] public string HinweisText { get; set; } = ResourceKern.IMPORT_HINWEIS_OPTIONEN;
    [Parameter] public string VorlageUnlesbar { get; set; } = ResourceKern.IMPORT_MSG_VORSCHAU_UNLESBAR;
    [Parameter] public string SpalteZeile { get; set; } = ResourceKern.IMPORT_SPALTE_ZEILE;
    [Parameter] public string VorlageSpalte { get; set; } = ResourceKern.IMPORT_SPALTE_N;
    [Parameter] public string GruppeGrafik { get; set; } = ResourceKern.IMPORT_GRP_GRAFIK;
    [Parameter] public string BildTitel { get; set; } = ResourceKern.IMPORT_BILD_TITEL;
    [Parameter] public string OkText { get; set; } = ResourceKern.SIM_BTN_OK;
    [Parameter] public string AbbrechenText { get; set; } = ResourceKern.IMPORT_BTN_ABBRECHEN;

    /// <summary>
    /// Passed as Schluessel to the help button in the header.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_GanglinieImportOptionen.btn_Help";

    // Fokus beim ersten Aufbau auf die Wurzel — für die Tastatur.
    private ElementReference _wurzel;
    /// <summary>
    /// Guards the one-time focus in OnAfterRenderAsync.
    /// </summary>
    private bool _ersterAufbau = true;

    /// <summary>
    /// Positions in the matching lists below (_iTrennzeichen into _trennzeichen, and so on);
    /// Optionen translates them to option values through GanglinienOptionenModell.Wert.
    /// </summary>
    private int _iTrennzeichen;
    private int _iDezimal;
    private int _iEinheit;
    private int _iRaster;
    private int _iKonvention;
    private int _iWertspalte;
    private int _iZeitspalte;
    private int _iBlatt;
    private int _ersteDatenzeile = 1;
    private bool _kopfzeile;
    private int _zeilenzahl;  // 0 = unbegrenzt
    private bool _zeilenzahlGesetzt;  // das Textfeld steht auf Wert (≥ 1) — sonst unbegrenzt
    private int _jahr;  // 0 = kein Jahr

    /// <summary>
    /// Sheet names of the current preview; the sheet selection is an index into this list, and
    /// Optionen returns the name at that index.
    /// </summary>
    private List<string> _blattnamen = new();
    /// <summary>
    /// Each list pairs a zero-based position with its display text, built by Paare in
    /// ListenFuellen; they stay empty until the first OnParametersSet.
    /// </summary>
    private IReadOnlyList<(int Wert, string Text)> _trennzeichen = Array.Empty<(int, string)>();
    private IReadOnlyList<(int Wert, string Text)> _dezimal = Array.Empty<(int, string)>();
    private IReadOnlyList<(int Wert, string Text)> _einheit = Array.Empty<(int, string)>();
    private IReadOnlyList<(int Wert, string Text)> _raster = Array.Empty<(int, string)>();
    private IReadOnlyList<(int Wert, string Text)> _konvention = Array.Empty<(int, string)>();
    private IReadOnlyList<(int Wert, string Text)> _wertspalten = Array.Empty<(int, string)>();
    private IReadOnlyList<(int Wert, string Text)> _zeitspalten = Array.Empty<(int, string)>();
    private IReadOnlyList<(int Wert, string Text)> _blaetter = Array.Empty<(int, string)>();

    // Letzte Vorschau — ein unlesbares Ergebnis ersetzt sie nicht.
    private GanglinienVorschau? _vorschau;

    /// <summary>
    /// Never below 1, so the preview grid always has at least one data column; a preview with 0
    /// columns, or no preview, gives 1.
    /// </summary>
    private int Spaltenzahl => Math.Max(_vorschau?.Spaltenzahl ?? 1, 1);

    /// <summary>
    /// Uses Dateiname when given, otherwise the last segment of Pfad through Kurzname.
    /// </summary>
    private string DateiZeile => string.Format(VorlageDatei, string.IsNullOrEmpty(Dateiname) ? Kurzname(Pfad) : Dateiname);

    private string GruppeVorschau => string.Format(VorlageVorschau, 10);

    /// <summary>
    /// Column indices are zero-based, headings one-based: column 0 is titled with 1.
    /// </summary>
    private string SpaltenTitel(int spalte) => string.Format(VorlageSpalte, spalte + 1);

    /// <summary>
    /// Rebuilt on every render from the last preview. Rows are numbered from 1 and flagged as
    /// header when they lie before the first data row: with _ersteDatenzeile 3, rows numbered 1 and
    /// 2 are flagged and styled as header. Without preview rows the query is empty.
    /// </summary>
    private IQueryable<VorschauZeile> VorschauZeilen
    {
        get
        {
            var liste = new List<VorschauZeile>();
            var zeilen = _vorschau?.Zeilen;
            if (zeilen is null) { return liste.AsQueryable(); }
            for (var i = 0; i < zeilen.Count; i++)
            {
                liste.Add(new VorschauZeile(
                    (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture),
                    zeilen[i],
                    i < _ersteDatenzeile - 1));
            }
            return liste.AsQueryable();
        }
    }

    // Probelauf der Vorschau — Zeile, Kennzahlen und Bild; leer ohne lesbare Vorschau.
    private GanglinienProbe? _probe;

    /// <summary>
    /// Read-only access to the current state; Zeilenzahl may hold the probe's row count even when
    /// Optionen would send 0.
    /// </summary>
    public int Jahr => _jahr;
    public int ErsteDatenzeile => _ersteDatenzeile;
    public int Zeilenzahl => _zeilenzahl;
    public GanglinienProbe? Probe => _probe;
    /// <summary>
    /// False until a preview is held.
    /// </summary>
    public bool IstExcel => _vorschau?.IstExcel ?? false;

    /// <summary>
    /// Sequence numbers are fixed per call site so the renderer's diff stays stable. The helpers
    /// for selection and number fields each claim a block of consecutive numbers, so an added field
    /// needs a start value whose block does not overlap its neighbours.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-importoptionen");
        // tabindex -1 makes the root focusable by script without entering the tab order, so it can
        // receive Escape after OnAfterRenderAsync focuses it.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        // Kopf: Titel, Hilfe, Schließen
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf");
        builder.OpenElement(7, "h1");
        builder.AddAttribute(8, "class", "epos-dialog-titel");
        builder.AddContent(9, TitelAnzeige);
        builder.CloseElement();
        builder.OpenComponent<InfoKnopf>(11);
        builder.AddComponentParameter(12, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        builder.OpenComponent<Schliesskreuz>(14);
        builder.AddComponentParameter(15, "Geschlossen", EventCallback.Factory.Create(this, BeiAbbrechen));
        builder.CloseComponent();
        builder.CloseElement();

        // The warning banner appears only while a refresh or OK run has set a rejection message.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(16);
            builder.AddComponentParameter(17, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(18, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenElement(19, "p");
        builder.AddAttribute(20, "class", "epos-importoptionen-datei");
        builder.AddContent(21, DateiZeile);
        builder.CloseElement();

        builder.OpenComponent<Gruppenkopf>(23);
        builder.AddComponentParameter(24, "Titel", GruppeFormat);
        builder.CloseComponent();

        // Formatfelder
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "epos-importoptionen-raster");
        builder.OpenComponent<Formularraster>(28);
        builder.AddAttribute(29, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // Each selection field uses its start number plus four (30 to 34, 36 to 40 and so on);
            // the starts below are spaced so these blocks stay apart.
            AuswahlfeldAufbauen(inhalt, 30, LabelTrennzeichen, _trennzeichen, _iTrennzeichen, i => _iTrennzeichen = i);
            AuswahlfeldAufbauen(inhalt, 36, LabelDezimal, _dezimal, _iDezimal, i => _iDezimal = i);
            AuswahlfeldAufbauen(inhalt, 42, LabelWertspalte, _wertspalten, _iWertspalte, i => _iWertspalte = i);
            AuswahlfeldAufbauen(inhalt, 48, LabelZeitspalte, _zeitspalten, _iZeitspalte, i => _iZeitspalte = i);
            // Unit, grid and convention selections appear only when the format asks for them;
            // their indices keep their values while hidden and still go into Optionen.
            if (F.Einheitswahl)
            {
                AuswahlfeldAufbauen(inhalt, 53, LabelEinheit, _einheit, _iEinheit, i => _iEinheit = i);
            }
            if (F.Rasterwahl)
            {
                AuswahlfeldAufbauen(inhalt, 58, LabelRaster, _raster, _iRaster, i => _iRaster = i);
                AuswahlfeldAufbauen(inhalt, 64, LabelKonvention, _konvention, _iKonvention, i => _iKonvention = i);
            }
            // The sheet selection is shown only for Excel previews; Optionen sends an empty sheet
            // name whenever the index falls outside _blattnamen.
            if (IstExcel)
            {
                AuswahlfeldAufbauen(inhalt, 69, LabelBlatt, _blaetter, _iBlatt, i => _iBlatt = i);
            }
            // Number fields use their start plus five (74 to 79, 81 to 86, 87 to 92), ending below
            // the 94 of the header switch.
            GanzzahlfeldAufbauen(inhalt, 74, LabelErsteDatenzeile, _ersteDatenzeile, 1, "ErsteDatenzeile", ErsteDatenzeileSetzen);
            // A row count of 0 means unlimited and shows an empty field; after the user cleared
            // it, _zeilenzahl may still hold the probe's row count, which then appears in the
            // field while Optionen sends 0.
            GanzzahlfeldAufbauen(inhalt, 81, LabelZeilenzahl, _zeilenzahl > 0 ? _zeilenzahl : null, 1, "Zeilenzahl", ZeilenzahlSetzen);
            if (F.Jahresfeld)
            {
                // The year field has a minimum of 1900 and shows empty while the year is 0.
                GanzzahlfeldAufbauen(inhalt, 87, LabelJahr, _jahr > 0 ? _jahr : null, 1900, "Jahr", JahrSetzen);
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // Toggling goes through KopfzeileSetzen, which also moves the first data row and so
        // changes which preview rows get the header style.
        builder.OpenComponent<Schalter>(94);
        builder.AddComponentParameter(95, "Bezeichnung", LabelKopfzeile);
        builder.AddComponentParameter(96, "Wert", _kopfzeile);
        builder.AddComponentParameter(97, "WertChanged", EventCallback.Factory.Create<bool>(this, KopfzeileSetzen));
        builder.CloseComponent();

        builder.OpenComponent<Herleitungszeile>(99);
        builder.AddComponentParameter(100, "Text", HinweisText);
        builder.CloseComponent();

        // Vorschau: Zeilennummer, danach je Spalte ein Feld
        builder.OpenComponent<Gruppenkopf>(102);
        builder.AddComponentParameter(103, "Titel", GruppeVorschau);
        builder.CloseComponent();

        // One fixed row-number column, then one template column per preview column up to
        // Spaltenzahl.
        builder.OpenComponent<Raster<VorschauZeile>>(105);
        builder.AddComponentParameter(106, "Zeilen", VorschauZeilen);
        builder.AddAttribute(107, "KindInhalt", (RenderFragment)(spalten =>
        {
            spalten.OpenComponent<PropertyColumn<VorschauZeile, string>>(108);
            spalten.AddComponentParameter(109, "Property", (Expression<Func<VorschauZeile, string>>)(z => z.Nummer));
            spalten.AddComponentParameter(110, "Title", SpalteZeile);
            spalten.CloseComponent();
            for (var s = 0; s < Spaltenzahl; s++)
            {
                // A C# for loop shares one variable across iterations, so the value is copied;
                // otherwise every cell template, which runs later while the grid renders, would
                // read the final value of s.
                var spalte = s;
                spalten.OpenComponent<TemplateColumn<VorschauZeile>>(111);
                spalten.AddComponentParameter(112, "Title", SpaltenTitel(spalte));
                spalten.AddAttribute(113, "ChildContent", (RenderFragment<VorschauZeile>)(zeile => feld =>
                {
                    feld.OpenElement(114, "span");
                    // Rows before the first data row get the header style; rows with fewer fields
                    // render empty cells through Feld.
                    feld.AddAttribute(115, "class", zeile.Kopfzeile ? "epos-vorschau-kopf" : "");
                    feld.AddContent(116, zeile.Feld(spalte));
                    feld.CloseElement();
                }));
                spalten.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // Probelauf: Zeile, Kennzahlen, Bild
        if (_probe is not null)
        {
            // Shown only while a readable preview or a rejected OK run has supplied a probe.
            builder.OpenElement(117, "p");
            builder.AddAttribute(118, "class", "epos-leisezeile epos-importoptionen-probe");
            builder.AddAttribute(119, "role", "status");
            builder.AddContent(120, _probe.Zeile);
            builder.CloseElement();
            if (_probe.Kennzahlen.Length > 0)
            {
                builder.OpenElement(121, "p");
                builder.AddAttribute(122, "class", "epos-leisezeile epos-importoptionen-kennzahlen");
                builder.AddContent(123, _probe.Kennzahlen);
                builder.CloseElement();
            }
            // The chart appears only when the probe carries a model.
            if (_probe.Modell is not null)
            {
                builder.OpenComponent<Gruppenkopf>(124);
                builder.AddComponentParameter(125, "Titel", GruppeGrafik);
                builder.CloseComponent();
                builder.OpenElement(127, "div");
                builder.AddAttribute(128, "class", "epos-importoptionen-bild");
                builder.OpenComponent<DiagrammSvg>(129);
                builder.AddComponentParameter(130, "Modell", _probe.Modell);
                // _probeNummer grows with every probe run, so each run yields a new chart id.
                builder.AddComponentParameter(131, "Kennung", "importoptionen-" + _probeNummer.ToString());
                builder.AddComponentParameter(132, "Bezeichnung", BildTitel);
                builder.AddComponentParameter(133, "Einheit", F.Einheit);
                builder.AddComponentParameter(134, "Palette", WindowsFormsApplication1.Zeichnung.Farbpalette.Aktuell);
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        // Knopfleiste mit „Aktualisieren"
        builder.OpenComponent<SpeichernLeiste>(135);
        builder.AddComponentParameter(136, "OkText", OkText);
        builder.AddComponentParameter(137, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(138, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.AddAttribute(139, "Aktionen", (RenderFragment)(aktionen =>
        {
            aktionen.OpenElement(140, "button");
            aktionen.AddAttribute(141, "type", "button");
            aktionen.AddAttribute(142, "class", "epos-knopf");
            // Disabled without a Vorschau callback; BeiAktualisieren also returns early in that
            // case.
            aktionen.AddAttribute(143, "disabled", Vorschau is null);
            aktionen.AddAttribute(144, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAktualisieren));
            aktionen.AddContent(145, AktualisierenText);
            aktionen.CloseElement();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    // Auswahlliste: Komponente auf nummer, Parameter auf den vier folgenden Nummern.
    private void AuswahlfeldAufbauen(RenderTreeBuilder builder, int nummer, string bezeichnung,
        IReadOnlyList<(int Wert, string Text)> eintraege, int auswahl, Action<int> setzen)
    {
        builder.OpenComponent<Auswahlfeld>(nummer);
        builder.AddComponentParameter(nummer + 1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(nummer + 2, "Eintraege", eintraege);
        builder.AddComponentParameter(nummer + 3, "Auswahl", (int?)auswahl);
        // A selection cleared to null is stored as index 0 through GetValueOrDefault.
        builder.AddComponentParameter(nummer + 4, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, i => setzen(i.GetValueOrDefault())));
        builder.CloseComponent();
    }

    // Zahlenfeld: Komponente auf nummer, Parameter auf den fünf folgenden Nummern.
    private void GanzzahlfeldAufbauen(RenderTreeBuilder builder, int nummer, string bezeichnung,
        int? wert, int min, string feldname, Action<int?> setzen)
    {
        builder.OpenComponent<Ganzzahlfeld>(nummer);
        builder.AddComponentParameter(nummer + 1, "Bezeichnung", bezeichnung);
        // Null shows an empty field; changes go straight to the given setter, which applies the
        // field's own rules (minimum, empty meaning unlimited or no year).
        builder.AddComponentParameter(nummer + 2, "Wert", wert);
        builder.AddComponentParameter(nummer + 3, "Min", (int?)min);
        builder.AddComponentParameter(nummer + 4, "Feldname", feldname);
        builder.AddComponentParameter(nummer + 5, "WertChanged", EventCallback.Factory.Create<int?>(this, setzen));
        builder.CloseComponent();
    }

    /// <summary>
    /// Adopts the detection once. ProbeSetzen runs first because OptionenInDialog reads the probe's
    /// row count as the default row count, and ListenFuellen runs before OptionenInDialog because
    /// column and sheet indices are clamped against the freshly filled lists. With a null detection
    /// nothing is held, so the next parameter set tries again, and default options are shown
    /// meanwhile.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (_vorschau is not null) { return; }  // die Erkennung wird nur beim ersten Mal übernommen
        _vorschau = Erkennung;
        ProbeSetzen(Erkennung);
        ListenFuellen(Erkennung);
        OptionenInDialog(Erkennung?.Vorschlag ?? new GanglinienImportOptionen());
    }

    // Warnung über der Maske — leer, solange nichts abgelehnt ist.
    public string Meldung => _meldung;
    private string _meldung = "";

    /// <summary>
    /// Runs the preview with the current options. A null or unreadable result keeps the previous
    /// preview and lists, clears the probe and shows a message from the first Unlesbar entry, or
    /// the empty-file text when there is none. A readable result replaces the preview, rebuilds the
    /// lists for its column and sheet count and reapplies the options captured before the call, so
    /// the user's choices survive but are clamped to the new lists.
    /// </summary>
    private async Task BeiAktualisieren()
    {
        if (Vorschau is null) { return; }
        // Die Vorschau läuft mit den gewählten Optionen.
        var behalten = Optionen();
        var ergebnis = await Vorschau.Invoke(Pfad, behalten);
        if (ergebnis is null || !ergebnis.Lesbar)
        {
            // Format abgelehnt — der Benutzer soll die Meldung der Kernschicht sehen statt einer grauen Vorschau.
            var meldung = ergebnis?.Meldungen.FirstOrDefault(m => m.Stufe == PruefStufe.Unlesbar);
            var grund = meldung is null ? ResourceKern.IMPORT_PROT_DATEI_LEER : GanglinienProtokollText.Text(meldung);
            _meldung = string.Format(System.Globalization.CultureInfo.CurrentCulture, VorlageUnlesbar, grund);
            _probe = null;
            return;
        }
        _meldung = "";
        // Same order as in OnParametersSet: probe, preview, lists, then options.
        ProbeSetzen(ergebnis);
        _vorschau = ergebnis;
        ListenFuellen(ergebnis);
        // Die Wahl des Benutzers bleibt stehen.
        OptionenInDialog(behalten);
    }

    /// <summary>
    /// Keeps the probe only from readable previews, and bumps _probeNummer on every call, readable
    /// or not.
    /// </summary>
    private void ProbeSetzen(GanglinienVorschau? vorschau)
    {
        _probe = vorschau is not null && vorschau.Lesbar ? vorschau.Probe : null;
        _probeNummer++;  // jeder Lauf eine eigene Bildkennung
    }

    private int _probeNummer;

    /// <summary>
    /// Pairs each text with its position: texts A and B become (0, A) and (1, B); empty input gives
    /// an empty list.
    /// </summary>
    private static IReadOnlyList<(int Wert, string Text)> Paare(IReadOnlyList<string> texte)
    {
        var paare = new List<(int, string)>();
        for (var i = 0; i < texte.Count; i++)
        {
            paare.Add((i, texte[i]));
        }
        return paare;
    }

    /// <summary>
    /// The fixed option texts come from GanglinienOptionenModell; the sheet names and the value and
    /// time column lists depend on the preview. A missing preview or a column count below 1 counts
    /// as one column.
    /// </summary>
    private void ListenFuellen(GanglinienVorschau vorschau)
    {
        _trennzeichen = Paare(GanglinienOptionenModell.TrennzeichenTexte());
        _dezimal = Paare(GanglinienOptionenModell.DezimalTexte());
        _einheit = Paare(GanglinienOptionenModell.EinheitTexte());
        _raster = Paare(GanglinienOptionenModell.RasterTexte());
        _konvention = Paare(GanglinienOptionenModell.KonventionTexte());
        _blattnamen = vorschau?.Blaetter ?? new List<string>();
        _blaetter = Paare(_blattnamen);
        var spalten = Math.Max(vorschau?.Spaltenzahl ?? 1, 1);
        _wertspalten = Paare(GanglinienOptionenModell.SpaltenTexte(spalten));
        _zeitspalten = Paare(GanglinienOptionenModell.ZeitspaltenTexte(spalten));
    }

    /// <summary>
    /// Reverses Optionen: maps option values back to list positions through
    /// GanglinienOptionenModell.Index, with its own third argument per list (4, 1, 0, 0, 0). The
    /// lists and the probe must already be set.
    /// </summary>
    private void OptionenInDialog(GanglinienImportOptionen o)
    {
        _iTrennzeichen = GanglinienOptionenModell.Index(GanglinienOptionenModell.Trennzeichenwerte, o.Trennzeichen, 4);
        _iDezimal = GanglinienOptionenModell.Index(GanglinienOptionenModell.Dezimalwerte, o.Dezimaltrenner, 1);
        _iEinheit = GanglinienOptionenModell.Index(GanglinienOptionenModell.Einheitswerte, o.Einheit, 0);
        _iRaster = GanglinienOptionenModell.Index(GanglinienOptionenModell.Rasterwerte, o.Raster, 0);
        _iKonvention = GanglinienOptionenModell.Index(GanglinienOptionenModell.Konventionswerte, o.Konvention, 0);
        _kopfzeile = o.Kopfzeile;
        _ersteDatenzeile = o.ErsteDatenzeileWirksam;
        _zeilenzahlGesetzt = o.Zeilenzahl > 0;
        // An unset row count (0) shows the probe's row count from the start row, or 0 without a
        // probe; _zeilenzahlGesetzt stays false, so Optionen still returns 0.
        _zeilenzahl = _zeilenzahlGesetzt ? o.Zeilenzahl : _probe?.ZeilenAbStart ?? 0;
        _jahr = Math.Max(0, o.Jahr);
        // Results of Grenzen are floored at 0, so neither column index is negative.
        _iWertspalte = Math.Max(GanglinienOptionenModell.Grenzen(o.WertSpalte, _wertspalten.Count), 0);
        // The time column list is shifted by one against ZeitSpalte: option -1 is passed as 1
        // below 0, i.e. 0, and Optionen subtracts 1 again; ZeitSpalte 2 is passed as 3.
        _iZeitspalte = Math.Max(GanglinienOptionenModell.Grenzen(o.ZeitSpalte + 1, _zeitspalten.Count), 0);
        _iBlatt = 0;
        if (_blattnamen.Count > 0)
        {
            // A missing or unknown sheet name selects the first sheet.
            var blattId = _blattnamen.IndexOf(o.Blattname ?? "");
            _iBlatt = blattId >= 0 ? blattId : 0;
        }
    }

    /// <summary>
    /// Builds the options from the dialog state. Jahr is sent only for formats with a year field,
    /// the row count only when the user set one, and ErsteDatenzeile at least 1; an out-of-range
    /// sheet index gives an empty name. BeiAktualisieren and BeiOk use it for their probe runs.
    /// </summary>
    public GanglinienImportOptionen Optionen()
    {
        return new GanglinienImportOptionen
        {
            Trennzeichen = GanglinienOptionenModell.Wert(GanglinienOptionenModell.Trennzeichenwerte, _iTrennzeichen, '\0'),
            Dezimaltrenner = GanglinienOptionenModell.Wert(GanglinienOptionenModell.Dezimalwerte, _iDezimal, '.'),
            Einheit = GanglinienOptionenModell.Wert(GanglinienOptionenModell.Einheitswerte, _iEinheit, GanglinienEinheit.Default),
            Raster = GanglinienOptionenModell.Wert(GanglinienOptionenModell.Rasterwerte, _iRaster, GanglinienRaster.Default),
            Konvention = GanglinienOptionenModell.Wert(GanglinienOptionenModell.Konventionswerte, _iKonvention, IntervallKonvention.Default),
            Kopfzeile = _kopfzeile,
            ErsteDatenzeile = Math.Max(1, _ersteDatenzeile),
            Zeilenzahl = _zeilenzahlGesetzt ? _zeilenzahl : 0,
            Jahr = F.Jahresfeld ? _jahr : 0,
            WertSpalte = Math.Max(0, _iWertspalte),
            ZeitSpalte = _iZeitspalte - 1,
            Blattname = _iBlatt >= 0 && _iBlatt < _blattnamen.Count ? _blattnamen[_iBlatt] : "",
        };
    }

    // Kopfzeile an: erste Datenzeile mindestens 2; Kopfzeile aus: erste Datenzeile 1.
    private void KopfzeileSetzen(bool kopfzeile)
    {
        _kopfzeile = kopfzeile;
        // Header on with first data row 1 moves it to 2, with row 4 keeps 4; header off always
        // resets it to 1.
        if (kopfzeile && _ersteDatenzeile < 2) { _ersteDatenzeile = 2; }
        if (!kopfzeile) { _ersteDatenzeile = 1; }
    }

    // Leer oder < 1 wird 1; ab 2 gibt es eine Kopfzeile.
    private void ErsteDatenzeileSetzen(int? zeile)
    {
        // Coupled with KopfzeileSetzen: entering 3 turns the header on; entering 1, 0 or nothing
        // sets 1 and turns it off.
        _ersteDatenzeile = Math.Max(1, zeile ?? 1);
        _kopfzeile = _ersteDatenzeile > 1;
    }

    // 0 zeigt leer; das Jahr lässt sich löschen — nur eine positive Zahl bleibt stehen.
    private void JahrSetzen(int? jahr) => _jahr = jahr.HasValue && jahr.Value > 0 ? jahr.Value : 0;

    // Leer oder 0 = unbegrenzt (0 steht nie im Zahlenfeld, weil ein Min von 1 greift).
    // Ohne Wert zeigt das Feld die Zeilen der Probe ab Start.
    private void ZeilenzahlSetzen(int? zahl)
    {
        // Only a positive value counts as set; otherwise the field falls back to the probe's row
        // count.
        _zeilenzahlGesetzt = zahl.HasValue && zahl.Value > 0;
        _zeilenzahl = _zeilenzahlGesetzt ? zahl!.Value : _probe?.ZeilenAbStart ?? 0;
    }

    // Außer bei der Ganglinie prüft OK zuerst einen Probelauf: lehnt er ab, bleibt der Dialog offen;
    // geschlossen wird erst bei einer Übernahme.
    private async Task BeiOk()
    {
        // Built once, then both probed and, on success, returned.
        var o = Optionen();
        // The Ganglinie format and a missing Vorschau callback skip the probe and close at once.
        if (!F.IstGanglinie && Vorschau is not null)
        {
            var ergebnis = await Vorschau(Pfad, o);
            var probe = ergebnis is not null && ergebnis.Lesbar ? ergebnis.Probe : null;
            // Rejected when the preview is null or unreadable, or its probe reports no success.
            if (probe is null || !probe.Erfolgreich)
            {
                // Format abgelehnt — das Fenster bleibt offen, die Einstellung lässt sich ändern.
                var meldung = ergebnis?.Meldungen.FirstOrDefault(m => m.Stufe == PruefStufe.Unlesbar);
                // Reason precedence: the probe's own reason, then the first Unlesbar message, then
                // the empty-file text.
                var grund = probe is not null && probe.Grund.Length > 0 ? probe.Grund :
                    meldung is not null ? GanglinienProtokollText.Text(meldung) : ResourceKern.IMPORT_PROT_DATEI_LEER;
                _meldung = string.Format(System.Globalization.CultureInfo.CurrentCulture, VorlageAbgelehnt, grund);
                // A present but failed probe replaces the shown probe and gets a new chart id;
                // _vorschau and the lists stay unchanged.
                if (probe is not null)
                {
                    _probe = probe;          // die Probe der eingestellten Form zeigen
                    _probeNummer++;
                }
                return;
            }
        }
        // Hands the options to the parent; closing is left to the Geschlossen handler.
        await Geschlossen.InvokeAsync(o);
    }

    private Task BeiAbbrechen() => Geschlossen.InvokeAsync(null);

    /// <summary>
    /// OK and Cancel from the button bar both end here; the close cross and Escape go straight to
    /// BeiAbbrechen.
    /// </summary>
    private Task BeiErgebnis(bool ok) => ok ? BeiOk() : BeiAbbrechen();

    /// <summary>
    /// Only Escape is handled; it relies on the focus that OnAfterRenderAsync puts on the root.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        return e.Key == "Escape" ? BeiAbbrechen() : Task.CompletedTask;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            // Focuses the root once, with scrolling prevented, so key presses reach the root's
            // keydown handler.
            await _wurzel.FocusAsync(true);
        }
    }

    // KI-Sicht auf die Maske: liest und setzt die Felder, liefert die Einträge der Auswahllisten.
    private GanglinieImportOptionenKiSicht? _kiSicht;
    private KiMaskenanmeldung? _kiMaske;

    /// <summary>
    /// Creates the AI view over the dialog state: a reader per field name (unknown names throw),
    /// the header flag, a writer through KiSetzen, list entries per field, the Excel flag and the
    /// format. Names not matched in the entries lookup fall back to the sheet list. The refresh
    /// hook re-renders through InvokeAsync, so it can be triggered outside the renderer's context.
    /// </summary>
    protected override void OnInitialized()
    {
        _kiSicht = new GanglinieImportOptionenKiSicht(
            feld => feld switch
            {
                "Trennzeichen" => _iTrennzeichen,
                "Dezimaltrenner" => _iDezimal,
                "Wertspalte" => _iWertspalte,
                "Zeitspalte" => _iZeitspalte,
                "Einheit" => _iEinheit,
                "Raster" => _iRaster,
                "Konvention" => _iKonvention,
                "Blatt" => _iBlatt,
                "ErsteDatenzeile" => _ersteDatenzeile,
                "Zeilenzahl" => _zeilenzahl,
                "Jahr" => _jahr,
                _ => throw new InvalidOperationException(feld),
            },
            () => _kopfzeile,
            (feld, wert) => KiSetzen(feld, wert),
            feld => feld switch
            {
                "Trennzeichen" => KiMaskenanmeldung.Eintraege(_trennzeichen, z => z.Wert, z => z.Text),
                "Dezimaltrenner" => KiMaskenanmeldung.Eintraege(_dezimal, z => z.Wert, z => z.Text),
                "Wertspalte" => KiMaskenanmeldung.Eintraege(_wertspalten, z => z.Wert, z => z.Text),
                "Zeitspalte" => KiMaskenanmeldung.Eintraege(_zeitspalten, z => z.Wert, z => z.Text),
                "Einheit" => KiMaskenanmeldung.Eintraege(_einheit, z => z.Wert, z => z.Text),
                "Raster" => KiMaskenanmeldung.Eintraege(_raster, z => z.Wert, z => z.Text),
                "Konvention" => KiMaskenanmeldung.Eintraege(_konvention, z => z.Wert, z => z.Text),
                _ => KiMaskenanmeldung.Eintraege(_blaetter, z => z.Wert, z => z.Text),
            },
            () => _vorschau?.IstExcel ?? false,
            () => F);
        // The registration lasts until Dispose; its refresh and Sperrgrund hooks delegate to this
        // component and its view.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_GanglinieImportOptionen", () => _kiSicht,
            new KiMaskenhaken { Auffrischen = () => { InvokeAsync(StateHasChanged); }, Sperrgrund = f => _kiSicht?.Sperrgrund(f) });
    }

    /// <summary>
    /// Writes a field set by the AI view. Fields with rules go through the same setters as the UI;
    /// selection indices are stored directly, and any value that is not an int stores 0. Kopfzeile
    /// turns on only for a boxed true, and unknown names throw. Re-renders afterwards through
    /// InvokeAsync.
    /// </summary>
    private void KiSetzen(string feld, object? wert)
    {
        var i = wert as int? ?? default;
        switch (feld)
        {
            case "Kopfzeile": KopfzeileSetzen(wert is true); break;
            case "ErsteDatenzeile": ErsteDatenzeileSetzen(wert as int?); break;
            case "Zeilenzahl": ZeilenzahlSetzen(wert as int?); break;
            case "Jahr": JahrSetzen(wert as int?); break;
            case "Trennzeichen": _iTrennzeichen = i; break;
            case "Dezimaltrenner": _iDezimal = i; break;
            case "Wertspalte": _iWertspalte = i; break;
            case "Zeitspalte": _iZeitspalte = i; break;
            case "Einheit": _iEinheit = i; break;
            case "Raster": _iRaster = i; break;
            case "Konvention": _iKonvention = i; break;
            case "Blatt": _iBlatt = i; break;
            default: throw new InvalidOperationException(feld);
        }
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Unregisters the AI mask so it no longer reaches this component.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    /// <summary>
    /// Returns the part after the last '/' or '\\': "a/b\c.csv" gives "c.csv"; without a separator
    /// the path itself, and null or empty gives "".
    /// </summary>
    private static string Kurzname(string pfad)
    {
        if (string.IsNullOrEmpty(pfad)) { return ""; }
        var trenner = pfad.LastIndexOfAny(new[] { '/', '\\' });
        return trenner < 0 ? pfad : pfad.Substring(trenner + 1);
    }

    // Eine Zeile der Vorschau — Nummer, Felder und ob sie vor der ersten Datenzeile liegt.
    public sealed record VorschauZeile(string Nummer, string[] Felder, bool Kopfzeile)
    {
        // Fehlende Felder bleiben leer.
        public string Feld(int spalte) => spalte < Felder.Length ? Felder[spalte] : "";
    }
}
