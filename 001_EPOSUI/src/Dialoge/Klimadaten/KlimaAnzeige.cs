using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Klimadaten;

/// <summary>
/// Anzeigehilfen des Klimadatendialogs.
/// </summary>
public static class KlimaAnzeige
{
    /// <summary>
    /// Zerlegt die Datenquelle eines Klimadatensatzes in ihre Glieder „Name: Wert“, getrennt durch
    /// Semikolon oder Zeilenumbruch. Leere Glieder fallen weg. Lässt sich ein Glied nicht als
    /// „Name: Wert“ lesen (kein Doppelpunkt oder kein Name davor), ist die Datenquelle nicht
    /// zerlegbar und die Liste leer; ebenso für einen leeren Text.
    /// </summary>
    public static IReadOnlyList<KeyValuePair<string, string>> Herkunftsglieder(string? datenquelle)
    {
        var glieder = new List<KeyValuePair<string, string>>();
        if (string.IsNullOrWhiteSpace(datenquelle)) return glieder;
        foreach (string teil in datenquelle.Split(new[] { ';', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string glied = teil.Trim();
            if (glied.Length == 0) continue;
            // Only the first colon separates name and value, so a value may carry its own colons
            // (a time or a path).
            int trenner = glied.IndexOf(':');
            if (trenner <= 0) return Array.Empty<KeyValuePair<string, string>>();
            string name = glied.Substring(0, trenner).Trim();
            if (name.Length == 0) return Array.Empty<KeyValuePair<string, string>>();
            glieder.Add(new KeyValuePair<string, string>(name, glied.Substring(trenner + 1).Trim()));
        }
        return glieder;
    }
}
