using System.Globalization;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Die ungestörte Erdreichtemperatur für die Vorschau der Wärmequelle Erdreich: der Katalog der
/// Bodentypen (Richtwerte von Wärmeleitfähigkeit und volumenbezogener Wärmekapazität nach
/// VDI 4640 Blatt 1, Tabelle 1), der Jahresgang der Außentemperatur als Mittelwert und erste
/// Harmonische, daraus der gedämpfte und verzögerte Jahreslauf in Verlegetiefe (Kollektor) und die
/// Konstante aus mittlerer Erdreichtemperatur und Tiefenzuschlag (Sonde).
/// </summary>
public static class ErdreichTemperatur
{
    /// <summary>Stunden eines Jahres; alle Profile haben diese Länge.</summary>
    public const int STUNDEN = 8760;

    /// <summary>Ersatzwert der mittleren Temperatur ohne Klimadaten [°C].</summary>
    public const double ERSATZ_MITTEL = 9.5;

    /// <summary>Ersatzwert der Jahresamplitude ohne Klimadaten [K].</summary>
    public const double ERSATZ_AMPLITUDE = 8.5;

    /// <summary>Ersatztag des Maximums ohne Klimadaten: ein halbes Jahr nach Mitte Januar.</summary>
    public const double ERSATZ_TAG_MAXIMUM = 15.0 + 365.0 / 2.0;

    /// <summary>Geothermischer Gradient für den Tiefenzuschlag der Sonde [K/m].</summary>
    public const double GRADIENT = 0.03;

    /// <summary>Kreisfrequenz des Jahresgangs [1/s].</summary>
    private const double OMEGA = 2.0 * Math.PI / (365.0 * 86400.0);

    /// <summary>Kennwerte eines Bodentyps: λ [W/(m·K)] und ρ·c_p [MJ/(m³·K)].</summary>
    public sealed record Bodenkennwerte(string Schluessel, string Untergrund, double Lambda, double RhoCp)
    {
        /// <summary>Temperaturleitfähigkeit a = λ / (ρ·c_p) [mm²/s].</summary>
        public double A_mm2s => RhoCp > 0 ? Lambda / RhoCp : 0.0;

        /// <summary>Dämpfungstiefe des Jahresgangs d = √(2a/ω) [m].</summary>
        public double Daempfungstiefe => Math.Sqrt(2.0 * A_mm2s * 1e-6 / OMEGA);
    }

    /// <summary>Der Jahresgang einer Temperaturreihe: Mittel, Amplitude und Tag des Maximums.</summary>
    public sealed record Jahresgang(double Mittel, double Amplitude, double TagMaximum, bool AusKlimadaten);

    /// <summary>Kleinster, mittlerer und größter Wert einer Jahreskurve [°C].</summary>
    public sealed record Kennwerte(double Min, double Mittel, double Max)
    {
        /// <summary>Die Kennwerte als Zeile in der aktuellen Kultur.</summary>
        public string Zeile()
        {
            var ci = CultureInfo.CurrentCulture;
            return string.Format(ci, "min {0} °C   Mittel {1} °C   max {2} °C",
                Min.ToString("0.0", ci), Mittel.ToString("0.0", ci), Max.ToString("0.0", ci));
        }
    }

    /// <summary>Die Bodentypen in Anzeigereihenfolge; der Index ist die Position im Auswahlfeld.</summary>
    public static readonly Bodenkennwerte[] Katalog =
    {
        new("SAND_TROCKEN", "Sand, trocken", 0.4, 1.5),
        new("SAND_FEUCHT", "Sand, feucht", 1.4, 2.0),
        new("SAND_NASS", "Sand, wassergesättigt", 2.4, 2.5),
        new("KIES_TROCKEN", "Kies, trocken", 0.4, 1.5),
        new("KIES_NASS", "Kies, wassergesättigt", 1.8, 2.4),
        new("TON_TROCKEN", "Ton/Schluff, trocken", 0.5, 1.55),
        new("TON_NASS", "Ton/Schluff, wassergesättigt", 1.8, 2.4),
        new("MERGEL_LEHM", "Geschiebemergel/Lehm", 2.4, 2.0),
        new("TONSTEIN", "Tonstein", 2.2, 2.25),
        new("SANDSTEIN", "Sandstein", 2.8, 2.2),
        new("KALKSTEIN", "Kalkstein", 2.8, 2.25),
        new("GRANIT", "Granit", 3.2, 2.55),
        new("GNEIS", "Gneis", 2.9, 2.1),
    };

    /// <summary>Die Anzeigetexte des Katalogs in dessen Reihenfolge: Untergrund und λ.</summary>
    public static string[] KatalogAnzeige()
    {
        var ci = CultureInfo.CurrentCulture;
        return Katalog.Select(b => b.Untergrund + " (λ = " + b.Lambda.ToString("0.0", ci) + " W/(m·K))").ToArray();
    }

