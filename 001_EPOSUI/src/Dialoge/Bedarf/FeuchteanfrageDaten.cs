/*
 * Immutable record pairing a BauteilaufbauDaten with a Katalog flag; its init-only settings keep
 * the defaults shown unless set.
 */
namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed record FeuchteanfrageDaten(
    BauteilaufbauDaten Aufbau,
    bool Katalog)
    {
        public int Verfahren { get; init; }
        public int Bauteillage { get; init; } = 0;
        public bool KonstanteFeuchte { get; init; } = false;
        public int Feuchteklasse { get; init; } = 3;

        public double FeuchteProzent { get; init; } = 50.0;

        /// <summary>
        /// Both region ids are nullable and stay null unless set.
        /// </summary>
        public int? IdKlimaregion { get; init; }

        public int? PruefKlimaregion { get; init; }
    }
}
