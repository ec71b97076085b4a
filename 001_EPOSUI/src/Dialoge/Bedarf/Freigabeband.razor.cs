using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Das Freigabeband je Ort — ein Band über die 365 Tage, jeder Tag nach
/// seiner Klasse (Heizen, Kühlen, beides, keine). Rein grafisch, mit
/// Zeile je Ort, Legende und Hinweis.
/// </summary>
public partial class Freigabeband : ComponentBase
{
    /// <summary>Je Ort ein Band.</summary>
    [Parameter]
    public IReadOnlyList<KonditionierungFreigabeband>? Baender { get; set; }

    /// <summary>Texte der Oberfläche.</summary>
    [Parameter]
    public KonditionierungTexte Texte { get; set; } = new();

    /// <summary>
    /// The format text receives the place as {0}, then heating, cooling, both and no-release day
    /// counts as {1} to {4}.
    /// </summary>
    private string Zeile(KonditionierungFreigabeband b) => string.Format(
        CultureInfo.CurrentCulture, Texte.TextFreigabeZeile, b.Ort,
        b.TageHeizen, b.TageKuehlen, b.TageBeides, b.TageKeine);

    /// <summary>
    /// Aneinander hängende Tage gleicher Klasse zu Abschnitten — so wird
    /// je Abschnitt ein Rechteck gezeichnet statt je Tag.
    /// </summary>
    internal static IEnumerable<(int Start, int Laenge, int Klasse)> Abschnitte(
        IReadOnlyList<int> tage)
    {
        int start = 0;
        // Running to Count inclusive flushes the last run; an empty list yields nothing. Example:
        // [1,1,3,0,0] gives (0,2,1), (2,1,3), (3,2,0).
        for (int tag = 1; tag <= tage.Count; tag++)
        {
            // The tag == Count check must come first so tage[tag] is never read past the end.
            if (tag == tage.Count || tage[tag] != tage[start])
            {
                yield return (start, tag - start, tage[start]);
                start = tag;
            }
        }
    }
}
