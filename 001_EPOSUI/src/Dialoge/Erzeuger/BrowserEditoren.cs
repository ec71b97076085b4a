using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Ein Feld der Katalogzeile: Schlüssel, Bezeichnung, Wert und die Optionen der Auswahl.</summary>
public sealed class BrowserFeldwert
{
    /// <summary>Der Feldname (Bezeichnung) mit abgestreiftem End-Trenner.</summary>
    public string Feldname => (Bezeichnung ?? "").TrimEnd(' ', ':');

    /// <summary>Die Anzeige des Wertes: zu gewählten Werten die Bezeichnung der Auswahl, sonst der Datenwert.</summary>
    public string Anzeigetext
    {
        // The first option whose value matches Wert, ignoring case, supplies the text. With no
        // match the raw value is shown, and a null Wert counts as empty.
        get
        {
            foreach (var (wert, anzeige) in Optionen)
                if (string.Equals(wert, Wert ?? "", StringComparison.OrdinalIgnoreCase)) return anzeige;
            return Wert ?? "";
        }
    }

    /// <summary>Der Wert als Schalter.</summary>
    public bool Schalterwert
    {
        // Only exactly "1" reads as on, so "true", " 1" or an empty value read as off. The setter
        // writes only "1" or "0".
        get => Wert == "1";
        set => Wert = value ? "1" : "0";
    }

    public required string Schluessel { get; init; }
    /// <summary>
    /// Feldname strips trailing spaces and colons from this, so "Leistung: " becomes "Leistung".
    /// </summary>
    public required string Bezeichnung { get; init; }
    public required BrowserFeldArt Art { get; init; }
    public string Einheit { get; init; } = "";
    public string Wert { get; set; } = "";
    public string Hinweis { get; init; } = "";
    public IReadOnlyList<(string Wert, string Anzeige)> Optionen { get; init; } = Array.Empty<(string Wert, string Anzeige)>();
    public bool Editierbar { get; init; }
}

/// <summary>Das Ergebnis des Katalogbrowsers: bestätigt mit dem Bezeichner der Zeile, oder abgebrochen.</summary>
public sealed record BrowserErgebnis(bool Bestaetigt, string Bezeichner);

/// <summary>Die Nutzerwege des Katalogbrowsers.</summary>
public sealed class KatalogBrowserWege
{
    /// <summary>Die Zeilen des Katalogs.</summary>
    public Func<IReadOnlyList<Katalogfilterzeile>> Katalogzeilen { get; init; }
    /// <summary>Alle Felder einer Zeile.</summary>
    public Func<string, IReadOnlyList<BrowserFeldwert>> Detail { get; init; }
    /// <summary>Ob eine Zeile existiert.</summary>
    public Func<string, bool>? Existiert { get; init; }
    /// <summary>Die Zeile löschen.</summary>
    public Func<string, KatalogSpeicherErgebnis>? Loeschen { get; init; }
    /// <summary>Die Felder der Zeile speichern.</summary>
    public Func<string, IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis>? Speichern { get; init; }
    /// <summary>Die Zeile kopieren.</summary>
    public Func<int, string, KatalogSpeicherErgebnis>? Duplizieren { get; init; }
    public Schlossweg? Schloss { get; init; }
    /// <summary>Die Gaben des Fensteraufrufs.</summary>
    public Func<IReadOnlyDictionary<string, object?>>? ImportGaben { get; init; }
}
