using System.Globalization;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Die Brauchwasser-Kachel der Simulationskonfiguration: entweder ein Sperrgrund, oder leer (die
/// Anlage hat weder Profile noch ein Zapfprofil), oder die Kurzangaben als Chips.
/// </summary>
public sealed class BrauchwasserKarte
{
    private BrauchwasserKarte(string grund, bool leer, IReadOnlyList<string> chips)
    {
        Grund = grund ?? "";
        Leer = leer;
        Chips = chips;
    }

    /// <summary>Warum die Kachel gesperrt ist; leer, wenn sie es nicht ist.</summary>
    public string Grund { get; }

    /// <summary>Die Anlage hat kein Brauchwasser.</summary>
    public bool Leer { get; }

    /// <summary>Die Kurzangaben: Weg, Profile, Zirkulation.</summary>
    public IReadOnlyList<string> Chips { get; }

    /// <summary>Die gesperrte Kachel mit ihrem Grund.</summary>
    public static BrauchwasserKarte OhneGaben(string grund) =>
        new(grund, false, Array.Empty<string>());

    /// <summary>
    /// Die Kachel aus dem gelesenen Stand: der Weg (Zapfprofil mit Namen oder Monatsprofil), bei
    /// einem Profil dessen Name und Jahresbedarf, bei mehreren Anzahl und Summe, und die Zirkulation,
    /// sofern ihre Leistung über null liegt. Ohne Stand gesperrt.
    /// </summary>
    public static BrauchwasserKarte Aus(BrauchwasserstandDaten? stand)
    {
        if (stand is null)
            return OhneGaben(R.GBW_BLATT_SPERRE_OHNE_GABEN);
        var kultur = CultureInfo.CurrentCulture;
        bool zapfprofil = stand.Steckbrief?.Zapfprofil == true;
        if (stand.Profile.Count == 0 && !zapfprofil)
            return new BrauchwasserKarte("", true, Array.Empty<string>());

        var chips = new List<string>
        {
            zapfprofil ? string.Format(kultur, R.SIMKONF_BW_CHIP_ZAPFPROFIL, stand.Steckbrief!.Name)
                       : R.SIMKONF_BW_CHIP_MONATSPROFIL
        };
        if (stand.Profile.Count == 1)
            chips.Add(string.Format(kultur, R.SIMKONF_BW_CHIP_PROFIL, stand.Profile[0].Name,
                stand.Profile[0].JahresMwh.ToString("#,##0.0", kultur)));
        else if (stand.Profile.Count > 1)
            chips.Add(string.Format(kultur, R.SIMKONF_BW_CHIP_SUMME, stand.Profile.Count,
                stand.Profile.Sum(p => p.JahresMwh).ToString("#,##0.0", kultur)));
        if (stand.Konfig?.ZirkulationLeistungKw is { } kw && kw > 0)
            chips.Add(string.Format(kultur, zapfprofil ? R.SIMKONF_BW_CHIP_ZIRK_ZAPF : R.SIMKONF_BW_CHIP_ZIRK,
                kw.ToString("0.##", kultur), (stand.Konfig.ZirkulationLaufzeitHd ?? 24.0).ToString("0.#", kultur)));
        return new BrauchwasserKarte("", false, chips.AsReadOnly());
    }
}
