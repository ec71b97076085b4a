using System;
using System.Collections.Generic;
using System.Linq;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace KiKern;

/// <summary>
/// Die Felder der Vorgabe-Matrix der Konditionierung: je Größe (Heizen, Kühlen, Lüftung, Geräte,
/// Personen) eine Zelle je Zeile (Nennwert, Tag, Nacht, Wochenende, Ferien; Heizen und Kühlen
/// dazu die Saison), am Gebäude dazu je Größe die Wahl einer Vorlage. Der Schlüssel einer Zelle
/// ist <c>Größe.Zeile</c> (etwa <c>Heizen.Tag</c>). Die Zellen sind Text, denn sie tragen auch
/// „aus“, Zeitfenster wie „22–6“ und Anteile; eine leere Zelle erbt.
/// </summary>
public static class KiKonditionierungsfelder
{
    /// <summary>Sicht der Gebäudekatalog-Maske; die Gebäudefelder hängen an ihrer Konditionierung.</summary>
    public const string GEBAEUDESICHT = "GebaeudeKatalogKiSicht.Konditionierung";

    /// <summary>Sicht des Zonenfensters; sie liest und setzt die Zellen über ihren Schlüssel.</summary>
    public const string ZONENSICHT = "ZonenKiSicht";

    private static readonly string[] ZEILEN = { "Nennwert", "Tag", "Nacht", "Wochenende", "Ferien" };

    /// <summary>Die Felder am Gebäude: alle fünf Größen mit ihren Zellen und der Vorlagenwahl.</summary>
    public static IEnumerable<KiDialogFeld> Dialogfelder()
    {
        foreach (var groesse in Groessen())
        {
            foreach (var feld in Zellen(GEBAEUDESICHT, groesse)) yield return feld;
            yield return new KiDialogFeld(Feldname(groesse.Schluessel, "Vorlage"),
                GEBAEUDESICHT + "." + groesse.Schluessel + ".Vorlage",
                groesse.Anzeige + " – " + R.KOND_LBL_ZEILE_VORLAGE, KiParameterTyp.Auswahl,
                R.KOND_LBL_VORLAGE_AUSWAHL, null, true);
        }
    }

    /// <summary>Die Felder einer Zone: die Zellen ohne die Kühlspalte, die an einer Zone gesperrt bleibt.</summary>
    public static IEnumerable<KiDialogFeld> ZonenDialogfelder() =>
        Groessen().Where(g => g.Schluessel != "Kuehlen").SelectMany(g => Zellen(ZONENSICHT, g));

    /// <summary>
    /// Das Zonenfeld zu einem Feldnamen (<c>kond_heizen_tag</c>) oder Tafelschlüssel (<c>Heizen.Tag</c>);
    /// Groß- und Kleinschreibung zählen nicht. <c>null</c>, wenn die Zone kein solches Feld hat.
    /// </summary>
    public static KiDialogFeld? FindeZone(string schluessel)
    {
        if (string.IsNullOrWhiteSpace(schluessel)) return null;
        string gesucht = schluessel.Trim();
        return ZonenDialogfelder().FirstOrDefault(f =>
            string.Equals(f.Name, gesucht, StringComparison.OrdinalIgnoreCase)
            || string.Equals(f.Eigenschaftspfad.Substring(ZONENSICHT.Length + 1), gesucht, StringComparison.OrdinalIgnoreCase));
    }

    private sealed record Groesse(string Schluessel, string Anzeige, string? Einheit, string? Anteilseinheit, bool MitSaison);

    // Geräte und Personen tragen im Nennwert die Leistung, in den übrigen Zeilen Anteile in Prozent.
    private static IEnumerable<Groesse> Groessen() => new[]
    {
        new Groesse("Heizen", R.KOND_LBL_GROESSE_HEIZEN, "°C", "°C", true),
        new Groesse("Kuehlen", R.KOND_LBL_GROESSE_KUEHLEN, "°C", "°C", true),
        new Groesse("Lueftung", R.KOND_LBL_GROESSE_LUEFTUNG, "1/h", "1/h", false),
        new Groesse("Geraete", R.KOND_LBL_GROESSE_GERAETE, "W", "%", false),
        new Groesse("Personen", R.KOND_LBL_GROESSE_PERSONEN, "W", "%", false),
    };

    private static IEnumerable<KiDialogFeld> Zellen(string sicht, Groesse g)
    {
        foreach (var zeile in ZEILEN)
        {
            yield return new KiDialogFeld(Feldname(g.Schluessel, zeile), sicht + "." + g.Schluessel + "." + zeile,
                g.Anzeige + " – " + Zeilentext(zeile), KiParameterTyp.Text, R.KOND_LBL_MATRIX,
                zeile == "Nennwert" ? g.Einheit : g.Anteilseinheit, true);
        }
        // Start und Ende der Saison als Tag und Monat; leer heißt ganzjährig.
        if (g.MitSaison)
            yield return new KiDialogFeld(Feldname(g.Schluessel, "Saison"), sicht + "." + g.Schluessel + ".Saison",
                g.Anzeige + " – " + R.KOND_LBL_ZEILE_SAISON, KiParameterTyp.Text, R.KOND_LBL_MATRIX, null, true);
    }

    private static string Zeilentext(string zeile) => zeile switch
    {
        "Nennwert" => R.KOND_LBL_ZEILE_NENNWERT,
        "Tag" => R.KOND_LBL_ZEILE_TAG,
        "Nacht" => R.KOND_LBL_ZEILE_NACHT,
        "Wochenende" => R.KOND_LBL_ZEILE_WOCHENENDE,
        _ => R.KOND_LBL_ZEILE_FERIEN,
    };

    private static string Feldname(string groesse, string zeile) =>
        ("kond_" + groesse + "_" + zeile).ToLowerInvariant();
}
