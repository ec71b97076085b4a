namespace WindowsFormsApplication1;

/// <summary>
/// Der Temperaturfaktor je Raumart nach DIN/TS 18599-2:2025-10, Tabelle 5; für
/// Keller nach Tabelle 6 in Abhängigkeit des Bodenkennwerts B'.
/// </summary>
/// <remarks>
/// Ein je Bauteil gespeicherter Faktor hat Vorrang: die Auswahl der Raumart ändert nur
/// den vorgeschlagenen, nicht den je Bauteil gesetzten Faktor.
/// </remarks>
public static class TemperaturfaktorVorgaben
{
    /// <summary>
    /// All citation strings are built from this prefix, so changing it changes every stored source
    /// reference.
    /// </summary>
    public const string NORM = "DIN/TS 18599-2:2025-10";

    public const string ART_DACHRAUM_UNGEDAEMMT = "DACHRAUM_UNGEDAEMMT";
    public const string ART_DACHRAUM_GEDAEMMT = "DACHRAUM_GEDAEMMT";
    public const string ART_UNBEHEIZT = "UNBEHEIZT";
    public const string ART_NIEDRIG_BEHEIZT = "NIEDRIG_BEHEIZT";
    public const string ART_GLASVORBAU_EINFACH = "GLASVORBAU_EINFACH";
    public const string ART_GLASVORBAU_ZWEISCHEIBEN = "GLASVORBAU_ZWEISCHEIBEN";
    public const string ART_GLASVORBAU_WAERMESCHUTZ = "GLASVORBAU_WAERMESCHUTZ";
    public const string ART_TIEFGARAGE = "TIEFGARAGE";
    public const string ART_KELLER = "KELLER";
    public const string ART_AUFGESTAENDERT = "AUFGESTAENDERT";

    /// <summary>Die Grenze des Bauteilwiderstands in m²K/W für die Kühltemperatur im Keller.</summary>
    public const double KUEHL_KELLER_R_GRENZE = 1.0;

    /// <summary>
    /// The row number is appended in invariant culture by KellerD1.
    /// </summary>
    public const string T6_KELLER_FUNDSTELLE = NORM + ", Tabelle 6, Zeile ";

    /// <summary>Bis zu diesem R_ub gibt Tabelle 6 keine Zeile; es gilt der Pauschalwert der Fußnote a.</summary>
    public const double T6_RUB_MIN = 0.5;

    // Die aus der Neigung abgeleiteten Randbedingungen: Decken ab 135° grenzen nach unten
    // an einen Keller, Decken und Dächer bis 45° an einen Dachraum.
    public const double NEIGUNG_NACH_UNTEN_AB = 135.0;
    public const double NEIGUNG_NACH_OBEN_BIS = 45.0;

    /// <summary>Temperaturfaktor einer unbeheizt an den Raum grenzenden Randbedingung.</summary>
    public sealed record Eintrag(double Wert, string Zeichen, string Fundstelle);

    public static readonly Eintrag T5_Z1_AUSSENLUFT =
        new(1.0, "F_e", NORM + ", Tabelle 5, Zeile 1");
    public static readonly Eintrag T5_Z2_DACHRAUM_UNGEDAEMMT =
        new(0.8, "F_D", NORM + ", Tabelle 5, Zeile 2");
    public static readonly Eintrag T5_Z3_UNBEHEIZT =
        new(0.5, "F_u", NORM + ", Tabelle 5, Zeile 3");
    public static readonly Eintrag T5_Z4_NIEDRIG_BEHEIZT =
        new(0.35, "F_nb", NORM + ", Tabelle 5, Zeile 4");
    public static readonly Eintrag T5_Z5_GLASVORBAU_EINFACH =
        new(0.8, "F_u", NORM + ", Tabelle 5, Zeile 5");
    public static readonly Eintrag T5_Z6_GLASVORBAU_ZWEISCHEIBEN =
        new(0.7, "F_u", NORM + ", Tabelle 5, Zeile 6");
    public static readonly Eintrag T5_Z7_GLASVORBAU_WAERMESCHUTZ =
        new(0.5, "F_u", NORM + ", Tabelle 5, Zeile 7");
    public static readonly Eintrag T6_FUSSNOTE_A_UNTERER_ABSCHLUSS =
        new(0.8, "F_x", NORM + ", Tabelle 6, Fußnote a (Zeilen 1 bis 20)");
    public static readonly Eintrag T6_Z21_AUFGESTAENDERT =
        new(0.9, "F_sus", NORM + ", Tabelle 6, Zeile 21");

