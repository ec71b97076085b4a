namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Aufheizung eines Gebäudes im Bedarfsergebnis: Zustand, Art, Aufheizzeiten und -tage,
/// Leistungen der Auslegung und ihre Quelle, dazu die Werte je Zone.
/// </summary>
public sealed record GebaeudeBedarfAufheizDaten
{
    /// <summary>Schlüssel des Zustands (etwa bemessen, gekoppelt, aus).</summary>
    public string Zustand { get; init; } = "";
    public string Zustandtext { get; init; } = "";
    /// <summary>Die Art der Aufheizung; leer ohne Angabe.</summary>
    public string Art { get; init; } = "";
    /// <summary>Die Aufheizung ist ausgeschaltet.</summary>
    public bool SchalterAus { get; init; }
    public int? AufheizzeitMaxH { get; init; }
    /// <summary>Außentemperatur, bei der die längste Aufheizzeit gilt, in °C.</summary>
    public double? AussenC { get; init; }
    /// <summary>Die Variante der Rechnung, bei der die längste Aufheizzeit gilt.</summary>
    public string Variante { get; init; } = "";
    public int? Aufheiztage { get; init; }
    public int? AufheizstundenH { get; init; }
    public int? AufheizzeitLaengsteH { get; init; }
    public int? TageBegrenzt { get; init; }
    public int? TageUnerreichbar { get; init; }
    public int? TageNachweisband { get; init; }
    public int? SpruengeAus { get; init; }
    public double? KappungsstundenH { get; init; }
    public double? AuslegungsgroesseKw { get; init; }
    public double? AuslegungsheizlastKw { get; init; }
    public double? AufheizzuschlagKw { get; init; }
    public double? SpitzeKw { get; init; }
    public double? SpitzeTagesmittelKw { get; init; }
    public double? LeistungKw { get; init; }
    /// <summary>Woher die Leistung stammt; leer ohne Angabe.</summary>
    public string Quelle { get; init; } = "";
    /// <summary>Der Satz zur Rückstufung; leer ohne.</summary>
    public string Rueckstufe { get; init; } = "";
    /// <summary>Der Aufheizfaktor wurde erst im Rechenlauf bestimmt.</summary>
    public bool FaktorErstImLauf { get; init; }
    /// <summary>Von Hand vorgegebene Aufheizzeit in Stunden.</summary>
    public int? AufheizzeitManuellH { get; init; }
    public IReadOnlyList<string> Hinweise { get; init; } = [];
    /// <summary>Die Aufheizung je Zone; gezeigt ab zwei Zonen.</summary>
    public IReadOnlyList<GebaeudeBedarfAufheizZone> Zonen { get; init; } = [];
}

/// <summary>Die Aufheizung einer Zone im Bedarfsergebnis.</summary>
public sealed record GebaeudeBedarfAufheizZone
{
    public string Name { get; init; } = "";
    public string Zustandtext { get; init; } = "";
    public int? AufheizzeitMaxH { get; init; }
    public double? LeistungKw { get; init; }
    public string Quelle { get; init; } = "";
    public int? Aufheiztage { get; init; }
    public int? AufheizzeitLaengsteH { get; init; }
    public double? KappungsstundenH { get; init; }
}
