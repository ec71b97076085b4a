namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Konvention, nach der eine Emissionsbilanz gerechnet wurde (<see cref="EmissionsBilanz"/>).
    /// Kein Aufrufer unterscheidet bisher eine Konvention.
    /// </summary>
    public enum BilanzKonvention
    {
    }
}
