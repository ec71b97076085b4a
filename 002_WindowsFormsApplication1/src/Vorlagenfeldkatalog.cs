namespace WindowsFormsApplication1;

/// <summary>Die Texte, die Berichtsvorlagen zu gespeicherten Werten einsetzen.</summary>
internal static class Vorlagenfeldkatalog
{
    /// <summary>
    /// Der Ressourcenschlüssel zur Nachtlüftung einer Zone (<see cref="ZoneNachtlueftungSchema"/>).
    /// Wie in der Rechnung zählen nur ERHOEHT und HOCH genau geschrieben; jeder andere Wert, auch
    /// keiner, heißt keine erhöhte Nachtlüftung.
    /// </summary>
    internal static string Nachtlueftungsschluessel(string? nachtlueftung) => nachtlueftung switch
    {
        ZoneNachtlueftungSchema.ERHOEHT => "GBB_GEO_NACHTLUEFTUNG_ERHOEHT",
        ZoneNachtlueftungSchema.HOCH => "GBB_GEO_NACHTLUEFTUNG_HOCH",
        _ => "GBB_GEO_NACHTLUEFTUNG_KEINE",
    };
}
