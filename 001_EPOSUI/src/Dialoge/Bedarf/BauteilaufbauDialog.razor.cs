/*
 * Administers a catalog of building-component assemblies as a Blazor dialog whose render tree is
 * built by hand. It shows a filterable list, a selection bar with compare, duplicate, lock and
 * delete actions, a master sheet with the selected record's groups, and overlays for creating,
 * checking, cleaning up, duplicating and confirming. All data moves through delegate parameters:
 * Katalogzeilen supplies rows, Lies loads the chosen record into a BauteilaufbauArbeitsstand,
 * Kennwerte recalculates after edits, and Speichern, Loeschen and Duplizieren write back, after
 * which ListeLaden reloads and reselects. Handlers and render code share private fields: _stand is
 * the sheet's record, _neuStand belongs to the create overlay, and _meldung and _status feed the
 * banner and status line. Unsaved changes block switching rows, creating, deleting, duplicating
 * and closing. A KiMaskenanmeldung registered in OnInitialized works on the same state and is
 * released in Dispose.
 */
namespace EPOS.UI.Dialoge.Bedarf;

using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyResource = WindowsFormsApplication1.MyResource;
using Bauteilkatalog = WindowsFormsApplication1.Bauteilkatalog;
using TypaufbaustaffelSchema = WindowsFormsApplication1.TypaufbaustaffelSchema;
using KiMaskenhaken = WindowsFormsApplication1.KiMaskenhaken;
using Katalogkopie = WindowsFormsApplication1.Katalogkopie;

