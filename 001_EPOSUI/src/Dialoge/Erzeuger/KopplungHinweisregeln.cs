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

    /// <summary>Die Kopplung ist eingeschaltet, aber Wärme- oder Kälteziel fehlt.</summary>
    public static bool ZieleUnvollstaendig(IKopplungEingaben d) =>
        d.KopplungAktiv && (KopplungszielWahl.Waerme(d) is null || KopplungszielWahl.Kaelte(d) is null);

    /// <summary>Die Kopplung ist aus, trägt aber noch ein Wärme- oder Kälteziel.</summary>
    public static bool AusMitZielen(IKopplungEingaben d) =>
        !d.KopplungAktiv && (KopplungszielWahl.Waerme(d) is not null || KopplungszielWahl.Kaelte(d) is not null);
}
