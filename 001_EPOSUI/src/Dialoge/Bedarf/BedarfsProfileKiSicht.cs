/*
 * Exposes one bedarf profile form to the assistant as plain properties, each backed by an
 * init-only delegate that the dialog fills in once. Every getter calls its reader delegate on each
 * access, so values always reflect the dialog's current state rather than a snapshot. A missing
 * reader yields null, false or an empty text or list, and a missing setter silently drops the
 * value. Setters whose delegates return a message discard it through the property, so only direct
 * delegate calls see why a value was refused.
 */
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht der Bedarfsprofile: Einheit und neuer Wert, das gewählte Profil mit Typ,
/// Beschreibung, Jahresverbrauch und Summe, Rechenweg, Kaltwasser, Kalender, Gebäudeferien,
/// Kälteart und -speicher, Eingabeart und die Deckungsart, gelesen und gesetzt über
/// Zugriffsfunktionen. Ein fehlender Leser ergibt null oder einen leeren Text, ein fehlender
/// Setzer übergeht den Wert.
/// </summary>
public sealed class BedarfsProfileKiSicht
{
    /// <summary>
    /// Init-only, so the delegate set is fixed at construction; any delegate left out stays null
    /// and its property falls back to null, empty or false.
    /// </summary>
    public Func<int?> EinheitLesen { get; init; }
    public Action<int?> EinheitSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> EinheitEintraege { get; init; }
    public Func<double?> NeuerWertLesen { get; init; }
    public Action<double?> NeuerWertSetzen { get; init; }
    public Func<string> ProfilLesen { get; init; }
    public Func<string> TypLesen { get; init; }
    public Func<string> BeschreibungLesen { get; init; }
    public Func<string> JahresverbrauchLesen { get; init; }
    public Func<string> SummeLesen { get; init; }
    public Func<string> BedarfsartLesen { get; init; }
    public Func<int?> RechenwegLesen { get; init; }
    /// <summary>Setzt den Rechenweg; gibt die Meldung zurück, wenn er nicht gesetzt werden kann.</summary>
    public Func<int?, string?> RechenwegSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> RechenwegEintraege { get; init; }
    public Func<double?> KaltwasserLesen { get; init; }
    /// <summary>Setzt die Kaltwassertemperatur; gibt die Meldung der Prüfung zurück.</summary>
    public Func<double?, string?> KaltwasserSetzen { get; init; }
    public Func<int?> KalenderLesen { get; init; }
    public Action<int?> KalenderSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> KalenderEintraege { get; init; }
    public Func<int?> GebaeudeFerienLesen { get; init; }
    public Action<int?> GebaeudeFerienSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> GebaeudeFerienEintraege { get; init; }
    public Func<int?> KaelteArtLesen { get; init; }
    public Action<int?> KaelteArtSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> KaelteArtEintraege { get; init; }
    public Func<int?> KaeltespeicherLesen { get; init; }
    public Action<int?> KaeltespeicherSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> KaeltespeicherEintraege { get; init; }
    public Func<int?> EingabeartLesen { get; init; }
    public Action<int?> EingabeartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> EingabeartEintraege { get; init; }
    /// <summary>Die Deckungsart des gewählten Kälteprofils; null, wo sie nicht gilt.</summary>
    public Func<DeckungsartDaten?> DeckungLesen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> TraegerEintraege { get; init; }

    /// <summary>
    /// A set forwards the raw id unchanged; range checks and the meaning of null belong to the
    /// assigned EinheitSetzen delegate, not to this class.
    /// </summary>
    public int? Einheit
    {
        get => EinheitLesen?.Invoke();
        set => EinheitSetzen?.Invoke(value);
    }
    /// <summary>
    /// The collection expression gives a fresh empty list when no entry delegate was set, so
    /// callers never receive null.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> EinheitWahl => EinheitEintraege?.Invoke() ?? [];

    public double? NeuerWert
    {
        get => NeuerWertLesen?.Invoke();
        set => NeuerWertSetzen?.Invoke(value);
    }

    public string Profil => ProfilLesen?.Invoke() ?? "";
    public string Typ => TypLesen?.Invoke() ?? "";
    public string Beschreibung => BeschreibungLesen?.Invoke() ?? "";
    public string Jahresverbrauch => JahresverbrauchLesen?.Invoke() ?? "";
    public string Summe => SummeLesen?.Invoke() ?? "";
    public string Bedarfsart => BedarfsartLesen?.Invoke() ?? "";

    public int? Rechenweg
    {
        get => RechenwegLesen?.Invoke();
        // The message returned by RechenwegSetzen is thrown away here; a caller that needs the
        // rejection text must invoke RechenwegSetzen directly.
        set => RechenwegSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> RechenwegWahl => RechenwegEintraege?.Invoke() ?? [];

    public double? Kaltwassertemperatur
    {
        get => KaltwasserLesen?.Invoke();
        // As with Rechenweg, the checking message from KaltwasserSetzen is lost through this
        // setter, so a refused temperature looks like a silent no-op.
        set => KaltwasserSetzen?.Invoke(value);
    }

    public int? Betriebskalender
    {
        get => KalenderLesen?.Invoke();
        set => KalenderSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> BetriebskalenderWahl => KalenderEintraege?.Invoke() ?? [];

    public int? GebaeudeFerien
    {
        get => GebaeudeFerienLesen?.Invoke();
        set => GebaeudeFerienSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> GebaeudeFerienWahl => GebaeudeFerienEintraege?.Invoke() ?? [];

    public int? KaelteArt
    {
        get => KaelteArtLesen?.Invoke();
        set => KaelteArtSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> KaelteArtWahl => KaelteArtEintraege?.Invoke() ?? [];

    public int? Kaeltespeicher
    {
        get => KaeltespeicherLesen?.Invoke();
        set => KaeltespeicherSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> KaeltespeicherWahl => KaeltespeicherEintraege?.Invoke() ?? [];

    public int? Eingabeart
    {
        get => EingabeartLesen?.Invoke();
        set => EingabeartSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> EingabeartWahl => EingabeartEintraege?.Invoke() ?? [];

    /// <summary>Die Deckungsart (zentral oder split); leer, wo keine Deckung gilt.</summary>
    public string Deckungsart => Deckung?.Deckungsart ?? "";
    /// <summary>Der EER-Weg der splitgeregelten Deckung (fest oder linear).</summary>
    public string EerWeg => Deckung?.EerWeg ?? "";
    /// <summary>
    /// Each of these properties calls DeckungLesen separately, so reading Eer1 and then Taussen1
    /// makes two calls and can mix values if the selection changes in between.
    /// </summary>
    public double? Eer1 => Deckung?.Eer1;
    public double? Taussen1 => Deckung?.Taussen1;
    public double? Eer2 => Deckung?.Eer2;
    public double? Taussen2 => Deckung?.Taussen2;
    public int? KuehlIdCarrier => Deckung?.KuehlIdCarrier;
    /// <summary>
    /// Falls back to false, not null, so "no Deckung" and "no own meter" read the same.
    /// </summary>
    public bool KuehlEigenerZaehler => Deckung?.KuehlEigenerZaehler ?? false;
    /// <summary>Die wählbaren Kühlmittel der splitgeregelten Deckung.</summary>
    public IReadOnlyList<KiWahleintrag> KuehlIdCarrierWahl => TraegerEintraege?.Invoke() ?? [];

    /// <summary>
    /// Not cached: every access of a Deckung-based property goes back through the delegate, keeping
    /// results current at the cost of repeated calls.
    /// </summary>
    private DeckungsartDaten? Deckung => DeckungLesen?.Invoke();
}
