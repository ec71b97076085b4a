using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Lesequelle für eine Building-Zeile einschließlich Betriebskalender-Spalten.
    /// </summary>
    public sealed record BetriebskalenderGebaeudequelle(
        long IdGebaeude,
        string Bezeichner,
        string Feiertagsland,
        IReadOnlyList<Ferienzeitraum> Ferien);
}
