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
using WindowsFormsApplication1;
using  W = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Der Gesetzeskatalog: alle Gesetzesparameter, nach Parameterklasse gefiltert.
/// <para>
/// Die Liste ist die Sicht, Klasse, Neu, Ändern, Löschen und Schließen sind der
/// Zugriff; Ändern und Löschen sind deaktiviert, solange niemand auswählt.
/// </para>
/// <para>
/// Die Zeile trägt keine Eingabefelder. Das Bearbeiten kommt in einen eigenen
/// Zeilendialog (<see cref="GesetzeskatalogZeileDialog"/>); hier steht nur die Liste,
/// deren Zeilen ihre Spalten aus der Datenbank holen
/// (<see cref="Katalogliste"/> mit <see cref="Katalogfilterzeile"/>). Gespeichert wird,
/// sobald der Zeilendialog mit Übernehmen schließt.
/// </para>
/// <para>
/// Neu öffnet den Zeilendialog leer und haengt die neue Zeile an die gewaehlte
/// Parameterklasse an; angelegt wird sofort, die Antwort rückt die Klasse in das
/// Auswahlfeld, damit die neue Zeile in der Liste steht. Ändern öffnet den
/// Zeilendialog mit der gewaehlten Zeile; liegt deren Gültigkeitsbeginn vor dem
/// aktuellen Jahr, fragt vorher eine Rückfrage, ob die Zeile als neue Zeile angelegt
/// oder die bestehende geändert werden soll, und erst deren Antwort speichert.
/// Löschen fragt per Rückfrage; gibt die Bank die Zeile nicht frei, meldet der Banner
/// das, und die Zeile bleibt.
/// </para>
/// </summary>
public class GesetzeskatalogDialog : ComponentBase, IDisposable
{
    [Parameter]
    public Func<Task<IReadOnlyList<(string Schluessel, string Bezeichnung)>>>? Klassen { get; set; }

    [Parameter]
    public Func<string, Task<IReadOnlyList<Katalogfilterzeile>>>? Zeilen { get; set; }

    /// <summary>
    /// Die Vorratsklassen, aus denen eine neue Zeile gewählt wird; der Host liest sie
    /// aus der Datenbank.
    /// </summary>
    [Parameter]
    public IReadOnlyList<(string Schluessel, string Bezeichnung)> Klassenvorrat { get; set; }
        = Array.Empty<(string Schluessel, string Bezeichnung)>();

    [Parameter]
    public IReadOnlyList<string> Einheiten { get; set; } = Array.Empty<string>();

    [Parameter]
    public IReadOnlyList<string> Statuswerte { get; set; } = Array.Empty<string>();

    /// <summary>
    /// Schreibt eine neue Zeile.
    /// </summary>
    [Parameter]
    public Func<GesetzeskatalogZeileDialog.Zeilenwerte, Task<bool>>? Anlegen { get; set; }

    /// <summary>
    /// Schreibt eine geänderte Zeile.
    /// </summary>
    [Parameter]
    public Func<GesetzeskatalogZeileDialog.Zeilenwerte, Task<bool>>? Aendern { get; set; }

    /// <summary>
    /// Gibt eine Zeile frei; liefert false, wenn die Zeile stehen bleibt.
    /// </summary>
    [Parameter]
    public Func<int, Task<bool>>? Loeschen { get; set; }

    /// <summary>
    /// Prüft Schlüssel, Jahr und Wert jeder Zeile; fehlt der Prüfer, gilt jede Zeile
    /// als gültig.
    /// </summary>
    [Parameter]
    public Func<GesetzeskatalogZeileDialog.Zeilenwerte, int, Task<string>>? Pruefen { get; set; }

    /// <summary>
    /// Liefert die Vorschlagswerte einer neuen Zeile; fehlt der Abrufer, bleiben die
    /// Vorschlagswerte leer.
    /// </summary>
    [Parameter]
    public Func<Task<GesetzVorschlagsdaten>>? Vorschlagsdaten { get; set; }

    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    [Parameter]
    public Action? Geaendert { get; set; }

    /// <summary>
    /// Die Filterstandvorgabe; legt der Host den Stand nicht vor, holt der Dialog
    /// seinen Stand aus dem Filterregister.
    /// </summary>
    [Parameter]
    public Katalogfilterstand? Filterstandvorgabe { get; set; }

