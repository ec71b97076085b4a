namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Zeile der Gebäudeliste des Gebäudedialogs: ein Gebäude des Projekts (<see cref="IdZ"/>)
/// mit seinen Stammwerten und dem Katalogsatz, aus dem es stammt. Der Dialog ändert Wohnfläche,
/// Einheit, Jahresnutzungsgrad, dezentrales Warmwasser, Rechenweg und Katalogbezug in der Zeile
/// selbst und stellt sie beim Verwerfen zurück.
/// </summary>
public sealed class GebaeudeProjektZeile
{
    /// <summary>Die Id des Gebäudes im Projekt.</summary>
    public int IdZ { get; set; }

    /// <summary>Die Id des Katalogsatzes, aus dem das Gebäude stammt; <c>null</c> ohne Katalogbezug.</summary>
    public int? IdKatalog { get; set; }

    /// <summary>Der Schlüssel der Herkunft (Katalog oder Import); <c>null</c>, wenn keine bekannt ist.</summary>
    public string? Herkunftsschluessel { get; set; }

    /// <summary>Das Gebäude ist als Kopie im Projekt gespeichert (nicht nur vorgemerkt).</summary>
    public bool HatProjektkopie { get; set; }

    public string Name { get; set; } = "";

    /// <summary>Die Gebäudeart.</summary>
    public string Art { get; set; } = "";

    public string Beschreibung { get; set; } = "";

    public string Baualtersklasse { get; set; } = "";

    /// <summary>Die Bezugsfläche in der <see cref="Einheit"/>.</summary>
    public double Wohnflaeche { get; set; }

    /// <summary>Die gespeicherte Flächenangabe (siehe <see cref="Flaechenangabe.Anzeige"/>).</summary>
    public string Einheit { get; set; } = "";

    public double Jahresnutzungsgrad { get; set; }

    public bool DezentralWarmwasser { get; set; }

    public string Rechenweg { get; set; } = "";

    /// <summary>Der Gesamtleitwert in W/K; <c>null</c>, solange er nicht berechnet ist.</summary>
    public double? HgesWK { get; set; }

    /// <summary>Das Gebäude wird gekühlt.</summary>
    public bool KuehlungAktiv { get; set; }

    public int Zonenzahl { get; set; }

    public int Bauteilzahl { get; set; }
}
