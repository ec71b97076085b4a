using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Fensterkennwerte aus den Zusatzspalten eines Katalog-Eintrags und der daraus gerechnete U-Wert des Fensters.
    /// </summary>
    public static class Fensterkennwerte
    {
        /// <summary>Spaltennamen der Fensterkennwerte im Zusatzfeld eines Katalog-Eintrags.</summary>
        public const string SPALTE_UG = "Ug", SPALTE_UF = "Uf", SPALTE_GWERT = "g_Wert", SPALTE_RAHMENANTEIL = "Rahmenanteil";

        /// <summary>Die Fensterspalten aus einem Katalog-Eintrag.</summary>
        public static Fensteraufbau AusAufbau(BauteilaufbauModel m)
        {
            IReadOnlyDictionary<string, object> z = m?.Zusatz ?? new Dictionary<string, object>();
            return new Fensteraufbau(Bauteilkatalog.Zahl(z, SPALTE_UG), Bauteilkatalog.Zahl(z, SPALTE_UF), Bauteilkatalog.Zahl(z, SPALTE_GWERT),
                Bauteilkatalog.Zahl(z, SPALTE_RAHMENANTEIL), Bauteilkatalog.Zahl(z, "Psi_Glasrand"));
        }

        /// <summary>Ob unter der Bauteilart Fensterkennwerte erhoben werden.</summary>
        public static bool IstFensterart(string bauteilart)
            => bauteilart == "FENSTER" || bauteilart == "VORHANGFASSADE";

        /// <summary>
        /// U-Wert des Fensters, W/(m²·K): Ug und Uf nach dem Rahmenanteil gewichtet, dazu der Glasrandzuschlag, wenn Psi und eine positive
        /// Fläche vorliegen. <c>null</c> ohne Ug, bei einem Rahmenanteil außerhalb von 0 bis 1 oder ohne Uf bei einem Rahmenanteil über 0.
        /// </summary>
        public static double? Uw(Fensteraufbau f, double? flaeche_M2)
        {
            // Without a glazing value there is no basis for Uw, so no frame share or Psi can
            // rescue the result.
            if (f?.Ug is null)
            {
                return null;
            }
            double anteil = f.Rahmenanteil ?? 0.0;
            // A frame share outside 0..1 would give a negative weight to glass or frame, so the
            // value is rejected rather than clamped.
            if (anteil < 0.0 || anteil > 1.0)
            {
                return null;
            }
            // A missing frame share counts as pure glazing; only a real frame share needs Uf.
            // Example: Ug 1.1, Uf 1.4, share 0.3 gives 0.7·1.1 + 0.3·1.4 = 1.19.
            if (anteil > 0.0 && f.Uf is null)
            {
                return null;
            }
            double uw = (1.0 - anteil) * f.Ug.Value + anteil * (f.Uf ?? 0.0);
            // The edge surcharge is spread over the whole window area, so a missing or
            // non-positive area skips it instead of dividing by zero.
            if (f.PsiGlasrand is double psi && flaeche_M2 is double flaeche && flaeche > 0.0)
            {
                uw += Glasrandlaenge(flaeche, anteil) * psi / flaeche;
            }
            return uw;
        }

        /// <summary>
        /// Länge des Glasrands, m, genähert als Umfang eines Quadrats mit der Glasfläche.
        /// </summary>
        public static double Glasrandlaenge(double flaeche_M2, double rahmenanteil)
            => 4.0 * Math.Sqrt(Math.Max(0.0, (1.0 - rahmenanteil) * flaeche_M2));
    }
}
