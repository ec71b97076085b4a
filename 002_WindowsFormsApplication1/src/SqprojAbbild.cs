using System;
using System.Collections.Generic;
using SpeicherEngine;

namespace WindowsFormsApplication1;

/// <summary>
/// Alles, was aus einem Projektarchiv gelesen ist: Räume, Zonen und Nutzungseinheiten,
/// Hüllflächen mit ihren Aufbauten, der Sonnenschutz je Raum und die Meldungen des Einlesens.
/// </summary>
internal sealed class SqprojAbbild
{
    /// <summary>Die Räume, nach Uuid ohne Rücksicht auf Groß- und Kleinschreibung.</summary>
    internal Dictionary<string, SqprojRaum> Raeume { get; } = new(StringComparer.OrdinalIgnoreCase);

    internal List<SqprojZone> Zonen { get; } = new();

    /// <summary>Die Nutzungseinheiten; sie ordnen Räume wie Zonen zu.</summary>
    internal List<SqprojZone> Einheiten { get; } = new();

    /// <summary>Die Profilgruppe des ganzen Gebäudes.</summary>
    internal SqprojProfilgruppe? Gebaeudegruppe { get; set; }

    internal List<SqprojHuellflaeche> Huellflaechen { get; } = new();

    /// <summary>Die Aufbauten nach ihrer Kennung.</summary>
    internal Dictionary<string, SqprojAufbau> Aufbauten { get; } = new(StringComparer.Ordinal);

    /// <summary>Ob die Bauteile (Hüllflächen und Aufbauten) gelesen wurden.</summary>
    internal bool BauteileGelesen { get; set; }

    /// <summary>Der Sonnenschutz je Raum-Uuid.</summary>
    internal Dictionary<string, SqprojSonnenschutz> SonnenschutzJeRaum { get; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>Das Protokoll des Einlesens.</summary>
    internal List<PruefMeldung> Meldungen { get; } = new();

    /// <summary>Der Raum mit dieser Uuid, sonst null.</summary>
    internal SqprojRaum? Raum(string uuid) =>
        uuid != null && Raeume.TryGetValue(uuid, out var raum) ? raum : null;
}

/// <summary>Ein Bauteilaufbau aus einem Projektarchiv: seine Schichten von innen nach außen.</summary>
internal sealed class SqprojAufbau
{
    internal string Kennung { get; init; } = "";
    internal string Name { get; init; } = "";
    internal List<SqprojSchicht> Schichten { get; } = new();
}
