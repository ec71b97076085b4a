namespace WindowsFormsApplication1;

/// <summary>Eingelesener Gerätesatz eines Kühlgeräts mit den protokollierten Sätzen der Spalte 730.</summary>
public sealed class KuehlgeraetLesesatz
{
    /// <summary>Name des Geräts.</summary>
    public string? szName { get; set; }

    /// <summary>Die protokollierten Zeilen der Spalte 730.</summary>
    public List<string> Saetze730 { get; set; } = new();

    /// <summary>Die in die Stammdaten übertragenen Textzeilen.</summary>
    public List<string> Stammdatenzeilen { get; set; } = new();
}
