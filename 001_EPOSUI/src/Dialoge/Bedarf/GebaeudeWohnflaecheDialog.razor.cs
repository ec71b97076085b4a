/*
 * Collects heat demand or floor area, annual efficiency and a decentral hot water flag for one
 * building in a Blazor component whose markup is built by hand in BuildRenderTree. OnInitialized
 * copies the parameters Wert, Jahresnutzungsgrad, DezentralWarmwasser and Einheit into private
 * fields, and reads them nowhere else, so later parent changes do not reach the inputs. The input
 * components and the delegates of KiSicht then read and write those fields. BeiErgebnis checks
 * that both numbers are present before raising Geschlossen with a GebaeudeWohnflaecheErgebnis,
 * while cancel, Escape and the close cross raise it with null. A non-empty Zone swaps the inputs
 * for read-only fields, and Dispose releases the registration made in OnInitialized.
 */
using System.Linq;
using System.Collections.Generic;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Blazor-Sicht auf den Dialog „Form_GebWohnflaeche“: Eingabe von Wärmebedarf bzw. Nutzfläche,
/// Jahresnutzungsgrad und dezentraler Warmwasserbereitung für das ausgewählte Gebäude.
/// Ist das Gebäude einer Zone zugeordnet, werden die Werte nur angezeigt.
/// </summary>
public class GebaeudeWohnflaecheDialog : ComponentBase, System.IDisposable
{
    /// <summary>
    /// Captured from the root div; OnAfterRenderAsync focuses it so the div's onkeydown handler
    /// receives Escape without the user clicking first.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Second guard next to firstRender, so the root div is focused at most once for the
    /// component's lifetime.
    /// </summary>
    private bool _ersterAufbau = true;

    /// <summary>Anmeldung der Maske beim KI-Dienst.</summary>
    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Cached by KiSicht through ??=, so every call of the factory handed to the registration
    /// returns the same object with the same delegates.
    /// </summary>
    private GebaeudeWohnflaecheKiSicht? _kiSicht;

    /// <summary>
    /// Eingegebener Wärmebedarf bzw. Nutzfläche. <c>null</c>, solange das Feld leer ist; beim
    /// Bestätigen wird dann <see cref="MeldungZahlFehlt"/> gemeldet.
    /// </summary>
    private double? _wert;

    /// <summary>Eingegebener Jahresnutzungsgrad.</summary>
    private double? _nutzungsgrad;

    /// <summary>Zustand des Schalters „Dezentrale Warmwasserbereitung“.</summary>
    private bool _dezentral;

    /// <summary>
    /// Gewählte Bedarfsart als Index in <see cref="Bedarfsarten"/>; -1 steht für eine vorgegebene
    /// Einheit außerhalb der Liste, <c>null</c> für keine Auswahl.
    /// </summary>
    private int? _bedarfsart;

    /// <summary>Gewählte Bedarfsart im Wortlaut.</summary>
    private string _einheit = "";

    /// <summary>Meldung unter den Eingaben; leer, solange nichts zu melden ist.</summary>
    private string _meldung = "";

    /// <summary>
    /// Copied into _wert once in OnInitialized; since it is a non-nullable double, the field starts
    /// with a number (0 if the parent omits it), so the missing-number message appears only after
    /// the user clears the field.
    /// </summary>
    [Parameter]
    public double Wert { get; set; }

    /// <summary>
    /// Copied into _nutzungsgrad once in OnInitialized; like Wert it starts as a number, so that
    /// field cannot be empty until the user clears it.
    /// </summary>
    [Parameter]
    public double Jahresnutzungsgrad { get; set; }

    [Parameter]
    public bool DezentralWarmwasser { get; set; }

    /// <summary>
    /// Receives null on every cancel path (cancel button, Escape, close cross) and a
    /// GebaeudeWohnflaecheErgebnis only after a confirmed OK with both numbers filled.
    /// </summary>
    [Parameter]
    public EventCallback<GebaeudeWohnflaecheErgebnis> Geschlossen { get; set; }

