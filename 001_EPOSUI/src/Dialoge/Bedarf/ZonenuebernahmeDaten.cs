using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EPOS.UI.Dialoge.Bedarf;

public sealed record AufbauAnsichtDaten(
    BauteilaufbauDaten Aufbau,
    AufbauKennwerteDaten Kennwerte,
    IReadOnlyList<BaustoffWahl> Baustoffe) {
    /// <summary>
    /// Defaults to an empty layer image when the record is built without one.
    /// </summary>
    public IReadOnlyList<SchichtbildDaten> Schichtbild { get; init; } =
        System.Array.Empty<SchichtbildDaten>();
}

/// <summary>
/// Die Übernahme der Zonendaten mit Meldung, Faktor, Zone und Nutzfläche; die Heiz- und
/// Kühlgrenze sind optional.
/// </summary>
public sealed record ZonenuebernahmeDaten(
    bool Ok,
    string Meldung,
    double Faktor,
    ZoneDaten Zone,
    double NutzflaecheGebaeude,
    string Einheit,
    double Angabe,
    bool Verbrauchsangabe,
    double? HeizgrenzeKw = null,
    double? KuehlgrenzeKw = null) {
    /// <summary>
    /// True as soon as either the heating or the cooling limit is given; false only when both are
    /// null.
    /// </summary>
    public bool Leistungsgrenzen => HeizgrenzeKw is not null || KuehlgrenzeKw is not null;
}

/// <summary>
/// Das Ergebnis der Übernahme eines Katalogaufbaus in ein Projektbauteil.
/// </summary>
public sealed record AufbauUebernahmeErgebnis(
    bool Ok,
    string Meldung,
    AufbauWahl Wahl);

/// <summary>
/// Das Ergebnis des Schreibwegs der Zonenmaske: die Meldung der Prüfung und die
/// Zuordnung alter Nummern auf die vergebenen Zonen-, Bauteil- und Luftstromnummern.
/// </summary>
public sealed record ZonenSchreibergebnis(
    string Meldung,
    IReadOnlyDictionary<int, int> Zonen,
    IReadOnlyDictionary<int, IReadOnlyList<int>> Bauteile,
    IReadOnlyList<int>? Luftstroeme) {
    /// <summary>
    /// Success is defined purely by the message, so any non-empty message counts as a failure.
    /// </summary>
    public bool Ok => string.IsNullOrEmpty(Meldung);

    /// <summary>
    /// A null message becomes an empty string, and both mappings start empty with no air flow
    /// numbers.
    /// </summary>
    public static ZonenSchreibergebnis Fehler(string meldung) =>
        new(meldung ?? "", new Dictionary<int, int>(), new Dictionary<int, IReadOnlyList<int>>(), null);

    /// <summary>
    /// A single shared instance with an empty message, empty mappings and null air flow numbers.
    /// </summary>
    public static ZonenSchreibergebnis Gut { get; } =
        new("", new Dictionary<int, int>(), new Dictionary<int, IReadOnlyList<int>>(), null);
}

/// <summary>
/// Der Weg der Mehrzonenerstellung.
/// </summary>
public sealed class GebaeudeMehrzonenweg {
    public string Quelle { get; init; } = "";
    public string? Sperre { get; init; }

    public Func<Task<GebaeudeMehrzonenstart>>? Oeffnen { get; init; }

    public Func<string>? Ausstehend { get; init; }

    public Action? Verwerfen { get; init; }

    public Func<string>? Schreiben { get; init; }
}
