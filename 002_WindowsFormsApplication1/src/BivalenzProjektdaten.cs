/*
 * Carries one project's bivalence evaluation result as init-only data; unlike most properties,
 * missing numbers are NaN.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

internal sealed class BivalenzProjektdaten
{
    internal IReadOnlyList<int> GebaeudeIds { get; init; } = Array.Empty<int>();
    internal BivalenzGebaeudedaten? Gebaeude { get; init; }
    internal bool Unvollstaendig { get; init; }
    /// <summary>NaN = nicht ermittelt.</summary>
    internal double FlaechenVorlaufC { get; init; } = double.NaN;
    /// <summary>
    /// Has no initializer, so it stays null unless set, unlike the empty default of GebaeudeIds.
    /// </summary>
    internal IReadOnlyList<string> Kaskade { get; init; }
    /// <summary>Kesselleistung in kW; NaN = nicht vorliegend.</summary>
    internal double KesselleistungKw { get; init; } = double.NaN;
    internal string Befund { get; init; } = "";
}