    [Parameter]
    public string Gebaeudename { get; set; } = "";

    [Parameter]
    public string Beschreibung { get; set; } = "";

    [Parameter]
    public string Gebaeudeart { get; set; } = "";

    [Parameter]
    public string Baujahr { get; set; } = "";

    /// <summary>
    /// Initial wording of the demand type; it is compared ordinally with Bedarfsarten, and a null
    /// value is treated as empty.
    /// </summary>
    [Parameter]
    public string Einheit { get; set; } = "";

    /// <summary>
    /// The list order fixes the indices that the selection field and BedarfsartWaehlen work with.
    /// Matching is exact, so a preset Einheit must equal an entry character for character,
    /// including the double space in "Verbrauch  [MWh/a]", or it ends up as the -1 entry. The text
    /// inside the brackets becomes the unit beside the value field, e.g. "Ölverbrauch [l/a]" gives
    /// "l/a".
    /// </summary>
    [Parameter]
    public IReadOnlyList<string> Bedarfsarten { get; set; } = new string[]
    {
        "Ölverbrauch [l/a]",
        "Gasverbrauch [m³/a]",
        "Gasverbrauch [MWh/a] (Ho)",
        "Brennstoffverbrauch [MWh/a]",
        "Verbrauch  [MWh/a]",
        "Wohnfläche [m²]",
    };

    /// <summary>
    /// Any non-empty value switches the input group to the locked, read-only view, and MitZone
    /// turns true.
    /// </summary>
    [Parameter]
    public string Zone { get; set; } = "";

    /// <summary>
    /// Format string whose {0} is replaced by Zone in ZonenZeile.
    /// </summary>
    [Parameter]
    public string ZeileZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBW_ZEILE_ZONE;

    /// <summary>
    /// Used both as the tooltip on the locked fields and as the banner text shown when the locked
    /// area is clicked.
    /// </summary>
    [Parameter]
    public string SperreZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBW_SPERRE_ZONE;

    [Parameter]
    public string TitelText { get; set; } = "Eingabe der gesamten Wohn-/Nutzfläche des ausgewählten Gebäudes";

    [Parameter]
    public string GruppeInfo { get; set; } = "Info ausgewähltes Gebäude";

    [Parameter]
    public string GruppeEingabe { get; set; } = "Eingabe für das ausgewählte Gebäude";

    [Parameter]
    public string LabelGebaeudeart { get; set; } = "Gebäudeart:";

    [Parameter]
    public string LabelGebaeudename { get; set; } = "Gebäudename:";

    [Parameter]
    public string LabelBeschreibung { get; set; } = "Beschreibung:";

    [Parameter]
    public string LabelBaujahr { get; set; } = "Baualtersklasse:";

    [Parameter]
    public string LabelBedarfsart { get; set; } = "Bedarfsart:";

    [Parameter]
    public string LabelArtDerAngabe { get; set; } = "Art der Angabe:";

    [Parameter]
    public string LabelVerbrauch { get; set; } = "Wärmebedarf/Nutzfläche:";

    [Parameter]
    public string LabelJahresnutzungsgrad { get; set; } = "Jahresnutzungsgrad:";

    [Parameter]
    public string LabelDezentralWarmwasser { get; set; } = "Dezentrale Warmwasserbereitung";

    /// <summary>
    /// Shown below the inputs only when it is non-empty and the building has no zone.
    /// </summary>
    [Parameter]
    public string HinweisSkalierung { get; set; } = "";

    [Parameter]
    public string HinweisJahresnutzungsgrad { get; set; } = "Bei Brennstoffangaben bitte Heizkessel Jahresnutzungsgrad eingeben: z.B. 0.85 für 85%";

    [Parameter]
    public string OkText { get; set; } = "OK";

