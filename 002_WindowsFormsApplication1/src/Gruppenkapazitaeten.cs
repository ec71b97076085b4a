namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wärmekapazitäten einer Gruppe: Außen- und Innenbauteile in J/K, die Innenwandfläche in m² und die Wege nach außen und innen.
    /// </summary>
    internal readonly record struct Gruppenkapazitaeten(double C_AW_Jk, double C_IW_Jk, double A_IW_M2, Gruppenweg WegAussen, Gruppenweg WegInnen);
}
