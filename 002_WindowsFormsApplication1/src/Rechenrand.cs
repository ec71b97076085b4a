namespace WindowsFormsApplication1;

/// <summary>Toleranz für den Vergleich eines Werts mit einer Schwelle.</summary>
public static class Rechenrand
{
    public const double ABSOLUT = 1e-09;
    public const double RELATIV = 1e-12;

    /// <summary>Zulässige Abweichung bei dieser Schwelle.</summary>
    public static double Zu(double schwelle)
    {
        // A threshold of 1000 gives 1e-9 + 1e-9 = 2e-9. Small thresholds get about 1e-9.
        return ABSOLUT + RELATIV * System.Math.Abs(schwelle);
    }

    /// <summary>Ob der Wert die Schwelle innerhalb der Toleranz erreicht.</summary>
    public static bool SchwelleErreicht(double wert, double schwelle)
    {
        return wert >= schwelle - Zu(schwelle);
    }
}
