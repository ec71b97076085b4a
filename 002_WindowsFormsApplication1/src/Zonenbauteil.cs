namespace WindowsFormsApplication1
{
    /// <summary>
    /// Lightweight structure for a building component of a zone
    /// </summary>
    public readonly record struct Zonenbauteil(
        string Bauteilart, 
        string Randbedingung, 
        double Flaeche, 
        double? UWert, 
        double? PsiL);
}