    /// <summary>
    /// Only the table entries; the room types are listed in Arten.
    /// </summary>
    public static IReadOnlyList<Eintrag> Alle { get; } = System.Array.AsReadOnly(new[]
    {
        T5_Z1_AUSSENLUFT, T5_Z2_DACHRAUM_UNGEDAEMMT, T5_Z3_UNBEHEIZT, T5_Z4_NIEDRIG_BEHEIZT,
        T5_Z5_GLASVORBAU_EINFACH, T5_Z6_GLASVORBAU_ZWEISCHEIBEN, T5_Z7_GLASVORBAU_WAERMESCHUTZ,
        T6_FUSSNOTE_A_UNTERER_ABSCHLUSS, T6_Z21_AUFGESTAENDERT,
    });

    // -- Raumarten der Auswahl ------------------------------------------------------------
    // Die Temperaturfaktoren folgen der Norm; die Kühltemperatur gibt 6.1.4.6
    // vor: Keller 18/21 °C, Dachgeschoss 35, übrige nicht konditionierte Räume 30 °C.

    public enum Kuehlklasse
    {
        Keller,
        Dachgeschoss,
        Uebrige,
    }

    /// <summary>Temperaturfaktor und Kühltemperatur einer wählbaren Raumart.</summary>
    public sealed record Raumart(string Schluessel, Eintrag Faktor, Kuehlklasse Kuehlung);

    public sealed record Kuehltemperatur(double WertC, string Fundstelle);

    public static readonly Kuehltemperatur KUEHL_KELLER_R_KLEIN =
        new(21.0, NORM + ", 6.1.4.6 (Keller, erdberührt, R ≤ 1 m²K/W)");
    public static readonly Kuehltemperatur KUEHL_KELLER_R_GROSS =
        new(18.0, NORM + ", 6.1.4.6 (Keller, erdberührt, R > 1 m²K/W)");
    public static readonly Kuehltemperatur KUEHL_DACHGESCHOSS =
        new(35.0, NORM + ", 6.1.4.6 (Dachgeschoss, Abseiten)");
    public static readonly Kuehltemperatur KUEHL_UEBRIGE =
        new(30.0, NORM + ", 6.1.4.6 (übrige nicht konditionierte Räume)");

    /// <summary>Kühltemperatur aus der Bauteil-Kühlklasse und dem R des Bauteils.</summary>
    public static Kuehltemperatur Kuehlwert(Kuehlklasse klasse, double rBauteil) =>
        klasse == Kuehlklasse.Keller
            ? (rBauteil > KUEHL_KELLER_R_GRENZE ? KUEHL_KELLER_R_GROSS : KUEHL_KELLER_R_KLEIN)
            : klasse == Kuehlklasse.Dachgeschoss
                ? KUEHL_DACHGESCHOSS
                : KUEHL_UEBRIGE;

