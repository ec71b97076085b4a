namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Zuordnung der Nutzungsdauer an die Investitionspositionen der Kostenvorlagen
    /// (<c>Tab_KostenVorlagePosition.NutzungsdauerID</c> auf <c>Tab_Nutzungsdauer</c>).
    /// </summary>
    public static class NutzungsdauerSchema
    {
        /// <summary>
        /// Trägt an jeder Position einer Investitionsvorlage (Kategorie 1), die noch keine
        /// Nutzungsdauer hat, die Nutzungsdauerzeile gleicher Bezeichnung ein (bei mehreren die
        /// kleinste ID). Positionen ohne gleichnamige Zeile bleiben leer; ein zweiter Lauf trägt
        /// nichts mehr nach.
        /// </summary>
        /// <returns>Die Zahl der nachgetragenen Positionen.</returns>
        public static int ZuordnungSchreiben()
        {
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_KostenVorlagePosition\" SET \"NutzungsdauerID\" = "
                + "(SELECT MIN(n.\"ID\") FROM \"Tab_Nutzungsdauer\" n WHERE n.\"Bezeichnung\" = \"Tab_KostenVorlagePosition\".\"Bezeichnung\") "
                + "WHERE \"NutzungsdauerID\" IS NULL "
                + "AND \"VorlageID\" IN (SELECT \"ID\" FROM \"Tab_KostenVorlage\" WHERE \"KategorieID\" = ?) "
                + "AND EXISTS (SELECT 1 FROM \"Tab_Nutzungsdauer\" n WHERE n.\"Bezeichnung\" = \"Tab_KostenVorlagePosition\".\"Bezeichnung\")",
                new DbParam("@k", 1));
        }
    }
}
