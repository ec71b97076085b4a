using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Typkennfeld einer Sorptionskälteanlage: ein Satz der Sorptionshauptgleichung, geordnet nach
    /// Bauart und beschrieben durch die auf die Nennkälteleistung bezogenen Normgrößen sowie die
    /// Leistungszahl im Nennpunkt.
    /// </summary>
    public sealed record SorptionsTypkennfeld(
        string Bezeichner,
        SorptionsBauart Bauart,
        double QuellNennKw,
        SorptionsParameter QuellParameter,
        string Herkunft)
    {
        /// <summary>Normgröße σE, bezogen auf die Kälteleistung im Nennpunkt.</summary>
        public double SigmaE => QuellParameter.SE / QuellNennKw;
        /// <summary>Normgröße ρE, bezogen auf die Kälteleistung im Nennpunkt.</summary>
        public double RhoE => QuellParameter.RE / QuellNennKw;
        /// <summary>Normgröße σG, bezogen auf die Kälteleistung im Nennpunkt.</summary>
        public double SigmaG => QuellParameter.SG / QuellNennKw;
        /// <summary>Normgröße ρG, bezogen auf die Kälteleistung im Nennpunkt.</summary>
        public double RhoG => QuellParameter.RG / QuellNennKw;
        /// <summary>Temperaturdifferenz im Nennpunkt [K].</summary>
        public double DdtNenn => QuellParameter.DdtZuKaelte(QuellNennKw);
        /// <summary>Leistungszahl im Nennpunkt [-].</summary>
        public double ZetaNenn => QuellNennKw / QuellParameter.Antrieb(DdtNenn);

        /// <summary>
        /// Bildet aus dem Typkennfeld einen Satz für die gegebene Nennkälteleistung, Leistungszahl
        /// (ohne Angabe die des Typkennfelds) und Temperaturdifferenz im Nennpunkt. α und ε werden
        /// übernommen.
        /// </summary>
        public SorptionsParameter AusNennwerten(double nennKw, double? zetaNenn, double ddtNenn)
        {
            // Without a given value the source efficiency is kept. A zero or non-finite zeta makes
            // antrieb and every derived drive term non-finite.
            double zeta = zetaNenn ?? ZetaNenn;
            double antrieb = nennKw / zeta;
            // The slope comes from the normalised σE, so the cooling curve's steepness grows in
            // proportion to the new rating.
            double sigmaZ = SigmaE * nennKw;
            // Scales the source heat-input slope by the ratio of new to source drive power at the
            // nominal point, so the drive curve keeps its shape relative to the new rating.
            double gStrom = QuellParameter.SG / QuellParameter.Antrieb(DdtNenn) * antrieb;

            // The intercepts are chosen so that at ddtNenn the cooling line gives exactly nennKw
            // and the drive line gives exactly antrieb. α and ε stay unchanged, so Ddt of the new
            // set matches that of the source.
            return new SorptionsParameter(QuellParameter.A, QuellParameter.E,
                sigmaZ, nennKw - sigmaZ * ddtNenn, gStrom, antrieb - gStrom * ddtNenn);
        }
    }

    /// <summary>
    /// Verzeichnis der Typkennfelder. Die Werte stammen aus der Parameterdatei
    /// characteristic_parameters.csv des oemof-thermal-Pakets.
    /// </summary>
    public static class SorptionsTypkennfelder
    {
        public const string QUELLE =
            "oemof-thermal characteristic_parameters.csv (MIT, Copyright (c) oemof developing group), abgerufen 18.10.2026";

        public static IReadOnlyList<SorptionsTypkennfeld> Alle { get; } = new[]
        {
            new SorptionsTypkennfeld("Typkennfeld Absorption einstufig 4,5 kW",
                SorptionsBauart.LibrEinstufig, 4.5,
                new SorptionsParameter(2.704, 1.883, 0.196, 2.476, 0.232, 4.271),
                "oemof-thermal characteristic_parameters.csv (MIT, Copyright (c) oemof developing group), abgerufen 18.10.2026, Satz 1 (Puig-Arnavat u. a. 2010)"),
            new SorptionsTypkennfeld("Typkennfeld Absorption einstufig 10 kW",
                SorptionsBauart.LibrEinstufig, 10.0,
                new SorptionsParameter(2.5, 1.8, 0.42, 0.9, 0.51, 2.0),
                "oemof-thermal characteristic_parameters.csv (MIT, Copyright (c) oemof developing group), abgerufen 18.10.2026, Satz 5 (Kühn/Ziegler 2005, Forschungsgerät)"),
            new SorptionsTypkennfeld("Typkennfeld Absorption einstufig 15 kW",
                SorptionsBauart.LibrEinstufig, 15.0,
                new SorptionsParameter(2.138, 2.252, 0.452, -8.037, 0.489, -4.913),
                "oemof-thermal characteristic_parameters.csv (MIT, Copyright (c) oemof developing group), abgerufen 18.10.2026, Satz 2 (Puig-Arnavat u. a. 2010)"),
            new SorptionsTypkennfeld("Typkennfeld Absorption zweistufig 1163 kW",
                SorptionsBauart.LibrZweistufig, 1163.0,
                new SorptionsParameter(2.162, 4.499, 15.459, -911.572, 10.807, -603.85),
                "oemof-thermal characteristic_parameters.csv (MIT, Copyright (c) oemof developing group), abgerufen 18.10.2026, Satz 4 (Puig-Arnavat u. a. 2010)"),
        };

        /// <summary>Wählt aus dem Verzeichnis den Satz der Bauart mit der der gewünschten
        /// Nennkälteleistung am nächsten (logarithmischer Maßstab).</summary>
        public static SorptionsTypkennfeld Waehlen(SorptionsBauart bauart, double nennKw)
        {
            SorptionsTypkennfeld beste = null;
            double besteAbweichung = double.PositiveInfinity;
            // The negated comparison also rejects NaN, which a plain nennKw <= 0 check would let
            // through. Log of a non-positive ratio is undefined.
            if (!(nennKw > 0.0)) return null;
            foreach (SorptionsTypkennfeld kennfeld in Alle)
            {
                if (kennfeld.Bauart != bauart) continue;
                // Log-Abstand, damit "doppelt so groß" gleich weit wie "halb so groß" zählt.
                double abweichung = Math.Abs(Math.Log(nennKw / kennfeld.QuellNennKw));
                // Strict comparison keeps the earlier entry on a tie, so the list order decides
                // between equally distant sets.
                if (abweichung < besteAbweichung)
                {
                    besteAbweichung = abweichung;
                    beste = kennfeld;
                }
            }
            // Null when no entry has the requested design type or the rating is not positive.
            return beste;
        }

        /// <summary>
        /// Nachbildung einer Maschine aus dem Typkennfeld ihrer Bauart, Nennleistung und Nennzahl
        /// der Leistungszahl. Das Medium und die übrige Betriebsweise (Spreizungen, Grenzen,
        /// Hilfsstrom, Laufzeiten) übernimmt die vorgegebene Maschine; KaltwasserFestC bleibt leer.
        /// </summary>
        public static Sorptionskaeltemaschine AusNennwerten(SorptionsBauart bauart, double nennKw,
            double? zetaNenn, double antriebC, double kuehlwasserC, double kaltwasserC,
            Sorptionskaeltemaschine vorlage = null)
        {
            SorptionsTypkennfeld kennfeld = Waehlen(bauart, nennKw);
            // Callers get null rather than an exception for an unknown design type or an invalid
            // rating.
            if (kennfeld == null) return null;

            // Without a template, a default-constructed machine supplies the mean-temperature
            // method and all operating settings.
            Sorptionskaeltemaschine dieVorlage = vorlage ?? new Sorptionskaeltemaschine();
            var t = dieVorlage.MittlereTemperaturen(antriebC, kuehlwasserC, kaltwasserC);
            // The mean temperatures come from the template's spreads. ddtNenn therefore belongs to
            // the template's operating point, not the source data's.
            double ddtNenn = kennfeld.QuellParameter.Ddt(t.Item1, t.Item2, t.Item3);

            SorptionsParameter neu = kennfeld.AusNennwerten(nennKw, zetaNenn, ddtNenn);
            // The fixed chilled-water temperature is deliberately passed as null, so the copy
            // never inherits one from the template.
            return Kopie(dieVorlage, bauart, nennKw, neu,
                SorptionsKennlinienherkunft.Typkennfeld, null);
        }

        /// <summary>
        /// Copies every operating setting from b and replaces only the design type, rating,
        /// parameter set, origin and fixed chilled-water temperature. The brine minimum is replaced
        /// only when one is given.
        /// </summary>
        internal static Sorptionskaeltemaschine Kopie(Sorptionskaeltemaschine b, SorptionsBauart bauart,
            double nennKw, SorptionsParameter p, SorptionsKennlinienherkunft herkunft,
            double? kaltwasserFestC, double? soleMinPunktC = null)
        {
            return new Sorptionskaeltemaschine
            {
                Bauart = bauart,
                Antriebsmedium = b.Antriebsmedium,
                Herkunft = herkunft,
                NennkaelteleistungKw = nennKw,
                Parameter = p,
                SpreizungAntriebK = b.SpreizungAntriebK,
                SpreizungKuehlwasserK = b.SpreizungKuehlwasserK,
                SpreizungKaltwasserK = b.SpreizungKaltwasserK,
                AntriebMinC = b.AntriebMinC,
                AntriebMaxC = b.AntriebMaxC,
                KuehlwasserMinC = b.KuehlwasserMinC,
                KuehlwasserMaxC = b.KuehlwasserMaxC,
                KaltwasserMinC = b.KaltwasserMinC,
                KaltwasserFestC = kaltwasserFestC,
                SoleMinPunktC = soleMinPunktC ?? b.SoleMinPunktC,
                UeberlastFaktor = b.UeberlastFaktor,
                Mindestteillast = b.Mindestteillast,
                HilfsstromKw = b.HilfsstromKw,
                HilfsstromLastKw = b.HilfsstromLastKw,
                AnfahrverlustKwh = b.AnfahrverlustKwh,
                MindestlaufzeitMin = b.MindestlaufzeitMin,
                BrennerWirkungsgrad = b.BrennerWirkungsgrad
            };
        }
    }
}
