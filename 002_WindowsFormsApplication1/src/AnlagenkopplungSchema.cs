namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was die Anlagenkopplung beim Lesen eines Wochenprofils der Anlagen feststellt.
    /// </summary>
    public static class AnlagenkopplungSchema
    {
        /// <summary>Befund eines gelesenen Wochenprofils (<see cref="AnlagenzeitprogrammFehler"/>).</summary>
        public enum WochenprofilBefund
        {
            /// <summary>Das Profil ist lesbar; ein Fehler liegt dann an einem Wert außerhalb des Bereichs.</summary>
            Gelesen,
            /// <summary>Das Profil ist nicht lesbar.</summary>
            Unlesbar,
        }
    }
}
