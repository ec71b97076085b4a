using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Ein Grund der Profilzuordnung eines Raums: seine Art (etwa <c>RAUMART</c>, <c>NAME</c>,
/// <c>MEHRHEIT</c>, <c>GELERNT</c>; der Text steht unter <c>RNP_IMP_BEGR_</c> und der Art) und die
/// Werte, die der Text einsetzt.
/// </summary>
internal sealed record Raumprofilgrund(string Art, IReadOnlyList<string> Werte)
{
    /// <summary>Das Präfix der Texte der Gründe.</summary>
    internal const string TEXT_PRAEFIX = "RNP_IMP_BEGR_";

    /// <summary>Der lesbare Grund; ohne Text seine Art.</summary>
    internal string Text =>
        Raumprofilzuordnung.Ressource(TEXT_PRAEFIX + Art, [.. Werte ?? []]) ?? Art;
}
