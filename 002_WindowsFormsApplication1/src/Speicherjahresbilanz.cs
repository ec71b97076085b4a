namespace WindowsFormsApplication1;

/// <summary>
/// Bilanzwerte eines Stands in einer Strommatrix-Gruppe: Last, Netzbezug mit Speicher und
/// Entladung des Speichers.
/// </summary>
public sealed class Speicherjahresbilanz
{
    /// <summary>Bilanzierte Nutzung am Bilanzgerät.</summary>
    public double LastKwh;

    /// <summary>Aus dem Netz bezogener Strom mit Speicher (Satz 4155, Spaltensumme).</summary>
    public double NetzbezugMitSpeicherKwh;

    /// <summary>Aus dem Speicher entladene Energie (Satz 4158, Spaltensumme).</summary>
    public double EntladungKwh;
}
