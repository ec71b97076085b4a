// Berechnung der sommerlichen Übertemperatur ("Übertemperaturkennzahlen") des EPOS-Gebäudemodells.
//
// Die stündliche Übertemperatur ist die Differenz aus operativer Temperatur und dem vom
// Sommerklimagebiet abhängigen Bezugswert; ist die stündliche Übertemperatur negativ, wird sie
// mit null angesetzt. Die stündlichen positiven Übertemperaturen werden über alle Stunden der
// Bezugsmaske aufaddiert und als Kelvinstunden K·h ausgewiesen.
//
// Bezugswerte je Sommerklimagebiet:
//   Gebiet A  25 °C, Gebiet B  26 °C, Gebiet C  27 °C.
//
// Grenzwerte:
//   Wohngebäude:    K_max = 1 200 K·h
//   Nichtwohngebäude: K_max =   500 K·h
//   bezogen auf einen Nachweiszeitraum von 8 760 h.
//
// Bezugsmaske: im Wohngebäude jede Stunde des Jahres, im Nichtwohngebäude nur die Werktage
// je 7-18 Uhr.
//
// Stufen: Ausgewiesen werden die Stunden je Jahr, an denen die größte zonale stündliche
// Übertemperatur über 0 K, 2 K bzw. 4 K liegt.
//
// Die Gebäudeübertemperatur ist der nach der Nutzfläche der beheizten Zonen gewichtete
// Mittelwert der zonalen Übertemperaturen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Kennzahlen der sommerlichen Übertemperatur: Bezugswerte je Sommerklimagebiet (A/B/C),
/// Grenzwerte für Wohn- bzw. Nichtwohngebäude, Betriebsfenster der Jahresmaske
/// (Werktage 7-18 Uhr), Stufenwerte (2/4 K) sowie die Berechnung der Kelvinstunden, der
/// Stundenklassen (>0/>2/>4 K) und der flächengewichteten Werte je Zone und Gebäude.
/// </summary>
internal sealed record Uebertemperaturkennzahlen(
    double Kelvinstunden,
    int Stunden0,
    int Stunden2,
    int Stunden4,
    double GrenzwertKh)
{
    /// <summary>Bezugswert in °C je Sommerklimagebiet.</summary>
    internal const double BEZUGSWERT_A_C = 25.0;
    internal const double BEZUGSWERT_B_C = 26.0;
    internal const double BEZUGSWERT_C_C = 27.0;

    /// <summary>Grenzwert der Gesamtübertemperatur K_max in Kelvinstunden.</summary>
    internal const double GRENZWERT_WOHNEN_KH = 1200.0;
    internal const double GRENZWERT_NICHTWOHNEN_KH = 500.0;

    /// <summary>Betriebsfenster der Bezugsmaske im Nichtwohngebäude.</summary>
    internal const int BEZUGSZEIT_BEGINN_H = 7;
    internal const int BEZUGSZEIT_ENDE_H = 18;

    /// <summary>Stufenwerte der Übertemperaturstunden je Jahr.</summary>
    internal const double STUFE_2_K = 2.0;
    internal const double STUFE_4_K = 4.0;

    private const int STUNDEN = 8760;

    /// <summary>
    /// Bezugswert (°C) des Sommerklimagebiets; null bei unbekanntem Gebiet.
    /// </summary>
    internal static double? Bezugswert(string sommerklimaregion)
    {
        // A null region is treated like an empty one. The match ignores surrounding whitespace and
        // letter case, so " b" maps to 26 °C.
        switch ((sommerklimaregion ?? "").Trim().ToUpperInvariant())
        {
            case "A": return BEZUGSWERT_A_C;
            case "B": return BEZUGSWERT_B_C;
            case "C": return BEZUGSWERT_C_C;
            default: return null;
        }
    }

    /// <summary>
    /// Bezugsmaske des Nachweiszeitraums (8760 h): im Wohngebäude jede Stunde; im
    /// Nichtwohngebäude nur an den Wochentagen 0 bis 4 je 7-18 Uhr.
    /// Der Wochentag jeder Stunde wird aus dem Wochentag des ersten Tags abgeleitet.
    /// </summary>
    internal static bool[] Bezugsmaske(bool nichtwohn, int wochentag0)
    {
        bool[] maske = new bool[STUNDEN];
        for (int i = 0; i < STUNDEN; i++)
        {
            if (!nichtwohn)
            {
                maske[i] = true;
                continue;
            }
            // Folding the index into 0..6 keeps a negative wochentag0 from giving a negative
            // weekday; with wochentag0 = 0 the hour i = 130 lies on day 5, so wt = 5 and the hour
            // is excluded.
            int wt = ((wochentag0 + i / 24) % 7 + 7) % 7;
            int stunde = i % 24;
            // Days 0 to 4 count as working days, and the end hour is exclusive, so hours 7 to 17
            // count, which is 11 hours per working day.
            maske[i] = wt < 5 && stunde >= BEZUGSZEIT_BEGINN_H && stunde < BEZUGSZEIT_ENDE_H;
        }
        return maske;
    }

    /// <summary>
    /// Übertemperaturkennzahlen mehrerer nach Gewichtung zusammengeführter operativer
    /// Temperaturreihen. Kelvinstunden sind die gewichteten, maskierten positiven
    /// Stundenübertemperaturen; Stundenklassen werden über die maximale
    /// zonale Übertemperatur derselben Stunde bestimmt. Null, wenn keine Reihe vorliegt.
    /// </summary>
    internal static Uebertemperaturkennzahlen AusReihen(
        IReadOnlyList<double[]> operativ,
        IReadOnlyList<double>? gewichte,
        bool[] maske,
        double bezugC,
        double grenzwertKh)
    {
        if (operativ is null) throw new ArgumentNullException(nameof(operativ));
        if (maske is null) throw new ArgumentNullException(nameof(maske));

        int n = operativ.Count;
        // With no series the method returns null despite the non-nullable return type, so callers
        // have to check for it.
        if (n == 0) return null!;

        double[] gewicht = new double[n];
        double summe = 0.0;
        for (int i = 0; i < n; i++)
        {
            // A missing, zero, negative or NaN weight becomes 0, so that series adds nothing to
            // Kelvinstunden but still enters the hour classes through maxI.
            gewicht[i] = gewichte is not null && i < gewichte.Count && gewichte[i] > 0.0 ? gewichte[i] : 0.0;
            summe += gewicht[i];
        }
        for (int i = 0; i < n; i++)
        {
            // The weights are normalised to sum 1, so Kelvinstunden stay a weighted mean rather
            // than a sum over zones. If no weight is positive, all series count equally; for
            // example, areas 30 and 10 give weights 0.75 and 0.25.
            gewicht[i] = summe > 0.0 ? gewicht[i] / summe : 1.0 / n;
        }

        // Only the hours that the mask and every series share are evaluated; a null series
        // shortens this to zero hours, so the result is all zeros rather than an exception.
        int stunden = Math.Min(maske.Length, operativ.Min(r => r is null ? 0 : r.Length));
        double kh = 0.0;
        int s0 = 0, s2 = 0, s4 = 0;
        for (int j = 0; j < stunden; j++)
        {
            if (!maske[j]) continue;
            double maxI = double.NegativeInfinity;
            for (int i = 0; i < n; i++)
            {
                double iTemp = operativ[i][j] - bezugC;
                // NaN hours are skipped per series. If every series is NaN in that hour, maxI
                // stays at negative infinity and the hour falls into no class.
                if (double.IsNaN(iTemp)) continue;
                // Only positive excess adds to Kelvinstunden; the classes below still use the
                // signed maximum.
                if (iTemp > 0.0) kh += gewicht[i] * iTemp;
                if (iTemp > maxI) maxI = iTemp;
            }
            // The classes are compared strictly, so an excess of exactly 2 K counts for s0 but not
            // for s2, and each hour is counted at most once per class.
            if (maxI > 0.0) s0++;
            if (maxI > STUFE_2_K) s2++;
            if (maxI > STUFE_4_K) s4++;
        }
        return new Uebertemperaturkennzahlen(kh, s0, s2, s4, grenzwertKh);
    }

    /// <summary>Übertemperaturkennzahlen einer Einzelreihe (Zone oder Gebäude).</summary>
    internal static Uebertemperaturkennzahlen AusReihe(
        double[] operativ, bool[] maske, double bezugC, double grenzwertKh)
        => AusReihen(new[] { operativ ?? throw new ArgumentNullException(nameof(operativ)) }, new[] { 1.0 },
            maske, bezugC, grenzwertKh);

    /// <summary>
    /// Trägt die Übertemperaturkennzahlen je beheizter Zone (aus der zonalen operativen
    /// Temperatur) und für das Gebäude in den Ergebnisbaum und die Bilanzen ein. Das Gebäude
    /// gewichtet die zonalen Reihen nach der Nutzfläche der beheizten Zonen; ohne Zonen wird
    /// die operative Temperatur des Gebäudes verwendet.
    /// </summary>
    internal static void Eintragen(ErgebnisGebaeudeModel e, GebaeudeModellErgebnis vdi,
        Uebertemperaturbezug bezug)
    {
        if (e is null) throw new ArgumentNullException(nameof(e));
        if (vdi is null || bezug is null) return;

        // The mask is built once and shared by all zone, building and monthly evaluations, so all
        // of them cover the same hours.
        bool[] maske = bezug.Maske();
        double grenzwert = bezug.GrenzwertKh;

        Uebertemperaturkennzahlen? gebaeude;
        // The zone path is taken whenever the zone list is non-empty, even if no zone ends up
        // heated; in that case the building gets no value and the building's own temperature
        // series is not used.
        if (vdi.Zonen is { Count: > 0 } zonen)
        {
            var reihen = new List<double[]>();
            var gewichte = new List<double>();
            for (int i = 0; i < zonen.Count; i++)
            {
                GebaeudeZonenergebnis z = zonen[i];
                if (!z.IstBeheizt || z.Ergebnis?.OperativeTemperatur is null) continue;
                reihen.Add(z.Ergebnis.OperativeTemperatur);
                gewichte.Add(z.Nutzflaeche_M2);

                // Zones are matched to the result tree by index in vdi.Zonen, so both lists must
                // be in the same order. Unheated zones and zones without a series keep their old
                // values in the tree.
                if (i < e.Zonen.Count)
                    Setzen(e.Zonen[i], AusReihe(z.Ergebnis.OperativeTemperatur, maske, bezug.BezugswertC, grenzwert));
                if (z.Ergebnis.Bilanz is { } zbil)
                    zbil.UebertemperaturMonate = GebaeudeBilanz.UebertemperaturJeMonat(
                        new[] { z.Ergebnis.OperativeTemperatur }, new[] { 1.0 }, maske, bezug.BezugswertC, grenzwert);
            }
            // The building weights each heated zone by its usable floor area, and only zones that
            // have a temperature series take part.
            gebaeude = reihen.Count == 0 ? null : AusReihen(reihen, gewichte, maske, bezug.BezugswertC, grenzwert);

            // Monatswerte des Gebäudes aus den zonalen Reihen, nutzflächengewichtet
            if (vdi.Bilanz is { } hbil && reihen.Count > 0)
                hbil.UebertemperaturMonate = GebaeudeBilanz.UebertemperaturJeMonat(
                    reihen, gewichte, maske, bezug.BezugswertC, grenzwert);
        }
        else
        {
            gebaeude = vdi.OperativeTemperatur is null
                ? null
                : AusReihe(vdi.OperativeTemperatur, maske, bezug.BezugswertC, grenzwert);
            if (vdi.Bilanz is { } hbil && vdi.OperativeTemperatur is not null)
                hbil.UebertemperaturMonate = GebaeudeBilanz.UebertemperaturJeMonat(
                    new[] { vdi.OperativeTemperatur }, new[] { 1.0 }, maske, bezug.BezugswertC,
                    grenzwert);
        }

        // With no usable series, the building values in e stay unchanged, even though zone values
        // may already be set.
        if (gebaeude is null) return;
        e.UebertemperaturKh = gebaeude.Kelvinstunden;
        e.UebertemperaturStunden0H = gebaeude.Stunden0;
        e.UebertemperaturStunden2H = gebaeude.Stunden2;
        e.UebertemperaturStunden4H = gebaeude.Stunden4;
        e.UebertemperaturGrenzwertKh = gebaeude.GrenzwertKh;
    }

    private static void Setzen(ErgebnisZoneModel z, Uebertemperaturkennzahlen k)
    {
        z.UebertemperaturKh = k.Kelvinstunden;
        z.UebertemperaturStunden0H = k.Stunden0;
        z.UebertemperaturStunden2H = k.Stunden2;
        z.UebertemperaturStunden4H = k.Stunden4;
        z.UebertemperaturGrenzwertKh = k.GrenzwertKh;
    }

    /// <summary>
    /// Größter Wert der zonalen Kelvinstunden (Zone, mit Namen); ohne zonale Werte der
    /// Gebäudewert mit dem Gebäudenamen.
    /// </summary>
    internal static (double Wert, string Name)? Hoechstwert(ErgebnisGebaeudeModel e)
    {
        if (e is null) return null;
        ErgebnisZoneModel? z = e.Zonen?.Where(x => x.UebertemperaturKh is not null)
            .OrderByDescending(x => x.UebertemperaturKh!.Value).FirstOrDefault();
        // When several zones share the same highest value, the first one in list order is
        // returned.
        if (z is not null) return (z.UebertemperaturKh!.Value, z.Bezeichner ?? "");
        // The building value is used only when no zone carries a value.
        return e.UebertemperaturKh is double v ? (v, e.Gebaeudename ?? "") : null;
    }

    /// <summary>
    /// Eingehalten, wenn die Gesamtübertemperatur K_max nicht überschritten wird;
    /// null ohne Kennzahl bzw. Grenzwert.
    /// </summary>
    internal static bool? Eingehalten(double? kh, double? grenzwertKh)
        => kh.HasValue && grenzwertKh.HasValue ? kh.Value <= grenzwertKh.Value : null;
}

