using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Führt die Schichten eines Bauteils auf ihre Wärmedurchlasswiderstände zurück
    /// (DIN EN ISO 6946): Wärmestromrichtung aus der Neigung, Wärmeübergangswiderstände,
    /// ruhende Luftschichten nach Tabelle 8, flächenbezogene Wärmekapazität und die Bänder,
    /// in denen eine Schicht für die Rechnung liegen muss.
    /// </summary>
    internal static class Bauteilreduktion
    {
        /// <summary>Äußerer Wärmeübergangswiderstand an Außenluft in m²K/W.</summary>
        public const double RSE_AUSSEN_M2KW = 0.04;

        /// <summary>Band der Schichtdicke in m.</summary>
        public const double DICKE_MIN_M = 0.001, DICKE_MAX_M = 5.0;

        /// <summary>Band der Wärmeleitfähigkeit in W/(mK).</summary>
        public const double LAMBDA_MIN = 0.001, LAMBDA_MAX = 500.0;

        /// <summary>Größte Dicke einer ruhenden Luftschicht nach Tabelle 8 in m.</summary>
        public const double LUFT_DICKE_MAX_M = 0.300;

        /// <summary>Band eines Widerstands aus der Quelle in m²K/W.</summary>
        public const double R_MIN_M2KW = 0.0, R_MAX_M2KW = 100.0;

        /// <summary>Tabelle 8: Dicke in mm und der Widerstand ruhender Luft aufwärts, horizontal, abwärts.</summary>
        private static readonly (double Mm, double Auf, double Hor, double Ab)[] LUFT =
        {
            (0, 0.00, 0.00, 0.00), (5, 0.11, 0.11, 0.11), (7, 0.13, 0.13, 0.13),
            (10, 0.15, 0.15, 0.15), (15, 0.16, 0.17, 0.17), (25, 0.16, 0.18, 0.19),
            (50, 0.16, 0.18, 0.21), (100, 0.16, 0.18, 0.22), (300, 0.16, 0.18, 0.23),
        };

        /// <summary>
        /// Die Wärmestromrichtung aus der Neigung in Grad (0° waagerecht nach oben, 90° senkrecht,
        /// 180° waagerecht nach unten): bis 30° von der Senkrechten horizontal, flacher nach oben
        /// aufwärts, nach unten abwärts. Eine gegebene <paramref name="vorgabe"/> gilt vor der Neigung.
        /// </summary>
        public static Waermestromrichtung RichtungAusNeigung(double neigungGrad, Waermestromrichtung? vorgabe = null)
        {
            if (vorgabe is Waermestromrichtung v) return v;
            if (neigungGrad < 60.0) return Waermestromrichtung.Aufwaerts;
            return neigungGrad > 120.0 ? Waermestromrichtung.Abwaerts : Waermestromrichtung.Horizontal;
        }

        /// <summary>Der innere Wärmeübergangswiderstand Rsi nach Tabelle 7 in m²K/W.</summary>
        public static double InnererUebergang(Waermestromrichtung richtung) => richtung switch
        {
            Waermestromrichtung.Aufwaerts => 0.10,
            Waermestromrichtung.Abwaerts => 0.17,
            _ => 0.13,
        };

        /// <summary>
        /// Der äußere Wärmeübergangswiderstand Rse am Rand: an Außenluft 0,04, an Erdreich 0;
        /// grenzt das Bauteil an einen Innenraum (Zone, unbeheizt, innen), gilt Rsi.
        /// </summary>
        public static double AeussererUebergang(Bauteilrand rand, double rSi) => rand switch
        {
            Bauteilrand.Aussenluft => RSE_AUSSEN_M2KW,
            Bauteilrand.Erdreich => 0.0,
            _ => rSi,
        };

        /// <summary>Der Widerstand einer ruhenden Luftschicht der Dicke nach Tabelle 8, linear zwischen den Stützstellen.</summary>
        public static double RuhendeLuft(double dicke_M, Waermestromrichtung richtung)
        {
            double mm = Math.Min(dicke_M * 1000.0, LUFT[LUFT.Length - 1].Mm);
            double Wert((double Mm, double Auf, double Hor, double Ab) z) =>
                richtung == Waermestromrichtung.Aufwaerts ? z.Auf : richtung == Waermestromrichtung.Abwaerts ? z.Ab : z.Hor;
            for (int i = 1; i < LUFT.Length; i++)
            {
                if (mm > LUFT[i].Mm) continue;
                double t = (mm - LUFT[i - 1].Mm) / (LUFT[i].Mm - LUFT[i - 1].Mm);
                return Wert(LUFT[i - 1]) + t * (Wert(LUFT[i]) - Wert(LUFT[i - 1]));
            }
            return Wert(LUFT[LUFT.Length - 1]);
        }

        /// <summary>
        /// Der Wärmedurchlasswiderstand einer Schicht: ihr fester Widerstand, bei ruhender Luft
        /// der Tabellenwert, sonst Dicke durch Leitfähigkeit. Eine Schicht ohne brauchbare Werte
        /// wirft <see cref="GebaeudeModellException"/>.
        /// </summary>
        public static double Waermedurchlasswiderstand(Schicht schicht, Waermestromrichtung richtung,
            string wer = null, int nummer = 0)
        {
            if (schicht == null) throw Fehler(wer, nummer, MyResource.Resource.BAUTEIL_MSG_SCHICHT_FEHLT);
            if (schicht.IstWiderstandsschicht)
            {
                if (!(schicht.Widerstand_M2KW >= 0) || double.IsInfinity(schicht.Widerstand_M2KW))
                    throw Fehler(wer, nummer, Band(MyResource.Resource.BAUTEIL_MSG_SCHICHT_WERT, nummer, R_MIN_M2KW, R_MAX_M2KW));
                return schicht.Widerstand_M2KW;
            }
            if (!(schicht.Dicke_M > 0) || double.IsInfinity(schicht.Dicke_M))
                throw Fehler(wer, nummer, MyResource.Resource.BAUTEIL_MSG_SCHICHT_DICKE);
            if (schicht.IstLuftschicht && double.IsNaN(schicht.Lambda_WmK))
                return RuhendeLuft(schicht.Dicke_M, richtung);
            if (!(schicht.Lambda_WmK > 0) || double.IsInfinity(schicht.Lambda_WmK))
                throw Fehler(wer, nummer, MyResource.Resource.BAUTEIL_MSG_SCHICHT_LAMBDA);
            return schicht.Dicke_M / schicht.Lambda_WmK;
        }

        /// <summary>Die flächenbezogene Wärmekapazität ρ·c·d in J/(m²K); 0, wo ρ oder c fehlen.</summary>
        public static double FlaechenbezogeneKapazitaet(Schicht schicht)
        {
            if (schicht == null) return 0;
            double k = schicht.Rohdichte_KgM3 * schicht.Waermekapazitaet_JkgK * schicht.Dicke_M;
            return k > 0 && !double.IsInfinity(k) ? k : 0;
        }

        /// <summary>
        /// Ob die Schicht in den Bändern des Verfahrens liegt: Dicke, Leitfähigkeit, die Dicke
        /// ruhender Luft nach Tabelle 8 und ein Widerstand aus der Quelle. Die Meldung zur ersten
        /// Verletzung, oder null.
        /// </summary>
        public static string SchichtBefund(Schicht schicht, string wer, int nummer)
        {
            if (schicht == null) return Mit(wer, MyResource.Resource.BAUTEIL_MSG_SCHICHT_FEHLT);
            if (schicht.IstWiderstandsschicht)
                return schicht.Widerstand_M2KW >= R_MIN_M2KW && schicht.Widerstand_M2KW <= R_MAX_M2KW ? null
                    : Mit(wer, Band(MyResource.Resource.BAUTEIL_MSG_SCHICHT_WERT, nummer, R_MIN_M2KW, R_MAX_M2KW));
            bool ruhendeLuft = schicht.IstLuftschicht && double.IsNaN(schicht.Lambda_WmK);
            double dickeMax = ruhendeLuft ? LUFT_DICKE_MAX_M : DICKE_MAX_M;
            if (!(schicht.Dicke_M >= DICKE_MIN_M && schicht.Dicke_M <= dickeMax))
                return Mit(wer, Band(MyResource.Resource.BAUTEIL_MSG_SCHICHT_DICKE_BAND, nummer, DICKE_MIN_M, dickeMax));
            if (!ruhendeLuft && !(schicht.Lambda_WmK >= LAMBDA_MIN && schicht.Lambda_WmK <= LAMBDA_MAX))
                return Mit(wer, Band(MyResource.Resource.BAUTEIL_MSG_SCHICHT_WERT, nummer, LAMBDA_MIN, LAMBDA_MAX));
            return null;
        }

        /// <summary>Der U-Wert eines Bauteils aus seinen Schichten an einem Rand.</summary>
        public sealed record Schichtergebnis(double RSi_M2KW, double R_M2KW, double RSe_M2KW)
        {
            /// <summary>Wärmedurchgangswiderstand Rsi + R + Rse.</summary>
            public double RT_M2KW => RSi_M2KW + R_M2KW + RSe_M2KW;

            /// <summary>Wärmedurchgangskoeffizient 1/RT in W/(m²K).</summary>
            public double U_WM2K => 1.0 / RT_M2KW;
        }

        /// <summary>
        /// Der U-Wert homogener Schichten bei gegebener Neigung und Rand. Wirft
        /// <see cref="GebaeudeModellException"/> an einer unbrauchbaren Schicht.
        /// </summary>
        public static Schichtergebnis UWertAusSchichten(IReadOnlyList<Schicht> schichten, double neigungGrad,
            Bauteilrand rand, string wer)
        {
            Waermestromrichtung richtung = RichtungAusNeigung(neigungGrad);
            double rSi = InnererUebergang(richtung);
            double r = 0;
            for (int i = 0; i < (schichten?.Count ?? 0); i++)
                r += Waermedurchlasswiderstand(schichten[i], richtung, wer, i + 1);
            return new Schichtergebnis(rSi, r, AeussererUebergang(rand, rSi));
        }

        private static string Band(string muster, int nummer, double min, double max) =>
            string.Format(CultureInfo.CurrentCulture, muster, nummer, min, max);

        private static string Mit(string wer, string text) =>
            string.IsNullOrWhiteSpace(wer) ? text : wer.Trim() + ": " + text;

        private static GebaeudeModellException Fehler(string wer, int nummer, string text) =>
            new GebaeudeModellException(GebaeudeModellFehler.SchichtUngueltig,
                nummer > 0 ? Mit(wer, text) + " (" + nummer.ToString(CultureInfo.CurrentCulture) + ")" : Mit(wer, text));
    }
}
