using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Leitet aus Kennung und Steckbrief eines Bauteils ab, was Bauteile gleichen Namens teilen.</summary>
public static class Ableiten
{
    /// <summary>
    /// Die Schlüsselfamilie: der Name des Bauteils (ohne Namen seine Kennung) ohne die angehängte
    /// Nummer samt Trennzeichen, z.B. „Außenwand 3“ und „Außenwand-12“ beide „Außenwand“. Bleibt
    /// nichts übrig, ist die Familie leer.
    /// </summary>
    public static string Schluesselfamilie(string kennung, BauteilsteckbriefDaten sb)
    {
        string name = sb.Name.Trim().Length > 0 ? sb.Name.Trim() : (kennung ?? "").Trim();
        return name.TrimEnd("0123456789 -_.#/".ToCharArray());
    }
}
