using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Einordnung eines Raumnamens: der bereinigte Stamm, das gefundene Wort mit seinem Muster
    /// und Synonymziel, der Weg des Treffers, die Kandidaten der Raumart, der Vorschlag, seine
    /// Sicherheit und die Begründung.
    /// </summary>
    internal sealed record Raumnamentreffer(
        string Stamm,
        string Wort,
        string Muster,
        string SynonymZiel,
        Bezeichnungsweg Weg,
        IReadOnlyList<string> Kandidaten,
        string Vorschlag,
        Bezeichnungssicherheit Sicherheit,
        string Grund)
    {
        /// <summary>Hat der Name nichts getroffen?</summary>
        internal bool Ohne => Weg == Bezeichnungsweg.Keiner;
    }
}
