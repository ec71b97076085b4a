/*
 * Plain data holder with three MWh amounts and two Lastbild peak profiles, no logic.
 */
namespace WindowsFormsApplication1
{
    public class StromErloesEingabe
    {
        public double BedarfMWh;
        public double RestbezugMWh;
        public double EinspeisungMWh;
        public StromMatrix.Lastbild LastBedarf;
        public StromMatrix.Lastbild LastRestbezug;
    }
}
