/*
 * Holds one bundle of rooms that share a room type and name stem, with its area range, status,
 * suggestion, candidates and reasons.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bündel gleichartiger Räume: Räume gleicher Raumart mit demselben
    /// Namensstamm.
    /// </summary>
    internal sealed record Raumprofilbuendel(
        string Raumart,
        string Namensstamm,
        string Anzeigename,
        IReadOnlyList<Raumprofilbefund> Raeume,
        double FlaecheM2,
        double FlaecheMinM2,
        double FlaecheMaxM2,
        Raumprofilstand Stand,
        string Vorschlag,
        IReadOnlyList<string> Kandidaten,
        IReadOnlyList<Raumprofilgrund> Begruendung,
        bool Gemischt)
    {
        internal string Schluessel => Raumart + '\u001F' + Namensstamm;
    }
}
