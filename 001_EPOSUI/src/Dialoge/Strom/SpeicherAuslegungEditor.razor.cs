/*
 * Backs a Blazor editor for battery storage sizing: it keeps a private working copy of the bound
 * inputs, changes it through small setter helpers, and reports each change to the parent as a
 * fresh copy through WertChanged. OnParametersSet copies the incoming Wert again only when its
 * reference or the Fassung counter changes, so local edits survive re-renders that pass the same
 * object. Saving, file picking, series preview and CSV export go through callbacks from the
 * parent, and each action does nothing when its callback is null. Error and success text live in
 * _fehler and _erfolg, and every change notification clears both.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Zeitreihenquellen, Investitions- und Betriebskosten sowie Profile der Speicherauslegung.
/// </summary>
public partial class SpeicherAuslegungEditor
{
    /// <summary>Festgelegte Sprachtexte des Editors.</summary>
    public sealed class SpeicherAuslegungTexte
    {
        /// <summary>
        /// Each text is read from the resource table when the object is constructed, so a parent
        /// can replace single texts through the setters.
        /// </summary>
        public string Anzeigen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SPAUS_VORSCHAU_ANZEIGEN;
        public string AnzeigenTitel { get; set; } = WindowsFormsApplication1.MyResource.Resource.SPAUS_VORSCHAU_ANZEIGEN_TITEL;
        public string VorschauSchliessen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SPAUS_VORSCHAU_SCHLIESSEN;
        public string VorschauKeinWeg { get; set; } = WindowsFormsApplication1.MyResource.Resource.SPAUS_VORSCHAU_KEIN_WEG;
        public string Zeitreihen { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_ZEITREIHEN;
        public string Lastquelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_LASTQUELLE;
        public string PvQuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PVQUELLE;
        public string Preisquelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PREISQUELLE;
        public string Preisprofil { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PREISPROFIL;
        public string LastDatei { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_LASTDATEI;
        public string PvDatei { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PVDATEI;
        public string PreisDatei { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PREISDATEI;
        public string PreisprofilBearbeiten { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PROFIL_BEARBEITEN;
        public string PreisprofilAnlegen { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PROFIL_ANLEGEN;
        public string NeuesPreisprofil { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PROFIL_NEU;
        public string EposModelljahrZuordnen { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_MODELLJAHR;
        public string EposModelljahrHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_MODELLJAHR_HINWEIS;
        public string Kosten { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_KOSTEN;
        public string GruppeInvestition { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_GRUPPE_INVEST;
        public string GruppeBetrieb { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_GRUPPE_BETRIEB;
        public string KostenFehlen { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_KOSTEN_FEHLEN;
        public string InvestNull { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_INVEST_NULL;
        public string BetriebNull { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_BETRIEB_NULL;
        public string Investitionsquelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_INVESTQUELLE;
        public string Betriebsquelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_BETRIEBSQUELLE;
        public string InvestKw { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_INVEST_KW;
        public string InvestKwh { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_INVEST_KWH;
        public string BetriebKw { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_BETRIEB_KW;
        public string BetriebKwh { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_BETRIEB_KWH;
        public string BetriebEntladen { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_BETRIEB_ENTLADEN;
        public string KostenmodulHerkunft { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_KOSTENMODUL;
        public string Profile { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PROFILE;
        public string ProfilLaden { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PROFIL_LADEN;
        public string ProfilWaehlen { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PROFIL_WAEHLEN;
        public string Profilname { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PROFILNAME;
        public string EinstellungenSpeichern { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_EINSTELLUNGEN_SPEICHERN;
        public string ProfilSpeichern { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PROFIL_SPEICHERN;
        public string Duplizieren { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_DUPLIZIEREN;
        public string Kopie { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_KOPIE;
        public string Gespeichert { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_GESPEICHERT;
        public string ProfilGespeichert { get; set; } = WindowsFormsApplication1.MyResource.Resource.FLOTTE_AUS_PROFIL_GESPEICHERT;
    }

    /// <summary>
    /// Read only when its reference or Fassung differs from the last read, and the editor never
    /// changes this object directly.
    /// </summary>
    [Parameter] public SpeicherOptimierungEingaben Wert { get; set; } = new SpeicherOptimierungEingaben();
    [Parameter] public EventCallback<SpeicherOptimierungEingaben> WertChanged { get; set; }
    /// <summary>
    /// Raising this number makes OnParametersSet copy Wert again even when the parent passes the
    /// same object.
    /// </summary>
    [Parameter] public int Fassung { get; set; }
    [Parameter] public bool Aktiv { get; set; } = true;
    /// <summary>
    /// Both profile lists are addressed by position, because Profile and Preisprofile use the list
    /// index as the selection key.
    /// </summary>
    [Parameter] public IReadOnlyList<SpeicherAuslegungProfil> Auslegungsprofile { get; set; } = Array.Empty<SpeicherAuslegungProfil>();
    [Parameter] public IReadOnlyList<KostenprofilModel> Strompreisprofile { get; set; } = Array.Empty<KostenprofilModel>();
    [Parameter] public SpeicherKostensaetze Modulkosten { get; set; } = new SpeicherKostensaetze();
    [Parameter] public SpeicherAuslegungTexte Texte { get; set; } = new SpeicherAuslegungTexte();
    /// <summary>
    /// Returns a message that counts as an error when it is non-empty, while null or empty means
    /// the save succeeded.
    /// </summary>
    [Parameter] public Func<SpeicherOptimierungEingaben, Task<string>> EinstellungenSpeichern { get; set; }
    /// <summary>
    /// A non-null result replaces the profile lists and module costs held by the editor, and a null
    /// result changes nothing.
    /// </summary>
    [Parameter] public Func<SpeicherOptimierungEingaben, string, Task<SpeicherOptimierungVorgaben>> ProfilSpeichern { get; set; }
    [Parameter] public Func<Task<SpeicherImportDatei>> DateiWaehlen { get; set; }
    [Parameter] public Func<SpeicherOptimierungEingaben, SpeicherZeitreihenRolle, SpeicherReihenvorschau> ZeitreiheVorschau { get; set; }
    [Parameter] public Func<Zeichenmodell, string, Zeitraster, Task> CsvSpeichern { get; set; }

    /// <summary>
    /// A non-null value means the preview panel is open, and VorschauSchliessen sets it back to
    /// null.
    /// </summary>
    private SpeicherReihenvorschau _vorschau;
    private SpeicherZeitreihenRolle _vorschauRolle;
    private Ganglinienexport _csvNaht;
    /// <summary>
    /// Holds the last Wert reference together with _gelesenFassung, which lets OnParametersSet skip
    /// parameter sets that changed neither.
    /// </summary>
    private SpeicherOptimierungEingaben _eingangReferenz;
    private int _gelesenFassung;
    private int? _profilIndex;
    /// <summary>
    /// A picked file waits here until ImportUebernehmen stores the parsed series under
    /// _importRolle.
    /// </summary>
    private SpeicherImportDatei _importDatei;
    private SpeicherZeitreihenRolle _importRolle;
    private bool _kostenprofilOffen;
    private SpeicherOptimierungEingaben _wert = new SpeicherOptimierungEingaben();
    private string _profilname = "";
    private string _fehler = "";
    private string _erfolg = "";

    /// <summary>
    /// Schluessel is the integer value of the enum member, and QuelleSetzen casts it back.
    /// </summary>
    public static readonly IReadOnlyList<(int Schluessel, string Text)> LastQuellen =
    [
        ((int)SpeicherAuslegungQuelle.Epos, "EPOS: Strombedarf / Stromlastgang"),
        ((int)SpeicherAuslegungQuelle.Datei, "Separate CSV-Datei"),
    ];

    public static readonly IReadOnlyList<(int Schluessel, string Text)> PvQuellen =
    [
        ((int)SpeicherAuslegungQuelle.Epos, "EPOS: PV-Simulation"),
        ((int)SpeicherAuslegungQuelle.Datei, "Separate CSV-Datei"),
        ((int)SpeicherAuslegungQuelle.Keine, "Keine PV"),
    ];

    public static readonly IReadOnlyList<(int Schluessel, string Text)> PreisQuellen =
    [
        ((int)SpeicherAuslegungQuelle.Epos, "EPOS: Stromtarif"),
        ((int)SpeicherAuslegungQuelle.Datei, "Separate CSV-Datei"),
        ((int)SpeicherAuslegungQuelle.Profil, "Editierbares Strompreisprofil"),
    ];

    /// <summary>
    /// Because this is expression-bodied, the list and its resource texts are built again on each
    /// access.
    /// </summary>
    public static IReadOnlyList<(int Schluessel, string Text)> KostenQuellen =>
    [
        ((int)SpeicherKostenQuelle.Direkt, MyResource.Resource.FLOTTE_AUS_QUELLE_DIALOG),
        ((int)SpeicherKostenQuelle.Kostenmodul, MyResource.Resource.FLOTTE_AUS_QUELLE_KOSTENMODUL),
    ];

    /// <summary>
    /// Creates an empty configuration on the working copy at first access, so callers never see a
    /// null Auslegung.
    /// </summary>
    private SpeicherAuslegungKonfiguration Auslegung => _wert.Auslegung ??= new SpeicherAuslegungKonfiguration();
    /// <summary>
    /// The exporter is created on first use while CsvSpeichern is set and reused after that.
    /// </summary>
    private Ganglinienexport CsvNaht => CsvSpeichern == null ? null : _csvNaht ??= new Ganglinienexport(CsvSpeichern, null);
    private IReadOnlyList<(int Schluessel, string Text)> Profile => Auslegungsprofile.Select((x, i) => (i, x.Name)).ToArray();
    private IReadOnlyList<(int Schluessel, string Text)> Preisprofile => Strompreisprofile.Select((x, i) => (i, x.Bezeichner)).ToArray();
    private int? PreisprofilIndex
    {
        get
        {
            // Matches by ID, not by reference, so the stored copy of a profile still finds its
            // list entry. The result is null when no profile is set or its ID is absent from the
            // list.
            int i = Strompreisprofile.ToList().FindIndex(x => Auslegung.Strompreisprofil != null && x.ID == Auslegung.Strompreisprofil.ID);
            return i >= 0 ? i : null;
        }
    }
    private bool KostenmodulSichtbar => Auslegung.Investitionsquelle == SpeicherKostenQuelle.Kostenmodul || Auslegung.Betriebsquelle == SpeicherKostenQuelle.Kostenmodul;
    /// <summary>
    /// Shows the module rates when investment is sourced from the cost module, otherwise the rates
    /// entered in the dialog. BetriebAnzeige applies the same rule to operating costs.
    /// </summary>
    private SpeicherKostensaetze InvestAnzeige => Auslegung.Investitionsquelle == SpeicherKostenQuelle.Kostenmodul ? Modulkosten : Auslegung.DirekteKosten;
    private SpeicherKostensaetze BetriebAnzeige => Auslegung.Betriebsquelle == SpeicherKostenQuelle.Kostenmodul ? Modulkosten : Auslegung.DirekteKosten;
    /// <summary>
    /// True when at least one series comes from a CSV file and another comes from EPOS or the price
    /// profile. For example, load from a file, PV set to none and price from the profile gives
    /// true, while all three from files gives false.
    /// </summary>
    private bool GemischteZeitbasis =>
        (Auslegung.Lastquelle == SpeicherAuslegungQuelle.Datei || Auslegung.PvQuelle == SpeicherAuslegungQuelle.Datei || Auslegung.Preisquelle == SpeicherAuslegungQuelle.Datei) &&
        (Auslegung.Lastquelle == SpeicherAuslegungQuelle.Epos || Auslegung.PvQuelle == SpeicherAuslegungQuelle.Epos || Auslegung.Preisquelle == SpeicherAuslegungQuelle.Epos || Auslegung.Preisquelle == SpeicherAuslegungQuelle.Profil);
    private bool EposModelljahrZuordnen => Auslegung.EposModelljahrZuordnen;
    private string KostenmodulText => $"{Texte.KostenmodulHerkunft}: {Modulkosten.Herkunft}; {Modulkosten.InvestEurProKw:g} €/kW, {Modulkosten.InvestEurProKwh:g} €/kWh, {Modulkosten.BetriebEurProKwJahr:g} €/(kW·a), {Modulkosten.BetriebEurProKwhJahr:g} €/(kWh·a), {Modulkosten.BetriebEurProKwhEntladen:g} €/kWh";

    protected override void OnParametersSet()
    {
        // The order matters: the guard has to run before the fields are updated, otherwise every
        // re-render would discard local edits.
        if (ReferenceEquals(_eingangReferenz, Wert) && _gelesenFassung == Fassung)
            return;
        _eingangReferenz = Wert;
        _gelesenFassung = Fassung;
        // A null Wert starts the editor from empty inputs.
        _wert = (Wert ?? new SpeicherOptimierungEingaben()).Kopie();
    }

    private async Task Geaendert()
    {
        _fehler = ""; _erfolg = "";
        // Sends a copy so the parent never shares the working object the editor keeps changing.
        await WertChanged.InvokeAsync(_wert.Kopie());
    }
    /// <summary>
    /// A cleared selection (null) maps to the enum member with value 0.
    /// </summary>
    private async Task QuelleSetzen(int? v, Action<SpeicherAuslegungQuelle> set) { set((SpeicherAuslegungQuelle)(v ?? 0)); await Geaendert(); }
    private async Task KostenQuelleSetzen(int? v, Action<SpeicherKostenQuelle> set) { set((SpeicherKostenQuelle)(v ?? 0)); await Geaendert(); }
    private async Task EposModelljahrSetzen(bool v) { Auslegung.EposModelljahrZuordnen = v; await Geaendert(); }
    /// <summary>
    /// A null number keeps the old value but still raises a change. A value sets the rate and marks
    /// the direct investment costs as present.
    /// </summary>
    private async Task InvestitionSetzen(double? v, Action<double> set) { if (v.HasValue) { set(v.Value); Auslegung.DirekteKosten.InvestVorhanden = true; } await Geaendert(); }
    private async Task BetriebSetzen(double? v, Action<double> set) { if (v.HasValue) { set(v.Value); Auslegung.DirekteKosten.BetriebVorhanden = true; } await Geaendert(); }
    private async Task PreisprofilSetzen(int? v)
    {
        // An index outside the list is ignored, and the chosen profile is stored through
        // SpeicherAuslegungKopie.Von rather than as the list entry itself.
        if (v.HasValue && v.Value >= 0 && v.Value < Strompreisprofile.Count)
            Auslegung.Strompreisprofil = SpeicherAuslegungKopie.Von(Strompreisprofile[v.Value]);
        await Geaendert();
    }
    private async Task ProfilLaden(int? v)
    {
        // The index is remembered even when it is out of range, but only a valid index replaces
        // the whole working copy and the profile name.
        _profilIndex = v;
        if (v.HasValue && v.Value >= 0 && v.Value < Auslegungsprofile.Count)
        {
            _wert = Auslegungsprofile[v.Value].Eingaben.Kopie();
            _profilname = Auslegungsprofile[v.Value].Name;
            await Geaendert();
        }
    }
    private void Duplizieren()
    {
        _profilIndex = null;
        // Renames only and does not save. With an empty name the result is the copy text alone,
        // and a name such as "Summer" becomes "Summer (Copy)" when that text is "Copy". Clearing
        // _profilIndex deselects the source profile.
        _profilname = string.IsNullOrWhiteSpace(_profilname) ? Texte.Kopie : _profilname + " (" + Texte.Kopie + ")";
    }

    private async Task EinstellungenSichern()
    {
        if (EinstellungenSpeichern == null)
            return;
        try
        {
            string meldung = await EinstellungenSpeichern(_wert.Kopie());
            // An error message clears the success text, and a null message counts as success.
            _fehler = meldung ?? ""; _erfolg = _fehler.Length == 0 ? Texte.Gespeichert : "";
        }
        catch (Exception ex) { _erfolg = ""; _fehler = ex.Message; }
    }
    private async Task ProfilSichern()
    {
        if (ProfilSpeichern == null)
            return;
        try
        {
            // The callback gets its own copy, so nothing it changes affects the inputs kept in
            // gespeichert. The name is trimmed before it is passed on.
            SpeicherOptimierungEingaben gespeichert = _wert.Kopie();
            SpeicherOptimierungVorgaben vorgaben = await ProfilSpeichern(gespeichert.Kopie(), _profilname.Trim());
            if (vorgaben != null)
            {
                // These parameters are changed locally and stay that way until the parent sets
                // parameters again.
                Auslegungsprofile = vorgaben.Auslegungsprofile;
                Strompreisprofile = vorgaben.Strompreisprofile;
                Modulkosten = vorgaben.Modulkosten;
                _wert = gespeichert;
                // Raised directly instead of through Geaendert, so the success text set right
                // after it is not cleared.
                await WertChanged.InvokeAsync(_wert.Kopie());
                _fehler = ""; _erfolg = Texte.ProfilGespeichert;
            }
        }
        catch (Exception ex) { _erfolg = ""; _fehler = ex.Message; }
    }

    private async Task DateiOeffnen(SpeicherZeitreihenRolle rolle)
    {
        if (DateiWaehlen == null)
            return;
        try
        {
            // The role is recorded before awaiting the picker, because ImportUebernehmen and the
            // markup read it later.
            _importRolle = rolle;
            _importDatei = await DateiWaehlen();
            // A file with empty content is treated the same as a cancelled selection.
            if (_importDatei == null || _importDatei.Inhalt.Length == 0)
                _importDatei = null;
            _fehler = "";
        }
        catch (Exception ex)
        {
            _importDatei = null;
            _fehler = ex.Message;
        }
    }

    private async Task ImportUebernehmen(SpeicherZeitreihe reihe)
    {
        // Every role other than load and PV is stored as the price series.
        if (reihe.Rolle == SpeicherZeitreihenRolle.LastVorgeben)
            Auslegung.LastDatei = reihe;
        else if (reihe.Rolle == SpeicherZeitreihenRolle.PvVorgeben)
            Auslegung.PvDatei = reihe;
        else
            Auslegung.PreisDatei = reihe;
        // Clearing the pending file closes the import step before the change is reported.
        _importDatei = null;
        await Geaendert();
    }

    private void PreisprofilOeffnen()
    {
        // Creates a named empty profile only when none is set, and it stays on the inputs even if
        // the dialog is closed without saving.
        if (Auslegung.Strompreisprofil == null)
            Auslegung.Strompreisprofil = new KostenprofilModel { Bezeichner = Texte.NeuesPreisprofil };
        _kostenprofilOffen = true;
    }

    private void VorschauOeffnen(SpeicherZeitreihenRolle rolle)
    {
        if (ZeitreiheVorschau == null)
            return;
        _vorschauRolle = rolle;
        try
        {
            // The preview callback gets a copy. An exception becomes the displayed reason, and a
            // null result is replaced with the no-series text.
            _vorschau = ZeitreiheVorschau(_wert.Kopie(), rolle);
        }
        catch (Exception ex)
        {
            _vorschau = new SpeicherReihenvorschau { Grund = ex.Message };
        }
        if (_vorschau == null)
            _vorschau = new SpeicherReihenvorschau { Grund = Texte.VorschauKeinWeg };
    }

    /// <summary>
    /// Only hides the preview; the stored series and the recorded preview role are left unchanged.
    /// </summary>
    private void VorschauSchliessen() => _vorschau = null;

    /// <summary>Beschriftet eine gespeicherte CSV-Zeitreihe mit Quelle, Intervallzahl und Beginn der Zeitachse.</summary>
    private static string DateiText(string text, SpeicherZeitreihe reihe)
        => reihe == null ? text : $"{text}: {reihe.QuelleName} · {reihe.Werte.Length:N0} Intervalle · {(reihe.ZeitstempelUtc.Length == 0 ? "ohne Zeitachse" : reihe.ZeitstempelUtc[0].ToString("u"))}";

    /// <summary>
    /// Splits on semicolons, drops empty entries and parses with invariant culture, and unparseable
    /// entries become 0. For example, "1.5;;x;2" gives 1.5, 0, 2.
    /// </summary>
    private static IReadOnlyList<double> Zahlen(string text)
        => [.. text.Split(';', StringSplitOptions.RemoveEmptyEntries)
            .Select(x => double.TryParse(x, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v) ? v : 0)];

    private bool KostenprofilSpeichern(string name, IReadOnlyList<double> monate, IReadOnlyList<double> woche)
    {
        // An existing profile object is updated in place, and values are joined with invariant
        // culture so Zahlen can read them back.
        KostenprofilModel profil = Auslegung.Strompreisprofil ?? new KostenprofilModel();
        profil.Bezeichner = name;
        profil.Monatswerte = string.Join(";", monate.Select(x => x.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        profil.Wochenwerte = string.Join(";", woche.Select(x => x.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        Auslegung.Strompreisprofil = profil;
        _kostenprofilOffen = false;
        // The change notification starts without being awaited so the method can return its bool
        // synchronously.
        _ = Geaendert();
        return true;
    }

    /// <summary>
    /// Only hides the dialog, and the profile already on the inputs is kept.
    /// </summary>
    private void KostenprofilGeschlossen(bool gespeichert) => _kostenprofilOffen = false;
}
