using System.Collections.Generic;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die Stellvertreter des Anhangs für eine Variante – was unter einem
/// Schlüssel steht, samt Bezug.
/// </summary>
public sealed record AnhangEStellen(string Bezug, IReadOnlyDictionary<string, string> Stellen);
