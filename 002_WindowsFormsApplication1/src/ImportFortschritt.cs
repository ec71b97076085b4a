namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Fortschritt eines Imports, wie er an einen <see cref="System.IProgress{T}"/> gemeldet
    /// wird: der Textschlüssel des Schritts, der erledigte Anteil (0 bis 1; null, wenn unbekannt)
    /// und die Werte, die in den Text eingesetzt werden.
    /// </summary>
    public sealed record ImportFortschritt(string Schluessel, double? Anteil, params string[] Werte);
}
