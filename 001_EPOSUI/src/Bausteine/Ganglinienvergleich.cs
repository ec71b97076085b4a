using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>Kopfangaben einer Ganglinie: Jahresarbeit, Spitzenleistung, Vollbenutzungsstunden.</summary>
/// <param name="JahresarbeitMwh">Jahresarbeit in MWh (zur Anzeige in die gewählte Einheit umgerechnet).</param>
/// <param name="SpitzeKw">Spitzenleistung in kW.</param>
/// <param name="VollbenutzungsstundenH">Vollbenutzungsstunden in Stunden; <c>null</c>, wo sie nicht vorliegen.</param>
public sealed record GanglinienKennzahlen(double JahresarbeitMwh, double SpitzeKw, double? VollbenutzungsstundenH);

/// <summary>Breite und Höhe einer Fläche.</summary>
public readonly record struct Flaechenmass(int Breite, int Hoehe);

/// <summary>
/// Die Werte und Ausgabesätze, mit denen Ganglinien verglichen und benannt werden (Kopf eines
/// Versorgungs- oder Lastprofils: Jahresarbeit, Spitzenleistung, Vollbenutzungsstunden).
/// </summary>
public static class Ganglinienvergleich {

    /// <summary>Beschriftung eines Kopfangabenwerts, ohne umgebende Leerzeichen und abschließende Doppelpunkte.</summary>
    public static string Beschriftung(string text) => (text ?? "").Trim().TrimEnd(':').TrimEnd();

    /// <summary>
    /// Hängt Jahresarbeit, Spitzenleistung und Vollbenutzungsstunden als beschriftete Reihen an
    /// <paramref name="werte"/> an; fehlen die Kennzahlen, bleiben die Werte leer.
    /// </summary>
    public static void Kennzahlen(List<(string, string)> werte, GanglinienKennzahlen k, Energieeinheit einheit,
        string labelJahresarbeit, string labelSpitze, string labelVollbenutzung, string einheitKw, string einheitStunden) {
        ArgumentNullException.ThrowIfNull(werte);
        ArgumentNullException.ThrowIfNull(einheit);
        // Annual energy is kept in MWh and converted into the chosen unit before formatting, with
        // that unit's text appended.
        werte.Add((Beschriftung(labelJahresarbeit), k is null ? "" : einheit.FormatiereJahreswert(einheit.AusMWh(k.JahresarbeitMwh)) + " " + einheit.Text));
        werte.Add((Beschriftung(labelSpitze), k is null ? "" : Satzangaben.Zahl(k.SpitzeKw, einheitKw)));
        // The hours row stays empty both when figures are missing and when they carry no full-load
        // hours.
        werte.Add((Beschriftung(labelVollbenutzung), k?.VollbenutzungsstundenH is double h ? Satzangaben.Zahl(h, einheitStunden) : ""));
    }

    /// <summary>
    /// Ausgabesätze der Zeilen: zu jeder Zeile ihr Name und die Liste beschrifteter Werte, gebildet
    /// aus den Kennzahlen ihrer Ganglinie, sofern ein Lader gegeben ist.
    /// Scheitert eine Ladung, kommen keine Sätze, sondern deren Fehlertext.
    /// </summary>
    public static async Task<(IReadOnlyList<(string Name, IReadOnlyList<(string Beschriftung, string Wert)> Werte)> Saetze, string Fehler)>
        SaetzeAsync<TZeile>(IEnumerable<TZeile> zeilen, Func<TZeile, string> name, Func<TZeile, GanglinienWahl> wahl,
            Func<GanglinienWahl, Task<GanglinienKennzahlen>>? kennzahlen,
            Func<TZeile, GanglinienKennzahlen?, IReadOnlyList<(string, string)>> werte) {
        ArgumentNullException.ThrowIfNull(zeilen);
        var saetze = new List<(string, IReadOnlyList<(string, string)>)>();
        foreach (TZeile z in zeilen) {
            GanglinienKennzahlen? k = null;
            // Without a loader nothing is loaded, and every row's values are built from null
            // figures.
            if (kennzahlen is not null) {
                // The selection is taken once, so the loader call and the identifier passed with
                // it refer to the same choice. Each load is awaited before the next row starts.
                GanglinienWahl auswahl = wahl(z);
                (k, string fehler) = await Katalogladung.SatzAsync(() => kennzahlen(auswahl), auswahl.Bezeichner);
                // The first failed load ends the whole run: rows already built are dropped, and
                // the caller gets an empty list with only that error text.
                if (fehler.Length > 0) return ((IReadOnlyList<(string, IReadOnlyList<(string, string)>)>)Array.Empty<(string, IReadOnlyList<(string, string)>)>(), fehler);
            }
            saetze.Add((name(z), werte(z, k)));
        }
        // An empty error text marks success.
        return (saetze, "");
    }
}
