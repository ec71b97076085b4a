#nullable disable
using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Eine Stunde des eigenen Rückkühlwerks einer Kältemaschine: Ventilatorstrom, Wasserverbrauch,
/// Nassbetrieb, die erreichte Rückkühltemperatur und ob die Wärme über der Nennleistung lag (Überlast).
/// </summary>
public readonly record struct RueckkuehlwerkStunde(double VentilatorKwh, double WasserM3, bool Nass, double RueckkuehlC, bool Ueberlast = false)
{
    /// <summary>Verdampfungswärme des Wassers je m³ [kWh] (2.500 kJ/kg).</summary>
    public const double VERDUNSTUNG_KWH_JE_M3 = 694d;

    /// <summary>
    /// Die Stunde des Werks aus seinen Katalogwerten, wenn es <paramref name="waermeKwh"/> abführt: der
    /// Lastanteil an der Nennleistung (ohne sie voll; mehr Wärme als die Nennleistung ist Überlast); die Rückkühltemperatur liegt um die Annäherung über
    /// der Außentemperatur, beim Weg LASTABHAENGIG nach dem Lastanteil. Der Ventilator läuft mit dem
    /// Lastanteil, bei Drehzahlregelung (nicht unter der kleinsten Drehzahl) mit dessen dritter Potenz, bei
    /// Stufenregelung mit der nächsten vollen Stufe (drei Stufen: ein, zwei oder drei Drittel).
    /// Nass laufen Kühltürme, befeuchtete Bauarten ab ihrer Befeuchtungstemperatur; ihr Wasser ist die
    /// verdunstete Menge mal Verdunstungsfaktor, mit der Eindickung samt Abschlämmung, dazu die Drift als Anteil
    /// der verdunsteten Menge. Nass mit Befeuchtungswirkungsgrad η und der relativen Feuchte der Stunde
    /// (<paramref name="feuchteProzent"/>) kühlt die Befeuchtung die Luft vor dem Werk um η · (Außen − Feuchtkugel)
    /// (<see cref="Feuchtkugel"/>); die Annäherung gilt dann über dieser Luft.
    /// </summary>
    public static RueckkuehlwerkStunde Aus(RueckkuehlwerkModel werk, double aussenC, double waermeKwh, double feuchteProzent = double.NaN)
    {
        double waerme = Math.Max(0d, waermeKwh);
        double nenn = werk.Nennleistung_kW ?? 0d;
        double anteil = !(waerme > 0d) ? 0d : nenn > 0d ? Math.Min(1d, waerme / nenn) : 1d;
        string bauart = (werk.Bauart ?? "").Trim().ToUpperInvariant();
        bool nass = anteil > 0d && (bauart.StartsWith("KUEHLTURM", StringComparison.Ordinal)
            || (bauart == "HYBRID" || bauart == "ADIABAT") && werk.Befeuchtung_Ab_C is double ab && aussenC >= ab);
        double luft = nass && werk.Befeuchtung_Wirkungsgrad is double eta && double.IsFinite(feuchteProzent)
            ? aussenC - eta * (aussenC - Feuchtkugel(aussenC, feuchteProzent)) : aussenC;
        bool lastabhaengig = string.Equals((werk.Annaeherung_Weg ?? "").Trim(), "LASTABHAENGIG", StringComparison.OrdinalIgnoreCase);
        double rueckkuehl = luft + (werk.Annaeherung_Nenn_K ?? 0d) * (lastabhaengig ? anteil : 1d);
        double drehzahl = Math.Max(anteil, werk.Ventilator_Drehzahl_Min ?? 0d);
        string regelung = (werk.Ventilator_Regelung ?? "").Trim().ToUpperInvariant();
        double ventilator = !(anteil > 0d) ? 0d
            : regelung == "DREHZAHL" ? (werk.Ventilator_Nenn_kW ?? 0d) * drehzahl * drehzahl * drehzahl
            : regelung == "STUFEN" && werk.Ventilator_Stufen is int stufen && stufen > 0
                ? (werk.Ventilator_Nenn_kW ?? 0d) * Math.Ceiling(anteil * stufen - 1e-9) / stufen
                : (werk.Ventilator_Nenn_kW ?? 0d) * anteil;
        double eindickung = werk.Eindickung ?? 0d;
        double verdunstet = waerme / VERDUNSTUNG_KWH_JE_M3 * (werk.Verdunstung_Faktor ?? 1d);
        double wasser = !nass ? 0d : verdunstet * (eindickung > 1d ? eindickung / (eindickung - 1d) : 1d) + verdunstet * (werk.Drift_Anteil ?? 0d);
        return new RueckkuehlwerkStunde(ventilator, wasser, nass, rueckkuehl, nenn > 0d && waerme > nenn + 1e-9);
    }

    /// <summary>Die Feuchtkugeltemperatur [°C] aus Lufttemperatur und relativer Feuchte [%] (Näherung nach Stull 2011).</summary>
    public static double Feuchtkugel(double c, double feuchteProzent)
    {
        double f = Math.Clamp(feuchteProzent, 0d, 100d);
        return c * Math.Atan(0.151977 * Math.Sqrt(f + 8.313659)) + Math.Atan(c + f) - Math.Atan(f - 1.676331)
            + 0.00391838 * Math.Pow(f, 1.5) * Math.Atan(0.023101 * f) - 4.686035;
    }
}
