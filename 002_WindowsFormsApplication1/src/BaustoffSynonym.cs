namespace WindowsFormsApplication1
{
    /// <summary>Arten eines Synonyms in der Tabelle Synonym — eine Zeile je Kombination.</summary>
    internal sealed record BaustoffSynonym(string Materialname, string Sprache, int IdBaustoff, string Quelle);

    /// <summary>Namenszuordnung in Baustoff_Namenzuordnung je Baustoff-ID, optional mit Zeitpunkt.</summary>
    internal sealed record BaustoffNamenzuordnung(string Materialname, int IdBaustoff, string? Zeitpunkt = null);
}
