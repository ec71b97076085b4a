using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung einer Zone oder eines Gebäudes. Dieser Teil gibt die Namen
/// der Felder der Konditionierungsmatrix: je Größe und Zeile, das Nachtfenster und den
/// Außenabstand der Lüftung. Die Namen dienen als Beschriftung und als Schlüssel der Fehlerfelder.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    /// <summary>Der Name einer Größe aus den Texten; Größen ohne eigenen Text mit ihrem Überschriftennamen.</summary>
    public static string Groessenname(KonditionierungTexte t, KonditionierungGroesse g) => g switch
    {
        KonditionierungGroesse.Heizen => t.GroesseHeizen,
        KonditionierungGroesse.Kuehlen => t.GroesseKuehlen,
        KonditionierungGroesse.Lueftung => t.GroesseLueftung,
        KonditionierungGroesse.Personen => t.GroessePersonen,
        KonditionierungGroesse.Geraete => t.GroesseGeraete,
        _ => KonditionierungDaten.Bundesname(g),
    };

    /// <summary>Der Name einer Zeile aus den Texten.</summary>
    private static string Zeilenname(KonditionierungTexte t, KonditionierungZeile z) => z switch
    {
        KonditionierungZeile.Nennwert => t.ZeileNennwert,
        KonditionierungZeile.Tag => t.ZeileTag,
        KonditionierungZeile.Nacht => t.ZeileNacht,
        KonditionierungZeile.Wochenende => t.ZeileWochenende,
        KonditionierungZeile.Ferien => t.ZeileFerien,
        _ => t.ZeileSaison,
    };

    /// <summary>Der Feldname einer Zelle: Größe und Zeile, etwa „Heizen – Tag“.</summary>
    public static string Feldname(KonditionierungTexte t, KonditionierungGroesse g, KonditionierungZeile z) =>
        Zusammen(Groessenname(t, g), Zeilenname(t, z));

    /// <summary>Der Feldname des Nachtfensters einer Größe.</summary>
    public static string Fensterfeldname(KonditionierungTexte t, KonditionierungGroesse g) =>
        Zusammen(Groessenname(t, g), t.LabelNachtfenster);

    /// <summary>Der Feldname des Außenabstands der Nachtlüftung.</summary>
    public static string DeltaTFeldname(KonditionierungTexte t) =>
        Zusammen(Groessenname(t, KonditionierungGroesse.Lueftung), t.LabelAussenabstand);

    private static string Zusammen(string links, string rechts) =>
        string.Format(CultureInfo.CurrentCulture, "{0} – {1}", links, rechts);
}
