namespace WindowsFormsApplication1
{
    /// <summary>Das R744-Gerät einer Kältemaschine für den Lauf und die Vorschauen.</summary>
    public static class R744Lauf
    {
        /// <summary>
        /// Das Gerät aus den wirksamen R744-Kenndaten, der Nennkälteleistung und dem Hilfsstrom der
        /// Rückkühlung; <c>null</c>, wenn die Maschine keinen R744-Kreisprozess trägt.
        /// </summary>
        public static R744Geraet Geraet(KaeltemaschineModel m)
        {
            if (m?.R744 == null || !m.R744.KreisprozessAktiv) return null;
            return R744Anpassung.Vorlage(KaeltemaschineR744Ctrl.Wirksam(m.R744),
                                         m.Nennkaelteleistung_kW.GetValueOrDefault())
                with { HilfsstromKw = m.Hilfsstrom_Rueckkuehlung_kW.GetValueOrDefault() };
        }

        /// <summary>
        /// Der Grund, aus dem die Maschine nicht als R744-Gerät laufen kann, oder <c>null</c>:
        /// zuerst die Prüfung der Eingaben, dann die des Geräts.
        /// </summary>
        public static string Pruefen(KaeltemaschineModel m)
        {
            return KaeltemaschineR744Ctrl.Pruefen(m) ?? Geraet(m)?.Pruefen(null);
        }
    }
}
