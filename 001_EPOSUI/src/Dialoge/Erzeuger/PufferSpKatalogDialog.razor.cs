/*
 * Renders a form for creating or editing one catalog entry held in `Daten`, and writes it through
 * the `Ueberschreiben` or `Anlegen` callbacks supplied by the parent. Number fields report their
 * error state into `_fehlerhaft`; `EingabenPruefen` reads that list before every write. Each write
 * runs through `Katalogladung.Schreiben`. `NachDemSchreiben` then either shows a warning banner or
 * passes the saved name out through `Geschlossen`. `OnInitialized` registers the form with
 * `KiMaskenanmeldung`, and `Dispose` removes that registration. The registered hooks reuse the
 * same validation and write path as the buttons.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using KiKern;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Pufferspeicher anlegen/bearbeiten — die Maske <c>Form_PufferSp_Bearbeiten</c>.</summary>
public class PufferSpKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Filled by the element reference capture on the root div. `OnAfterRenderAsync` focuses this
    /// element so the root's keydown handler receives Escape.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Second guard next to `firstRender`, so the focus is set at most once per component instance.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// The banner is rendered only while this is non-empty. It is set by `EingabenPruefen` and by a
    /// failed write.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Every assignment in this class sets `Warnung`.
    /// </summary>
    private EPOS.UI.Bausteine.WarnStufe _meldungStufe = EPOS.UI.Bausteine.WarnStufe.Warnung;
    /// <summary>
    /// While true, the overlay with the name question is open and `BeiTaste` ignores Escape. The
    /// "Speichern unter" button sets it; closing the overlay or answering it clears it.
    /// </summary>
    private bool _namensfrage;
    /// <summary>
    /// Field names that currently report an input error, in the order they first reported it. The
    /// `Contains` check in `BeiFehlerZustand` keeps each name at most once.
    /// </summary>
    private readonly List<string> _fehlerhaft = new();
    /// <summary>
    /// Assigned in `OnInitialized`; `Dispose` uses `?.` in case it was never set.
    /// </summary>
    private KiMaskenanmeldung _kiMaske = null!;

    /// <summary>Die Haken der KI-Maske: Auffrischen, Prüfen, Schreibschutz und Speichern.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new WindowsFormsApplication1.KiMaskenhaken
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => EingabenPruefen() ? "" : _meldung,
        Schreibgeschuetzt = () => Daten.NurLesen,
        Speichern = KiSpeichern
    };

    /// <summary>Speichern über die KI-Maske — im Bearbeiten-Modus überschreiben, sonst anlegen.</summary>
    private async Task<KiKern.KiErgebnis> KiSpeichern()
    {
        // Validation comes first, so the rejection text is the `_meldung` that `EingabenPruefen`
        // has just written.
        if (!EingabenPruefen())
            return KiKern.KiErgebnis.Abgelehnt(_meldung);

        // The mode picks the callback, and a missing callback yields null instead of a write. In
        // every mode other than `Bearbeiten`, the entry is created under the name currently in
        // `Daten.Name`.
        KatalogSpeicherErgebnis? ergebnis = Modus == KatalogModus.Bearbeiten
            ? (Ueberschreiben is null ? null : UeberschreibenGefangen())
            : (Anlegen is null ? null : AnlegenGefangen(Daten.Name));
        // Null means no write path exists. The resource text gets `TitelText` in place of "{0}".
        if (ergebnis is null)
            return KiKern.KiErgebnis.Abgelehnt(WindowsFormsApplication1.MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));

        // On success this already updates `Daten.Name` and fires `Geschlossen` before the hook
        // returns its result. On failure it sets the banner.
        await NachDemSchreiben(ergebnis);
        // Both outcomes carry the message from the write result.
        return ergebnis.Ok
            ? KiKern.KiErgebnis.Ok(ergebnis.Meldung, null, 1)
            : KiKern.KiErgebnis.Fehlgeschlagen(ergebnis.Meldung);
    }

    /// <summary>Meldet die KI-Maske ab.</summary>
    public void Dispose() => _kiMaske?.Dispose();

    // `Anlegen` nimmt zusätzlich den Namen.
    [Parameter] public KatalogModus Modus { get; set; }
    /// <summary>
    /// When null, the "Überschreiben" button does nothing, and a save through the KI mask in
    /// `Bearbeiten` mode is rejected.
    /// </summary>
    [Parameter] public System.Func<PufferSpKatalogDaten, KatalogSpeicherErgebnis>? Ueberschreiben { get; set; }
    /// <summary>
    /// When null, both "Speichern" and "Speichern unter" do nothing, and a save through the KI mask
    /// outside `Bearbeiten` is rejected.
    /// </summary>
    [Parameter] public System.Func<PufferSpKatalogDaten, string, KatalogSpeicherErgebnis>? Anlegen { get; set; }

    /// <summary>Der gekapselte Überschreiben-Weg; ein Fehler beim Schreiben wird zum gescheiterten Ergebnis.</summary>
    private KatalogSpeicherErgebnis UeberschreibenGefangen() =>
        Bausteine.Katalogladung.Schreiben(() => Ueberschreiben!(Daten), Daten.Name,
            g => new KatalogSpeicherErgebnis(false, g, Daten.Name));

    /// <summary>Der gekapselte Anlegen-Weg — dieselbe Absicherung wie beim Überschreiben.</summary>
    private KatalogSpeicherErgebnis AnlegenGefangen(string name) =>
        Bausteine.Katalogladung.Schreiben(() => Anlegen!(Daten, name), name,
            g => new KatalogSpeicherErgebnis(false, g, name));

    /// <summary>
    /// Receives the saved name after a successful write. Receives null on cancel, on Escape, or
    /// from the close cross.
    /// </summary>
    [Parameter] public EventCallback<string?> Geschlossen { get; set; }

    /// <summary>
    /// Field callbacks write straight into this object. The KI registration reads it through a
    /// lambda, so it always sees the current instance.
    /// </summary>
    [Parameter] public PufferSpKatalogDaten Daten { get; set; } = new();

    /// <summary>Speichertypen — Index und Bezeichnung.</summary>
    [Parameter] public IReadOnlyList<(int Index, string Bezeichnung)> Speichertypen { get; set; } = System.Array.Empty<(int Index, string Bezeichnung)>();

    /// <summary>
    /// When empty, the heading and the close cross are omitted and the header gets the "ohnetitel"
    /// modifier class. The value is also placed into the KI rejection text.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = "Pufferspeicher bearbeiten";
    /// <summary>
    /// Display texts for the group headings and labels; each can be overridden by the parent.
    /// </summary>
    [Parameter] public string GruppeBezeichnung { get; set; } = "Bezeichnung";
    [Parameter] public string LabelName { get; set; } = "Name:";
    [Parameter] public string LabelHersteller { get; set; } = "Hersteller:";
    [Parameter] public string LabelSpeichertyp { get; set; } = "Speichertyp:";
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";
    [Parameter] public string GruppeTechnik { get; set; } = "Technische Daten";
    [Parameter] public string LabelVerluste { get; set; } = "Betriebsbereitschaftsverluste:";

    /// <summary>Feldname der Bereitschaftsverluste in der Prüfmeldung.</summary>
    [Parameter] public string FeldVerluste { get; set; } = "Betriebsbereitschaftsverluste";

    /// <summary>
    /// Label of the integer volume field. The volume also feeds the suggestion for the standby
    /// losses.
    /// </summary>
    [Parameter] public string LabelVolumen { get; set; } = "Gesamtvolumen:";
    /// <summary>Feldname des Gesamtvolumens in der Prüfmeldung.</summary>
    [Parameter] public string FeldVolumen { get; set; } = "Gesamtvolumen";

    /// <summary>
    /// "{0}" is replaced by the suggestion formatted as "0.00" in the current culture. For example,
    /// 1.234 becomes "1,23" under a German culture.
    /// </summary>
    [Parameter] public string HinweisBereitschaftFehlt { get; set; } = "Bereitschaftsverlust fehlt — Vorgabe nach Energieeffizienzklasse C: {0} kWh/24 h";
    /// <summary>
    /// Caption of the button that writes the suggestion into `Daten.Bereitschaftsverluste`.
    /// </summary>
    [Parameter] public string BtnBereitschaftVorgabe { get; set; } = "Vorgabe übernehmen";

    /// <summary>Speichertypindex Trinkwasserspeicher.</summary>
    [Parameter] public int TrinkwasserspeicherIndex { get; set; } = 3;
    /// <summary>
    /// Heading of the group that is rendered only when `IstTrinkwasserspeicher` holds.
    /// </summary>
    [Parameter] public string GruppeWaermetauscher { get; set; } = "Wärmetauscher";
    /// <summary>
    /// These three labels also serve as `Feldname` of their number fields, and `BeiSpeichertyp`
    /// removes exactly these strings from `_fehlerhaft`. Renaming a label changes both uses
    /// together.
    /// </summary>
    [Parameter] public string LabelWtLeistung { get; set; } = "Leistung:";
    [Parameter] public string LabelWtVorlauf { get; set; } = "Heizwasser-Vorlauf:";
    [Parameter] public string LabelWtWarmwasser { get; set; } = "Warmwasser:";
    /// <summary>
    /// Shown as a derivation line below the three heat exchanger fields.
    /// </summary>
    [Parameter] public string HinweisWaermetauscher { get; set; } = "Datenblattpunkt des Wärmetauschers; die Übernahme ins Projekt setzt die Leistung als Ladegrenze, wenn dort keine steht.";

    /// <summary>
    /// Button captions. `BtnSpeichernUnterText` is also used as the overlay title.
    /// </summary>
    [Parameter] public string BtnUeberschreibenText { get; set; } = "Überschreiben";
    [Parameter] public string BtnSpeichernUnterText { get; set; } = "Speichern unter";
    [Parameter] public string BtnSpeichernText { get; set; } = "Speichern";
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    /// <summary>
    /// `EingabenPruefen` fills "{0}" with the first entry of `_fehlerhaft`.
    /// </summary>
    [Parameter] public string MeldungZahlUngueltig { get; set; } = "Bitte für \"{0}\" eine Zahl eingeben (Dezimaltrennzeichen Komma oder Punkt).";
    /// <summary>
    /// Passed to the name question as its message for an empty entry.
    /// </summary>
    [Parameter] public string MeldungNameFehlt { get; set; } = "Bitte einen gültigen Bezeichner eingeben!";

    /// <summary>
    /// Key handed to the info button in the header.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_PufferSp_Bearbeiten.btn_Help";

    /// <summary>
    /// Vorgeschlagene Betriebsbereitschaftsverluste in kWh/24 h aus dem Gesamtvolumen,
    /// solange keine angegeben sind.
    /// </summary>
    private double? BereitschaftVorschlag => Bereitschaftsverlustvorgabe.Fehlt(Daten.Bereitschaftsverluste)
        ? Bereitschaftsverlustvorgabe.Gerundet(Daten.Gesamtvolumen ?? 0)
        : (double?)null;

    /// <summary>Übernimmt den Vorschlag, falls einer besteht.</summary>
    private void BereitschaftVorgabeUebernehmen()
    {
        // The property is recomputed on every access, so it is read once here. A missing volume
        // enters the computation as 0.
        var b = BereitschaftVorschlag;
        if (b is not null) Daten.Bereitschaftsverluste = b;
    }

    /// <summary>Die Wärmetauschergruppe erscheint nur am Trinkwasserspeicher.</summary>
    public bool IstTrinkwasserspeicher => Daten.SpeichertypIndex == TrinkwasserspeicherIndex;

    /// <summary>Ob die Namensfrage gerade offen ist.</summary>
    public bool Namensfrage => _namensfrage;

    /// <summary>Die aktuelle Meldung, falls beim letzten Prüfen oder Schreiben eine aufgetreten ist.</summary>
    public string Meldung => _meldung;

    /// <summary>
    /// Registers the form under a fixed key with a data accessor, the hooks from `KiHaken`, and a
    /// named choice list. The list is passed as a method group, so it is built from `Speichertypen`
    /// at the time it is requested.
    /// </summary>
    protected override void OnInitialized()
    {
        _kiMaske = KiMaskenanmeldung.Fuer("Form_PufferSp_Bearbeiten", () => Daten, KiHaken(),
            ("speichertyp", Speichertypeintraege));
    }


    /// <summary>Speichertypband — Index und Bezeichnung (<see cref="Speichertypen"/>).</summary>
    private IReadOnlyList<KiKern.KiWahleintrag> Speichertypeintraege() =>
        Dienste.KiMaskenanmeldung.Eintraege(Speichertypen, s => s.Index, s => s.Bezeichnung);

    /// <summary>
    /// Sequence numbers 0 to 138 are fixed and unique, which Blazor's diffing relies on.
    /// Conditionally rendered blocks keep their own numbers so they do not shift the others. New
    /// elements need new unique numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Root element: `tabindex` -1 makes the div focusable, which lets `BeiTaste` receive key
        // presses.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Stores the root reference for focusing after the first render.
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        builder.OpenElement(5, "div");
        // The modifier class marks a header that has no title.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        // The info button is rendered with or without a title.
        builder.OpenComponent<Bausteine.InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        // Without a title there is no close cross. Escape and the Abbrechen button still close the
        // dialog.
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Bausteine.Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // First group: name, manufacturer, storage type and description.
        builder.OpenComponent<Bausteine.Gruppenkopf>(14);
        builder.AddComponentParameter(15, "Titel", GruppeBezeichnung);
        builder.AddComponentParameter(16, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Bausteine.Formularraster>(17);
            gruppe.AddComponentParameter(18, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Standards.Textfeld>(19);
                raster.AddComponentParameter(20, "Bezeichnung", LabelName);
                raster.AddComponentParameter(21, "Wert", Daten.Name);
                raster.AddComponentParameter(22, "WertChanged", EventCallback.Factory.Create<string>(this, BeiName));
                // The field is read-only in `Bearbeiten`, and `BeiName` also ignores changes in
                // that mode.
                raster.AddComponentParameter(23, "NurLesen", Modus == KatalogModus.Bearbeiten);
                raster.CloseComponent();

                raster.OpenComponent<Standards.Textfeld>(24);
                raster.AddComponentParameter(25, "Bezeichnung", LabelHersteller);
                raster.AddComponentParameter(26, "Wert", Daten.Firma);
                // Manufacturer and description are written directly without any checks.
                raster.AddComponentParameter(27, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Firma = w));
                raster.CloseComponent();

                raster.OpenComponent<Standards.Auswahlfeld>(28);
                raster.AddComponentParameter(29, "Bezeichnung", LabelSpeichertyp);
                raster.AddComponentParameter(30, "Eintraege", Speichertypen);
                raster.AddComponentParameter(31, "Auswahl", Daten.SpeichertypIndex);
                // Changes go through `BeiSpeichertyp`, which may hide the heat exchanger group on
                // the next render.
                raster.AddComponentParameter(32, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiSpeichertyp));
                raster.CloseComponent();

                raster.OpenComponent<Standards.Textfeld>(33);
                raster.AddComponentParameter(34, "Bezeichnung", LabelBeschreibung);
                raster.AddComponentParameter(35, "Wert", Daten.Beschreibung);
                raster.AddComponentParameter(36, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Beschreibung = w));
                raster.AddComponentParameter(37, "Mehrzeilig", true);
                raster.AddComponentParameter(38, "Zeilen", 3);
                // Multi-line with 3 rows, limited to 2000 characters.
                raster.AddComponentParameter(39, "Hoechstlaenge", (int?)2000);
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Bausteine.Gruppenkopf>(40);
        builder.AddComponentParameter(41, "Titel", GruppeTechnik);
        builder.AddComponentParameter(42, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Bausteine.Formularraster>(43);
            gruppe.AddComponentParameter(44, "KindInhalt", (RenderFragment)(raster =>
            {
                // Standby losses in kWh per day. Its error state flows into `_fehlerhaft` under
                // `FeldVerluste`.
                raster.OpenComponent<Standards.Zahlenfeld>(45);
                raster.AddComponentParameter(46, "Bezeichnung", LabelVerluste);
                raster.AddComponentParameter(47, "Einheit", "kWh/d");
                raster.AddComponentParameter(48, "Feldname", FeldVerluste);
                raster.AddComponentParameter(49, "Wert", Daten.Bereitschaftsverluste);
                raster.AddComponentParameter(50, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.Bereitschaftsverluste = w));
                // Every number field shares this callback, so all of them feed the same error
                // list.
                raster.AddComponentParameter(51, "FehlerZustand", EventCallback.Factory.Create<(string Prueffeld, bool Fehler)>(this, BeiFehlerZustand));
                raster.CloseComponent();

                // Integer field, so the volume is an `int?`. A changed value changes the
                // suggestion on the next render.
                raster.OpenComponent<Standards.Ganzzahlfeld>(52);
                raster.AddComponentParameter(53, "Bezeichnung", LabelVolumen);
                raster.AddComponentParameter(54, "Einheit", "l");
                raster.AddComponentParameter(55, "Feldname", FeldVolumen);
                raster.AddComponentParameter(56, "Wert", Daten.Gesamtvolumen);
                raster.AddComponentParameter(57, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Daten.Gesamtvolumen = w));
                raster.AddComponentParameter(58, "FehlerZustand", EventCallback.Factory.Create<(string Prueffeld, bool Fehler)>(this, BeiFehlerZustand));
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();

            // The pattern both tests for a suggestion and unwraps it. Row and button appear only
            // when a suggestion exists.
            if (BereitschaftVorschlag is double vorschlag)
            {
                gruppe.OpenComponent<Bausteine.Herleitungszeile>(59);
                // Formats through the current culture, both for the number and for the template.
                gruppe.AddComponentParameter(60, "Text", string.Format(CultureInfo.CurrentCulture, HinweisBereitschaftFehlt,
                    vorschlag.ToString("0.00", CultureInfo.CurrentCulture)));
                gruppe.CloseComponent();

                gruppe.OpenElement(61, "button");
                gruppe.AddAttribute(62, "type", "button");
                gruppe.AddAttribute(63, "class", "epos-knopf epos-psp-bereitschaft-vorgabe");
                // Writes the suggestion into the data; the next render recomputes whether the row
                // is still shown.
                gruppe.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BereitschaftVorgabeUebernehmen));
                gruppe.AddContent(65, BtnBereitschaftVorgabe);
                gruppe.CloseElement();
            }
        }));
        builder.CloseComponent();

        // Shown only when the selected type index equals `TrinkwasserspeicherIndex`, which
        // defaults to 3.
        if (IstTrinkwasserspeicher)
        {
            builder.OpenComponent<Bausteine.Gruppenkopf>(66);
            builder.AddComponentParameter(67, "Titel", GruppeWaermetauscher);
            builder.AddComponentParameter(68, "KindInhalt", (RenderFragment)(gruppe =>
            {
                gruppe.OpenComponent<Bausteine.Formularraster>(69);
                gruppe.AddComponentParameter(70, "KindInhalt", (RenderFragment)(raster =>
                {
                    raster.OpenComponent<Standards.Zahlenfeld>(71);
                    raster.AddComponentParameter(72, "Bezeichnung", LabelWtLeistung);
                    raster.AddComponentParameter(73, "Einheit", "kW");
                    // The label doubles as the field name; the other two fields follow the same
                    // pattern.
                    raster.AddComponentParameter(74, "Feldname", LabelWtLeistung);
                    raster.AddComponentParameter(75, "Wert", Daten.WaermetauscherLeistung);
                    // Only the power field sets a lower bound, here 0.
                    raster.AddComponentParameter(76, "Min", (double?)0d);
                    raster.AddComponentParameter(77, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.WaermetauscherLeistung = w));
                    raster.AddComponentParameter(78, "FehlerZustand", EventCallback.Factory.Create<(string Prueffeld, bool Fehler)>(this, BeiFehlerZustand));
                    raster.AddComponentParameter(79, "Pruefanker", "pspk-wt-leistung");
                    raster.CloseComponent();

                    raster.OpenComponent<Standards.Zahlenfeld>(80);
                    raster.AddComponentParameter(81, "Bezeichnung", LabelWtVorlauf);
                    raster.AddComponentParameter(82, "Einheit", "°C");
                    raster.AddComponentParameter(83, "Feldname", LabelWtVorlauf);
                    raster.AddComponentParameter(84, "Wert", Daten.WaermetauscherVorlauf);
                    raster.AddComponentParameter(85, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.WaermetauscherVorlauf = w));
                    raster.AddComponentParameter(86, "FehlerZustand", EventCallback.Factory.Create<(string Prueffeld, bool Fehler)>(this, BeiFehlerZustand));
                    raster.AddComponentParameter(87, "Pruefanker", "pspk-wt-vorlauf");
                    raster.CloseComponent();

                    raster.OpenComponent<Standards.Zahlenfeld>(88);
                    raster.AddComponentParameter(89, "Bezeichnung", LabelWtWarmwasser);
                    raster.AddComponentParameter(90, "Einheit", "°C");
                    raster.AddComponentParameter(91, "Feldname", LabelWtWarmwasser);
                    raster.AddComponentParameter(92, "Wert", Daten.WaermetauscherWarmwasser);
                    raster.AddComponentParameter(93, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.WaermetauscherWarmwasser = w));
                    raster.AddComponentParameter(94, "FehlerZustand", EventCallback.Factory.Create<(string Prueffeld, bool Fehler)>(this, BeiFehlerZustand));
                    raster.AddComponentParameter(95, "Pruefanker", "pspk-wt-warmwasser");
                    raster.CloseComponent();
                }));
                gruppe.CloseComponent();

                gruppe.OpenComponent<Bausteine.Herleitungszeile>(96);
                gruppe.AddComponentParameter(97, "Text", HinweisWaermetauscher);
                gruppe.CloseComponent();
            }));
            builder.CloseComponent();
        }

        // Shows the last validation or write message.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Bausteine.Warnbanner>(98);
            builder.AddComponentParameter(99, "Stufe", _meldungStufe);
            builder.AddComponentParameter(100, "Text", _meldung);
            builder.CloseComponent();
        }

        // Button bar: Überschreiben, Speichern unter, Abbrechen, Speichern.
        builder.OpenElement(101, "div");
        builder.AddAttribute(102, "class", "epos-leiste");

        builder.OpenElement(103, "button");
        builder.AddAttribute(104, "type", "button");
        builder.AddAttribute(105, "class", "epos-knopf");
        // Enabled only in `Bearbeiten`.
        builder.AddAttribute(106, "disabled", Modus != KatalogModus.Bearbeiten);
        builder.AddAttribute(107, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUeberschreiben));
        builder.AddContent(108, BtnUeberschreibenText);
        builder.CloseElement();

        builder.OpenElement(109, "button");
        builder.AddAttribute(110, "type", "button");
        builder.AddAttribute(111, "class", "epos-knopf");
        // Also enabled only in `Bearbeiten`. It does not write anything; it only opens the name
        // question.
        builder.AddAttribute(112, "disabled", Modus != KatalogModus.Bearbeiten);
        builder.AddAttribute(113, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _namensfrage = true));
        builder.AddContent(114, BtnSpeichernUnterText);
        builder.CloseElement();

        builder.OpenElement(115, "button");
        builder.AddAttribute(116, "type", "button");
        builder.AddAttribute(117, "class", "epos-knopf");
        // Always enabled; leads to `Geschlossen` with null.
        builder.AddAttribute(118, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Abbrechen));
        builder.AddContent(119, AbbrechenText);
        builder.CloseElement();

        builder.OpenElement(120, "button");
        builder.AddAttribute(121, "type", "button");
        builder.AddAttribute(122, "class", "epos-knopf epos-knopf--primaer");
        // Enabled only in `Neu`.
        builder.AddAttribute(123, "disabled", Modus != KatalogModus.Neu);
        builder.AddAttribute(124, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
        builder.AddContent(125, BtnSpeichernText);
        builder.CloseElement();

        builder.CloseElement();

        // The overlay is always part of the tree; `Offen` decides whether it is visible.
        builder.OpenComponent<Bausteine.Ueberlagerung>(126);
        builder.AddComponentParameter(127, "Offen", _namensfrage);
        builder.AddComponentParameter(128, "Titel", BtnSpeichernUnterText);
        builder.AddComponentParameter(129, "Geschlossen", EventCallback.Factory.Create(this, () => _namensfrage = false));
        builder.AddComponentParameter(130, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Allgemein.NamensDialog>(131);
            // Empty title because the overlay already shows `BtnSpeichernUnterText` as its title.
            inhalt.AddComponentParameter(132, "TitelText", "");
            inhalt.AddComponentParameter(133, "FrageText", LabelName);
            // The question is prefilled with the current name.
            inhalt.AddComponentParameter(134, "Vorbelegung", Daten.Name);
            inhalt.AddComponentParameter(135, "MeldungLeer", MeldungNameFehlt);
            inhalt.AddComponentParameter(136, "OkText", OkText);
            inhalt.AddComponentParameter(137, "AbbrechenText", AbbrechenText);
            // The answer goes to `BeiSpeichernUnter`, where a null name counts as a cancel.
            inhalt.AddComponentParameter(138, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiSpeichernUnter));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Runs after every render, but acts only on the first one.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Einmalig den Fokus in die Maske setzen, damit sie Tasten (Escape) annimmt.
        if (!firstRender || !_ersterAufbau) return;
        // The flag is cleared before the await, so a later render cannot start a second focus
        // attempt.
        _ersterAufbau = false;
        // The argument is `preventScroll`, so focusing does not scroll the page.
        await _wurzel.FocusAsync(true);
    }

    // Der Name ist nur beim Anlegen änderbar; im Modus "Bearbeiten" bleibt er fest.
    private void BeiName(string wert)     { if (Modus == KatalogModus.Bearbeiten) return; Daten.Name = wert; }

    // Beim Wechsel weg vom Trinkwasserspeicher gelten die ausgeblendeten Wärmetauscherfelder nicht mehr als fehlerhaft.
    private void BeiSpeichertyp(int? w)
    {
        // The selection is stored first, because `IstTrinkwasserspeicher` reads it.
        Daten.SpeichertypIndex = w;
        if (IstTrinkwasserspeicher) return;
        // Hidden fields can no longer report that their error is gone. Without this removal, a
        // stale entry would block every save.
        _fehlerhaft.Remove(LabelWtLeistung);
        _fehlerhaft.Remove(LabelWtVorlauf);
        _fehlerhaft.Remove(LabelWtWarmwasser);
    }

    /// <summary>Ein Zahlenfeld meldet seinen Prüfzustand.</summary>
    private void BeiFehlerZustand((string Prueffeld, bool Fehler) meldung)
    {
        // An error adds the field name once; a cleared error removes it. Removing a name that is
        // not present has no effect.
        if (meldung.Fehler)
        {
            if (!_fehlerhaft.Contains(meldung.Prueffeld)) _fehlerhaft.Add(meldung.Prueffeld);
        }
        else
        {
            _fehlerhaft.Remove(meldung.Prueffeld);
        }
    }

    /// <summary>
    /// Gibt nur frei, wenn kein Feld einen Prüffehler meldet; sonst steht die Meldung
    /// zum ersten fehlerhaften Feld.
    /// </summary>
    private bool EingabenPruefen()
    {
        // Validity depends only on the errors the fields report. This method does no parsing of
        // its own.
        if (_fehlerhaft.Count == 0) return true;
        // For `_fehlerhaft` = ["Gesamtvolumen", "Leistung:"], the message names "Gesamtvolumen".
        _meldung = string.Format(MeldungZahlUngueltig, _fehlerhaft[0]);
        _meldungStufe = EPOS.UI.Bausteine.WarnStufe.Warnung;
        return false;
    }

    // Überschreiben: Eingaben prüfen, dann den Eintrag schreiben.
    private async Task BeiUeberschreiben()
    {
        // Without a callback the click has no effect, and no message is shown.
        if (Ueberschreiben is null) return;
        if (!EingabenPruefen()) return;

        // Validation must pass before this write.
        var ergebnis = UeberschreibenGefangen();
        await NachDemSchreiben(ergebnis);
    }

    // Speichern beim Anlegen: der Name steht bereits im Namensfeld.
    private async Task BeiSpeichern()
    {
        // Same guard order as in `BeiUeberschreiben`: callback first, then validation.
        if (Anlegen is null) return;
        if (!EingabenPruefen()) return;
        // Creates the entry under the name typed into the name field, without a name check of its
        // own.
        var ergebnis = AnlegenGefangen(Daten.Name);
        await NachDemSchreiben(ergebnis);
    }

    // Antwort der Namensfrage: unter dem eingegebenen Namen anlegen.
    private async Task BeiSpeichernUnter(string? name)
    {
        // The overlay closes first, whatever the answer.
        _namensfrage = false;
        // Null stands for a cancelled name question. Nothing is written and no message is set.
        if (name is null || Anlegen is null) return;
        if (!EingabenPruefen()) return;

        // Uses the answered name, not `Daten.Name`.
        var ergebnis = AnlegenGefangen(name);
        await NachDemSchreiben(ergebnis);
    }

    /// <summary>
    /// Shared ending for the button path and the KI path.
    /// </summary>
    private async Task NachDemSchreiben(KatalogSpeicherErgebnis? ergebnis)
    {
        // Null means no write took place; the form stays unchanged.
        if (ergebnis is null) return;
        // On failure the dialog stays open and shows the message as a warning.
        if (!ergebnis.Ok)
        {
            _meldung = ergebnis.Meldung;
            _meldungStufe = EPOS.UI.Bausteine.WarnStufe.Warnung;
            return;
        }

        // The name is taken from the result, because "Speichern unter" can store the entry under a
        // new name.
        Daten.Name = ergebnis.Name;
        // The parent receives the saved name and decides whether to close the dialog.
        await Geschlossen.InvokeAsync(ergebnis.Name);
    }

    /// <summary>
    /// Cancelling writes nothing and reports null.
    /// </summary>
    private Task Abbrechen()
    {
        return Geschlossen.InvokeAsync(null);
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored while the name question is open, so the outer dialog stays open.
        if (e.Key != "Escape" || _namensfrage) return Task.CompletedTask;
        return Abbrechen();
    }
}
