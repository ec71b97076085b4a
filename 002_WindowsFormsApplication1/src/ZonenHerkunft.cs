using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Reads, sets and recomputes the origin of the five zone value columns. Column names are matched
/// exactly and case-sensitively; any other name throws.
/// </summary>
public static class ZonenHerkunft
{
    // ------------------------------------------------------------------
    //  Anhang P1 · Herkunft des Zonenwerts.
    //
    //  Jede Wertspalte einer Zone (`Nutzflaeche`, `Raumhoehe`, `Volumen`,
    //  `IstBeheizt`, `Bewohner`) trägt eine Herkunft: woher der
    //  gespeicherte Wert stammt.
    //
    //  Erlaubt sind die Ausprägungen aus `DbWerte.HERKUENFTE`.
    //  `NULL` heißt: der Wert trägt keine Herkunft.
    // ------------------------------------------------------------------

    /// <summary>Die Wertspalten, die eine Herkunft tragen.</summary>
    public static IReadOnlyList<string> Wertspalten => ZoneHerkunftSchema.WERTSPALTEN;

    /// <summary>Ist die Herkunft eine der zugelassenen Ausprägungen? `null` heißt:
    /// der Wert trägt keine Herkunft.</summary>
    public static bool Zulaessig(string? herkunft)
        => herkunft is null || Enumerable.Contains(DbWerte.HERKUENFTE, herkunft, StringComparer.Ordinal);

    /// <summary>Die Herkunft einer Wertspalte — `null`, wo der Wert keine trägt.</summary>
    public static string? Lesen(ZoneModel z, string wertspalte)
    {
        if (z is null) throw new ArgumentNullException(nameof(z));
        return wertspalte switch
        {
            "Nutzflaeche"   => z.Nutzflaeche_Herkunft,
            "Raumhoehe"     => z.Raumhoehe_Herkunft,
            "Volumen"       => z.Volumen_Herkunft,
            "IstBeheizt"    => z.IstBeheizt_Herkunft,
            "Bewohner"      => z.Bewohner_Herkunft,
            _ => throw new ArgumentException(
                $"Der Zonenwert {wertspalte} traegt keine Herkunft.", nameof(wertspalte)),
        };
    }

    /// <summary>Setzt die Herkunft einer Wertspalte. `herkunft == null` nimmt sie zurück.</summary>
    public static void Setzen(ZoneModel z, string wertspalte, string? herkunft)
    {
        if (z is null) throw new ArgumentNullException(nameof(z));
        // The origin is checked before the column, so a call with both a bad origin and a bad
        // column reports the origin.
        if (!Zulaessig(herkunft))
            throw new ArgumentException(
                $"Unbekannte Herkunft {herkunft} (erlaubt: {string.Join(", ", DbWerte.HERKUENFTE)}).",
                nameof(herkunft));

        switch (wertspalte)
        {
            case "Nutzflaeche":  z.Nutzflaeche_Herkunft  = herkunft; break;
            case "Raumhoehe":    z.Raumhoehe_Herkunft    = herkunft; break;
            case "Volumen":      z.Volumen_Herkunft      = herkunft; break;
            case "IstBeheizt":   z.IstBeheizt_Herkunft   = herkunft; break;
            case "Bewohner":     z.Bewohner_Herkunft     = herkunft; break;
            default: throw new ArgumentException(
                $"Der Zonenwert {wertspalte} traegt keine Herkunft.", nameof(wertspalte));
        }
    }

    /// <summary>Setzt die Herkunft einer Wertspalte auf `MANUELL`, wo ein Wert eingetragen ist,
    /// und nimmt sie sonst zurück — der Wert hat keinen, an dem sie hinge.</summary>
    public static void VonHandGesetzt(ZoneModel z, string wertspalte, bool wertLeer)
        => Setzen(z, wertspalte, wertLeer ? null : "MANUELL");

    // ------------------------------------------------------------------
    //  Anhang P2 · Was die Pflege mit einem eingehenden Wert anfängt.
    //
    //  Der Wert wird gegen den gelesenen Wert gewogen. Verändert der
    //  Pflegende ihn, ist er sein — `MANUELL` —, sonst bleibt, was steht.
    // ------------------------------------------------------------------

    /// <summary>Relative Toleranz, unter der ein Zahlwert als unverändert gilt.</summary>
    private const double WERT_TOL = 1e-9;