    /// <summary>Die wählbaren Raumarten, je mit Faktor und Kühlung.</summary>
    public static IReadOnlyList<Raumart> Arten { get; } = System.Array.AsReadOnly(new[]
    {
        new Raumart(ART_DACHRAUM_UNGEDAEMMT, T5_Z2_DACHRAUM_UNGEDAEMMT, Kuehlklasse.Dachgeschoss),
        new Raumart(ART_DACHRAUM_GEDAEMMT, T5_Z3_UNBEHEIZT, Kuehlklasse.Dachgeschoss),
        new Raumart(ART_UNBEHEIZT, T5_Z3_UNBEHEIZT, Kuehlklasse.Uebrige),
        new Raumart(ART_NIEDRIG_BEHEIZT, T5_Z4_NIEDRIG_BEHEIZT, Kuehlklasse.Uebrige),
        new Raumart(ART_GLASVORBAU_EINFACH, T5_Z5_GLASVORBAU_EINFACH, Kuehlklasse.Uebrige),
        new Raumart(ART_GLASVORBAU_ZWEISCHEIBEN, T5_Z6_GLASVORBAU_ZWEISCHEIBEN, Kuehlklasse.Uebrige),
        new Raumart(ART_GLASVORBAU_WAERMESCHUTZ, T5_Z7_GLASVORBAU_WAERMESCHUTZ, Kuehlklasse.Uebrige),
        new Raumart(ART_TIEFGARAGE, T5_Z1_AUSSENLUFT, Kuehlklasse.Uebrige),
        new Raumart(ART_KELLER, T6_FUSSNOTE_A_UNTERER_ABSCHLUSS, Kuehlklasse.Keller),
        new Raumart(ART_AUFGESTAENDERT, T6_Z21_AUFGESTAENDERT, Kuehlklasse.Keller),
    });

    /// <summary>
    /// Keys in the same order as Arten, for the selection list.
    /// </summary>
    public static IReadOnlyList<string> ARTEN { get; } = System.Array.AsReadOnly(
        Arten.Select(a => a.Schluessel).ToArray());

    /// <summary>
    /// Die Raumart zum Schlüssel; <c>null</c>, wenn der Schlüssel keiner wählbaren Art entspricht.
    /// </summary>
    public static Raumart? ArtZu(string? schluessel)
    {
        // Null, empty and whitespace keys all mean "no room type chosen".
        string k = (schluessel ?? "").Trim();
        if (k.Length == 0) return null;
        foreach (var a in Arten)
            if (string.Equals(a.Schluessel, k, System.StringComparison.OrdinalIgnoreCase)) return a;
        return null;
    }

    public static Kuehlklasse KuehlklasseFuer(string bauteilart,
        double? neigung, string? unbeheiztArt)
    {
        // A chosen room type takes precedence over the tilt derivation, matching Vorschlag.
        Raumart? art = ArtZu(unbeheiztArt);
        if (art is not null) return art.Kuehlung;

        Eintrag vorschlag = NachNeigung(bauteilart, neigung);
        // Reference comparison is needed because the footnote-a entry and row 2 share values with
        // other entries (0.8 also in row 5); comparing Wert would misclassify.
        if (ReferenceEquals(vorschlag, T6_FUSSNOTE_A_UNTERER_ABSCHLUSS)) return Kuehlklasse.Keller;
        if (ReferenceEquals(vorschlag, T5_Z2_DACHRAUM_UNGEDAEMMT)) return Kuehlklasse.Dachgeschoss;
        return Kuehlklasse.Uebrige;
    }

    /// <summary>
    /// Der Wärmedurchgangswiderstand des Bauteils aus dem U-Wert: 1/U abzüglich zweier
    /// Übergangswiderstände, deren Richtung sich aus der Neigung ergibt; ohne gültigen U-Wert NaN.
    /// </summary>
    public static double WiderstandAusU(double uWert, double neigungGrad)
    {
        // Negated test also rejects NaN; zero or negative U would divide into infinity or a
        // negative resistance.
        if (!(uWert > 0) || double.IsInfinity(uWert)) return double.NaN;
        double reduktion = Bauteilreduktion.InnererUebergang(
            Bauteilreduktion.RichtungAusNeigung(double.IsNaN(neigungGrad) ? 90.0 : Math.Clamp(neigungGrad, 0, 180), null));
        // Clamped at zero so a high U-value cannot yield a negative resistance. Example U = 0.5
        // with a surface resistance of 0.13: 2.0 − 0.26 = 1.74 m²K/W, above the 1.0 limit, so a
        // basement cools to 18 °C.
        return Math.Max(0, 1.0 / uWert - 2.0 * reduktion);
    }

