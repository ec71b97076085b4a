namespace WindowsFormsApplication1;

/// <summary>
/// Bestandteil eines Zahlungsbildes: Beträge je Jahr und Barwert.
/// </summary>
public sealed class Zahlungsbestandteil
{
    /// <summary>
    /// Starts empty, so Nominal is 0 and Jahre() is empty until a row is set.
    /// </summary>
    public double[] JeJahr = new double[0]; // nominal, je Jahr
    public double Barwert;
    // Summe der Jahresbeträge, Jahr 0 inklusive.
    public double Nominal {
        get {
            double nominal = 0.0;
            if (JeJahr != null) {
                foreach (double wert in JeJahr) {
                    nominal = nominal + wert;
                }
            }
            return nominal;
        }
    }

    /// <summary>Nominalbetrag im Jahr t (0, wenn t außerhalb).</summary>
    public double Wert(int t)
    {
        // A negative or too large t gives 0.
        if (JeJahr == null || t < 0 || t >= JeJahr.Length)
        {
            return 0.0;
        }

        return JeJahr[t];
    }

    /// <summary>Jahre mit von null abweichendem Betrag.</summary>
    public System.Collections.Generic.List<int> Jahre()
    {
        System.Collections.Generic.List<int> jahre = new System.Collections.Generic.List<int>();
        if (JeJahr != null)
        {
            // Year 0 is included.
            for (int t = 0; t < JeJahr.Length; t++)
            {
                if (JeJahr[t] != 0.0)
                {
                    jahre.Add(t);
                }
            }
        }
        return jahre;
    }

    public string Schluessel = "";
}
