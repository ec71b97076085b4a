/*
 * Input side of a Blazor dialog that edits economic settings for each plant and for the whole
 * project. Each plant in Anlagen has an editable state at the same index in _staende, and _aktuell
 * selects one of them; project-wide values live in _vorgaben. Every field edit goes through Setze,
 * which marks the dialog as changed and clears the message and the bar. Suggested rates and hour
 * contingents come from KwkgSatzRechner and KwkgKontingentRechner, using the catalog and
 * Vorschlagsjahr. The overlay edits copies in _uebA and _uebP and writes them back only on accept,
 * and only when they differ.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Dienste;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Seiten.Simulation;
using KiKern;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

public partial class BhkwWirtschaftlichkeitDialog
{
    // ---------- Eingabe ----------
    [Parameter] public int IdStamm { get; set; }

    /// <summary>Ob im Stamm bereits ein Heizkessel angegeben ist; steuert den
    /// Kesselhinweis.</summary>
    [Parameter] public bool HatHeizkessel { get; set; }

    /// <summary>Schluesselbasierter Zugriff auf das Gesetze-Verzeichnis.</summary>
    [Parameter] public Func<string, int, GesetzParameter>? Katalog { get; set; }

    [Parameter] public Func<IReadOnlyList<int>,
                            IReadOnlyList<WirtschaftlichkeitErgebnis>>?
        ErgebnisseLaden { get; set; }

    /// <summary>Schreibt eine Anlage zurueck.</summary>
    [Parameter] public Func<KwkgAnlagenAngabe, bool>? SpeichereAnlage { get; set; }

    /// <summary>Schreibt die projektweiten KWKG-Angaben zurueck.</summary>
    [Parameter] public Func<WirtschaftlichkeitParameter, bool>? SpeichereVorgaben { get; set; }

    /// <summary>Meldet, warum ein Satz nicht gespeichert werden konnte.</summary>
    [Parameter] public Func<string>? Speicherfehler { get; set; }

    /// <summary>Meldet, warum der Projektstand nicht vollstaendig geladen wurde.</summary>
    [Parameter] public Func<string>? Ladefehler { get; set; }

    /// <summary>Werte und Herkunft der Stromsteueranteile.</summary>
    [Parameter] public StromsteueranteilStand? Stromsteueranteil { get; set; }

    /// <summary>Die Anteilsliste zur gewaehlten Unternehmensart.</summary>
    private IReadOnlyList<StromsteueranteilZeile> StAnteilZeilen(string unternehmensart) =>
        StromsteueranteilAnzeige.Zeilen(
            Stromsteueranteil, unternehmensart,
            Parameter.BilanzJahr > 0 ? Parameter.BilanzJahr : 2026,
            Katalog, _t, BhwTexte.Kultur);

    [Parameter] public EventCallback<BhkwWirtschaftlichkeitErgebnis> Geschlossen { get; set; }

    // ---------- Szenario Einspeiseverguetung KWK ----------
    public bool SzenarioOffen => _szenarioGaben != null;

    /// <summary>
    /// True when Szenariopaar.Gepflegt judges the best and worst values set against the base
    /// feed-in value; a missing base value is passed as 0.
    /// </summary>
    public bool EinspeisungKwkSzenarioGepflegt =>
        Szenariopaar.Gepflegt(_vorgaben.EinspeiseverguetungKwkBest,
                              _vorgaben.EinspeiseverguetungKwkWorst,
                              _vorgaben.EinspeiseverguetungKwk ?? 0);

    /// <summary>
    /// Uses the same unit and the same 4 as EinspeisungKwkSzenarioOeffnen passes to
    /// Szenariopaar.Gaben, so the short text matches the sub-dialog.
    /// </summary>
    private string EinspeisungKwkSzenarioKurztext =>
        Szenariopaar.Kurztext(_vorgaben.EinspeiseverguetungKwkBest,
                              _vorgaben.EinspeiseverguetungKwkWorst,
                              _vorgaben.EinspeiseverguetungKwk ?? 0, "€/kWh", 4);

    /// <summary>
    /// Opens the scenario sub-dialog; a non-null _szenarioGaben is what makes SzenarioOffen true.
    /// </summary>
    private void EinspeisungKwkSzenarioOeffnen()
    {
        _szenarioTitel = Szenariopaar.Titel(_t.SzEinspKwk);
        // The base, best and worst feed-in values are handed over so the sub-dialog starts from
        // the current values.
        _szenarioGaben = Szenariopaar.Gaben(_t.SzEinspKwk, _t.SzEinspKwk, "€/kWh",
            _vorgaben.EinspeiseverguetungKwk,
            _vorgaben.EinspeiseverguetungKwkBest,
            _vorgaben.EinspeiseverguetungKwkWorst,
            4, 2d, EinspeisungKwkSzenarioHinweise, false, false);
        _meldung = "";
    }

    /// <summary>
    /// Closes the sub-dialog first in every case, so a cancelled run (null result) also closes it
    /// and leaves best and worst untouched.
    /// </summary>
    private void EinspeisungKwkSzenarioFertig(CaseEingabeErgebnis? ergebnis)
    {
        _szenarioGaben = null;
        if (ergebnis is null) return;
        _vorgaben.EinspeiseverguetungKwkBest = Szenariopaar.Wert(ergebnis.BestCase);
        _vorgaben.EinspeiseverguetungKwkWorst = Szenariopaar.Wert(ergebnis.WorstCase);
        // Sets the flag directly instead of calling Setze, so _meldung and the bar are not cleared
        // here.
        _geaendert = true;
    }

    // ---------- Zustand ----------
    public BhkwWirtschaftlichkeitTexte Texte => _t;

    public bool Gespeichert => _gespeichert;

    public bool Geaendert => _geaendert;

    /// <summary>
    /// Null when no plant exists (_aktuell is -1) or the index is out of range.
    /// </summary>
    public KwkgAnlagenAngabe? Aktuelle =>
        _aktuell < 0 || _aktuell >= Anlagen.Count ? null : Anlagen[_aktuell];

    /// <summary>
    /// Same index as Aktuelle, into _staende, which OnInitialized fills in the same order as
    /// Anlagen.
    /// </summary>
    public BhkwAnlagenstand? AktuellerStand =>
        _aktuell < 0 || _aktuell >= _staende.Count ? null : _staende[_aktuell];

    public BhkwVorgabenstand Vorgabenstand => _vorgaben;

    /// <summary>
    /// Looks the plant up by its position in Anlagen. If it is not found, a fresh default state is
    /// returned that is not stored, so writes to it are lost.
    /// </summary>
    private BhkwAnlagenstand Stand(KwkgAnlagenAngabe anlage)
    {
        int index = Anlagen.IndexOf(anlage);
        if (index < 0 || index >= _staende.Count) return new BhkwAnlagenstand();
        return _staende[index];
    }

    /// <summary>
    /// Only type 11 counts as maintainable.
    /// </summary>
    public static bool AnteilPflegbar(int idType) => idType == 11;

    public static bool AnteilHinweis(int idType) => idType == 10;

    /// <summary>
    /// Because the constant 11 is passed, this is true exactly when a plant is selected.
    /// </summary>
    public bool AnteilSichtbar => Aktuelle is not null && AnteilPflegbar(11);

    /// <summary>
    /// Because the constant 10 is passed, this equals HatHeizkessel.
    /// </summary>
    public bool Kesselhinweis => HatHeizkessel && AnteilHinweis(10);

    /// <summary>
    /// The em dash and the master name are appended only when StammName is not empty.
    /// </summary>
    private string Kopftitel =>
        _t.Titel + (string.IsNullOrEmpty(StammName) ? "" : " — " + StammName);

    /// <summary>
    /// Sets up the AI mask registration, the choice lists and the per-plant states; the rest of the
    /// dialog relies on this having run.
    /// </summary>
    protected override void OnInitialized()
    {
        _kiMaske = KiMaskenanmeldung.Fuer<BhkwWirtschaftlichkeitKiSicht>(
            "Form_BhkwWirtschaftlichkeit",
            () => KiSicht(),
            KiHaken(),
            Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
        // Plant-level lists (suffix A) and project lists (suffix P) for energy tax and splitting
        // come from the same factories with opposite flags.
        _artA = BhkwWahlen.Anlagenart(false);
        _fallA = BhkwWahlen.Eigenfall(false);
        _esA = BhkwWahlen.Energiesteuer(true);
        _aufA = BhkwWahlen.Aufteilung(true);
        _esP = BhkwWahlen.Energiesteuer(false);
        _aufP = BhkwWahlen.Aufteilung(false);
        _uaP = BhkwWahlen.Unternehmensart();
        _modus = BhkwWahlen.Befreiungsmodus();
        // Builds three lists that run parallel to Anlagen: index i in each one belongs to
        // Anlagen[i].
        foreach (KwkgAnlagenAngabe anlage in Anlagen)
        {
            _staende.Add(BhkwAnlagenstand.Aus(anlage));
            _anlageGeschrieben.Add(false);
            _anlageFehlversuch.Add(false);
        }
        _vorgaben = BhkwVorgabenstand.Aus(Parameter);
        // Selects the first plant, or -1 when there are none, which makes Aktuelle null.
        _aktuell = Anlagen.Count > 0 ? 0 : -1;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set only once, on the first render, guarded by _ersterAufbau.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // The true argument asks the browser not to scroll while focusing.
        await _wurzel.FocusAsync(true);
    }

    // ---------- Anlagenwahl ----------
    private bool Gewaehlt(KwkgAnlagenAngabe anlage) => ReferenceEquals(anlage, Aktuelle);

    /// <summary>
    /// The selected plant button also gets the primary class.
    /// </summary>
    private string Wahlklasse(KwkgAnlagenAngabe anlage) =>
        Gewaehlt(anlage)
            ? "epos-knopf epos-anlagenwahl epos-knopf--primaer"
            : "epos-knopf epos-anlagenwahl";

    /// <summary>
    /// If the plant is not in Anlagen, IndexOf gives -1, so the selection becomes empty.
    /// </summary>
    private void Waehle(KwkgAnlagenAngabe anlage)
    {
        _aktuell = Anlagen.IndexOf(anlage);
        _meldung = "";
    }

    /// <summary>
    /// Central path for edits. The change runs first, so if it throws, the dialog is not marked
    /// changed and the message stays.
    /// </summary>
    private void Setze(Action aenderung)
    {
        aenderung();
        _geaendert = true;
        _meldung = "";
        _leiste?.Leeren();
    }

    // ---------- Eingaben je Anlage ----------
    private void StichtagA(DateOnly? d) => Setze(() => AktuellerStand.Stichtag = Zeit(d));

    /// <summary>
    /// Zeit turns the picked date into midnight; an empty picker stores null.
    /// </summary>
    private void IbnA(DateOnly? d) => Setze(() => AktuellerStand.Inbetriebnahme = Zeit(d));

    /// <summary>
    /// WertZu maps the picked entry number to the stored value string.
    /// </summary>
    private void ArtA(int? n) => Setze(() => AktuellerStand.Anlagenart = BhkwWahlen.WertZu(_artA, n));

    private void FallA(int? n) => Setze(() => AktuellerStand.Eigenfall = BhkwWahlen.WertZu(_fallA, n));

    /// <summary>
    /// Through Positiv, zero or a negative entry is stored as null, meaning not set.
    /// </summary>
    private void SatzEinspA(double? w) => Setze(() => AktuellerStand.SatzEinspCt = Positiv(w));

    private void SatzEigenA(double? w) => Setze(() => AktuellerStand.SatzEigenCt = Positiv(w));

    private void KontingentA(double? w) => Setze(() => AktuellerStand.VbhKontingent = Positiv(w));

    private void DeckelA(double? w) => Setze(() => AktuellerStand.VbhDeckel = Positiv(w));

    private void KostenanteilA(double? w) => Setze(() => AktuellerStand.Kostenanteil = Positiv(w));

    private void EnergiesteuerA(int? n) => Setze(() => AktuellerStand.EnergiesteuerWahl = BhkwWahlen.WertZu(_esA, n));

    private void AufteilungA(int? n) => Setze(() => AktuellerStand.AufteilungMethode = BhkwWahlen.WertZu(_aufA, n));

    /// <summary>
    /// Unlike the Positiv fields, an empty entry is stored as 0, and zero or negative values are
    /// kept.
    /// </summary>
    private void HilfsAnteilA(double? w) => Setze(() => AktuellerStand.HilfsenergieAnteil = w ?? 0);

    // ---------- Eingaben je Projekt ----------
    private void EinspeisungKwkP(double? w) => Setze(() => _vorgaben.EinspeiseverguetungKwk = Positiv(w));

    /// <summary>
    /// An empty entry becomes 0; negative values are allowed here.
    /// </summary>
    private void AbschlagP(double? w) => Setze(() => _vorgaben.KwkgAbschlagNegativ = w ?? 0);

    private void PauschalP(bool b) => Setze(() => _vorgaben.KwkgPauschalmodus = b);

    private void StichtagP(DateOnly? d) => Setze(() => _vorgaben.KwkgStichtag = Zeit(d));

    private void IbnP(DateOnly? d) => Setze(() => _vorgaben.KwkgInbetriebnahme = Zeit(d));

    /// <summary>
    /// At project level an empty choice falls back to a fixed default key instead of an empty
    /// string.
    /// </summary>
    private void EnergiesteuerP(int? n) =>
        Setze(() => _vorgaben.EnergiesteuerWahl = WertMitVorgabe(_esP, n, "KEINE"));

    private void AufteilungP(int? n) =>
        Setze(() => _vorgaben.AufteilungMethode = WertMitVorgabe(_aufP, n, "VOLLER_BRENNSTOFF"));

    private void UnternehmensartP(int? n) =>
        Setze(() => _vorgaben.Unternehmensart = WertMitVorgabe(_uaP, n, "KEIN_PROD_GEWERBE"));

    private void RaeumlichP(bool b) => Setze(() => _vorgaben.RaeumlicherZusammenhang = b);

    private void HocheffizienzP(bool b) => Setze(() => _vorgaben.HocheffizienzNachweis = b);

    private void BefreiungsmodusP(int? n) =>
        Setze(() => _vorgaben.StromsteuerBefreiungModus = WertMitVorgabe(_modus, n, "AUSWEIS"));

    private void NutzungsgradP(double? w) => Setze(() => _vorgaben.Jahresnutzungsgrad = Positiv(w));

    /// <summary>
    /// Example: if WertZu returns "" for n = null, the result is vorgabe; otherwise the picked
    /// value is returned.
    /// </summary>
    private static string WertMitVorgabe(IReadOnlyList<Steuerwahl> liste, int? n, string vorgabe)
    {
        string wert = BhkwWahlen.WertZu(liste, n);
        return string.IsNullOrEmpty(wert) ? vorgabe : wert;
    }

    /// <summary>
    /// Drops the time part; this is the inverse of Zeit.
    /// </summary>
    private static DateOnly? Tag(DateTime? d) =>
        d.HasValue ? DateOnly.FromDateTime(d.Value) : null;

    /// <summary>
    /// Example: 2025-03-01 becomes 2025-03-01 00:00.
    /// </summary>
    private static DateTime? Zeit(DateOnly? d) =>
        d.HasValue ? d.Value.ToDateTime(TimeOnly.MinValue) : null;

    /// <summary>
    /// Example: null → null, 0 → null, -2 → null, 3.5 → 3.5.
    /// </summary>
    private static double? Positiv(double? w) =>
        w.HasValue && w.Value > 0d ? w : null;

    // ---------- Herleitung der Saetze ----------
    private string GrundlageEinsp()
    {
        // Empty text when no plant is selected.
        KwkgAnlagenAngabe? anlage = Aktuelle;
        if (anlage is null) return "";
        KwkgSatzVorschlag vorschlag = Vorschlag(anlage);
        string grundlage = string.Format(_t.HerleitungEinsp,
            KwkgSatzHerkunft.Satz(vorschlag.SatzEinspeisungCt, BhwTexte.Kultur),
            vorschlag.HerleitungEinspeisung);
        // Compares the entered rate (0 if none) with the suggestion, so a note is added when they
        // differ.
        return MitHerkunft(grundlage, AktuellerStand?.SatzEinspCt ?? 0, vorschlag.SatzEinspeisungCt);
    }

    private string GrundlageEigen()
    {
        KwkgAnlagenAngabe? anlage = Aktuelle;
        if (anlage is null) return "";
        KwkgSatzVorschlag vorschlag = Vorschlag(anlage);
        string grundlage = string.Format(_t.HerleitungEigen,
            KwkgSatzHerkunft.Satz(vorschlag.SatzEigenCt, BhwTexte.Kultur),
            vorschlag.HerleitungEigen);
        return MitHerkunft(grundlage, AktuellerStand?.SatzEigenCt ?? 0, vorschlag.SatzEigenCt);
    }

    /// <summary>
    /// Appends " · " and the note only when KwkgSatzHerkunft.Vermerk returns text.
    /// </summary>
    private static string MitHerkunft(string grundlage, double angesetztCt, double vorschlagCt)
    {
        string vermerk = KwkgSatzHerkunft.Vermerk(angesetztCt, vorschlagCt, BhwTexte.Kultur);
        return vermerk.Length != 0 ? grundlage + " · " + vermerk : grundlage;
    }

    private string GrundlageKontingent()
    {
        // The hours are formatted as N0 in the dialog culture.
        if (AktuellerStand == null) return "";
        KwkgKontingentVorschlag vorschlag = Kontingentvorschlag();
        return string.Format(_t.HerleitungKontingent,
            vorschlag.KontingentH.ToString("N0", BhwTexte.Kultur),
            vorschlag.Herleitung);
    }

    /// <summary>
    /// A feed-in suggestion needs an electrical power above 0.
    /// </summary>
    private bool VorschlagEinspErlaubt => Aktuelle is not null && Aktuelle.PelKW > 0d;

    /// <summary>
    /// The own-use suggestion also needs an own-use case that is set and is not "KEINER".
    /// </summary>
    private bool VorschlagEigenErlaubt =>
        VorschlagEinspErlaubt
        && AktuellerStand != null
        && !string.IsNullOrEmpty(AktuellerStand.Eigenfall)
        && !string.Equals(AktuellerStand.Eigenfall, "KEINER", StringComparison.Ordinal);

    /// <summary>
    /// If power is present, the own-use suggestion can only be blocked by a missing case; otherwise
    /// missing power is the reason.
    /// </summary>
    private string SperrgrundEigen =>
        VorschlagEinspErlaubt ? _t.SperrOhneEigenfall : _t.SperrOhnePel;

    /// <summary>
    /// Needs a plant type and a complete contingent derivation.
    /// </summary>
    private bool VorschlagKontingentErlaubt =>
        AktuellerStand != null
        && !string.IsNullOrEmpty(AktuellerStand.Anlagenart)
        && !Kontingentvorschlag().Unvollstaendig;

    /// <summary>
    /// The state is captured before Setze, so the lambda writes to the plant that was selected when
    /// the suggestion was taken.
    /// </summary>
    private void VorschlagEinspUebernehmen()
    {
        KwkgAnlagenAngabe? anlage = Aktuelle;
        BhkwAnlagenstand? st = AktuellerStand;
        if (anlage is null || st == null || !VorschlagEinspErlaubt) return;
        KwkgSatzVorschlag v = Vorschlag(anlage);
        // A suggestion of 0 is stored as null through Positiv.
        Setze(() => st.SatzEinspCt = Positiv(v.SatzEinspeisungCt));
    }

    private void VorschlagEigenUebernehmen()
    {
        KwkgAnlagenAngabe? anlage = Aktuelle;
        BhkwAnlagenstand? st = AktuellerStand;
        if (anlage is null || st == null || !VorschlagEigenErlaubt) return;
        KwkgSatzVorschlag v = Vorschlag(anlage);
        Setze(() => st.SatzEigenCt = Positiv(v.SatzEigenCt));
    }

    private void VorschlagKontingentUebernehmen()
    {
        BhkwAnlagenstand? st = AktuellerStand;
        if (st == null || !VorschlagKontingentErlaubt) return;
        KwkgKontingentVorschlag v = Kontingentvorschlag();
        Setze(() => st.VbhKontingent = Positiv(v.KontingentH));
    }

    private KwkgKontingentVorschlag Kontingentvorschlag()
    {
        BhkwAnlagenstand? st = AktuellerStand;
        // Without a selected plant, the result is marked incomplete, which blocks taking it.
        if (st == null) return new KwkgKontingentVorschlag { Unvollstaendig = true };
        return Kontingentvorschlag(st);
    }

    /// <summary>
    /// A missing cost share is passed as 0.
    /// </summary>
    private KwkgKontingentVorschlag Kontingentvorschlag(BhkwAnlagenstand st) =>
        KwkgKontingentRechner.Ableiten(st.Anlagenart, st.Kostenanteil ?? 0,
            Vorschlagsjahr(), Katalog, BhwTexte.Kultur);

    /// <summary>
    /// Uses the stored state for the plant, or a default state if none is found.
    /// </summary>
    private KwkgSatzVorschlag Vorschlag(KwkgAnlagenAngabe anlage) =>
        Vorschlag(anlage, Stand(anlage));

    private KwkgSatzVorschlag Vorschlag(KwkgAnlagenAngabe anlage, BhkwAnlagenstand stand) =>
        KwkgSatzRechner.Vorschlag(anlage.PelKW, Vorschlagsjahr(),
            stand.Anlagenart, stand.Eigenfall, Katalog, BhwTexte.Kultur);

    /// <summary>
    /// Year order: the plant's commissioning year, then the project's, then the next calendar year.
    /// Example: neither set in 2025 gives 2026.
    /// </summary>
    private int Vorschlagsjahr()
    {
        DateTime? inbetriebnahme = AktuellerStand?.Inbetriebnahme;
        if (inbetriebnahme.HasValue) return inbetriebnahme.Value.Year;
        if (!_vorgaben.KwkgInbetriebnahme.HasValue) return DateTime.Now.Year + 1;
        return _vorgaben.KwkgInbetriebnahme.Value.Year;
    }

    // ---------- Warnungen ----------
    private IReadOnlyList<string> Anlagenwarnungen()
    {
        // Unlike Vorschlagsjahr, this falls back to the current year, not the next one.
        int jahr = _vorgaben.KwkgInbetriebnahme.HasValue
            ? _vorgaben.KwkgInbetriebnahme.Value.Year
            : DateTime.Now.Year;
        // Each limit is read from the catalog for that year, with the matching Rueckfall value
        // passed as third argument.
        double grenzeAusschreibung = Katalogwert("KWKG_AUSSCHREIBUNG_GRENZE_KW", jahr, GrenzeAusschreibungRueckfall);
        double grenzeStromsteuer = Katalogwert("STROMST_GRENZE_BEFREIUNG_9_1_3_KW", jahr, GrenzeStromsteuerRueckfall);
        var ausschreibung = new List<string>();
        var stromsteuer = new List<string>();
        var heizoel = new List<string>();
        foreach (KwkgAnlagenAngabe anlage in Anlagen)
        {
            // The comparison is strict, so a plant exactly at a limit gets no warning.
            if (anlage.PelKW > grenzeAusschreibung) ausschreibung.Add(anlage.Bezeichner);
            if (anlage.PelKW > grenzeStromsteuer) stromsteuer.Add(anlage.Bezeichner);
            DateTime? inbetriebnahme = Stand(anlage).Inbetriebnahme;
            // Example: heating oil with no plant date and a project year of 2025 gives anlagenjahr
            // 2025, so the plant is listed.
            int anlagenjahr = inbetriebnahme.HasValue ? inbetriebnahme.Value.Year : jahr;
            if (anlage.Heizoel && anlagenjahr >= 2025) heizoel.Add(anlage.Bezeichner);
        }
        var warnungen = new List<string>();
        var kultur = BhwTexte.Kultur;
        // Each group yields one warning, in the order tender, electricity tax, heating oil, and
        // only if it lists a plant.
        if (ausschreibung.Count > 0)
            warnungen.Add(string.Format(_t.WAusschreibung,
                string.Join(", ", ausschreibung), grenzeAusschreibung.ToString("N0", kultur)));
        if (stromsteuer.Count > 0)
            warnungen.Add(string.Format(_t.WStromsteuer,
                string.Join(", ", stromsteuer), grenzeStromsteuer.ToString("N0", kultur)));
        if (heizoel.Count > 0)
            warnungen.Add(string.Format(_t.WHeizoel, string.Join(", ", heizoel)));
        return warnungen;
    }

    // ---------- Ueberlagerung ----------
    public bool UeberlagerungOffen => _uebOffen;

    private string UebTitel => string.Format(_t.UebTitel, Aktuelle?.Bezeichner ?? "");

    /// <summary>
    /// Works on copies, so cancelling discards every overlay edit.
    /// </summary>
    private void UebOeffnen()
    {
        BhkwAnlagenstand? stand = AktuellerStand;
        KwkgAnlagenAngabe? anlage = Aktuelle;
        if (stand == null || anlage is null) return;
        _uebA = stand.Kopie();
        _uebP = _vorgaben.Kopie();
        KwkgSatzVorschlag vorschlag = Vorschlag(anlage, _uebA);
        // A rate that matches its suggestion opens as null, which means follow the suggestion.
        _uebEinsp = SatzBeimOeffnen(stand.SatzEinspCt, vorschlag.SatzEinspeisungCt);
        _uebEigen = SatzBeimOeffnen(stand.SatzEigenCt, vorschlag.SatzEigenCt);
        _uebKontingent = Positiv(stand.VbhKontingent);
        _uebDeckel = Positiv(stand.VbhDeckel);
        // Plant-level mode opens enabled when the plant already has its own tax or splitting
        // choice.
        _uebNurAnlage = !string.IsNullOrEmpty(stand.EnergiesteuerWahl)
                        || !string.IsNullOrEmpty(stand.AufteilungMethode);
        _uebOffen = true;
        _meldung = "";
    }

    /// <summary>
    /// Returns null when suggestions are allowed and KwkgSatzHerkunft.Abweichend finds no
    /// difference; otherwise it keeps the entered value, 0 if none.
    /// </summary>
    private double? SatzBeimOeffnen(double? formular, double vorschlag)
    {
        double satz = formular ?? 0;
        if (SatzVorschlagErlaubt && !KwkgSatzHerkunft.Abweichend(satz, vorschlag)) return null;
        return satz;
    }

    /// <summary>
    /// Inverse of SatzBeimOeffnen: an own value wins (non-positive becomes null); otherwise the
    /// positive suggestion is used, if suggestions are allowed.
    /// </summary>
    private double? SatzZumFormular(double? eigen, double vorschlag)
    {
        if (eigen.HasValue) return Positiv(eigen);
        if (!SatzVorschlagErlaubt) return null;
        return Positiv(vorschlag);
    }

    /// <summary>
    /// Closes the overlay and drops both copies.
    /// </summary>
    private void UebAbbrechen()
    {
        _uebOffen = false;
        _uebA = null;
        _uebP = null;
    }

    /// <summary>
    /// Writes the overlay back. The overlay is always closed at the end, even when a guard fails.
    /// </summary>
    private void UebUebernehmen()
    {
        BhkwAnlagenstand? stand = AktuellerStand;
        KwkgAnlagenAngabe? anlage = Aktuelle;
        if (stand != null && anlage is not null && _uebA != null && _uebP != null)
        {
            // A fresh copy keeps _uebA from being stored in _staende.
            BhkwAnlagenstand neuA = _uebA.Kopie();
            // The suggestion is computed from the new type and case, so rates left on follow the
            // suggestion use the new choices.
            KwkgSatzVorschlag vorschlag = Vorschlag(anlage, neuA);
            neuA.SatzEinspCt = SatzZumFormular(_uebEinsp, vorschlag.SatzEinspeisungCt);
            neuA.SatzEigenCt = SatzZumFormular(_uebEigen, vorschlag.SatzEigenCt);
            neuA.VbhKontingent = Positiv(_uebKontingent);
            neuA.VbhDeckel = Positiv(_uebDeckel);
            neuA.Stromkennzahl = Positiv(neuA.Stromkennzahl);
            // Without plant-level mode, the plant's own tax and splitting choices are cleared to
            // empty.
            if (!_uebNurAnlage)
            {
                neuA.EnergiesteuerWahl = "";
                neuA.AufteilungMethode = "";
            }
            BhkwVorgabenstand neuP = _uebP.Kopie();
            bool anlageAnders = UebAnders(stand, neuA);
            bool projektAnders = UebAnders(_vorgaben, neuP);
            // The index is captured so the lambda writes to the plant that was open.
            int index = _aktuell;
            // Setze runs only on a real difference, so accepting an unchanged overlay does not
            // mark the dialog changed.
            if (anlageAnders || projektAnders)
            {
                Setze(() =>
                {
                    if (anlageAnders) _staende[index] = neuA;
                    if (projektAnders) _vorgaben = neuP;
                });
            }
        }
        UebAbbrechen();
    }

    /// <summary>
    /// Only these fields count; a difference only in dates, cost share or auxiliary share does not
    /// write the plant back.
    /// </summary>
    private static bool UebAnders(BhkwAnlagenstand x, BhkwAnlagenstand y) =>
        x.Anlagenart != y.Anlagenart
        || x.Eigenfall != y.Eigenfall
        || x.Abwaermeabfuhr != y.Abwaermeabfuhr
        || x.Stromkennzahl != y.Stromkennzahl
        || x.SatzEinspCt != y.SatzEinspCt
        || x.SatzEigenCt != y.SatzEigenCt
        || x.VbhKontingent != y.VbhKontingent
        || x.VbhDeckel != y.VbhDeckel
        || x.EnergiesteuerWahl != y.EnergiesteuerWahl
        || x.AufteilungMethode != y.AufteilungMethode;

    /// <summary>
    /// The project check ignores feed-in values, dates and efficiency, which the overlay does not
    /// compare.
    /// </summary>
    private static bool UebAnders(BhkwVorgabenstand x, BhkwVorgabenstand y) =>
        x.EnergiesteuerWahl != y.EnergiesteuerWahl
        || x.AufteilungMethode != y.AufteilungMethode
        || x.Unternehmensart != y.Unternehmensart
        || x.HocheffizienzNachweis != y.HocheffizienzNachweis
        || x.RaeumlicherZusammenhang != y.RaeumlicherZusammenhang
        || x.StromsteuerBefreiungModus != y.StromsteuerBefreiungModus;

    /// <summary>
    /// Entries with an empty Wert are left out of the type list.
    /// </summary>
    private IReadOnlyList<(int, string)> ArtEintraege() =>
        BhkwWahlen.Eintraege(_artA.Where(w => w.Wert.Length > 0).ToList());

    /// <summary>
    /// Null when no overlay is open or the copy has no type.
    /// </summary>
    private int? ArtAuswahl()
    {
        if (_uebA != null && !string.IsNullOrEmpty(_uebA.Anlagenart))
            return BhkwWahlen.NummerZu(_artA, _uebA.Anlagenart);
        return null;
    }

    /// <summary>
    /// Writes only to the overlay copy; the stored state changes only on accept.
    /// </summary>
    private void UebArt(int? n)
    {
        if (_uebA != null) _uebA.Anlagenart = BhkwWahlen.WertZu(_artA, n);
    }

    /// <summary>
    /// For each type option, keyed by its number, shows either the contingent hours or the reason
    /// the derivation is incomplete, using the copy's cost share.
    /// </summary>
    private IReadOnlyDictionary<int, string> ArtWirkungen()
    {
        var wirkungen = new Dictionary<int, string>();
        if (_uebA == null) return wirkungen;
        foreach (Steuerwahl wahl in _artA)
        {
            if (wahl.Wert.Length == 0) continue;
            KwkgKontingentVorschlag kontingent = KwkgKontingentRechner.Ableiten(
                wahl.Wert, _uebA.Kostenanteil ?? 0, Vorschlagsjahr(), Katalog, BhwTexte.Kultur);
            wirkungen[wahl.Nummer] = string.Format(_t.UebWirkung,
                kontingent.Unvollstaendig
                    ? kontingent.Herleitung
                    : string.Format(_t.UebVbh, kontingent.KontingentH.ToString("N0", BhwTexte.Kultur)));
        }
        return wirkungen;
    }

    private int? EigenfallAuswahl()
    {
        if (_uebA != null && !string.IsNullOrEmpty(_uebA.Eigenfall))
            return BhkwWahlen.NummerZu(_fallA, _uebA.Eigenfall);
        return null;
    }

    private void UebEigenfall(int? n)
    {
        if (_uebA != null) _uebA.Eigenfall = BhkwWahlen.WertZu(_fallA, n);
    }

    /// <summary>
    /// For each own-use case, the rate is shown if it is positive, if the case is "KEINER", or if
    /// there is no derivation text; otherwise the derivation explains the missing rate.
    /// </summary>
    private IReadOnlyDictionary<int, string> EigenfallWirkungen()
    {
        var wirkungen = new Dictionary<int, string>();
        KwkgAnlagenAngabe? anlage = Aktuelle;
        if (_uebA == null || anlage is null) return wirkungen;
        foreach (Steuerwahl wahl in _fallA)
        {
            KwkgSatzVorschlag vorschlag = KwkgSatzRechner.Vorschlag(
                anlage.PelKW, Vorschlagsjahr(), _uebA.Anlagenart, wahl.Wert, Katalog, BhwTexte.Kultur);
            bool keiner = string.Equals(wahl.Wert, "KEINER", StringComparison.Ordinal);
            string text = vorschlag.SatzEigenCt > 0d || keiner || string.IsNullOrEmpty(vorschlag.HerleitungEigen)
                ? string.Format(_t.UebCtKwh, KwkgSatzHerkunft.Satz(vorschlag.SatzEigenCt, BhwTexte.Kultur))
                : vorschlag.HerleitungEigen;
            wirkungen[wahl.Nummer] = string.Format(_t.UebWirkung, text);
        }
        return wirkungen;
    }

    /// <summary>
    /// Only entry number 1 sets heat dissipation; any other number, or null, clears it.
    /// </summary>
    private void UebFall(int? n)
    {
        if (_uebA != null) _uebA.Abwaermeabfuhr = n == 1;
    }
}