    /// <summary>Die Herkunft eines eingehenden Zahlwerts: bleibt er, hat die Herkunft, was sie
    /// hatte; verändert er sich, ist der Wert der des Pflegenden (`MANUELL`).</summary>
    /// <param name="gespeichert">Die Herkunft, die der Satz trug.</param>
    /// <param name="alt">Der gelesene, eingeblendete Wert.</param>
    /// <param name="neu">Der eingegebene; `null` nimmt die Herkunft zurück.</param>
    public static string? NachPflege(string? gespeichert, double? alt, double? neu)
    {
        // An empty new value always drops the origin, whatever it was before.
        if (neu is null) return null;
        // The tolerance is relative, but never tighter than absolute 1e-9: for alt 1000 a change
        // up to 1e-6 counts as unchanged, and for alt 0.5 only up to 1e-9. With no old value, any
        // entered value counts as changed.
        bool unveraendert = alt is { } a
            && Math.Abs(a - neu.Value) <= WERT_TOL * Math.Max(1, Math.Abs(a));
        return unveraendert ? gespeichert : "MANUELL";
    }

    /// <summary>Die Herkunft eines eingehenden Wahrheitswerts (`IstBeheizt`): bleibt er,
    /// hat die Herkunft, was sie hatte; ändert er sich, ist der Wert des Pflegenden
    /// (`MANUELL`). Kein „leer" — ein Wahrheitswert ist wahr oder falsch.</summary>
    public static string? NachPflege(string? gespeichert, bool alt, bool neu)
        => alt == neu ? gespeichert : "MANUELL";

    /// <summary>Die Herkunft eines eingehenden Zahlwerts mit mitgelieferter Herkunft:
    /// weicht die eingehende Herkunft von der gespeicherten ab, gilt sie; ohne eingehende
    /// Herkunft (<c>eingehend == null</c>) entscheidet die Gleichheit der Werte.
    /// Ein leerer Wert nimmt die Herkunft zurück.</summary>
    public static string? NachPflege(string? gespeichert, string? eingehend,
                                     double? alt, double? neu)
    {
        if (neu is null) return null;
        // An incoming origin that differs from the stored one wins even when the value is
        // unchanged. One equal to the stored origin, or none at all, leaves the decision to the
        // value comparison.
        if (eingehend is not null && !string.Equals(eingehend, gespeichert, StringComparison.Ordinal))
            return eingehend;
        return NachPflege(gespeichert, alt, neu);
    }

    /// <summary>Die Herkunft eines Wahrheitswerts mit mitgelieferter Herkunft: weicht sie
    /// von der gespeicherten ab, gilt sie; sonst entscheidet die Gleichheit der Werte.</summary>
    public static string? NachPflege(string? gespeichert, string? eingehend, bool alt, bool neu)
        => eingehend is not null && !string.Equals(eingehend, gespeichert, StringComparison.Ordinal)
            ? eingehend
            : NachPflege(gespeichert, alt, neu);

    /// <summary>Alle Herkunftsspalten eines neuen Stands gegen den alten. Ohne alten Stand
    /// behält jeder Zahlwert, der steht, seine Herkunft, sonst gilt <c>MANUELL</c>; ein leerer
    /// Wert trägt keine Herkunft.</summary>
    public static void NachPflege(ZoneModel? alt, ZoneModel neu)
    {
        if (neu is null) throw new ArgumentNullException(nameof(neu));
        // With no old state, a value that is present keeps its incoming origin or falls back to
        // MANUELL. IstBeheizt is left as it came, since a boolean is never empty.
        if (alt is null)
        {
            neu.Nutzflaeche_Herkunft  = neu.Nutzflaeche  is null ? null : neu.Nutzflaeche_Herkunft  ?? "MANUELL";
            neu.Raumhoehe_Herkunft    = neu.Raumhoehe    is null ? null : neu.Raumhoehe_Herkunft    ?? "MANUELL";
            neu.Volumen_Herkunft      = neu.Volumen      is null ? null : neu.Volumen_Herkunft      ?? "MANUELL";
            neu.Bewohner_Herkunft     = neu.Bewohner     is null ? null : neu.Bewohner_Herkunft     ?? "MANUELL";
            return;
        }

        // Each column reads its incoming origin from neu before overwriting it, so the columns do
        // not depend on each other's order.
        neu.Nutzflaeche_Herkunft  = NachPflege(alt.Nutzflaeche_Herkunft,  neu.Nutzflaeche_Herkunft,
                                               alt.Nutzflaeche,           neu.Nutzflaeche);
        neu.Raumhoehe_Herkunft    = NachPflege(alt.Raumhoehe_Herkunft,    neu.Raumhoehe_Herkunft,
                                               alt.Raumhoehe,             neu.Raumhoehe);
        neu.Volumen_Herkunft      = NachPflege(alt.Volumen_Herkunft,      neu.Volumen_Herkunft,
                                               alt.Volumen,               neu.Volumen);
        neu.IstBeheizt_Herkunft   = NachPflege(alt.IstBeheizt_Herkunft,   neu.IstBeheizt_Herkunft,
                                               alt.IstBeheizt,            neu.IstBeheizt);
        neu.Bewohner_Herkunft     = NachPflege(alt.Bewohner_Herkunft,     neu.Bewohner_Herkunft,
                                               alt.Bewohner,              neu.Bewohner);
    }
}
