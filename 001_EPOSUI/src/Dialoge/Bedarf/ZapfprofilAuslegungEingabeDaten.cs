namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eingabe der Zapfprofil-Auslegung mit dem gewählten Auslegungspunkt.</summary>
public sealed class ZapfprofilAuslegungEingabeDaten
{
    /// <summary>Speichervolumen des gewählten Punkts [l].</summary>
    public double? PunktVolumenL { get; set; }
    /// <summary>Ladeleistung des gewählten Punkts [kW].</summary>
    public double? PunktLeistungKw { get; set; }
    public bool Stochastisch { get; set; }
    public bool LadeAuto { get; set; } = true;
    public double? LadeManuellKw { get; set; }
    public double? LadefensterH { get; set; }
    public double? LadefensterBeginnH { get; set; }

    public ZapfprofilAuslegungEingabeDaten Kopie() => (ZapfprofilAuslegungEingabeDaten)MemberwiseClone();
}
