using System;
using System.Collections.Generic;
using System.Globalization;
using SpeicherEngine;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Die Auswahllisten der Import-Optionen einer Ganglinie: je Liste die Werte und ihre Texte in
/// derselben Reihenfolge, dazu das Umrechnen zwischen Listenplatz und Wert.
/// </summary>
public static class GanglinienOptionenModell
{
    /// <summary>Semikolon, Komma, Tabulator, senkrechter Strich, keines (eine Spalte).</summary>
    public static readonly char[] Trennzeichenwerte = { ';', ',', '\t', '|', '\0' };

    public static readonly char[] Dezimalwerte = { ',', '.' };

    public static readonly GanglinienEinheit[] Einheitswerte = { GanglinienEinheit.Kw, GanglinienEinheit.KwhJeIntervall };

    /// <summary>Aus der Datei ermitteln, stündlich, viertelstündlich (auf Stunden verteilt).</summary>
    public static readonly GanglinienRaster[] Rasterwerte = { GanglinienRaster.Default, GanglinienRaster.Stunde, GanglinienRaster.Variabel };

    public static readonly IntervallKonvention[] Konventionswerte = { IntervallKonvention.Default, IntervallKonvention.Anfang, IntervallKonvention.Ende };

    /// <summary>Das Zeitintervall der Verwaltung: stündlich oder viertelstündlich.</summary>
    private static readonly GanglinienRaster[] ADMIN_RASTER = { GanglinienRaster.Stunde, GanglinienRaster.Variabel };

    public static IReadOnlyList<string> TrennzeichenTexte() =>
        new[] { R.IMPORT_TRENN_SEMIKOLON, R.IMPORT_TRENN_KOMMA, R.IMPORT_TRENN_TABULATOR, R.IMPORT_TRENN_PIPE, R.IMPORT_TRENN_KEINES };

    public static IReadOnlyList<string> DezimalTexte() => new[] { R.IMPORT_DEZ_KOMMA, R.IMPORT_DEZ_PUNKT };

    public static IReadOnlyList<string> EinheitTexte() => new[] { R.IMPORT_EINHEIT_KW, R.IMPORT_EINHEIT_KWH };

    public static IReadOnlyList<string> RasterTexte() => new[] { R.IMPORT_RASTER_AUTO, R.IMPORT_RASTER_STUNDE, R.IMPORT_RASTER_VIERTEL };

    public static IReadOnlyList<string> KonventionTexte() => new[] { R.IMPORT_KONV_AUTO, R.IMPORT_KONV_ANFANG, R.IMPORT_KONV_ENDE };

    public static IReadOnlyList<string> AdminRasterTexte() => new[] { R.IMPORT_RASTER_STUNDE, R.IMPORT_RASTER_VIERTEL };

    /// <summary>Das Raster zum Platz der Verwaltungsliste; stündlich bei einem Platz außerhalb.</summary>
    public static GanglinienRaster RasterAusIndex(int index) => Wert(ADMIN_RASTER, index, GanglinienRaster.Stunde);

    /// <summary>Die Wertspalten „Spalte 1“ … „Spalte n“.</summary>
    public static IReadOnlyList<string> SpaltenTexte(int spalten)
    {
        var texte = new List<string>();
        for (var i = 0; i < spalten; i++)
            texte.Add(string.Format(CultureInfo.CurrentCulture, R.IMPORT_SPALTE_N, i + 1));
        return texte;
    }

    /// <summary>Die Zeitspalten: vorn „keine“ (ohne Zeitspalte), dann die Spalten.</summary>
    public static IReadOnlyList<string> ZeitspaltenTexte(int spalten)
    {
        var texte = new List<string> { R.IMPORT_SPALTE_KEINE };
        texte.AddRange(SpaltenTexte(spalten));
        return texte;
    }

    /// <summary>Der Platz des Werts in der Liste; <paramref name="ersatz"/>, wenn er fehlt.</summary>
    public static int Index<T>(T[] werte, T wert, int ersatz)
    {
        var i = Array.IndexOf(werte, wert);
        return i >= 0 ? i : ersatz;
    }

    /// <summary>Der Wert am Platz; <paramref name="ersatz"/> bei einem Platz außerhalb der Liste.</summary>
    public static T Wert<T>(T[] werte, int index, T ersatz) =>
        index >= 0 && index < werte.Length ? werte[index] : ersatz;

    /// <summary>Der Platz, auf die Liste begrenzt (0 … anzahl − 1); −1 bei leerer Liste.</summary>
    public static int Grenzen(int platz, int anzahl) => Math.Min(Math.Max(platz, 0), anzahl - 1);
}
