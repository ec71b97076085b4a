/*
 * A Blazor dialog edits the best and worst case of a cost item. For a plain cost item it also
 * edits useful life, start year and the subsidy flag; in scenario-pair mode it edits only the cost
 * side. OnInitialized copies the parameters into private fields once, and from then on the render
 * tree and the handlers work only on those fields. The mode switch converts the two cost fields
 * between amounts and percent of Betrag. BeiErgebnis converts back and hands a
 * CaseEingabeErgebnis, or null on cancel, to Geschlossen. A registered KI view can read and set
 * the same fields, and its refresh hook re-renders the dialog.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using EPOS.UI.Dienste;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Eingabe eines Cases (Best/Worst, Nutzungsdauer, Startjahr, Zuschuss) bzw. der Kostenseite eines
/// Szenariopaars. Die Eingabe erfolgt wahlweise absolut oder in Prozent vom Erwartungswert
/// (MODUS_ABSOLUT/MODUS_PROZENT): Umschalten rechnet die Felder um, ohne Erwartungswert ist der
/// Prozentmodus gesperrt; geliefert wird immer der Betrag.
/// </summary>
public class CaseEingabeDialog : ComponentBase, IDisposable
{
    /// <summary>Eingabeart-Option: Eingabe absolut.</summary>
    public const int MODUS_ABSOLUT = 0;

    /// <summary>Eingabeart-Option: Eingabe in Prozent vom Erwartungswert.</summary>
    public const int MODUS_PROZENT = 1;

    /// <summary>
    /// Filled by the element reference capture on the root div, and used after the first render to
    /// move the focus there.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Makes sure the focus is set only once, even though OnAfterRenderAsync runs after every
    /// render.
    /// </summary>
    private bool _ersterAufbau = true;

    /// <summary>
    /// Built in OnInitialized from LabelAbsolut and LabelProzent, so the ids match MODUS_ABSOLUT
    /// and MODUS_PROZENT.
    /// </summary>
    private (int Id, string Text)[] _eingabearten = Array.Empty<(int, string)>();
    /// <summary>
    /// Working values of the two cost fields. They hold amounts or percent depending on
    /// _prozentModus, and null stands for an empty field.
    /// </summary>
    private double? _best, _worst;
    private double _bestNutzung, _worstNutzung;
    private int _startJahr;
    private bool _istZuschuss;
    /// <summary>Eingabeart: in der Prozentdarstellung wird die Eingabe gewandelt; Ausgabe an den
    /// Aufrufer bleibt der Betrag Best/Worst.</summary>
    private bool _prozentModus;
    /// <summary>Gesperrte Eingabearten: ohne Erwartungswert fällt Prozent weg.</summary>
    private int[]? _gesperrteModi;
    /// <summary>
    /// Registration with the KI mask service. It is created in OnInitialized and released in
    /// Dispose.
    /// </summary>
    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
    // KI-Sicht je Instanz gecacht.
    private CaseEingabeKiSicht? _kiSicht;

    /// <summary>true: Kostenseite eines Szenariopaars: Nutzungsdauer, Startjahr und Zuschuss entfallen,
    /// Erwartungswert und Hinweise erscheinen als eigene Zeilen.</summary>
    [Parameter] public bool Szenariopaar { get; set; }

    /// <summary>Im Paar dürfen Best- und Worst-Case leer bleiben.</summary>
    [Parameter] public bool NullErlaubt { get; set; }

    /// <summary>
    /// Limits for the cost fields in amount mode only; in percent mode MinKosten and MaxKosten
    /// replace them.
    /// </summary>
    [Parameter] public double MinWert { get; set; }
    [Parameter] public double MaxWert { get; set; } = 99999;

    /// <summary>Erwartungswert, auf den sich die Prozentdarstellung bezieht.</summary>
    [Parameter] public double Betrag { get; set; }
    /// <summary>
    /// Seed values for _best and _worst, read only in OnInitialized; changes after initialization
    /// are not picked up.
    /// </summary>
    [Parameter] public double BestCase { get; set; }
    [Parameter] public double WorstCase { get; set; }
    /// <summary>Leerstellenfall: Best-/Worst-Werte des Paars, leer = null.</summary>
    [Parameter] public double? BestWert { get; set; }
    [Parameter] public double? WorstWert { get; set; }
    /// <summary>
    /// These are read only in OnInitialized, like the cost seeds; later parameter changes do not
    /// reach the fields.
    /// </summary>
    [Parameter] public double BestNutzungsdauer { get; set; }
    [Parameter] public double WorstNutzungsdauer { get; set; }
    [Parameter] public int StartJahr { get; set; }
    [Parameter] public bool IstZuschuss { get; set; }
    [Parameter] public bool ZuschussMoeglich { get; set; }
    [Parameter] public bool IstErloes { get; set; }
    [Parameter] public string TitelText { get; set; } = "Eingabe Worst/Best Case";
    [Parameter] public string LabelEingabeart { get; set; } = "";
    [Parameter] public string LabelAbsolut { get; set; } = "Eingabe absolut [€]";
    [Parameter] public string LabelProzent { get; set; } = "Eingabe in % vom Erwartungswert";
    /// <summary>
    /// Format string with two placeholders for best and worst. In the pair they are already
    /// formatted strings, otherwise raw numbers.
    /// </summary>
    [Parameter] public string VorlageUmrechnung { get; set; } = "ergibt: Best {0:N2} € · Worst {1:N2} €";
    [Parameter] public string LabelKosten { get; set; } = "Kosten:";
    [Parameter] public string Einheit { get; set; } = "€";
    [Parameter] public string LabelNutzungsdauer { get; set; } = "Nutzungsdauer:";
    [Parameter] public string LabelBestKosten { get; set; } = "Best Case [€]:";
    [Parameter] public string LabelWorstKosten { get; set; } = "Worst Case [€]:";
    [Parameter] public string LabelBestNutzung { get; set; } = "Best Case [a]:";
    [Parameter] public string LabelWorstNutzung { get; set; } = "Worst Case [a]:";
    [Parameter] public string LabelStartJahr { get; set; } = "Startjahr (0 = sofort; Jahr X: Zahlung/Betrieb ab X):";
    [Parameter] public string LabelZuschuss { get; set; } = "Diese Position ist ein Zuschuss";
    [Parameter] public string HinweisZuschuss { get; set; } = "";
    [Parameter] public string HinweisErloes { get; set; } = "Erlösposition: Die Werte werden als Betrag eingegeben; das negative Vorzeichen setzt die Rechnung.";
    /// <summary>Anzeige- und Rundungsstellen im Paar (0-6).</summary>
    [Parameter] public int Nachkommastellen { get; set; } = 2;
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_CaseEingabe.btn_Help";
    /// <summary>
    /// Called with null on cancel, Escape or the close cross, and with the result on OK or Enter.
    /// </summary>
    [Parameter] public EventCallback<CaseEingabeErgebnis> Geschlossen { get; set; }

    /// <summary>Paar: Bezeichnung der Größe, Erwartungswert als eigene Zeile und Warnung ohne Erwartungswert.</summary>
    [Parameter] public string Groesse { get; set; } = "";
    [Parameter] public string ErwartetText { get; set; } = "";
    [Parameter] public string WarnungOhneErwartet { get; set; } = "";

    /// <summary>Paar: Hinweiszeile zu leeren Feldern und Kohärenzhinweise.</summary>
    [Parameter] public string HinweisLeer { get; set; } = "";
    [Parameter] public IReadOnlyList<string> Hinweise { get; set; } = Array.Empty<string>();

    /// <summary>
    /// Empty fields are passed through as null only when both pair mode and NullErlaubt are set.
    /// </summary>
    private bool MitLeerstelle => Szenariopaar && NullErlaubt;

    /// <summary>Im Paar ohne Erwartungswert (Betrag 0).</summary>
    public bool OhneErwartet => Szenariopaar && Betrag == 0;

    /// <summary>
    /// Outside the pair, amounts are always rounded to 2 places; inside it, for example,
    /// Nachkommastellen 9 becomes 6 and -1 becomes 0.
    /// </summary>
    private int Rundung => Szenariopaar ? Math.Clamp(Nachkommastellen, 0, 6) : 2;
    /// <summary>
    /// Percent values in the pair are shown with one decimal, which matches the rounding to 1 place
    /// in BeiEingabeart. Null leaves the field's own default.
    /// </summary>
    private int? Anzeigestellen => Szenariopaar ? (_prozentModus ? 1 : Rundung) : null;

    /// <summary>Angezeigte Eingabeart: true = Eingabe in Prozent.</summary>
    public bool ProzentModus => _prozentModus;

    /// <summary>Auszugebende Beträge Best/Worst; in der Prozentdarstellung umgerechnet.</summary>
    public (double, double) Ausgabe =>
        (_prozentModus ? Math.Max(0, ProzentZuBetrag(_best ?? 0)) : (_best ?? 0),
         _prozentModus ? Math.Max(0, ProzentZuBetrag(_worst ?? 0)) : (_worst ?? 0));

    /// <summary>Die Einheit der Kostenfelder - in der Prozentdarstellung %.</summary>
    private string EinheitKosten => _prozentModus ? "%" : Einheit;

    /// <summary>Grenzen der Kostenfelder; in der Prozentdarstellung -1000 % bis 1000 %.</summary>
    private double MinKosten => _prozentModus ? -1000 : MinWert;
    /// <summary>
    /// Both limits switch together with _prozentModus, so the fields get new limits on the render
    /// right after a mode change.
    /// </summary>
    private double MaxKosten => _prozentModus ? 1000 : MaxWert;

    /// <summary>
    /// Previews the amounts that the current percent values would give, using the same
    /// ProzentZuBetrag as the result, but without the clamp at 0 that Ausgabe applies.
    /// </summary>
    private string Umrechnungstext =>
        Szenariopaar
            ? string.Format(System.Globalization.CultureInfo.CurrentCulture, VorlageUmrechnung,
                MitEinheit(ProzentZuBetrag(_best ?? 0)), MitEinheit(ProzentZuBetrag(_worst ?? 0)))
            : string.Format(System.Globalization.CultureInfo.CurrentCulture, VorlageUmrechnung,
                ProzentZuBetrag(_best ?? 0), ProzentZuBetrag(_worst ?? 0));

    /// <summary>
    /// Example with Rundung 2: 1234.5 becomes "1,234.50 €" in an English culture, while 0 shows as
    /// a dash, so empty pair fields do not read as a zero amount.
    /// </summary>
    private string MitEinheit(double wert) =>
        wert == 0 ? "—" : wert.ToString("N" + Rundung.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                         System.Globalization.CultureInfo.CurrentCulture) + " " + Einheit;

    /// <summary>
    /// Sequence numbers are fixed per call site so Blazor's diffing can match frames between
    /// renders. Conditional blocks keep their own numbers, so keep them constant when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        // Key handling on the root div; it only takes effect while the focus is inside the dialog,
        // which is why the root gets the focus.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, referenz => _wurzel = referenz);

        builder.OpenElement(5, "div");
        // Without a title the header gets an extra class, and both the h1 and the close cross are
        // left out.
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
        builder.CloseComponent();
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Schliesskreuz>(12);
            // The close cross counts as cancel, so Geschlossen receives null.
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, () => BeiErgebnis(false)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        if (Szenariopaar && !string.IsNullOrEmpty(ErwartetText))
        {
            builder.OpenComponent<Herleitungszeile>(14);
            builder.AddComponentParameter(15, "Text", ErwartetText);
            builder.CloseComponent();
        }
        // OhneErwartet already includes Szenariopaar. The warning appears only when Betrag is 0
        // and a warning text was passed in.
        if (Szenariopaar && OhneErwartet && !string.IsNullOrEmpty(WarnungOhneErwartet))
        {
            builder.OpenComponent<Warnbanner>(16);
            builder.AddComponentParameter(17, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(18, "Text", WarnungOhneErwartet);
            builder.CloseComponent();
        }

        builder.OpenComponent<Optionsgruppe>(19);
        builder.AddComponentParameter(20, "Bezeichnung", LabelEingabeart);
        // The casts fix the static type of each parameter value to the one the option group
        // receives.
        builder.AddComponentParameter(21, "Eintraege", (IReadOnlyList<(int, string)>)_eingabearten);
        builder.AddComponentParameter(22, "Auswahl", (int?)(_prozentModus ? MODUS_PROZENT : MODUS_ABSOLUT));
        // When Betrag is 0, this holds MODUS_PROZENT and the percent option is locked; otherwise
        // it is null and nothing is locked.
        builder.AddComponentParameter(23, "Gesperrt", (IReadOnlyList<int>?)_gesperrteModi);
        // Mode changes go through BeiEingabeart, which converts the fields before the next render
        // shows them.
        builder.AddComponentParameter(24, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiEingabeart));
        builder.CloseComponent();

        // The preview line appears only in percent mode, where the fields do not show amounts.
        if (_prozentModus)
        {
            builder.OpenComponent<Herleitungszeile>(25);
            builder.AddComponentParameter(26, "Text", Umrechnungstext);
            builder.CloseComponent();
        }

        builder.OpenComponent<Gruppenkopf>(27);
        builder.AddComponentParameter(28, "Titel", LabelKosten);
        builder.AddAttribute(29, "KindInhalt", (RenderFragment)(kopf =>
        {
            kopf.OpenComponent<Formularraster>(30);
            kopf.AddAttribute(31, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Zahlenfeld>(32);
                raster.AddComponentParameter(33, "Bezeichnung", LabelBestKosten);
                raster.AddComponentParameter(34, "Einheit", EinheitKosten);
                // Binding the nullable field lets an emptied field come back as null through
                // BeiBest.
                raster.AddComponentParameter(35, "Wert", _best);
                raster.AddComponentParameter(36, "Min", (double?)MinKosten);
                raster.AddComponentParameter(37, "Max", (double?)MaxKosten);
                raster.AddComponentParameter(38, "Nachkommastellen", Anzeigestellen);
                raster.AddComponentParameter(39, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiBest));
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(41);
                raster.AddComponentParameter(42, "Bezeichnung", LabelWorstKosten);
                raster.AddComponentParameter(43, "Einheit", EinheitKosten);
                raster.AddComponentParameter(44, "Wert", _worst);
                raster.AddComponentParameter(45, "Min", (double?)MinKosten);
                raster.AddComponentParameter(46, "Max", (double?)MaxKosten);
                raster.AddComponentParameter(47, "Nachkommastellen", Anzeigestellen);
                raster.AddComponentParameter(48, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiWorst));
                raster.CloseComponent();
            }));
            kopf.CloseComponent();
        }));
        builder.CloseComponent();

        // Useful life, start year, subsidy and the text lines below them exist only for a plain
        // cost item; the pair shows its hint lines instead.
        if (!Szenariopaar)
        {
            builder.OpenComponent<Gruppenkopf>(49);
            builder.AddComponentParameter(50, "Titel", LabelNutzungsdauer);
            builder.AddAttribute(51, "KindInhalt", (RenderFragment)(kopf =>
            {
                kopf.OpenComponent<Formularraster>(52);
                kopf.AddAttribute(53, "KindInhalt", (RenderFragment)(raster =>
                {
                    raster.OpenComponent<Zahlenfeld>(54);
                    raster.AddComponentParameter(55, "Bezeichnung", LabelBestNutzung);
                    raster.AddComponentParameter(56, "Wert", (double?)_bestNutzung);
                    raster.AddComponentParameter(57, "Min", (double?)0d);
                    raster.AddComponentParameter(58, "Max", (double?)99999d);
                    // Clearing the field stores 0, so useful life is never null.
                    raster.AddComponentParameter(59, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _bestNutzung = w ?? 0));
                    raster.CloseComponent();

                    raster.OpenComponent<Zahlenfeld>(61);
                    raster.AddComponentParameter(62, "Bezeichnung", LabelWorstNutzung);
                    raster.AddComponentParameter(63, "Wert", (double?)_worstNutzung);
                    raster.AddComponentParameter(64, "Min", (double?)0d);
                    raster.AddComponentParameter(65, "Max", (double?)99999d);
                    raster.AddComponentParameter(66, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _worstNutzung = w ?? 0));
                    raster.CloseComponent();
                }));
                kopf.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<Formularraster>(67);
            builder.AddAttribute(68, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Ganzzahlfeld>(69);
                raster.AddComponentParameter(70, "Bezeichnung", LabelStartJahr);
                raster.AddComponentParameter(71, "Wert", (int?)_startJahr);
                raster.AddComponentParameter(72, "Min", (int?)0);
                raster.AddComponentParameter(73, "Max", (int?)50);
                // Clearing stores 0; the field limits the year to 0 through 50.
                raster.AddComponentParameter(74, "WertChanged", EventCallback.Factory.Create<int?>(this, w => _startJahr = w ?? 0));
                raster.CloseComponent();
                // The switch appears only when a subsidy is possible. Otherwise the result keeps
                // the IstZuschuss parameter unchanged.
                if (ZuschussMoeglich)
                {
                    raster.OpenComponent<Schalter>(75);
                    raster.AddComponentParameter(76, "Bezeichnung", LabelZuschuss);
                    raster.AddComponentParameter(77, "Wert", _istZuschuss);
                    raster.AddComponentParameter(78, "WertChanged", EventCallback.Factory.Create<bool>(this, w => _istZuschuss = w));
                    raster.CloseComponent();
                }
            }));
            builder.CloseComponent();

            if (ZuschussMoeglich)
            {
                builder.OpenComponent<Herleitungszeile>(79);
                builder.AddComponentParameter(80, "Text", HinweisZuschuss);
                builder.CloseComponent();
            }
            if (IstErloes)
            {
                builder.OpenComponent<Herleitungszeile>(81);
                builder.AddComponentParameter(82, "Text", HinweisErloes);
                builder.CloseComponent();
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(HinweisLeer))
            {
                builder.OpenComponent<Herleitungszeile>(83);
                builder.AddComponentParameter(84, "Text", HinweisLeer);
                builder.CloseComponent();
            }
            // Each coherence hint becomes its own row, always marked as deviating; an empty list
            // adds no rows.
            foreach (string hinweis in Hinweise)
            {
                builder.OpenComponent<Kohaerenzzeile>(85);
                builder.AddComponentParameter(86, "Text", hinweis);
                builder.AddComponentParameter(87, "Zustand", KohaerenzZustand.Abweichend);
                builder.CloseComponent();
            }
        }

        builder.OpenComponent<SpeichernLeiste>(88);
        builder.AddComponentParameter(89, "OkText", OkText);
        builder.AddComponentParameter(90, "AbbrechenText", AbbrechenText);
        // OK and cancel from the save bar both go to BeiErgebnis, just like Enter and Escape.
        builder.AddComponentParameter(91, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Runs once per instance, so the fields keep the user's edits through later parameter sets.
    /// </summary>
    protected override void OnInitialized()
    {
        // In the pair, a zero seed shows as an empty field; outside the pair, 0 stays 0.
        _best = Szenariopaar && BestCase == 0 ? null : BestCase;
        _worst = Szenariopaar && WorstCase == 0 ? null : WorstCase;
        // Leerstellen kommen im Paar als eigene Werte aus dem Aufruf.
        if (MitLeerstelle) { _best = BestWert; _worst = WorstWert; }
        _bestNutzung = BestNutzungsdauer;
        _worstNutzung = WorstNutzungsdauer;
        _startJahr = StartJahr;
        _istZuschuss = IstZuschuss;
        // The ids come from the constants, so Auswahl and Gesperrt refer to the same values.
        _eingabearten = new[] { (MODUS_ABSOLUT, LabelAbsolut), (MODUS_PROZENT, LabelProzent) };
        // Prozentoption nur mit Erwartungswert.
        _gesperrteModi = Betrag != 0 ? null : new[] { MODUS_PROZENT };
        // Passes the KiSicht method as a factory plus a hook that refreshes the dialog after
        // changes made from outside.
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer("Form_CaseEingabe", KiSicht, KiHaken());
    }

    /// <summary>
    /// Returns the cached view after the first call, so the captured kosten flag and the lambdas
    /// never change afterwards.
    /// </summary>
    private CaseEingabeKiSicht KiSicht()
    {
        // In the pair, the readers for life, year and subsidy return 0 or false, and the matching
        // setters throw.
        bool kosten = !Szenariopaar;
        // Setting the mode goes through BeiEingabeart, so outside changes get the same conversion
        // and the same lock when Betrag is 0. The best and worst setters write raw values in the
        // current mode without converting them.
        return _kiSicht ??= new CaseEingabeKiSicht
        {
            ProzentmodusLesen = () => _prozentModus,
            ProzentmodusSetzen = w => BeiEingabeart(w ? CaseEingabeDialog.MODUS_PROZENT : CaseEingabeDialog.MODUS_ABSOLUT),
            BestLesen = () => _best,
            BestSetzen = w => _best = w,
            WorstLesen = () => _worst,
            WorstSetzen = w => _worst = w,
            BestDauerLesen = () => kosten ? _bestNutzung : 0,
            BestDauerSetzen = kosten ? w => _bestNutzung = w : NurKosten<double>(),
            WorstDauerLesen = () => kosten ? _worstNutzung : 0,
            WorstDauerSetzen = kosten ? w => _worstNutzung = w : NurKosten<double>(),
            JahrLesen = () => kosten ? _startJahr : 0,
            JahrSetzen = kosten ? w => _startJahr = w : NurKosten<int>(),
            ZuschussLesen = () => kosten && _istZuschuss,
            ZuschussSetzen = kosten ? w => _istZuschuss = w : NurKosten<bool>(),
            GroesseLesen = () => Szenariopaar && !string.IsNullOrEmpty(Groesse) ? Groesse : LabelKosten.TrimEnd(':', ' '),
            ErwartetLesen = () => Betrag != 0 ? Betrag : (double?)null,
            EinheitLesen = () => Einheit,
        };
    }

    /// <summary>Setzer für Felder, die es nur in der Kosteneingabe gibt.</summary>
    private static Action<T> NurKosten<T>() =>
        _ => throw new System.InvalidOperationException(new SzenariopaarTexte().NurKosten);

    /// <summary>Auffrischung nach Änderungen über die KI-Sicht.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new() { Auffrischen = () => InvokeAsync(StateHasChanged) };

    /// <summary>
    /// Releases the KI registration when the component is removed; the null check covers a
    /// component that was never initialized.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>
    /// The true argument to FocusAsync asks the browser not to scroll while moving the focus.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            // Fokus auf der Wurzel, damit die Tastaturkürzel wirken.
            await _wurzel.FocusAsync(true);
        }
    }

    /// <summary>
    /// Values are stored in the current mode; they are converted to amounts only in Ausgabe and
    /// LeerstelleAusgabe.
    /// </summary>
    private void BeiBest(double? wert) => _best = wert;
    private void BeiWorst(double? wert) => _worst = wert;

    /// <summary>Eingabeart wechseln und die Kostenfelder umrechnen; ohne Erwartungswert bleibt es beim Betrag.</summary>
    private void BeiEingabeart(int? id)
    {
        // Any id other than 1, null included, counts as a switch to amount mode.
        bool nachProzent = id == 1;
        // Choosing the mode that is already active changes nothing, so values are never converted
        // twice.
        if (nachProzent == _prozentModus) return;
        // Without an expected value the mode stays as it is. This also covers a change coming from
        // the KI view, which the locked option does not stop.
        if (Betrag == 0) return; // ohne Basis nichts umzurechnen
        // The absolute value is used so that a negative Betrag still works. Example: Betrag -200,
        // best 150 gives (150 + 200) / 200 × 100 = 175 %, and back -200 + 200 × 175 / 100 = 150.
        double basis = Math.Abs(Betrag);
        // With empty fields allowed, each value is converted on its own and an empty field stays
        // empty; the zero handling below does not run.
        if (MitLeerstelle) { _best = LeerstelleUmrechnen(_best, nachProzent, basis); _worst = LeerstelleUmrechnen(_worst, nachProzent, basis); _prozentModus = nachProzent; return; }
        if (nachProzent)
        {
            // Example with Betrag 200 and best 150: (150 - 200) / 200 × 100 = -25 %. A field that
            // is 0 stays 0 and is not turned into -100 %.
            _best = (_best ?? 0) == 0 ? 0 : Math.Round(((_best ?? 0) - Betrag) / basis * 100.0, 1);
            _worst = (_worst ?? 0) == 0 ? 0 : Math.Round(((_worst ?? 0) - Betrag) / basis * 100.0, 1);
        }
        else
        {
            // Negative results are clamped to 0. Example with Betrag 200: -150 % gives 200 - 300 =
            // -100, and the field becomes 0.
            _best = Math.Max(0, ProzentZuBetrag(_best ?? 0));
            _worst = Math.Max(0, ProzentZuBetrag(_worst ?? 0));
        }
        // Im Paar bleiben Nullwerte leere Felder.
        if (Szenariopaar)
        {
            // This runs after both conversion directions, so a value that reaches 0 shows as empty
            // in the pair.
            if (_best == 0) _best = null;
            if (_worst == 0) _worst = null;
        }
        // The mode flag changes only after the conversion, because ProzentZuBetrag and Rundung
        // read it indirectly through the render and the output.
        _prozentModus = nachProzent;
    }

    /// <summary>Prozent vom Erwartungswert in einen gerundeten Betrag; ohne Erwartungswert oder bei 0 % ist das Ergebnis 0.</summary>
    private double ProzentZuBetrag(double prozent)
        => Betrag == 0 || prozent == 0 ? 0 : Math.Round(Betrag + Math.Abs(Betrag) * prozent / 100.0, Rundung);

    /// <summary>Leerstellenfall: rechnet einen Wert um, eine Leerstelle bleibt leer.</summary>
    private double? LeerstelleUmrechnen(double? wert, bool nachProzent, double basis)
        => wert is { } w ? (nachProzent ? Math.Round((w - Betrag) / basis * 100.0, 1)
                                        : Math.Max(0, Math.Round(Betrag + basis * w / 100.0, Rundung))) : (double?)null;

    /// <summary>Leerstellenfall: auszugebender Betrag, eine Leerstelle bleibt leer.</summary>
    private double? LeerstelleAusgabe(double? wert) => wert is { } w ? (_prozentModus ? Math.Max(0, Math.Round(Betrag + Math.Abs(Betrag) * w / 100.0, Rundung)) : w) : null;

    /// <summary>
    /// The order matters: Ausgabe is computed first, while _prozentModus still decides whether the
    /// fields hold percent.
    /// </summary>
    private async Task BeiErgebnis(bool ok)
    {
        // Cancel sends null and reads none of the fields.
        if (!ok)
        {
            await Geschlossen.InvokeAsync(null);
            return;
        }
        // Null fields count as 0 here. In percent mode the amounts are clamped at 0, just as when
        // switching back.
        var (best, worst) = Ausgabe;
        // Start year 0 and 1 are both passed on as 0, and any year above 1 is kept.
        var ergebnis = new CaseEingabeErgebnis(best, worst, _bestNutzung, _worstNutzung,
            _startJahr > 1 ? _startJahr : 0, ZuschussMoeglich ? _istZuschuss : IstZuschuss)
        {
            BestWert = MitLeerstelle ? LeerstelleAusgabe(_best) : null,
            WorstWert = MitLeerstelle ? LeerstelleAusgabe(_worst) : null,
        };
        // The caller gets the result; this component does not close itself.
        await Geschlossen.InvokeAsync(ergebnis);
    }

    /// <summary>
    /// Every other key finishes at once with no effect.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) => e.Key switch
    {
        "Enter" => BeiErgebnis(true),
        "Escape" => BeiErgebnis(false),
        _ => Task.CompletedTask,
    };
}