    [Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>
    /// {0} receives the field label without trailing colons; with the default label
    /// "Jahresnutzungsgrad:" the message reads "Bitte Jahresnutzungsgrad als Zahl eingeben."
    /// </summary>
    [Parameter]
    public string MeldungZahlFehlt { get; set; } = "Bitte {0} als Zahl eingeben.";

    /// <summary>
    /// Passed to InfoKnopf as its Schluessel parameter in the dialog header.
    /// </summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_GebWohnflaeche.btn_Help";

    /// <summary>Gewählte Bedarfsart im Wortlaut.</summary>
    public string GewaehlteEinheit => _einheit;

    /// <summary>Das Gebäude gehört zu einer Zone; die Werte sind dann gesperrt.</summary>
    public bool MitZone => !string.IsNullOrEmpty(Zone);

    /// <summary>
    /// Formats with the current culture, so a ZeileZone of "Zone: {0}" and Zone "A" yields "Zone:
    /// A".
    /// </summary>
    private string ZonenZeile
        => string.Format(System.Globalization.CultureInfo.CurrentCulture, ZeileZone, Zone);

    /// <summary>
    /// Text for the read-only number fields of the zone view, where no editable number field is
    /// shown.
    /// </summary>
    private static string Zahltext(double? w)
    {
        // An empty field (null) shows as empty text, not as 0.
        if (w is not double zahl)
            return "";
        // At most four decimals, trailing zeros dropped, culture-specific separator: 0.85 becomes
        // "0,85" under a German culture and 12.345678 becomes "12,3457".
        return zahl.ToString("0.####", System.Globalization.CultureInfo.CurrentCulture);
    }

    /// <summary>Zeigt beim Klick auf die gesperrten Felder den Sperrgrund an.</summary>
    private void SperreMelden() => _meldung = SperreZone;

    /// <summary>Meldung unter den Eingaben.</summary>
    public string Meldung => _meldung;

    /// <summary>
    /// Einheit der gewählten Bedarfsart: der Text zwischen den eckigen Klammern.
    /// </summary>
    public string Einheitszeichen => Auszug(_einheit);

    /// <summary>
    /// Einträge der Bedarfsart. Eine vorgegebene Einheit, die nicht in <see cref="Bedarfsarten"/>
    /// steht, wird als Eintrag -1 vorangestellt.
    /// </summary>
    private IReadOnlyList<(int rang, string anzeige)> Bedarfsarteintraege
    {
        // Builds a new list on every access; it is read on each render and by the Eintraege
        // delegate in KiSicht.
        get
        {
            var liste = new List<(int, string)>();
            // The -1 entry comes first and only when the current wording is non-empty and missing
            // from Bedarfsarten, matching the -1 that OnInitialized stores in _bedarfsart;
            // selecting a list entry later changes _einheit and removes this entry.
            if (!string.IsNullOrEmpty(_einheit) && !Bedarfsarten.Contains(_einheit))
                liste.Add((-1, Flaechenangabe.Anzeige(_einheit)));
            for (int a = 0; a < Bedarfsarten.Count; a++)
                liste.Add((a, Flaechenangabe.Anzeige(Bedarfsarten[a])));
            return liste;
        }
    }

    /// <summary>
    /// Übernimmt Wärmebedarf, Jahresnutzungsgrad, Warmwasserbereitung und Einheit aus den
    /// Parametern und meldet die Maske beim KI-Dienst an.
    /// </summary>
    protected override void OnInitialized()
    {
        // Parameters are copied here rather than bound directly, so user edits stay in the fields
        // until OK.
        _wert = Wert;
        _nutzungsgrad = Jahresnutzungsgrad;
        _dezentral = DezentralWarmwasser;
        // _einheit must be set before the loop below, which matches against it.
        _einheit = Einheit ?? "";
        // The loop does not stop at a match, so if Bedarfsarten holds the same text twice, the
        // last index wins.
        for (int a = 0; a < Bedarfsarten.Count; a++)
            if (string.Equals(Bedarfsarten[a], _einheit, System.StringComparison.Ordinal))
                _bedarfsart = a;
        // Without this step a preset wording outside the list would leave the selection field
        // empty although the prepended -1 entry shows that wording.
        if (_bedarfsart == null && !string.IsNullOrEmpty(_einheit))
            _bedarfsart = -1;     // ein Wortlaut über den Marken hinaus erhält seinen Platzhalter
        // Registers under the key "Form_GebWohnflaeche"; KiSicht is passed as a lambda, so the
        // view object is built only when the registration first asks for it.
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer(
            "Form_GebWohnflaeche",
            () => KiSicht(),
            KiHaken());
    }

    /// <summary>Macht die Felder der Maske dem KI-Dienst lesbar und setzbar.</summary>
    private GebaeudeWohnflaecheKiSicht KiSicht()
    {
        // The setters only change fields and do not render by themselves. BedarfsartSetzen goes
        // through BedarfsartWaehlen, so a value set this way follows the same index rules as a
        // choice in the selection field.
        return _kiSicht ??= new GebaeudeWohnflaecheKiSicht
        {
            BedarfsartLesen = () => _bedarfsart,
            BedarfsartSetzen = BedarfsartWaehlen,
            BedarfsartEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(
                Bedarfsarteintraege, e => e.rang, e => e.anzeige),
            WertLesen = () => _wert,
            WertSetzen = w => _wert = w,
            NutzungsgradLesen = () => _nutzungsgrad,
            NutzungsgradSetzen = w => _nutzungsgrad = w,
            DezentralLesen = () => _dezentral,
            DezentralSetzen = w => _dezentral = w,
            GebaeudenameLesen = () => Gebaeudename,
            GebaeudeartLesen = () => Gebaeudeart,
            BeschreibungLesen = () => Beschreibung,
            BaujahrLesen = () => Baujahr,
            AngabeartLesen = () => _einheit,
        };
    }

    /// <summary>Lässt die Maske nach Änderungen durch den KI-Dienst neu zeichnen.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken()
    {
        // InvokeAsync runs StateHasChanged on the component's dispatcher, which is needed when
        // Auffrischen is called from outside a Blazor event.
        return new WindowsFormsApplication1.KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
        };
    }

