using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Tagesaufteilung eines Tagtyps: <see cref="Tage"/> die Tagesindizes, die er
    /// belegt, <see cref="ZapfungKwh"/> die Zapfung, die sich auf jeden von ihnen teilt.
    /// Jeden Tag des Horizonts belegt genau ein Tagtyp
    /// (<see cref="IZapfungstagtyp.IstTagtypAnTag"/>, F-4396-042) — wer summiert,
    /// addiert die Tage disjunkt.
    /// </summary>
    internal sealed record Tagtypverteilung(
        IReadOnlyList<int> Tage, IReadOnlyList<double> ZapfungKwh)
    {
        /// <summary>Summe der Zapfung über alle Tage dieser Verteilung [kWh].</summary>
        public double SummeKwh
        {
            get
            {
                // An empty ZapfungKwh sums to 0.
                double summe = 0;
                foreach (double kwh in ZapfungKwh)
                    summe += kwh;
                return summe;
            }
        }
    }

    /// <summary>
    /// Eine Ensemblezone: eine <see cref="WarmwasserZone"/> mit ihrem eigenen
    /// <b>Tagesgang-Schicksal</b> (<see cref="Dichte"/> als
    /// <see cref="SkalierTageszeitdichte"/> von derselben Zonendichte, F-4396-607) —
    /// nicht die Dichte der Muster-Belegung, und anders als beim <see cref="WarmwasserZone"/>
    /// auch <b>je Zone ihr eigener Tagesgang</b> (F-4396-745).
    /// </summary>
    internal sealed record Ensemblezone(
        int Index,
        string Zone,
        int Einheiten,
        Zapfkategoriensatz Kategorien,
        double TagesmengeKwh,
        double SpreizungK,
        Tageszeitdichte Dichte);

    /// <summary>
    /// Die Perzentile einer Stichprobe von Realisierungswerten (F-4396-838). Gerechnet
    /// wird das übliche <b>nächste-Rang-Perzentil</b>: bei N geordneten Werten das k-te
    /// mit k = ⌈N·p/100⌉, aus der Stichprobe — nie interpoliert (F-4396-973). Was es
    /// bedeutet, entscheidet der Aufrufer über den Quantildrift (F-4396-842, siehe
    /// <b>ZAPF-DRIFT-01</b>). Die Stufen (ml-075).
    /// </summary>
    internal sealed record Perzentilwerte(
        int Anzahl,
        double P50,
        double P90,
        double P95,
        double P99,
        double Minimum,
        double Maximum)
    {
        /// <summary>Die ausgewiesenen Perzentile, der Stufen (ml-075).</summary>
        internal static readonly IReadOnlyList<int> Stufen = Array.AsReadOnly(new[] { 50, 90, 95, 99 });

        /// <summary>Der Wert einer der angebotenen Stufen.</summary>
        internal double Wert(int perzentil) => perzentil switch
        {
            50 => P50,
            90 => P90,
            95 => P95,
            99 => P99,
            _ => throw new ArgumentOutOfRangeException(nameof(perzentil),
                "Perzentile gibt es zu 50, 90, 95 und 99.")
        };

        /// <summary>
        /// Das nächste-Rang-Perzentil aus der Stichprobe: geordnet, das k-te mit
        /// k = ⌈N·p/100⌉ — der aufsteigend geordneten Liste mit 1-basiertem Rang
        /// (F-4396-974). Nie interpoliert.
        /// </summary>
        internal static Perzentilwerte Aus(IReadOnlyList<double> stichprobe)
        {
            // An empty sample has no rank to pick, and geordnet[0] below would fail, so null and
            // empty are both rejected.
            if (stichprobe is null || stichprobe.Count == 0)
                throw new ZapfAuslegungException(
                    ZapfAuslegungsfehler.GroesseUngueltig,
                    ZapfSatz.Neu("AUSLEGUNG_PERZENTIL_OHNE_REALISIERUNG"));

            // Copy before sorting so the caller's list keeps its order.
            double[] geordnet = new double[stichprobe.Count];
            for (int i = 0; i < geordnet.Length; i++)
            {
                // NaN is rejected because Array.Sort places it before every number, where it would
                // become the minimum and shift every rank. Infinities pass.
                if (double.IsNaN(stichprobe[i]))
                    throw new ZapfAuslegungException(
                        ZapfAuslegungsfehler.GroesseUngueltig,
                        ZapfSatz.Neu("AUSLEGUNG_REALISIERUNG_OHNE_WERT"));
                geordnet[i] = stichprobe[i];
            }
            Array.Sort(geordnet);

            // After the ascending sort, the minimum and maximum are simply the first and last
            // elements.
            return new Perzentilwerte(
                geordnet.Length,
                Wert(geordnet, 50),
                Wert(geordnet, 90),
                Wert(geordnet, 95),
                Wert(geordnet, 99),
                geordnet[0],
                geordnet[geordnet.Length - 1]);
        }

        /// <summary>
        /// Der 1-basierte Rang des nächste-Rang-Perzentils: k = ⌈N·p/100⌉, bei einem
        /// Mindestrang von 1 — das kleinste N darf kein Perzentil ohne Wert ausweisen.
        /// </summary>
        internal static int Rang(int anzahl, int perzentil)
        {
            // Integer ceiling of N·p/100, computed in long so p·N cannot overflow int. Example: N
            // = 10, p = 95 gives (950 + 99) / 100 = 10, the largest value. N = 1, p = 50 gives 1.
            long rang = ((long)perzentil * anzahl + 99) / 100;
            // A rank below 1 arises only for N = 0 or p = 0, and it is raised to 1.
            return rang < 1 ? 1 : (int)rang;
        }

        /// <summary>
        /// Der 1-basierte Rang des <b>nächste-Rang-Quantils</b> <i>q</i> (ml-075):
        /// k = ⌈q·N⌉ im geteilten Quantil-Objekt (<b>F-4396-957</b>), begrenzt
        /// auf [1; N] — das schließt das kleinste N mit ein, wo die ganzzahlige
        /// Perzentilrechnung am 1-basierten Rang rundet statt wie hier am Ziel.
        /// </summary>
        internal static int Rang(int anzahl, double quantil)
        {
            // Example: q = 0.9, N = 10 gives k = 9. The clamp keeps q ≤ 0 at rank 1 and q > 1 at
            // rank N.
            long k = (long)Math.Ceiling(quantil * anzahl);
            if (k < 1) k = 1;
            if (k > anzahl) k = anzahl;
            return (int)k;
        }

        /// <summary>
        /// Ranks are 1-based, so subtract 1 to get the array index.
        /// </summary>
        private static double Wert(double[] geordnet, int p) => geordnet[Rang(geordnet.Length, p) - 1];
    }
}
