namespace WindowsFormsApplication1;


/// <summary>Wahlgruppen der Parametersätze: <c>Prüfungsparameter.xml</c> hinterlegt nach
/// Bauform <b>und</b> Volumenlage (<c>ladungsfaktor.m</c> 46–70), <c>Erzeugerparameter.xml</c>
/// nach Erzeugerart (<c>verzogerungszeiten.m</c> 72–84). Die Wahl folgt dem Projektstand.</summary>
internal static class A100Wahlschluessel
{
    // Prüfungsparameter: Ladungsfaktor
    /// <summary>Ladungsfaktor für gemischt stehend ("ladungsfaktor.m", 47).</summary>
    internal const string LADUNGSFAKTOR_GEMISCHT_VERTIKAL = "A100.Ladungsfaktor.Gemischt.Vertikal";

    /// <summary>Ladungsfaktor für gemischt waagerecht (Volumenlage aus der Geometrie,
    /// "ladungsfaktor.m", 51–59).</summary>
    internal const string LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_KLEIN =
        "A100.Ladungsfaktor.Gemischt.Horizontal.Klein";

    /// <summary>Ladungsfaktor für große, waagerechte Speicher ("ladungsfaktor.m", 52).</summary>
    internal const string LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_GROSS =
        "A100.Ladungsfaktor.Gemischt.Horizontal.Gross";

    /// <summary>Volumenlagen-Grenze ("ladungsfaktor.m", 51/58).</summary>
    internal const string LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_VOLUMENGRENZE =
        "A100.Ladungsfaktor.Gemischt.Horizontal.Volumengrenze";

    /// <summary>Ladungsfaktor für Ladespeicher mit separatem Ladesystem
    /// ("ladungsfaktor.m", 62–70).</summary>
    internal const string LADUNGSFAKTOR_SPEICHERLADESYSTEM = "A100.Ladungsfaktor.Speicherladesystem";

    // Erzeugerparameter: Verzögerung
    /// <summary>Verzögerung Wandgerät/Alu ("verzogerungszeiten.m", 73–74).</summary>
    internal const string VERZOEGERUNG_WANDGERAET_ALU =
        "A100.Verzoegerung.Erzeuger.WandgeraetAlu";

    /// <summary>Verzögerung Wärmepumpe ("verzogerungszeiten.m", 75–76).</summary>
    internal const string VERZOEGERUNG_WAERMEPUMPE = "A100.Verzoegerung.Erzeuger.Waermepumpe";

    /// <summary>Verzögerung Standkessel/KWK ("verzogerungszeiten.m", 77–78).</summary>
    internal const string VERZOEGERUNG_STANDKESSEL_KWK =
        "A100.Verzoegerung.Erzeuger.StandkesselKwk";

    /// <summary>Verzögerung Pelletkessel und Hackschnitzel-Feuerung ("verzogerungszeiten.m", 79–80).</summary>
    internal const string VERZOEGERUNG_PELLETKESSEL =
        "A100.Verzoegerung.Erzeuger.Pelletkessel";

    /// <summary>Verzögerung Holzkessel ("verzogerungszeiten.m", 81–82).</summary>
    internal const string VERZOEGERUNG_HOLZKESSEL =
        "A100.Verzoegerung.Erzeuger.Holzkessel";

    /// <summary>Zusatzverzögerung Verteilung ("verzogerungszeiten.m", 83).</summary>
    internal const string VERZOEGERUNG_VERTEILUNG =
        "A100.Verzoegerung.Verteilung";

    /// <summary>Übertemperaturfaktor Kessel ("verzogerungszeiten.m", 11–14).</summary>
    internal const string F_HG_THETA_KESSEL =
        "A100.Verzoegerung.f_HG_theta.Kessel";

    /// <summary>Übertemperaturfaktor Wärmepumpe ("verzogerungszeiten.m", 11–14).</summary>
    internal const string F_HG_THETA_WAERMEPUMPE =
        "A100.Verzoegerung.f_HG_theta.Waermepumpe";