    /// <summary>Meldet die Maske am Gesprächsdienst ab.</summary>
    public void Dispose()
        => _kiMaske?.Dispose();

    /// <summary>
    /// Setzt nach der ersten Anzeige den Fokus auf den Dialog, damit Esc den Dialog schliesst.
    /// </summary>
    protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
    {
        // Later renders, such as after each keystroke or banner change, must not pull focus back
        // to the root.
        if (!firstRender || !_ersterAufbau)
            return;
        _ersterAufbau = false;
        // The argument true is preventScroll, so focusing does not scroll the page to the dialog.
        await _wurzel.FocusAsync(true);
    }

    /// <summary>
    /// Layout order: root div with key handling, header, info group, input group, optional warning
    /// banner, save bar. The sequence numbers are fixed per source position so that Blazor can
    /// compare renders; each branch has its own numbers, and they must stay unique and unchanged
    /// when the code is edited.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        // tabindex -1 lets the div take focus from code without putting it into the tab order.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, referenz => _wurzel = referenz);

        builder.OpenElement(5, "div");
        // Without a title the modifier class epos-dialog-kopf--ohnetitel is added; with a title
        // the class string keeps a harmless trailing space.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<Bausteine.InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        // The close cross appears only together with a title; it calls Abbrechen, so it closes
        // with null like Escape.
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Bausteine.Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<Bausteine.Gruppenkopf>(15);
        builder.AddComponentParameter(16, "Titel", GruppeInfo);
        // Child content is passed as a RenderFragment under the parameter name KindInhalt; the
        // nested builders gruppe and raster write into the child components, not into the root.
        builder.AddAttribute(17, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Bausteine.Formularraster>(18);
            gruppe.AddAttribute(19, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Standards.Textfeld>(20);
                raster.AddComponentParameter(21, "Bezeichnung", LabelGebaeudeart);
                raster.AddComponentParameter(22, "Wert", Gebaeudeart);
                raster.AddComponentParameter(23, "NurLesen", true);
                raster.CloseComponent();

                raster.OpenComponent<Standards.Textfeld>(25);
                raster.AddComponentParameter(26, "Bezeichnung", LabelGebaeudename);
                raster.AddComponentParameter(27, "Wert", Gebaeudename);
                raster.AddComponentParameter(28, "NurLesen", true);
                raster.CloseComponent();

                raster.OpenComponent<Standards.Textfeld>(30);
                raster.AddComponentParameter(31, "Bezeichnung", LabelBeschreibung);
                raster.AddComponentParameter(32, "Wert", Beschreibung);
                raster.AddComponentParameter(33, "NurLesen", true);
                raster.AddComponentParameter(34, "Mehrzeilig", true);
                raster.AddComponentParameter(35, "Zeilen", 3);
                raster.CloseComponent();

                raster.OpenComponent<Standards.Textfeld>(37);
                raster.AddComponentParameter(38, "Bezeichnung", LabelBaujahr);
                raster.AddComponentParameter(39, "Wert", Baujahr);
                raster.AddComponentParameter(40, "NurLesen", true);
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Bausteine.Gruppenkopf>(42);
        builder.AddComponentParameter(43, "Titel", GruppeEingabe);
        builder.AddAttribute(44, "KindInhalt", (RenderFragment)(gruppe =>
        {
            // Zone view: demand type, value and efficiency are shown read-only inside a wrapper,
            // and only the hot water switch stays editable.
            if (MitZone)
            {
                gruppe.OpenComponent<Bausteine.Herleitungszeile>(45);
                gruppe.AddComponentParameter(46, "Text", ZonenZeile);
                gruppe.CloseComponent();

                gruppe.OpenElement(48, "div");
                gruppe.AddAttribute(49, "class", "epos-gebw-zonensperre");
                gruppe.AddAttribute(50, "aria-disabled", "true");
                gruppe.AddAttribute(51, "title", SperreZone);
                // A click on the locked area sets _meldung to SperreZone; the event callback
                // triggers a re-render, which shows the warning banner.
                gruppe.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SperreMelden));
                gruppe.OpenComponent<Bausteine.Formularraster>(53);
                gruppe.AddAttribute(54, "KindInhalt", (RenderFragment)(raster =>
                {
                    raster.OpenComponent<Standards.Textfeld>(55);
                    raster.AddComponentParameter(56, "Bezeichnung", LabelBedarfsart);
                    raster.AddComponentParameter(57, "Wert", Flaechenangabe.Anzeige(_einheit));
                    raster.AddComponentParameter(58, "NurLesen", true);
                    raster.AddComponentParameter(59, "Titel", SperreZone);
                    raster.CloseComponent();

                    raster.OpenComponent<Standards.Textfeld>(61);
                    raster.AddComponentParameter(62, "Bezeichnung", LabelVerbrauch);
                    raster.AddComponentParameter(63, "Wert", Zahltext(_wert));
                    raster.AddComponentParameter(64, "Einheit", Einheitszeichen);
                    raster.AddComponentParameter(65, "NurLesen", true);
                    raster.AddComponentParameter(66, "Titel", SperreZone);
                    raster.CloseComponent();

                    raster.OpenComponent<Standards.Textfeld>(68);
                    raster.AddComponentParameter(69, "Bezeichnung", LabelJahresnutzungsgrad);
                    raster.AddComponentParameter(70, "Wert", Zahltext(_nutzungsgrad));
                    raster.AddComponentParameter(71, "NurLesen", true);
                    raster.AddComponentParameter(72, "Titel", SperreZone);
                    raster.CloseComponent();
                }));
                gruppe.CloseComponent();
                gruppe.CloseElement();

                // The switch sits outside the locked wrapper, so clicking it does not raise the
                // lock message and it still updates _dezentral.
                gruppe.OpenComponent<Bausteine.Formularraster>(74);
                gruppe.AddAttribute(75, "KindInhalt", (RenderFragment)(raster =>
                {
                    raster.OpenComponent<Standards.Schalter>(76);
                    raster.AddComponentParameter(77, "Bezeichnung", LabelDezentralWarmwasser);
                    raster.AddComponentParameter(78, "Wert", _dezentral);
                    raster.AddComponentParameter(79, "WertChanged", EventCallback.Factory.Create<bool>(this, (bool w) => _dezentral = w));
                    raster.CloseComponent();
                }));
                gruppe.CloseComponent();
            }
            else
            {
                gruppe.OpenComponent<Bausteine.Formularraster>(80);
                gruppe.AddAttribute(81, "KindInhalt", (RenderFragment)(raster =>
                {
                    // Receives the entry list including a possible -1 entry; a choice goes to
                    // BedarfsartWaehlen, which also updates the unit text.
                    raster.OpenComponent<Standards.Auswahlfeld>(82);
                    raster.AddComponentParameter(83, "Bezeichnung", LabelBedarfsart);
                    raster.AddComponentParameter(84, "Eintraege", Bedarfsarteintraege);
                    raster.AddComponentParameter(85, "Auswahl", _bedarfsart);
                    raster.AddComponentParameter(86, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BedarfsartWaehlen));
                    raster.CloseComponent();

                    raster.OpenComponent<Standards.Textfeld>(88);
                    raster.AddComponentParameter(89, "Bezeichnung", LabelArtDerAngabe);
                    raster.AddComponentParameter(90, "Wert", Flaechenangabe.Anzeige(_einheit));
                    raster.AddComponentParameter(91, "NurLesen", true);
                    raster.CloseComponent();

                    // Einheitszeichen follows _einheit, so changing the demand type updates the
                    // unit beside this field on the next render.
                    raster.OpenComponent<Standards.Zahlenfeld>(93);
                    raster.AddComponentParameter(94, "Bezeichnung", LabelVerbrauch);
                    raster.AddComponentParameter(95, "Einheit", Einheitszeichen);
                    raster.AddComponentParameter(96, "Feldname", LabelVerbrauch);
                    raster.AddComponentParameter(97, "Wert", _wert);
                    raster.AddComponentParameter(98, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => _wert = w));
                    raster.CloseComponent();

                    raster.OpenComponent<Bausteine.Herleitungszeile>(100);
                    raster.AddComponentParameter(101, "Text", HinweisJahresnutzungsgrad);
                    raster.CloseComponent();

                    raster.OpenComponent<Standards.Zahlenfeld>(103);
                    raster.AddComponentParameter(104, "Bezeichnung", LabelJahresnutzungsgrad);
                    raster.AddComponentParameter(105, "Feldname", LabelJahresnutzungsgrad);
                    raster.AddComponentParameter(106, "Wert", _nutzungsgrad);
                    raster.AddComponentParameter(107, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => _nutzungsgrad = w));
                    raster.CloseComponent();

                    raster.OpenComponent<Standards.Schalter>(109);
                    raster.AddComponentParameter(110, "Bezeichnung", LabelDezentralWarmwasser);
                    raster.AddComponentParameter(111, "Wert", _dezentral);
                    raster.AddComponentParameter(112, "WertChanged", EventCallback.Factory.Create<bool>(this, (bool w) => _dezentral = w));
                    raster.CloseComponent();
                }));
                gruppe.CloseComponent();
            }
            // The check on MitZone repeats the branch above because this hint is outside the
            // if/else and is rendered only in the editable view.
            if (HinweisSkalierung.Length > 0 && !MitZone)
            {
                gruppe.OpenComponent<Bausteine.Herleitungszeile>(113);
                gruppe.AddComponentParameter(114, "Text", HinweisSkalierung);
                gruppe.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // The banner shows either the lock reason or the missing-number message; _meldung is
        // cleared only by a successful OK.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Bausteine.Warnbanner>(115);
            builder.AddComponentParameter(116, "Stufe", Bausteine.WarnStufe.Warnung);
            builder.AddComponentParameter(117, "Text", _meldung);
            builder.CloseComponent();
        }

