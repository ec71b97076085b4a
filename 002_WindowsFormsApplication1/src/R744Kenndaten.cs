namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die wirksamen R744-Kenndaten einer Kältemaschine: die gespeicherten Werte mit den
    /// Vorgaben für fehlende Angaben (siehe <see cref="KaeltemaschineR744Ctrl.Wirksam"/>).
    /// </summary>
    public sealed record R744Kenndaten(
        double GaskuehlerApproachK,
        double VerfluessigerGraedigkeitK,
        double VerfluessigungMinC,
        double UnterkuehlungK,
        double UmschaltC,
        double VerdampferGraedigkeitK,
        double UeberhitzungK,
        double HochdruckMaxBar,
        double EtaIsA,
        double EtaIsB,
        double? LambdaVA,
        double? LambdaVB,
        double Variantenfaktor,
        string Systemvariante)
    {
        /// <summary>Ejektor-Wirkungsgrad; <c>null</c> = Vorgabe des Geräts.</summary>
        public double? EjektorWirkungsgrad { get; init; }
        /// <summary>Mitteldruck in bar; <c>null</c> = Vorgabe des Geräts.</summary>
        public double? MitteldruckBar { get; init; }
        /// <summary>Obergrenze des Mitteldrucks in bar; <c>null</c> = Vorgabe des Geräts.</summary>
        public double? MitteldruckMaxBar { get; init; }
        /// <summary>Ejektor nur transkritisch; <c>null</c> = Vorgabe des Geräts.</summary>
        public bool? EjektorNurTranskritisch { get; init; }
    }
}
