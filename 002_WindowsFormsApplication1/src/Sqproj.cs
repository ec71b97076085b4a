namespace WindowsFormsApplication1;

/// <summary>
/// Eine Schicht eines Bauteils aus einer Projektdatei des Programms „u-wert.net“.
/// </summary>
internal sealed class SqprojSchicht
{
    internal string Kennung { get; init; }
    internal string Name { get; init; }
    internal string Code { get; init; }
    internal int Stelle { get; init; }
    /// <summary>2 = Luftschicht, 3 = Dämmung.</summary>
    internal int? Schichttyp { get; init; }
    /// <summary>1 = Dämmung.</summary>
    internal int? Stofftyp { get; init; }
    internal int? Stoffgruppe { get; init; }
    internal double? DickeM { get; init; }
    internal double? LambdaWmK { get; init; }
    internal double? RhoKgM3 { get; init; }
    internal double? CpJkgK { get; init; }
    /// <summary>Wasserdampf-Diffusionswiderstandszahl, untere Grenze.</summary>
    internal double? MueMin { get; init; }
    internal double? MueMax { get; init; }
    /// <summary>Nur für eine Luftschicht: ob sie belüftet ist.</summary>
    internal bool Belueftet { get; init; }
    /// <summary>4 = stark belüftet.</summary>
    internal int? Belueftungsart { get; init; }
    internal int? Abschnitt { get; init; }

    internal bool IstLuftschicht => Schichttyp == 2;
    internal bool StarkBelueftet => Belueftet && Belueftungsart == 4;
    /// <summary>
    /// This is also true when Belueftungsart is null, since only the value 4 counts as strongly
    /// ventilated.
    /// </summary>
    internal bool BelueftungUnbekannt => Belueftet && !StarkBelueftet;
    internal bool IstDaemmung => Schichttyp == 3 || Stofftyp == 1;
    /// <summary>
    /// A comparison with null is false, so any missing value makes the layer incomplete.
    /// </summary>
    internal bool Vollstaendig =>
        DickeM > 0 && LambdaWmK > 0 && RhoKgM3 > 0 && CpJkgK > 0;
}

/// <summary>
/// Die „U-Wert-Tab"-Werte eines Fensters aus der Bauteildatenbank von u-wert.net.
/// </summary>
/// <remarks>
/// <para>Ein U-Wert 0 zählt als nicht eingetragen, nicht als Angabe.</para>
/// </remarks>
internal sealed record SqprojFensterwerte(double? Ug, double? Uf,
    double? PsiGlasrand, double? GWert, double? Rahmenanteil)
{
    /// <summary>Bandgrenze für die U-Werte. Darüber ist der Wert unplausibel.</summary>
    internal const double U_MAX   = 7;
    /// <summary>Bandgrenze für Ψ<sub>Glasrand</sub>.</summary>
    internal const double PSI_MAX = 0.5;

    internal bool MitGlasrandlaenge { get; init; }

    /// <summary>
    /// One value is enough. The others may still be null.
    /// </summary>
    internal bool Vorhanden =>
        Ug is not null || Uf is not null
     || PsiGlasrand is not null || GWert is not null || Rahmenanteil is not null;

    /// <summary>
    /// Legt ein U-Wert-Tab-Paket in die Band-Grenzen. Ein Wert außerhalb zählt genau
    /// wie eine leere Angabe als nicht vorhanden.
    /// </summary>
    internal static SqprojFensterwerte Pruefen(double? ug, double? uf,
        double? psi, double? g, double? rahmen, bool glasrandlaenge = false)
    {
        // The upper bound is inclusive and 0 counts as absent, so a Ug of 7 is kept while 7.1 or 0
        // become null.
        double? Band(double? w, double max)
            => SqprojBauteilcodes.Gesetzt(w) is double x && x > 0 && x <= max ? x : null;
        double? rahmenNorm = SqprojBauteilcodes.Gesetzt(rahmen);
        // A share above 1 is read as a percentage, so 30 becomes 0.3. Exactly 1 is kept here and
        // then dropped below, and so is 100.
        if (rahmenNorm > 1) rahmenNorm = rahmenNorm / 100;
        // Only shares strictly between 0 and 1 are kept. A null share stays null.
        if (rahmenNorm is <= 0 or >= 1) rahmenNorm = null;
        var m = new SqprojFensterwerte(
            Band(ug,     U_MAX),
            Band(uf,     U_MAX),
            Band(psi,    PSI_MAX),
            Band(g,      1),
            rahmenNorm);
        // MitGlasrandlaenge is not a constructor parameter, so it is set on a copy afterwards.
        return m with { MitGlasrandlaenge = glasrandlaenge };
    }
}
