namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Zeile des Bedarfstagkonstruktors: ein Zeitfenster [h] und entweder eine Regel mit Anzahl
/// der Vorgänge oder, als freie Zeile (leere <see cref="Regel"/>), Volumen und Zapftemperatur,
/// dazu der Verbraucher.
/// </summary>
public sealed class ZapfprofilKonstruktorZeileDaten
{
    /// <summary>Beginn des Zeitfensters [h, 0–24].</summary>
    public double? BeginnH { get; set; }

    /// <summary>Ende des Zeitfensters [h, 0–24].</summary>
    public double? EndeH { get; set; }

    /// <summary>Name der Zapfregel; leer für eine freie Zeile.</summary>
    public string Regel { get; set; } = "";

    /// <summary>Anzahl der Vorgänge nach der Regel.</summary>
    public double? Anzahl { get; set; }

    /// <summary>Volumen der freien Zeile [l].</summary>
    public double? VolumenL { get; set; }

    /// <summary>Zapftemperatur der freien Zeile [°C].</summary>
    public double? ZapftemperaturC { get; set; }

    public string Verbraucher { get; set; } = "";

    /// <summary>Eine unabhängige Kopie der Zeile.</summary>
    public ZapfprofilKonstruktorZeileDaten Kopie() => (ZapfprofilKonstruktorZeileDaten)MemberwiseClone();
}
