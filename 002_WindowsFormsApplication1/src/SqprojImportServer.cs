/*
 * Plain data holders for the parts read from a project archive: storey, building, site, room and
 * zone. Each part carries string identifiers: its own Uuid, plus links such as GeschossUuid,
 * StandortUuid and GebaeudeUuid, and a zone holds its rooms as a list of strings. Almost every
 * property is init-only, so values are fixed at construction. The exceptions are the zone's usage
 * profile and group, which can be attached afterwards.
 */
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>Ein Geschoss aus einem Projektarchiv.</summary>
internal sealed record SqprojGeschoss(string Uuid, string Name, string GebaeudeUuid = null, double? LageM = null, double? HoeheM = null);

/// <summary>Der Gebaeude-Auszug aus einem Projektarchiv.</summary>
internal sealed class SqprojGebaeude
{
    internal string BaujahrText { get; init; }
    internal int? Baujahr { get; init; }
    internal string StandortUuid { get; init; }
    internal int? Gebaeudetyp { get; init; }
    internal int? Nutzungstyp { get; init; }
    internal int? Waermeschutzstandard { get; init; }
    internal int? Effizienzstandard { get; init; }
    internal double? CwirkWhM2K { get; init; }
    /// <summary>
    /// Uuid and Name start as empty strings, so they are not null unless an initialiser sets null.
    /// </summary>
    internal string Uuid { get; init; } = "";
    internal string Name { get; init; } = "";
}

/// <summary>Der Standort aus einem Projektarchiv.</summary>
internal sealed class SqprojStandort
{
    internal string Ort { get; init; }
    internal string Plz { get; init; }
    internal double? BreiteGrad { get; init; }
    internal double? LaengeGrad { get; init; }
    internal string Uuid { get; init; } = "";
}

/// <summary>Ein Raum aus einem Projektarchiv.</summary>
internal sealed class SqprojRaum
{
    internal string GeschossUuid { get; init; }
    internal string GeschossName { get; init; }
    internal string Gid { get; init; }
    internal int? Raumart { get; init; }
    internal double? FlaecheM2 { get; init; }
    internal double? VolumenM3 { get; init; }
    internal double? HoeheM { get; init; }
    internal int? Beheizung { get; init; }
    internal double? Raumtemperatur { get; init; }
    internal double? MindestluftwechselJeH { get; init; }

    /// <summary>
    /// A missing storey name shows as "?", for example "?/" followed by the room name.
    /// </summary>
    public override string ToString() => (GeschossName ?? "?") + "/" + Name;

    internal string Uuid { get; init; } = "";
    internal string Name { get; init; } = "";
}

/// <summary>Eine Zone aus einem Projektarchiv mit den zugeordneten Raeumen.</summary>
internal sealed class SqprojZone
{
    internal int? Zonentyp { get; init; }
    internal double? FlaecheM2 { get; init; }
    internal double? VolumenM3 { get; init; }
    internal double? MindestluftwechselJeH { get; init; }
    /// <summary>
    /// Settable, unlike the other properties, so the profile and group can be assigned after the
    /// zone is built.
    /// </summary>
    internal SqprojNutzungsprofil Nutzungsprofil { get; set; }
    internal SqprojProfilgruppe Gruppe { get; set; }

    /// <summary>
    /// True only when Zonentyp equals 6; a missing Zonentyp counts as 0 and gives false.
    /// </summary>
    internal bool IstSimulationszone => Zonentyp.GetValueOrDefault() == 6;

    /// <summary>
    /// For example, a zone with no Zonentyp prints as its name followed by " [?]"; the type number
    /// uses the invariant culture.
    /// </summary>
    public override string ToString()
        => Name + " [" + (Zonentyp?.ToString(CultureInfo.InvariantCulture) ?? "?") + "]";

    internal string Uuid { get; init; } = "";
    internal string Name { get; init; } = "";
    /// <summary>
    /// Get-only but mutable, so room entries are added to this list rather than replacing it.
    /// </summary>
    internal List<string> Raeume { get; } = new List<string>();
}
