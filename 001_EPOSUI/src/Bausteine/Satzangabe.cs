namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Ein angezeigtes Schlüssel-Wert-Paar an einem räumlichen Objekt.
    /// </summary>
    /// <param name="Beschriftung">Anzeigename des Feldes</param>
    /// <param name="Wert">fertig formatierter Wert</param>
    public sealed record Satzangabe(string Beschriftung, string Wert);
}
