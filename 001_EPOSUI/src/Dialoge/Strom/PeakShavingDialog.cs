/*
 * Sizes a battery for peak shaving. The user picks a load profile from the project or from the
 * master data, enters storage, price and cost data and a grid-import threshold, and runs one
 * simulation. The component copies Vorbelegung once into _eingaben and edits only that copy. Every
 * input change goes through Veraendert, which drops the last result and returns to the inputs tab.
 * Laufen feeds the loaded profile into the static Rechnen, whose result fills the results tab.
 * Uebernehmen hands the copy and the threshold to Speichern and closes only when no error text
 * comes back. A KI mask registration exposes the same state through PeakShavingKiSicht for as long
 * as the component lives.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using S = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Die Peak-Shaving-Dimensionierung (Maske „Form_PeakShaving“): eine Lastganglinie aus dem Projekt
/// oder dem Stamm, ein Batteriespeicher mit Leistung, Kapazität, Wirkungsgrad und Ladezustandsgrenzen,
/// die Zielschwelle des Netzbezugs und die Preise. Der Lauf kappt die Last mit dem Speicher an der
/// Schwelle (<see cref="FlottenSimulation"/> mit einer Einheit); das Ergebnis zeigt die Spitze vor und
/// nach dem Speicher, die Ersparnis am Leistungspreis und die Annuität der Investition.
/// Übernehmen speichert die Eingaben mit der Schwelle; Abbrechen verwirft sie.
/// </summary>
public class PeakShavingDialog : ComponentBase, IDisposable
{
    /// <summary>Die Reiter des Dialogs.</summary>
    public const string REITER_EINGABEN = "Eingaben";
    /// <summary>
    /// The tab constants also serve as the captions of the two tab buttons.
    /// </summary>
    public const string REITER_ERGEBNIS = "Ergebnis";

    /// <summary>Die Vorbelegung der Eingaben; der Dialog arbeitet auf einer Kopie.</summary>
    [Parameter]
    public PeakShavingVorbelegung Vorbelegung { get; set; } = new();

    /// <summary>Die wählbaren Lastganglinien (Projekt und Stamm).</summary>
    [Parameter]
    public IReadOnlyList<GanglinienEintrag> Ganglinien { get; set; } = Array.Empty<GanglinienEintrag>();

    /// <summary>Die Werte (kW) einer Stammganglinie; Importeinträge bringen ihre Werte mit.</summary>
    [Parameter]
    public Func<GanglinienEintrag, double[]?>? WerteLaden { get; set; }

    /// <summary>Speichert die Eingaben mit der Zielschwelle (kW); liefert den Fehlertext oder null.</summary>
    [Parameter]
    public Func<PeakShavingVorbelegung, double?, string?>? Speichern { get; set; }

    /// <summary>Der Dialog ist geschlossen: true nach dem Speichern, false beim Verwerfen.</summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Die Texte der Bedienteile.</summary>
    [Parameter]
    public PeakShavingTexte Texte { get; set; } = new();

    /// <summary>Die Texte des Dialogs; die Feldnamen sind die der KI-Maske.</summary>
    public sealed class PeakShavingTexte
    {
        /// <summary>
        /// The defaults come from resources or KiDialogTexte, except for the source names and most
        /// result labels, which are fixed German strings.
        /// </summary>
        public string Titel { get; set; } = S.FLOTTE_PEAK_TITEL;
        public string Quelle { get; set; } = KiDialogTexte.PeakQuelleName;
        public string Ganglinie { get; set; } = KiDialogTexte.PeakGanglinieName;
        public string Leistung { get; set; } = KiDialogTexte.PeakPName;
        public string Kapazitaet { get; set; } = KiDialogTexte.PeakKapazitaetName;
        public string Wirkungsgrad { get; set; } = KiDialogTexte.PeakEtaName;
        public string SocMin { get; set; } = KiDialogTexte.PeakSocMinName;
        public string SocMax { get; set; } = KiDialogTexte.PeakSocMaxName;
        public string StartSoc { get; set; } = KiDialogTexte.PeakStartSocName;
        public string Adaptiv { get; set; } = KiDialogTexte.PeakAdaptivName;
        public string Zielschwelle { get; set; } = KiDialogTexte.PeakZielName;
        public string Leistungspreis { get; set; } = KiDialogTexte.PeakLpName;
        public string Bezugspreis { get; set; } = KiDialogTexte.PeakBezugspreisName;
        public string Kompatibel { get; set; } = KiDialogTexte.PeakKompatName;
        public string KostenKapazitaet { get; set; } = KiDialogTexte.PeakCCapName;
        public string KostenLeistung { get; set; } = KiDialogTexte.PeakCPowName;
        public string InvestitionFix { get; set; } = KiDialogTexte.PeakIFixName;
        public string Zins { get; set; } = KiDialogTexte.PeakZinsName;
        public string Nutzungsdauer { get; set; } = KiDialogTexte.PeakNutzungsdauerName;
        public string Ladezustand { get; set; } = KiDialogTexte.PeakSocName;
        public string Leistungsreihen { get; set; } = KiDialogTexte.PeakLeistungName;
        public string Schwellenlinie { get; set; } = KiDialogTexte.PeakSchwelleName;
        public string Projekt { get; set; } = "Projekt";
        public string Stamm { get; set; } = "Stamm";
        public string Rechnen { get; set; } = S.FLOTTE_PEAK_LAUF;
        public string Abbrechen { get; set; } = S.SZR_BTN_ABBRECHEN;
        public string Uebernehmen { get; set; } = S.SZR_BTN_UEBERNEHMEN;
        /// <summary>
        /// This is the same wording as the exception text in Rechnen, but the dialog shows it
        /// itself, because Laufen never calls Rechnen with an empty profile.
        /// </summary>
        public string KeineWerte { get; set; } = "Die Ganglinie hat keine Werte.";
        public string NichtErreicht { get; set; } = S.FLOTTE_MSG_PEAK_NICHT_ERREICHT;
        public string SpitzeVorher { get; set; } = "Spitze ohne Speicher";
        public string SpitzeNachher { get; set; } = "Spitze mit Speicher";
        public string Ersparnis { get; set; } = "Ersparnis Leistungspreis";
        public string Mehrkosten { get; set; } = "Mehrkosten Speicherverluste";
        public string Investition { get; set; } = "Investition";
        public string Annuitaet { get; set; } = "Annuität";
        public string Saldo { get; set; } = "Jährlicher Saldo";
        public string Netzbezug { get; set; } = "Netzbezug";
        public string Last { get; set; } = "Last";
    }

    /// <summary>Das Ergebnis eines Laufs: die Spitzen, die Jahresbeträge und die Reihen für das Bild.</summary>
    public sealed record PeakShavingErgebnisDaten(
        double SpitzeVorherKw, double SpitzeNachherKw, double ZielKw, bool Erreicht,
        double ErsparnisEuro, double VerlustkostenEuro, double InvestitionEuro, double AnnuitaetEuro,
        double[] LastKw, double[] NetzbezugKw, double[] LadezustandProzent)
    {
        /// <summary>Was im Jahr bleibt: Ersparnis abzüglich Verlustkosten und Annuität.</summary>
        public double SaldoEuro => ErsparnisEuro - VerlustkostenEuro - AnnuitaetEuro;
    }

    /// <summary>
    /// This is the working copy built in OnParametersSet; all fields and the KI view change this
    /// object, never Vorbelegung.
    /// </summary>
    private PeakShavingVorbelegung _eingaben = new();
    /// <summary>
    /// This is a position in GanglinienDerQuelle(), not in Ganglinien, so it has to be reset
    /// whenever the source changes; -1 means nothing is chosen.
    /// </summary>
    private int _ganglinie = -1;
    /// <summary>
    /// Only positive thresholds are kept here; null lets Rechnen derive one from the peak and the
    /// storage power.
    /// </summary>
    private double? _zielKw;
    private bool _adaptiv;
    private bool _zeigeLadezustand = true;
    private bool _zeigeLeistungsreihen = true;
    private bool _zeigeSchwelle = true;
    private string _reiter = REITER_EINGABEN;
    /// <summary>
    /// This is null before the first run and after every input change, which also disables the
    /// results tab.
    /// </summary>
    private PeakShavingErgebnisDaten? _ergebnis;
    /// <summary>
    /// This holds both the "target not reached" notice and error texts, and the KI hook reads it as
    /// the check result.
    /// </summary>
    private string _fehler = "";
    /// <summary>
    /// This guards the one-time copy, because OnParametersSet runs again whenever the parent
    /// renders.
    /// </summary>
    private bool _initialisiert;
    private PeakShavingKiSicht? _kiSicht;
    private KiMaskenanmeldung? _kiMaske;

    // ----- Rechnung -----

    /// <summary>
    /// Der Jahresfaktor der Annuität bei <paramref name="zinsProzent"/> über <paramref name="jahre"/>;
    /// ohne Zins der Kehrwert der Jahre, ohne Nutzungsdauer 0.
    /// </summary>
    public static double Annuitaetenfaktor(double zinsProzent, double jahre)
    {
        // The negated comparison also turns a NaN lifetime into 0, along with zero and negative
        // lifetimes.
        if (!(jahre > 0)) return 0;
        double z = zinsProzent / 100.0;
        // With no interest the formula would divide 0 by 0, so the limit 1/years is used instead;
        // 10 years gives 0.1.
        if (Math.Abs(z) < 1e-12) return 1.0 / jahre;
        double q = Math.Pow(1 + z, jahre);
        // The annuity factor is z·q/(q−1). For example, 5 % over 10 years gives q ≈ 1.6289 and a
        // factor of 0.05·1.6289/0.6289 ≈ 0.1295.
        return z * q / (q - 1);
    }

    /// <summary>
    /// Kappt die Last (kW je Intervall über ein Jahr) mit dem Speicher der Eingaben an der Schwelle.
    /// Ohne Schwelle gilt die Spitze abzüglich der Speicherleistung. Die Ersparnis ist die gesenkte
    /// Spitze mal Leistungspreis, die Verlustkosten sind die Speicherverluste mal Bezugspreis.
    /// </summary>
    public static PeakShavingErgebnisDaten Rechnen(PeakShavingVorbelegung e, double[] lastKw, double? zielKw, bool adaptiv)
    {
        if (e == null) throw new ArgumentNullException(nameof(e));
        if (lastKw == null || lastKw.Length == 0) throw new ArgumentException("Die Ganglinie hat keine Werte.", nameof(lastKw));
        // The interval length is one year divided by the number of values: 8760 values give 1 h
        // and 35040 values give 0.25 h.
        double dt = 8760.0 / lastKw.Length;
        double spitzeVorher = lastKw.Max();
        // Without a threshold the target is the peak minus the storage power, floored at 0. A 120
        // kW peak with 50 kW gives 70 kW, and a negative power counts as 0.
        double ziel = zielKw ?? Math.Max(0, spitzeVorher - Math.Max(0, e.PKw));
        // Der Rundlaufwirkungsgrad teilt sich gleich auf Laden und Entladen.
        double eta = Math.Sqrt(Math.Clamp(e.WirkungsgradRt, 0.01, 1.0));
        // A single unit stands for the battery. Negative capacity and power are raised to 0, and
        // the percent limits become fractions, so 10 % becomes 0.1.
        var einheit = new FlottenEinheit
        {
            Id = "PS", Name = "Peak-Shaving",
            KapazitaetKWh = Math.Max(0, e.KapazitaetKwh),
            LadeleistungKw = Math.Max(0, e.PKw), EntladeleistungKw = Math.Max(0, e.PKw),
            Ladewirkungsgrad = eta, Entladewirkungsgrad = eta,
            SocMin = e.SoCMinProzent / 100.0, SocMax = e.SoCMaxProzent / 100.0,
            SocStart = e.StartSoCProzent / 100.0
        };
        // The price is converted from ct/kWh to €/kWh, so 25 ct becomes 0.25 €.
        double bezugspreis = e.BezugspreisMittelCtKwh / 100.0;
        // The run uses the peak-shaving goal with the grid-import limit set to the target, the
        // adaptive flag from the dialog and grid charging allowed. The tariff carries only the
        // power price.
        var konfiguration = new FlottenStudieKonfiguration
        {
            Einheiten = new List<FlottenEinheit> { einheit },
            Optionen = new FlottenSimulationOptionen
            {
                Betriebsziel = FlottenBetriebsziel.Peakshaving, NetzbezugGrenzeKw = ziel,
                PeakZielAdaptiv = adaptiv, NetzladungErlaubt = true
            },
            Tarif = new FlottenTarif { LeistungspreisEuroProKw = e.LeistungspreisEurProKwA }
        };
        // The same average purchase price is repeated for every interval so that the price series
        // has the length of the load.
        var jahr = new FlottenProjektjahr
        {
            IntervallStunden = dt, LastKw = lastKw,
            BezugspreisEuroProKWh = Enumerable.Repeat(bezugspreis, lastKw.Length).ToArray()
        };
        FlottenLaufergebnis lauf = FlottenSimulation.Rechnen(konfiguration, jahr);
        // An empty import series from the run falls back to the original peak, which makes the
        // saving 0.
        double spitzeNachher = lauf.NetzbezugKw.Length > 0 ? lauf.NetzbezugKw.Max() : spitzeVorher;
        // The saving is the peak reduction times the power price, never negative; 120 → 70 kW at
        // 100 €/(kW·a) gives 5000 €/a.
        double ersparnis = Math.Max(0, spitzeVorher - spitzeNachher) * e.LeistungspreisEurProKwA;
        // The losses are energy charged minus energy discharged, priced at the purchase price;
        // 10000 charged and 8100 discharged at 0.25 € gives 475 €/a.
        double verluste = Math.Max(0, lauf.GeladenKWh - lauf.EntladenKWh) * bezugspreis;
        // The investment has a capacity part, a power part and a fixed part; 100 kWh·500 + 50
        // kW·200 + 5000 gives 65000 €.
        double invest = e.CCapEurProKwh * e.KapazitaetKwh + e.CPowEurProKw * e.PKw + e.IFixEur;
        // With the factor from Annuitaetenfaktor, 65000 € at 5 % over 10 years gives about 8418
        // €/a.
        double annuitaet = invest * Annuitaetenfaktor(e.KapitalzinsProzent, e.NutzungsdauerA);
        // Only the first unit's energy series is used, because the configuration holds just one
        // unit.
        double[] inhalt = lauf.EnergieKWh.Length > 0 ? lauf.EnergieKWh[0] : Array.Empty<double>();
        // The state of charge is the energy content as a percentage of capacity, cut to the load
        // length; 50 kWh of 100 kWh gives 50 %. A zero capacity gives a series of zeros instead of
        // dividing by 0.
        double[] soc = e.KapazitaetKwh > 0
            ? inhalt.Take(lastKw.Length).Select(w => w / e.KapazitaetKwh * 100.0).ToArray()
            : new double[lastKw.Length];
        // The reported target is the run's own peak target when it returns one, otherwise the
        // fixed target. "Reached" compares the new peak with the fixed target, allowing 1e-6 kW of
        // tolerance.
        return new PeakShavingErgebnisDaten(spitzeVorher, spitzeNachher, lauf.PeakZielKw ?? ziel,
            spitzeNachher <= ziel + 1e-6, ersparnis, verluste, invest, annuitaet, lastKw, lauf.NetzbezugKw, soc);
    }

    // ----- Lebenszeit -----

    protected override void OnParametersSet()
    {
        // Die Kopie entsteht nur einmal; spätere Renderläufe des Aufrufers behalten die Eingaben.
        if (_initialisiert) return;
        // The flag is set before copying, so later parameter sets keep the user's edits even if
        // Vorbelegung changes.
        _initialisiert = true;
        // A null Vorbelegung is replaced by fresh defaults.
        var v = Vorbelegung ?? new PeakShavingVorbelegung();
        // The fields are copied one by one into a new object, so editing the dialog never changes
        // the caller's instance.
        _eingaben = new PeakShavingVorbelegung
        {
            Bezeichner = v.Bezeichner, AusProjekt = v.AusProjekt, PKw = v.PKw, KapazitaetKwh = v.KapazitaetKwh,
            SoCMinProzent = v.SoCMinProzent, SoCMaxProzent = v.SoCMaxProzent, StartSoCProzent = v.StartSoCProzent,
            WirkungsgradRt = v.WirkungsgradRt, LeistungspreisEurProKwA = v.LeistungspreisEurProKwA,
            BezugspreisMittelCtKwh = v.BezugspreisMittelCtKwh, CCapEurProKwh = v.CCapEurProKwh,
            CPowEurProKw = v.CPowEurProKw, IFixEur = v.IFixEur, KapitalzinsProzent = v.KapitalzinsProzent,
            NutzungsdauerA = v.NutzungsdauerA, Kompatibilitaetsmodus = v.Kompatibilitaetsmodus
        };
        // The list depends on AusProjekt, which is why it is built only after the copy exists.
        var liste = GanglinienDerQuelle();
        // The saved name is matched with ordinal, case-sensitive equality.
        _ganglinie = liste.FindIndex(g => g.Bezeichner == _eingaben.Bezeichner);
        // An unknown or empty name falls back to the first profile of the source, and to -1 when
        // that source has none.
        if (_ganglinie < 0 && liste.Count > 0) _ganglinie = 0;
    }

    /// <summary>
    /// Blazor runs this before the first OnParametersSet, so the registration exists before the
    /// copy; its lambdas read the state only when they are called.
    /// </summary>
    protected override void OnInitialized()
    {
        _kiSicht = new PeakShavingKiSicht(this);
        // The registration gives the KI view, a refresh hook, a check hook that returns the
        // current error text, and a "ganglinie" choice list rebuilt from the current source on
        // every request.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_PeakShaving", () => _kiSicht, new KiMaskenhaken
        {
            Auffrischen = () => _ = InvokeAsync(StateHasChanged),
            Pruefen = () => _fehler
        }, ("ganglinie", () => KiMaskenanmeldung.Eintraege(GanglinienDerQuelle(), g => g.Bezeichner, g => g.Bezeichner)));
    }

    public void Dispose()
    {
        // Disposing ends the KI registration; it may still be null if the component never
        // initialised.
        _kiMaske?.Dispose();
    }

    // ----- Zustand (auch für die KI-Sicht) -----

    internal PeakShavingVorbelegung Eingaben => _eingaben;
    /// <summary>
    /// These read-only accessors let PeakShavingKiSicht see the same state the view renders.
    /// </summary>
    internal PeakShavingErgebnisDaten? Ergebnis => _ergebnis;
    internal string Reiter => _reiter;

    /// <summary>
    /// The threshold property is shared by the input field and the KI view, so both follow the same
    /// positive-only rule.
    /// </summary>
    internal double? Zielschwelle
    {
        get => _zielKw;
        // Zero, negative and null all clear the threshold, which brings back the derived target.
        // Any change invalidates the result.
        set { _zielKw = value is > 0 ? value : null; Veraendert(); }
    }

    internal bool Adaptiv
    {
        get => _adaptiv;
        // Switching the adaptive mode changes the run, so it also discards the result.
        set { _adaptiv = value; Veraendert(); }
    }

    /// <summary>
    /// The three chart toggles only re-render the page and keep the current result.
    /// </summary>
    internal bool ZeigeLadezustand { get => _zeigeLadezustand; set { _zeigeLadezustand = value; Auffrischen(); } }
    internal bool ZeigeLeistungsreihen { get => _zeigeLeistungsreihen; set { _zeigeLeistungsreihen = value; Auffrischen(); } }
    internal bool ZeigeSchwelle { get => _zeigeSchwelle; set { _zeigeSchwelle = value; Auffrischen(); } }

    /// <summary>Die Ganglinien der gewählten Quelle (Projekt oder Stamm).</summary>
    internal List<GanglinienEintrag> GanglinienDerQuelle() =>
        (Ganglinien ?? Array.Empty<GanglinienEintrag>()).Where(g => g != null && g.AusStamm != _eingaben.AusProjekt).ToList();

    /// <summary>
    /// The list is rebuilt on every access, and an index outside it gives null instead of an
    /// exception.
    /// </summary>
    internal GanglinienEintrag? GewaehlteGanglinie
    {
        get
        {
            var liste = GanglinienDerQuelle();
            return _ganglinie >= 0 && _ganglinie < liste.Count ? liste[_ganglinie] : null;
        }
    }

    /// <summary>
    /// A change of source always selects the first profile of the new list, or -1 when it is empty.
    /// </summary>
    internal void QuelleSetzen(bool ausProjekt)
    {
        _eingaben.AusProjekt = ausProjekt;
        _ganglinie = GanglinienDerQuelle().Count > 0 ? 0 : -1;
        Veraendert();
    }

    internal void GanglinieSetzen(string bezeichner)
    {
        // The KI path matches names case-insensitively after trimming, so " last A " finds "Last
        // A".
        int i = GanglinienDerQuelle().FindIndex(g => string.Equals(g.Bezeichner, bezeichner?.Trim(), StringComparison.OrdinalIgnoreCase));
        // An unknown name changes nothing and keeps the current result.
        if (i < 0) return;
        _ganglinie = i;
        Veraendert();
    }

    /// <summary>Eine Eingabe hat sich geändert: das Ergebnis gilt nicht mehr.</summary>
    internal void Veraendert()
    {
        // Clearing the result also disables the results tab, and returning to the inputs tab stops
        // the page from showing an outdated result.
        _ergebnis = null;
        _fehler = "";
        _reiter = REITER_EINGABEN;
        Auffrischen();
    }

    /// <summary>
    /// The render is requested through InvokeAsync so that calls from the KI path also reach the
    /// component's dispatcher; the returned task is discarded.
    /// </summary>
    private void Auffrischen() => _ = InvokeAsync(StateHasChanged);

    /// <summary>Die Werte der gewählten Ganglinie in kW; leer ohne Wahl oder Werte.</summary>
    private double[] LastWerte()
    {
        // Import entries carry their own values, while other entries are loaded through
        // WerteLaden; a missing callback or a null result gives an empty array.
        var g = GewaehlteGanglinie;
        if (g == null) return Array.Empty<double>();
        if (g.IstImport) return g.ImportWerte;
        return WerteLaden?.Invoke(g) ?? Array.Empty<double>();
    }

    internal void Laufen()
    {
        double[] last = LastWerte();
        // An empty profile clears the result and shows the no-values text instead of calling
        // Rechnen, which would throw.
        if (last.Length == 0)
        {
            _ergebnis = null;
            _fehler = Texte.KeineWerte;
        }
        else
        {
            // The chosen name is written into the copy so that a later save refers to the profile
            // that was actually computed.
            _eingaben.Bezeichner = GewaehlteGanglinie?.Bezeichner ?? "";
            _ergebnis = Rechnen(_eingaben, last, _zielKw, _adaptiv);
            // A missed target still shows the result tab, but with the not-reached notice in the
            // banner.
            _fehler = _ergebnis.Erreicht ? "" : Texte.NichtErreicht;
            _reiter = REITER_ERGEBNIS;
        }
        Auffrischen();
    }

    private async System.Threading.Tasks.Task Uebernehmen()
    {
        // When nothing is chosen, the name already stored in the copy is kept.
        _eingaben.Bezeichner = GewaehlteGanglinie?.Bezeichner ?? _eingaben.Bezeichner;
        // A missing Speichern callback gives null, so the dialog then closes with true without
        // storing anything.
        string? fehler = Speichern?.Invoke(_eingaben, _zielKw);
        if (!string.IsNullOrEmpty(fehler))
        {
            // A save error is shown and the dialog stays open.
            _fehler = fehler;
            return;
        }
        await Geschlossen.InvokeAsync(true);
    }

    // ----- Darstellung -----

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The root is marked as a modal dialog for assistive technology.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "role", "dialog");
        builder.AddAttribute(3, "aria-modal", "true");

        builder.OpenComponent<Gruppenkopf>(4);
        builder.AddComponentParameter(5, "Titel", Texte.Titel);
        builder.CloseComponent();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "epos-leiste");
        // The tab buttons use the tab constants as their text, and the results tab stays disabled
        // while there is no result.
        KnopfRendern(builder, 8, REITER_EINGABEN, _reiter == REITER_EINGABEN, () => { _reiter = REITER_EINGABEN; });
        KnopfRendern(builder, 9, REITER_ERGEBNIS, _reiter == REITER_ERGEBNIS, () => { _reiter = REITER_ERGEBNIS; }, _ergebnis == null);
        builder.CloseElement();

        // The results view needs both the results tab and a result; otherwise the input form is
        // shown.
        if (_reiter == REITER_ERGEBNIS && _ergebnis != null)
        {
            builder.OpenRegion(10);
            ErgebnisRendern(builder, _ergebnis);
            builder.CloseRegion();
        }
        else
        {
            builder.OpenComponent<Formularraster>(11);
            // The form grid receives EingabenRendern as its child content, so the inputs render
            // inside the grid's layout.
            builder.AddAttribute(12, "KindInhalt", (RenderFragment)EingabenRendern);
            builder.CloseComponent();
        }

        if (!string.IsNullOrEmpty(_fehler))
        {
            builder.OpenComponent<Warnbanner>(13);
            builder.AddComponentParameter(14, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(15, "Text", _fehler);
            builder.CloseComponent();
        }

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "epos-leiste");
        // Running needs a chosen profile; the button reports no selection state, so aktiv is
        // false.
        KnopfRendern(builder, 18, Texte.Rechnen, false, Laufen, GewaehlteGanglinie == null);
        builder.OpenElement(19, "button");
        builder.AddAttribute(20, "type", "button");
        builder.AddAttribute(21, "class", "epos-knopf");
        // Cancel only reports false and leaves everything unsaved.
        builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Geschlossen.InvokeAsync(false)));
        builder.AddContent(23, Texte.Abbrechen);
        builder.CloseElement();
        builder.OpenElement(24, "button");
        builder.AddAttribute(25, "type", "button");
        builder.AddAttribute(26, "class", "epos-knopf epos-knopf--primaer");
        // Saving needs a chosen profile, the same condition as running.
        builder.AddAttribute(27, "disabled", GewaehlteGanglinie == null);
        builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Uebernehmen));
        builder.AddContent(29, Texte.Uebernehmen);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    private void KnopfRendern(RenderTreeBuilder builder, int sequenz, string text, bool aktiv, Action klick, bool gesperrt = false)
    {
        // Each call opens its own region, so the fixed sequence numbers 0 to 5 can repeat across
        // buttons without clashing.
        builder.OpenRegion(sequenz);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", aktiv ? "epos-knopf epos-knopf--primaer" : "epos-knopf");
        builder.AddAttribute(3, "disabled", gesperrt);
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, klick));
        builder.AddContent(5, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    private void EingabenRendern(RenderTreeBuilder builder)
    {
        var e = _eingaben;
        builder.OpenRegion(0);
        builder.OpenComponent<Auswahlfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", Texte.Quelle);
        // Entry 0 is the project and entry 1 the master data; the current choice is derived from
        // AusProjekt.
        builder.AddComponentParameter(2, "Eintraege", (IReadOnlyList<(int, string)>)new[] { (0, Texte.Projekt), (1, Texte.Stamm) });
        builder.AddComponentParameter(3, "Auswahl", (int?)(e.AusProjekt ? 0 : 1));
        // A null choice counts as master data, because only 0 selects the project.
        builder.AddComponentParameter(4, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, (int? i) => QuelleSetzen(i == 0)));
        builder.CloseComponent();
        builder.OpenComponent<Auswahlfeld>(5);
        builder.AddComponentParameter(6, "Bezeichnung", Texte.Ganglinie);
        // The entries are numbered by position in the current source list, the same positions that
        // _ganglinie holds.
        builder.AddComponentParameter(7, "Eintraege", (IReadOnlyList<(int, string)>)GanglinienDerQuelle().Select((g, i) => (i, g.Bezeichner)).ToArray());
        builder.AddComponentParameter(8, "Auswahl", _ganglinie >= 0 ? (int?)_ganglinie : null);
        // Clearing the selection stores -1, and any change of selection discards the result.
        builder.AddComponentParameter(9, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, (int? i) => { _ganglinie = i ?? -1; Veraendert(); }));
        builder.CloseComponent();
        builder.CloseRegion();

        // Each number field writes straight into the copy, and ZahlRendern then discards the
        // result.
        ZahlRendern(builder, 1, Texte.Leistung, "kW", e.PKw, w => e.PKw = w);
        ZahlRendern(builder, 2, Texte.Kapazitaet, "kWh", e.KapazitaetKwh, w => e.KapazitaetKwh = w);
        ZahlRendern(builder, 3, Texte.Wirkungsgrad, "", e.WirkungsgradRt, w => e.WirkungsgradRt = w);
        ZahlRendern(builder, 4, Texte.SocMin, "%", e.SoCMinProzent, w => e.SoCMinProzent = w);
        ZahlRendern(builder, 5, Texte.SocMax, "%", e.SoCMaxProzent, w => e.SoCMaxProzent = w);
        ZahlRendern(builder, 6, Texte.StartSoc, "%", e.StartSoCProzent, w => e.StartSoCProzent = w);
        // This switch goes through the Adaptiv property so that it invalidates the result.
        SchalterRendern(builder, 7, Texte.Adaptiv, _adaptiv, w => Adaptiv = w);

        builder.OpenRegion(8);
        builder.OpenComponent<Zahlenfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", Texte.Zielschwelle);
        builder.AddComponentParameter(2, "Einheit", "kW");
        builder.AddComponentParameter(3, "Wert", _zielKw);
        // Unlike the other number fields, clearing this one passes null on, which removes the
        // threshold.
        builder.AddComponentParameter(4, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => Zielschwelle = w));
        builder.CloseComponent();
        builder.CloseRegion();

        ZahlRendern(builder, 9, Texte.Leistungspreis, "€/(kW·a)", e.LeistungspreisEurProKwA, w => e.LeistungspreisEurProKwA = w);
        ZahlRendern(builder, 10, Texte.Bezugspreis, "ct/kWh", e.BezugspreisMittelCtKwh, w => e.BezugspreisMittelCtKwh = w);
        // This switch calls Veraendert itself, because SchalterRendern only applies the value.
        SchalterRendern(builder, 11, Texte.Kompatibel, e.Kompatibilitaetsmodus, w => { e.Kompatibilitaetsmodus = w; Veraendert(); });
        ZahlRendern(builder, 12, Texte.KostenKapazitaet, "€/kWh", e.CCapEurProKwh, w => e.CCapEurProKwh = w);
        ZahlRendern(builder, 13, Texte.KostenLeistung, "€/kW", e.CPowEurProKw, w => e.CPowEurProKw = w);
        ZahlRendern(builder, 14, Texte.InvestitionFix, "€", e.IFixEur, w => e.IFixEur = w);
        ZahlRendern(builder, 15, Texte.Zins, "%", e.KapitalzinsProzent, w => e.KapitalzinsProzent = w);
        ZahlRendern(builder, 16, Texte.Nutzungsdauer, "a", e.NutzungsdauerA, w => e.NutzungsdauerA = w);
    }

    private void ZahlRendern(RenderTreeBuilder builder, int sequenz, string bezeichnung, string einheit, double wert, Action<double> setzen)
    {
        builder.OpenRegion(sequenz);
        builder.OpenComponent<Zahlenfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Einheit", einheit);
        builder.AddComponentParameter(3, "Wert", (double?)wert);
        // Ein geleertes Feld lässt den Wert stehen.
        builder.AddComponentParameter(4, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) =>
        {
            // Every numeric change, even to a cost field, discards the whole result and returns to
            // the inputs tab.
            if (w is double d) { setzen(d); Veraendert(); }
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void SchalterRendern(RenderTreeBuilder builder, int sequenz, string bezeichnung, bool wert, Action<bool> setzen)
    {
        builder.OpenRegion(sequenz);
        builder.OpenComponent<Schalter>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Wert", wert);
        // The setter is passed on unchanged, so each caller decides whether a switch invalidates
        // the result.
        builder.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<bool>(this, setzen));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void ErgebnisRendern(RenderTreeBuilder builder, PeakShavingErgebnisDaten r)
    {
        // The figures follow the current culture: powers with one decimal, money rounded to whole
        // euros.
        var k = CultureInfo.CurrentCulture;
        builder.OpenElement(0, "table");
        builder.AddAttribute(1, "class", "epos-tabelle");
        builder.OpenElement(2, "tbody");
        foreach (var (name, wert) in new[]
        {
            (Texte.SpitzeVorher, r.SpitzeVorherKw.ToString("N1", k) + " kW"),
            (Texte.SpitzeNachher, r.SpitzeNachherKw.ToString("N1", k) + " kW"),
            (Texte.Zielschwelle, r.ZielKw.ToString("N1", k) + " kW"),
            (Texte.Ersparnis, r.ErsparnisEuro.ToString("N0", k) + " €/a"),
            (Texte.Mehrkosten, r.VerlustkostenEuro.ToString("N0", k) + " €/a"),
            (Texte.Investition, r.InvestitionEuro.ToString("N0", k) + " €"),
            (Texte.Annuitaet, r.AnnuitaetEuro.ToString("N0", k) + " €/a"),
            (Texte.Saldo, r.SaldoEuro.ToString("N0", k) + " €/a"),
        })
        {
            builder.OpenElement(3, "tr");
            builder.OpenElement(4, "td");
            builder.AddContent(5, name);
            builder.CloseElement();
            builder.OpenElement(6, "td");
            builder.AddContent(7, wert);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // These switches only change what the chart shows, not the computed values.
        SchalterRendern(builder, 8, Texte.Leistungsreihen, _zeigeLeistungsreihen, w => ZeigeLeistungsreihen = w);
        SchalterRendern(builder, 9, Texte.Schwellenlinie, _zeigeSchwelle, w => ZeigeSchwelle = w);
        SchalterRendern(builder, 10, Texte.Ladezustand, _zeigeLadezustand, w => ZeigeLadezustand = w);

        // Load and grid import share the left axis in kW. The threshold is drawn as a flat dashed
        // series of the load's length.
        var reihen = new List<ChartRenderer.Reihe>();
        if (_zeigeLeistungsreihen)
        {
            reihen.Add(new ChartRenderer.Reihe(Texte.Last, r.LastKw, Farbrolle.BEDARF));
            reihen.Add(new ChartRenderer.Reihe(Texte.Netzbezug, r.NetzbezugKw, Farbrolle.STROM));
        }
        if (_zeigeSchwelle)
            reihen.Add(new ChartRenderer.Reihe(Texte.Zielschwelle, Enumerable.Repeat(r.ZielKw, r.LastKw.Length).ToArray(),
                Farbrolle.UNGEDECKT, Strichart: ChartRenderer.Strichart.Gestrichelt));
        // The state of charge goes on a separate right axis in percent.
        var rechts = _zeigeLadezustand
            ? new List<ChartRenderer.Reihe> { new(Texte.Ladezustand, r.LadezustandProzent, Farbrolle.STROM_SPEICHER) }
            : null;
        // The chart is left out entirely when all three switches are off.
        if (reihen.Count > 0 || rechts != null)
        {
            builder.OpenComponent<DiagrammSvg>(11);
            // The model is told whether the profile has more than 8760 values.
            builder.AddComponentParameter(12, "Modell", ChartRenderer.ZeitreihenLinienModell(Texte.Titel, reihen, "kW",
                r.LastKw.Length > 8760, 0, false, rechts, false, 1));
            // The right-hand unit is set only when the state-of-charge series is shown.
            builder.AddComponentParameter(13, "EinheitRechts", rechts != null ? "%" : "");
            builder.CloseComponent();
        }
    }
}
