/*
 * Holds the dialog's state, its text parameters and the steps that load and change that state.
 * OnInitialized creates the event callbacks once and registers a mask whose getters and setters go
 * through the same handlers as the UI. After the first render RegionenLaden fetches the list and
 * selects a row through Waehlen, and Waehlen loads that row's view through AnsichtLaden. Each
 * import input handler clears the import message. BeiSuchen builds an order from the inputs and
 * stores the preview under the input key taken before the await, so any later edit makes that
 * preview stale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Klimadaten;

/// <summary>
/// Zustand, Texte und Abläufe des Klimadatendialogs: Laden der Regionen und der Ansicht des
/// gewählten Satzes, Vergleich, die Eingaben des Imports und die Vorschau („Region ermitteln“).
/// </summary>
public partial class KlimadatenDialog : ComponentBase, IDisposable
{
    // ---- Zustand ----

    private readonly Zeilenauswahl _auswahl = new Zeilenauswahl();
    /// <summary>
    /// Keeps the lock question open between BeiSchloss and BeiSchlossAntwort, and tells per row
    /// whether the lock is open.
    /// </summary>
    private readonly Schlossumschaltung _schloss = new Schlossumschaltung();
    private readonly Stammblatttexte _blatttexte = new Stammblatttexte { NurLesen = Resource.ADM_SB_NUR_LESEN_OHNE_KOPIE };
    /// <summary>
    /// Starts empty and is only ever replaced as a whole by RegionenLaden, never changed in place.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _regionen = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Ordinal set of the keys of protected rows, rebuilt on every load; LoeschSperrgrund blocks
    /// deleting only when every target is in it.
    /// </summary>
    private HashSet<string> _geschuetzt = new HashSet<string>(StringComparer.Ordinal);
    /// <summary>
    /// An empty string means no record is selected; the view loader, the key figures and the title
    /// all test its length.
    /// </summary>
    private string _gewaehlt = "";
    private string _status = "";
    private string _meldung = "";
    private string _importMeldung = "";
    private string _importKennung = "";
    private string _importKennungText = "";
    /// <summary>
    /// Cleared wherever the import message is reset on opening, closing, changing the source or
    /// searching.
    /// </summary>
    private string _importSperrzeile = "";
    private string _fortschrittText = "";
    private string _sommerklima = "";
    private string _sommerklimaHerkunft = "";
    /// <summary>
    /// GrossModell maps "SONNENWINKEL" and "WEITERE" to their models; this default and any other
    /// tab value show the temperature model.
    /// </summary>
    private string _reiter = "TEMPERATUR";
    private IReadOnlyList<KlimaReihenwerte> _reihenbestand = Array.Empty<KlimaReihenwerte>();
    /// <summary>
    /// Holds the default list itself, while the preview choice below is copied into a new list, so
    /// edits to that copy leave the default untouched.
    /// </summary>
    private IReadOnlyList<string> _jahrWahl = KlimaReihenkatalog.VORGABE_JAHRESVERLAUF;
    private List<string> _vorschauWahl = new List<string>(KlimaReihenkatalog.VORGABE_VORSCHAU);
    /// <summary>
    /// Delete and reload targets and their question texts are kept together so a confirmation acts
    /// on the rows it asked about.
    /// </summary>
    private List<string> _loeschziele = new List<string>();
    private string _loeschfrage = "";
    private IReadOnlyList<string>? _nachladeziele;
    private string _nachladefrage = "";
    private string _ortsname = "";
    private string _suchort = "";
    private string _bezeichnung = "";
    private string _tryStandort = "";
    private string _tryPfad = "";
    private string _exportPfad = "";
    private string _epwPfad = "";
    private string _tryPaketPfad = "";
    /// <summary>
    /// Nullable year: the input key turns null into 2015, while AuftragBauen turns it into
    /// TRY_JAHR_VORGABE.
    /// </summary>
    private int? _tryJahr = KlimaImportAuftrag.TRY_JAHR_VORGABE;
    /// <summary>
    /// Empty means no preview key; VorschauPasst needs a non-empty key that equals the current
    /// input key.
    /// </summary>
    private string _vorschauSchluessel = "";
    /// <summary>
    /// Names of the input fields that report an invalid value; while any name is present, both
    /// search and import stay disabled.
    /// </summary>
    private readonly HashSet<string> _fehlerFelder = new HashSet<string>(StringComparer.Ordinal);

    // ---- Texte ----

    [Parameter] public Katalogfiltertexte Texte { get; set; } = new Katalogfiltertexte();
    /// <summary>
    /// Every display text is a parameter with a resource default, so a host can replace any single
    /// text without touching the others.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = Resource.KLIMA_TITEL;
    /// <summary>Der Schlüssel des Hilfeknopfs.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Klimadaten.btn_Help";
    [Parameter] public string ImportOeffnenText { get; set; } = Resource.ADM_BTN_IMPORT;
    [Parameter] public string BeendenText { get; set; } = Resource.KLIMA_BTN_BEENDEN;
    [Parameter] public string ImportTitelText { get; set; } = Resource.KLIMA_IMPORT_TITEL;
    [Parameter] public string ImportText { get; set; } = Resource.KLIMA_BTN_IMPORT;
    [Parameter] public string LoeschenText { get; set; } = Resource.KLIMA_BTN_LOESCHEN;
    [Parameter] public string TitelLoeschenText { get; set; } = Resource.KLIMA_FRAGE_LOESCHEN_TITEL;
    [Parameter] public string VorlageLoeschfrage { get; set; } = Resource.KLIMA_FRAGE_LOESCHEN;
    [Parameter] public string AuswaehlenText { get; set; } = Resource.KLIMA_MSG_AUSWAEHLEN;
    [Parameter] public string ReadOnlyText { get; set; } = Resource.KLIMA_MSG_READONLY;
    [Parameter] public string JaText { get; set; } = Resource.ALLG_BTN_JA;
    [Parameter] public string NeinText { get; set; } = Resource.ALLG_BTN_NEIN;
    [Parameter] public string AbbrechenText { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
    [Parameter] public string GruppeJahresverlaufText { get; set; } = Resource.ADM_SB_JAHRESVERLAUF;
    [Parameter] public string GrossText { get; set; } = Resource.ADM_SB_GROSS;
    [Parameter] public string GruppeHerkunftText { get; set; } = Resource.ADM_SB_HERKUNFT;
    [Parameter] public string GruppeSommerklimaText { get; set; } = Resource.SKR_GRUPPE;
    [Parameter] public string SommerklimaKarteText { get; set; } = Resource.SKR_KARTE;
    [Parameter] public string ReiterTemperaturText { get; set; } = Resource.KLIMA_REITER_TEMPERATUR;
    [Parameter] public string ReiterSonnenwinkelText { get; set; } = Resource.KLIMA_REITER_SONNENWINKEL;
    [Parameter] public string ReiterWeitereText { get; set; } = Resource.KLIMA_RW_REITER;
    [Parameter] public string DiagrammTemperaturText { get; set; } = Resource.KLIMA_DIA_TEMPERATUR;
    [Parameter] public string DiagrammSonnenwinkelText { get; set; } = Resource.KLIMA_DIA_SONNENWINKEL;
    [Parameter] public string DiagrammReihenText { get; set; } = Resource.KLIMA_RW_DIA_BEZEICHNUNG;
    /// <summary>Die Einheit der Temperaturen (Kennzahlen und Diagramm).</summary>
    [Parameter] public string EinheitTemperaturText { get; set; } = "°C";
    /// <summary>Die Einheit der Winkel (Koordinaten und Sonnenwinkel).</summary>
    [Parameter] public string EinheitWinkelText { get; set; } = "°";
    [Parameter] public string KeineDatenText { get; set; } = Resource.KLIMA_MSG_KEINE_DATEN;
    [Parameter] public string KennzahlMittelText { get; set; } = Resource.KLIMA_KZ_MITTEL;
    [Parameter] public string KennzahlTiefstText { get; set; } = Resource.KLIMA_KZ_TIEFST;
    [Parameter] public string KennzahlHoechstText { get; set; } = Resource.KLIMA_KZ_HOECHST;
    [Parameter] public string LabelDetails { get; set; } = Resource.KLIMA_LBL_DETAILS;
    [Parameter] public string SpalteRegionText { get; set; } = Resource.KLIMA_SP_REGION;
    [Parameter] public string SpalteQuelleText { get; set; } = Resource.KLIMA_SP_QUELLE;
    [Parameter] public string SpalteStandortText { get; set; } = Resource.KLIMA_SP_STANDORT;
    [Parameter] public string SpalteLongitudeText { get; set; } = Resource.KLIMA_SP_LONGITUDE;
    [Parameter] public string SpalteLatitudeText { get; set; } = Resource.KLIMA_SP_LATITUDE;
    [Parameter] public string SpalteImportdatumText { get; set; } = Resource.KLIMA_SP_IMPORTDATUM;
    [Parameter] public string KopfText { get; set; } = Resource.KLIMA_LBL_IMPORT_KOPF;
    [Parameter] public string GruppeQuelleText { get; set; } = Resource.KLIMA_QUELLE;
    [Parameter] public string GruppeStandortText { get; set; } = Resource.KLIMA_GRP_STANDORT;
    [Parameter] public string QuellePvgisText { get; set; } = Resource.KLIMA_QUELLE_PVGIS;
    [Parameter] public string QuelleTryDateiText { get; set; } = Resource.KLIMA_QUELLE_TRY_DATEI;
    [Parameter] public string QuelleTryRegionalText { get; set; } = Resource.KLIMA_QUELLE_TRY_REGIONAL;
    [Parameter] public string QuelleExportDateiText { get; set; } = Resource.KLIMA_QUELLE_EXPORT_DATEI;
    [Parameter] public string QuelleEpwDateiText { get; set; } = Resource.KLIMA_QUELLE_EPW_DATEI;
    [Parameter] public string PvgisKeineAbdeckungText { get; set; } = Resource.KLIMA_PVGIS_KEINE_ABDECKUNG;
    [Parameter] public string EpwLadenText { get; set; } = Resource.KLIMA_EPW_LADEN;
    [Parameter] public string LabelTryDateiText { get; set; } = Resource.KLIMA_TRY_DATEI;
    [Parameter] public string TryDateiFilter { get; set; } = Resource.KLIMA_TRY_DATEI_FILTER;
    [Parameter] public string LabelExportDateiText { get; set; } = Resource.KLIMA_EXPORT_DATEI;
    [Parameter] public string ExportDateiFilter { get; set; } = Resource.KLIMA_EXPORT_DATEI_FILTER;
    [Parameter] public string LabelEpwDateiText { get; set; } = Resource.KLIMA_EPW_DATEI;
    [Parameter] public string EpwDateiFilter { get; set; } = Resource.KLIMA_EPW_DATEI_FILTER;
    [Parameter] public string LabelTryJahrText { get; set; } = Resource.KLIMA_TRY_JAHR;
    [Parameter] public string LabelTrySzenarioText { get; set; } = Resource.KLIMA_TRY_SZENARIO;
    [Parameter] public string LabelTryPaketText { get; set; } = Resource.KLIMA_TRY_PAKET;
    [Parameter] public string TryPaketFilter { get; set; } = Resource.KLIMA_TRY_PAKET_FILTER;
    [Parameter] public string WaehlenText { get; set; } = Resource.KLIMA_TRY_BTN_WAEHLEN;
    [Parameter] public string SzMittelText { get; set; } = Resource.KLIMA_TRY_SZ_MITTEL;
    [Parameter] public string SzSommerwarmText { get; set; } = Resource.KLIMA_TRY_SZ_SOMMERWARM;
    [Parameter] public string SzWinterkaltText { get; set; } = Resource.KLIMA_TRY_SZ_WINTERKALT;
    [Parameter] public string LabelOrtText { get; set; } = Resource.KLIMA_LBL_ORT;
    [Parameter] public string OderText { get; set; } = Resource.KLIMA_LBL_ODER;
    [Parameter] public string LabelHoeheText { get; set; } = Resource.KLIMA_LBL_HOEHE;
    [Parameter] public string FeldHoeheText { get; set; } = Resource.KLIMA_FELD_HOEHE;
    [Parameter] public string LabelLongitudeText { get; set; } = Resource.KLIMA_LBL_LONGITUDE;
    [Parameter] public string FeldLongitudeText { get; set; } = Resource.KLIMA_FELD_LONGITUDE;
    [Parameter] public string LabelLatitudeText { get; set; } = Resource.KLIMA_LBL_LATITUDE;
    [Parameter] public string FeldLatitudeText { get; set; } = Resource.KLIMA_FELD_LATITUDE;
    [Parameter] public string LabelBezeichnungText { get; set; } = Resource.KLIMA_LBL_BEZEICHNUNG;
    [Parameter] public string FeldherkunftText { get; set; } = Resource.KLIMA_VK_FELDHERKUNFT;
    [Parameter] public string RegionErmittelnText { get; set; } = Resource.KLIMA_TRY_BTN_REGION;
    [Parameter] public string RegionLaeuftText { get; set; } = Resource.KLIMA_TRY_VORSCHAU_LAEUFT;
    [Parameter] public string SuchhinweisText { get; set; } = Resource.KLIMA_VK_SUCHHINWEIS;
    [Parameter] public string ErstSuchenText { get; set; } = Resource.KLIMA_VK_ERST_SUCHEN;
    [Parameter] public string NichtImportierbarText { get; set; } = Resource.KLIMA_VK_NICHT_IMPORTIERBAR;
    [Parameter] public string EingabenPruefenText { get; set; } = Resource.KLIMA_MSG_EINGABEN_PRUEFEN;
    [Parameter] public string VerfallenText { get; set; } = Resource.KLIMA_VK_VERFALLEN;
    [Parameter] public string VorschauTitelText { get; set; } = Resource.KLIMA_VK_TITEL;
    [Parameter] public string GefundenText { get; set; } = Resource.KLIMA_VK_GEFUNDEN;
    [Parameter] public string NichtImPaketText { get; set; } = Resource.KLIMA_VK_NICHT_IM_PAKET;
    [Parameter] public string VorhandenText { get; set; } = Resource.KLIMA_VK_VORHANDEN;
    [Parameter] public string AusfuehrungDateiText { get; set; } = Resource.KLIMA_VK_AUSFUEHRUNG_DATEI;
    [Parameter] public string AusfuehrungPvgisText { get; set; } = Resource.KLIMA_VK_AUSFUEHRUNG_PVGIS;
    [Parameter] public string AusfuehrungTryText { get; set; } = Resource.KLIMA_VK_AUSFUEHRUNG_TRY;
    [Parameter] public string StandortText { get; set; } = Resource.KLIMA_VK_STANDORT;
    [Parameter] public string OrtText { get; set; } = Resource.KLIMA_VK_ORT;
    [Parameter] public string KoordinateText { get; set; } = Resource.KLIMA_VK_KOORDINATE;
    [Parameter] public string HoeheText { get; set; } = Resource.KLIMA_VK_HOEHE;
    [Parameter] public string NameText { get; set; } = Resource.KLIMA_VK_NAME;
    [Parameter] public string EntfernungText { get; set; } = Resource.KLIMA_VK_ENTFERNUNG;
    [Parameter] public string HoehenunterschiedText { get; set; } = Resource.KLIMA_VK_HOEHENUNTERSCHIED;
    [Parameter] public string BezugStationText { get; set; } = Resource.KLIMA_VK_BEZUG_STATION;
    [Parameter] public string BezugDateiText { get; set; } = Resource.KLIMA_VK_BEZUG_DATEI;
    [Parameter] public string BezugPvgisText { get; set; } = Resource.KLIMA_VK_BEZUG_PVGIS;
    [Parameter] public string UnbekanntText { get; set; } = Resource.KLIMA_VK_UNBEKANNT;
    [Parameter] public string KzMittelText { get; set; } = Resource.KLIMA_VK_KZ_MITTEL;
    [Parameter] public string KzMinMaxText { get; set; } = Resource.KLIMA_VK_KZ_MINMAX;
    [Parameter] public string KzGlobalText { get; set; } = Resource.KLIMA_VK_KZ_GLOBAL;
    [Parameter] public string KzGradtagText { get; set; } = Resource.KLIMA_VK_KZ_GRADTAG;
    [Parameter] public string KzHeiztageText { get; set; } = Resource.KLIMA_VK_KZ_HEIZTAGE;
    [Parameter] public string BildBezeichnungText { get; set; } = Resource.KLIMA_VK_BILD_BEZEICHNUNG;
    [Parameter] public string BestandText { get; set; } = Resource.KLIMA_VK_BESTAND;
    [Parameter] public string GespeichertText { get; set; } = Resource.KLIMA_VK_GESPEICHERT;
    [Parameter] public string NichtGespeichertText { get; set; } = Resource.KLIMA_VK_NICHT_GESPEICHERT;
    [Parameter] public string GefuehrtText { get; set; } = Resource.KLIMA_VK_GEFUEHRT;
    [Parameter] public string GerechnetText { get; set; } = Resource.KLIMA_VK_GERECHNET;
    [Parameter] public string FehltText { get; set; } = Resource.KLIMA_VK_FEHLT;
    [Parameter] public string WahlVorschauText { get; set; } = Resource.KLIMA_RW_WAHL_VORSCHAU;
    [Parameter] public string KopfVorschauText { get; set; } = Resource.KLIMA_RW_KOPF_VORSCHAU;
    [Parameter] public string HinweisVorschauText { get; set; } = Resource.KLIMA_RW_HINWEIS_VORSCHAU;
    [Parameter] public string WahlJahrText { get; set; } = Resource.KLIMA_RW_WAHL_JAHR;
    [Parameter] public string KopfJahrText { get; set; } = Resource.KLIMA_RW_KOPF_JAHR;
    [Parameter] public string HinweisJahrText { get; set; } = Resource.KLIMA_RW_HINWEIS_JAHR;
    [Parameter] public string GleicheEinheitText { get; set; } = Resource.KLIMA_RW_GLEICHE_EINHEIT;
    [Parameter] public string RohwertMarkeText { get; set; } = Resource.KLIMA_RW_ROHWERT_MARKE;

    // ---- Lebenslauf ----

    protected override void OnInitialized()
    {
        // The callbacks are created once, so the action bar and the sheet see the same instances
        // on every render.
        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _loeschenWeg = EventCallback.Factory.Create(this, BeiLoeschen);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _exportWeg = EventCallback.Factory.Create(this, ExportOeffnen);
        _nachladenWeg = EventCallback.Factory.Create(this, BeiNachladen);
        // Opens the selection sheet; BlattOeffnenWeg hands out an empty callback while the sheet
        // is open, so a second open is ignored.
        _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
        _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);

        // The view's setters go through the UI handlers, so their side effects match: the
        // coordinate setters call KoordinateVonHand, the name setter drops the search-filled flag,
        // and year, paths and source clear the import message. Height and scenario are written
        // directly.
        _kiSicht = new KlimadatenKiSicht
        {
            QuelleLesen = () => _quelle,
            QuelleSetzen = q => BeiQuelle((int)q),
            OrtsnameLesen = () => _ortsname,
            OrtsnameSetzen = OrtsnameAendern,
            LaengengradLesen = () => _longitude,
            LaengengradSetzen = w => { _longitude = w; KoordinateVonHand(); },
            BreitengradLesen = () => _latitude,
            BreitengradSetzen = w => { _latitude = w; KoordinateVonHand(); },
            HoeheLesen = () => _hoehe,
            HoeheSetzen = w => _hoehe = w,
            BezeichnungLesen = () => _bezeichnung,
            BezeichnungSetzen = t => { _bezeichnung = t; _bezeichnungAusSuche = false; },
            JahrLesen = () => _tryJahr,
            JahrSetzen = BeiTryJahr,
            SzenarioLesen = () => _szenario,
            SzenarioSetzen = s => _szenario = s,
            TryDateiLesen = () => _tryPfad,
            TryDateiSetzen = BeiTryPfad,
            TryPaketLesen = () => _tryPaketPfad,
            TryPaketSetzen = BeiTryPaket,
        };
        // Registers the mask under "Form_Klimadaten". Auffrischen re-renders through InvokeAsync,
        // so a change made outside the render context still reaches the screen. The three lists
        // turn the (int, text) entries back into their typed values. Dispose releases the
        // registration.
        _kiMaske = KiMaskenanmeldung.Fuer<KlimadatenKiSicht>("Form_Klimadaten", () => _kiSicht,
            new KiMaskenhaken { Auffrischen = () => InvokeAsync(StateHasChanged) },
            ("quelle", () => KiMaskenanmeldung.Eintraege(Quelleneintraege, e => (KlimaQuelle)e.Item1, e => e.Item2)),
            ("jahr", () => KiMaskenanmeldung.Eintraege(Jahreseintraege, e => e.Item1, e => e.Item2)),
            ("szenario", () => KiMaskenanmeldung.Eintraege(Szenarioeintraege, e => (TrySzenario)e.Item1, e => e.Item2)));
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The regions are loaded once after the first render, because the focus call needs the
        // captured root element; the explicit render shows what was loaded.
        if (!firstRender) return;
        await RegionenLaden();
        // The argument is preventScroll, so the root element takes focus without scrolling the
        // page.
        await _wurzel.FocusAsync(true);
        // Needed because a change made in OnAfterRenderAsync does not trigger a render by itself.
        StateHasChanged();
    }

    // ---- Regionen, Ansicht und Vergleich ----

    /// <summary>
    /// Lädt die Regionen neu: Schutz, Auswahl und Vergleich folgen der frischen Liste; die gewählte
    /// Region bleibt, solange es sie gibt, sonst rückt die erste nach.
    /// </summary>
    private async Task RegionenLaden()
    {
        // A missing delegate or a null result both give an empty list, so nothing below has to
        // check for null.
        _regionen = Regionen is null ? Array.Empty<Katalogfilterzeile>() : await Regionen() ?? Array.Empty<Katalogfilterzeile>();
        // Rows without a key count as the empty key, both here and in the selection matching
        // below.
        _geschuetzt = new HashSet<string>(_regionen.Where(z => z.Geschuetzt).Select(z => z.Schluessel ?? ""), StringComparer.Ordinal);
        // Matches the ticked rows against the keys that still exist after the reload.
        _auswahl.Abgleichen(_regionen.Select(z => z.Schluessel ?? ""));
        // An active comparison is rebuilt from the fresh rows; otherwise any old comparison rows
        // are dropped.
        if (_auswahl.Vergleich) VergleichBauen();
        else _vergleichszeilen = null;
        // Keeps the current key if it is still listed, else takes the first row, else none.
        // Example: "B" selected, "B" deleted, the list now [A, C] gives A; an empty list gives "".
        string ziel = _regionen.Any(z => z.Schluessel == _gewaehlt) ? _gewaehlt
            : _regionen.Count > 0 ? _regionen[0].Schluessel ?? "" : "";
        // Waehlen also loads the view, so a reload always ends with the sheet matching the chosen
        // row.
        await Waehlen(ziel);
    }

    private Task BeiZeile(string schluessel)
    {
        // A change of row takes the message of the old row with it.
        _meldung = "";
        // A null key becomes the empty key, which clears the focus and leaves the view empty.
        return Waehlen(schluessel ?? "");
    }

    private async Task Waehlen(string schluessel)
    {
        _gewaehlt = schluessel;
        // Null when the key is empty or not in the list; the origin values and the summer climate
        // picker then have nothing to act on.
        _fokuszeile = _regionen.FirstOrDefault(z => z.Schluessel == _gewaehlt);
        // True only for a protected row; together with the lock state this decides
        // SommerklimaGesperrt and the sheet's subtitle.
        _auslieferung = _fokuszeile?.Geschuetzt ?? false;
        await AnsichtLaden();
    }

    /// <summary>
    /// Liest die Ansicht des gewählten Satzes: Diagramme, Kennzahlen, Reihenbestand und Sommerklima.
    /// Ohne Wahl oder ohne Ansteuerung bleibt das Blatt leer.
    /// </summary>
    private async Task AnsichtLaden()
    {
        // Copied before the await so the result can be matched against the selection that is
        // current once it arrives.
        string gewaehlt = _gewaehlt;
        // The previous record's view is cleared before the await, so it never shows under the new
        // name while loading.
        AnsichtLeeren();
        // Returns after clearing, so with no selection or no view delegate the sheet shows
        // nothing, not the previous record.
        if (gewaehlt.Length == 0 || Ansicht is null) return;
        Regionsansicht ansicht = await Ansicht(gewaehlt);
        // A different row chosen during the await has its own load; this result is dropped.
        if (ansicht is null || gewaehlt != _gewaehlt) return;
        _modellTemperatur = ansicht.ModellTemperatur;
        _modellSonnenwinkel = ansicht.ModellSonnenwinkel;
        _jahresmittel = ansicht.Jahresmittel;
        _tiefstwert = ansicht.Tiefstwert;
        _hoechstwert = ansicht.Hoechstwert;
        _breite = ansicht.Latitude;
        _laenge = ansicht.Longitude;
        // The init-only properties can be left unset, so each is replaced with an empty value when
        // null.
        _reihenbestand = ansicht.Reihenbestand ?? Array.Empty<KlimaReihenwerte>();
        _sommerklima = ansicht.Sommerklimaregion ?? "";
        _sommerklimaHerkunft = ansicht.SommerklimaHerkunft ?? "";
        // A message from the view is shown as a hint; it does not stop the loaded values from
        // being used.
        if (!string.IsNullOrEmpty(ansicht.Meldung)) Melden(ansicht.Meldung, WarnStufe.Hinweis);
        // Runs only after a successful, still-current load, against the series set just stored.
        JahrWahlPruefen();
    }

    private void AnsichtLeeren()
    {
        _modellTemperatur = null;
        _modellSonnenwinkel = null;
        // The series model is cleared here too, although AnsichtLaden does not set it.
        _modellReihen = null;
        // Key figures and coordinates become null, which Grad and MitEinheit show as a dash.
        _jahresmittel = _tiefstwert = _hoechstwert = null;
        _breite = _laenge = null;
        _reihenbestand = Array.Empty<KlimaReihenwerte>();
        _sommerklima = "";
        _sommerklimaHerkunft = "";
    }

    /// <summary>Der Vergleich der angehakten Regionen über die Spalten der Liste.</summary>
    private void VergleichBauen()
    {
        var gewaehlte = _auswahl.Gewaehlte;
        // The column heads keep every ticked key, so their count can exceed the number of built
        // rows.
        _vergleichskoepfe = gewaehlte;
        // Ticked keys whose row has gone are skipped; the heads still list every ticked key.
        var zeilen = gewaehlte
            .Select(s => _regionen.FirstOrDefault(z => z.Schluessel == s))
            .OfType<Katalogfilterzeile>()
            .ToList();
        // Builds the rows over the same column profile the list uses.
        _vergleichszeilen = Vergleichsbau.AusSpalten(Filterprofil, zeilen);
    }

    // ---- Farben ----

    private bool FarbwahlMoeglich => FarbeSetzen != null;

    private async Task FarbeUebernehmen((Farbrolle Rolle, Farbe Farbe) wahl)
    {
        // Without a colour delegate choosing a colour does nothing; FarbwahlMoeglich hides the
        // choice in that case.
        if (FarbeSetzen is null) return;
        await FarbeSetzen(wahl.Rolle, wahl.Farbe);
    }

    private async Task FarbeVerwerfen(Farbrolle rolle)
    {
        // Resetting is likewise a no-op when no reset delegate is wired.
        if (FarbeZuruecksetzen is null) return;
        await FarbeZuruecksetzen(rolle);
    }

    // ---- Import: Öffnen, Eingaben, Meldungen ----

    private void ImportOeffnen()
    {
        // Opening is refused without an import delegate; otherwise old messages are cleared so the
        // area starts clean.
        if (Importieren is null) return;
        _meldung = "";
        _importMeldung = "";
        _importSperrzeile = "";
        _importOffen = true;
    }

    /// <summary>Solange eingelesen wird, bleibt der Import offen; die Eingaben bleiben stehen, die
    /// Fehlerstände der Felder gehen mit ihnen, die beim Öffnen aus den gültigen Werten neu entstehen.</summary>
    private void ImportSchliessen()
    {
        // While an import runs the area cannot close. Otherwise the inputs are kept for the next
        // opening and only the messages and field errors go.
        if (_laeuft) return;
        _importOffen = false;
        _importMeldung = "";
        _importSperrzeile = "";
        // Per the summary, the field errors come back from the valid values when the area is
        // opened again.
        _fehlerFelder.Clear();
    }

    /// <summary>
    /// Eine Meldung im Importbereich; die Kennung gilt nur, solange genau diese Meldung steht.
    /// </summary>
    private void ImportMelden(string text, WarnStufe stufe, string kennung)
    {
        // The identifier is stored together with the exact text. Example: a report with identifier
        // K is shown, then a path is changed and the message becomes "", so Importkennung returns
        // "" although K is still stored.
        _importMeldung = text ?? "";
        _importMeldungStufe = stufe;
        _importKennung = kennung ?? "";
        _importKennungText = _importMeldung;
    }

    /// <summary>
    /// A null choice from the list leaves the source unchanged.
    /// </summary>
    private void BeiQuelle(int? wert)
    {
        if (wert is null) return;
        _quelle = (KlimaQuelle)wert.Value;
        // A new source makes the old message and block line irrelevant; the preview goes stale on
        // its own because the source is part of the input key.
        _importMeldung = "";
        _importSperrzeile = "";
    }

    /// <summary>
    /// Each input handler clears the import message, which also hides its identifier; null becomes
    /// "" so the Trim calls in the key and the order cannot fail.
    /// </summary>
    private void BeiTryPfad(string pfad) { _tryPfad = pfad ?? ""; _importMeldung = ""; }
    private void BeiExportPfad(string pfad) { _exportPfad = pfad ?? ""; _importMeldung = ""; }
    private void BeiEpwPfad(string pfad) { _epwPfad = pfad ?? ""; _importMeldung = ""; }
    private void BeiTryPaket(string pfad) { _tryPaketPfad = pfad ?? ""; _importMeldung = ""; }
    private void BeiTryJahr(int? jahr) { _tryJahr = jahr; _importMeldung = ""; }

    private void BeiSzenario(int? wert)
    {
        // No choice is stored as Unveraendert; AuftragBauen sends Mittel in that case, while the
        // input key uses the stored value as it is.
        _szenario = wert is null ? TrySzenario.Unveraendert : (TrySzenario)wert.Value;
        _importMeldung = "";
    }

    /// <summary>
    /// A change event with no value counts as an empty name.
    /// </summary>
    private void BeiOrtsname(ChangeEventArgs e) => OrtsnameAendern(e.Value?.ToString() ?? "");

    /// <summary>
    /// Ein neuer Ortsname. Felder, die eine Suche zu einem anderen Ort gefüllt hat, gelten nicht mehr
    /// und werden geleert; von Hand eingetragene Koordinaten bleiben.
    /// </summary>
    private void OrtsnameAendern(string ortsname)
    {
        _ortsname = ortsname ?? "";
        _importMeldung = "";
        // Fields are kept when they were not filled by a search, or when the trimmed name still
        // equals the searched one. Example: search for "Ulm", then type "Ulm " and the fields
        // stay; type "Ulmen" and they are cleared.
        if (!_felderAusSuche || string.Equals(_ortsname.Trim(), _suchort, StringComparison.Ordinal)) return;
        // Hand-entered coordinates never reach this line, because KoordinateVonHand resets the
        // search flag and the check above returns.
        _longitude = null;
        _latitude = null;
        // Only a name the search filled is cleared; a name typed by hand stays.
        if (_bezeichnungAusSuche)
        {
            _bezeichnung = "";
            _bezeichnungAusSuche = false;
        }
        _felderAusSuche = false;
        // With the origin reset, the own coordinates no longer win over the place name in the
        // input key.
        _koordinatenherkunft = Koordinatenherkunft.Keine;
        _treffer = null;
        _tryStandort = "";
    }

    /// <summary>Ein Eingabefeld meldet, ob sein Wert gilt; solange eines ungültig ist, ruhen Suche und Import.</summary>
    private void BeiFehler((string Feld, bool Fehler) zustand)
    {
        // A field reporting an error is added, one reporting a valid value is removed; a repeated
        // report changes nothing because it is a set.
        if (zustand.Fehler) _fehlerFelder.Add(zustand.Feld ?? "");
        else _fehlerFelder.Remove(zustand.Feld ?? "");
    }

    /// <summary>Die Orte der vorhandenen Regionen als Vorschläge, jeder einmal und sortiert.</summary>
    private IEnumerable<string> Ortsvorschlaege => _regionen
        .Select(z => z.Text("STANDORT").Trim())
        .Where(s => s.Length > 0)
        .Distinct(StringComparer.CurrentCultureIgnoreCase)
        .OrderBy(s => s, StringComparer.CurrentCultureIgnoreCase);

    /// <summary>
    /// Liegen die Koordinaten weiter als <see cref="KlimaOrtsabgleich.GRENZE_KM"/> vom gefundenen Ort,
    /// der Hinweis darauf; sonst leer.
    /// </summary>
    private string OrtsabstandHinweis
    {
        get
        {
            // Without a geocoding hit there is no place to compare with, so no hint.
            if (_treffer is not { } treffer) return "";
            // A null distance gives an empty hint; only a number is formatted into the text.
            double? km = KlimaOrtsabgleich.Abweichung(_latitude, _longitude, treffer.Breite, treffer.Laenge);
            // "N0" shows whole kilometres with the current culture's group separators, for example
            // 1234.6 as "1,235" in English.
            return km is double abstand
                ? string.Format(CultureInfo.CurrentCulture, Resource.KLIMA_ORT_ABSTAND_HINWEIS, treffer.Anzeige,
                    abstand.ToString("N0", CultureInfo.CurrentCulture))
                : "";
        }
    }

    /// <summary>Von Hand eingetragene Koordinaten gelten vor einem ebenfalls stehenden Ortsnamen.</summary>
    private string HandkoordinatenHinweis =>
        _koordinatenherkunft == Koordinatenherkunft.Hand && EigeneKoordinatenGelten && _ortsname.Trim().Length > 0
            ? Resource.KLIMA_KOORD_VON_HAND
            : "";

    /// <summary>Die Kennungen, mit denen PVGIS einen Standort ohne Daten ablehnt.</summary>
    private static readonly string[] PVGIS_OHNE_DATEN =
    {
        nameof(Resource.KLIMA_PVGIS_UEBER_MEER),
        nameof(Resource.KLIMA_PVGIS_HOHE_BREITE),
        nameof(Resource.KLIMA_PVGIS_AUSSERHALB),
    };

    /// <summary>
    /// Hat PVGIS den Standort abgelehnt, weil es dort keine Daten führt? Dann wird der Weg über eine
    /// EPW-Datei angeboten.
    /// </summary>
    private bool PvgisOhneAbdeckung =>
        _quelle == KlimaQuelle.Pvgis
        && (PVGIS_OHNE_DATEN.Contains(Importkennung)
            || VorschauPasst && _vorschau is { Erfolgreich: false } v && PVGIS_OHNE_DATEN.Contains(v.Kennung));

    private void ZurEpwQuelle()
    {
        // No source switch while an import runs.
        if (_laeuft) return;
        // Going through BeiQuelle clears the message, and the source change makes the current
        // preview stale.
        BeiQuelle((int)KlimaQuelle.EpwDatei);
    }

    // ---- Vorschau ----

    /// <summary>Steht der Fehler der Vorschau schon im Banner des Imports?</summary>
    private bool VorschauFehlerImBanner =>
        _vorschau is { Erfolgreich: false } v && _importMeldung.Length > 0 && _importMeldung == v.Meldung;

    /// <summary>Der Auftrag aus den Eingaben: Standort, Quelle und ihre Angaben.</summary>
    private KlimaImportAuftrag AuftragBauen() => new KlimaImportAuftrag
    {
        // PVGIS and the regional package are fetched for the coordinates; the other sources read
        // their file.
        Art = _quelle is KlimaQuelle.Pvgis or KlimaQuelle.TryRegional ? KlimaImportArt.AusKoordinaten : KlimaImportArt.AusDatei,
        Ortsname = OrtswegGilt ? _ortsname.Trim() : "",
        Longitude = _longitude ?? 0,
        Latitude = _latitude ?? 0,
        StandortHoeheM = _hoehe,
        Bezeichnung = _bezeichnung.Trim(),
        TryPfad = _tryPfad.Trim(),
        ExportPfad = _exportPfad.Trim(),
        EpwPfad = _epwPfad.Trim(),
        TryPaketPfad = _tryPaketPfad.Trim(),
        TryJahr = _tryJahr ?? KlimaImportAuftrag.TRY_JAHR_VORGABE,
        // Without a choice the mean year applies, as in the scenario list.
        Szenario = _szenario == TrySzenario.Unveraendert ? TrySzenario.Mittel : _szenario,
        Quelle = _quelle,
    };

    /// <summary>
    /// „Region ermitteln“: die Vorschau zur aktuellen Eingabe holen. Ein gefundener Standort füllt die
    /// Koordinaten (und eine leere Bezeichnung), solange sie nicht von Hand stammen.
    /// </summary>
    private async Task BeiSuchen()
    {
        // The same guard as the search button, so a second call during a search or with invalid
        // inputs is ignored.
        if (!SuchenErlaubt) return;
        // The order and its key are taken together before the await, so both describe the same
        // input.
        var auftrag = AuftragBauen();
        string schluessel = Eingabeschluessel();
        // While this is set, SuchenErlaubt is false and a second search cannot start.
        _sucht = true;
        _importMeldung = "";
        _importSperrzeile = "";
        KlimaVorschauErgebnis ergebnis;
        try
        {
            // SuchenErlaubt has already required the delegate to be set.
            ergebnis = await RegionErmitteln!(auftrag);
        }
        catch (Exception ex)
        {
            // A thrown exception is turned into a result carrying the exception message and goes
            // through the same handling as a returned result.
            ergebnis = new KlimaVorschauErgebnis { Meldung = ex.Message };
        }
        finally
        {
            // Reset in every case, so a failed search does not keep the button blocked.
            _sucht = false;
        }

        // The preview belongs to the input it was asked for; an input changed during the await
        // makes it stale at once and fills no fields.
        bool unveraendert = schluessel == Eingabeschluessel();
        // Stored even when the input changed during the await; the key from before the await then
        // leaves it stale at once.
        _vorschau = ergebnis;
        _vorschauSchluessel = schluessel;
        if (!ergebnis.Erfolgreich)
        {
            // A failure with a text goes to the import banner together with its identifier, which
            // PvgisOhneAbdeckung checks for the known no-data identifiers.
            if (ergebnis.Meldung.Length > 0) ImportMelden(ergebnis.Meldung, WarnStufe.Fehler, ergebnis.Kennung);
        }
        else if (unveraendert && ergebnis.Standort is { } standort && _koordinatenherkunft != Koordinatenherkunft.Hand)
        {
            // Fills the fields only on success, with an unchanged input and coordinates not typed
            // by hand, so hand values are never overwritten.
            StandortUebernehmen(standort);
            // Only a TRY file whose reference point is the file's own location gets a location
            // line; every other case clears it.
            _tryStandort = _quelle == KlimaQuelle.TryDatei && ergebnis.Bezugspunkt is { Art: KlimaBezugspunktArt.Dateistandort } b
                ? string.Format(CultureInfo.CurrentCulture, Resource.KLIMA_TRY_STANDORT_KOPF, b.Name)
                : "";
            // The filled fields are part of the input now, so the key is taken after them.
            _vorschauSchluessel = Eingabeschluessel();
        }
        // Runs on success and on failure, after the preview has been stored.
        VorschauWahlPruefen();
        VorschaubildBauen();
    }

    /// <summary>
    /// Übernimmt den gefundenen Standort in die Felder: aus der Ortssuche als Treffer, sonst aus der
    /// Datei.
    /// </summary>
    private void StandortUebernehmen(KlimaStandort standort)
    {
        _longitude = standort.Longitude;
        _latitude = standort.Latitude;
        // A geocoding hit counts as Treffer and a file location as Datei; both let the own
        // coordinates win over the place name in the key.
        _koordinatenherkunft = standort.AusGeokodierung ? Koordinatenherkunft.Treffer : Koordinatenherkunft.Datei;
        // Only a geocoding hit is kept, for the distance hint; a file location clears any earlier
        // hit.
        _treffer = standort.AusGeokodierung ? (standort.Anzeigename, standort.Latitude, standort.Longitude) : null;
        // OrtsnameAendern compares a later name against this trimmed value to decide whether the
        // filled fields still apply.
        _suchort = _ortsname.Trim();
        _felderAusSuche = true;
        // A name typed by hand stays; an empty one, or one the search filled, follows the place.
        if (_bezeichnung.Trim().Length == 0 || _bezeichnungAusSuche)
        {
            // A missing display name gives an empty name.
            _bezeichnung = standort.Anzeigename ?? "";
            // Marked as search-filled only when the name is not empty, so an empty name is not
            // later treated as a filled one.
            _bezeichnungAusSuche = _bezeichnung.Length > 0;
        }
    }

    /// <summary>Eine andere Ausführung (Jahr und Szenario) des TRY-Pakets wählen und neu suchen.</summary>
    private Task AusfuehrungWaehlen(TryAusfuehrung ausfuehrung)
    {
        // Changing year and scenario changes the input key, so the old preview goes stale before
        // the new search runs.
        _tryJahr = ausfuehrung.Jahr;
        _szenario = ausfuehrung.Szenario;
        // Goes through BeiSuchen, so the same guard applies and nothing is searched while a search
        // or an import runs.
        return BeiSuchen();
    }
}
