using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Hinweisregeln der Kopplung.
/// </summary>
public static class KopplungHinweisregeln
{
    /// <summary>Ohne Temperaturpaar fehlt je nach Wärmeziel die Temperaturquelle.</summary>
    public static bool OhneTemperaturquelle(IKopplungEingaben d, KopplungGaben kg) =>
        !d.KopplungTemperaturpaar && KopplungszielWahl.Waerme(d) switch
        {
            2 => !kg.MitHeizkreis,
            3 => !kg.Speichertemperatur,
            1 => !kg.MitHeizkreis && !kg.Speichertemperatur,
            4 => !kg.ProzessprofilMitPaar,
            _ => false
        };
}
