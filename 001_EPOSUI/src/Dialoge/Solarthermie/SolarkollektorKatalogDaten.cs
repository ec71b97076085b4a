namespace EPOS.UI.Dialoge.Solarthermie;

/// <summary>
/// Die Daten eines Kollektors aus dem zentralen Katalog: Liefergrad-Fit,
/// Flächen und Bezeichnung des Eintrags.
/// </summary>
public sealed class SolarkollektorKatalogDaten
{
    /// <summary>Ordnungszahl des Typs im Katalog.</summary>
    public int KatalogId { get; set; }

    /// <summary>
    /// Text members start as empty strings, not null, and Bezugsflaeche starts as "apertur".
    /// </summary>
    public string Name { get; set; } = "";
    public string Firma { get; set; } = "";
    public string Beschreibung { get; set; } = "";
    public string Kollektortyp { get; set; } = "";
    /// <summary>
    /// Both areas, the fit values and the angle factors stay null until set.
    /// </summary>
    public double? Modulflaeche { get; set; }
    public double? Aperturflaeche { get; set; }
    /// <summary>EPOS-Wortlaut: "apertur" oder "brutto".</summary>
    public string Bezugsflaeche { get; set; } = "apertur";
    public double? H0 { get; set; }
    public double? K1 { get; set; }
    public double? K2 { get; set; }
    public double? Kdir { get; set; }
    public double? Kdiff { get; set; }
}