    /// <summary>Position des Schlüssels im Katalog (ohne Rücksicht auf Groß-/Kleinschreibung
    /// und Leerraum); -1, wenn er fehlt.</summary>
    public static int KatalogIndex(string schluessel)
    {
        var s = (schluessel ?? "").Trim();
        return Array.FindIndex(Katalog, b => string.Equals(b.Schluessel, s, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>Die Kennwerte zum Schlüssel; ein unbekannter Schlüssel gilt als SAND_FEUCHT.</summary>
    public static Bodenkennwerte Bodentyp(string schluessel)
    {
        int i = KatalogIndex(schluessel);
        return Katalog[i >= 0 ? i : KatalogIndex("SAND_FEUCHT")];
    }

    /// <summary>
    /// Mittel und erste Harmonische der Tagesmittel aus den ersten 8760 Stunden. Eine kürzere oder
    /// fehlende Reihe gibt die Ersatzwerte (9,5 °C, 8,5 K, Maximum Mitte Juli).
    /// </summary>
    public static Jahresgang AnalysiereJahresgang(double[]? aussentemperatur)
    {
        if (aussentemperatur is not { Length: >= STUNDEN })
            return new Jahresgang(ERSATZ_MITTEL, ERSATZ_AMPLITUDE, ERSATZ_TAG_MAXIMUM, false);
        const int tage = STUNDEN / 24;
        double summe = 0, c = 0, s = 0;
        for (int tag = 0; tag < tage; tag++)
        {
            double mittel = 0;
            for (int h = 0; h < 24; h++) mittel += aussentemperatur[tag * 24 + h];
            mittel /= 24.0;
            // Tagesmitte als Zeitpunkt des Tagesmittels.
            double winkel = 2.0 * Math.PI * (tag + 0.5) / tage;
            summe += mittel;
            c += mittel * Math.Cos(winkel);
            s += mittel * Math.Sin(winkel);
        }
        c *= 2.0 / tage;
        s *= 2.0 / tage;
        double phase = Math.Atan2(s, c);
        if (phase < 0) phase += 2.0 * Math.PI;
        return new Jahresgang(summe / tage, Math.Sqrt(c * c + s * s), phase / (2.0 * Math.PI) * tage, true);
    }

    /// <summary>
    /// Der Jahreslauf in Verlegetiefe z, stündlich: T = T_m + A·e^(−z/d)·cos(ω(t − t_max) − z/d) mit
    /// der Dämpfungstiefe d des Bodentyps. Eine Tiefe unter null zählt als Oberfläche.
    /// </summary>
    public static double[] JahresprofilKollektor(double[]? aussentemperatur, double tiefe, string bodentyp)
    {
        var gang = AnalysiereJahresgang(aussentemperatur);
        double d = Bodentyp(bodentyp).Daempfungstiefe;
        double z = Math.Max(0.0, tiefe);
        double verhaeltnis = d > 0 ? z / d : 0.0;
        double amplitude = gang.Amplitude * Math.Exp(-verhaeltnis);
        var profil = new double[STUNDEN];
        for (int h = 0; h < STUNDEN; h++)
        {
            double tag = h / 24.0;
            profil[h] = gang.Mittel
                + amplitude * Math.Cos(2.0 * Math.PI * (tag - gang.TagMaximum) / 365.0 - verhaeltnis);
        }
        return profil;
    }

    /// <summary>
    /// Die ungestörte Temperatur über die Sonde, stündlich und konstant: mittlere Erdreichtemperatur
    /// plus Tiefenzuschlag bis zur halben Sondenlänge (<see cref="GRADIENT"/>). Eine Länge unter
    /// null zählt als null.
    /// </summary>
    public static double[] JahresprofilSonde(double[]? aussentemperatur, double laenge)
    {
        double wert = AnalysiereJahresgang(aussentemperatur).Mittel + GRADIENT * Math.Max(0.0, laenge) / 2.0;
        var profil = new double[STUNDEN];
        Array.Fill(profil, wert);
        return profil;
    }

    /// <summary>Kennwerte einer Jahreskurve; eine leere Kurve gibt lauter Nullen.</summary>
    public static Kennwerte ProfilKennwerte(double[] profil) =>
        profil.Length == 0 ? new Kennwerte(0, 0, 0) : new Kennwerte(profil.Min(), profil.Average(), profil.Max());

    /// <summary>Kennwerte der ersten 8760 Stunden einer gerechneten Reihe; <c>null</c>, wenn sie
    /// kürzer ist.</summary>
    public static Kennwerte? LaufKennwerte(double[] reihe) =>
        reihe.Length < STUNDEN ? null : ProfilKennwerte(reihe.Take(STUNDEN).ToArray());
}
