/*
 * Plain data holder for computed euro amounts, two MWh quantities, two TarifKosten breakdowns and
 * a list of text lines, with objects and the list created empty.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public class StromErloesErgebnis
    {
        public double VermiedenArbeitEur;
        public double VermiedenLeistungEur;
        public double VermiedenGesamtEur;
        public double EinspeiseerloesEur;
        public double EinspeisungMWh;
        public double VermiedenMengeMWh;

        public TarifKosten Bezug = new TarifKosten();
        public TarifKosten Reststrom = new TarifKosten();

        public List<string> Herleitung = new List<string>();
    }
}
