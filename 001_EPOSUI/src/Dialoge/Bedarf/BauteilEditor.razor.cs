/*
 * Partial Blazor component for editing a building part in a dialog. BuildRenderTree draws a header
 * from the loaded _daten, a tab control with four sheets, an optional status message and one of
 * two footers. In draft mode the footer is a save bar with an undo-last action; otherwise it is a
 * plain strip with back and close buttons. KiSicht builds, once, a shared object of getter and
 * setter delegates over the editor's fields, so an outside party can read and change the mask.
 * Every value setter goes through KiFeld or a state check, and KiPruefen reports the first
 * blocking problem. KiSichtAnmelden hands that object out once data is present, and Dispose
 * withdraws it by reporting null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class BauteilEditor : ComponentBase, IDisposable
{
    /// <summary>
    /// Cached view object; KiSicht creates it on first use and returns the same instance
    /// afterwards, so registration and later lookups share one set of delegates.
    /// </summary>
    private BlattDKiSicht? _kiSicht;

    /// <summary>
    /// Receives the view object on registration and null on Dispose, so the receiver can tell when
    /// the editor is gone.
    /// </summary>
    [Parameter] public Action<BlattDKiSicht?>? KiSichtMelden { get; set; }

    [Parameter] public bool AufbauAlsText { get; set; }

    /// <summary>
    /// True between a successful KiSichtAnmelden and Dispose; it stops a second registration and
    /// decides whether Dispose must report null.
    /// </summary>
    private bool _kiGemeldet;

    private bool _ssKatalogOffen;

    /// <summary>
    /// Set back to false whenever the direct or diffuse shading factor is written through the view
    /// object.
    /// </summary>
    private bool _ssAusKatalog;

    private int? _ssKatalogWahl;

    private bool _geltungAlle;

    private Schichtliste? _schichtliste;
    /// <summary>
    /// While true, a prompt paragraph is rendered and the save bar's cancel button shows the
    /// discard text instead of the back-to-sheet text.
    /// </summary>
    private bool _zurueckFrage;
    private bool _letzteFrage;
    private BauteileditorDaten? _daten;
    private AufbaureiterDaten? _aufbau;
    private BauteilaufbauArbeitsstand? _stand;

    private BaustoffreiterDaten? _baustoff;

    private int? _baustoffId;

    /// <summary>
    /// Selected build-up entry, read and set through AufbauLesen and AufbauSetzen.
    /// </summary>
    private int? _wahl;
    private double? _flaeche;
    private double? _neigung;
    private double? _azimut;
    /// <summary>
    /// Any value here marks the U value as entered by hand: KiUHerkunft then reports "MANUELL"
    /// instead of the part's own source code.
    /// </summary>
    private double? _u;

    /// <summary>
    /// Temperature factor, only writable through the view for unheated parts; see _tfVorgabe and
    /// _tfFehler.
    /// </summary>
    private double? _tf;

    private bool? _perimeter;

    /// <summary>
    /// While set on an unheated part, KiPruefen returns the temperature-factor message; writing a
    /// factor through the view clears it.
    /// </summary>
    private bool _tfFehler;

    private double? _ssDir;
    private double? _ssDif;
    private double? _ssSchwelle;

    private string? _ssSteuerung;
    private bool? _ssHeiztag;
    private bool? _ssAutomatik;

    private double? _gWert;

    private double? _rahmen;

    private bool _katalogOffen;
    /// <summary>
    /// Passed to Geschlossen when the close button is clicked, so the caller receives this flag.
    /// </summary>
    private bool _geschrieben;

    private double? _stoffLambda;
    private double? _stoffRho;
    private double? _stoffCp;
    private double? _stoffMueMin;
    private double? _stoffMueMax;

    private int _synonymSprache;

    /// <summary>
    /// Drives the disabled state of the back button in the non-draft footer.
    /// </summary>
    private bool _kannZurueck;

    private bool _gelesen;

    /// <summary>
    /// Cleared when a temperature factor is written through the view, so the factor no longer
    /// counts as the default.
    /// </summary>
    private bool _tfVorgabe;

    private int? _schichtWahl;

    private MueVorschlagDaten? _mueVorschlag;

    private IReadOnlyList<BaustoffWahl>? _dubletten;

    private bool _katalogbaustoffOffen;

    private bool _mueEntwurf;

    /// <summary>
    /// Shows the build-up's Bezeichner only when it has at least one character; a missing build-up
    /// or a null or empty Bezeichner yields BTE_AUFBAU_KEINER.
    /// </summary>
    private string AufbauText =>
        _daten?.Aufbau?.Aufbau.Bezeichner is { Length: > 0 } bezeichner
            ? bezeichner
            : Resource.BTE_AUFBAU_KEINER;

    /// <summary>
    /// Registers the view at most once; the flag is set before the callback runs, so a re-entrant
    /// or later call returns early.
    /// </summary>
    private void KiSichtAnmelden()
    {
        // Waits until both the callback and loaded data exist; a call made before data arrives is
        // simply a no-op and can be repeated later.
        if (_kiGemeldet || KiSichtMelden is null || _daten is null)
            return;
        _kiGemeldet = true;
        KiSichtMelden(KiSicht());
    }

    /// <summary>
    /// Reports null only if a registration happened, then resets the flag so a second Dispose sends
    /// nothing.
    /// </summary>
    public void Dispose()
    {
        if (_kiGemeldet)
            KiSichtMelden?.Invoke(null);
        _kiGemeldet = false;
    }

    /// <summary>
    /// The view may change fields only while BauteilNurAnzeige is empty; any text there is the
    /// read-only reason.
    /// </summary>
    private bool KiFrei => BauteilNurAnzeige.Length == 0;

    /// <summary>
    /// Returns the first problem in a fixed order, or "" when none. Example: a read-only part with
    /// no area returns BauteilNurAnzeige, not the missing-area message, because the KiFrei check
    /// comes first.
    /// </summary>
    internal string KiPruefen()
    {
        if (!KiFrei)
            return BauteilNurAnzeige;
        if (!_flaeche.HasValue)
            return Resource.BTE_MSG_FLAECHE_FEHLT;
        if (Unbeheizt && _tfFehler)
            return Resource.BTE_MSG_TEMPERATURFAKTOR;
        // Shading and window errors only count when those sections apply (SsBedienbar,
        // Transparent); a non-empty error list elsewhere is ignored.
        if (SsBedienbar && _ssFehler.Count > 0)
            return Resource.BTE_MSG_SONNENSCHUTZ;
        if (Transparent && _fensterFehler.Count > 0)
            return Resource.BTE_MSG_FENSTER;
        return "";
    }

    /// <summary>
    /// Returns "" while no data is loaded, so callers never see a null source code.
    /// </summary>
    private string KiUHerkunft()
    {
        if (_daten is null)
            return "";
        return _u.HasValue ? "MANUELL" : _daten.Bauteil.UHerkunftCode;
    }

    /// <summary>
    /// Gate for setters: the action runs only while KiFrei holds, so a read-only part ignores
    /// writes silently.
    /// </summary>
    private void KiFeld(Action setzen)
    {
        if (!KiFrei)
            return;
        setzen();
    }

    /// <summary>
    /// Created once via ??=; the getters are lambdas over the current fields, so later edits show
    /// through without rebuilding the object.
    /// </summary>
    public BlattDKiSicht KiSicht()
    {
        return _kiSicht ??= new BlattDKiSicht
        {
            ArtLesen = () => Artindex,
            ArtSetzen = i => KiFeld(() => ArtWaehlenEntwurf(i)),
            ArtEintraege = () => KiMaskenanmeldung.Eintraege(Arteintraege, e => (object)e.Item1, e => e.Item2),
            BezeichnungLesen = () => Entwurfsfelder?.Bezeichner ?? _daten?.Bauteil.Bezeichner ?? "",
            BezeichnungSetzen = v =>
            {
                // Writes into the draft fields returned by KiEntwurf, turning null into ""; when
                // KiEntwurf yields null the value is dropped.
                if (KiEntwurf() is { } felder)
                    felder.Bezeichner = v ?? "";
            },
            FlaecheLesen = () => _flaeche,
            FlaecheSetzen = v => KiFeld(() => _flaeche = v),
            AzimutLesen = () => _azimut,
            AzimutSetzen = v => KiFeld(() => _azimut = v),
            NeigungLesen = () => _neigung,
            NeigungSetzen = v => KiFeld(() => _neigung = v),
            RandLesen = () => Randindex,
            RandSetzen = i => KiFeld(() => RandWaehlen(i)),
            RandEintraege = () => KiMaskenanmeldung.Eintraege(Randeintraege, e => (object)e.Item1, e => e.Item2),
            NachbarzoneLesen = () => Entwurfsfelder?.IdNachbarzone,
            NachbarzoneSetzen = i =>
            {
                // A neighbouring zone is stored only when the boundary is "ZONE"; for any other
                // boundary the write is ignored.
                if (KiEntwurf() is { } felder && _rand == "ZONE")
                    felder.IdNachbarzone = i;
            },
            NachbarzoneEintraege = () => KiMaskenanmeldung.Eintraege(Nachbareintraege, e => (object)e.Item1, e => e.Item2),
            ZuordnungLesen = () => KiEntwurf() is not null && _rand == "ZONE" ? Zuordnungsindex : null,
            ZuordnungSetzen = i =>
            {
                // Assignment changes need a draft and also pass through KiFeld, so both conditions
                // must hold.
                if (KiEntwurf() is not null)
                    KiFeld(() => ZuordnungWaehlen(i));
            },
            ZuordnungEintraege = () => KiMaskenanmeldung.Eintraege(Zuordnungseintraege, e => (object)e.Item1, e => e.Item2),
            GWertLesen = () => _gWert,
            GWertSetzen = v =>
            {
                // g value and frame share this rule: only transparent parts accept them.
                if (Transparent)
                    KiFeld(() => _gWert = v);
            },
            RahmenLesen = () => _rahmen,
            RahmenSetzen = v =>
            {
                if (Transparent)
                    KiFeld(() => _rahmen = v);
            },
            VerschattungLesen = () => Entwurfsfelder?.Verschattung,
            VerschattungSetzen = v =>
            {
                if (KiEntwurf() is { } felder)
                    felder.Verschattung = v;
            },
            PsiLLesen = () => Entwurfsfelder?.PsiL,
            PsiLSetzen = v =>
            {
                if (KiEntwurf() is { } felder)
                    felder.PsiL = v;
            },
            AbsorptionLesen = () => Entwurfsfelder?.AbsorptionsgradSolar,
            AbsorptionSetzen = v =>
            {
                if (KiEntwurf() is { } felder)
                    felder.AbsorptionsgradSolar = v;
            },
            EmissionLesen = () => Entwurfsfelder?.Emissionsgrad,
            EmissionSetzen = v =>
            {
                if (KiEntwurf() is { } felder)
                    felder.Emissionsgrad = v;
            },
            UWertLesen = () => _u,
            UWertSetzen = v => KiFeld(() => _u = v),
            UHerkunftLesen = KiUHerkunft,
            AufbauLesen = () => _wahl,
            AufbauSetzen = i => KiFeld(() => AufbauWaehlen(i)),
            AufbauEintraege = () => KiMaskenanmeldung.Eintraege(Wahleintraege, e => (object)e.Item1, e => e.Item2),
            TemperaturfaktorLesen = () => _tf,
            TemperaturfaktorSetzen = v =>
            {
                // Only unheated parts accept a factor; writing one also clears the default flag
                // and the error flag, so KiPruefen stops reporting the temperature-factor message.
                if (Unbeheizt)
                    KiFeld(() =>
                    {
                        _tf = v;
                        _tfVorgabe = false;
                        _tfFehler = false;
                    });
            },
            TemperaturfaktorHerkunftLesen = () => _tf.HasValue ? TfHerkunftCode : "",
            SsFcDirektLesen = () => _ssDir,
            SsFcDirektSetzen = v =>
            {
                // Direct and diffuse factors behave alike: written only when shading is operable,
                // and each write detaches the values from the catalog.
                if (SsBedienbar)
                    KiFeld(() =>
                    {
                        _ssDir = v;
                        _ssAusKatalog = false;
                    });
            },
            SsFcDiffusLesen = () => _ssDif,
            SsFcDiffusSetzen = v =>
            {
                if (SsBedienbar)
                    KiFeld(() =>
                    {
                        _ssDif = v;
                        _ssAusKatalog = false;
                    });
            },
            SsSteuerungLesen = () => SsDauernd ? 1 : 0,
            SsSteuerungSetzen = i =>
            {
                // SsSteuerungWaehlen receives the index; the getter above reports 1 for permanent
                // control and 0 otherwise.
                if (SsBedienbar)
                    KiFeld(() => SsSteuerungWaehlen(i));
            },
            SsSteuerungEintraege = () => KiMaskenanmeldung.Eintraege(BauteilTexte.SsSteuerungen, e => (object)e.Item1, e => e.Item2),
            SsSchwelleLesen = () => _ssSchwelle,
            SsSchwelleSetzen = v =>
            {
                // Threshold, heating-day and automatic settings apply only to non-permanent
                // control; with SsDauernd true these writes are ignored.
                if (SsBedienbar && !SsDauernd)
                    KiFeld(() => _ssSchwelle = v);
            },
            SsHerkunftLesen = () => _ssDir.HasValue ? _daten?.Bauteil.SonnenschutzHerkunftCode ?? "" : "",
            SsHeiztagLesen = () => BauteilDialogTexte.Wahlplatz(_ssHeiztag),
            SsHeiztagSetzen = i =>
            {
                // AusWahlplatz turns the list index back into a nullable flag, the inverse of the
                // Wahlplatz mapping used by the getter.
                if (SsBedienbar && !SsDauernd)
                    KiFeld(() => _ssHeiztag = BauteilDialogTexte.AusWahlplatz(i));
            },
            SsHeiztagEintraege = () => KiMaskenanmeldung.Eintraege(BauteilTexte.SsHeiztagWahl, e => (object)e.Item1, e => e.Item2),
            SsAutomatikLesen = () => BauteilDialogTexte.Wahlplatz(_ssAutomatik),
            SsAutomatikSetzen = i =>
            {
                if (SsBedienbar && !SsDauernd)
                    KiFeld(() => _ssAutomatik = BauteilDialogTexte.AusWahlplatz(i));
            },
            SsAutomatikEintraege = () => KiMaskenanmeldung.Eintraege(BauteilTexte.SsAutomatikWahl, e => (object)e.Item1, e => e.Item2),
            Auffrischen = () => { _ = InvokeAsync(StateHasChanged); },
            Pruefen = KiPruefen,
        };
    }

    /// <summary>
    /// Builds a hook that resolves the view through the function on every call, so it works before
    /// registration and after disposal; Pruefen yields "" when no view or no check exists.
    /// </summary>
    public static KiMaskenhaken KiHaken(Func<BlattDKiSicht?> sicht) => new()
    {
        Auffrischen = () => sicht()?.Auffrischen?.Invoke(),
        Pruefen = () => sicht()?.Pruefen?.Invoke() ?? "",
    };

    /// <summary>
    /// Renders the root div with the mode as data attribute; the header appears only once data is
    /// loaded, while the tab control and footer are always drawn.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-bauteileditor");
        builder.AddAttribute(2, "data-modus", Modus);
        // Without data the header is skipped entirely.
        if (_daten is not null)
        {
            var kopf = _daten.Bauteil;
            builder.OpenElement(3, "p");
            builder.AddAttribute(4, "class", "epos-bauteileditor-kopf");
            builder.AddAttribute(5, "data-wert", "kopf");
            builder.OpenElement(6, "strong");
            builder.AddContent(7, kopf.Bezeichner);
            builder.CloseElement();
            builder.AddMarkupContent(8, " · ");
            // The part type chosen on the Bauteil tab shows at once, not only after reopening.
            builder.AddContent(9, Art == kopf.Bauteilart ? kopf.BauteilartText : WindowsFormsApplication1.BauteilaufbauCtrl.BauteilartText(Art ?? ""));
            builder.AddMarkupContent(10, " · ");
            builder.AddContent(11, kopf.Zone);
            builder.AddMarkupContent(12, "\r\n            ");
            builder.OpenElement(13, "span");
            builder.AddAttribute(14, "class", "epos-leisezeile");
            builder.AddAttribute(15, "data-wert", "herkunft");
            builder.AddAttribute(16, "title", kopf.Quellkennung);
            // The header format receives four arguments; the second is always passed as "".
            builder.AddContent(17, string.Format(CultureInfo.CurrentCulture, Resource.BTE_KOPF_HERKUNFT,
                Leer(kopf.Herkunft),
                "",
                Leer(BaustoffCtrl.HerkunftText(kopf.Flaechenherkunft)),
                KopfU(kopf)));
            builder.CloseElement();
            builder.CloseElement();
        }

        // Tab changes come back through AktivChanged into ReiterWechseln; the sheets themselves
        // are supplied by ReiterInhalt.
        builder.OpenComponent<Reiter>(18);
        builder.AddComponentParameter(19, "Aktiv", _reiter);
        builder.AddComponentParameter(20, "AktivChanged", EventCallback.Factory.Create<string>(this, ReiterWechseln));
        builder.AddComponentParameter(21, "Bezeichnung", Resource.BTE_TITEL);
        builder.AddComponentParameter(22, "Kennung", "bauteileditor");
        builder.AddAttribute(23, "KindInhalt", (RenderFragment)ReiterInhalt);
        builder.CloseComponent();

        if (_meldung.Length > 0)
        {
            // Sequence numbers jump to a separate range here; Blazor's diff relies on each source
            // position keeping a fixed number, so new elements need unused numbers.
            builder.OpenElement(882, "p");
            builder.AddAttribute(883, "class", "epos-leisezeile epos-bauteileditor-meldung");
            builder.AddAttribute(884, "role", "status");
            builder.AddAttribute(885, "data-wert", "meldung");
            builder.AddContent(886, _meldung);
            builder.CloseElement();
        }

        // Draft mode adds the question prompts and a save bar whose result goes to
        // EntwurfErgebnis; otherwise a fixed footer is drawn.
        if (Entwurfsmodus)
        {
            if (_zurueckFrage)
            {
                builder.OpenElement(887, "p");
                builder.AddAttribute(888, "class", "epos-leisezeile epos-bauteileditor-meldung");
                builder.AddAttribute(889, "role", "status");
                builder.AddAttribute(890, "data-wert", "zurueck-frage");
                builder.AddContent(891, Resource.BTE_FRAGE_VERWERFEN);
                builder.CloseElement();
            }
            if (_letzteFrage)
            {
                builder.OpenElement(892, "p");
                builder.AddAttribute(893, "class", "epos-leisezeile epos-bauteileditor-meldung");
                builder.AddAttribute(894, "role", "status");
                builder.AddAttribute(895, "data-wert", "letzte-frage");
                builder.AddContent(896, Resource.BTE_FRAGE_LETZTE_ZURUECK);
                builder.CloseElement();
            }
            builder.OpenComponent<SpeichernLeiste>(897);
            builder.AddComponentParameter(898, "OkText", Resource.BTE_BTN_UEBERNEHMEN);
            builder.AddComponentParameter(899, "OkTestkennung", "bauteileditor-uebernehmen");
            builder.AddComponentParameter(900, "AbbrechenText",
                _zurueckFrage ? Resource.BTE_BTN_VERWERFEN : Resource.BTE_BTN_BLATT_ZURUECK);
            // An empty Fusstext falls back to the general draft hint.
            builder.AddComponentParameter(901, "Hinweis",
                Fusstext.Length > 0 ? Fusstext : Resource.BTE_HINWEIS_ENTWURF);
            builder.AddComponentParameter(902, "OkVorAbbrechen", true);
            builder.AddComponentParameter(903, "Ergebnis", EventCallback.Factory.Create<bool>(this, EntwurfErgebnis));
            // The undo-last button appears only when EntwurfZuruecknehmen is bound; it uses
            // aria-disabled instead of disabled, so it stays clickable and shows a tooltip when
            // nothing can be undone.
            builder.AddAttribute(904, "Aktionen", (RenderFragment)(aktionen =>
            {
                if (EntwurfZuruecknehmen.HasDelegate)
                {
                    aktionen.OpenElement(905, "button");
                    aktionen.AddAttribute(906, "type", "button");
                    aktionen.AddAttribute(907, "class", "epos-knopf epos-bauteileditor-letzte-zurueck");
                    aktionen.AddAttribute(908, "data-wert", "letzte-zurueck");
                    aktionen.AddAttribute(909, "aria-disabled", KannEntwurfZuruecknehmen ? "false" : "true");
                    aktionen.AddAttribute(910, "title", KannEntwurfZuruecknehmen ? "" : Resource.BTE_TITEL_NICHTS_ZURUECK);
                    aktionen.AddAttribute(911, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LetzteZuruecknehmen));
                    aktionen.AddContent(912, Resource.BTE_BTN_LETZTE_ZURUECK);
                    aktionen.CloseElement();
                }
            }));
            builder.CloseComponent();
        }
        else
        {
            // The immediate-change hint is shown only when data is loaded.
            if (_daten is not null)
            {
                builder.OpenElement(913, "p");
                builder.AddAttribute(914, "class", "epos-leisezeile");
                builder.AddContent(915, Resource.BTE_HINWEIS_SOFORT);
                builder.CloseElement();
            }
            builder.OpenElement(916, "div");
            builder.AddAttribute(917, "class", "epos-leiste epos-bauteileditor-schluss");
            // The back button exists only when Zuruecknehmen is set and is disabled while
            // _kannZurueck is false.
            if (Zuruecknehmen is not null)
            {
                builder.OpenElement(918, "button");
                builder.AddAttribute(919, "type", "button");
                builder.AddAttribute(920, "class", "epos-knopf epos-bauteileditor-zurueck");
                builder.AddAttribute(921, "disabled", !_kannZurueck);
                builder.AddAttribute(922, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zurueck));
                builder.AddContent(923, Resource.BTE_BTN_ZURUECK);
                builder.CloseElement();
            }
            builder.OpenElement(924, "button");
            builder.AddAttribute(925, "type", "button");
            builder.AddAttribute(926, "class", "epos-knopf epos-bauteileditor-schliessen");
            // Closing hands _geschrieben to Geschlossen, so the caller learns whether anything was
            // written.
            builder.AddAttribute(927, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                new Func<Task>(() => Geschlossen.InvokeAsync(_geschrieben))));
            builder.AddContent(928, Resource.BTE_BTN_SCHLIESSEN);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Die vier Reiterblätter des Editors: Bauteil, Aufbau, Baustoff und Feuchte, je mit Status
    /// „geändert“ im Entwurf und bedienbar, sobald es für sie etwas zu zeigen gibt.
    /// </summary>
    private void ReiterInhalt(RenderTreeBuilder builder)
    {
        // The Bauteil sheet is usable once data exists; its changed mark compares a fresh
        // Abdruck() with the stored _abdruck snapshot.
        builder.OpenComponent<Reiterblatt>(950);
        builder.AddComponentParameter(951, "Schluessel", "bauteil");
        builder.AddComponentParameter(952, "Titel", Resource.BTE_REITER_BAUTEIL);
        builder.AddComponentParameter(953, "Bedienbar", _daten != null);
        builder.AddComponentParameter(954, "Status", Geaendertmarke(Abdruck() != _abdruck));
        builder.AddComponentParameter(955, "StatusKurz", "•");
        builder.AddComponentParameter(956, "KindInhalt", (RenderFragment)RenderBauteilBereich);
        builder.CloseComponent();

        builder.OpenComponent<Reiterblatt>(957);
        builder.AddComponentParameter(958, "Schluessel", "aufbau");
        builder.AddComponentParameter(959, "Titel", Resource.BTE_REITER_AUFBAU);
        // The build-up sheet opens with either editor data or build-up data; it is marked changed
        // when the working state is changed or the layer list has an open split.
        builder.AddComponentParameter(960, "Bedienbar", _daten != null || _aufbau != null);
        builder.AddComponentParameter(961, "Status",
            Geaendertmarke(_stand is { Geaendert: true } || _schichtliste is { TeilungOffen: true }));
        builder.AddComponentParameter(962, "StatusKurz", "•");
        builder.AddComponentParameter(963, "KindInhalt", (RenderFragment)AufbauInhalt);
        builder.CloseComponent();

        builder.OpenComponent<Reiterblatt>(964);
        builder.AddComponentParameter(965, "Schluessel", "baustoff");
        builder.AddComponentParameter(966, "Titel", Resource.BTE_REITER_BAUSTOFF);
        builder.AddComponentParameter(967, "Status", Geaendertmarke(BaustoffGeaendert || _mueEntwurf));
        builder.AddComponentParameter(968, "StatusKurz", "•");
        // The material sheet is usable when there is any material entry, loaded material data or
        // an extra part to show.
        builder.AddComponentParameter(969, "Bedienbar",
            Baustoffeintraege.Count > 0 || _baustoff != null || BaustoffreiterZusatz != null);
        builder.AddComponentParameter(970, "KindInhalt", (RenderFragment)BaustoffreiterAufbauen);
        builder.CloseComponent();

        // The moisture tab needs both the moisture paths and a build-up; the lock reason names the
        // first one that is missing.
        builder.OpenComponent<Reiterblatt>(971);
        builder.AddComponentParameter(972, "Schluessel", "feuchte");
        builder.AddComponentParameter(973, "Titel", Resource.FEU_REITER);
        // Example: with no moisture paths and no build-up, the lock reason is
        // BTE_FEUCHTE_OHNE_WEGE, since that check comes first.
        builder.AddComponentParameter(974, "Bedienbar", Feuchtewege != null && _aufbau != null);
        builder.AddComponentParameter(975, "Sperrgrund",
            Feuchtewege == null ? Resource.BTE_FEUCHTE_OHNE_WEGE : _aufbau == null ? Resource.FEU_KEIN_AUFBAU : "");
        builder.AddComponentParameter(976, "KindInhalt", (RenderFragment)FeuchteReiterAufbauen);
        builder.CloseComponent();
    }

    /// <summary>
    /// Every hook below is an optional parameter, so each one is null until the host sets it.
    /// </summary>
    [Parameter] public Func<BauteileditorDaten?>? Lies { get; set; }

    [Parameter] public Func<int, bool, AufbaureiterDaten?>? Aufbau { get; set; }

    [Parameter] public Func<BauteilaufbauDaten, AufbaureiterDaten?>? Herleitung { get; set; }

    [Parameter] public Func<int, bool, BaustoffreiterDaten?>? Baustoff { get; set; }

    [Parameter] public Func<IReadOnlyList<BaustoffWahl>>? Baustoffe { get; set; }

    [Parameter] public Func<BauteilaufbauDaten, string>? Pruefen { get; set; }

    /// <summary>
    /// Zuweisen and AlsProjektaufbau take an int, Speichern takes build-up data; all three return
    /// the same result type.
    /// </summary>
    [Parameter] public Func<int, BauteileditorErgebnisDaten>? Zuweisen { get; set; }

    [Parameter] public Func<int, BauteileditorErgebnisDaten>? AlsProjektaufbau { get; set; }

    [Parameter] public Func<BauteilaufbauDaten, BauteileditorErgebnisDaten>? Speichern { get; set; }
}