    /// <summary>Die Kühltemperatur in °C aus Kühlklasse, U-Wert und Neigung des Bauteils.</summary>
    public static double KuehltemperaturC(Kuehlklasse klasse, double uWert, double neigungGrad) =>
        Kuehlwert(klasse, WiderstandAusU(uWert, neigungGrad)).WertC;

    #region Tabelle 6 - Temperaturfaktor bei angrenzenden, nicht beheizten Kellerräumen

    public sealed record Kellerherleitung(int? Zeile, double BStrich_M, double R_ub_M2KW,
        bool Perimeterdaemmung, double Wert, string Fundstelle);

    /// <summary>
    /// Four boundaries give five B' columns, matching the inner arrays of the row tables.
    /// </summary>
    public static IReadOnlyList<double> T6_B_GRENZEN { get; } = System.Array.AsReadOnly(new[] { 4.0, 8.0, 16.0, 32.0 });
    /// <summary>
    /// Two boundaries give three R_ub classes, one per table row.
    /// </summary>
    public static IReadOnlyList<double> T6_RUB_GRENZEN { get; } = System.Array.AsReadOnly(new[] { 1.5, 2.5 });
    public static IReadOnlyList<double> T6_RF_GRENZEN { get; } = System.Array.AsReadOnly(new[] { 0.5, 1.5, 2.5 });

    // Zeilen 12 bis 14: ohne Perimeterdämmung; je R_ub-Klasse nach den Spalten B'.
    private static readonly double[][] T6_Z12_14 =
    {
        new[] { 0.75, 0.65, 0.55, 0.50, 0.40 },
        new[] { 0.80, 0.75, 0.65, 0.55, 0.50 },
        new[] { 0.80, 0.75, 0.70, 0.60, 0.55 },
    };

    // Zeilen 15 bis 17: mit Perimeterdämmung, ohne Angabe von R_f;
    // je R_ub-Klasse nach den Spalten B'.
    private static readonly double[][] T6_Z15_17 =
    {
        new[] { 0.60, 0.50, 0.45, 0.35, 0.35 },
        new[] { 0.70, 0.60, 0.55, 0.45, 0.45 },
        new[] { 0.75, 0.70, 0.60, 0.50, 0.50 },
    };

    // Zeilen 18 bis 20: mit Perimeterdämmung und R_f; je R_ub-Klasse, je Spalte B'
    // und je R_f-Klasse.
    private static readonly double[][][] T6_Z18_20 =
    {
        new[] { R(0.55, 0.55, 0.50), R(0.50, 0.50, 0.45), R(0.40, 0.40, 0.40), R(0.35, 0.35, 0.35), R(0.35, 0.30, 0.30) },
        new[] { R(0.65, 0.60, 0.60), R(0.55, 0.55, 0.55), R(0.50, 0.50, 0.50), R(0.45, 0.45, 0.45), R(0.40, 0.40, 0.40) },
        new[] { R(0.70, 0.65, 0.65), R(0.60, 0.60, 0.60), R(0.55, 0.55, 0.55), R(0.50, 0.50, 0.50), R(0.50, 0.45, 0.45) },
    };

    /// <summary>
    /// Slot 0 stays NaN so that the R_f class from Klasse (1 to 3 when R_f is given) indexes the
    /// row directly; R_f up to 0.5 also gives class 0 and falls back to rows 15 to 17.
    /// </summary>
    private static double[] R(double rf2, double rf3, double rf4) => new[] { double.NaN, rf2, rf3, rf4 };

