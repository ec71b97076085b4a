using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Laufende Kosten: Betrag einer Kostenposition aus ihrer Bemessung sowie
    /// Investitionssummen je Komponente und Anlage.
    /// </summary>
    internal static class BetriebskostenCtrl
    {
        internal const int KOMPONENTE_HEIZKESSEL = 2;
        internal const int KOMPONENTE_BHKW = 7;
        internal const int KOMPONENTE_PUFFERSPEICHER = 6;

        /// <summary>
        /// Betrag EINER Position aus ihrer Aufschlüsselung (Bemessung + Menge + Einheitpreis).
        /// <para>Bemessung "BETRAG" (und jede unbekannte Bemessung): der eingegebene Wert selbst.</para>
        /// Vorzeichen: ein Ertrag wird als negativer Betrag geführt.
        /// <para>PROZENT erwartet die Eingabe in PROZENT (3 für 3 %).</para>
        /// <para>JAHRESBETRAG trägt bereits den vollen Jahresbetrag und wird nicht nochmals mit
        /// der Menge multipliziert.</para>
        /// </summary>
        internal static double Betrag(string bemessung, double eingegeben,
            double? menge, double? satz, bool istErloes)
        {
            double betrag;
            // A flat or annual amount already carries the full value, so quantity and rate are
            // ignored here even when both are set.
            if (string.IsNullOrEmpty(bemessung)
                || string.Equals(bemessung, "BETRAG", StringComparison.Ordinal)
                || string.Equals(bemessung, "JAHRESBETRAG", StringComparison.Ordinal))
                betrag = eingegeben;
            else if (!menge.HasValue || !satz.HasValue)
                betrag = eingegeben;
            else
            {
                // Example: investment 20000 with rate 3 under a percentage basis gives 20000 * 3 /
                // 100 = 600.
                double m = menge.Value, s = satz.Value;
                // PROZENT-Bemessungen erwarten den Satz in Prozent (3 für 3 %) → Faktor 1/100.
                if (string.Equals(bemessung, "PROZENT_INVESTITION", StringComparison.Ordinal)
                    || string.Equals(bemessung, "PROZENT_BRENNSTOFFKOSTEN", StringComparison.Ordinal)
                    || string.Equals(bemessung, "PROZENT_ERZEUGERKOSTEN", StringComparison.Ordinal)
                    || string.Equals(bemessung, "PROZENT_STROMKOSTEN", StringComparison.Ordinal)
                    || string.Equals(bemessung, "PROZENT_ENDENERGIEKOSTEN", StringComparison.Ordinal)
                    || string.Equals(bemessung, "PROZENT_ENDENERGIEBEDARF", StringComparison.Ordinal))
                    betrag = m * s / 100.0;
                else if (string.Equals(bemessung, "EUR_PRO_H", StringComparison.Ordinal)
                    || string.Equals(bemessung, "EUR_PRO_KWH", StringComparison.Ordinal)
                    || string.Equals(bemessung, "EUR_PRO_KWH_THERMISCH", StringComparison.Ordinal)
                    || string.Equals(bemessung, "EUR_PRO_KWH_ELEKTRISCH", StringComparison.Ordinal)
                    || string.Equals(bemessung, "EUR_PRO_KW_LEISTUNG", StringComparison.Ordinal)
                    || string.Equals(bemessung, "EUR_PRO_KW_HEIZLEISTUNG", StringComparison.Ordinal)
                    || string.Equals(bemessung, "EUR_PRO_KW_ELEKTRISCH", StringComparison.Ordinal)
                    || string.Equals(bemessung, "EUR_PRO_KWP", StringComparison.Ordinal)
                    || string.Equals(bemessung, "EUR_PRO_KWH_KAPAZITAET", StringComparison.Ordinal)
                    || string.Equals(bemessung, "EUR_PRO_M2_KOLLEKTOR", StringComparison.Ordinal))
                    betrag = m * s;
                else
                    betrag = eingegeben; // unbekannte Bemessung: wie bisher wirksam
            }
            // Only positive amounts are negated, so a revenue entered as a negative value stays
            // negative instead of flipping back to a cost.
            if (istErloes && betrag > 0) betrag = -betrag; // Ertrag negativ (kostenmindernd)
            return betrag;
        }

        /// <summary>Variante mit den Zusatzangaben einer Kostenposition; ohne Zusatz gilt der
        /// eingegebene Wert.</summary>
        internal static double Betrag(double eingegeben, KostenPositionCtrl.Zusatz z)
        {
            if (z == null) return eingegeben;
            return Betrag(z.Bemessung, eingegeben, z.Menge, z.Einheitpreis, z.IstErloes);
        }

        /// <summary>Faktor einer Bemessung nach der Regel von Betrag() — 1 oder 0,01 — bzw. null,
        /// wenn die Bemessung keinem dieser Faktoren folgt.</summary>
        internal static double? Bemessungsfaktor(string bemessung)
        {
            // Probes the rule with quantity 1 and rate 1 and input 0: percentage bases give 0.01,
            // unit rates give 1, and flat, unknown or empty bases give 0 and so return null.
            double f = Betrag(bemessung, 0, 1, 1, false);
            if (f == 1.0) return 1;
            if (Math.Abs(f - 0.01) < 1e-15) return 0.01;
            return null;
        }

        /// <summary>Einheit der Spalte Satz je Bemessung — vorrangig aus dem Katalog
        /// (BemessungKatalog.Einheit).</summary>
        internal static string SatzEinheit(string bemessung)
        {
            return SatzEinheit(bemessung, 0);
        }

        internal static string SatzEinheit(string bemessung, int komponente)
        {
            return SatzEinheit(bemessung, komponente, false);
        }

        /// <summary>Variante mit Betriebs-Flag, das an den Katalog weitergereicht wird.</summary>
        internal static string SatzEinheit(string bemessung, int komponente, bool betrieb)
        {
            // BETRAG goes past the catalog on purpose and ends at the plain currency unit.
            if (BemessungKatalog.Finde(bemessung) != null
                && !string.Equals(bemessung, "BETRAG", StringComparison.Ordinal))
                return BemessungKatalog.Einheit(bemessung, komponente, betrieb);
            if (string.Equals(bemessung, "PROZENT_INVESTITION", StringComparison.Ordinal)
                || string.Equals(bemessung, "PROZENT_BRENNSTOFFKOSTEN", StringComparison.Ordinal))
                return "%";
            if (string.Equals(bemessung, "EUR_PRO_H", StringComparison.Ordinal)) return "€/h";
            if (string.Equals(bemessung, "EUR_PRO_KWH", StringComparison.Ordinal)) return "€/kWh";
            return "€";
        }

        /// <summary>Komponentengebundene Mengeneinheiten stehen in BemessungKatalog.Mengeneinheit.</summary>
        internal static string MengenEinheit(string bemessung, int komponente)
        {
            return BemessungKatalog.Mengeneinheit(bemessung, komponente);
        }

        /// <summary>
        /// Investitionssummen je (Komponente, Anlage) für das Szenario „Erwartet“.
        /// Ergebnis leer bei jedem Fehler.
        /// </summary>
        internal static Dictionary<KeyValuePair<int, int>, double> Kaskadensummen(int projektID)
        {
            return Kaskadensummen(projektID, null);
        }

        /// <summary>Variante für einen Szenariosatz; ohne Satz gilt das Szenario „Erwartet“.</summary>
        internal static Dictionary<KeyValuePair<int, int>, double> Kaskadensummen(int projektID, SzenarioSatz satz)
        {
            string szenario = satz != null ? satz.Szenario : "Erwartet";
            // Any exception gives an empty dictionary, which makes InvestSumme fall back to the
            // SQL sum.
            try { return InvestKaskade.Summen(projektID, szenario, satz); }
            catch { return new Dictionary<KeyValuePair<int, int>, double>(); }
        }

        private static double? InvestSumme(int projektID, int komponentenID, int idAnlage,
                                           Dictionary<KeyValuePair<int, int>, double> kaskade)
        {
            // Vorhandene Kaskade: nach Komponente und Anlage gefiltert aufaddiert.
            if (kaskade != null && kaskade.Count > 0)
            {
                double sumC = 0;
                bool gefunden = false;
                foreach (KeyValuePair<KeyValuePair<int, int>, double> eintrag in kaskade)
                {
                    // An id of 0 or less matches every key, so the same loop serves the
                    // component-only and project-wide sums.
                    if (komponentenID > 0 && eintrag.Key.Key != komponentenID) continue;
                    if (idAnlage > 0 && eintrag.Key.Value != idAnlage) continue;
                    sumC += eintrag.Value;
                    gefunden = true;
                }
                return gefunden ? sumC : (double?)null;
            }
            return InvestSummeSql(projektID, komponentenID, idAnlage);
        }

        /// <summary>Einzelsumme direkt aus der Tabelle — nachrangiger Fall, wenn keine Kaskade
        /// ermittelt werden konnte.</summary>
        private static double? InvestSummeSql(int projektID, int komponentenID, int idAnlage)
        {
            bool trageArt = true; // Zuschüsse zählen nicht zu den Investitionskosten.
            try
            {
                string sql = "SELECT SUM(EingegebenerWert) FROM Tab_ProjektWerte "
                           + "WHERE ProjektID = ? AND KategorieID = ?";
                var p = new System.Collections.Generic.List<DbParam>();
                p.Add(new DbParam("@p", projektID));
                p.Add(new DbParam("@k", 1)); // KriterienKategorieID.Investitionen
                if (komponentenID > 0)
                {
                    sql += " AND KomponentenID = ?";
                    p.Add(new DbParam("@c", komponentenID));
                }
                // The plant filter is only added when the column exists; otherwise the sum covers
                // all plants of the component.
                if (idAnlage > 0 && AnlagenSpalteVorhanden())
                {
                    sql += " AND [ID_Anlage] = ?";
                    p.Add(new DbParam("@a", idAnlage));
                }
                if (trageArt)
                {
                    // Zuschüsse ausschließen.
                    sql += " AND (([Kostenart] IS NULL) OR ([Kostenart] <> ?))";
                    p.Add(new DbParam("@art", "ZUSCHUSS"));
                }
                object result = DataRepository.ExecuteScalar(sql, p.ToArray());
                // SUM over no rows yields NULL, which becomes null here rather than 0.
                return result != null && result != DBNull.Value
                    ? Convert.ToDouble(result) : (double?)null;
            }
            catch { return null; }
        }

        private static bool? _anlagenSpalte;

        /// <summary>Ob Tab_ProjektWerte die Spalte ID_Anlage führt (einmal ermittelt, dann gemerkt).</summary>
        private static bool AnlagenSpalteVorhanden()
        {
            // The result is cached for the life of the process, so a column added later is not
            // seen until restart.
            if (!_anlagenSpalte.HasValue)
                _anlagenSpalte = WirtschaftlichkeitCtrl.SpalteVorhanden("Tab_ProjektWerte", "ID_Anlage");
            return _anlagenSpalte.Value;
        }

        /// <summary>
        /// Summe der Investitionswerte (KategorieID=1) für KOMPONENTE und Anlage:
        /// erst je (Komponente, Anlage); ist die leer oder null, je Komponente ohne Anlage; als letzter
        /// Rückfall die Summe aller Investitionswerte des Projekts.
        /// </summary>
        internal static double? InvestSummeFuer(int projektID, int komponentenID, int idAnlage)
        {
            return InvestSummeFuer(projektID, komponentenID, idAnlage, Kaskadensummen(projektID));
        }

        internal static double? InvestSummeFuer(int projektID, int komponentenID, int idAnlage,
                                                Dictionary<KeyValuePair<int, int>, double> kaskade)
        {
            // The fallback order is component with plant, then component alone, then the whole
            // project; a sum of zero counts as empty, so a plant holding only zero values falls
            // through to the wider sums.
            if (idAnlage > 0)
            {
                double? sum = InvestSumme(projektID, komponentenID, idAnlage, kaskade);
                if (sum.HasValue && sum.Value != 0) return sum;
            }
            if (komponentenID > 0)
            {
                double? perKomp = InvestSumme(projektID, komponentenID, 0, kaskade);
                if (perKomp.HasValue && perKomp.Value != 0) return perKomp;
            }
            // Component 0 and plant 0 disable both filters, so this is the total of all investment
            // values.
            return InvestSumme(projektID, 0, 0, kaskade);
        }
    }
}
