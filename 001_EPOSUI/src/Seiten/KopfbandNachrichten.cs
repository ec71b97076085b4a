namespace EPOS.UI.Seiten;

/// <summary>
/// Die Namen der Werte, die das Hauptfenster an die Seiten unter seinem Kopfband weiterreicht.
/// </summary>
public static class KopfbandNachrichten
{
    /// <summary>
    /// Steht auf <c>true</c>, wenn das Kopfband des Hauptfensters die Hilfe-Pille trägt; die Seite
    /// zeigt dann keine eigene.
    /// </summary>
    public const string HilfePilleImKopfband = "HilfePilleImKopfband";
}
