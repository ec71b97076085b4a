using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Nenninhaltsliste der Speicherauslegung: positive Werte in Litern, streng
/// aufsteigend.
/// </summary>
internal sealed class Nenninhaltsliste
{
    private readonly double[] _werteL;

    /// <summary>
    /// Only Aus builds instances, so every list is non-empty, positive and strictly ascending.
    /// </summary>
    private Nenninhaltsliste(double[] werteL) => _werteL = werteL;

    /// <summary>
    /// Read-only view over the array, so callers cannot reorder the values that Naechster depends
    /// on.
    /// </summary>
    internal IReadOnlyList<double> WerteL => Array.AsReadOnly(_werteL);

    internal static Nenninhaltsliste Aus(IEnumerable<double> werteL)
    {
        List<double> liste = new List<double>();
        // A null sequence is treated like an empty one and ends in the "empty" error below.
        if (werteL != null)
            liste.AddRange(werteL);
        if (liste.Count == 0)
            throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                ZapfSatz.Neu("AUSLEGUNG_NENNINHALTE_LEER"));
        for (int i = 0; i < liste.Count; i++)
        {
            Auslegungspruefung.Positiv(liste[i], ZapfSatz.Neu("BEGRIFF_NENNINHALT"));
            // Duplicates also fail, since each value must be strictly greater than the one before;
            // NaN fails here too.
            if (i > 0 && !(liste[i] > liste[i - 1]))
                throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                    ZapfSatz.Neu("AUSLEGUNG_NENNINHALTE_NICHT_AUFSTEIGEND"));
        }
        return new Nenninhaltsliste(liste.ToArray());
    }

    /// <summary>
    /// Liest die vom Nutzer hinterlegten Größen als Satz
    /// Speicherauslegung.Nenninhalt.Liste.1 bis …Liste.n; ohne
    /// hinterlegte Schlüssel entscheidet der Aufrufer über den Standard.
    /// </summary>
    internal static Nenninhaltsliste? AusParametern(Parametersatz ps)
    {
        if (ps == null)
            return null;
        // Sorted by number so the list follows the key index, not dictionary order: "Liste.10"
        // comes after "Liste.2".
        SortedDictionary<int, double> nachNummer = new SortedDictionary<int, double>();
        foreach (string schluessel in ps.Werte.Keys)
        {
            if (!schluessel.StartsWith("Speicherauslegung.Nenninhalt.Liste.", StringComparison.Ordinal))
                continue;
            // NumberStyles.None rejects signs, spaces and separators; a zero index is rejected as
            // well.
            if (!int.TryParse(schluessel.Substring("Speicherauslegung.Nenninhalt.Liste.".Length),
                    NumberStyles.None, CultureInfo.InvariantCulture, out int nummer) || nummer < 1)
                throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                    ZapfSatz.Neu("AUSLEGUNG_NENNINHALT_SCHLUESSEL", schluessel));
            // Values are checked for order only once all keys are collected, in Aus.
            nachNummer[nummer] = ps.Wert(schluessel);
        }
        // Without any list key the result is null so the caller can choose its default.
        return nachNummer.Count == 0 ? null : Aus(nachNummer.Values);
    }

    /// <summary>
    /// Die Größen der Einstellungen (<c>ZapfNenninhalte</c> des Dialogs EINSTELLUNGEN, durch Semikolon oder
    /// Leerraum getrennt); ohne Eintrag null.
    /// </summary>
    internal static Nenninhaltsliste? AusEinstellungen()
    {
        string text = Dienste.Einstellungen.Lies("ZapfNenninhalte", "") ?? "";
        List<double> werte = new List<double>();
        foreach (string teil in text.Split(new[] { ';', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            werte.Add(EPOS.UI.Standards.Zahlen.ZahlParsen(teil, out double l) ? l : double.NaN);
        return werte.Count == 0 ? null : Aus(werte);
    }

    /// <summary>
    /// Kleinster Listenwert mit Vns >= V; liegt V über allen Listenwerten, das
    /// nächste Vielfache des Rasters.
    /// </summary>
    internal double Naechster(double volumenL, double rasterL, out bool ueberEnde)
    {
        ueberEnde = false;
        foreach (double wert in _werteL)
        {
            // The list ascends, so the first value not below the volume is the smallest fitting
            // one.
            if (wert >= volumenL)
                return wert;
        }
        // The grid is checked only when the volume exceeds the list, so an invalid grid goes
        // unnoticed otherwise.
        ueberEnde = true;
        Auslegungspruefung.Positiv(rasterL, ZapfSatz.Neu("BEGRIFF_NENNINHALT_RASTER"));
        // Example: 2300 l with a 500 l grid gives ceil(4.6)·500 = 2500 l.
        return Math.Ceiling(volumenL / rasterL) * rasterL;
    }

    /// <summary>Größter Nenninhalt der Liste.</summary>
    internal double GroessterL => _werteL[^1];

    /// <summary>
    /// Rundet auf den nächsten Listenwert. Übersteigt das Volumen den größten
    /// Listenwert, wird auf das Vielfache des wahlweise hinterlegten Rasters
    /// gerundet; ohne Raster ist das Ergebnis <c>null</c>.
    /// </summary>
    internal double? Runden(double volumenL, Parametersatz ps, ICollection<Auslegungshinweis> hinweise, out bool ueberEnde)
    {
        // Reaching the largest value exactly still counts as within the list.
        ueberEnde = volumenL > GroessterL;
        if (!ueberEnde)
            return Naechster(volumenL, GroessterL, out _);
        double? raster = ZapfAuslegungParameter.Wahlweise(
            ps,
            "Speicherauslegung.Nenninhalt.Raster",
            ZapfSatz.Neu("FOLGE_NENNINHALT_NICHT_GERUNDET"),
            hinweise);
        // Without a grid parameter the result is null and Wahlweise can add a note that the volume
        // was not rounded.
        return raster is { } r ? Naechster(volumenL, r, out _) : null;
    }
}
