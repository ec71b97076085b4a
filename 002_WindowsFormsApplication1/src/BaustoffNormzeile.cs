namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Normzeile der Baustoffsaat (DIN 4108-4, DIN EN ISO 10456): die Saat-Id, der
    /// Normschluessel der Tabellenzeile, Bezeichner, Katalog-Gruppe und -Klasse, lambda, rho, c,
    /// die mu-Spanne, ob der Stoff dampfdicht ist, und die Fundstelle.
    /// </summary>
    public sealed record BaustoffNormzeile(int Id, string Normschluessel, string Bezeichner, string GruppeCode,
        string Klasse, double Lambda, double Rho, double? Cp, double? MueMin, double? MueMax, bool Dampfdicht,
        string Quelle)
    {
        /// <summary>Die Stoffgruppe als Freitext (Spalte Gruppe), aus der Katalog-Gruppe.</summary>
        public string Gruppe => Bauteilkatalog.StoffgruppeAusGruppe(GruppeCode);
    }
}
