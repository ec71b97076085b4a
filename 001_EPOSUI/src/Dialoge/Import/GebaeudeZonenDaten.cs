/*
 * Immutable records carry zone and area data: rooms with the zone rule and heated flag taken from
 * a file, zone rows that group those rooms, area rows that wrap a catalogue filter row with error
 * flags, and a zone balance summary. Quantities such as area and volume are held as strings.
 */
using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Import;

public sealed record GebaeudeZonenraumDaten(
    string Kennung,
    string Name,
    string Geschoss,
    string Flaeche,
    string Beheizungsregel,
    string Beleg,
    bool BeheiztLautDatei);

public sealed record GebaeudeZonenzeileDaten
{
    /// <summary>
    /// Sets every string to empty and Raumliste to an empty array, so an object initializer that
    /// leaves a member out still never yields null there.
    /// </summary>
    public GebaeudeZonenzeileDaten()
    {
        Name = "";
        Schluessel = "";
        Regel = "";
        Raeume = "";
        Flaeche = "";
        Volumen = "";
        Hinweis = "";
        Sollwert = "";
        Raumliste = Array.Empty<GebaeudeZonenraumDaten>();
    }

    public string Name { get; init; }
    public string Schluessel { get; init; }
    public bool VonHand { get; init; }
    public string Regel { get; init; }
    public string Raeume { get; init; }
    public string Flaeche { get; init; }
    public string Volumen { get; init; }
    public bool Beheizt { get; init; }
    public string Hinweis { get; init; }
    public string Sollwert { get; init; }
    public bool DateisollwertWaehlbar { get; init; }
    public bool DateisollwertGewaehlt { get; init; }
    public bool DateisollwertAlle { get; init; }
    public IReadOnlyList<GebaeudeZonenraumDaten> Raumliste { get; init; }
}

/// <summary>
/// MitBauteilbefund defaults to false, so callers passing only the first four values get a row
/// without that finding.
/// </summary>
public sealed record GebaeudeFlaechenzeileDaten(
    WindowsFormsApplication1.Katalogfilterzeile Zeile,
    bool Fehler,
    bool OhneGegenstueck,
    bool OhneUWert,
    bool MitBauteilbefund = false);

public sealed record GebaeudeZonenbilanzDaten(
    string Zonen,
    string BeheizteFlaeche,
    string Volumen,
    string Aussenflaeche,
    string Trennflaeche);
