using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 422: die Deckung einer Kühlzeile der Lastgänge (<c>Z_ProjektWaermebedarf</c>) in den Spalten
/// des Schritts <see cref="KaeltebedarfDeckungSchema.SCHRITT"/>, die <see cref="Z_ProjektKaeltebedarfCtrl.LastgangDeckungLesbar"/>
/// und die Wärmebedarfsseite lesen und schreiben.
/// </summary>
public static class LastgangDeckungSchema
{
    public const int SCHRITT = 422;

    private const string TABELLE = "Z_ProjektWaermebedarf";

    public static bool Vollstaendig() => !DataRepository.TabelleVorhanden(TABELLE)
        || KaeltebedarfDeckungSchema.SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE)) return;
        foreach (var (name, typ) in KaeltebedarfDeckungSchema.SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(TABELLE + "." + name + " angelegt");
        }
    }
}
