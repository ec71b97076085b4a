/*
 * Immutable record carrying the values one inspector view shows for a surface; every property is
 * init-only, so a changed state means building a new instance, for example with a with-expression.
 */
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Inspektor-Daten-Modell einer Arbeitsfläche; die Komponente bindet nur, berechnet nichts.
/// </summary>
public sealed record ArbeitsflaecheInspektorDaten
{
    /// <summary>
    /// Collections default to empty lists, so an instance that never sets them yields empty rather
    /// than null sequences.
    /// </summary>
    public IReadOnlyList<string> Kennungen { get; init; } = [];

    public string Name { get; init; } = "";

    public string Art { get; init; } = "";

    public string ArtText { get; init; } = "";

    public string Randbedingung { get; init; } = "";

    /// <summary>Die Fläche in Quadratmetern. Die Herkunft hält <see cref="FlaecheHerkunftSchluessel"/>.</summary>
    public double FlaecheM2 { get; init; }

    /// <summary>
    /// Defaults to "leer" instead of an empty string, as do the other Herkunft keys, so an unset
    /// source still has a key.
    /// </summary>
    public string FlaecheHerkunftSchluessel { get; init; } = "leer";

    /// <summary>
    /// Nullable, so an unknown value stays distinct from a real 0.
    /// </summary>
    public double? Neigung { get; init; }

    public double? Azimut { get; init; }

    public int Zone { get; init; }

    public IReadOnlyList<int> Zonen { get; init; } = [];

    public Aufbaustufe Stufe { get; init; }

    public int? IdAufbau { get; init; }

    public string Aufbau { get; init; } = "";

    public string AufbauHerkunftSchluessel { get; init; } = "leer";

    public int ZahlMitAufbau { get; init; }

    public double? UWert { get; init; }

    public string UHerkunftSchluessel { get; init; } = "leer";

    public double? UDatei { get; init; }

    public double? Temperaturfaktor { get; init; }

    public string TemperaturfaktorHerkunftSchluessel { get; init; } = "leer";

    public double? Nachbartemperatur { get; init; }

    public string Sonnenschutz { get; init; } = "";

    public double? UAbweichungProzent { get; init; }

    public IReadOnlyList<ArbeitsflaecheSchicht> Schichten { get; init; } = [];

    public ArbeitsflaecheUHerleitung Herleitung { get; init; }

    /// <summary>
    /// Defaults to false, so an instance that never sets it is not editable.
    /// </summary>
    public bool Bearbeitbar { get; init; }

    public string Sperrgrund { get; init; } = "";

    public IReadOnlyList<int> Verworfen { get; init; } = [];

    public IReadOnlyList<ArbeitsflaecheVerwurf> Verwuerfe { get; init; } = [];

    public IReadOnlyList<SchichtbildDaten> Schichtbild { get; init; } = [];
}
