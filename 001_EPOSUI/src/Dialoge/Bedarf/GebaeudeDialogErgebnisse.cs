namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Das Ergebnis des Speicherns eines Gebäudekatalogsatzes.</summary>
/// <param name="Erfolg">Der Satz wurde gespeichert.</param>
/// <param name="Meldung">Die Meldung dazu; leer, wenn es keine gibt.</param>
public sealed record GebaeudeKatalogErgebnis(bool Erfolg, string Meldung);

/// <summary>Das Ergebnis der Übernahme eines Projektgebäudes in die Datenbank (auch des Rückwegs).</summary>
/// <param name="Ok">Die Übernahme gelang.</param>
/// <param name="Meldung">Die Meldung dazu.</param>
/// <param name="Name">Der Name, unter dem das Gebäude in der Datenbank steht.</param>
public sealed record GebaeudeDbUebernahme(bool Ok, string Meldung, string Name);

/// <summary>Das Ergebnis einer geänderten Gebäudeausrichtung.</summary>
/// <param name="Ok">Die Ausrichtung wurde geändert.</param>
/// <param name="Meldung">Der Grund, wenn nicht.</param>
public sealed record GebaeudeAusrichtungErgebnis(bool Ok, string Meldung);

/// <summary>Der Jahreswärmebedarf eines Gebäudes für die Zusammenfassung der Gebäudeliste.</summary>
/// <param name="Mwh">Der Jahreswärmebedarf in MWh.</param>
/// <param name="Zeitpunkt">Wann er berechnet wurde; <c>null</c>, wenn nicht bekannt.</param>
/// <param name="Projektwert">Der Wert stammt aus der Projektrechnung, nicht aus einer Vorgabe.</param>
public sealed record GebaeudeJahreswaermebedarf(double Mwh, DateTime? Zeitpunkt, bool Projektwert);

/// <summary>
/// Die Stammangaben eines Gebäudekatalogsatzes für die Detailansicht des Gebäudedialogs; die Fläche
/// steht als fertiger Text, wie die Katalogspalte sie liefert.
/// </summary>
public sealed record GebaeudeStammDetail
{
    public string Name { get; init; } = "";
    public string Art { get; init; } = "";
    public string Beschreibung { get; init; } = "";
    /// <summary>Die Wohnfläche als Anzeigetext.</summary>
    public string Wohnflaeche { get; init; } = "";
    /// <summary>Der Gesamtleitwert in W/K; <c>null</c>, solange er nicht berechnet ist.</summary>
    public double? HgesWK { get; init; }
    public string Rechenweg { get; init; } = "";
    /// <summary>Die U-Werte der Hüllbauteile als Text.</summary>
    public string UWerte { get; init; } = "";
    public int Zonenzahl { get; init; }
}

/// <summary>
/// Ein Eintrag der Simulationsliste mehrerer Gebäude: die Gaben des Bedarfsdialogs, oder, wenn
/// sie sich nicht bilden ließen, der Grund.
/// </summary>
/// <param name="Name">Der Name des Gebäudes.</param>
/// <param name="Gaben">Die Gaben des Bedarfsdialogs; <c>null</c>, wenn das Gebäude nicht zu öffnen ist.</param>
/// <param name="Grund">Warum es keine Gaben gibt; leer, wenn es sie gibt.</param>
public sealed record GebaeudeSimulationseintrag(string Name, IReadOnlyDictionary<string, object>? Gaben, string Grund)
{
    /// <summary>Der Eintrag eines Gebäudes: mit Gaben ohne Grund, sonst mit dem Grund.</summary>
    public static GebaeudeSimulationseintrag Aus(string name, IReadOnlyDictionary<string, object>? gaben, string? grund) =>
        new(name, gaben, gaben is null ? grund ?? "" : "");
}

/// <summary>Die Datei, aus der ein Gebäude eingelesen wurde.</summary>
/// <param name="Dateiname">Der Name der Datei.</param>
/// <param name="Formattext">Das Dateiformat als Text.</param>
/// <param name="Zeitpunkt">Wann eingelesen wurde.</param>
public sealed record GebaeudeImportquelleAngabe(string Dateiname, string Formattext, DateTime? Zeitpunkt)
{
    /// <summary>Die Quelle in einer Zeile: Format, Datei und, wenn bekannt, der Zeitpunkt.</summary>
    public string Quellzeile => Zeitpunkt is { } z
        ? $"{Formattext} · {Dateiname} · {z.ToString("g", System.Globalization.CultureInfo.CurrentCulture)}"
        : $"{Formattext} · {Dateiname}";
}
