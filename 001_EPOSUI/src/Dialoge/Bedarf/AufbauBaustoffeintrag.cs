namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// One Baustoff entry offered by the structure dialog. <see cref="Name"/> is the text in the
/// structure list; <see cref="Altnamen"/> the former names.
/// </summary>
/// <param name="Quelle">Wo der Baustoff herkommt.</param>
/// <param name="Id">Kennung des Baustoffs.</param>
/// <param name="Name">Bezeichnung.</param>
/// <param name="Altnamen">Frühere Bezeichnungen, für die Suche.</param>
/// <param name="Lambda">Wärmeleitfähigkeit.</param>
public sealed record AufbauBaustoffeintrag(AufbauBaustoffquelle Quelle, int Id, string Name, string Altnamen,
    double? Lambda)
{
    /// <summary>Whether the entry matches the search text; without text every entry matches.</summary>
    /// <param name="suche">Der Suchtext; ohne Text gilt jeder Eintrag als Treffer.</param>
    public bool Trifft(string suche) => string.IsNullOrWhiteSpace(suche)
        || Name.Contains(suche.Trim(), StringComparison.CurrentCultureIgnoreCase)
        || Altnamen.Contains(suche.Trim(), StringComparison.CurrentCultureIgnoreCase);
}
