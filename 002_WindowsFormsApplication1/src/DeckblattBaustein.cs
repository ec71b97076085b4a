namespace WindowsFormsApplication1
{
    /// <summary>Die Angaben, die das Deckblatt eines Berichts und eines Nachweises trägt.</summary>
    internal static class DeckblattBaustein
    {
        /// <summary>Die Fassung des Produkts, wie die Baugruppe sie ausweist.</summary>
        internal static string ProduktFassung() => Programmfassung.Ermitteln();
    }
}
