namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wasserpreis-Trägerkarte: der Wasserpreis steht an einem Energieträger des Katalogs
    /// (<c>energy_carrier</c>) mit dem Preismodell <c>WATER</c>.
    /// </summary>
    public static class WasserpreisTraegerkarteSchema
    {
        public const string TAB_TRAEGER = "energy_carrier";
        public const string PREISMODELL = "WATER";

        /// <summary>
        /// Id des Wasserträgers im Katalog (bei mehreren die kleinste); <c>null</c>, wenn der
        /// Katalog keinen führt.
        /// </summary>
        public static long? TraegerId()
        {
            if (!DataRepository.TabelleVorhanden(TAB_TRAEGER)) return null;
            object id = DataRepository.ExecuteScalar(
                "SELECT MIN(\"id\") FROM \"energy_carrier\" WHERE UPPER(TRIM(\"pricing_model\")) = ?",
                new DbParam("@m", PREISMODELL));
            return id == null || id is System.DBNull ? null : System.Convert.ToInt64(id, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
