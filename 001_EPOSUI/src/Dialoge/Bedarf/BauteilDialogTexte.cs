using System.Globalization;
using WindowsFormsApplication1;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte des Bauteildialogs; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden. Dazu die Umrechnung der dreiwertigen Sonnenschutz-Auswahlen
/// (Vorgabe, ja, nein) zwischen Feldwert und Listenplatz.
/// </summary>
public sealed class BauteilDialogTexte
{
    public string LabelBezeichnung { get; set; } = Resource.BTDLG_LBL_BEZEICHNUNG;
    public string LabelArt { get; set; } = Resource.BTDLG_LBL_ART;
    public string LabelFlaeche { get; set; } = Resource.BTDLG_LBL_FLAECHE;
    public string LabelNeigung { get; set; } = Resource.BTDLG_LBL_NEIGUNG;
    public string LabelAzimut { get; set; } = Resource.BTDLG_LBL_AZIMUT;
    public string LabelRand { get; set; } = Resource.BTDLG_LBL_RAND;
    public string LabelNachbarzone { get; set; } = Resource.BTDLG_LBL_NACHBARZONE;
    public string LabelZuordnung { get; set; } = Resource.BTDLG_LBL_ZUORDNUNG;
    public string LabelTemperaturfaktor { get; set; } = Resource.BTDLG_LBL_TEMPERATURFAKTOR;
    public string LabelAbsorption { get; set; } = Resource.BTDLG_LBL_ABSORPTION;
    public string LabelEmission { get; set; } = Resource.BTDLG_LBL_EMISSION;
    public string LabelPsiL { get; set; } = Resource.BTDLG_LBL_PSIL;
    public string LabelVerschattung { get; set; } = Resource.BTDLG_LBL_VERSCHATTUNG;
    public string LabelSsFcDirekt { get; set; } = Resource.BTDLG_LBL_SS_FC_DIREKT;
    public string LabelSsFcDiffus { get; set; } = Resource.BTDLG_LBL_SS_FC_DIFFUS;
    public string LabelSsSteuerung { get; set; } = Resource.BTDLG_LBL_SS_STEUERUNG;
    public string LabelSsSchwelle { get; set; } = Resource.BTDLG_LBL_SS_SCHWELLE;
    public string LabelSsHeiztag { get; set; } = Resource.BTDLG_LBL_SS_HEIZTAG;
    public string LabelSsAutomatik { get; set; } = Resource.BTDLG_LBL_SS_AUTOMATIK;
    public string PlatzhalterSsFcDirekt { get; set; } = Resource.BTDLG_PLATZHALTER_SS_FC_DIREKT;
    public string PlatzhalterSsFcDiffus { get; set; } = Resource.BTDLG_PLATZHALTER_SS_FC_DIFFUS;
    public string ZeileZone { get; set; } = Resource.BTDLG_ZEILE_ZONE;

    public string RandAussenluft { get; set; } = Resource.BTDLG_RAND_AUSSENLUFT;
    public string RandErdreich { get; set; } = Resource.BTDLG_RAND_ERDREICH;
    public string RandUnbeheizt { get; set; } = Resource.BTDLG_RAND_UNBEHEIZT;
    public string RandZone { get; set; } = Resource.BTDLG_RAND_ZONE;
    public string RandVorgabeInnen { get; set; } = Resource.BTDLG_RAND_VORGABE_INNEN;
    public string RandVorgabeAussen { get; set; } = Resource.BTDLG_RAND_VORGABE_AUSSEN;

    public string ZuordnungAutomatisch { get; set; } = Resource.BTDLG_ZUORDNUNG_AUTO;
    public string ZuordnungInnen { get; set; } = Resource.BTDLG_ZUORDNUNG_IW;
    public string ZuordnungAussen { get; set; } = Resource.BTDLG_ZUORDNUNG_AW;

    /// <summary>Platzhalter der Schwelle, solange kein Azimut bekannt ist.</summary>
    public string SsSchwelleOhneAzimut { get; set; } = Resource.BTDLG_SS_SCHWELLE_OHNE_AZIMUT;
    /// <summary>Platzhalter der Schwelle mit dem Normwert ({0} in W/m²).</summary>
    public string SsSchwelleNorm { get; set; } = Resource.BTDLG_SS_SCHWELLE_NORM;

    /// <summary>Die Steuerungsarten: Platz 0 strahlungsgeführt, Platz 1 dauernd.</summary>
    public IReadOnlyList<(int, string)> SsSteuerungen { get; set; } =
        [(0, Resource.BTDLG_SS_STEUERUNG_STRAHLUNG), (1, Resource.BTDLG_SS_STEUERUNG_DAUERND)];

    /// <summary>Offen am Heiztag: Platz 0 wie das Gebäude, 1 ja, 2 nein (siehe <see cref="Wahlplatz"/>).</summary>
    public IReadOnlyList<(int, string)> SsHeiztagWahl { get; set; } =
        [(0, Resource.BTDLG_SS_HEIZTAG_GEBAEUDE), (1, Resource.BTDLG_SS_HEIZTAG_JA), (2, Resource.BTDLG_SS_HEIZTAG_NEIN)];

    /// <summary>Automatik: Platz 0 Vorgabe, 1 ja, 2 nein (siehe <see cref="Wahlplatz"/>).</summary>
    public IReadOnlyList<(int, string)> SsAutomatikWahl { get; set; } =
        [(0, Resource.BTDLG_SS_AUTOMATIK_VORGABE), (1, Resource.BTDLG_SS_AUTOMATIK_JA), (2, Resource.BTDLG_SS_AUTOMATIK_NEIN)];

