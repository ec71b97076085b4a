/*
 * Holds the outcome of one moisture check for a single section: its verdict, reasons, hints,
 * per-layer values, boundary points, condensation planes and optional monthly data, plus one
 * result for each side section. The total condensation and evaporation masses are not stored. They
 * are summed from Ebenen on every read, so they follow later changes to the planes' Mev values.
 */
namespace WindowsFormsApplication1;

public sealed class Feuchteergebnis
{
    public Feuchteverfahren Verfahren { get; init; }
    public Feuchteurteil Urteil { get; set; }
    public double SdT_M { get; init; }
    public double RT_M2KW { get; init; }
    /// <summary>
    /// Summed again on each read; an empty Ebenen list gives 0.
    /// </summary>
    public double Mc_KgM2 => Ebenen.Sum(e => e.Mc_KgM2);
    public double Mev_KgM2 => Ebenen.Sum(e => e.Mev_KgM2);
    public double GrenzeMc_KgM2 { get; init; }
    public int? Startmonat { get; init; }
    public int? Abschnitt { get; init; }

    /// <summary>
    /// Adds the hint only if it is not already present, so repeated calls leave a single entry.
    /// </summary>
    public void Hinweis(Feuchtehinweis h)
    {
        if (!Hinweise.Contains(h))
        {
            Hinweise.Add(h);
        }
    }

    public List<Feuchtegrund> Gruende { get; } = new();
    public List<Feuchtehinweis> Hinweise { get; } = new();
    public string Datenluecke { get; init; } = "";
    public List<int> SchichtenOhneMue { get; } = new();
    public IReadOnlyList<Grenzpunkt> Grenzpunkte { get; init; } =
        Array.Empty<Grenzpunkt>();
    public List<Tauwasserebene> Ebenen { get; } = new();
    public IReadOnlyList<double> MueJeSchicht { get; init; } =
        Array.Empty<double>();
    public IReadOnlyList<double> SdJeSchicht_M { get; init; } =
        Array.Empty<double>();
    public List<Feuchtemonat> Monate { get; } = new();
    public double[] MaxMa_KgM2 { get; init; } = Array.Empty<double>();
    public int[] MaxMonat { get; init; } = Array.Empty<int>();
    public double[] Rest_KgM2 { get; init; } = Array.Empty<double>();
    public List<Feuchteergebnis> Nebenabschnitte { get; } = new();
    public List<Feuchtegrund> Hinweiswerte { get; } = new();
}
