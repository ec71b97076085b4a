using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Bilanz der Einzonenhülle: der Transmissionsleitwert, je Hüllzeile mit dem Temperaturfaktor
/// ihrer Randbedingung gewichtet (<see cref="TemperaturfaktorVorgaben"/>). Außenwand, Fenster, Dach
/// und die Wärmebrücken grenzen an Außenluft (F_e = 1,0), die Grundfläche an Erdreich bzw. einen
/// unteren Abschluss (F_x = 0,8, Tabelle 6 Fußnote a), die sonstigen Flächen an unbeheizte Räume
/// (F_u = 0,5, Tabelle 5 Zeile 3).
/// </summary>
public static class Gebaeudehuellbilanz
{
    /// <summary>Der Temperaturfaktor, mit dem eine Hüllzeile in die gewichtete Transmission eingeht.</summary>
    public static TemperaturfaktorVorgaben.Eintrag Gewicht(Huellbauteil bauteil) => bauteil switch
    {
        Huellbauteil.Grundflaeche => TemperaturfaktorVorgaben.T6_FUSSNOTE_A_UNTERER_ABSCHLUSS,
        Huellbauteil.Sonstiges => TemperaturfaktorVorgaben.T5_Z3_UNBEHEIZT,
        _ => TemperaturfaktorVorgaben.T5_Z1_AUSSENLUFT,
    };

    /// <summary>
    /// Der gewichtete Transmissionsleitwert in W/K: die Summe der Leitwerte der Zeilen (Kennwert mal
    /// Größe, fehlende Angaben zählen null), je mal ihrem <see cref="Gewicht"/>; ohne Zeilen 0.
    /// </summary>
    public static double TransmissionGewichtetWK(IEnumerable<Huellzeile> zeilen)
    {
        double summe = 0;
        foreach (Huellzeile z in zeilen ?? Array.Empty<Huellzeile>())
            if (z != null) summe += z.LeitwertWK * Gewicht(z.Bauteil).Wert;
        return summe;
    }
}
