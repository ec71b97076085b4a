/*
 * Renders a configuration panel for one plant type (heat pump, boiler or CHP unit), picked by
 * Komponente, and its field edits write straight into Werte. OK goes through BeiErgebnis, which
 * checks the boiler's heating limit and, whenever Anlage is set, runs the heat pump's cooling,
 * operating-time and coupling checks in that order. Only when every check passes does Geschlossen
 * receive true; a failing check leaves the panel open with a warning banner. OnInitialized
 * registers a KI view whose setters call the same methods as the UI fields, so automated edits
 * follow the same rules; Dispose removes that registration.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using static EPOS.UI.Bausteine.EnergietraegerWahl;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Parameter einer Anlage in der Simulation ändern: Wärmepumpe, Heizkessel oder BHKW.
/// Der Aufrufer liest das Ergebnis nur, wenn <c>Geschlossen true</c> meldet.
/// </summary>
public class KomponentenKonfigurationDialog : ComponentBase, IDisposable
{
    /// <summary>Welche Anlage bearbeitet wird; danach richten sich die Felder.</summary>
    [Parameter] public Komponentenart Komponente { get; set; }

    /// <summary>Gerät aus der Projektliste (nur bei einer Wärmepumpe).</summary>
    [Parameter] public WaermepumpeAnlageDaten? Anlage { get; set; }

    /// <summary>Nutzung (Heizung + Kühlung) für die Kühlprüfung (nur bei einer Wärmepumpe).</summary>
    [Parameter] public WaermepumpeKuehlGaben? Kuehlung { get; set; }

    /// <summary>Kopplung der Wärmepumpen-Variante (nur bei einer Wärmepumpe).</summary>
    [Parameter] public KopplungGaben? Kopplung { get; set; }

    /// <summary>Nur anzeigen: alle Felder gesperrt.</summary>
    [Parameter] public bool NurLesen { get; set; }

    /// <summary>
    /// Receives true only from BeiErgebnis after all checks pass, and false from the close cross,
    /// from Escape or from BeiErgebnis(false).
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Die Simulationsparameter, die die Felder direkt bearbeiten.</summary>
    [Parameter] public ParameterDaten Werte { get; set; } = new();

    /// <summary>
    /// Passed to the heat pump form, and listed for the KI view with Id as key and Name as text.
    /// </summary>
    [Parameter] public IReadOnlyList<Eintrag> Traegerkatalog { get; set; } = Array.Empty<Eintrag>();
    /// <summary>
    /// Passed to the heat pump form and to the three check methods that BeiErgebnis calls.
    /// </summary>
    [Parameter] public WaermepumpeKonfigurationTexte Texte { get; set; } = new();

    /// <summary>Titel und Schließkreuz am Kopf der Tafel.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Titelzeile mit <c>{0}</c> für den Bezeichner, z.B. „Heizkessel-Konfiguration: {0}“.</summary>
    [Parameter] public string TitelText { get; set; } = Resource.SIMKONF_TITEL_KONFIGURATION;

    /// <summary>Bezeichner aus der Projektliste.</summary>
    [Parameter] public string Bezeichner { get; set; } = "";

    /// <summary>
    /// A non-empty key shows the InfoKnopf and also forces the header to render when TitelAnzeigen
    /// is false.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "";
    /// <summary>
    /// Given to InfoKnopf as StandardKurztext.
    /// </summary>
    [Parameter] public string HilfeKurztext { get; set; } = "Berechnungsweg: Simulationsablauf";

    /// <summary>Projektweiter Hinweis unter den Feldern.</summary>
    [Parameter] public string HinweisProjektweit { get; set; } = Resource.SIMKONF_HRL_PROJEKTWEIT;

    /// <summary>Kesselzeile: Hinweis mit <c>{0}</c> für die Voreinstellung der Heizgrenze.</summary>
    [Parameter] public string HinweisHeizgrenzeText { get; set; } = Resource.SIMKONF_HRL_KESSEL_HEIZGRENZE;

    /// <summary>Kesselzeile: Bereichsmeldung bei OK; <c>{0}</c> bis <c>{2}</c> für Min, Max und Voreinstellung.</summary>
    [Parameter] public string MeldungHeizgrenzeBereich { get; set; } = Resource.SIMKONF_MSG_KESSEL_HEIZGRENZE_BEREICH;

    /// <summary>Meldung einer Wärmepumpe ohne Projektlistenanlage.</summary>
    [Parameter] public string MeldungOhneAnlage { get; set; } = Resource.SIMKONF_MSG_WP_OHNE_ANLAGE;

    /// <summary>Beschriftung des Bestätigungsknopfs.</summary>
    [Parameter] public string OkText { get; set; } = Resource.ALLG_BTN_OK;

    /// <summary>
    /// Label of the cancel button in the SpeichernLeiste.
    /// </summary>
    [Parameter] public string AbbrechenText { get; set; } = Resource.ALLG_BTN_ABBRECHEN;

    /// <summary>
    /// First failing message from the heat pump checks; empty means no banner. Any change in the
    /// heat pump form and any close through BeiErgebnis clear it.
    /// </summary>
    private string _kuehlWarnung = "";
    /// <summary>
    /// Set only by BeiErgebnis to the range message; cleared when a plausible value arrives without
    /// a parse error, or when BeiErgebnis closes.
    /// </summary>
    private string _heizgrenzeWarnung = "";

    /// <summary>
    /// Zuletzt gemeldeter Fehlerzustand des Heizgrenzfelds; <see cref="BeiErgebnis"/>
    /// prüft ihn beim OK.
    /// </summary>
    private bool _heizgrenzeFehlerhaft;

    /// <summary>
    /// Sent to the heating limit field as Feldname; HeizgrenzeFehlerGemeldet ignores error reports
    /// that carry any other name.
    /// </summary>
    private const string FELD_HEIZGRENZE = "heizgrenze";

    /// <summary>
    /// Captured during rendering and focused after the first render, so key presses reach BeiTaste
    /// without a click first.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Created once in OnInitialized; the registration reads it through a lambda, and KiHaken asks
    /// it for lock reasons.
    /// </summary>
    private KomponentenKonfigurationKiSicht? _kiSicht;
    /// <summary>
    /// Kept only so that Dispose can remove the registration.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;

    /// <summary>Titel mit Bezeichner; ohne Bezeichner fällt der Platzhalter weg.</summary>
    public string Titel => !string.IsNullOrEmpty(Bezeichner)
        ? string.Format(TitelText, Bezeichner)
        : TitelText.Replace(" · {0}", "").Replace("{0}", "");

    /// <summary>Temperatur mit höchstens einer Nachkommastelle in der aktuellen Kultur.</summary>
    private static string Grad(double wert) => wert.ToString("0.#", CultureInfo.CurrentCulture);

    /// <summary>
    /// Shows the default 15 as "15", since the "0.#" format drops an empty decimal; 12.34 would
    /// show as "12.3", or "12,3" in a German culture.
    /// </summary>
    private static string HeizgrenzePlatzhalter => Grad(15d);

    /// <summary>
    /// Fills the {0} of the hint text with the default heating limit.
    /// </summary>
    private string HinweisHeizgrenze
        => string.Format(CultureInfo.CurrentCulture, HinweisHeizgrenzeText, Grad(15d));

    /// <summary>
    /// Fills min, max and default with 0, 30 and 15; the same 0 and 30 go to the field as Min and
    /// Max, so the range has to change in both places together.
    /// </summary>
    private string HeizgrenzeBereichMeldung => string.Format(CultureInfo.CurrentCulture,
        MeldungHeizgrenzeBereich, Grad(0d), Grad(30d), Grad(15d));

    /// <summary>
    /// Blazor matches render frames by their sequence numbers, so each call site keeps its own
    /// constant number; gaps in the numbering are harmless.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        // A tabindex of -1 makes the div focusable from code without adding it to tab order, which
        // FocusAsync in OnAfterRenderAsync needs.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, referenz => _wurzel = referenz);

        // The header is skipped only when there is neither a title nor a help key.
        if (TitelAnzeigen || HilfeSchluessel.Length > 0)
        {
            builder.OpenElement(5, "div");
            // With a help button but no title, the extra modifier class is set on the header.
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
            if (TitelAnzeigen)
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, Titel);
                builder.CloseElement();
            }
            if (HilfeSchluessel.Length > 0)
            {
                builder.OpenComponent<InfoKnopf>(10);
                builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
                builder.AddComponentParameter(12, "StandardKurztext", HilfeKurztext);
                builder.CloseComponent();
            }
            if (TitelAnzeigen)
            {
                builder.OpenComponent<Schliesskreuz>(13);
                // The close cross reports false directly and bypasses BeiErgebnis, so no checks
                // run and existing warnings stay as they are.
                builder.AddComponentParameter(14, "Geschlossen",
                    EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync(false)));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "epos-simkonfig-felder");

        // The three Komponente blocks are separate ifs; any other value leaves the field area
        // empty while the button bar still renders.
        if (Komponente == Komponentenart.Waermepumpe)
        {
            // Without an Anlage only a hint banner is shown, and BeiErgebnis then skips the heat
            // pump checks, so OK closes right away.
            if (Anlage != null)
            {
                builder.OpenComponent<WaermepumpeKonfiguration>(17);
                builder.AddComponentParameter(18, "Daten", Anlage);
                builder.AddComponentParameter(19, "Traegerkatalog", Traegerkatalog);
                builder.AddComponentParameter(20, "Texte", Texte);
                builder.AddComponentParameter(21, "Aktiv", !NurLesen);
                builder.AddComponentParameter(22, "Kuehlung", Kuehlung);
                builder.AddComponentParameter(23, "Kopplung", Kopplung);
                // Every change in the heat pump form clears the cooling warning through
                // Neugezeichnet and redraws.
                builder.AddComponentParameter(24, "Geaendert", EventCallback.Factory.Create(this, Neugezeichnet));
                builder.CloseComponent();
                if (_kuehlWarnung.Length > 0)
                {
                    builder.OpenComponent<Warnbanner>(25);
                    builder.AddComponentParameter(26, "Stufe", WarnStufe.Warnung);
                    builder.AddComponentParameter(27, "Text", _kuehlWarnung);
                    builder.CloseComponent();
                }
            }
            else
            {
                builder.OpenComponent<Warnbanner>(28);
                builder.AddComponentParameter(29, "Stufe", WarnStufe.Hinweis);
                builder.AddComponentParameter(30, "Text", MeldungOhneAnlage);
                builder.CloseComponent();
            }
        }

        if (Komponente == Komponentenart.Heizkessel)
        {
            builder.OpenComponent<Formularraster>(31);
            builder.AddComponentParameter(32, "Einspaltig", true);
            builder.AddAttribute(33, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Zahlenfeld>(34);
                inhalt.AddComponentParameter(35, "Bezeichnung", Resource.SIMERG_LBL_BEREITSCHAFT);
                // Zahlenfeld takes a nullable value; when the field is emptied,
                // BereitschaftGesetzt stores 0.
                inhalt.AddComponentParameter(36, "Wert", (double?)Werte.Bereitschaft);
                inhalt.AddComponentParameter(37, "Einheit", "h/a");
                inhalt.AddComponentParameter(38, "Aktiv", !NurLesen);
                inhalt.AddComponentParameter(39, "WertChanged", EventCallback.Factory.Create<double?>(this, BereitschaftGesetzt));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Zahlenfeld>(41);
                inhalt.AddComponentParameter(42, "Bezeichnung", Resource.SIMKONF_LBL_KESSEL_HEIZGRENZE);
                // Unlike the other fields, the heating limit is stored as nullable, so an emptied
                // field stays null and is left to HeizgrenzePlausibel.
                inhalt.AddComponentParameter(43, "Wert", Werte.Heizgrenze);
                inhalt.AddComponentParameter(44, "Einheit", "°C");
                inhalt.AddComponentParameter(45, "Min", (double?)0d);
                inhalt.AddComponentParameter(46, "Max", (double?)30d);
                inhalt.AddComponentParameter(47, "Platzhalter", HeizgrenzePlatzhalter);
                inhalt.AddComponentParameter(48, "Feldname", FELD_HEIZGRENZE);
                // The field reports a tuple of its field name and whether its last parse failed.
                inhalt.AddComponentParameter(49, "FehlerZustand",
                    EventCallback.Factory.Create<(string, bool)>(this, HeizgrenzeFehlerGemeldet));
                inhalt.AddComponentParameter(50, "Aktiv", !NurLesen);
                inhalt.AddComponentParameter(51, "WertChanged", EventCallback.Factory.Create<double?>(this, HeizgrenzeGesetzt));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Herleitungszeile>(53);
                inhalt.AddComponentParameter(54, "Text", HinweisHeizgrenze);
                inhalt.CloseComponent();

                inhalt.OpenComponent<Herleitungszeile>(56);
                inhalt.AddComponentParameter(57, "Text", HinweisProjektweit);
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();
            // The range warning appears below the grid only after a rejected OK.
            if (_heizgrenzeWarnung.Length > 0)
            {
                builder.OpenComponent<Warnbanner>(58);
                builder.AddComponentParameter(59, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(60, "Text", _heizgrenzeWarnung);
                builder.CloseComponent();
            }
        }

        if (Komponente == Komponentenart.Bhkw)
        {
            builder.OpenComponent<Formularraster>(61);
            builder.AddComponentParameter(62, "Einspaltig", true);
            builder.AddAttribute(63, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Optionsgruppe>(64);
                inhalt.AddComponentParameter(65, "Bezeichnung", Resource.SIMERG_GRP_BETRIEBSART);
                // The named tuple array converts to the unnamed tuple list that Optionsgruppe
                // expects.
                inhalt.AddComponentParameter(66, "Eintraege", (IReadOnlyList<(int, string)>)BETRIEBSARTEN);
                inhalt.AddComponentParameter(67, "Auswahl", (int?)Werte.Betriebsart);
                inhalt.AddComponentParameter(68, "Aktiv", !NurLesen);
                inhalt.AddComponentParameter(69, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BetriebsartGesetzt));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Ganzzahlfeld>(71);
                inhalt.AddComponentParameter(72, "Bezeichnung", Resource.SIMERG_LBL_UNTERE_LEISTUNGSGRENZE);
                inhalt.AddComponentParameter(73, "Einheit", "%");
                // Percent between 0 and 100; an emptied field is stored as 0 by
                // LeistungsgrenzeGesetzt.
                inhalt.AddComponentParameter(74, "Wert", (int?)Werte.UntersteLeistungsgrenze);
                inhalt.AddComponentParameter(75, "Min", (int?)0);
                inhalt.AddComponentParameter(76, "Max", (int?)100);
                inhalt.AddComponentParameter(77, "Aktiv", !NurLesen);
                inhalt.AddComponentParameter(78, "WertChanged", EventCallback.Factory.Create<int?>(this, LeistungsgrenzeGesetzt));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Herleitungszeile>(80);
                inhalt.AddComponentParameter(81, "Text", Resource.SIMERG_HRL_UNTERE_LEISTUNGSGRENZE);
                inhalt.CloseComponent();

                inhalt.OpenComponent<Herleitungszeile>(83);
                inhalt.AddComponentParameter(84, "Text", HinweisProjektweit);
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();
            builder.OpenElement(85, "p");
            builder.AddAttribute(86, "class", "epos-simkonfig-info");
            builder.AddContent(87, Resource.SIMERG_INFO_BHKW);
            builder.CloseElement();
        }

        builder.CloseElement();

        // The button bar is shown even in read-only mode, so OK still goes through the checks and
        // can close with true.
        builder.OpenComponent<SpeichernLeiste>(89);
        builder.AddComponentParameter(90, "OkText", OkText);
        builder.AddComponentParameter(91, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(92, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Meldet die Maske für die KI-Bedienung an.</summary>
    protected override void OnInitialized()
    {
        // The view is created before the registration, whose lambda reads the field and finds it
        // already set.
        _kiSicht = KiSicht();
        _kiMaske = KiMaskenanmeldung.Fuer("KomponentenKonfiguration", () => _kiSicht, KiHaken());
    }

    protected override async Task OnAfterRenderAsync(bool ersteAnzeige)
    {
        // Focus is set only on the first render, with preventScroll set to true so the page does
        // not jump.
        if (ersteAnzeige)
            await _wurzel.FocusAsync(true);
    }

    /// <summary>
    /// The setters call the same methods as the UI fields, so KI edits get the same null-to-zero
    /// handling and warning resets.
    /// </summary>
    private KomponentenKonfigurationKiSicht KiSicht() => new()
    {
        BereitschaftLesen = () => Werte.Bereitschaft,
        BereitschaftSetzen = w => BereitschaftGesetzt(w),
        HeizgrenzeLesen = () => Werte.Heizgrenze,
        HeizgrenzeSetzen = w => HeizgrenzeGesetzt(w),
        BhkwBetriebsartLesen = () => Werte.Betriebsart,
        BhkwBetriebsartSetzen = w => BetriebsartGesetzt(w),
        BhkwLeistungsgrenzeLesen = () => Werte.UntersteLeistungsgrenze,
        BhkwLeistungsgrenzeSetzen = w => LeistungsgrenzeGesetzt(w),
        AnlageLesen = () => Anlage,
        AnlageGemeldet = () => InvokeAsync(Neugezeichnet),
        OhneAnlageText = () => MeldungOhneAnlage,
        Kuehlgaben = () => Kuehlung,
        BhkwBetriebsartEintraege = () => KiMaskenanmeldung.Eintraege(BETRIEBSARTEN, b => (object)b.Schluessel, b => b.Text),
        BetriebsartEintraege = () => KiMaskenanmeldung.Eintraege(WaermepumpeKonfiguration.BETRIEBSARTEN, s => (object)s, s => s),
        EnergietraegerEintraege = () => KiMaskenanmeldung.Eintraege(Traegerkatalog, e => (object)e.Id, e => e.Name),
    };

    /// <summary>
    /// Auffrischen redraws through InvokeAsync, so calls from outside the renderer reach
    /// StateHasChanged on the component's dispatcher.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => NurLesen,
        Sperrgrund = f => _kiSicht?.Sperrgrund(f),
    };

    /// <summary>
    /// Betriebsarten des BHKW; die Schlüssel landen unverändert
    /// in <see cref="Werte"/>.Betriebsart.
    /// </summary>
    private static readonly (int Schluessel, string Text)[] BETRIEBSARTEN =
    {
        (0, Resource.SIMERG_OPT_WAERMEGEFUEHRT),
        (1, Resource.SIMERG_OPT_STROMGEFUEHRT),
        (2, Resource.SIMERG_OPT_OHNE_EINSPEISUNG),
    };

    /// <summary>
    /// An emptied choice becomes key 0, the first entry in BETRIEBSARTEN.
    /// </summary>
    private void BetriebsartGesetzt(int? wert)
        => Werte.Betriebsart = wert ?? 0;

    /// <summary>
    /// Null becomes 0 percent.
    /// </summary>
    private void LeistungsgrenzeGesetzt(int? wert)
        => Werte.UntersteLeistungsgrenze = wert ?? 0;

    /// <summary>
    /// Null becomes 0 h/a.
    /// </summary>
    private void BereitschaftGesetzt(double? wert)
        => Werte.Bereitschaft = wert ?? 0;

    /// <summary>
    /// Ein neuer Wert hebt den Fehlerzustand auf; eine plausible Heizgrenze löscht
    /// die Bereichswarnung.
    /// </summary>
    private void HeizgrenzeGesetzt(double? wert)
    {
        Werte.Heizgrenze = wert;
        // A value only arrives here after a successful parse, so the error flag from an earlier
        // failed input no longer applies.
        _heizgrenzeFehlerhaft = false;
        // An implausible value leaves any existing warning standing; only BeiErgebnis sets a new
        // one.
        if (SimulationSPK.HeizgrenzePlausibel(wert))
            _heizgrenzeWarnung = "";
    }

    /// <summary>
    /// Parseversuch der Heizgrenze liegt vor; im Fehlerzustand bleibt der alte Wert
    /// stehen, also braucht diese Seite hierzu keinen zweiten Versuch zu machen.
    /// </summary>
    private void HeizgrenzeFehlerGemeldet((string Feld, bool Fehlerhaft) zustand)
    {
        // Reports from other fields are ignored.
        if (zustand.Feld != FELD_HEIZGRENZE)
            return;
        _heizgrenzeFehlerhaft = zustand.Fehlerhaft;
        // The warning goes only when the parse succeeded and the stored value is plausible as
        // well.
        if (!zustand.Fehlerhaft && SimulationSPK.HeizgrenzePlausibel(Werte.Heizgrenze))
            _heizgrenzeWarnung = "";
    }

    /// <summary>Änderung in der Wärmepumpen-Maske: Kühlwarnung löschen und neu zeichnen.</summary>
    private void Neugezeichnet()
    {
        // Any edit may have fixed the cause, so the cooling warning is dropped until the next OK
        // runs the checks again.
        _kuehlWarnung = "";
        StateHasChanged();
    }

    /// <summary>OK schließt erst nach den Prüfungen, sonst bleibt die Tafel offen.</summary>
    private Task BeiErgebnis(bool ok)
    {
        // The error flag blocks OK even when the stored value is plausible: if the user types text
        // that does not parse, Werte keeps the old 15, the flag is true, and OK shows the range
        // message instead of closing.
        if (ok && Komponente == Komponentenart.Heizkessel
            && (_heizgrenzeFehlerhaft || !SimulationSPK.HeizgrenzePlausibel(Werte.Heizgrenze)))
        {
            _heizgrenzeWarnung = HeizgrenzeBereichMeldung;
            return Task.CompletedTask;
        }
        // Cleared before the heat pump checks, so a later heat pump message does not appear next
        // to a stale boiler warning.
        _heizgrenzeWarnung = "";

        // These checks depend only on Anlage being set, not on Komponente.
        if (ok && Anlage != null)
        {
            // The ?? chain stops at the first non-null message: a cooling error hides any
            // operating-time or coupling error until it is resolved.
            var meldung = WaermepumpeKonfiguration.KuehlFehler(Anlage, Kuehlung, Texte)
                ?? WaermepumpeKonfiguration.BetriebszeitenFehler(Anlage, Texte)
                ?? WaermepumpeKonfiguration.KopplungFehler(Anlage, Kopplung, Texte);
            if (meldung != null)
            {
                _kuehlWarnung = meldung;
                return Task.CompletedTask;
            }
        }

        // Reached on cancel as well, since ok is false there and both check blocks are skipped;
        // both warnings are cleared before the result is reported.
        _kuehlWarnung = "";
        return Geschlossen.InvokeAsync(ok);
    }

    /// <summary>Escape bricht ab.</summary>
    private async Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape bypasses BeiErgebnis, so warnings are not cleared and no checks run.
        if (e.Key == "Escape")
            await Geschlossen.InvokeAsync(false);
    }

    public void Dispose()
    {
        // The null-conditional covers disposal before OnInitialized has run.
        _kiMaske?.Dispose();
    }
}
