namespace WindowsFormsApplication1;

/// <summary>Ausgewählter Tag eines Tagestyps mit seinem Tagesmittel.</summary>
public readonly record struct GebaeudeTyptag(int Tag, double MittelC)
{
    /// <summary>Erste Jahresstunde des Tages.</summary>
    public int ErsteStunde => Tag * 24;
}

/// <summary>
/// Eine Zeitreihe des Gebäude-Ergebnisdatensatzes: Schlüssel, Art, Zone, Ressource,
/// Anzeigename, Einheit, Gruppe, Vorzeichen, Postenkennung und die Stundenwerte.
/// </summary>
public sealed record GebaeudeReihe(
    string Schluessel,
    string Art,
    int Zone,
    string Ressource,
    string Name,
    string Einheit,
    GebaeudeReihengruppe Gruppe,
    int Vorzeichen,
    bool Posten,
    double[] Werte)
{
    /// <summary>Die Ansichts-Steuerungsart nach der Gruppe: Temperaturen als Temperatur,
    /// Zustand als Zustand, das Übrige als Leistung.</summary>
    public GebaeudeReihenart Reihenart => Gruppe switch
    {
        GebaeudeReihengruppe.Temperaturen => GebaeudeReihenart.Temperatur,
        GebaeudeReihengruppe.Zustand => GebaeudeReihenart.Zustand,
        _ => GebaeudeReihenart.Leistung,
    };
}
