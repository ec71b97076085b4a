namespace WindowsFormsApplication1
{
    /// <summary>Die Katalogfelder der Kältemaschinen: die wirksame Geräteart eines Satzes.</summary>
    public static class KaelteKatalogfelderSchema
    {
        /// <summary>
        /// Die Gerätearten der Kältemaschinen (Spalte Geraeteart) in Blattfolge: der Platz in dieser
        /// Liste ist der Wahlplatz der Maske (Texte KM_GERAETEART_&lt;Art&gt;).
        /// </summary>
        public static readonly System.Collections.Generic.IReadOnlyList<string> GERAETEARTEN = new[]
        {
            "KWS_LUFT", "KWS_WASSER", "KWS_FREIKUEHLUNG", "SPLIT", "MULTISPLIT", "VRF", "ABSORPTION",
        };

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
