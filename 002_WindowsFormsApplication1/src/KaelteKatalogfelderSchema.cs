namespace WindowsFormsApplication1
{
    /// <summary>Die Katalogfelder der Kältemaschinen: die wirksame Geräteart eines Satzes.</summary>
    public static class KaelteKatalogfelderSchema
    {
        /// <summary>
        /// Die wirksame Geräteart: die gesetzte (ohne Ränder); ohne sie die aus der Rückkühlart
        /// folgende (luftgekühlt KWS_LUFT, wassergekühlt, Nass- oder Trockenkühler KWS_WASSER),
        /// sonst leer.
        /// </summary>
        public static string GeraeteartWirksam(string geraeteart, string rueckkuehlart)
        {
            string art = (geraeteart ?? "").Trim();
            if (art.Length > 0) return art;
            switch ((rueckkuehlart ?? "").Trim().ToUpperInvariant())
            {
                case "LUFT": return "KWS_LUFT";
                case "WASSER":
                case "NASSKUEHLER":
                case "TROCKENKUEHLER": return "KWS_WASSER";
                default: return "";
            }
        }
    }
}
