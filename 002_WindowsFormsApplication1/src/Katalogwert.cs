namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Zellwert einer <see cref="Katalogfilterzeile"/>: der angezeigte Text und, bei
    /// Zahlspalten, die Zahl, nach der gefiltert und sortiert wird.
    /// </summary>
    /// <param name="Text">Der angezeigte Text.</param>
    /// <param name="Zahl">Die Zahl; <c>null</c> bei Textwerten und fehlenden Zahlen.</param>
    public sealed record Katalogwert(string Text, double? Zahl)
    {
        /// <summary>Der Wert einer Zahlspalte, deren Zahl fehlt.</summary>
        public static Katalogwert Leer { get; } = new Katalogwert("–", null);
    }
}
