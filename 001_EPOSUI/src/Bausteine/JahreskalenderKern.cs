namespace EPOS.UI.Bausteine;


/// <summary>Anmeldung einer Spur beim Kalender: Art bestimmt Pinsel und Anzeige.</summary>
public sealed record JahreskalenderSpur(JahreskalenderSpurart Art, string Kurz,
  string Name, IReadOnlyList<JahreskalenderBalken> Balken);

/// <summary>Ein Pinselstrich von <c>Von</c> bis <c>Bis</c>.</summary>
public sealed record JahreskalenderStrich(int Von, int Bis, JahreskalenderPinsel Pinsel);

/// <summary>Ein Tag des Jahreskalenders mit seinem Tagtyp.</summary>
/// <param name="Tag">Der Tag des Jahres, 1 = 1. Januar.</param>
/// <param name="Art">Wie der Tag zählt.</param>
/// <param name="Quelle">Woher der Tagtyp stammt (Feiertag, Ferien, Ausnahme); leer ohne.</param>
/// <param name="Brueckentag">Liegt der Tag zwischen einem Feiertag und dem Wochenende?</param>
public sealed record JahreskalenderTag(int Tag, JahreskalenderTagtyp Art, string Quelle = "", bool Brueckentag = false);

/// <summary>Wie ein Tag im Jahreskalender zählt; die Zahl trägt die Farbe der Zelle.</summary>
public enum JahreskalenderTagtyp
{
    Werktag,
    Wochenendtag,
    Feiertag,
    Ferien,
    WieSamstag,
    WieSonntag,
    Aus,
    Ausnahme,
    AusserhalbSaison,
}

/// <summary>Womit ein Zug Tage im Jahreskalender gemalt wird.</summary>
public enum JahreskalenderPinsel
{
    Werktag,
    Ferien,
    WieSamstag,
    WieSonntag,
    Aus,
}

/// <summary>Die Art einer Spur über dem Kalenderraster.</summary>
public enum JahreskalenderSpurart
{
    Feiertage,
    Ferien,
    Heizen,
    Kuehlen,
}
