/*
 * Blazor dialog component that edits one solar collector catalogue entry held in the Daten
 * parameter and passes it to the caller's Ueberschreiben or Anlegen delegates to be stored.
 * BuildRenderTree builds the layout: a header, two field groups whose fragments write each edit
 * straight back into Daten, an optional warning banner, a button bar and an overlay that asks for
 * a new name. Every save path first runs ZahlenStehen, which writes the first missing number into
 * _meldung. It then hands the delegate's result to Auswerten, which either closes the dialog
 * through Geschlossen with the stored name or shows the failure text. The same overwrite path is
 * offered to the assistant through a mask registration created in OnInitialized and released in
 * Dispose.
 */
using WindowsFormsApplication1;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;

using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Solarthermie;

/// <summary>
/// Datenbank → Kollektor Bearbeiten — legt einen Eintrag in der Kollektoren-Datenbank
/// an oder überschreibt ihn. Der Name ist Pflicht.
/// </summary>
public class SolarkollektorKatalogDialog : ComponentBase, IDisposable
{
    // Die Werte des Bezugsflächen-Auswahlfelds.
    private const string APERTUR = "apertur";
    /// <summary>
    /// The two strings stored in Daten.Bezugsflaeche. TechnikFelder maps BRUTTO to list index 1 and
    /// every other stored value, null included, to index 0, so an unknown value shows as aperture.
    /// </summary>
    private const string BRUTTO = "brutto";

    /// <summary>
    /// Controls which buttons are enabled. Überschreiben and Speichern unter work only while this
    /// holds the enum's default value, and Speichern only for KatalogModus.Neu.
    /// </summary>
    [Parameter] public KatalogModus Modus { get; set; }
    /// <summary>
    /// Fields assign into this object directly, so edits reach the caller's instance at once and
    /// cancelling does not undo them.
    /// </summary>
    [Parameter] public SolarkollektorKatalogDaten Daten { get; set; } = new();

    [Parameter] public string TitelText { get; set; } = "Kollektor Bearbeiten";
    [Parameter] public string GruppeBezeichnung { get; set; } = "Bezeichnung";
    [Parameter] public string GruppeTechnik { get; set; } = "Technische Daten";

    // Gruppe «Bezeichnung».
    [Parameter] public string LabelName { get; set; } = "Kollektorname :";
    [Parameter] public string LabelHersteller { get; set; } = "Hersteller :";
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung :";
    [Parameter] public string LabelKollektortyp { get; set; } = "Kollektortype :";

    // Gruppe «Technische Daten».
    [Parameter] public string LabelModulflaeche { get; set; } = "Modulfläche :";
    [Parameter] public string LabelAperturflaeche { get; set; } = "Aperturfläche :";
    [Parameter] public string LabelH0 { get; set; } = "h0 :";
    [Parameter] public string LabelK1 { get; set; } = "k1 :";
    [Parameter] public string LabelK2 { get; set; } = "k2 :";
    [Parameter] public string LabelKdir { get; set; } = "Kdir :";
    [Parameter] public string LabelKdiff { get; set; } = "Kdiff :";

    // Die kurzen Bezeichnungen für die Fehlermeldungen.
    [Parameter] public string LabelModulflaecheKurz { get; set; } = "Modulfläche";
    [Parameter] public string LabelAperturflaecheKurz { get; set; } = "Aperturfläche";
    [Parameter] public string LabelH0Kurz { get; set; } = "h0";
    [Parameter] public string LabelK1Kurz { get; set; } = "k1";
    [Parameter] public string LabelK2Kurz { get; set; } = "k2";
    [Parameter] public string LabelKdirKurz { get; set; } = "Kdir";
    [Parameter] public string LabelKdiffKurz { get; set; } = "Kdiff";

    // Die Einheiten.
    [Parameter] public string EinheitFlaeche { get; set; } = "m²";
    [Parameter] public string EinheitK1 { get; set; } = "W/(m²*K)";
    [Parameter] public string EinheitK2 { get; set; } = "W/(m²*K²)";
    [Parameter] public string EinheitWinkel { get; set; } = "";

    [Parameter] public string BtnUeberschreibenText { get; set; } = "Überschreiben";
    [Parameter] public string BtnSpeichernUnterText { get; set; } = "Speichern unter";
    [Parameter] public string BtnSpeichernText { get; set; } = "Speichern";

    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>
    /// Composite format string with one placeholder. With the defaults, a missing k1 gives "Bitte
    /// k1 als Zahl eingeben.".
    /// </summary>
    [Parameter] public string MeldungZahlFehlt { get; set; } = "Bitte {0} als Zahl eingeben.";
    [Parameter] public string MeldungNameFehlt { get; set; } = "Bitte einen Kollektorname eingeben!";

