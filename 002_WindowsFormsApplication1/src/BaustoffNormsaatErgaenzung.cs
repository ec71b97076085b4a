/*
 * Holds public constants for an ID range and a SHA-256 hex digest.
 */
using System.Security.Cryptography;

namespace WindowsFormsApplication1;

public static partial class BaustoffNormsaatErgaenzung
{
    public const int ERSTE_ID = 74;
    public const int LETZTE_ID_BEREICH = 999;
    /// <summary>
    /// 64 hex characters, the length of a SHA-256 digest.
    /// </summary>
    public const string LISTEN_SHA256 = "e7a46d3ac2e6c9b159ce4b6a35a1339281f3df84c03ac0a3f4f9561dd77c33cd";
}
