using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Leistungsreihen des Puffers — Heizung, Brauchwasser, Prozess und Kühlung.
    /// Sie ergeben zusammen den Wärmebedarf des Puffers.
    /// </summary>
    public sealed record PufferAuslegungReihen(
        /// <summary>Heizlast, kW.</summary>
        double[] Heizung,
        /// <summary>Brauchwasser, kW.</summary>
        double[] Brauchwasser,
        /// <summary>Prozesswärme, kW.</summary>
        double[] Prozess,
        /// <summary>Was die Tagesprüfung über diese Reihen sagt; <c>null</c>, wenn sie plausibel sind.</summary>
        string Fehlertext)
    {
        /// <summary>Kühlung, kW.</summary>
        public double[] Kuehlung { get; init; }

        /// <summary>
        /// Die Kaeltereihen, die an einzelne Puffer gebunden sind; Schluessel ist die
        /// Puffer-Id.
        /// </summary>
        public IReadOnlyDictionary<int, double[]> KaelteGebunden { get; init; } =
            new Dictionary<int, double[]>();

        /// <summary>
        /// Der <b>Wochentag</b>, nach dem <c>Kuehlung</c> gebildet ist.
        /// </summary>
        public int KaelteWochentag { get; init; }

        /// <summary>
        /// Die Kaeltereihe <b>dieses</b> Puffers: die an ihn gebundene Reihe, sonst die
        /// Kühlung abzüglich aller gebundenen Reihen, nicht negativ. Ohne Kühlung eine
        /// leere Reihe.
        /// </summary>
        public double[] KaeltereiheFuer(int idPuffer, out bool gebunden)
        {
            // The flag is set before the null check on Kuehlung, so it reports the binding even
            // when an empty series is returned.
            gebunden = KaelteGebunden != null && KaelteGebunden.ContainsKey(idPuffer);
            // Without a cooling series there is nothing to share, so even a bound series is not
            // returned.
            if (Kuehlung == null) return System.Array.Empty<double>();
            // Returns a copy, so changes by the caller never alter the stored bound series.
            if (gebunden) return (double[])KaelteGebunden[idPuffer].Clone();
            double[] ausgabe = (double[])Kuehlung.Clone();
            if (KaelteGebunden != null)
            {
                // Subtracts only over the overlapping length; values of a bound series beyond the
                // length of Kuehlung are ignored.
                foreach (KeyValuePair<int, double[]> kv in KaelteGebunden)
                    for (int j = 0; j < ausgabe.Length && j < kv.Value.Length; j++) ausgabe[j] -= kv.Value[j];
            }
            // Clamps negative values and also NaN to zero. Example: Kuehlung [5, 3] and one bound
            // series [2, 4] give [3, -1], then [3, 0].
            for (int j = 0; j < ausgabe.Length; j++) if (!(ausgabe[j] > 0)) ausgabe[j] = 0;
            return ausgabe;
        }

        /// <summary>Ist der Tag plausibel — <b>nur</b> dann sind die Reihen es.</summary>
        public bool Vorhanden => Fehlertext == null && Heizung != null;
    }
}
