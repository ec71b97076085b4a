using System.Collections.Generic;

using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;

namespace EPOS.UI.Dialoge.Solarthermie;

/// <summary>
/// Die Texte zum Steckbrief der Kollektoren.
/// </summary>
public sealed class SolarkollektorenSteckbriefTexte : SatzsteckbriefTexte
{
}

/// <summary>
/// Each Auswahl pair puts a card keyword on the left and an EPOS field name on the right. The names
/// do not match one to one, for example H0, K1, K2 and KDIFF map to eta0, a1, a2 and kdfu.
/// </summary>
public static class SolarkollektorenSteckbrief
{
    /// <summary>
    /// Die Steckbriefzeilen der Kollektoren – nach der festen Liste <see cref="Auswahl"/>.
    /// </summary>
    public static IReadOnlyList<Steckbriefzeile> Zeilen(
        IReadOnlyList<BrowserFeldwert> felder,
        ErzeugerDetail detail,
        SolarkollektorenSteckbriefTexte texte,
        (double, double)? kosten = null,
        IEnumerable<Steckbriefzeile>? zusatz = null)
        => Satzsteckbrief.Zeilen(felder, detail, Auswahl, texte, kosten, zusatz);

    /// <summary>
    /// Die feste Liste dieses Schemas: Stichwort der Linie im Kollektorensteckbrief
    /// und der EPOS-Feldname dahinter.
    /// </summary>
    public static readonly IReadOnlyList<(string Stichwort, string EposField)> Auswahl =
    [
        ("BEZEICHNER", "name"),
        ("FIRMA", "hersteller"),
        ("KOLLEKTORTYP", "bauart"),
        ("BEZUGSFLAECHE", "bezugsflaeche"),
        ("MODULFLAECHE", "bruttoflaeche"),
        ("APERTURFLAECHE", "aperturflaeche"),
        ("H0", "eta0"),
        ("K1", "a1"),
        ("K2", "a2"),
        ("KDIR", "kdir"),
        ("KDIFF", "kdfu"),
        ("GERAETEKOSTEN", "geraetekosten"),
    ];
}
