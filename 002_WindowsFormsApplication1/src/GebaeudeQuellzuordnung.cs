namespace WindowsFormsApplication1
{
    /// <summary>
    /// Woran eine Quellzuordnung hängt; entspricht den Bezugsspalten von
    /// Tab_Importzuordnung.
    /// </summary>
    internal enum ImportZiel
    {
        Gebaeude,
        Zone,
        Bauteil,
        Aufbau,
        Baustoff,
    }

    /// <summary>
    /// Eine Paarung eines Elements der Datei (Quelltyp und Kennung) mit dem Satz,
    /// den der Import dafür geschrieben hat; <see cref="ZielId"/> ist null, solange
    /// das Ziel noch nicht gespeichert ist.
    /// </summary>
    internal sealed record GebaeudeQuellzuordnung(string Quelltyp, string Quellkennung, ImportZiel Ziel, int? ZielId);
}
