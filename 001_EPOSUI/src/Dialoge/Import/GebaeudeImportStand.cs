/*
 * Holds the state of a building import as one immutable record: texts and file name, room and
 * field rows, messages, optional data for components, materials, build-ups, zoning, view and
 * project file, plus preset component installations. Every property is init-only, so a changed
 * state is a new copy made with a `with` expression.
 */
using EPOS.UI.Dialoge.Bedarf;

namespace EPOS.UI.Dialoge.Import
{
    /// <summary>
    /// Stellt den Stand des Gebäude-Imports nach außen bereit.
    /// </summary>
    public sealed record GebaeudeImportStand
    {
        public bool CadSollwertMoeglich { get; init; }

        public string Kopftext { get; init; } = "";
        public string Vorschlagsname { get; init; } = "";
        public string NameDerDatei { get; init; } = "";
        /// <summary>
        /// The lists here start as empty collections, so a list that is never set reads as empty,
        /// not null.
        /// </summary>
        public IReadOnlyList<GebaeudeRaumzeileDaten> Raeume { get; init; } = [];
        public IReadOnlyList<GebaeudeFeldzeileDaten> Zeilen { get; init; } = [];
        public IReadOnlyList<GebaeudeImportMeldung> Meldungen { get; init; } = [];

        public string ManuellHerkunftText { get; init; } = "";

        /// <summary>
        /// Stays null unless a file class is set.
        /// </summary>
        public int? KlasseDerDatei { get; init; }
        public string KlassenHinweis { get; init; } = "";

        public GebaeudeBauteileDaten? Bauteile { get; init; }
        public GebaeudeBaustoffeDaten? Baustoffe { get; init; }
        public IReadOnlyList<GebaeudeAufbaulistenzeileDaten> Aufbauten { get; init; } = [];
        public AufbauSchnellImportDaten? Schnellzuordnung { get; init; }
        public ArbeitsflaecheBauteileDaten? Arbeitsflaeche { get; init; }
        public GebaeudeZonierungDaten? Zonierung { get; init; }
        public GebaeudeAnsichtDaten? Ansicht { get; init; }

        public bool ProjektdateiMoeglich { get; init; }
        public GebaeudeProjektdateiDaten? Projektdatei { get; init; }
        public GebaeudeVerwendungsfrageDaten? Verwendungsfrage { get; init; }
        public IReadOnlyList<Flaechenzuordnung> Flaechenzuordnungen { get; init; } = [];
        /// <summary>
        /// Unlike the other lists, this one has no default and is nullable, so callers must handle
        /// null as well as an empty list.
        /// </summary>
        public IReadOnlyList<GebaeudeBauteilanlage>? Bauteilanlagen { get; init; }
    }

    /// <summary>
    /// Die vorbelegten Bauteilanlagen eines Gebäudes.
    /// </summary>
    public sealed record GebaeudeBauteilanlage(
        IReadOnlyList<WindowsFormsApplication1.Bauteilvorbelegung> Vorbelegungen,
        bool ZoneDerFlaeche = true);
}
