namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Vorgaben der Rückfrage, die die Ausrichtung der Bauteile eines Gebäudes ändert.
/// </summary>
public static class DiezeitenAusrichtung
{
    /// <summary>
    /// Die Frage, mit der ein Dialog beginnt: keine (<c>null</c>), denn eine offene Frage zeigt die
    /// Rückfrage an; gestellt wird sie erst, wenn eine Ausrichtung zu ändern ist.
    /// </summary>
    public const string? VorgabeFrage = null;
}
