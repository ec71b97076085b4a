namespace WindowsFormsApplication1
{
    /// <summary>
    /// Auf welchem Weg die Wärmekapazität einer Gruppe ermittelt wurde
    /// (<see cref="Gruppenkapazitaeten"/>). Kein Aufrufer unterscheidet bisher einen Weg.
    /// </summary>
    internal enum Gruppenweg
    {
    }
}
