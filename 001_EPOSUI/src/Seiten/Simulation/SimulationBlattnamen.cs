/*
 * Maps a fixed sheet key such as "BHKW" or "ERGEBNIS" to its localized tab title. The match is
 * case-sensitive, and any other key, including lowercase variants, yields an empty string.
 * Producer sheets reuse the generator names instead of tab labels.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

public static class SimulationBlattnamen
{
    public static string Text(string schluessel) => schluessel switch
    {
        "UEBERSICHT" => Resource.SIMERG_TAB_UEBERSICHT,
        "BEDARF" => Resource.SIMERG_TAB_BEDARF,
        "WAERMEPUMPE" => Resource.SIM_ERZEUGERNAME_WAERMEPUMPE,
        "HEIZKESSEL" => Resource.SIM_ERZEUGERNAME_HEIZKESSEL,
        "SOLARTHERMIE" => Resource.SIM_ERZEUGERNAME_SOLARTHERMIE,
        "BHKW" => Resource.SIM_ERZEUGERNAME_BHKW,
        "KAELTEANLAGE" => Resource.SIMERG_TAB_KAELTEANLAGE,
        "PHOTOVOLTAIK" => Resource.SIM_PHOTOVOLTAIK,
        "STROMSPEICHER" => Resource.SIM_STROMSPEICHER,
        "ERGEBNIS" => Resource.SIM_ERGEBNIS,
        _ => ""
    };
}
