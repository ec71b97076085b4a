using System.Security.Cryptography;
using System.Text;

namespace WindowsFormsApplication1;

/// <summary>
/// Quellkennungen aus Gebäudedateien (Räume, Bauteile, Flächen): gespeichert werden sie
/// höchstens <see cref="LAENGE_MAX"/> Zeichen lang (wie die Spalte „Quellkennung“ der Kataloge).
/// </summary>
internal static class Quellkennung
{
    /// <summary>Größte gespeicherte Länge einer Quellkennung.</summary>
    internal const int LAENGE_MAX = 64;

    /// <summary>
    /// Die gekürzte Kennung: getrimmt; ist sie länger als <see cref="LAENGE_MAX"/>, bleibt ihr
    /// Anfang stehen und ein Prüfwert (8 Hexziffern aus SHA-256 der ganzen Kennung) wird mit „~“
    /// angehängt, damit lange Kennungen gleichen Anfangs unterscheidbar bleiben. Aus
    /// <c>null</c> wird "".
    /// </summary>
    internal static string Kuerzen(string? kennung)
    {
        string k = (kennung ?? "").Trim();
        if (k.Length <= LAENGE_MAX) return k;
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(k));
        string pruef = Convert.ToHexString(hash, 0, 4).ToLowerInvariant();
        return k[..(LAENGE_MAX - pruef.Length - 1)] + "~" + pruef;
    }
}
