namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Zone, die im Luftaustausch als Partner gewählt werden kann: ihre Nummer und ihre Bezeichnung.
/// </summary>
public sealed record NachbarzoneWahl(int Id, string Bezeichner);
