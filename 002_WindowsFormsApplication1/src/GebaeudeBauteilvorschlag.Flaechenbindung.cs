namespace WindowsFormsApplication1;

/// <summary>
/// Die Bindung einer Bauteilfläche der Datei (über die Kennung ihres Bauteils) an den Bauteilsatz,
/// den der Import für die Zeile geschrieben hat.
/// </summary>
internal sealed record Flaechenbindung(string Bauteilkennung, int IdBauteil);

internal sealed partial class GebaeudeBauteilvorschlag
{
    /// <summary>
    /// Die Zonen des Vorschlags mit ihren Bauteilen; das n-te Bauteil einer Zone gehört zur n-ten
    /// Zeile mit dieser Zone (<see cref="GebaeudeBauteilzeile.Zone"/> ist der Index hier).
    /// </summary>
    internal List<ZoneModel> Zonen { get; } = new();

    /// <summary>
    /// Die Raumquellen der Datei mit der Zone des Vorschlags, der sie angehören (ZielId = ID der
    /// Vorschlagszone; ohne Ziel gehört der Raum zur ersten Zone).
    /// </summary>
    internal List<GebaeudeQuellzuordnung> Raeume { get; } = new();

    /// <summary>Die beim Einlesen gesetzten Wärmebrückenzuschläge; null, wenn keine gesetzt wurden.</summary>
    internal Waermebrueckenzuschlag.Ergebnis Waermebruecken { get; set; }

    /// <summary>Die Aufbauten des Vorschlags nach ihrer ID; bei doppelter ID gilt der erste.</summary>
    internal IReadOnlyDictionary<int, BauteilaufbauModel> AufbautenJeId
    {
        get
        {
            var jeId = new Dictionary<int, BauteilaufbauModel>();
            foreach (var a in _aufbauten)
                if (a?.Aufbau != null)
                    jeId.TryAdd(a.Aufbau.ID, a.Aufbau);
            return jeId;
        }
    }

    /// <summary>
    /// Je Zeile mit Kennung die Bindung an das geschriebene Bauteil derselben Stelle (Zone und
    /// Reihenfolge in der Zone) aus <paramref name="geschrieben"/>; Zeilen ohne geschriebenes
    /// Gegenstück bleiben ungebunden.
    /// </summary>
    internal List<Flaechenbindung> Flaechenbindungen(GebaeudeZonenCtrl.Vorschlagsergebnis geschrieben)
    {
        var liste = new List<Flaechenbindung>();
        var zonen = geschrieben?.Zonen ?? (geschrieben?.Zone != null ? [geschrieben.Zone] : []);
        var zaehler = new int[zonen.Count];
        foreach (var z in Zeilen)
        {
            if (z == null || z.Zone < 0 || z.Zone >= zonen.Count)
                continue;
            // Der Zähler läuft für jede Zeile der Zone, auch ohne Kennung, damit Zeile und Bauteil
            // an derselben Stelle bleiben.
            var i = zaehler[z.Zone]++;
            var bauteile = zonen[z.Zone].Bauteile;
            if (!string.IsNullOrEmpty(z.Kennung) && bauteile != null && i < bauteile.Count)
                liste.Add(new Flaechenbindung(z.Kennung, bauteile[i].ID));
        }
        return liste;
    }
}
