using System.Collections.Generic;
using EPOS.UI.Dienste;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    ///     Zusammentrag der Daten, die die Bauteilmaske bearbeitet.
    /// </summary>
    /// <param name="Bauteil">        Der Bauteilkopf. </param>
    /// <param name="Aufbauwahl">     Auswahl der Aufbauten. </param>
    /// <param name="Aufbau">         Der Aufbaureiter des Bauteils. </param>
    public sealed record BauteileditorDaten(
        BauteilkopfDaten Bauteil,
        IReadOnlyList<AufbauWahl> Aufbauwahl,
        AufbaureiterDaten        Aufbau);
}
