/*
 * Holds the building model produced from a SQPROJ import: the source project data, per-room
 * polygons and counters recorded during import.
 */
using System;
using System.Collections.Generic;
using SpeicherEngine;

namespace WindowsFormsApplication1;

internal sealed class SqprojGebaeudeAbbild : GebaeudeAbbild
{
    /// <summary>
    /// Keys are compared case-insensitively.
    /// </summary>
    internal Dictionary<string, IReadOnlyList<Raumpolygon>> Raumpolygone { get; } = new(StringComparer.OrdinalIgnoreCase);

    public SqprojGebaeudeAbbild() => Format = "SQPROJ";

    internal SqprojAbbild? Projektdatei { get; set; }

    internal int DeckelteilungZurueckgenommen { get; set; }

    internal int ZuordnungEng { get; set; }

    internal int MantelEng { get; set; }
}
