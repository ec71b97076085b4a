#nullable disable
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
