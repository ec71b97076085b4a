namespace WindowsFormsApplication1 {
    /// <summary>
    /// Herkunft einer Zonen-Nutzungsklasse: DIN-Nummer, Raumtyp und
    /// Nutzungsklasse.
    /// <paramref name="ProfilAusRegel"/> markiert ein Profil, das aus einer Regel bezogen wurde.
    /// </summary>
    internal sealed record Zonenquelle(
        int? DinNummer,
        string Raumtyp,
        string Nutzungsklasse,
        bool ProfilAusRegel = false);
}
