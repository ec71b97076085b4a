using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Rückfragen der Konditionierung; jeder Text wird beim Anlegen aus den Ressourcen gelesen und
/// kann danach überschrieben werden.
/// </summary>
public sealed class KonditionierungFragetexte
{
    /// <summary>Die Rückfrage vor dem Löschen einer Vorlage; {0} ist ihr Name.</summary>
    public string VorlageLoeschen { get; set; } = R.KOND_FRAGE_VORLAGE_LOESCHEN;
}
