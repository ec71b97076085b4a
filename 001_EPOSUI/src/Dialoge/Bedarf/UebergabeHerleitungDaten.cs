namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Was die Herleitung der Wärmeübergabe aus dem Arbeitsstand eines Gebäudes liefert: die
/// Auslegungsaußentemperatur und die Auslegungsheizlast, an denen Nennleistung und Heizkurve
/// hängen. <c>null</c>, wo sich nichts herleiten ließ.
/// </summary>
public sealed class UebergabeHerleitungDaten
{
    /// <summary>Hergeleitete Auslegungsaußentemperatur [°C].</summary>
    public double? AuslegungAussenC { get; init; }

    /// <summary>Hergeleitete Auslegungsheizlast [kW].</summary>
    public double? AuslegungsheizlastKw { get; init; }
}

/// <summary>Welcher Teil der Wärmeübergabe-Felder gezeigt wird.</summary>
public enum UebergabeTeil
{
    /// <summary>Alle Felder.</summary>
    Alles,
    /// <summary>Nur die Auslegung.</summary>
    Auslegung,
    /// <summary>Nur die Heizkurve.</summary>
    Heizkurve,
    /// <summary>Nur das Zeitprogramm.</summary>
    Zeitprogramm,
}
