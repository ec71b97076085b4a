namespace WindowsFormsApplication1;

/// <summary>
/// Wasserdampf-Diffusionsverhalten eines Baustoffs.
/// </summary>
public sealed class BaustoffDampfwert
{
    /// <param name="id">Identifikator des Baustoffs</param>
    /// <param name="mueMin">
    /// Wasserdampfdiffusionswiderstandszahl μ – Minimum der Spanne.
    /// null = kein μ-Wert angegeben
    /// </param>
    /// <param name="mueMax">
    /// Wasserdampfdiffusionswiderstandszahl μ – Maximum der Spanne.
    /// null = kein μ-Wert angegeben
    /// </param>
    /// <param name="dampfdicht">Baustoff gilt als dampfdicht</param>
    /// <param name="klasse">Baustoffklasse-Bezeichnung</param>
    /// <param name="quelleMue">
    /// Norm und Tabellenreferenz für den μ-Wert (z. B. "DIN EN ISO 10456:2010-05, Tab. 3, Nutzholz 700/0,18").
    /// </param>
    public BaustoffDampfwert(int id, double? mueMin, double? mueMax, bool dampfdicht, string klasse, string quelleMue)
    {
        // The constructor stores the arguments as given and checks nothing.
        Id        = id;
        // Setting a lower bound above the upper bound is accepted unchanged.
        MueMin    = mueMin;
        // A bound may be null while the other is set, and nothing rejects this.
        MueMax    = mueMax;
        // Dampfdicht is stored independently of whether the μ bounds are null.
        Dampfdicht = dampfdicht;
        // Klasse may be null, as row 62 of the table passes.
        Klasse   = klasse;
        // QuelleMue may be null for rows without a standard reference.
        QuelleMue = quelleMue;
    }

  
    /// <summary>Identifikator des Baustoffs</summary>
    public int Id { get; }
  
    /// <summary>Wasserdampfdiffusionswiderstandszahl μ – Minimum der Spanne</summary>
    public double? MueMin { get; }
  
    /// <summary>Wasserdampfdiffusionswiderstandszahl μ – Maximum der Spanne</summary>
    public double? MueMax { get; }
  
    /// <summary>Baustoff gilt als dampfdicht</summary>
    public bool Dampfdicht { get; }
  
    /// <summary>Baustoffklasse-Bezeichnung</summary>
    public string Klasse { get; }
  
    /// <summary>Norm und Tabellenreferenz für den μ-Wert (z. B. "DIN EN ISO 10456:2010-05, Tab. 3, Nutzholz 700/0,18")</summary>
    public string QuelleMue { get; }
}
