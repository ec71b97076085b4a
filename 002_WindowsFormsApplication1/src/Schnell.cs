/*
 * Immutable records that describe components and their groups: Schnellbauteil holds one component
 * with optional U values, Schnellgruppe bundles several components with alternatives and scopes,
 * and Schnellwahl records a choice that names a group by string.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1;

public sealed record Schnellbauteil(
    int IdBauteil,
    int IdZone,
    string Zone,
    string Geschoss,
    string Name,
    double Flaeche,
    double? U,
    double? ZielU,
    Pruefvorschlag Vorschlag)
{
    /// <summary>
    /// Liefert B, wenn ein positiver U-Wert vorliegt, sonst C.
    /// </summary>
    public char Stufe =>
        (U is { } u && u > 0) ? 'B' : 'C';
}

/// <summary>
/// U may be null, and NurU is false unless given.
/// </summary>
public sealed record Schnellalternative(int IdAufbau, string Name, double? U, bool NurU = false);

public sealed record Schnellgruppe(
    string Schluessel,
    string Bauteilart,
    string Randbedingung,
    string Name,
    string Typgruppe,
    string Geschoss,
    string Zone,
    IReadOnlyList<Schnellbauteil> Bauteile,
    double Flaeche,
    double? ZielU,
    Pruefvorschlag Vorschlag,
    IReadOnlyList<Schnellalternative> Alternativen,
    IReadOnlyList<Aufbaugeltungsweite> Geltungen)
{
    /// <summary>
    /// Counts only the listed components; Flaeche is stored separately, not summed here.
    /// </summary>
    public int Anzahl => Bauteile.Count;
    /// <summary>
    /// A null Vorschlag gives false.
    /// </summary>
    public bool HatVorschlag => Vorschlag != null;
}

/// <summary>
/// If only Gruppe is given, the choice applies at Gruppe scope with no catalogue construction.
/// </summary>
public sealed record Schnellwahl(
    string Gruppe,
    Aufbaugeltungsweite Geltung = Aufbaugeltungsweite.Gruppe,
    int? IdKatalogaufbau = null);
