using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

public sealed partial record Vergleichssatz
{
    /// <summary>
    /// Der Satz aus den Vergleichsparametern eines Geräts: je Parameter der Anzeigetext mit der
    /// Einheit in Klammern und der Wert.
    /// </summary>
    public static Vergleichssatz AusParametern(Satzmarke marke, string name, IReadOnlyList<Parameterwert>? parameter)
        => new(marke, name ?? "", (parameter ?? Array.Empty<Parameterwert>())
            .Where(p => p?.Eintrag != null)
            .Select(p => (p.Eintrag.Einheit.Length > 0 ? p.Eintrag.Anzeigetext + " [" + p.Eintrag.Einheit + "]" : p.Eintrag.Anzeigetext,
                p.Wert ?? ""))
            .ToList());

    /// <summary>Der Satz aus einer Katalogzeile: je Spalte des Profils der Kopftext und der Text der Zeile.</summary>
    public static Vergleichssatz AusSpalten(Satzmarke marke, Katalogfilterprofil profil, Katalogfilterzeile zeile)
        => new(marke, zeile?.Bezeichner ?? "", profil == null || zeile == null
            ? Array.Empty<(string, string)>()
            : profil.Spalten.Select(s => (s.Kopftext, zeile.Text(s.Schluessel))).ToList());
}
