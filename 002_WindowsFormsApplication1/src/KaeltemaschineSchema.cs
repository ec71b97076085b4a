namespace WindowsFormsApplication1
{
    /// <summary>Die Schlüsselwerte der Kältemaschinensätze (Spalte <c>Rueckkuehlart</c>).</summary>
    public static class KaeltemaschineSchema
    {
        /// <summary>Die Rückkühlart der luftgekühlten Maschine.</summary>
        public const string RUECKKUEHLART_LUFT = "LUFT";

        /// <summary>Ist die Rückkühlart luftgekühlt? Ränder und Groß-/Kleinschreibung zählen nicht.</summary>
        public static bool IstLuftgekuehlt(string? rueckkuehlart)
            => string.Equals((rueckkuehlart ?? "").Trim(), RUECKKUEHLART_LUFT, System.StringComparison.OrdinalIgnoreCase);
    }
}
