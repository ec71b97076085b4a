using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 394: die Deckung einer Kältebedarfszeile des Projekts
/// (<c>Z_Projekt_Kaeltebedarf</c>, wie <see cref="Z_ProjektKaeltebedarfModel"/>): <c>Deckung</c>
/// „zentral“ (auch leer) oder „split“ (dezentral über ein Split-Gerät), der EER-Weg „fest“ oder
/// „linear“ mit zwei Stützpunkten, Energieträger und eigener Zähler des Kältestroms.
/// </summary>
public static class KaeltebedarfDeckungSchema
{
    public const int SCHRITT = 394;

    public const string TABELLE = "Z_Projekt_Kaeltebedarf";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Deckung", "TEXT"), ("EerWeg", "TEXT"), ("Eer1", "REAL"), ("Taussen1", "REAL"), ("Eer2", "REAL"), ("Taussen2", "REAL"),
        ("Kuehl_CarrierId", "INTEGER"), ("Kuehl_EigenerZaehler", "INTEGER"),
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
