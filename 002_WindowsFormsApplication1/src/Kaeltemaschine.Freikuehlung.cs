#nullable disable
using System;

namespace WindowsFormsApplication1;

public sealed partial class Kaeltemaschine
{
    /// <summary>Die integrierte Freikühlung der Maschine; <c>null</c> ohne.</summary>
    public IntegrierteFreikuehlung IntegrierteFreikuehlung;

    /// <summary>Die Spreizung des Kaltwassers in K, mit der der Rücklauf der Freikühlung gerechnet wird.</summary>
    public double ReiheSpreizungK = 5;

    /// <summary>Die Freikühlungsfähigkeit einer Maschine in kW/K; 0 ohne integrierte Freikühlung.</summary>
    public double FkIntegriertKJeMaschine =>
        IntegrierteFreikuehlung?.KJeMaschine(NennleistungKw, Kaltwassertemperatur, ReiheSpreizungK) ?? 0;

    /// <summary>Ob die Maschine integriert frei kühlen kann: mit Freikühlung und positiver Fähigkeit.</summary>
    public bool IntegrierteFreikuehlungWirksam => FkIntegriertKJeMaschine > 0;

    /// <summary>
    /// Die Außentemperatur in °C, unter der die Freikühlung die volle Last einer Maschine deckt;
    /// NaN ohne integrierte Freikühlung.
    /// </summary>
    public double FkIntegriertGrenzeC =>
        IntegrierteFreikuehlung.GrenzeVollFrei(Kaltwassertemperatur, ReiheSpreizungK, 1.0, NennleistungKw, FkIntegriertKJeMaschine);

    /// <summary>Das eigene Rückkühlwerk der Anlage (<c>ID_Rueckkuehlwerk</c>); <c>null</c> ohne.</summary>
    public RueckkuehlwerkModel Rueckkuehlwerk;

    /// <summary>Die relative Luftfeuchte je Stunde [%] für die Befeuchtung des Rückkühlwerks; <c>null</c> ohne.</summary>
    public double[] FeuchteProzent;

    /// <summary>
    /// Die Stunde mit integrierter Freikühlung oder eigenem Rückkühlwerk: die Freikühlung deckt vor dem
    /// Verdichter, was alle Maschinen (zusammen nicht über ihrer Leistung im Kennfeldpunkt) beim Rücklauf der Stunde (<see cref="IntegrierteFreikuehlung.RuecklaufDerStunde"/>)
    /// über der Rückkühlseite hergeben, mit ihrem Hilfsstrom im Laufzeitanteil; der Verdichter deckt den Rest im
    /// Kennfeldpunkt. Mit Rückkühlwerk ist die Rückkühlseite dessen Austritt (<see cref="RueckkuehlwerkStunde.Aus"/>),
    /// das Werk führt Kälte und Verdichterstrom ab und sein Ventilator tritt an die Stelle des Hilfsstroms der Rückkühlung.
    /// Ist die Freikühlung des Werks parallel geschaltet (<see cref="RueckkuehlwerkModel.Freikuehlung_Schaltung"/> PARALLEL),
    /// kühlt sie nur, wenn sie die ganze Last deckt; in Reihe (oder ohne Angabe) deckt sie auch einen Teil vor dem Verdichter.
    /// </summary>
    private KaeltemaschinenStunde FreiUndRueckgekuehlt(double kaelteKwh, double kaltwasserC, double aussenC, double feuchteProzent = double.NaN)
    {
        int n = Math.Max(1, Anzahl);
        double last = Math.Max(0d, kaelteKwh);
        double rueck = Rueckkuehlwerk == null ? aussenC
            : RueckkuehlwerkStunde.Aus(Rueckkuehlwerk, aussenC, NennleistungKw > 0d ? Math.Min(last, NennleistungKw * n) : last, feuchteProzent).RueckkuehlC;
        // Mehr als ihre Leistung im Kennfeldpunkt gibt die Maschine nicht; die Freikühlung spart Verdichterarbeit.
        last = Math.Min(last, PunktBei(rueck, kaltwasserC).LeistungKw * n);
        double frei = 0d, freiStrom = 0d, moeglich = 0d;
        if (IntegrierteFreikuehlungWirksam && last > 0d)
        {
            double ruecklauf = IntegrierteFreikuehlung.RuecklaufDerStunde(kaltwasserC, ReiheSpreizungK, last, NennleistungKw * n, double.NaN);
            moeglich = IntegrierteFreikuehlung.LeistungMax(FkIntegriertKJeMaschine, n, ruecklauf, rueck);
            frei = Math.Min(last, moeglich);
            if (frei < last && string.Equals((Rueckkuehlwerk?.Freikuehlung_Schaltung ?? "").Trim(), "PARALLEL", StringComparison.OrdinalIgnoreCase))
                frei = 0d;
            if (frei > 0d)
                freiStrom = IntegrierteFreikuehlung.LeistungStromJeMaschineKw(Rueckkuehlwerk == null ? HilfsstromRueckkuehlungKw : 0d)
                    * n * frei / moeglich;
        }
        KaeltemaschinenStunde v = VerdichterstundeBei(last - frei, kaltwasserC, rueck);
        if (Rueckkuehlwerk == null)
            return KaeltemaschinenStunde.Integriertstunde(v, v.KaelteKwh + frei, v.VerdichterKwh, v.HilfsstromKwh + freiStrom,
                v.KapazitaetKw + moeglich, frei > 0d, frei, frei, freiStrom);
        RueckkuehlwerkStunde r = RueckkuehlwerkStunde.Aus(Rueckkuehlwerk, aussenC, v.KaelteKwh + v.VerdichterKwh + frei, feuchteProzent) with { RueckkuehlC = rueck };
        return KaeltemaschinenStunde.Reihenstunde(v, v.KaelteKwh + frei, v.VerdichterKwh, r.VentilatorKwh + freiStrom,
            v.KapazitaetKw + moeglich, frei > 0d, frei, r);
    }

    /// <summary>Die Freikühlung aus dem Datensatz: vorhanden, sobald einer ihrer Werte gesetzt ist.</summary>
    private static IntegrierteFreikuehlung FreikuehlungAus(KaeltemaschineModel m)
        => m.Freikuehlung_Leistung_kW.HasValue || m.Freikuehlung_Aussen_C.HasValue
           || m.Freikuehlung_Ruecklauf_C.HasValue || m.Freikuehlung_Hilfsstrom_kW.HasValue
            ? new IntegrierteFreikuehlung
            {
                LeistungKw = m.Freikuehlung_Leistung_kW,
                AussenC = m.Freikuehlung_Aussen_C,
                RuecklaufC = m.Freikuehlung_Ruecklauf_C,
                HilfsstromKw = m.Freikuehlung_Hilfsstrom_kW,
            }
            : null;
}
