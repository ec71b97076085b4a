using System.Threading.Tasks;

namespace EPOS.UI.Dienste;

/// <summary>
/// Die Zwischenablage des Wirts. Sie ist freiwillig: wer sie nicht im Dienstverzeichnis findet,
/// zeigt den Text zum Abschreiben an.
/// </summary>
public interface IZwischenablage
{
    /// <summary>Legt den Text in die Zwischenablage; <c>false</c>, wenn das nicht ging.</summary>
    Task<bool> TextSetzenAsync(string text);
}