    /// <summary>
    /// Die Klasse, die die Liste von vornherein zeigt; steht sie nicht unter den
    /// Klassen, wählt der Dialog die erste.
    /// </summary>
    [Parameter]
    public string Vorwahl { get; set; } = "";

    /// <summary>
    /// Das Jahr, das Neu in das Feld Von einer neuen Zeile schreibt; vorbesetzt mit dem
    /// Jahr des Tages.
    /// </summary>
    [Parameter]
    public int AktuellesJahr { get; set; } = DateTime.Today.Year;

    [Parameter]
    public string TitelText { get; set; } = W.GESETZ_TITEL;

    [Parameter]
    public string HinweisText { get; set; } = W.GESETZ_LBL_HINWEIS;

    [Parameter]
    public string LabelKlasse { get; set; } = W.GESETZ_LBL_KLASSE;

    [Parameter]
    public string SpalteWahlText { get; set; } = W.KFAK_SP_WAHL;

    [Parameter]
    public string SpalteSchluesselText { get; set; } = W.GESETZ_SP_SCHLUESSEL;

    [Parameter]
    public string SpalteJahrText { get; set; } = W.GESETZ_SP_JAHRVON;

    [Parameter]
    public string SpalteWertText { get; set; } = W.GESETZ_SP_WERT;

    [Parameter]
    public string SpalteEinheitText { get; set; } = W.GESETZ_SP_EINHEIT;

    [Parameter]
    public string SpalteStatusText { get; set; } = W.GESETZ_SP_STATUS;

    [Parameter]
    public string SpalteQuelleText { get; set; } = W.GESETZ_SP_QUELLE;

    [Parameter]
    public string NeuText { get; set; } = W.GESETZ_BTN_NEU;

    [Parameter]
    public string AendernText { get; set; } = W.GESETZ_BTN_AENDERN;

    [Parameter]
    public string LoeschenText { get; set; } = W.GESETZ_BTN_LOESCHEN;

    [Parameter]
    public string SchliessenText { get; set; } = W.GESETZ_BTN_SCHLIESSEN;

    [Parameter]
    public string TitelNeu { get; set; } = W.GESETZ_DLG_TITEL_NEU;

    [Parameter]
    public string TitelAendern { get; set; } = W.GESETZ_DLG_TITEL_AENDERN;

    [Parameter]
    public string TitelFrageNeueZeile { get; set; } = W.GESETZ_FRAGE_TITEL;

    [Parameter]
    public string VorlageFrageNeueZeile { get; set; } = W.GESETZ_FRAGE_NEUE_ZEILE;

    [Parameter]
    public string TitelLoeschen { get; set; } = W.GESETZ_LOESCHEN_TITEL;

    [Parameter]
    public string VorlageLoeschfrage { get; set; } = W.GESETZ_FRAGE_LOESCHEN;

    [Parameter]
    public string SpeicherfehlerText { get; set; } = W.GESETZ_MSG_SPEICHERN_FEHLER;

    [Parameter]
    public string JaText { get; set; } = W.ALLG_BTN_JA;

    [Parameter]
    public string NeinText { get; set; } = W.ALLG_BTN_NEIN;

    [Parameter]
    public string AbbrechenText { get; set; } = W.ALLG_BTN_ABBRECHEN;

    /// <summary>
    /// Der Hilfeartikel des Infoknopfs im Kopf.
    /// </summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Gesetzesparameter.btn_Help";

    /// <summary>
    /// Die Beschriftung der Filterspalten und der Gruppentexte.
    /// </summary>
    [Parameter]
    public Katalogfiltertexte Filtertexte { get; set; } = new Katalogfiltertexte();

    /// <summary>
    /// Die Zahl der gelesenen Zeilen.
    /// </summary>
    public int ZeilenAnzahl => _zeilen.Count;

    /// <summary>Die letzte Meldung.</summary>
    public string Meldung => _meldung;

    /// <summary>Der Filterstand des Dialogs; sein Host schreibt ihn in die Filterregister-Datei.</summary>
    public Katalogfilterstand Filterstand => _filterstand;

