namespace WindowsFormsApplication1;

/// Die Zonierungsregeln des Gebäudeimports, die Räume nach ihrem Namensschema zu Zonen sammeln:
///     der Regelschlüssel ist die Kennung der Regel, gefolgt von ":" und dem Trennzeichen des
///     Namensstammes (etwa "namensschema:_"); ohne Trennzeichen gilt das erste Wahlzeichen.
public static class GebaeudeNamensschema
{
    /// Der Anfang jeder Kennung einer Namensschema-Regel.
    public const string PRAEFIX = "namensschema";

    /// Die wählbaren Trennzeichen, in der Reihenfolge von <see cref="Namensschema.TRENNZEICHEN"/>.
    public static readonly IReadOnlyList<char> Wahlzeichen = Namensschema.TRENNZEICHEN.ToCharArray();

    /// Ob der Regelschlüssel eine Namensschema-Regel ist.
    public static bool Ist(string regel)
        => regel != null && regel.StartsWith(PRAEFIX, StringComparison.Ordinal);

    /// Die Kennung einer Regel, ohne das angehängte Trennzeichen.
    public static string Kennung(string regel)
    {
        regel ??= "";
        int stelle = regel.LastIndexOf(':');
        return stelle >= 0 && stelle == regel.Length - 2 ? regel[..stelle] : regel;
    }

    /// Das Trennzeichen einer Regel; fehlt es oder ist es nicht wählbar, das erste Wahlzeichen.
    public static char Zeichen(string regel)
    {
        regel ??= "";
        int stelle = regel.LastIndexOf(':');
        if (stelle >= 0 && stelle == regel.Length - 2 && Wahlzeichen.Contains(regel[^1]))
            return regel[^1];
        return Wahlzeichen[0];
    }

    /// Der Regelschlüssel aus Kennung und Trennzeichen.
    public static string Regel(string kennung, char zeichen) => Kennung(kennung) + ":" + zeichen;

    /// Der angezeigte Text eines Trennzeichens; das Leerzeichen hat einen eigenen Text.
    public static string Zeichentext(char zeichen)
        => zeichen == ' ' ? MyResource.Resource.GIMP_NAMENSSCHEMA_LEER : zeichen.ToString();
}
