/*
 * Immutable records form a three-level tree: Art groups hold Aufbau groups, which hold component
 * rows, and each level stores its own Anzahl and FlaecheM2 rather than summing its children.
 */
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed record ArbeitsflaecheArtgruppe(
        string Art,
        string ArtText,
        IReadOnlyList<ArbeitsflaecheAufbaugruppe> Aufbauten,
        int Anzahl,
        double FlaecheM2);

    public sealed record ArbeitsflaecheAufbaugruppe(
        int? IdAufbau,
        string Name,
        string HerkunftSchluessel,
        int Anzahl,
        double FlaecheM2,
        double? UAufbau,
        double? UDatei,
        Aufbaustufe Stufe,
        IReadOnlyList<ArbeitsflaecheBauteilzeile> Bauteile)
    {
        /// <summary>
        /// Derived from IdAufbau, so a group whose id is null counts as having no Aufbau.
        /// </summary>
        public bool OhneAufbau => IdAufbau is null;
        public bool Bearbeitet { get; init; }
        public int Automatisch { get; init; }
    }

    public sealed record ArbeitsflaecheBauteilzeile(
        string Kennung,
        string Seite,
        string Name,
        double FlaecheM2,
        double? UAufbau,
        double? UDatei,
        Aufbaustufe Stufe,
        IReadOnlyList<string> Marken)
    {
        /// <summary>
        /// Init-only, so it can be set only in an object initializer or a with expression.
        /// </summary>
        public bool Automatisch { get; init; }
    }
}
