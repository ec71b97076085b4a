/*
 * Mutable layer data with derived checks. Vollstaendig needs all four material values to be
 * positive. HatWiderstand needs either a positive thickness and conductivity or a positive
 * R-value.
 */
namespace WindowsFormsApplication1;

internal sealed class AbbildSchicht
{
    public string Kennung { get; set; }            // BAUSCHI.ID
    public string Name { get; set; }               // BAUSCHI.NAME
    public double? DickeM { get; set; }            // BAUSCHI.DICKE

    public double? LambdaWmK { get; set; }
    public double? RhoKgM3 { get; set; }           // BAUSCHI.DICHTE
    public double? CpJkgK { get; set; }            // BAUSCHI.SPWAERME

    public double? RWertM2KW { get; set; }

    public bool Vollstaendig => DickeM is > 0 && LambdaWmK is > 0 && RhoKgM3 is > 0 && CpJkgK is > 0;

    public bool HatWiderstand => (DickeM is > 0 && LambdaWmK is > 0) || RWertM2KW is > 0;

    public bool AusProjektdatei { get; set; }

    public bool Luftschicht { get; set; }

    public bool Hinterlueftet { get; set; }

    public int? Abschnitt { get; set; }

    public double? MueMin { get; set; }
    public double? MueMax { get; set; }

    public string GruppeCode { get; set; }
    public string KlasseCode { get; set; }

    /// <summary>
    /// This is true only for layers that are usable solely through their R-value. For example,
    /// DickeM 0.1, LambdaWmK null and RWertM2KW 0.5 give true, while adding LambdaWmK 0.04 gives
    /// false.
    /// </summary>
    public bool NurRWert => !Vollstaendig && RWertM2KW is > 0 && !(DickeM is > 0 && LambdaWmK is > 0);

    // BAUSTOFF join.
    public string BaustoffKennung { get; set; } = "";   // BAUSTOFF.ID
}
