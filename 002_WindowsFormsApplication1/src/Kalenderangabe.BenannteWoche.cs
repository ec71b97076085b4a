using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Was ein Konditionierungskalender angibt. Dieser Teil nennt die benannte Woche einer Wochenangabe.</summary>
    public sealed partial class Kalenderangabe
    {
        /// <summary>
        /// Die benannte Woche der Ebene (<see cref="Konditionierungsstand.Wochen"/>), aus der die
        /// Wochenangabe stammt; <c>null</c> für eine eigene Woche und jede andere Art.
        /// </summary>
        public long? IdWoche { get; private init; }

        /// <summary>Eine Woche aus den 168 Stundenwerten der benannten Woche mit der Nummer.</summary>
        public static Kalenderangabe AusBenannterWoche(IReadOnlyList<double> woche, long idWoche)
        {
            var a = AusWoche(woche);
            return new Kalenderangabe(a.Art, a.Wert, a.Woche, a.WieWochentag) { IdWoche = idWoche };
        }
    }
}
