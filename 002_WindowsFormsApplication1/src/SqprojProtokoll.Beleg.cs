using System.Globalization;
using System.Text;

namespace WindowsFormsApplication1;

internal static partial class SqprojProtokoll
{
    /// <summary>
    /// Der Beleg einer Matrixzelle: Tabelle und Zelle, dann Profilnummer und Profil, Tagesart, Tage
    /// und Raumzahl, soweit vorhanden; ohne Beleg null.
    /// </summary>
    internal static string? Beleg(Zellbeleg? beleg)
    {
        if (beleg == null) return null;
        var k = CultureInfo.CurrentCulture;
        var sb = new StringBuilder();
        sb.Append(beleg.Tabelle).Append('!').Append(beleg.Spalte);
        if (beleg.Profilnummer is int nummer) sb.Append(", dK ").Append(nummer.ToString(k));
        if (!string.IsNullOrEmpty(beleg.Profil)) sb.Append(", ").Append(beleg.Profil);
        if (beleg.TagesartCode is int art) sb.Append(", Tagesart ").Append(art.ToString(k));
        if (beleg.Tage is int tage) sb.Append(", ").Append(tage.ToString(k)).Append(" Tage");
        if (beleg.Raumzahl is int raeume) sb.Append(", ").Append(raeume.ToString(k)).Append(" Räume");
        return sb.ToString();
    }
}
