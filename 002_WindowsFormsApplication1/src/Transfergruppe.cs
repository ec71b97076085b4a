using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Gruppe des Projekttransfers: ein Stammprojekt mit den gewählten Varianten, die
    /// zusammen in ein Paket gehen.
    /// </summary>
    public sealed record Transfergruppe(
        int StammId,
        string Stamm,
        IReadOnlyList<int> VariantenIds,
        IReadOnlyList<string> Varianten);
}
