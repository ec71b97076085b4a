/*
 * Two records and two classes carry the result of a conditioning step. Konditionierungsbilanz
 * keeps read-only lists of replaced and kept items plus zone names, and sums counts per kind.
 * Konditionierungsschritt can only be built through three factory methods: success with a working
 * state and balance, failure with a message, or a question carrying a balance.
 */
namespace WindowsFormsApplication1;

public sealed record Konditionierungsvorlage(long Id, string Name, Konditionierungsgroesse Groesse, Konditionierungsstand Inhalt, bool AusProfil = false);

public sealed record Konditionierungsposten(Konditionierungspostenart Art, int Anzahl);

/// <summary>
/// Die Bilanz eines Konditionierungsvorgangs: was die Leitung VERLIERT (<c>Ersetzt</c>) und was sie BEHÄLT (<c>Bleibt</c>),
/// dazu die beschrifteten Zonen. Posten ohne positive Anzahl werden nicht aufgenommen.
/// </summary>
public sealed class Konditionierungsbilanz
{
    public Konditionierungsbilanz(System.Collections.Generic.IEnumerable<Konditionierungsposten> ersetzt, System.Collections.Generic.IEnumerable<Konditionierungsposten> bleibt,
        System.Collections.Generic.IEnumerable<string> zonen)
    {
        // Ohne0 drops null entries and any entry whose count is zero or negative, so counts 3, 0
        // and -1 leave only the 3.
        Ersetzt = Ohne0(ersetzt);
        Bleibt = Ohne0(bleibt);
        // The zones are copied into a new array, so later changes to the caller's sequence do not
        // show here; null becomes an empty list.
        Zonen = zonen is null ? System.Array.Empty<string>() : new System.Collections.Generic.List<string>(zonen).ToArray();
    }

    public System.Collections.Generic.IReadOnlyList<Konditionierungsposten> Ersetzt { get; }
    public System.Collections.Generic.IReadOnlyList<Konditionierungsposten> Bleibt { get; }
    public System.Collections.Generic.IReadOnlyList<string> Zonen { get; }

    /// <summary>
    /// This is true only when all three lists are empty.
    /// </summary>
    public bool IstLeer => Ersetzt.Count == 0 && Bleibt.Count == 0 && Zonen.Count == 0;

    public int ErsetztAnzahl(Konditionierungspostenart art) => Anzahl(Ersetzt, art);
    public int BleibtAnzahl(Konditionierungspostenart art) => Anzahl(Bleibt, art);

    /// <summary>
    /// This one shared empty instance is also the fallback that Konditionierungsschritt uses when
    /// it gets no balance.
    /// </summary>
    public static Konditionierungsbilanz Keine { get; } = new Konditionierungsbilanz(System.Array.Empty<Konditionierungsposten>(),
        System.Array.Empty<Konditionierungsposten>(), System.Array.Empty<string>());

    /// <summary>
    /// Every entry of the requested kind adds to the sum, so entries 2 and 3 of the same kind give
    /// 5, and a missing kind gives 0.
    /// </summary>
    private static int Anzahl(System.Collections.Generic.IReadOnlyList<Konditionierungsposten> liste, Konditionierungspostenart art)
    {
        int s = 0;
        foreach (var p in liste) if (p.Art == art) s += p.Anzahl;
        return s;
    }

    private static Konditionierungsposten[] Ohne0(System.Collections.Generic.IEnumerable<Konditionierungsposten> posten)
    {
        var l = new System.Collections.Generic.List<Konditionierungsposten>();
        if (posten is not null) foreach (var p in posten) if (p is not null && p.Anzahl > 0) l.Add(p);
        return l.ToArray();
    }

    public override string ToString()
    {
        var s = new System.Text.StringBuilder("ersetzt:");
        foreach (var p in Ersetzt) s.Append($" {p.Art}={p.Anzahl}");
        s.Append(" · bleibt:");
        foreach (var p in Bleibt) s.Append($" {p.Art}={p.Anzahl}");
        // The zones part is appended only when there is at least one zone.
        if (Zonen.Count > 0) s.Append($" · Zonen: {string.Join(", ", Zonen)}");
        return s.ToString();
    }
}

/// <summary>
/// Das Ergebnis eines Konditionierungsschritts: entweder der neue Arbeitsstand + Bilanz ODER eine
/// Meldung ODER eine Rückfrage samt Bilanz.
/// </summary>
public sealed class Konditionierungsschritt
{
    /// <summary>
    /// Meldung falls back to an empty string and Bilanz to Keine, so readers never see null for
    /// either.
    /// </summary>
    private Konditionierungsschritt(bool ok, string meldung, Konditionierungsarbeitsstand stand, Konditionierungsbilanz bilanz, bool rueckfrage)
    {
        Ok = ok;
        Meldung = meldung ?? "";
        Stand = stand;
        Bilanz = bilanz ?? Konditionierungsbilanz.Keine;
        Rueckfrage = rueckfrage;
    }

    public bool Ok { get; }
    public string Meldung { get; }
    public Konditionierungsarbeitsstand Stand { get; }
    public Konditionierungsbilanz Bilanz { get; }
    public bool Rueckfrage { get; }

    public static Konditionierungsschritt Gut(Konditionierungsarbeitsstand stand, Konditionierungsbilanz bilanz = null)
        => new Konditionierungsschritt(true, "", stand ?? throw new System.ArgumentNullException(nameof(stand)), bilanz, false);
    public static Konditionierungsschritt Fehler(string meldung) => new Konditionierungsschritt(false, meldung, null, null, false);
    /// <summary>
    /// A question also has Ok false, like a failure, so callers must check Rueckfrage to tell the
    /// two apart.
    /// </summary>
    public static Konditionierungsschritt Frage(Konditionierungsbilanz bilanz) => new Konditionierungsschritt(false, "", null, bilanz, true);

    /// <summary>
    /// Ok is checked first, then Rueckfrage, and only then is the step shown as rejected with its
    /// message.
    /// </summary>
    public override string ToString() => Ok ? "gut · " + Bilanz : (Rueckfrage ? "Rückfrage · " + Bilanz : "abgelehnt: " + Meldung);
}