    /// <summary>
    /// Der Platzhalter der Strahlungsschwelle: der Normwert nach Ausrichtung und Gebäudeart
    /// (<see cref="GebaeudeFestwerte.SonnenschutzSchwelleVorgabe"/>); ohne Azimut lässt sich der
    /// Sektor nicht bestimmen. Eine fehlende Neigung zählt nicht als Nordsektor.
    /// </summary>
    public string SsSchwellePlatzhalterFuer(double? azimut, double? neigung, bool nichtwohn)
    {
        if (azimut is not { } a) return SsSchwelleOhneAzimut;
        double schwelle = GebaeudeFestwerte.SonnenschutzSchwelleVorgabe(a, neigung ?? double.NaN, nichtwohn);
        return string.Format(CultureInfo.CurrentCulture, SsSchwelleNorm, schwelle.ToString("0", CultureInfo.CurrentCulture));
    }

    /// <summary>
    /// Die Herleitungszeile des Sonnenschutzes: gesperrt, wo er nicht bedient werden kann; ohne F_c
    /// der Hinweis „ohne“; sonst F_c direkt mit Herkunft, Steuerung und Strahlungsschwelle (gesetzt
    /// oder der Normwert aus <see cref="SsSchwellePlatzhalterFuer"/>).
    /// </summary>
    public string SonnenschutzZeile(bool bedienbar, double? fcDirekt, string herkunft, string? steuerung,
        SonnenschutzKontext kontext)
    {
        if (!bedienbar) return Resource.BTDLG_SONNENSCHUTZ_GESPERRT;
        if (fcDirekt is not { } fc) return Resource.BTDLG_SONNENSCHUTZ_OHNE;
        bool dauernd = string.Equals((steuerung ?? "").Trim(), "DAUERND", StringComparison.Ordinal);
        string steuerungText = dauernd ? Resource.BTDLG_SS_STEUERUNG_DAUERND : Resource.BTDLG_SS_STEUERUNG_STRAHLUNG;
        // A permanent shading has no threshold; otherwise the set one wins over the standard value.
        string schwelle = dauernd ? ""
            : kontext.Schwelle is { } w ? w.ToString("0", CultureInfo.CurrentCulture) + " W/m²"
            : SsSchwellePlatzhalterFuer(kontext.Azimut, kontext.Neigung, kontext.Nichtwohn);
        return string.Format(CultureInfo.CurrentCulture, Resource.BTDLG_SONNENSCHUTZ_HERKUNFT,
            fc.ToString("0.00", CultureInfo.CurrentCulture), herkunft, steuerungText, schwelle);
    }

    /// <summary>
    /// Die Herleitungszeile des Temperaturfaktors: gesperrt außerhalb der Randbedingung unbeheizt;
    /// ein eingetragener Faktor mit seiner Herkunft; ohne ihn der Vorschlag nach Raumart oder
    /// Neigung mit Fundstelle, ohne Vorschlag der Hinweis „leer“.
    /// </summary>
    public string TemperaturfaktorHerleitung(bool unbeheizt, double? faktor, string herkunft,
        TemperaturfaktorVorgaben.Eintrag? vorschlag, string? raumart)
    {
        if (!unbeheizt) return Resource.BTDLG_TEMPERATURFAKTOR_GESPERRT;
        if (faktor is { } f)
            return string.Format(CultureInfo.CurrentCulture,
                string.IsNullOrEmpty(herkunft) ? Resource.BTE_TF_HL_EINGABE : Resource.BTDLG_TEMPERATURFAKTOR_HERKUNFT,
                f.ToString("0.0#", CultureInfo.CurrentCulture), herkunft);
        if (vorschlag is null) return Resource.BTDLG_TEMPERATURFAKTOR_LEER;
        string wert = vorschlag.Wert.ToString("0.0#", CultureInfo.CurrentCulture);
        return raumart is { Length: > 0 }
            ? string.Format(CultureInfo.CurrentCulture, Resource.BTE_TF_HL_ART, raumart, wert, vorschlag.Fundstelle)
            : string.Format(CultureInfo.CurrentCulture, Resource.BTE_TF_HL_NEIGUNG, wert, vorschlag.Fundstelle);
    }

    /// <summary>Der Name einer Raumart der Temperaturfaktor-Vorgaben (BTE_UBART_…); ein unbekannter Schlüssel bleibt.</summary>
    public static string Raumart(string schluessel) =>
        string.IsNullOrEmpty(schluessel) ? Resource.BTE_UBART_LEER
            : Resource.ResourceManager.GetString("BTE_UBART_" + schluessel, Resource.Culture) ?? schluessel;

    /// <summary>Der Titel einer Raumart in der Auswahl: ihr Temperaturfaktor und seine Fundstelle.</summary>
    public static string RaumartTitel(double faktor, string fundstelle) =>
        string.Format(CultureInfo.CurrentCulture, Resource.BTE_UBART_TITEL,
            faktor.ToString("0.0#", CultureInfo.CurrentCulture), fundstelle);

    /// <summary>Der Listenplatz eines dreiwertigen Feldes: ohne Wert 0 (Vorgabe), ja 1, nein 2.</summary>
    public static int Wahlplatz(bool? wert) => wert switch
    {
        true => 1,
        false => 2,
        null => 0,
    };

    /// <summary>Die Umkehrung von <see cref="Wahlplatz"/>: 1 ja, 2 nein, jeder andere Platz ohne Wert.</summary>
    public static bool? AusWahlplatz(int? platz) => platz switch
    {
        1 => true,
        2 => false,
        _ => null,
    };
}
