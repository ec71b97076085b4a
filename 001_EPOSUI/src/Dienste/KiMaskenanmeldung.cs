using KiKern;
using WindowsFormsApplication1;

namespace EPOS.UI.Dienste;

/// <summary>
/// Meldet eine offene Maske beim Hilfe-Assistenten an: ihren Namen, ihre Sicht (das Objekt, an das
/// die Felder der Maske gebunden sind), den Haken für Auffrischen, Prüfen und Speichern und die
/// Auswahllisten ihrer Wahlfelder. Die Anmeldung gilt, bis sie mit <see cref="Dispose"/> endet;
/// die zuletzt angemeldete Maske eines Namens gilt.
/// </summary>
public sealed class KiMaskenanmeldung : IDisposable
{
    private static readonly object _sperre = new();
    private static readonly List<KiMaskenanmeldung> _angemeldet = new();

    private readonly Func<object?> _sicht;
    private readonly Dictionary<string, Func<IReadOnlyList<KiWahleintrag>>> _listen;

    private KiMaskenanmeldung(string maske, Func<object?> sicht, KiMaskenhaken haken,
        Dictionary<string, Func<IReadOnlyList<KiWahleintrag>>> listen)
    {
        Maske = maske;
        _sicht = sicht;
        Haken = haken;
        _listen = listen;
    }

    /// <summary>Der Name der Maske, wie ihn der Maskenkatalog des Assistenten führt.</summary>
    public string Maske { get; }

    /// <summary>Der Haken der Maske; ohne eigenen <see cref="KiMaskenhaken.Leer"/>.</summary>
    public KiMaskenhaken Haken { get; }

    /// <summary>Die angemeldeten Masken, die jüngste zuletzt.</summary>
    public static IReadOnlyList<KiMaskenanmeldung> Alle
    {
        get { lock (_sperre) return _angemeldet.ToArray(); }
    }

    /// <summary>
    /// Die jüngste gültige Anmeldung der Maske; <c>null</c>, wenn keine offen ist. Groß- und
    /// Kleinschreibung zählen nicht.
    /// </summary>
    public static KiMaskenanmeldung? Finde(string maske)
    {
        if (string.IsNullOrWhiteSpace(maske)) return null;
        var name = maske.Trim();
        lock (_sperre)
        {
            for (var i = _angemeldet.Count - 1; i >= 0; i--)
            {
                if (string.Equals(_angemeldet[i].Maske, name, StringComparison.OrdinalIgnoreCase))
                    return _angemeldet[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Die Sicht der Maske; <c>null</c>, wenn die Maske gerade keine hat (etwa ein geschlossener
    /// Dialog) oder ihr Lieferant scheitert.
    /// </summary>
    public object? Sicht()
    {
        try { return _sicht(); }
        catch (Exception) { return null; }
    }

    /// <summary>
    /// Die Auswahlliste zum Feld; leer, wenn die Maske keine für das Feld gemeldet hat oder ihr
    /// Lieferant scheitert.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> Liste(string feld)
    {
        if (string.IsNullOrWhiteSpace(feld) || !_listen.TryGetValue(feld.Trim(), out var liste))
            return Array.Empty<KiWahleintrag>();
        try { return liste() ?? (IReadOnlyList<KiWahleintrag>)Array.Empty<KiWahleintrag>(); }
        catch (Exception) { return Array.Empty<KiWahleintrag>(); }
    }

    /// <summary>
    /// Meldet die Maske an. Die Sicht wird bei jedem Zugriff neu gelesen; ein Feld, dessen Liste
    /// zweimal gemeldet wird, behält die zweite.
    /// </summary>
    public static KiMaskenanmeldung Fuer<TSicht>(string maske, Func<TSicht> sicht, KiMaskenhaken? haken,
        params (string Feld, Func<IReadOnlyList<KiWahleintrag>> Liste)[] quellen)
    {
        if (string.IsNullOrWhiteSpace(maske)) throw new ArgumentException("Die Maske braucht einen Namen.", nameof(maske));
        ArgumentNullException.ThrowIfNull(sicht);
        var listen = new Dictionary<string, Func<IReadOnlyList<KiWahleintrag>>>(StringComparer.OrdinalIgnoreCase);
        foreach (var (feld, liste) in quellen ?? Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>())
        {
            if (!string.IsNullOrWhiteSpace(feld) && liste != null) listen[feld.Trim()] = liste;
        }
        var anmeldung = new KiMaskenanmeldung(maske.Trim(), () => sicht(), haken ?? KiMaskenhaken.Leer, listen);
        lock (_sperre) _angemeldet.Add(anmeldung);
        return anmeldung;
    }

    /// <summary>
    /// Macht aus einer Aufzählung die Auswahleinträge des Assistenten: der Schlüssel aus
    /// <paramref name="schluessel"/> (ohne: der Wert selbst), der Text aus <paramref name="text"/>
    /// (ohne: der Schlüssel). Beides wird in der invarianten Kultur zu Text; leere Werte fallen weg.
    /// </summary>
    public static IReadOnlyList<KiWahleintrag> Eintraege<T>(IEnumerable<T>? quelle,
        Func<T, object?>? schluessel = null, Func<T, string?>? text = null)
    {
        if (quelle == null) return Array.Empty<KiWahleintrag>();
        var liste = new List<KiWahleintrag>();
        foreach (var wert in quelle)
        {
            if (wert == null) continue;
            var s = Zutext(schluessel == null ? wert : schluessel(wert));
            var t = text == null ? s : text(wert) ?? "";
            if (s.Length == 0 && t.Length == 0) continue;
            liste.Add(new KiWahleintrag(s, t));
        }
        return liste;
    }

    private static string Zutext(object? wert) => wert switch
    {
        null => "",
        string s => s,
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => wert.ToString() ?? "",
    };

    /// <summary>Meldet die Maske ab; ein zweiter Aufruf tut nichts.</summary>
    public void Dispose()
    {
        lock (_sperre) _angemeldet.Remove(this);
    }
}
