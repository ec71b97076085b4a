/*
 * Renders a Blazor dialog that asks the host for an export preview through Vorbereiten, lists the
 * returned messages, and writes the file through Speichern or, on the enrich path, through
 * Anreichern. Format and postal-code changes lead to Neubilden, which discards outdated answers
 * using the _fassung counter; postal-code edits are debounced through a CancellationTokenSource.
 * Pruefen supplies the reason that saving is blocked: the save bar shows it, a blocked save click
 * turns it into a hint banner, and the AI hook reads it too. While an awaited callback runs,
 * _speichertGerade and _waehltGerade lock the matching controls and make the handlers return
 * early. The dialog closes through Geschlossen, with null meaning cancel.
 */
using System.Threading;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Export;

/// <summary>
/// Dialog zum Exportieren oder Anreichern eines Gebäude-Inhalts als gbXML.
/// Zeigt die Meldungen der Vorbereitung, verlangt ihre Bestätigung und erstellt
/// danach die Datei über die hineingereichten Aufrufe.
/// </summary>
public class GebaeudeExportDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Path ids. They double as the entry values given to the path option group and are the only
    /// values BeiWeg accepts.
    /// </summary>
    private const int WEG_EIGEN = 0;
    private const int WEG_ANREICHERN = 1;

    /// <summary>
    /// Root div, focused once after the first render so that key presses reach BeiTaste.
    /// </summary>
    private ElementReference _wurzel;
    private bool _ersterAufbau = true;
    /// <summary>
    /// Confirmation of the messages. BeiFormat clears it, and so does Neubilden when a new view
    /// moves into or out of the rejected state.
    /// </summary>
    private bool _bestaetigt;
    /// <summary>
    /// True while Speichern or Anreichern is awaited. It disables controls, and Neubilden,
    /// BeiFormat, BeiWeg and a second save attempt return early while it is set.
    /// </summary>
    private bool _speichertGerade;
    /// <summary>
    /// Starts at WEG_EIGEN (0) and only takes effect while AnreicherungSichtbar holds.
    /// </summary>
    private int _weg;
    /// <summary>
    /// Stays false unless all three enrichment callbacks are set and AnreicherungMoeglich returns
    /// true without throwing.
    /// </summary>
    private bool _anreicherbar;
    /// <summary>
    /// True while OriginalWaehlen is awaited. It blocks a second pick, and BeiWeg ignores path
    /// changes while it is set.
    /// </summary>
    private bool _waehltGerade;
    /// <summary>
    /// Cleared each time a new original is chosen, so every new file needs its own confirmation.
    /// </summary>
    private bool _beipackBestaetigt;
    /// <summary>
    /// Null until the first non-null pick. A later pick replaces it, and switching paths keeps it.
    /// </summary>
    private GebaeudeAnreicherungWahl? _wahl;
    private string _plz = "";
    /// <summary>
    /// Holds the Wert of the chosen format, not its index. FormatAbgleichen replaces the initial
    /// empty value with the first format's Wert.
    /// </summary>
    private string _format = "";
    /// <summary>
    /// Banner text. An empty string hides the banner, and a non-empty Ablehnungstext takes
    /// precedence over it.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Warnung;

    /// <summary>Die angebotenen Formate.</summary>
    [Parameter] public IReadOnlyList<GebaeudeExportFormat> Formate { get; set; } = Array.Empty<GebaeudeExportFormat>();

    /// <summary>Alle Fenstertexte.</summary>
    [Parameter] public GebaeudeExportTexte Texte { get; set; } = new();

    /// <summary>
    /// When false, the heading and the close cross are left out. Escape and the save bar can still
    /// close the dialog.
    /// </summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>
    /// Passed to InfoKnopf together with the title.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "GebaeudeExport.btn_Help";

    /// <summary>Verzögerung vor der Neubildung, wenn jemand gerade tippt — Millisekunden.</summary>
    [Parameter] public int Entprellung { get; set; } = 400;

    /// <summary>Bereitet die Übersicht vor.</summary>
    [Parameter] public Func<GebaeudeExportEingabe, Task<GebaeudeExportAnsicht>>? Vorbereiten { get; set; }

    /// <summary>Erstellt die Datei.</summary>
    [Parameter] public Func<GebaeudeExportEingabe, Task<GebaeudeExportErgebnis>>? Speichern { get; set; }

    /// <summary>
    /// Öffnet die rechtliche Zusage. Liefert bei einem Fehler dessen Meldung, die
    /// der Dialog im Banner zeigt.
    /// </summary>
    [Parameter] public Func<Task<string>>? ZusageOeffnen { get; set; }

    /// <summary>Ob die rechtliche Zusage in diesem Fenster angeboten wird.</summary>
    [Parameter] public bool ZusageFreigegeben { get; set; }

    /// <summary>Ob der Weg <em>Original anreichern</em> angeboten wird.</summary>
    [Parameter] public Func<Task<bool>>? AnreicherungMoeglich { get; set; }

    /// <summary>Lässt die Originaldatei wählen; sie darf mehrfach gewählt werden.</summary>
    [Parameter] public Func<Task<GebaeudeAnreicherungWahl>>? OriginalWaehlen { get; set; }

    /// <summary>Bildet <em>und schreibt</em> die Datei aus der Originaldatei und der Maske.</summary>
    [Parameter] public Func<GebaeudeExportEingabe, Task<GebaeudeExportErgebnis>>? Anreichern { get; set; }

    /// <summary>Zeigt den Hinweis, dass die Datei den gespeicherten Stand enthält.</summary>
    [Parameter] public bool GespeicherterStand { get; set; }

    /// <summary>Meldet das Ergebnis beim Schließen; <c>null</c> bei Abbruch.</summary>
    [Parameter] public EventCallback<GebaeudeExportErgebnis> Geschlossen { get; set; }

    /// <summary>Der Weg <em>Original anreichern</em> ist sichtbar und gewählt.</summary>
    public bool Anreichernd => AnreicherungSichtbar && _weg == WEG_ANREICHERN;

    /// <summary>Die Wahl aus dem Dateidialog.</summary>
    public GebaeudeAnreicherungWahl? Wahl => _wahl;

    /// <summary>Ob der Fachmann die Beipackung bestätigt hat.</summary>
    public bool BeipackBestaetigt => _beipackBestaetigt;

    /// <summary>
    /// Null until the first Neubilden completes, and again after a format change until the next one
    /// completes.
    /// </summary>
    public GebaeudeExportAnsicht? Ansicht => _ansicht;

    public string Meldung => _meldung;

    public WarnStufe MeldungStufe => _meldungStufe;

    public bool Bestaetigt => _bestaetigt;

    /// <summary>
    /// Returns the Wert of the selected format, which is what goes into Eingabe.
    /// </summary>
    public string Formatwert => _format;

    /// <summary>
    /// Builds the dialog top to bottom: header, one banner, format choice, consent button, enrich
    /// section, postal code, messages, confirmation switch and save bar. Each sequence number stays
    /// fixed to its position in the source.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-gebexport-dialog");
        // A tabindex of -1 lets the div take focus programmatically, which the keydown handler
        // needs.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, Texte.Titel);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(12, "Dialogname", Texte.Titel);
        builder.CloseComponent();
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(13);
            builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // At most one banner appears. The rejection text from the view beats any _meldung.
        if (Ablehnungstext.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(15);
            builder.AddComponentParameter(16, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(17, "Text", Ablehnungstext);
            builder.CloseComponent();
        }
        else if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(18);
            builder.AddComponentParameter(19, "Stufe", _meldungStufe);
            builder.AddComponentParameter(20, "Text", _meldung);
            builder.CloseComponent();
        }

        // With two or more formats the user picks by index. Otherwise the format is only
        // displayed, falling back to FormatGbxml when no format matches, for example when Formate
        // is empty.
        if (Formate.Count > 1)
        {
            builder.OpenComponent<Optionsgruppe>(21);
            builder.AddComponentParameter(22, "Bezeichnung", Texte.Format);
            builder.AddComponentParameter(23, "Eintraege", Formateintraege);
            builder.AddComponentParameter(24, "Auswahl", Formatindex);
            builder.AddComponentParameter(25, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiFormat));
            builder.AddComponentParameter(26, "Aktiv", !_speichertGerade);
            builder.CloseComponent();

            builder.OpenElement(27, "dl");
            builder.AddAttribute(28, "class", "epos-gebexport-kopf");
            builder.OpenElement(29, "dt");
            builder.AddContent(30, Texte.Stufe);
            builder.CloseElement();
            builder.OpenElement(31, "dd");
            builder.AddContent(32, Umfangtext);
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(33, "dl");
            builder.AddAttribute(34, "class", "epos-gebexport-kopf");
            builder.OpenElement(35, "dt");
            builder.AddContent(36, Texte.Format);
            builder.CloseElement();
            builder.OpenElement(37, "dd");
            builder.AddContent(38, AktuellesFormat?.Text ?? Texte.FormatGbxml);
            builder.CloseElement();
            builder.OpenElement(39, "dt");
            builder.AddContent(40, Texte.Stufe);
            builder.CloseElement();
            builder.OpenElement(41, "dd");
            builder.AddContent(42, Umfangtext);
            builder.CloseElement();
            builder.CloseElement();
        }

        // The consent button needs all three conditions: a format with MitZusage, a ZusageOeffnen
        // callback, and ZusageFreigegeben.
        if (AktuellesFormat is { MitZusage: true } && ZusageOeffnen != null && ZusageFreigegeben)
        {
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "epos-gebexport-zusage");
            builder.AddAttribute(45, "data-stufe", "entwickler");
            builder.AddAttribute(46, "data-bereich", "EXPORT_IDS");
            builder.OpenElement(47, "button");
            builder.AddAttribute(48, "type", "button");
            builder.AddAttribute(49, "class", "epos-knopf epos-gebexport-zusageknopf");
            builder.AddAttribute(50, "disabled", _speichertGerade);
            builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiZusage));
            builder.AddContent(52, Texte.Zusage);
            builder.CloseElement();
            builder.OpenComponent<Herleitungszeile>(53);
            builder.AddComponentParameter(54, "Text", Texte.ZusageHinweis);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // The path choice appears only when enrichment was reported possible and the current
        // format has MitAnreicherung.
        if (AnreicherungSichtbar)
        {
            builder.OpenComponent<Optionsgruppe>(55);
            builder.AddComponentParameter(56, "Bezeichnung", Texte.Weg);
            builder.AddComponentParameter(57, "Eintraege", Wegeintraege);
            builder.AddComponentParameter(58, "Auswahl", (int?)_weg);
            builder.AddComponentParameter(59, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiWeg));
            // Also disabled while the original file is being picked, matching the early return in
            // BeiWeg.
            builder.AddComponentParameter(60, "Aktiv", !_speichertGerade && !_waehltGerade);
            builder.CloseComponent();

            if (Anreichernd)
            {
                builder.OpenElement(61, "div");
                builder.AddAttribute(62, "class", "epos-gebexport-anreicherung");
                builder.OpenComponent<Herleitungszeile>(63);
                builder.AddComponentParameter(64, "Text", Texte.AnreicherungHinweis);
                builder.CloseComponent();
                builder.OpenElement(65, "button");
                builder.AddAttribute(66, "type", "button");
                builder.AddAttribute(67, "class", "epos-knopf epos-gebexport-originalknopf");
                builder.AddAttribute(68, "disabled", _speichertGerade || _waehltGerade);
                builder.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiOriginalWaehlen));
                builder.AddContent(70, Texte.OriginalWaehlen);
                builder.CloseElement();

                if (_wahl != null)
                {
                    builder.OpenElement(71, "dl");
                    builder.AddAttribute(72, "class", "epos-gebexport-kopf epos-gebexport-original");
                    builder.OpenElement(73, "dt");
                    builder.AddContent(74, Texte.Originaldatei);
                    builder.CloseElement();
                    builder.OpenElement(75, "dd");
                    builder.AddAttribute(76, "class", "epos-gebexport-originalname");
                    builder.AddContent(77, _wahl.Dateiname);
                    builder.CloseElement();
                    builder.OpenElement(78, "dt");
                    builder.AddContent(79, Texte.Importquelle);
                    builder.CloseElement();
                    builder.OpenElement(80, "dd");
                    builder.AddAttribute(81, "class", "epos-gebexport-quelle");
                    builder.AddContent(82, _wahl.Quelle);
                    builder.CloseElement();
                    builder.CloseElement();

                    // A non-null Grund shows an error with the reason inserted into Verweigert,
                    // plus a button that returns to the own-file path.
                    if (_wahl.Grund is { } grund)
                    {
                        builder.OpenComponent<Warnbanner>(83);
                        builder.AddComponentParameter(84, "Stufe", WarnStufe.Fehler);
                        builder.AddComponentParameter(85, "Text", Format(Texte.Verweigert, grund));
                        builder.CloseComponent();
                        builder.OpenElement(86, "button");
                        builder.AddAttribute(87, "type", "button");
                        builder.AddAttribute(88, "class", "epos-knopf epos-gebexport-stattknopf");
                        builder.AddAttribute(89, "disabled", _speichertGerade);
                        builder.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiStattEigene));
                        builder.AddContent(91, Texte.StattEigene);
                        builder.CloseElement();
                    }

                    if (_wahl.Meldungen.Count > 0)
                    {
                        builder.AddContent(92, Meldungstabelle(_wahl.Meldungen, "epos-raster epos-gebexport-anrmeldungen"));
                    }

                    // The packaging switch is driven by Verweigert, while Pruefen blocks saving on
                    // Grund.
                    if (!_wahl.Verweigert)
                    {
                        builder.OpenComponent<Schalter>(93);
                        builder.AddComponentParameter(94, "Bezeichnung", Texte.BeipackBestaetigen);
                        builder.AddComponentParameter(95, "Wert", _beipackBestaetigt);
                        builder.AddComponentParameter(96, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiBeipack));
                        builder.AddComponentParameter(97, "Aktiv", !_speichertGerade);
                        builder.CloseComponent();
                    }
                }
                builder.CloseElement();
            }
        }

        builder.OpenComponent<Formularraster>(98);
        builder.AddComponentParameter(99, "Einspaltig", true);
        // The child content is a separate RenderFragment with its own builder, evaluated when
        // Formularraster renders it. Each render therefore reads the current _plz.
        builder.AddAttribute(100, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Textfeld>(101);
            inhalt.AddComponentParameter(102, "Bezeichnung", Texte.Plz);
            inhalt.AddComponentParameter(103, "Wert", _plz);
            inhalt.AddComponentParameter(104, "WertChanged", EventCallback.Factory.Create<string>(this, BeiPlz));
            inhalt.AddComponentParameter(105, "Kurz", true);
            // Caps the postal-code field at 12 characters.
            inhalt.AddComponentParameter(106, "Hoechstlaenge", (int?)12);
            inhalt.CloseComponent();
            inhalt.OpenComponent<Herleitungszeile>(107);
            inhalt.AddComponentParameter(108, "Text", Texte.PlzHinweis);
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        if (GespeicherterStand)
        {
            builder.OpenElement(109, "p");
            builder.AddAttribute(110, "class", "epos-leisezeile epos-gebexport-gespeichert");
            builder.AddContent(111, Texte.GespeicherterStand);
            builder.CloseElement();
        }

        builder.OpenComponent<Gruppenkopf>(112);
        builder.AddComponentParameter(113, "Titel", Texte.GruppeMeldungen);
        builder.CloseComponent();

        // Three states: preparation still running (null view), no messages, or a table of
        // messages.
        if (_ansicht == null)
        {
            builder.OpenElement(114, "p");
            builder.AddAttribute(115, "class", "epos-leisezeile epos-gebexport-vorbereitung");
            builder.AddContent(116, Texte.Vorbereitung);
            builder.CloseElement();
        }
        else if (_ansicht.Meldungen.Count == 0)
        {
            builder.OpenElement(117, "p");
            builder.AddAttribute(118, "class", "epos-leisezeile");
            builder.AddContent(119, Texte.KeineMeldungen);
            builder.CloseElement();
        }
        else
        {
            builder.AddContent(120, Meldungstabelle(_ansicht.Meldungen, "epos-raster epos-gebexport-meldungen"));
        }

        // No confirmation is offered for a rejected view, because rejection cannot be saved
        // anyway.
        if (_ansicht is { Abgelehnt: false })
        {
            builder.OpenComponent<Schalter>(121);
            builder.AddComponentParameter(122, "Bezeichnung", Texte.Bestaetigen);
            builder.AddComponentParameter(123, "Wert", _bestaetigt);
            builder.AddComponentParameter(124, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiBestaetigung));
            builder.AddComponentParameter(125, "Aktiv", !_speichertGerade);
            builder.CloseComponent();
        }

        // A rejected view gets a close-only bar whose result always cancels. Otherwise OK depends
        // only on the view existing and no save running, so a blocked click still reaches
        // BeiErgebnis and shows the reason.
        if (_ansicht is { Abgelehnt: true })
        {
            builder.OpenComponent<SpeichernLeiste>(126);
            builder.AddComponentParameter(127, "OkText", Texte.Schliessen);
            builder.AddComponentParameter(128, "MitAbbrechen", false);
            builder.AddComponentParameter(129, "Ergebnis", EventCallback.Factory.Create<bool>(this, _ => Abbrechen()));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<SpeichernLeiste>(130);
            builder.AddComponentParameter(131, "OkText", Texte.Speichern);
            builder.AddComponentParameter(132, "AbbrechenText", Texte.Abbrechen);
            builder.AddComponentParameter(133, "OkErlaubt", _ansicht != null && !_speichertGerade);
            builder.AddComponentParameter(134, "OkSperrgrund", OkSperrgrund);
            builder.AddComponentParameter(135, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    /// <summary>Tabelle der Meldungen mit Stufe und Text.</summary>
    private RenderFragment Meldungstabelle(IReadOnlyList<GebaeudeExportMeldung> meldungen, string klasse) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-raster-huelle");
        builder.OpenElement(2, "table");
        builder.AddAttribute(3, "class", klasse);
        builder.OpenElement(4, "thead");
        builder.OpenElement(5, "tr");
        builder.OpenElement(6, "th");
        builder.AddContent(7, Texte.SpalteStufe);
        builder.CloseElement();
        builder.OpenElement(8, "th");
        builder.AddContent(9, Texte.SpalteMeldung);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(10, "tbody");
        for (var i = 0; i < meldungen.Count; i++)
        {
            var m = meldungen[i];
            builder.OpenElement(11, "tr");
            builder.AddAttribute(12, "class", Meldungsklasse(m));
            builder.AddAttribute(13, "data-schluessel", m.Schluessel);
            // Rows are keyed by list position, so the diff matches rows by index rather than by
            // message.
            builder.SetKey(i);
            builder.OpenElement(14, "td");
            builder.AddContent(15, m.Stufentext);
            builder.CloseElement();
            builder.OpenElement(16, "td");
            builder.AddAttribute(17, "class", "epos-gebexport-meldungstext");
            builder.AddContent(18, m.Text);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Runs after every parameter update. If the host replaces Formate with a list that lacks
    /// _format, the first entry is selected.
    /// </summary>
    protected override void OnParametersSet()
    {
        FormatAbgleichen();
    }

    /// <summary>Hält das gewählte Format in der Formatliste.</summary>
    private void FormatAbgleichen()
    {
        // Example: _format is "" and Formate is [A, B], so _format becomes A.Wert. An empty
        // Formate leaves _format unchanged.
        if (Formate.Count > 0 && !Formate.Any(f => f.Wert == _format))
            _format = Formate[0].Wert;
    }

    /// <summary>
    /// Blazor runs OnInitialized and then OnInitializedAsync before the first OnParametersSet.
    /// Reconciling here means the first Vorbereiten call already receives a valid format.
    /// </summary>
    protected override void OnInitialized()
    {
        FormatAbgleichen();
        // Registers the AI mask under "GebaeudeExport" with the lazily built view and the hooks.
        // The registration is released in Dispose.
        _kiMaske = KiMaskenanmeldung.Fuer<GebaeudeExportKiSicht>("GebaeudeExport", KiSicht, KiHaken());
    }

    protected override async System.Threading.Tasks.Task OnInitializedAsync()
    {
        // The preview is requested before the enrichment check, so "preparing" is shown during
        // that first call.
        await Neubilden();

        if (AnreicherungMoeglich != null && Anreichern != null && OriginalWaehlen != null)
        {
            try
            {
                _anreicherbar = await AnreicherungMoeglich();
            }
            catch (Exception)
            {
                // A failing check is treated as enrichment not being possible.
                _anreicherbar = false;
            }
        }
    }

    /// <summary>
    /// Setzt den Fokus auf das Fenster, damit es die Tastatur erhält.
    /// </summary>
    protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // Focuses without scrolling the page so that Escape works at once.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    private KiMaskenanmeldung? _kiMaske;
    private GebaeudeExportKiSicht? _kiSicht;

    /// <summary>Was die KI lesen und ändern darf.</summary>
    private GebaeudeExportKiSicht KiSicht()
    {
        // Built once and cached, so the AI always receives the same instance with closures over
        // this dialog's fields.
        var k = _kiSicht;
        if (k == null)
        {
            k = new GebaeudeExportKiSicht
            {
                PlzLesen = () => _plz,
                PlzSetzen = w =>
                {
                    // Null becomes "". BeiPlz then runs through InvokeAsync on the renderer's
                    // context and is not awaited, so the AI path also goes through the debounce
                    // and rebuild.
                    _plz = w ?? "";
                    _ = InvokeAsync(() => BeiPlz(_plz));
                },
                BestaetigtLesen = () => _bestaetigt,
            };
            _kiSicht = k;
        }
        return k;
    }

    /// <summary>Ansicht auffrischen und Prüfung werten.</summary>
    private KiMaskenhaken KiHaken() =>
        new()
        {
            Auffrischen = () => _ = InvokeAsync(StateHasChanged),
            Pruefen = () => Pruefen() ?? "",
        };

    public void Dispose()
    {
        // Cancelling makes a pending debounce delay throw, so BeiPlz returns without calling
        // Neubilden on the disposed component.
        _entprellung?.Cancel();
        _entprellung?.Dispose();
        // Releases the AI registration made in OnInitialized.
        _kiMaske?.Dispose();
    }

    /// <summary>Blendet die Ablehnung über der Übersicht ein; leer, wenn keine vorliegt.</summary>
    private string Ablehnungstext =>
        _ansicht?.Ablehnung is { } ablehnung ? Format(Texte.Abgelehnt, ablehnung) : "";

    /// <summary>
    /// Null when Formate is empty or no entry has the current Wert.
    /// </summary>
    private GebaeudeExportFormat? AktuellesFormat => Formate.FirstOrDefault(f => f.Wert == _format);

    private string Umfangtext => AktuellesFormat?.Umfang ?? Texte.StufeDaten;

    /// <summary>
    /// Entry values are list positions, not Wert strings. Formatindex and BeiFormat translate
    /// between the two.
    /// </summary>
    private IReadOnlyList<(int Wert, string Text)> Formateintraege =>
        Formate.Select((f, i) => (i, f.Text)).ToList();

    /// <summary>
    /// Linear search for the position of _format. It returns null when the value is not in the
    /// list.
    /// </summary>
    private int? Formatindex
    {
        get
        {
            for (int i = 0; i < Formate.Count; i++)
            {
                if (Formate[i].Wert == _format) return i;
            }
            return null;
        }
    }

    /// <summary>
    /// Snapshot of the postal code and format at the moment of the call.
    /// </summary>
    private GebaeudeExportEingabe Eingabe() => new(_plz, _format);

    private bool AnreicherungSichtbar => _anreicherbar && AktuellesFormat?.MitAnreicherung == true;

    private IReadOnlyList<(int Wert, string Text)> Wegeintraege =>
        new (int, string)[]
        {
            (WEG_EIGEN, Texte.WegEigen),
            (WEG_ANREICHERN, Texte.WegAnreichern),
        };

    private GebaeudeExportAnsicht? _ansicht;

    /// <summary>
    /// Null while no view exists. OkErlaubt is false then anyway.
    /// </summary>
    private string? OkSperrgrund => _ansicht != null ? Pruefen() : null;

    /// <summary>
    /// Any level other than Warnung or Fehler, including Hinweis, gets the hint class.
    /// </summary>
    private static string Meldungsklasse(GebaeudeExportMeldung m) => m.Stufe switch
    {
        WarnStufe.Warnung => "epos-gebexport-meldung--warnung",
        WarnStufe.Fehler => "epos-gebexport-meldung--fehler",
        _ => "epos-gebexport-meldung--hinweis"
    };

    /// <summary>Wertet die Vorlage aus; scheitert sie, wird die Vorlage selbst geliefert.</summary>
    private static string Format(string vorlage, params object[] werte)
    {
        try
        {
            // Example: a Verweigert of "Abgelehnt: {0}" with one reason fills {0}. A template that
            // references {1} throws FormatException, and the raw template is returned. A null
            // template yields "".
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, vorlage ?? "", werte);
        }
        catch (FormatException)
        {
            return vorlage ?? "";
        }
    }

    private async Task BeiFormat(int? index)
    {
        // Ignores a null or out-of-range index and any change while saving.
        if (index is not { } i || i < 0 || i >= Formate.Count || _speichertGerade) return;
        // Choosing the current format again does nothing, so the confirmation is kept.
        if (Formate[i].Wert == _format) return;

        _format = Formate[i].Wert;
        // A new format invalidates the confirmation, the banner, any pending postal-code refresh
        // and the old view. The null view shows "preparing" and blocks OK until Neubilden returns.
        _bestaetigt = false;
        _meldung = "";
        _entprellung?.Cancel();
        _ansicht = null;
        await Neubilden();
    }

    private void BeiWeg(int? id)
    {
        // Path changes are ignored while saving or picking a file, and ids other than the two
        // constants are rejected.
        if (id is not { } i || _speichertGerade || _waehltGerade) return;
        if (i != WEG_EIGEN && i != WEG_ANREICHERN) return;
        _weg = i;
        // _wahl and _beipackBestaetigt are kept, so switching back to enriching restores the
        // earlier pick.
        _meldung = "";
    }

    private async Task BeiOriginalWaehlen()
    {
        if (OriginalWaehlen == null || _waehltGerade || _speichertGerade) return;

        _waehltGerade = true;
        _meldung = "";
        GebaeudeAnreicherungWahl? ziel;
        try
        {
            // The finally clears the flag even if the callback throws. The exception still
            // propagates.
            ziel = await OriginalWaehlen();
        }
        finally
        {
            _waehltGerade = false;
        }

        // A null result leaves the previous pick and its confirmation untouched.
        if (ziel is null) return;

        _wahl = ziel;
        _beipackBestaetigt = false;
    }

    private void BeiStattEigene()
    {
        if (_speichertGerade) return;
        // Only switches the path. The refused pick stays in _wahl.
        _weg = WEG_EIGEN;
        _meldung = "";
    }

    private void BeiBeipack(bool wert)
    {
        _beipackBestaetigt = wert;

        // Clears the banner only when it shows the packaging block reason set by BeiErgebnis.
        // Other messages stay.
        if (wert && _meldung == Texte.SperreBeipack) _meldung = "";
    }

    private async Task BeiZusage()
    {
        if (ZusageOeffnen == null) return;

        // The callback returns an error text. An empty result hides the banner, because the level
        // set below only matters when the text is non-empty.
        var meldung = await ZusageOeffnen();
        _meldung = meldung ?? "";
        _meldungStufe = WarnStufe.Fehler;
    }

    /// <summary>Fasst die Änderung auf und holt nach der Ruhezeit neu.</summary>
    private CancellationTokenSource? _entprellung;

    /// <summary>Kommt eine Antwort nach der nächsten, ist sie veraltet.</summary>
    private int _fassung;

    /// <summary>
    /// Each call cancels and disposes the previous delay and starts a new one, so only the last
    /// change within the window reaches Neubilden. Example with Entprellung 400: changes at 0 ms
    /// and 150 ms cancel the first delay, the second ends at 550 ms, and one rebuild follows.
    /// </summary>
    private async Task BeiPlz(string wert)
    {
        _plz = wert ?? "";
        _meldung = "";

        _entprellung?.Cancel();
        _entprellung?.Dispose();
        _entprellung = null;

        // Zero or a negative value disables debouncing and rebuilds at once.
        if (Entprellung <= 0)
        {
            await Neubilden();
            // An explicit render is needed because the AI path calls BeiPlz outside a UI event,
            // where Blazor would not re-render on its own.
            StateHasChanged();
            return;
        }

        // The local source keeps the delay bound to its own token even after a later call replaces
        // _entprellung.
        var quelle = new CancellationTokenSource();
        _entprellung = quelle;
        try
        {
            await Task.Delay(Entprellung, quelle.Token);
        }
        catch (OperationCanceledException)
        {
            // Cancelled by a newer change, a format change, saving, closing or Dispose. That
            // caller takes over, so no rebuild happens here.
            return;
        }

        await Neubilden();
        StateHasChanged();
    }

    private async Task Neubilden()
    {
        // Skipped while saving, so a debounced refresh cannot overwrite the view mid-save.
        if (Vorbereiten == null || _speichertGerade) return;

        // Eine überholte Antwort wird verworfen.
        var fassung = ++_fassung;
        // Example: call A takes version 5, call B takes 6 before A returns, so A sees 5 ≠ 6 and
        // drops its answer. BeiErgebnis also increments _fassung, so a preview running when saving
        // starts is dropped too.
        var ansicht = await Vorbereiten(Eingabe());
        if (fassung != _fassung) return;

        // A missing previous view counts as not rejected, so a rejected first answer leaves
        // _bestaetigt false.
        var warVerworfen = _ansicht?.Abgelehnt ?? false;
        _ansicht = ansicht;
        // Wechselt die Ansicht in den Fall der Ablehnung oder aus ihm heraus,
        // muss neu bestätigt werden.
        if (ansicht.Abgelehnt != warVerworfen) _bestaetigt = false;
    }

    private void BeiBestaetigung(bool wert)
    {
        _bestaetigt = wert;
        // Clears the banner only when it shows the "confirm first" reason set by a blocked save.
        if (wert && _meldung == Texte.SperreBestaetigen) _meldung = "";
    }

    /// <summary>
    /// Was den Knopf grau lässt; <c>null</c>, wenn gespeichert werden darf.
    /// </summary>
    private string? Pruefen()
    {
        // The order of checks decides which single reason appears: preparation, rejection,
        // confirmation, then the enrich checks for pick, refusal and packaging.
        if (_ansicht == null) return Texte.Vorbereitung;
        if (_ansicht.Abgelehnt) return Ablehnungstext;
        if (!_bestaetigt) return Texte.SperreBestaetigen;

        if (Anreichernd)
        {
            if (_wahl == null) return Texte.SperreOriginal;
            if (_wahl.Grund is { } grund) return Format(Texte.Verweigert, grund);
            if (!_beipackBestaetigt) return Texte.SperreBeipack;
        }

        return null;
    }

    /// <summary>
    /// Erstellt die Datei — oder bricht ab. Ist das Speichern gesperrt, erscheint
    /// der Sperrgrund als Hinweis.
    /// </summary>
    private async Task BeiErgebnis(bool ok)
    {
        // False from the save bar means cancel.
        if (!ok)
        {
            await Abbrechen();
            return;
        }
        if (_speichertGerade) return;

        // Saving is checked again here because OK stays enabled while Pruefen still reports a
        // reason.
        var sperre = Pruefen();
        if (sperre != null)
        {
            _meldung = sperre;
            // Shown as a hint. BeiBestaetigung or BeiBeipack clear it once the matching condition
            // is met.
            _meldungStufe = WarnStufe.Hinweis;
            return;
        }

        // The path decides the callback. If that callback is missing, the click does nothing.
        var ziel = Anreichernd ? Anreichern : Speichern;
        if (ziel == null) return;

        // Cancels any pending debounce and bumps the version so that no preview answer lands
        // during or after the save.
        _entprellung?.Cancel();
        _fassung++;
        _meldung = "";
        _speichertGerade = true;
        GebaeudeExportErgebnis ergebnis;
        try
        {
            ergebnis = await ziel(Eingabe());
        }
        finally
        {
            // Always unlocks, even when the callback throws. The exception then leaves this
            // method.
            _speichertGerade = false;
        }

        // An aborted result keeps the dialog open without any message.
        if (ergebnis.Abgebrochen) return;

        if (!ergebnis.Gespeichert)
        {
            // When the failed result carries messages, they replace the view so the table shows
            // why saving failed. The banner then shows the result's Text as an error.
            if (ergebnis.Meldungen != null)
            {
                _ansicht = new GebaeudeExportAnsicht(ergebnis.Meldungen, null);
            }
            _meldung = ergebnis.Text;
            _meldungStufe = WarnStufe.Fehler;
            return;
        }

        // Only a saved result closes the dialog, and it is passed on to Geschlossen.
        await Geschlossen.InvokeAsync(ergebnis);
    }

    /// <summary>Escape schließt den Dialog, solange nicht gespeichert wird.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored during a save, so the dialog cannot close while a file is being
        // written.
        if (e.Key != "Escape" || _speichertGerade) return Task.CompletedTask;
        return Abbrechen();
    }

    private Task Abbrechen()
    {
        // Stops a pending debounce before closing, then reports null as cancel.
        _entprellung?.Cancel();
        return Geschlossen.InvokeAsync(null);
    }
}
