/*
 * Turns refrigerant check records per producer into report rows, copying kind, device ID, label
 * and code, and taking the class from each check's result.
 */
namespace WindowsFormsApplication1;

/// <summary>Berichts-DTO je Erzeuger — identische GQ-/STP-Kopplung zur SME (ZHz 9.2.10)</summary>
public sealed record KaeltemittelBerichtszeile(
    KaeltemittelGeraeteart Art
  , int? ID_Geraet
  , string Bezeichner
  , string Code
  , KaeltemittelErgebnisklasse? Klasse)
{
    /// <summary>
    /// A null sequence yields an empty list, and null entries are skipped, so there can be fewer
    /// rows than checks.
    /// </summary>
    public static List<KaeltemittelBerichtszeile> Aus(IEnumerable<KaeltemittelErzeugerpruefung> pruefung)
    {
        var zeilen = new List<KaeltemittelBerichtszeile>();
        if (pruefung == null) return zeilen;
        foreach (var p in pruefung)
        {
            if (p == null) continue;
            // Klasse stays null when a check has no Ergebnis.
            zeilen.Add(new KaeltemittelBerichtszeile(p.Art, p.ID_Geraet, p.Bezeichner, p.Code, p.Ergebnis?.Klasse));
        }
        return zeilen;
    }
}
