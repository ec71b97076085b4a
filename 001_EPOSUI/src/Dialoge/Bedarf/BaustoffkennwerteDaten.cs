
/*
 * Defines immutable records for material property values, catalog suggestions and synonym rows,
 * and bundles the operations on them as delegates that whoever creates a Baustoffwege instance
 * must supply.
 */
using Microsoft.AspNetCore.Components;


namespace EPOS.UI.Dialoge.Bedarf;

public sealed record MueVorschlagDaten(
    string Katalogname,
    double? MueMin,
    double? MueMax);

public sealed record SynonymDaten(
    int Id,
    string Materialname,
    string Sprache,
    string Quelle,
    bool Ausgeliefert);

public sealed record BaustoffkennwerteDaten(
    int Id,
    bool Katalog,
    double? Lambda,
    double? Rho,
    double? Cp,
    double? MueMin,
    double? MueMax);

/// <summary>
/// Every delegate defaults to null! and can only be set in an object initializer, so one left unset
/// throws NullReferenceException when invoked.
/// </summary>
public sealed class Baustoffwege
{
    public Func<int, bool, BaustoffreiterDaten> Lesen { get; init; } = null!;
    public Func<BaustoffkennwerteDaten, BauteileditorErgebnisDaten> Speichern { get; init; } = null!;
    public Func<int, string, string, BauteileditorErgebnisDaten> SynonymHinzufuegen { get; init; } = null!;
    public Func<int, int, BauteileditorErgebnisDaten> SynonymEntfernen { get; init; } = null!;
    public Func<int, bool, MueVorschlagDaten> MueAusKatalog { get; init; } = null!;
    public Func<int, bool, IReadOnlyList<BaustoffWahl>> Dubletten { get; init; } = null!;
    public Func<BaustoffkennwerteDaten, string, BauteileditorErgebnisDaten> AlsKatalogbaustoff { get; init; } = null!;
}
