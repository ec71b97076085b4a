using System.Globalization;
using System.Reflection;
using System.Text;
using EPOS.UI.Dienste;
using KiKern;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Brücke zwischen den offenen Masken der Oberfläche (<see cref="KiMaskenanmeldung"/>) und dem
/// Assistenten: sie liest die Felder einer offenen Maske über den Maskenkatalog
/// (<see cref="KiDialoge.Katalog"/>) und die Eigenschaftspfade der Felder aus der Sicht der Maske,
/// und sie führt die Begleitfelder einer Listenwahl (<see cref="KiKatalogwahl"/>), die jede Maske
/// mit einer Katalogliste ergänzen.
/// </summary>
public static class KiMaskenbruecke
{
    private static readonly object _sperre = new();
    private static readonly List<Listenwahl> _listenwahlen = new();

    /// <summary>Eine angemeldete Listenwahl: die Begleitfelder einer Katalogliste.</summary>
    private sealed class Listenwahl
    {
        public Listenwahl(IReadOnlyList<KiFeldzugang> zugaenge) => Zugaenge = zugaenge;
        public IReadOnlyList<KiFeldzugang> Zugaenge { get; }
    }

    /// <summary>
    /// Meldet die Begleitfelder einer Listenwahl an; die Rückgabe ist die Marke, mit der
    /// <see cref="ListenwahlAbmelden"/> sie wieder abmeldet. Die jüngste Anmeldung gilt.
    /// </summary>
    public static object ListenwahlAnmelden(IReadOnlyList<KiFeldzugang> zugaenge)
    {
        ArgumentNullException.ThrowIfNull(zugaenge);
        var wahl = new Listenwahl(zugaenge);
        lock (_sperre) _listenwahlen.Add(wahl);
        return wahl;
    }

    /// <summary>Meldet die Listenwahl der Marke ab; eine unbekannte Marke tut nichts.</summary>
    public static void ListenwahlAbmelden(object marke)
    {
        if (marke is not Listenwahl wahl) return;
        lock (_sperre) _listenwahlen.Remove(wahl);
    }

    /// <summary>Die Begleitfelder der jüngsten Listenwahl; leer, wenn keine angemeldet ist.</summary>
    private static IReadOnlyList<KiFeldzugang> Begleitfelder()
    {
        lock (_sperre)
            return _listenwahlen.Count == 0 ? Array.Empty<KiFeldzugang>() : _listenwahlen[^1].Zugaenge;
    }

    /// <summary>
    /// Die Feldwerte der offenen Maske des Namens (ohne Namen: der zuletzt angemeldeten) als
    /// Text je Feld: „Anzeigename: Wert Einheit“. Gelesen werden die Felder, die der Maskenkatalog
    /// für die Maske führt, über ihre Eigenschaftspfade; leere, nicht lesbare und nur für
    /// Entwickler bestimmte Felder fehlen. Die Begleitfelder der Listenwahl folgen. <c>null</c>,
    /// wenn keine Maske offen ist, der Katalog sie nicht kennt oder sie gerade keine Sicht hat.
    /// </summary>
    public static KiDialogdaten? Dialogdaten(string? maske)
    {
        KiMaskenanmeldung? anmeldung;
        if (maske == null)
        {
            var alle = KiMaskenanmeldung.Alle;
            anmeldung = alle.Count == 0 ? null : alle[^1];
        }
        else
        {
            anmeldung = KiMaskenanmeldung.Finde(maske);
        }
        if (anmeldung == null) return null;
        var dialog = KiDialoge.Katalog.Finde(anmeldung.Maske);
        var sicht = anmeldung.Sicht();
        if (dialog == null || sicht == null) return null;

        var text = new StringBuilder();
        var zahl = 0;
        foreach (var feld in dialog.Felder)
        {
            if (KiDialoge.NurEntwicklerAbsage(dialog.Name, feld.Name) != null) continue;
            if (!PfadLesen(sicht, feld.Eigenschaftspfad, out var wert)) continue;
            if (Zeile(text, feld, wert)) zahl++;
        }
        foreach (var zugang in Begleitfelder())
        {
            object? wert;
            try { wert = zugang.Rueckmeldung != null ? zugang.Rueckmeldung() : zugang.Lesen(); }
            catch (Exception) { continue; }
            if (Zeile(text, zugang.Feld, wert)) zahl++;
        }
        return new KiDialogdaten
        {
            Maskenname = dialog.Name,
            Anzeigename = dialog.Titel,
            Text = text.ToString(),
            Feldzahl = zahl,
        };
    }

    /// <summary>Hängt die Zeile des Feldes an, wenn es einen Wert hat.</summary>
    private static bool Zeile(StringBuilder text, KiDialogFeld feld, object? wert)
    {
        var wort = Wert(wert);
        if (wort.Length == 0) return false;
        if (text.Length > 0) text.Append('\n');
        text.Append(feld.Anzeigename).Append(": ").Append(wort);
        if (!string.IsNullOrEmpty(feld.Einheit)) text.Append(' ').Append(feld.Einheit);
        return true;
    }

    /// <summary>Der Wert als Text in der Kultur der Oberfläche; Schalter als Ja/Nein.</summary>
    private static string Wert(object? wert) => wert switch
    {
        null => "",
        string s => s.Trim(),
        bool b => b ? MyResource.Resource.ALLG_BTN_JA : MyResource.Resource.ALLG_BTN_NEIN,
        IFormattable f => f.ToString(null, CultureInfo.CurrentCulture),
        _ => wert.ToString()?.Trim() ?? "",
    };

    /// <summary>
    /// Liest den Eigenschaftspfad „Sicht.Eigenschaft[.Eigenschaft…]“ aus der Sicht: der erste Teil
    /// nennt die Sicht selbst, die übrigen sind öffentliche Eigenschaften (Groß- und
    /// Kleinschreibung zählen nicht); fehlt eine Eigenschaft des Namens, gilt ein Indexer mit
    /// Textschlüssel. Falsch, wenn ein Teil fehlt oder beim Lesen scheitert.
    /// </summary>
    internal static bool PfadLesen(object sicht, string pfad, out object? wert)
    {
        wert = null;
        if (string.IsNullOrWhiteSpace(pfad)) return false;
        var teile = pfad.Split('.');
        object? ziel = sicht;
        for (var i = 1; i < teile.Length; i++)
        {
            if (ziel == null) return true;
            var eigenschaft = ziel.GetType().GetProperty(teile[i],
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object?[]? index = null;
            if (eigenschaft == null)
            {
                // Sichten mit Feldern nach Schlüssel führen sie über einen Indexer mit dem Namen
                eigenschaft = ziel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(p => p.GetIndexParameters() is { Length: 1 } ip && ip[0].ParameterType == typeof(string));
                index = new object?[] { teile[i] };
            }
            if (eigenschaft == null || !eigenschaft.CanRead || eigenschaft.GetIndexParameters().Length != (index?.Length ?? 0)) return false;
            try { ziel = eigenschaft.GetValue(ziel, index); }
            catch (Exception) { return false; }
        }
        // ein Pfad ohne Eigenschaft nennt nur die Sicht und hat keinen Wert
        if (teile.Length < 2) return false;
        wert = ziel;
        return true;
    }
}
