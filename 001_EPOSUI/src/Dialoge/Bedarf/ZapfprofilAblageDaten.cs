namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Antwort des Zapfprofil-Dialogs bei „OK übernehmen": der Eingabeteil.</summary>
public sealed record ZapfprofilErgebnisDaten(ZapfprofilEingabeDaten Eingabe);

/// <summary>Vorschau eines abzulegenden Profilsatzes.</summary>
public sealed class ZapfprofilProfilsatzVorschauDaten
{
    public bool Gerechnet { get; init; }
    public string Grund { get; init; } = "";
    public string? Kennung { get; init; }
    /// <summary>Der Satz enthält den Zirkulationsteil.</summary>
    public bool MitZirkulation { get; init; }
    /// <summary>Auf dem Bestandsweg liegt ein Zirkulationsteil vor.</summary>
    public bool BestandswegHatZirkulation { get; init; }
    public string NameProjekt { get; init; } = "";
    public string Beschreibung { get; init; } = "";
}

/// <summary>Ergebnis des Ablegens eines Profilsatzes im Katalog oder im Projekt.</summary>
public sealed class ZapfprofilProfilsatzErgebnis
{
    public bool Erfolg { get; init; }
    /// <summary>Nummer des geschriebenen Satzes.</summary>
    public int Id { get; init; }
    public string Text { get; init; } = "";
    public string Kennung { get; init; } = "";
}

/// <summary>Kurzauslegung für die Zusammenfassung: Ladeleistung und Ergebnis je Topologiegruppe.</summary>
public sealed class ZapfprofilAuslegungKurzDaten
{
    public ZapfprofilSchaetzhilfeDaten? Ladeleistung { get; init; }
    public List<ZapfprofilGruppenergebnisDaten> Gruppen { get; init; } = new();
}

/// <summary>Auslegungsergebnis einer Topologiegruppe.</summary>
public sealed class ZapfprofilGruppenergebnisDaten
{
    public ZapfprofilTopologie Topologie { get; init; }
    /// <summary>Das Hauptergebnis als Text, z. B. Volumen und Leistung.</summary>
    public string Hauptergebnis { get; init; } = "";
}