    /// <summary>
    /// Der Temperaturfaktor nach Tabelle 6 aus dem Bodenkennwert B' und dem Widerstand R_ub.
    /// Ohne gültigen Bodenkennwert oder mit R_ub bis <see cref="T6_RUB_MIN"/> gilt der
    /// Pauschalwert der Fußnote a.
    /// </summary>
    public static Kellerherleitung KellerD1(double bStrich, double rUb, bool perimeterdaemmung, double rF = double.NaN)
    {
        // Negated comparisons make NaN fall through to the fallback too: NaN B' (as from
        // KellerD1AusBauteil without a floor area) or NaN R_ub (from WiderstandAusU without a
        // valid U-value) yields footnote a with 0.8 and Zeile null.
        if (!(bStrich > 0) || double.IsInfinity(bStrich) || !(rUb > T6_RUB_MIN))
            return new Kellerherleitung(null, bStrich, rUb, perimeterdaemmung, T6_FUSSNOTE_A_UNTERER_ABSCHLUSS.Wert, T6_FUSSNOTE_A_UNTERER_ABSCHLUSS.Fundstelle);

        int spalteB = Klasse(bStrich, T6_B_GRENZEN);
        int spalteR = Klasse(rUb, T6_RUB_GRENZEN);
        // A missing R_f selects index 0, which the perimeter branch reads as "no R_f given" and
        // routes to rows 15 to 17; index 0 of the R_f arrays is therefore never read and holds
        // NaN.
        int spalteF = double.IsNaN(rF) ? 0 : Klasse(rF, T6_RF_GRENZEN);

        int zeile;
        double wert;
        if (!perimeterdaemmung)
        {
            // Row numbers are consecutive per R_ub class, so adding the class gives the cited row;
            // example R_ub = 2.0 exceeds only 1.5, class 1, row 13.
            zeile = 12 + spalteR;
            wert = T6_Z12_14[spalteR][spalteB];
        }
        else if (spalteF == 0)
        {
            zeile = 15 + spalteR;
            wert = T6_Z15_17[spalteR][spalteB];
        }
        else
        {
            zeile = 18 + spalteR;
            // Lookup order is R_ub class, then B' column, then R_f class; the arrays must keep
            // five B' columns (four boundaries) and three R_ub classes (two boundaries).
            wert = T6_Z18_20[spalteR][spalteB][spalteF];
        }

        return new Kellerherleitung(zeile, bStrich, rUb, perimeterdaemmung, wert,
            T6_KELLER_FUNDSTELLE + zeile.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Die Kellerherleitung aus den Bauteilkennwerten: B' aus Grundfläche und Umfang,
    /// R_ub aus U-Wert und Neigung des Bauteils.
    /// </summary>
    public static Kellerherleitung KellerD1AusBauteil(double grundflaecheM2, double umfangFeldM,
        double uWert, double neigungGrad, bool perimeterdaemmung)
    {
        double bStrich = double.NaN;
        if (grundflaecheM2 > 0 && !double.IsInfinity(grundflaecheM2))
        {
            // The computed perimeter replaces the field value; the out flag is discarded. Without
            // a positive, finite floor area B' stays NaN and KellerD1 falls back to footnote a.
            double umfang = Erdreichwiderstand.Umfang(grundflaecheM2, umfangFeldM, out _);
            bStrich = Erdreichwiderstand.BStrich(grundflaecheM2, umfang);
        }
        // R_f is not passed here, so derivations from components only reach rows 12 to 17.
        return KellerD1(bStrich, WiderstandAusU(uWert, neigungGrad), perimeterdaemmung);
    }

    /// <summary>
    /// Ob die Kellerherleitung greift: nur ohne gespeicherten Faktor und bei gewählter Raumart Keller.
    /// </summary>
    public static bool KellerD1Wirkt(double? gespeichert, string? unbeheiztArt)
    {
        // A stored factor always wins, so the basement derivation must not overwrite it.
        if (gespeichert.HasValue) return false;
        // ArtZu normalizes case and whitespace, so the returned key is compared, not the raw
        // input.
        return ArtZu(unbeheiztArt)?.Schluessel == ART_KELLER;
    }

    // Die Klasse eines Werts: die Anzahl der überschrittenen Grenzen.
    private static int Klasse(double x, IReadOnlyList<double> grenzen)
    {
        // Boundaries are exclusive upwards: a value equal to a boundary stays in the lower class.
        // Example: B' = 8.0 exceeds only 4.0 and gives column 1; B' = 8.1 gives column 2. Values
        // above the last boundary give Count, the last column.
        int i = 0;
        while (i < grenzen.Count && x > grenzen[i]) i++;
        return i;
    }

    #endregion

    #region Fallunterscheidung

    /// <summary>
    /// Der gespeicherte Temperaturfaktor; ohne ihn der Vorschlag aus Bauteilart, Neigung und Raumart.
    /// NaN außerhalb der Randbedingung unbeheizter Raum.
    /// </summary>
    public static double Wirksam(double? gespeichert, string bauteilart, double? neigung, string? randbedingung, string? unbeheiztArt)
    {
        if (!IstUnbeheizt(randbedingung)) return double.NaN;
        // A stored factor, including zero, is returned unchanged without a range check.
        if (gespeichert is { } f) return f;
        // Non-null is guaranteed here: IstUnbeheizt already passed, and NachNeigung always returns
        // an entry.
        return Vorschlag(bauteilart, neigung, randbedingung, unbeheiztArt)!.Wert;
    }

    private static bool IstUnbeheizt(string? randbedingung) =>
        string.Equals((randbedingung ?? "").Trim(), ART_UNBEHEIZT, StringComparison.OrdinalIgnoreCase);

    /// <summary>Der vorgeschlagene Temperaturfaktor; null außerhalb der Randbedingung unbeheizter Raum.</summary>
    public static Eintrag? Vorschlag(string bauteilart, double? neigung, string? randbedingung)
        => Vorschlag(bauteilart, neigung, randbedingung, null);

    /// <summary>
    /// Der Vorschlag mit der Raumart als Vorrang: ist die Art gewählt, gibt ihre Zeile der
    /// Tabelle 5 oder 6 den Wert vor (Tiefgarage: Zeile 1 außen, 1,0), sonst die Neigungsableitung.
    /// </summary>
    public static Eintrag? Vorschlag(string bauteilart, double? neigung, string? randbedingung, string? unbeheiztArt)
    {
        if (!IstUnbeheizt(randbedingung)) return null;
        // Tiefgarage maps to row 1 (1.0) through its Raumart, not through the tilt derivation.
        return ArtZu(unbeheiztArt)?.Faktor ?? NachNeigung(bauteilart, neigung);
    }

    /// <summary>
    /// Bauteil- und neigungsabhängiger Vorschlag: Bodenplatten und Decken ab 135° grenzen an
    /// Kellerräume (Tabelle 6 Fußnote a), Decken und Dächer bis 45° an einen Dachraum (Tabelle 5 Zeile 2),
    /// sonst gilt Tabelle 5 Zeile 3.
    /// </summary>
    private static Eintrag NachNeigung(string bauteilart, double? neigung)
    {
        // Upper-casing with the invariant culture keeps the matching independent of the user
        // culture.
        string art = (bauteilart ?? "").Trim().ToUpperInvariant();
        if (art == "BODENPLATTE") return T6_FUSSNOTE_A_UNTERER_ABSCHLUSS;
        // Without a tilt a ceiling is never treated as facing a basement, but line 312 treats it
        // as 0° and proposes the roof space.
        if (art == "DECKE" && neigung is { } n && n >= NEIGUNG_NACH_UNTEN_AB)
            return T6_FUSSNOTE_A_UNTERER_ABSCHLUSS;
        // Between 45° and 135° a ceiling or roof falls through to row 3 (0.5).
        if ((art == "DECKE" || art == "DACH") && neigung.GetValueOrDefault() <= NEIGUNG_NACH_OBEN_BIS)
            return T5_Z2_DACHRAUM_UNGEDAEMMT;
        return T5_Z3_UNBEHEIZT;
    }

    #endregion
}
