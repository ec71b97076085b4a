namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Betriebskalender: Bezeichnung, Bundesland für die Feiertage, wie Feier- und Ferientage
/// zählen, die vier festen Ferienzeiträume (Tag im Gemeinjahr, 1 bis 365) und weitere
/// Betriebsferien.
/// </summary>
public sealed class BetriebskalenderDaten
{
    /// <summary>Zahl der festen Ferienzeiträume.</summary>
    public const int FERIENZAHL = 4;

    public int Id { get; set; }
    public string Bezeichner { get; set; } = "";
    /// <summary>Kennung des Bundeslandes; null ohne Feiertage eines Landes.</summary>
    public string? Bundesland { get; set; }
    public bool FeiertagWieSonntag { get; set; }
    public bool FerienWieSonntag { get; set; }
    /// <summary>Anteil des Betriebs an Ferientagen in Prozent.</summary>
    public double FerienfaktorProzent { get; set; }
    /// <summary>Ferienzeiträume auf die Tage innerhalb des Betriebsjahres kürzen.</summary>
    public bool FerienKuerzen { get; set; }
    /// <summary>Beginn der festen Ferienzeiträume als Tag im Gemeinjahr.</summary>
    public int?[] Von { get; set; } = new int?[FERIENZAHL];
    /// <summary>Ende der festen Ferienzeiträume als Tag im Gemeinjahr.</summary>
    public int?[] Bis { get; set; } = new int?[FERIENZAHL];
    /// <summary>Weitere Betriebsferien.</summary>
    public List<BetriebsferienZeile> Liste { get; set; } = [];

    /// <summary>Eine eigenständige Kopie samt Zeiträumen und Ferienliste.</summary>
    public BetriebskalenderDaten Kopie()
    {
        var k = (BetriebskalenderDaten)MemberwiseClone();
        k.Von = (int?[])Von.Clone();
        k.Bis = (int?[])Bis.Clone();
        k.Liste = Liste.Select(z => z.Kopie()).ToList();
        return k;
    }
}
