namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Schicht eines Bauteils für die Wärmerechnung: Dicke, Wärmeleitfähigkeit, Rohdichte und
    /// spezifische Wärmekapazität; eine Widerstandsschicht trägt statt der Leitfähigkeit ihren
    /// Wärmedurchlasswiderstand. Fehlende Werte stehen als NaN.
    /// </summary>
    public sealed class Schicht
    {
        public Schicht(double dicke_M, double lambda_WmK, double rohdichte_KgM3, double waermekapazitaet_JkgK,
            bool istLuftschicht, double widerstand_M2KW)
        {
            Dicke_M = dicke_M;
            Lambda_WmK = lambda_WmK;
            Rohdichte_KgM3 = rohdichte_KgM3;
            Waermekapazitaet_JkgK = waermekapazitaet_JkgK;
            IstLuftschicht = istLuftschicht;
            Widerstand_M2KW = widerstand_M2KW;
        }

        public double Dicke_M { get; }
        public double Lambda_WmK { get; }
        public double Rohdichte_KgM3 { get; }
        public double Waermekapazitaet_JkgK { get; }
        public bool IstLuftschicht { get; }

        /// <summary>Der feste Wärmedurchlasswiderstand; NaN bei einer Schicht mit Leitfähigkeit.</summary>
        public double Widerstand_M2KW { get; }

        /// <summary>Ob die Schicht über ihren Widerstand statt über Dicke und Leitfähigkeit rechnet.</summary>
        public bool IstWiderstandsschicht => !double.IsNaN(Widerstand_M2KW);

        /// <summary>Eine Schicht mit festem Wärmedurchlasswiderstand.</summary>
        public static Schicht Widerstand(double widerstand_M2KW, double dicke_M, double rohdichte_KgM3,
            double waermekapazitaet_JkgK, bool istLuftschicht) =>
            new(dicke_M, double.NaN, rohdichte_KgM3, waermekapazitaet_JkgK, istLuftschicht, widerstand_M2KW);

        /// <summary>Eine ruhende Luftschicht der Dicke; ihr Widerstand folgt aus Dicke und Wärmestromrichtung.</summary>
        public static Schicht RuhendeLuft(double dicke_M) =>
            new(dicke_M, double.NaN, double.NaN, double.NaN, true, double.NaN);
    }

    /// <summary>Die Werte einer Schicht, wie sie der Aufbaueditor führt: Dicke, λ, ρ, c und ob sie eine Luftschicht ist.</summary>
    public sealed record Schichtwerte(double? Dicke, double? Lambda, double? Rho, double? Cp, bool IstLuftschicht);
}
