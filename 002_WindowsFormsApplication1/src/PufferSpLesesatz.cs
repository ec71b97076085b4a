/*
 * Carries one read-in buffer storage record, with volume and losses kept as text; every string
 * starts empty except the description, which stays null until set, as does the heat exchanger
 * point.
 */
namespace WindowsFormsApplication1;

/// <summary>Eingelesener Satz des Vergleichstyps Pufferspeicher.</summary>
public sealed class PufferSpLesesatz
{
    public string m_szName { get; set; } = "";
    public string m_szNameDatei { get; set; } = "";
    public string m_szFirma { get; set; } = "";
    public string m_szTyp { get; set; } = "";
    public string m_szVolumen { get; set; } = "";
    public string m_szVerluste { get; set; } = "";
    public string? m_szBeschreibung { get; set; }
    public Waermetauscherpunkt? m_Waermetauscher { get; set; }
}
