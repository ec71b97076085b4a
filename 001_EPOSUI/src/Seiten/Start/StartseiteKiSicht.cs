using System.Globalization;
using KiKern;

namespace EPOS.UI.Seiten.Start;

/// <summary>
/// Die Sicht der KI auf die Startseite (Maske Form_Start): die Klimaregion des Projekts und die
/// Art der Solardaten (Profil oder Ganglinie). Gelesen und gesetzt wird über die Wege der Seite;
/// fehlt ein Weg, liest der Wert leer und das Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class StartseiteKiSicht
{
    /// <summary>Der Eintrag der Solarart „Profil“.</summary>
    public const int PROFIL = 0;

    /// <summary>Der Eintrag der Solarart „Ganglinie“.</summary>
    public const int GANGLINIE = 1;

    public Func<int?>? KlimaLesen { get; init; }
    public Action<int?>? KlimaSetzen { get; init; }
    public Func<IReadOnlyList<(int Id, string Name)>>? Klimaregionen { get; init; }
    public Func<bool>? GanglinieLesen { get; init; }
    public Action<bool>? GanglinieSetzen { get; init; }

    /// <summary>Die Texte der Solararten in der Reihenfolge Profil, Ganglinie.</summary>
    public Func<IReadOnlyList<string>>? Solararten { get; init; }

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

    /// <summary>Die Solarart: <see cref="PROFIL"/> oder <see cref="GANGLINIE"/>; ohne Weg <c>null</c>.</summary>
    public int? Solarart
    {
        get => GanglinieLesen is null ? null : GanglinieLesen() ? GANGLINIE : PROFIL;
        set
        {
            // Only the two listed entries are accepted; anything else leaves the choice as it is.
            if (value is PROFIL or GANGLINIE) GanglinieSetzen?.Invoke(value == GANGLINIE);
        }
    }

    public IReadOnlyList<KiWahleintrag> SolarartWahl
    {
        get
        {
            var texte = Solararten?.Invoke() ?? Array.Empty<string>();
            var wahl = new List<KiWahleintrag>();
            for (int i = 0; i < texte.Count && i <= GANGLINIE; i++)
            {
                wahl.Add(new KiWahleintrag(i.ToString(CultureInfo.InvariantCulture), texte[i]));
            }
            return wahl;
        }
    }
}
