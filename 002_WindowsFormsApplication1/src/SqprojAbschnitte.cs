using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>Abschnitt eines Aufbaus mit seiner Nummer und seinem Anteil.</summary>
internal sealed record SqprojAufbauabschnitt(int Nummer, double Anteil);

/// <summary>Zeile der Abschnittstabelle: Aufbau, Sortierindex und Anteil.</summary>
internal sealed record SqprojAbschnittzeile(string Aufbau, int Sort, double? Anteil);

/// <summary>Schicht mit ihrer Nummer und der Kennung ihres Abschnitts.</summary>
internal sealed record SqprojRohschicht(int Sort, SqprojSchicht Schicht, string Abschnitt);

/// <summary>
/// Gliedert die Schichten eines Aufbaus nach Abschnitten. Reine Rechenregeln ohne Eingabe oder Ausgabe.
/// </summary>
internal static class SqprojAbschnitte
{
    /// <summary>Toleranz der Anteilssumme der Abschnitte gegen 1.</summary>
    internal const double ANTEIL_TOLERANZ = 0.01;

    /// <summary>Gliedert aus Aufbau, geordneten Schichten und Abschnittstabelle.</summary>
    internal static Gliederung Gliedern(string aufbau,
        IReadOnlyList<SqprojRohschicht> schichten,
        IReadOnlyDictionary<string, SqprojAbschnittzeile> abschnitte)
    {
        // Abschnitt einer Schicht nur, wenn er zu diesem Aufbau gehört; sonst null.
        string Gueltig(SqprojRohschicht r)
        {
            // A layer's section counts only if the table has its key and the row belongs to this
            // construction, both compared ignoring case.
            return r.Abschnitt != null
                && abschnitte != null
                && abschnitte.TryGetValue(r.Abschnitt, out SqprojAbschnittzeile zeile)
                && string.Equals(zeile.Aufbau, aufbau, StringComparison.OrdinalIgnoreCase)
                ? r.Abschnitt : null;
        }

        // With no valid section anywhere, every layer keeps its order without a number and the
        // result still counts as valid.
        var folge = schichten.Select(r => (r.Schicht, Abschnitt: (int?)null)).ToList();
        if (!schichten.Any(r => Gueltig(r) != null))
        {
            return new Gliederung(true, folge, Array.Empty<SqprojAufbauabschnitt>());
        }

        // The shared failure result has an empty sequence and no sections, so callers must check
        // the valid flag before using it.
        Gliederung ungegliedert = new Gliederung(false, Array.Empty<(SqprojSchicht, int?)>(), Array.Empty<SqprojAufbauabschnitt>());

        // Abschnittssätze der Schichten, geordnet nach Sortierindex und Kennung.
        List<string> kandidaten = schichten
            .Select(r => Gueltig(r))
            .Where(k => k != null)
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .OrderBy(k => abschnitte[k].Sort, Comparer<int>.Default)
            .ThenBy(k => k, StringComparer.OrdinalIgnoreCase)
            .ToList();
        // The negated comparison also rejects a missing share and NaN, which a plain "< 0" would
        // let through.
        if (kandidaten.Any(k => !(abschnitte[k].Anteil >= 0)))
        {
            // Ein Anteil, der fehlt oder negativ ist, ist ein Eintrag, den das Programm nicht trägt.
            return ungegliedert;
        }

        double summe = kandidaten.Sum(k => abschnitte[k].Anteil.Value);
        double teiler;
        // A sum of shares within 0.01 of 1 is read as fractions; for example, 0.6 + 0.395 = 0.995
        // is accepted.
        if (Math.Abs(summe - 1d) <= ANTEIL_TOLERANZ)
        {
            teiler = 1d;
        }
        else if (Math.Abs(summe - 100d) <= 1d)
        {
            teiler = 100d;
        }
        else
        {
            // Any other sum means the table does not fit, so the construction stays unsectioned.
            return ungegliedert;
        }

        // Nummern in der Reihenfolge der Sätze; ein Satz mit Anteil 0 bleibt ungezählt.
        List<string> gezählt = kandidaten.Where(k => abschnitte[k].Anteil.Value > 0).ToList();
        Dictionary<string, int> nummer = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        foreach (string kennung in gezählt)
        {
            // Numbers run 1, 2, 3 in the sorted order of the sets that have a share above 0.
            nummer[kennung] = nummer.Count + 1;
        }

        var ergebnis = new List<(SqprojSchicht Schicht, int? Abschnitt)>();
        bool eigenschaftGeteilt = false;
        foreach (var abschnitt in schichten
            .GroupBy(r => r.Sort)
            .OrderBy(g => g.Key))
        {
            List<SqprojRohschicht> kennzeichnend = abschnitt.Where(r => Gueltig(r) != null).ToList();
            if (kennzeichnend.Count == 0)
            {
                // Schichten ohne Abschnitt bleiben ungegliedert.
                ergebnis.AddRange(abschnitt.Select(r => (r.Schicht, (int?)null)));
                continue;
            }

            // A layer number that mixes layers with and without a section cannot be assigned, so
            // the whole construction fails.
            if (kennzeichnend.Count != abschnitt.Count())
            {
                // Gleiche Nummer, teils mit, teils ohne Abschnitt: nicht zu gliedern.
                return ungegliedert;
            }

            // Layers whose set has share 0 are dropped here, because they received no number.
            var teile = kennzeichnend
                .Where(r => nummer.ContainsKey(Gueltig(r)))
                .Select(r => (Schicht: r.Schicht, Nummer: nummer[Gueltig(r)]))
                .OrderBy(t => t.Nummer)
                .ToList();
            if (teile.Count == 0)
            {
                // Keine Schicht des Teils zählt; der Teil entfällt.
                continue;
            }

            // Each layer number must have exactly one layer for every counted set; a missing or
            // repeated number fails the whole construction.
            if (teile.Count != gezählt.Count || teile.Select(t => t.Nummer).Distinct().Count() != gezählt.Count)
            {
                // Ein Satz ohne Schicht oder eine Schicht zweier Sätze: die Tabelle und der Aufbau passen nicht.
                return ungegliedert;
            }

            // When all sections carry the same layer, it is kept once without a number.
            if (gezählt.Count == 1 || teile.All(t => Gleich(t.Schicht, teile[0].Schicht)))
            {
                ergebnis.Add((teile[0].Schicht, null));
                continue;
            }

            // Eigenschaften sind geteilt, eigene Abschnitte je Schicht; der Entscheid kommt nach der Schleife.
            eigenschaftGeteilt = true;
            // Layers are added in section-number order, so the sequence stays sorted within each
            // layer number.
            ergebnis.AddRange(teile.Select(t => (t.Schicht, (int?)t.Nummer)));
        }

        if (!eigenschaftGeteilt)
        {
            // When no layer differs between sections, no section list is returned, even though a
            // table exists.
            return new Gliederung(true, ergebnis, Array.Empty<SqprojAufbauabschnitt>());
        }

        // Shares are scaled to fractions; for example, 60 percent becomes 0.6.
        return new Gliederung(true, ergebnis, gezählt.Select(kennung =>
            new SqprojAufbauabschnitt(nummer[kennung], abschnitte[kennung].Anteil.Value / teiler)).ToList());
    }

