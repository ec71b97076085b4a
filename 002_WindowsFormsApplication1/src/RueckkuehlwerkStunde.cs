#nullable disable
using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Eine Stunde des eigenen Rückkühlwerks einer Kältemaschine: Ventilatorstrom, Wasserverbrauch,
/// Nassbetrieb und die erreichte Rückkühltemperatur.
/// </summary>
public readonly record struct RueckkuehlwerkStunde(double VentilatorKwh, double WasserM3, bool Nass, double RueckkuehlC)
{
    /// <summary>Verdampfungswärme des Wassers je m³ [kWh] (2.500 kJ/kg).</summary>
    public const double VERDUNSTUNG_KWH_JE_M3 = 694d;

    /// <summary>
    /// Die Stunde des Werks aus seinen Katalogwerten, wenn es <paramref name="waermeKwh"/> abführt: der
    /// Lastanteil an der Nennleistung (ohne sie voll); die Rückkühltemperatur liegt um die Annäherung über
    /// der Außentemperatur, beim Weg LASTABHAENGIG nach dem Lastanteil. Der Ventilator läuft mit dem
    /// Lastanteil, bei Drehzahlregelung (nicht unter der kleinsten Drehzahl) mit dessen dritter Potenz.
    /// Nass laufen Kühltürme, befeuchtete Bauarten ab ihrer Befeuchtungstemperatur; ihr Wasser ist die
    /// verdunstete Menge mal Verdunstungsfaktor, mit der Eindickung samt Abschlämmung.
    /// </summary>
    public static RueckkuehlwerkStunde Aus(RueckkuehlwerkModel werk, double aussenC, double waermeKwh)
    {
        double waerme = Math.Max(0d, waermeKwh);
        double nenn = werk.Nennleistung_kW ?? 0d;
        double anteil = !(waerme > 0d) ? 0d : nenn > 0d ? Math.Min(1d, waerme / nenn) : 1d;
        bool lastabhaengig = string.Equals((werk.Annaeherung_Weg ?? "").Trim(), "LASTABHAENGIG", StringComparison.OrdinalIgnoreCase);
        double rueckkuehl = aussenC + (werk.Annaeherung_Nenn_K ?? 0d) * (lastabhaengig ? anteil : 1d);
        double drehzahl = Math.Max(anteil, werk.Ventilator_Drehzahl_Min ?? 0d);
        double ventilator = !(anteil > 0d) ? 0d
            : string.Equals((werk.Ventilator_Regelung ?? "").Trim(), "DREHZAHL", StringComparison.OrdinalIgnoreCase)
                ? (werk.Ventilator_Nenn_kW ?? 0d) * drehzahl * drehzahl * drehzahl
                : (werk.Ventilator_Nenn_kW ?? 0d) * anteil;
        string bauart = (werk.Bauart ?? "").Trim().ToUpperInvariant();
        bool nass = anteil > 0d && (bauart.StartsWith("KUEHLTURM", StringComparison.Ordinal)
            || (bauart == "HYBRID" || bauart == "ADIABAT") && werk.Befeuchtung_Ab_C is double ab && aussenC >= ab);
        double eindickung = werk.Eindickung ?? 0d;
        double wasser = !nass ? 0d : waerme / VERDUNSTUNG_KWH_JE_M3 * (werk.Verdunstung_Faktor ?? 1d)
            * (eindickung > 1d ? eindickung / (eindickung - 1d) : 1d);
        return new RueckkuehlwerkStunde(ventilator, wasser, nass, rueckkuehl);
    }
}
