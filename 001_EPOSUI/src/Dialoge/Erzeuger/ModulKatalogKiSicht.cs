using System.Globalization;
using System.Text;
using EPOS.UI.Standards;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Sicht des Assistenten auf einen Satz des Modulkatalogs. Die Pfade der Masken nennen die
/// Felder in Binnenmajuskeln (<c>ModulKatalogKiSicht.UMppMax</c>); der Indexer bildet daraus den
/// Feldschlüssel des Profils (<c>U_MPP_MAX</c>) und liest oder setzt den Wert nach der Feldart.
/// </summary>
public sealed class ModulKatalogKiSicht
{
    /// <summary>Das Feld zum Schlüssel; <c>null</c>, wenn der Satz es nicht hat.</summary>
    public Func<string, ModulFeldwert?> Feldsuche { get; init; } = null!;

    /// <summary>Meldet, dass ein Feld gesetzt wurde.</summary>
    public Action? Gesetzt { get; init; }

    /// <summary>
    /// Der Wert des Feldes: Zahl und Ganzzahl als Zahl (leer: <c>null</c>, nicht lesbar: der
    /// Text), eine Auswahl mit ihrem Anzeigetext, sonst der Text. Gesperrte und fehlende Felder
    /// nehmen nichts an.
    /// </summary>
    public object? this[string name]
    {
        get
        {
            var feld = Feldsuche?.Invoke(Schluessel(name));
            if (feld == null) return null;
            var wert = feld.Wert ?? "";
            switch (feld.Art)
            {
                case BrowserFeldArt.Zahl:
                    return Zahlen.ZahlParsen(wert, out double zahl) ? zahl : wert.Length == 0 ? null : wert;
                case BrowserFeldArt.Ganzzahl:
                    return Zahlen.GanzzahlParsen(wert, out int ganz) ? ganz : wert.Length == 0 ? null : wert;
                case BrowserFeldArt.Auswahl:
                    foreach (var (schluessel, ding) in feld.Optionen)
                        if (string.Equals(schluessel, wert, StringComparison.Ordinal)) return ding;
                    return wert;
                default:
                    return wert;
            }
        }
        set
        {
            var feld = Feldsuche?.Invoke(Schluessel(name));
            if (feld == null || feld.Gesperrt) return;
            var text = (Convert.ToString(value, CultureInfo.CurrentCulture) ?? "").Trim();
            if (feld.Art == BrowserFeldArt.Auswahl)
            {
                // Schlüsselwort oder Anzeigetext der Option; ohne Treffer bleibt der Text
                foreach (var (schluessel, ding) in feld.Optionen)
                    if (string.Equals(schluessel, text, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(ding, text, StringComparison.OrdinalIgnoreCase))
                    { text = schluessel; break; }
            }
            feld.Wert = text;
            Gesetzt?.Invoke();
        }
    }

    /// <summary>
    /// Der Feldschlüssel zum Namen: vor jedem Großbuchstaben außer dem ersten ein Unterstrich,
    /// alles groß („UMppMax“ → „U_MPP_MAX“, „Eta05“ → „ETA05“).
    /// </summary>
    public static string Schluessel(string? name)
    {
        var s = new StringBuilder();
        foreach (var c in (name ?? "").Trim())
        {
            if (char.IsUpper(c) && s.Length > 0) s.Append('_');
            s.Append(char.ToUpperInvariant(c));
        }
        return s.ToString();
    }
}
