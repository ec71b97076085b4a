using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Die Regeln des Temperaturpaars (Vor- und Rücklauf) einer Prozesswärme.</summary>
    public static class Prozesstemperatur
    {
        /// <summary>Die tiefste zulässige Temperatur in °C.</summary>
        public const double MIN_C = 0.0;

        /// <summary>Die höchste zulässige Temperatur in °C.</summary>
        public const double MAX_C = 200.0;

        /// <summary>
        /// Prüft ein Temperaturpaar: beide leer (keine Vorgabe) oder beide belegt, jede in
        /// <see cref="MIN_C"/> … <see cref="MAX_C"/>, der Vorlauf über dem Rücklauf. <c>null</c>,
        /// wenn das Paar stimmt, sonst die Meldung.
        /// </summary>
        public static string Paarpruefung(double? vorlauf, double? ruecklauf)
        {
            if (vorlauf is null && ruecklauf is null) return null;
            if (vorlauf is not double v || ruecklauf is not double r) return Resource.PW_MSG_TEMPERATUR_PAAR;
            if (!Im(v) || !Im(r)) return Resource.PW_MSG_TEMPERATUR_BEREICH;
            return v > r ? null : Resource.PW_MSG_TEMPERATUR_REIHENFOLGE;
        }

        private static bool Im(double t) => double.IsFinite(t) && t >= MIN_C && t <= MAX_C;
    }
}
