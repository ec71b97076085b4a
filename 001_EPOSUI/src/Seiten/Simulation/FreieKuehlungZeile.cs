/*
 * Record for one free-cooling row, holding its KaelteStufe, plant id, label and VorAllenErzeugern
 * flag; equality compares all four values.
 */
namespace EPOS.UI.Seiten.Simulation
{
    public sealed record FreieKuehlungZeile(
        KaelteStufe Art,
        int IdAnlage,
        string Bezeichner,
        bool VorAllenErzeugern
    )
    {
        public KaelteStufe Art { get; init; } = Art;
        public int IdAnlage { get; init; } = IdAnlage;
        public string Bezeichner { get; init; } = Bezeichner;
        public bool VorAllenErzeugern { get; init; } = VorAllenErzeugern;
    }

}
