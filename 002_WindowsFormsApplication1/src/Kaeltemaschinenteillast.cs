using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Teillast-Laufart einer Kältemaschine: wie eine Stunde unter Volllast gefahren wird.
    /// Über der Mindestteillast regelt das Gerät stetig (Teillastweg <c>LINEAR</c>: EER wie bei
    /// Volllast, <c>KURVE</c>: EER mal a + b·Lastgrad + c·Lastgrad², unterhalb des kleinsten
    /// Lastgrads der Kurve mit dessen Wert); ein Gerät mit Verdichterregelung <c>EIN_AUS</c>
    /// regelt nicht und taktet unter Volllast. Unter der Mindestteillast taktet das Gerät mit
    /// seiner Mindestleistung; der Taktverlust (Faktor Cd) geht als Mehrstrom in die Stunde.
    /// </summary>
    public sealed class Kaeltemaschinenteillast
    {
        /// <summary>Teillastweg mit festem EER.</summary>
        public const string WEG_LINEAR = "LINEAR";
        /// <summary>Teillastweg mit quadratischer EER-Kurve.</summary>
        public const string WEG_KURVE = "KURVE";
        /// <summary>Verdichterregelung ohne stetige Teillast.</summary>
        public const string REGELUNG_EIN_AUS = "EIN_AUS";

        private Kaeltemaschinenteillast(string weg, double a, double b, double c, double lastgradMin,
            double cd, string verdichterregelung)
        {
            Weg = weg;
            KurveA = a;
            KurveB = b;
            KurveC = c;
            KurveLastgradMin = lastgradMin;
            TaktverlustCd = cd;
            Verdichterregelung = verdichterregelung;
        }

        /// <summary>Der Teillastweg (LINEAR oder KURVE).</summary>
        public string Weg { get; }

        /// <summary>Die Beiwerte der EER-Kurve über dem Lastgrad.</summary>
        public double KurveA { get; }
        public double KurveB { get; }
        public double KurveC { get; }

        /// <summary>Der kleinste Lastgrad, für den die Kurve gilt (0..1).</summary>
        public double KurveLastgradMin { get; }

        /// <summary>Der Taktverlustfaktor Cd (0..1); 0 rechnet ohne Taktverlust.</summary>
        public double TaktverlustCd { get; }

        /// <summary>Die Verdichterregelung (EIN_AUS, STUFEN, DREHZAHL oder leer).</summary>
        public string Verdichterregelung { get; }

        /// <summary>
        /// Die Laufart aus den Gerätefeldern. Ein leerer oder unbekannter Weg rechnet linear; die
        /// Kurve nur mit mindestens einem Beiwert ungleich 0. Die Saisonkennzahl beschreibt das
        /// Gerät im Katalog und geht in die Stundenrechnung nicht ein.
        /// </summary>
        public static Kaeltemaschinenteillast Bilden(string weg, double a, double b, double c,
            double lastgradMin, double cd, string verdichterregelung, string saisonkennzahlArt,
            double saisonkennzahl)
        {
            string w = (weg ?? "").Trim().ToUpperInvariant();
            bool kurve = w == WEG_KURVE && (a != 0.0 || b != 0.0 || c != 0.0);
            return new Kaeltemaschinenteillast(kurve ? WEG_KURVE : WEG_LINEAR, a, b, c,
                Anteil(lastgradMin), Anteil(cd), (verdichterregelung ?? "").Trim().ToUpperInvariant());
        }

        /// <summary>
        /// Der EER-Faktor der Kurve beim Lastgrad; linear 1. Unter dem kleinsten Lastgrad der
        /// Kurve gilt ihr Wert dort; ein Faktor unter 0 gilt als 0.
        /// </summary>
        public double EerFaktor(double lastgrad)
        {
            if (Weg != WEG_KURVE) return 1.0;
            double x = Math.Min(1.0, Math.Max(lastgrad, KurveLastgradMin));
            return Math.Max(0.0, KurveA + KurveB * x + KurveC * x * x);
        }

        /// <summary>
        /// Eine Stunde mit der Kältelast <paramref name="lastKwh"/> bei der Leistung
        /// <paramref name="leistungKw"/> und dem Volllast-EER <paramref name="eer"/> im Punkt.
        /// Die Mindestleistung ist <paramref name="mindestteillast"/> (Anteil 0..1) der
        /// Nennleistung <paramref name="nennKw"/>, höchstens die Leistung im Punkt.
        /// </summary>
        public KaeltemaschinenTeillaststunde Stunde(double lastKwh, double leistungKw, double eer,
            double nennKw, double mindestteillast)
        {
            if (!(lastKwh > 0.0) || !(leistungKw > 0.0) || !(eer > 0.0))
                return new KaeltemaschinenTeillaststunde(0.0, 0.0, 0.0, 0.0, false, 0);
            double kaelte = Math.Min(lastKwh, leistungKw);
            double lastgrad = kaelte / leistungKw;
            if (lastgrad >= 1.0)
                return new KaeltemaschinenTeillaststunde(kaelte, kaelte / eer, 0.0, 1.0, false, 0);

            // Ohne stetige Regelung ist die kleinste Leistung die volle; sonst die Mindestteillast.
            double pMin = Verdichterregelung == REGELUNG_EIN_AUS
                ? leistungKw
                : Math.Min(leistungKw, Anteil(mindestteillast) * Math.Max(0.0, nennKw));
            if (kaelte >= pMin)
            {
                double eerTeil = eer * EerFaktor(lastgrad);
                double verdichter = eerTeil > 0.0 ? kaelte / eerTeil : 0.0;
                return new KaeltemaschinenTeillaststunde(kaelte, verdichter, 0.0, lastgrad, false, 0);
            }

            // Takt mit der Mindestleistung (ein Start in der Stunde): Laufzeitanteil = Kälte / Mindestleistung; der Verlust
            // nach Cd: EER_Takt = EER_min · (1 − Cd · (1 − Laufzeitanteil)).
            double lastgradMin = pMin / leistungKw;
            double eerMin = eer * EerFaktor(lastgradMin);
            double laufanteil = kaelte / pMin;
            double ohneVerlust = eerMin > 0.0 ? kaelte / eerMin : 0.0;
            double minderung = 1.0 - TaktverlustCd * (1.0 - laufanteil);
            double mitVerlust = minderung > 0.0 ? ohneVerlust / minderung : ohneVerlust;
            return new KaeltemaschinenTeillaststunde(kaelte, ohneVerlust, mitVerlust - ohneVerlust,
                lastgrad, true, 1);
        }

        private static double Anteil(double wert)
        {
            return double.IsNaN(wert) ? 0.0 : Math.Min(1.0, Math.Max(0.0, wert));
        }
    }
}
