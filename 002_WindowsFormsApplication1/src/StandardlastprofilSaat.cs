namespace WindowsFormsApplication1;

/// <summary>Ein Standardlastprofil mit Monats- und Wochenwerten.</summary>
public sealed class StandardlastprofilSaat
{
    /// <summary>
    /// The constructor is internal, so profiles are built only inside this assembly.
    /// </summary>
    internal StandardlastprofilSaat(string kuerzel, string bezeichner, string typname, string beschreibung,
        string? typbeschreibung, double[] monatswerte, double[] wochenwerte)
    {
        Kuerzel = kuerzel;
        Bezeichner = bezeichner;
        Typname = typname;
        Beschreibung = beschreibung;
        Typbeschreibung = typbeschreibung;
        // Array.AsReadOnly wraps without copying, so later changes to the caller's arrays show
        // through. A null array throws ArgumentNullException.
        Monatswerte = Array.AsReadOnly(monatswerte);
        Wochenwerte = Array.AsReadOnly(wochenwerte);
    }

    /// <summary>Katalogkuerzel des Profils.</summary>
    public string Kuerzel { get; }

    /// <summary>Bezeichner des Profils.</summary>
    public string Bezeichner { get; }

    /// <summary>Typname des Profils.</summary>
    public string Typname { get; }

    /// <summary>Langbeschreibung.</summary>
    public string Beschreibung { get; }

    /// <summary>Optionale Zusatzbeschreibung des Typs.</summary>
    public string? Typbeschreibung { get; }

    /// <summary>Monatswerte des Profils.</summary>
    public IReadOnlyList<double> Monatswerte { get; }

    /// <summary>Wochenwerte des Profils.</summary>
    public IReadOnlyList<double> Wochenwerte { get; }
}
