/*
 * Carries values fixed at construction; HatSpanne is true only when both VonH and BisH have
 * values, regardless of the other properties.
 */
namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed class AufheizzeitManuellDaten
    {
        public bool SchalterAn { get; init; }
        public int? BemessenH { get; init; }
        public int? VonH { get; init; }
        public int? BisH { get; init; }
        public double? Tau2H { get; init; }
        public bool Unerreichbar { get; init; }
        public bool HatSpanne => VonH.HasValue && BisH.HasValue;
    }
}
