namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Vorgaben des Dialogs, der die Quelldatei eines Projektgebäudes neu liest.
/// </summary>
public static class GebaeudeNeulesedialog
{
    /// <summary>
    /// Das Geschoss, mit dem die Ansicht nach dem Übernehmen beginnt: leer, also kein Geschossreiter
    /// vorgewählt; die Ansicht zeigt das ganze Gebäude.
    /// </summary>
    public const string UebernahmeGeschossNetto = "";
}