    /// <summary>Übertemperaturfaktor BHKW ("verzogerungszeiten.m", 11–14).</summary>
    internal const string F_HG_THETA_KWK =
        "A100.Verzoegerung.f_HG_theta.Kwk";

    /// <summary>Mindestwertfaktor Pelletkessel ("verzogerungszeiten.m", 30).</summary>
    internal const string F_HG_Q_PELLETKESSEL_MIN =
        "A100.Verzoegerung.f_HG_Q.Pelletkessel.Min";

    /// <summary>Maximalwertfaktor Pelletkessel ("verzogerungszeiten.m", 30).</summary>
    internal const string F_HG_Q_PELLETKESSEL_MAX =
        "A100.Verzoegerung.f_HG_Q.Pelletkessel.Max";

    /// <summary>Mindestwertfaktor Hackschnitzel-Feuerung ("verzogerungszeiten.m", 32).</summary>
    internal const string F_HG_Q_HACKSCHNITZELKESSEL_MIN =
        "A100.Verzoegerung.f_HG_Q.Hackschnitzelkessel.Min";

    /// <summary>Maximalwertfaktor Hackschnitzel-Feuerung ("verzogerungszeiten.m", 32).</summary>
    internal const string F_HG_Q_HACKSCHNITZELKESSEL_MAX =
        "A100.Verzoegerung.f_HG_Q.Hackschnitzelkessel.Max";

    /// <summary>Faktor f_HG_Q für übrige Kessel ("verzogerungszeiten.m", 25).</summary>
    internal const string F_HG_Q_UEBRIGE_KESSEL =
        "A100.Verzoegerung.f_HG_Q.UebrigeKessel";

    // Prüfungsparameter Übertemperatur
    /// <summary>Ladetemperatur für Kessel ("ladetemp.m", 38).</summary>
    internal const string LADETEMPERATUR_KESSEL =
        "A100.Uebertrager.Ladetemperatur.Kessel";

    /// <summary>Ladetemperatur für BHKW ("ladetemp.m", 40).</summary>
    internal const string LADETEMPERATUR_BHKW =
        "A100.Uebertrager.Ladetemperatur.Bhkw";

    /// <summary>Ladetemperatur für Wärmepumpe ("ladetemp.m", 42).</summary>
    internal const string LADETEMPERATUR_WAERMEPUMPE =
        "A100.Uebertrager.Ladetemperatur.Waermepumpe";

    /// <summary>Die fünf Ladungsfaktor-Schlüssel (Prüfungsparameter).</summary>
    internal static readonly string[] LADUNGSFAKTOR_WAHL =
    {
        LADUNGSFAKTOR_GEMISCHT_VERTIKAL,
        LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_KLEIN,
        LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_GROSS,
        LADUNGSFAKTOR_GEMISCHT_HORIZONTAL_VOLUMENGRENZE,
        LADUNGSFAKTOR_SPEICHERLADESYSTEM,
    };

    /// <summary>Die sechs Verzögerungs-Schlüssel (Erzeugerparameter).</summary>
    internal static readonly string[] VERZOEGERUNG_WAHL =
    {
        VERZOEGERUNG_WANDGERAET_ALU,
        VERZOEGERUNG_WAERMEPUMPE,
        VERZOEGERUNG_STANDKESSEL_KWK,
        VERZOEGERUNG_PELLETKESSEL,
        VERZOEGERUNG_HOLZKESSEL,
        VERZOEGERUNG_VERTEILUNG,
    };

    /// <summary>Die drei Ladetemperatur-Schlüssel (Prüfungsparameter).</summary>
    internal static readonly string[] LADETEMPERATUR_WAHL =
    {
        LADETEMPERATUR_KESSEL,
        LADETEMPERATUR_BHKW,
        LADETEMPERATUR_WAERMEPUMPE,
    };
}
