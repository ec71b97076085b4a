namespace WindowsFormsApplication1;

/// <summary>
/// Der Bauteilvorschlag eines Gebäudeimports: die Bauteilzeilen und die Aufbauten, an denen sie
/// hängen. Aufbauten, die der Vorschlag selbst anlegt, tragen negative Nummern, bis sie
/// gespeichert sind.
/// </summary>
internal sealed partial class GebaeudeBauteilvorschlag
{
    private readonly List<GebaeudeAufbauzeile> _aufbauten = new();

    internal List<GebaeudeBauteilzeile> Zeilen { get; } = new();

    internal IReadOnlyList<GebaeudeAufbauzeile> Aufbauten => _aufbauten;

    /// <summary>
    /// Eine Aufbaunummer, die weder ein Aufbau noch eine Zeile trägt: eins unter der kleinsten
    /// vergebenen, höchstens -1 (z. B. -3 neben -2 und 5).
    /// </summary>
    internal int FreieAufbauId() => Math.Min(0, _aufbauten.Where(a => a?.Aufbau != null).Select(a => a.Aufbau.ID)
        .Concat(Zeilen.Select(z => z?.Bauteil?.ID_Aufbau ?? 0)).DefaultIfEmpty(0).Min()) - 1;

    internal void AufbauAnfuegen(GebaeudeAufbauzeile a)
    {
        if (a != null)
            _aufbauten.Add(a);
    }

    /// <summary>Setzt <paramref name="neu"/> an die Stelle von <paramref name="alt"/>; fehlt dieser, wird angefügt.</summary>
    internal void AufbauErsetzen(GebaeudeAufbauzeile alt, GebaeudeAufbauzeile neu)
    {
        int i = _aufbauten.IndexOf(alt);
        if (i >= 0 && neu != null)
            _aufbauten[i] = neu;
        else
            AufbauAnfuegen(neu);
    }

    internal bool AufbauEntfernen(GebaeudeAufbauzeile a) => _aufbauten.Remove(a);
}
