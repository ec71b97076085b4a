namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Temperaturkorrektur der Modulkennwerte für die Strangauslegung: Spannung und Strom
    /// eines Strangs bei einer Modultemperatur, aus den Werten bei Standard-Testbedingungen
    /// (25 °C) und dem Temperaturbeiwert in %/K. Fehlt ein Kennwert oder sein Beiwert, gibt es
    /// keine Aussage (<c>null</c>).
    /// </summary>
    public static class StrangPlausibilitaet
    {
        /// <summary>Die Modultemperatur der Standard-Testbedingungen [°C].</summary>
        public const double T_STC = 25.0;

        /// <summary>
        /// Die Spannung von <paramref name="inReihe"/> Modulen in Reihe bei der Temperatur
        /// <paramref name="t"/>: n · U_STC · (1 + β/100 · (t − 25)).
        /// </summary>
        public static double? SpannungReihe(int inReihe, double? uStc, double? betaProzentJeK, double t)
        {
            if (inReihe < 1 || !Gueltig(uStc) || !(uStc > 0) || !Gueltig(betaProzentJeK) || double.IsNaN(t))
                return null;
            // Example: 40 V, −0.3 %/K at −10 °C gives 40 · (1 + 0.105) = 44.2 V per module.
            return inReihe * uStc.Value * (1.0 + betaProzentJeK.Value / 100.0 * (t - T_STC));
        }

        /// <summary>
        /// Die Leerlaufspannung der Reihe im kalten Fall: wie <see cref="SpannungReihe"/>, aber nie
        /// unter dem Wert bei Standard-Testbedingungen, damit die Prüfung der Höchstspannung auf
        /// der sicheren Seite bleibt.
        /// </summary>
        public static double? UocKaltReihe(int inReihe, double? uocStc, double? betaProzentJeK, double tKalt)
        {
            double? u = SpannungReihe(inReihe, uocStc, betaProzentJeK, tKalt);
            if (u == null)
                return null;
            double stc = inReihe * uocStc.Value;
            return u.Value > stc ? u.Value : stc;
        }

        /// <summary>
        /// Der Strom eines Strangs bei der heißen Modultemperatur: der Kurzschlussstrom des Moduls
        /// mit der thermischen Korrektur I_SC · (1 + α/100 · (t − 25)); in Reihe geschaltete
        /// Module führen denselben Strom.
        /// </summary>
        public static double? StromJeStrang(PhotovoltaikModel modul, double tHeiss)
        {
            if (modul == null || !Gueltig(modul.m_I_Kurzschluss) || !(modul.m_I_Kurzschluss > 0)
                || !Gueltig(modul.m_alpha_SC) || double.IsNaN(tHeiss))
                return null;
            // Example: 10 A, +0.05 %/K at 70 °C gives 10 · 1.0225 = 10.225 A.
            return modul.m_I_Kurzschluss.Value * (1.0 + modul.m_alpha_SC.Value / 100.0 * (tHeiss - T_STC));
        }

        private static bool Gueltig(double? w) => w.HasValue && !double.IsNaN(w.Value) && !double.IsInfinity(w.Value);
    }
}
