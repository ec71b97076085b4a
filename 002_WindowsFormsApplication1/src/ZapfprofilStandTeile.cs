namespace WindowsFormsApplication1;

/// <summary>Eine Trinkwarmwasser-Zone (<c>Tab_TwwZone</c>) im gespeicherten Zapfprofilstand.</summary>
internal sealed record ZonenStand
{
    public string Name { get; init; } = "";
    /// <summary>Die gewählte Nutzungsart; 0 oder kleiner heißt: keine gewählt.</summary>
    public int IdNutzungsart { get; init; }
    /// <summary>Der gewählte Tagesgangsatz; ohne Angabe gilt der der Nutzungsart.</summary>
    public int? IdTagesgangsatz { get; init; }
}

/// <summary>Der Kopf des gespeicherten Projekts (<c>Tab_TwwProjekt</c>): Angaben zum Speicher.</summary>
internal sealed record ProjektStand
{
    public ZapfSpeicherart Speicherart { get; init; }
    /// <summary>Liegender Speicher; ohne Angabe null.</summary>
    public bool? SpeicherLiegend { get; init; }
    /// <summary>Nachgewiesenes Speichervolumen [l]; gilt vor dem ausgelegten.</summary>
    public double? NachweisVolumenL { get; init; }
    /// <summary>Ausgelegtes Speichervolumen [l].</summary>
    public double? AuslegungVolumenL { get; init; }
    /// <summary>Die Trägheit des Erzeugers (Gleichung 12); ohne Angabe null.</summary>
    public Erzeugertraegheit? Traegheit { get; init; }
    /// <summary>Vom Nutzer gesetzte Übertemperatur des Heizmittels [K]; gilt vor allen Parametern.</summary>
    public double? HeizmittelUebertemperaturK { get; init; }
}
