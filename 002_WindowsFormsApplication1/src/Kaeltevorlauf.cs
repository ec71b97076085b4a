using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Pr&#xFC;ft den angenommenen K&#xE4;ltevorlauf gegen die verlangten Temperaturen und die
    /// K&#xE4;lte-Speicher.
    /// </summary>
    internal static class Kaeltevorlauf
    {
        /// <summary>
        /// Niedrigste verlangte Temperatur; <c>NaN</c>, wenn es keine gibt.
        /// Nichtendliche Werte z&#xE4;hlen nicht.
        /// </summary>
        internal static double KaeltesterVerlangter(IEnumerable<double> verlangtC)
        {
            // NaN stands for "nothing found yet", so the first finite value always takes over;
            // empty or all non-finite input returns NaN.
            double kaeltester = double.NaN;
            if (verlangtC == null)
                return kaeltester;

            foreach (double v in verlangtC)
            {
                // NaN and infinities are skipped so that one bad entry cannot become the minimum.
                // Example: {NaN, 12, 7} gives 7.
                if (double.IsNaN(v) || double.IsInfinity(v))
                    continue;

                if (double.IsNaN(kaeltester) || v < kaeltester)
                    kaeltester = v;
            }
            return kaeltester;
        }

        /// <summary>
        /// Vorlauftemperatur des k&#xE4;ltesten Kaelte-Speichers, dessen R&#xFC;cklauf h&#xF6;her liegt als
        /// der Vorlauf: <c>NaN</c>, wenn es ihn nicht gibt.
        /// </summary>
        internal static double SpeicherVorlauf(IEnumerable<SimulationPufferspeicher> speicher)
        {
            double kaeltester = double.NaN;
            if (speicher == null)
                return kaeltester;

            foreach (SimulationPufferspeicher s in speicher)
            {
                // Only stores whose return is above their flow count. The negated comparison also
                // drops a store where either temperature is NaN.
                if (s == null || !(s.KaltRuecklauf > s.KaltVorlauf))
                    continue;

                // The coldest flow wins across the stores. Example: flows 8 and 6 with higher
                // returns give 6.
                if (double.IsNaN(kaeltester) || s.KaltVorlauf < kaeltester)
                    kaeltester = s.KaltVorlauf;
            }
            return kaeltester;
        }

        /// <summary>
        /// Liegt der Vorlauf &#xFC;ber dem Vorlauf des K&#xE4;lte-Speichers, gilt der Speichervorlauf.
        /// <c>speicherVorlaufC</c> ist <c>NaN</c>, solange kein Speicher in Frage kommt.
        /// </summary>
        internal static double MitSpeicherregel(double vorlaufC, double speicherVorlaufC)
            => !double.IsNaN(speicherVorlaufC) && vorlaufC > speicherVorlaufC ? speicherVorlaufC : vorlaufC;
    }
}
