namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Ferienzeitraum in Kalendertagen des Gemeinjahres (1 bis 365), Beginn und Ende
    /// eingeschlossen; ein Ende vor dem Beginn reicht über den Jahreswechsel.
    /// </summary>
    public sealed record Ferienzeitraum(int Beginn, int Ende);
}
