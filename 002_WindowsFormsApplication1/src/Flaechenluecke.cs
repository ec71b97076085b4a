using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Fläche, die aus den vorhandenen Orientierungsgruppen-Dreiecken
    /// nicht lückenlos zusammengesetzt werden konnte. Eingabeobjekt des
    /// Lückenfüll-Schritts.
    /// </summary>
    /// <remarks>
    /// Zwei Quellen, ein Defekt:
    /// <list type="bullet">
    /// <item><description><see cref="Flaechengruppe.Fehlend"/>: ein bereits
    /// gespeicherter Raum hat eine oder mehrere Begrenzungsflächen, die im
    /// Lauf nicht durch Flächen geschlossen wurden. Die Typologie eines
    /// erreichbaren Flächentyps ist aus dem Lauf bekannt und maßgeblich.
    /// Zwei Fälle haben hier keine vorhandene Fläche, deren Flächentyp
    /// ausgeleitet werden könnte, und werden deshalb ohne Vorschlag geführt
    /// (<see cref="Typname"/> bleibt leer):
    /// <list type="bullet">
    /// <item><description>Die Teilflächenabfolge hat an einem solchen Raum in
    /// keinem der betroffenen Geschosse eine <em>andere</em>, erreichbare
    /// Fläche gleicher
    /// <paramref name="Randbedingung"/>.</description></item>
    /// <item><description>Der Raum ist bislang noch nie als Zone ausgeleitet
    /// worden (Bestand ohne Nachbarzonen-Eintrag).</description></item>
    /// </list>
    /// </description></item>
    /// <item><description><see cref="Flaechengruppe.Hinweis"/>, Prioritätsgruppe
    /// 2: eine Fläche eines vorhandenen Typs, die nicht einmal selbst geschlossen
    /// ist.</description></item>
    /// </list>
    /// </remarks>
    internal sealed record Flaechenluecke
        (
        string Raumkennung,
        Flaechengruppe Gruppe,
        IReadOnlyList<int> Dreiecke,
        double FlaecheM2,
        double NeigungGrad,
        double? AzimutGrad,
        /// <summary>
        /// Bauteilart des gespeicherten Flächentyps,
        /// nach dem die Grundrisssumme gesucht wurde — bei
        /// <see cref="Flaechengruppe.Hinweis"/> des Typs der Fläche selbst.
        /// Null bei <see cref="Flaechengruppe.Fehlend"/>-Flächen ohne brauchbaren
        /// Typ (siehe <see cref="Typname"/>) und ohne Klassifizierung: der
        /// Vorschlag ist nicht bestimmbar.
        /// </summary>
        string? Bauteilart,
        /// <summary>
        /// Orientierung der Fläche, außen oder innen.
        /// </summary>
        string Randbedingung
        )
    {
        /// <summary>
        /// Optional and set only through an object initializer, since it is not part of the
        /// positional parameters. It is null when the creator leaves it out. Being an init
        /// property, it still takes part in the record's generated equality and ToString, so two
        /// gaps that differ only here compare as unequal.
        /// </summary>
        internal string? Quellkennung { get; init; }

        /// <summary>
        /// Defaults to an empty collection rather than null, so readers can enumerate it without a
        /// null check when the initializer omits it. The record's equality compares this list, like
        /// Dreiecke, by reference and not by content. Two gaps built with separate but identical
        /// lists are therefore unequal, which matters if gaps are deduplicated through a set or
        /// dictionary.
        /// </summary>
        internal IReadOnlyList<int> IdFlaechen { get; init; } = [];

        /// <summary>
        /// ID der Zone, deren Nachbarzone-1-Orientierung die Fläche hat:
        /// die direkte Zone bei Orientierung innen, die des direkten
        /// Nachbarn bei Orientierung außen.
        /// </summary>
        internal int? IdZone { get; init; }

        /// <summary>
        /// Nachbarzone-2-Seite der Fläche: bei Orientierung innen der
        /// Nachbar, sonst die direkte Zone.
        /// </summary>
        internal int? IdNachbarzone { get; init; }

        /// <summary>Geschoss der <see cref="IdZone"/>.
        /// Null ohne Zone, oder wenn das Geschoss im Raumstempel nicht
        /// vorkommt.</summary>
        internal string? Geschoss { get; init; }

        /// <summary>ID des Raumstempels der <see cref="IdZone"/>.</summary>
        internal int? IdRaumgrundriss { get; init; }

        /// <summary>Raumname des Raumstempels der <see cref="IdZone"/>.</summary>
        internal string? Raumname { get; init; }

        /// <summary>
        /// Der gespeicherte Raumdatensatz ist da — der Raum ist bekannt, und
        /// nur einzelne seiner Flächen lückenhaft oder offen.
        /// </summary>
        internal bool Gespeichert { get; init; }

        /// <summary>
        /// Name und Kennung der Ausgangsfläche, für die Protokollzeile der
        /// Lückenfüllung.
        /// </summary>
        internal string? Flaechenname { get; init; }

        /// <summary>
        /// Name der dem Flächentyp zugewiesenen Konstruktion.
        /// </summary>
        internal string? Typname { get; init; }

        /// <summary>U-Wert des Aufbaus der Fläche aus der Datei in W/(m²·K); null ohne Angabe.</summary>
        internal double? UWert { get; init; }

        /// <summary>g-Wert des Fenstertyps der Fläche aus der Datei; null ohne Angabe.</summary>
        internal double? GWert { get; init; }

        /// <summary>Die Prioritätsgruppe (<c>r1</c>/<c>r2</c>) der
        /// Fläche: im Lauf nicht geschlossen (r1) oder eines
        /// vorhandenen Flächentyps (r2). Hängt allein von
        /// <see cref="Gruppe"/> ab.</summary>
        internal Lueckenrang Rang => Gruppe == Flaechengruppe.Hinweis
            ? Lueckenrang.P2
            : Lueckenrang.P1;
    }
}
