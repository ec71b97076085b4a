namespace WindowsFormsApplication1
{
    /// <summary>
    /// Werte und Herkunft der Stromsteueranteile eines Projekts, wie die Wirtschaftlichkeitsmasken
    /// sie mitgegeben bekommen und an ihre Anteilsanzeige weiterreichen.
    /// </summary>
    public sealed class StromsteueranteilStand
    {
    }
}