    [Parameter] public string HilfeSchluessel { get; set; } = "Form_SolarDB.btn_Help";

    /// <summary>
    /// «Überschreiben» — überschreibt den vorhandenen Eintrag.
    /// </summary>
    [Parameter] public Func<SolarkollektorKatalogDaten, KatalogSpeicherErgebnis?>? Ueberschreiben { get; set; }

    /// <summary>
    /// «Speichern» und «Speichern unter …» — legt einen Eintrag unter dem angegebenen Namen an.
    /// </summary>
    [Parameter] public Func<SolarkollektorKatalogDaten, string, KatalogSpeicherErgebnis>? Anlegen { get; set; }

    /// <summary>
    /// Receives the name from a successful save result, or null for Abbrechen, the close cross and
    /// Escape.
    /// </summary>
    [Parameter] public EventCallback<string?> Geschlossen { get; set; }

    /// <summary>
    /// Entries of the reference area choice. The integer is what AuswahlChanged reports and what
    /// TechnikFelder maps to APERTUR or BRUTTO. The expression body builds a new list on every
    /// read.
    /// </summary>
    private static IReadOnlyList<(int Wert, string Bezeichnung)> Bezugsflaechen =>
        [
            (0, MyResource.SKK_OPT_BEZUG_APERTUR),
            (1, MyResource.SKK_OPT_BEZUG_BRUTTO),
        ];

    // «Speichern unter» zeigt die Namensfrage.
    private bool _namensfrage = false;

    /// <summary>Ob die Namensfrage offen ist.</summary>
    public bool Namensfrage => _namensfrage;
    /// <summary>
    /// Root div, captured during rendering and focused after the first render so key presses reach
    /// BeiTaste.
    /// </summary>
    private ElementReference _wurzel;
    private bool _ersterAufbau = true;
    /// <summary>
    /// An empty string hides the warning banner. The save handlers fill it with the latest problem
    /// text and set _meldungStufe alongside it.
    /// </summary>
    private string? _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Warnung;

    /// <summary>Die Anmeldung dieser Maske beim Assistenten.</summary>
    private KiMaskenanmeldung _kiMaske = null!;

    /// <summary>
    /// Sequence numbers are fixed per source position, as Blazor's diffing requires to match frames
    /// between renders. Gaps are allowed, so new elements should take unused numbers instead of
    /// shifting existing ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        // tabindex -1 lets the div receive focus from code without joining the tab order, so this
        // keydown handler can see Escape.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, referenz => _wurzel = referenz);

