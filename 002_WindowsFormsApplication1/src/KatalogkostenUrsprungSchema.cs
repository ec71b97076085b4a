namespace WindowsFormsApplication1;

/// <summary>
/// Ob der Ursprung einer Projektkopie im Katalog lesbar ist: die Kopftabelle der Kopie trägt
/// die Spalte <c>ID_Stamm</c>, die auf den Stammsatz zeigt.
/// </summary>
public static class KatalogkostenUrsprungSchema
{
    /// <summary>Die Spalte des Ursprungs in der Projekttabelle.</summary>
    public const string SPALTE_URSPRUNG = "ID_Stamm";

    /// <summary>Wahr, wenn <paramref name="tabelle"/> steht und die Spalte des Ursprungs trägt.</summary>
    public static bool UrsprungLesbar(string tabelle) =>
        !string.IsNullOrEmpty(tabelle)
        && DataRepository.TabelleVorhanden(tabelle)
        && DataRepository.SpalteVorhanden(tabelle, SPALTE_URSPRUNG);
}
