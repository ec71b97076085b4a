namespace EPOS.UI.Dialoge.Photovoltaik;

/// <summary>Eine verletzte Plausibilitätsregel: ihr Schlüssel und ihr Titel.</summary>
public sealed record PlausiRegel(string Schluessel, string Titel);

/// <summary>Eine Gruppe der Sammelrückfrage: eine Regel und die Namen der Sätze, die sie verletzen.</summary>
public sealed record PlausiGruppe(string Titel, IReadOnlyList<string> Namen);

/// <summary>Bündelt die Plausibilitätsverstöße mehrerer Sätze je Regel.</summary>
public static class PlausiBuendel
{
    /// <summary>
    /// Je Regel (nach Schlüssel, in der Reihenfolge ihres ersten Auftretens) eine Gruppe mit den Namen
    /// der Sätze, die sie verletzen; ein Name steht in einer Gruppe nur einmal.
    /// </summary>
    public static IReadOnlyList<PlausiGruppe> Buendeln(IEnumerable<(string Name, IReadOnlyList<PlausiRegel> Regeln)> saetze)
    {
        var reihenfolge = new List<string>();
        var titel = new Dictionary<string, string>(StringComparer.Ordinal);
        var namen = new Dictionary<string, List<string>>(StringComparer.Ordinal);
        foreach (var (name, regeln) in saetze ?? [])
            foreach (var regel in regeln ?? [])
            {
                if (regel is null) continue;
                if (!namen.TryGetValue(regel.Schluessel, out var liste))
                {
                    namen[regel.Schluessel] = liste = [];
                    titel[regel.Schluessel] = regel.Titel;
                    reihenfolge.Add(regel.Schluessel);
                }
                if (!liste.Contains(name ?? "")) liste.Add(name ?? "");
            }
        return reihenfolge.Select(s => new PlausiGruppe(titel[s], namen[s])).ToList();
    }
}
