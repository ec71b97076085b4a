using System;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zonen und Bauteile eines Gebäudes: die Vorgaben je Bauteilart und die Pflege der
    /// Herkunftsvermerke (U-Wert, Temperaturfaktor, Sonnenschutz), wenn Werte geändert werden.
    /// </summary>
    public class GebaeudeZonenCtrl
    {
        /// <summary>Die Herkunft eines von Hand gesetzten Wertes.</summary>
        public const string HERKUNFT_MANUELL = "MANUELL";

        /// <summary>Die Herkunft eines U-Wertes aus dem zugewiesenen Aufbau.</summary>
        public const string HERKUNFT_KATALOG = "KATALOG";

        /// <summary>Die Steuerungen des Sonnenschutzes.</summary>
        public static readonly string[] SONNENSCHUTZ_STEUERUNGEN = { "STRAHLUNG", "DAUERND" };

        /// <summary>Die Sonnenschutzwerte eines Bauteils.</summary>
        public readonly record struct Sonnenschutzwerte(double? FcDirekt, double? FcDiffus, string Steuerung,
            double? Schwelle, bool? HeiztagOffen, bool? Automatik)
        {
            /// <summary>Ob kein Wert gesetzt ist.</summary>
            public bool Leer => FcDirekt == null && FcDiffus == null && string.IsNullOrEmpty(Steuerung)
                && Schwelle == null && HeiztagOffen == null && Automatik == null;

            /// <summary>Wertgleichheit; Zahlen gelten bis 1e-9 als gleich, Texte nach dem Trimmen.</summary>
            public bool Gleich(Sonnenschutzwerte b) =>
                ZahlGleich(FcDirekt, b.FcDirekt) && ZahlGleich(FcDiffus, b.FcDiffus)
                && string.Equals((Steuerung ?? "").Trim(), (b.Steuerung ?? "").Trim(), StringComparison.Ordinal)
                && ZahlGleich(Schwelle, b.Schwelle) && HeiztagOffen == b.HeiztagOffen && Automatik == b.Automatik;
        }

        /// <summary>
        /// Die Neigung einer Bauteilart ohne eigene Angabe, in Grad: ein Dach und eine Decke
        /// liegen waagerecht nach oben (0°), eine Bodenplatte nach unten (180°), alles andere
        /// steht senkrecht (90°).
        /// </summary>
        public static double NeigungVorgabe(string bauteilart) => (bauteilart ?? "").Trim() switch
        {
            "DACH" => 0.0,
            "DECKE" => 0.0,
            "BODENPLATTE" => 180.0,
            _ => 90.0
        };

        /// <summary>
        /// Ob eine leere Randbedingung bei dieser Bauteilart „innen“ heißt, also an eine Zone
        /// grenzt (Innenwand und Decke); bei allen anderen heißt sie Außenluft.
        /// </summary>
        public static bool LeerHeisstInnen(string bauteilart)
        {
            string art = (bauteilart ?? "").Trim();
            return art == "INNENWAND" || art == "DECKE";
        }

        /// <summary>
        /// Ob ein Sonnenschutz an dem Bauteil bedient werden kann: an transparenten Bauteilen
        /// (Fenster, Vorhangfassade), die an Außenluft grenzen; ohne Randbedingung zählt nur die
        /// Bauteilart.
        /// </summary>
        public static bool SonnenschutzBedienbar(string bauteilart, string randbedingung)
        {
            string art = (bauteilart ?? "").Trim();
            if (art != "FENSTER" && art != "VORHANGFASSADE") return false;
            string rand = (randbedingung ?? "").Trim();
            return rand.Length == 0 || rand == "AUSSENLUFT";
        }

        /// <summary>Unter dieser Neigung (Grad) liegt ein Bauteil waagerecht nach oben, darüber minus 180° nach unten.</summary>
        public const double AZIMUT_NEIGUNG_MIN_GRAD = 10.0;

        /// <summary>
        /// Ob die Rechnung die Himmelsrichtung des Bauteils braucht: wenn es an Außenluft grenzt
        /// (ausdrücklich oder mit leerer Randbedingung, die bei der Art nicht „innen“ heißt) und
        /// weder waagerecht nach oben noch nach unten liegt. Ohne eigene Neigung gilt die der Art.
        /// </summary>
        public static bool BrauchtAzimut(BauteilModel bauteil)
        {
            if (bauteil == null) return false;
            string art = bauteil.Bauteilart ?? "";
            string rand = (bauteil.Randbedingung ?? "").Trim();
            bool aussen = rand.Length == 0 ? !LeerHeisstInnen(art) : rand == "AUSSENLUFT";
            if (!aussen) return false;
            double neigung = bauteil.Neigung ?? NeigungVorgabe(art);
            return neigung >= AZIMUT_NEIGUNG_MIN_GRAD && neigung <= 180.0 - AZIMUT_NEIGUNG_MIN_GRAD;
        }

        /// <summary>
        /// Prüft die Sonnenschutzwerte eines Bauteils: F_c direkt und diffus in [0; 1], eine
        /// bekannte Steuerung und eine Schwelle über 0 W/m². <c>null</c> = in Ordnung.
        /// </summary>
        public static string SonnenschutzPruefen(string bezeichner, double? fcDirekt, double? fcDiffus,
            string steuerung, double? schwelle)
        {
            string name = bezeichner ?? "";
            if (fcDirekt is double d && !(d >= 0 && d <= 1))
                return Bereich(name, "F_c", d, "[0; 1]");
            if (fcDiffus is double f && !(f >= 0 && f <= 1))
                return Bereich(name, "F_c", f, "[0; 1]");
            string s = (steuerung ?? "").Trim();
            if (s.Length > 0 && Array.IndexOf(SONNENSCHUTZ_STEUERUNGEN, s) < 0)
                return string.Format(CultureInfo.CurrentCulture, Resource.BAUTEIL_MSG_BEREICH, name,
                    "Steuerung", s, string.Join(", ", SONNENSCHUTZ_STEUERUNGEN));
            if (schwelle is double w && !(w > 0 && !double.IsInfinity(w)))
                return Bereich(name, "W/m²", w, "(0; ∞)");
            return null;
        }

        /// <summary>
        /// Die Herkunft der Sonnenschutzwerte nach einer Änderung: ohne Werte keine; unverändert
        /// die bisherige; geändert die übergebene (etwa KATALOG), sonst MANUELL.
        /// </summary>
        public static string SonnenschutzHerkunftNachPflege(string bisher, Sonnenschutzwerte vorher,
            Sonnenschutzwerte nachher, string neueHerkunft = null)
        {
            if (nachher.Leer) return null;
            if (nachher.Gleich(vorher)) return bisher;
            return string.IsNullOrEmpty(neueHerkunft) ? HERKUNFT_MANUELL : neueHerkunft;
        }

        /// <summary>
        /// Die Herkunft des Temperaturfaktors nach einer Änderung: ohne Wert keine; unverändert die
        /// bisherige; geändert die übergebene, sonst MANUELL.
        /// </summary>
        public static string TemperaturfaktorHerkunftNachPflege(string bisher, double? vorher, double? nachher,
            string neueHerkunft = null)
        {
            if (nachher == null) return null;
            if (ZahlGleich(vorher, nachher)) return bisher;
            return string.IsNullOrEmpty(neueHerkunft) ? HERKUNFT_MANUELL : neueHerkunft;
        }

        /// <summary>
        /// Die Herkunft des U-Wertes eines gespeicherten Bauteils nach einer Änderung: ein neu
        /// zugewiesener Aufbau bringt seinen U-Wert (KATALOG); ohne Aufbau und ohne U-Wert gibt es
        /// keine Herkunft; ein geänderter U-Wert ist von Hand gesetzt; sonst bleibt die bisherige.
        /// </summary>
        public static string UHerkunftNachPflege(string bisher, int? aufbauVorher, double? uVorher,
            int? aufbauNachher, double? uNachher)
        {
            if (aufbauNachher != aufbauVorher && aufbauNachher.HasValue) return HERKUNFT_KATALOG;
            if (uNachher == null) return null;
            if (aufbauNachher != aufbauVorher || !ZahlGleich(uVorher, uNachher)) return HERKUNFT_MANUELL;
            return bisher;
        }

        /// <summary>
        /// Die Herkunft des U-Wertes eines neuen Bauteils: mit Aufbau (auch einer noch offenen
        /// Katalogwahl) KATALOG; ohne U-Wert keine; sonst die mitgegebene Herkunft, fehlt sie, MANUELL.
        /// </summary>
        public static string UHerkunftNeu(BauteilModel m)
        {
            if (m == null) return null;
            if (m.ID_Aufbau.HasValue) return HERKUNFT_KATALOG;
            if (m.U_Wert == null) return null;
            return string.IsNullOrEmpty(m.U_Herkunft) ? HERKUNFT_MANUELL : m.U_Herkunft;
        }

        private static string Bereich(string name, string feld, double wert, string bereich) =>
            string.Format(CultureInfo.CurrentCulture, Resource.BAUTEIL_MSG_BEREICH, name, feld,
                wert.ToString("0.###", CultureInfo.CurrentCulture), bereich);

        private static bool ZahlGleich(double? a, double? b) =>
            a.HasValue == b.HasValue && (!a.HasValue || Math.Abs(a.Value - b.Value) <= 1e-9);
    }
}
