namespace WindowsFormsApplication1
{
    /// <summary>
    /// Woher ein vorbelegtes Feld kam: das Feld, seine Quelle und der
    /// <see cref="Textbaustein"/>, der die Vorbelegung erklärt.
    /// </summary>
    public sealed record PufferAuslegungHerkunft(string Feld, string Quelle, Textbaustein Baustein)
    {
        /// <summary>
        /// Lets callers with only plain text record an origin; the text is wrapped with
        /// Textbaustein.Klar.
        /// </summary>
        public PufferAuslegungHerkunft(string feld, string quelle, string text)
            : this(feld, quelle, Textbaustein.Klar(text)) { }

        /// <summary>Der Klartext des Bausteins; leer, wenn kein Baustein da ist.</summary>
        public string Text => Baustein?.Klartext ?? "";
    }
}
