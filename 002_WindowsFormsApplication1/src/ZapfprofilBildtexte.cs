using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1;

/// <summary>Beschriftungen des Tagesgangbilds im Zapfprofil; jeder Text wird beim Anlegen aus den Ressourcen gelesen.</summary>
public sealed class ZapfprofilBildtexte
{
    /// <summary>Titel des Bilds; {0} ist der Monat.</summary>
    public string Titel { get; set; } = R.ZPG_BILD_TAGESGANG;
    public string AchseStunde { get; set; } = R.ZPG_ACHSE_STUNDE;
    public string AchseLeistung { get; set; } = R.ZPG_ACHSE_LEISTUNG;
    public string Werktag { get; set; } = R.ZPG_TAGTYP_WERKTAG;
    public string Samstag { get; set; } = R.ZPG_TAGTYP_SAMSTAG;
    public string SonnFeiertag { get; set; } = R.ZPG_TAGTYP_SONNTAG;
    public string Zirkulation { get; set; } = R.ZPG_REIHE_ZIRKULATION;
    /// <summary>Name einer Bandgrenze; {0} sind die Grenzen des Bands.</summary>
    public string Band { get; set; } = R.ZPG_REIHE_BAND;
    /// <summary>Name des gezogenen Tags; {0} ist seine Nummer.</summary>
    public string GezogenerTag { get; set; } = R.ZPG_REIHE_GEZOGENER_TAG;
}
