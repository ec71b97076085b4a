/*
 * Builds a two-tab dialog that exports projects to package files and imports packages back; the
 * caller supplies the data and all file, export, import and backup operations through `Daten`. On
 * export, picking rows in a filterable list fills `_wahl`, and `WahlGeaendert` turns that set,
 * with `_abgewaehlt`, into transfer groups and the stem projects pulled in along with them. One
 * group goes to a single file, and several groups go to a chosen folder. On import, one file gives
 * a preview, while several files give an ordered package table. A run may first ask a confirmation
 * question, which `BeiFrage` resolves. While `_laeuft` is set, editing and closing are blocked,
 * and progress replaces the status banner.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;

namespace EPOS.UI.Dialoge.Projekt;

/// <summary>
/// Projekt exportieren / importieren (Portierung <c>ProjektExportImportCtrl</c>).
/// Zwei Reiter: Exportieren (Filtertabelle der Projekte mit Mehrfachauswahl, Varianten je Gruppe)
/// und Importieren (Paketdatei(en), Zielname, Verhalten bei vorhandenem Namen, Sicherung).
///
/// Der Datenstand wird vom Aufrufer geholt — hier steckt eine einzige Darstellung.
/// </summary>
public class ProjektTransferDialog : ComponentBase, IDisposable
{
    /// <summary>Schema-Version, die dieses Programm schreibt.</summary>
    private const int Schemaversion = 329;
    /// <summary>Älteste Schema-Version, die ohne Weiteres angehoben wird.</summary>
    private const int UntereSchemaversion = 61;

    /// <summary>Sichtbare Texte von <c>ProjektExportImportCtrl</c>.
    /// Schlüsselnamen wie am alten Formular.</summary>
    [Parameter] public string TitelText { get; set; } = "Projekt exportieren / importieren";
    /// <summary>
    /// Every text parameter has a default and can be replaced by the caller. Texts with `{n}`
    /// placeholders are passed through `string.Format`, so a replacement must keep the same number
    /// of placeholders.
    /// </summary>
    [Parameter] public string ReiterExport { get; set; } = "Exportieren";
    [Parameter] public string ReiterImport { get; set; } = "Importieren";
    [Parameter] public string LabelProjekt { get; set; } = "Projekt:";
    [Parameter] public string LabelVarianten { get; set; } = "Varianten mitexportieren:";
    [Parameter] public string LeerVarianten { get; set; } = "Keine Einträge zur Auswahl.";
    [Parameter] public string BtnExport { get; set; } = "Exportieren…";
    [Parameter] public string BtnDatei { get; set; } = "Datei wählen…";
    [Parameter] public string LabelDatei { get; set; } = "Datei:";
    [Parameter] public string LabelZielname { get; set; } = "Zielname (leer = aus Datei):";
    [Parameter] public string LabelKonflikt { get; set; } = "Falls dieser Name bereits existiert:";
    [Parameter] public string OptNeuerName { get; set; } = "Unter neuem Namen importieren";
    [Parameter] public string OptUeberschreiben { get; set; } = "Vorhandenes Projekt überschreiben";
    [Parameter] public string OptAbbrechen { get; set; } = "Abbrechen";
    [Parameter] public string LabelSicherung { get; set; } = "Sicherungskopie der Datenbank vor dem Import anlegen";
    [Parameter] public string BtnImport { get; set; } = "Importieren…";
    [Parameter] public string BtnSchliessen { get; set; } = "Schließen";
    [Parameter] public string Dateifilter { get; set; } = "WP-Projekt (*.wpx)|*.wpx";
    [Parameter] public string MeldungProjektWaehlen { get; set; } = "Bitte ein Projekt auswählen.";
    [Parameter] public string MeldungDateiWaehlen { get; set; } = "Bitte zuerst eine Datei wählen.";
    [Parameter] public string StatusExportLaeuft { get; set; } = "Export läuft …";
    [Parameter] public string StatusExportOk { get; set; } = "Export abgeschlossen.";
    [Parameter] public string StatusExportFehler { get; set; } = "Export fehlgeschlagen.";
    /// <summary>Mit Ort und ein abgesetzter Block je Zeile — der Pfad ist oft breiter als das Fenster.</summary>
    [Parameter] public string MeldungExportOk { get; set; } = "Projekt exportiert{0}:\r\n{1}";
    /// <summary>
    /// This is inserted as `{0}` into `MeldungExportOk`. For example, with two variants it gives "
    /// (mit 2 Variante(n))", so the message reads "Projekt exportiert (mit 2 Variante(n)):"
    /// followed by a line break and the file path.
    /// </summary>
    [Parameter] public string MeldungExportVarianten { get; set; } = " (mit {0} Variante(n))";
    /// <summary>
    /// `Vorschautext` fills this with the preview's source project, export date and schema level,
    /// in that order.
    /// </summary>
    [Parameter] public string InfoPaket { get; set; } = "Quellprojekt: {0} · Exportdatum: {1} · Schema-Version: {2}";
    [Parameter] public string InfoVarianten { get; set; } = "Varianten ({0}): {1}";
    [Parameter] public string FrageUeberschreiben { get; set; } =
        "Ein evtl. vorhandenes Projekt gleichen Namens wird unwiderruflich überschrieben. Fortfahren?";
    [Parameter] public string FrageUeberschreibenTitel { get; set; } = "Überschreiben";
    /// <summary>Meldung nach angelegter Sicherungskopie.</summary>
    [Parameter] public string StatusSicherung { get; set; } = "Sicherung: {0}";
    [Parameter] public string FrageSicherung { get; set; } =
        "Die Sicherungskopie konnte nicht angelegt werden:\n{0}\n\nTrotzdem importieren?";
    /// <summary>Ein eigener Titel — sonst stünde „Überschreiben" über der Sicherungsfrage.</summary>
    [Parameter] public string FrageSicherungTitel { get; set; } = "Sicherung";
    [Parameter] public string StatusImportLaeuft { get; set; } = "Import läuft …";
    [Parameter] public string StatusImportOk { get; set; } = "Import abgeschlossen.";
    [Parameter] public string TitelImportFertig { get; set; } = "Import abgeschlossen";
    /// <summary>Die Überschrift des Berichts nach dem Sammelexport.</summary>
    [Parameter] public string TitelExportFertig { get; set; } = "Export abgeschlossen";
    [Parameter] public string MeldungImportFehler { get; set; } = "Import fehlgeschlagen:\n{0}";
    [Parameter] public string MeldungUnbekannt { get; set; } = "unbekannter Fehler";
    [Parameter] public string StatusTabelle { get; set; } = "… {0}";
    [Parameter] public string StatusBericht { get; set; } = "Bericht: {0}";
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";
    /// <summary>Schlüssel der Dialoghilfe; leer blendet den Infoknopf aus.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "";
    /// <summary>Sichtbare Texte des Dialogs — übersteuerbar (i18n).</summary>
    [Parameter] public ProjektTransferTexte Texte { get; set; } = new();

    /// <summary>
    /// This holds the key of the active tab. It must match the `Schluessel` values given to the two
    /// `Reiterblatt` components. `Aktions` shows the import button only for "IMPORT", and any other
    /// value shows the export button.
    /// </summary>
    private string _reiter = "EXPORT";   // EXPORT, IMPORT

    // ----- Standardbausteine -----
    private readonly HashSet<int> _wahl = [];
    /// <summary>
    /// `_wahl` holds the ids of the rows chosen directly in the list. `_abgewaehlt` holds the
    /// variant ids that were deselected in a group's variant list. `GruppeGeaendert` never adds a
    /// directly chosen id to `_abgewaehlt`. Both sets feed `Projektgruppierung.Gruppieren`.
    /// </summary>
    private readonly HashSet<int> _abgewaehlt = [];
    /// <summary>
    /// This holds row indices into the current filtered view, not project ids. Because of this,
    /// `BeiGefiltert` rebuilds it from `_wahl` whenever the filter changes.
    /// </summary>
    private readonly EPOS.UI.Bausteine.Zeilenmarkierung _markierung = new();
    /// <summary>
    /// The same filter state object goes to the list component and to `Anzeige`. This keeps the
    /// indices the list reports consistent with the rows `Anzeige` returns.
    /// </summary>
    private readonly WindowsFormsApplication1.Katalogfilterstand _filterstand = new();

    // ----- Ausgabe der Exportseite -----
    private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> _zeilen = [];
    /// <summary>
    /// These groups are rebuilt by `WahlGeaendert`. One group takes the single-file export path,
    /// and more than one takes the collective export to `_zielordner`.
    /// </summary>
    private IReadOnlyList<WindowsFormsApplication1.Transfergruppe> _gruppen = [];
    /// <summary>
    /// These are the ids that grouping pulled in beyond the direct choice. Matching rows are
    /// flagged "MITGENOMMEN", and the list is also passed to `Projekttransferprofil.Zeilen` when
    /// the rows are rebuilt.
    /// </summary>
    private IReadOnlyList<int> _nachgezogen = [];

    /// <summary>
    /// Only the collective export uses this folder. `Exportieren` refuses to start a multi-group
    /// export while it is empty.
    /// </summary>
    private string _zielordner = "";

    // ----- Eingabe der Importseite -----
    private string _paketpfad = "";
    /// <summary>
    /// Only `PaketeWaehlen` fills this list. A count above one switches the import tab from the
    /// preview to the table, hides the target-name field and lets `Lauf` choose the collective
    /// import.
    /// </summary>
    private readonly List<Paketzeile> _pakete = [];
    private string _zielname = "";
    /// <summary>
    /// New imports default to importing under a new name when the name already exists.
    /// </summary>
    private WindowsFormsApplication1.ProjektExportImportCtrl.BeiVorhandenem _modus = WindowsFormsApplication1.ProjektExportImportCtrl.BeiVorhandenem.NeuerName;
    /// <summary>
    /// The backup is on by default. It only takes effect when the caller provides
    /// `Daten.SicherungAnlegen`.
    /// </summary>
    private bool _sicherung = true;
    /// <summary>
    /// This is the preview of the single chosen package. `PaketGewaehlt` and `PaketeWaehlen` also
    /// use its `Quellprojekt` to tell whether `_zielname` was prefilled or typed by the user.
    /// </summary>
    private EPOS.UI.Dienste.PaketVorschau? _vorschau;

    private WindowsFormsApplication1.Katalogfilterprofil? _listenprofil;


    /// <summary>
    /// The profile is built on first access, using whatever `Spaltentext` holds at that moment, and
    /// then cached for the lifetime of the component.
    /// </summary>
    private WindowsFormsApplication1.Katalogfilterprofil Listenprofil
        => _listenprofil ??= WindowsFormsApplication1.Projekttransferprofil.Profil(Spaltentext);



    // ----- Lauf -----

    private bool _laeuft;
    /// <summary>
    /// This is the progress share shown by the `Fortschritt` component. It is reset to null at the
    /// start and end of every run, and only `BeiLauf` sets it from collective progress reports.
    /// </summary>
    private double? _anteil;
    private EPOS.UI.Bausteine.WarnStufe _statusStufe;
    /// <summary>
    /// Any value other than `Keine` opens the confirmation box and makes `BeiTaste` ignore keys.
    /// `BeiFrage` reads the value and resets it.
    /// </summary>
    private Frageart _frage;
    /// <summary>
    /// This holds the exception message from a failed backup. `Fragetext` formats it into the
    /// backup question.
    /// </summary>
    private string _fragegrund = "";
    /// <summary>
    /// This is passed to `Geschlossen` when the dialog closes. It is only ever set to true, so one
    /// successful import in this dialog is enough for the flag to stay on.
    /// </summary>
    private bool _importErfolgreich;
    /// <summary>Die Projektliste, aus der <see cref="_zeilen"/> zuletzt gebaut wurde.</summary>
    private object? _zeilenAbzug;

    // ----- Assistentenanbindung -----
    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// This is assigned in `OnInitialized` before the assistant registration reads it through its
    /// getter.
    /// </summary>
    private ProjektTransferKiSicht _kiSicht = null!;

    /// <summary>
    /// The progress bar and the banner share this one text. `Melden` and the progress callbacks
    /// overwrite it, and some steps append backup or report notes to it after the run.
    /// </summary>
    private string _status = "";
    /// <summary>
    /// When this is non-empty, the report is shown as a read-only text field. Exports and imports
    /// either replace the list or clear it, and `_berichtExport` selects the heading.
    /// </summary>
    private List<string> _bericht = [];
    /// <summary>Ob der Bericht vom Sammelexport stammt (sonst von einem Import).</summary>
    private bool _berichtExport;


    // ----- Daten -----

    /// <summary>Die Projekte des Hauptfensters zur Auswahl und für die Abzüge.</summary>
    [Parameter] public EPOS.UI.Dienste.ProjektTransferDaten? Daten { get; set; }

    /// <summary>Meldet das Schließen; <c>true</c>, wenn etwas importiert wurde.</summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Liefert die sichtbare Spaltenbezeichnung zu einem Feldnamen des Dialogtextkatalogs.</summary>
    [Parameter] public Func<string, string>? Spaltentext { get; set; }



    // ----- Rohlesung für den Aufrufer -----

    /// <summary>Das Hauptprojekt der ersten Gruppe — Einzelschnittstelle.</summary>
    public string Projekt => _gruppen.Count > 0 ? _gruppen[0].Stamm : "";
    /// <summary>Dessen Varianten der ersten Gruppe.</summary>
    public IReadOnlyList<string> GewaehlteVarianten => _gruppen.Count > 0 ? _gruppen[0].Varianten : [];
    /// <summary>Alle Gruppen, für den Sammelexport.</summary>
    public IReadOnlyList<WindowsFormsApplication1.Transfergruppe> Gruppen => _gruppen;
    /// <summary>
    /// This returns a new list of the chosen ids, sorted ascending, independent of the set's
    /// internal order.
    /// </summary>
    public IReadOnlyList<int> Gewaehlt => _wahl.OrderBy(i => i).ToList();
    public string Zielordner => _zielordner;
    /// <summary>Die Pakete des Sammelimports, in der von der Kette geforderten Reihenfolge.</summary>
    public IReadOnlyList<Paketzeile> Pakete => _pakete;


    // ----- Abgeleitete Anzeige -----

    private IReadOnlyList<(int Id, string Text)> Konfliktmodi =>
    [
        ((int)WindowsFormsApplication1.ProjektExportImportCtrl.BeiVorhandenem.NeuerName, OptNeuerName),
        ((int)WindowsFormsApplication1.ProjektExportImportCtrl.BeiVorhandenem.Ueberschreiben, OptUeberschreiben),
        ((int)WindowsFormsApplication1.ProjektExportImportCtrl.BeiVorhandenem.Abbrechen, OptAbbrechen),
    ];

    /// <summary>
    /// For `Sicherung`, the failure reason is formatted into the question. For `Keine`, the text is
    /// empty, which matches the box being closed.
    /// </summary>
    private string Fragetext => _frage switch
    {
        Frageart.Ueberschreiben => FrageUeberschreiben,
        Frageart.Sicherung => string.Format(FrageSicherung, _fragegrund),
        _ => "",
    };

    /// <summary>
    /// Every value other than `Sicherung`, including `Keine`, gets the overwrite title.
    /// </summary>
    private string FrageTitel => _frage == Frageart.Sicherung ? FrageSicherungTitel : FrageUeberschreibenTitel;

    /// <summary>Kopfdaten des gewählten Pakets, darunter Varianten und Schema-Anhebung.</summary>
    private string Vorschautext
    {
        get
        {
            // With no preview, the banner is not rendered at all. A preview error replaces the
            // whole header text.
            if (_vorschau is null) return "";
            if (!string.IsNullOrEmpty(_vorschau.Fehler)) return _vorschau.Fehler;
            // The result is built line by line. For example, a package with two variants that
            // needs an upgrade gives three lines: the header, then "Varianten (2): A, B", then the
            // upgrade notice.
            string text = string.Format(InfoPaket, _vorschau.Quellprojekt, _vorschau.Exportdatum, _vorschau.Schemastand);
            if (_vorschau.Varianten.Count > 0)
                text += "\n" + string.Format(InfoVarianten, _vorschau.Varianten.Count, string.Join(", ", _vorschau.Varianten));
            string anhebung = Anhebungstext(_vorschau.Schemastand);
            if (anhebung.Length > 0) text += "\n" + anhebung;
            return text;
        }
    }

    /// <summary>
    /// When `Daten` is missing, this gives an empty list, so the grouping, rows and variant lists
    /// simply come out empty.
    /// </summary>
    private IReadOnlyList<WindowsFormsApplication1.ProjektKopfZeile> Bestand
        => Daten?.Projekte ?? Array.Empty<WindowsFormsApplication1.ProjektKopfZeile>();


    /// <summary>Hinweis zur Schema-Anhebung eines Pakets; leer, wenn keine nötig ist.</summary>
    private string Anhebungstext(int stand)
    {
        // The "package is newer" check runs before the `Noetig` check. A newer package therefore
        // always gets its own warning, whatever `Noetig` says.
        WindowsFormsApplication1.Paketanhebung.Vorschau vorschau = WindowsFormsApplication1.Paketanhebung.Vorschauen(stand);
        if (vorschau.Neuer) return string.Format(Texte.PaketSchemaNeuer, vorschau.Von, vorschau.Bis);
        if (!vorschau.Noetig) return "";
        string text = string.Format(Texte.InfoAnhebung, vorschau.Von, vorschau.Bis,
            vorschau.Schritte, vorschau.Umformungen);
        // When the upgrade starts below the supported floor, a second sentence with
        // `UntereSchemaversion` is appended.
        if (vorschau.UnterGrenze) text += " " + string.Format(Texte.InfoAnhebungGrenze, UntereSchemaversion);
        return text;
    }


    // ----- Lebenszyklus -----

    protected override void OnInitialized()
    {
        // These accessors let the assistant read and write the target name, conflict mode and
        // backup switch. Each setter requests a re-render through `InvokeAsync`, so it also works
        // when called outside the component's own event handling, and the returned task is
        // discarded.
        _kiSicht = new ProjektTransferKiSicht
        {
            ZielnameLesen = () => _zielname,
            ZielnameSetzen = w => { _zielname = w; _ = InvokeAsync(StateHasChanged); },
            KonfliktLesen = () => (int)_modus,
            KonfliktSetzen = w => { ModusGewaehlt(w); _ = InvokeAsync(StateHasChanged); },
            KonfliktEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege<(int Id, string Text)>(
                Konfliktmodi, z => z.Id, z => z.Text),
            SicherungLesen = () => _sicherung,
            SicherungSetzen = w => { _sicherung = w; _ = InvokeAsync(StateHasChanged); },
        };
        // This registers the dialog with the assistant under a fixed form key, passing the view
        // getter, the hooks and an empty list of choice sources. `Dispose` releases the
        // registration.
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer<ProjektTransferKiSicht>("Form_ProjektExportImport", () => _kiSicht, KiHaken(),
            Array.Empty<(string, Func<IReadOnlyList<KiKern.KiWahleintrag>>)>());
    }

    /// <summary>
    /// Blazor runs this after every parameter update, not only the first one.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Die Zeilen werden nur neu gebaut, wenn der Aufrufer eine andere Projektliste liefert.
        if (!ReferenceEquals(Daten?.Projekte, _zeilenAbzug))
        {
            // The rows are compared by reference. A new list object with the same content still
            // triggers a rebuild, while changes made inside the same list object do not.
            _zeilenAbzug = Daten?.Projekte;
            // On the first call `_nachgezogen` is still empty. On later calls it carries the flags
            // from the previous selection into the rebuilt rows.
            _zeilen = WindowsFormsApplication1.Projekttransferprofil.Zeilen(Bestand, _nachgezogen);
        }
        // This runs on every parameter update, so the groups and flags always follow the current
        // `Bestand`, even when the rows were kept.
        WahlGeaendert();
    }

    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    /// <summary>
    /// While a run is active the assistant sees the form as read-only, with a fixed reason text.
    /// Field-level blocks come from `KiSperrgrund`.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => { _ = InvokeAsync(StateHasChanged); },
        Schreibgeschuetzt = () => _laeuft,
        Schreibschutzgrund = () => WindowsFormsApplication1.MyResource.Resource.KI_PTR_LAEUFT,
        Sperrgrund = KiSperrgrund,
    };

    /// <summary>Warum der Assistent ein Feld gerade nicht setzen darf; <c>null</c>, wenn er darf.</summary>
    private string? KiSperrgrund(string feld) => feld switch
    {
        "zielname" when _pakete.Count > 1 => Texte.MeldungZielnameMehrere,
        "sicherung" when Daten?.SicherungAnlegen is null => WindowsFormsApplication1.MyResource.Resource.KI_PTR_KEINE_SICHERUNG,
        _ => null,
    };

    private void ModusGewaehlt(int? wert)
    {
        // A null selection becomes 0 through `GetValueOrDefault` and is cast to whichever
        // `BeiVorhandenem` member has the value 0.
        _modus = (WindowsFormsApplication1.ProjektExportImportCtrl.BeiVorhandenem)wert.GetValueOrDefault();
    }


    // ----- Auswahl -----

    /// <summary>Gruppen und nachgezogene Stammprojekte neu bilden und in der Liste kennzeichnen.</summary>
    private void WahlGeaendert()
    {
        // The pulled-in ids and the groups are both recomputed from the full `Bestand`, not from
        // the filtered view. Because of this, rows that are currently filtered out still count.
        _nachgezogen = WindowsFormsApplication1.Projektgruppierung.Nachgezogen(Bestand, _wahl);
        _gruppen = WindowsFormsApplication1.Projektgruppierung.Gruppieren(Bestand, _wahl, _abgewaehlt);
        var mitgenommen = new HashSet<int>(_nachgezogen);
        // The flag is set on every row, including rows hidden by the filter, so it is already
        // correct when the filter changes.
        foreach (WindowsFormsApplication1.Katalogfilterzeile zeile in _zeilen)
            zeile.MitKennzeichen("MITGENOMMEN", mitgenommen.Contains(zeile.Id));
    }

    /// <summary>
    /// This is recomputed on each call. The indices in `_markierung` and in click events always
    /// refer to the list returned here.
    /// </summary>
    private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> Anzeige()
        => WindowsFormsApplication1.Katalogfilter.Anwenden(Listenprofil, _zeilen, _filterstand);

    /// <summary>
    /// Highlighting is looked up by id in `_wahl`, so a chosen row stays highlighted after
    /// filtering moves its index.
    /// </summary>
    private bool IstGewaehlt(WindowsFormsApplication1.Katalogfilterzeile zeile) => _wahl.Contains(zeile.Id);

    private void BeiMehrfachwahl(EPOS.UI.Bausteine.Katalogliste.Mehrfachklick klick)
    {
        // The marking handles Ctrl and Shift on display indices. After that, the selection for the
        // visible rows is taken over from the marking.
        _markierung.Anklicken(klick.Index, klick.Strg, klick.Umschalt);
        WahlAusMarkierung(Anzeige());
    }

    private void BeiMehrfachalle(EPOS.UI.Bausteine.Katalogliste.Mehrfachalle alle)
    {
        // The list may send the rows it acted on. If it does not, the current filtered view is
        // used, so "select all" covers only the visible rows.
        IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> anzeige = alle.Zeilen ?? Anzeige();
        if (alle.Waehlen) _markierung.AlleWaehlen(anzeige.Count);
        else _markierung.Leeren();
        WahlAusMarkierung(anzeige);
    }

    /// <summary>Nach dem Filtern die Markierung aus der Wahl neu aufbauen.</summary>
    private void BeiGefiltert()
    {
        // After filtering, the old indices point to different rows. The marking is therefore
        // rebuilt from the ids in `_wahl` against the new view.
        IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> anzeige = Anzeige();
        _markierung.Leeren();
        for (int i = 0; i < anzeige.Count; i++)
            if (_wahl.Contains(anzeige[i].Id)) _markierung.Hinzufuegen(i);
        // Releasing the anchor keeps the next Shift-click from spanning out from an index that
        // belonged to the previous view.
        _markierung.AnkerLoesen();
    }

    /// <summary>Die sichtbaren Zeilen übernehmen ihre Wahl aus der Markierung; ausgefilterte bleiben unberührt.</summary>
    private void WahlAusMarkierung(IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> anzeige)
    {
        // For example, suppose the visible ids are 5, 7 and 9, `_wahl` is {3, 7}, and the marking
        // is {0, 2}. Removing the visible ids leaves {3}, and adding the marked rows gives {3, 5,
        // 9}. Id 3 is filtered out, so it stays chosen.
        foreach (WindowsFormsApplication1.Katalogfilterzeile zeile in anzeige) _wahl.Remove(zeile.Id);
        // The range check drops marked indices that no longer exist in this view.
        foreach (int index in _markierung.Gewaehlt)
            if (index >= 0 && index < anzeige.Count) _wahl.Add(anzeige[index].Id);
        WahlGeaendert();
    }

    /// <summary>
    /// The first number counts the directly chosen ids whose row has a positive `StammId`. The
    /// second counts the ids that grouping pulled in.
    /// </summary>
    private string StammzugText => string.Format(Texte.HinweisStammzug,
        _wahl.Count(id => Bestand.Any(z => z.Id == id && z.StammId > 0)), _nachgezogen.Count);

    /// <summary>Varianten einer Gruppe als Listbox-Einträge, nach Name sortiert.</summary>
    private IReadOnlyList<(int Id, string Text)> VariantenEintraege(WindowsFormsApplication1.Transfergruppe gruppe)
        => Bestand.Where(z => z.StammId == gruppe.StammId && z.Id != gruppe.StammId)
            .OrderBy(z => z.Name, StringComparer.CurrentCultureIgnoreCase).ThenBy(z => z.Id)
            .Select(z => (z.Id, z.Name)).ToList();

    /// <summary>
    /// Eine direkt gewählte Variante ist in ihrer Gruppe gesperrt — abwählen lässt sie sich nur in der Liste.
    /// </summary>
    private string Sperrgrund(int id) => _wahl.Contains(id) ? Texte.GesperrtGewaehlt : "";

    /// <summary>
    /// Übernimmt die Abwahl von Varianten einer Gruppe; direkt gewählte Projekte werden nicht abgewählt.
    /// </summary>
    private void GruppeGeaendert(IReadOnlyList<(int Id, string Text)> eintraege, IReadOnlyList<int> gewaehlt)
    {
        // For example, suppose a group lists variants 11, 12 and 13, and the box returns {11}.
        // Variant 11 leaves `_abgewaehlt`. Variant 12, if it is not in `_wahl`, is added. Variant
        // 13, if it was chosen directly in the list, is left alone.
        foreach ((int id, _) in eintraege)
        {
            if (gewaehlt.Contains(id)) _abgewaehlt.Remove(id);
            else if (!_wahl.Contains(id)) _abgewaehlt.Add(id);
        }
        WahlGeaendert();
    }

    /// <summary>
    /// When the caller offers no folder chooser, nothing happens. A cancelled or empty answer keeps
    /// the folder chosen earlier.
    /// </summary>
    private async Task ZielordnerWaehlen()
    {
        if (Daten?.ZielordnerWaehlen is null) return;
        string? ordner = await Daten.ZielordnerWaehlen();
        if (!string.IsNullOrEmpty(ordner)) _zielordner = ordner;
    }

    /// <summary>
    /// Dateiauswahl der Dateiwahl, sofern der Aufrufer einen Lesedialog liefert.
    /// </summary>
    private Func<string, Task<string>>? PaketWaehlen => Daten?.PaketLesen is null
        ? null
        : _ => Daten.PaketLesen();

    /// <summary>
    /// Datei gewählt: Vorschau lesen.
    /// Der Zielname wird nur bei leerem oder noch vom vorigen Paket vorbelegtem Feld vorbelegt.
    /// </summary>
    private void PaketGewaehlt(string? pfad)
    {
        // A null path counts as empty. Any report from an earlier run is cleared, so the new
        // choice starts clean.
        _paketpfad = pfad ?? "";
        _bericht.Clear();
        // The previous preview's source name is read before the preview is cleared. The prefill
        // check below compares against it.
        string? vorbelegt = _vorschau?.Quellprojekt;
        _vorschau = null;
        // With an empty path or no `Daten`, the preview stays null, so the banner disappears and
        // `_zielname` is left as it was.
        if (string.IsNullOrEmpty(_paketpfad) || Daten is null) return;
        _vorschau = Daten.Vorschau(_paketpfad);
        // The target name is prefilled only when the field is blank or still holds the previous
        // package's name and the preview has no error, so a name the user typed is kept.
        if ((string.IsNullOrWhiteSpace(_zielname) || _zielname == vorbelegt) && string.IsNullOrEmpty(_vorschau.Fehler))
            _zielname = _vorschau.Quellprojekt ?? "";
    }

    /// <summary>
    /// This validates the selection, then chooses between the collective export and the single-file
    /// export, which asks the caller for a save path and reports the result.
    /// </summary>
    private async Task Exportieren()
    {
        if (Daten is null) return;
        // With no group there is nothing to export, so a warning is shown and nothing else
        // changes.
        if (_gruppen.Count == 0) { Melden(Texte.MeldungKeineWahl, EPOS.UI.Bausteine.WarnStufe.Warnung); return; }

        if (_gruppen.Count > 1)
        {
            // Mehrere Gruppen ergeben mehrere Pakete — der Einzeldateidialog gehört nicht dazu.
            if (Daten.ExportierenMehrere is null) { Melden(Texte.MeldungKeineWahl, EPOS.UI.Bausteine.WarnStufe.Warnung); return; }
            // The folder is checked only after confirming that the caller supports collective
            // export, so this warning appears only when a folder is really the missing piece.
            if (string.IsNullOrEmpty(_zielordner)) { Melden(Texte.MeldungKeinOrdner, EPOS.UI.Bausteine.WarnStufe.Warnung); return; }
            await SammelExport();
            return;
        }

        // Exactly one group exists at this point, so it is the whole export.
        WindowsFormsApplication1.Transfergruppe gruppe = _gruppen[0];

        // Der Aufrufer stellt den Speicherweg einer Datei bereit.
        if (Daten.PaketSchreiben is null) return;
        // The suggested file name is the stem project's name with the ".wpx" extension. The caller
        // may return a different path.
        string pfad = await Daten.PaketSchreiben($"{gruppe.Stamm}.wpx");
        // An empty path means the save dialog was cancelled, so the export stops without any
        // status message.
        if (string.IsNullOrEmpty(pfad)) return;

        // The project and variants are copied into locals, so the background call keeps using them
        // even if `_gruppen` is replaced while it runs.
        string projekt = gruppe.Stamm;
        IReadOnlyList<string> varianten = gruppe.Varianten;
        // Setting `_laeuft` hides the close cross, disables the buttons and makes the assistant
        // read-only. The explicit re-render shows this before the long call starts.
        _laeuft = true; _anteil = null; _status = StatusExportLaeuft; _bericht.Clear();
        StateHasChanged();
        // Die Exportarbeit läuft im Hintergrund; die Meldungen kommen über Progress zurück,
        // damit die Fortschrittszeile mitläuft.
        var melder = new Progress<string>(t => { if (!_laeuft) return; _status = t; StateHasChanged(); });
        bool ok = await SpeicherEngine.Kulturweitergabe.Starten(
            () => Daten.Exportieren(projekt, varianten, pfad, melder));
        _laeuft = false;
        // Only an explicit failure result is reported as an error. After that, `_laeuft` is
        // already false, so the banner shows instead of the progress bar.
        if (ok == false) { Melden(StatusExportFehler, EPOS.UI.Bausteine.WarnStufe.Fehler); return; }

        string vtext = varianten.Count > 0 ? string.Format(MeldungExportVarianten, varianten.Count) : "";
        // For example, exporting one project with no variants shows the success status, followed
        // by "Projekt exportiert:", a line break and the path.
        Melden($"{StatusExportOk} {string.Format(MeldungExportOk, vtext, pfad)}", EPOS.UI.Bausteine.WarnStufe.Hinweis);
    }

    /// <summary>
    /// This exports every group into the chosen folder, then shows one report line per group and a
    /// summary banner.
    /// </summary>
    private async Task SammelExport()
    {
        if (Daten?.ExportierenMehrere is null) return;
        // The groups and folder are taken as snapshots, so changes made during the run do not
        // reach the background call.
        IReadOnlyList<WindowsFormsApplication1.Transfergruppe> gruppen = _gruppen;
        string ordner = _zielordner;
        _laeuft = true; _anteil = null; _status = StatusExportLaeuft; _bericht.Clear();
        StateHasChanged();
        // The progress reports go to `BeiLauf`, which updates both the share and the text, unlike
        // the single export, which only reports text.
        var melder = new Progress<WindowsFormsApplication1.ImportFortschritt>(BeiLauf);
        WindowsFormsApplication1.ExportBilanz bilanz = await SpeicherEngine.Kulturweitergabe.Starten(
            () => Daten.ExportierenMehrere(gruppen, ordner, melder));
        _laeuft = false; _anteil = null;
        _berichtExport = true;
        // A successful group shows "group → file", and a failed one shows "group: reason".
        // `_berichtExport` makes the report carry the export heading.
        _bericht = [.. bilanz.Zeilen.Select(z => z.Erfolg ? $"{z.Gruppe} → {z.Datei}" : $"{z.Gruppe}: {z.Grund}")];
        // The banner turns into an error as soon as at least one group failed. Otherwise it stays
        // a notice.
        Melden(string.Format(Texte.BilanzExport, bilanz.Geschrieben, bilanz.Pakete, bilanz.Fehler),
            bilanz.Fehler > 0 ? EPOS.UI.Bausteine.WarnStufe.Fehler : EPOS.UI.Bausteine.WarnStufe.Hinweis);
    }

    private void BeiLauf(WindowsFormsApplication1.ImportFortschritt f)
    {
        // Reports that arrive after the run ended are dropped, so a late message cannot overwrite
        // the final summary.
        if (!_laeuft) return;
        _anteil = f.Anteil;
        // The text is only reformatted when the report carries at least three values. With fewer
        // values the previous status text stays, while the share is still updated.
        _status = f.Werte.Length >= 3 ? string.Format(Texte.LaufPaket, f.Werte[0], f.Werte[1], f.Werte[2]) : _status;
        _statusStufe = EPOS.UI.Bausteine.WarnStufe.Hinweis;
        StateHasChanged();
    }

    /// <summary>Mehrere Pakete wählen und für die Paketetabelle aufbereiten.</summary>
    private async Task PaketeWaehlen()
    {
        // This prepares the chosen files for a collective import: it reads each file's header,
        // puts them in the order the import chain requires, adds notes for errors, stem sources
        // and duplicates, and fills the package table.
        if (Daten?.PaketeLesen is null) return;
        IReadOnlyList<string> pfade = await Daten.PaketeLesen();
        // A cancelled or empty choice leaves the previous package list, preview and target name
        // untouched.
        if (pfade is null || pfade.Count == 0) return;
        _bericht.Clear(); _status = "";
        // The single-file state is cleared, so a path from an earlier pick cannot be imported
        // alongside the new list.
        // Ein vom früheren Paket vorbelegter Zielname geht mit ihm.
        if (_zielname == _vorschau?.Quellprojekt) _zielname = "";
        _pakete.Clear(); _vorschau = null; _paketpfad = ""; 
        var koffer = new List<WindowsFormsApplication1.Paketkopf>();
        foreach (string pfad in pfade)
            koffer.Add(Daten.Paketkopf is not null ? Daten.Paketkopf(pfad) : AusVorschau(pfad, Daten.Vorschau(pfad)));

        // Reihenfolge der Kette: das Variantenhauptprojekt zuerst, vor den Varianten —
        // diese brauchen den Stamm.
        IReadOnlyList<WindowsFormsApplication1.Paketkopf> sortiert = WindowsFormsApplication1.ProjektExportImportCtrl.Reihenfolge(koffer);
        // This maps each source project name, ignoring case, to its first position in the sorted
        // order. For example, if "Alpha" is at 0 and "alpha" at 2, row 2 gets the duplicate note
        // with the one-based number 1.
        var nachName = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < sortiert.Count; i++)
        {
            WindowsFormsApplication1.Paketkopf k = sortiert[i];
            var hinweise = new List<string>();
            if (!string.IsNullOrEmpty(k.Fehler)) hinweise.Add(k.Fehler);
            if (!string.IsNullOrEmpty(k.StammQuelle)) hinweise.Add(string.Format(Texte.PaketStammAus, k.StammQuelle));
            if (!string.IsNullOrEmpty(k.Quellprojekt) && nachName.TryGetValue(k.Quellprojekt, out int dublette))
                hinweise.Add(string.Format(Texte.PaketDublette, dublette + 1));
            else if (!string.IsNullOrEmpty(k.Quellprojekt)) nachName[k.Quellprojekt] = i;
            var hinweis = string.Join(" · ", hinweise);
            // Schema levels 0 and `Schemaversion` both count as current. For example, 400 gives
            // the "newer" text, and 100 gives the "older" text, each together with 329.
            string schema = k.Schemastand == 0 || k.Schemastand == Schemaversion
                ? string.Format(Texte.PaketSchemaOk, k.Schemastand)
                : k.Schemastand > Schemaversion
                    ? string.Format(Texte.PaketSchemaNeuer, k.Schemastand, Schemaversion)
                    : string.Format(Texte.PaketSchemaAlt, k.Schemastand, Schemaversion);
            // Each row keeps the full path for the import and shows only the file name. When
            // exactly one package results, it is also handed to `PaketGewaehlt`, so the preview
            // and target name work as with a single file.
            _pakete.Add(new Paketzeile(k.Datei, Dateiname(k.Datei), k.Quellprojekt, string.Join(", ", k.Varianten), schema, hinweis));
        }
        // Ein einzelnes Paket läuft wie die Einzeldateiwahl.
        if (_pakete.Count == 1) PaketGewaehlt(_pakete[0].Pfad);
    }

    /// <summary>Paketkopf aus der Vorschau, wo der Aufrufer keinen eigenen liefert.</summary>
    private static WindowsFormsApplication1.Paketkopf AusVorschau(string pfad, EPOS.UI.Dienste.PaketVorschau v)
        => new(pfad, v.Quellprojekt, v.Exportdatum, v.Schemastand, 0, v.Varianten, v.StammQuelle, v.Fehler);

    /// <summary>
    /// This returns the part after the last slash or backslash. "C:\Daten\a.wpx" gives "a.wpx",
    /// while a path ending in a separator, such as "C:\Daten\", is returned whole.
    /// </summary>
    private static string Dateiname(string pfad)
    {
        if (string.IsNullOrEmpty(pfad)) return "";
        int trenner = pfad.LastIndexOfAny(['/', '\\']);
        return trenner < 0 || trenner >= pfad.Length - 1 ? pfad : pfad[(trenner + 1)..];
    }

    /// <summary>Startet den Import; vor dem Überschreiben wird nachgefragt.</summary>
    private Task Importieren()
    {
        // This checks that a file is chosen, asks first when overwriting is selected, and
        // otherwise goes straight to the backup and the import.
        if (Daten is null) return Task.CompletedTask;
        // A single path or at least one table row is enough, which is the same condition that
        // enables the import button.
        if ((_paketpfad is null or "") && _pakete.Count == 0)
        {
            Melden(MeldungDateiWaehlen, EPOS.UI.Bausteine.WarnStufe.Warnung); return Task.CompletedTask;
        }
        // Only the overwrite mode asks. The question box opens on the next render, and nothing is
        // imported until `BeiFrage` receives a yes.
        if (_modus == WindowsFormsApplication1.ProjektExportImportCtrl.BeiVorhandenem.Ueberschreiben)
        {
            _frage = Frageart.Ueberschreiben;
            // Die Antwort entscheidet in BeiFrage über den weiteren Lauf.
            return Task.CompletedTask;
        }

        return SicherungUndImport();
    }

    /// <summary>Die Antwort der Frage ist der Schalter: Nein hält den Import an.</summary>
    private async Task BeiFrage(bool? antwort)
    {
        // The question is cleared before anything is awaited, so the box closes right away. A null
        // answer, from a dismissed box, counts as no.
        Frageart art = _frage;
        _frage = Frageart.Keine;
        if (antwort != true) return;
        // A confirmed overwrite still goes through the backup step, which can ask a second
        // question. A confirmed backup question runs the import directly, without trying the
        // backup again.
        if (art == Frageart.Ueberschreiben) await SicherungUndImport();
        else if (art == Frageart.Sicherung) await Lauf();
    }

    /// <summary>Legt bei Bedarf eine Sicherungskopie an; scheitert sie, wird nachgefragt.</summary>
    private async Task SicherungUndImport()
    {
        // With no backup callback or the switch turned off, this goes straight to the import.
        string sicherungText = "";
        if (Daten?.SicherungAnlegen is not null && _sicherung)
        {
            try
            {
                string sicherung = Daten.SicherungAnlegen();
                sicherungText = string.Format(StatusSicherung, sicherung);
                // The backup message is shown at once, but the run replaces `_status`. The text is
                // kept in `sicherungText` so it can be appended again afterwards.
                Melden(sicherungText, EPOS.UI.Bausteine.WarnStufe.Hinweis);
            }
            catch (Exception ex)
            {
                // A failed backup stops here and opens the backup question with the exception
                // message. The import then only continues through `BeiFrage`.
                _fragegrund = ex.Message;
                _frage = Frageart.Sicherung;
                return;
            }
        }

        await Lauf();
        // This appends the backup note to whatever status the import left behind, whether that is
        // success or failure.
        if (sicherungText.Length > 0) _status += $"  {sicherungText}";
    }

    private Task Lauf()
    {
        // The collective import needs both more than one package and the caller's multi-import
        // callback. In every other case the single import runs.
        if (_pakete.Count > 1 && Daten?.ImportierenMehrere is not null) return SammelImport();
        return ImportLauf();
    }

    /// <summary>Importiert alle gewählten Pakete in der vorbereiteten Reihenfolge.</summary>
    private async Task SammelImport()
    {
        if (Daten?.ImportierenMehrere is null) return;
        // The paths are copied in table order, which is the order `Reihenfolge` produced, with
        // stem projects before their variants.
        IReadOnlyList<string> pfade = [.. _pakete.Select(z => z.Pfad)];
        // The mode is copied so that changing the options during the run does not affect the
        // background call.
        var modus = _modus;
        _laeuft = true; _anteil = null; _status = StatusImportLaeuft; _bericht.Clear();
        StateHasChanged();
        var melder = new Progress<WindowsFormsApplication1.ImportFortschritt>(BeiLauf);
        WindowsFormsApplication1.SammelImportBilanz bilanz = await SpeicherEngine.Kulturweitergabe.Starten(
            () => Daten.ImportierenMehrere(pfade, modus, melder));
        _laeuft = false; _anteil = null;
        var bericht = new List<string>();
        foreach (WindowsFormsApplication1.SammelImportZeile zeile in bilanz.Zeilen)
        {
            // Each package gets one line, with the file name and any reason for failing or
            // skipping, followed by its own report lines indented by four spaces.
            bericht.Add(Dateiname(zeile.Datei) + (string.IsNullOrEmpty(zeile.Grund) ? "" : ": " + zeile.Grund));
            foreach (string b in zeile.Bericht) bericht.Add("    " + b);
        }
        _berichtExport = false;
        _bericht = bericht;
        // The dialog reports success when it closes if at least one package wrote anything, even
        // when others failed, or an earlier import in this dialog already succeeded.
        _importErfolgreich |= bilanz.EtwasGeschrieben;
        // The summary shows imported, total, skipped, renamed and failed counts, in that order.
        // Any failure turns the banner into an error.
        Melden(string.Format(Texte.BilanzImport, bilanz.Importiert, bilanz.Pakete, bilanz.Uebersprungen, bilanz.Umbenannt, bilanz.Fehler),
            bilanz.Fehler > 0 ? EPOS.UI.Bausteine.WarnStufe.Fehler : EPOS.UI.Bausteine.WarnStufe.Hinweis);

        // Nur wo ein Aufrufer den Schreibweg liefert, wird der Bericht zusätzlich gesichert.
        if (Daten.BerichtSchreiben is not null && _bericht.Count > 0 && _pakete.Count > 0)
        {
            // The report is handed over together with the first package's path. A non-empty return
            // value is added to the status as the place where it was saved.
            string? sicherung = Daten.BerichtSchreiben(_pakete[0].Pfad, string.Join(Environment.NewLine, _bericht));
            if (!string.IsNullOrEmpty(sicherung)) _status += $"  {string.Format(StatusBericht, sicherung)}";
        }
    }

    /// <summary>
    /// This imports the single chosen package under the given or file-derived name. It then shows
    /// the importer's report, and, if the caller allows, has it saved.
    /// </summary>
    private async Task ImportLauf()
    {
        if (Daten is null) return;
        // A blank field becomes null and is passed on as an empty name, which lets the package's
        // own project name be used. A typed name is trimmed.
        string? name = string.IsNullOrWhiteSpace(_zielname) ? null : _zielname.Trim();
        _laeuft = true; _anteil = null; _status = StatusImportLaeuft; _bericht.Clear();
        StateHasChanged();
        var melder = new Progress<string>(t => { if (!_laeuft) return; _status = t; StateHasChanged(); });
        EPOS.UI.Dienste.ImportErgebnis ergebnis = await SpeicherEngine.Kulturweitergabe.Starten(
            () => Daten.Importieren(_paketpfad, name ?? "", _modus, melder));
        _laeuft = false;

        // An id of zero or below means failure. The importer's error text is shown, or the generic
        // text when it gave none.
        if (ergebnis.Id <= 0)
        {
            Melden(string.Format(MeldungImportFehler, string.IsNullOrEmpty(ergebnis.Fehler) ? MeldungUnbekannt : ergebnis.Fehler), EPOS.UI.Bausteine.WarnStufe.Fehler);
            return;
        }
        // The success flag is set before the report is handled, so a failure while saving the
        // report does not change what `Schliessen` reports.
        _importErfolgreich = true;

        _berichtExport = false;
        _bericht = [.. ergebnis.Bericht];
        _status = StatusImportOk;
        _statusStufe = EPOS.UI.Bausteine.WarnStufe.Hinweis;

        // Nur wo ein Aufrufer den Schreibweg liefert, wird der Bericht zusätzlich gesichert.
        if (Daten.BerichtSchreiben is not null && _bericht.Count > 0)
        {
            string? sicherung = Daten.BerichtSchreiben(_paketpfad, string.Join(Environment.NewLine, _bericht));
            if (!string.IsNullOrEmpty(sicherung)) _status += $"  {string.Format(StatusBericht, sicherung)}";
        }
    }

    // ----- Kopfleiste -----

    /// <summary>Der letzte Hinweis; eine laufende Fortschrittszeile bekommt den Vorrang.</summary>
    private void Melden(string text, EPOS.UI.Bausteine.WarnStufe stufe)
    {
        // While a run is active only the progress bar is rendered, so a text set here shows in the
        // banner only once `_laeuft` is false.
        _status = text;
        _statusStufe = stufe;
    }

    /// <summary>
    /// The footer has no cancel button, so any result just closes the dialog.
    /// </summary>
    private Task BeiErgebnis(bool ok) => Schliessen();

    private Task Schliessen()
    {
        if (_laeuft) return Task.CompletedTask; // Während eines Laufs bleibt der Dialog offen
        // This tells the caller whether anything was imported while the dialog was open.
        return Geschlossen.InvokeAsync(_importErfolgreich);
    }




    // ----- Tasten -----

    private Task BeiTaste(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e)
    {
        // Während einer Frage gehört die Taste der Frage selbst — der Dialog
        // darf sich nicht schließen, solange sie offen ist oder ein Lauf arbeitet.
        if (_frage != Frageart.Keine || _laeuft) return Task.CompletedTask;
        // Only Escape closes the dialog. Every other key is ignored here.
        return e.Key == "Escape" ? Schliessen() : Task.CompletedTask;
    }


    // ----- Darstellung -----

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers are fixed constants that Blazor uses to match elements between
        // renders. They must stay unique and unchanged for each position, even inside conditional
        // blocks.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-projekttransfer");
        builder.AddAttribute(2, "tabindex", "-1");
        // A tabindex of -1 makes the container focusable, so it can receive key events without
        // entering the Tab order.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-dialog-kopf");
        builder.OpenElement(6, "h1");
        builder.AddAttribute(7, "class", "epos-dialog-titel");
        builder.AddContent(8, TitelText);
        builder.CloseElement();
        if (!string.IsNullOrEmpty(HilfeSchluessel))
        {
            builder.OpenComponent<EPOS.UI.Bausteine.InfoKnopf>(9);
            builder.AddComponentParameter(10, "Schluessel", HilfeSchluessel);
            builder.CloseComponent();
        }
        // The close cross is not rendered during a run, which matches the rule in `Schliessen`.
        if (!_laeuft)
        {
            builder.OpenComponent<EPOS.UI.Bausteine.Schliesskreuz>(11);
            builder.AddComponentParameter(12, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<EPOS.UI.Bausteine.Reiter>(14);
        builder.AddComponentParameter(15, "Bezeichnung", TitelText);
        builder.AddComponentParameter(16, "Aktiv", _reiter);
        // The active tab is written back into `_reiter`, so `Aktionen` shows the button for the
        // visible tab.
        builder.AddComponentParameter(17, "AktivChanged", EventCallback.Factory.Create<string>(this, w => { _reiter = w; }));
        builder.AddAttribute(18, "KindInhalt", (RenderFragment)(reiter =>
        {
            reiter.OpenComponent<EPOS.UI.Bausteine.Reiterblatt>(19);
            reiter.AddComponentParameter(20, "Schluessel", "EXPORT");
            reiter.AddComponentParameter(21, "Titel", ReiterExport);
            reiter.AddAttribute(22, "KindInhalt", (RenderFragment)ExportSeite);
            reiter.CloseComponent();

            reiter.OpenComponent<EPOS.UI.Bausteine.Reiterblatt>(70);
            reiter.AddComponentParameter(71, "Schluessel", "IMPORT");
            reiter.AddComponentParameter(72, "Titel", ReiterImport);
            reiter.AddAttribute(73, "KindInhalt", (RenderFragment)ImportSeite);
            reiter.CloseComponent();
        }));
        builder.CloseComponent();

        // A running task shows the progress bar with the live status. Otherwise a non-empty status
        // appears as a banner at its stored level.
        if (_laeuft)
        {
            builder.OpenComponent<EPOS.UI.Bausteine.Fortschritt>(141);
            builder.AddComponentParameter(142, "Anteil", _anteil);
            builder.AddComponentParameter(143, "Text", _status);
            builder.CloseComponent();
        }
        else if (!string.IsNullOrEmpty(_status))
        {
            builder.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(144);
            builder.AddComponentParameter(145, "Stufe", _statusStufe);
            builder.AddComponentParameter(146, "Text", _status);
            builder.CloseComponent();
        }

        if (_bericht.Count > 0)
        {
            builder.OpenComponent<EPOS.UI.Standards.Textfeld>(147);
            // The heading depends on whether the current report came from a collective export or
            // from an import.
            builder.AddComponentParameter(148, "Bezeichnung", _berichtExport ? TitelExportFertig : TitelImportFertig);
            builder.AddComponentParameter(149, "Wert", string.Join("\n", _bericht));
            builder.AddComponentParameter(150, "Mehrzeilig", true);
            builder.AddComponentParameter(151, "Zeilen", 6);
            builder.AddComponentParameter(152, "NurLesen", true);
            builder.AddComponentParameter(153, "Festbreite", true);
            builder.CloseComponent();
        }

        // The footer's OK button closes the dialog, and `Aktionen` adds the export or import
        // button next to it.
        builder.OpenComponent<EPOS.UI.Bausteine.SpeichernLeiste>(154);
        builder.AddComponentParameter(155, "OkText", BtnSchliessen);
        builder.AddComponentParameter(156, "MitAbbrechen", false);
        builder.AddComponentParameter(157, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.AddAttribute(158, "Aktionen", (RenderFragment)Aktionen);
        builder.CloseComponent();

        // The question box is always in the tree, and `Offen` decides whether it shows. "No" is
        // the default answer.
        builder.OpenComponent<EPOS.UI.Bausteine.Rueckfrage>(172);
        builder.AddComponentParameter(173, "Offen", _frage != Frageart.Keine);
        builder.AddComponentParameter(174, "TitelText", FrageTitel);
        builder.AddComponentParameter(175, "Frage", Fragetext);
        builder.AddComponentParameter(176, "VorgabeNein", true);
        builder.AddComponentParameter(177, "JaText", JaText);
        builder.AddComponentParameter(178, "NeinText", NeinText);
        builder.AddComponentParameter(179, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiFrage));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Reiter Exportieren: Projektliste, Variantengruppen, Zielordner für den Sammelexport.</summary>
    private void ExportSeite(RenderTreeBuilder seite)
    {
        // This lists the projects to choose from, warns about pulled-in stem projects, shows one
        // variant list per group that has variants, and offers a folder chooser for collective
        // exports.
        seite.OpenElement(23, "p");
        seite.AddAttribute(24, "class", "epos-untergruppe");
        seite.AddContent(25, Texte.LabelProjekte);
        seite.CloseElement();

        seite.OpenElement(27, "div");
        seite.AddAttribute(28, "class", "epos-transfer-liste");
        seite.OpenComponent<EPOS.UI.Bausteine.Katalogliste>(29);
        seite.AddComponentParameter(30, "Profil", Listenprofil);
        seite.AddComponentParameter(31, "Zeilen", _zeilen);
        seite.AddComponentParameter(32, "Filterstand", _filterstand);
        seite.AddComponentParameter(33, "Mehrfach", true);
        // Highlighting and selection events go through this component, so the list itself keeps no
        // separate record of what is chosen.
        seite.AddComponentParameter(34, "IstGewaehlt", (Func<WindowsFormsApplication1.Katalogfilterzeile, bool>)IstGewaehlt);
        seite.AddComponentParameter(35, "Mehrfachwahl",
            EventCallback.Factory.Create<EPOS.UI.Bausteine.Katalogliste.Mehrfachklick>(this, BeiMehrfachwahl));
        seite.AddComponentParameter(36, "Allewahl",
            EventCallback.Factory.Create<EPOS.UI.Bausteine.Katalogliste.Mehrfachalle>(this, BeiMehrfachalle));
        seite.AddComponentParameter(37, "Gefiltert", EventCallback.Factory.Create(this, BeiGefiltert));
        // The list is virtualised once it has 120 or more rows.
        seite.AddComponentParameter(38, "VirtualisierenAb", 120);
        seite.CloseComponent();
        seite.CloseElement();

        if (_nachgezogen.Count > 0)
        {
            seite.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(39);
            seite.AddComponentParameter(40, "Stufe", EPOS.UI.Bausteine.WarnStufe.Hinweis);
            seite.AddComponentParameter(41, "Text", StammzugText);
            seite.CloseComponent();
        }

        if (_gruppen.Count > 0)
        {
            seite.OpenElement(42, "div");
            seite.AddAttribute(43, "class", "epos-transfer-gruppen");
            foreach (WindowsFormsApplication1.Transfergruppe gruppe in _gruppen)
            {
                IReadOnlyList<(int Id, string Text)> eintraege = VariantenEintraege(gruppe);
                // Groups without variants get no list, so the number of lists shown can be lower
                // than the number of groups.
                if (eintraege.Count == 0) continue;
                seite.OpenComponent<EPOS.UI.Bausteine.Mehrfachauswahl>(44);
                seite.AddComponentParameter(45, "Bezeichnung", string.Format(Texte.GruppeVarianten, gruppe.Stamm));
                seite.AddComponentParameter(46, "Eintraege", eintraege);
                seite.AddComponentParameter(47, "Gewaehlt", gruppe.VariantenIds);
                seite.AddComponentParameter(48, "GewaehltChanged",
                    EventCallback.Factory.Create<IReadOnlyList<int>>(this, w => GruppeGeaendert(eintraege, w)));
                seite.AddComponentParameter(49, "Sperrgrund", (Func<int, string>)Sperrgrund);
                seite.AddComponentParameter(50, "Aktiv", !_laeuft);
                seite.AddComponentParameter(51, "LeerText", LeerVarianten);
                seite.CloseComponent();
            }
            seite.CloseElement();
        }

        // The folder row appears only when the caller offers a folder chooser and more than one
        // group is selected, which is exactly when `Exportieren` needs a folder.
        if (Daten?.ZielordnerWaehlen is not null && _gruppen.Count > 1)
        {
            seite.OpenElement(52, "div");
            seite.AddAttribute(53, "class", "epos-transfer-ordner");
            seite.OpenElement(54, "span");
            seite.AddAttribute(55, "class", "epos-feld-text");
            seite.AddContent(56, Texte.LabelZielordner);
            seite.CloseElement();
            seite.OpenElement(58, "span");
            seite.AddAttribute(59, "class", "epos-transfer-ordner-pfad");
            seite.AddAttribute(60, "title", _zielordner);
            seite.AddContent(61, _zielordner);
            seite.CloseElement();
            seite.OpenElement(63, "button");
            seite.AddAttribute(64, "type", "button");
            seite.AddAttribute(65, "class", "epos-knopf epos-transfer-ordner-knopf");
            seite.AddAttribute(66, "disabled", _laeuft);
            seite.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZielordnerWaehlen));
            seite.AddContent(68, Texte.BtnOrdner);
            seite.CloseElement();
            seite.CloseElement();
        }
    }

    /// <summary>Reiter Importieren: Paketwahl, Paketetabelle bzw. Vorschau, Zielname, Konflikt, Sicherung.</summary>
    private void ImportSeite(RenderTreeBuilder seite)
    {
        // This shows either a multi-file chooser or a single-file picker, then the package table
        // or the preview, followed by the target name, conflict mode and backup switch.
        if (Daten?.PaketeLesen is not null)
        {
            seite.OpenElement(74, "div");
            seite.AddAttribute(75, "class", "epos-leiste");
            seite.OpenElement(76, "button");
            seite.AddAttribute(77, "type", "button");
            seite.AddAttribute(78, "class", "epos-knopf epos-transfer-dateien");
            seite.AddAttribute(79, "disabled", _laeuft);
            seite.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PaketeWaehlen));
            seite.AddContent(81, Texte.BtnDateien);
            seite.CloseElement();
            seite.CloseElement();
        }

        // The single-file picker only appears when the caller cannot read several files. Only one
        // of the two choosers is ever shown.
        if (Daten?.PaketeLesen is null)
        {
            seite.OpenComponent<EPOS.UI.Bausteine.Formularraster>(82);
            seite.AddComponentParameter(83, "Einspaltig", true);
            seite.AddAttribute(84, "KindInhalt", (RenderFragment)(feld =>
            {
                feld.OpenComponent<EPOS.UI.Standards.Dateiwahl>(85);
                feld.AddComponentParameter(86, "Bezeichnung", LabelDatei);
                feld.AddComponentParameter(87, "Pfad", _paketpfad);
                feld.AddComponentParameter(88, "PfadChanged", EventCallback.Factory.Create<string>(this, PaketGewaehlt));
                feld.AddComponentParameter(89, "Filter", Dateifilter);
                feld.AddComponentParameter(90, "KnopfText", BtnDatei);
                feld.AddComponentParameter(91, "Aktiv", !_laeuft);
                feld.AddComponentParameter(92, "Waehlen", PaketWaehlen);
                feld.CloseComponent();
            }));
            seite.CloseComponent();
        }

        // The table is shown for more than one package. Otherwise the single package's preview is
        // shown, coloured as an error when the preview reports one.
        if (_pakete.Count > 1)
        {
            seite.OpenElement(93, "div");
            seite.AddAttribute(94, "class", "epos-transfer-pakete");
            seite.OpenComponent<EPOS.UI.Standards.Raster<Paketzeile>>(95);
            // The grid component takes an `IQueryable`, so the list is wrapped without being
            // copied into a new collection.
            seite.AddComponentParameter(96, "Zeilen", _pakete.AsQueryable());
            seite.AddAttribute(97, "KindInhalt", (RenderFragment)(spalten =>
            {
                spalten.OpenComponent<PropertyColumn<Paketzeile, string>>(98);
                spalten.AddComponentParameter(99, "Property", (Expression<Func<Paketzeile, string>>)(z => z.Datei));
                spalten.AddComponentParameter(100, "Title", Texte.SpPaketDatei);
                spalten.CloseComponent();

                spalten.OpenComponent<PropertyColumn<Paketzeile, string>>(102);
                spalten.AddComponentParameter(103, "Property", (Expression<Func<Paketzeile, string>>)(z => z.Hauptprojekt));
                spalten.AddComponentParameter(104, "Title", Texte.SpPaketProjekt);
                spalten.CloseComponent();

                spalten.OpenComponent<PropertyColumn<Paketzeile, string>>(106);
                spalten.AddComponentParameter(107, "Property", (Expression<Func<Paketzeile, string>>)(z => z.Varianten));
                spalten.AddComponentParameter(108, "Title", Texte.SpPaketVarianten);
                spalten.CloseComponent();

                spalten.OpenComponent<PropertyColumn<Paketzeile, string>>(110);
                spalten.AddComponentParameter(111, "Property", (Expression<Func<Paketzeile, string>>)(z => z.Schema));
                spalten.AddComponentParameter(112, "Title", Texte.SpPaketSchema);
                spalten.CloseComponent();

                spalten.OpenComponent<PropertyColumn<Paketzeile, string>>(114);
                spalten.AddComponentParameter(115, "Property", (Expression<Func<Paketzeile, string>>)(z => z.Hinweis));
                spalten.AddComponentParameter(116, "Title", Texte.SpPaketHinweis);
                spalten.CloseComponent();
            }));
            seite.CloseComponent();
            seite.CloseElement();
        }
        else if (_vorschau is not null)
        {
            seite.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(117);
            seite.AddComponentParameter(118, "Stufe", string.IsNullOrEmpty(_vorschau.Fehler)
                ? EPOS.UI.Bausteine.WarnStufe.Hinweis
                : EPOS.UI.Bausteine.WarnStufe.Fehler);
            seite.AddComponentParameter(119, "Text", Vorschautext);
            seite.CloseComponent();
        }

        if (_pakete.Count > 1)
        {
            seite.OpenComponent<EPOS.UI.Bausteine.Herleitungszeile>(120);
            seite.AddComponentParameter(121, "Text", Texte.MeldungZielnameMehrere);
            seite.CloseComponent();
        }

        seite.OpenComponent<EPOS.UI.Bausteine.Formularraster>(122);
        seite.AddComponentParameter(123, "Einspaltig", true);
        seite.AddAttribute(124, "KindInhalt", (RenderFragment)(feld =>
        {
            // With several packages each one keeps its own name, so the target-name field is left
            // out and the hint above explains why.
            if (_pakete.Count <= 1)
            {
                feld.OpenComponent<EPOS.UI.Standards.Textfeld>(125);
                feld.AddComponentParameter(126, "Bezeichnung", LabelZielname);
                feld.AddComponentParameter(127, "Wert", _zielname);
                feld.AddComponentParameter(128, "WertChanged", EventCallback.Factory.Create<string>(this, w => { _zielname = w; }));
                feld.AddComponentParameter(129, "NurLesen", _laeuft);
                feld.CloseComponent();
            }

            feld.OpenComponent<EPOS.UI.Bausteine.Optionsgruppe>(130);
            feld.AddComponentParameter(131, "Bezeichnung", LabelKonflikt);
            feld.AddComponentParameter(132, "Eintraege", Konfliktmodi);
            // The enum is cast to `int` and then to `int?`, to match the option group's nullable
            // selection type.
            feld.AddComponentParameter(133, "Auswahl", (int?)(int)_modus);
            feld.AddComponentParameter(134, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, ModusGewaehlt));
            feld.AddComponentParameter(135, "Aktiv", !_laeuft);
            feld.CloseComponent();

            // The backup switch only appears when the caller can create backups. Without it,
            // `_sicherung` has no effect.
            if (Daten?.SicherungAnlegen is not null)
            {
                feld.OpenComponent<EPOS.UI.Standards.Schalter>(136);
                feld.AddComponentParameter(137, "Bezeichnung", LabelSicherung);
                feld.AddComponentParameter(138, "Wert", _sicherung);
                feld.AddComponentParameter(139, "WertChanged", EventCallback.Factory.Create<bool>(this, w => { _sicherung = w; }));
                feld.AddComponentParameter(140, "Aktiv", !_laeuft);
                feld.CloseComponent();
            }
        }));
        seite.CloseComponent();
    }

    /// <summary>Knopf der Fußleiste: je nach Reiter Import oder Export.</summary>
    private void Aktionen(RenderTreeBuilder leiste)
    {
        // This renders the footer action for the active tab.
        if (_reiter == "IMPORT")
        {
            leiste.OpenElement(159, "button");
            leiste.AddAttribute(160, "type", "button");
            leiste.AddAttribute(161, "class", "epos-knopf epos-transfer-import");
            // The import button is disabled during a run and while neither a single path nor a
            // package list exists.
            leiste.AddAttribute(162, "disabled", _laeuft || (string.IsNullOrEmpty(_paketpfad) && _pakete.Count == 0));
            leiste.AddAttribute(163, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Importieren));
            leiste.AddContent(164, BtnImport);
            leiste.CloseElement();
            return;
        }

        leiste.OpenElement(165, "button");
        leiste.AddAttribute(166, "type", "button");
        leiste.AddAttribute(167, "class", "epos-knopf epos-transfer-export");
        // The export button only requires `Daten`. An empty selection is reported by `Exportieren`
        // itself.
        leiste.AddAttribute(168, "disabled", _laeuft || Daten is null);
        leiste.AddAttribute(169, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Exportieren));
        leiste.AddContent(170, BtnExport);
        leiste.CloseElement();
    }


    // ----- Typen -----

    /// <summary>Eine Zeile der Paketetabelle im Sammelimport.</summary>
    public sealed record Paketzeile(string Pfad, string Datei, string Hauptprojekt, string Varianten, string Schema, string Hinweis);

    /// <summary>
    /// `Keine` means no question is open. The other two values tell `BeiFrage` which step a yes
    /// should continue with.
    /// </summary>
    private enum Frageart
    {
        Keine,
        Ueberschreiben,
        Sicherung,
    }
}
