namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Vorgabe-Matrix einer Ebene der Konditionierung: je Größe die Spalte ihrer Zeilen
    /// (<see cref="DbWerte.KOND_ZEILEN"/>), zellweise ergänzt um die Ebene darüber.
    /// </summary>
    public sealed class Vorgabematrix
    {
        private readonly Konditionierungsstand _ebene;
        private readonly Konditionierungsstand _darueber;

        /// <param name="ebene">Der Stand der Ebene.</param>
        /// <param name="darueber">Der Stand, von dem sie erbt; <c>null</c> ohne.</param>
        public Vorgabematrix(Konditionierungsstand ebene, Konditionierungsstand darueber)
        {
            _ebene = ebene ?? throw new System.ArgumentNullException(nameof(ebene));
            _darueber = darueber;
        }

        /// <summary>Die Spalte einer Größe, mit den Zellen der Ebene darüber, wo die Ebene keine trägt.</summary>
        public Matrixspalte Spalte(Konditionierungsgroesse groesse) =>
            Aus(_ebene, groesse).Erben(_darueber is null ? null : Aus(_darueber, groesse));

        public Matrixspalte Heizsoll => Spalte(Konditionierungsgroesse.Heizsoll);
        public Matrixspalte Kuehlsoll => Spalte(Konditionierungsgroesse.Kuehlsoll);

        private static Matrixspalte Aus(Konditionierungsstand s, Konditionierungsgroesse g) =>
            new Matrixspalte(g, s.Vorgabe(g, "NENNWERT"), s.Vorgabe(g, "TAG"), s.Vorgabe(g, "NACHT"),
                s.Vorgabe(g, "WOCHENENDE"), s.Vorgabe(g, "FERIEN"), s.Vorgabe(g, "SAISON"));
    }
}
