using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>Die Beschriftungen des <see cref="Stammblatt"/>s und seiner <see cref="Vergleichstabelle"/>.</summary>
public sealed class Stammblatttexte
{
    /// <summary>Die Beschriftung des Blatts für Hilfsgeräte.</summary>
    public string Beschriftung { get; set; } = R.ADM_SB_TITEL;

    /// <summary>Steht statt des Inhalts, wenn nichts gewählt ist.</summary>
    public string Leer { get; set; } = R.ADM_SB_LEER;
    public string ZurListe { get; set; } = R.ADM_SB_LISTE;
    public string Kenndaten { get; set; } = R.ADM_SB_KENNDATEN;
    public string Kosten { get; set; } = R.ADM_SB_KOSTEN;

    /// <summary>Der Hinweis an einem Satz der Auslieferung; leer: kein Hinweis.</summary>
    public string NurLesen { get; set; } = R.ADM_SB_NUR_LESEN;

    /// <summary>Der Hinweis an einem entsperrten Satz; leer: kein Hinweis.</summary>
    public string Entsperrt { get; set; } = R.ADM_SB_ENTSPERRT;

    public string VergleichTitel { get; set; } = "Vergleich";

    /// <summary>{0} die Zahl der verglichenen Sätze.</summary>
    public string VergleichSaetze { get; set; } = R.ADM_VG_SAETZE;

    /// <summary>{0} der Name des Satzes, zu dem es zurückgeht.</summary>
    public string VergleichZurueck { get; set; } = R.ADM_VG_ZURUECK;
    public string VergleichNurLesen { get; set; } = R.ADM_VG_NUR_LESEN;
    public string VergleichNurAbweichende { get; set; } = R.ADM_VG_NUR_ABWEICHENDE;
    public string VergleichKeineAbweichung { get; set; } = R.ADM_VG_KEINE_ABWEICHUNG;
}
