using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public sealed partial class Kaeltekaskade
    {
        /// <summary>Die Kältespeicher der Kaskade; <c>null</c> ohne Speicher.</summary>
        public List<SimulationPufferspeicher> Speicher;

        /// <summary>Die von allen Erzeugern gedeckte Kälte im Jahr [kWh].</summary>
        public double DeckungGesamtKwh => Summe(z => z.KaelteGesamtKwh);

        /// <summary>Der Strom aller Erzeuger im Jahr [kWh].</summary>
        public double StromGesamtKwh => Summe(z => z.StromGesamtKwh);

        /// <summary>Der Hilfsstrom aller Erzeuger im Jahr [kWh].</summary>
        public double HilfsstromGesamtKwh => Summe(z => z.HilfsstromGesamtKwh);

        /// <summary>Die Jahresarbeitszahl der Kaskade: gedeckte Kälte durch Strom; 0 ohne Strom.</summary>
        public double EerJahreswert
        {
            get
            {
                double strom = StromGesamtKwh;
                return strom > 0 ? DeckungGesamtKwh / strom : 0;
            }
        }

        /// <summary>Die Tage des Jahres, an denen ein Erzeuger in wenigstens einer Stunde Kälte liefert.</summary>
        public int AnzahlKuehltage
        {
            get
            {
                var tage = new HashSet<int>();
                foreach (Kaelteerzeuger z in Erzeuger)
                {
                    double[] k = z?.Kaelte_stuendlich;
                    if (k == null) continue;
                    for (int h = 0; h < k.Length; h++)
                        if (k[h] > 0) tage.Add(h / 24);
                }
                return tage.Count;
            }
        }

        private double Summe(System.Func<Kaelteerzeuger, double> wert)
        {
            double s = 0;
            foreach (Kaelteerzeuger z in Erzeuger)
                if (z != null) s += wert(z);
            return s;
        }
    }
}
