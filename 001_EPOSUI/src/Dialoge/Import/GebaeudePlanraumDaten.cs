namespace EPOS.UI.Dialoge.Import;

/// <summary>Ein Raum im Zonenplan des Gebäudeimports.</summary>
/// <param name="Kennung">Die Kennung des Raumes.</param>
/// <param name="Name">Der Name des Raumes.</param>
public sealed record GebaeudePlanraumDaten(string Kennung, string Name)
{
    /// <summary>Das Geschoss des Raumes.</summary>
    public string Geschoss { get; init; } = "";

    /// <summary>Ob der Raum beheizt ist.</summary>
    public bool Beheizt { get; init; }

    /// <summary>Ob die Gebäudedatei den Raum als beheizt führt.</summary>
    public bool BeheiztLautDatei { get; init; }

    /// <summary>Die Fläche des Raumes in m².</summary>
    public double Flaeche { get; init; }

    /// <summary>Wie der Raum platziert wurde; <c>null</c>, solange er nicht platziert ist.</summary>
    public string? Platzierung { get; init; }

    /// <summary>Der Grund der Platzierung; <c>null</c> ohne Grund.</summary>
    public string? Platzierungsgrund { get; init; }
}
