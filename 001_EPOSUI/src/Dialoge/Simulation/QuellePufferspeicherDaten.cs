namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Der Satz der Wärmequelle Pufferspeicher einer Wärmepumpe (oder der Kaskade eines Kessels): der
/// Puffer, aus dem sie schöpft, und entweder die Parameter der Quelle (Temperatur, Spreizung,
/// Regeneration) oder der feste Temperaturbezug der Anlage. Der Dialog gibt einen geänderten Satz
/// (<c>with</c>) zurück.
/// </summary>
public sealed record QuellePufferspeicherDaten
{
    /// <summary>Name der Wärmepumpe für den Titel; leer ohne Namen.</summary>
    public string WPName { get; init; } = "";

    /// <summary>Die Quelle gehört zu einem Kessel (Kaskade), nicht zu einer Wärmepumpe.</summary>
    public bool IstKessel { get; init; }

    /// <summary>Id des gewählten Puffers; 0, solange keiner gewählt ist.</summary>
    public int IdPuffer { get; init; }

    /// <summary>Bezeichner des Puffers (auch eines früheren Satzes ohne Id).</summary>
    public string Pufferspeicher { get; init; } = "";

    /// <summary>Quelltemperatur [°C], Spreizung [K] und Regenerationsleistung [kW] der Quelle.</summary>
    public double Quelltemperatur { get; init; }
    public double Spreizung { get; init; }
    public double Regeneration { get; init; }

    /// <summary>Die Quelle ist unbegrenzt ergiebig.</summary>
    public bool Unbegrenzt { get; init; }

    /// <summary>Höhe des Anschlusses am Puffer [m]; <c>null</c> ohne Angabe.</summary>
    public double? Anschlusshoehe { get; init; }

    /// <summary>Steuerwert des Temperaturbezugs: fest (Vorlauf/Rücklauf der Anlage) oder berechnet.</summary>
    public string TemperaturModus { get; init; } = "";

    /// <summary>Vorlauf und Rücklauf der Anlage beim festen Temperaturbezug [°C].</summary>
    public int VorlaufAnlage { get; init; }
    public int RuecklaufAnlage { get; init; }
}

/// <summary>Ein Puffer der Auswahl der Wärmequelle Pufferspeicher.</summary>
public sealed record QuellPufferzeile
{
    public int Id { get; init; }
    public string Bezeichner { get; init; } = "";
    /// <summary>Der angezeigte Text der Auswahl.</summary>
    public string Anzeige { get; init; } = "";
    /// <summary>Gesamtvolumen des Puffers [l].</summary>
    public int Gesamtvolumen { get; init; }
    /// <summary>Der Puffer ist ein Kältespeicher.</summary>
    public bool Kaeltespeicher { get; init; }
    /// <summary>Warum der Puffer als Quelle nicht taugt; leer, wenn er taugt.</summary>
    public string Pruefung { get; init; } = "";
    /// <summary>Die Kurzdaten des Puffers, wie der Dialog sie zur Markierung zeigt; leer ohne Angabe.</summary>
    public string Daten { get; init; } = "";
}
