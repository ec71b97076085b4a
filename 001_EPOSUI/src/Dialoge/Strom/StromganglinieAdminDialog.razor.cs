/*
 * Manages a catalog of load profiles in one dialog: a filtered list, a master sheet for the
 * focused row, side-by-side comparison of checked rows, lock toggling, deletion and file import.
 * All data comes in through delegate parameters, and the component keeps only UI state. After the
 * first render, KatalogLaden fetches the rows and their project usage, rebuilds the protected set
 * and reconciles the checked rows, then Waehlen loads the view for the focused row. Deletion takes
 * two steps: BeiLoeschen sorts the targets and opens a question, and LoeschfrageBeantwortet
 * deletes and reloads. Imports run through the captured GanglinienImportLauf child, and while it
 * runs (_laeuft) closing, locking and deleting are blocked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using KatalogfilterRegister = WindowsFormsApplication1.Katalogfilterregister;
using KatalogfilterProfil = WindowsFormsApplication1.Katalogfilterprofil;
using KatalogfilterStand = WindowsFormsApplication1.Katalogfilterstand;
using KatalogZeile = WindowsFormsApplication1.Katalogfilterzeile;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Ganglinien verwalten: Katalog, Stammblatt, Vergleich, Schloss, Löschen und Einlesen.
/// </summary>
public class StromganglinieAdminDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Supplies the catalog rows. When null, KatalogLaden returns at once, so the list stays empty
    /// and no row is focused.
    /// </summary>
    [Parameter]
    public Func<Task<IReadOnlyList<KatalogZeile>>> Katalogzeilen { get; set; }

    [Parameter]
    public KatalogfilterProfil Katalogprofil { get; set; }

    [Parameter]
    public KatalogfilterStand Filterstandvorgabe { get; set; }

    public IReadOnlyList<KatalogZeile> Katalog => _katalog;
    public KatalogfilterStand Filterstand => _filterstand;
    public string Gewaehlt => _gewaehlt;

    /// <summary>
    /// Loads the view for one row identifier. Waehlen drops the result if the focus moved to
    /// another row while the call was awaited.
    /// </summary>
    [Parameter]
    public Func<string, Task<Ganglinienansicht>> Ansicht { get; set; }

    /// <summary>
    /// Maps each identifier to the projects that use it. It may be null, and then _verwendung is
    /// null too.
    /// </summary>
    [Parameter]
    public Func<Task<IReadOnlyDictionary<string, IReadOnlyList<string>>>> Verwendung { get; set; }

    /// <summary>
    /// Consulted by BeiLoeschen only for a target that the usage map shows with no projects.
    /// </summary>
    [Parameter]
    public Func<string, Task<bool>> HatProjektzuordnung { get; set; }

    /// <summary>
    /// Deletes one entry and returns false on failure. When null, the delete action is left out of
    /// the selection bar and BeiLoeschen does nothing.
    /// </summary>
    [Parameter]
    public Func<string, Task<bool>> Loeschen { get; set; }

    /// <summary>
    /// Passed to Schlossumschaltung when building the lock action, when asking the question and
    /// when applying the answer.
    /// </summary>
    [Parameter]
    public Schlossweg Schloss { get; set; }

    /// <summary>
    /// Handed unchanged to the file picker in the import overlay.
    /// </summary>
    [Parameter]
    public Func<string, Task<string>> DateiWaehlen { get; set; }

    /// <summary>
    /// Handed to GanglinienImportLauf together with Einlesen.
    /// </summary>
    [Parameter]
    public Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>> Vorschau { get; set; }

    /// <summary>
    /// When null, the import button is not rendered and EinlesenErlaubt stays false.
    /// </summary>
    [Parameter]
    public Func<string, GanglinienRaster, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>> Einlesen { get; set; }

    /// <summary>
    /// BeiSchliessen invokes this with true, and does not invoke it while an import runs.
    /// </summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// Speichert die Ganglinie als CSV. Ohne die Naht bleibt der Export aus.
    /// </summary>
    [Parameter]
    public Func<Zeichenmodell, string, Zeitraster, Task> CsvSpeichern { get; set; }

    /// <summary>
    /// Builds the export object on first access and keeps it. After that, the cached instance is
    /// returned for as long as CsvSpeichern is non-null, and it holds the delegate it was first
    /// built with. A null CsvSpeichern yields null, and that null is cascaded to the children.
    /// </summary>
    private Ganglinienexport CsvNaht => CsvSpeichern is null ? null : _csvNaht ??= new Ganglinienexport(CsvSpeichern, null);

    private Ganglinienexport _csvNaht;

    /// <summary>
    /// Makes the first-render load in OnAfterRenderAsync run once.
    /// </summary>
    private bool _ersterAufbau = true;

    private IReadOnlyList<KatalogZeile> _katalog = System.Array.Empty<KatalogZeile>();
    private KatalogfilterStand _filterstand = new KatalogfilterStand();

    /// <summary>
    /// Identifier (Bezeichner) of the focused row. An empty string means no row is focused.
    /// </summary>
    private string _gewaehlt = "";
    /// <summary>
    /// Index/text pairs built in OnInitialized. The index is the value stored in _iRaster.
    /// </summary>
    private IReadOnlyList<(int Index, string Text)> _rasterliste = System.Array.Empty<(int, string)>();
    private string _pfad = "";
    private string _meldung = "";
    private WarnStufe _meldungStufe;
    private string _loeschfrage = "";
    private bool _loeschfrageOffen;
    private readonly Zeilenauswahl _auswahl = new Zeilenauswahl();
    /// <summary>
    /// Identifiers of rows flagged Geschuetzt. It is rebuilt on each KatalogLaden and compared
    /// ordinally, so case differences count.
    /// </summary>
    private HashSet<string> _geschuetzt = new HashSet<string>(System.StringComparer.Ordinal);
    /// <summary>
    /// Deletable targets held between opening the delete question and answering it. _loeschBleiben
    /// counts the targets that were kept back, so the status can report a total.
    /// </summary>
    private List<string> _loeschziele = new List<string>();
    private int _loeschBleiben;
    private string _status = "";
    private string _importMeldung = "";
    private WarnStufe _importMeldungStufe;
    /// <summary>
    /// Catalog row matching _gewaehlt, or null when none matches.
    /// </summary>
    private KatalogZeile _fokuszeile;
    /// <summary>
    /// Copy of the focused row's Geschuetzt flag, used for the sheet's subtitle and origin values.
    /// </summary>
    private bool _auslieferung;
    /// <summary>
    /// Captured reference to the import runner. It is null until the first render completes, so
    /// BeiEinlesen checks it.
    /// </summary>
    private GanglinienImportLauf _import;
    /// <summary>
    /// Captured reference to the chart group, read by BeiTaste to see whether it has something
    /// open.
    /// </summary>
    private Ganglinienblattgruppe _ganglinie;
    /// <summary>
    /// Index into _rasterliste. GanglinienOptionenModell.RasterAusIndex turns it into the raster
    /// when an import starts.
    /// </summary>
    private int _iRaster;
    private bool _importOffen;
    /// <summary>
    /// Mirrors the import runner's running state through LaeuftChanged.
    /// </summary>
    private bool _laeuft;
    private readonly Schlossumschaltung _schloss = new Schlossumschaltung();
    private readonly Stammblatttexte _blatttexte = new Stammblatttexte { NurLesen = Resource.ADM_SB_NUR_LESEN_OHNE_KOPIE };
    private ElementReference _wurzel;
    private Ganglinienansicht _ansicht;
    private IReadOnlyDictionary<string, IReadOnlyList<string>> _verwendung;

    private IReadOnlyList<string> _vergleichskoepfe;
    private IReadOnlyList<Vergleichszeile> _vergleichszeilen;
    /// <summary>
    /// These callbacks are created once in OnInitialized, so every render passes the same instances
    /// to the selection bar and the sheet.
    /// </summary>
    private EventCallback _vergleichen;
    private EventCallback _loeschenWeg;
    private EventCallback _schlossHandlung;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;
    private KiMaskenanmeldung _kiMaske;
    private StromganglinieAdminKiSicht _kiSicht;

    /// <summary>
    /// OnParametersSet writes SpalteWahl into this object, so a supplied instance is changed in
    /// place.
    /// </summary>
    [Parameter]
    public Katalogfiltertexte Filtertexte { get; set; } = new Katalogfiltertexte();

    [Parameter]
    public string TitelText { get; set; } = Resource.IMPORT_TITEL_ADMIN;

    [Parameter]
    public string LabelKatalog { get; set; } = Resource.IMPORT_LBL_KATALOG;

    /// <summary>Die Überschrift über der Wahlspalte.</summary>
    [Parameter]
    public string SpalteWahl { get; set; } = Resource.KFAK_SP_WAHL;

    [Parameter]
    public string LabelZeitinterval { get; set; } = Resource.IMPORT_LBL_ZEITINTERVAL;

    [Parameter]
    public string GruppeEinlesen { get; set; } = Resource.IMPORT_GRP_EINLESEN;

    [Parameter]
    public string LabelJahreswerte { get; set; } = Resource.IMPORT_LBL_JAHRESWERTE;

    [Parameter]
    public string DateiText { get; set; } = Resource.WBAD_BTN_DATEI;

    [Parameter]
    public string EinlesenText { get; set; } = Resource.IMPORT_BTN_EINLESEN;

    [Parameter]
    public string LoeschenText { get; set; } = Resource.IMPORT_BTN_LOESCHEN;

    [Parameter]
    public string BeendenText { get; set; } = Resource.ADM_BTN_BEENDEN;

    /// <summary>Der Knopf, der den Importdialog aufklappt.</summary>
    [Parameter]
    public string ImportOeffnenText { get; set; } = Resource.ADM_BTN_IMPORT;

    /// <summary>Der Titel der Stammblattgruppe der Herkunft.</summary>
    [Parameter]
    public string GruppeHerkunftText { get; set; } = Resource.ADM_SB_HERKUNFT;

    /// <summary>Der Schlüssel des Hilfeknopfs.</summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Stromganglinie_Admin.btn_Help";

    [Parameter]
    public string Dateifilter { get; set; } = Resource.IMPORT_DATEIFILTER;

    [Parameter]
    public string VorlageLoeschfrage { get; set; } = Resource.IMPORT_FRAGE_LOESCHEN;

    [Parameter]
    public string VorlageGeloescht { get; set; } = Resource.IMPORT_MSG_GELOESCHT;

    [Parameter]
    public string TextZuordnung { get; set; } = Resource.WBAD_MSG_PROJEKTZUORDNUNG;

    [Parameter]
    public string TextSchreibgeschuetzt { get; set; } = Resource.IMPORT_MSG_SCHREIBGESCHUETZT;

    [Parameter]
    public string JaText { get; set; } = Resource.ALLG_BTN_JA;

    [Parameter]
    public string NeinText { get; set; } = Resource.ALLG_BTN_NEIN;

    [Parameter]
    public string AbbrechenText { get; set; } = Resource.ALLG_BTN_ABBRECHEN;

    public string Meldung => _meldung;
    public string Importmeldung => _importMeldung;
    public string Status => _status;
    public bool ImportOffen => _importOffen;
    public string Pfad => _pfad;
    public IReadOnlyList<string> Kaestchen => _auswahl.Gewaehlte;
    /// <summary>
    /// True only when comparison mode is on and VergleichBauen has produced rows.
    /// </summary>
    public bool Vergleicht => _auswahl.Vergleich && _vergleichszeilen is not null;
    public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? System.Array.Empty<Vergleichszeile>();
    public bool Schlossfrage => _schloss.FrageOffen;
    /// <summary>
    /// Import needs a chosen path, no run in progress, and an Einlesen delegate.
    /// </summary>
    private bool EinlesenErlaubt => _pfad.Length > 0 && !_laeuft && Einlesen is not null;
    /// <summary>
    /// Focused row's Id in invariant culture, so the key is the same under any UI culture. It is
    /// "0" when no row is focused.
    /// </summary>
    private string Schluessel => _fokuszeile?.Id.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "0";

    private string Unterzeile => _fokuszeile is null ? "" : Ganglinienblatt.Herkunft(_auslieferung);

    private IReadOnlyList<Stammblattkennzahl> Kennzahlen =>
        Ganglinienblatt.Kennzahlen(_fokuszeile, _ansicht);

    /// <summary>
    /// Uses the view's own message when it has one, otherwise the generic "no profile" text. A null
    /// view also falls back.
    /// </summary>
    private string Platzhalter =>
        _ansicht is { Meldung.Length: > 0 } ? _ansicht.Meldung : Resource.ADM_SB_KEINE_GANGLINIE;

    // Die Herkunft ist bei der Ganglinie die Datenherkunft: Satz, Zeitintervall, Verwendung.
    private IReadOnlyList<Stammblattwert> Herkunftswerte
    {
        // Three read-only values: data set origin, the row's ZEITINTERVALL column and the
        // comma-joined projects. Without a focused row it returns Stammblattwert.Keine.
        get
        {
            if (_fokuszeile is null)
            {
                return Stammblattwert.Keine;
            }
            // An empty project list gives an empty "used by" value rather than a separator-only
            // string.
            var projekte = Ganglinienblatt.Projekte(_verwendung, _gewaehlt);
            return new List<Stammblattwert>
            {
                new Stammblattwert(Resource.ADM_SB_SATZ, Ganglinienblatt.Herkunft(_auslieferung), ""),
                new Stammblattwert(Resource.KFLT_SP_ZEITINTERVALL, _fokuszeile.Text("ZEITINTERVALL"), ""),
                new Stammblattwert(Resource.ADM_SB_VERWENDET, projekte.Count == 0 ? "" : string.Join(", ", projekte), "")
            };
        }
    }

    // Bei offenem Blatt gibt es nichts aufzumachen.
    private EventCallback BlattOeffnenWeg =>
        _auswahl.BlattOffen ? default : _blattOeffnen;

    /// <summary>
    /// Wraps the whole dialog in a CascadingValue, so descendants receive CsvNaht (null when no CSV
    /// delegate is set). Sequence numbers are fixed literals so the diff stays stable across
    /// renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<Ganglinienexport>>(0);
        builder.AddComponentParameter(1, nameof(CascadingValue<Ganglinienexport>.Value), CsvNaht);
        builder.AddComponentParameter(2, nameof(CascadingValue<Ganglinienexport>.ChildContent), (RenderFragment)(dialog =>
        {
            dialog.OpenElement(3, "div");
            dialog.AddAttribute(4, "class", "epos-dialog epos-katalog-dialog epos-stromganglinie-admin");
            // tabindex -1 makes the root focusable. This is needed for the FocusAsync call after
            // the first load and for the keydown handler to receive Escape.
            dialog.AddAttribute(5, "tabindex", "-1");
            dialog.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            // Captures the root element so OnAfterRenderAsync can focus it.
            dialog.AddElementReferenceCapture(7, wurzel => _wurzel = wurzel);

            dialog.OpenElement(8, "div");
            dialog.AddAttribute(9, "class", "epos-dialog-kopf");
            dialog.OpenElement(10, "h1");
            dialog.AddAttribute(11, "class", "epos-dialog-titel");
            dialog.AddContent(12, TitelText);
            dialog.CloseElement();
            dialog.OpenComponent<InfoKnopf>(13);
            dialog.AddComponentParameter(14, "Schluessel", HilfeSchluessel);
            dialog.CloseComponent();
            dialog.OpenComponent<Schliesskreuz>(15);
            dialog.AddComponentParameter(16, "Geschlossen", EventCallback.Factory.Create(this, BeiSchliessen));
            dialog.CloseComponent();
            dialog.CloseElement();

            // The banner is rendered only when there is a message. Melden and Warnen set it, and
            // row changes and successful actions clear it.
            if (_meldung.Length > 0)
            {
                dialog.OpenComponent<Warnbanner>(17);
                dialog.AddComponentParameter(18, "Stufe", _meldungStufe);
                dialog.AddComponentParameter(19, "Text", _meldung);
                dialog.CloseComponent();
            }

            // The frame receives three fragments: list, selection bar and sheet. BlattOffen
            // decides whether the sheet is shown.
            dialog.OpenComponent<Katalograhmen>(20);
            dialog.AddComponentParameter(21, "Dialogname", "StromganglinieAdminDialog");
            dialog.AddComponentParameter(22, "BlattOffen", _auswahl.BlattOffen);
            dialog.AddComponentParameter(23, "Liste", (RenderFragment)(liste =>
            {
                liste.OpenComponent<Katalogliste>(24);
                liste.AddComponentParameter(25, "Profil", Katalogprofil);
                liste.AddComponentParameter(26, "Zeilen", _katalog);
                liste.AddComponentParameter(27, "Filterstand", _filterstand);
                liste.AddComponentParameter(28, "Texte", Filtertexte);
                liste.AddComponentParameter(29, "Gewaehlt", _gewaehlt);
                // A row click focuses that row through BeiZeile. Checkbox changes go separately to
                // BeiKaestchen.
                liste.AddComponentParameter(30, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
                liste.AddComponentParameter(31, "ZeileIstWahl", true);
                liste.AddComponentParameter(32, "Kaestchen", true);
                liste.AddComponentParameter(33, "Gewaehlte", _auswahl.Gewaehlte);
                liste.AddComponentParameter(34, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
                // Passes the selection's taken-over entries. BeiEinlesen adds the new identifier
                // there after a successful import.
                liste.AddComponentParameter(35, "Zeigeanlass", _auswahl.Uebernahmen);
                liste.CloseComponent();
            }));
            dialog.AddComponentParameter(36, "Auswahl", (RenderFragment)(leiste =>
            {
                leiste.OpenComponent<Auswahlleiste>(37);
                leiste.AddComponentParameter(38, "Fokus", _gewaehlt);
                leiste.AddComponentParameter(39, "Anzahl", _auswahl.Anzahl);
                leiste.AddComponentParameter(40, "Handlungen", Handlungen());
                leiste.AddComponentParameter(41, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
                leiste.AddComponentParameter(42, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
                // Passes a default callback while the sheet is already open, so there is nothing
                // to open.
                leiste.AddComponentParameter(43, "Stammblatt", BlattOeffnenWeg);
                leiste.CloseComponent();
            }));
            dialog.AddComponentParameter(44, "Blatt", (RenderFragment)(blatt =>
            {
                blatt.OpenComponent<Stammblatt>(45);
                blatt.AddComponentParameter(46, "Name", _gewaehlt);
                blatt.AddComponentParameter(47, "Unterzeile", Unterzeile);
                blatt.AddComponentParameter(48, "Auslieferung", _auslieferung);
                blatt.AddComponentParameter(49, "SchlossText", Filtertexte.Schloss);
                // Asks the lock helper whether the focused row is unlocked. A null row is passed
                // through as is.
                blatt.AddComponentParameter(50, "Entsperrt", _schloss.Entsperrt(_fokuszeile));
                blatt.AddComponentParameter(51, "Kennzahlen", Kennzahlen);
                blatt.AddComponentParameter(52, "Texte", _blatttexte);
                blatt.AddComponentParameter(53, "ZurListe", _blattSchliessen);
                // Comparison data reaches the sheet only in comparison mode. Otherwise null is
                // passed, even if rows are still cached.
                blatt.AddComponentParameter(54, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
                blatt.AddComponentParameter(55, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
                blatt.AddComponentParameter(56, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
                blatt.AddComponentParameter(57, "Gruppen", (RenderFragment)(gruppen =>
                {
                    gruppen.OpenComponent<Ganglinienblattgruppe>(58);
                    gruppen.AddComponentParameter(59, "Modell", _ansicht?.Modell);
                    gruppen.AddComponentParameter(60, "Name", _gewaehlt);
                    gruppen.AddComponentParameter(61, "Schluessel", Schluessel);
                    gruppen.AddComponentParameter(62, "Kennung", "stgad-ganglinie");
                    gruppen.AddComponentParameter(63, "PlatzhalterText", Platzhalter);
                    // Captures the chart group so Escape handling can query its Offen state.
                    gruppen.AddComponentReferenceCapture(64, gruppe => _ganglinie = (Ganglinienblattgruppe)gruppe);
                    gruppen.CloseComponent();
                    gruppen.OpenComponent<Stammblattgruppe>(65);
                    gruppen.AddComponentParameter(66, "Titel", GruppeHerkunftText);
                    gruppen.AddComponentParameter(67, "Lesemodus", true);
                    gruppen.AddComponentParameter(68, "Werte", Herkunftswerte);
                    gruppen.CloseComponent();
                }));
                blatt.CloseComponent();
            }));
            dialog.CloseComponent();

            dialog.OpenElement(69, "div");
            dialog.AddAttribute(70, "class", "epos-leiste");
            dialog.OpenElement(71, "span");
            dialog.AddAttribute(72, "class", "epos-leiste-fueller epos-status");
            dialog.AddAttribute(73, "role", "status");
            dialog.AddContent(74, _status);
            dialog.CloseElement();
            // The import button appears only when an Einlesen delegate exists. ImportOeffnen
            // checks again.
            if (Einlesen is not null)
            {
                dialog.OpenElement(75, "button");
                dialog.AddAttribute(76, "type", "button");
                dialog.AddAttribute(77, "class", "epos-knopf epos-importknopf");
                dialog.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
                dialog.AddContent(79, ImportOeffnenText);
                dialog.CloseElement();
            }
            dialog.OpenElement(80, "button");
            dialog.AddAttribute(81, "type", "button");
            dialog.AddAttribute(82, "class", "epos-knopf epos-knopf--primaer");
            dialog.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen));
            dialog.AddContent(84, BeendenText);
            dialog.CloseElement();
            dialog.CloseElement();

            // Delete confirmation. The answer arrives as bool?, and only true leads to deletion.
            dialog.OpenComponent<Rueckfrage>(85);
            dialog.AddComponentParameter(86, "Offen", _loeschfrageOffen);
            dialog.AddComponentParameter(87, "Frage", _loeschfrage);
            dialog.AddComponentParameter(88, "TitelText", TitelText);
            dialog.AddComponentParameter(89, "JaText", JaText);
            dialog.AddComponentParameter(90, "NeinText", NeinText);
            dialog.AddComponentParameter(91, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschfrageBeantwortet));
            dialog.CloseComponent();

            // Lock confirmation with "No" preselected. Its open state, title and text all come
            // from the lock helper.
            dialog.OpenComponent<Rueckfrage>(92);
            dialog.AddComponentParameter(93, "Offen", _schloss.FrageOffen);
            dialog.AddComponentParameter(94, "TitelText", _schloss.Titel);
            dialog.AddComponentParameter(95, "Frage", _schloss.Frage);
            dialog.AddComponentParameter(96, "VorgabeNein", true);
            dialog.AddComponentParameter(97, "JaText", JaText);
            dialog.AddComponentParameter(98, "NeinText", NeinText);
            dialog.AddComponentParameter(99, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
            dialog.CloseComponent();

            // Import overlay. Closing it goes through ImportSchliessen, which refuses while an
            // import runs.
            dialog.OpenComponent<Ueberlagerung>(100);
            dialog.AddComponentParameter(101, "Offen", _importOffen);
            dialog.AddComponentParameter(102, "Titel", GruppeEinlesen);
            dialog.AddComponentParameter(103, "Geschlossen", EventCallback.Factory.Create(this, ImportSchliessen));
            dialog.AddComponentParameter(104, "KindInhalt", (RenderFragment)(import =>
            {
                // The overlay content is built only while it is open, so its fields are not
                // rendered when closed.
                if (!_importOffen)
                {
                    return;
                }
                import.OpenElement(105, "div");
                import.AddAttribute(106, "class", "epos-einlesen");
                if (_importMeldung.Length > 0)
                {
                    import.OpenComponent<Warnbanner>(107);
                    import.AddComponentParameter(108, "Stufe", _importMeldungStufe);
                    import.AddComponentParameter(109, "Text", _importMeldung);
                    import.CloseComponent();
                }
                import.OpenComponent<Herleitungszeile>(110);
                import.AddComponentParameter(111, "Text", LabelJahreswerte);
                import.CloseComponent();

                import.OpenComponent<Formularraster>(112);
                import.AddComponentParameter(113, "Einspaltig", true);
                import.AddComponentParameter(114, "KindInhalt", (RenderFragment)(felder =>
                {
                    felder.OpenComponent<Auswahlfeld>(115);
                    felder.AddComponentParameter(116, "Bezeichnung", LabelZeitinterval);
                    felder.AddComponentParameter(117, "Eintraege", _rasterliste);
                    felder.AddComponentParameter(118, "Auswahl", (int?)_iRaster);
                    // A cleared selection (null) falls back to index 0.
                    felder.AddComponentParameter(119, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => _iRaster = i ?? 0));
                    felder.AddComponentParameter(120, "Aktiv", !_laeuft);
                    felder.CloseComponent();

                    felder.OpenComponent<Dateiwahl>(121);
                    felder.AddComponentParameter(122, "Bezeichnung", "");
                    felder.AddComponentParameter(123, "KnopfText", DateiText);
                    felder.AddComponentParameter(124, "Filter", Dateifilter);
                    felder.AddComponentParameter(125, "Pfad", _pfad);
                    felder.AddComponentParameter(126, "Waehlen", DateiWaehlen);
                    felder.AddComponentParameter(127, "PfadChanged", EventCallback.Factory.Create<string>(this, BeiDatei));
                    felder.AddComponentParameter(128, "Aktiv", !_laeuft);
                    felder.CloseComponent();
                }));
                import.CloseComponent();

                import.OpenElement(129, "div");
                import.AddAttribute(130, "class", "epos-leiste");
                import.AddMarkupContent(131, "<span class=\"epos-leiste-fueller\"></span>");
                import.OpenElement(132, "button");
                import.AddAttribute(133, "type", "button");
                import.AddAttribute(134, "class", "epos-knopf");
                import.AddAttribute(135, "disabled", _laeuft);
                import.AddAttribute(136, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportSchliessen));
                import.AddContent(137, AbbrechenText);
                import.CloseElement();
                import.OpenElement(138, "button");
                import.AddAttribute(139, "type", "button");
                import.AddAttribute(140, "class", "epos-knopf epos-knopf--primaer");
                import.AddAttribute(141, "disabled", !EinlesenErlaubt);
                import.AddAttribute(142, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiEinlesen));
                import.AddContent(143, EinlesenText);
                import.CloseElement();
                import.CloseElement();
                import.CloseElement();
            }));
            dialog.CloseComponent();

            // The import runner is always part of the tree. It receives both delegates, reports
            // its running state back into _laeuft, and is captured so BeiEinlesen can call
            // Starten.
            dialog.OpenComponent<GanglinienImportLauf>(144);
            dialog.AddComponentParameter(145, "Einlesen", Einlesen);
            dialog.AddComponentParameter(146, "Vorschau", Vorschau);
            dialog.AddComponentParameter(147, "LaeuftChanged", EventCallback.Factory.Create<bool>(this, laeuft => _laeuft = laeuft));
            dialog.AddComponentReferenceCapture(148, lauf => _import = (GanglinienImportLauf)lauf);
            dialog.CloseComponent();

            dialog.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Rebuilt on every render, so disabled states follow the current selection and run state.
    /// </summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        var liste = new List<Auswahlhandlung>
        {
            new Auswahlhandlung(Filtertexte.Vergleichen, _vergleichen)
            {
                // Comparison needs at least two checked rows. Gedrueckt shows whether comparison
                // mode is on.
                Mindestens = 2,
                ZahlGrund = Resource.ADM_AW_VERGLEICHEN_GRUND,
                Gedrueckt = _auswahl.Vergleich
            }
        };
        // The lock helper returns null when it offers no action, and then the entry is left out.
        var schloss = _schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele, _laeuft);
        if (schloss is not null)
        {
            liste.Add(schloss);
        }
        // The delete entry carries a block reason computed from the current targets, and it is
        // switched off while an import runs.
        if (Loeschen is not null)
        {
            liste.Add(new Auswahlhandlung(LoeschenText, _loeschenWeg)
            {
                Sperrgrund = Ganglinienblatt.LoeschSperrgrund(_auswahl.Ziele(_gewaehlt), _geschuetzt, _verwendung),
                Aus = _laeuft
            });
        }
        return liste;
    }

    private void Warnen(string text) => Melden(text, WarnStufe.Warnung);

    /// <summary>
    /// Turns the target identifiers into their catalog rows for the lock helper.
    /// </summary>
    private IReadOnlyList<KatalogZeile> SchlossZiele =>
        Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _katalog);

    /// <summary>
    /// Ignored while an import runs. Fragen returns an error text, shown as a warning, or null, in
    /// which case the old message is cleared and the lock question is left to the helper's
    /// FrageOffen state.
    /// </summary>
    private void BeiSchloss()
    {
        if (_laeuft)
        {
            return;
        }
        var fehler = _schloss.Fragen(Schloss, SchlossZiele, false);
        if (fehler is not null)
        {
            Warnen(fehler);
            return;
        }
        _meldung = "";
    }

    private async Task BeiSchlossAntwort(bool? antwort)
    {
        // The helper applies the answer. If nothing was written, only a non-empty error is shown,
        // and a plain "No" just returns.
        var ausgang = _schloss.Beantwortet(antwort, Schloss);
        if (!ausgang.Geschrieben)
        {
            if (ausgang.Fehler.Length > 0)
            {
                Warnen(ausgang.Fehler);
            }
            return;
        }
        // Der Wechsel überschreibt die Zeile; KatalogLaden holt sie neu.
        await KatalogLaden();
        // Cleared after the reload so an older warning does not stay next to the new status.
        _meldung = "";
        _status = ausgang.Status;
    }

    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        // Stores the checked rows first. Comparison rows are rebuilt only if comparison mode is
        // still on afterwards, otherwise they are dropped.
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

    /// <summary>
    /// VergleichUmschalten returns whether comparison is now on, and the rows are built or dropped
    /// to match.
    /// </summary>
    private void BeiVergleichen()
    {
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
    /// Headers are the checked keys in their order. Rows are looked up by Schluessel, and keys
    /// without a catalog row are dropped. For example, checked A, B and X with X no longer in the
    /// catalog gives three headers but two rows.
    /// </summary>
    private void VergleichBauen()
    {
        var gewaehlte = _auswahl.Gewaehlte;
        _vergleichskoepfe = gewaehlte;
        var zeilen = gewaehlte
            .Select(n => _katalog.FirstOrDefault(x => x.Schluessel == n))
            .Where(x => x is not null)
            .ToList();
        _vergleichszeilen = Ganglinienblatt.Vergleich(Katalogprofil, zeilen, _verwendung);
    }

    /// <summary>
    /// Runs on every parameter update, so the column heading follows the SpalteWahl parameter.
    /// </summary>
    protected override void OnParametersSet() => Filtertexte.SpalteWahl = SpalteWahl;

    protected override void OnInitialized()
    {
        // Precedence: a supplied Filterstandvorgabe, else the register's state for the profile
        // key, else a key made of the "ZEITREIHE_" prefix and Zeitreihenart.Ganglinie.
        _filterstand = Filterstandvorgabe
            ?? KatalogfilterRegister.Stand(
                Katalogprofil?.Schluessel ?? "ZEITREIHE_" + Zeitreihenart.Ganglinie);

        // Das Zeitintervall: der Index trägt die Auswahl, der Text die Anzeige.
        var eintraege = new List<(int Index, string Text)>();
        var takte = GanglinienOptionenModell.AdminRasterTexte();
        // Each text gets its position as index. For example, three texts give (0, t0), (1, t1) and
        // (2, t2).
        for (var i = 0; i < takte.Count; i++)
        {
            eintraege.Add((i, takte[i]));
        }
        _rasterliste = eintraege;

        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _loeschenWeg = EventCallback.Factory.Create(this, BeiLoeschen);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
        _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);

        // Registers the form under its help name with a lazily built view and a refresh hook.
        // Dispose undoes the registration.
        _kiMaske = KiMaskenanmeldung.Fuer<StromganglinieAdminKiSicht>("Form_Stromganglinie_Admin", () => KiSicht(), KiHaken());
    }

    /// <summary>
    /// Created once. Its delegates read and write the live fields, so later changes show through
    /// without rebuilding it. A null interval is stored as 0.
    /// </summary>
    private StromganglinieAdminKiSicht KiSicht()
    {
        return _kiSicht ??= new StromganglinieAdminKiSicht
        {
            ZeitintervallLesen = () => _iRaster,
            ZeitintervallSetzen = i => _iRaster = i ?? 0,
            ZeitintervallEintraege = () => KiMaskenanmeldung.Eintraege(_rasterliste, z => z.Index, z => z.Text),
            GewaehltLesen = () => _gewaehlt,
            MeldungLesen = () => _meldung
        };
    }

    /// <summary>
    /// The refresh goes through InvokeAsync because the hook may be called outside the renderer's
    /// context.
    /// </summary>
    private KiMaskenhaken KiHaken()
    {
        return new KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(() => StateHasChanged())
        };
    }

    /// <summary>
    /// The registration may still be null if initialization did not reach it.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    /// <summary>
    /// The catalog is loaded after the first render rather than during initialization, and only
    /// once thanks to _ersterAufbau.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        await KatalogLaden();
        // Focuses the root without scrolling so Escape works right away.
        await _wurzel.FocusAsync(true);
        // Needed because finishing OnAfterRenderAsync does not trigger a render, and the loaded
        // data must appear.
        StateHasChanged();
    }

    /// <summary>
    /// Called after first render, lock changes, deletions and imports. The order matters: rows and
    /// usage first, then the protected set, then reconciling the checked rows against the new keys,
    /// then comparison, and the focus last.
    /// </summary>
    public async Task KatalogLaden()
    {
        if (Katalogzeilen is null)
        {
            return;
        }
        // A null result counts as an empty catalog.
        _katalog = await Katalogzeilen() ?? System.Array.Empty<KatalogZeile>();
        _verwendung = Verwendung is null ? null : await Verwendung();
        // Built from Bezeichner, while the checkboxes use Schluessel. Deletion targets are tested
        // against this set.
        _geschuetzt = new HashSet<string>(
            _katalog.Where(z => z.Geschuetzt).Select(z => z.Bezeichner),
            System.StringComparer.Ordinal);
        // Brings the checked rows into line with the reloaded keys before comparison is rebuilt.
        _auswahl.Abgleichen(_katalog.Select(z => z.Schluessel));
        if (_auswahl.Vergleich)
        {
            VergleichBauen();
        }
        else
        {
            _vergleichszeilen = null;
        }
        // With no rows, every focus-related field is reset and no view is requested.
        if (_katalog.Count == 0)
        {
            _gewaehlt = "";
            _fokuszeile = null;
            _auslieferung = false;
            _ansicht = null;
            return;
        }
        // Keeps the current focus if that identifier still exists, otherwise takes the first row.
        // For example, after deleting the focused row, the focus moves to the new row 0.
        var ziel = _katalog.Any(z => z.Bezeichner == _gewaehlt) ? _gewaehlt : _katalog[0].Bezeichner;
        await Waehlen(ziel);
    }

    /// <summary>
    /// Row clicks clear the dialog message. A null identifier is treated as empty.
    /// </summary>
    private Task BeiZeile(string bezeichner)
    {
        // Ein Zeilenwechsel nimmt die Meldung der alten Zeile mit.
        _meldung = "";
        return Waehlen(bezeichner ?? "");
    }

    private async Task Waehlen(string bezeichner)
    {
        // A reload only when the identifier changes or no view exists. Setting _ansicht to null is
        // how callers force a reload of the same row.
        var wechsel = bezeichner != _gewaehlt || _ansicht is null;
        _gewaehlt = bezeichner ?? "";
        // The row and its protection flag are refreshed even without a change, so they follow
        // reloaded catalog data.
        _fokuszeile = _katalog.FirstOrDefault(z => z.Bezeichner == _gewaehlt);
        _auslieferung = _fokuszeile?.Geschuetzt ?? false;
        if (!wechsel)
        {
            return;
        }
        _ansicht = null;
        if (_gewaehlt.Length == 0 || Ansicht is null)
        {
            return;
        }
        // The identifier is remembered before awaiting. If the user picks another row meanwhile,
        // the late view is dropped. For example, click A then B: A's view arriving after B is
        // selected is discarded.
        var angefragt = _gewaehlt;
        var ansicht = await Ansicht(angefragt);
        if (angefragt == _gewaehlt)
        {
            _ansicht = ansicht;
        }
    }

    // Löschen greift die Auswahl auf: geschützte und verwendete Einträge bleiben liegen und
    // kommen in dieselbe Frage.
    private async Task BeiLoeschen()
    {
        // Ignored while an import runs. Targets come from the selection, with the focused row
        // passed in.
        if (_laeuft || Loeschen is null)
        {
            return;
        }
        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0)
        {
            return;
        }
        var ausgeliefert = new List<string>();
        var verwendet = new List<string>();
        var loeschbar = new List<string>();
        // Each target falls into one group: protected ones, ones used by projects, and deletable
        // ones.
        foreach (var z in ziele)
        {
            if (_geschuetzt.Contains(z))
            {
                ausgeliefert.Add(z);
                continue;
            }
            // The usage map is checked first. The slower external check runs only when the map
            // shows no projects.
            var zugeordnet = Ganglinienblatt.Projekte(_verwendung, z).Count > 0;
            if (!zugeordnet && HatProjektzuordnung is not null)
            {
                zugeordnet = await HatProjektzuordnung(z);
            }
            if (zugeordnet)
            {
                verwendet.Add(z);
                continue;
            }
            loeschbar.Add(z);
        }
        // When nothing can be deleted, a warning replaces the question.
        if (loeschbar.Count == 0)
        {
            var grund = Ganglinienblatt.LoeschSperrgrund(ziele, _geschuetzt, _verwendung);
            // The computed reason is replaced when it is empty, or when every used target was
            // found only through the external check. In that case the zuordnung text is shown if
            // any target was used, otherwise the read-only text.
            if (grund.Length == 0
                || (verwendet.Count > 0
                    && verwendet.All(z => Ganglinienblatt.Projekte(_verwendung, z).Count == 0)))
            {
                grund = verwendet.Count > 0 ? TextZuordnung : TextSchreibgeschuetzt;
            }
            Warnen(grund);
            return;
        }
        // Only deletable targets are kept for the answer. The kept-back count goes into the final
        // status total.
        _loeschziele = loeschbar;
        _loeschBleiben = ausgeliefert.Count + verwendet.Count;
        _loeschfrage = Ganglinienblatt.Rueckfrage(loeschbar, ausgeliefert, verwendet, VorlageLoeschfrage);
        _loeschfrageOffen = true;
    }

    private async Task LoeschfrageBeantwortet(bool? antwort)
    {
        // The question closes on any answer, including cancel (null).
        _loeschfrageOffen = false;
        if (antwort != true || Loeschen is null)
        {
            return;
        }
        var geloescht = 0;
        var fehler = false;
        // Deletions run one after another. A failure does not stop the rest. It only sets the
        // warning flag.
        foreach (var z in _loeschziele)
        {
            if (await Loeschen(z))
            {
                geloescht++;
            }
            else
            {
                fehler = true;
            }
        }
        // The total counts kept-back targets too. For example, three deletable and one kept, with
        // two successes, gives a total of 4 and 2 deleted.
        var ziele = _loeschziele.Count + _loeschBleiben;
        // The single name is filled in only when exactly one entry was deletable.
        var einzeln = _loeschziele.Count == 1 ? _loeschziele[0] : "";
        // Cleared before the reload so a later answer cannot reuse old targets.
        _loeschziele = new List<string>();
        await KatalogLaden();
        // The warning is set after the reload, so KatalogLaden cannot affect it.
        if (fehler)
        {
            Warnen(TextSchreibgeschuetzt);
        }
        // Status is set only when at least one deletion succeeded.
        if (geloescht > 0)
        {
            _status = Ganglinienblatt.Geloescht(ziele, geloescht, einzeln, VorlageGeloescht);
        }
    }

    /// <summary>
    /// Clears both messages so the overlay opens without leftover text.
    /// </summary>
    private void ImportOeffnen()
    {
        if (Einlesen is null)
        {
            return;
        }
        _meldung = "";
        _importMeldung = "";
        _importOffen = true;
    }

    // Solange eingelesen wird, bleibt der Import offen.
    private void ImportSchliessen()
    {
        // Closing clears the import message but keeps the chosen path for reopening.
        if (_laeuft)
        {
            return;
        }
        _importOffen = false;
        _importMeldung = "";
    }

    /// <summary>
    /// Picking a new file clears the previous import message. A null path becomes empty.
    /// </summary>
    private void BeiDatei(string pfad)
    {
        _importMeldung = "";
        _pfad = pfad ?? "";
    }

    // Einlesen: das Raster kommt aus der Auswahl des Zeitintervalls; nach Erfolg wird der
    // neue Eintrag gewählt und der Katalog neu geladen.
    private async Task BeiEinlesen()
    {
        // EinlesenErlaubt covers path, run state and delegate. The runner reference can still be
        // null before the first render completes.
        if (!EinlesenErlaubt || _import is null)
        {
            return;
        }
        _importMeldung = "";
        _status = "";
        // A null result means no outcome to show, and the dialog stays as it is.
        var ergebnis = await _import.Starten(_pfad, GanglinienOptionenModell.RasterAusIndex(_iRaster));
        if (ergebnis is null)
        {
            return;
        }
        // On success the path is cleared, the overlay closed and the new identifier focused and
        // marked as taken over.
        if (ergebnis.Ausgang == ImportAusgang.Erfolg)
        {
            _pfad = "";
            _importOffen = false;
            _gewaehlt = ergebnis.Bezeichner ?? "";
            _auswahl.Uebernommen(new[] { _gewaehlt });
            _vergleichszeilen = null;
            // Clearing the view forces Waehlen to load it, even though _gewaehlt already equals
            // the new identifier.
            _ansicht = null;
            await KatalogLaden();
            // The runner's own message wins. Otherwise a formatted "imported" text with the
            // identifier is used.
            _status = ergebnis.Meldung.Length > 0
                ? ergebnis.Meldung
                : string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_EINGELESEN, ergebnis.Bezeichner);
            return;
        }
        // Failures are shown inside the overlay, at the level the runner assigns, and the overlay
        // stays open.
        if (ergebnis.Meldung.Length > 0)
        {
            _importMeldung = ergebnis.Meldung;
            _importMeldungStufe = GanglinienImportLauf.StufeZu(ergebnis);
        }
    }

    /// <summary>
    /// A null text is stored as empty, which hides the banner.
    /// </summary>
    private void Melden(string text, WarnStufe stufe)
    {
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    /// <summary>
    /// While an import runs, closing does nothing.
    /// </summary>
    private Task BeiSchliessen() => _laeuft ? Task.CompletedTask : Geschlossen.InvokeAsync(true);

    /// <summary>Escape schließt eine Offenheit nach der anderen: erst das offene Blatt, dann den
    /// Dialog. Solange eine Frage, der Import oder eine Gruppe offen ist, geschieht nichts.</summary>
    private Task BeiTaste(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e)
    {
        // Keys other than Escape are ignored.
        if (e.Key != "Escape")
        {
            return Task.CompletedTask;
        }
        // Children not yet captured count as closed.
        if (_loeschfrageOffen || _schloss.FrageOffen
            || _importOffen || (_import?.EtwasOffen ?? false) || (_ganglinie?.Offen ?? false))
        {
            return Task.CompletedTask;
        }
        if (_auswahl.BlattOffen)
        {
            _auswahl.BlattOffen = false;
            return Task.CompletedTask;
        }
        return BeiSchliessen();
    }
}
