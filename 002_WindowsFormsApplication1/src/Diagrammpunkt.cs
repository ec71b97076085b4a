namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Punkt einer Reihe des <see cref="Bivalenzdiagramm"/>. Kein Aufrufer liest bisher
    /// eines seiner Felder.
    /// </summary>
    internal readonly record struct Diagrammpunkt;
}
