using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>Ein Fahrplan-Sperrfenster einer Erzeugeranlage.</summary>
/// <param name="VonH">Beginn als Stunde des Tages, 0,00–24,00.</param>
/// <param name="DauerH">Dauer in Stunden.</param>
/// <param name="Wochentage">Wochentage als Bitmaske (Montag = 1 … Sonntag = 64).</param>
public sealed record FahrplanSperrfenster(double VonH, double DauerH, int Wochentage);

/// <summary>
/// Die kennzeichnenden Fahrplandaten einer Erzeugeranlage: Altfenster, alle Sperrfenster nach Wochentagen,
/// Wochenstunden aus dem Erzeugerzeitprogramm, Vorlauf-Maximum und Abschaltpunkt.
/// </summary>
public sealed record FahrplanErzeugerZeile(
    int IdAnlage,
    string Art,
    string Bezeichner,
    bool Altfenster,
    int AltfensterVon,
    int AltfensterBis,
    IReadOnlyList<FahrplanSperrfenster> Fenster,
    int WochenstundenAus,
    int WochenstundenTeil,
    bool ZeitprogrammGepflegt,
    double? VorlaufMaxC,
    double? AbschaltpunktC,
    bool TraegtFahrplan,
    bool Kaelteseite = false);

/// <summary>Die Fahrplandatenkarte einer Anlage: je Erzeugeranlage ihre Fahrplanangaben.</summary>
public sealed record FahrplanKarteDaten(IReadOnlyList<FahrplanErzeugerZeile> Erzeuger, string? Fehler = null)
{
    /// <summary>Liegt irgendwo ein Fahrplan vor?</summary>
    public bool IrgendeinFahrplan => Erzeuger.Any(e => e.TraegtFahrplan);
}

/// <summary>
/// Klartexte der Fahrplandaten, ohne Zugriff auf die Datenhaltung.
/// </summary>
public static class AnlageFahrplanTexte
{
    /// <summary>Die Sperrfenster der Erzeugeranlage, durch „; “ getrennt;
    /// ohne Fenster der Text für keine Sperre.</summary>
    public static string Sperrfenster(FahrplanErzeugerZeile z)
    {
        CultureInfo kultur = CultureInfo.CurrentCulture;
        var teile = new List<string>();
        // A legacy window whose start equals its end spans no time and is left out.
        if (z.Altfenster && z.AltfensterVon != z.AltfensterBis)
            teile.Add(string.Format(kultur, WindowsFormsApplication1.MyResource.Resource.GBB_ANL_FPL_ALTFENSTER, z.AltfensterVon, z.AltfensterBis));
        foreach (FahrplanSperrfenster f in z.Fenster)
            teile.Add(string.Format(kultur, WindowsFormsApplication1.MyResource.Resource.GBB_ANL_FPL_FENSTER,
                Tage(f.Wochentage), Uhr(f.VonH), f.DauerH.ToString("0.##", kultur)));
        // Only when neither a legacy window nor any blocking window exists is the no-block text
        // shown.
        return teile.Count == 0 ? WindowsFormsApplication1.MyResource.Resource.GBB_ANL_FPL_KEINE_SPERRE : string.Join("; ", teile);
    }

    /// <summary>Die Wochenstunden des Erzeugerzeitprogramms.</summary>
    public static string Wochenstunden(FahrplanErzeugerZeile z) =>
        string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.GBB_ANL_FPL_WOCHE, z.WochenstundenAus, z.WochenstundenTeil);

    /// <summary>Klartext zum Zeitprogramm: gepflegt oder ungepflegt.</summary>
    public static string Zeitprogramm(FahrplanErzeugerZeile z) =>
        z.ZeitprogrammGepflegt ? WindowsFormsApplication1.MyResource.Resource.GBB_ANL_FPL_GEPFLEGT : WindowsFormsApplication1.MyResource.Resource.GBB_ANL_FPL_NICHT_GEPFLEGT;

    /// <summary>Eine Temperatur in Grad Celsius, sonst „—“.</summary>
    public static string Temperatur(double? wert) =>
        wert is double temp ? temp.ToString("0.#", CultureInfo.CurrentCulture) + " °C" : "—";

    /// <summary>Die Wochentagsbitmaske als Klartext: täglich, Folgen ab drei Tagen als Bereich,
    /// sonst die einzelnen Tage.</summary>
    public static string Tage(int maske)
    {
        // Bits above 127 are ignored, so any mask with all seven weekday bits set reads as daily.
        if ((maske & 127) == 127) return WindowsFormsApplication1.MyResource.Resource.GBB_ANL_FPL_TAEGLICH;
        // AbbreviatedDayNames starts at Sunday (index 0), hence the shift in Name below.
        string[] namen = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
        // Maske: Montag = 1 … Sonntag = 64; Index der Tagesnamen: Montag = 1 … Sonntag = 0.
        string Name(int i) => namen[(i + 1) % 7];
        var teile = new List<string>();
        int i = 0;
        while (i < 7)
        {
            // Days not set in the mask are skipped; each set bit starts a run of consecutive days.
            if ((maske & (1 << i)) == 0) { i++; continue; }
            // j extends to the last day of the run; runs never wrap from Sunday to Monday.
            int j = i;
            while (j + 1 < 7 && (maske & (1 << (j + 1))) != 0) j++;
            // Three or more days form a range, e.g. mask 7 gives "Mon–Wed"; mask 3 gives "Mon,
            // Tue".
            if (j - i >= 2) teile.Add(Name(i) + "–" + Name(j));
            else for (int t = i; t <= j; t++) teile.Add(Name(t));
            // Continues after the run, so each day is listed only once.
            i = j + 1;
        }
        return string.Join(", ", teile);
    }

    private static string Uhr(double stunde)
    {
        // Splits fractional hours into hour and minute, e.g. 7.5 gives 7 and 30, shown as "07:30".
        int ganz = (int)Math.Floor(stunde);
        int minute = (int)Math.Round((stunde - ganz) * 60);
        // Full hours drop the minutes and the padding, e.g. 7.0 shows as "7".
        return minute == 0 ? ganz.ToString(CultureInfo.CurrentCulture)
            : ganz.ToString("00", CultureInfo.CurrentCulture) + ":" + minute.ToString("00", CultureInfo.CurrentCulture);
    }
}
