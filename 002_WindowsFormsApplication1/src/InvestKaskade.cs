using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Investitionen eines Projekts (Kategorie 1 in Tab_ProjektWerte) je Position: Betrag nach
    /// der Bemessung (<see cref="BetriebskostenCtrl.Betrag(string, double, double?, double?, bool)"/>),
    /// im Szenario um dessen Abweichung der Investition verändert.
    /// </summary>
    internal static class InvestKaskade
    {
        /// <summary>Eine Investitionsposition.</summary>
        internal sealed class Zeile
        {
            public int Komponente;
            /// <summary>Die Anlage; 0 ohne Anlagenbezug.</summary>
            public int Anlage;
            public double Betrag;
            /// <summary>Kostenart ZUSCHUSS: zählt nicht zu den Investitionskosten.</summary>
            public bool Zuschuss;
            /// <summary>Jahr des Einsatzes; 0 ohne Angabe.</summary>
            public int Start;
        }

        /// <summary>
        /// Die Positionen des Projekts. Im Szenario „Erwartet“ (oder ohne Satz) gelten die Beträge
        /// wie eingegeben; sonst wird jeder Betrag um <see cref="SzenarioSatz.InvestitionAenderung"/> Prozent verändert.
        /// </summary>
        internal static List<Zeile> Zeilen(int projektID, string szenario, SzenarioSatz satz)
        {
            var liste = new List<Zeile>();
            if (projektID <= 0) return liste;
            double faktor = 1.0;
            if (satz != null && satz.InvestitionAenderung.HasValue
                && !string.Equals(szenario, "Erwartet", StringComparison.Ordinal))
                faktor = 1.0 + satz.InvestitionAenderung.Value / 100.0;

            DataTable t = DataRepository.GetDataTable(
                "SELECT KomponentenID, ID_Anlage, Bemessung, Menge, Einheitpreis, EingegebenerWert, IstErloes, Kostenart, StartJahr "
                + "FROM Tab_ProjektWerte WHERE ProjektID = ? AND KategorieID = ?",
                new DbParam("@p", projektID), new DbParam("@k", 1));
            if (t == null) return liste;
            foreach (DataRow r in t.Rows)
            {
                string kostenart = r["Kostenart"] == DBNull.Value ? "" : Convert.ToString(r["Kostenart"], CultureInfo.InvariantCulture);
                double betrag = BetriebskostenCtrl.Betrag(
                    r["Bemessung"] == DBNull.Value ? "" : Convert.ToString(r["Bemessung"], CultureInfo.InvariantCulture),
                    Zahl(r["EingegebenerWert"]) ?? 0.0, Zahl(r["Menge"]), Zahl(r["Einheitpreis"]),
                    r["IstErloes"] != DBNull.Value && Convert.ToInt32(r["IstErloes"], CultureInfo.InvariantCulture) != 0);
                liste.Add(new Zeile
                {
                    Komponente = Ganz(r["KomponentenID"]),
                    Anlage = Ganz(r["ID_Anlage"]),
                    Betrag = betrag * faktor,
                    Zuschuss = string.Equals(kostenart, "ZUSCHUSS", StringComparison.Ordinal),
                    Start = Ganz(r["StartJahr"]),
                });
            }
            return liste;
        }

        /// <summary>
        /// Die Investitionssummen je (Komponente, Anlage) ohne Zuschüsse. Ein Projekt ohne
        /// Investitionen gibt ein leeres Verzeichnis.
        /// </summary>
        internal static Dictionary<KeyValuePair<int, int>, double> Summen(int projektID, string szenario, SzenarioSatz satz)
        {
            var d = new Dictionary<KeyValuePair<int, int>, double>();
            foreach (Zeile z in Zeilen(projektID, szenario, satz))
            {
                if (z.Zuschuss) continue;
                var schluessel = new KeyValuePair<int, int>(z.Komponente, z.Anlage);
                d[schluessel] = d.TryGetValue(schluessel, out double a) ? a + z.Betrag : z.Betrag;
            }
            return d;
        }

        private static double? Zahl(object o)
            => o == null || o == DBNull.Value ? (double?)null : Convert.ToDouble(o, CultureInfo.InvariantCulture);

        private static int Ganz(object o)
            => o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);
    }
}