        // The save bar reports OK as true and cancel as false, and both go to BeiErgebnis.
        builder.OpenComponent<Bausteine.SpeichernLeiste>(118);
        builder.AddComponentParameter(119, "OkText", OkText);
        builder.AddComponentParameter(120, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(121, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Übernimmt die gewählte Bedarfsart; ein Index aus <see cref="Bedarfsarten"/> setzt auch die
    /// Einheit, der Platzhalter -1 und <c>null</c> lassen sie unverändert.
    /// </summary>
    private void BedarfsartWaehlen(int? index)
    {
        // The index is stored even when the wording is left as it was, so the selection field
        // shows what was picked.
        _bedarfsart = index;
        // The -1 entry and null keep the previous _einheit, so a preset wording outside the list
        // survives until a real entry is picked.
        if (index == null || index.Value < 0)
            return;
        // An index past the end of the list is stored but leaves the wording as it was; index 5 of
        // the default list sets "Wohnfläche [m²]", giving the unit "m²".
        if (index.Value < Bedarfsarten.Count)
            _einheit = Bedarfsarten[index.Value];
    }

    /// <summary>
    /// Returns the text between the first '[' and the first ']' after it: "Gasverbrauch [MWh/a]
    /// (Ho)" gives "MWh/a", "[]" gives "", and text without a complete bracket pair gives "".
    /// </summary>
    private static string Auszug(string bedarfsart)
    {
        if (string.IsNullOrEmpty(bedarfsart))
            return "";
        int idx1 = bedarfsart.IndexOf('[');
        if (idx1 < 0)
            return "";
        int idx2 = bedarfsart.IndexOf(']', idx1 + 1);
        if (idx2 < 0)
            return "";
        return bedarfsart.Substring(idx1 + 1, idx2 - idx1 - 1);
    }

    /// <summary>
    /// Validation runs only on OK; cancel closes with null even if the fields hold no number.
    /// </summary>
    private System.Threading.Tasks.Task BeiErgebnis(bool ok)
    {
        if (!ok)
            return Geschlossen.InvokeAsync(null);
        // Fehlt eine Zahl, bleibt der Dialog offen und meldet das betroffene Feld.
        if (_wert == null)
            return Meldet(LabelVerbrauch);
        // The value is checked before the efficiency, so with both empty only the value field is
        // reported, and the efficiency message comes on the next OK.
        if (_nutzungsgrad == null)
            return Meldet(LabelJahresnutzungsgrad);
        // Clears an earlier warning before the dialog closes with the result.
        _meldung = "";
        return Geschlossen.InvokeAsync(new GebaeudeWohnflaecheErgebnis(
            _wert.Value, _nutzungsgrad.Value, _einheit, _dezentral));
    }

    private System.Threading.Tasks.Task Meldet(string feld)
    {
        // TrimEnd removes every trailing colon from the label; the format runs under the current
        // culture.
        _meldung = string.Format(MeldungZahlFehlt, feld.TrimEnd(':'));
        return System.Threading.Tasks.Task.CompletedTask;
    }

    private System.Threading.Tasks.Task BeiTaste(KeyboardEventArgs e)
    {
        // "Escape" is the key name the browser reports in KeyboardEvent.key; every other key is
        // ignored.
        if (e.Key == "Escape")
            return Abbrechen();
        return System.Threading.Tasks.Task.CompletedTask;
    }

    /// <summary>
    /// Shared by Escape and the close cross; the cancel button reaches the same null result through
    /// BeiErgebnis(false).
    /// </summary>
    private System.Threading.Tasks.Task Abbrechen()
        => Geschlossen.InvokeAsync(null);
}
