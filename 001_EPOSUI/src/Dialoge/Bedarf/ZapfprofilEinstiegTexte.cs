using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte des Einstiegs ins Zapfprofil im Bedarfsprofil-Dialog (Rechenweg, Knopf, Leiste, Titel);
/// jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann danach überschrieben werden.
/// </summary>
public sealed class ZapfprofilEinstiegTexte
{
    public string LabelRechenweg { get; set; } = R.BPF_LBL_RECHENWEG_BW;
    public string OptionBestand { get; set; } = R.BPF_OPT_BESTANDSPROFILE;
    public string OptionZapfprofil { get; set; } = R.BPF_OPT_ZAPFPROFIL;
    public string HinweisRechenweg { get; set; } = R.BPF_HINW_RECHENWEG_BW;
    public string HinweisZapfprofilweg { get; set; } = R.BPF_HINW_ZAPFPROFILWEG;
    public string HinweisOhneZonen { get; set; } = R.BPF_HINW_ZAPFPROFIL_OHNE_ZONEN;
    public string LeisteZapfprofil { get; set; } = R.BPF_LBL_LEISTE_ZAPFPROFIL;
    public string Knopf { get; set; } = R.BPF_BTN_ZAPFPROFIL_BW;
    public string KnopfBearbeiten { get; set; } = R.BPF_BTN_ZAPFPROFIL_BW_BEARBEITEN;
    public string Titel { get; set; } = R.BPF_TITEL_ZAPFPROFILGENERATOR;
}
