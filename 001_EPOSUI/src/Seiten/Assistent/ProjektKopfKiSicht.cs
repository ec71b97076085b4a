using System.Globalization;
using KiKern;

namespace EPOS.UI.Seiten.Assistent;

/// <summary>
/// Die Sicht der KI auf die Projektkonfiguration (Maske Wizard_Projekt): Name, Klimaregion, Kunde,
/// Bearbeiter und Beschreibung, gelesen und gesetzt über die Wege der Seite. Ein fester Name
/// lässt sich nicht setzen: das Setzen wirft mit dem Grund aus <see cref="NameFestGrund"/>.
/// </summary>
public sealed class ProjektKopfKiSicht
{
    public Func<ProjektKopfDaten>? Kopf { get; init; }
    public Func<int?>? KlimaLesen { get; init; }
    public Action<int?>? KlimaSetzen { get; init; }
    public Func<IReadOnlyList<(int Id, string Name)>>? Klimaregionen { get; init; }
    public Func<string>? NameFestGrund { get; init; }

    private ProjektKopfDaten? Daten => Kopf?.Invoke();

    public string Name
    {
        get => Daten?.Name ?? "";
        set
        {
            if (Daten is not { } d) return;
            // A fixed name is not overwritten; the KI learns why.
            if (!d.NameAenderbar) throw new InvalidOperationException(NameFestGrund?.Invoke() ?? "");
            d.Name = value ?? "";
        }
    }

    /// <summary>Die Kennung der Klimaregion; <c>null</c>, solange keine gewählt ist.</summary>
    public int? Klimaregion
    {
        get => KlimaLesen?.Invoke();
        set => KlimaSetzen?.Invoke(value);
    }

    public IReadOnlyList<KiWahleintrag> KlimaregionWahl =>
        (Klimaregionen?.Invoke() ?? Array.Empty<(int, string)>())
            .Select(k => new KiWahleintrag(k.Id.ToString(CultureInfo.InvariantCulture), k.Name))
            .ToList();

    public string Kunde
    {
        get => Daten?.Kunde ?? "";
        set { if (Daten is { } d) d.Kunde = value ?? ""; }
    }

    public string Bearbeiter
    {
        get => Daten?.Bearbeiter ?? "";
        set { if (Daten is { } d) d.Bearbeiter = value ?? ""; }
    }

    public string Beschreibung
    {
        get => Daten?.Beschreibung ?? "";
        set { if (Daten is { } d) d.Beschreibung = value ?? ""; }
    }
}
