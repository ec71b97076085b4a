/*
 * Holds one building's input figures as an immutable value.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ground inputs default to zero or NaN; record equality still treats two NaN defaults as
    /// equal.
    /// </summary>
    internal readonly record struct BauteilwegGebaeude(
        string Bezeichnung,
        double Nutzflaeche_M2,
        double Bauweise_WhK,
        double MasseanteilAussen,
        double Innenflaechenfaktor,
        double Lueftungsleitwert_WK,
        double ErdreichFlaeche_M2 = 0,
        double ErdreichUmfang_M = 0,
        double ErdreichUVorgabe_WM2K = double.NaN);
}
