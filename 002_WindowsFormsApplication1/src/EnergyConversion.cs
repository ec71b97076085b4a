namespace WindowsFormsApplication1;

/// <summary>Eine Zeile der Umrechnungstabelle – ersetzt die Tabelle Umrechnung_Energie.</summary>
public class EnergyConversion
{
    public int IDBrennstoff { get; set; }
    public string? FromUnit { get; set; }
    public string ToUnitCode { get; set; }
    public double Factor { get; set; }

    /// <summary>
    /// Factor is formatted with the current culture, so 0.5 may show as "0,5".
    /// </summary>
    public string ToUnitLabel => $"{ToUnitCode} (Faktor: {Factor})";
}
