/*
 * Pairs a column name with its numeric values; the constructor stores both as given.
 */
namespace WindowsFormsApplication1
{
    public class CsvSpalte
    {
        public string Name;
        public double[] Werte;

        public CsvSpalte(string name, double[] werte)
        {
            Name = name;
            Werte = werte;
        }
    }
}
