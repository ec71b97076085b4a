namespace EPOS.UI.Dialoge.Bedarf;

/// Eine Schicht des Aufbaus.
public sealed class BauteilschichtDaten
{
    /// <summary>
    /// GleicheWerte ignores Id and NameAusDatei, so layers with different Id can count as equal.
    /// Every member is a value type or a string, so MemberwiseClone is enough for Kopie.
    /// </summary>
    public int Id { get; set; }
    /// Katalogbaustoff.
    public int? IdBaustoff { get; set; }
    /// Dicke in mm.
    public double? DickeMm { get; set; }
    /// Luftschicht.
    public bool IstLuftschicht { get; set; }
    /// λ/ρ/cp: null, wo kein Wert gesetzt ist.
    public double? Lambda { get; set; }
    /// <summary>
    /// GleicheWerte compares these with ==: null matches only null, and NaN makes it false even
    /// against the same layer.
    /// </summary>
    public double? Rho { get; set; }
    public double? Cp { get; set; }
    public int? Abschnitt { get; set; }
    public double? Flaechenanteil { get; set; }
    /// belüftet (DIN EN ISO 6946).
    public bool Belueftet { get; set; }
    /// Schichtname wie in der Importdatei.
    public string? NameAusDatei { get; set; }

    /// Eigenständige Kopie (BEDARF-186).
    public BauteilschichtDaten Kopie() => (BauteilschichtDaten)MemberwiseClone();

    /// Wertegleichheit aller Schichtwerte außer Id und Name.
    public bool GleicheWerte(BauteilschichtDaten? andere) =>
        andere is not null
        && IdBaustoff == andere.IdBaustoff
        && DickeMm == andere.DickeMm
        && IstLuftschicht == andere.IstLuftschicht
        && Belueftet == andere.Belueftet
        && Lambda == andere.Lambda
        && Rho == andere.Rho
        && Cp == andere.Cp
        && Abschnitt == andere.Abschnitt
        && Flaechenanteil == andere.Flaechenanteil;
}
