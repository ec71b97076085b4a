namespace WindowsFormsApplication1;

/// <summary>
/// Die Auslegungstemperaturen eines Klimas: die kalte Auslegungstemperatur
/// in °C und die heisse Auslegungstemperatur in °C. Beide Werte sind
/// optional; ein fehlender Wert besagt, dass die Anforderung für diesen
/// Wert nicht gilt.
/// </summary>
public sealed record Auslegungstemperaturen(double? Kalt, double? Heiss) {
    /// <summary>Eine Anforderung ohne jede Temperaturvorgabe.</summary>
    public static readonly Auslegungstemperaturen Vorgabe = new Auslegungstemperaturen(null, null);

    /// <summary>
    /// Die kalte Auslegungstemperatur. Fehlt sie, gilt die übliche
    /// winterliche Vorgabe von 10 °C unter null.
    /// </summary>
    public double KaltOderVorgabe => Kalt ?? -10;

    /// <summary>
    /// Die heisse Auslegungstemperatur. Fehlt sie, gilt die übliche
    /// sommerliche Vorgabe von 70 °C.
    /// </summary>
    public double HeissOderVorgabe => Heiss ?? 70;
}
