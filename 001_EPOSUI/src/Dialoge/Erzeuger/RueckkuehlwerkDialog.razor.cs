/*
 * Renders an admin dialog for a catalogue of cooling-tower records, built by hand as a render
 * tree. The dialog has a filterable list, a record sheet with grouped fields, and overlays for
 * creating, duplicating, deleting, locking and CSV import. Records are read and written only
 * through delegate parameters from the host, and the component keeps the dialog state between
 * those calls. The selected row is read into _daten and copied into the editable _arbeit; every
 * field edit goes through Feld and Nachziehen, so _geaendert records whether the copy differs.
 * Switching rows, creating, duplicating, deleting and closing are refused while edits are pending.
 * An AI mask registration reaches the same handlers, so automated actions follow the same rules.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Standards;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Implements IDisposable only so the AI mask registration made in OnInitialized is released
    /// when the component goes away.
    /// </summary>
    public class RueckkuehlwerkDialog : ComponentBase, IDisposable
    {

        /// <summary>Das Feld-Register Rückkühlwerke (technische-daten.md §6.13).</summary>
        public const string SEITE = "RUECKKUEHLWERK";

        // --- Parameter ---

        /// <summary>Die Katalogzeilen — Zentrum oder örtlicher Satz, §2.</summary>
        [Parameter] public Func<IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile>> Katalogzeilen { get; set; }

        /// <summary>Das Filterprofil; ohne Angabe gilt das Profil der Rückkühlwerke.</summary>
        [Parameter] public WindowsFormsApplication1.Katalogfilterprofil Katalogprofil { get; set; }

        /// <summary>Filterstandvorgabe.</summary>
        [Parameter] public WindowsFormsApplication1.Katalogfilterstand Filterstandvorgabe { get; set; }

        /// <summary>Bauarten mit Code und Text (§6.13); die erste ist die technische Vorgabe.</summary>
        [Parameter] public IReadOnlyList<RueckkuehlwerkBauart> Bauarten { get; set; }

        /// <summary>Wahlen für den Annäherungsweg.</summary>
        [Parameter] public IReadOnlyList<RueckkuehlwerkWahl> Wege { get; set; }

        /// <summary>Wahlen für Ventilator-Regelung.</summary>
        [Parameter] public IReadOnlyList<RueckkuehlwerkWahl> Regelungen { get; set; }

        /// <summary>Wahlen für Freikühlungsschaltung.</summary>
        [Parameter] public IReadOnlyList<RueckkuehlwerkWahl> Schaltungen { get; set; }

        /// <summary>Liest einen Satz je Zeilen-ID.</summary>
        [Parameter] public Func<int, RueckkuehlwerkDaten> Lies { get; set; }

        /// <summary>Prüft vor Speichern und Neu; leere Meldung oder <see langword="null"/> heißt ohne Befund.</summary>
        [Parameter] public Func<RueckkuehlwerkDaten, string> Pruefen { get; set; }

        /// <summary>Speichert vorhandenen Satz.</summary>
        [Parameter] public Func<RueckkuehlwerkDaten, RueckkuehlwerkSpeicherErgebnis> Speichern { get; set; }

        /// <summary>Löscht nach Rückfrage.</summary>
        [Parameter] public Func<int, RueckkuehlwerkSpeicherErgebnis> Loeschen { get; set; }

        /// <summary>Kopiert unter neuem Namen.</summary>
        [Parameter] public Func<int, string, RueckkuehlwerkSpeicherErgebnis> Duplizieren { get; set; }

        /// <summary>Der Schlossweg der Zeilen.</summary>
        [Parameter] public Bausteine.Schlossweg Schloss { get; set; }

        /// <summary>Zählt Verbraucher je Rückkühlwerk; Löschsperre ohne das Register entfällt.</summary>
        [Parameter] public Func<IReadOnlyDictionary<int, int>> Verwendung { get; set; }

        /// <summary>Die Vorgaben, die gelten, wo der Satz keinen Wert trägt.</summary>
        [Parameter] public Func<RueckkuehlwerkDaten, RueckkuehlwerkVorgaben> Vorgaben { get; set; }

        /// <summary>Meldet dem Aufrufer das Schließen.</summary>
        [Parameter] public EventCallback<bool> Geschlossen { get; set; }

        /// <summary>Speichert die persönliche Vorlage.</summary>
        [Parameter] public Func<Task<RueckkuehlwerkSpeicherErgebnis>> VorlageSpeichern { get; set; }

        /// <summary>Wählt die CSV-Datei im Auftritt.</summary>
        [Parameter] public Func<Task<RueckkuehlwerkCsvDatei>> CsvWaehlen { get; set; }

        /// <summary>Liest und prüft die CSV.</summary>
        [Parameter] public Func<RueckkuehlwerkCsvDatei, RueckkuehlwerkCsvVorschau> CsvPruefen { get; set; }

        /// <summary>Übernimmt die geprüfte CSV.</summary>
        [Parameter] public Func<RueckkuehlwerkCsvDatei, RueckkuehlwerkSpeicherErgebnis> CsvEinlesen { get; set; }

        /// <summary>
        /// In die KI-Rolle startet der Dialog mit offenem Anlegen-Aufriss (ki-bedienung.md §2):
        /// ein grüner Anlegen-Druck zeichnet den Dialog, statt an einem Leerdialog zu stehen.
        /// </summary>
        [Parameter] public bool NeuBeimStart { get; set; }

        /// <summary>Die Beschriftungen des Dialogs (Texte.cs).</summary>
        [Parameter] public RueckkuehlwerkTexte Texte { get; set; } = new();

        /// <summary>Die Beschriftung der Filterleiste in diesem Aufrufkontext.</summary>
        [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();

        /// <summary>Der Dialogtitel; der Leerstand lässt Titel und Schließkreuz weg (eingebetteter Aufruf).</summary>
        [Parameter] public string TitelText { get; set; } = MyResource.RKW_TITEL;

        /// <summary>Der Hilfeschlüssel des Info-Knopfs.</summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "Rueckkuehlwerk.btn_Help";

        // --- Zustand ---

        private bool _ersterAufbau = true;
        /// <summary>
        /// Captured from the root div during rendering; OnAfterRenderAsync focuses it, so the
        /// root's keydown handler receives Escape without the user clicking first.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// Backing field for the lazily built Profil property; once set, it is reused for every
        /// later render and for the filter-state lookup in OnInitialized.
        /// </summary>
        private WindowsFormsApplication1.Katalogfilterprofil _profil;
        /// <summary>
        /// The list rows currently shown. It starts empty so rendering before the first load shows
        /// the empty-catalogue line instead of failing, and it is replaced on every ListeLaden.
        /// </summary>
        private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> _katalog = Array.Empty<WindowsFormsApplication1.Katalogfilterzeile>();
        /// <summary>
        /// The filter state handed to the list. OnInitialized takes it from Filterstandvorgabe or,
        /// without one, from the filter register under the profile key.
        /// </summary>
        private WindowsFormsApplication1.Katalogfilterstand _filterstand = new();
        /// <summary>
        /// Key of the selected row, never null: SatzWaehlen turns null into an empty string. An
        /// empty key means no record is selected.
        /// </summary>
        private string _gewaehlt = "";
        /// <summary>
        /// Consumer counts per record Id, used to block deletion and to show usage. It stays an
        /// empty dictionary when no Verwendung delegate is given, so every record then counts as
        /// unused.
        /// </summary>
        private IReadOnlyDictionary<int, int> _verwendung = new Dictionary<int, int>();
        /// <summary>
        /// The record as last read. It is the reference that _arbeit is compared against, and it is
        /// what read mode and the header show.
        /// </summary>
        private RueckkuehlwerkDaten _daten = new();
        /// <summary>
        /// The editable copy bound to the sheet's fields. It is only replaced through
        /// Zuruecksetzen, so edits never reach _daten until a save followed by a reload.
        /// </summary>
        private RueckkuehlwerkDaten _arbeit = new();
        /// <summary>
        /// The separate record edited in the create overlay. It is kept apart from _arbeit so a new
        /// record can be entered without touching the selected one.
        /// </summary>
        private RueckkuehlwerkDaten _neu = new();
        /// <summary>
        /// True when the selected row is protected or the record itself is flagged as delivered. It
        /// switches the groups to read mode, and both Feld and saving reject edits while it is set.
        /// </summary>
        private bool _auslieferung;
        /// <summary>
        /// Whether _arbeit differs from _daten, recomputed by Nachziehen after each edit. Many
        /// actions check it to refuse work that would throw the edits away.
        /// </summary>
        private bool _geaendert;
        private bool _neuOffen;
        private bool _loeschfrage;
        /// <summary>
        /// Count of selected records that the delete question leaves in place (protected or in
        /// use), stored so the result message can report how many remain.
        /// </summary>
        private int _loeschBleiben;
        /// <summary>
        /// Non-null while the CSV preview overlay is open; its presence is the overlay's open flag,
        /// and Escape is ignored while it is set.
        /// </summary>
        private RueckkuehlwerkCsvVorschau _import;
        /// <summary>
        /// The chosen file kept beside the preview, so that taking over the import passes the same
        /// file that was checked.
        /// </summary>
        private RueckkuehlwerkCsvDatei _importDatei;
        /// <summary>
        /// Column headers for the comparison view, built together with _vergleichszeilen by
        /// VergleichBauen.
        /// </summary>
        private IReadOnlyList<string> _vergleichskoepfe;
        /// <summary>
        /// Comparison rows; set to null whenever comparison mode ends or the selection is cleared,
        /// so a stale comparison is not shown.
        /// </summary>
        private IReadOnlyList<Vergleichszeile> _vergleichszeilen;
        /// <summary>
        /// The AI mask registration created in OnInitialized and released in Dispose.
        /// </summary>
        private KiMaskenanmeldung _kiMaske;
        /// <summary>
        /// Created lazily by KiSicht and then reused, so the registration always sees the same view
        /// object.
        /// </summary>
        private RueckkuehlwerkKiSicht _kiSicht;
        /// <summary>
        /// Validation or save message shown inside the create overlay. Any edit to the new record
        /// clears it.
        /// </summary>
        private string _neuMeldung = "";
        /// <summary>
        /// Suggested name for a copy, computed when the duplicate question opens and passed as the
        /// name dialog's prefill.
        /// </summary>
        private string _kopievorschlag = "";
        /// <summary>
        /// Key of the row being duplicated. It is remembered when the question opens because the
        /// selection could change before the name comes back.
        /// </summary>
        private string _duplizierQuelle = "";
        /// <summary>
        /// The full delete question text, including the names that will stay, built once in
        /// BeiLoeschen.
        /// </summary>
        private string _loeschfrageText = "";
        /// <summary>
        /// The keys actually offered for deletion; protected and used records are already filtered
        /// out. It is emptied after the answer is processed.
        /// </summary>
        private List<string> _loeschziele = new();
        /// <summary>
        /// Tracks checked rows, comparison mode and whether the record sheet is open; the action
        /// bar, list and comparison all read it.
        /// </summary>
        private readonly Zeilenauswahl _auswahl = new();
        /// <summary>
        /// The warning shown in the top banner. Warnen writes it, and most actions clear it first
        /// so an old warning does not stay up.
        /// </summary>
        private string _meldung = "";
        /// <summary>
        /// Error from loading the list or usage counts; besides the banner, it feeds the AI lock
        /// checks.
        /// </summary>
        private string _listeFehler = "";
        /// <summary>
        /// Error from reading the selected record (or records for a comparison); cleared at the
        /// start of each SatzWaehlen.
        /// </summary>
        private string _satzFehler = "";
        private string _statusText = "";
        private bool _statusFehler;
        /// <summary>
        /// Runs the lock question flow: whether it is open, its title and text, and what writing
        /// the answer produced.
        /// </summary>
        private readonly Schlossumschaltung _schloss = new();
        /// <summary>
        /// Setting the status through this property always clears the error flag.
        /// SpeichernAbgelehnt therefore sets _status first and the flag afterwards; the reverse
        /// order would lose the error styling.
        /// </summary>
        private string _status { get => _statusText; set { _statusText = value; _statusFehler = false; } }

        // --- Dienste ---

        /// <summary>Die Namen des geladenen Katalogs.</summary>
        public IReadOnlyList<string> Namensliste => _katalog.Select(z => z.Bezeichner).ToList();

        /// <summary>Die zuletzt gewählte Kennung.</summary>
        public string Gewaehlt => _gewaehlt;

        /// <summary>Der Arbeitsstand; im Modul nachlesbar (§3.5).</summary>
        public RueckkuehlwerkDaten Arbeitsstand => _arbeit;

        /// <summary>Die letzte Meldung.</summary>
        public string Meldung => _meldung;

        /// <summary>Die letzte Statusmeldung.</summary>
        public string Status => _status;

        /// <summary>Ob der Arbeitsstand vom Bestand abweicht.</summary>
        public bool Geaendert => _geaendert;

        /// <summary>Ob der Satz in der Auslieferung steht.</summary>
        public bool Auslieferung => _auslieferung;

        /// <summary>Ob die Anlegen-Maske offen steht.</summary>
        public bool NeuOffen => _neuOffen;

        /// <summary>Ob die Löschfrage steht.</summary>
        public bool Loeschfrage => _loeschfrage;

        /// <summary>
        /// Built once and cached. A given Katalogprofil wins; otherwise the cooling-tower profile
        /// is built with a resource lookup that falls back to the key itself when a resource string
        /// is missing.
        /// </summary>
        private WindowsFormsApplication1.Katalogfilterprofil Profil =>
            _profil ??= Katalogprofil ?? WindowsFormsApplication1.Katalogfilterprofil.FuerRueckkuehlwerk(s => MyResource.ResourceManager.GetString(s) ?? s);

        // --- Aufbau ---

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The root element carries tabindex -1 and the keydown handler so Escape works
            // anywhere inside the dialog once it has focus.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog epos-katalog-dialog epos-rueckkuehlwerk-admin");
            builder.AddAttribute(2, "tabindex", "-1");
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            // Stores the element reference so OnAfterRenderAsync can focus the root.
            builder.AddElementReferenceCapture(4, wurzel => _wurzel = wurzel);

            builder.OpenElement(5, "div");
            // Without a title the header gets a modifier class and both the heading and the close
            // cross are left out; only the info button stays, which fits an embedded use.
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, TitelText);
                builder.CloseElement();
            }
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(12, "Dialogname", Texte.Titel);
            builder.CloseComponent();
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenComponent<Schliesskreuz>(13);
                builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
                builder.CloseComponent();
            }
            builder.CloseElement();

            // Three separate banners for the general warning, the list error and the record error,
            // so several problems can be visible at the same time.
            if (!string.IsNullOrEmpty(_meldung))
            {
                builder.OpenComponent<Warnbanner>(15);
                builder.AddComponentParameter(16, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(17, "Text", _meldung);
                builder.CloseComponent();
            }
            if (!string.IsNullOrEmpty(_listeFehler))
            {
                builder.OpenComponent<Warnbanner>(18);
                builder.AddComponentParameter(19, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(20, "Text", _listeFehler);
                builder.CloseComponent();
            }
            if (!string.IsNullOrEmpty(_satzFehler))
            {
                builder.OpenComponent<Warnbanner>(21);
                builder.AddComponentParameter(22, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(23, "Text", _satzFehler);
                builder.CloseComponent();
            }
            // Shown only when no rows loaded; the frame below still renders, so the action bar and
            // buttons remain available.
            if (_katalog.Count == 0)
            {
                builder.OpenElement(24, "p");
                builder.AddAttribute(25, "class", "epos-leisezeile epos-rueckkuehlwerk-leer");
                builder.AddContent(26, Texte.LeerKatalog);
                builder.CloseElement();
            }

            // The frame receives three fragments (list, action bar, record sheet) and a flag for
            // whether the sheet is open, and arranges them itself.
            builder.OpenComponent<Katalograhmen>(27);
            builder.AddComponentParameter(28, "Dialogname", "RueckkuehlwerkDialog");
            builder.AddComponentParameter(29, "BlattOffen", _auswahl.BlattOffen);
            builder.AddAttribute(30, "Liste", (RenderFragment)(liste =>
            {
                liste.OpenComponent<Katalogliste>(31);
                liste.AddComponentParameter(32, "Profil", Profil);
                liste.AddComponentParameter(33, "Zeilen", _katalog);
                liste.AddComponentParameter(34, "Filterstand", _filterstand);
                liste.AddComponentParameter(35, "Texte", Filtertexte);
                liste.AddComponentParameter(36, "Gewaehlt", _gewaehlt);
                // A click on a row goes through BeiZeile, which refuses to switch while edits are
                // pending, so the list keeps showing the old selection.
                liste.AddComponentParameter(37, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
                liste.AddComponentParameter(38, "ZeileIstWahl", true);
                liste.AddComponentParameter(39, "Kaestchen", true);
                liste.AddComponentParameter(40, "Gewaehlte", _auswahl.Gewaehlte);
                // Checkbox changes update the multi-selection and rebuild or drop the comparison.
                liste.AddComponentParameter(41, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
                liste.CloseComponent();
            }));
            builder.AddAttribute(42, "Auswahl", (RenderFragment)(leiste =>
            {
                leiste.OpenComponent<Auswahlleiste>(43);
                leiste.AddComponentParameter(44, "Fokus", Fokusname);
                leiste.AddComponentParameter(45, "Anzahl", _auswahl.Anzahl);
                leiste.AddComponentParameter(46, "Handlungen", Handlungen());
                leiste.AddComponentParameter(47, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
                leiste.AddComponentParameter(48, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
                // BlattOeffnenWeg is a default (empty) callback while the sheet is already open,
                // so the action bar can offer opening only when it makes sense.
                leiste.AddComponentParameter(49, "Stammblatt", BlattOeffnenWeg);
                leiste.CloseComponent();
            }));
            builder.AddAttribute(50, "Blatt", (RenderFragment)(blatt =>
            {
                blatt.OpenComponent<Stammblatt>(51);
                blatt.AddComponentParameter(52, "Name", _daten.Bezeichner);
                blatt.AddComponentParameter(53, "Unterzeile", Unterzeile);
                blatt.AddComponentParameter(54, "Auslieferung", _auslieferung);
                blatt.AddComponentParameter(55, "SchlossText", Filtertexte.Schloss);
                // The lock shows as unlocked only when the record is not a delivered one and the
                // lock helper reports the selected row as unlocked.
                blatt.AddComponentParameter(56, "Entsperrt", !_auslieferung && _schloss.Entsperrt(ZeileZu(_gewaehlt)));
                blatt.AddComponentParameter(57, "Kennzahlen", Kennzahlen);
                blatt.AddComponentParameter(58, "Hinweis", Aenderungshinweis);
                blatt.AddComponentParameter(59, "ZurListe", _blattSchliessen);
                // The comparison data is passed only while comparison mode is on; null tells the
                // sheet to show the normal groups.
                blatt.AddComponentParameter(60, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
                blatt.AddComponentParameter(61, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
                blatt.AddComponentParameter(62, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
                // In read mode each group shows the formatted values from _daten; otherwise it
                // shows editable fields bound to _arbeit.
                blatt.AddAttribute(63, "Gruppen", (RenderFragment)(gruppen =>
                {
                    gruppen.OpenComponent<Stammblattgruppe>(64);
                    gruppen.AddComponentParameter(65, "Titel", Texte.GruppeNennpunkt);
                    gruppen.AddComponentParameter(66, "Lesemodus", _auslieferung);
                    gruppen.AddComponentParameter(67, "Werte", _auslieferung ? Nennpunktwerte(_daten) : null);
                    gruppen.AddAttribute(68, "KindInhalt", (RenderFragment)(inhalt =>
                    {
                        inhalt.AddContent(69, Nennpunktfelder(_arbeit));
                        inhalt.AddContent(71, Bimschvhinweis(_arbeit));
                    }));
                    // The regulation hint in the trailing slot follows the stored record, while
                    // the one inside the editable content follows the working copy.
                    gruppen.AddAttribute(72, "Nachsatz", (RenderFragment)(nachsatz =>
                    {
                        nachsatz.AddContent(73, Bimschvhinweis(_daten));
                    }));
                    gruppen.CloseComponent();

                    gruppen.OpenComponent<Stammblattgruppe>(75);
                    gruppen.AddComponentParameter(76, "Titel", Texte.GruppeAnnaeherung);
                    gruppen.AddComponentParameter(77, "Lesemodus", _auslieferung);
                    gruppen.AddComponentParameter(78, "Werte", _auslieferung ? Annaeherungswerte(_daten) : null);
                    gruppen.AddAttribute(79, "KindInhalt", (RenderFragment)(inhalt =>
                    {
                        inhalt.AddContent(80, Annaeherungsfelder(_arbeit));
                    }));
                    gruppen.CloseComponent();

                    gruppen.OpenComponent<Stammblattgruppe>(82);
                    gruppen.AddComponentParameter(83, "Titel", Texte.GruppeVentilator);
                    gruppen.AddComponentParameter(84, "Lesemodus", _auslieferung);
                    gruppen.AddComponentParameter(85, "Werte", _auslieferung ? Ventilatorwerte(_daten) : null);
                    gruppen.AddAttribute(86, "KindInhalt", (RenderFragment)(inhalt =>
                    {
                        inhalt.AddContent(87, Ventilatorfelder(_arbeit));
                    }));
                    gruppen.CloseComponent();

                    // In read mode the stored type decides whether the water group appears. When
                    // editing, the working copy decides, so choosing a wet or humidified type shows
                    // the group at once, before saving; a humidified type (hybrid, adiabatic) runs wet
                    // from its humidification temperature and needs the humidification and water fields.
                    if (IstNass(_auslieferung ? _daten : _arbeit) || IstBefeuchtend(_auslieferung ? _daten : _arbeit))
                    {
                        gruppen.OpenComponent<Stammblattgruppe>(88);
                        gruppen.AddComponentParameter(89, "Titel", Texte.GruppeWasser);
                        gruppen.AddComponentParameter(90, "Lesemodus", _auslieferung);
                        gruppen.AddComponentParameter(91, "Werte", _auslieferung ? Wasserwerte(_daten) : null);
                        gruppen.AddAttribute(92, "KindInhalt", (RenderFragment)(inhalt =>
                        {
                            inhalt.AddContent(93, Wasserfelder(_arbeit));
                        }));
                        gruppen.CloseComponent();
                    }

                    gruppen.OpenComponent<Stammblattgruppe>(94);
                    gruppen.AddComponentParameter(95, "Titel", Texte.GruppeFreikuehlung);
                    gruppen.AddComponentParameter(96, "Lesemodus", _auslieferung);
                    gruppen.AddComponentParameter(97, "Werte", _auslieferung ? Freikuehlungswerte(_daten) : null);
                    gruppen.AddAttribute(98, "KindInhalt", (RenderFragment)(inhalt =>
                    {
                        inhalt.AddContent(99, Freikuehlungsfelder(_arbeit));
                    }));
                    gruppen.CloseComponent();

                    // The origin group is always read-only, since usage and module costs are not
                    // edited here.
                    gruppen.OpenComponent<Stammblattgruppe>(101);
                    gruppen.AddComponentParameter(102, "Titel", Texte.GruppeHerkunft);
                    gruppen.AddComponentParameter(103, "Lesemodus", true);
                    gruppen.AddComponentParameter(104, "Werte", Herkunftwerte);
                    gruppen.CloseComponent();
                }));
                blatt.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenElement(106, "div");
            builder.AddAttribute(107, "class", "epos-leiste");
            // Without a Speichern delegate the dialog offers neither Save nor Discard, nor New
            // further below, which leaves it for reading only.
            if (Speichern != null)
            {
                // For delivered records Save stays clickable but is marked aria-disabled with a
                // tooltip. A click still reaches BeiSpeichern, which shows the refusal reason in
                // the banner and the status line.
                if (_auslieferung)
                {
                    builder.OpenElement(108, "button");
                    builder.AddAttribute(109, "type", "button");
                    builder.AddAttribute(110, "class", "epos-knopf");
                    builder.AddAttribute(111, "aria-disabled", "true");
                    builder.AddAttribute(112, "title", Texte.SpeichernGesperrt);
                    builder.AddAttribute(113, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                    builder.AddContent(114, Texte.KnopfSpeichern);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(115, "button");
                    builder.AddAttribute(116, "type", "button");
                    builder.AddAttribute(117, "class", "epos-knopf");
                    // Disabled until the working copy differs from the stored record.
                    builder.AddAttribute(118, "disabled", !_geaendert);
                    builder.AddAttribute(119, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                    builder.AddContent(120, Texte.KnopfSpeichern);
                    builder.CloseElement();
                }
                builder.OpenElement(121, "button");
                builder.AddAttribute(122, "type", "button");
                builder.AddAttribute(123, "class", "epos-knopf");
                builder.AddAttribute(124, "disabled", !_geaendert);
                builder.AddAttribute(125, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVerwerfen));
                builder.AddContent(126, Texte.KnopfVerwerfen);
                builder.CloseElement();
            }
            // The status span is always rendered, even when empty, so messages appear in a fixed
            // place; the error class follows _statusFehler.
            builder.OpenElement(127, "span");
            builder.AddAttribute(128, "class", "epos-leiste-fueller epos-status" + (_statusFehler ? " epos-status--fehler" : ""));
            builder.AddAttribute(129, "role", "status");
            builder.AddContent(130, _status);
            builder.CloseElement();
            if (VorlageSpeichern != null)
            {
                builder.OpenElement(131, "button");
                builder.AddAttribute(132, "type", "button");
                builder.AddAttribute(133, "class", "epos-knopf epos-rueckkuehlwerk-vorlage");
                builder.AddAttribute(134, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVorlage));
                builder.AddContent(135, Texte.KnopfVorlage);
                builder.CloseElement();
            }
            // CSV import is offered only when all three CSV delegates are given, because choosing,
            // checking and importing are separate steps.
            if (CsvWaehlen != null && CsvPruefen != null && CsvEinlesen != null)
            {
                builder.OpenElement(136, "button");
                builder.AddAttribute(137, "type", "button");
                builder.AddAttribute(138, "class", "epos-knopf epos-rueckkuehlwerk-import");
                builder.AddAttribute(139, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiImport));
                builder.AddContent(140, Texte.KnopfImport);
                builder.CloseElement();
            }
            if (Speichern != null)
            {
                builder.OpenElement(141, "button");
                builder.AddAttribute(142, "type", "button");
                builder.AddAttribute(143, "class", "epos-knopf");
                builder.AddAttribute(144, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
                builder.AddContent(145, Texte.KnopfNeu);
                builder.CloseElement();
            }
            builder.OpenElement(146, "button");
            builder.AddAttribute(147, "type", "button");
            builder.AddAttribute(148, "class", "epos-knopf epos-knopf--primaer");
            builder.AddAttribute(149, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
            builder.AddContent(150, Texte.KnopfBeenden);
            builder.CloseElement();
            builder.CloseElement();

            // The create overlay draws its content only while _neuOffen is set, so the new
            // record's fields are not built while the overlay is closed.
            builder.OpenComponent<Ueberlagerung>(152);
            builder.AddComponentParameter(153, "Offen", _neuOffen);
            builder.AddComponentParameter(154, "Titel", Texte.TitelNeu);
            builder.AddComponentParameter(155, "Geschlossen", EventCallback.Factory.Create(this, NeuSchliessen));
            builder.AddAttribute(156, "KindInhalt", (RenderFragment)(neu =>
            {
                if (_neuOffen)
                {
                    neu.OpenElement(157, "div");
                    neu.AddAttribute(158, "class", "epos-rueckkuehlwerk-neu");
                    if (_neuMeldung.Length > 0)
                    {
                        neu.OpenComponent<Warnbanner>(159);
                        neu.AddComponentParameter(160, "Stufe", WarnStufe.Warnung);
                        neu.AddComponentParameter(161, "Text", _neuMeldung);
                        neu.CloseComponent();
                    }
                    neu.AddContent(162, Nennpunktfelder(_neu));
                    neu.OpenComponent<SpeichernLeiste>(164);
                    neu.AddComponentParameter(165, "OkText", Texte.Ok);
                    neu.AddComponentParameter(166, "AbbrechenText", Texte.Abbrechen);
                    neu.AddComponentParameter(167, "Ergebnis", EventCallback.Factory.Create<bool>(this, NeuErgebnis));
                    neu.CloseComponent();
                    neu.CloseElement();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<Ueberlagerung>(169);
            // The import overlay is open exactly while a checked preview is stored.
            builder.AddComponentParameter(170, "Offen", _import != null);
            builder.AddComponentParameter(171, "Titel", Texte.TitelImport);
            builder.AddComponentParameter(172, "Geschlossen", EventCallback.Factory.Create(this, ImportSchliessen));
            builder.AddAttribute(173, "KindInhalt", (RenderFragment)(csv =>
            {
                var vorschau = _import;
                if (vorschau != null)
                {
                    csv.OpenElement(174, "div");
                    csv.AddAttribute(175, "class", "epos-rueckkuehlwerk-csv");
                    csv.OpenElement(176, "p");
                    csv.AddAttribute(177, "class", "epos-rueckkuehlwerk-csv-summe");
                    csv.AddAttribute(178, "role", "status");
                    // The summary is filled with the file name, the number of names and the number
                    // of data lines, in that order, through the format string.
                    csv.AddContent(179, string.Format(CultureInfo.CurrentCulture, Texte.ImportVorschau, vorschau.Datei, vorschau.Namen.Count, vorschau.Datenzeilen));
                    csv.CloseElement();
                    if (vorschau.Meldungen.Count == 0)
                    {
                        csv.OpenElement(180, "p");
                        csv.AddAttribute(181, "class", "epos-leisezeile");
                        csv.AddContent(182, Texte.ImportOhneMeldung);
                        csv.CloseElement();
                    }
                    else
                    {
                        csv.OpenElement(183, "ul");
                        csv.AddAttribute(184, "class", "epos-rueckkuehlwerk-csv-meldungen");
                        foreach (RueckkuehlwerkCsvMeldung meldung in vorschau.Meldungen)
                        {
                            csv.OpenElement(185, "li");
                            csv.AddContent(186, meldung.Text);
                            csv.CloseElement();
                        }
                        csv.CloseElement();
                    }
                    csv.OpenElement(187, "div");
                    csv.AddAttribute(188, "class", "epos-leiste");
                    csv.AddMarkupContent(189, "<span class=\"epos-leiste-fueller\"></span>");
                    csv.OpenElement(190, "button");
                    csv.AddAttribute(191, "type", "button");
                    csv.AddAttribute(192, "class", "epos-knopf epos-knopf--primaer epos-rueckkuehlwerk-csv-uebernehmen");
                    // With no names in the preview there is nothing to take over, so the button is
                    // disabled.
                    csv.AddAttribute(193, "disabled", vorschau.Namen.Count == 0);
                    csv.AddAttribute(194, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiImportUebernehmen));
                    csv.AddContent(195, Texte.KnopfUebernehmen);
                    csv.CloseElement();
                    csv.OpenElement(197, "button");
                    csv.AddAttribute(198, "type", "button");
                    csv.AddAttribute(199, "class", "epos-knopf");
                    csv.AddAttribute(200, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportSchliessen));
                    csv.AddContent(201, Texte.Abbrechen);
                    csv.CloseElement();
                    csv.CloseElement();
                    csv.CloseElement();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<Ueberlagerung>(203);
            builder.AddComponentParameter(204, "Offen", _duplizierfrage);
            builder.AddComponentParameter(205, "Titel", Texte.KnopfDuplizieren);
            // Closing the name overlay only clears the question flag; the duplicate source and
            // name suggestion stay until the next question overwrites them.
            builder.AddComponentParameter(206, "Geschlossen", EventCallback.Factory.Create(this, () => { _duplizierfrage = false; }));
            builder.AddAttribute(207, "KindInhalt", (RenderFragment)(frage =>
            {
                if (_duplizierfrage)
                {
                    frage.OpenComponent<NamensDialog>(208);
                    frage.AddComponentParameter(209, "TitelText", "");
                    frage.AddComponentParameter(210, "FrageText", Texte.LabelBezeichner);
                    frage.AddComponentParameter(211, "Vorbelegung", _kopievorschlag);
                    frage.AddComponentParameter(212, "MeldungLeer", Texte.NameLeer);
                    // The name dialog checks each name against the loaded catalogue through
                    // NameBelegt before it returns it.
                    frage.AddComponentParameter(213, "Pruefung", new Func<string, string>(NameBelegt));
                    frage.AddComponentParameter(214, "OkText", Texte.Ok);
                    frage.AddComponentParameter(215, "AbbrechenText", Texte.Abbrechen);
                    frage.AddComponentParameter(216, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiDuplizierName));
                    frage.CloseComponent();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<Rueckfrage>(218);
            builder.AddComponentParameter(219, "Offen", _loeschfrage);
            builder.AddComponentParameter(220, "TitelText", Texte.KnopfLoeschen);
            builder.AddComponentParameter(221, "Frage", _loeschfrageText);
            builder.AddComponentParameter(222, "JaText", Texte.Ja);
            builder.AddComponentParameter(223, "NeinText", Texte.Nein);
            builder.AddComponentParameter(224, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiLoeschfrage));
            builder.CloseComponent();

            builder.OpenComponent<Rueckfrage>(226);
            builder.AddComponentParameter(227, "Offen", _schloss.FrageOffen);
            builder.AddComponentParameter(228, "TitelText", _schloss.Titel);
            builder.AddComponentParameter(229, "Frage", _schloss.Frage);
            // The lock question has No as its default answer.
            builder.AddComponentParameter(230, "VorgabeNein", true);
            builder.AddComponentParameter(231, "JaText", Texte.Ja);
            builder.AddComponentParameter(232, "NeinText", Texte.Nein);
            builder.AddComponentParameter(233, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
            builder.CloseComponent();

            builder.CloseElement();
        }

        // --- Lebenszyklus ---

        protected override void OnInitialized()
        {
            // The action bar callbacks are created once here and reused by Handlungen on every
            // render, instead of building new delegates during each render.
            _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
            _duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
            _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
            _loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
            _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
            _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);
            // The filter state must be set before ListeLaden, and Profil is built here on first
            // access if no profile parameter was given.
            _filterstand = Filterstandvorgabe ?? WindowsFormsApplication1.Katalogfilterregister.Stand(Profil.Schluessel);
            try
            {
                // An exception from the first load only produces a banner message, so the dialog
                // still opens with an empty list.
                ListeLaden();
            }
            catch (Exception ex)
            {
                _meldung = string.Format(CultureInfo.CurrentCulture, MyResource.WURZEL_LISTE_FEHLER, Texte.Titel, ex.Message);
            }

            // Registers the mask under a fixed name with the lazily built view and the hook set;
            // Dispose releases it.
            _kiMaske = KiMaskenanmeldung.Fuer("Rueckkuehlwerk", KiSicht, KiHaken());

            if (NeuBeimStart)
            {
                // Ein grüner Anlegen-Druck zeichnet den Dialog; der Start nutzt denselben Pfad
                // (ki-bedienung.md §2) und liefert damit auch dieselbe Ablehnung zurück.
                BeiNeu();
            }
        }

        /// <summary>
        /// Focuses the root once, after the first render, because the element reference only exists
        /// then. preventScroll keeps the page from jumping.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender && _ersterAufbau)
            {
                _ersterAufbau = false;
                await _wurzel.FocusAsync(preventScroll: true);
            }
        }

        // --- KI-Maskenanmeldung (ki-bedienung.md §1) ---

        private RueckkuehlwerkKiSicht KiSicht() => _kiSicht ??= new RueckkuehlwerkKiSicht
        {
            SatzLesen = () => _gewaehlt,
            SatzSetzen = BeiZeile,
            SatzEintraege = () => KiMaskenanmeldung.Eintraege(_katalog, z => z.Schluessel, z => z.Bezeichner),
            ArbeitLesen = () => _daten.Id > 0 ? _arbeit : null,
            Geaendert = Nachziehen,
            BauartEintraege = () => BauartListe.Select(b => new KiWahleintrag(b.Code, b.Text)).ToList(),
            WegEintraege = () => KiEintraege(Wege),
            RegelungEintraege = () => KiEintraege(Regelungen),
            SchaltungEintraege = () => KiEintraege(Schaltungen),
            LadestandLesen = () => KatalogKiSperre.Ladestand(_listeFehler, _satzFehler),
        };

        /// <summary>
        /// Null-tolerant: a missing choice list gives an empty entry list instead of an exception.
        /// </summary>
        private static IReadOnlyList<KiWahleintrag> KiEintraege(IReadOnlyList<RueckkuehlwerkWahl> liste) =>
            (liste ?? Array.Empty<RueckkuehlwerkWahl>()).Select(w => new KiWahleintrag(w.Code, w.Text)).ToList();

        /// <summary>
        /// Auffrischen uses InvokeAsync so a re-render requested from outside the component's own
        /// event handling runs on its dispatcher. The other hooks report read-only state, lock
        /// reasons and the validation result from the same fields the UI uses.
        /// </summary>
        private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Schreibgeschuetzt = () => _auslieferung,
            Schreibschutzgrund = () => Texte.SpeichernGesperrt,
            Sperrgrund = f => KatalogKiSperre.Feldsperre(f, _listeFehler, _satzFehler, "rueckkuehlwerk"),
            Pruefen = () => Pruefbefund(_arbeit) ?? "",
            Speichern = () => Task.FromResult(KiSpeichern()),
        };

        /// <summary>selbst.speichern — dieselbe Satzregel wie der Griff <c>BeiSpeichern</c>.</summary>
        private KiErgebnis KiSpeichern()
        {
            // The checks run in a fixed order: load or read errors first, then a missing save path
            // or no stored record, then delivered records. The first one that applies decides the
            // refusal text.
            var sperre = KatalogKiSperre.Aktionssperre(_listeFehler, _satzFehler);
            if (sperre != null)
            {
                return KiErgebnis.Abgelehnt(sperre);
            }
            if (Speichern == null || _daten.Id <= 0)
            {
                return KiErgebnis.Abgelehnt(MyResource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", Texte.Titel));
            }
            if (_auslieferung)
            {
                return KiErgebnis.Abgelehnt(Texte.SpeichernGesperrt);
            }

            // With nothing changed the request counts as successful and reports zero written
            // records instead of a refusal.
            if (!_geaendert)
            {
                return KiErgebnis.Ok(_daten.Bezeichner, null, 0);
            }

            // Goes through the same handler as the Save button. Because BeiSpeichern clears
            // _meldung first and sets it only on refusal, a non-empty message afterwards means the
            // save did not happen.
            BeiSpeichern();
            return _meldung.Length > 0
                ? KiErgebnis.Abgelehnt(_meldung)
                : KiErgebnis.Ok(_daten.Bezeichner, null, 1);
        }

        /// <summary>Meldet die KI-Maske ab.</summary>
        public void Dispose() => _kiMaske?.Dispose();

        // --- Laden, Lies und Schreiben ---

        private void ListeLaden(string wunsch = null)
        {
            // Reloads the rows and reports a load problem through _listeFehler; the usage counts
            // are loaded next through the same helper, wrapped in a one-element array.
            _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
            // Without a Verwendung delegate the helper gets null. In every case the first result,
            // or an empty dictionary, becomes the count table.
            _verwendung = Katalogladung
                .Lesen<IReadOnlyDictionary<int, int>>(
                    Verwendung == null
                        ? null
                        : () => new IReadOnlyDictionary<int, int>[]
                        {
                            Verwendung(),
                        },
                    TitelText,
                    out string zaehlfehler)
                .FirstOrDefault()
                ?? new Dictionary<int, int>();
            // A list error has priority; the counting error is shown only when the list itself
            // loaded without one.
            if (_listeFehler.Length == 0)
            {
                _listeFehler = zaehlfehler;
            }
            // Drops checked keys that no longer exist in the reloaded catalogue, then rebuilds the
            // comparison if it is still active.
            _auswahl.Abgleichen(_katalog.Select(z => z.Schluessel));
            if (_auswahl.Vergleich)
            {
                VergleichBauen();
            }
            else
            {
                _vergleichszeilen = null;
            }
            // The requested key wins over the current one; if neither is in the catalogue, the
            // first row is selected. For example, after deleting the selected row, ListeLaden()
            // falls back to row 0.
            var ziel = wunsch ?? _gewaehlt;
            if (_katalog.Count == 0)
            {
                SatzWaehlen("");
            }
            else
            {
                SatzWaehlen(_katalog.Any(z => z.Schluessel == ziel) ? ziel : _katalog[0].Schluessel);
            }
        }

        /// <summary>
        /// Reselecting the current key is allowed even with pending edits, since it would not
        /// change what is shown.
        /// </summary>
        private void BeiZeile(string schluessel)
        {
            if (_geaendert && schluessel != _gewaehlt)
            {
                // Auswahl-Doppelcheck: auch die KI-Ansage SatzSetzen läuft durch dasselbe Tor
                // und schützt damit den ungespeicherten Arbeitsstand (ki-bedienung.md §1.1).
                Warnen(MyResource.ADM_MSG_UNGESPEICHERT);
                // The refusal leaves _gewaehlt unchanged, so the list snaps back to the row still
                // being edited.
                return;
            }
            SatzWaehlen(schluessel);
        }

        /// <summary>
        /// Loading a record always discards the working copy through Zuruecksetzen, so callers must
        /// check _geaendert first when edits have to survive.
        /// </summary>
        private void SatzWaehlen(string schluessel)
        {
            _meldung = "";
            _gewaehlt = schluessel ?? "";
            var zeile = ZeileZu(_gewaehlt);
            _satzFehler = "";
            // Reads only when the key matches a row and a Lies delegate exists; read problems are
            // stored in _satzFehler.
            var gelesen = zeile != null && Lies != null
                ? Katalogladung.Satz(() => Lies(zeile.Id), zeile.Bezeichner, out _satzFehler)
                : null;
            // If reading gives nothing, a skeleton with just the row's Id and name stands in so
            // the sheet still has a title; with no row at all an empty record is used.
            _daten = gelesen ?? (zeile != null
                ? new RueckkuehlwerkDaten { Id = zeile.Id, Bezeichner = zeile.Bezeichner }
                : new RueckkuehlwerkDaten());
            // A protected row marks the record as delivered even when the read record does not,
            // and the reverse holds as well.
            _auslieferung = (zeile?.Geschuetzt ?? false) || _daten.Auslieferung;
            Zuruecksetzen();
        }

        private void Zuruecksetzen()
        {
            // The working copy comes from the record's own Kopie, so edits to _arbeit are compared
            // against a separate _daten.
            _arbeit = _daten.Kopie();
            _geaendert = false;
        }

        private WindowsFormsApplication1.Katalogfilterzeile ZeileZu(string schluessel) =>
            _katalog.FirstOrDefault(z => z.Schluessel == schluessel);

        /// <summary>Der Name des gewählten Satzes für den Fokus der Auswahlleiste.</summary>
        private string Fokusname => ZeileZu(_gewaehlt)?.Bezeichner ?? "";

        /// <summary>
        /// All type lookups go through this list, so a missing Bauarten parameter behaves like an
        /// empty list.
        /// </summary>
        private IReadOnlyList<RueckkuehlwerkBauart> BauartListe => Bauarten ?? Array.Empty<RueckkuehlwerkBauart>();

        /// <summary>
        /// An empty code resolves to the first type, which is the technical default; an unknown
        /// code resolves to null.
        /// </summary>
        private RueckkuehlwerkBauart BauartZu(string code) =>
            BauartListe.FirstOrDefault(b => b.Code == (string.IsNullOrEmpty(code) ? VorgabeBauart : code));

        private string VorgabeBauart => BauartListe.Count > 0 ? BauartListe[0].Code : "";

        /// <summary>
        /// A record whose type cannot be resolved counts as neither wet nor humidifying, so the
        /// water group stays hidden.
        /// </summary>
        private bool IstNass(RueckkuehlwerkDaten d) => BauartZu(d.Bauart)?.Nass ?? false;

        private bool IstBefeuchtend(RueckkuehlwerkDaten d) => BauartZu(d.Bauart)?.Befeuchtend ?? false;

        /// <summary>
        /// Pairs texts with 1-based ids for the select fields. For example, texts "x", "y" become
        /// (1,"x") and (2,"y"); id 0 is never used.
        /// </summary>
        private static IReadOnlyList<(int Id, string Text)> Eintraege(IEnumerable<string> texte) =>
            texte.Select((t, i) => (i + 1, t)).ToList();

        /// <summary>
        /// Converts a stored code into that 1-based id. With codes A, B, C the code B gives 2, and
        /// an unknown or empty code gives null, so the field shows its default placeholder.
        /// </summary>
        private static int? Platz(IReadOnlyList<string> codes, string code)
        {
            int i = codes.ToList().IndexOf(code ?? "");
            return i >= 0 ? i + 1 : null;
        }

        /// <summary>
        /// The reverse of Platz: id 2 with codes A, B, C gives B, while null or an out-of-range id
        /// gives an empty code, which stores "no value" so the default applies.
        /// </summary>
        private static string CodeAus(IReadOnlyList<string> codes, int? id) =>
            id is >= 1 && id <= codes.Count ? codes[(int)id - 1] : "";

        private static IReadOnlyList<string> Codes(IReadOnlyList<RueckkuehlwerkWahl> liste) =>
            (liste ?? Array.Empty<RueckkuehlwerkWahl>()).Select(w => w.Code).ToList();

        private static IReadOnlyList<(int Id, string Text)> Eintraege(IReadOnlyList<RueckkuehlwerkWahl> liste) =>
            Eintraege((liste ?? Array.Empty<RueckkuehlwerkWahl>()).Select(w => w.Text));

        /// <summary>
        /// An empty code shows the first choice's text, which is the default. An unknown code shows
        /// the raw code, so a stored value missing from the list stays visible.
        /// </summary>
        private static string TextZu(IReadOnlyList<RueckkuehlwerkWahl> liste, string code)
        {
            var wahlen = liste ?? Array.Empty<RueckkuehlwerkWahl>();
            if (string.IsNullOrEmpty(code))
            {
                return wahlen.Count > 0 ? wahlen[0].Text : "";
            }
            return wahlen.FirstOrDefault(w => w.Code == code)?.Text ?? code;
        }

        private string BauartText(string code) => BauartZu(code)?.Text ?? code;

        private string VorgabeText(string text) => string.Format(CultureInfo.CurrentCulture, Texte.Vorgabe, text);

        /// <summary>
        /// Formats a default number into the shared default text; Trim removes the trailing space
        /// when the unit is empty.
        /// </summary>
        private string VorgabeZahl(double wert, string format, string einheit) =>
            VorgabeText((wert.ToString(format, CultureInfo.CurrentCulture) + " " + einheit).Trim());

        /// <summary>
        /// Null when no Vorgaben delegate is given. Callers then show empty placeholders or a dash
        /// instead of a default.
        /// </summary>
        private RueckkuehlwerkVorgaben VorgabenZu(RueckkuehlwerkDaten d) => Vorgaben?.Invoke(d);

        /// <summary>Die Felder des Nennpunkts.</summary>
        private RenderFragment Nennpunktfelder(RueckkuehlwerkDaten d) => builder =>
        {
            builder.OpenComponent<Formularraster>(234);
            builder.AddAttribute(235, "KindInhalt", (RenderFragment)(felder =>
            {
                felder.OpenComponent<Textfeld>(236);
                felder.AddComponentParameter(237, "Bezeichnung", Texte.LabelBezeichner);
                felder.AddComponentParameter(238, "Wert", d.Bezeichner);
                felder.AddComponentParameter(239, "WertChanged",
                    EventCallback.Factory.Create<string>(this, (string w) => Feld(d, () => d.Bezeichner = w ?? string.Empty)));
                felder.CloseComponent();

                felder.OpenComponent<Textfeld>(241);
                felder.AddComponentParameter(242, "Bezeichnung", Texte.LabelBeschreibung);
                felder.AddComponentParameter(243, "Wert", d.Beschreibung);
                felder.AddComponentParameter(244, "Mehrzeilig", true);
                felder.AddComponentParameter(245, "Zeilen", 2);
                felder.AddComponentParameter(246, "WertChanged",
                    EventCallback.Factory.Create<string>(this, (string w) => Feld(d, () => d.Beschreibung = w ?? string.Empty)));
                felder.CloseComponent();

                felder.OpenComponent<Auswahlfeld>(248);
                felder.AddComponentParameter(249, "Bezeichnung", Texte.LabelBauart);
                // The type entries and the code list are built from the same BauartListe in the
                // same order, so the 1-based position maps back to the right code.
                felder.AddComponentParameter(250, "Eintraege", Eintraege(BauartListe.Select(b => b.Text)));
                felder.AddComponentParameter(251, "Platzhalter", VorgabeText(BauartText("")));
                felder.AddComponentParameter(252, "Auswahl", Platz(BauartListe.Select(b => b.Code).ToList(), d.Bauart));
                felder.AddComponentParameter(253, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, (int? id) => Feld(d, () => d.Bauart = CodeAus(BauartListe.Select(b => b.Code).ToList(), id))));
                felder.CloseComponent();

                felder.OpenComponent<Zahlenfeld>(255);
                felder.AddComponentParameter(256, "Bezeichnung", Texte.LabelNennleistung);
                felder.AddComponentParameter(257, "Einheit", Texte.EinheitKw);
                felder.AddComponentParameter(258, "Feldname", Texte.LabelNennleistung);
                felder.AddComponentParameter(259, "Wert", d.NennleistungKw);
                felder.AddComponentParameter(260, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, (double? w) => Feld(d, () => d.NennleistungKw = w)));
                felder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>Der Hilfetext, den die Oberfläche aus der Bauart folgert; keine Datenart.</summary>
        private RenderFragment Bimschvhinweis(RueckkuehlwerkDaten d) => builder =>
        {
            if (IstNass(d))
            {
                builder.OpenComponent<Herleitungszeile>(261);
                builder.AddComponentParameter(262, "Text", Texte.HinweisBimschv);
                builder.CloseComponent();
            }
        };

        /// <summary>Die Annäherung; die Vorgabe zeigt, was gilt, solange der Satz keinen Wert trägt.</summary>
        private RenderFragment Annaeherungsfelder(RueckkuehlwerkDaten d) => builder =>
        {
            // The defaults are asked for with the record being shown, so they can depend on that
            // record's values.
            var v = VorgabenZu(d);
            builder.OpenComponent<Formularraster>(263);
            builder.AddAttribute(264, "KindInhalt", (RenderFragment)(felder =>
            {
                felder.OpenComponent<Zahlenfeld>(265);
                felder.AddComponentParameter(266, "Bezeichnung", Texte.LabelAnnaeherungNenn);
                felder.AddComponentParameter(267, "Einheit", Texte.EinheitK);
                felder.AddComponentParameter(268, "Feldname", Texte.LabelAnnaeherungNenn);
                felder.AddComponentParameter(269, "Platzhalter", v == null ? "" : VorgabeZahl(v.AnnaeherungK, "0.#", Texte.EinheitK));
                felder.AddComponentParameter(270, "Wert", d.AnnaeherungNennK);
                felder.AddComponentParameter(271, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, (double? w) => Feld(d, () => d.AnnaeherungNennK = w)));
                felder.CloseComponent();

                felder.OpenComponent<Auswahlfeld>(273);
                felder.AddComponentParameter(274, "Bezeichnung", Texte.LabelAnnaeherungWeg);
                felder.AddComponentParameter(275, "Eintraege", Eintraege(Wege));
                felder.AddComponentParameter(276, "Platzhalter", VorgabeText(TextZu(Wege, "")));
                felder.AddComponentParameter(277, "Auswahl", Platz(Codes(Wege), d.AnnaeherungWeg));
                felder.AddComponentParameter(278, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, (int? id) => Feld(d, () => d.AnnaeherungWeg = CodeAus(Codes(Wege), id))));
                felder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>Der Ventilator; Stufen und Mindestdrehzahl gelten je nach Regelung.</summary>
        private RenderFragment Ventilatorfelder(RueckkuehlwerkDaten d) => builder =>
        {
            var v = VorgabenZu(d);
            var codes = Codes(Regelungen);
            var platz = Platz(codes, d.VentilatorRegelung);
            builder.OpenComponent<Formularraster>(279);
            builder.AddAttribute(280, "KindInhalt", (RenderFragment)(felder =>
            {
                felder.OpenComponent<Zahlenfeld>(281);
                felder.AddComponentParameter(282, "Bezeichnung", Texte.LabelVentilatorNenn);
                felder.AddComponentParameter(283, "Einheit", Texte.EinheitKw);
                felder.AddComponentParameter(284, "Feldname", Texte.LabelVentilatorNenn);
                felder.AddComponentParameter(285, "Wert", d.VentilatorNennKw);
                felder.AddComponentParameter(286, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, (double? w) => Feld(d, () => d.VentilatorNennKw = w)));
                felder.CloseComponent();

                felder.OpenComponent<Auswahlfeld>(288);
                felder.AddComponentParameter(289, "Bezeichnung", Texte.LabelVentilatorRegelung);
                felder.AddComponentParameter(290, "Eintraege", Eintraege(Regelungen));
                felder.AddComponentParameter(291, "Platzhalter", VorgabeText(TextZu(Regelungen, "")));
                felder.AddComponentParameter(292, "Auswahl", platz);
                felder.AddComponentParameter(293, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, (int? id) => Feld(d, () => d.VentilatorRegelung = CodeAus(codes, id))));
                felder.CloseComponent();

                felder.OpenComponent<Ganzzahlfeld>(295);
                felder.AddComponentParameter(296, "Bezeichnung", Texte.LabelVentilatorStufen);
                felder.AddComponentParameter(297, "Feldname", Texte.LabelVentilatorStufen);
                felder.AddComponentParameter(298, "Min", (int?)2);
                // The stage count is editable only when the second regulation choice is selected;
                // its minimum is 2.
                felder.AddComponentParameter(299, "Aktiv", platz == 2);
                felder.AddComponentParameter(300, "Platzhalter", v == null ? "" : VorgabeText(v.VentilatorStufen.ToString(CultureInfo.CurrentCulture)));
                felder.AddComponentParameter(301, "Wert", d.VentilatorStufen);
                felder.AddComponentParameter(302, "WertChanged",
                    EventCallback.Factory.Create<int?>(this, (int? w) => Feld(d, () => d.VentilatorStufen = w)));
                felder.CloseComponent();

                felder.OpenComponent<Zahlenfeld>(304);
                felder.AddComponentParameter(305, "Bezeichnung", Texte.LabelVentilatorDrehzahlMin);
                felder.AddComponentParameter(306, "Feldname", Texte.LabelVentilatorDrehzahlMin);
                // The minimum speed is editable only when the third regulation choice is selected.
                felder.AddComponentParameter(307, "Aktiv", platz == 3);
                felder.AddComponentParameter(308, "Platzhalter", v == null ? "" : VorgabeZahl(v.VentilatorDrehzahlMin, "0.##", ""));
                felder.AddComponentParameter(309, "Wert", d.VentilatorDrehzahlMin);
                felder.AddComponentParameter(310, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, (double? w) => Feld(d, () => d.VentilatorDrehzahlMin = w)));
                felder.CloseComponent();
            }));
            builder.CloseComponent();
            // Without a rated fan power, a hint line explains which default applies.
            if (d.VentilatorNennKw == null)
            {
                builder.OpenComponent<Herleitungszeile>(311);
                builder.AddComponentParameter(312, "Text", Texte.VorgabeVentilator);
                builder.CloseComponent();
            }
        };

        /// <summary>Die Wasserseite: die Befeuchtung liest die Bauart, die derselbe Satz trägt.</summary>
        private RenderFragment Wasserfelder(RueckkuehlwerkDaten d) => builder =>
        {
            var v = VorgabenZu(d);
            builder.OpenComponent<Formularraster>(313);
            builder.AddAttribute(314, "KindInhalt", (RenderFragment)(felder =>
            {
                if (IstBefeuchtend(d))
                {
                    felder.OpenComponent<Zahlenfeld>(315);
                    felder.AddComponentParameter(316, "Bezeichnung", Texte.LabelBefeuchtungWirkungsgrad);
                    felder.AddComponentParameter(317, "Feldname", Texte.LabelBefeuchtungWirkungsgrad);
                    felder.AddComponentParameter(318, "Platzhalter", v == null ? "" : VorgabeZahl(v.BefeuchtungWirkungsgrad, "0.##", ""));
                    felder.AddComponentParameter(319, "Wert", d.BefeuchtungWirkungsgrad);
                    felder.AddComponentParameter(320, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, (double? w) => Feld(d, () => d.BefeuchtungWirkungsgrad = w)));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(322);
                    felder.AddComponentParameter(323, "Bezeichnung", Texte.LabelBefeuchtungAb);
                    felder.AddComponentParameter(324, "Einheit", Texte.EinheitGradC);
                    felder.AddComponentParameter(325, "Feldname", Texte.LabelBefeuchtungAb);
                    felder.AddComponentParameter(326, "Platzhalter", v == null ? "" : VorgabeZahl(v.BefeuchtungAbC, "0.#", Texte.EinheitGradC));
                    felder.AddComponentParameter(327, "Wert", d.BefeuchtungAbC);
                    felder.AddComponentParameter(328, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, (double? w) => Feld(d, () => d.BefeuchtungAbC = w)));
                    felder.CloseComponent();
                }

                felder.OpenComponent<Zahlenfeld>(329);
                felder.AddComponentParameter(330, "Bezeichnung", Texte.LabelVerdunstungFaktor);
                felder.AddComponentParameter(331, "Feldname", Texte.LabelVerdunstungFaktor);
                felder.AddComponentParameter(332, "Platzhalter", v == null ? "" : VorgabeZahl(v.VerdunstungFaktor, "0.##", ""));
                felder.AddComponentParameter(333, "Wert", d.VerdunstungFaktor);
                felder.AddComponentParameter(334, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, (double? w) => Feld(d, () => d.VerdunstungFaktor = w)));
                felder.CloseComponent();

                felder.OpenComponent<Zahlenfeld>(336);
                felder.AddComponentParameter(337, "Bezeichnung", Texte.LabelEindickung);
                felder.AddComponentParameter(338, "Feldname", Texte.LabelEindickung);
                felder.AddComponentParameter(339, "Platzhalter", v == null ? "" : VorgabeZahl(v.Eindickung, "0.#", ""));
                felder.AddComponentParameter(340, "Wert", d.Eindickung);
                felder.AddComponentParameter(341, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, (double? w) => Feld(d, () => d.Eindickung = w)));
                felder.CloseComponent();

                felder.OpenComponent<Zahlenfeld>(343);
                felder.AddComponentParameter(344, "Bezeichnung", Texte.LabelDriftAnteil);
                felder.AddComponentParameter(345, "Feldname", Texte.LabelDriftAnteil);
                felder.AddComponentParameter(346, "Platzhalter", v == null ? "" : VorgabeZahl(v.DriftAnteil, "0.####", ""));
                felder.AddComponentParameter(347, "Wert", d.DriftAnteil);
                felder.AddComponentParameter(348, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, (double? w) => Feld(d, () => d.DriftAnteil = w)));
                felder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>Freikühlung: die Schaltung ist nullbar, die Vorgabe steht im Platzhalter.</summary>
        private RenderFragment Freikuehlungsfelder(RueckkuehlwerkDaten d) => builder =>
        {
            builder.OpenComponent<Formularraster>(349);
            builder.AddAttribute(350, "KindInhalt", (RenderFragment)(felder =>
            {
                felder.OpenComponent<Auswahlfeld>(351);
                felder.AddComponentParameter(352, "Bezeichnung", Texte.LabelFreikuehlungSchaltung);
                felder.AddComponentParameter(353, "Eintraege", Eintraege(Schaltungen));
                felder.AddComponentParameter(354, "Platzhalter", VorgabeText(TextZu(Schaltungen, "")));
                felder.AddComponentParameter(355, "Auswahl", Platz(Codes(Schaltungen), d.FreikuehlungSchaltung));
                felder.AddComponentParameter(356, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, (int? id) => Feld(d, () => d.FreikuehlungSchaltung = CodeAus(Codes(Schaltungen), id))));
                felder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>Setzt einen Feldschritt auf dem Stand, den die Maske zeigt; der gelesene Bestand und der Vergleich bleiben unberührt.</summary>
        private void Feld(RueckkuehlwerkDaten d, Action schritt)
        {
            if (ReferenceEquals(d, _arbeit) && _auslieferung)
            {
                return;
            }

            // The step runs before the change check, so Nachziehen compares the already-updated
            // copy.
            schritt();
            if (ReferenceEquals(d, _arbeit))
            {
                // Only the working copy updates the change flag and clears the banner and status;
                // the new record's fields leave the main dialog state alone.
                Nachziehen();
            }
            else
            {
                // Eine Eingabe am Anlegen-Aufriss nimmt alte Prüfbefunde mit.
                _neuMeldung = "";
            }
        }

        /// <summary>Der Bestand gilt erst nach dem Speichern als geschrieben.</summary>
        private void Nachziehen()
        {
            _geaendert = _arbeit.Abweichungen(_daten) > 0;
            _meldung = "";
            _status = "";
        }

        /// <summary>
        /// Null gives an empty string. Otherwise the value is formatted in the current culture and
        /// the unit appended; Trim drops the space when there is no unit.
        /// </summary>
        private static string Zahl(double? wert, string format, string einheit) =>
            wert == null ? "" : (wert.Value.ToString(format, CultureInfo.CurrentCulture) + " " + einheit).Trim();

        /// <summary>
        /// Read-mode value: a stored value is shown as is, a missing one as the default text, and a
        /// dash when there is no default either. For example, null with default 2.5, format "0.#"
        /// and unit "K" shows the default text around "2.5 K", written with the current culture's
        /// decimal sign.
        /// </summary>
        private string Lesewert(double? wert, double? vorgabe, string format, string einheit)
        {
            if (wert == null)
            {
                return vorgabe == null ? "–" : VorgabeZahl(vorgabe.Value, format, einheit);
            }
            return Zahl(wert, format, einheit);
        }

        /// <summary>
        /// The first two entries are name and description; VergleichBauen skips exactly these two,
        /// so this order must stay.
        /// </summary>
        private IReadOnlyList<Stammblattwert> Nennpunktwerte(RueckkuehlwerkDaten d) => new[]
        {
            new Stammblattwert(Texte.LabelBezeichner, d.Bezeichner, ""),
            new Stammblattwert(Texte.LabelBeschreibung, d.Beschreibung, ""),
            new Stammblattwert(Texte.LabelBauart, string.IsNullOrEmpty(d.Bauart) ? VorgabeText(BauartText("")) : BauartText(d.Bauart), ""),
            new Stammblattwert(Texte.LabelNennleistung, Lesewert(d.NennleistungKw, null, "0.#", Texte.EinheitKw), ""),
        };

        private IReadOnlyList<Stammblattwert> Annaeherungswerte(RueckkuehlwerkDaten d) => new[]
        {
            new Stammblattwert(Texte.LabelAnnaeherungNenn, Lesewert(d.AnnaeherungNennK, VorgabenZu(d)?.AnnaeherungK, "0.#", Texte.EinheitK), ""),
            new Stammblattwert(Texte.LabelAnnaeherungWeg, Auswahlwert(Wege, d.AnnaeherungWeg), ""),
        };

        /// <summary>
        /// The fan power has no numeric default here; without a value the fixed default hint text
        /// is shown.
        /// </summary>
        private IReadOnlyList<Stammblattwert> Ventilatorwerte(RueckkuehlwerkDaten d)
        {
            var v = VorgabenZu(d);
            return new[]
            {
                new Stammblattwert(Texte.LabelVentilatorNenn,
                    d.VentilatorNennKw != null ? Zahl(d.VentilatorNennKw, "0.##", Texte.EinheitKw) : Texte.VorgabeVentilator, ""),
                new Stammblattwert(Texte.LabelVentilatorRegelung, Auswahlwert(Regelungen, d.VentilatorRegelung), ""),
                new Stammblattwert(Texte.LabelVentilatorStufen,
                    d.VentilatorStufen != null ? d.VentilatorStufen.Value.ToString(CultureInfo.CurrentCulture) : v == null ? "–" : VorgabeText(v.VentilatorStufen.ToString(CultureInfo.CurrentCulture)), ""),
                new Stammblattwert(Texte.LabelVentilatorDrehzahlMin, Lesewert(d.VentilatorDrehzahlMin, v?.VentilatorDrehzahlMin, "0.##", ""), ""),
            };
        }

        /// <summary>
        /// Capacity 5 matches the largest case: two humidification rows plus three water rows.
        /// </summary>
        private IReadOnlyList<Stammblattwert> Wasserwerte(RueckkuehlwerkDaten d)
        {
            var v = VorgabenZu(d);
            var liste = new List<Stammblattwert>(5);
            if (IstBefeuchtend(d))
            {
                liste.Add(new Stammblattwert(Texte.LabelBefeuchtungWirkungsgrad, Lesewert(d.BefeuchtungWirkungsgrad, v?.BefeuchtungWirkungsgrad, "0.##", ""), ""));
                liste.Add(new Stammblattwert(Texte.LabelBefeuchtungAb, Lesewert(d.BefeuchtungAbC, v?.BefeuchtungAbC, "0.#", Texte.EinheitGradC), ""));
            }
            liste.Add(new Stammblattwert(Texte.LabelVerdunstungFaktor, Lesewert(d.VerdunstungFaktor, v?.VerdunstungFaktor, "0.##", ""), ""));
            liste.Add(new Stammblattwert(Texte.LabelEindickung, Lesewert(d.Eindickung, v?.Eindickung, "0.#", ""), ""));
            liste.Add(new Stammblattwert(Texte.LabelDriftAnteil, Lesewert(d.DriftAnteil, v?.DriftAnteil, "0.####", ""), ""));
            return liste;
        }

        private IReadOnlyList<Stammblattwert> Freikuehlungswerte(RueckkuehlwerkDaten d) => new[]
        {
            new Stammblattwert(Texte.LabelFreikuehlungSchaltung, Auswahlwert(Schaltungen, d.FreikuehlungSchaltung), ""),
        };

        /// <summary>
        /// No stored choice shows the default text around the first choice; a stored code shows its
        /// own text.
        /// </summary>
        private string Auswahlwert(IReadOnlyList<RueckkuehlwerkWahl> liste, string code) =>
             string.IsNullOrEmpty(code) ? VorgabeText(TextZu(liste, "")) : TextZu(liste, code);

        /// <summary>
        /// Empty until the record has a name; otherwise it shows the type text followed by whether
        /// the record is delivered or user-owned.
        /// </summary>
        private string Unterzeile => _daten.Bezeichner.Length == 0
            ? "" : BauartText(_daten.Bauart) + " · " + (_auslieferung ? MyResource.ADM_SB_AUSLIEFERUNG : MyResource.ADM_SB_EIGENER_SATZ);

        /// <summary>Die zwei Kennzahlen des Kopfbereichs: die Nennleistung und die Annäherung, notfalls aus der Vorgabe.</summary>
        private IReadOnlyList<Stammblattkennzahl> Kennzahlen => _daten.Bezeichner.Length == 0
            ? Array.Empty<Stammblattkennzahl>()
            :
            [
                new Stammblattkennzahl(_daten.NennleistungKw is double k ? Zahl(_daten.NennleistungKw, "0.#", Texte.EinheitKw) : "–", "Q̇_N"),
                // Die Annäherung, die der Blick auf den Satz auch in der Vorgabe greift.
                new Stammblattkennzahl(
                    (_daten.AnnaeherungNennK ?? VorgabenZu(_daten)?.AnnaeherungK) is double a ? Zahl(a, "0.#", Texte.EinheitK) : "–",
                    "ΔT"),
            ];

        /// <summary>Wie oft das Kühlwerk noch an Verbrauchern hängt.</summary>
        private int Verwendungen(string schluessel)
        {
            var zeile = ZeileZu(schluessel);
            return zeile != null && _verwendung.TryGetValue(zeile.Id, out var n) ? n : 0;
        }

        /// <summary>Die Herkunft im Blatt: Verwendung und Modulkosten.</summary>
        private IReadOnlyList<Stammblattwert> Herkunftwerte
        {
            get
            {
                var verwendung = Verwendungen(_gewaehlt);
                return new[]
                {
                    new Stammblattwert(Texte.LabelVerwendung,
                        verwendung > 0 ? string.Format(CultureInfo.CurrentCulture, Texte.Verwendung, verwendung) : Texte.VerwendungKeine, ""),
                    // Die Modulkosten gibt es nur als Wert — fehlt der, steht die Hilfezeile.
                    new Stammblattwert(Texte.LabelModulkosten,
                        _daten.Modulkosten != null ? Zahl(_daten.Modulkosten, "#,##0.##", Texte.EinheitEuro) : Texte.HinweisKosten, ""),
                };
            }
        }

        /// <summary>
        /// The hint counts differing fields again, so it stays in step with what Nachziehen
        /// decided: one field uses the singular text, more use the numbered one.
        /// </summary>
        private string Aenderungshinweis
        {
            get
            {
                if (!_geaendert)
                {
                    return "";
                }

                var anzahl = _arbeit.Abweichungen(_daten);
                return anzahl == 1 ? MyResource.ADM_SB_GEAENDERT_EINS : string.Format(CultureInfo.CurrentCulture, MyResource.ADM_SB_GEAENDERT, anzahl);
            }
        }

        // --- Speichern, Neu, Vorlage und CSV ---

        /// <summary>Der Prüfbefund; <see langword="null"/> heißt ohne Befund.</summary>
        private string Pruefbefund(RueckkuehlwerkDaten d)
        {
            var befund = Pruefen?.Invoke(d);
            if (!string.IsNullOrEmpty(befund))
            {
                return befund;
            }

            return null;
        }

        /// <summary>
        /// The refusal for delivered records comes before the change check, so clicking the
        /// aria-disabled button always explains itself, even with no edits.
        /// </summary>
        private void BeiSpeichern()
        {
            _meldung = "";
            if (_auslieferung)
            {
                SpeichernAbgelehnt(Texte.SpeichernGesperrt);
                return;
            }
            // Saves only a stored record (Id above zero) that has changes; new records use
            // NeuErgebnis.
            if (!_geaendert || _daten.Id <= 0 || Speichern == null)
            {
                return;
            }

            var befund = Pruefbefund(_arbeit);
            if (befund != null)
            {
                SpeichernAbgelehnt(befund);
                return;
            }

            // Writes through the shared helper, which hands back a failed result with the error
            // text if saving does not succeed.
            var ergebnis = Katalogladung.Schreiben(() => Speichern(_arbeit), _arbeit.Bezeichner,
                grund => new RueckkuehlwerkSpeicherErgebnis(false, grund, _arbeit.Id));
            if (!ergebnis.Ok)
            {
                // A failed result with no message falls back to the general error text.
                SpeichernAbgelehnt(ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.Fehler);
                return;
            }

            // The flag is cleared before the reload, and the returned Id is passed as the
            // preferred key, so the saved record is selected again and read back as the new
            // reference.
            _geaendert = false;
            ListeLaden(ergebnis.Id.ToString(CultureInfo.InvariantCulture));
            _status = string.Format(CultureInfo.CurrentCulture, MyResource.ADM_STATUS_GESPEICHERT,
                DateTime.Now.ToString("HH:mm", CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Copies _daten into _arbeit again; the status line is left alone.
        /// </summary>
        private void BeiVerwerfen()
        {
            Zuruecksetzen();
            _meldung = "";
        }

        /// <summary>Öffnet die Anlegen-Maske mit einem leeren Satz.</summary>
        private void BeiNeu()
        {
            if (Speichern == null)
            {
                return;
            }
            if (_geaendert)
            {
                Warnen(MyResource.ADM_MSG_UNGESPEICHERT);
                return;
            }
            _meldung = "";
            // Each opening starts from a blank record, so values from an earlier cancelled attempt
            // do not come back.
            _neu = new RueckkuehlwerkDaten();
            _neuMeldung = "";
            _neuOffen = true;
        }

        /// <summary>Schließt die Anlegen-Maske.</summary>
        private void NeuSchliessen()
        {
            _neuOffen = false;
            _neuMeldung = "";
        }

        /// <summary>
        /// A cancel closes the overlay; a confirm keeps it open on a finding or a failed save, so
        /// the user can correct the entry.
        /// </summary>
        private void NeuErgebnis(bool ok)
        {
            if (!ok)
            {
                NeuSchliessen();
                return;
            }

            if (Speichern == null)
            {
                return;
            }

            // The Id is forced to 0 so the save delegate receives the record as new.
            _neu.Id = 0;
            var befund = Pruefbefund(_neu);
            if (befund != null)
            {
                _neuMeldung = befund;
                return;
            }

            var ergebnis = Katalogladung.Schreiben(() => Speichern(_neu), _neu.Bezeichner,
                grund => new RueckkuehlwerkSpeicherErgebnis(false, grund, 0));
            if (!ergebnis.Ok)
            {
                _neuMeldung = ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.Fehler;
                return;
            }

            // The trimmed name is taken before closing because the status text needs it
            // afterwards.
            var name = _neu.Bezeichner.Trim();
            NeuSchliessen();
            // The selection and comparison are cleared, then the list is reloaded with the new Id
            // preferred so the new record is shown.
            _auswahl.Aufheben();
            _vergleichszeilen = null;
            ListeLaden(ergebnis.Id.ToString(CultureInfo.InvariantCulture));
            _status = string.Format(CultureInfo.CurrentCulture, Texte.Angelegt, name);
        }

        /// <summary>Speichert die persönliche Vorlage (bedienung.md §3.10).</summary>
        private async Task BeiVorlage()
        {
            if (VorlageSpeichern == null)
            {
                return;
            }
            try
            {
                var ergebnis = await VorlageSpeichern();
                if (!ergebnis.Ok)
                {
                    Warnen(ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.Fehler);
                }
                else if (ergebnis.Meldung.Length > 0)
                {
                    _status = ergebnis.Meldung;
                }
            }
            catch (Exception ex)
            {
                Warnen(ex.Message);
            }
        }

        /// <summary>
        /// Does nothing without the choose and check delegates. The import delegate is checked only
        /// when taking over, and the button is rendered only when all three exist.
        /// </summary>
        private async Task BeiImport()
        {
            if (CsvWaehlen == null || CsvPruefen == null)
            {
                return;
            }

            _meldung = "";
            try
            {
                var datei = await CsvWaehlen();
                // A null file means the choice was cancelled, which is not an error.
                if (datei == null)
                {
                    return;
                }

                // A failed check only warns and opens no overlay, so only a checked file can be
                // taken over.
                var vorschau = CsvPruefen(datei);
                if (!vorschau.Ok)
                {
                    Warnen(vorschau.Fehler.Length > 0 ? vorschau.Fehler : Texte.Fehler);
                    return;
                }
                _importDatei = datei;
                _import = vorschau;
            }
            catch (Exception ex)
            {
                Warnen(ex.Message);
            }
        }

        /// <summary>
        /// An exception from the import becomes a failed result, so closing the overlay and
        /// reporting run the same way for both.
        /// </summary>
        private void BeiImportUebernehmen()
        {
            if (CsvEinlesen == null || _importDatei == null)
            {
                return;
            }

            RueckkuehlwerkSpeicherErgebnis ergebnis;
            try
            {
                ergebnis = CsvEinlesen(_importDatei);
            }
            catch (Exception ex)
            {
                ergebnis = new RueckkuehlwerkSpeicherErgebnis(false, ex.Message, 0);
            }
            // The overlay closes before the result is reported, whether the import succeeded or
            // not.
            ImportSchliessen();

            if (!ergebnis.Ok)
            {
                Warnen(ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.Fehler);
                return;
            }
            // With pending edits only the rows are refreshed, so SatzWaehlen does not replace the
            // working copy; otherwise a full reload also updates usage counts and rereads the
            // record.
            if (_geaendert)
            {
                _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
            }
            else
            {
                ListeLaden();
            }
            _status = ergebnis.Meldung;
        }

        private void ImportSchliessen()
        {
            _import = null;
            _importDatei = null;
        }

        // --- Auswahlleiste (bedienung.md §2.4) ---

        /// <summary>Schließt den Dialog, wenn nichts ungespeichert ist.</summary>
        private async Task Schliessen()
        {
            if (_geaendert)
            {
                Warnen(MyResource.ADM_MSG_UNGESPEICHERT);
                return;
            }
            await Geschlossen.InvokeAsync(true);
        }

        /// <summary>Die Zeilen, auf die das Schloss wirkt.</summary>
        private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> SchlossZiele => Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _katalog);

        private EventCallback _blattOeffnen;
        private EventCallback _blattSchliessen;

        /// <summary>Öffnet das Stammblatt, solange es geschlossen ist.</summary>
        private EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

        /// <summary>Die Handlungen der Auswahlleiste (bedienung.md §2.4).</summary>
        private IReadOnlyList<Auswahlhandlung> Handlungen()
        {
            var handlungen = new List<Auswahlhandlung>(4)
            {
                new(Filtertexte.Vergleichen, _vergleichen) { Mindestens = 2, ZahlGrund = MyResource.ADM_AW_VERGLEICHEN_GRUND, Gedrueckt = _auswahl.Vergleich },
            };
            if (Duplizieren != null)
            {
                handlungen.Add(new Auswahlhandlung(Texte.KnopfDuplizieren, _duplizieren) { Hoechstens = 1, ZahlGrund = MyResource.ADM_AW_DUPLIZIEREN_GRUND });
            }
            // null heißt: kein Schlossweg für diese Auswahl.
            var schloss = _schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele, false);
            if (schloss != null)
            {
                handlungen.Add(schloss);
            }
            if (Loeschen != null)
            {
                handlungen.Add(new Auswahlhandlung(Texte.KnopfLoeschen, _loeschen) { Sperrgrund = LoeschSperrgrund });
            }
            return handlungen;
        }

        /// <summary>Ob ein Satz geschützt und damit nicht löschbar ist.</summary>
        private bool Geschuetzt(string schluessel) => ZeileZu(schluessel)?.Geschuetzt ?? false;

        /// <summary>Die Löschsperre am Löschreiter; leer, wenn mindestens eine Zeile löschbar ist.</summary>
        private string LoeschSperrgrund
        {
            // Empty means delete is allowed: there are no targets, or at least one target is
            // unprotected and unused. Otherwise the largest usage among unprotected targets is
            // reported; for example, one protected, one used 3 times and one used once gives 3. If
            // all are protected, DefaultIfEmpty gives 0 and the general lock text is used.
            get
            {
                var ziele = _auswahl.Ziele(_gewaehlt);
                if (ziele.Count == 0)
                {
                    return "";
                }
                if (ziele.Any(z => !Geschuetzt(z) && Verwendungen(z) == 0))
                {
                    return "";
                }

                var benutzt = ziele.Where(z => !Geschuetzt(z)).Select(Verwendungen).DefaultIfEmpty(0).Max();
                return benutzt > 0 ? string.Format(CultureInfo.CurrentCulture, Texte.LoeschenVerwendet, benutzt) : MyResource.ADM_AW_LOESCHEN_GESPERRT;
            }
        }

        /// <summary>
        /// Null becomes an empty string, so the banner's emptiness checks keep working.
        /// </summary>
        private void Warnen(string text) => _meldung = text ?? "";

        private void SpeichernAbgelehnt(string grund)
        {
            Warnen(grund);
            _status = grund ?? "";
            _statusFehler = true;
        }

        /// <summary>
        /// The comparison is rebuilt on every checkbox change while the mode is on, so it always
        /// matches the current checks.
        /// </summary>
        private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
        {
            _auswahl.Setzen(gewaehlte);
            if (_auswahl.Vergleich)
            {
                VergleichBauen();
            }
            else
            {
                _vergleichszeilen = null;
            }
        }

        private void BeiAufheben()
        {
            _auswahl.Aufheben();
            _vergleichszeilen = null;
        }

        /// <summary>
        /// VergleichUmschalten returns whether comparison is now on; only then is the data built.
        /// </summary>
        private void BeiVergleichen()
        {
            if (_auswahl.VergleichUmschalten())
            {
                VergleichBauen();
            }
            else
            {
                _vergleichszeilen = null;
            }
        }

        private void BeiVergleichZurueck()
        {
            _auswahl.VergleichBeenden();
            _vergleichszeilen = null;
        }

        /// <summary>Baut den Vergleich der gewählten Sätze.</summary>
        private void VergleichBauen()
        {
            var gewaehlte = _auswahl.Gewaehlte;
            _vergleichskoepfe = gewaehlte.Select(s => ZeileZu(s)?.Bezeichner ?? s).ToList();

            var spalten = new List<IReadOnlyList<Vergleichsfeld>>(gewaehlte.Count);
            foreach (var schluessel in gewaehlte)
            {
                var zeile = ZeileZu(schluessel);
                RueckkuehlwerkDaten d = zeile != null ? Katalogladung.SatzDazu(() => Lies?.Invoke(zeile.Id), zeile.Bezeichner, ref _satzFehler) : null;
                d ??= new RueckkuehlwerkDaten();
                // Field ids come from position, F0, F1, ..., so the same id means the same field
                // in every column. The water group is left out, so records of different types
                // still line up.
                var felder = Nennpunktwerte(d).Skip(2)
                    .Concat(Annaeherungswerte(d))
                    .Concat(Ventilatorwerte(d))
                    .Concat(Freikuehlungswerte(d))
                    .Select((w, i) => new Vergleichsfeld("F" + i, w.Name, (w.Wert + " " + w.Einheit).Trim()))
                    .ToList();
                // The origin row uses only the row's protected flag, not the record's delivery
                // flag.
                felder.Add(new Vergleichsfeld("HERKUNFT", MyResource.ADM_VG_HERKUNFT,
                    Geschuetzt(schluessel) ? MyResource.ADM_SB_AUSLIEFERUNG : MyResource.ADM_SB_EIGENER_SATZ));
                spalten.Add(felder);
            }
            _vergleichszeilen = Vergleichsbau.AusFeldern(spalten);
        }

        private void BeiLoeschen()
        {
            if (Loeschen == null)
            {
                return;
            }
            // Deleting while edits are pending is refused, since the reload would reset the
            // working copy.
            if (_geaendert)
            {
                Warnen(MyResource.ADM_MSG_UNGESPEICHERT);
                return;
            }
            // Targets are the checked rows, or the selected row when none are checked.
            var ziele = _auswahl.Ziele(_gewaehlt);
            if (ziele.Count == 0)
            {
                return;
            }

            // Verwendete und geschützte Sätze bleiben stehen; die Frage nennt sie.
            var loeschbar = ziele.Where(z => !Geschuetzt(z) && Verwendungen(z) == 0).ToList();
            var geschuetzt = ziele.Where(Geschuetzt).Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
            var verwendet = ziele.Where(z => !Geschuetzt(z) && Verwendungen(z) > 0).Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
            // When nothing is deletable the same reason as the action's lock text is shown, and no
            // question opens.
            if (loeschbar.Count == 0)
            {
                Warnen(LoeschSperrgrund);
                return;
            }
            _loeschziele = loeschbar;
            _loeschBleiben = geschuetzt.Count + verwendet.Count;
            var benennung = _loeschziele.Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
            var text = benennung.Count == 1
                ? string.Format(CultureInfo.CurrentCulture, Texte.FrageLoeschen, benennung[0])
                : string.Format(CultureInfo.CurrentCulture, MyResource.ADM_LOESCHEN_FRAGE_MEHR, benennung.Count, string.Join(", ", benennung));
            if (geschuetzt.Count > 0)
            {
                text += " " + string.Format(CultureInfo.CurrentCulture, MyResource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", geschuetzt));
            }
            if (verwendet.Count > 0)
            {
                text += " " + string.Format(CultureInfo.CurrentCulture, Texte.LoeschenBleibenVerwendet, string.Join(", ", verwendet));
            }
            _loeschfrageText = text;
            _loeschfrage = true;
        }

        /// <summary>
        /// Any answer other than an explicit yes, including a closed dialog (null), only closes the
        /// question.
        /// </summary>
        private void BeiLoeschfrage(bool? ja)
        {
            _loeschfrage = false;
            if (ja != true || Loeschen == null)
            {
                return;
            }

            var geloescht = 0;
            var letzter = "";
            var fehler = "";
            foreach (var schluessel in _loeschziele)
            {
                var zeile = ZeileZu(schluessel);
                // Rows that vanished since the question was asked are skipped and counted as not
                // deleted.
                if (zeile == null)
                {
                    continue;
                }
                var ergebnis = Katalogladung.Loeschen(() => Loeschen(zeile.Id), zeile.Bezeichner,
                    grund => new RueckkuehlwerkSpeicherErgebnis(false, grund, zeile.Id));
                if (ergebnis.Ok)
                {
                    geloescht++;
                    letzter = zeile.Bezeichner;
                }
                else if (fehler.Length == 0)
                {
                    // Only the first failure message is kept; later failures still count towards
                    // the remaining records.
                    fehler = ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.Fehler;
                }
            }
            // Counts against everything the question offered. For example, 2 deletable plus 1
            // protected gives 3; if both deletions work, 2 are deleted and 1 remains.
            var angebot = _loeschziele.Count + _loeschBleiben;
            var bleiben = angebot - geloescht;
            _loeschziele = new();
            // The list reloads only when something was deleted; the previous selection is kept if
            // it still exists, else the first row is selected.
            if (geloescht > 0)
            {
                ListeLaden();
            }
            if (fehler.Length > 0)
            {
                Warnen(fehler);
            }
            if (geloescht == 0)
            {
                return;
            }
            // A single offered record is named in the status; otherwise the message says how many
            // were deleted and, when some remain, how many.
            _status = angebot == 1
                ? string.Format(CultureInfo.CurrentCulture, Texte.Geloescht, letzter)
                : bleiben > 0
                    ? string.Format(CultureInfo.CurrentCulture, MyResource.ADM_MSG_GELOESCHT_BLEIBEN, geloescht, bleiben)
                    : string.Format(CultureInfo.CurrentCulture, MyResource.ADM_MSG_GELOESCHT, geloescht);
        }

        /// <summary>Kopiert den einzigen gewählten Satz nach Namensfrage.</summary>
        private void BeiDuplizieren()
        {
            if (Duplizieren == null)
            {
                return;
            }

            // Ungespeichert darf der gelesene Bestand nicht als Vorlage herhalten.
            if (_geaendert)
            {
                Warnen(MyResource.ADM_MSG_UNGESPEICHERT);
                return;
            }
            // Exactly one target is required; otherwise the call does nothing and shows no
            // message.
            var ziele = _auswahl.Ziele(_gewaehlt);
            if (ziele.Count != 1)
            {
                return;
            }

            _duplizierQuelle = ziele[0];
            _meldung = "";
            // The name suggestion uses NameVergeben, so it avoids names already in the loaded
            // catalogue.
            _kopievorschlag = WindowsFormsApplication1.Katalogkopie.Namensvorschlag((ZeileZu(_duplizierQuelle)?.Bezeichner ?? ""), NameVergeben);
            _duplizierfrage = true;
        }

        /// <summary>
        /// Open flag of the duplicate name overlay; Escape is ignored while it is set.
        /// </summary>
        private bool _duplizierfrage;
        private EventCallback _loeschen;
        private EventCallback _schlossHandlung;
        private EventCallback _vergleichen;
        private EventCallback _duplizieren;

        /// <summary>Meldet einen schon vergebenen Namen.</summary>
        private string NameBelegt(string name) => NameVergeben(name) ? Texte.NameBelegt : null;

        private bool NameVergeben(string name) =>
            _katalog.Any(z => z.Bezeichner == name);

        private void BeiDuplizierName(string name)
        {
            _duplizierfrage = false;
            // A null name means the name dialog was cancelled.
            if (name == null || Duplizieren == null)
            {
                return;
            }

            // The source is looked up again by its saved key; if it vanished meanwhile, nothing is
            // copied.
            var zeile = ZeileZu(_duplizierQuelle);
            if (zeile == null)
            {
                return;
            }
            var ergebnis = Katalogladung.Schreiben(() => Duplizieren(zeile.Id, name), name,
                grund => new RueckkuehlwerkSpeicherErgebnis(false, grund, 0));
            if (!ergebnis.Ok)
            {
                Warnen(ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.Fehler);
                return;
            }

            // On success the selection is cleared and the copy, identified by the returned Id, is
            // selected after the reload.
            _auswahl.Aufheben();
            _vergleichszeilen = null;
            ListeLaden(ergebnis.Id.ToString(CultureInfo.InvariantCulture));
            _status = string.Format(CultureInfo.CurrentCulture, MyResource.ADM_MSG_DUPLIZIERT, zeile.Bezeichner, name.Trim());
        }

        /// <summary>Stellt die Schlossfrage für die gewählten Zeilen.</summary>
        private void BeiSchloss()
        {
            // The lock helper gets the pending-edit flag and returns an error text or null; on
            // null it has opened its own question, which is rendered from its state.
            var fehler = _schloss.Fragen(Schloss, SchlossZiele, _geaendert, null);
            if (fehler != null)
            {
                Warnen(fehler);
                return;
            }

            _meldung = "";
        }

        private void BeiSchlossAntwort(bool? antwort)
        {
            // Without a write, any error is shown and the list stays as it is; after a write the
            // list reloads, so the protected flags and read modes are updated.
            var ausgang = _schloss.Beantwortet(antwort, Schloss);
            if (!ausgang.Geschrieben)
            {
                if (ausgang.Fehler.Length > 0)
                {
                    Warnen(ausgang.Fehler);
                }
                return;
            }

            ListeLaden();
            _meldung = "";
            _status = ausgang.Status;
        }

        /// <summary>Escape schließt das Stammblatt oder den Dialog, solange keine Frage offen steht.</summary>
        private Task BeiTaste(KeyboardEventArgs e)
        {
            if (e.Key != "Escape" || _neuOffen || _loeschfrage || _duplizierfrage || _schloss.FrageOffen || _import != null)
            {
                return Task.CompletedTask;
            }

            if (_auswahl.BlattOffen)
            {
                _auswahl.BlattOffen = false;
                return Task.CompletedTask;
            }
            return Schliessen();
        }

    }
}
