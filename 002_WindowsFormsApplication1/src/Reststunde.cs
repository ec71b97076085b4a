namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Reststundensatz einer Kälteerzeugeranlage für eine ihrer Senken: die in der Stunde
    /// noch offene Kälte dieser Senke [kWh].
    /// </summary>
    internal readonly record struct Reststunde(int Stunde, string Senke, double KaelteKwh);
}
