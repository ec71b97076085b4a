namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Ein Punkt der Kennlinie einer Wärmepumpe: zur Vorlaufstufe [°C] die Quellentemperatur [°C],
/// die Leistungszahl und die Wärmeleistung [kW]. Id 0 steht für einen noch nicht gespeicherten Punkt.
/// </summary>
public sealed class KennlinienZeile
{
    /// <summary>Id des Kennlinienpunkts; 0 für einen neuen Punkt.</summary>
    public int Id { get; set; }

    /// <summary>Vorlaufstufe [°C], zu der der Punkt gehört.</summary>
    public int Vorlauf { get; set; }

    /// <summary>Quellentemperatur [°C].</summary>
    public int? Temperatur { get; set; }

    /// <summary>Leistungszahl.</summary>
    public double? Cop { get; set; }

    /// <summary>Wärmeleistung [kW].</summary>
    public double? Ptherm { get; set; }

    /// <summary>Unabhängige Kopie des Punkts.</summary>
    public KennlinienZeile Kopie() => (KennlinienZeile)MemberwiseClone();
}