    /// <summary>Der Schlüssel der gewaehlten Klasse; leer, wenn keine gewählt ist.</summary>
    public string GewaehlteKlasse =>
        _klasseIndex is int index && index >= 0 && index < _klassen.Count
            ? _klassen[index].Schluessel
            : "";

    /// <summary>
    /// The profile is rebuilt on every render so that column headers follow the current text
    /// parameters.
    /// </summary>
    private Katalogfilterprofil Filterprofil => Katalogfilterprofil.AusSpalten("GESETZ", new[]
    {
        new Katalogspalte("GESETZ_SCHLUESSEL", SpalteSchluesselText, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Normal, false, ""),
        new Katalogspalte("GESETZ_JAHRVON", SpalteJahrText, "", Katalogspaltenart.Zahl, true, true, Katalogspaltenrang.Normal, false, ""),
        new Katalogspalte("GESETZ_WERT", SpalteWertText, "", Katalogspaltenart.Zahl, true, true, Katalogspaltenrang.Normal, false, ""),
        new Katalogspalte("GESETZ_EINHEIT", SpalteEinheitText, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Normal, false, ""),
        new Katalogspalte("GESETZ_STATUS", SpalteStatusText, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Normal, false, ""),
        new Katalogspalte("QUELLE", SpalteQuelleText, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Normal, false, ""),
    });

    /// <summary>
    /// The entry key is the list position, not the class key, so _klasseIndex must be re-resolved
    /// whenever _klassen is reloaded.
    /// </summary>
    private IReadOnlyList<(int, string)> KlassenEintraege =>
        _klassen.Select((klasse, index) => (index, klasse.Bezeichnung)).ToList();

    /// <summary>Die gewaehlte Zeile; null, solange niemand auswählt.</summary>
    private Katalogfilterzeile? Auswahl =>
        _gewaehlt.Length == 0
            ? null
            : _zeilen.FirstOrDefault(z => string.Equals(z.Schluessel, _gewaehlt, StringComparison.Ordinal));

    /// <summary>
    /// Drives the disabled state of Change and Delete.
    /// </summary>
    private bool AuswahlDa => Auswahl is not null;

    private ElementReference _wurzel;

    private bool _ersterAufbau = true;

    private List<(string Schluessel, string Bezeichnung)> _klassen = new();
    private List<Katalogfilterzeile> _zeilen = new();

    /// <summary>Der Zeilenschlüssel der gewaehlten Zeile; leer steht niemand.</summary>
    private string _gewaehlt = "";

    private Katalogfilterstand _filterstand = new();

    /// <summary>
    /// Die Meldung im Banner unter dem Hinweis; leer bleibt der Banner weg.
    /// </summary>
    private string _meldung = "";

    private WarnStufe _meldungStufe = WarnStufe.Warnung;

    // Die offene Zeile des Zeilendialogs.
    private bool _zeileOffen;
    private bool _zeileNeu;
    private int _zeileId;
    private string _zeileSchluessel = "";
    private string _zeileKlasse = "";
    private int _zeileJahr;
    private double? _zeileWert;
    private string _zeileEinheit = "";
    private string _zeileStatus = "";
    private string _zeileQuelle = "";

    // Die Rückfrage zu einer neuen Zeile.
    private bool _frageNeueZeileOffen;
    private string _frageNeueZeile = "";
    private GesetzeskatalogZeileDialog.Zeilenwerte? _bearbeitet;
    private GesetzVorschlagsdaten _vorschlagsdaten = GesetzVorschlagsdaten.Leer;
    private Katalogfilterzeile? _alt;

    // Die Rückfrage zum Löschen.
    private bool _loeschfrageOffen;
    private string _loeschfrage = "";

    /// <summary>
    /// Die in der Kopfzeile gewaehlte Klasse; beim ersten OnAfterRender wird sie von den
    /// Klassen vorbesetzt und die Zeilen gelesen.
    /// </summary>
    private int? _klasseIndex;

