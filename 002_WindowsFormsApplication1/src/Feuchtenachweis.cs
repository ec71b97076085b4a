/*
 * Runs the chosen method for the main build-up and then for each side section, and attaches the
 * side results to the main result.
 */
namespace WindowsFormsApplication1;

/// <summary>
/// Feuchteschutznachweis nach dem gewählten Verfahren, je Abschnitt einzeln,
/// auch für die Nebenabschnitte.
/// </summary>
public static class Feuchtenachweis
{
    /// <summary>
    /// Side sections use the same method, position and climates as the main build-up. A null
    /// build-up is still passed on, and Einzeln decides how to report it.
    /// </summary>
    public static Feuchteergebnis Rechnen(
        Diffusionsaufbau? aufbau,
        Feuchteverfahren verfahren = Feuchteverfahren.Glaser,
        GlaserBauteillage lage = GlaserBauteillage.WandOderDecke,
        Monatsklima? monatsklima = null,
        Innenklima13788? innen = null)
    {
        Feuchteergebnis e = Einzeln(aufbau, verfahren, lage, monatsklima, innen);
        if (aufbau?.Nebenabschnitte != null)
        {
            foreach (Diffusionsaufbau n in aufbau.Nebenabschnitte)
            {
                e.Nebenabschnitte.Add(Einzeln(
                    n, verfahren, lage, monatsklima, innen));
            }
        }

        return e;
    }

    private static Feuchteergebnis Einzeln(
        Diffusionsaufbau? aufbau, Feuchteverfahren verfahren,
        GlaserBauteillage lage, Monatsklima? monatsklima,
        Innenklima13788? innen)
    {
        // Every method other than Glaser takes the monthly balance. Without an interior climate it
        // uses Innenklima13788.Feuchteklasse(3, 20).
        return verfahren switch
        {
            Feuchteverfahren.Glaser => GlaserPeriodenbilanz.Rechnen(aufbau, lage),
            _ => Monatsbilanz13788.Rechnen(aufbau, monatsklima,
                    innen ?? Innenklima13788.Feuchteklasse(3, 20))
        };
    }
}
