namespace WindowsFormsApplication1;

/// <summary>
/// Ein Hinweis der Auslegung: ein wahlweiser Parameter fehlt, und was daraus folgt.
/// </summary>
/// <param name="Satz">Was fehlt (<c>PARAMETER_SCHLUESSEL_FEHLT</c> mit dem Schlüssel).</param>
/// <param name="Folge">Was deshalb unterbleibt (<c>FOLGE_…</c>).</param>
internal sealed record Auslegungshinweis(ZapfSatz Satz, ZapfSatz Folge);

/// <summary>
/// Lesen der Parameter einer Auslegung nach Zapfprofil aus dem <see cref="Parametersatz"/>:
/// Pflichtgruppen prüfen und wahlweise Parameter mit Hinweis auf ihr Fehlen lesen.
/// </summary>
internal static class ZapfAuslegungParameter
{
    /// <summary>Führt der Satz alle genannten Schlüssel? Ohne Satz nein; ohne Schlüssel ja.</summary>
    internal static bool AlleEnthalten(Parametersatz ps, IEnumerable<string> schluessel)
    {
        if (ps == null)
            return false;
        foreach (string s in schluessel ?? Array.Empty<string>())
            if (!ps.Enthaelt(s))
                return false;
        return true;
    }

    /// <summary>
    /// Der Wert eines wahlweisen Parameters; fehlt er (oder der Satz), ist das Ergebnis null und
    /// die Hinweisliste erhält einen Hinweis mit der Folge.
    /// </summary>
    internal static double? Wahlweise(Parametersatz ps, string schluessel, ZapfSatz folge,
        ICollection<Auslegungshinweis> hinweise)
    {
        if (ps != null && ps.Enthaelt(schluessel))
            return ps.Wert(schluessel);
        hinweise?.Add(new Auslegungshinweis(ZapfSatz.Neu("PARAMETER_SCHLUESSEL_FEHLT", schluessel), folge));
        return null;
    }
}
