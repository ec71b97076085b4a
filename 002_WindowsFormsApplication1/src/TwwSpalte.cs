namespace WindowsFormsApplication1
{
    /// <summary>Eine Spalte einer Tabelle mit ihrer SQL-Definition.</summary>
    public sealed record TwwSpalte(string Tabelle, string Name, string Definition);
}