/// <summary>
/// Vom Gebäude abhängige Übertemperatur-Grundlagen: Bezugswert des Sommerklimagebiets,
/// Nutzung (Grenzwert K_max) und Wochentag des ersten Tags für die Bezugsmaske.
/// </summary>
internal sealed record Uebertemperaturbezug(
    double BezugswertC,
    bool Nichtwohngebaeude,
    int WochentagDesErstenTags)
{
    /// <summary>Grenzwert K_max in Kelvinstunden.</summary>
    internal double GrenzwertKh =>
        Nichtwohngebaeude
            ? Uebertemperaturkennzahlen.GRENZWERT_NICHTWOHNEN_KH
            : Uebertemperaturkennzahlen.GRENZWERT_WOHNEN_KH;

    /// <summary>
    /// Aus Sommerklimagebiet, Nutzung und Wochenendmaske der Wärmebedarfsrechnung;
    /// null, wenn das Gebiet oder (im Nichtwohngebäude) der Wochentag nicht bestimmbar ist.
    /// </summary>
    internal static Uebertemperaturbezug? Bilden(string sommerklimaregion, string verwendung, bool[] wochenende)
    {
        double? bezug = Uebertemperaturkennzahlen.Bezugswert(sommerklimaregion);
        if (bezug is null) return null;
        bool nichtwohn = GebaeudeFestwerte.Nichtwohngebaeude(verwendung);
        int wochentag0 = GebaeudeModellEingang.WochentagDesErstenTags(wochenende);
        // A residential building needs no weekday, so a negative one is accepted and clamped to 0;
        // it has no effect because the residential mask covers every hour.
        if (nichtwohn && wochentag0 < 0) return null;
        return new Uebertemperaturbezug(bezug.Value, nichtwohn, Math.Max(0, wochentag0));
    }

    /// <summary>
    /// Bezugsmaske: im Wohngebäude jede Stunde des Jahres; im Nichtwohngebäude nur die
    /// Werktage je 7:00-18:00 Uhr.
    /// </summary>
    internal bool[] Maske() => Uebertemperaturkennzahlen.Bezugsmaske(
        Nichtwohngebaeude, WochentagDesErstenTags);
}
