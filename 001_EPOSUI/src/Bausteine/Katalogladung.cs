using System.Globalization;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Zugriffe der Katalogdialoge auf den Kern, gegen Fehler abgeschirmt: ein Lesen, Schreiben
/// oder Löschen, das scheitert, wirft nicht in die Oberfläche, sondern gibt einen Ersatzwert und
/// einen Fehlertext, der sagt, was (Liste oder Satz) nicht ging und warum.
/// </summary>
public static partial class Katalogladung
{
    private const string LISTE_NICHT_GELESEN = "„{0}“ konnte nicht gelesen werden: {1}";
    internal const string SATZ_NICHT_GELESEN = "„{0}“ konnte nicht geladen werden: {1}";
    private const string NICHT_GESPEICHERT = "„{0}“ konnte nicht gespeichert werden: {1}";
    private const string NICHT_GELOESCHT = "„{0}“ konnte nicht gelöscht werden: {1}";
    private const string LOESCHEN_ABGELEHNT = "„{0}“ wurde nicht gelöscht.";
    internal const string KENNLINIEN_NICHT_GESCHRIEBEN = "Die Kennlinien konnten nicht geschrieben werden.";

    /// <summary>Liest eine Liste; ohne Lieferant oder bei einem Fehler leer.</summary>
    public static IReadOnlyList<T> Lesen<T>(Func<IReadOnlyList<T>>? lieferant, string liste, out string fehler)
    {
        fehler = "";
        if (lieferant is null) return Array.Empty<T>();
        try { return lieferant() ?? Array.Empty<T>(); }
        catch (Exception ex)
        {
            fehler = Text(LISTE_NICHT_GELESEN, liste, ex);
            return Array.Empty<T>();
        }
    }

    /// <summary>Liest eine Liste im Hintergrund; ohne Lieferant oder bei einem Fehler leer.</summary>
    public static async Task<(IReadOnlyList<T> Zeilen, string Fehler)> LesenAsync<T>(Func<Task<IReadOnlyList<T>>>? lieferant, string liste)
    {
        if (lieferant is null) return (Array.Empty<T>(), "");
        try { return ((await lieferant()) ?? Array.Empty<T>(), ""); }
        catch (Exception ex) { return (Array.Empty<T>(), Text(LISTE_NICHT_GELESEN, liste, ex)); }
    }

    /// <summary>Liest eine Angabe zur Liste (etwa die Verwendung ihrer Sätze); ohne Lieferant oder bei einem Fehler keine.</summary>
    public static async Task<(T? Wert, string Fehler)> ZurListeAsync<T>(Func<Task<T>>? lieferant, string liste)
    {
        if (lieferant is null) return (default, "");
        try { return (await lieferant(), ""); }
        catch (Exception ex) { return (default, Text(LISTE_NICHT_GELESEN, liste, ex)); }
    }

    /// <summary>Lädt einen Satz; bei einem Fehler keinen, mit dem Fehlertext. Ein fehlender Satz ist kein Fehler.</summary>
    public static T? Satz<T>(Func<T?> laden, string satz, out string fehler)
    {
        fehler = "";
        try { return laden(); }
        catch (Exception ex)
        {
            fehler = Text(SATZ_NICHT_GELESEN, satz, ex);
            return default;
        }
    }

    /// <summary>
    /// Wie <see cref="Satz{T}(Func{T}, string, out string)"/>, aber für eine weitere Ladung desselben
    /// Vorgangs: ein Fehler kommt zu dem schon vorhandenen hinzu, ohne Fehler bleibt er stehen.
    /// </summary>
    public static T? SatzDazu<T>(Func<T?> laden, string satz, ref string fehler)
    {
        var wert = Satz(laden, satz, out var neu);
        if (neu.Length > 0) fehler = string.IsNullOrEmpty(fehler) ? neu : fehler + " " + neu;
        return wert;
    }

    /// <summary>Lädt einen Satz im Hintergrund; bei einem Fehler keinen, mit dem Fehlertext.</summary>
    public static async Task<(T? Wert, string Fehler)> SatzAsync<T>(Func<Task<T>> laden, string satz)
    {
        try { return (await laden(), ""); }
        catch (Exception ex) { return (default, Text(SATZ_NICHT_GELESEN, satz, ex)); }
    }

    /// <summary>Liest einen Wert zum Satz; bei einem Fehler die Vorgabe, mit dem Fehlertext.</summary>
    public static T Wert<T>(Func<T> lesen, string satz, T vorgabe, out string fehler)
    {
        fehler = "";
        try { return lesen(); }
        catch (Exception ex)
        {
            fehler = Text(SATZ_NICHT_GELESEN, satz, ex);
            return vorgabe;
        }
    }

    /// <summary>Schreibt; bei einem Fehler das Ergebnis, das <paramref name="gescheitert"/> aus dem Fehlertext bildet.</summary>
    public static T Schreiben<T>(Func<T> schreiben, string? satz, Func<string, T> gescheitert)
    {
        try { return schreiben(); }
        catch (Exception ex) { return gescheitert(Text(NICHT_GESPEICHERT, satz, ex)); }
    }

    /// <summary>Schreibt im Hintergrund; bei einem Fehler das Ergebnis aus dem Fehlertext.</summary>
    public static async Task<T> SchreibenAsync<T>(Func<Task<T>> schreiben, string? satz, Func<string, T> gescheitert)
    {
        try { return await schreiben(); }
        catch (Exception ex) { return gescheitert(Text(NICHT_GESPEICHERT, satz, ex)); }
    }

    /// <summary>Löscht; bei einem Fehler das Ergebnis aus dem Fehlertext.</summary>
    public static T Loeschen<T>(Func<T> loeschen, string? satz, Func<string, T> gescheitert)
    {
        try { return loeschen(); }
        catch (Exception ex) { return gescheitert(Text(NICHT_GELOESCHT, satz, ex)); }
    }

    /// <summary>Löscht im Hintergrund; bei einem Fehler das Ergebnis aus dem Fehlertext.</summary>
    public static async Task<T> LoeschenAsync<T>(Func<Task<T>> loeschen, string? satz, Func<string, T> gescheitert)
    {
        try { return await loeschen(); }
        catch (Exception ex) { return gescheitert(Text(NICHT_GELOESCHT, satz, ex)); }
    }

    /// <summary>
    /// Löscht und meldet, ob es gelang; lehnt der Kern ab oder scheitert er, steht der Grund in
    /// <paramref name="grund"/>.
    /// </summary>
    public static bool Loeschen(Func<bool> loeschen, string? satz, out string grund)
    {
        grund = "";
        try
        {
            if (loeschen()) return true;
            grund = Format(LOESCHEN_ABGELEHNT, satz ?? "");
            return false;
        }
        catch (Exception ex)
        {
            grund = Text(NICHT_GELOESCHT, satz, ex);
            return false;
        }
    }

    internal static string Text(string muster, string? was, Exception ex)
        => Format(muster, was ?? "", ex.GetBaseException().Message);

    private static string Format(string muster, params object[] werte)
        => string.Format(CultureInfo.CurrentCulture, muster, werte);
}
