using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Baut die Zeilen des Satzvergleichs: je Feld (oder Listenspalte) eine Zeile mit dem Wert jedes
/// verglichenen Satzes. Abweichend ist eine Zeile, deren Werte nicht alle gleich sind (Leerraum
/// am Rand zählt nicht).
/// </summary>
public static class Vergleichsbau
{
    /// <summary>
    /// Die Zeilen aus den Feldern der Sätze (je Satz eine Liste): die Felder in der Reihenfolge
    /// ihres ersten Auftretens, der Name aus dem ersten Satz, der das Feld führt; fehlt einem Satz
    /// ein Feld, steht sein Wert leer.
    /// </summary>
    public static IReadOnlyList<Vergleichszeile> AusFeldern(IEnumerable<IReadOnlyList<Vergleichsfeld>>? saetze)
    {
        var liste = (saetze ?? Array.Empty<IReadOnlyList<Vergleichsfeld>>())
            .Select(s => s ?? Array.Empty<Vergleichsfeld>()).ToList();
        var reihenfolge = new List<string>();
        var namen = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var satz in liste)
            foreach (var feld in satz)
            {
                if (feld == null || namen.ContainsKey(feld.Schluessel)) continue;
                namen[feld.Schluessel] = feld.Name;
                reihenfolge.Add(feld.Schluessel);
            }
        var zeilen = new List<Vergleichszeile>(reihenfolge.Count);
        foreach (var schluessel in reihenfolge)
        {
            var werte = liste
                .Select(s => s.FirstOrDefault(f => f != null && f.Schluessel == schluessel)?.Wert ?? "")
                .ToList();
            zeilen.Add(new Vergleichszeile(namen[schluessel], werte, Abweichend(werte)));
        }
        return zeilen;
    }

    /// <summary>
    /// Die Zeilen aus den Listenspalten des Profils für die Katalogzeilen: je Spalte außer dem
    /// Namen (er steht im Spaltenkopf) eine Zeile, der Name mit der Einheit in Klammern.
    /// </summary>
    public static IReadOnlyList<Vergleichszeile> AusSpalten(Katalogfilterprofil profil, IEnumerable<Katalogfilterzeile>? zeilen)
    {
        var saetze = (zeilen ?? Array.Empty<Katalogfilterzeile>()).Where(z => z != null).ToList();
        var ergebnis = new List<Vergleichszeile>();
        foreach (var spalte in profil?.Spalten ?? Array.Empty<Katalogspalte>())
        {
            if (spalte.Schluessel == "BEZEICHNER") continue;
            var name = string.IsNullOrEmpty(spalte.Einheit) ? spalte.Kopftext : spalte.Kopftext + " [" + spalte.Einheit + "]";
            var werte = saetze.Select(z => z.Text(spalte.Schluessel)).ToList();
            ergebnis.Add(new Vergleichszeile(name, werte, Abweichend(werte)));
        }
        return ergebnis;
    }

    /// <summary>Ob die Werte nicht alle gleich sind.</summary>
    private static bool Abweichend(IReadOnlyList<string> werte) =>
        werte.Select(w => (w ?? "").Trim()).Distinct(StringComparer.Ordinal).Skip(1).Any();
}
