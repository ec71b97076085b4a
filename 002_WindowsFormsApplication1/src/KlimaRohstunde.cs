namespace WindowsFormsApplication1;

/// <summary>
/// Eine gemessene Stunde mit den Rohwerten der Klimadatei. Ein leeres Feld
/// ist <c>null</c>.
/// </summary>
public sealed class KlimaRohstunde
{
    /// <summary>Die Stunde des Jahres, 1 bis 8760.</summary>
    public int Stunde;
    /// <summary>
    /// Empty fields in the file are null, not zero.
    /// </summary>
    public double? Temperatur;
    public double? Luftdruck_hPa;
    public double? Windrichtung_Grad;
    public double? Windgeschwindigkeit_m_s;
    public double? Bedeckungsgrad_Achtel;
    public double? Wasserdampfgehalt_g_kg;
    public double? Luftfeuchte_Prozent;
    public double? DirektHorizontal;
    public double? DirektNormal;
    public double? DiffusHorizontal;
    public double? GlobalHorizontal;
    public double? Gegenstrahlung;
    public double? Ausstrahlung;
    public int? QualitaetStrahlung;
}
