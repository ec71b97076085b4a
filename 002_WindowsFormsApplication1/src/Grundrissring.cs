/*
 * Holds a closed ground-plan ring in millimetre points, fixing its orientation and area once at
 * construction from the doubled signed area returned by Koerpergrundriss.DoppelteFlaeche, and
 * converts the points to metres on request.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein geschlossener Ring im Grundriss, in Millimeterpunkten. <see cref="IstLoch"/> markiert
    /// Ringe mit negativer (uhrzeigersinniger) Orientierung.
    /// </summary>
    internal sealed class Grundrissring
    {
        internal Grundrissring(System.Collections.Generic.IReadOnlyList<long[]> punkteMm)
        {
            // A null input becomes an empty list, so Count and enumeration work later.
            PunkteMm = punkteMm ?? System.Array.Empty<long[]>();
            long doppelt = Koerpergrundriss.DoppelteFlaeche(PunkteMm);
            IstLoch = doppelt < 0;
            // Halving gives mm², and dividing by 1e6 gives m²; a doubled area of -2,000,000 yields
            // 1.0 m² as a hole.
            FlaecheM2 = System.Math.Abs(doppelt) / 2.0 / 1e6;
        }

        internal System.Collections.Generic.IReadOnlyList<long[]> PunkteMm { get; }
        internal bool IstLoch { get; }
        /// <summary>Betrag der Ringflaeche in Quadratmetern.</summary>
        internal double FlaecheM2 { get; }

        /// <summary>Ringpunkte in Meter.</summary>
        internal System.Collections.Generic.IReadOnlyList<double[]> PunkteM
        {
            get
            {
                // Builds a new list on each access and reads only the first two coordinates of
                // each point.
                return System.Linq.Enumerable.ToList(
                    System.Linq.Enumerable.Select(PunkteMm,
                        p => new double[] { p[0] / 1000.0, p[1] / 1000.0 }));
            }
        }

        public override string ToString()
        {
            return (IstLoch ? "Loch " : "Ring ")
                + PunkteMm.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Punkte";
        }
    }
}
