using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>Eine Spalte des Versionsvergleichs: der Name der Version und ihr Stand.</summary>
/// <param name="Name">Der Name der Version.</param>
/// <param name="Stand">Der Stand (etwa der Simulation); leer ohne.</param>
public sealed record VersionsSpalte(string Name, string Stand);

/// <summary>Ein Eintrag einer Zelle des Komponentenvergleichs, etwa „2 × Wärmepumpe (12 kW)“.</summary>
public sealed class GewerkVergleichEintrag
{
    public int Anzahl { get; init; }
    public string Bezeichner { get; init; } = "";

    /// <summary>Die Kennwerte in Kurzform; leer ohne.</summary>
    public string Kennwerte { get; init; } = "";

    /// <summary>Der Kurztext (Tooltip) des Eintrags.</summary>
    public string Kurztext { get; init; } = "";
}

/// <summary>Eine Zelle des Komponentenvergleichs: die Komponenten eines Gewerks in einer Version.</summary>
public sealed class GewerkVergleichZelle
{
    /// <summary>Die Komponenten; leer, wenn das Gewerk in der Version fehlt.</summary>
    public IReadOnlyList<GewerkVergleichEintrag> Eintraege { get; init; } = Array.Empty<GewerkVergleichEintrag>();

    /// <summary>Ob die Zelle von der Stammversion abweicht.</summary>
    public bool WeichtAb { get; init; }
}

/// <summary>Eine Zeile des Komponentenvergleichs: ein Gewerk über alle Versionen.</summary>
public sealed class GewerkVergleichZeile
{
    /// <summary>Der Name des Gewerks; je Stand eindeutig.</summary>
    public string Gewerk { get; init; } = "";

    /// <summary>Ob irgendeine Version in diesem Gewerk abweicht.</summary>
    public bool WeichtAb { get; init; }

    /// <summary>Die Zellen in der Reihenfolge der Versionsspalten.</summary>
    public IReadOnlyList<GewerkVergleichZelle> Zellen { get; init; } = Array.Empty<GewerkVergleichZelle>();
}

/// <summary>Eine Zeile des Merkmalsvergleichs: ein Merkmal eines Gewerks über alle Versionen.</summary>
public sealed class VergleichZeile
{
    public string Gewerk { get; init; } = "";
    public string Merkmal { get; init; } = "";

    /// <summary>Die Werte je Version.</summary>
    public IReadOnlyList<string> Zellen { get; init; } = Array.Empty<string>();

    /// <summary>Die Kurztexte (Tooltips) je Version.</summary>
    public IReadOnlyList<string> Kurztexte { get; init; } = Array.Empty<string>();

    /// <summary>Ob die Zeile eine Übernahme anbietet.</summary>
    public bool MitAktion { get; init; }

    /// <summary>Warum die Übernahme gesperrt ist; leer, wenn sie möglich ist.</summary>
    public string Sperrgrund { get; init; } = "";

    /// <summary>Der Kurztext des Übernahme-Knopfes.</summary>
    public string AktionKurztext { get; init; } = "";
}

/// <summary>
/// Der Stand der Projektübersicht: Stammprojekte und Versionen, die gewählten Vergleiche und die
/// Vergleichstabellen der Komponenten.
/// </summary>
public sealed class UebersichtStand
{
    /// <summary>Die Stammprojekte zur Wahl.</summary>
    public IReadOnlyList<(int Id, string Name)> Staemme { get; init; } = Array.Empty<(int, string)>();

    /// <summary>Das gewählte Stammprojekt; <c>null</c> ohne.</summary>
    public int? StammId { get; init; }

    /// <summary>Ob die Liste nur Stammprojekte zeigt.</summary>
    public bool NurStaemme { get; init; }

    /// <summary>Die Versionen (Stamm und Varianten) des gewählten Projekts.</summary>
    public IReadOnlyList<VarianteZeile> Zeilen { get; init; } = Array.Empty<VarianteZeile>();

    /// <summary>Die markierte Version; 0 ohne.</summary>
    public int MarkierteId { get; init; }

    /// <summary>Die zum Vergleich gewählten Versionen.</summary>
    public IReadOnlyList<int> GewaehlteVarianten { get; init; } = Array.Empty<int>();

    /// <summary>Ob die Versionen simuliert werden können.</summary>
    public bool SimulierenMoeglich { get; init; }

    /// <summary>Ob sich eine Variante anlegen lässt (es gibt ein Stammprojekt).</summary>
    public bool AnlegenMoeglich { get; init; }

    /// <summary>Der Titel der Komponententabelle.</summary>
    public string KomponentenTitel { get; init; } = "";

    /// <summary>Die Spalten des Komponentenvergleichs.</summary>
    public IReadOnlyList<VersionsSpalte> Versionsspalten { get; init; } = Array.Empty<VersionsSpalte>();

    /// <summary>Der Komponentenvergleich je Gewerk.</summary>
    public IReadOnlyList<GewerkVergleichZeile> Gewerke { get; init; } = Array.Empty<GewerkVergleichZeile>();

    /// <summary>Die Spaltenköpfe des Merkmalsvergleichs.</summary>
    public IReadOnlyList<string> Spalten { get; init; } = Array.Empty<string>();

    /// <summary>Der Merkmalsvergleich.</summary>
    public IReadOnlyList<VergleichZeile> Vergleich { get; init; } = Array.Empty<VergleichZeile>();

    /// <summary>Die Statuszeile nach dem Laden; leer ohne.</summary>
    public string? Statuszeile { get; init; }
}
