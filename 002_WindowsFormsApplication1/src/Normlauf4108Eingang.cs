using WindowsFormsApplication1;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Randbedingungen des Normlaufs: Nutzungsart, Fläche und Volumen sowie
    /// die optionale Nachtlüftung (Stufe oder Luftwechsel einer
    /// Lüftungsanlage).
    /// </summary>
    internal sealed record Normlauf4108Randbedingungen(
        bool Nichtwohnen,
        double FlaecheM2,
        double VolumenM3,
        string? Nachtlueftung = null,
        double? LueftungsanlageH = null);

    /// <summary>
    /// Übersetzt die Randbedingungen des Normlaufs in die Eingaben
    /// des Gebäudemodells.
    /// </summary>
    internal static class Normlauf4108Eingang
    {
        // Heizsolltemperatur je Nutzung.
        internal const double HEIZSOLL_WOHNEN_C = 20.0;
        internal const double HEIZSOLL_NICHTWOHNEN_C = 21.0;

        // Tägliche innere Lasten je Nutzung (Wh/(m²d)).
        internal const double LAST_WOHNEN_WH_M2D = 100.0;
        /// <summary>
        /// 144 Wh/(m²d) spread over 11 usage hours gives about 13.09 W/m².
        /// </summary>
        internal const double LAST_NICHTWOHNEN_WH_M2D = 144.0;

        // Nutzungszeit der Nichtwohngebäude und Grundluftwechsel.
        internal const int NUTZUNG_BEGINN_H = 7;
        /// <summary>
        /// The end hour is exclusive, so usage covers hours 7 to 17, 11 hours.
        /// </summary>
        internal const int NUTZUNG_ENDE_H = 18;
        /// <summary>
        /// 18 − 7 = 11 hours. The load calculation divides the daily load by this.
        /// </summary>
        internal const int NUTZUNGSSTUNDEN_NICHTWOHNEN = NUTZUNG_ENDE_H - NUTZUNG_BEGINN_H;
        internal const double GRUND_WOHNEN_H = 0.5;
        internal const double GRUND_NICHTWOHNEN_AUSSERHALB_H = 0.24;

        // Luftwechsel in der Nutzungszeit von Nichtwohngebäuden:
        // 4 m3/(m2h) bezogen auf A_G/V.
        internal const double GLEICHUNG5_FAKTOR_M3_M2H = 4.0;

        // Erhöhter Tagluftwechsel oberhalb der Schwelle der Innentemperatur.
        internal const double TAG_ERHOEHT_H = 3.0;
        internal const double TAG_SCHWELLE_C = 23.0;

        // Aufenthaltszeit in Wohngebäuden.
        internal const int AUFENTHALT_WOHNEN_BEGINN_H = 6;
        /// <summary>
        /// The end hour is exclusive, so residential presence covers hours 6 to 22, 17 hours.
        /// </summary>
        internal const int AUFENTHALT_WOHNEN_ENDE_H = 23;

        // Nachtluftwechsel der Stufen ERHOEHT und HOCH.
        internal const double NACHT_ERHOEHT_H = 2.0;
        internal const double NACHT_HOCH_H = 5.0;
        // Keine Temperaturschwelle (Wert -273,15 °C).
        internal const double NACHT_SCHWELLE_OHNE_C = -273.15;

        /// <summary>
        /// 8760 = 365 · 24. There is no leap day, and the masks assume exactly this length.
        /// </summary>
        private const int STUNDEN = 8760;
        private const int TAGE = 365;

        /// <summary>Heizsolltemperatur (°C).</summary>
        internal static double Heizsollwert(bool nichtwohnen) =>
            nichtwohnen ? HEIZSOLL_NICHTWOHNEN_C : HEIZSOLL_WOHNEN_C;

        /// <summary>Werktag: Montag (0) bis Freitag (4).</summary>
        private static bool Werktag(int wochentag) => wochentag < 5;

        /// <summary>
        /// Nutzungszeit: Nichtwohngebäude werktags von 7 bis 18 Uhr,
        /// Wohngebäude jederzeit.
        /// </summary>
        internal static bool Nutzungszeit(bool nichtwohnen, int wochentag, int stunde) =>
            !nichtwohnen ||
            (Werktag(wochentag) && stunde >= NUTZUNG_BEGINN_H && stunde < NUTZUNG_ENDE_H);

        /// <summary>
        /// Grundluftwechsel in der Nutzungszeit: Wohngebäude 0,5 1/h,
        /// Nichtwohngebäude 4 A_G/V.
        /// </summary>
        internal static double GrundluftwechselNutzung(Normlauf4108Randbedingungen r)
        {
            // Residential returns before the check, so zero area or volume never throws for
            // residential use.
            if (!r.Nichtwohnen)
                return GRUND_WOHNEN_H;
            // The negated comparisons also reject NaN, not just zero and negative values.
            if (!(r.FlaecheM2 > 0.0) || !(r.VolumenM3 > 0.0))
                throw new ArgumentOutOfRangeException(nameof(r),
                    "A_G und V müssen größer null sein.");
            // Example: A_G = 100 m², V = 300 m³ gives 4 · 100 / 300 ≈ 1.33 1/h.
            return GLEICHUNG5_FAKTOR_M3_M2H * r.FlaecheM2 / r.VolumenM3;
        }

        /// <summary>
        /// Grundluftwechsel außerhalb der Nutzungszeit: Wohngebäude 0,5 1/h,
        /// Nichtwohngebäude 0,24 1/h.
        /// </summary>
        internal static double GrundluftwechselAusserhalb(bool nichtwohnen) =>
            nichtwohnen ? GRUND_NICHTWOHNEN_AUSSERHALB_H : GRUND_WOHNEN_H;

        /// <summary>Normales Nachtfenster je Nutzungsart.</summary>
        internal static Nachtzeit Nachtfenster(bool nichtwohnen) => nichtwohnen
            ? Nachtzeit.Aus(
                beginnStunde: Normlauf4108Eingang.NUTZUNG_ENDE_H,
                endeStunde: Normlauf4108Eingang.NUTZUNG_BEGINN_H)
            : Nachtzeit.Aus(
                beginnStunde: Normlauf4108Eingang.AUFENTHALT_WOHNEN_ENDE_H,
                endeStunde: Normlauf4108Eingang.AUFENTHALT_WOHNEN_BEGINN_H);

        /// <summary>
        /// Nachtluftwechsel: der Wert der Lüftungsanlage, sonst die Stufe
        /// ERHOEHT oder HOCH, sonst keiner.
        /// </summary>
        internal static double? Nachtluftwechsel(Normlauf4108Randbedingungen r)
        {
            // A ventilation system value takes precedence over the Nachtlueftung stage, and zero
            // counts as a value. A negative value falls through to the stage.
            if (r.LueftungsanlageH is double hst && hst >= 0.0)
                return hst;
            // The match is exact and case-sensitive. Null or any other string means no night
            // ventilation.
            return r.Nachtlueftung switch
            {
                "ERHOEHT" => NACHT_ERHOEHT_H,
                "HOCH" => NACHT_HOCH_H,
                _ => null,
            };
        }

        /// <summary>
        /// Lüftungsprofil einer Woche: in der Nutzungszeit der Grundluftwechsel
        /// der Nutzung, sonst der äußere; nachts mit einer Nachtlüftung der
        /// höhere der beiden Werte.
        /// </summary>
        internal static double[] Lueftungswoche(Normlauf4108Randbedingungen r)
        {
            var gutMitte = GrundluftwechselNutzung(r);
            var gutAussen = GrundluftwechselAusserhalb(r.Nichtwohnen);
            var nacht = Nachtluftwechsel(r);
            // Both windows span midnight: residential from 23 to 6, non-residential from 18 to 7.
            var fenster = Nachtfenster(r.Nichtwohnen);
            // 168 = 7 · 24 hours of one week.
            var reihe = new double[168];
            for (var wochentag = 0; wochentag < 7; wochentag++)
            {
                for (var stunde = 0; stunde < 24; stunde++)
                {
                    // For residential use both rates are 0.5, so the branch only matters for
                    // non-residential use.
                    var basis = Nutzungszeit(r.Nichtwohnen, wochentag, stunde)
                        ? gutMitte
                        : gutAussen;
                    // The night rate can only raise the hourly value, never lower it, and applies
                    // only inside the night window.
                    if (nacht is double s && fenster.IstNacht(stunde) && s > basis)
                        basis = s;
                    reihe[Kalenderwoche.Stelle(wochentag, stunde)] = basis;
                }
            }
            return reihe;
        }

        /// <summary>
        /// Nennleistung der inneren Lasten (W): Wohngebäude die Tageslast auf
        /// 24 h, Nichtwohngebäude auf die Nutzungsstunden verteilt.
        /// </summary>
        internal static double LastNennwertW(Normlauf4108Randbedingungen r)
        {
            // Residential: 100 / 24 ≈ 4.17 W/m² around the clock. Non-residential: 144 / 11 ≈
            // 13.09 W/m² for 11 weekday hours, which gives back 144 Wh/(m²d) on working days and
            // nothing at weekends.
            double wmProQm = r.Nichtwohnen
                ? LAST_NICHTWOHNEN_WH_M2D / NUTZUNGSSTUNDEN_NICHTWOHNEN
                : LAST_WOHNEN_WH_M2D / 24.0;
            // Area is not validated here, so zero area gives 0 W.
            return r.FlaecheM2 * wmProQm;
        }

        /// <summary>Lastprofil einer Woche: 1 in der Nutzungszeit, sonst 0.</summary>
        internal static double[] Lastwoche(bool nichtwohnen)
        {
            var reihe = new double[168];
            // Residential use produces 1 in all 168 hours.
            for (var wochentag = 0; wochentag < 7; wochentag++)
                for (var stunde = 0; stunde < 24; stunde++)
                    reihe[Kalenderwoche.Stelle(wochentag, stunde)] =
                        Nutzungszeit(nichtwohnen, wochentag, stunde) ? 1.0 : 0.0;
            return reihe;
        }

        /// <summary>
        /// Wochenendmaske eines Jahres: der sechste und siebte Tag jeder Woche.
        /// </summary>
        internal static bool[] Wochenende()
        {
            var maske = new bool[TAGE];
            for (var tag = 0; tag < TAGE; tag++)
                maske[tag] = tag % 7 >= 5;
            return maske;
        }

        /// <summary>Aufenthaltszeit je Stunde des Jahres.</summary>
        internal static bool[] Aufenthaltszeit(bool nichtwohnen)
        {
            var maske = new bool[STUNDEN];
            for (var stunde = 0; stunde < STUNDEN; stunde++)
            {
                // This uses the same Monday-start convention as Wochenende(). Hour 8759 falls on
                // day 364, which is weekday 0.
                var wochentag = stunde / 24 % 7;
                var tageszeit = stunde % 24;
                // Residential presence runs from 6 to 23 every day. This differs from
                // Nutzungszeit, which is always true for residential use.
                maske[stunde] = nichtwohnen
                    ? Nutzungszeit(true, wochentag, tageszeit)
                    : tageszeit >= AUFENTHALT_WOHNEN_BEGINN_H &&
                      tageszeit < AUFENTHALT_WOHNEN_ENDE_H;
            }
            return maske;
        }

        /// <summary>Das Konditionierungsinstrument des Normlaufs.</summary>
        internal static Konditionierungssatz Satz(Normlauf4108Randbedingungen r)
        {
            var satz = new Konditionierungssatz();
            // The heating setpoint is a constant value, while ventilation and loads are weekly
            // profiles.
            satz.Setzen(Konditionierungsgroesse.Heizsoll,
                new Konditionierungskalender(
                    Konditionierungsgroesse.Heizsoll,
                    Kalenderangabe.AusWert(Heizsollwert(r.Nichtwohnen))));
            satz.Setzen(Konditionierungsgroesse.Lueftung,
                new Konditionierungskalender(
                    Konditionierungsgroesse.Lueftung,
                    Kalenderangabe.AusWoche(Lueftungswoche(r))));
            // The weekly profile of 0/1 is scaled by the rated power in W.
            satz.Setzen(Konditionierungsgroesse.Geraete,
                new Konditionierungskalender(
                    Konditionierungsgroesse.Geraete,
                    Kalenderangabe.AusWoche(Lastwoche(r.Nichtwohnen)),
                    LastNennwertW(r)));
            satz.MatrixwerteSetzen(0.0);
            // Nachtauskühlung nur wenn die Nachtlüftung die Grundlüftung
            // übersteigt.
            var nacht = Nachtluftwechsel(r);
            var gutAussen = GrundluftwechselAusserhalb(r.Nichtwohnen);
            // Night cooling is compared with the outside-usage base rate, not the usage-time rate.
            // ERHOEHT (2.0) against residential 0.5 enables it, while a ventilation system value
            // of 0.3 leaves it off.
            if (nacht is double s && s > gutAussen)
                satz.NachtauskuehlungSetzen(new Nachtauskuehlvorgabe(
                    Normlauf4108Eingang.Nachtfenster(r.Nichtwohnen),
                    gutAussen, 0.0, true));
            return satz;
        }

        /// <summary>
        /// Der Normlauf verwendet auf der Bauteilseite nichts weiter als die
        /// Geometrie und die Bauteilzeile. Alle anderen Eingaben der
        /// Bedienoberfläche werden auf einen neutralen Wert gesetzt
        /// (0 oder leer), damit nur dieser Pfad die Berechnung treibt.
        /// </summary>
        internal static void GebaeudeAnpassen(
            ProjektGebaeudeModel g,
            GebaeudeZonensatz zone,
            Normlauf4108Randbedingungen r)
        {
            // Both checks run before any assignment, so g stays unchanged when either argument is
            // null.
            if (g is null) throw new ArgumentNullException(nameof(g));
            if (zone is null) throw new ArgumentNullException(nameof(zone));
            // The same setpoint is used for the building fields and for the zone inputs below.
            var sollwert = Heizsollwert(r.Nichtwohnen);
            g.Wohngebaeude_Nicht_Wohngebaeude =
                r.Nichtwohnen ? "NICHTWOHNEN" : "Wohngebaeude";
            // All four setpoints are equal, so there is no setback for night, weekend or holidays.
            g.Raumsolltemperatur_Tag =
            g.Raumsolltemperatur_Nachtabsenkung =
            g.Raumsolltemperatur_Wochenende =
            g.Raumsolltemperatur_Ferien = sollwert;
            // Without a start and end there is no setback window.
            g.Nachtabsenkung_Beginn = null;
            g.Nachtabsenkung_Ende = null;
            g.Ferien = 0.0;
            g.Ferienbeginn_1 = g.Ferienende_1 =
            g.Ferienbeginn_2 = g.Ferienende_2 =
            g.Ferienbeginn_3 = g.Ferienende_3 =
            g.Ferienbeginn_4 = g.Ferienende_4 = 0.0;
            g.Feiertagsland = null;
            g.Heizung_Strahlungsanteil = 0.0;
            g.Heizleistung_Max = null;
            // 1.0 makes the internal loads purely convective.
            g.Innere_Lasten_Konvektiv = 1.0;
            g.Regelgroesse = "OPERATIV";
            g.Sommerlueftung = true;
            g.Sommerlueftung_Luftwechsel = 3.0;
            g.Sommerlueftung_Abstand_K = 0.0;
            g.Sonnenschutz_Heiztag_Offen = false;
            g.Kuehlung_Aktiv = false;
            g.Kuehl_Sollwert = g.Kuehl_Sollwert_Nacht = g.Kuehlleistung_Max = null;
            g.Heizkreis_Aktiv = g.Heizkurve_Aktiv = g.Kuehluebergabe_Aktiv =
                g.Kuehlkurve_Aktiv = false;
            g.Aufheizzeit_Manuell_H = null;
            g.Waermerueckgewinnung = g.Luftwechsel_Infiltration = g.Luftwechsel_Nutzer = null;

            // Eine einzige Zone mit Fläche und Volumen der Randbedingungen;
            // transparente Bauteile zu anderen Zonen entfallen, die übrigen
            // werden adiabat gesetzt. Solltemperatur auf 20/21 °C, Heizung
            // 0 % Strahlung, sonst leer.
            var eingaben = zone.Eingaben ?? new Zoneneingaben(
                Nutzflaeche: double.IsNaN(zone.Nutzflaeche_M2) ? (double?)null : zone.Nutzflaeche_M2);
            // The with-expression copies the inputs and overrides only the listed fields. Fields
            // not listed keep their existing values.
            var zoneEingaben = eingaben with
            {
                Nutzflaeche = r.FlaecheM2,
                Volumen = r.VolumenM3,
                IstBeheizt = true,
                SollTag = sollwert,
                SollNacht = sollwert,
                SollWochenende = sollwert,
                SollFerien = sollwert,
                HeizungStrahlungsanteil = 0.0,
                HeizleistungMaxKw = null,
                LuftwechselInfiltration = null,
                LuftwechselNutzer = null,
                InterneWaermegewinne = null,
                UebergabeArt = null,
                UebergabeExponent = null,
                UebergabeLeistungNennKw = null,
                AuslegungVorlaufC = null,
                AuslegungRuecklaufC = null,
                AuslegungRaumtemperaturC = null,
                ReglerProportionalbandK = null,
                KuehlungAktiv = false,
                KuehlSollwert = null,
                KuehlSollwertNacht = null,
                KuehlleistungMaxKw = null,
                KuehlUebergabeArt = null,
                KuehlUebergabeExponent = null,
                KuehlUebergabeLeistungNennKw = null,
                VorheizzeitH = null,
                Waermerueckgewinnung = null,
            };
            // Only components that border another zone and are transparent are dropped. Every
            // remaining component passes through Adiabat().
            var bauteileZone = zone.Bauteile
                .Where(b => b.Rand != Bauteilrand.Zone || !b.IstTransparent)
                .Select(b => b.Adiabat())
                .ToList();
            // This replaces all zones with the single adjusted one.
            g.Zonen = new[]
            {
                new GebaeudeZonensatz(
                    zone.ZonenId,
                    zone.Bezeichnung,
                    bauteileZone,
                    r.FlaecheM2,
                    zoneEingaben,
                    zone.Rang),
            };
            // Inter-zone air flows are cleared because only one zone remains.
            g.Zonenluftstroeme = null;
        }

        /// <summary>
        /// Baut aus der Maske, den Randbedingungen und dem Klima das
        /// Gebäudemodell.
        /// </summary>
        internal static GebaeudeModellEingang Bauen(
            ProjektGebaeudeModel g,
            Normlauf4108Randbedingungen r,
            IReadOnlyList<SolardatenModel> solarOrtszeit,
            double laengengrad,
            double breitengrad,
            bool[] heizperiodeAussenTage)
        {
            // The weekend mask passed here follows the same Monday-start convention as the
            // occupancy mask.
            var klima = new GebaeudeKlima(
                solarOrtszeit,
                Wochenende(),
                laengengrad,
                breitengrad,
                Zeitbezug.Stundenanfang);
            var modell = GebaeudeModellEingang.Bauen(g, klima, satz: Satz(r));
            // Occupancy and the heating-period days are attached to the model after it is built.
            modell.NormlaufSetzen(Aufenthaltszeit(r.Nichtwohnen), heizperiodeAussenTage);
            return modell;
        }

        /// <summary>Führt den Normlauf aus.</summary>
        internal static GebaeudeModellErgebnis Laufen(GebaeudeModellEingang e, int idGebaeude) =>
            Zonenlauf.Laufen(ZonenEingang.Einzeln(e), 0, idGebaeude);

        /// <summary>Bezugsmaske des Nachweises.</summary>
        internal static bool[] Bezugsmaske(bool nichtwohnen) =>
            Uebertemperaturkennzahlen.Bezugsmaske(nichtwohnen, 0);

        /// <summary>Übertemperaturkennzahlen der operativen Temperaturreihe.</summary>
        internal static Uebertemperaturkennzahlen Zaehlen(
            double[] operativ, bool nichtwohnen, double bezugswertC) =>
            Uebertemperaturkennzahlen.AusReihe(
                operativ, Bezugsmaske(nichtwohnen), bezugswertC,
                nichtwohnen ? 500.0 : 1200.0);
    }
}
