using WindowsFormsApplication1;

namespace EPOS.UI.Dienste;

/// <summary>
/// Der Weg aus einer Maske in den Hilfe-Assistenten: der Aufruf nimmt Hilfeschlüssel, Dialogname
/// und, aus einer Meldung, deren Kennung und Frage mit und öffnet den Assistenten im
/// registrierten Navigationsziel.
/// </summary>
public static class KiAssistentWeg
{
    /// <summary>Das Ziel, unter dem die Oberfläche den Assistenten führt.</summary>
    public const string ZIEL = "KI_ASSISTENT";

    /// <summary>Ob der Assistent erreichbar ist: nur mit einer Oberfläche, die Masken öffnet.</summary>
    public static bool Moeglich => Navigationsziel.Aktuell != null;

    /// <summary>Öffnet den Assistenten zum Dialog; die Startfrage kommt aus dem Hilfekatalog.</summary>
    public static bool AusDialog(string hilfeschluessel, string dialogname)
        => Oeffnen(KiAufrufkontext.AusHilfeschluessel(hilfeschluessel, dialogname));

    /// <summary>Öffnet den Assistenten zu einer Meldung mit ihrer Kennung und der Frage dazu.</summary>
    public static bool AusMeldung(string kennung, string frage, string hilfeschluessel, string dialogname)
        => Oeffnen(KiAufrufkontext.AusHilfeschluessel(hilfeschluessel, dialogname, frage, kennung));

    private static bool Oeffnen(KiAufrufkontext aufruf)
    {
        var ziel = Navigationsziel.Aktuell;
        return ziel != null && ziel.OeffneMaske(ZIEL, aufruf);
    }
}
