using System.Data;

namespace WindowsFormsApplication1;

/// <summary>
/// Die mitgelieferten Typkennfelder der Kältemaschinen im Katalog <c>Tab_Kaeltemaschine_STAMM</c>:
/// der gemeinsame Katalogschlüssel, unter dem die Einspieler der R744- und Sorptionssätze einen
/// Satz wiederfinden.
/// </summary>
public static class KaeltemaschinenTypkennfelder
{
    /// <summary>Ein Kaltwassersatz-Typkennfeld des Katalogs: die ID des Katalogsatzes und sein Bezeichner.</summary>
    public sealed record Typkennfeld(int Id, string Bezeichner)
    {
        /// <summary>Der Katalogsatz samt Kennlinie; <c>null</c>, wenn es ihn nicht mehr gibt.</summary>
        public KaeltemaschineModel Modell() => KaeltemaschineStammCtrl.Laden(Id);
    }

    /// <summary>Der Katalogschlüssel zu einem Bezeichner in der Kältemaschinen-Stammtabelle.</summary>
    public static string Schluessel(string bezeichner)
        => Katalogfassung.Schluesselstamm(Katalogfassung.Tabelle(KaeltemaschineStammCtrl.TABLE), bezeichner);

    /// <summary>
    /// Ist der Typ der eines Typkennfelds? Wie bei der Herkunft zählt der Anfang
    /// (<see cref="KaeltemaschineStammCtrl.TYP_TYPKENNFELD"/>, ohne Ränder, Groß-/Kleinschreibung zählt).
    /// </summary>
    public static bool IstTypkennfeldTyp(string? typ)
        => (typ ?? "").Trim().StartsWith(KaeltemaschineStammCtrl.TYP_TYPKENNFELD, StringComparison.Ordinal);

    /// <summary>
    /// Die Kaltwassersatz-Typkennfelder des Katalogs (Typ Typkennfeld), nach ID – ohne die
    /// R744- und Sorptionsvorlagen, die ihre eigenen Verzeichnisse haben. Ohne Tabelle leer.
    /// </summary>
    public static IReadOnlyList<Typkennfeld> Lesen()
    {
        var liste = new List<Typkennfeld>();
        if (!DataRepository.TabelleVorhanden(KaeltemaschineStammCtrl.TABLE)) return liste;
        var andere = new HashSet<string>(R744KatalogTypkennfelder.Alle.Select(t => t.Bezeichner), StringComparer.Ordinal);
        foreach (var t in SorptionsKatalogTypkennfelder.Alle()) andere.Add(t.Bezeichner);
        DataTable dt = DataRepository.GetDataTable(
            "SELECT \"ID\", \"Bezeichner\", \"Typ\" FROM \"" + KaeltemaschineStammCtrl.TABLE + "\" ORDER BY \"ID\"");
        foreach (DataRow r in dt.Rows)
        {
            string name = (StilleDb.Text(StilleDb.Feld(r, "Bezeichner")) ?? "").Trim();
            if (!IstTypkennfeldTyp(StilleDb.Text(StilleDb.Feld(r, "Typ"))) || andere.Contains(name)) continue;
            liste.Add(new Typkennfeld(StilleDb.Zahl(StilleDb.Feld(r, "ID")), name));
        }
        return liste;
    }
}
