namespace WindowsFormsApplication1;

// EER, nicht COP; alles ungewichtet, stuendlich.

using System.Collections.Generic;

/// <summary>Eine gerechnete Stunde.</summary>
public sealed record R744Stunde
{
    public double KaelteKwh { get; init; }
    /// <summary>Verdichterstrom je Stunde, nicht der Nennwert.</summary>
    public double VerdichterKwh { get; init; }
    public double MehrstromKwh { get; init; }
    public double HilfsstromKwh { get; init; }
    /// <summary>
    /// Electricity without MehrstromKwh; Eer uses only compressor plus auxiliary.
    /// </summary>
    public double StromKwh => VerdichterKwh + HilfsstromKwh;

    /// <remarks>EER = Kaelte / Strom, nicht COP; ohne Strom 0.</remarks>
    public double Eer => StromKwh > 0 ? KaelteKwh / StromKwh : 0;

    /// <summary>Leistung der Stunde in kW.</summary>
    public double LeistungKw { get; init; }

    /// <summary>EER bei Volllast.</summary>
    public double EerVolllast { get; init; }

    /// <summary>Hochdruck je Stunde in bar.</summary>
    public double HochdruckBar { get; init; }

    public double Lastgrad { get; init; }
    public bool Takt { get; init; }
    public int Starts { get; init; }
    public R744Betriebsart Betriebsart { get; init; }
    public R744Grenze Grenzen { get; init; }
    public bool Gesperrt { get; init; }
}

/// <summary>Wie oft welche Grenze traf.</summary>
public sealed class R744Grenzzaehlung
{
    private readonly Dictionary<R744Grenze, int> _zahl = new();
    public int StundenMitGrenze { get; private set; }
    public int StundenGesperrt { get; private set; }

    // Die Einzelbits, ohne Sammelwert.
    private static readonly R744Grenze[] Einzeln =
        { R744Grenze.LufteintrittUnten, R744Grenze.LufteintrittOben,
          R744Grenze.KaltwasserRand, R744Grenze.HochdruckDeckel,
          R744Grenze.DruckverhaeltnisRand, R744Grenze.Abgelehnt,
          R744Grenze.GuetegradDeckel, R744Grenze.WrgDeckel };

    /// <summary>
    /// Counts one hour; call once per hour, or it is counted twice.
    /// </summary>
    public void Zaehlen(R744Stunde? s)
    {
        // A missing hour changes no counter.
        if (s is null) return;
        if (s.Gesperrt) StundenGesperrt++;
        // Locked hours are counted before this check, so an hour without limits still adds to
        // StundenGesperrt.
        if (s.Grenzen == 0) return;
        StundenMitGrenze++;
        foreach (var g in Einzeln)
        {
            // Each hour adds one to every single limit bit it carries, so one hour can raise
            // several counters at once; the sum of all Anzahl values can exceed StundenMitGrenze.
            if ((s.Grenzen & g) != 0) _zahl[g] = Anzahl(g) + 1;
        }
    }

    /// <summary>
    /// A limit that never occurred has no entry and returns 0.
    /// </summary>
    public int Anzahl(R744Grenze g) => _zahl.TryGetValue(g, out var v) ? v : 0;
}
