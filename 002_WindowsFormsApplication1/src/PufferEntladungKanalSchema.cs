using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 423: die Entladung eines Pufferspeichers je Deckungskanal im Ergebnis
/// (<c>Tab_ErgebnisPufferspeicher</c>, in kWh wie <c>Entladung_gesamt</c>), in der Reihe der Kanäle
/// Heizung, Brauchwasser, Prozess, Kühlung; das <see cref="ErgebnisPufferspeicherModel"/> führt sie als
/// <c>Entladung_Kanal</c>.
/// </summary>
public static class PufferEntladungKanalSchema
{
    public const int SCHRITT = 423;

    private const string TABELLE = "Tab_ErgebnisPufferspeicher";

    /// <summary>Die Spalten mit ihrem Typ, je Kanal eine (Index = <see cref="Kanal"/>).</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Entladung_Heizung", "REAL"), ("Entladung_Brauchwasser", "REAL"), ("Entladung_Prozess", "REAL"), ("Entladung_Kuehlung", "REAL"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE)) return;
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(TABELLE + "." + name + " angelegt");
        }
    }
}
