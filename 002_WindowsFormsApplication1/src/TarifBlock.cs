/*
 * Pricing data types: a tier with an upper kW bound and seasonal prices, a role with fixed prices
 * and a list of tiers, and a cost breakdown whose total is computed from its three parts.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public class LeistungsStufe
    {
        public double ObergrenzeKW;
        public double PreisSommer;
        public double PreisWinter;

        public LeistungsStufe()
        {
        }

        public LeistungsStufe(double obergrenzeKW, double preisSommer, double preisWinter)
        {
            ObergrenzeKW = obergrenzeKW;
            PreisSommer = preisSommer;
            PreisWinter = preisWinter;
        }

        /// <summary>
        /// True when either seasonal price is nonzero, whatever ObergrenzeKW holds.
        /// </summary>
        public bool Gepflegt { get { return PreisSommer != 0 || PreisWinter != 0; } }
    }

    public class TarifRolle
    {
        public string Rolle = "";
        public string Leistungsmodell = "MONATLICH";
        public double? ArbeitspreisEurKWh;
        public double GrundpreisEurJahr;
        public double MonatspreisEurKWMonat;
        public List<LeistungsStufe> Stufen = new List<LeistungsStufe>();
    }

    public class TarifKosten
    {
        public double ArbeitEur;
        public double LeistungEur;
        public double GrundpreisEur;
        /// <summary>
        /// Computed on each read, so it always reflects the current three parts.
        /// </summary>
        public double SummeEur { get { return ArbeitEur + LeistungEur + GrundpreisEur; } }
    }
}
