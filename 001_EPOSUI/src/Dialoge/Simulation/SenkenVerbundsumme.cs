using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Simulation
{
    /// <summary>
    /// Ergebnis je Senken-Verbund: Summe, Zahl der eingegangenen Senken und
    /// die Senken, die nicht mitgerechnet wurden.
    /// </summary>
    /// <param name="Kwh">Die Summe in kWh.</param>
    /// <param name="Gezaehlt">Wie viele Senken mit ihrem Beitrag eingingen.</param>
    /// <param name="NichtMitgerechnet">Die Senken, deren Beitrag fehlt.</param>
    public sealed record SenkenVerbundsumme(
        double Kwh,
        int Gezaehlt,
        IReadOnlyList<string> NichtMitgerechnet);
}
