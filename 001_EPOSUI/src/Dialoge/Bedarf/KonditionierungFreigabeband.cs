namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Das Freigabeband eines Orts (Gebäude oder Zone): je Tag des Jahres die Klasse der Freigabe –
/// 0 keine, 1 Heizen, 2 Kühlen, 3 beides – und die Zahl der Tage je Klasse.
/// </summary>
/// <param name="Ort">Der Name des Orts, wie ihn die Zeile des Bands nennt.</param>
/// <param name="Tage">Die Klasse je Tag, vom 1. Januar an.</param>
public sealed record KonditionierungFreigabeband(string Ort, IReadOnlyList<int> Tage)
{
    /// <summary>Die Tage ohne Freigabe.</summary>
    public int TageKeine => Zaehlen(0);

    /// <summary>Die Tage, an denen nur das Heizen freigegeben ist.</summary>
    public int TageHeizen => Zaehlen(1);

    /// <summary>Die Tage, an denen nur das Kühlen freigegeben ist.</summary>
    public int TageKuehlen => Zaehlen(2);

    /// <summary>Die Tage, an denen Heizen und Kühlen freigegeben sind.</summary>
    public int TageBeides => Zaehlen(3);

    private int Zaehlen(int klasse) => Tage?.Count(t => t == klasse) ?? 0;
}
