using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Plan für ein Zielgebäude beim Kopieren einer Gebäudeanlage: welche Quellzone welcher
    /// Zielzone zugeordnet ist und welche Zielzonen mit welchem Grund übersprungen werden.
    /// </summary>
    public sealed record Zielgebaeudeplan(
        int IdZ,
        int IdGebaeude,
        string Name,
        IReadOnlyList<Zonenpaar> Paare,
        IReadOnlyList<ZoneUebersprungen> Uebersprungen);

    /// <summary>
    /// Eine Zuordnung Quellzone → Zielzone. <see cref="WieGebaeude"/>: die Quellzone führt keine
    /// eigene Übergabe, es gilt die des Gebäudes. <see cref="NurName"/>: die Zuordnung fand sich
    /// allein über den Namen der Zone.
    /// </summary>
    public sealed record Zonenpaar(int IdQuelle, string Quelle, int IdZiel, string Ziel, bool WieGebaeude, bool NurName);

    /// <summary>Eine Zielzone, die beim Kopieren ausgelassen wird, mit dem Grund.</summary>
    public sealed record ZoneUebersprungen(int IdZone, string Zone, Zonenuebersprung Grund);
}
