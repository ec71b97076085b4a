namespace WindowsFormsApplication1;

using System;
using System.Collections.Generic;

/// <summary>
/// Die geführten Parameter des Trinkwarmwassers in einer Katalogversion: je Schlüssel
/// (<see cref="TwwParameterkatalog"/>) der Zahlenwert und, wo bekannt, seine Herkunft.
/// </summary>
internal sealed class Parametersatz
{
    /// <summary>Ein gelesener Parameter: der Wert und seine Herkunft (ohne Fundstelle <c>null</c>).</summary>
    internal sealed record Angabe(double Wert, Provenienz? Herkunft);

    private readonly Dictionary<string, double> _werte;
    private readonly Dictionary<string, Provenienz> _herkunft;

    internal Parametersatz(string? katalogversion, IDictionary<string, double>? werte,
        IDictionary<string, Provenienz>? herkunft = null)
    {
        Katalogversion = katalogversion ?? "";
        _werte = new Dictionary<string, double>(werte ?? new Dictionary<string, double>(), StringComparer.Ordinal);
        _herkunft = new Dictionary<string, Provenienz>(herkunft ?? new Dictionary<string, Provenienz>(), StringComparer.Ordinal);
    }

    /// <summary>
    /// Der Satz der Katalogversion, in der projektiert wird (<see cref="ZapfprofilCtrl.AktuelleKatalogversion"/>):
    /// je Zeile von <c>Tab_TwwParameter_STAMM</c> dieser Version mit Wert (Schritt 439) der Bezeichner als Schlüssel.
    /// Ohne Version oder Werte ein leerer Satz.
    /// </summary>
    internal static Parametersatz Aktuell()
    {
        using DbVorgang v = DataRepository.Vorgang();
        string? version = ZapfprofilCtrl.AktuelleKatalogversion(v);
        var werte = new Dictionary<string, double>(StringComparer.Ordinal);
        if (version != null && DataRepository.SpalteVorhanden(ZapfprofilCtrl.TAB_PARAMETER, "Wert"))
            foreach (System.Data.DataRow r in v.Lese("SELECT \"Bezeichner\", \"Wert\" FROM \"" + ZapfprofilCtrl.TAB_PARAMETER
                + "\" WHERE trim(\"Katalogversion\") = ? AND \"Wert\" IS NOT NULL AND \"Bezeichner\" IS NOT NULL ORDER BY \"ID\"",
                new DbParam("?", version)).Rows)
                werte[Convert.ToString(r["Bezeichner"], System.Globalization.CultureInfo.InvariantCulture)!.Trim()] =
                    Convert.ToDouble(r["Wert"], System.Globalization.CultureInfo.InvariantCulture);
        return new Parametersatz(version, werte);
    }

    /// <summary>Die Katalogversion, aus der die Werte stammen.</summary>
    internal string Katalogversion { get; }

    /// <summary>Alle Werte nach Schlüssel.</summary>
    internal IReadOnlyDictionary<string, double> Werte => _werte;

    /// <summary>Ob der Satz den Schlüssel führt.</summary>
    internal bool Enthaelt(string schluessel) => schluessel != null && _werte.ContainsKey(schluessel);

    /// <summary>Der Wert zum Schlüssel; fehlt er, ist der Satz unvollständig (Ausnahme).</summary>
    internal double Wert(string schluessel) => Lies(schluessel).Wert;

    /// <summary>Wert und Herkunft zum Schlüssel; fehlt er, ist der Satz unvollständig (Ausnahme).</summary>
    internal Angabe Lies(string schluessel)
    {
        if (schluessel == null || !_werte.TryGetValue(schluessel, out var wert))
            throw new KeyNotFoundException("Der Parametersatz " + Katalogversion + " führt den Parameter '" + schluessel + "' nicht.");
        _herkunft.TryGetValue(schluessel, out var herkunft);
        return new Angabe(wert, herkunft);
    }
}
