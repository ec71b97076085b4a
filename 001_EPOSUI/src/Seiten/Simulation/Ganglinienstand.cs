using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Die Linienauswahl einer Ganglinie, mit Ansicht und ausgeblendeten Anlagen.
/// </summary>
public sealed class Ganglinienstand
{
    /// Belegt ist es, sobald die Auswahl gemerkt wurde.
    public bool  Belegt             { get; private set; }
    /// <summary>
    /// -1 stands for no remembered demand type, and Zuruecksetzen restores it.
    /// </summary>
    public int   Bedarfsart         { get; private set; } = -1;
    public bool  Sortiert           { get; private set; }
    public bool  Bedarfslinie       { get; private set; }
    public IReadOnlyList<string> Reihen { get; private set; } = Array.Empty<string>();
    public bool  Jahr               { get; private set; } = true;
    public string Anzeige           { get; private set; } = "DECKUNG";
    public IReadOnlyCollection<string> BezugAus { get; private set; } = Array.Empty<string>();
    public IReadOnlyCollection<string> DeckungAus { get; private set; } = Array.Empty<string>();
    public IReadOnlyCollection<string> BaenderAus { get; private set; } = Array.Empty<string>();

    /// <param name="reihen">die gerechneten Linien, in Rechnungsreihenfolge;
    /// null, wenn keine angezeigt wird</param>
    public void Merken(int bedarfsart, bool sortiert, bool bedarfslinie,
        IEnumerable<string>? reihen)
    {
        Bedarfsart = bedarfsart;
        Sortiert   = sortiert;
        Bedarfslinie = bedarfslinie;
        // The lines are copied, so later changes to the caller's sequence do not alter the stored
        // selection.
        Reihen     = reihen is not null ? new List<string>(reihen) : Array.Empty<string>();
        Belegt     = true;
    }

    // Die zuletzt angebotenen Linien; null, solange kein Angebot gemerkt ist.
    public IReadOnlyCollection<string>? Angeboten { get; private set; }

    /// <summary>
    /// The set compares ordinally. Null forgets the offer, so NeuImAngebot is false until a new
    /// offer is stored.
    /// </summary>
    public void AngebotMerken(IEnumerable<string>? angeboten)
        => Angeboten = angeboten is null ? null
            : new HashSet<string>(angeboten, StringComparer.Ordinal);

    /// Ein Schluessel, den das gemerkte Angebot nicht traegt - die neue Linie.
    public bool NeuImAngebot(string? schluessel)
        => Belegt && Angeboten is not null && !Angeboten.Contains(schluessel ?? "");

    /// <summary>Die Indizes der gewaehlten vorhandenen Linien: gerechnet, unter
    /// altem Schluessel gewaehlt, oder neu im Angebot und nach der Vorgabe an.</summary>
    public IReadOnlyList<int> Auswahl(IReadOnlyList<string> vorhandene, Func<string, bool> vorgabeAn)
    {
        var auswahl = new List<int>();
        for (int i = 0; i < vorhandene.Count; i++)
        {
            // && binds tighter than ||, so vorgabeAn is asked only for lines new in the offer.
            // Indices follow the order of the present lines.
            if (Reihen.Contains(vorhandene[i]) || AltGewaehlt(vorhandene[i], vorhandene)
                || NeuImAngebot(vorhandene[i]) && vorgabeAn(vorhandene[i]))
            { auswahl.Add(i); }
        }
        return auswahl;
    }

    /// <summary>Eine Spalte unter altem Schluessel gilt als gewaehlt, wenn ihr
    /// neuer Schluessel gerechnet wird, aber nicht vorhanden ist.</summary>
    private bool AltGewaehlt(string schluessel, IReadOnlyList<string> vorhandene)
    {
        // An old key counts only while its new key is calculated but absent. This keeps an old and
        // a new column from both showing as selected.
        return schluessel is not null && ALTSCHLUESSEL.TryGetValue(schluessel, out var neu)
            && Reihen.Contains(neu) && !vorhandene.Contains(neu);
    }

    /// <summary>
    /// Both old keys map to the same new key, so both are selected when it is calculated.
    /// </summary>
    private static readonly Dictionary<string, string> ALTSCHLUESSEL = new(StringComparer.Ordinal)
    {
        ["ELEKTROKESSEL"]    = "HEIZKESSEL",
        ["KESSEL_HILFSSTROM"] = "HEIZKESSEL",
    };

    /// <summary>Jahreskurve und Anzeige des Zustandsbandes; ohne Anzeige gilt
    /// "DECKUNG".</summary>
    public void AnsichtMerken(bool jahr, string anzeige)
    {
        Jahr    = jahr;
        // A null or empty view falls back to "DECKUNG", as after a reset.
        Anzeige = string.IsNullOrEmpty(anzeige) ? "DECKUNG" : anzeige;
    }

    // Die ausgeblendeten Anlagen, je Ganglinie.
    public void BezugMerken(IEnumerable<string>? aus)
        => BezugAus = aus is not null ? new List<string>(aus) : Array.Empty<string>();

    public void DeckungMerken(IEnumerable<string>? aus)
        => DeckungAus = aus is not null ? new List<string>(aus) : Array.Empty<string>();

    /// Die ausgeblendeten Bedarfsbaender.
    public void BaenderMerken(IEnumerable<string>? aus)
        => BaenderAus = aus is not null ? new List<string>(aus) : Array.Empty<string>();

    /// Setzt den Stand auf die Vorgaben zurueck.
    public void Zuruecksetzen()
    {
        // These values must match the property initializers, or a reset state differs from a fresh
        // one.
        Belegt = false;
        Jahr = true;
        Anzeige = "DECKUNG";
        BezugAus = DeckungAus = BaenderAus = Array.Empty<string>();
        Bedarfsart = -1;
        Sortiert = Bedarfslinie = false;
        Reihen = Array.Empty<string>();
        Angeboten = null;
    }
}

/// <summary>
/// Die Staende der Ganglinien je Reiter, als statische Registratur.
/// </summary>
public static class Ganglinienregister
{
    public const string WAERMEGANG = "WAERMEGANG";
    public const string STROMGANG  = "STROMGANG";
    public const string KAELTEGANG = "KAELTEGANG";

    public static Ganglinienstand Stand(string reiter)
    {
        // One lock guards the shared dictionary only. The returned state itself is not locked.
        lock (_schloss)
        {
            // A null tab name maps to "", so null and "" share one state.
            if (!_staende.TryGetValue(reiter ?? "", out var stand))
            { _staende[reiter ?? ""] = stand = new Ganglinienstand(); }
            return stand;
        }
    }

    /// Ob fuer den Reiter schon ein Stand besteht.
    public static bool Bekannt(string reiter)
    { lock (_schloss) { return _staende.ContainsKey(reiter ?? ""); } }

    /// Verwirft die Staende aller Reiter.
    public static void Leeren()
    { lock (_schloss) { _staende.Clear(); } }

    private static readonly object _schloss = new();
    /// <summary>
    /// Because this is static, states outlive page instances until Leeren clears them.
    /// </summary>
    private static readonly Dictionary<string, Ganglinienstand> _staende = new(StringComparer.Ordinal);
}
