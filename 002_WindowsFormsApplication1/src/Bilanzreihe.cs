using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Energiereihe im Stundenraster eines Gemeinjahres (8760 Werte in kWh) mit ihren
    /// Monatssummen.
    /// </summary>
    public sealed class Bilanzreihe
    {
        private static readonly int[] TAGE_JE_MONAT = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>Die Reihe aus den Stundenwerten; übernommen wird eine Kopie.</summary>
        public Bilanzreihe(IReadOnlyList<double> stundenKwh)
        {
            if (stundenKwh is null) throw new ArgumentNullException(nameof(stundenKwh));
            var kopie = new double[stundenKwh.Count];
            for (int i = 0; i < kopie.Length; i++) kopie[i] = stundenKwh[i];
            StundenKwh = kopie;
            // Each month sums its own hours; hours beyond the 8760 of a common year belong to no
            // month.
            var monate = new double[12];
            int stunde = 0;
            for (int m = 0; m < 12; m++)
                for (int h = 0; h < TAGE_JE_MONAT[m] * 24 && stunde < kopie.Length; h++, stunde++)
                    monate[m] += kopie[stunde];
            MonatssummenKwh = monate;
        }

        /// <summary>Die Stundenwerte in kWh.</summary>
        public IReadOnlyList<double> StundenKwh { get; }

        /// <summary>Die Summe je Monat (Januar bis Dezember) in kWh.</summary>
        public IReadOnlyList<double> MonatssummenKwh { get; }
    }
}
