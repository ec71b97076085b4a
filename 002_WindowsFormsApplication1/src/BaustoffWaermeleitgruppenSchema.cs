namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Waermeleitgruppen des Baustoffkatalogs; hier die Synonyme, die ein Schritt als Verweis
    /// auf eine Zeile der Saat anlegt.
    /// </summary>
    public static class BaustoffWaermeleitgruppenSchema
    {
        /// <summary>
        /// Ein ausgeliefertes Synonym: Id, Materialname, der Bezeichner der Zielzeile im Stamm,
        /// die Quelle und die Sprache des Namens.
        /// </summary>
        public sealed record Synonym(int Id, string Materialname, string ZielBezeichner, string Quelle,
            string Sprache = "de");
    }
}
