namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kernstufe AK3 der Anlagenkopplung (Spalte <c>Anlagenkopplung</c> der Einstellungen).
    /// </summary>
    public static class Ak3Kernstufe
    {
        /// <summary>Der Wert der Stufe AK3.</summary>
        public const string STUFE = "AK3";

        /// <summary>Ist die Stufe AK3 gesetzt? Ränder zählen nicht, Groß- und Kleinschreibung schon.</summary>
        public static bool Wirksam(string? stufe)
            => string.Equals(stufe?.Trim(), STUFE, System.StringComparison.Ordinal);
    }
}