        // With an empty title, both the h1 and the close cross are left out and the header gets
        // the ohnetitel modifier class.
        var mitTitel = !string.IsNullOrEmpty(TitelText);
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
            builder.AddComponentParameter(13, "Geschlossen",
                EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync(null)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<Gruppenkopf>(15);
        builder.AddComponentParameter(16, "Titel", GruppeBezeichnung);
        // Group content is passed as a RenderFragment attribute, so BezeichnungFelder and
        // TechnikFelder run inside Formularraster's own rendering.
        builder.AddAttribute(17, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(18);
            gruppe.AddAttribute(19, "KindInhalt", (RenderFragment)BezeichnungFelder);
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(42);
        builder.AddComponentParameter(43, "Titel", GruppeTechnik);
        builder.AddAttribute(44, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(45);
            gruppe.AddAttribute(46, "KindInhalt", (RenderFragment)TechnikFelder);
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(102);
            builder.AddComponentParameter(103, "Stufe", _meldungStufe);
            builder.AddComponentParameter(104, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenElement(105, "div");
        builder.AddAttribute(106, "class", "epos-leiste");

        builder.OpenElement(107, "button");
        builder.AddAttribute(108, "type", "button");
        builder.AddAttribute(109, "class", "epos-knopf");
        // Blazor drops a false boolean disabled attribute, so this button is clickable only while
        // Modus equals its default.
        builder.AddAttribute(110, "disabled", Modus != default);
        builder.AddAttribute(111, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUeberschreiben));
        builder.AddContent(112, BtnUeberschreibenText);
        builder.CloseElement();

        builder.OpenElement(114, "button");
        builder.AddAttribute(115, "type", "button");
        builder.AddAttribute(116, "class", "epos-knopf");
        builder.AddAttribute(117, "disabled", Modus != default);
        // Only opens the name overlay. The actual save happens when NamensDialog reports a name to
        // BeiSpeichernUnter.
        builder.AddAttribute(118, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _namensfrage = true));
        builder.AddContent(119, BtnSpeichernUnterText);
        builder.CloseElement();

        builder.OpenElement(121, "button");
        builder.AddAttribute(122, "type", "button");
        builder.AddAttribute(123, "class", "epos-knopf");
        builder.AddAttribute(124, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Geschlossen.InvokeAsync(null)));
        builder.AddContent(125, AbbrechenText);
        builder.CloseElement();

        builder.OpenElement(127, "button");
        builder.AddAttribute(128, "type", "button");
        builder.AddAttribute(129, "class", "epos-knopf epos-knopf--primaer");
        // Speichern stores under the name already in Daten, so it is only enabled for a new entry.
        builder.AddAttribute(130, "disabled", Modus != KatalogModus.Neu);
        builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
        builder.AddContent(132, BtnSpeichernText);
        builder.CloseElement();

        builder.CloseElement();

        // The overlay is always in the tree, and Offen decides whether it shows. Closing it
        // through its own Geschlossen only resets the flag and saves nothing.
        builder.OpenComponent<Ueberlagerung>(134);
        builder.AddComponentParameter(135, "Offen", _namensfrage);
        builder.AddComponentParameter(136, "Titel", BtnSpeichernUnterText);
        builder.AddComponentParameter(137, "Geschlossen", EventCallback.Factory.Create(this, () => _namensfrage = false));
        builder.AddAttribute(138, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<NamensDialog>(139);
            inhalt.AddComponentParameter(140, "TitelText", "");
            inhalt.AddComponentParameter(141, "FrageText", LabelName);
            // The prompt starts with the current name, so the user edits a copy of it instead of
            // typing from scratch.
            inhalt.AddComponentParameter(142, "Vorbelegung", Daten.Name);
            inhalt.AddComponentParameter(143, "MeldungLeer", MeldungNameFehlt);
            inhalt.AddComponentParameter(144, "OkText", OkText);
            inhalt.AddComponentParameter(145, "AbbrechenText", AbbrechenText);
            inhalt.AddComponentParameter(146, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiSpeichernUnter));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    private void BezeichnungFelder(RenderTreeBuilder felder)
    {
        felder.OpenComponent<Textfeld>(20);
        felder.AddComponentParameter(21, "Bezeichnung", LabelName);
        felder.AddComponentParameter(22, "Wert", Daten.Name);
        // The name cannot be typed here. A different name can only come from the Speichern unter
        // prompt.
        felder.AddComponentParameter(23, "NurLesen", true);
        felder.CloseComponent();

        felder.OpenComponent<Textfeld>(25);
        felder.AddComponentParameter(26, "Bezeichnung", LabelHersteller);
        felder.AddComponentParameter(27, "Wert", Daten.Firma);
        // Callbacks created with this as receiver make Blazor re-render this component after each
        // assignment, so the dialog reflects the new value.
        felder.AddComponentParameter(28, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Firma = w));
        felder.CloseComponent();

        felder.OpenComponent<Textfeld>(30);
        felder.AddComponentParameter(31, "Bezeichnung", LabelBeschreibung);
        felder.AddComponentParameter(32, "Wert", Daten.Beschreibung);
        felder.AddComponentParameter(33, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Beschreibung = w));
        felder.AddComponentParameter(34, "Mehrzeilig", true);
        felder.AddComponentParameter(35, "Zeilen", 3);
        felder.CloseComponent();

