using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Sicht des Assistenten auf die Photovoltaikmaske. Hier stehen die Wege der Strangzeilen
/// (<see cref="StrangKiZeile"/>): Wechselrichter und Modul eines Stranges werden über die offene
/// Strangmaske gewählt, ohne sie unmittelbar am Strang.
/// </summary>
public sealed class PhotovoltaikKiSicht
{
    /// <summary>Die gewählte Projektzeile; <c>null</c> ohne Wahl.</summary>
    public Func<ErzeugerZeile?>? Zeilenquelle { get; init; }

    /// <summary>Die Zahl der Projektzeilen.</summary>
    public Func<int>? Zeilenzahl { get; init; }

    /// <summary>Die Zeile einer Einzelwahl; wählt bei genau einer Zeile diese.</summary>
    public Func<ErzeugerZeile?>? Einzelwahl { get; init; }

    /// <summary>Übernimmt eine Zeile in die Anlage; <c>null</c>, wenn die Maske keine Übernahme kennt.</summary>
    public Action<ErzeugerZeile>? Uebernommen { get; init; }

    /// <summary>Die Einträge der Modellwahl (vereinfacht, erweitert).</summary>
    public Func<IReadOnlyList<KiWahleintrag>>? ModellEintraege { get; init; }

    /// <summary>Die Tafel „Alle Daten“ des gewählten Satzes.</summary>
    public AlleDatenTafel? AlleDaten { get; init; }

    /// <summary>Die Auslegungstemperaturen (kalt, heiß) der Stränge [°C].</summary>
    public Func<double?>? KaltLesen { get; init; }
    public Func<double?>? HeissLesen { get; init; }
    public Action<double?>? KaltSetzen { get; init; }
    public Action<double?>? HeissSetzen { get; init; }

    public double? TKalt { get => KaltLesen?.Invoke(); set => KaltSetzen?.Invoke(value); }
    public double? THeiss { get => HeissLesen?.Invoke(); set => HeissSetzen?.Invoke(value); }

    /// <summary>Warum ein Feld gerade nicht gesetzt werden kann; <c>null</c>, wenn es offen ist
    /// (die Zeile ist gewählt, siehe <see cref="ErzeugerSperre"/>).</summary>
    public string? Sperrgrund(string feld) =>
        ErzeugerSperre.Grund(feld, Zeilenquelle?.Invoke() is not null, Zeilenzahl ?? (() => 0), Einzelwahl is not null, AlleDaten);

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
