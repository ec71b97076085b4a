namespace WindowsFormsApplication1;

/// <summary>
/// Die mitgelieferten Typkennfelder der Kältemaschinen im Katalog <c>Tab_Kaeltemaschine_STAMM</c>:
/// der gemeinsame Katalogschlüssel, unter dem die Einspieler der R744- und Sorptionssätze einen
/// Satz wiederfinden.
/// </summary>
public static class KaeltemaschinenTypkennfelder
{
    /// <summary>Der Katalogschlüssel zu einem Bezeichner in der Kältemaschinen-Stammtabelle.</summary>
    public static string Schluessel(string bezeichner)
        => Katalogfassung.Schluesselstamm(Katalogfassung.Tabelle(KaeltemaschineStammCtrl.TABLE), bezeichner);
}