        felder.OpenComponent<Textfeld>(37);
        felder.AddComponentParameter(38, "Bezeichnung", LabelKollektortyp);
        felder.AddComponentParameter(39, "Wert", Daten.Kollektortyp);
        felder.AddComponentParameter(40, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Kollektortyp = w));
        felder.CloseComponent();
    }

    private void TechnikFelder(RenderTreeBuilder felder)
    {
        felder.OpenComponent<Zahlenfeld>(47);
        felder.AddComponentParameter(48, "Bezeichnung", LabelModulflaeche);
        felder.AddComponentParameter(49, "Einheit", EinheitFlaeche);
        felder.AddComponentParameter(50, "Feldname", LabelModulflaecheKurz);
        felder.AddComponentParameter(51, "Wert", Daten.Modulflaeche);
        // Zahlenfeld reports null when no number is present. FehlendePflichtzahl later turns that
        // into a warning instead of saving.
        felder.AddComponentParameter(52, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.Modulflaeche = w));
        felder.CloseComponent();

        felder.OpenComponent<Zahlenfeld>(54);
        felder.AddComponentParameter(55, "Bezeichnung", LabelAperturflaeche);
        felder.AddComponentParameter(56, "Einheit", EinheitFlaeche);
        felder.AddComponentParameter(57, "Feldname", LabelAperturflaecheKurz);
        felder.AddComponentParameter(58, "Wert", Daten.Aperturflaeche);
        felder.AddComponentParameter(59, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.Aperturflaeche = w));
        felder.CloseComponent();

        felder.OpenComponent<Auswahlfeld>(61);
        felder.AddComponentParameter(62, "Bezeichnung", MyResource.SKK_LBL_BEZUGSFLAECHE);
        felder.AddComponentParameter(63, "Eintraege", Bezugsflaechen);
        // Worked mapping: "brutto" gives 1, while "apertur", null or any other text gives 0.
        felder.AddComponentParameter(64, "Auswahl", (int?)(Daten.Bezugsflaeche == BRUTTO ? 1 : 0));
        felder.AddComponentParameter(65, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => Daten.Bezugsflaeche = w.GetValueOrDefault() == 1 ? BRUTTO : APERTUR));
        felder.CloseComponent();

        felder.OpenComponent<Herleitungszeile>(67);
        felder.AddComponentParameter(68, "Text", MyResource.SKK_HINT_BEZUGSFLAECHE);
        felder.CloseComponent();

        felder.OpenComponent<Zahlenfeld>(70);
        felder.AddComponentParameter(71, "Bezeichnung", LabelH0);
        felder.AddComponentParameter(72, "Feldname", LabelH0Kurz);
        felder.AddComponentParameter(73, "Wert", Daten.H0);
        felder.AddComponentParameter(74, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.H0 = w));
        felder.CloseComponent();

        felder.OpenComponent<Zahlenfeld>(76);
        felder.AddComponentParameter(77, "Bezeichnung", LabelK1);
        felder.AddComponentParameter(78, "Einheit", EinheitK1);
        felder.AddComponentParameter(79, "Feldname", LabelK1Kurz);
        felder.AddComponentParameter(80, "Wert", Daten.K1);
        felder.AddComponentParameter(81, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.K1 = w));
        felder.CloseComponent();

        felder.OpenComponent<Zahlenfeld>(83);
        felder.AddComponentParameter(84, "Bezeichnung", LabelK2);
        felder.AddComponentParameter(85, "Einheit", EinheitK2);
        felder.AddComponentParameter(86, "Feldname", LabelK2Kurz);
        felder.AddComponentParameter(87, "Wert", Daten.K2);
        felder.AddComponentParameter(88, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.K2 = w));
        felder.CloseComponent();

        felder.OpenComponent<Zahlenfeld>(90);
        felder.AddComponentParameter(91, "Bezeichnung", LabelKdir);
        felder.AddComponentParameter(92, "Feldname", LabelKdirKurz);
        felder.AddComponentParameter(93, "Wert", Daten.Kdir);
        felder.AddComponentParameter(94, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.Kdir = w));
        felder.CloseComponent();

        felder.OpenComponent<Zahlenfeld>(96);
        felder.AddComponentParameter(97, "Bezeichnung", LabelKdiff);
        felder.AddComponentParameter(98, "Einheit", EinheitWinkel);
        felder.AddComponentParameter(99, "Feldname", LabelKdiffKurz);
        felder.AddComponentParameter(100, "Wert", Daten.Kdiff);
        felder.AddComponentParameter(101, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.Kdiff = w));
        felder.CloseComponent();
    }

    /// <summary>
    /// Registers under the key Form_SolarDB. Passing a lambda means the current Daten parameter is
    /// read on each call, even if the parent later supplies a different object.
    /// </summary>
    protected override void OnInitialized() =>
        _kiMaske = KiMaskenanmeldung.Fuer("Form_SolarDB", () => Daten, KiHaken());

    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen     = () => ZahlenStehen() ? "" : _meldung,
        Speichern   = KiSpeichern
    };

    /// <summary>
    /// The assistant can only overwrite. If Modus is not the default, no Ueberschreiben delegate is
    /// set, or the delegate returns null, the request is rejected with a message that names the
    /// dialog title.
    /// </summary>
    private async Task<KiErgebnis> KiSpeichern()
    {
        if (!ZahlenStehen()) return KiErgebnis.Abgelehnt(_meldung);
        var ueberschrieben = Modus == default ? Ueberschreiben?.Invoke(Daten) : null;
        if (ueberschrieben is null)
            return KiErgebnis.Abgelehnt(MyResource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        // Auswerten runs before the result is reported, so a successful assistant save also closes
        // the dialog through Geschlossen, and a failed one shows its message in the banner.
        await Auswerten(ueberschrieben);
        return ueberschrieben.Ok ? KiErgebnis.Ok(ueberschrieben.Meldung, null, 1) : KiErgebnis.Fehlgeschlagen(ueberschrieben.Meldung);
    }

    /// <summary>
    /// The null-conditional call covers disposal before OnInitialized has assigned the
    /// registration.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set only once, after the first render. Later renders leave the user's focus
        // where it is.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // preventScroll keeps the page from jumping while the dialog root takes focus.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>
    /// Die erste Pflicht-Zahl, die nicht als Zahl dasteht — <see langword="null"/>,
    /// wenn alle stehen. Modulfläche, Aperturfläche, h0, k1, k2, Kdir, Kdiff, in dieser Folge.
    /// </summary>
    private string? FehlendePflichtzahl()
    {
        // Fields are checked in display order. With Modulfläche 2.1 and both Aperturfläche and h0
        // empty, the result is LabelAperturflaecheKurz, and h0 is reported only after that is
        // filled.
        if (!Daten.Modulflaeche.HasValue) return LabelModulflaecheKurz;
        if (!Daten.Aperturflaeche.HasValue) return LabelAperturflaecheKurz;
        if (!Daten.H0.HasValue) return LabelH0Kurz;
        if (!Daten.K1.HasValue) return LabelK1Kurz;
        if (!Daten.K2.HasValue) return LabelK2Kurz;
        if (!Daten.Kdir.HasValue) return LabelKdirKurz;
        if (!Daten.Kdiff.HasValue) return LabelKdiffKurz;
        return null;
    }

    /// <summary>
    /// Ob die Zahlen stehen — sonst <see cref="_meldung"/> setzen und
    /// <see langword="false"/>.
    /// </summary>
    private bool ZahlenStehen()
    {
        var fehlt = FehlendePflichtzahl();
        if (fehlt is null) return true;
        // Only one missing field is named per attempt, because the message has a single
        // placeholder.
        _meldung = string.Format(MeldungZahlFehlt, fehlt);
        _meldungStufe = WarnStufe.Warnung;
        return false;
    }

    private async Task BeiUeberschreiben()
    {
        // Without a delegate nothing happens and no message is set. Otherwise the number check
        // runs before the delegate is called.
        if (Ueberschreiben is null || !ZahlenStehen()) return;
        var ergebnis = Ueberschreiben(Daten);
        // A null result is ignored: no message is set and the dialog stays open.
        if (ergebnis is null) return;
        await Auswerten(ergebnis);
    }

    private async Task BeiSpeichern()
    {
        if (Anlegen is null) return;
        // The name is checked before the numbers. With a blank name and missing numbers, only the
        // name message appears.
        if (string.IsNullOrWhiteSpace(Daten.Name))
        {
            _meldung = MeldungNameFehlt;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        if (!ZahlenStehen()) return;
        // Daten.Name is passed unchanged. BeiSpeichernUnter trims its name.
        await Auswerten(Anlegen(Daten, Daten.Name));
    }

    private async Task BeiSpeichernUnter(string? name)
    {
        // The prompt is closed first, so it is gone whatever the outcome below.
        _namensfrage = false;
        // A null name returns without a message. A missing Anlegen delegate also saves nothing.
        if (name is null || Anlegen is null) return;
        if (string.IsNullOrWhiteSpace(name))
        {
            _meldung = MeldungNameFehlt;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        if (!ZahlenStehen()) return;
        // Surrounding spaces are removed, so "  Kollektor A " is stored as "Kollektor A". The
        // number check still runs before Anlegen.
        await Auswerten(Anlegen(Daten, name.Trim()));
    }

    private async Task Auswerten(KatalogSpeicherErgebnis ergebnis)
    {
        if (ergebnis.Ok)
        {
            // Success closes the dialog with the name from the result, which may differ from the
            // one entered.
            await Geschlossen.InvokeAsync(ergebnis.Name);
            return;
        }
        // A failure keeps the dialog open and shows the result's text as a warning, so the user
        // can correct and retry.
        _meldung = ergebnis.Meldung;
        _meldungStufe = WarnStufe.Warnung;
    }

    private Task BeiTaste(KeyboardEventArgs e) =>
        e.Key == "Escape" && !_namensfrage ? Geschlossen.InvokeAsync(null) : Task.CompletedTask;
}
