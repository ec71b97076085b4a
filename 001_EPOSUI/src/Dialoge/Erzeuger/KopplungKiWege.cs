using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Wahlfelder des Koppelbereichs als Backendschlüssel: Führung, Wärmeziel, Kälteziel und Überschusspfad der Wärmerückgewinnung.</summary>
public static class KopplungKiWege
{
    /// <summary>Die Führung Schnittmenge als Backendschlüssel.</summary>
    public const string FUEHRUNG_SCHNITTMENGE = "SCHNITTMENGE";

    /// <summary>Die Führung der Zeile als Backendschlüssel; ohne Zeile leer.</summary>
    public static string Fuehrung(IKopplungEingaben? d) => d is null ? "" : (KopplungszielWahl.Fuehrung(d) switch
    {
        2 => "KAELTE",
        3 => "WAERME",
        _ => FUEHRUNG_SCHNITTMENGE
    });

    /// <summary>Die Führung als Wahlnummer (1/2/3): Schnittmenge, Kältegeführt, Wärmegeführt; leer oder unbekannt ohne Wahl, Wärmegeführt nur wenn zugelassen.</summary>
    public static int? FuehrungWahl(string? schluessel, bool mitWaermegefuehrt)
    {
        // Keys are trimmed and then compared case-sensitively. "WAERME" without mitWaermegefuehrt
        // gives null like an unknown key, even though Fuehrung can emit it.
        return (schluessel?.Trim() ?? "") switch
        {
            FUEHRUNG_SCHNITTMENGE => 1,
            "KAELTE" => 2,
            "WAERME" when mitWaermegefuehrt => 3,
            _ => null
        };
    }

    /// <summary>Die Einträge der Führungswahl.</summary>
    public static IReadOnlyList<KiWahleintrag> FuehrungEintraege(KopplungTexte texte, bool mitWaermegefuehrt)
    {
        // The order matches the choice numbers: Schnittmenge 1, KAELTE 2, and WAERME 3 when
        // allowed.
        var eintraege = new List<KiWahleintrag>
        {
            new(FUEHRUNG_SCHNITTMENGE, texte.FuehrungSchnittmenge),
            new("KAELTE", texte.FuehrungKaelte)
        };
        if (mitWaermegefuehrt) eintraege.Add(new("WAERME", texte.FuehrungWaerme));
        return eintraege;
    }

    /// <summary>Die Zielschlüssel der Wärmeseite mit ihren Wahlwerten.</summary>
    private static readonly (string Schluessel, int Wahl)[] WaermeSchluessel =
    {
        ("Heizkreis:Beides", 1),
        ("Heizkreis:Heizung", 2),
        ("Heizkreis:Warmwasser", 3),
        ("Prozesswaerme", 4)
    };

    /// <summary>Der Backendschlüssel des Wärmeziels; ohne Wahl leer.</summary>
    public static string Waermeziel(IKopplungEingaben? d)
    {
        // No choice gives an empty key. Any choice outside 1 to 4, such as 0, has no table entry,
        // so First throws.
        if (d is null || KopplungszielWahl.Waerme(d) is not { } wahl) return "";
        return WaermeSchluessel.First(e => e.Wahl == wahl).Schluessel;
    }

    /// <summary>Die Wahl des Wärmeziels – leer als 0, Fremdwerte ohne Wahl.</summary>
    public static int? WaermezielWahl(string? schluessel)
    {
        var s = schluessel?.Trim() ?? "";
        // An empty key means "no target" (0), which differs from null for an unknown key. The
        // empty result of Waermeziel reads back as 0.
        if (s.Length == 0) return 0;
        // The match is exact and case-sensitive, and the key is trimmed first.
        foreach (var (wert, wahl) in WaermeSchluessel) if (wert == s) return wahl;
        return null;
    }

    /// <summary>Die Einträge der Wärmezielwahl.</summary>
    public static IReadOnlyList<KiWahleintrag> WaermezielEintraege(KopplungTexte t) => new[]
    {
        new KiWahleintrag(WaermeSchluessel[0].Schluessel, t.ZielHeizkreisBeides),
        new KiWahleintrag(WaermeSchluessel[1].Schluessel, t.ZielHeizkreisHeizung),
        new KiWahleintrag(WaermeSchluessel[2].Schluessel, t.ZielHeizkreisWarmwasser),
        new KiWahleintrag(WaermeSchluessel[3].Schluessel, t.ZielProzesswaerme)
    };

    /// <summary>Die Wahl des Kälteziels – leer als 0, Fremdwerte ohne Wahl.</summary>
    public static int? KaeltezielWahl(string? schluessel)
    {
        // An empty key means "no target" (0). Matching is case-sensitive, so "raumkuehlung" gives
        // null.
        return (schluessel?.Trim() ?? "") switch
        {
            "" => 0,
            "Raumkuehlung" => 1,
            "Prozesskaelte" => 2,
            _ => null
        };
    }

    /// <summary>Der Überschusspfad des Wärmerückgewinnungsbausteins als Backendschlüssel: wärmegebunden „SPEICHER“, sonst „LUFT“; ohne Daten leer.</summary>
    public static string WrgUeberschuss(KaeltemaschineAnlageDaten? d)
    {
        if (d is null) return "";
        // Only choice 1 yields "SPEICHER". Every other value, including none, yields "LUFT", which
        // WrgUeberschussWahl reads back as 0.
        return (KopplungWrgWahl.Waerme(d) == 1 ? "SPEICHER" : "LUFT");
    }

    /// <summary>Die Wahl des Überschusspfads aus dem Backendschlüssel.</summary>
    public static int? WrgUeberschussWahl(string? schluessel)
    {
        // Empty and "LUFT" both give 0, so an unset path is read as air.
        return (schluessel?.Trim() ?? "") switch
        {
            "" or "LUFT" => 0,
            "SPEICHER" => 1,
            _ => null
        };
    }

    /// <summary>Die Einträge der Wahl des Überschusspfads.</summary>
    public static IReadOnlyList<KiWahleintrag> WrgUeberschussEintraege(KopplungWrgTexte t) => new[]
    {
        new KiWahleintrag("LUFT", t.UeberschussLuft),
        new KiWahleintrag("SPEICHER", t.UeberschussSpeicher)
    };

    /// <summary>
    /// The entries are in the order of KaeltezielWahl values 1 and 2. There is no entry for 0, the
    /// empty "no target" key.
    /// </summary>
    public static IReadOnlyList<KiWahleintrag> KaeltezielEintraege(KopplungTexte t) => new[]
    {
        new KiWahleintrag("Raumkuehlung", t.ZielRaumkuehlung),
        new KiWahleintrag("Prozesskaelte", t.ZielProzesskaelte)
    };
}
