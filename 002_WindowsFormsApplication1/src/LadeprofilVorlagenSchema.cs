using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 385: die Katalogvorlagen der Ladeprofile (<see cref="LadeprofilVorlagenSaat"/>). Legt die
/// fehlenden Vorlagen als ausgelieferte Sätze im Katalog der Stromverbraucher an; bestehende Sätze bleiben.
/// Die Schritte des Ladeprofils (276, 288) legen nur die Tabellen an.
/// </summary>
public static class LadeprofilVorlagenSchema
{
    public const int SCHRITT = 385;

    /// <summary>Nichts zu tun ohne die Tabellen des Ladeprofils oder wenn keine Vorlage fehlt.</summary>
    public static bool Vollstaendig() => !LadeprofilCtrl.SchemaVorhanden() || LadeprofilVorlagenSaat.Offen() == 0;

    /// <summary>Legt die fehlenden Vorlagen an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        int neu = LadeprofilVorlagenSaat.StelleSicher();
        bericht?.Add(neu.ToString(CultureInfo.InvariantCulture) + " Ladevorlagen angelegt");
    }
}
