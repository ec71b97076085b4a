using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Sicht des Assistenten auf die Photovoltaikmaske. Hier stehen die Wege der Strangzeilen
/// (<see cref="StrangKiZeile"/>): Wechselrichter und Modul eines Stranges werden über die offene
/// Strangmaske gewählt, ohne sie unmittelbar am Strang.
/// </summary>
public sealed class PhotovoltaikKiSicht
{
    /// <summary>Die Wahl der offenen Strangmaske; <c>null</c>, solange sie nicht offen ist.</summary>
    public Func<IStrangwahl?>? Strangwahl { get; init; }

    /// <summary>Der Weg einer Wahl: die offene Strangmaske, sonst der Strang selbst.</summary>
    public IStrangwahl Wahlweg => Strangwahl?.Invoke() ?? AmStrang.Weg;

    /// <summary>Wahl ohne offene Strangmaske: die Stammsätze werden am Strang eingetragen.</summary>
    private sealed class AmStrang : IStrangwahl
    {
        public static readonly AmStrang Weg = new();

        public IReadOnlyList<KiWahleintrag> GeraeteEintraege() => [];
        public IReadOnlyList<KiWahleintrag> ModulEintraege() => [];
        public int? GeraetAuswahl(StrangZeile strang) => strang.WechselrichterId;
        public int? ModulAuswahl(StrangZeile strang) => strang.ModulId;
        public void GeraetWaehlen(StrangZeile strang, int stammId) => strang.WechselrichterId = Math.Max(0, stammId);
        public void ModulWaehlen(StrangZeile strang, int stammId) => strang.ModulId = Math.Max(0, stammId);
    }
}
