namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Zustand einer Auslegungsrechnung.</summary>
public enum ZapfprofilAuslegungZustand { Offen, Gerechnet, Abgebrochen }

/// <summary>Ergebnis der Zapfprofil-Auslegung, gegliedert nach Topologiegruppen.</summary>
public sealed class ZapfprofilAuslegungDaten
{
    public ZapfprofilAuslegungZustand Zustand { get; init; }
    /// <summary>Stochastisch gerechnet (Ensemble der Realisierungen).</summary>
    public bool Stochastisch { get; init; }
    public List<ZapfprofilAuslegungsgruppeDaten> Gruppen { get; init; } = new();
}

/// <summary>Eine Topologiegruppe der Auslegung mit ihren Zonen.</summary>
public sealed class ZapfprofilAuslegungsgruppeDaten
{
    /// <summary>Namen der Zonen der Gruppe.</summary>
    public List<string> Zonen { get; init; } = new();
    public ZapfprofilPerzentilDaten? PerzentilErgebnis { get; init; }
}

/// <summary>Perzentil der Lastspitzen aus dem Ensemble: Spitzen, Stundenband und Vertretertag.</summary>
public sealed class ZapfprofilPerzentilDaten
{
    /// <summary>Perzentil in Prozent, z. B. 95.</summary>
    public int Perzentil { get; init; }
    public int? Realisierungen { get; init; }
    public int Seed { get; init; }
    public double StundenspitzeKw { get; init; }
    public double MinutenspitzeKw { get; init; }
    public double? Gleichzeitigkeit { get; init; }
    /// <summary>Stundenwerte je Tagesstunde: Perzentil 5 und 95, Minimum und Maximum.</summary>
    public double[]? StundeP5 { get; init; }
    public double[]? StundeP95 { get; init; }
    public double[]? StundeMinimum { get; init; }
    public double[]? StundeMaximum { get; init; }
    /// <summary>Der gezogene Vertretertag und seine Nummer.</summary>
    public double[]? VertreterKw { get; init; }
    public int? VertreterNummer { get; init; }
}
