namespace WindowsFormsApplication1;

/// <summary>Ein Emissionswert pro Abrechnungsschritt – analog zum VBA-Schema 400808 (ohne Maschinen-Kopf; Schritt ist die Kopfzeile).</summary>
public class EmissionsSpeicherschritt
{
    public string Art = "";      // "Herstellung" | "Betrieb" | "Energieeinsatz" | "Energiebereitstellung"
    public string Kuerzel = "";  // Konstanten-Kürzel, z. B. "EDC_B", "EDC_1", "F_DK" …
    public string Quelle = "";   // "Raumklimazentrale" | "Zone" | "Gebäude"
    public string QuelleText = "";
    public string Klartext = "";
    public double? Wert;
    public bool IstCo2e;
    public int? HerkunftId;      // Id_Zone bzw. Id_Gebäude
    public int WertId;

    /// <summary>
    /// Only Klartext is shown, so two steps with equal Klartext but different Art or Wert look the
    /// same wherever ToString is used.
    /// </summary>
    public override string ToString() => Klartext;
}
