namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Betriebsferien-Zeile: Name, Beginn und Ende des Zeitraums.
/// </summary>
public sealed class BetriebsferienZeile
{
    public string Name { get; set; }
    public int? Von { get; set; }
    public int? Bis { get; set; }

    public BetriebsferienZeile Kopie() =>
        new BetriebsferienZeile { Name = Name, Von = Von, Bis = Bis };
}
