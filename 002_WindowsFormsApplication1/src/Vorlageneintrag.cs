namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Berichtsvorlage der gespeicherten Vorlagenliste: Kennung, Name, ob ihre Datei vorliegt
    /// und ob sie eine Standardvorlage ist (die auch ohne eigene Datei gilt).
    /// </summary>
    public sealed record Vorlageneintrag(string Id, string Name, bool Vorhanden, bool IstStandard);
}
