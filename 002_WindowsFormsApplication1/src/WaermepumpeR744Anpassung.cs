/*
 * Checks the datasheet points for an R744 heat pump and fits a device model to them. Anpassen
 * fills in missing return temperatures and validates every point with PunktePruefen. It then takes
 * the first point as the nominal point and checks the template at that point through
 * WaermepumpeR744Kreisprozess.OhneKennfeld. Based on the point count and the source temperatures,
 * it chooses which of three parameters R744Anpassung.Ausgleichen may vary, and Heizmodell supplies
 * that routine with bounds, step sizes and per-point model results. The fitted device is checked
 * again, unreachable flow temperatures become notes, and the evaluation decides the rejection and
 * the origin label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Anpassen eines eingelesenen Datenblatts: die Punkte werden geprüft und
    /// der Wirkungsgrad, die Annäherung und der Liefergrad in einem Ablauf angepasst.
    /// </summary>
    public static class WaermepumpeR744Anpassung
    {
        /// <summary>
        /// Quellentemperatur, unter der mindestens ein Datenblattpunkt liegen sollte,
        /// damit der Abtaubetrieb abgedeckt ist.
        /// </summary>
        public const double ABTAU_GRENZE_C = 7.0;

        /// <summary>[R744WP_HINWEIS_ABTAUUNG].</summary>
        public static string HINWEIS_ABTAUUNG =>
            Resource.R744WP_HINWEIS_ABTAUUNG;

        /// <summary>[R744WP_HINWEIS_VORLAUF_NICHT_ERREICHBAR].</summary>
        public static string HINWEIS_VORLAUF_NICHT_ERREICHBAR =>
            Resource.R744WP_HINWEIS_VORLAUF_NICHT_ERREICHBAR;

        /// <summary>[R744WP_ANP_PUNKT_UNVOLLSTAENDIG].</summary>
        public static string ANP_PUNKT_UNVOLLSTAENDIG =>
            Resource.R744WP_ANP_PUNKT_UNVOLLSTAENDIG;

        /// <summary>[R744WP_ANP_PUNKT_BEREICH].</summary>
        public static string ANP_PUNKT_BEREICH =>
            Resource.R744WP_ANP_PUNKT_BEREICH;

        /// <summary>[R744WP_ANP_PUNKT_LORENZ].</summary>
        public static string ANP_PUNKT_LORENZ =>
            Resource.R744WP_ANP_PUNKT_LORENZ;

        /// <summary>
        /// Setzt bei Punkten ohne Rücklauf den Nennrücklauf ein.
        /// </summary>
        public static IReadOnlyList<WaermepumpeR744Datenblattpunkt> RuecklaufErgaenzen(
            IEnumerable<WaermepumpeR744Datenblattpunkt> punkte, double nennRuecklaufC)
        {
            // A null sequence gives an empty list. NaN marks a missing return temperature, and
            // only those points are replaced by a `with` copy; all other points pass through
            // unchanged.
            return (punkte ?? Enumerable.Empty<WaermepumpeR744Datenblattpunkt>())
                .Select(p => double.IsNaN(p.RuecklaufC) ? p with { RuecklaufC = nennRuecklaufC } : p)
                .ToList();
        }

        /// <summary>
        /// Prüft je Punkt Vollständigkeit, Bereich, die Lorenz-Schranke und doppelte Punkte.
        /// Liefert null oder den Grund mit dem Punktindex.
        /// </summary>
        public static string? PunktePruefen(IReadOnlyList<WaermepumpeR744Datenblattpunkt> punkte)
        {
            // Points are checked in order and the first failure is returned, so later problems
            // stay unreported until that one is gone.
            if (punkte is null || punkte.Count == 0)
            {
                return Resource.R744_ANP_KEINE_PUNKTE;
            }

            for (var i = 0; i < punkte.Count; i++)
            {
                var p = punkte[i];
                // `!(x > 0.0)` rejects zero, negative values and NaN in a single test, and Endl
                // additionally rejects infinity. The index in the message is 1-based.
                if (!Endl(p.QuelleC) || !Endl(p.VorlaufC) || !Endl(p.RuecklaufC)
                    || !(p.HeizleistungKw > 0.0) || !Endl(p.HeizleistungKw)
                    || !(p.Cop > 0.0) || !Endl(p.Cop))
                {
                    return Text(ANP_PUNKT_UNVOLLSTAENDIG, i + 1);
                }

                // Quellentemperatur von -25 bis 25 °C, Vorlauftemperatur von 25 bis 90 °C,
                // Rücklauf ab 5 °C, höchstens 60 °C und mindestens 3 K unter dem Vorlauf.
                var maxRuecklauf = Math.Min(60.0, p.VorlaufC - 3.0);
                // The upper return limit depends on the flow temperature. For example, flow 35 °C
                // gives min(60, 32) = 32 °C, while flow 70 °C gives 60 °C. The format arguments
                // are the point's three temperatures followed by the fixed limits.
                if (p.QuelleC < -25.0
                    || p.QuelleC > 25.0
                    || p.VorlaufC < 25.0
                    || p.VorlaufC > 90.0
                    || p.RuecklaufC < 5.0
                    || p.RuecklaufC > maxRuecklauf)
                {
                    return Text(ANP_PUNKT_BEREICH, i + 1,
                        Zahl(p.QuelleC), Zahl(p.VorlaufC), Zahl(p.RuecklaufC),
                        Zahl(-25.0), Zahl(25.0),
                        Zahl(25.0), Zahl(90.0),
                        Zahl(5.0),
                        Zahl(3.0));
                }

                // Eine Leistungszahl auf oder über der Lorenz-Leistungszahl ist physikalisch nicht möglich.
                var lorenz = WaermepumpeR744Kreisprozess.Lorenz(p.QuelleC, p.VorlaufC, p.RuecklaufC);
                // The test is `>=`, so a COP exactly equal to the Lorenz value is also rejected.
                if (p.Cop >= lorenz)
                {
                    return Text(ANP_PUNKT_LORENZ, i + 1,
                        Zahl(p.Cop), Zahl(lorenz));
                }

                // Each point is compared with every earlier one, and it counts as a duplicate only
                // if all three temperatures differ by less than 0.05 K. For example, 7.00/35/30
                // and 7.03/35/30 match, and both 1-based indices are reported.
                for (var k = 0; k < i; k++)
                {
                    if (Math.Abs(punkte[k].QuelleC - p.QuelleC) < 0.05
                        && Math.Abs(punkte[k].VorlaufC - p.VorlaufC) < 0.05
                        && Math.Abs(punkte[k].RuecklaufC - p.RuecklaufC) < 0.05)
                    {
                        return Text(Resource.R744_ANP_PUNKT_DOPPELT, k + 1, i + 1);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Passt das Modell an die Datenblattpunkte an. Der Wirkungsgrad wird immer angepasst,
        /// die Annäherung ab zwei Punkten und der Liefergrad ab vier Punkten mit mindestens
        /// zwei verschiedenen Quellentemperaturen. Fehlt der Rücklauf am ersten Punkt, gilt
        /// der Nennrücklauf der Vorlage.
        /// </summary>
        public static WaermepumpeR744Anpassungsergebnis Anpassen(
            IReadOnlyList<WaermepumpeR744Datenblattpunkt> punkte,
            WaermepumpeR744Geraet? vorlage = null,
            string herkunftVorlage = "VORGABE")
        {
            // A null template becomes a default device, so Rueckfall is never null in any returned
            // result.
            vorlage ??= new WaermepumpeR744Geraet();

            // The records derived by `with` share this list reference, so the notes added further
            // down also appear in ergebnis2 and in the final result.
            var hinweise = new List<string>();
            // Abtauhinweis, wenn kein Punkt unter der Abtaugrenze liegt.
            if (vorlage.Quellart == R744Quellart.Luft
                && (punkte is null || !punkte.Any(p => p.QuelleC < ABTAU_GRENZE_C)))
            {
                hinweise.Add(HINWEIS_ABTAUUNG);
            }

            var ergebnis = new WaermepumpeR744Anpassungsergebnis { Rueckfall = vorlage, Herkunft = herkunftVorlage, Hinweise = hinweise };

            if (punkte is null || punkte.Count == 0)
            {
                // For an empty list, Geraet stays unset; Wirksam then falls back to Rueckfall
                // because a rejection is present.
                return ergebnis with { Ablehnung = Resource.R744_ANP_KEINE_PUNKTE };
            }

            // The first point's return temperature, if present, becomes the fill value for all
            // missing ones; otherwise the template's is used. For example, [28, NaN] fills the
            // second point with 28, while [NaN, 30] fills the first with the template value.
            var nennRuecklaufC = double.IsNaN(punkte[0].RuecklaufC)
                ? vorlage.NennRuecklaufC
                : punkte[0].RuecklaufC;
            var mitRuecklauf = RuecklaufErgaenzen(punkte, nennRuecklaufC);

            var grund = PunktePruefen(mitRuecklauf);
            if (grund is not null)
            {
                return ergebnis with { Ablehnung = grund };
            }

            // Der erste Punkt gilt als Nennpunkt.
            var nennPunkt = mitRuecklauf[0];
            // The template is moved onto the first point's conditions and checked before fitting,
            // so a template that cannot run there is rejected early.
            var vorlageNenn = vorlage with
            {
                NennheizleistungKw = nennPunkt.HeizleistungKw,
                NennQuelleC = nennPunkt.QuelleC,
                NennVorlaufC = nennPunkt.VorlaufC,
                NennRuecklaufC = nennPunkt.RuecklaufC
            };
            var pruefung = WaermepumpeR744Kreisprozess.OhneKennfeld(vorlageNenn).Pruefung;
            if (pruefung is not null)
            {
                return ergebnis with { Ablehnung = Text(Resource.R744_ANP_GERAET, pruefung) };
            }

            // The approach needs at least two points. The volumetric slope additionally needs at
            // least four points and at least two source temperatures, as counted by Verschiedene.
            var verschiedeneQuellen = R744Anpassung.Verschiedene(mitRuecklauf.Select(p => p.QuelleC));
            var vorlaufverlauf = mitRuecklauf.Count >= 2;
            var lorenzKorrektur = verschiedeneQuellen >= 2 && mitRuecklauf.Count >= 4;

            var modell = new Heizmodell(mitRuecklauf, vorlageNenn);
            // The list holds the parameter indices that the fitting may vary; the efficiency
            // offset is always included.
            var bestOption = new List<int>{ Heizmodell.P_ETA_IS_A };
            if (vorlaufverlauf) bestOption.Add(Heizmodell.P_APPROACH);
            if (lorenzKorrektur) bestOption.Add(Heizmodell.P_LAMBDA_V);

            // The array order must match the P_ constants 0, 1 and 2. The efficiency offset starts
            // at 0, so the fit begins at the template's EtaIsA, and the other two start at the
            // template values.
            var starter = new[] { 0.0, vorlageNenn.ApproachK, vorlageNenn.LambdaVB };
            var loesung = R744Anpassung.Ausgleichen(modell, starter, bestOption);
            var geraet = modell.Bauen(loesung);

            var ergebnis2 = ergebnis with
            {
                Geraet = geraet,
                EtaIsAngepasst = true,
                ApproachAngepasst = vorlaufverlauf,
                LambdaVAngepasst = lorenzKorrektur
            };

            // ergebnis2 already carries the fitted Geraet and its flags, so a rejection here still
            // reports them, while Wirksam returns Rueckfall.
            var prozess = WaermepumpeR744Kreisprozess.OhneKennfeld(geraet);
            if (prozess.Pruefung is not null)
            {
                return ergebnis2 with { Ablehnung = Text(Resource.R744_ANP_GERAET, prozess.Pruefung) };
            }

            // Ein nicht erreichbarer Vorlauf wird als Hinweis ausgewiesen.
            for (var k = 0; k < mitRuecklauf.Count; k++)
            {
                // The bit flag is tested per point. A hit only adds a note with the 1-based index
                // and the flow temperature; it does not reject.
                if ((prozess.Rechnen(mitRuecklauf[k].QuelleC, mitRuecklauf[k].VorlaufC,
                        mitRuecklauf[k].RuecklaufC).Grenzen
                    & R744Grenze.VorlaufNichtErreichbar) != 0)
                {
                    hinweise.Add(Text(HINWEIS_VORLAUF_NICHT_ERREICHBAR, (k + 1),
                        Zahl(mitRuecklauf[k].VorlaufC)));
                }
            }

            // Herkunft switches to DATENBLATT only when the evaluation yields no rejection.
            var bewertung = R744Anpassung.Bewerten(modell, loesung);
            var ablehnung = R744Anpassung.Ablehnungsgrund(bewertung);
            return ergebnis2 with
            {
                GroessteAbweichung = bewertung.Groesste,
                NennAbweichung = bewertung.Nenn,
                Ablehnung = ablehnung,
                Herkunft = ablehnung is null ? "DATENBLATT" : herkunftVorlage
            };
        }

        /// <summary>
        /// Heizleistung und Leistungszahl eines Prozesspunkts.
        /// </summary>
        internal static (double Leistung, double Cop) Werte(in WaermepumpeR744Kreispunkt p)
        {
            // This helper is used by Heizmodell.Rechnen to fill the power and COP arrays in a
            // single tuple assignment.
            return (p.HeizleistungKw, p.Cop);
        }

        /// <summary>
        /// Finite means neither NaN nor positive or negative infinity.
        /// </summary>
        private static bool Endl(double v) => !double.IsNaN(v) && !double.IsInfinity(v);

        private static string Zahl(double v, string format = "0.##") =>
            v.ToString(format, System.Globalization.CultureInfo.CurrentCulture);

        /// <summary>
        /// Both message text and numbers use the current culture, so decimal separators follow the
        /// user's settings.
        /// </summary>
        private static string Text(string vorlage, params object[] werte) =>
            string.Format(System.Globalization.CultureInfo.CurrentCulture, vorlage, werte);

        /// <summary>
        /// Anpassungsmodell mit drei Parametern: Verschiebung des Wirkungsgrads,
        /// Annäherung und Neigung des Liefergrads. Die Grenzen halten den Wirkungsgrad
        /// zwischen 0,3 und 0,95 und den Liefergrad zwischen 0,2 und 1 im Bereich
        /// der Druckverhältnisse.
        /// </summary>
        private sealed class Heizmodell : R744Anpassung.IR744Anpassungsmodell
        {
            /// <summary>
            /// These are fixed positions in the parameter vectors handled by Kasten, Bauen and
            /// Rechnen.
            /// </summary>
            public const int P_ETA_IS_A = 0;
            public const int P_APPROACH = 1;
            public const int P_LAMBDA_V = 2;

            private readonly IReadOnlyList<WaermepumpeR744Datenblattpunkt> _punkte;
            private readonly WaermepumpeR744Geraet _basis;
            private readonly double _aMin, _aMax, _bMin, _bMax, _approachMin;

            public Heizmodell(
                IReadOnlyList<WaermepumpeR744Datenblattpunkt> punkte, WaermepumpeR744Geraet basis)
            {
                _punkte = punkte;
                _basis = basis;
                // The bounds keep EtaIsA + a − EtaIsB·r between 0.30 at the largest pressure ratio
                // and 0.95 at ratio 1.2, and LambdaVA − b·r between 0.2 and 1. For example,
                // LambdaVA 0.9 and a maximum ratio of 6 give b from about −0.0833 to 0.1167.
                const double druckverhaeltnisMin = 1.2;
                var druckverhaeltnisMax = basis.DruckverhaeltnisMax;
                _bMax = (basis.LambdaVA - 0.2) / druckverhaeltnisMax - 1e-6;
                _bMin = (basis.LambdaVA - 1.0) / druckverhaeltnisMin + 1e-6;
                _aMin = 0.30 - basis.EtaIsA + basis.EtaIsB * druckverhaeltnisMax;
                _aMax = 0.95 - basis.EtaIsA + basis.EtaIsB * druckverhaeltnisMin;
                // The approach never goes below 0.5 K or the device's pinch, whichever is larger.
                _approachMin = Math.Max(0.5, basis.PinchK);
            }

            public int Punktzahl => _punkte.Count;
            public double NennLeistung => _punkte[0].HeizleistungKw;
            public double SollLeistung(int i) => _punkte[i].HeizleistungKw;
            public double SollKennzahl(int i) => _punkte[i].Cop;

            /// <summary>
            /// The approach, in kelvin, gets a step of 0.01, and both dimensionless parameters get
            /// 1e-4.
            /// </summary>
            public double Schritt(int parameter) => parameter switch
            {
                P_APPROACH => 0.01,
                _ => 1e-4,
            };

            public double[] Kasten(double[] v)
            {
                // Each value is clamped into its range (the efficiency offset with 1e-6 margin,
                // the approach between its minimum and 12 K). A new array is returned and the
                // input is left unchanged.
                var a = Math.Max(_aMin + 1e-6, Math.Min(_aMax - 1e-6, v[P_ETA_IS_A]));
                var approach = Math.Max(_approachMin, Math.Min(12.0, v[P_APPROACH]));
                var lambda = Math.Max(_bMin, Math.Min(_bMax, v[P_LAMBDA_V]));
                return new[] { a, approach, lambda };
            }

            public WaermepumpeR744Geraet Bauen(double[] v)
            {
                // The efficiency parameter is an offset added to the template's EtaIsA, whereas
                // the approach and the slope replace the template values directly.
                return _basis with
                {
                    EtaIsA = _basis.EtaIsA + v[P_ETA_IS_A],
                    ApproachK = v[P_APPROACH],
                    LambdaVB = v[P_LAMBDA_V],
                };
            }

            /// <summary>
            /// The caller's arrays are filled per point and must hold at least Punktzahl entries.
            /// The method returns false without writing anything when the candidate fails its check
            /// or its nominal volumetric value is not positive, and NaN also counts as not
            /// positive.
            /// </summary>
            public bool Rechnen(double[] v, double[] leistung, double[] kennzahl, double[] etaIs)
            {
                var kandidat = Bauen(v);

                var prozess = WaermepumpeR744Kreisprozess.OhneKennfeld(kandidat);
                if (prozess.Pruefung is not null || !(prozess.NennVolumetrisch > 0))
                {
                    return false;
                }
                for (var i = 0; i < _punkte.Count; i++)
                {
                    var punkt = prozess.Rechnen(
                        _punkte[i].QuelleC, _punkte[i].VorlaufC, _punkte[i].RuecklaufC);
                    (leistung[i], kennzahl[i]) = Werte(punkt);
                    etaIs[i] = punkt.EtaIs;
                }
                return true;
            }
        }
    }
}
