/*
 * Turns the assistant's buffer step into plain row objects for the KI mask view that the page
 * registers. Each list getter calls the Wege delegate again and builds its rows from the delegates
 * of the AssistentPufferwege it returns. The row objects keep no values of their own: every read
 * and every write goes back through those delegates, so they always show what the hooks currently
 * report. AssistentPufferwege is a set of init-only hooks with harmless defaults, so an unset hook
 * gives an empty list, null or no action.
 */
using KiKern;

using WindowsFormsApplication1;

namespace EPOS.UI.Seiten.Assistent;

public sealed class AssistentPufferKiSicht
{
    /// <summary>
    /// Invoked again on every list read; a null delegate or a null result makes every list empty.
    /// </summary>
    public Func<AssistentPufferwege>? Wege { get; init; }

    public IReadOnlyList<PufferverbindungKiZeile> Zeilen
    {
        get
        {
            AssistentPufferwege? w = Wege?.Invoke();
            if (w == null) return Array.Empty<PufferverbindungKiZeile>();
            var liste = new List<PufferverbindungKiZeile>();
            // One row for each buffer and charger pair, so two buffers with 3 and 0 chargers give
            // 3 rows.
            foreach (WErzeugerModel puffer in w.Puffer())
            foreach (WErzeugerModel erzeuger in w.Lader(puffer))
            {
                liste.Add(new PufferverbindungKiZeile(w, erzeuger, puffer));
            }
            return liste;
        }
    }

    public IReadOnlyList<PufferKiZeile> Puffer
    {
        get
        {
            AssistentPufferwege? w = Wege?.Invoke();
            if (w == null) return Array.Empty<PufferKiZeile>();
            var liste = new List<PufferKiZeile>();
            foreach (WErzeugerModel puffer in w.Puffer())
            {
                liste.Add(new PufferKiZeile(w, puffer));
            }
            return liste;
        }
    }

    public IReadOnlyList<KiWahleintrag> KanalWahl
    {
        get
        {
            AssistentPufferwege? w = Wege?.Invoke();
            var liste = new List<KiWahleintrag>();
            if (w == null) return liste;
            // Channels are merged across buffers by Ziel with ordinal comparison, and the first
            // Anzeige wins. If two buffers both offer "A", there is one entry, labelled as the
            // first buffer labels it.
            var gesehen = new HashSet<string>(StringComparer.Ordinal);
            foreach (WErzeugerModel puffer in w.Puffer())
            foreach (Pufferkanal kanal in w.Kanaele(puffer))
            {
                if (!gesehen.Add(kanal.Ziel)) continue;
                liste.Add(new KiWahleintrag(kanal.Ziel, kanal.Anzeige));
            }
            return liste;
        }
    }

    /// <summary>
    /// Usage choices come from the shared Verwendungen list, not per buffer, in its order with
    /// duplicates kept.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> VerwendungWahl
        => (Wege?.Invoke()?.Verwendungen ?? Array.Empty<Pufferkanal>())
            .Select(v => new KiWahleintrag(v.Ziel, v.Anzeige)).ToList();
}

public sealed class PufferverbindungKiZeile
{
    private readonly AssistentPufferwege _wege;
    private readonly WErzeugerModel _erzeuger;
    private readonly WErzeugerModel _puffer;

    internal PufferverbindungKiZeile(
        AssistentPufferwege wege, WErzeugerModel erzeuger, WErzeugerModel puffer)
    {
        _wege = wege;
        _erzeuger = erzeuger;
        _puffer = puffer;
    }

    public string Bezeichnung => _wege.Name(_erzeuger) + " → " + _wege.Name(_puffer);

    /// <summary>
    /// Connected means the hook reports a channel for this pair.
    /// </summary>
    public bool Verbunden
    {
        get => _wege.Ziel(_erzeuger, _puffer) != null;
        set
        {
            // Setting the current value does nothing, which avoids a second Verbinden or Trennen
            // call.
            if (value == Verbunden) return;
            // Connecting through this flag passes no channel, so Verbinden decides which channel
            // to use.
            if (value) Verbinde(null);
            else _wege.Trennen(_erzeuger, _puffer);
        }
    }

    /// <summary>Der Kanal der Verbindung; <c>null</c>/Leer trennt.</summary>
    public string? Kanal
    {
        get => _wege.Ziel(_erzeuger, _puffer);
        set
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                _wege.Trennen(_erzeuger, _puffer);
            }
            else
            {
                // Surrounding blanks are removed before connecting, so " A " connects to "A";
                // blank or null input disconnects instead.
                Verbinde(value.Trim());
            }
        }
    }

    private void Verbinde(string? ziel)
    {
        // Verbinden returns null or "" on success and otherwise a message text.
        string? hinweis = _wege.Verbinden(_erzeuger, _puffer, ziel);
        if (!string.IsNullOrEmpty(hinweis))
        {
            // A refusal surfaces as an exception from the property setter, carrying the hook's
            // text.
            throw new InvalidOperationException(hinweis);
        }
    }
}

