using System;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil gibt die Regeln der Matrix: welche Zellen
/// es je Größe gibt, welche Anteile sind, welche „aus“ kennen und welche der alte Weg liest, dazu
/// die Prüfanker der Zellen und Kalender und die kleinen Typen der Vorlagen-, Behebungs- und
/// Sammelwege.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    /// <summary>Die Zeilen der Matrix in ihrer Reihenfolge.</summary>
    public static IReadOnlyList<KonditionierungZeile> Zeilen { get; } = new[]
    {
        KonditionierungZeile.Nennwert, KonditionierungZeile.Tag, KonditionierungZeile.Nacht,
        KonditionierungZeile.Wochenende, KonditionierungZeile.Ferien, KonditionierungZeile.Saison,
    };

    /// <summary>
    /// Die Größe des Kerns zu einer Größe der Matrix; null für Größen außerhalb der Matrix.
    /// </summary>
    internal static Konditionierungsgroesse? Kerngroesse(KonditionierungGroesse g) => g switch
    {
        KonditionierungGroesse.Heizen => Konditionierungsgroesse.Heizsoll,
        KonditionierungGroesse.Kuehlen => Konditionierungsgroesse.Kuehlsoll,
        KonditionierungGroesse.Lueftung => Konditionierungsgroesse.Lueftung,
        KonditionierungGroesse.Personen => Konditionierungsgroesse.Personen,
        KonditionierungGroesse.Geraete => Konditionierungsgroesse.Geraete,
        _ => null,
    };

    /// <summary>
    /// Ob es die Zelle gibt: einen Nennwert nur bei den Größen mit Nennwert (Lüftung, Personen,
    /// Geräte), eine Saison nur bei den Sollwerten (Heizen, Kühlen); Tag, Nacht, Wochenende und
    /// Ferien bei jeder Größe der Matrix.
    /// </summary>
    public static bool Gibt(KonditionierungGroesse g, KonditionierungZeile z)
    {
        if (Kerngroesse(g) is not Konditionierungsgroesse k)
            return false;
        return z switch
        {
            KonditionierungZeile.Nennwert => Konditionierungsgroessen.HatNennwert(k),
            KonditionierungZeile.Saison => !Konditionierungsgroessen.HatNennwert(k),
            _ => true,
        };
    }

    /// <summary>
    /// Ob die Zelle einen Anteil in Prozent trägt: die Zeitzeilen der Personen und Geräte, die
    /// ihren Nennwert anteilig nehmen.
    /// </summary>
    public static bool IstAnteil(KonditionierungGroesse g, KonditionierungZeile z) =>
        g is KonditionierungGroesse.Personen or KonditionierungGroesse.Geraete
        && Gibt(g, z) && z is not (KonditionierungZeile.Nennwert or KonditionierungZeile.Saison);

    /// <summary>
    /// Ob die Zelle „aus“ kennt: die Zeitzeilen der Sollwerte (Heizen, Kühlen), deren Grenzen
    /// „aus“ erlauben.
    /// </summary>
    public static bool MitAus(KonditionierungGroesse g, KonditionierungZeile z) =>
        RaumnutzungBildgrenzen.Offen(g).MitAus && Gibt(g, z) && z != KonditionierungZeile.Saison;

    /// <summary>Ob der alte Weg die Zelle liest: die Zellen der bisherigen Zonenangaben.</summary>
    public static bool LiestAltweg(KonditionierungGroesse g, KonditionierungZeile z) =>
        Gibt(g, z) && KonditionierungDaten.IstBestandszelle(g, z);

    /// <summary>Das Kennwort einer Größe in Ankern, etwa <c>heizen</c>.</summary>
    private static string Ankerwort(KonditionierungGroesse g) => g.ToString().ToLowerInvariant();

    /// <summary>Der Prüfanker einer Zelle, etwa <c>nutzung.heizen.tag</c>.</summary>
    public static string Pruefanker(KonditionierungGroesse g, KonditionierungZeile z) =>
        "nutzung." + Ankerwort(g) + "." + z.ToString().ToLowerInvariant();

    /// <summary>Der Prüfanker des Nachtfensters einer Größe.</summary>
    public static string FensterPruefanker(KonditionierungGroesse g) => "nutzung." + Ankerwort(g) + ".fenster";

    /// <summary>Der Prüfanker der Feiertagszelle einer Größe.</summary>
    public static string FeiertagPruefanker(KonditionierungGroesse g) => "nutzung." + Ankerwort(g) + ".feiertag";

    /// <summary>Der Prüfanker des Kalenders einer Größe, etwa <c>nutzung.kalender.heizen</c>.</summary>
    public static string KalenderPruefanker(KonditionierungGroesse g) => "nutzung.kalender." + Ankerwort(g);

    /// <summary>Der Prüfanker der Vorheizzeit einer Zone (mit ihrer Kennung).</summary>
    public static string VorheizzeitPruefanker(int zone) =>
        "nutzung.zone" + zone.ToString(CultureInfo.InvariantCulture) + ".vorheizzeit";

    /// <summary>Der Name einer Vorlage zur Wahl für alle Größen und ob sie ausgeliefert (gesperrt) ist.</summary>
    public sealed record VorlagennameAlle(string Name, bool Ausgeliefert);

    /// <summary>
    /// Ein Vorschlag zur Behebung eines ungültigen Feldes: der Text des vorgeschlagenen Werts und
    /// der Weg, ihn einzutragen (true, wenn er eingetragen ist).
    /// </summary>
    public sealed record Behebung(string Text, Func<bool> Eintrag)
    {
        /// <summary>Trägt den Vorschlag ein; true, wenn er eingetragen ist.</summary>
        public bool Eintragen() => Eintrag();
    }

    /// <summary>
    /// Der Stand der Vorgaben, aus denen die Werte übernommen sind: der Name des Profils bzw. der
    /// Vorlage, ob es gültig übernommen ist, eine Meldung und die Anker der gesetzten Felder.
    /// </summary>
    public sealed record Vorgabenherkunft(string Name, bool Ok, string? Meldung, IReadOnlySet<string> Gesetzt);

    /// <summary>Ein Ziel einer Sammelübernahme: der Name der Zone und ihre Bearbeitung.</summary>
    public sealed record Sammelziel(string Name, KonditionierungBearbeitung Bearbeitung);

    /// <summary>
    /// Eine Sammelübernahme auf mehrere Zonen: die Ziele und die Texte der Frage, der Zielzeile,
    /// der Bestätigung und der Herkunft.
    /// </summary>
    public sealed record Sammelauftrag(IReadOnlyList<Sammelziel> Ziele, string Frage, string Ziel,
        string Uebernommen, string Herkunft);
}
