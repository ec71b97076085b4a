/*
 * Reads and builds semicolon-separated markers for the simulation page, such as
 * "wirt=START;schritt=2;blatt=X". Lesen extracts the step and sheet, WirtLesen extracts the host
 * key, and Schreiben composes them in the order wirt, schritt, blatt.
 */
using System;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>Marke der Simulations-Bereichsseite: Schritt 1 Anlage &amp; Parameter, Schritt 2 Simulationslauf, Schritt 3 Ergebnis. Format "schritt=N;blatt=NAME", optional mit vorangestelltem Wirt-Schluessel "wirt=NAME;".</summary>
public static class SimulationMarke
{
    public const string SCHRITT_KONFIGURATION = "schritt=1";
    public const string KONFIGURATION_ANLAGE_KUEHLUNG = "schritt=1;blatt=ANLAGE_KUEHLUNG";
    public const string SCHRITT_LAUF = "schritt=2";
    public const string SCHRITT_ERGEBNIS = "schritt=3";

    public const string WIRT_START = "START";

    public static (int Schritt, string Blatt) Lesen(string? marke)
    {
        var schritt = 0;
        var blatt = "";
        // A null or blank marker gives step 0 and an empty sheet.
        if (string.IsNullOrWhiteSpace(marke)) return (schritt, blatt);
        foreach (var teil in marke.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            var i = teil.IndexOf('=');
            // Parts without '=' or with an empty key are skipped. Keys are trimmed and
            // case-insensitive, and a later repeated key overwrites an earlier one.
            if (i <= 0) continue;
            var schluessel = teil[..i].Trim();
            var wert = teil[(i + 1)..].Trim();
            if (string.Equals(schluessel, "schritt", StringComparison.OrdinalIgnoreCase))
            {
                // An unparsable step keeps the previous value, so "schritt=x;blatt=A" gives (0,
                // "A").
                if (int.TryParse(wert, out var s)) schritt = s;
            }
            else if (string.Equals(schluessel, "blatt", StringComparison.OrdinalIgnoreCase))
            {
                blatt = wert;
            }
        }
        return (schritt, blatt);
    }

    /// <summary>Der Wirt-Schluessel der Marke; "" wenn die Marke keinen fuehrt.</summary>
    public static string WirtLesen(string? marke)
    {
        if (string.IsNullOrWhiteSpace(marke)) return "";
        foreach (var teil in marke.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            var i = teil.IndexOf('=');
            // The first wirt entry wins, so "wirt=START;schritt=3" gives "START".
            if (i > 0 && string.Equals(teil[..i].Trim(), "wirt", StringComparison.OrdinalIgnoreCase))
                return teil[(i + 1)..].Trim();
        }
        return "";
    }

    public static string Schreiben(int schritt, string? blatt)
        => string.IsNullOrEmpty(blatt) ? $"schritt={schritt}" : $"schritt={schritt};blatt={blatt}";

    /// <summary>
    /// An empty host falls back to the plain form: ("", 2, null) gives "schritt=2", and ("START",
    /// 3, "X") gives "wirt=START;schritt=3;blatt=X".
    /// </summary>
    public static string Schreiben(string wirt, int schritt, string? blatt)
        => string.IsNullOrEmpty(wirt) ? Schreiben(schritt, blatt) : $"wirt={wirt};" + Schreiben(schritt, blatt);
}