public sealed class PufferKiZeile
{
    private readonly AssistentPufferwege _wege;
    private readonly WErzeugerModel _puffer;

    internal PufferKiZeile(AssistentPufferwege wege, WErzeugerModel puffer)
    {
        _wege = wege;
        _puffer = puffer;
    }

    public string Bezeichnung => _wege.Name(_puffer);

    /// <summary>
    /// Only buffers that IstNeu reports as new may be edited; the default hook says true.
    /// </summary>
    public bool Schreibbar => _wege.IstNeu(_puffer);

    public string Verwendung
    {
        get
        {
            string rein = _wege.Verwendung(_puffer);
            // An editable buffer with no stored usage shows the first offered usage. With ""
            // stored and offers [X, Y], it reads "X" even though nothing is stored yet. A
            // non-editable buffer shows its stored value as is.
            return rein.Length > 0 || !Schreibbar
                ? rein
                : _wege.Verwendungen.FirstOrDefault()?.Ziel ?? "";
        }
        // A null value is stored as "".
        set => _wege.VerwendungSetzen(_puffer, value ?? "");
    }
}

/// <summary>Ein angebotener Pufferkanal.</summary>
public sealed record Pufferkanal(string Ziel, string Anzeige);

/// <summary>
/// Every hook is set by object initializer, and each default returns empty, null or no action, so a
/// partly filled instance stays usable.
/// </summary>
public sealed class AssistentPufferwege
{
    public Func<IReadOnlyList<Katalogfilterzeile>>? Katalog { get; init; }

    public Katalogfilterprofil Katalogprofil { get; init; }

    public Func<IReadOnlyList<WErzeugerModel>> Puffer { get; init; } = () => Array.Empty<WErzeugerModel>();

    public Func<WErzeugerModel, IReadOnlyList<WErzeugerModel>> Lader { get; init; } = _ => Array.Empty<WErzeugerModel>();

    public Func<WErzeugerModel, IReadOnlyList<Pufferkanal>> Kanaele { get; init; } = _ => Array.Empty<Pufferkanal>();

    public Func<WErzeugerModel, WErzeugerModel, string?> Ziel { get; init; } = (_, _) => null;

    public Func<WErzeugerModel, WErzeugerModel, string?, string?> Verbinden { get; init; } = (_, _, _) => null;

    public Action<WErzeugerModel, WErzeugerModel> Trennen { get; init; } = (_, _) => { };

    public Func<WErzeugerModel, bool> IstNeu { get; init; } = _ => true;

    public IReadOnlyList<Pufferkanal> Verwendungen { get; init; } = Array.Empty<Pufferkanal>();

    /// <summary>Lesender Zugriff auf die Verwendung eines Puffers (<c>""</c> ohne).</summary>
    public Func<WErzeugerModel, string> Verwendung { get; init; } = _ => "";

    public Action<WErzeugerModel, string> VerwendungSetzen { get; init; } = (_, _) => { };

    public Func<string, string, (WErzeugerModel?, string?)> PufferAnlegen { get; init; } =
        (_, _) => (null, null);

    public Action<WErzeugerModel> PufferEntfernt { get; init; } = _ => { };

    public Func<int, WErzeugerModel?> PufferZu { get; init; } = _ => null;

    public Func<WErzeugerModel, string> PufferText { get; init; } = _ => "";

    public Func<string, WErzeugerModel, string> SenkenText { get; init; } = (zeile, _) => zeile;

    /// <summary>
    /// This default returns "", which the page's hint joining treats the same as no hint.
    /// </summary>
    public Func<WErzeugerModel, string?> EntfernenHinweis { get; init; } = _ => "";

    public Func<WErzeugerModel, string> GeladenVonText { get; init; } = _ => "";

    /// <summary>
    /// The default name tolerates a null model and gives "".
    /// </summary>
    public Func<WErzeugerModel, string> Name { get; init; } = m => m?.Bezeichner ?? "";

    public Func<bool> FrageStellen { get; init; } = () => false;

    public Action StandMerken { get; init; } = () => { };

    public Func<IReadOnlyList<WErzeugerModel>> NeueErzeuger { get; init; } =
        () => Array.Empty<WErzeugerModel>();
}
