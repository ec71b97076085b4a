using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine eingelesene Trinkwasser-Messreihe: Bezeichnung, gemessene Größe, Beginn, Auflösung in
    /// Minuten und die Menge je Schritt (kWh oder m³).
    /// </summary>
    internal sealed class Messreihe
    {
        /// <summary>Die Bezeichnung der Reihe.</summary>
        internal string Bezeichnung { get; init; } = "";

        /// <summary>Die gemessene Größe.</summary>
        internal ZapfMessgroesse Groesse { get; init; }

        /// <summary>Der Zeitpunkt des ersten Schritts.</summary>
        internal DateTime Beginn { get; init; }

        /// <summary>Die Länge eines Schritts in Minuten.</summary>
        internal int AufloesungMin { get; init; }

        /// <summary>Die Menge je Schritt, in der Einheit der Größe.</summary>
        internal IReadOnlyList<double> MengeJeSchritt { get; init; } = Array.Empty<double>();

        /// <summary>Die Zahl der Schritte.</summary>
        internal int Schritte => MengeJeSchritt.Count;

        /// <summary>Ist die Reihe ein Volumen (m³) statt einer Energie (kWh)?</summary>
        internal bool IstVolumen => Groesse == ZapfMessgroesse.Volumen;

        /// <summary>Die Abdeckung in Tagen (<c>Schritte * AufloesungMin / 1440</c>).</summary>
        internal double Tage => Schritte * (double)AufloesungMin / 1440d;

        /// <summary>Der Beginn des Schritts <paramref name="schritt"/> (ab 0).</summary>
        internal DateTime Zeitpunkt(int schritt) => Beginn.AddMinutes((double)schritt * AufloesungMin);
    }
}
