namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Das Profil eines Stromverbrauchertyps im Dialog „Eingabe Profil Typ Stromverbraucher”:
/// Typname, Beschreibung und die Woche als 7 × 24 Stundenwerte (Tag Mo..So, Stunde 0..23).
/// </summary>
public sealed class TypProfilDaten
{
    /// <summary>Der gewählte Typ; leer, solange keiner gewählt ist.</summary>
    public string Typ { get; set; } = "";

    /// <summary>Die Beschreibung des Typs.</summary>
    public string Beschreibung { get; set; } = "";

    /// <summary>Die Stundenwerte der Woche, [Tag, Stunde].</summary>
    public double[,] Werte { get; set; } = new double[7, 24];

    /// <summary>
    /// Die 24 Stundenwerte eines Tages (0 = Montag). Ein Tag außerhalb der Werte ergibt lauter Nullen.
    /// </summary>
    public double[] Tag(int tag)
    {
        var stunden = new double[24];
        if (Werte == null || tag < 0 || tag >= Werte.GetLength(0)) return stunden;
        int anzahl = Math.Min(24, Werte.GetLength(1));
        for (int stunde = 0; stunde < anzahl; stunde++)
            stunden[stunde] = Werte[tag, stunde];
        return stunden;
    }

    /// <summary>
    /// Die Woche als eine Reihe von Montag 0 Uhr bis Sonntag 23 Uhr (Index Tag · 24 + Stunde).
    /// </summary>
    public double[] Wochenreihe()
    {
        var reihe = new double[7 * 24];
        for (int tag = 0; tag < 7; tag++)
            Array.Copy(Tag(tag), 0, reihe, tag * 24, 24);
        return reihe;
    }
}
