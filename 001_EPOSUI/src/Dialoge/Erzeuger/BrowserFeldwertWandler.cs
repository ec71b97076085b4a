using System.Globalization;
using EPOS.UI.Standards;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Bridge zwischen der Browser-Feldsicht und dem Ablesen/Rückschreiben der Werte.
/// Zahlenfelder werden beim Lesen als Zahl ausgelegt, sonst bleibt der Text erhalten;
/// beim Setzen werden Werte in der aktuellen Kultur als Text abgelegt.
/// </summary>
public static class BrowserFeldwertWandler
{
    /// <summary>Aktueller Wert des Feldes, nach Feldart ausgelegt.</summary>
    public static object? Lesen(BrowserFeldwert feld) => feld.Art switch
    {
        BrowserFeldArt.Schalter => feld.Schalterwert,
        BrowserFeldArt.Zahl => Zahlen.ZahlParsen(feld.Wert, out double zahl)
            ? zahl : feld.Wert.Length == 0 ? null : (object)feld.Wert,
        BrowserFeldArt.Ganzzahl => Zahlen.GanzzahlParsen(feld.Wert, out int ganz)
            ? ganz : feld.Wert.Length == 0 ? null : (object)feld.Wert,
        _ => feld.Wert,
    };

    public static void Setzen(BrowserFeldwert feld, object? wert)
    {
        switch (feld.Art)
        {
            case BrowserFeldArt.Schalter:
                // Only a boxed true switches the field on; null, false, the text "true" or any
                // other value switch it off.
                feld.Schalterwert = wert is bool an && an;
                break;
            case BrowserFeldArt.Zahl:
            case BrowserFeldArt.Ganzzahl:
                // Null clears the field; other values are written as current-culture text, so 1.5
                // becomes "1,5" under German culture. A double is written with 15 significant
                // digits, so a sum like 0.3 + 0.6 reads "0,9" as typed, not "0,8999999999999999".
                feld.Wert = wert is null
                    ? ""
                    : wert is double d ? d.ToString("G15", CultureInfo.CurrentCulture)
                    : Convert.ToString(wert, CultureInfo.CurrentCulture) ?? "";
                break;
            // Choice fields without options fall through to the default branch and keep the text
            // unchanged.
            case BrowserFeldArt.Auswahl when feld.Optionen.Count > 0:
                string gesucht = (Convert.ToString(wert, CultureInfo.CurrentCulture) ?? "").Trim();
                string? gefunden = null;
                // The first option whose stored value or display text matches, ignoring case,
                // supplies its stored value; with no match the trimmed text is kept.
                foreach (var (textwert, anzeige) in feld.Optionen)
                    if (string.Equals(textwert, gesucht, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(anzeige, gesucht, StringComparison.OrdinalIgnoreCase))
                    { gefunden = textwert; break; }
                feld.Wert = gefunden ?? gesucht;
                break;
            default:
                feld.Wert = Convert.ToString(wert, CultureInfo.CurrentCulture) ?? "";
                break;
        }
    }
}
