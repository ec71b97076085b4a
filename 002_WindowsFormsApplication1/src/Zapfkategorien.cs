namespace WindowsFormsApplication1;

/// <summary>
/// Eine Zapfkategorie einer Badewasserheizung: Nutzungsart, Name, Volumenstrom und
/// Streuung in Litern je Minute, Dauer in Minuten, Anteil und Herkunft der Werte.
/// </summary>
internal sealed record Zapfkategorie(
    int IdNutzungsart, string Name, double VolumenstromLJeMin, double StreuungLJeMin,
    int DauerMin, double Anteil, Provenienz Herkunft)
{
    /// <summary>
    /// Optionale obere Schranke in Litern je Minute fuer den gestutzten Mittelwert
    /// der Kategorie.
    /// </summary>
    public double? KappungLJeMin { get; init; }
}

/// <summary>
/// Der errechnete Wert einer Zapfkategorie: Kategorie, normierter Anteil, mittlerer
/// Volumenstrom in Litern je Minute und Energie je Kelvin in kWh.
/// </summary>
internal sealed record Zapfkategoriewert(
    Zapfkategorie Kategorie, double AnteilNormiert, double MittelLJeMin,
    double EnergieJeKelvinKwh);
