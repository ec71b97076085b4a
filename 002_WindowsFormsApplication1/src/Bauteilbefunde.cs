namespace WindowsFormsApplication1;

/// <summary>
/// Der Befund einer Bauteilzeile des Gebäudeimports: zuerst zählt, was am Körper des Bauteils
/// nicht lesbar war, dann fehlende Eigenschaften (Fläche, U-Wert oder Aufbau).
/// </summary>
internal static class Bauteilbefunde
{
    /// <summary>
    /// Der Grund des Befunds: der Körpergrund der Zeile, sonst <see cref="Bauteilbefundgrund.OhneFlaeche"/>
    /// ohne positive Fläche, sonst <see cref="Bauteilbefundgrund.OhneUWert"/> ohne positiven U-Wert und
    /// ohne Aufbau, sonst <see cref="Bauteilbefundgrund.Keiner"/>.
    /// </summary>
    internal static Bauteilbefundgrund Grund(GebaeudeBauteilzeile z)
    {
        if (z?.Bauteil == null)
            return Bauteilbefundgrund.Keiner;
        if (z.Koerpergrund != Bauteilbefundgrund.Keiner)
            return z.Koerpergrund;
        if (!(z.Bauteil.Flaeche > 0))
            return Bauteilbefundgrund.OhneFlaeche;
        if (!(z.Bauteil.U_Wert > 0) && z.Bauteil.ID_Aufbau == null)
            return Bauteilbefundgrund.OhneUWert;
        return Bauteilbefundgrund.Keiner;
    }

    /// <summary>Der Befund zum Grund: fehlende Fläche oder fehlender U-Wert heißt ohne Eigenschaften,
    /// jeder Körpergrund heißt Körper unlesbar.</summary>
    internal static Bauteilbefund Befund(Bauteilbefundgrund grund) => grund switch
    {
        Bauteilbefundgrund.Keiner => Bauteilbefund.Ohne,
        Bauteilbefundgrund.OhneUWert or Bauteilbefundgrund.OhneFlaeche => Bauteilbefund.OhneEigenschaften,
        _ => Bauteilbefund.KoerperUnlesbar,
    };
}
