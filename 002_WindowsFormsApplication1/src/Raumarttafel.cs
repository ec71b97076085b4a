namespace WindowsFormsApplication1;

/// <summary>
/// Die Tafel der Raumtypcodes des Modells und der ihnen zugeordneten Profilnummern.
/// </summary>
internal static class Raumarttafel {

    /// <summary>
    /// nameof(W) is "W", the same text as Raumprofilschluessel.WOHNEN, which callers test for
    /// residential use.
    /// </summary>
    private const string W = nameof(W);

    /// <summary>
    /// Der bereinigte Raumtypcode; ein vorangestelltes <c>mrt</c> wird entfernt.
    /// </summary>
    internal static string Code(string? raumtyp) {
        string code = (raumtyp ?? "").Trim();
        // The prefix check is case-sensitive, while the table lookup ignores case. "mrtKitchen"
        // becomes "Kitchen", but "MrtKitchen" stays unchanged and misses the table. Length > 3
        // leaves a bare "mrt" as it is.
        if (code.Length > 3 && code.StartsWith("mrt", StringComparison.Ordinal))
            code = code.Substring(3);
        return code;
    }

    /// <summary>
    /// Die Profilnummern zu einem Code, leer wenn der Code nicht in der Tafel steht.
    /// </summary>
    internal static IReadOnlyList<string> Kandidaten(string code) {
        // An empty code never reaches the dictionary. The arrays returned are the shared table
        // entries, so callers must not alter them.
        if (code.Length > 0 && KANDIDATEN.TryGetValue(code, out IReadOnlyList<string>? k))
            return k;
        return Array.Empty<string>();
    }

    /// <summary>
    /// Die Profilnummern je Raumtypcode in ihrer Rangfolge; <c>W</c> steht für eine Wohnnutzung.
    /// </summary>
    internal static readonly IReadOnlyDictionary<string, IReadOnlyList<string>> KANDIDATEN =
        new Dictionary<string, IReadOnlyList<string>>(StringComparer.OrdinalIgnoreCase) {
            // -------- Buero & Verwaltung -----------------------------------
            ["Office"]        = new[] { "1", "2", "3" },
            ["Conference"]    = new[] { "4" },
            // -------- Beherbergung ------------------------------------
            ["Guests"]        = new[] { W, "11" },
            ["Sleeping"]      = new[] { W, "11" },
            // -------- Gastronomie -------------------------------------
            ["Eating"]        = new[] { W, "12", "13" },
            ["Restaurant"]    = new[] { "13" },
            // -------- Nebenflächen ------------------------------------
            ["Kitchen"]       = new[] { W, "14", "15" },
            ["WC"]            = new[] { W, "16" },
            ["Bath"]          = new[] { W, "16" },
            ["Shower"]        = new[] { W, "16" },
            ["Locker"]        = new[] { "16" },
            ["Living"]        = new[] { W, "17" },
            ["Child"]         = new[] { W, "17" },
            ["AdjoiningRoom"] = new[] { "18" },
            ["Hall"]          = new[] { W, "19" },
            ["HallWay"]       = new[] { W, "19" },
            ["Ante"]          = new[] { W, "19" },
            ["Stairway"]      = new[] { "19" },
            ["Store"]         = new[] { "20" },
            ["StorageRoom"]   = new[] { "20" },
            ["Basement"]      = new[] { "20" },
            ["Roof"]          = new[] { "20" },
            ["CentralHeating"] = new[] { "20" },
            ["Connection"]    = new[] { "20" },
            // -------- Werkstatt, Sport, Gesundheit ------------
            ["Workshop"]      = new[] { "22", "23", "24" },
            ["Sauna"]         = new[] { "36" },
            ["Fitness"]       = new[] { "37" },
            ["Examination"]   = new[] { "39" },
        };

    /// <summary>Codes, die eine Wohnnutzung bedeuten.</summary>
    internal static readonly IReadOnlyCollection<string> WOHNCODES =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Living", "Child", "Sleeping", "Guests" };

    /// <summary>Codes, die eine Küche bedeuten.</summary>
    internal static readonly IReadOnlyCollection<string> KUECHENCODES = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Kitchen" };
}