    protected override void OnInitialized()
    {
        // Der Filterstand aus dem Register: die Liste ist immer gefiltert, auch beim
        // ersten Öffnen.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand("GESETZ");
        // This writes into the Filtertexte object itself, so a host passing in its own instance
        // sees the change.
        Filtertexte.SpalteWahl = SpalteWahlText;
        _kiMaske = KiMaskenanmeldung.Fuer<GesetzeskatalogKiSicht>(
            "Form_Gesetzesparameter", KiSicht, KiHaken());
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a title there is no close cross, but Escape can still cancel.
        var mitTitel = !string.IsNullOrEmpty(TitelText);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-katalog-dialog epos-gesetzeskatalog");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        // Der Kopf: Titel, Hilfe und, mit Titel, das Schließkreuz.
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (mitTitel ? "" : "epos-dialog-kopf--ohnetitel"));
        if (mitTitel)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (mitTitel)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // Der Hinweis steht immer, die Meldung nur, wenn es eine gibt.
        builder.OpenComponent<Warnbanner>(14);
        builder.AddComponentParameter(15, "Stufe", WarnStufe.Hinweis);
        builder.AddComponentParameter(16, "Text", HinweisText);
        builder.CloseComponent();
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(17);
            builder.AddComponentParameter(18, "Stufe", _meldungStufe);
            builder.AddComponentParameter(19, "Text", _meldung);
            builder.CloseComponent();
        }

        // Die Klasse und die Liste ihrer Zeilen.
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "epos-katalog-liste epos-katalog-fuellend");
        builder.OpenComponent<Auswahlfeld>(22);
        builder.AddComponentParameter(23, "Bezeichnung", LabelKlasse);
        builder.AddComponentParameter(24, "Eintraege", KlassenEintraege);
        builder.AddComponentParameter(25, "Auswahl", _klasseIndex);
        builder.AddComponentParameter(26, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKlasse));
        builder.CloseComponent();
        builder.OpenComponent<Katalogliste>(27);
        builder.AddComponentParameter(28, "Profil", Filterprofil);
        builder.AddComponentParameter(29, "Zeilen", _zeilen);
        builder.AddComponentParameter(30, "Filterstand", _filterstand);
        builder.AddComponentParameter(31, "Texte", Filtertexte);
        builder.AddComponentParameter(32, "Vergleichbar", false);
        builder.AddComponentParameter(33, "Gewaehlt", _gewaehlt);
        builder.AddComponentParameter(34, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
        builder.CloseComponent();
        builder.CloseElement();

        // Die Knopfleiste.
        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "epos-leiste");
        builder.OpenElement(37, "button");
        builder.AddAttribute(38, "type", "button");
        builder.AddAttribute(39, "class", "epos-knopf");
        builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
        builder.AddContent(41, NeuText);
        builder.CloseElement();
        // The sequence numbers stay fixed constants so that Blazor can match elements correctly
        // between renders.
        builder.AddMarkupContent(42, " ");
        builder.OpenElement(43, "button");
        builder.AddAttribute(44, "type", "button");
        builder.AddAttribute(45, "class", "epos-knopf");
        builder.AddAttribute(46, "disabled", !AuswahlDa);
        builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAendern));
        builder.AddContent(48, AendernText);
        builder.CloseElement();
        builder.AddMarkupContent(49, " ");
        builder.OpenElement(50, "button");
        builder.AddAttribute(51, "type", "button");
        builder.AddAttribute(52, "class", "epos-knopf");
        builder.AddAttribute(53, "disabled", !AuswahlDa);
        builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschen));
        builder.AddContent(55, LoeschenText);
        builder.CloseElement();
        // The filler pushes Close to the far end of the button bar.
        builder.AddMarkupContent(56, " <span class=\"epos-leiste-fueller\"></span> ");
        builder.OpenElement(57, "button");
        builder.AddAttribute(58, "type", "button");
        builder.AddAttribute(59, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen));
        builder.AddContent(61, SchliessenText);
        builder.CloseElement();
        builder.CloseElement();

        // Der Zeilendialog.
        RenderFragment zeilendialog = inhalt =>
        {
            // Sequence numbers inside the fragment start again at 0, because they only apply
            // within their own fragment.
            inhalt.OpenComponent<GesetzeskatalogZeileDialog>(0);
            inhalt.AddComponentParameter(1, "IstNeu", _zeileNeu);
            inhalt.AddComponentParameter(2, "Id", _zeileId);
            inhalt.AddComponentParameter(3, "Schluessel", _zeileSchluessel);
            inhalt.AddComponentParameter(4, "Klasse", _zeileKlasse);
            inhalt.AddComponentParameter(5, "JahrVon", _zeileJahr);
            inhalt.AddComponentParameter(6, "Wert", _zeileWert);
            inhalt.AddComponentParameter(7, "Einheit", _zeileEinheit);
            inhalt.AddComponentParameter(8, "Status", _zeileStatus);
            inhalt.AddComponentParameter(9, "Quelle", _zeileQuelle);
            inhalt.AddComponentParameter(10, "Klassen", Klassenvorrat);
            inhalt.AddComponentParameter(11, "Einheiten", Einheiten);
            inhalt.AddComponentParameter(12, "Statuswerte", Statuswerte);
            inhalt.AddComponentParameter(13, "Vorschlagsdaten", _vorschlagsdaten);
            inhalt.AddComponentParameter(14, "Pruefen",
                new Func<GesetzeskatalogZeileDialog.Zeilenwerte, Task<string>>(ZeilePruefen));
            inhalt.AddComponentParameter(15, "Geschlossen",
                EventCallback.Factory.Create<GesetzeskatalogZeileDialog.Zeilenwerte>(this, ZeileGeschlossen));
            inhalt.CloseComponent();
        };

        builder.OpenComponent<Ueberlagerung>(62);
        builder.AddComponentParameter(63, "Offen", _zeileOffen);
        builder.AddComponentParameter(64, "Titel", _zeileNeu ? TitelNeu : TitelAendern);
        // Closing the overlay from outside counts as cancel and goes through the same path as a
        // null answer.
        builder.AddComponentParameter(65, "Geschlossen", EventCallback.Factory.Create(this, () => ZeileGeschlossen(null)));
        builder.AddComponentParameter(66, "KindInhalt", zeilendialog);
        builder.CloseComponent();

        // Die Rückfrage zu einer neuen Zeile.
        builder.OpenComponent<Rueckfrage>(67);
        builder.AddComponentParameter(68, "Offen", _frageNeueZeileOffen);
        builder.AddComponentParameter(69, "Frage", _frageNeueZeile);
        builder.AddComponentParameter(70, "TitelText", TitelFrageNeueZeile);
        builder.AddComponentParameter(71, "MitAbbrechen", true);
        builder.AddComponentParameter(72, "JaText", JaText);
        builder.AddComponentParameter(73, "NeinText", NeinText);
        builder.AddComponentParameter(74, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(75, "Beantwortet", EventCallback.Factory.Create<bool?>(this, NeueZeileBeantwortet));
        builder.CloseComponent();

        // Die Rückfrage zum Löschen.
        builder.OpenComponent<Rueckfrage>(76);
        builder.AddComponentParameter(77, "Offen", _loeschfrageOffen);
        builder.AddComponentParameter(78, "Frage", _loeschfrage);
        builder.AddComponentParameter(79, "TitelText", TitelLoeschen);
        builder.AddComponentParameter(80, "VorgabeNein", true);
        builder.AddComponentParameter(81, "JaText", JaText);
        builder.AddComponentParameter(82, "NeinText", NeinText);
        builder.AddComponentParameter(83, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschfrageBeantwortet));
        builder.CloseComponent();

        builder.CloseElement();
    }

    #region KI-Anmeldung

    // Die Sicht beschreibt die Maske bleibend; sie wird beim ersten Zugriff aufgebaut.
    private KiMaskenanmeldung? _kiMaske;
    private GesetzeskatalogKiSicht? _kiSicht;

    private GesetzeskatalogKiSicht KiSicht()
    {
        // The view is built once and cached. Its delegates read the fields on every call, so they
        // always see the current state.
        return _kiSicht ??= new GesetzeskatalogKiSicht
        {
            KlasseLesen = () => GewaehlteKlasse,
            KlasseSetzen = wert => KlasseSetzenAsync(wert),
            KlassenEintraege = () => KiMaskenanmeldung.Eintraege(_klassen,
                z => z.Schluessel, z => z.Bezeichnung),
            ZeileLesen = () => _gewaehlt,
            ZeileSetzen = wert => _gewaehlt = wert ?? "",
            ZeilenEintraege = () => KiMaskenanmeldung.Eintraege(_zeilen,
                z => z.Schluessel, z => z.Bezeichner),
        };
    }

    /// <summary>
    /// Wählt die Klasse <paramref name="wert"/> und lädt ihre Zeilen wie der Griff eines
    /// Menschen.
    /// </summary>
    private async Task KlasseSetzenAsync(string wert)
    {
        for (var i = 0; i < _klassen.Count; i++)
        {
            // An unknown key changes nothing, and the old class stays selected.
            if (string.Equals(_klassen[i].Schluessel, wert, StringComparison.Ordinal))
            {
                // Goes through BeiKlasse so that the banner is cleared and the rows are reloaded,
                // just as for a click.
                await BeiKlasse(i);
                return;
            }
        }
    }

    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
    };

    public void Dispose()
    {
        // Releases the registration made in OnInitialized.
        _kiMaske?.Dispose();
    }

    #endregion

    // Beim ersten Bild liest der Dialog die Klassen und die gewaehlte Klasse ihre
    // Zeilen: das Bild kommt ohne die Daten auf, StateHasChanged rückt sie nach.
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // _ersterAufbau keeps the class loading to a single run, even if the first-render flag
        // shows up again.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }

        _ersterAufbau = false;
        await KlassenLaden();
        // Der Fokus geht auf die Wurzel, damit Escape greift.
        await _wurzel.FocusAsync(preventScroll: true);
        // Changes made inside OnAfterRenderAsync do not render on their own, so without this call
        // the loaded classes and rows would not appear.
        StateHasChanged();
    }

    /// <summary>
    /// Liest den Klassenvorrat und belegt das Auswahlfeld, mit der Vorwahl wenn sie
    /// unter den Klassen steht, sonst mit dem ersten Eintrag, und liest die Zeilen der
    /// gewaehlten Klasse. Fehlt der Abrufer, bleibt alles, wie es ist.
    /// </summary>
    public async Task KlassenLaden()
    {
        if (Klassen is null)
        {
            return;
        }

        // A null result from the class fetcher is treated as an empty list.
        _klassen = (await Klassen())?.ToList()
            ?? new List<(string Schluessel, string Bezeichnung)>();

        int? index = null;
        if (!string.IsNullOrEmpty(Vorwahl))
        {
            // The loop does not stop at the first hit, so if a key appears twice the last matching
            // class is selected.
            for (var i = 0; i < _klassen.Count; i++)
            {
                if (string.Equals(_klassen[i].Schluessel, Vorwahl, StringComparison.Ordinal))
                {
                    index = i;
                }
            }
        }

        // With no classes the index stays null. GewaehlteKlasse is then empty, and ZeilenLaden
        // shows an empty list without calling the row fetcher.
        _klasseIndex = index ?? (_klassen.Count > 0 ? 0 : (int?)null);
        await ZeilenLaden();
    }

    /// <summary>
    /// Liest die Zeilen der gewaehlten Klasse ein; steht die gewaehlte Zeile nicht mehr
    /// darunter, wird die Wahl geleert.
    /// </summary>
    public async Task ZeilenLaden()
    {
        var klasse = GewaehlteKlasse;
        // The row fetcher is called only when a class is chosen, and a null result counts as no
        // rows.
        _zeilen = klasse.Length > 0 && Zeilen is not null
            ? (await Zeilen(klasse))?.ToList() ?? new List<Katalogfilterzeile>()
            : new List<Katalogfilterzeile>();
        // The choice is checked against the freshly loaded rows. A key that no longer appears is
        // cleared, which also disables Change and Delete.
        if (Auswahl is null)
        {
            _gewaehlt = "";
        }
    }

    private async Task BeiKlasse(int? index)
    {
        _klasseIndex = index;
        // Changing the class clears an old banner, because it referred to the previous list.
        _meldung = "";
        await ZeilenLaden();
    }

    // Ein Zeilenklick wählt die Zeile und räumt die Meldung weg.
    private void BeiZeile(string schluessel)
    {
        _gewaehlt = schluessel ?? "";
        // Selecting a row also clears an old banner.
        _meldung = "";
    }

    private static string Spalte(Katalogfilterzeile zeile, string schluessel) => zeile.Text(schluessel);

    #region Neu, Ändern, Löschen

    private async Task BeiNeu()
    {
        // _alt is cleared so that a new row never goes into the earlier-year check.
        _meldung = "";
        _alt = null;

        _zeileNeu = true;
        _zeileId = 0;
        _zeileSchluessel = "";
        // A new row belongs to the class shown at that moment. If no class is chosen, that class
        // is empty.
        _zeileKlasse = GewaehlteKlasse;
        _zeileJahr = AktuellesJahr;
        _zeileWert = null;
        _zeileEinheit = "";
        // The suggestions are awaited before the dialog opens, so they are ready on its first
        // render. A null result falls back to Leer.
        _vorschlagsdaten = Vorschlagsdaten is null
            ? GesetzVorschlagsdaten.Leer
            : await Vorschlagsdaten() ?? GesetzVorschlagsdaten.Leer;
        // A new row starts with the status "GESICHERT".
        _zeileStatus = "GESICHERT";
        _zeileQuelle = "";

        _zeileOffen = true;
    }

    private void BeiAendern()
    {
        var zeile = Auswahl;
        if (zeile is null)
        {
            return;
        }

        _meldung = "";
        // The row as it was before editing, used for the year check and the wording of the
        // question.
        _alt = zeile;

        _zeileNeu = false;
        _zeileId = zeile.Id;
        _zeileSchluessel = zeile.Bezeichner;
        _zeileKlasse = GewaehlteKlasse;
        // The stored year is a number and is truncated to int. A missing year falls back to
        // AktuellesJahr, so the earlier-year question does not come up later for that row.
        _zeileJahr = (int)(zeile.Zahl("GESETZ_JAHRVON") ?? AktuellesJahr);
        _zeileWert = zeile.Zahl("GESETZ_WERT");
        _zeileEinheit = Spalte(zeile, "GESETZ_EINHEIT");
        _zeileStatus = Spalte(zeile, "GESETZ_STATUS");
        _zeileQuelle = Spalte(zeile, "QUELLE");

        _zeileOffen = true;
    }

    private async Task<string> ZeilePruefen(GesetzeskatalogZeileDialog.Zeilenwerte werte)
    {
        // Without a checker an empty text comes back, and the row dialog takes that as valid.
        return Pruefen is null
            ? ""
            : await Pruefen(werte, _zeileNeu ? 0 : _zeileId);
    }

    /// <summary>
    /// Die Antwort des Zeilendialogs: Abbrechen liegt als null vor und speichert
    /// nichts. Eine geänderte Zeile eines früheren Jahres fragt, ob sie als neue Zeile
    /// gelten soll; sonst wird gespeichert.
    /// </summary>
    private async Task ZeileGeschlossen(GesetzeskatalogZeileDialog.Zeilenwerte? werte)
    {
        // The row dialog closes before anything is saved, including on cancel.
        _zeileOffen = false;

        if (werte is null)
        {
            return;
        }

        if (_zeileNeu)
        {
            await Speichern(werte, true);
            return;
        }

        // Ändern: die Rückfrage kommt nur, wenn die geänderte Zeile aus einem Jahr vor
        // dem laufenden stammt.
        if (_alt is not null && AltJahr(_alt) < AktuellesJahr)
        {
            // The edited values are held until the question is answered, because the row dialog is
            // already closed.
            _bearbeitet = werte;
            // Placeholder {0} receives the row's key and {1} its start year.
            _frageNeueZeile = string.Format(CultureInfo.CurrentCulture,
                VorlageFrageNeueZeile, _alt.Bezeichner, AltJahr(_alt));
            _frageNeueZeileOffen = true;
            return;
        }

        await Speichern(werte, false);
    }

    /// <summary>
    /// Die Antwort der Rückfrage: ja legt die bearbeitete Zeile als neue Zeile an, nein
    /// ändert die bestehende Zeile. Abbrechen verwirft die bearbeitete Zeile.
    /// </summary>
    private async Task NeueZeileBeantwortet(bool? antwort)
    {
        _frageNeueZeileOffen = false;

        // Cancel throws away the edited values. The row dialog is already closed, so the input is
        // lost and nothing is saved.
        if (antwort is null)
        {
            _bearbeitet = null;
            return;
        }

        var werte = _bearbeitet;
        _bearbeitet = null;

        if (werte is null)
        {
            return;
        }

        // true saves the values as a new row, false changes the existing row.
        await Speichern(werte, antwort.Value);
    }

    /// <summary>
    /// Legt <paramref name="werte"/> nach <paramref name="neu"/> an oder ändert die
    /// offene Zeile; übernimmt die Klasse in das Auswahlfeld und wählt die Zeile.
    /// </summary>
    /// <param name="neu">
    /// true legt die Zeile neu an; false ändert die offene Zeile.
    /// </param>
    private async Task Speichern(GesetzeskatalogZeileDialog.Zeilenwerte werte, bool neu)
    {
        // Create passes Id = 0 so that answering "yes" to the earlier-year question adds a new row
        // instead of overwriting the edited one, whose values still carry its old Id. Change
        // passes the values unchanged, Id included.
        var ok = neu
            ? Anlegen is not null && await Anlegen(werte with { Id = 0 })
            : Aendern is not null && await Aendern(werte);

        if (!ok)
        {
            Melden(SpeicherfehlerText, WarnStufe.Warnung);
        }

        // Die Liste bleibt auf der gespeicherten Klasse.
        Vorwahl = werte.Klasse;
        // The banner text set by Melden survives this reload, because KlassenLaden does not clear
        // _meldung.
        await KlassenLaden();

        // The new row's Id is not returned, so the saved row is found again by key text and start
        // year. A row without a start year counts as year 0 here. If several rows match, the first
        // one wins. On failure the previous choice is kept, unless KlassenLaden has already
        // cleared it because the row is gone.
        _gewaehlt = ok
            ? _zeilen.FirstOrDefault(z => z.Bezeichner == werte.Schluessel
                && (int)(z.Zahl("GESETZ_JAHRVON") ?? 0) == werte.JahrVon)?.Schluessel ?? ""
            : _gewaehlt;

        // Like the delete path, the host hears about the change even when saving failed.
        Geaendert?.Invoke();
    }

    private void BeiLoeschen()
    {
        var zeile = Auswahl;
        if (zeile is null)
        {
            return;
        }

        _meldung = "";
        _loeschfrage = string.Format(CultureInfo.CurrentCulture,
            VorlageLoeschfrage, zeile.Bezeichner, AltJahr(zeile));
        _loeschfrageOffen = true;
    }

    /// <summary>
    /// Das Gültigkeitsjahr der übergebenen Zeile; fehlt es, gilt das aktuelle Jahr.
    /// </summary>
    private int AltJahr(Katalogfilterzeile zeile)
    {
        // Truncates the same way as BeiAendern, so a missing year never counts as earlier than the
        // current one.
        return (int)(zeile.Zahl("GESETZ_JAHRVON") ?? AktuellesJahr);
    }

    private async Task LoeschfrageBeantwortet(bool? antwort)
    {
        _loeschfrageOffen = false;

        // Both No and closing the question (null) leave the row in place. VorgabeNein makes No the
        // default.
        if (antwort != true)
        {
            return;
        }

        // The row is taken from the current choice when the answer arrives, not from the moment
        // the question was asked.
        var zeile = Auswahl;
        if (zeile is null || Loeschen is null)
        {
            return;
        }

        if (!await Loeschen(zeile.Id))
        {
            // Die Zeile wurde nicht freigegeben und bleibt stehen.
            Melden(SpeicherfehlerText, WarnStufe.Warnung);
        }

        // The list is reloaded even when the delete failed. If the row is gone, ZeilenLaden clears
        // the choice.
        await ZeilenLaden();
        // The host is told about the change in every case, even on failure.
        Geaendert?.Invoke();
    }

    /// <summary>
    /// Setzt die Meldung, die der Banner unter dem Hinweis zeigt.
    /// </summary>
    private void Melden(string text, WarnStufe stufe)
    {
        // A null text clears the banner instead of failing.
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    #endregion

    private Task BeiSchliessen() => Geschlossen.InvokeAsync(true);

    private Task Abbrechen() => Geschlossen.InvokeAsync(false);

    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape")
        {
            return Task.CompletedTask;
        }

        // Solange eine Rückfrage oder der Zeilendialog offen ist, schließt Escape den
        // Gesetzeskatalog nicht.
        if (_frageNeueZeileOffen || _loeschfrageOffen || _zeileOffen)
        {
            return Task.CompletedTask;
        }

        return Abbrechen();
    }
}
