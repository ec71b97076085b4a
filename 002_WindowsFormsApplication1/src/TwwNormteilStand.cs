/*
 * Holds an immutable TwwNormteilStand snapshot, whose flags are computed from its counts and
 * Zustand, and the TwwNormteilErgebnis result record.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1;

internal sealed class TwwNormteilStand
{
    /// <summary>
    /// Unset, Zustand stays NichtMoeglich, so Uebernehmbar and Offen are false.
    /// </summary>
    internal TwwNormteilZustand Zustand { get; init; } = TwwNormteilZustand.NichtMoeglich;
    internal int Fassung { get; init; }
    internal int? FassungDatenbank { get; init; }
    internal int Neu { get; init; }
    internal int Abweichend { get; init; }
    internal int Zurueckgetreten { get; init; }
    internal string Katalogversion { get; init; } = "";
    internal IReadOnlyList<long> Generatorprojekte { get; init; } = [];
    internal IReadOnlyList<long> ProjekteWohnungstabelle { get; init; } = [];
    internal bool Abgelehnt { get; init; }
    /// <summary>
    /// Requires Zustand Fehlt or Veraltet and a positive Neu plus Abweichend, e.g. Veraltet with
    /// Neu 0 and Abweichend 2 gives true; Zurueckgetreten is not counted.
    /// </summary>
    internal bool Uebernehmbar => Zustand is TwwNormteilZustand.Fehlt or TwwNormteilZustand.Veraltet
        && Neu + Abweichend > 0;
    internal bool Offen => Uebernehmbar && !Abgelehnt;
}

internal sealed record TwwNormteilErgebnis(
    bool Erfolg, string Fehler, string Sicherung,
    TwwNormteilZahlen Zahlen, bool Abgelehnt, IReadOnlyList<string> Bericht);
