using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 400: die Wahl „Typtage“ der Jahresreihe des Zapfprofils je Trinkwarmwasser-Zone
/// (<c>Tab_TwwZone</c>): ob der Weg gilt (<c>TyptageAktiv</c>, 0/1), die Klimazone und die Gebäudeart
/// der Typtage aus <c>Tab_TwwTyptag_STAMM</c>. Geschrieben und gelesen vom Zapfprofil, gerechnet in
/// <see cref="TwwZonenbedarf"/>.
/// </summary>
public static class TwwZoneTyptageSchema
{
    public const int SCHRITT = 400;

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("TyptageAktiv", "INTEGER"), ("TyptageKlimazone", "INTEGER"), ("TyptageGebaeudeart", "TEXT"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(DataRepository.TAB_TWW_ZONE, s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(DataRepository.TAB_TWW_ZONE)) return;
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(DataRepository.TAB_TWW_ZONE, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + DataRepository.TAB_TWW_ZONE + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(DataRepository.TAB_TWW_ZONE + "." + name + " angelegt");
        }
    }
}
