using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Solarteil der Pufferauslegung: die Solarzone ergibt sich aus der installierten
    /// Kollektorfläche und der Kollektorart (HeizzoneRechner.K10Solar, PAUS_HERK_K10).
    ///
    /// Die Solarzone ist aktiv, wenn die Solarladung gewählt ist und die Klasse weder Prozess
    /// noch Kälte ist. Bei Klasse Trinkwasser kommt das Vorwärmvolumen SV = 80 l/Person am
    /// solar geladenen Trinkwasserspeicher hinzu (Sekundärquelle «Planungshilfen», PAUS_HERK_SV).
    /// Die Personenzahl kommt vom Trinkwasser-Zapfprofil; fehlt sie, bleibt SV leer.
    /// Für den Solar-Kombispeicher gilt das Band 50–80 l/m² Kollektorfläche.
    /// </summary>
    public static class SolarzoneRechner
    {
        #region Konstanten

        /// <summary>80 l je Person - das Vorwärmvolumen am solar geladenen Trinkwasserspeicher
        /// (Planungshilfen).</summary>
        public const double VORWAERM_L_JE_PERSON = 80.0;

        /// <summary>Untergrenze des Volumenbands des Solar-Kombispeichers: 50 l/m² Kollektorfläche.</summary>
        public const double KOMBI_BAND_MIN_L_M2 = 50.0;

        /// <summary>Obergrenze des Volumenbands des Solar-Kombispeichers: 80 l/m² Kollektorfläche
        /// (Planungshilfen).</summary>
        public const double KOMBI_BAND_MAX_L_M2 = 80.0;

        #endregion

        #region Levelfilter

        /// <summary>Die Solarzone ist aktiv, wenn die Solarladung gewählt ist und die Klasse
        /// weder Prozess noch Kälte ist.</summary>
        public static bool Aktiv(PufferAuslegungEingang e)
        {
            // A null input is never active.
            return e != null && e.Solarladung &&
                   e.Klasse.GetValueOrDefault() != PufferKlasse.Prozess &&
                   e.Klasse.GetValueOrDefault() != PufferKlasse.Kaelte;
        }

        #endregion

        #region Geladene Zone

        public static readonly Textbaustein HERKUNFT_VORWAERM = Textbaustein.T(
            "PAUS_HERK_SV", "Vorwärmvolumen 80 l je Person am solar geladenen Trinkwasserspeicher (Planungshilfen, Sekundärquelle)");
        public static readonly Textbaustein HERKUNFT_KOMBI_BAND = Textbaustein.T(
            "PAUS_HERK_S_BAND", "Band 50–80 l/m² Kollektorfläche des Solar-Kombispeichers (Planungshilfen, Sekundärquelle)");

        /// <summary>Rechnet die Solarzone einer Eingabe: das Kriterium K10 aus der
        /// Kollektorfläche und, bei Klasse Trinkwasser, das Vorwärmvolumen SV aus der
        /// Personenzahl des Zapfprofils.</summary>
        internal static PufferZonenergebnis Rechnen(PufferRechengroessen g)
        {
            var e = g.E;
            var krit = new List<PufferKriterium>();
            // A negative area counts as zero. Neither zero nor NaN passes the check below, so K10
            // stays inactive with no volume.
            double kolAkt = Math.Max(e.SolarKollektorflaecheM2, 0.0);
            bool kolEin = kolAkt > 0.0;
            // Solarthermie K10 nach Kollektorart (K10Solar, PAUS_HERK_K10).
            krit.Add(new PufferKriterium { Kennung = "K10", Bezeichnung = "Solarthermie",
                VolumenL = !kolEin ? (double?)null : HeizzoneRechner.K10Solar(kolAkt, e.SolarKollektorart, g.P),
                Aktiv = kolEin, Gueltig = kolEin, HerkunftBaustein = HeizzoneRechner.HERKUNFT_K10,
                RechenwegBaustein = kolEin
                    ? Textbaustein.T("PAUS_WEG_K10", "{0} m² ({1})", kolAkt, HeizzoneRechner.Kollektortext(e.SolarKollektorart))
                    : Textbaustein.T("PAUS_WEG_K10_KEINE", "keine Kollektorfläche") });
            if (e.Klasse.GetValueOrDefault() == PufferKlasse.Trinkwasser)
            {
                // A missing profile and a missing person count both lead to 0 through
                // GetValueOrDefault. SV then stays empty and inactive. Example: 4 persons give 320
                // l.
                double? persN = e.Zapfprofil?.Personen;
                bool vwEin = persN.GetValueOrDefault() > 0;
                krit.Add(new PufferKriterium { Kennung = "SV", Bezeichnung = "Vorwärmvolumen",
                    VolumenL = !vwEin ? (double?)null : VORWAERM_L_JE_PERSON * persN.Value,
                    Aktiv = vwEin, Gueltig = vwEin, HerkunftBaustein = HERKUNFT_VORWAERM,
                    RechenwegBaustein = vwEin
                        ? Textbaustein.T("PAUS_WEG_SV", "{0} l je Person · {1} Personen", VORWAERM_L_JE_PERSON, persN.Value)
                        : Textbaustein.T("PAUS_WEG_SV_KEINE", "keine Personen aus der Zapfprofil-Auslegung") });
            }
            return HeizzoneRechner.Bemessen(PufferZone.Solar, krit, false);
        }

        #endregion

        #region Kombi-Band

        /// <summary>Die Bandgrenzen des Solar-Kombispeichers aus der Kollektorfläche:
        /// 50–80 l/m².</summary>
        public static (double UntergrenzeL, double ObergrenzeL) Band(double flaecheM2)
        {
            // A negative area counts as zero, which gives an empty band. Example: 10 m² gives the
            // band 500–800 l.
            double f = Math.Max(flaecheM2, 0);
            return (KOMBI_BAND_MIN_L_M2 * f, KOMBI_BAND_MAX_L_M2 * f);
        }

        /// <summary>Band-Hinweis des Solar-Kombispeichers: meldet einen Hinweis, wenn die
        /// Empfehlung unter oder über dem Band liegt.</summary>
        internal static void Pruefen(PufferRechengroessen g, double empfehlungL)
        {
            var e = g?.E;
            // The hint applies only to class Kombi, and only while the solar zone is active.
            if (e == null || !Aktiv(e) || e.Klasse.GetValueOrDefault() != PufferKlasse.Kombi) return;
            double flaeche = e.SolarKollektorflaecheM2;
            // The negated comparisons also stop on NaN area or NaN volume, not only on zero or
            // negative values.
            if (!(flaeche > 0) || !(empfehlungL > 0)) return;
            var (u, o) = Band(flaeche);
            // The band bounds count as inside. A recommendation exactly equal to u or o raises no
            // hint.
            if (empfehlungL < u)
                g.Warnung("PA-S-BAND-UNTER", PufferStufe.Hinweis, Textbaustein.T("PA_S_BAND_UNTER_TEXT",
                    "Das Volumen des Solar-Kombispeichers ({0} l) liegt unter dem Band {1}–{2} l ({3}–{4} l/m² bei {5} m²).",
                    empfehlungL, u, o, KOMBI_BAND_MIN_L_M2, KOMBI_BAND_MAX_L_M2, flaeche),
                    HERKUNFT_KOMBI_BAND, PufferZone.Solar);
            else if (empfehlungL > o)
                g.Warnung("PA-S-BAND-UEBER", PufferStufe.Hinweis, Textbaustein.T("PA_S_BAND_UEBER_TEXT",
                    "Das Volumen des Solar-Kombispeichers ({0} l) liegt über dem Band {1}–{2} l ({3}–{4} l/m² bei {5} m²).",
                    empfehlungL, u, o, KOMBI_BAND_MIN_L_M2, KOMBI_BAND_MAX_L_M2, flaeche),
                    HERKUNFT_KOMBI_BAND, PufferZone.Solar);
        }

        #endregion

        #region Nachrangschwelle
        /// <summary>Die Nachrangschwelle der Wärmeerzeugung-Seite in Prozent: der Nicht-Solar-
        /// Anteil, begrenzt durch die Abschaltschwelle und mindestens 1; null ohne Solaranteil.</summary>
        public static double? Nachrangschwelle(double? anteilSolar, double schwelleAus)
        {
            // This also rejects null, zero, negative and NaN shares, so they all return null
            // rather than a threshold.
            if (!(anteilSolar > 0)) return null;
            // The 1e-9 keeps Math.Floor from dropping a whole percent on binary rounding; 0.29 *
            // 100 gives 28.999999999999996, which would floor to 28. Example: anteilSolar 0.35
            // gives basis 65, and schwelleAus 0.6 gives wand 60, so the result is 60. A
            // schwelleAus of zero or below leaves the cap at 100.
            double basis = Math.Round(100 * (1 - anteilSolar.Value), MidpointRounding.AwayFromZero),
                   wand = schwelleAus > 0 ? Math.Floor(100 * schwelleAus + 1e-9) : 100;
            // The floor of 1 applies when the solar share is 1 or more, which makes basis 0 or
            // negative.
            return Math.Max(1, Math.Min(basis, wand));
        }
        #endregion
    }

    /// <summary>Ein Erzeuger im Fahrplan der Pufferprüfung mit Nennleistung, Sperr- und
    /// Abschaltstunden, Zeitprogramm und angebotener Vorlauftemperatur.</summary>
    internal sealed class Fahrplanerzeuger
    {
        internal string Bezeichner { get; init; } = "";
        internal double NennleistungKw { get; init; }

        /// <summary>Thermisch gesperrt je Stunde.</summary>
        internal bool[] Gesperrt { get; init; }
        /// <summary>Anlagenzeitprogramm der geführten Zone; null = rund um die Uhr frei.</summary>
        internal Anlagenzeitprogramm Zeitprogramm { get; init; }
        /// <summary>Thermisch abgeschaltet je Stunde.</summary>
        internal bool[] Abgeschaltet { get; init; }
        /// <summary>Feste angebotene Vorlauftemperatur; NaN = gleitend.</summary>
        internal double VorlaufAngebotC { get; init; } = double.NaN;
    }
}