/// <summary>Verwaltung des Bauteilaufbau-Katalogs als Modaldialog: Liste, Stammblatt und Pflege der Aufbauten; die
/// Schichten stellt <see cref="BauteilschichtenFelder"/>.</summary>
public class BauteilaufbauDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Supplies the list rows on each ListeLaden; Katalogladung.Lesen calls it and also returns the
    /// error text that ends up in the list banner.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile>>? Katalogzeilen { get; set; }
    [Parameter] public WindowsFormsApplication1.Katalogfilterprofil? Katalogprofil { get; set; }
    [Parameter] public WindowsFormsApplication1.Katalogfilterstand Filterstandvorgabe { get; set; } = new();
    /// <summary>
    /// Loads the full record for a row Id in SatzWaehlen; when it is missing or yields no record, a
    /// record holding only the row's Id and name is used.
    /// </summary>
    [Parameter] public Func<int, BauteilaufbauDaten>? Lies { get; set; }
    [Parameter] public Func<IReadOnlyList<BaustoffWahl>>? Baustoffe { get; set; }
    [Parameter] public IReadOnlyList<(string Schluessel, string Bezeichnung)>? Bauteilarten { get; set; }
    /// <summary>
    /// Recalculates characteristic values from working data after edits to either working stand;
    /// without it every result stays AufbauKennwerteDaten.Leer, so the sheet shows no key figures.
    /// </summary>
    [Parameter] public Func<BauteilaufbauDaten, AufbauKennwerteDaten>? Kennwerte { get; set; }
    /// <summary>
    /// Validation used before saving, before creating and by the assistant's check hook; an empty
    /// returned string counts as no finding.
    /// </summary>
    [Parameter] public Func<BauteilaufbauDaten, string?>? Pruefen { get; set; }
    /// <summary>
    /// Without this delegate the save, discard and new buttons are not rendered, and every save
    /// path returns early or refuses.
    /// </summary>
    [Parameter] public Func<BauteilaufbauDaten, BauteilaufbauSpeicherErgebnis>? Speichern { get; set; }
    [Parameter] public Func<int, BauteilaufbauSpeicherErgebnis>? Loeschen { get; set; }
    [Parameter] public Func<int, string, BauteilaufbauSpeicherErgebnis>? Duplizieren { get; set; }
    [Parameter] public Schlossweg? Schloss { get; set; }

    /// <summary>Die Mängelprüfung des Katalogs; ohne sie fehlt der Prüfknopf.</summary>
    [Parameter] public Func<KatalogpruefungDaten?>? Katalogpruefung { get; set; }

    /// <summary>Die Katalogbereinigung; ihr Knopf steht auch dann, wenn es keine Mängelprüfung gibt.</summary>
    [Parameter] public Katalogbereinigungsweg? Katalogbereinigung { get; set; }

    /// <summary>Meldet das Schließen; mit ungespeicherten Änderungen schließt der Dialog nicht.</summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Die Statuszeile; ein neuer Text hebt die Fehlermarke auf.</summary>
    private string _status
    {
        get { return _statusText; }
        // Any assignment of a status text also clears the error mark, so SpeichernAbgelehnt has to
        // set _statusFehler after writing the status, not before.
        set { _statusText = value; _statusFehler = false; }
    }

    /// <summary>Die Bezeichner aller Aufbauten im Katalog.</summary>
    public IReadOnlyList<string> Namensliste
    {
        // Builds a fresh list from _katalog on every read, so it always reflects the most recent
        // ListeLaden.
        get { return _katalog.Select(z => z.Bezeichner).ToList(); }
    }

    /// <summary>
    /// Read-only views of the internal state; Geaendert comes from the working stand and
    /// Schlossfrage from the lock switch, not from fields of their own.
    /// </summary>
    public string Gewaehlt { get { return _gewaehlt; } }
    public BauteilaufbauArbeitsstand Arbeitsstand { get { return _stand; } }
    public BauteilaufbauArbeitsstand NeuStand { get { return _neuStand; } }
    public AufbauKennwerteDaten Summenfuss { get { return _kennwerte; } }
    public string Meldung { get { return _meldung; } }
    public string NeuMeldung { get { return _neuMeldung; } }
    public string Status { get { return _status; } }
    public bool Geaendert { get { return _stand.Geaendert; } }
    public bool Auslieferung { get { return _auslieferung; } }
    public bool NeuOffen { get { return _neuOffen; } }
    public bool Loeschfrage { get { return _loeschfrage; } }
    public bool Duplizierfrage { get { return _duplizierfrage; } }
    public bool Schlossfrage { get { return _schloss.FrageOffen; } }

    /// <summary>
    /// Built once and cached in _profil. The Katalogprofil parameter wins; otherwise the default
    /// assembly profile resolves its labels through the resource manager and falls back to the key
    /// itself when a resource is missing.
    /// </summary>
    private WindowsFormsApplication1.Katalogfilterprofil Profil =>
        _profil ??= Katalogprofil ?? WindowsFormsApplication1.Katalogfilterprofil.FuerBauteilaufbau(
            schluessel => WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel) ?? schluessel);

    /// <summary>Die Bauteilarten mit ihrer Bezeichnung: die Angabe zählt; ohne sie steht «jede».</summary>
    private IReadOnlyList<(string Schluessel, string Bezeichnung)> Arten =>
        Bauteilarten is { Count: > 0 } ? Bauteilarten : [("", Texte.BauteilartJede)];

    /// <summary>
    /// Runs once before the first render and sets up everything the render code reads: callbacks,
    /// filter state, building materials, the catalog with its selected record, and the assistant
    /// registration.
    /// </summary>
    protected override void OnInitialized()
    {
        // The callbacks are created once and kept in fields, so Handlungen and the sheet get the
        // same instances on every render instead of new delegates each time.
        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
        _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
        _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);
        // Filterstandvorgabe defaults to a new Katalogfilterstand, so the register is consulted
        // only when the parameter is explicitly set to null.
        _filterstand = Filterstandvorgabe ?? WindowsFormsApplication1.Katalogfilterregister.Stand(Profil.Schluessel);
        // Building materials are read before the list, so their load error is available afterwards
        // as a fallback for the list banner.
        _baustoffe = Katalogladung.Lesen(Baustoffe, TitelText, out var baustoffFehler);
        // An exception during loading becomes the warning banner with the dialog title and
        // exception message, instead of failing the component's initialization.
        try { ListeLaden(); }
        catch (Exception ex) { _meldung = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.WURZEL_LISTE_FEHLER, Texte.Titel, ex.Message); }
        // Only one list banner text is kept: a catalog error takes precedence, and the material
        // error fills in only when the catalog loaded without one.
        if (_listeFehler.Length == 0) _listeFehler = baustoffFehler;

        // Registers the assistant mask under the name "Bauteilaufbau" with the cached view and a
        // fresh set of hooks; Dispose releases this registration.
        _kiMaske = KiMaskenanmeldung.Fuer<BauteilaufbauKiSicht>(
            "Bauteilaufbau", KiSicht, KiHaken());
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The root div gets focus once, after the first render, so its keydown handler can receive
        // Escape without a click first; preventScroll keeps the page from jumping.
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }
    }

    /// <summary>
    /// Builds the dialog in a fixed order: header, up to three warning banners, the empty-catalog
    /// note, the catalog frame with list, selection bar and sheet, optional check and cleanup
    /// buttons, the button bar, and then overlays that stay in the tree and open by their own
    /// flags.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-katalog-dialog epos-bauteilaufbau-admin");
        // tabindex -1 makes the root focusable by script but not by the Tab key, which the focus
        // call in OnAfterRenderAsync depends on.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, referenz => _wurzel = referenz);

        builder.OpenElement(5, "div");
        // Without a title the header gets a modifier class and also drops the heading and the
        // close cross, leaving only the info button; closing then works through the Beenden button
        // or Escape.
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

        // The three banners are independent, so a general message, a list load error and a record
        // load error can all show at the same time.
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
        // An empty catalog adds a quiet note above the frame, but the frame is still rendered so
        // its list and selection bar keep their layout.
        if (_katalog.Count == 0)
        {
            builder.OpenElement(24, "p");
            builder.AddAttribute(25, "class", "epos-leisezeile epos-bauteilaufbau-leer");
            builder.AddContent(26, Texte.LeerKatalog);
            builder.CloseElement();
        }

        builder.OpenComponent<Katalograhmen>(27);
        builder.AddComponentParameter(28, "Dialogname", "BauteilaufbauDialog");
        builder.AddComponentParameter(29, "BlattOffen", _auswahl.BlattOffen);
        builder.AddAttribute(30, "Liste", (RenderFragment)(liste =>
        {
            liste.OpenComponent<Katalogliste>(31);
            liste.AddComponentParameter(32, "Profil", Profil);
            liste.AddComponentParameter(33, "Zeilen", Listenzeilen);
            liste.AddComponentParameter(34, "Filterstand", _filterstand);
            liste.AddComponentParameter(35, "Texte", Filtertexte);
            liste.AddComponentParameter(36, "Gewaehlt", _gewaehlt);
            // Clicking a row goes through BeiZeile, which refuses to switch to another row while
            // the working stand has unsaved changes.
            liste.AddComponentParameter(37, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
            liste.AddComponentParameter(38, "ZeileIstWahl", true);
            liste.AddComponentParameter(39, "Kaestchen", true);
            liste.AddComponentParameter(40, "Gewaehlte", _auswahl.Gewaehlte);
            liste.AddComponentParameter(41, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
            liste.AddAttribute(42, "Werkzeug", (RenderFragment)(werkzeug =>
            {
                werkzeug.OpenComponent<Schalter>(43);
                werkzeug.AddComponentParameter(44, "Bezeichnung", Texte.SchalterNurGeeignete);
                // The switch only sets NurGeeignete; Listenzeilen reads it on the next render and
                // reuses its cached filtered list as long as the catalog has not been reloaded.
                werkzeug.AddComponentParameter(45, "Wert", NurGeeignete);
                werkzeug.AddComponentParameter(46, "WertChanged", EventCallback.Factory.Create<bool>(this, NurGeeigneteGesetzt));
                werkzeug.CloseComponent();
            }));
            liste.CloseComponent();
        }));
        builder.AddAttribute(47, "Auswahl", (RenderFragment)(auswahl =>
        {
            auswahl.OpenComponent<Auswahlleiste>(48);
            // The selection bar shows the current row's name, or an empty text when no row is
            // selected.
            auswahl.AddComponentParameter(49, "Fokus", Fokusname);
            auswahl.AddComponentParameter(50, "Anzahl", _auswahl.Anzahl);
            auswahl.AddComponentParameter(51, "Handlungen", Handlungen());
            auswahl.AddComponentParameter(52, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
            // A blocked action reports its reason here, and Warnen puts it into the general
            // banner.
            auswahl.AddComponentParameter(53, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
            // BlattOeffnenWeg passes an empty callback while the sheet is already open, so the
            // button does nothing then.
            auswahl.AddComponentParameter(54, "Stammblatt", EventCallback.Factory.Create(this, BlattOeffnenWeg));
            auswahl.CloseComponent();
        }));
        builder.AddAttribute(55, "Blatt", (RenderFragment)(blatt =>
        {
            blatt.OpenComponent<Stammblatt>(56);
            // The sheet title comes from the stored record, so renaming in the field only shows up
            // in the title after saving.
            blatt.AddComponentParameter(57, "Name", _stand.Gespeichert.Bezeichner);
            blatt.AddComponentParameter(58, "Unterzeile", Unterzeile);
            blatt.AddComponentParameter(59, "Auslieferung", _auslieferung);
            blatt.AddComponentParameter(60, "SchlossText", Filtertexte.Schloss);
            // The sheet shows as unlocked only for a record that is not delivered and that the
            // lock switch reports as unlocked for the selected row.
            blatt.AddComponentParameter(61, "Entsperrt", !_auslieferung && _schloss.Entsperrt(ZeileZu(_gewaehlt)));
            blatt.AddComponentParameter(62, "Kennzahlen", Kennzahlen);
            blatt.AddComponentParameter(63, "Hinweis", Aenderungshinweis);
            blatt.AddComponentParameter(64, "ZurListe", EventCallback.Factory.Create(this, _blattSchliessen));
            // Comparison heads and rows are passed only while comparison mode is on; null hides
            // the comparison inside the sheet.
            blatt.AddComponentParameter(65, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
            blatt.AddComponentParameter(66, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
            blatt.AddComponentParameter(67, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
            blatt.AddAttribute(68, "Gruppen", (RenderFragment)Blattgruppen);
            blatt.CloseComponent();
        }));
        builder.CloseComponent();

        // The access row appears when a check or a cleanup path is given, and each of the two
        // buttons appears only for its own parameter.
        if (Katalogpruefung != null || Katalogbereinigung != null)
        {
            builder.OpenElement(69, "div");
            builder.AddAttribute(70, "class", "epos-katalogpruefung-zugang");
            if (Katalogpruefung != null)
            {
                builder.OpenElement(71, "button");
                builder.AddAttribute(72, "type", "button");
                builder.AddAttribute(73, "class", "epos-knopf epos-katalogpruefung-pruefen");
                builder.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PruefungOeffnen));
                builder.AddContent(75, MyResource.Resource.BKP_BTN_PRUEFEN);
                builder.CloseElement();
            }
            if (Katalogbereinigung != null)
            {
                builder.OpenElement(76, "button");
                builder.AddAttribute(77, "type", "button");
                builder.AddAttribute(78, "class", "epos-knopf epos-katalogbereinigung-oeffnen");
                builder.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BereinigungOeffnen));
                builder.AddContent(80, MyResource.Resource.BKB_BTN_BEREINIGEN);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.OpenElement(81, "div");
        builder.AddAttribute(82, "class", "epos-leiste");
        if (Speichern != null)
        {
            // For a delivered record the save button stays clickable and is only marked
            // aria-disabled with a tooltip, so a click still reaches BeiSpeichern, which states
            // the refusal in the banner and the status line; a real disabled button would not fire
            // the click.
            if (_auslieferung)
            {
                builder.OpenElement(83, "button");
                builder.AddAttribute(84, "type", "button");
                builder.AddAttribute(85, "class", "epos-knopf");
                builder.AddAttribute(86, "aria-disabled", "true");
                builder.AddAttribute(87, "title", Texte.SpeichernGesperrt);
                builder.AddAttribute(88, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                builder.AddContent(89, Texte.KnopfSpeichern);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(90, "button");
                builder.AddAttribute(91, "type", "button");
                builder.AddAttribute(92, "class", "epos-knopf");
                // Otherwise save and discard are truly disabled until the working stand differs
                // from the stored record.
                builder.AddAttribute(93, "disabled", !_stand.Geaendert);
                builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                builder.AddContent(95, Texte.KnopfSpeichern);
                builder.CloseElement();
            }
            builder.OpenElement(96, "button");
            builder.AddAttribute(97, "type", "button");
            builder.AddAttribute(98, "class", "epos-knopf");
            builder.AddAttribute(99, "disabled", !_stand.Geaendert);
            builder.AddAttribute(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVerwerfen));
            builder.AddContent(101, Texte.KnopfVerwerfen);
            builder.CloseElement();
        }
        builder.OpenElement(102, "span");
        // The status span gains an error modifier while _statusFehler is set, that is, from a
        // refusal until the next status assignment.
        builder.AddAttribute(103, "class", "epos-leiste-fueller epos-status" + (_statusFehler ? " epos-status--fehler" : ""));
        builder.AddAttribute(104, "role", "status");
        builder.AddContent(105, _status);
        builder.CloseElement();
        if (Speichern != null)
        {
            builder.OpenElement(106, "button");
            builder.AddAttribute(107, "type", "button");
            builder.AddAttribute(108, "class", "epos-knopf");
            builder.AddAttribute(109, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
            builder.AddContent(110, Texte.KnopfNeu);
            builder.CloseElement();
        }
        // The primary Beenden button goes through Schliessen, which keeps the dialog open while
        // there are unsaved changes.
        builder.OpenElement(111, "button");
        builder.AddAttribute(112, "type", "button");
        builder.AddAttribute(113, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(114, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
        builder.AddContent(115, Texte.KnopfBeenden);
        builder.CloseElement();
        builder.CloseElement();

        // The create overlay works on _neuStand and _neuKennwerte, so the record shown on the
        // sheet stays untouched while a new one is being filled in.
        builder.OpenComponent<Ueberlagerung>(116);
        builder.AddComponentParameter(117, "Offen", _neuOffen);
        builder.AddComponentParameter(118, "Titel", Texte.TitelNeu);
        builder.AddComponentParameter(119, "Zusatzklasse", "epos-ueberlagerung--breit");
        builder.AddComponentParameter(120, "Geschlossen", EventCallback.Factory.Create(this, NeuSchliessen));
        builder.AddAttribute(121, "KindInhalt", (RenderFragment)(neu =>
        {
            // While the overlay is closed its body returns early, so none of the new form's child
            // components exist then.
            if (!_neuOffen) return;
            neu.OpenElement(122, "div");
            neu.AddAttribute(123, "class", "epos-bauteilaufbau-neu");
            if (_neuMeldung.Length > 0)
            {
                neu.OpenComponent<Warnbanner>(124);
                neu.AddComponentParameter(125, "Stufe", WarnStufe.Warnung);
                neu.AddComponentParameter(126, "Text", _neuMeldung);
                neu.CloseComponent();
            }
            // Reuses the sheet's field builders with _neuStand; Kopf recognizes that stand by
            // reference and recalculates _neuKennwerte instead of _kennwerte.
            neu.AddContent(127, Kenndatenfelder(_neuStand));
            // The window fields depend on the type chosen in the new form and are re-evaluated on
            // each render, so changing the type shows or hides them at once.
            if (WindowsFormsApplication1.Fensterkennwerte.IstFensterart(_neuStand.Arbeit.Bauteilart))
                neu.AddContent(128, Fensterfelder(_neuStand));
            neu.OpenComponent<BauteilschichtenFelder>(129);
            neu.AddComponentParameter(130, "Stand", _neuStand);
            neu.AddComponentParameter(131, "Baustoffe", _baustoffe);
            neu.AddComponentParameter(132, "Kennwerte", _neuKennwerte);
            neu.AddComponentParameter(133, "Texte", Texte.Schichten);
            neu.AddComponentParameter(134, "Geaendert", EventCallback.Factory.Create(this, NeuNachziehen));
            // Field errors of the new form go into _neuFeldFehler, kept apart from the sheet's
            // list, so an invalid entry in one form does not block saving in the other.
            neu.AddComponentParameter(1340, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, z => FeldFehler(_neuFeldFehler, z)));
            neu.CloseComponent();
            neu.AddContent(135, Strahlungsfelder(_neuStand));
            neu.OpenComponent<SpeichernLeiste>(136);
            neu.AddComponentParameter(137, "OkText", Texte.Ok);
            neu.AddComponentParameter(138, "AbbrechenText", Texte.Abbrechen);
            neu.AddComponentParameter(139, "Ergebnis", EventCallback.Factory.Create<bool>(this, NeuErgebnis));
            neu.CloseComponent();
            neu.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(140);
        // The check overlay is open exactly while _pruefung holds a result; closing it only sets
        // the field back to null.
        builder.AddComponentParameter(141, "Offen", _pruefung != null);
        builder.AddComponentParameter(142, "Titel", MyResource.Resource.BKP_TITEL);
        builder.AddComponentParameter(143, "Zusatzklasse", "epos-ueberlagerung--breit");
        builder.AddComponentParameter(144, "Geschlossen", EventCallback.Factory.Create(this, () => { _pruefung = null; }));
        builder.AddAttribute(145, "KindInhalt", (RenderFragment)(pruefung =>
        {
            if (_pruefung == null) return;
            // The hint from a cleanup that has just been applied is shown above the check list
            // until the check is run again.
            if (_bereinigungsmeldung.Length > 0)
            {
                pruefung.OpenComponent<Warnbanner>(146);
                pruefung.AddComponentParameter(147, "Stufe", WarnStufe.Hinweis);
                pruefung.AddComponentParameter(148, "Text", _bereinigungsmeldung);
                pruefung.CloseComponent();
            }
            pruefung.OpenComponent<Katalogpruefliste>(149);
            pruefung.AddComponentParameter(150, "Daten", _pruefung);
            // Choosing a finding goes through PruefungSprung, which closes the overlay and tries
            // to select the affected assembly.
            pruefung.AddComponentParameter(151, "Sprung", EventCallback.Factory.Create<KatalogpruefsatzDaten>(this, PruefungSprung));
            pruefung.CloseComponent();
            pruefung.OpenElement(152, "div");
            pruefung.AddAttribute(153, "class", "epos-katalogpruefung-zugang");
            pruefung.OpenElement(154, "button");
            pruefung.AddAttribute(155, "type", "button");
            pruefung.AddAttribute(156, "class", "epos-knopf epos-katalogpruefung-erneut");
            // Running the check again also clears the cleanup hint, because PruefungOeffnen resets
            // it.
            pruefung.AddAttribute(157, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PruefungOeffnen));
            pruefung.AddContent(158, MyResource.Resource.BKP_BTN_ERNEUT);
            pruefung.CloseElement();
            if (Katalogbereinigung != null)
            {
                pruefung.OpenElement(159, "button");
                pruefung.AddAttribute(160, "type", "button");
                pruefung.AddAttribute(161, "class", "epos-knopf epos-katalogbereinigung-oeffnen");
                pruefung.AddAttribute(162, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BereinigungOeffnen));
                pruefung.AddContent(163, MyResource.Resource.BKB_BTN_BEREINIGEN);
                pruefung.CloseElement();
            }
            pruefung.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(164);
        builder.AddComponentParameter(165, "Offen", _bereinigungOffen);
        builder.AddComponentParameter(166, "Titel", MyResource.Resource.BKB_TITEL);
        builder.AddComponentParameter(167, "Zusatzklasse", "epos-ueberlagerung--breit");
        builder.AddComponentParameter(168, "Geschlossen", EventCallback.Factory.Create(this, () => { _bereinigungOffen = false; }));
        builder.AddAttribute(169, "KindInhalt", (RenderFragment)(bereinigung =>
        {
            // Renders nothing unless the flag is set and a cleanup path is also given.
            if (!_bereinigungOffen || Katalogbereinigung == null) return;
            bereinigung.OpenComponent<Katalogbereinigung>(170);
            bereinigung.AddComponentParameter(171, "Weg", Katalogbereinigung);
            bereinigung.AddComponentParameter(172, "Angewendet", EventCallback.Factory.Create<string>(this, BereinigungAngewendet));
            bereinigung.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(173);
        // The duplicate overlay is driven by _duplizierfrage, which only BeiDuplizieren sets after
        // checking that there is exactly one target.
        builder.AddComponentParameter(174, "Offen", _duplizierfrage);
        builder.AddComponentParameter(175, "Titel", Texte.KnopfDuplizieren);
        builder.AddComponentParameter(176, "Geschlossen", EventCallback.Factory.Create(this, () => { _duplizierfrage = false; }));
        builder.AddAttribute(177, "KindInhalt", (RenderFragment)(duplizieren =>
        {
            if (!_duplizierfrage) return;
            duplizieren.OpenComponent<NamensDialog>(178);
            duplizieren.AddComponentParameter(179, "TitelText", "");
            duplizieren.AddComponentParameter(180, "FrageText", Texte.LabelBezeichner);
            // The name field is prefilled with the suggestion computed by BeiDuplizieren from the
            // source record's name.
            duplizieren.AddComponentParameter(181, "Vorbelegung", _kopievorschlag);
            duplizieren.AddComponentParameter(182, "MeldungLeer", Texte.NameLeer);
            // Names that already exist in the catalog are rejected inside the name dialog itself,
            // before BeiDuplizierName is reached.
            duplizieren.AddComponentParameter(183, "Pruefung", new Func<string, string?>(NameBelegt));
            duplizieren.AddComponentParameter(184, "OkText", Texte.Ok);
            duplizieren.AddComponentParameter(185, "AbbrechenText", Texte.Abbrechen);
            // A null name means the dialog was cancelled; BeiDuplizierName then only closes it.
            duplizieren.AddComponentParameter(186, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiDuplizierName));
            duplizieren.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Rueckfrage>(187);
        builder.AddComponentParameter(188, "Offen", _loeschfrage);
        builder.AddComponentParameter(189, "TitelText", Texte.KnopfLoeschen);
        builder.AddComponentParameter(190, "Frage", _loeschfrageText);
        builder.AddComponentParameter(191, "JaText", Texte.Ja);
        builder.AddComponentParameter(192, "NeinText", Texte.Nein);
        // The answer comes back as a nullable bool, and only an explicit true carries out the
        // deletion.
        builder.AddComponentParameter(193, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiLoeschfrage));
        builder.CloseComponent();

        builder.OpenComponent<Rueckfrage>(194);
        builder.AddComponentParameter(195, "Offen", _schloss.FrageOffen);
        builder.AddComponentParameter(196, "TitelText", _schloss.Titel);
        builder.AddComponentParameter(197, "Frage", _schloss.Frage);
        // The lock question starts with No preselected, and its title and text come from the lock
        // switch, which also decides what the answer does.
        builder.AddComponentParameter(198, "VorgabeNein", true);
        builder.AddComponentParameter(199, "JaText", Texte.Ja);
        builder.AddComponentParameter(200, "NeinText", Texte.Nein);
        builder.AddComponentParameter(201, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Die Gruppen des Stammblatts: Kenndaten, bei Fensterarten die Fensterwerte, Schichten, Mindestwärmeschutz,
    /// Strahlung, Herkunft und der Zugang zum Bauteileditor.</summary>
    private void Blattgruppen(RenderTreeBuilder gruppen)
    {
        // Each group follows _auslieferung: a delivered record shows the stored values as a
        // read-only Werte list, otherwise the editable fields of the working stand are shown.
        gruppen.OpenComponent<Stammblattgruppe>(0);
        gruppen.AddComponentParameter(1, "Titel", Texte.GruppeKenndaten);
        gruppen.AddComponentParameter(2, "Lesemodus", _auslieferung);
        // Read mode lists the stored record rather than the working copy; Kopf ignores edits to a
        // delivered record anyway.
        gruppen.AddComponentParameter(3, "Werte", _auslieferung ? Kenndatenwerte(_stand.Gespeichert) : null);
        gruppen.AddAttribute(4, "KindInhalt", Kenndatenfelder(_stand));
        gruppen.CloseComponent();

        // The window group is decided by the working data's type, so it appears as soon as a
        // window type is chosen, before saving.
        if (WindowsFormsApplication1.Fensterkennwerte.IstFensterart(_stand.Arbeit.Bauteilart))
        {
            gruppen.OpenComponent<Stammblattgruppe>(5);
            gruppen.AddComponentParameter(6, "Titel", Texte.GruppeFenster);
            gruppen.AddComponentParameter(7, "Lesemodus", _auslieferung);
            gruppen.AddComponentParameter(8, "Werte", _auslieferung ? Fensterwerte(_stand.Gespeichert) : null);
            gruppen.AddAttribute(9, "KindInhalt", Fensterfelder(_stand));
            gruppen.CloseComponent();
        }

        gruppen.OpenComponent<Stammblattgruppe>(10);
        gruppen.AddComponentParameter(11, "Titel", Texte.GruppeSchichten);
        gruppen.AddComponentParameter(12, "Lesemodus", _auslieferung);
        // In read mode the layer values come from the static BauteilschichtenFelder.Werte, built
        // from the same stand, materials and values as the edit view.
        gruppen.AddComponentParameter(13, "Werte", _auslieferung ? BauteilschichtenFelder.Werte(_stand, _baustoffe, _kennwerte, Texte.Schichten) : null);
        gruppen.AddAttribute(14, "KindInhalt", (RenderFragment)(schichten =>
        {
            schichten.OpenComponent<BauteilschichtenFelder>(15);
            schichten.AddComponentParameter(16, "Stand", _stand);
            schichten.AddComponentParameter(17, "Baustoffe", _baustoffe);
            schichten.AddComponentParameter(18, "Kennwerte", _kennwerte);
            schichten.AddComponentParameter(19, "Texte", Texte.Schichten);
            // A change inside the layer editor recalculates the values through Nachziehen, which
            // also clears the banner and the status line.
            schichten.AddComponentParameter(20, "Geaendert", EventCallback.Factory.Create(this, Nachziehen));
            // Layer fields report their invalid state here; BeiSpeichern refuses while this list
            // is not empty.
            schichten.AddComponentParameter(200, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, z => FeldFehler(_feldFehler, z)));
            schichten.CloseComponent();
        }));
        // The trailer renders a second BauteilschichtenFelder in NurSummen mode below the group,
        // in edit mode as well as read mode.
        gruppen.AddAttribute(21, "Nachsatz", (RenderFragment)(summen =>
        {
            summen.OpenComponent<BauteilschichtenFelder>(22);
            summen.AddComponentParameter(23, "Stand", _stand);
            summen.AddComponentParameter(24, "Baustoffe", _baustoffe);
            summen.AddComponentParameter(25, "Kennwerte", _kennwerte);
            summen.AddComponentParameter(26, "Texte", Texte.Schichten);
            summen.AddComponentParameter(27, "NurSummen", true);
            summen.CloseComponent();
        }));
        gruppen.CloseComponent();

        // The minimum thermal insulation group appears only when the calculation returned a
        // verdict, and it is always read-only because its values are computed.
        if (_kennwerte.Mindestwaermeschutz.Urteil.Length > 0)
        {
            var mws = _kennwerte.Mindestwaermeschutz;
            gruppen.OpenComponent<Stammblattgruppe>(28);
            gruppen.AddComponentParameter(29, "Titel", MyResource.Resource.MWS_GRUPPE);
            gruppen.AddComponentParameter(30, "Lesemodus", true);
            gruppen.AddComponentParameter(31, "Werte", Mindestwaermeschutzwerte(mws));
            gruppen.AddAttribute(32, "Nachsatz", (RenderFragment)(urteil =>
            {
                urteil.OpenElement(33, "p");
                // The verdict paragraph is styled by its traffic-light value, with data attributes
                // that carry the raw value.
                urteil.AddAttribute(34, "class", "epos-bauteileditor-ampel epos-bauteileditor-ampel--" + AmpelKlasse(mws.Ampel));
                urteil.AddAttribute(35, "data-wert", "mindestwaermeschutz");
                urteil.AddAttribute(36, "data-ampel", mws.Ampel);
                urteil.AddContent(37, mws.Urteil);
                urteil.CloseElement();
                foreach (var hinweis in mws.Hinweise)
                {
                    urteil.OpenComponent<Herleitungszeile>(38);
                    urteil.AddComponentParameter(39, "Text", hinweis);
                    urteil.CloseComponent();
                }
            }));
            gruppen.CloseComponent();
        }

        gruppen.OpenComponent<Stammblattgruppe>(40);
        gruppen.AddComponentParameter(41, "Titel", Texte.GruppeStrahlung);
        gruppen.AddComponentParameter(42, "Lesemodus", _auslieferung);
        gruppen.AddComponentParameter(43, "Werte", _auslieferung ? Strahlungswerte(_stand.Gespeichert) : null);
        gruppen.AddAttribute(44, "KindInhalt", Strahlungsfelder(_stand));
        gruppen.CloseComponent();

        gruppen.OpenComponent<Stammblattgruppe>(45);
        gruppen.AddComponentParameter(46, "Titel", Texte.GruppeHerkunft);
        gruppen.AddComponentParameter(47, "Lesemodus", true);
        gruppen.AddComponentParameter(48, "Werte", Herkunftwerte);
        gruppen.CloseComponent();

        gruppen.OpenElement(49, "div");
        gruppen.AddAttribute(50, "class", "epos-bauteileditor-zugang");
        gruppen.OpenComponent<BauteileditorStart>(51);
        // A record with an Id of zero or less is passed as null, so the editor start gets no
        // catalog assembly for unsaved or empty records.
        gruppen.AddComponentParameter(52, "IdKatalogaufbau", _stand.Gespeichert.Id <= 0 ? (int?)null : _stand.Gespeichert.Id);
        gruppen.AddComponentParameter(53, "Klasse", "epos-bauteilaufbau-editor");
        gruppen.CloseComponent();
        gruppen.CloseElement();
    }

    /// <summary>Was die Katalog-KI einsieht: den markierten Aufbau, die Auswahllisten und die Rechenknöpfe.</summary>
    private BauteilaufbauKiSicht KiSicht() => _kiSicht ??= new BauteilaufbauKiSicht
    {
        AufbauLesen = () => _gewaehlt,
        AufbauSetzen = BeiZeile,
        AufbauEintraege = () => KiMaskenanmeldung.Eintraege(_katalog, z => z.Schluessel, z => z.Bezeichner),
        StandLesen = () => _stand.Gespeichert.Id > 0 ? _stand : null,
        Bauteilarten = () => Arten,
        Baustoffe = () => _baustoffe,
        Geaendert = Nachziehen,
        KennwerteLesen = () => _stand.Gespeichert.Id > 0 ? _kennwerte : null,
        LadestandLesen = () => KatalogKiSperre.Ladestand(_listeFehler, _satzFehler)
    };

    /// <summary>Die Haken der Maske: Ansicht auffrischen, prüfen, speichern; schreibgeschützt ist ein ausgelieferter Satz.</summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => _auslieferung,
        Schreibschutzgrund = () => Texte.SpeichernGesperrt,
        Sperrgrund = f => KatalogKiSperre.Feldsperre(f, _listeFehler, _satzFehler, "aufbau"),
        Pruefen = () => Pruefbefund(_stand.Arbeit) ?? "",
        Speichern = () => Task.FromResult(KiSpeichern())
    };

    /// <summary>
    /// Save path for the assistant: it applies the button's guards but returns the reason as a
    /// KiErgebnis, and reports 0 or 1 as the number of saved records.
    /// </summary>
    private KiErgebnis KiSpeichern()
    {
        // A list or record load error blocks the action before any other check.
        var sperre = KatalogKiSperre.Aktionssperre(_listeFehler, _satzFehler);
        if (sperre != null) return KiErgebnis.Abgelehnt(sperre);
        // An empty selection or a record without an Id cannot be saved through this path, just as
        // without a save service.
        if (Speichern == null || _stand.Gespeichert.Id <= 0)
            return KiErgebnis.Abgelehnt(MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", Texte.Titel));
        if (_auslieferung) return KiErgebnis.Abgelehnt(Texte.SpeichernGesperrt);
        // With nothing changed the call counts as a success with zero records saved, not as a
        // refusal.
        if (!_stand.Geaendert) return KiErgebnis.Ok(_stand.Gespeichert.Bezeichner, null, 0);
        // BeiSpeichern clears _meldung first and sets it again only through SpeichernAbgelehnt,
        // and on success the reload clears it as well, so a non-empty message afterwards means the
        // save was refused.
        BeiSpeichern();
        return _meldung.Length > 0 ? KiErgebnis.Abgelehnt(_meldung) : KiErgebnis.Ok(_stand.Gespeichert.Bezeichner, null, 1);
    }

    /// <summary>
    /// Releases the assistant registration made in OnInitialized; the null check covers a component
    /// that never finished initializing.
    /// </summary>
    public void Dispose() { _kiMaske?.Dispose(); }

    /// <summary>
    /// Reloads the catalog and reselects a record: the wished key when one is given, otherwise the
    /// current one.
    /// </summary>
    private void ListeLaden(string? wunsch = null)
    {
        _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        // Reconciles the checkbox selection with the keys now present in the reloaded catalog.
        _auswahl.Abgleichen(_katalog.Select(z => z.Schluessel));
        // Comparison rows are rebuilt from the reloaded rows while comparison mode is on, and
        // dropped otherwise.
        if (_auswahl.Vergleich) VergleichBauen(); else _vergleichszeilen = null;
        var ziel = wunsch ?? _gewaehlt;
        // With an empty catalog the selection becomes the empty key, which gives an empty working
        // stand and empty values.
        if (_katalog.Count == 0) { SatzWaehlen(""); return; }
        // When the wished key is not in the catalog, the first row of the visible list is chosen;
        // if the suitability filter hides every row, the first catalog row is used.
        var sichtbar = Listenzeilen.Count > 0 ? Listenzeilen : _katalog;
        SatzWaehlen(_katalog.Any(z => z.Schluessel == ziel) ? ziel : sichtbar[0].Schluessel);
    }

    /// <summary>Eine andere Zeile rechnet die Kennzahlen neu; mit ungespeicherten Änderungen bleibt die Zeile, und eine
    /// Warnung steht.</summary>
    private void BeiZeile(string schluessel)
    {
        // Only a switch to a different key is blocked while there are changes; choosing the
        // current key again goes on to SatzWaehlen, which loads that record again.
        if (_stand.Geaendert && schluessel != _gewaehlt) { Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        SatzWaehlen(schluessel);
    }

    /// <summary>
    /// Makes the key current and rebuilds the working stand from a freshly loaded record; it clears
    /// the general message and the record error, but not the status line.
    /// </summary>
    private void SatzWaehlen(string? schluessel)
    {
        _meldung = "";
        _gewaehlt = schluessel ?? "";
        var zeile = ZeileZu(_gewaehlt);
        _satzFehler = "";
        // Katalogladung.Satz wraps the Lies call and returns its load error through _satzFehler,
        // which later blocks saving and the assistant's actions.
        var satz = zeile != null && Lies != null
            ? Katalogladung.Satz(() => Lies(zeile.Id), zeile.Bezeichner, out _satzFehler)
            : null;
        // If loading yields no record but the row exists, a record with only the row's Id and name
        // is used so the sheet can still show the selection.
        if (satz == null
            && zeile != null) satz = new BauteilaufbauDaten { Id = zeile.Id, Bezeichner = zeile.Bezeichner };
        satz ??= new BauteilaufbauDaten();
        // A record counts as delivered when its row is protected or the loaded record says so;
        // either one makes the sheet read-only and blocks saving.
        _auslieferung = zeile?.Geschuetzt == true || satz.Auslieferung;
        // A new working stand starts without changes, so any earlier edits to another record are
        // dropped here.
        _stand = new BauteilaufbauArbeitsstand(satz);
        KennwerteHolen();
    }

    /// <summary>
    /// Finds the first row with exactly this key; an empty or unknown key gives null, which the
    /// callers treat as no selection.
    /// </summary>
    private WindowsFormsApplication1.Katalogfilterzeile? ZeileZu(string schluessel) =>
        _katalog.FirstOrDefault(z => z.Schluessel == schluessel);

    private string Fokusname => ZeileZu(_gewaehlt)?.Bezeichner ?? "";

    /// <summary>Die Kenndaten des Aufbaus im Formularraster; bei importierten Sätzen ist die Quelle nur lesbar.</summary>
    private RenderFragment Kenndatenfelder(BauteilaufbauArbeitsstand stand) => builder =>
    {
        // All edits in these fields go through Kopf with the stand passed in, so the same builder
        // serves the sheet and the create overlay.
        var d = stand.Arbeit;
        builder.OpenComponent<Formularraster>(0);
        builder.AddAttribute(1, "KindInhalt", (RenderFragment)(raster =>
        {
            raster.OpenComponent<Textfeld>(2);
            raster.AddComponentParameter(3, "Bezeichnung", Texte.LabelBezeichner);
            raster.AddComponentParameter(4, "Wert", d.Bezeichner);
            // A null value from the text field is stored as an empty string, so the data never
            // holds null for the name.
            raster.AddComponentParameter(5, "WertChanged", EventCallback.Factory.Create<string>(this, w => Kopf(stand, () => d.Bezeichner = w ?? string.Empty)));
            raster.CloseComponent();

            raster.OpenComponent<Auswahlfeld>(6);
            raster.AddComponentParameter(7, "Bezeichnung", Texte.LabelBauteilart);
            raster.AddComponentParameter(8, "Eintraege", Arteintraege);
            // The type list has no placeholder: ArtIndex returns 0 for an unknown type, so the
            // first entry shows then.
            raster.AddComponentParameter(9, "Auswahl", ArtIndex(d.Bauteilart));
            raster.AddComponentParameter(10, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Kopf(stand, () => d.Bauteilart = ArtWert(i))));
            raster.CloseComponent();

            raster.OpenComponent<Auswahlfeld>(11);
            raster.AddComponentParameter(12, "Bezeichnung", Texte.LabelGruppe);
            raster.AddComponentParameter(13, "Eintraege", Gruppeneintraege);
            raster.AddComponentParameter(14, "Platzhalter", Texte.GruppeKeine);
            // Group and class codes are 1-based positions; an unknown code gives null, so the
            // placeholder shows.
            raster.AddComponentParameter(15, "Auswahl", Index(Bauteilkatalog.Gruppen(false), d.GruppeCode));
            raster.AddComponentParameter(16, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Kopf(stand, () => GruppeSetzen(d, i))));
            raster.CloseComponent();

            raster.OpenComponent<Auswahlfeld>(17);
            raster.AddComponentParameter(18, "Bezeichnung", Texte.LabelKlasse);
            raster.AddComponentParameter(19, "Eintraege", Klasseneintraege(d.GruppeCode));
            raster.AddComponentParameter(20, "Platzhalter", Texte.KlasseKeine);
            // The class choice is active only when the current group has classes; GruppeSetzen
            // clears a class that the new group does not contain.
            raster.AddComponentParameter(21, "Aktiv", Bauteilkatalog.Klassen(false, d.GruppeCode).Count > 0);
            raster.AddComponentParameter(22, "Auswahl", Index(Bauteilkatalog.Klassen(false, d.GruppeCode), d.KlasseCode));
            // The class code is looked up among the classes of the group current at the time of
            // the change, which matches the entries shown.
            raster.AddComponentParameter(23, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Kopf(stand, () => d.KlasseCode = Code(Bauteilkatalog.Klassen(false, d.GruppeCode), i))));
            raster.CloseComponent();

            raster.OpenComponent<Auswahlfeld>(24);
            raster.AddComponentParameter(25, "Bezeichnung", MyResource.Resource.BTA_STAFFEL_LBL_RAND);
            raster.AddComponentParameter(26, "Eintraege", Codeeintraege(TypaufbaustaffelSchema.RAENDER, TypaufbaustaffelSchema.RandText));
            raster.AddComponentParameter(27, "Platzhalter", MyResource.Resource.BTA_STAFFEL_JEDER_RAND);
            raster.AddComponentParameter(28, "Auswahl", Index(TypaufbaustaffelSchema.RAENDER, d.Randbedingung));
            raster.AddComponentParameter(29, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Kopf(stand, () => d.Randbedingung = Code(TypaufbaustaffelSchema.RAENDER, i))));
            raster.CloseComponent();

            raster.OpenComponent<Auswahlfeld>(30);
            raster.AddComponentParameter(31, "Bezeichnung", MyResource.Resource.BTA_STAFFEL_LBL_BAUWEISE);
            raster.AddComponentParameter(32, "Eintraege", Codeeintraege(TypaufbaustaffelSchema.BAUWEISEN, TypaufbaustaffelSchema.BauweiseText));
            raster.AddComponentParameter(33, "Platzhalter", MyResource.Resource.BTA_STAFFEL_JEDE_BAUWEISE);
            raster.AddComponentParameter(34, "Auswahl", Index(TypaufbaustaffelSchema.BAUWEISEN, d.Bauweise));
            raster.AddComponentParameter(35, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Kopf(stand, () => d.Bauweise = Code(TypaufbaustaffelSchema.BAUWEISEN, i))));
            raster.CloseComponent();

            raster.OpenComponent<Auswahlfeld>(36);
            raster.AddComponentParameter(37, "Bezeichnung", MyResource.Resource.BTA_STAFFEL_LBL_KLASSE_VON);
            raster.AddComponentParameter(38, "Eintraege", Codeeintraege(TypaufbaustaffelSchema.Klassen, k => k));
            raster.AddComponentParameter(39, "Platzhalter", MyResource.Resource.BTA_STAFFEL_KLASSE_OFFEN);
            raster.AddComponentParameter(40, "Auswahl", Index(TypaufbaustaffelSchema.Klassen, d.KlasseVon));
            // Changing one end of the age class range keeps the other end and goes through
            // SpanneSetzen, which orders the pair and marks the range as entered by hand.
            raster.AddComponentParameter(41, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Kopf(stand, () => SpanneSetzen(d, Code(TypaufbaustaffelSchema.Klassen, i), d.KlasseBis))));
            raster.CloseComponent();

            raster.OpenComponent<Auswahlfeld>(42);
            raster.AddComponentParameter(43, "Bezeichnung", MyResource.Resource.BTA_STAFFEL_LBL_KLASSE_BIS);
            raster.AddComponentParameter(44, "Eintraege", Codeeintraege(TypaufbaustaffelSchema.Klassen, k => k));
            raster.AddComponentParameter(45, "Platzhalter", MyResource.Resource.BTA_STAFFEL_KLASSE_OFFEN);
            raster.AddComponentParameter(46, "Auswahl", Index(TypaufbaustaffelSchema.Klassen, d.KlasseBis));
            raster.AddComponentParameter(47, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Kopf(stand, () => SpanneSetzen(d, d.KlasseVon, Code(TypaufbaustaffelSchema.Klassen, i)))));
            raster.CloseComponent();

            raster.OpenComponent<Textfeld>(48);
            raster.AddComponentParameter(49, "Bezeichnung", MyResource.Resource.BTA_STAFFEL_LBL_HERKUNFT);
            raster.AddComponentParameter(50, "NurLesen", true);
            // The origin of the range is read-only here; SpanneSetzen is the only code in this
            // dialog that changes it.
            raster.AddComponentParameter(51, "Wert", TypaufbaustaffelSchema.HerkunftText(d.BaualterHerkunft));
            raster.CloseComponent();

            raster.OpenComponent<Textfeld>(52);
            raster.AddComponentParameter(53, "Bezeichnung", Texte.LabelBeschreibung);
            raster.AddComponentParameter(54, "Wert", d.Beschreibung);
            raster.AddComponentParameter(55, "Mehrzeilig", true);
            raster.AddComponentParameter(56, "Zeilen", 2);
            raster.AddComponentParameter(57, "WertChanged", EventCallback.Factory.Create<string>(this, w => Kopf(stand, () => d.Beschreibung = w ?? string.Empty)));
            raster.CloseComponent();

            // Imported records show their source as read-only, with a derivation line below the
            // grid; records of one's own keep the source editable.
            if (d.Import)
            {
                raster.OpenComponent<Textfeld>(58);
                raster.AddComponentParameter(59, "Bezeichnung", Texte.LabelQuelle);
                raster.AddComponentParameter(60, "Wert", d.Quelle);
                raster.AddComponentParameter(61, "NurLesen", true);
                raster.CloseComponent();
            }
            else
            {
                raster.OpenComponent<Textfeld>(62);
                raster.AddComponentParameter(63, "Bezeichnung", Texte.LabelQuelle);
                raster.AddComponentParameter(64, "Wert", d.Quelle);
                raster.AddComponentParameter(65, "WertChanged", EventCallback.Factory.Create<string>(this, w => Kopf(stand, () => d.Quelle = w ?? string.Empty)));
                raster.CloseComponent();
            }

            raster.OpenComponent<Textfeld>(66);
            raster.AddComponentParameter(67, "Bezeichnung", Texte.LabelEignung);
            raster.AddComponentParameter(68, "NurLesen", true);
            // The suitability verdict is taken from _kennwerte for the sheet's stand and from
            // _neuKennwerte for any other stand.
            raster.AddComponentParameter(69, "Wert", Eignungstext(ReferenceEquals(stand, _stand) ? _kennwerte : _neuKennwerte));
            raster.CloseComponent();
        }));
        builder.CloseComponent();
        if (d.Import)
        {
            builder.OpenComponent<Herleitungszeile>(70);
            builder.AddComponentParameter(71, "Text", Texte.ImportQuelle);
            builder.CloseComponent();
        }
    };

    /// <summary>Die fensterarten-eigenen Felder: die Angaben des Herstellers zu Verglasung, Rahmen und Glasrand.</summary>
    private RenderFragment Fensterfelder(BauteilaufbauArbeitsstand stand) => builder =>
    {
        // Manufacturer values for glazing, frame and glass edge, edited through Kopf like the
        // other fields.
        var d = stand.Arbeit;
        builder.OpenComponent<Formularraster>(0);
        builder.AddAttribute(1, "KindInhalt", (RenderFragment)(raster =>
        {
            raster.OpenComponent<Zahlenfeld>(2);
            raster.AddComponentParameter(3, "Bezeichnung", Texte.LabelUg);
            raster.AddComponentParameter(4, "Einheit", "W/(m²K)");
            raster.AddComponentParameter(5, "Wert", d.FensterUg);
            // Every window value has a minimum of 0; the g-value and the frame share also have a
            // maximum of 1, being fractions.
            raster.AddComponentParameter(6, "Min", (double?)0);
            raster.AddComponentParameter(7, "Nachkommastellen", (int?)2);
            raster.AddComponentParameter(8, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Kopf(stand, () => d.FensterUg = w)));
            raster.CloseComponent();

            raster.OpenComponent<Zahlenfeld>(9);
            raster.AddComponentParameter(10, "Bezeichnung", Texte.LabelGWert);
            raster.AddComponentParameter(11, "Wert", d.FensterG);
            raster.AddComponentParameter(12, "Min", (double?)0);
            raster.AddComponentParameter(13, "Max", (double?)1);
            raster.AddComponentParameter(14, "Nachkommastellen", (int?)2);
            raster.AddComponentParameter(15, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Kopf(stand, () => d.FensterG = w)));
            raster.CloseComponent();

            raster.OpenComponent<Zahlenfeld>(16);
            raster.AddComponentParameter(17, "Bezeichnung", Texte.LabelRahmenanteil);
            raster.AddComponentParameter(18, "Wert", d.FensterRahmenanteil);
            raster.AddComponentParameter(19, "Min", (double?)0);
            raster.AddComponentParameter(20, "Max", (double?)1);
            raster.AddComponentParameter(21, "Nachkommastellen", (int?)2);
            raster.AddComponentParameter(22, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Kopf(stand, () => d.FensterRahmenanteil = w)));
            raster.CloseComponent();

            raster.OpenComponent<Zahlenfeld>(23);
            raster.AddComponentParameter(24, "Bezeichnung", Texte.LabelUf);
            raster.AddComponentParameter(25, "Einheit", "W/(m²K)");
            raster.AddComponentParameter(26, "Wert", d.FensterUf);
            raster.AddComponentParameter(27, "Min", (double?)0);
            raster.AddComponentParameter(28, "Nachkommastellen", (int?)2);
            raster.AddComponentParameter(29, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Kopf(stand, () => d.FensterUf = w)));
            raster.CloseComponent();

            raster.OpenComponent<Zahlenfeld>(30);
            raster.AddComponentParameter(31, "Bezeichnung", Texte.LabelPsiGlasrand);
            raster.AddComponentParameter(32, "Einheit", "W/(mK)");
            raster.AddComponentParameter(33, "Wert", d.FensterPsiGlasrand);
            raster.AddComponentParameter(34, "Min", (double?)0);
            // The glass edge value keeps three decimals, one more than the other window fields.
            raster.AddComponentParameter(35, "Nachkommastellen", (int?)3);
            raster.AddComponentParameter(36, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Kopf(stand, () => d.FensterPsiGlasrand = w)));
            raster.CloseComponent();
        }));
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(37);
        builder.AddComponentParameter(38, "Text", Texte.FensterHinweis);
        builder.CloseComponent();
    };

    /// <summary>Die Fensterfelder als Vergleichsmerkmale.</summary>
    private IReadOnlyList<Stammblattwert> Fensterwerte(BauteilaufbauDaten d)
    {
        // Formats each window value in the current culture with its unit appended; an unset value
        // becomes an empty text, with no unit.
        var c = CultureInfo.CurrentCulture;
        // For example, a Ug of 1.1 with format "0.00" becomes "1.10 W/(m²K)" in an invariant-like
        // culture, or "1,10 W/(m²K)" where the comma is the decimal separator.
        string Z(double? w, string format, string einheit) => w is { } z ? z.ToString(format, c) + einheit : "";
        return new Stammblattwert[]
        {
            new(Texte.LabelUg, Z(d.FensterUg, "0.00", " W/(m²K)"), ""), new(Texte.LabelGWert, Z(d.FensterG, "0.00", ""), ""),
            new(Texte.LabelRahmenanteil, Z(d.FensterRahmenanteil, "0.00", ""), ""),
            new(Texte.LabelUf, Z(d.FensterUf, "0.00", " W/(m²K)"), ""), new(Texte.LabelPsiGlasrand, Z(d.FensterPsiGlasrand, "0.000", " W/(mK)"), "")
        };
    }

    /// <summary>
    /// Puts the default value into the placeholder text; with format "0.0#" the value 0.6 becomes
    /// "0.6", or "0,6" in a culture with a decimal comma.
    /// </summary>
    private string Vorgabetext(double vorgabe) =>
        string.Format(CultureInfo.CurrentCulture, Texte.PlatzhalterStrahlung, vorgabe.ToString("0.0#", CultureInfo.CurrentCulture));

    /// <summary>Die Oberflächeneigenschaften des Aufbaus: Absorption und Emission, je mit der Vorgabe (0,6 und 0,9) als
    /// Platzhalter.</summary>
    private RenderFragment Strahlungsfelder(BauteilaufbauArbeitsstand stand) => builder =>
    {
        // Absorption and emission fields, both limited to 0 to 1 with two decimals, and the
        // defaults shown as placeholders while empty.
        var d = stand.Arbeit;
        builder.OpenComponent<Formularraster>(0);
        builder.AddAttribute(1, "KindInhalt", (RenderFragment)(raster =>
        {
            raster.OpenComponent<Zahlenfeld>(2);
            raster.AddComponentParameter(3, "Bezeichnung", Texte.LabelAbsorption);
            raster.AddComponentParameter(4, "Wert", d.AbsorptionsgradSolar);
            raster.AddComponentParameter(5, "Min", (double?)0);
            raster.AddComponentParameter(6, "Max", (double?)1);
            raster.AddComponentParameter(7, "Nachkommastellen", (int?)2);
            raster.AddComponentParameter(8, "Platzhalter", Vorgabetext(0.6));
            raster.AddComponentParameter(9, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Kopf(stand, () => d.AbsorptionsgradSolar = w)));
            raster.CloseComponent();

            raster.OpenComponent<Zahlenfeld>(10);
            raster.AddComponentParameter(11, "Bezeichnung", Texte.LabelEmission);
            raster.AddComponentParameter(12, "Wert", d.Emissionsgrad);
            raster.AddComponentParameter(13, "Min", (double?)0);
            raster.AddComponentParameter(14, "Max", (double?)1);
            raster.AddComponentParameter(15, "Nachkommastellen", (int?)2);
            raster.AddComponentParameter(16, "Platzhalter", Vorgabetext(0.9));
            raster.AddComponentParameter(17, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Kopf(stand, () => d.Emissionsgrad = w)));
            raster.CloseComponent();
        }));
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(18);
        builder.AddComponentParameter(19, "Text", Texte.StrahlungHinweis);
        builder.CloseComponent();
    };

    /// <summary>Die Strahlung als Vergleichsmerkmale – mit den Vorgaben, wo nichts angegeben ist.</summary>
    private IReadOnlyList<Stammblattwert> Strahlungswerte(BauteilaufbauDaten d)
    {
        // Read mode shows a set value with two decimals; an unset value shows the default
        // placeholder text, so the reader sees which default the calculation uses.
        var c = CultureInfo.CurrentCulture;
        return new[]
        {
            new Stammblattwert(Texte.LabelAbsorption, d.AbsorptionsgradSolar is { } a ? a.ToString("0.00", c) : Vorgabetext(0.6), ""),
            new Stammblattwert(Texte.LabelEmission, d.Emissionsgrad is { } e ? e.ToString("0.00", c) : Vorgabetext(0.9), "")
        };
    }

    /// <summary>
    /// With NurGeeignete, only rows whose EIGNUNG text is empty or equal to the empty catalog value
    /// are kept. The filtered list is cached together with the _katalog instance it came from, and
    /// it is rebuilt only when ListeLaden has replaced that instance. The tuple assigns both cache
    /// fields and returns the new list. Without the filter the full catalog is returned.
    /// </summary>
    private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> Listenzeilen =>
        NurGeeignete
        ? _geeignete is not null && ReferenceEquals(_geeigneteVon, _katalog) ? _geeignete :
          (_geeigneteVon = _katalog, _geeignete = _katalog.Where(z =>
              { var e = z.Text("EIGNUNG"); return e.Length == 0 || e == WindowsFormsApplication1.Katalogwert.Leer.Text; }).ToList()).Item2
        : _katalog;

    /// <summary>
    /// Cached suitable rows, valid only while _geeigneteVon is the same list instance as _katalog.
    /// </summary>
    private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile>? _geeignete;
    private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile>? _geeigneteVon;

    /// <summary>
    /// Only the flag is set; the next render takes the filtered list from Listenzeilen.
    /// </summary>
    private void NurGeeigneteGesetzt(bool wert) => NurGeeignete = wert;

    /// <summary>
    /// Group entries are numbered from 1, so they match Index and Code and leave null for the
    /// placeholder that stands for no group.
    /// </summary>
    private static IReadOnlyList<(int Code, string Text)> Gruppeneintraege =>
        Bauteilkatalog.Gruppen(false).Select((g, i) => (i + 1, Bauteilkatalog.GruppeText(false, g))).ToList();

    /// <summary>
    /// Class entries for one group, also numbered from 1; an empty or unknown group gives whatever
    /// classes Bauteilkatalog.Klassen returns for it.
    /// </summary>
    private static IReadOnlyList<(int Code, string Text)> Klasseneintraege(string gruppe) =>
        Bauteilkatalog.Klassen(false, gruppe).Select((k, i) => (i + 1, Bauteilkatalog.KlasseText(false, k))).ToList();

    /// <summary>Ein fester Code-Katalog als Auswahleinträge; der Code einer Stelle ist ihre Position ab 1.</summary>
    private static IReadOnlyList<(int Code, string Text)> Codeeintraege(IReadOnlyList<string> codes, Func<string, string> text) =>
        codes.Select((c, i) => (i + 1, text(c))).ToList();

    /// <summary>Setzt die Spanne der Baualtersklassen; ein vertauschtes Paar wird getauscht, und eine gesetzte Spanne gilt als
    /// von Hand angegeben.</summary>
    private static void SpanneSetzen(BauteilaufbauDaten d, string von, string bis)
    {
        // A reversed pair is swapped by ordinal comparison; for codes "B" and "A" the stored range
        // becomes "A" to "B". A range with one open end is stored as given.
        if (von.Length > 0 && bis.Length > 0 && string.CompareOrdinal(von, bis) > 0) (von, bis) = (bis, von);
        d.KlasseVon = von;
        d.KlasseBis = bis;
        // Both ends empty clears the origin; any set end marks the range as MANUELL.
        d.BaualterHerkunft = von.Length == 0 && bis.Length == 0 ? "" : "MANUELL";
    }

    /// <summary>Die Stelle eines Codes (ab 1); ein unbekannter hat keine, und die Auswahl zeigt den Platzhalter.</summary>
    private static int? Index(IReadOnlyList<string> codes, string code)
    {
        // Ordinal search with a 1-based result; for codes [x, y, z] the code y gives 2, and an
        // unknown or empty code gives null.
        for (var i = 0; i < codes.Count; i++) { if (string.Equals(codes[i], code, StringComparison.Ordinal)) return i + 1; }
        return null;
    }

    /// <summary>
    /// The inverse of Index: for [x, y, z] the value 2 gives y, while null, 0 or 4 give an empty
    /// code.
    /// </summary>
    private static string Code(IReadOnlyList<string> codes, int? id) =>
        id is { } v && v >= 1 && v <= codes.Count ? codes[v - 1] : "";

    /// <summary>Die Gruppe bricht den Zweig ab: passt die Klasse der Wahl nicht mehr, geht sie weg.</summary>
    private static void GruppeSetzen(BauteilaufbauDaten d, int? id)
    {
        // Sets the group from its 1-based position; a null position clears the group.
        d.GruppeCode = Code(Bauteilkatalog.Gruppen(false), id);
        // A class that is not among the new group's classes is cleared, so the data never keeps a
        // class from another group.
        if (!Bauteilkatalog.Klassen(false, d.GruppeCode).Contains(d.KlasseCode)) d.KlasseCode = "";
    }

    /// <summary>Das Urteil: geeignet; oder, mit Grund, nicht geeignet.</summary>
    private string Eignungstext(AufbauKennwerteDaten k) =>
        k.UngeeignetGrund.Length > 0 ? Texte.Ungeeignet + " – " + k.UngeeignetGrund : Texte.Geeignet;

    /// <summary>
    /// Type entries are numbered from 0, unlike the group and class lists, because the type choice
    /// has no placeholder.
    /// </summary>
    private IReadOnlyList<(int Code, string Text)> Arteintraege => Arten.Select((a, i) => (i, a.Bezeichnung)).ToList();

    /// <summary>
    /// Ordinal search of the type key, where a null value counts as empty; without Bauteilarten the
    /// only entry has the empty key, so the result is always 0.
    /// </summary>
    private int? ArtIndex(string wert)
    {
        var liste = Arten;
        for (var i = 0; i < liste.Count; i++) { if (string.Equals(liste[i].Schluessel, wert ?? "", StringComparison.Ordinal)) return i; }
        // An unknown type falls back to position 0, the first entry, rather than to no choice.
        return 0;
    }

    /// <summary>
    /// Positions outside the list or null give the empty key.
    /// </summary>
    private string ArtWert(int? index) => index is { } v && v >= 0 && v < Arten.Count ? Arten[v].Schluessel : "";

    private string ArtText(string wert)
    {
        foreach (var (schluessel, bezeichnung) in Arten)
            if (string.Equals(schluessel, wert ?? "", StringComparison.Ordinal)) return bezeichnung;
        // A type key that is not in the list is shown as it stands, so stored but unlisted types
        // stay readable.
        return wert ?? "";
    }

    /// <summary>Eine Änderung in den Feldern: am ausgelieferten Satz bleibt sie aus; sonst rechnet der jeweilige Stand nach.</summary>
    private void Kopf(BauteilaufbauArbeitsstand stand, Action schritt)
    {
        // Edits to the sheet's stand are ignored while the record is delivered; the create
        // overlay's stand is always editable.
        if (ReferenceEquals(stand, _stand) && _auslieferung) return;
        // The field change runs first, then the stand records the input, then the matching values
        // are recalculated; the stand's change state follows from Eingabe.
        schritt();
        stand.Eingabe();
        if (ReferenceEquals(stand, _stand)) Nachziehen();
        else NeuNachziehen();
    }

    /// <summary>
    /// Recalculates the sheet values and clears the banner and status line, which also removes the
    /// status error mark.
    /// </summary>
    private void Nachziehen()
    {
        _meldung = "";
        _status = "";
        KennwerteHolen();
    }

    /// <summary>Im Neuanlegen rechnet der eigene Arbeitsstand.</summary>
    private void NeuNachziehen()
    {
        // The create overlay keeps its own message and values; a missing Kennwerte service leaves
        // them empty.
        _neuMeldung = "";
        _neuKennwerte = Kennwerte?.Invoke(_neuStand.Arbeit) ?? AufbauKennwerteDaten.Leer;
    }

    /// <summary>Die Rechnung kommt vom Dienst; ohne Dienst und beim leeren Satz bleiben die Kennwerte leer.</summary>
    private void KennwerteHolen() =>
        _kennwerte = _stand.Gespeichert.Id <= 0 && _stand.Schichten.Count <= 0
            ? AufbauKennwerteDaten.Leer
            : Kennwerte?.Invoke(_stand.Arbeit) ?? AufbauKennwerteDaten.Leer;

    /// <summary>Bauteilart · Klasse · Zahl der Schichten, dahinter Import und Auslieferung oder eigener Satz.</summary>
    private string Unterzeile
    {
        // Built from the stored record as: type, optional class, layer count, optional import
        // mark, then delivered or own record, joined by " · ".
        get
        {
            var d = _stand.Gespeichert;
            // Without a stored name, for example with nothing selected, the subline stays empty.
            if (d.Bezeichner.Length == 0) return "";
            var zahl = d.Schichten.Count;
            // Exactly one layer uses the singular text; every other count, including 0, goes
            // through the count format.
            var schichten = zahl == 1 ? Texte.SchichtenEins : string.Format(CultureInfo.CurrentCulture, Texte.SchichtenZahl, zahl);
            var klasse = d.KlasseCode.Length > 0 ? Bauteilkatalog.KlasseText(false, d.KlasseCode) + " · " : "";
            return ArtText(d.Bauteilart) + " · " + klasse + schichten + " · "
                + (d.Import ? Texte.MarkeImport + " · " : "")
                + (_auslieferung ? MyResource.Resource.ADM_SB_AUSLIEFERUNG : MyResource.Resource.ADM_SB_EIGENER_SATZ);
        }
    }

    /// <summary>Die drei Kennzahlen U, R und Wärmekapazität; ohne U-Wert keine.</summary>
    private IReadOnlyList<Stammblattkennzahl> Kennzahlen
    {
        get
        {
            // Without a stored name or a calculated U-value no key figures are shown; a missing R
            // or heat capacity is shown as 0.
            if (_stand.Gespeichert.Bezeichner.Length == 0 || _kennwerte.U_WM2K is not { } U) return Array.Empty<Stammblattkennzahl>();
            var c = CultureInfo.CurrentCulture;
            return new[]
            {
                new Stammblattkennzahl(U.ToString("0.000", c) + " " + Texte.EinheitU, Texte.KennzahlU),
                new Stammblattkennzahl((_kennwerte.R_M2KW ?? 0).ToString("0.00", c) + " " + Texte.EinheitR, Texte.KennzahlR),
                new Stammblattkennzahl((_kennwerte.Kapazitaet_KJM2K ?? 0).ToString("0", c) + " " + Texte.EinheitKapazitaet, Texte.KennzahlC)
            };
        }
    }

    /// <summary>Die Kenndatenfelder als Vergleichsmerkmale.</summary>
    private IReadOnlyList<Stammblattwert> Kenndatenwerte(BauteilaufbauDaten d) =>
        new[]
        {
            new Stammblattwert(Texte.LabelBezeichner, d.Bezeichner, ""), new Stammblattwert(Texte.LabelBauteilart, ArtText(d.Bauteilart), ""),
            new Stammblattwert(Texte.LabelGruppe, Bauteilkatalog.GruppeText(false, d.GruppeCode), ""),
            new Stammblattwert(Texte.LabelKlasse, Bauteilkatalog.KlasseText(false, d.KlasseCode), ""),
            new Stammblattwert(MyResource.Resource.BTA_STAFFEL_LBL_GILT,
                TypaufbaustaffelSchema.Zeile(d.Randbedingung, d.Bauweise, d.KlasseVon, d.KlasseBis, d.BaualterHerkunft), ""),
            new Stammblattwert(Texte.LabelBeschreibung, d.Beschreibung, ""), new Stammblattwert(Texte.LabelQuelle, d.Quelle, ""),
            new Stammblattwert(Texte.LabelEignung, Eignungstext(_kennwerte), "")
        };

    /// <summary>Die Rechenzahlen der Mindestwärmeschutz-Gruppe.</summary>
    private static IReadOnlyList<Stammblattwert> Mindestwaermeschutzwerte(MindestwaermeschutzDaten m) =>
        m.Zeilen.Select(z => new Stammblattwert(z.Bezeichnung, z.Wert, "")).ToList();

    /// <summary>
    /// The traffic-light value is lower-cased for the CSS suffix, so "ABC" becomes "abc"; an empty
    /// value gives "keine".
    /// </summary>
    private static string AmpelKlasse(string ampel) => ampel.Length > 0 ? ampel.ToLowerInvariant() : "keine";

    /// <summary>Gruppe der Herkunft: woher der Satz stammt, die Quelle und die Kennung darin.</summary>
    private IReadOnlyList<Stammblattwert> Herkunftwerte
    {
        get
        {
            var d = _stand.Gespeichert;
            // The origin row is always present; the source is listed only for imported records
            // that have one, and the source identifier only when it is set.
            var liste = new List<Stammblattwert> { new(Texte.LabelHerkunft, d.Herkunft, "") };
            if (d.Import && d.Quelle.Length > 0) liste.Add(new(Texte.LabelQuelle, d.Quelle, ""));
            if (d.Quellkennung.Length > 0) liste.Add(new(Texte.LabelQuellkennung, d.Quellkennung, ""));
            return liste;
        }
    }

    private string Aenderungshinweis
    {
        get
        {
            // Counts the changed fields of the working stand: 0 gives no hint, 1 the singular
            // text, and any other count the formatted plural.
            var zahl = _stand.GeaenderteFelder;
            if (zahl == 0) return "";
            return zahl == 1
                ? MyResource.Resource.ADM_SB_GEAENDERT_EINS
                : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_SB_GEAENDERT, zahl);
        }
    }

    /// <summary>Die Prüfung des Satzes über <see cref="Pruefen"/>; ohne Befund null.</summary>
    private string? Pruefbefund(BauteilaufbauDaten d) =>
        Pruefen?.Invoke(d) is { Length: > 0 } eigene ? eigene : null;

    /// <summary>
    /// Saves the sheet's working stand through a fixed chain of checks; each refusal goes to both
    /// the banner and the status line.
    /// </summary>
    private void BeiSpeichern()
    {
        // Clears the old message first, so a leftover warning is not mistaken for a refusal by
        // KiSpeichern.
        _meldung = "";
        // Delivered records are refused with a reason, which is what makes the clickable
        // aria-disabled button useful.
        if (_auslieferung) { SpeichernAbgelehnt(Texte.SpeichernGesperrt); return; }
        // A record that failed to load is only a stand-in and must not overwrite the stored one.
        if (_satzFehler.Length > 0) { SpeichernAbgelehnt(_satzFehler); return; }
        // Nothing changed, an unsaved record or no service end the save without any message.
        if (!_stand.Geaendert || _stand.Gespeichert.Id <= 0 || Speichern == null) return;
        // A layer field showing an invalid entry still holds its previous value; saving waits for it.
        if (_feldFehler.Count > 0) { SpeichernAbgelehnt(string.Format(Texte.MeldungZahlUngueltig, _feldFehler[0])); return; }
        // The Pruefen delegate gets the last word before writing; any non-empty finding refuses
        // the save.
        var meldung = Pruefbefund(_stand.Arbeit);
        if (meldung != null) { SpeichernAbgelehnt(meldung); return; }
        var satz = _stand.Arbeit.Kopie();
        // Katalogladung.Schreiben runs the service call under the record's name; on failure the
        // factory builds an unsuccessful result from the error text and keeps the record's Id.
        var erg = Katalogladung.Schreiben(() => Speichern(satz), satz.Bezeichner, g => new BauteilaufbauSpeicherErgebnis(false, g, satz.Id));
        // A failed result without its own message falls back to the generic error text.
        if (!erg.Ok) { SpeichernAbgelehnt(erg.Meldung.Length > 0 ? erg.Meldung : Texte.Fehler); return; }
        // Reloads and reselects the saved Id, formatted invariantly, so the working stand is
        // rebuilt from the stored record and no longer counts as changed.
        ListeLaden(erg.Id.ToString(CultureInfo.InvariantCulture));
        // The status is set after the reload and shows the save time as hours and minutes in the
        // current culture.
        _status = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_STATUS_GESPEICHERT, DateTime.Now.ToString("HH:mm", CultureInfo.CurrentCulture));
    }

    /// <summary>
    /// Discarding resets the working stand to the stored record, clears the banner and
    /// recalculates, but leaves the status line unchanged.
    /// </summary>
    private void BeiVerwerfen()
    {
        _stand.Zuruecksetzen();
        _meldung = "";
        KennwerteHolen();
    }

    /// <summary>
    /// Opens the create overlay with an empty working stand; it requires a save service and no
    /// unsaved changes on the sheet.
    /// </summary>
    private void BeiNeu()
    {
        if (Speichern == null) return;
        if (_stand.Geaendert) { Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        _meldung = "";
        // A null record gives an empty working stand for the new assembly.
        _neuStand = new BauteilaufbauArbeitsstand(null);
        _neuKennwerte = AufbauKennwerteDaten.Leer;
        _neuMeldung = "";
        _neuOffen = true;
    }

    /// <summary>
    /// Closing the create overlay also forgets its field errors, so a later new form starts clean.
    /// </summary>
    private void NeuSchliessen() { _neuOffen = false; _neuMeldung = ""; _neuFeldFehler.Clear(); }

    /// <summary>Die Zahlenfelder der Schichten, die eine ungültige Eingabe zeigen, in der Folge ihrer Meldung.</summary>
    private readonly List<string> _feldFehler = new(), _neuFeldFehler = new();

    /// <summary>
    /// Keeps at most one entry per field and moves a field that is reported again to the end; for
    /// ["a","b"], ("a", true) gives ["b","a"] and ("b", false) then gives ["a"].
    /// </summary>
    private static void FeldFehler(List<string> fehler, (string Feld, bool Fehlerhaft) zustand)
    {
        fehler.Remove(zustand.Feld);
        if (zustand.Fehlerhaft) fehler.Add(zustand.Feld);
    }

    /// <summary>
    /// Handles the create overlay's OK or Cancel; refusals stay inside the overlay's own banner,
    /// and the overlay stays open.
    /// </summary>
    private void NeuErgebnis(bool ok)
    {
        if (!ok) { NeuSchliessen(); return; }
        if (Speichern == null) return;
        // Invalid layer entries block creation, naming the first field reported.
        if (_neuFeldFehler.Count > 0) { _neuMeldung = string.Format(Texte.MeldungZahlUngueltig, _neuFeldFehler[0]); return; }
        var neu = _neuStand.Arbeit.Kopie();
        // The copy is sent without an Id, and the failure factory below also uses 0, as the record
        // does not exist yet.
        neu.Id = 0;
        var meldung = Pruefbefund(neu);
        if (meldung != null) { _neuMeldung = meldung; return; }
        var erg = Katalogladung.Schreiben(() => Speichern(neu), neu.Bezeichner, g => new BauteilaufbauSpeicherErgebnis(false, g, 0));
        if (!erg.Ok) { _neuMeldung = erg.Meldung.Length > 0 ? erg.Meldung : Texte.Fehler; return; }
        // The name is taken before the overlay closes and is trimmed for the status text only; the
        // record is saved with the name as entered.
        var name = neu.Bezeichner.Trim();
        NeuSchliessen();
        // Checkbox selection and comparison are dropped before reloading, so the new record
        // becomes the only focus.
        _auswahl.Aufheben();
        _vergleichszeilen = null;
        // Reloads and selects the new record by the Id the service returned.
        ListeLaden(erg.Id.ToString(CultureInfo.InvariantCulture));
        _status = string.Format(CultureInfo.CurrentCulture, Texte.Angelegt, name);
    }

    /// <summary>Bei offenem Blatt tut der Stammblatt-Knopf nichts.</summary>
    private EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

    /// <summary>
    /// Builds the selection bar's actions fresh on each render from the current parameters and
    /// selection state.
    /// </summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        var liste = new List<Auswahlhandlung>(4)
        {
            new Auswahlhandlung(Filtertexte.Vergleichen, _vergleichen)
            {
                // Comparing needs at least two chosen rows, and the button shows as pressed while
                // comparison mode is on.
                Mindestens = 2, ZahlGrund = MyResource.Resource.ADM_AW_VERGLEICHEN_GRUND,
                Gedrueckt = _auswahl.Vergleich
            }
        };
        // Duplicating is offered only with a service and allows at most one target.
        if (Duplizieren != null)
            liste.Add(new Auswahlhandlung(Texte.KnopfDuplizieren, _duplizieren)
            { Hoechstens = 1, ZahlGrund = MyResource.Resource.ADM_AW_DUPLIZIEREN_GRUND });
        // The lock switch decides whether a lock action applies to the current targets; null
        // leaves it out.
        var schalter = _schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele, false);
        if (schalter != null) liste.Add(schalter);
        // Delete carries a block reason, which is empty unless every target is protected.
        if (Loeschen != null)
            liste.Add(new Auswahlhandlung(Texte.KnopfLoeschen, _loeschen) { Sperrgrund = LoeschSperrgrund });
        return liste;
    }

    /// <summary>
    /// An unknown key counts as not protected.
    /// </summary>
    private bool Geschuetzt(string schluessel) => ZeileZu(schluessel)?.Geschuetzt == true;

    /// <summary>Ausgelieferte Sätze werden nicht gelöscht; gesperrt ist nur, wenn alle Ziele geschützt sind.</summary>
    private string LoeschSperrgrund
    {
        get
        {
            // Uses the targets that Zeilenauswahl reports for the current key.
            var ziele = _auswahl.Ziele(_gewaehlt);
            // No targets, or at least one unprotected target, leave delete available; for three
            // targets with one unprotected the reason is empty, and only all three protected block
            // it.
            return ziele.Count == 0 || ziele.Any(z => !Geschuetzt(z))
                ? ""
                : MyResource.Resource.ADM_AW_LOESCHEN_GESPERRT;
        }
    }

    /// <summary>
    /// Writes the general banner; a null text becomes empty, which hides the banner.
    /// </summary>
    private void Warnen(string text) => _meldung = text ?? "";

    /// <summary>
    /// Shows the reason in the banner and the status line; the error flag is set last because
    /// assigning the status clears it.
    /// </summary>
    private void SpeichernAbgelehnt(string grund)
    {
        Warnen(grund);
        _status = grund ?? "";
        _statusFehler = true;
    }

    /// <summary>
    /// New checkbox choices rebuild the comparison while it is on, and otherwise drop its rows.
    /// </summary>
    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        _auswahl.Setzen(gewaehlte);
        if (_auswahl.Vergleich) VergleichBauen(); else _vergleichszeilen = null;
    }

    /// <summary>
    /// Clearing the selection also drops any comparison rows.
    /// </summary>
    private void BeiAufheben()
    {
        _auswahl.Aufheben();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Switching comparison on builds the rows from the current selection; switching it off drops
    /// them.
    /// </summary>
    private void BeiVergleichen()
    {
        if (_auswahl.VergleichUmschalten()) VergleichBauen(); else _vergleichszeilen = null;
    }

    private void BeiVergleichZurueck()
    {
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Builds one column per chosen key, headed by the row's name or the raw key when the row is
    /// unknown.
    /// </summary>
    private void VergleichBauen()
    {
        var cols = _auswahl.Gewaehlte;
        _vergleichskoepfe = cols.Select(s => ZeileZu(s)?.Bezeichner ?? s).ToList();
        var serien = new List<IReadOnlyList<Vergleichsfeld>>(cols.Count);
        foreach (var s in cols)
        {
            var z = ZeileZu(s);
            // Each column takes the profile's column values except the name and origin, so the
            // name appears only as the column head.
            var felder = Profil.Spalten
                .Where(sp => sp.Schluessel != "BEZEICHNER" && sp.Schluessel != "HERKUNFT")
                .Select(sp => new Vergleichsfeld(sp.Schluessel, sp.Kopftext, z?.Text(sp.Schluessel) ?? ""))
                .ToList();
            // Origin is appended last and derived from protection, delivered or own record, rather
            // than from the row's own origin text.
            felder.Add(new Vergleichsfeld("HERKUNFT", MyResource.Resource.ADM_VG_HERKUNFT,
                Geschuetzt(s) ? MyResource.Resource.ADM_SB_AUSLIEFERUNG : MyResource.Resource.ADM_SB_EIGENER_SATZ));
            serien.Add(felder);
        }
        // Vergleichsbau turns the per-record field lists into the rows the sheet displays.
        _vergleichszeilen = Vergleichsbau.AusFeldern(serien);
    }

    /// <summary>
    /// Prepares the delete question: protected targets are kept aside, and only unprotected ones
    /// are stored for deletion.
    /// </summary>
    private void BeiLoeschen()
    {
        if (Loeschen == null) return;
        // Deleting is refused while there are unsaved changes, because the reload would drop them.
        if (_stand.Geaendert) { Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0) return;
        // Splits the targets by protection; the protected ones are only named in the question and
        // counted for the final status.
        var gehen = ziele.Where(z => !Geschuetzt(z)).ToList();
        var bleiben = ziele.Where(Geschuetzt)
                            .Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        // With every target protected the block reason is shown, and no question opens.
        if (gehen.Count == 0) { Warnen(LoeschSperrgrund); return; }
        _loeschziele = gehen;
        _loeschBleiben = bleiben.Count;
        var namen = gehen.Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        // One target names it in the single-record text; several targets give their count and a
        // comma-separated list of names.
        var frage = namen.Count == 1
            ? string.Format(CultureInfo.CurrentCulture, Texte.FrageLoeschen, namen[0])
            : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_LOESCHEN_FRAGE_MEHR, namen.Count, string.Join(", ", namen));
        if (bleiben.Count > 0) frage += " " + string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", bleiben));
        _loeschfrageText = frage;
        _loeschfrage = true;
    }

    /// <summary>
    /// Deletes the stored targets one by one after a yes, counting successes and keeping only the
    /// first error.
    /// </summary>
    private void BeiLoeschfrage(bool? ja)
    {
        _loeschfrage = false;
        if (ja != true || Loeschen == null) return;
        var entfernt = 0;
        var letzter = "";
        var fehler = "";
        foreach (var s in _loeschziele)
        {
            var zeile = ZeileZu(s);
            // A target whose row has disappeared since the question was asked is skipped and not
            // counted.
            if (zeile == null) continue;
            var erg = Katalogladung.Loeschen(() => Loeschen(zeile.Id), zeile.Bezeichner, g => new BauteilaufbauSpeicherErgebnis(false, g, zeile.Id));
            if (erg.Ok) { entfernt++; letzter = zeile.Bezeichner; } else if (fehler.Length == 0) fehler = erg.Meldung.Length > 0 ? erg.Meldung : Texte.Fehler;
        }
        // The count includes the protected records kept aside; for three chosen with one
        // protected, two deleted give a status of 2 deleted and 1 remaining.
        var zaehlung = _loeschziele.Count + _loeschBleiben;
        // Failed deletions also count as remaining, so three unprotected targets with one failure
        // report 2 deleted and 1 remaining.
        var verbleibend = zaehlung - entfernt;
        _loeschziele = new List<string>();
        // The list is reloaded only when something was deleted, so a fully failed run keeps the
        // list and the current record.
        if (entfernt > 0) ListeLaden();
        if (fehler.Length > 0) Warnen(fehler);
        if (entfernt == 0) return;
        // A single chosen record reports its name; otherwise the text depends on whether any
        // record remains.
        _status = zaehlung == 1
            ? string.Format(CultureInfo.CurrentCulture, Texte.Geloescht, letzter)
            : verbleibend > 0
                ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_GELOESCHT_BLEIBEN, entfernt, verbleibend)
                : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_GELOESCHT, entfernt);
    }

    /// <summary>
    /// Opens the duplicate dialog for exactly one target, with a suggested name that is not yet
    /// taken.
    /// </summary>
    private void BeiDuplizieren()
    {
        if (Duplizieren == null) return;
        if (_stand.Geaendert) { Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count != 1) return;
        _duplizierQuelle = ziele[0];
        _meldung = "";
        // The suggestion starts from the source name and uses NameVergeben to test candidates
        // against the catalog.
        _kopievorschlag = Katalogkopie.Namensvorschlag(ZeileZu(_duplizierQuelle)?.Bezeichner ?? "", NameVergeben);
        _duplizierfrage = true;
    }

    /// <summary>
    /// Exact, case-sensitive comparison of the whole name, without trimming.
    /// </summary>
    private bool NameVergeben(string name) => _katalog.Any(z => z.Bezeichner == name);

    private string? NameBelegt(string name) => NameVergeben(name) ? Texte.NameBelegt : null;

    /// <summary>
    /// Duplicates the remembered source under the chosen name; the source row is looked up again,
    /// since the list may have changed in the meantime.
    /// </summary>
    private void BeiDuplizierName(string? name)
    {
        _duplizierfrage = false;
        if (name == null || Duplizieren == null) return;
        var zeile = ZeileZu(_duplizierQuelle);
        if (zeile == null) return;
        // The copy's failure result uses Id 0, and success reloads the list to select the Id the
        // service returned.
        var erg = Katalogladung.Schreiben(() => Duplizieren(zeile.Id, name), name, g => new BauteilaufbauSpeicherErgebnis(false, g, 0));
        if (!erg.Ok) { Warnen(erg.Meldung.Length > 0 ? erg.Meldung : Texte.Fehler); return; }
        // Selection and comparison are dropped so that the copy is selected on its own.
        _auswahl.Aufheben();
        _vergleichszeilen = null;
        ListeLaden(erg.Id.ToString(CultureInfo.InvariantCulture));
        _status = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_DUPLIZIERT, zeile.Bezeichner, name.Trim());
    }

    /// <summary>
    /// Resolves the current targets into catalog rows for the lock switch.
    /// </summary>
    private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> SchlossZiele =>
        Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _katalog);

    /// <summary>Stellt die Schloss-Frage für die gewählten Sätze; was sie verhindert, steht als Warnung.</summary>
    private void BeiSchloss()
    {
        // The lock switch gets the unsaved-changes state with the targets; a returned text means
        // no question was opened and is shown as a warning.
        var meldung = _schloss.Fragen(Schloss, SchlossZiele, _stand.Geaendert);
        if (meldung != null) { Warnen(meldung); return; }
        _meldung = "";
    }

    private void BeiSchlossAntwort(bool? antwort)
    {
        // The lock switch carries out the answer; when nothing was written, only an error text, if
        // there is one, is shown.
        var ausgang = _schloss.Beantwortet(antwort, Schloss);
        if (!ausgang.Geschrieben) { if (ausgang.Fehler.Length > 0) Warnen(ausgang.Fehler); return; }
        // After a lock change the list is reloaded, so protection and the sheet's delivered state
        // reflect the new value.
        ListeLaden();
        _meldung = "";
        _status = ausgang.Status;
    }

    /// <summary>Escape schließt erst das Blatt, dann den Dialog – nicht, solange eine Rückfrage offen ist.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Any other key, or any open create, delete, duplicate or lock question, leaves Escape
        // unhandled.
        if (e.Key != "Escape" || _neuOffen || _loeschfrage || _duplizierfrage || _schloss.FrageOffen) return Task.CompletedTask;
        // An open sheet is closed first; only a further Escape reaches Schliessen.
        if (_auswahl.BlattOffen) { _auswahl.BlattOffen = false; return Task.CompletedTask; }
        return Schliessen();
    }

    private Task Schliessen()
    {
        // Unsaved changes keep the dialog open with a warning; otherwise the parent is told the
        // dialog closed, with true.
        if (_stand.Geaendert) { Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT); return Task.CompletedTask; }
        return Geschlossen.InvokeAsync(true);
    }

    /// <summary>
    /// Texts shared with the catalog list, such as the lock label on the sheet and the compare
    /// action.
    /// </summary>
    [Parameter]
    public Katalogfiltertexte Filtertexte { get; set; } = new();

    /// <summary>Der Hinweis über der Prüfliste nach einer Bereinigung.</summary>
    private string _bereinigungsmeldung = "";

    /// <summary>Öffnet die Prüfung; ein alter Bereinigungshinweis geht weg.</summary>
    private void PruefungOeffnen()
    {
        // The old cleanup hint is cleared before each check run; a null result keeps the overlay
        // closed.
        _bereinigungsmeldung = "";
        _pruefung = Katalogpruefung?.Invoke();
    }

    /// <summary>Öffnet die Bereinigung; die Prüfliste schließt.</summary>
    private void BereinigungOeffnen()
    {
        // The check list is closed when the cleanup opens, so only one of the two overlays is
        // open.
        _pruefung = null;
        _bereinigungOffen = true;
    }

    private void BereinigungAngewendet(string meldung)
    {
        // After a cleanup the list is reloaded and the check is run again at once to show what is
        // left.
        _bereinigungOffen = false;
        ListeLaden();
        _pruefung = Katalogpruefung?.Invoke();
        // The hint appears only if the check list reopens; the status line always gets the cleanup
        // message.
        _bereinigungsmeldung = _pruefung == null ? "" : meldung;
        _status = meldung;
    }

    /// <summary>Vom Sprung einer Zeile: die Mängelliste schließt, der Aufbau rückt auf den Mangel.</summary>
    private void PruefungSprung(KatalogpruefsatzDaten s)
    {
        // Closes the check list and then tries to select the finding's record by its Id; with
        // unsaved changes BeiZeile refuses and warns instead.
        _pruefung = null;
        BeiZeile(s.Id.ToString(CultureInfo.InvariantCulture));
    }

    [Parameter]
    public string HilfeSchluessel { get; set; } = "Bauteilaufbau.btn_Help";

    /// <summary>
    /// The default title comes from resources; an empty title hides the heading and the close
    /// cross.
    /// </summary>
    [Parameter]
    public string TitelText { get; set; } = MyResource.Resource.BTA_TITEL;

    [Parameter]
    public BauteilaufbauTexte Texte { get; set; } = new();

    // ----- interner Zustand ---------------------------------------------------------------------

    private KatalogpruefungDaten? _pruefung;
    /// <summary>
    /// Opens the cleanup overlay; it is set by BereinigungOeffnen and cleared on close or after a
    /// cleanup.
    /// </summary>
    private bool _bereinigungOffen;
    /// <summary>
    /// Captured during rendering and used only for the first focus call.
    /// </summary>
    private ElementReference _wurzel;
    private WindowsFormsApplication1.Katalogfilterprofil? _profil;
    private bool _auslieferung;
    private bool _neuOffen;
    private bool _duplizierfrage;
    private bool _loeschfrage;
    /// <summary>
    /// Number of protected targets kept out of the last delete question, used in the final status
    /// count.
    /// </summary>
    private int _loeschBleiben;
    private IReadOnlyList<string>? _vergleichskoepfe;
    /// <summary>
    /// Null whenever comparison is off or has been dropped; the sheet then shows no comparison.
    /// </summary>
    private IReadOnlyList<Vergleichszeile>? _vergleichszeilen;
    private bool _statusFehler;
    private EventCallback _vergleichen;
    private EventCallback _duplizieren;
    private EventCallback _schlossHandlung;
    private EventCallback _loeschen;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;
    private KiMaskenanmeldung? _kiMaske;
    private BauteilaufbauKiSicht? _kiSicht;

    /// <summary>
    /// Makes sure the focus call runs only once, even though firstRender already limits it.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// The rows of the last load; Listenzeilen compares this instance by reference to reuse its
    /// filter cache.
    /// </summary>
    private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> _katalog = Array.Empty<WindowsFormsApplication1.Katalogfilterzeile>();
    private WindowsFormsApplication1.Katalogfilterstand _filterstand = new();

    /// <summary><c>true</c>: die Liste führt nur die geeigneten Aufbauten.</summary>
    public bool NurGeeignete { get; private set; } = true;
    /// <summary>
    /// The key of the current row; an empty key means no selection.
    /// </summary>
    private string _gewaehlt = "";
    private IReadOnlyList<BaustoffWahl> _baustoffe = Array.Empty<BaustoffWahl>();
    /// <summary>
    /// The sheet's working stand; it is replaced on every SatzWaehlen and compared by reference in
    /// Kopf.
    /// </summary>
    private BauteilaufbauArbeitsstand _stand = new(null);
    private AufbauKennwerteDaten _kennwerte = AufbauKennwerteDaten.Leer;
    /// <summary>
    /// Checkbox selection, comparison mode and the sheet's open state, reconciled with the catalog
    /// on every reload.
    /// </summary>
    private readonly Zeilenauswahl _auswahl = new();
    /// <summary>
    /// Working stand of the create overlay, replaced by BeiNeu each time the overlay opens.
    /// </summary>
    private BauteilaufbauArbeitsstand _neuStand = new(null);
    private AufbauKennwerteDaten _neuKennwerte = AufbauKennwerteDaten.Leer;
    private string _neuMeldung = "";
    private string _kopievorschlag = "";
    /// <summary>
    /// Key of the record to duplicate, remembered between the action and the name dialog.
    /// </summary>
    private string _duplizierQuelle = "";
    private string _loeschfrageText = "";
    /// <summary>
    /// Unprotected keys waiting for the delete answer; it is emptied after each answer that carries
    /// out the deletion.
    /// </summary>
    private List<string> _loeschziele = new();
    private string _meldung = "";
    /// <summary>
    /// Load error of the list; together with _satzFehler it gates the assistant's actions through
    /// KatalogKiSperre.
    /// </summary>
    private string _listeFehler = "";
    private string _satzFehler = "";
    /// <summary>
    /// Backing field of _status; it is written only through that property so that the error mark is
    /// reset.
    /// </summary>
    private string _statusText = "";
    /// <summary>
    /// Holds the lock question's state, which BeiTaste and the Schlossfrage property read.
    /// </summary>
    private readonly Schlossumschaltung _schloss = new();
}
