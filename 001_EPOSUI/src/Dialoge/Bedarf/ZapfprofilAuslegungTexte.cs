using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Texte der Zapfprofil-Auslegung; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann danach überschrieben werden.</summary>
public sealed class ZapfprofilAuslegungTexte
{
    public string Titel { get; set; } = R.ZPG_AUS_TITEL;
}
