using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Steckbrief eines Lastgangs der externen Wärmebedarfe: Name, Kanal, an einer Kühlzeile die
/// Kälteart, die Kennzahlen der Ganglinie und an einer Kühlzeile die Deckung.
/// </summary>
public static class WaermebedarfExternSteckbrief
{
    /// <summary>
    /// Die Zeilen des Steckbriefs in ihrer Abfolge. Ohne Satzname und ohne gewählte Projektzeile
    /// ist nichts gewählt: der Steckbrief bleibt leer. Kanal, Kälteart und Deckung erscheinen nur,
    /// wo sie gegeben sind; ohne Kennzahlen entfallen Jahresarbeit und Vollbenutzung.
    /// </summary>
    public static IReadOnlyList<Steckbriefzeile> Zeilen(
        string satzName, bool projektzeile,
        (string Kanal, string Text)? kanal,
        (string Art, string Text)? kaelte,
        (string Beschriftung, string? Text) jahresarbeit,
        GanglinienKennzahlen? kennzahlen,
        (string Beschriftung, string Einheit) vollbenutzung,
        string? deckung,
        WaermebedarfExternSteckbriefTexte texte)
    {
        var zeilen = new List<Steckbriefzeile>();
        if (string.IsNullOrEmpty(satzName) && !projektzeile)
            return zeilen;

        if (!string.IsNullOrEmpty(satzName))
            zeilen.Add(new Steckbriefzeile(texte.GruppeLastgang, satzName));
        if (kanal is { } k)
            zeilen.Add(new Steckbriefzeile(Ganglinienvergleich.Beschriftung(k.Kanal), k.Text));
        if (kaelte is { } a)
            zeilen.Add(new Steckbriefzeile(Ganglinienvergleich.Beschriftung(a.Art), a.Text));
        if (kennzahlen is not null)
        {
            zeilen.Add(new Steckbriefzeile(Ganglinienvergleich.Beschriftung(jahresarbeit.Beschriftung), jahresarbeit.Text));
            if (kennzahlen.VollbenutzungsstundenH is { } v)
                zeilen.Add(new Steckbriefzeile(Ganglinienvergleich.Beschriftung(vollbenutzung.Beschriftung),
                    Satzangaben.Zahl(v, ""), vollbenutzung.Einheit));
        }
        if (deckung is not null)
            zeilen.Add(new Steckbriefzeile(WindowsFormsApplication1.MyResource.Resource.DECK_GRUPPE, deckung));
        return zeilen;
    }
}
