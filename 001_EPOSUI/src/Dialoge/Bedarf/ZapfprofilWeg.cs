namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Woher das Zapfprofil des Trinkwarmwassers kommt: aus dem Bestand (ein vorhandenes Profil)
/// oder aus dem Zapfprofilgenerator.
/// </summary>
public enum ZapfprofilWeg
{
    /// <summary>Ein vorhandenes Profil aus dem Bestand.</summary>
    Bestand,
    /// <summary>Vom Zapfprofilgenerator erzeugt.</summary>
    Generator,
}
