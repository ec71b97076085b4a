/*
 * Holds the editable state of the CHP mask apart from the objects it comes from. BhkwAnlagenstand
 * mirrors one plant's KwkgAnlagenAngabe, and BhkwVorgabenstand mirrors the project-wide
 * WirtschaftlichkeitParameter. Each is built with Aus, duplicated with Kopie, compared with
 * Gleicht and written back with Anwenden. Aus and Gleicht apply the same null replacement, so a
 * source holding null equals a state holding the empty string or the default code.
 * BhkwWirtschaftlichkeitKiSicht exposes both states as flat properties for the AI, fetching them
 * through host delegates on every access and normalising values on the way in.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Der in der BHKW-Maske gehaltene Stand einer Anlage: die bearbeitbaren KWKG- und
/// Energiesteuerangaben, getrennt von der <see cref="KwkgAnlagenAngabe"/> der aufrufenden Maske,
/// bis das Schreiben sie mit <see cref="Anwenden"/> überträgt.
/// </summary>
public sealed class BhkwAnlagenstand
{
    public DateTime? Stichtag { get; set; }
    public DateTime? Inbetriebnahme { get; set; }
    /// <summary>
    /// Aus turns a null from the plant into "", and Gleicht reads the plant's null as "" too, so
    /// both spellings count as equal.
    /// </summary>
    public string Anlagenart { get; set; } = "";
    public string Eigenfall { get; set; } = "";
    /// <summary>
    /// Null means no own rate is set; the AI setters never store zero or a negative value here,
    /// they store null instead.
    /// </summary>
    public double? SatzEinspCt { get; set; }
    public double? SatzEigenCt { get; set; }
    public double? VbhKontingent { get; set; }
    public double? VbhDeckel { get; set; }
    public double? Kostenanteil { get; set; }
    /// <summary>Leer: wie im Projekt vorgegeben.</summary>
    public string EnergiesteuerWahl { get; set; } = "";
    /// <summary>Leer: wie im Projekt vorgegeben.</summary>
    public string AufteilungMethode { get; set; } = "";
    /// <summary>
    /// A plain double with no "not entered" state, copied and compared as is; the AI view does not
    /// expose it.
    /// </summary>
    public double HilfsenergieAnteil { get; set; }
    public bool Abwaermeabfuhr { get; set; }
    public double? Stromkennzahl { get; set; }

    /// <summary>Der Stand aus den Angaben einer Anlage.</summary>
    public static BhkwAnlagenstand Aus(KwkgAnlagenAngabe a) => new()
    {
        Stichtag = a.Stichtag,
        Inbetriebnahme = a.Inbetriebnahme,
        Anlagenart = a.Anlagenart ?? "",
        Eigenfall = a.Eigenfall ?? "",
        SatzEinspCt = a.SatzEinspCt,
        SatzEigenCt = a.SatzEigenCt,
        VbhKontingent = a.VbhKontingent,
        VbhDeckel = a.VbhDeckel,
        Kostenanteil = a.Kostenanteil,
        EnergiesteuerWahl = a.EnergiesteuerWahl ?? "",
        AufteilungMethode = a.AufteilungMethode ?? "",
        HilfsenergieAnteil = a.HilfsenergieAnteil,
        Abwaermeabfuhr = a.Abwaermeabfuhr,
        Stromkennzahl = a.Stromkennzahl,
    };

    /// <summary>
    /// A shallow copy is enough because every property is a value type or an immutable string, so
    /// editing the copy leaves the original unchanged.
    /// </summary>
    public BhkwAnlagenstand Kopie() => (BhkwAnlagenstand)MemberwiseClone();

    /// <summary>Stimmt der Stand mit den Angaben der Anlage überein (leer und null gelten gleich)?</summary>
    public bool Gleicht(KwkgAnlagenAngabe a) =>
        Stichtag == a.Stichtag
        && Inbetriebnahme == a.Inbetriebnahme
        && Anlagenart == (a.Anlagenart ?? "")
        && Eigenfall == (a.Eigenfall ?? "")
        && SatzEinspCt == a.SatzEinspCt
        && SatzEigenCt == a.SatzEigenCt
        && VbhKontingent == a.VbhKontingent
        && VbhDeckel == a.VbhDeckel
        && Kostenanteil == a.Kostenanteil
        && EnergiesteuerWahl == (a.EnergiesteuerWahl ?? "")
        && AufteilungMethode == (a.AufteilungMethode ?? "")
        && HilfsenergieAnteil == a.HilfsenergieAnteil
        && Abwaermeabfuhr == a.Abwaermeabfuhr
        && Stromkennzahl == a.Stromkennzahl;

    /// <summary>Überträgt den Stand auf die Anlage.</summary>
    public void Anwenden(KwkgAnlagenAngabe a)
    {
        // Strings are written back as held, so an empty choice reaches the plant as "" rather than
        // null.
        a.Stichtag = Stichtag;
        a.Inbetriebnahme = Inbetriebnahme;
        a.Anlagenart = Anlagenart;
        a.Eigenfall = Eigenfall;
        a.SatzEinspCt = SatzEinspCt;
        a.SatzEigenCt = SatzEigenCt;
        a.VbhKontingent = VbhKontingent;
        a.VbhDeckel = VbhDeckel;
        a.Kostenanteil = Kostenanteil;
        a.EnergiesteuerWahl = EnergiesteuerWahl;
        a.AufteilungMethode = AufteilungMethode;
        a.HilfsenergieAnteil = HilfsenergieAnteil;
        a.Abwaermeabfuhr = Abwaermeabfuhr;
        a.Stromkennzahl = Stromkennzahl;
    }
}

/// <summary>
/// Der in der BHKW-Maske gehaltene Stand der projektweiten Vorgaben (KWKG, Energie- und
/// Stromsteuer), übertragen auf die <see cref="WirtschaftlichkeitParameter"/> mit
/// <see cref="Anwenden"/>; Best- und Worst-Fall der KWK-Einspeisevergütung gehen in die
/// Szenariosätze (<see cref="SzenarioSatz.EinspeiseverguetungKwk"/>).
/// </summary>
public sealed class BhkwVorgabenstand
{
    public double? EinspeiseverguetungKwk { get; set; }
    public double? EinspeiseverguetungKwkBest { get; set; }
    public double? EinspeiseverguetungKwkWorst { get; set; }
    public double KwkgAbschlagNegativ { get; set; }
    public bool KwkgPauschalmodus { get; set; }
    public DateTime? KwkgStichtag { get; set; }
    public DateTime? KwkgInbetriebnahme { get; set; }
    /// <summary>
    /// The project level falls back to a fixed code instead of "": Aus, Gleicht and the AI setters
    /// all use "KEINE" here, so a parameter set with null equals a state holding "KEINE".
    /// </summary>
    public string EnergiesteuerWahl { get; set; } = "KEINE";
    /// <summary>
    /// Same rule as EnergiesteuerWahl, with "VOLLER_BRENNSTOFF" as the default code.
    /// </summary>
    public string AufteilungMethode { get; set; } = "VOLLER_BRENNSTOFF";
    public string Unternehmensart { get; set; } = "KEIN_PROD_GEWERBE";
    public bool RaeumlicherZusammenhang { get; set; }
    public bool HocheffizienzNachweis { get; set; }
    public string StromsteuerBefreiungModus { get; set; } = "AUSWEIS";
    public double? Jahresnutzungsgrad { get; set; }

    /// <summary>
    /// A missing best or worst scenario set yields a null rate through the null-conditional read.
    /// </summary>
    public static BhkwVorgabenstand Aus(WirtschaftlichkeitParameter p) => new()
    {
        EinspeiseverguetungKwk = p.EinspeiseverguetungKWK,
        EinspeiseverguetungKwkBest = p.SatzBest?.EinspeiseverguetungKwk,
        EinspeiseverguetungKwkWorst = p.SatzWorst?.EinspeiseverguetungKwk,
        KwkgAbschlagNegativ = p.KwkgAbschlagNegativ,
        KwkgPauschalmodus = p.KwkgPauschalmodus,
        KwkgStichtag = p.KwkgStichtag,
        KwkgInbetriebnahme = p.KwkgInbetriebnahme,
        EnergiesteuerWahl = p.EnergiesteuerWahl ?? "KEINE",
        AufteilungMethode = p.AufteilungMethode ?? "VOLLER_BRENNSTOFF",
        Unternehmensart = p.Unternehmensart ?? "KEIN_PROD_GEWERBE",
        RaeumlicherZusammenhang = p.RaeumlicherZusammenhang,
        HocheffizienzNachweis = p.HocheffizienzNachweis,
        StromsteuerBefreiungModus = p.StromsteuerBefreiungModus ?? "AUSWEIS",
        Jahresnutzungsgrad = p.Jahresnutzungsgrad,
    };

    public BhkwVorgabenstand Kopie() => (BhkwVorgabenstand)MemberwiseClone();

    /// <summary>Stimmen die Vorgaben mit dem Parametersatz überein?</summary>
    public bool Gleicht(WirtschaftlichkeitParameter p) =>
        EinspeiseverguetungKwk == p.EinspeiseverguetungKWK
        && EinspeiseverguetungKwkBest == p.SatzBest?.EinspeiseverguetungKwk
        && EinspeiseverguetungKwkWorst == p.SatzWorst?.EinspeiseverguetungKwk
        && KwkgAbschlagNegativ == p.KwkgAbschlagNegativ
        && KwkgPauschalmodus == p.KwkgPauschalmodus
        && KwkgStichtag == p.KwkgStichtag
        && KwkgInbetriebnahme == p.KwkgInbetriebnahme
        && EnergiesteuerWahl == (p.EnergiesteuerWahl ?? "KEINE")
        && AufteilungMethode == (p.AufteilungMethode ?? "VOLLER_BRENNSTOFF")
        && Unternehmensart == (p.Unternehmensart ?? "KEIN_PROD_GEWERBE")
        && RaeumlicherZusammenhang == p.RaeumlicherZusammenhang
        && HocheffizienzNachweis == p.HocheffizienzNachweis
        && StromsteuerBefreiungModus == (p.StromsteuerBefreiungModus ?? "AUSWEIS")
        && Jahresnutzungsgrad == p.Jahresnutzungsgrad;

    /// <summary>
    /// A missing best or worst set is first created with SzenarioSatz.Vorgabe for its scenario and
    /// then given the held rate, so both sets exist afterwards even when that rate is null. Gleicht
    /// treats a missing set and a set without a rate alike, so this creation does not turn a match
    /// into a mismatch.
    /// </summary>
    public void Anwenden(WirtschaftlichkeitParameter p)
    {
        p.EinspeiseverguetungKWK = EinspeiseverguetungKwk;
        (p.SatzBest ??= SzenarioSatz.Vorgabe(WirtschaftlichkeitSzenario.BEST)).EinspeiseverguetungKwk = EinspeiseverguetungKwkBest;
        (p.SatzWorst ??= SzenarioSatz.Vorgabe(WirtschaftlichkeitSzenario.WORST)).EinspeiseverguetungKwk = EinspeiseverguetungKwkWorst;
        p.KwkgAbschlagNegativ = KwkgAbschlagNegativ;
        p.KwkgPauschalmodus = KwkgPauschalmodus;
        p.KwkgStichtag = KwkgStichtag;
        p.KwkgInbetriebnahme = KwkgInbetriebnahme;
        p.EnergiesteuerWahl = EnergiesteuerWahl;
        p.AufteilungMethode = AufteilungMethode;
        p.Unternehmensart = Unternehmensart;
        p.RaeumlicherZusammenhang = RaeumlicherZusammenhang;
        p.HocheffizienzNachweis = HocheffizienzNachweis;
        p.StromsteuerBefreiungModus = StromsteuerBefreiungModus;
        p.Jahresnutzungsgrad = Jahresnutzungsgrad;
    }
}

/// <summary>
/// Die Sicht der KI auf die BHKW-Maske: die gewählte Anlage, ihr gehaltener Stand und die
/// Vorgaben, dazu die Wahllisten.
/// </summary>
public sealed class BhkwWirtschaftlichkeitKiSicht
{
    /// <summary>
    /// AnlageLesen and VorgabenLesen are called on every property access, so the view always works
    /// on whatever state the host returns at that moment, for example after the selected plant
    /// changes. If a delegate is unset or returns null, the getters give "", false, 0 or null, and
    /// the setters do nothing.
    /// </summary>
    public Func<BhkwAnlagenstand?>? AnlageLesen { get; init; }
    public Func<BhkwVorgabenstand?>? VorgabenLesen { get; init; }
    /// <summary>
    /// The Anlage property passes straight through these two delegates; without WahlLesen it reads
    /// null, and without WahlSetzen a write has no effect.
    /// </summary>
    public Func<int?>? WahlLesen { get; init; }
    public Action<int?>? WahlSetzen { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? AnlagenEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? AnlagenartEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? EigenfallEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? EnergiesteuerAEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? AufteilungAEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? EnergiesteuerPEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? AufteilungPEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? UnternehmensartEintraege { get; init; }
    public Func<IReadOnlyList<KiKern.KiWahleintrag>>? BefreiungsmodusEintraege { get; init; }
    public Func<Task>? Nachziehen { get; init; }

    /// <summary>
    /// Each read of A or P calls the delegate again. The setters test it once with a pattern and
    /// write into the object they tested.
    /// </summary>
    private BhkwAnlagenstand? A => AnlageLesen?.Invoke();
    private BhkwVorgabenstand? P => VorgabenLesen?.Invoke();

    /// <summary>Die Nummer der gewählten Anlage.</summary>
    public int? Anlage { get => WahlLesen?.Invoke(); set => WahlSetzen?.Invoke(value); }
    /// <summary>
    /// A null written by the AI is stored as "", which keeps the non-null rule of BhkwAnlagenstand.
    /// </summary>
    public string Anlagenart { get => A?.Anlagenart ?? ""; set { if (A is { } a) a.Anlagenart = value ?? ""; } }
    public string Eigenfall { get => A?.Eigenfall ?? ""; set { if (A is { } a) a.Eigenfall = value ?? ""; } }
    /// <summary>Der eigene Satz; 0 oder leer folgt dem Vorschlag.</summary>
    public double? SatzEinspeisung { get => A?.SatzEinspCt; set { if (A is { } a) a.SatzEinspCt = value > 0 ? value : null; } }
    /// <summary>
    /// The lifted comparison turns null, zero and negatives into null: null &gt; 0 is false. For
    /// example, 0 and -1 become null, and 4.2 stays 4.2.
    /// </summary>
    public double? SatzEigen { get => A?.SatzEigenCt; set { if (A is { } a) a.SatzEigenCt = value > 0 ? value : null; } }
    public double? Kontingent { get => A?.VbhKontingent; set { if (A is { } a) a.VbhKontingent = value > 0 ? value : null; } }
    public double? Jahresdeckel { get => A?.VbhDeckel; set { if (A is { } a) a.VbhDeckel = value > 0 ? value : null; } }
    public double? Kostenanteil { get => A?.Kostenanteil; set { if (A is { } a) a.Kostenanteil = value > 0 ? value : null; } }
    /// <summary>Leer: wie im Projekt.</summary>
    public string EnergiesteuerAnlage { get => A?.EnergiesteuerWahl ?? ""; set { if (A is { } a) a.EnergiesteuerWahl = value ?? ""; } }
    /// <summary>
    /// Empty is kept at plant level and means the project choice applies, unlike AufteilungProjekt,
    /// which replaces empty with a code.
    /// </summary>
    public string AufteilungAnlage { get => A?.AufteilungMethode ?? ""; set { if (A is { } a) a.AufteilungMethode = value ?? ""; } }
    public bool Abwaermeabfuhr { get => A?.Abwaermeabfuhr ?? false; set { if (A is { } a) a.Abwaermeabfuhr = value; } }
    /// <summary>
    /// The same positivity rule as the rates: a ratio of 0 is stored as "not entered".
    /// </summary>
    public double? Stromkennzahl { get => A?.Stromkennzahl; set { if (A is { } a) a.Stromkennzahl = value > 0 ? value : null; } }
    /// <summary>
    /// Only the base rate is reachable here; the best and worst values of the scenario pair are not
    /// exposed.
    /// </summary>
    public double? EinspeiseverguetungKwk { get => P?.EinspeiseverguetungKwk; set { if (P is { } p) p.EinspeiseverguetungKwk = value > 0 ? value : null; } }
    /// <summary>
    /// Stored as given, including negative values; without a project state the getter reports 0.
    /// </summary>
    public double AbschlagNegativ { get => P?.KwkgAbschlagNegativ ?? 0; set { if (P is { } p) p.KwkgAbschlagNegativ = value; } }
    public bool Pauschalmodus { get => P?.KwkgPauschalmodus ?? false; set { if (P is { } p) p.KwkgPauschalmodus = value; } }
    /// <summary>
    /// Writing "" stores "KEINE", so reading back gives "KEINE". Only without a project state does
    /// the getter report "".
    /// </summary>
    public string EnergiesteuerProjekt { get => P?.EnergiesteuerWahl ?? ""; set { if (P is { } p) p.EnergiesteuerWahl = string.IsNullOrEmpty(value) ? "KEINE" : value; } }
    public string AufteilungProjekt { get => P?.AufteilungMethode ?? ""; set { if (P is { } p) p.AufteilungMethode = string.IsNullOrEmpty(value) ? "VOLLER_BRENNSTOFF" : value; } }
    /// <summary>
    /// Same fallback pattern, with "KEIN_PROD_GEWERBE" as the default code.
    /// </summary>
    public string Unternehmensart { get => P?.Unternehmensart ?? ""; set { if (P is { } p) p.Unternehmensart = string.IsNullOrEmpty(value) ? "KEIN_PROD_GEWERBE" : value; } }
    public bool RaeumlicherZusammenhang { get => P?.RaeumlicherZusammenhang ?? false; set { if (P is { } p) p.RaeumlicherZusammenhang = value; } }
    public bool Hocheffizienz { get => P?.HocheffizienzNachweis ?? false; set { if (P is { } p) p.HocheffizienzNachweis = value; } }
    /// <summary>
    /// An empty mode falls back to "AUSWEIS", the same default that Aus and Gleicht apply.
    /// </summary>
    public string Befreiungsmodus { get => P?.StromsteuerBefreiungModus ?? ""; set { if (P is { } p) p.StromsteuerBefreiungModus = string.IsNullOrEmpty(value) ? "AUSWEIS" : value; } }
}
