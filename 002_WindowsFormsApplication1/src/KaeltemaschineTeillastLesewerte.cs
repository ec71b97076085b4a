namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Teillast-Lesewerte einer Kältemaschine: der EER-Faktor ihrer Teillastkurve bei 25, 50
    /// und 75 % Lastgrad.
    /// </summary>
    public sealed record KaeltemaschineTeillastLesewerte(double G25, double G50, double G75)
    {
        /// <summary>
        /// Die Lesewerte der Maschine; <c>null</c> ohne Maschine oder ohne Teillastkurve (der
        /// lineare Weg hat überall den Faktor 1).
        /// </summary>
        public static KaeltemaschineTeillastLesewerte Aus(KaeltemaschineModel m)
        {
            if (m == null) return null;
            Kaeltemaschinenteillast t = Kaeltemaschinenteillast.Bilden(m.Teillast_Weg,
                m.Teillastkurve_a ?? 0.0, m.Teillastkurve_b ?? 0.0, m.Teillastkurve_c ?? 0.0,
                m.Teillastkurve_Lastgrad_Min ?? 0.0, m.Taktverlustfaktor_Cd ?? 0.0, m.Verdichterregelung,
                m.Saisonkennzahl_Art, m.Saisonkennzahl ?? 0.0);
            if (t.Weg != Kaeltemaschinenteillast.WEG_KURVE) return null;
            return new KaeltemaschineTeillastLesewerte(t.EerFaktor(0.25), t.EerFaktor(0.5), t.EerFaktor(0.75));
        }
    }
}
