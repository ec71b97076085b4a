namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial class KonditionierungWeg
{
    /// <summary>Warum der Weg Handlungen nicht anbietet (etwa ohne Tabellen); null ohne Grund.</summary>
    public string? Sperrgrund { get; init; }
}
