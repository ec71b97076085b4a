using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Sicht der KI auf den Gebäudedialog (Maske „Form_Gebaeude“): die Filter des Katalogs
/// (Verwendung, Gebäudeart, Baujahr, Suche), die Angaben des gewählten Gebäudes zum Lesen und das
/// offene Nutzungsprofil. Ohne angebundene Zugriffe liest sie leer und Schreiben bleibt ohne
/// Wirkung.
/// </summary>
public sealed class GebaeudeKiSicht
{
    /// <summary>Der Zugang zum Nutzungsprofil, das im Blatt „Nutzungsprofile“ offen ist.</summary>
    public RaumnutzungKiZugang? Nutzungsprofile { get; init; }

    public Func<string>? VerwendungLesen { get; init; }
    public Action<string>? VerwendungSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? VerwendungEintraege { get; init; }
    public Func<string>? FilterGebaeudeartLesen { get; init; }
    public Action<string>? FilterGebaeudeartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? GebaeudeartEintraege { get; init; }
    public Func<string>? FilterBaujahrLesen { get; init; }
    public Action<string>? FilterBaujahrSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BaujahrEintraege { get; init; }
    public Func<string>? SucheLesen { get; init; }
    public Action<string?>? SucheSetzen { get; init; }
    public Func<string>? NameLesen { get; init; }
    public Func<string>? GebaeudeartLesen { get; init; }
    public Func<string>? BeschreibungLesen { get; init; }
    public Func<string>? WohnflaecheLesen { get; init; }
    public Func<string>? AngabeartLesen { get; init; }

    /// <summary>Der Filterausdruck der Spalte Verwendung; leer ohne Filter.</summary>
    public string Verwendung { get => VerwendungLesen?.Invoke() ?? ""; set => VerwendungSetzen?.Invoke(value ?? ""); }
    public IReadOnlyList<KiWahleintrag> VerwendungWahl => VerwendungEintraege?.Invoke() ?? [];
    public string FilterGebaeudeart { get => FilterGebaeudeartLesen?.Invoke() ?? ""; set => FilterGebaeudeartSetzen?.Invoke(value ?? ""); }
    public IReadOnlyList<KiWahleintrag> FilterGebaeudeartWahl => GebaeudeartEintraege?.Invoke() ?? [];
    public string FilterBaujahr { get => FilterBaujahrLesen?.Invoke() ?? ""; set => FilterBaujahrSetzen?.Invoke(value ?? ""); }
    public IReadOnlyList<KiWahleintrag> FilterBaujahrWahl => BaujahrEintraege?.Invoke() ?? [];
    public string Suche { get => SucheLesen?.Invoke() ?? ""; set => SucheSetzen?.Invoke(value); }

    public string Name => NameLesen?.Invoke() ?? "";
    public string Gebaeudeart => GebaeudeartLesen?.Invoke() ?? "";
    public string Beschreibung => BeschreibungLesen?.Invoke() ?? "";
    public string Wohnflaeche => WohnflaecheLesen?.Invoke() ?? "";
    public string Angabeart => AngabeartLesen?.Invoke() ?? "";
}
