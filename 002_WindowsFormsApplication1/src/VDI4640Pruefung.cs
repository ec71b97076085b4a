using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Auslegungsprüfung einer Erdreichquelle nach VDI 4640 Blatt 2 für kleine Anlagen:
    /// Erdwärmesonden über die spezifische Entzugsleistung je Sondenmeter (nach der
    /// Wärmeleitfähigkeit des Untergrunds), Erdwärmekollektoren über die spezifische
    /// Entzugsleistung und die jährliche Entzugsarbeit je m² (nach der Bodenart). Beide Tabellen
    /// gelten für 1800 und 2400 Volllaststunden; dazwischen wird linear gemittelt. Ohne Lauf
    /// prüft die Vorprüfung mit den Auslegungswerten der Wärmepumpe und den Volllaststunden der
    /// Klimazone.
    /// </summary>
    public static class VDI4640Pruefung
    {
        /// <summary>Untere Spalte der Tabellen [h/a].</summary>
        public const double STUNDEN_MIN = 1800d;

        /// <summary>Obere Spalte der Tabellen [h/a].</summary>
        public const double STUNDEN_MAX = 2400d;

        /// <summary>Woher die Prüfgrößen stammen.</summary>
        public enum Pruefquelle
        {
            /// <summary>Weder Lauf noch verwertbare Auslegungswerte.</summary>
            Keine,
            /// <summary>Aus den Ergebnissen des letzten Laufs.</summary>
            Lauf,
            /// <summary>Aus den Auslegungswerten der Wärmepumpe (Vorprüfung ohne Lauf).</summary>
            Vorpruefung,
        }

        /// <summary>Bodenarten der Kollektortabelle.</summary>
        private enum Bodenart
        {
            TrockenNichtbindig,
            BindigFeucht,
            Wassergesaettigt,
        }

        /// <summary>Auslegungswert einer Wärmepumpe am Normpunkt ihrer Quelle.</summary>
        public sealed class Auslegungswert
        {
            public string Modul { get; set; } = "";

            /// <summary>Nennheizleistung [kW].</summary>
            public double NennheizleistungKw { get; set; }

            /// <summary>Leistungszahl am Normpunkt.</summary>
            public double Cop { get; set; }

            /// <summary>Bezeichnung des Normpunkts (z. B. „B0/W35“).</summary>
            public string Normpunkt { get; set; } = "";

            /// <summary>Luft-Wasser-Gerät: entzieht dem Erdreich nichts.</summary>
            public bool LuftWasser { get; set; }

            /// <summary>Entzugsleistung aus der Quelle [kW]: Heizleistung · (1 − 1/COP);
            /// 0 für Luft-Wasser-Geräte und ohne gültige Werte.</summary>
            public double EntzugKw =>
                LuftWasser || !(NennheizleistungKw > 0d) || !(Cop > 1d) || double.IsInfinity(NennheizleistungKw)
                    ? 0d
                    : NennheizleistungKw * (1d - 1d / Cop);
        }

        /// <summary>Die Größen, mit denen geprüft wird, und ihre Herkunft.</summary>
        public sealed class Pruefwerte
        {
            public Pruefquelle Quelle { get; init; }

            /// <summary>Höchste Entzugsleistung aus dem Erdreich [W].</summary>
            public double MaxEntzugW { get; init; }

            /// <summary>Jährliche Entzugsarbeit [kWh/a].</summary>
            public double JahresentzugKWh { get; init; }

            /// <summary>Volllaststunden [h/a].</summary>
            public double VolllastStunden { get; init; }

            /// <summary>Herleitung der Vorprüfung; leer beim Lauf.</summary>
            public string Herleitung { get; init; } = "";

            /// <summary>Was fehlt, wenn <see cref="Quelle"/> <see cref="Pruefquelle.Keine"/> ist.</summary>
            public string Fehlt { get; init; } = "";

            /// <summary>Auslegungswerte liegen vor, aber keine Wärmepumpe entzieht dem Erdreich
            /// Wärme: die Prüfung greift nicht.</summary>
            public bool Unwirksam { get; init; }
        }

        /// <summary>Ergebnis einer Prüfung.</summary>
        public sealed class Ergebnis
        {
            /// <summary>Die Prüfung war mit den Eingaben durchführbar.</summary>
            public bool Moeglich { get; init; }

            /// <summary>Ein Grenzwert ist überschritten.</summary>
            public bool Warnung { get; init; }

            /// <summary>Festgestein wurde auf die höchste Bodenart der Kollektortabelle abgebildet.</summary>
            public bool FestgesteinNaeherung { get; init; }

            /// <summary>Die Zeilen des Ergebnisses in Anzeigereihenfolge.</summary>
            public IReadOnlyList<string> Zeilen { get; init; } = Array.Empty<string>();

            /// <summary>Die Zeilen als ein Text.</summary>
            public string Anzeigetext() => string.Join("\n", Zeilen);
        }

        /// <summary>
        /// Volllaststunden der Wärmepumpe in einer der 15 Klimazonen (Testreferenzjahre): milde
        /// Küsten- und Tieflandzonen und der Oberrheingraben 1800 h/a, die übrigen Tiefland- und
        /// Mittelgebirgsrandzonen 2000 h/a, die höheren Mittelgebirge, die Alb und der Alpenrand
        /// 2200 h/a, Hochlagen (Oberharz, Schwarzwald, Erzgebirge über 1000 m) 2400 h/a. 0 für
        /// eine nicht zugeordnete oder unbekannte Zone.
        /// </summary>
        public static double VolllaststundenZone(int zone) => zone switch
        {
            1 or 2 or 3 or 5 or 12 => 1800d,
            4 or 6 or 7 or 9 or 13 => 2000d,
            10 or 14 or 15 => 2200d,
            8 or 11 => 2400d,
            _ => 0d,
        };

        /// <summary>Der Bodentyp ist Festgestein (kein Lockergestein der Kollektortabelle).</summary>
        public static bool IstFestgestein(string bodentyp) =>
            Schluessel(bodentyp) is "GNEIS" or "GRANIT" or "KALKSTEIN" or "SANDSTEIN" or "TONSTEIN";

        /// <summary>Die Bodenart der Kollektortabelle zum Bodentyp des Katalogs, als Text.</summary>
        public static string BodenartAusBodentyp(string bodentyp) => Bodenartname(BodenartZu(bodentyp));

        /// <summary>Sondenmeter: Länge je Sonde · Anzahl; 0 bei fehlenden oder negativen Werten.</summary>
        public static double Sondenmeter(double laengeM, double anzahl) =>
            laengeM > 0d && anzahl > 0d && !double.IsInfinity(laengeM) && !double.IsInfinity(anzahl)
                ? laengeM * anzahl
                : 0d;

        /// <summary>
        /// Die Prüfgrößen: aus dem Lauf, wenn er Ergebnisse hat, sonst als Vorprüfung aus den
        /// Auslegungswerten (Entzug = Σ Heizleistung · (1 − 1/COP) der Erdreich-Wärmepumpen,
        /// Volllaststunden der Klimazone). Luft-Wasser-Geräte zählen nicht.
        /// </summary>
        public static Pruefwerte Pruefgroessen(bool ergebnisseVorhanden, double maxEntzugW, double jahresentzugKWh,
            double volllastStunden, IEnumerable<Auslegungswert> auslegung, int klimazone)
        {
            var ci = CultureInfo.CurrentCulture;
            if (ergebnisseVorhanden && maxEntzugW > 0d)
            {
                double jahr = jahresentzugKWh > 0d ? jahresentzugKWh : 0d;
                // Ohne gemeldete Volllaststunden folgen sie aus Arbeit und Spitze.
                double stunden = volllastStunden > 0d ? volllastStunden : jahr * 1000d / maxEntzugW;
                return new Pruefwerte
                {
                    Quelle = Pruefquelle.Lauf,
                    MaxEntzugW = maxEntzugW,
                    JahresentzugKWh = jahr,
                    VolllastStunden = stunden,
                };
            }

            var werte = (auslegung ?? Enumerable.Empty<Auslegungswert>()).Where(w => w != null).ToList();
            var erdreich = werte.Where(w => w.EntzugKw > 0d).ToList();
            if (erdreich.Count == 0)
            {
                bool unwirksam = werte.Count > 0 && werte.All(w => w.LuftWasser);
                return new Pruefwerte
                {
                    Quelle = Pruefquelle.Keine,
                    Unwirksam = unwirksam,
                    Fehlt = unwirksam
                        ? T("SIMQ_VDI4640_PRUEFUNG_NICHT_MOEGLICH",
                            "Prüfung nicht möglich: die Wärmepumpe entzieht dem Erdreich keine Wärme (Luft-Wasser).")
                        : T("SIMQ_VDI4640_PRUEFUNG_NICHT_MOEGLICH",
                            "Prüfung nicht möglich: Nennheizleistung und COP der Wärmepumpe fehlen."),
                };
            }

            double h = VolllaststundenZone(klimazone);
            if (h <= 0d)
            {
                return new Pruefwerte
                {
                    Quelle = Pruefquelle.Keine,
                    Fehlt = T("SIMQ_VDI4640_KLIMAZONE_FEHLT",
                        "Klimazone fehlt: ohne sie sind die Volllaststunden der Vorprüfung unbekannt."),
                };
            }

            double entzugKw = erdreich.Sum(w => w.EntzugKw);
            var herleitung = new StringBuilder("Vorprüfung aus den Auslegungswerten:");
            foreach (var w in erdreich)
            {
                herleitung.Append("\n  ").Append(w.Modul.Length > 0 ? w.Modul : "WP").Append(": ")
                    .Append(w.NennheizleistungKw.ToString("0.0", ci)).Append(" kW · (1 − 1/")
                    .Append(w.Cop.ToString("0.00", ci)).Append(')')
                    .Append(w.Normpunkt.Length > 0 ? " bei " + w.Normpunkt : "")
                    .Append(" = ").Append(w.EntzugKw.ToString("0.0", ci)).Append(" kW Entzug");
            }
            herleitung.Append("\n  ").Append(h.ToString("N0", ci)).Append(" h/a (Klimazone ")
                .Append(klimazone.ToString(ci)).Append(") → ")
                .Append((entzugKw * h).ToString("N0", ci)).Append(" kWh/a");
            return new Pruefwerte
            {
                Quelle = Pruefquelle.Vorpruefung,
                MaxEntzugW = entzugKw * 1000d,
                JahresentzugKWh = entzugKw * h,
                VolllastStunden = h,
                Herleitung = herleitung.ToString(),
            };
        }

        /// <summary>
        /// Zulässige spezifische Entzugsleistung einer Erdwärmesonde [W/m] nach der
        /// Wärmeleitfähigkeit: λ &lt; 1,5 W/(m·K) 25/20 W/m, 1,5 bis 3,0 W/(m·K) 60/50 W/m,
        /// über 3,0 W/(m·K) 84/70 W/m bei 1800/2400 h/a.
        /// </summary>
        public static double SondeZulaessigWm(double lambda, double stunden)
        {
            (double q1800, double q2400) = lambda < 1.5d ? (25d, 20d)
                : lambda <= 3.0d ? (60d, 50d)
                : (84d, 70d);
            return Zwischen(q1800, q2400, stunden);
        }

        /// <summary>
        /// Prüft ein Sondenfeld: die höchste Entzugsleistung darf die zulässige spezifische
        /// Entzugsleistung mal Sondenmeter nicht übersteigen.
        /// </summary>
        public static Ergebnis PruefeSonde(double lambda, int anzahl, double volllaststunden, double sondenmeter,
            double maxEntzugW, string boden)
        {
            var ci = CultureInfo.CurrentCulture;
            if (!(sondenmeter > 0d))
                return NichtMoeglich(T("SIMQ_VDI4640_KEINE_SONDENLAENGE", "Keine Sondenlänge eingetragen."));
            if (!(volllaststunden > 0d))
                return NichtMoeglich(T("SIMQ_VDI4640_KEINE_VOLLLASTSTUNDEN", "Keine Volllaststunden bekannt."));

            double q = SondeZulaessigWm(lambda, volllaststunden);
            double zulaessigW = q * sondenmeter;
            double benoetigtM = maxEntzugW / q;
            var zeilen = new List<string>
            {
                T("SIMQ_VDI4640_GRUNDLAGE_SONDE",
                    "Grundlage Erdwärmesonde: λ = {0} W/(m·K), {1} h/a → zulässig {2} W/m ({3} Sonde(n), {4} m, {5})",
                    lambda.ToString("0.0", ci), volllaststunden.ToString("N0", ci), q.ToString("0.#", ci),
                    anzahl.ToString(ci), sondenmeter.ToString("N0", ci), boden ?? ""),
            };
            AusserhalbTabelle(zeilen, volllaststunden);
            bool warnung = maxEntzugW > zulaessigW;
            zeilen.Add(warnung
                ? T("SIMQ_VDI4640_SONDENFELD_ZU_KLEIN",
                    "Sondenfeld zu klein: Entzug {0} W > zulässig {1} W; nötig etwa {2} m Sonde.",
                    maxEntzugW.ToString("N0", ci), zulaessigW.ToString("N0", ci), Math.Ceiling(benoetigtM).ToString("N0", ci))
                : T("SIMQ_VDI4640_SONDE_OK",
                    "Sondenfeld ausreichend: Entzug {0} W ≤ zulässig {1} W.",
                    maxEntzugW.ToString("N0", ci), zulaessigW.ToString("N0", ci)));
            return new Ergebnis { Moeglich = true, Warnung = warnung, Zeilen = zeilen };
        }

        /// <summary>
        /// Prüft einen Erdwärmekollektor: die Entzugsleistung je m² und die jährliche
        /// Entzugsarbeit je m² gegen die Werte der Bodenart (Festgestein wie wassergesättigter
        /// Boden, als Näherung gekennzeichnet). Die Volllaststunden kommen aus der Klimazone.
        /// </summary>
        public static Ergebnis PruefeKollektor(int klimazone, string bodenart, double flaecheM2, double maxEntzugW,
            double jahresentzugKWh, string boden)
        {
            var ci = CultureInfo.CurrentCulture;
            double h = VolllaststundenZone(klimazone);
            if (h <= 0d)
                return NichtMoeglich(T("SIMQ_VDI4640_KLIMAZONE_FEHLT", "Klimazone fehlt."));
            if (!(flaecheM2 > 0d))
                return NichtMoeglich(T("SIMQ_VDI4640_KEINE_KOLLEKTORFLAECHE", "Keine Kollektorfläche eingetragen."));

            Bodenart art = BodenartZu(boden);
            (double q1800, double q2400, double arbeitMax) = art switch
            {
                Bodenart.TrockenNichtbindig => (10d, 8d, 50d),
                Bodenart.BindigFeucht => (25d, 20d, 60d),
                _ => (40d, 32d, 70d),
            };
            double q = Zwischen(q1800, q2400, h);
            double zulaessigW = q * flaecheM2;
            double arbeitJeM2 = jahresentzugKWh > 0d ? jahresentzugKWh / flaecheM2 : 0d;
            var zeilen = new List<string>
            {
                T("SIMQ_VDI4640_GRUNDLAGE_KOLLEKTOR",
                    "Grundlage Erdwärmekollektor: {0}, Klimazone {1} ({2} h/a) → zulässig {3} W/m² und {4} kWh/(m²·a)",
                    string.IsNullOrEmpty(bodenart) ? Bodenartname(art) : bodenart, klimazone.ToString(ci),
                    h.ToString("N0", ci), q.ToString("0.#", ci), arbeitMax.ToString("0", ci)),
            };
            AusserhalbTabelle(zeilen, h);
            bool leistungZuHoch = maxEntzugW > zulaessigW;
            zeilen.Add(leistungZuHoch
                ? T("SIMQ_VDI4640_KOLLEKTOR_ZU_KLEIN",
                    "Kollektor zu klein: Entzug {0} W > zulässig {1} W; nötig etwa {2} m².",
                    maxEntzugW.ToString("N0", ci), zulaessigW.ToString("N0", ci), Math.Ceiling(maxEntzugW / q).ToString("N0", ci))
                : T("SIMQ_VDI4640_KOLLEKTOR_OK",
                    "Kollektorfläche ausreichend: Entzug {0} W ≤ zulässig {1} W.",
                    maxEntzugW.ToString("N0", ci), zulaessigW.ToString("N0", ci)));
            bool arbeitZuHoch = arbeitJeM2 > arbeitMax;
            zeilen.Add(arbeitZuHoch
                ? T("SIMQ_VDI4640_GRENZWERT_UEBERSCHRITTEN",
                    "Jährliche Entzugsarbeit {0} kWh/(m²·a) über dem Grenzwert {1} kWh/(m²·a).",
                    arbeitJeM2.ToString("0.0", ci), arbeitMax.ToString("0", ci))
                : T("SIMQ_VDI4640_EINGEHALTEN",
                    "Jährliche Entzugsarbeit {0} kWh/(m²·a) eingehalten (Grenzwert {1} kWh/(m²·a)).",
                    arbeitJeM2.ToString("0.0", ci), arbeitMax.ToString("0", ci)));
            return new Ergebnis
            {
                Moeglich = true,
                Warnung = leistungZuHoch || arbeitZuHoch,
                FestgesteinNaeherung = IstFestgestein(boden),
                Zeilen = zeilen,
            };
        }

        /// <summary>Linear zwischen den Spalten 1800 und 2400 h/a; außerhalb gilt der Randwert.</summary>
        private static double Zwischen(double bei1800, double bei2400, double stunden)
        {
            double s = Math.Min(STUNDEN_MAX, Math.Max(STUNDEN_MIN, stunden));
            return bei1800 + (bei2400 - bei1800) * (s - STUNDEN_MIN) / (STUNDEN_MAX - STUNDEN_MIN);
        }

        private static void AusserhalbTabelle(List<string> zeilen, double stunden)
        {
            if (stunden < STUNDEN_MIN || stunden > STUNDEN_MAX)
                zeilen.Add(T("SIMQ_VDI4640_AUSSERHALB_TABELLE",
                    "{0} h/a liegen außerhalb der Tabelle (1800–2400 h/a); gerechnet mit dem Randwert.",
                    stunden.ToString("N0", CultureInfo.CurrentCulture)));
        }

        private static Ergebnis NichtMoeglich(string grund) => new Ergebnis
        {
            Moeglich = false,
            Zeilen = new[] { T("SIMQ_VDI4640_PRUEFUNG_NICHT_MOEGLICH", "Prüfung nicht möglich:"), grund },
        };

        private static string Schluessel(string bodentyp) => (bodentyp ?? "").Trim().ToUpperInvariant();

        private static Bodenart BodenartZu(string bodentyp)
        {
            string s = Schluessel(bodentyp);
            if (IstFestgestein(s) || s.EndsWith("_NASS", StringComparison.Ordinal))
                return Bodenart.Wassergesaettigt;
            if (s is "SAND_TROCKEN" or "KIES_TROCKEN" or "TON_TROCKEN")
                return Bodenart.TrockenNichtbindig;
            // Feuchte Sande und Mergel/Lehm; ein unbekannter Schlüssel zählt wie der Katalogvorgabewert SAND_FEUCHT.
            return Bodenart.BindigFeucht;
        }

        private static string Bodenartname(Bodenart art) => art switch
        {
            Bodenart.TrockenNichtbindig => "trockener, nichtbindiger Boden",
            Bodenart.BindigFeucht => "bindiger Boden, feucht",
            _ => "wassergesättigter Sand/Kies",
        };

        private static string T(string schluessel, string vorlage, params object[] werte) =>
            Textbaustein.T(schluessel, vorlage, werte).Klartext;
    }
}
