/*
 * Describes one condensation plane over the boundaries GrenzeVon to GrenzeBis, forming a range
 * when they differ. Mev stays settable because evaporation is filled in afterwards.
 */
namespace WindowsFormsApplication1;

public sealed class Tauwasserebene
{
    public int GrenzeVon { get; init; }
    public int GrenzeBis { get; init; }
    public bool Bereich => GrenzeBis > GrenzeVon;
    public double Sd_M { get; init; }
    public double Mc_KgM2 { get; init; }
    public double Mev_KgM2 { get; set; }
    public bool NichtSaugendAngrenzend { get; init; }
    public double? Holzfeuchtezunahme_Prozent { get; init; }
    public double? HolzGrenze_Prozent { get; init; }
}
