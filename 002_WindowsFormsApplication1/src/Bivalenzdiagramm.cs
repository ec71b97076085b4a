/*
 * Immutable data holders: a diagram with two read-only lists, a device-limits record pairing limit
 * values with origin tags plus three optional values, a finding with a flag and two numbers, and
 * an input class filled through init-only properties.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    internal readonly record struct Diagrammmarke(
        Diagrammmarkenart Art, double AussenC, double Heizlast)
    {
    }

    internal sealed class Bivalenzdiagramm
    {
        /// <summary>
        /// Keeps the given list references without copying or null checks, so changes to the
        /// caller's lists stay visible here.
        /// </summary>
        internal Bivalenzdiagramm(
            IReadOnlyList<Diagrammpunkt> reihen, IReadOnlyList<Diagrammmarke> marken)
        {
            Reihen = reihen;
            Marken = marken;
        }

        internal IReadOnlyList<Diagrammpunkt> Reihen { get; }

        internal IReadOnlyList<Diagrammmarke> Marken { get; }
    }

    internal sealed record Geraetegrenzwerte(
        double SpreizungAuslegungK, double SpreizungMaxK,
        double SpreizungMinK, Geraetegrenzherkunft SpreizungHerkunft,
        double MindestvolumenstromAnteil, Geraetegrenzherkunft MindestvolumenstromHerkunft,
        double RuecklaufMaxC, Geraetegrenzherkunft RuecklaufHerkunft,
        double? BezugsruecklaufC, double? AbwertungProzentJeK,
        double? RuecklaufGrenzeR744C)
    {
    }

    public readonly record struct Bivalenzbefund(Bivalenzbefundart Art, bool NurHinweis,
        double Wert1, double Wert2)
    {
    }

    internal sealed class Bivalenzpruefeingang
    {
        internal Geraetegrenzwerte Grenzen { get; init; }

        internal bool Bivalent { get; init; }

        internal bool Vorwaermbetrieb { get; init; }
        /// <summary>
        /// Unset numeric inputs default to NaN rather than zero; test them with double.IsNaN, since
        /// x == double.NaN is false for every x.
        /// </summary>
        internal double HoechstvorlaufC { get; init; } = double.NaN;
        internal double FlaechenVorlaufC { get; init; } = double.NaN;
        internal double RuecklaufUebergabeC { get; init; } = double.NaN;

        /// <summary>
        /// Used when an initializer omits it.
        /// </summary>
        internal Bivalenzbetriebsart Betriebsart { get; init; } = Bivalenzbetriebsart.Teilparallel;

        internal double HybridAnteil { get; init; } = double.NaN;
        /// <summary>
        /// Kaskade and Einbindung have no default and stay null unless set.
        /// </summary>
        internal IReadOnlyList<string> Kaskade { get; init; }

        internal bool Heizstab { get; init; }

        internal bool UebergabeBegrenzt { get; init; }

        internal string Einbindung { get; init; }
        internal double HybridMindestanteil { get; init; } = double.NaN;
        internal double ErsterBivalenzpunktC { get; init; } = double.NaN;
        /// <summary>
        /// Null keeps "not given" apart from false.
        /// </summary>
        internal bool? HeizungspufferZugeordnet { get; init; }

    }
}
