namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Farben und Schlüssel der Bauteilbefunde für Steckbrief und Ansicht.</summary>
public static class GebaeudeAnsichtBefundstufen
{
    /// <summary>Die Farbe eines Bauteils ohne Befund.</summary>
    public const string FARBE_OHNE = "#2ca02c";

    /// <summary>Der Schlüssel eines Befunds für Datenattribute; ohne Befund „ohne“.</summary>
    public static string Schluessel(Bauteilbefundstufe? befund) => befund switch
    {
        Bauteilbefundstufe.OhneEigenschaften => "ohne-eigenschaften",
        Bauteilbefundstufe.KoerperUnlesbar => "koerper-unlesbar",
        _ => "ohne",
    };

    /// <summary>Die Farbe eines Befunds: der unlesbare Körper rot, fehlende Eigenschaften orange.</summary>
    public static string Farbe(Bauteilbefundstufe? befund) => befund switch
    {
        Bauteilbefundstufe.OhneEigenschaften => "#ff7f0e",
        Bauteilbefundstufe.KoerperUnlesbar => "#b00020",
        _ => FARBE_OHNE,
    };
}
