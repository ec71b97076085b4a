namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Welche Grundriss-Felder im Bauteil-Vordergrund vom Grundriss abweichen.</summary>
public sealed record BauteilFlaechenmarken(
    double Flaeche, bool Neigung, bool Azimut, bool Art, bool Zone, bool Aufbau)
{
    /// <summary>Bis zu dieser relativen Abweichung (2 % der Flaeche) bleibt die Marke aus.</summary>
    public const double GRENZE = 0.02;

    /// <summary>Weicht der eingetragene Wert um mehr als die Grenze von der Flaeche ab?</summary>
    public bool Weicht(double? eingetragen) =>
        Flaeche > 0 && eingetragen is { } wert && Math.Abs(wert - Flaeche) / Flaeche > GRENZE;
}

/// <summary>Vormerkung eines unbeheizten Raumes: die Art, die Perimeterdaemmung
/// (<c>null</c>, wenn unbekannt) und ob der Randzonenfaktor Fx vorgegeben ist.</summary>
public sealed record Unbeheiztvormerkung(
    string Art, bool? Perimeterdaemmung, bool FxVorgabe);