    /// <summary>
    /// Sind zwei Schichten in Name, Schicht- und Stoffangaben, Dicke, Stoffkennwerten und Belüftung gleich?
    /// </summary>
    private static bool Gleich(SqprojSchicht a, SqprojSchicht b)
    {
        // Doubles are compared exactly, so values that differ only by rounding count as different
        // layers.
        return string.Equals(a.Name, b.Name, StringComparison.Ordinal)
            && a.Schichttyp == b.Schichttyp
            && a.Stofftyp == b.Stofftyp
            && a.Stoffgruppe == b.Stoffgruppe
            && a.DickeM == b.DickeM
            && a.LambdaWmK == b.LambdaWmK
            && a.RhoKgM3 == b.RhoKgM3
            && a.CpJkgK == b.CpJkgK
            && a.Belueftet == b.Belueftet
            && a.Belueftungsart == b.Belueftungsart;
    }

    /// <summary>
    /// Gliederung eines Aufbaus in Abschnitte je Schicht. Ist der Aufbau nicht zu gliedern, ist
    /// <paramref name="Gueltig"/> falsch und <paramref name="Folge"/> und <paramref name="Abschnitte"/> sind leer.
    /// </summary>
    /// <param name="Gueltig">Die Gliederung ist gelungen.</param>
    /// <param name="Folge">Die Schichten mit ihrer Abschnittsnummer, wo sie je Abschnitt verschieden sind, sonst ohne.</param>
    /// <param name="Abschnitte">Die gezählten Sätze, nur wenn Schichten je Abschnitt verschieden sind; sonst leer.</param>
    internal sealed record Gliederung(
        bool Gueltig,
        IReadOnlyList<(SqprojSchicht Schicht, int? Abschnitt)> Folge,
        IReadOnlyList<SqprojAufbauabschnitt> Abschnitte);
}
