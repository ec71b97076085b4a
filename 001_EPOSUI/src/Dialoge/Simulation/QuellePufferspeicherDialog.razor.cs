/*
 * Edits which buffer storage serves as a heat source, and its parameters, as a Blazor component
 * built by hand in BuildRenderTree. OnInitialized copies the incoming Daten once into private
 * fields and preselects a buffer. Rendering and OK-checking then split into three branches: the
 * boiler case (Daten.IstKessel) shows a temperature reference, a cold-storage buffer shows only a
 * hint and its check, and any other buffer shows the source parameters. OK returns a `with` copy
 * of Daten through Geschlossen, while cancel, the close cross and Escape pass null. The buffer
 * management can be opened as a sibling sheet, and its end reloads the list and carries the
 * selection over. The same fields are also read and written through a registered Ki view.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Dialog Wärmequelle Pufferspeicher (Form_QuellePufferspeicher).
/// </summary>
public class QuellePufferspeicherDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Option values of the temperature reference group. Temperaturbezuege uses the literals 0 and
    /// 1 and TemperaturbezugUmschalten compares with 1, so these constants must keep exactly these
    /// values.
    /// </summary>
    public const int BERECHNET = 0;
    public const int FEST = 1;

    /// <summary>
    /// Read for the initial field values in OnInitialized and also at render and OK time
    /// (IstKessel, WPName, IdPuffer, Pufferspeicher). Edits are never written into it: OK hands
    /// back a `with` copy instead.
    /// </summary>
    [Parameter] public QuellePufferspeicherDaten Daten { get; set; } = new();
    /// <summary>
    /// The list drawn, searched and checked. After the management sheet ends it is replaced by the
    /// result of Neuladen, so every lookup by _idPuffer must cope with the marked id being gone.
    /// </summary>
    [Parameter] public IReadOnlyList<QuellPufferzeile> Puffer { get; set; } = Array.Empty<QuellPufferzeile>();
    /// <summary>Liefert die Gaben der Verwaltung Pufferspeicher; ohne sie bleibt der Knopf „Pufferspeicher anlegen…“ weg.</summary>
    [Parameter] public Func<PufferverwaltungEinstieg>? VerwaltungGaben { get; set; }
    /// <summary>Holt nach dem Ende der Verwaltung die frische Speicherliste.</summary>
    [Parameter] public Func<IReadOnlyList<QuellPufferzeile>>? Neuladen { get; set; }
    /// <summary>Nutzbare Kapazität in kWh aus Liter und Spreizung.</summary>
    [Parameter] public Func<double, double, double>? Kapazitaet { get; set; }
    /// <summary>
    /// Receives the edited copy of Daten on OK, and null on cancel, the close cross or Escape.
    /// </summary>
    [Parameter] public EventCallback<QuellePufferspeicherDaten> Geschlossen { get; set; }
    /// <summary>Die Steuerwerte des Temperaturbezugs – die Werte selbst bleiben unübersetzt.</summary>
    [Parameter] public string SteuerwertBerechnet { get; set; } = "berechnet";
    [Parameter] public string SteuerwertFest { get; set; } = "fest";
    [Parameter] public string TitelText { get; set; } = "Wärmequelle Pufferspeicher";
    /// <summary>
    /// {0} takes Daten.WPName; used only when that name is not empty.
    /// </summary>
    [Parameter] public string TitelMitWp { get; set; } = "Wärmequelle Pufferspeicher — {0}";
    /// <summary>False, wenn der Blattrahmen den Titel selbst führt – sonst stünde er doppelt.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;
    [Parameter] public string KopfText { get; set; } = "Pufferspeicher des Projekts:";
    [Parameter] public string GbParameter { get; set; } = "Quellparameter";
    [Parameter] public string LblQuelltemperatur { get; set; } = "Quelltemperatur:";
    [Parameter] public string LblSpreizung { get; set; } = "Nutzbare Spreizung:";
    [Parameter] public string LblRegeneration { get; set; } = "Regeneration:";
    [Parameter] public string UnbegrenztText { get; set; } = "Quelle unbegrenzt verfügbar";
    /// <summary>
    /// {0} takes the entered source temperature with at most one decimal, e.g. 8.25 gives "8.3" in
    /// a culture that uses a point.
    /// </summary>
    [Parameter] public string UnbegrenztKonfliktMuster { get; set; } = "Quelle unbegrenzt verfügbar — Speicherkopplung AUS, konstant {0} °C!";
    [Parameter] public string HinweisQuellwaerme { get; set; } = "";
    [Parameter] public string HinweisKaskade { get; set; } = "";
    [Parameter] public string HinweisKaelte { get; set; } =
        "Kopplung über Speicher: Die Wärmepumpe entzieht dem Kältespeicher Wärme und kühlt ihn; die Prozesskälte erwärmt ihn wieder, was er nicht aufnimmt, deckt die Kältefolge. Temperatur und Kapazität kommen aus dem Speicher – Quelltemperatur, Spreizung, Regeneration und „unbegrenzt“ gelten hier nicht.";
    [Parameter] public string HinweisKeinProjektpuffer { get; set; } =
        "Das Projekt enthält noch keinen Pufferspeicher. Über „Pufferspeicher anlegen…“ einen anlegen.";
    /// <summary>
    /// {0} takes the stored buffer name from Daten.Pufferspeicher.
    /// </summary>
    [Parameter] public string HinweisAltbezeichner { get; set; } = "Quelle bisher nur über den Namen „{0}“. Mit OK wird der markierte Speicher fest zugeordnet.";
    /// <summary>
    /// {0} takes the capacity formatted with one decimal in the current culture.
    /// </summary>
    [Parameter] public string AnzeigeKapazitaet { get; set; } = "Nutzbare Kapazität: {0} kWh";
    /// <summary>Ohne Verwaltung (VerwaltungGaben == null) bleibt der Knopf weg.</summary>
    [Parameter] public string BtnPufferAnlegen { get; set; } = "Pufferspeicher anlegen…";
    [Parameter] public string VerwaltungTitel { get; set; } = "Verwaltung Pufferspeicher";
    [Parameter] public string LblTempBezug { get; set; } = "Temperaturbezug";
    [Parameter] public string RbBerechnet { get; set; } = "berechnet (aus der Anlage)";
    [Parameter] public string RbFest { get; set; } = "fest vorgegeben";
    [Parameter] public string LblTbVorlauf { get; set; } = "Vorlauf:";
    [Parameter] public string LblTbRuecklauf { get; set; } = "Rücklauf:";
    [Parameter] public string LblTbHinweis { get; set; } = "";
    [Parameter] public string LblAnschlusshoehe { get; set; } = "Quell-Entnahmehöhe:";
    [Parameter] public string LblAnschlusshoeheHinweis { get; set; } = "";
    [Parameter] public string SpalteSpeicher { get; set; } = "Pufferspeicher";
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string MsgAuswahl { get; set; } = "Bitte einen Pufferspeicher auswählen!";
    [Parameter] public string MsgAnschlusshoehe { get; set; } =
        "Die Quell-Entnahmehöhe muss zwischen 0 und 1 liegen (1 = ganz oben, 0 = ganz unten).\nLeer lassen heißt oben.";
    [Parameter] public string MsgTemperaturpaar { get; set; } =
        "Bitte Vorlauf und Rücklauf als ganze Zahlen eintragen: Rücklauf über 0 °C und Vorlauf über Rücklauf. Wer keine Vorgabe machen möchte, wählt „berechnet (aus der Anlage)“.";
    [Parameter] public string MsgZahlenwerte { get; set; } = "Bitte gültige Zahlenwerte eintragen!";
    [Parameter] public string MsgSpreizung { get; set; } = "Die nutzbare Spreizung muss größer als 0 K sein!";
    /// <summary>
    /// Passed unchanged to the InfoKnopf in the header.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_QuellePufferspeicher.btn_Help";

    /// <summary>
    /// Root div of the dialog, focused after the first render so that its onkeydown handler
    /// receives Escape.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Guards the one-time focus in OnAfterRenderAsync.
    /// </summary>
    private bool _ersterAufbau = true;
    private IReadOnlyList<QuellPufferzeile> _puffer = Array.Empty<QuellPufferzeile>();
    /// <summary>
    /// The three source parameters are nullable because an empty field yields null; OK in the
    /// source-parameter branch rejects any of them being null.
    /// </summary>
    private double? _temperatur;
    private double? _spreizung;
    private double? _regeneration;
    /// <summary>
    /// Id of the marked buffer; 0 means none. Written by VorauswahlSetzen, PufferWaehlen, the Ki
    /// view and the end of the management sheet.
    /// </summary>
    private int _idPuffer;
    private bool _unbegrenzt;
    /// <summary>
    /// Relative withdrawal height; null is allowed and kept, and a value is accepted only from 0 to
    /// 1 inclusive.
    /// </summary>
    private double? _anschlusshoehe;
    /// <summary>
    /// True when the temperature reference is fixed; only the boiler branch shows or uses it.
    /// </summary>
    private bool _fest;
    /// <summary>
    /// Flow and return temperatures as whole numbers; null means the field is empty.
    /// </summary>
    private int? _tbVorlauf;
    private int? _tbRuecklauf;
    /// <summary>
    /// Text of the banner under the header. Meldet sets it, and each successful OK clears it before
    /// closing.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Meldet always sets Warnung, so this keeps its initial value.
    /// </summary>
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    /// <summary>Die Verwaltung Pufferspeicher ist gerade aufs Blatt gehoben – dann bleibt vom Grundriss nichts
    /// stehen, bis die Verwaltung endet.</summary>
    private bool _verwaltungOffen;
    /// <summary>
    /// Built once in OnInitialized; the registration reads it through a closure.
    /// </summary>
    private QuellePufferspeicherKiSicht? _kiSicht;
    /// <summary>
    /// Disposed in Dispose so the registration ends with the component.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Non-null while the management sheet is rendered. VerwaltungBeendet clears it before calling
    /// Abschliessen, so a second end signal (Zurueck, Geschlossen or Escape) does nothing.
    /// </summary>
    private PufferverwaltungEinstieg? _einstieg;
    /// <summary>
    /// Captured reference to the management component, read on its end for the buffer it has
    /// selected.
    /// </summary>
    private PufferspeicherDialog? _verwaltung;

    /// <summary>Der laufende Puffer der Wärmequelle Pufferspeicher; 0, solange die Liste leer ist.</summary>
    public int GewaehlterPuffer => _idPuffer;
    /// <summary>Die letzte Meldung der Maske (Prüffehler oder leer).</summary>
    public string Meldung => _meldung;

    /// <summary>Die Verwaltung ist gerade aufs Blatt gehoben.</summary>
    public bool VerwaltungOffen => _verwaltungOffen;

    /// <summary>Der Temperaturbezug der Wärmequelle Pufferspeicher ist fest vorgegeben.</summary>
    public bool Fest => _fest;

    /// <summary>Die eingetragenen Vorlauf-/Rücklaufwerte als Paar.</summary>
    public (int?, int?) Temperaturpaar => (_tbVorlauf, _tbRuecklauf);

    /// <summary>Die Quelle ist unbegrenzt verfügbar.</summary>
    public bool Unbegrenzt => _unbegrenzt;

    /// <summary>Der markierte Puffer ist ein Kältespeicher – dann übernimmt die Speicherkopplung Temperatur und
    /// Kapazität, nicht das Blatt.</summary>
    public bool KaeltespeicherGewaehlt =>
        Puffer.Any(z => z.Id == _idPuffer && z.Kaeltespeicher);

    /// <summary>Die Prüfung der Kältespeicher-Kopplung am markierten Puffer (leer, wenn er passt).</summary>
    public string Kaeltepruefung =>
        Puffer.FirstOrDefault(z => z.Id == _idPuffer && z.Kaeltespeicher)?.Pruefung ?? "";

    /// <summary>Die Prüfung der Verbundanlagen-Sperre am markierten Puffer – nur bei Puffern, die kein Kältespeicher sind.</summary>
    public string Verbundpruefung =>
        Puffer.FirstOrDefault(z => z.Id == _idPuffer && !z.Kaeltespeicher)?.Pruefung ?? "";

    /// <summary>Unbegrenzt ist angehakt, obwohl ein Puffer ohne Kältespeicher markiert ist.</summary>
    public bool UnbegrenztKonflikt => _unbegrenzt && _idPuffer > 0 && !KaeltespeicherGewaehlt;

    /// <summary>Der Maskentitel, mit dem Namen der Wärmepumpe hinten angehängt, sofern einer bekannt ist.</summary>
    public string Titel => string.IsNullOrEmpty(Daten.WPName)
        ? TitelText
        : string.Format(TitelMitWp, Daten.WPName);

    /// <summary>
    /// First header stays empty for the selection column; the two entries match the column measure
    /// "44px 1fr" in ListeZeichnen.
    /// </summary>
    private IReadOnlyList<string> Listenspalten => new[] { "", SpalteSpeicher };

    /// <summary>
    /// Values 0 and 1 correspond to BERECHNET and FEST.
    /// </summary>
    private IReadOnlyList<(int Wert, string Beschriftung)> Temperaturbezuege => new[]
    {
        (0, RbBerechnet),
        (1, RbFest),
    };

    /// <summary>Die Verwaltung steht bereit, sobald der Aufruf beschickt ist.</summary>
    private bool PufferAnlegenMoeglich => VerwaltungGaben is not null;

    /// <summary>Der Hinweis, solange die Quelle nur über den Namen und nicht über die Nummer zugeordnet ist.</summary>
    public string Altbezeichnerhinweis => Daten.IdPuffer <= 0 && !string.IsNullOrEmpty(Daten.Pufferspeicher)
        ? string.Format(HinweisAltbezeichner, Daten.Pufferspeicher)
        : "";

    /// <summary>Die Kurzdaten des markierten Puffers; leer, wenn keiner markiert ist.</summary>
    public string Speicherdaten =>
        Puffer.FirstOrDefault(z => z.Id == _idPuffer)?.Daten ?? "";

    /// <summary>Der Warntext zum Unbegrenzt-Konflikt mit der eingetragenen Quelltemperatur.</summary>
    public string UnbegrenztKonflikttext =>
        string.Format(UnbegrenztKonfliktMuster, _temperatur.GetValueOrDefault().ToString("0.#", CultureInfo.CurrentCulture));

    /// <summary>Die nutzbare Kapazität des markierten Puffers; leer ohne Rechner, Spreizung oder Markierung.</summary>
    public string Kapazitaetszeile
    {
        get
        {
            // Without a calculator or with an empty spread no line is shown. A spread of 0 still
            // reaches the calculator here; only OK rejects it.
            if (Kapazitaet is null || _spreizung is null)
            {
                return "";
            }

            // Looks up the volume of the marked buffer. If no row carries _idPuffer, e.g. 0 with
            // an empty list, the line stays empty instead of computing for 0 litres.
            int liter = 0;
            bool vorhanden = false;
            foreach (var zeile in Puffer)
            {
                if (zeile.Id == _idPuffer)
                {
                    liter = zeile.Gesamtvolumen;
                    vorhanden = true;
                    break;
                }
            }

            if (!vorhanden)
            {
                return "";
            }

            // The result is shown with one decimal, e.g. 12.34 becomes "12.3" with the current
            // culture's separator.
            var kapazitaet = Kapazitaet(liter, _spreizung.Value);
            return string.Format(AnzeigeKapazitaet, kapazitaet.ToString("F1", CultureInfo.CurrentCulture));
        }
    }

    /// <summary>
    /// Sequence numbers are fixed literals per call site, so the diff stays stable between renders.
    /// While the management sheet is open, the layout is left out entirely and only the sheet is
    /// drawn.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        // tabindex -1 makes the div focusable by script without putting it in the tab order, which
        // FocusAsync in OnAfterRenderAsync needs.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);
        if (!_verwaltungOffen)
        {
            GrundrissZeichnen(builder);
        }

        // Drawn whenever an entry exists; the Offen flag passed inside tells Blattwechsel whether
        // it is lifted.
        if (_einstieg is not null)
        {
            VerwaltungZeichnen(builder);
        }

        builder.CloseElement();
    }

    /// <summary>Kopf, Speicherliste, Quellparameter bzw. Temperaturbezug, Entnahmehöhe und die Speichern-Leiste.</summary>
    private void GrundrissZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(5, "div");
        // The extra class marks a header that carries no title, for the case where the surrounding
        // sheet frame shows it.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, Titel);
            builder.CloseElement();
        }

        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        // The close cross is left out together with the title.
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            // null tells the receiver to close without data, the same as cancel.
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync(null!)));
            builder.CloseComponent();
        }

        builder.CloseElement();

        // Helpers use sequence numbers from folge upward: BannerZeichnen at 14 takes 14 to 16,
        // which is why the next literal is 17.
        if (_meldung.Length > 0)
        {
            BannerZeichnen(builder, 14, _meldungStufe, _meldung);
        }

        builder.OpenElement(17, "p");
        builder.AddAttribute(18, "class", "epos-erdreich-pruefung");
        builder.AddContent(19, KopfText);
        builder.CloseElement();
        builder.AddMarkupContent(20, " ");
        // The boiler case gets the cascade hint, every other case the source-heat hint; either may
        // be empty.
        ZeileZeichnen(builder, 21, Daten.IstKessel ? HinweisKaskade : HinweisQuellwaerme);

        // With no buffers only the info banner appears; OK then reports the same text.
        if (Puffer.Count == 0)
        {
            BannerZeichnen(builder, 23, WarnStufe.Hinweis, HinweisKeinProjektpuffer);
        }
        else
        {
            ListeZeichnen(builder);
        }

        // The button exists only when a VerwaltungGaben delegate was passed in.
        if (PufferAnlegenMoeglich)
        {
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "epos-leiste");
            builder.OpenElement(54, "button");
            builder.AddAttribute(55, "type", "button");
            builder.AddAttribute(56, "class", "epos-knopf");
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VerwaltungOeffnen));
            builder.AddContent(58, BtnPufferAnlegen);
            builder.CloseElement();
            builder.CloseElement();
        }

        // Cold-storage hint and its check appear only outside the boiler case; the boiler case
        // uses the temperature reference instead.
        if (!Daten.IstKessel && KaeltespeicherGewaehlt)
        {
            ZeileZeichnen(builder, 59, HinweisKaelte);
            if (!string.IsNullOrEmpty(Kaeltepruefung))
            {
                BannerZeichnen(builder, 61, WarnStufe.Warnung, Kaeltepruefung);
            }
        }

        // Exactly one of these three branch blocks is drawn for a given state, since they split on
        // IstKessel and KaeltespeicherGewaehlt.
        if (!Daten.IstKessel && !KaeltespeicherGewaehlt)
        {
            QuellparameterZeichnen(builder);
        }

        if (Daten.IstKessel)
        {
            TemperaturbezugZeichnen(builder);
        }

        // The withdrawal height is shown in every branch and has no unit; null is passed so the
        // unit parameter is skipped.
        ZahlenfeldZeichnen(builder, 119, LblAnschlusshoehe, null, _anschlusshoehe, w => _anschlusshoehe = w);
        builder.AddMarkupContent(125, " ");
        ZeileZeichnen(builder, 126, LblAnschlusshoeheHinweis);

        builder.OpenComponent<SpeichernLeiste>(128);
        builder.AddComponentParameter(129, "OkText", OkText);
        builder.AddComponentParameter(130, "AbbrechenText", AbbrechenText);
        // SpeichernLeiste reports true for OK and false for cancel.
        builder.AddComponentParameter(131, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();
    }

    /// <summary>Die einspaltige Liste der Projektpuffer samt Kurzdaten und Verbundprüfung des markierten.</summary>
    private void ListeZeichnen(RenderTreeBuilder builder)
    {
        // Shown when Daten names a buffer but carries no id, so OK will bind the marked row by id.
        if (Altbezeichnerhinweis.Length > 0)
        {
            BannerZeichnen(builder, 26, WarnStufe.Warnung, Altbezeichnerhinweis);
        }

        builder.OpenComponent<Zeilenraster>(29);
        builder.AddComponentParameter(30, "Bezeichnung", KopfText);
        builder.AddComponentParameter(31, "Spaltenmass", "44px 1fr");
        builder.AddComponentParameter(32, "Spalten", Listenspalten);
        // The row fragment reads Puffer and _idPuffer when it runs, so the marking follows every
        // rerender.
        builder.AddComponentParameter(33, "KindInhalt", (RenderFragment)(inhalt =>
        {
            foreach (var z in Puffer)
            {
                inhalt.OpenElement(34, "div");
                inhalt.AddAttribute(35, "class", "epos-zr-zeile");
                inhalt.OpenElement(36, "div");
                inhalt.AddAttribute(37, "class", "epos-zr-zelle");
                inhalt.OpenComponent<Zeilenwahl>(38);
                inhalt.AddComponentParameter(39, "Gewaehlt", z.Id == _idPuffer);
                inhalt.AddComponentParameter(40, "Kurztext", z.Anzeige);
                // Each iteration's z is its own variable, so each row's callback selects that
                // row's id.
                inhalt.AddComponentParameter(41, "Gewaehltwerden", EventCallback.Factory.Create(this, () => PufferWaehlen(z.Id)));
                inhalt.CloseComponent();
                inhalt.CloseElement();
                inhalt.AddMarkupContent(42, " ");
                inhalt.OpenElement(43, "div");
                inhalt.AddAttribute(44, "class", "epos-zr-zelle");
                inhalt.AddContent(45, z.Anzeige);
                inhalt.CloseElement();
                inhalt.CloseElement();
            }
        }));
        builder.CloseComponent();

        // Short data of the marked buffer; an empty string when none is marked.
        ZeileZeichnen(builder, 46, Speicherdaten);
        // The anchor attribute is only emitted together with a non-empty network check for a
        // buffer that is not cold storage.
        if (!string.IsNullOrEmpty(Verbundpruefung))
        {
            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "data-pruefanker", "simq-puffer-verbund-nicht-waehlbar");
            ZeileZeichnen(builder, 50, Verbundpruefung);
            builder.CloseElement();
        }
    }

    /// <summary>Der Kasten Quellparameter für Puffer ohne Kältespeicher.</summary>
    private void QuellparameterZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Gruppenkopf>(64);
        builder.AddComponentParameter(65, "Titel", GbParameter);
        builder.AddComponentParameter(66, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // Temperature and spread trigger a rerender because the conflict text and the capacity
            // line are derived from them.
            ZahlenfeldZeichnen(inhalt, 67, LblQuelltemperatur, "°C", _temperatur, w =>
            {
                _temperatur = w;
                StateHasChanged();
            });
            inhalt.AddMarkupContent(73, " ");
            ZahlenfeldZeichnen(inhalt, 74, LblSpreizung, "K", _spreizung, w =>
            {
                _spreizung = w;
                StateHasChanged();
            });
            inhalt.AddMarkupContent(80, " ");
            // Regeneration does not call StateHasChanged; nothing shown here is derived from it.
            ZahlenfeldZeichnen(inhalt, 81, LblRegeneration, "kW", _regeneration, w => _regeneration = w);
            inhalt.AddMarkupContent(87, " ");

            inhalt.OpenComponent<Schalter>(88);
            inhalt.AddComponentParameter(89, "Bezeichnung", UnbegrenztText);
            inhalt.AddComponentParameter(90, "Wert", _unbegrenzt);
            // Toggling rerenders so that the conflict banner appears or disappears at once.
            inhalt.AddComponentParameter(91, "WertChanged", EventCallback.Factory.Create<bool>(this, w =>
            {
                _unbegrenzt = w;
                StateHasChanged();
            }));
            inhalt.CloseComponent();
            // This block is only drawn for buffers that are not cold storage, so here the conflict
            // reduces to "unlimited" being on with a buffer marked.
            if (UnbegrenztKonflikt)
            {
                BannerZeichnen(inhalt, 92, WarnStufe.Warnung, UnbegrenztKonflikttext);
            }

            ZeileZeichnen(inhalt, 95, Kapazitaetszeile);
        }));
        builder.CloseComponent();
    }

    /// <summary>Der Kasten Temperaturbezug für die Kaskade: berechnet oder fest mit Vorlauf und Rücklauf.</summary>
    private void TemperaturbezugZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Gruppenkopf>(97);
        builder.AddComponentParameter(98, "Titel", LblTempBezug);
        builder.AddComponentParameter(99, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Optionsgruppe>(100);
            inhalt.AddComponentParameter(101, "Eintraege", Temperaturbezuege);
            // Cast to int? because the group's selection parameter is nullable; the value maps
            // _fest onto FEST or BERECHNET.
            inhalt.AddComponentParameter(102, "Auswahl", (int?)(_fest ? FEST : BERECHNET));
            inhalt.AddComponentParameter(103, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, TemperaturbezugUmschalten));
            inhalt.CloseComponent();
            // Switching back to "calculated" hides the fields but keeps their values, so switching
            // to fixed again shows them unchanged.
            if (_fest)
            {
                GanzzahlfeldZeichnen(inhalt, 104, LblTbVorlauf, _tbVorlauf, w => _tbVorlauf = w);
                inhalt.AddMarkupContent(110, " ");
                GanzzahlfeldZeichnen(inhalt, 111, LblTbRuecklauf, _tbRuecklauf, w => _tbRuecklauf = w);
            }

            ZeileZeichnen(inhalt, 117, LblTbHinweis);
        }));
        builder.CloseComponent();
    }

    /// <summary>Die Verwaltung Pufferspeicher als Geschwisterblatt.</summary>
    private void VerwaltungZeichnen(RenderTreeBuilder builder)
    {
        // Zurueck ends the sheet without confirmation, like Escape.
        builder.OpenComponent<Blattwechsel>(132);
        builder.AddComponentParameter(133, "Offen", _verwaltungOffen);
        builder.AddComponentParameter(134, "WirtTitel", Titel);
        builder.AddComponentParameter(135, "Titel", VerwaltungTitel);
        builder.AddComponentParameter(136, "ZusatzKlasse", "epos-blatt--breit");
        builder.AddComponentParameter(137, "Zurueck", EventCallback.Factory.Create(this, () => VerwaltungBeendet(false)));
        builder.AddComponentParameter(138, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<PufferspeicherDialog>(139);
            // The entry's Gaben are passed as component parameters; TitelAnzeigen and Geschlossen
            // are set after them.
            inhalt.AddMultipleAttributes(140, _einstieg!.Gaben);
            inhalt.AddComponentParameter(141, "TitelAnzeigen", false);
            // The sheet reports true or false, and VerwaltungBeendet turns that into the final
            // call on the entry.
            inhalt.AddComponentParameter(142, "Geschlossen", EventCallback.Factory.Create<bool>(this, VerwaltungBeendet));
            inhalt.AddComponentReferenceCapture(143, wert => _verwaltung = (PufferspeicherDialog)wert);
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Uses sequence numbers folge to folge+2.
    /// </summary>
    private static void BannerZeichnen(RenderTreeBuilder builder, int folge, WarnStufe stufe, string text)
    {
        builder.OpenComponent<Warnbanner>(folge);
        builder.AddComponentParameter(folge + 1, "Stufe", stufe);
        builder.AddComponentParameter(folge + 2, "Text", text);
        builder.CloseComponent();
    }

    private static void ZeileZeichnen(RenderTreeBuilder builder, int folge, string text)
    {
        builder.OpenComponent<Herleitungszeile>(folge);
        builder.AddComponentParameter(folge + 1, "Text", text);
        builder.CloseComponent();
    }

    /// <summary>
    /// Uses sequence numbers folge to folge+5, e.g. 67 to 72, so the caller continues at 73. The
    /// unit's number is simply skipped when there is no unit, and the label also serves as field
    /// name.
    /// </summary>
    private void ZahlenfeldZeichnen(RenderTreeBuilder builder, int folge, string bezeichnung, string? einheit, double? wert, Action<double?> setzen)
    {
        builder.OpenComponent<Zahlenfeld>(folge);
        builder.AddComponentParameter(folge + 1, "Bezeichnung", bezeichnung);
        if (einheit is not null)
        {
            builder.AddComponentParameter(folge + 2, "Einheit", einheit);
        }

        builder.AddComponentParameter(folge + 3, "Feldname", bezeichnung);
        builder.AddComponentParameter(folge + 4, "Wert", wert);
        builder.AddComponentParameter(folge + 5, "WertChanged", EventCallback.Factory.Create<double?>(this, setzen));
        builder.CloseComponent();
    }

    /// <summary>
    /// Same numbering as ZahlenfeldZeichnen, with the unit fixed to °C.
    /// </summary>
    private void GanzzahlfeldZeichnen(RenderTreeBuilder builder, int folge, string bezeichnung, int? wert, Action<int?> setzen)
    {
        builder.OpenComponent<Ganzzahlfeld>(folge);
        builder.AddComponentParameter(folge + 1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(folge + 2, "Einheit", "°C");
        builder.AddComponentParameter(folge + 3, "Feldname", bezeichnung);
        builder.AddComponentParameter(folge + 4, "Wert", wert);
        builder.AddComponentParameter(folge + 5, "WertChanged", EventCallback.Factory.Create<int?>(this, setzen));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, so later changes to the Daten parameter do not reset the fields being edited.
    /// </summary>
    protected override void OnInitialized()
    {
        _puffer = Puffer;
        _temperatur = Daten.Quelltemperatur;
        _spreizung = Daten.Spreizung;
        _regeneration = Daten.Regeneration;
        _unbegrenzt = Daten.Unbegrenzt;
        _anschlusshoehe = Daten.Anschlusshoehe;
        // Only a plausible stored pair is taken over: flow 55 with return 45 gives both fields.
        // Return 0, or flow 40 with return 45, leaves both empty, so choosing "fixed" later fills
        // in 70/50.
        bool paar = Daten.RuecklaufAnlage > 0 && Daten.VorlaufAnlage > Daten.RuecklaufAnlage;
        _tbVorlauf = paar ? Daten.VorlaufAnlage : null;
        _tbRuecklauf = paar ? Daten.RuecklaufAnlage : null;
        // Any mode other than the exact fixed control value, including null, counts as calculated.
        _fest = string.Equals(Daten.TemperaturModus, SteuerwertFest, StringComparison.Ordinal);
        // Must run after the field copies and before the Ki view is built, so the view sees the
        // preselected buffer.
        VorauswahlSetzen();
        _kiSicht = KiSicht();
        // The registration reads the view through a closure and gets a hook that rerenders on the
        // dispatcher.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_QuellePufferspeicher", () => _kiSicht, KiHaken());
    }

    /// <summary>Die Feldzugriffe der Ki-Berechnung für dieses Blatt.</summary>
    private QuellePufferspeicherKiSicht KiSicht() => new()
    {
        QuelltemperaturLesen = () => _temperatur,
        QuelltemperaturSetzen = w => _temperatur = w,
        SpreizungLesen = () => _spreizung,
        SpreizungSetzen = w => _spreizung = w,
        RegenerationLesen = () => _regeneration,
        RegenerationSetzen = w => _regeneration = w,
        UnbegrenztLesen = () => _unbegrenzt,
        UnbegrenztSetzen = w => _unbegrenzt = w,
        TemperaturFestLesen = () => _fest,
        TemperaturFestSetzen = w => TemperaturbezugUmschalten(w ? 1 : 0),
        VorlaufLesen = () => _tbVorlauf,
        VorlaufSetzen = w => _tbVorlauf = w,
        RuecklaufLesen = () => _tbRuecklauf,
        RuecklaufSetzen = w => _tbRuecklauf = w,
        AnschlusshoeheLesen = () => _anschlusshoehe,
        AnschlusshoeheSetzen = w => _anschlusshoehe = w,
        PufferLesen = () => _idPuffer,
        PufferSetzen = PufferWaehlen,
        PufferEintraege = Puffereintraege,
    };

    /// <summary>
    /// Offers the current Puffer list as choices, each with its id and display text.
    /// </summary>
    private IReadOnlyList<KiWahleintrag> Puffereintraege() => KiMaskenanmeldung.Eintraege(
        Puffer,
        z => z.Id,
        z => z.Anzeige);

    /// <summary>Die Neuzeichnung als Haken für die Ki-Berechnung dieses Blatts.</summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
    };

    /// <summary>
    /// Only the Ki registration is released here.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focuses only on the very first render; later renders leave the focus where the user put
        // it.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }

        _ersterAufbau = false;
        // Focuses without scrolling the page.
        await _wurzel.FocusAsync(true);
    }

    /// <summary>Vorauswahl: bevorzugt der Puffer mit der hinterlegten Nummer, ersatzweise der mit dem hinterlegten
    /// Namen, sonst der erste der Liste; ohne Liste bleibt nichts gewählt.</summary>
    private void VorauswahlSetzen()
    {
        // Reset first, so an empty list leaves 0 behind.
        _idPuffer = 0;
        if (Puffer.Count == 0)
        {
            return;
        }

        // First choice: the stored id. Example: IdPuffer 7 with a row of id 7 marks that row.
        if (Daten.IdPuffer > 0)
        {
            foreach (var zeile in Puffer)
            {
                if (zeile.Id == Daten.IdPuffer)
                {
                    _idPuffer = zeile.Id;
                    return;
                }
            }
        }

        // Second choice: the stored name, compared ignoring case.
        if (!string.IsNullOrEmpty(Daten.Pufferspeicher))
        {
            foreach (var zeile in Puffer)
            {
                if (string.Equals(zeile.Bezeichner, Daten.Pufferspeicher, StringComparison.OrdinalIgnoreCase))
                {
                    _idPuffer = zeile.Id;
                    return;
                }
            }
        }

        // Otherwise the first row, e.g. stored id 7 missing and the name empty.
        _idPuffer = Puffer[0].Id;
    }

    /// <summary>
    /// Takes the id as given without checking it against the list.
    /// </summary>
    private void PufferWaehlen(int id) => _idPuffer = id;

    /// <summary>Mit der Wahl fest erscheinen die Vorschlagswerte, solange weder Vorlauf noch Rücklauf eingetragen ist;
    /// bestehende Eingaben bleiben erhalten.</summary>
    private void TemperaturbezugUmschalten(int? welches)
    {
        // A null choice also counts as calculated.
        _fest = welches == 1;
        if (!_fest)
        {
            return;
        }

        // Suggested values fill in only when both fields are empty; a single entered value stays
        // alone.
        if (_tbVorlauf is null && _tbRuecklauf is null)
        {
            _tbVorlauf = VORSCHLAG_VORLAUF;
            _tbRuecklauf = VORSCHLAG_RUECKLAUF;
        }
    }

    /// <summary>Vorschlagswerte: der Vorlauf 70 °C, der Rücklauf 50 °C.</summary>
    public const int VORSCHLAG_VORLAUF = 70;
    public const int VORSCHLAG_RUECKLAUF = 50;

    /// <summary>Öffnet die Verwaltung Pufferspeicher als Geschwisterblatt; der Abschluss zeigt die frische Speicherliste.</summary>
    private void VerwaltungOeffnen()
    {
        // No entry source, no sheet; the button is not drawn in that case either.
        if (VerwaltungGaben is null)
        {
            return;
        }

        // Setting both together makes the next render hide the layout and show the sheet.
        _einstieg = VerwaltungGaben();
        _verwaltungOffen = true;
    }

    /// <summary>Die laufende Verwaltung – <c>null</c>, solange sie nicht offen ist.</summary>
    public PufferspeicherDialog? Verwaltung => _verwaltungOffen ? _verwaltung : null;

    private void VerwaltungBeendet(bool ok)
    {
        // Local copy, then cleared, so a repeated end signal returns at the null check.
        // Abschliessen gets the confirmation and the id the sheet selected, or 0.
        var einstieg = _einstieg;
        if (einstieg is null)
        {
            return;
        }

        _einstieg = null;
        VerwaltungGeschlossen(einstieg.Abschliessen(ok, _verwaltung?.GewaehlterPuffer ?? 0));
    }

    /// <summary>Nach der Verwaltung: die frische Speicherliste, dann die Auswahl hinüber – der angelegte Puffer,
    /// sonst die bisherige, wenn es sie noch gibt.</summary>
    private void VerwaltungGeschlossen(int neuerPuffer)
    {
        // Reset first so the layout is drawn again with the reloaded list.
        _verwaltungOffen = false;
        if (Neuladen is not null)
        {
            Puffer = Neuladen();
        }

        // A new buffer id from Abschliessen wins if the reloaded list contains it. Otherwise the
        // old selection stays if it still exists, else the preselection runs again on the new
        // list.
        if (neuerPuffer > 0 && Puffer.Any(z => z.Id == neuerPuffer))
        {
            _idPuffer = neuerPuffer;
        }
        else if (!Puffer.Any(z => z.Id == _idPuffer))
        {
            VorauswahlSetzen();
        }
    }

    /// <summary>OK prüft die Eingaben je nach Zweig (Kaskade, Kältespeicher, Quellparameter) und gibt die Daten zurück;
    /// Abbrechen schließt ohne Daten.</summary>
    private Task BeiErgebnis(bool ok)
    {
        // Cancel closes without checks or data.
        if (!ok)
        {
            return Geschlossen.InvokeAsync(null!);
        }

        // Checks run in a fixed order and stop at the first failure, which is shown as a warning
        // banner.
        if (_idPuffer <= 0)
        {
            return Meldet(Puffer.Count == 0 ? HinweisKeinProjektpuffer : MsgAuswahl);
        }

        // Example: 1.2 or -0.1 is rejected, while an empty field (null) passes.
        if (_anschlusshoehe is double hoehe && (hoehe < 0 || hoehe > 1))
        {
            return Meldet(MsgAnschlusshoehe);
        }

        var zeile = Puffer.First(z => z.Id == _idPuffer);
        // Any check text on the marked row blocks OK in every branch.
        if (!string.IsNullOrEmpty(zeile.Pruefung))
        {
            return Meldet(zeile.Pruefung);
        }

        if (Daten.IstKessel)
        {
            // With int? the comparisons are false when either value is null, so an empty field
            // fails. Example: 70/50 passes, while 50/50 or return 0 is rejected.
            if (_fest && !(_tbRuecklauf > 0 && _tbVorlauf > _tbRuecklauf))
            {
                return Meldet(MsgTemperaturpaar);
            }

            _meldung = "";
            // With "calculated" the stored flow and return values are returned unchanged.
            return Geschlossen.InvokeAsync(Daten with
            {
                IdPuffer = zeile.Id,
                Pufferspeicher = zeile.Bezeichner,
                Anschlusshoehe = _anschlusshoehe,
                TemperaturModus = _fest ? SteuerwertFest : SteuerwertBerechnet,
                VorlaufAnlage = _fest ? _tbVorlauf.GetValueOrDefault() : Daten.VorlaufAnlage,
                RuecklaufAnlage = _fest ? _tbRuecklauf.GetValueOrDefault() : Daten.RuecklaufAnlage,
            });
        }

        // For cold storage, regeneration is forced to 0 and "unlimited" off, while temperature and
        // spread stay as in Daten.
        if (zeile.Kaeltespeicher)
        {
            if (!string.IsNullOrEmpty(zeile.Pruefung))
            {
                return Meldet(zeile.Pruefung);
            }

            _meldung = "";
            return Geschlossen.InvokeAsync(Daten with
            {
                IdPuffer = zeile.Id,
                Pufferspeicher = zeile.Bezeichner,
                Anschlusshoehe = _anschlusshoehe,
                Regeneration = 0d,
                Unbegrenzt = false,
            });
        }

        // All three source values must be filled; "unlimited" does not make them optional.
        if (_temperatur is null || _spreizung is null || _regeneration is null)
        {
            return Meldet(MsgZahlenwerte);
        }

        // A spread of 0 or below is rejected, the same value the capacity line would still compute
        // with.
        if (_spreizung.Value <= 0d)
        {
            return Meldet(MsgSpreizung);
        }

        _meldung = "";
        // The source-parameter branch returns the entered values together with the bound buffer.
        return Geschlossen.InvokeAsync(Daten with
        {
            IdPuffer = zeile.Id,
            Pufferspeicher = zeile.Bezeichner,
            Anschlusshoehe = _anschlusshoehe,
            Quelltemperatur = _temperatur.Value,
            Spreizung = _spreizung.Value,
            Regeneration = _regeneration.Value,
            Unbegrenzt = _unbegrenzt,
        });
    }

    /// <summary>
    /// Returns a completed task; the event handler's rerender then shows the banner.
    /// </summary>
    private Task Meldet(string text)
    {
        _meldung = text;
        _meldungStufe = WarnStufe.Warnung;
        return Task.CompletedTask;
    }

    /// <summary>Escape schließt die offene Verwaltung, sonst den Dialog ohne Daten.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Every key other than Escape is ignored.
        if (e.Key != "Escape")
        {
            return Task.CompletedTask;
        }

        // Escape first ends an open management sheet without confirmation, and only closes the
        // dialog on the next press.
        if (_verwaltungOffen)
        {
            VerwaltungBeendet(false);
            return Task.CompletedTask;
        }

        return Geschlossen.InvokeAsync(null!);
    }
}
