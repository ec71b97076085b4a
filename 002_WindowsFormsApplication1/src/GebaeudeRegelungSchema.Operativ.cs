namespace WindowsFormsApplication1
{
    public static partial class GebaeudeRegelungSchema
    {
        /// <summary>
        /// Ob eine Regelgröße die operative Temperatur meint: true für „OPERATIV“ (ohne Rücksicht auf
        /// Ränder und Schreibung), false für jede andere Angabe, null ohne Angabe.
        /// </summary>
        public static bool? IstOperativ(string regelgroesse)
        {
            string wert = regelgroesse?.Trim();
            if (string.IsNullOrEmpty(wert))
                return null;
            return string.Equals(wert, "OPERATIV", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
