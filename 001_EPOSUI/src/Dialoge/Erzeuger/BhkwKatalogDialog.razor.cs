/*
 * Shows and edits one BHKW module's catalog record as a Blazor component whose render tree is
 * built by hand. The input fields write straight into Daten through their change callbacks. The
 * numeric fields report unparseable input into a shared list, and validation checks that list
 * first. The buttons and the KI mask's save hook all pass through EingabenPruefen, then through
 * the Ueberschreiben or Anlegen delegate wrapped by Katalogladung.Schreiben, and end in
 * NachDemSchreiben, which either shows the failure message or raises Geschlossen with the saved
 * name. OnInitialized registers the KI mask and, when only a total efficiency is stored, splits it
 * into electrical and thermal parts before the first render; Dispose releases that registration.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Kosten;
using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Dialog mit den Eigenschaften eines BHKW-Moduls.
/// </summary>
public class BhkwKatalogDialog : ComponentBase, IDisposable
{
    #region Parameter und Zustand

    /// <summary>
    /// Keeps OnAfterRenderAsync from focusing the root more than once; it is cleared the first time
    /// the focus call runs.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Text of the warning banner. Failed validation, the Katalogsatz check or a failed write sets
    /// it. The banner renders only while it is non-empty, and the KI hooks hand the same text back
    /// as the rejection reason.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Level passed to the message banner; every assignment in this component sets Warnung.
    /// </summary>
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    /// <summary>
    /// Names of the numeric fields currently reporting unparseable input, in the order they first
    /// failed. BeiFehlerZustand keeps each name at most once, and EingabenPruefen names only the
    /// first entry.
    /// </summary>
    private readonly List<string> _fehlerhaft = new();

    // Neuberechnen nur bei geänderten Werten.
    private (double?, double?, double?, double?, double?, double?, double?)? _kurvenstand;
    /// <summary>
    /// Last model produced by the Kennlinienbild delegate, reused while _kurvenstand still matches
    /// the current seven power and efficiency values.
    /// </summary>
    private Zeichenmodell? _kennlinienbild;
    /// <summary>
    /// Root div captured while rendering; OnAfterRenderAsync focuses it so its onkeydown handler
    /// receives Escape.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Registration created in OnInitialized and released in Dispose; it is null before
    /// initialization.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;

    /// <summary>
    /// Edited in place: every field callback writes into this object, and the same instance goes to
    /// the save delegates and, through a lambda, to the KI mask.
    /// </summary>
    [Parameter] public BhkwKatalogDaten Daten { get; set; } = new();

    /// <summary>Die wählbaren Energieträger als Eintrag und Name.</summary>
    [Parameter] public IReadOnlyList<(int Eintrag, string Name)> Brennstoffe { get; set; } = Array.Empty<(int, string)>();

    /// <summary>
    /// Passed unchanged to KostenKnoepfeLeiste and not read anywhere else in this component.
    /// </summary>
    [Parameter] public string Fk8Kurz { get; set; } = "";
    [Parameter] public string Fk8Hinweis { get; set; } = "";

    /// <summary>
    /// Button captions handed to KostenKnoepfeLeiste.
    /// </summary>
    [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
    [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
    [Parameter] public string KostenEnergieText { get; set; } = "Energiekosten…";

    // Ohne Vorgaben steht hier überall Deutsch.
    [Parameter] public string TitelText { get; set; } = "BHKW Eigenschaften";
    /// <summary>
    /// Captions and field names for the grids. The Feld texts go to each field's Feldname
    /// parameter, while the parse-error message shows whatever name a field reports through
    /// FehlerZustand.
    /// </summary>
    [Parameter] public string GruppeBezeichnung { get; set; } = "Modul";
    [Parameter] public string LabelName { get; set; } = "Modulname:";
    [Parameter] public string LabelHersteller { get; set; } = "Hersteller:";
    [Parameter] public string LabelMotortyp { get; set; } = "Motortyp:";
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";

    [Parameter] public string GruppeTechnik { get; set; } = "Technische Daten";
    [Parameter] public string LabelPtherm { get; set; } = "Thermische Leistung:";
    [Parameter] public string FeldPtherm { get; set; } = "thermische Leistung";
    [Parameter] public string LabelPel { get; set; } = "Elektrische Leistung:";
    [Parameter] public string FeldPel { get; set; } = "elektrische Leistung";
    [Parameter] public string LabelWirkungsgradEl { get; set; } = "Elektrischer Wirkungsgrad:";
    [Parameter] public string FeldWirkungsgradEl { get; set; } = "elektrischer Wirkungsgrad";
    /// <summary>
    /// The Hinweis texts are passed in each field's Einheit slot in place of a physical unit.
    /// </summary>
    [Parameter] public string HinweisWirkungsgradEl { get; set; } = "(Faktor, z. B. 0,30)";
    [Parameter] public string LabelWirkungsgradTh { get; set; } = "Thermischer Wirkungsgrad:";
    [Parameter] public string FeldWirkungsgradTh { get; set; } = "thermischer Wirkungsgrad";
    [Parameter] public string HinweisWirkungsgradTh { get; set; } = "(Faktor, z. B. 0,60)";
    [Parameter] public string LabelWirkungsgrad { get; set; } = "Ges. Wirkungsgrad:";
    [Parameter] public string LabelGrenzleistung { get; set; } = "Untere Grenzleistung:";
    [Parameter] public string FeldGrenzleistung { get; set; } = "untere Grenzleistung";
    [Parameter] public string LabelEnergietraeger { get; set; } = "Energieträger:";
    [Parameter] public string LabelVorlauf { get; set; } = "Vorlauf:";
    [Parameter] public string FeldVorlauf { get; set; } = "Vorlauftemperatur";
    [Parameter] public string LabelRuecklauf { get; set; } = "Rücklauf:";
    [Parameter] public string FeldRuecklauf { get; set; } = "Rücklauftemperatur";

    [Parameter] public string LabelRuecklaufMax { get; set; } = "Höchster Rücklauf (Abschaltgrenze)";
    [Parameter] public string FeldRuecklaufMax { get; set; } = "Höchster Rücklauf";
    [Parameter] public string PlatzhalterRuecklaufMax { get; set; } = "leer = keine Grenze";
    /// <summary>
    /// Format with {0} for the design return temperature and {1} for the shutdown limit;
    /// RuecklaufHinweisText fills it.
    /// </summary>
    [Parameter] public string HinweisRuecklaufMax { get; set; } = "Der Auslegungsrücklauf ({0} °C) erreicht die Abschaltgrenze ({1} °C): Bei diesem Rücklauf liefert das Modul nichts.";

    [Parameter] public string GruppeTeillast { get; set; } = "Teillast und Takten";
    [Parameter] public string LabelEtaEl50 { get; set; } = "El. Wirkungsgrad bei 50 % Last:";
    [Parameter] public string FeldEtaEl50 { get; set; } = "elektrischer Wirkungsgrad bei 50 % Last";
    [Parameter] public string HinweisEtaEl50 { get; set; } = "(Faktor, z. B. 0,27)";
    [Parameter] public string LabelEtaTh50 { get; set; } = "Th. Wirkungsgrad bei 50 % Last:";
    [Parameter] public string FeldEtaTh50 { get; set; } = "thermischer Wirkungsgrad bei 50 % Last";
    [Parameter] public string HinweisEtaTh50 { get; set; } = "(Faktor, z. B. 0,64)";
    [Parameter] public string LabelAnfahrverlust { get; set; } = "Anfahrverlust je Start:";
    [Parameter] public string FeldAnfahrverlust { get; set; } = "Anfahrverlust je Start";
    [Parameter] public string LabelMindestlaufzeit { get; set; } = "Mindestlaufzeit:";
    [Parameter] public string FeldMindestlaufzeit { get; set; } = "Mindestlaufzeit";
    /// <summary>
    /// Placeholders shown by the empty optional part-load fields.
    /// </summary>
    [Parameter] public string PlatzhalterVolllast { get; set; } = "wie Volllast";
    [Parameter] public string PlatzhalterOhneTakten { get; set; } = "kein Takten";

    [Parameter] public string HinweisTeillast { get; set; } = "Leer = wie Volllast bzw. kein Takten. Mit Anfahrverlust oder Mindestlaufzeit taktet das Modul unter seiner Untergrenze, statt in der Stunde auszubleiben.";

    [Parameter] public string BildKennlinieText { get; set; } = "Wirkungsgrad über der elektrischen Last";

    [Parameter] public string BtnUeberschreibenText { get; set; } = "Überschreiben";
    [Parameter] public string BtnSpeichernUnterText { get; set; } = "Speichern unter";
    [Parameter] public string BtnSpeichernText { get; set; } = "Speichern";
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    /// <summary>
    /// Format string; {0} receives the first name in _fehlerhaft.
    /// </summary>
    [Parameter] public string MeldungZahlUngueltig { get; set; } = "Bitte für \"{0}\" eine Zahl eingeben (Dezimaltrennzeichen Komma oder Punkt).";
    /// <summary>
    /// Shown when a new entry would get a blank name, and given to NamensDialog as its message for
    /// empty input.
    /// </summary>
    [Parameter] public string MeldungNameFehlt { get; set; } = "Bitte einen gültigen Namen eingeben!";

    /// <summary>
    /// Passed to InfoKnopf as its Schluessel.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_DBBHKW.btn_Help";

    #endregion

    #region Speicherziele

    /// <summary>Sichert den Datensatz unter seinem Katalognamen.</summary>
    [Parameter] public Func<BhkwKatalogDaten, KatalogSpeicherErgebnis>? Ueberschreiben { get; set; }

    /// <summary>Legt ein neues Modul an.</summary>
    [Parameter] public Func<BhkwKatalogDaten, string, KatalogSpeicherErgebnis>? Anlegen { get; set; }

    #endregion

    #region Ergebnis und Kostenknöpfe

    /// <summary>
    /// Runs the overwrite delegate through Katalogladung.Schreiben, together with the current
    /// Bezeichner and a factory that turns a message g into a result with false as its first
    /// argument. The null-forgiving call relies on each caller checking Ueberschreiben for null
    /// first. A null result makes NachDemSchreiben do nothing, and KiSpeichern reports it as having
    /// no save path.
    /// </summary>
    private KatalogSpeicherErgebnis? UeberschreibenGefangen()
    {
        return EPOS.UI.Bausteine.Katalogladung.Schreiben(
            () => Ueberschreiben!(Daten), Daten.Bezeichner, g => new KatalogSpeicherErgebnis(false, g, Daten.Bezeichner));
    }

    /// <summary>
    /// Same pattern as UeberschreibenGefangen for the Anlegen delegate; the given name is used both
    /// for the new entry and for the failure result, and callers check Anlegen for null first.
    /// </summary>
    private KatalogSpeicherErgebnis? AnlegenGefangen(string name)
    {
        return EPOS.UI.Bausteine.Katalogladung.Schreiben(
            () => Anlegen!(Daten, name), name, g => new KatalogSpeicherErgebnis(false, g, name));
    }

    /// <summary>Meldet das Schließen - mit dem gespeicherten Namen oder null beim Abbrechen.</summary>
    [Parameter] public EventCallback<string> Geschlossen { get; set; }

    /// <summary>
    /// Handed to KostenKnoepfeLeiste; this component never calls it itself.
    /// </summary>
    [Parameter] public Func<bool, Task>? KostenOeffnen { get; set; }

    [Parameter] public Func<Task>? EnergiekostenOeffnen { get; set; }

    /// <summary>Zählt, wie oft die Kennlinie neu gebaut wurde.</summary>
    public int Kennlinienbilder { get; private set; }

    #endregion

    #region Hinweis am Rücklaufmaximum

    /// <summary>
    /// Decided by GeraetegrenzWerte from the design return temperature and its maximum; the hint
    /// banner under the technical data renders only while this is true.
    /// </summary>
    public bool RuecklaufHinweisAktiv => GeraetegrenzWerte.BhkwAuslegungHinweis(Daten.Ruecklauf, Daten.RuecklaufMax);

    /// <summary>
    /// Fills HinweisRuecklaufMax with both temperatures in the current culture; a missing value
    /// becomes an empty string instead of breaking the format call.
    /// </summary>
    private string RuecklaufHinweisText => string.Format(CultureInfo.CurrentCulture,
        HinweisRuecklaufMax,
        Daten.Ruecklauf?.ToString(CultureInfo.CurrentCulture) ?? "",
        Daten.RuecklaufMax?.ToString(CultureInfo.CurrentCulture) ?? "");

    #endregion

    #region Kennlinie

    /// <summary>
    /// Builds the efficiency-curve model from the record. While it is null, no diagram is rendered
    /// and AktuellesKennlinienbild returns null.
    /// </summary>
    [Parameter] public Func<BhkwKatalogDaten, Zeichenmodell?>? Kennlinienbild { get; set; }

    /// <summary>
    /// Returns the cached model unless a value in the key changed. On the first call _kurvenstand
    /// is null, so the comparison fails and the model is built. Changing Pel from 50 to 55 gives a
    /// new tuple, so the delegate runs again and Kennlinienbilder rises by one. Editing Firma or
    /// RuecklaufMax leaves the tuple equal, and the cached model comes back without a call.
    /// </summary>
    private Zeichenmodell? AktuellesKennlinienbild()
    {
        if (Kennlinienbild == null) return null;
        // Key holding the values the curve is rebuilt for; a field not in this tuple never
        // triggers a rebuild.
        var stand = (Daten.Pel, Daten.Ptherm, Daten.Wirkungsgrad, Daten.WirkungsgradEl,
            Daten.WirkungsgradTh, Daten.WirkungsgradEl50, Daten.WirkungsgradTh50);
        // Nullable tuple equality compares element by element, so null matches null and 0.3
        // matches 0.3.
        if (_kurvenstand == stand) return _kennlinienbild;
        _kurvenstand = stand;
        _kennlinienbild = Kennlinienbild(Daten);
        Kennlinienbilder++;
        return _kennlinienbild;
    }

    #endregion

    #region Lebenszyklus

    /// <summary>
    /// True while the name prompt for Speichern unter is open; BeiTaste and the overlay read the
    /// backing field.
    /// </summary>
    public bool Namensfrage => _namensfrage;
    private bool _namensfrage;

    /// <summary>Die Meldung aus Prüfung, Überschreiben und Speichern.</summary>
    public string Meldung => _meldung;

    /// <summary>
    /// Focuses the root element once after the first render, so keyboard input, notably Escape,
    /// reaches BeiTaste without a click first; passing true asks the browser not to scroll to it.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            await _wurzel.FocusAsync(true);
        }
    }

    /// <summary>
    /// Registers the KI mask before anything else, so the registration exists even when the
    /// efficiency split below returns early.
    /// </summary>
    protected override void OnInitialized()
    {
        // The mask reads Daten through the lambda each time it uses it, and the energietraeger
        // choices come from Traegereintraege.
        _kiMaske = KiMaskenanmeldung.Fuer<BhkwKatalogDaten>("Form_DBBHKW",
            () => Daten, KiHaken(),
            ("energietraeger", Traegereintraege));

        // Skips the split when Daten is null or either part is already set, so stored parts are
        // never overwritten.
        if (Daten == null || Daten.WirkungsgradEl.HasValue || Daten.WirkungsgradTh.HasValue)
            return;
        // Derives both parts from the total efficiency and the two powers; the split is applied
        // only when both parts come back, never just one of them.
        BhkwWirkungsgrad.Aufteilung teilung = BhkwWirkungsgrad.Aufteilen(Daten.Wirkungsgrad, Daten.Pel, Daten.Ptherm);
        if (!teilung.El.HasValue || !teilung.Th.HasValue)
            return;
        Daten.WirkungsgradEl = teilung.El;
        Daten.WirkungsgradTh = teilung.Th;
    }

    /// <summary>
    /// The null-conditional call skips disposal when no registration was made.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    #endregion

    #region Gesamt, Handler

    /// <summary>Der Gesamtwirkungsgrad aus elektrischem und thermischem Anteil, nur zur Anzeige.</summary>
    public string GesamtText
    {
        // Computed by BhkwWirkungsgrad.Gesamt from the two parts and shown with at most three
        // decimals, trailing zeros dropped: 0.85 shows as 0,85 under a German culture, 0.8567 as
        // 0,857, and null as an empty field.
        get
        {
            double? gesamt = BhkwWirkungsgrad.Gesamt(Daten?.WirkungsgradEl, Daten?.WirkungsgradTh);
            return gesamt.HasValue ? gesamt.Value.ToString("0.###", CultureInfo.CurrentCulture) : "";
        }
    }

    /// <summary>
    /// These handlers feed values that GesamtText and the curve key read; writing Daten is enough,
    /// because the next render recomputes both.
    /// </summary>
    private void BeiWirkungsgradEl(double? wert) => Daten.WirkungsgradEl = wert;
    private void BeiWirkungsgradTh(double? wert) => Daten.WirkungsgradTh = wert;
    private void BeiPtherm(double? wert) => Daten.Ptherm = wert;
    private void BeiPel(double? wert) => Daten.Pel = wert;
    /// <summary>
    /// Ignores name edits while an existing entry is being edited, matching the read-only name
    /// field in that mode.
    /// </summary>
    private void BeiName(string wert) { if (Modus != KatalogModus.Bearbeiten) Daten.Bezeichner = wert; }
    /// <summary>
    /// Collects the parse-error reports of the numeric fields: Hat true adds the field name once,
    /// and false removes it; removing an absent name does nothing.
    /// </summary>
    private void BeiFehlerZustand((string Feld, bool Hat) meldung)
    {
        if (meldung.Hat) { if (!_fehlerhaft.Contains(meldung.Feld)) _fehlerhaft.Add(meldung.Feld); }
        else _fehlerhaft.Remove(meldung.Feld);
    }

    /// <summary>
    /// Bearbeiten enables Überschreiben and Speichern unter and locks the name; Neu enables
    /// Speichern. KiSpeichern overwrites in Bearbeiten and creates in any other mode.
    /// </summary>
    [Parameter] public KatalogModus Modus { get; set; }

    /// <summary>
    /// Reports cancellation by raising Geschlossen with null.
    /// </summary>
    private Task Abbrechen() => Geschlossen.InvokeAsync(null);

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape does nothing here while the name prompt is open, so the dialog is not cancelled
        // underneath it.
        if (e.Key != "Escape" || _namensfrage) return Task.CompletedTask;
        return Abbrechen();
    }

    #endregion

    #region Prüfen und Speichern

    /// <summary>
    /// Pending parse errors are checked first. The efficiency, part-load and return-limit checks
    /// then run in turn, and &amp;&amp; stops at the first violation, so only its message is shown.
    /// </summary>
    private bool EingabenPruefen()
    {
        if (_fehlerhaft.Count > 0)
        {
            // With both the electrical efficiency and the flow temperature unparseable, only the
            // field that failed first is named.
            _meldung = string.Format(MeldungZahlUngueltig, _fehlerhaft[0]);
            _meldungStufe = WarnStufe.Warnung;
            return false;
        }
        return WirkungsgradPruefen() && TeillastPruefen() && RuecklaufMaxPruefen();
    }

    private bool TeillastPruefen()
    {
        // Bundles the two 50 % efficiencies, the start-up loss and the minimum run time; an empty
        // or null result from BhkwVerstoss means no violation.
        string verstoss = ErzeugerTeillastWerte.BhkwVerstoss(new ErzeugerTeillastWerte.BhkwFelder(
            Daten.WirkungsgradEl50, Daten.WirkungsgradTh50, Daten.AnfahrverlustKwh, Daten.MindestlaufzeitMin));
        return Melden(verstoss);
    }

    private bool RuecklaufMaxPruefen()
    {
        // Checks only the maximum return temperature itself; the design hint shown by
        // RuecklaufHinweisAktiv never blocks saving.
        string verstoss = GeraetegrenzWerte.BhkwVerstoss(Daten.RuecklaufMax);
        return Melden(verstoss);
    }

    private bool WirkungsgradPruefen()
    {
        string verstoss = BhkwWirkungsgrad.Pruefen(Daten.WirkungsgradEl, Daten.WirkungsgradTh);
        return Melden(verstoss);
    }

    /// <summary>
    /// Turns a rule-check result into pass or fail: null or empty passes, and any other text
    /// becomes the banner message at warning level.
    /// </summary>
    private bool Melden(string? verstoss)
    {
        if (string.IsNullOrEmpty(verstoss)) return true;
        _meldung = verstoss;
        _meldungStufe = WarnStufe.Warnung;
        return false;
    }

    /// <summary>
    /// Handles the Überschreiben button. It needs the delegate, valid input and a record without
    /// Katalogsatz; with Katalogsatz set, it shows the ADM_SCHLOSS_ERST_AUFHEBEN text and writes
    /// nothing.
    /// </summary>
    private async Task BeiUeberschreiben()
    {
        // Without a delegate the click does nothing, not even validation.
        if (Ueberschreiben == null) return;
        if (!EingabenPruefen()) return;
        if (Daten.Katalogsatz)
        {
            _meldung = MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        await NachDemSchreiben(UeberschreibenGefangen());
    }

    /// <summary>
    /// Creates a new entry under the name typed into the name field. Validation runs before the
    /// blank-name check, so a parse error is reported first.
    /// </summary>
    private async Task BeiSpeichern()
    {
        if (Anlegen == null) return;
        if (!EingabenPruefen()) return;
        if (string.IsNullOrWhiteSpace(Daten.Bezeichner))
        {
            _meldung = MeldungNameFehlt;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        await NachDemSchreiben(AnlegenGefangen(Daten.Bezeichner));
    }

    /// <summary>
    /// Handles the answer from the name prompt. The prompt is closed first in every case, and a
    /// null name ends here. Otherwise the record is validated and created under the returned name,
    /// which may differ from Daten.Bezeichner; Daten itself is not renamed.
    /// </summary>
    private async Task BeiSpeichernUnter(string name)
    {
        _namensfrage = false;
        if (name == null || Anlegen == null) return;
        if (!EingabenPruefen()) return;
        await NachDemSchreiben(AnlegenGefangen(name));
    }

    /// <summary>
    /// Shared end of every write. A null result does nothing, a failed result shows its message and
    /// keeps the dialog open, and a successful one raises Geschlossen with the stored name.
    /// </summary>
    private async Task NachDemSchreiben(KatalogSpeicherErgebnis? ergebnis)
    {
        if (ergebnis == null) return;
        if (!ergebnis.Ok)
        {
            _meldung = ergebnis.Meldung;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        await Geschlossen.InvokeAsync(ergebnis.Name);
    }

    #endregion

    #region KI-Maske

    /// <summary>
    /// Maps Brennstoffe to KI choice entries, with the boxed Eintrag number as value and Name as
    /// label; it runs each time the mask calls it, so it follows the current parameter.
    /// </summary>
    private IReadOnlyList<KiWahleintrag> Traegereintraege()
    {
        return KiMaskenanmeldung.Eintraege(Brennstoffe, b => (object)b.Eintrag, b => b.Name);
    }

    /// <summary>
    /// Hooks the KI mask uses on this dialog. Auffrischen schedules a re-render through
    /// InvokeAsync, so it can be called from outside the renderer's context. Pruefen returns an
    /// empty string for valid input and otherwise the validation message, which it also leaves in
    /// the banner. Speichern runs KiSpeichern.
    /// </summary>
    private KiMaskenhaken KiHaken()
    {
        return new KiMaskenhaken
        {
            Auffrischen = () => { _ = InvokeAsync(StateHasChanged); },
            Pruefen = () => EingabenPruefen() ? "" : _meldung,
            Speichern = KiSpeichern,
        };
    }

    /// <summary>
    /// KI counterpart of the buttons. It applies the same checks, overwrites in Bearbeiten mode and
    /// creates otherwise, and returns a KiErgebnis instead of only setting the banner.
    /// </summary>
    private async Task<KiErgebnis> KiSpeichern()
    {
        if (!EingabenPruefen())
            return KiErgebnis.Abgelehnt(_meldung);
        if (Modus == KatalogModus.Bearbeiten && Daten.Katalogsatz)
            return KiErgebnis.Abgelehnt(MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
        // A blank or whitespace-only name is rejected before a new entry is created, as with the
        // Save button.
        if (Modus != KatalogModus.Bearbeiten && string.IsNullOrWhiteSpace(Daten.Bezeichner))
            return KiErgebnis.Abgelehnt(MeldungNameFehlt);

        // A missing delegate for the chosen mode leaves ergebnis null, and so does a null result
        // from Katalogladung.Schreiben.
        KatalogSpeicherErgebnis? ergebnis = Modus == KatalogModus.Bearbeiten
            ? (Ueberschreiben == null ? null : UeberschreibenGefangen())
            : (Anlegen == null ? null : AnlegenGefangen(Daten.Bezeichner));
        // The {0} in the resource text is replaced with the dialog title.
        if (ergebnis == null)
            return KiErgebnis.Abgelehnt(MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));

        // Runs the same ending as the buttons, so a successful KI save also closes the dialog
        // through Geschlossen.
        await NachDemSchreiben(ergebnis);
        return ergebnis.Ok
            ? KiErgebnis.Ok(ergebnis.Meldung, null, 1)
            : KiErgebnis.Fehlgeschlagen(ergebnis.Meldung);
    }

    #endregion

    #region Aufbau

    /// <summary>
    /// Builds the markup by hand, in this order: root div, header, the three groups, cost buttons,
    /// message banner, button bar and the name-prompt overlay. Blazor's diffing relies on each
    /// source position keeping a fixed sequence number; a conditional part keeps its numbers
    /// whether it renders or not, so a new element needs an unused number rather than renumbering
    /// the others.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // One callback shared by all numeric fields that report parse errors; each report carries
        // its own field name.
        var fehlerZustand = EventCallback.Factory.Create<(string, bool)>(this, BeiFehlerZustand);

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-dialog");
        // A tabindex of -1 lets the div take focus from script without joining the tab order,
        // which the focus call and the keydown handler need.
        __builder.AddAttribute(2, "tabindex", "-1");
        __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Stores the rendered root so OnAfterRenderAsync can focus it.
        __builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        // Kopfzeile
        __builder.OpenElement(5, "div");
        // Adds the ohnetitel modifier class when there is no title; the title element and the
        // close cross render only when a title is set.
        __builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
        if (!string.IsNullOrEmpty(TitelText))
        {
            __builder.OpenElement(7, "h1");
            __builder.AddAttribute(8, "class", "epos-dialog-titel");
            __builder.AddContent(9, TitelText);
            __builder.CloseElement();
        }
        __builder.OpenComponent<InfoKnopf>(10);
        __builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        __builder.CloseComponent();
        if (!string.IsNullOrEmpty(TitelText))
        {
            __builder.OpenComponent<Schliesskreuz>(12);
            __builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            __builder.CloseComponent();
        }
        __builder.CloseElement();

        // Modul
        __builder.OpenComponent<Gruppenkopf>(15);
        __builder.AddComponentParameter(16, "Titel", GruppeBezeichnung);
        __builder.AddAttribute(17, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(18);
            gruppe.AddAttribute(19, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Textfeld>(20);
                raster.AddComponentParameter(21, "Bezeichnung", LabelName);
                raster.AddComponentParameter(22, "Wert", Daten.Bezeichner);
                raster.AddComponentParameter(23, "WertChanged", EventCallback.Factory.Create<string>(this, BeiName));
                // The name is read-only while editing an existing entry; BeiName also ignores
                // changes in that mode.
                raster.AddComponentParameter(24, "NurLesen", Modus == KatalogModus.Bearbeiten);
                raster.CloseComponent();

                raster.OpenComponent<Textfeld>(26);
                raster.AddComponentParameter(27, "Bezeichnung", LabelHersteller);
                raster.AddComponentParameter(28, "Wert", Daten.Firma);
                raster.AddComponentParameter(29, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Firma = w));
                raster.CloseComponent();

                raster.OpenComponent<Textfeld>(31);
                raster.AddComponentParameter(32, "Bezeichnung", LabelMotortyp);
                raster.AddComponentParameter(33, "Wert", Daten.Motortyp);
                raster.AddComponentParameter(34, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Motortyp = w));
                raster.CloseComponent();

                raster.OpenComponent<Textfeld>(36);
                raster.AddComponentParameter(37, "Bezeichnung", LabelBeschreibung);
                raster.AddComponentParameter(38, "Wert", Daten.Beschreibung);
                raster.AddComponentParameter(39, "WertChanged", EventCallback.Factory.Create<string>(this, w => Daten.Beschreibung = w));
                raster.AddComponentParameter(40, "Mehrzeilig", true);
                raster.AddComponentParameter(41, "Zeilen", 3);
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();
        }));
        __builder.CloseComponent();

        // Technische Daten
        __builder.OpenComponent<Gruppenkopf>(43);
        __builder.AddComponentParameter(44, "Titel", GruppeTechnik);
        __builder.AddAttribute(45, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(46);
            gruppe.AddAttribute(47, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Zahlenfeld>(48);
                raster.AddComponentParameter(49, "Bezeichnung", LabelPtherm);
                raster.AddComponentParameter(50, "Einheit", "kW");
                raster.AddComponentParameter(51, "Feldname", FeldPtherm);
                raster.AddComponentParameter(52, "Wert", Daten.Ptherm);
                raster.AddComponentParameter(53, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiPtherm));
                raster.AddComponentParameter(54, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(56);
                raster.AddComponentParameter(57, "Bezeichnung", LabelPel);
                raster.AddComponentParameter(58, "Einheit", "kW");
                raster.AddComponentParameter(59, "Feldname", FeldPel);
                raster.AddComponentParameter(60, "Wert", Daten.Pel);
                raster.AddComponentParameter(61, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiPel));
                raster.AddComponentParameter(62, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(64);
                raster.AddComponentParameter(65, "Bezeichnung", LabelWirkungsgradEl);
                raster.AddComponentParameter(66, "Einheit", HinweisWirkungsgradEl);
                raster.AddComponentParameter(67, "Feldname", FeldWirkungsgradEl);
                raster.AddComponentParameter(68, "Wert", Daten.WirkungsgradEl);
                raster.AddComponentParameter(69, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiWirkungsgradEl));
                raster.AddComponentParameter(70, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(72);
                raster.AddComponentParameter(73, "Bezeichnung", LabelWirkungsgradTh);
                raster.AddComponentParameter(74, "Einheit", HinweisWirkungsgradTh);
                raster.AddComponentParameter(75, "Feldname", FeldWirkungsgradTh);
                raster.AddComponentParameter(76, "Wert", Daten.WirkungsgradTh);
                raster.AddComponentParameter(77, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiWirkungsgradTh));
                raster.AddComponentParameter(78, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                raster.OpenComponent<Textfeld>(80);
                raster.AddComponentParameter(81, "Bezeichnung", LabelWirkungsgrad);
                // Read-only display of GesamtText, recomputed on every render from the two
                // efficiency parts.
                raster.AddComponentParameter(82, "Wert", GesamtText);
                raster.AddComponentParameter(83, "NurLesen", true);
                raster.AddComponentParameter(84, "Kurz", true);
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(86);
                raster.AddComponentParameter(87, "Bezeichnung", LabelGrenzleistung);
                raster.AddComponentParameter(88, "Einheit", "%");
                raster.AddComponentParameter(89, "Feldname", FeldGrenzleistung);
                raster.AddComponentParameter(90, "Wert", Daten.Grenzleistung);
                raster.AddComponentParameter(91, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.Grenzleistung = w));
                raster.AddComponentParameter(92, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                raster.OpenComponent<Auswahlfeld>(94);
                raster.AddComponentParameter(95, "Bezeichnung", LabelEnergietraeger);
                raster.AddComponentParameter(96, "Eintraege", Brennstoffe);
                raster.AddComponentParameter(97, "Auswahl", Daten.Brennstoff);
                // Writes the chosen Eintrag number of Brennstoffe to Daten.Brennstoff.
                raster.AddComponentParameter(98, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => Daten.Brennstoff = w));
                raster.CloseComponent();

                raster.OpenComponent<Ganzzahlfeld>(100);
                raster.AddComponentParameter(101, "Bezeichnung", LabelVorlauf);
                raster.AddComponentParameter(102, "Einheit", "°C");
                raster.AddComponentParameter(103, "Feldname", FeldVorlauf);
                raster.AddComponentParameter(104, "Wert", Daten.Vorlauf);
                raster.AddComponentParameter(105, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Daten.Vorlauf = w));
                raster.AddComponentParameter(106, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                raster.OpenComponent<Ganzzahlfeld>(108);
                raster.AddComponentParameter(109, "Bezeichnung", LabelRuecklauf);
                raster.AddComponentParameter(110, "Einheit", "°C");
                raster.AddComponentParameter(111, "Feldname", FeldRuecklauf);
                raster.AddComponentParameter(112, "Wert", Daten.Ruecklauf);
                raster.AddComponentParameter(113, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Daten.Ruecklauf = w));
                raster.AddComponentParameter(114, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                // Decimal field for the shutdown limit that shows its placeholder while empty;
                // unlike the fields above, it is given no FehlerZustand callback.
                raster.OpenComponent<Zahlenfeld>(116);
                raster.AddComponentParameter(117, "Bezeichnung", LabelRuecklaufMax);
                raster.AddComponentParameter(118, "Einheit", "°C");
                raster.AddComponentParameter(119, "Feldname", FeldRuecklaufMax);
                raster.AddComponentParameter(120, "Wert", Daten.RuecklaufMax);
                raster.AddComponentParameter(121, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.RuecklaufMax = w));
                raster.AddComponentParameter(122, "Platzhalter", PlatzhalterRuecklaufMax);
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();

            // Rendered at hint level inside the technical group, after the grid.
            if (RuecklaufHinweisAktiv)
            {
                gruppe.OpenComponent<Warnbanner>(123);
                gruppe.AddComponentParameter(124, "Stufe", WarnStufe.Hinweis);
                gruppe.AddComponentParameter(125, "Text", RuecklaufHinweisText);
                gruppe.CloseComponent();
            }
        }));
        __builder.CloseComponent();

        // Teillast und Takten
        __builder.OpenComponent<Gruppenkopf>(127);
        __builder.AddComponentParameter(128, "Titel", GruppeTeillast);
        __builder.AddAttribute(129, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(130);
            gruppe.AddAttribute(131, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Zahlenfeld>(132);
                raster.AddComponentParameter(133, "Bezeichnung", LabelEtaEl50);
                raster.AddComponentParameter(134, "Einheit", HinweisEtaEl50);
                raster.AddComponentParameter(135, "Feldname", FeldEtaEl50);
                raster.AddComponentParameter(136, "Platzhalter", PlatzhalterVolllast);
                // The Min and Max values bound the 50 % efficiencies to 0 to 1, the start-up loss
                // to 0 to 100 kWh and the run time to 0 to 60 min in the fields; TeillastPruefen
                // applies its own rules on save.
                raster.AddComponentParameter(137, "Min", (double?)0);
                raster.AddComponentParameter(138, "Max", (double?)1);
                raster.AddComponentParameter(139, "Wert", Daten.WirkungsgradEl50);
                raster.AddComponentParameter(140, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.WirkungsgradEl50 = w));
                raster.AddComponentParameter(141, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(143);
                raster.AddComponentParameter(144, "Bezeichnung", LabelEtaTh50);
                raster.AddComponentParameter(145, "Einheit", HinweisEtaTh50);
                raster.AddComponentParameter(146, "Feldname", FeldEtaTh50);
                raster.AddComponentParameter(147, "Platzhalter", PlatzhalterVolllast);
                raster.AddComponentParameter(148, "Min", (double?)0);
                raster.AddComponentParameter(149, "Max", (double?)1);
                raster.AddComponentParameter(150, "Wert", Daten.WirkungsgradTh50);
                raster.AddComponentParameter(151, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.WirkungsgradTh50 = w));
                raster.AddComponentParameter(152, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                raster.OpenComponent<Zahlenfeld>(154);
                raster.AddComponentParameter(155, "Bezeichnung", LabelAnfahrverlust);
                raster.AddComponentParameter(156, "Einheit", "kWh");
                raster.AddComponentParameter(157, "Feldname", FeldAnfahrverlust);
                raster.AddComponentParameter(158, "Platzhalter", PlatzhalterOhneTakten);
                raster.AddComponentParameter(159, "Min", (double?)0);
                raster.AddComponentParameter(160, "Max", (double?)100);
                raster.AddComponentParameter(161, "Wert", Daten.AnfahrverlustKwh);
                raster.AddComponentParameter(162, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Daten.AnfahrverlustKwh = w));
                raster.AddComponentParameter(163, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();

                raster.OpenComponent<Ganzzahlfeld>(165);
                raster.AddComponentParameter(166, "Bezeichnung", LabelMindestlaufzeit);
                raster.AddComponentParameter(167, "Einheit", "min");
                raster.AddComponentParameter(168, "Feldname", FeldMindestlaufzeit);
                raster.AddComponentParameter(169, "Platzhalter", PlatzhalterOhneTakten);
                raster.AddComponentParameter(170, "Min", (int?)0);
                raster.AddComponentParameter(171, "Max", (int?)60);
                raster.AddComponentParameter(172, "Wert", Daten.MindestlaufzeitMin);
                raster.AddComponentParameter(173, "WertChanged", EventCallback.Factory.Create<int?>(this, w => Daten.MindestlaufzeitMin = w));
                raster.AddComponentParameter(174, "FehlerZustand", fehlerZustand);
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();

            gruppe.OpenElement(176, "p");
            gruppe.AddAttribute(177, "class", "epos-leisezeile");
            gruppe.AddContent(178, HinweisTeillast);
            gruppe.CloseElement();

            // The diagram appears only when a Kennlinienbild delegate is set. Its model comes from
            // the cache, so re-renders caused by other fields do not rebuild it.
            if (Kennlinienbild != null)
            {
                gruppe.OpenComponent<DiagrammSvg>(179);
                gruppe.AddComponentParameter(180, "Modell", AktuellesKennlinienbild());
                gruppe.AddComponentParameter(181, "Kennung", "bhkwk-kennlinie");
                gruppe.AddComponentParameter(182, "Bezeichnung", BildKennlinieText);
                gruppe.CloseComponent();
            }
        }));
        __builder.CloseComponent();

        // Kostenknöpfe
        __builder.OpenComponent<KostenKnoepfeLeiste>(184);
        // The cost delegates and texts are passed through unchanged.
        __builder.AddComponentParameter(185, "KostenOeffnen", KostenOeffnen);
        __builder.AddComponentParameter(186, "EnergiekostenOeffnen", EnergiekostenOeffnen);
        __builder.AddComponentParameter(187, "Fk8Kurz", Fk8Kurz);
        __builder.AddComponentParameter(188, "Fk8Hinweis", Fk8Hinweis);
        __builder.AddComponentParameter(189, "InvestText", KostenInvestText);
        __builder.AddComponentParameter(190, "BetriebText", KostenBetriebText);
        __builder.AddComponentParameter(191, "EnergieText", KostenEnergieText);
        __builder.CloseComponent();

        // Rendered only while _meldung is non-empty, at the level stored in _meldungStufe.
        if (!string.IsNullOrEmpty(_meldung))
        {
            __builder.OpenComponent<Warnbanner>(192);
            __builder.AddComponentParameter(193, "Stufe", _meldungStufe);
            __builder.AddComponentParameter(194, "Text", _meldung);
            __builder.CloseComponent();
        }

        // Knopfleiste
        __builder.OpenElement(195, "div");
        __builder.AddAttribute(196, "class", "epos-leiste");

        __builder.OpenElement(197, "button");
        __builder.AddAttribute(198, "type", "button");
        __builder.AddAttribute(199, "class", "epos-knopf");
        // Überschreiben and Speichern unter are enabled only in Bearbeiten mode, Speichern only in
        // Neu, and Abbrechen in every mode.
        __builder.AddAttribute(200, "disabled", Modus != KatalogModus.Bearbeiten);
        __builder.AddAttribute(201, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUeberschreiben));
        __builder.AddContent(202, BtnUeberschreibenText);
        __builder.CloseElement();

        __builder.OpenElement(204, "button");
        __builder.AddAttribute(205, "type", "button");
        __builder.AddAttribute(206, "class", "epos-knopf");
        __builder.AddAttribute(207, "disabled", Modus != KatalogModus.Bearbeiten);
        // Only opens the name prompt; the save happens in BeiSpeichernUnter once the prompt
        // answers.
        __builder.AddAttribute(208, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _namensfrage = true; }));
        __builder.AddContent(209, BtnSpeichernUnterText);
        __builder.CloseElement();

        __builder.OpenElement(211, "button");
        __builder.AddAttribute(212, "type", "button");
        __builder.AddAttribute(213, "class", "epos-knopf");
        // Same effect as Abbrechen: raises Geschlossen with null.
        __builder.AddAttribute(214, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Geschlossen.InvokeAsync(null)));
        __builder.AddContent(215, AbbrechenText);
        __builder.CloseElement();

        __builder.OpenElement(217, "button");
        __builder.AddAttribute(218, "type", "button");
        __builder.AddAttribute(219, "class", "epos-knopf epos-knopf--primaer");
        __builder.AddAttribute(220, "disabled", Modus != KatalogModus.Neu);
        __builder.AddAttribute(221, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
        __builder.AddContent(222, BtnSpeichernText);
        __builder.CloseElement();

        __builder.CloseElement();

        // Namensfrage für "Speichern unter"
        __builder.OpenComponent<Ueberlagerung>(224);
        // Opened by the Speichern unter button and closed either by the overlay's own close
        // callback or by BeiSpeichernUnter.
        __builder.AddComponentParameter(225, "Offen", _namensfrage);
        __builder.AddComponentParameter(226, "Titel", BtnSpeichernUnterText);
        __builder.AddComponentParameter(227, "Geschlossen", EventCallback.Factory.Create(this, () => { _namensfrage = false; }));
        __builder.AddAttribute(228, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<NamensDialog>(229);
            // The title is empty here, since the overlay already shows BtnSpeichernUnterText as
            // its title.
            inhalt.AddComponentParameter(230, "TitelText", "");
            inhalt.AddComponentParameter(231, "FrageText", LabelName);
            // The prompt starts with the current name; its answer goes to BeiSpeichernUnter, which
            // treats null as cancellation.
            inhalt.AddComponentParameter(232, "Vorbelegung", Daten.Bezeichner);
            inhalt.AddComponentParameter(233, "MeldungLeer", MeldungNameFehlt);
            inhalt.AddComponentParameter(234, "OkText", OkText);
            inhalt.AddComponentParameter(235, "AbbrechenText", AbbrechenText);
            inhalt.AddComponentParameter(236, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiSpeichernUnter));
            inhalt.CloseComponent();
        }));
        __builder.CloseComponent();

        __builder.CloseElement();
    }

    #endregion
}
