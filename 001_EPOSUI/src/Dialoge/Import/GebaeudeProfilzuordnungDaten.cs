using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Alles, was der Dialog zur Gebäudeübernahme zu den Bestandsprofilen an den Bildschirm bringt.
/// </summary>
public sealed record GebaeudeProfilzuordnungDaten
{
    /// <summary>
    /// Empty by default so the dialog can bind before any import data arrives.
    /// </summary>
    public IReadOnlyList<GebaeudeProfilbuendelDaten> Buendel { get; init; } = [];
    /// <summary>
    /// The catalog is a tree; lookups go through its leaves only, never through a node that has
    /// children.
    /// </summary>
    public IReadOnlyList<GebaeudeProfilknotenDaten> Katalog { get; init; } = [];

    /// <summary>
    /// Counters for the dialog's tally; Ampel and Sperrgrund do not derive from them, so they must
    /// be filled to match the bundles by whoever builds this record.
    /// </summary>
    public int Eindeutig { get; init; }
    public int Vorschlag { get; init; }
    public int Rueckfrage { get; init; }
    public int Ohne { get; init; }
    public int Hand { get; init; }
    /// <summary>
    /// Counted separately from OffeneRaeume; only OffeneRaeume decides whether the import is
    /// blocked.
    /// </summary>
    public int OffeneBuendel { get; init; }

    /// <summary>
    /// Die Zahl der offenen Raumzeilen.
    /// </summary>
    public int OffeneRaeume { get; init; }

    /// <summary>
    /// Die offenen Raumzeilen.
    /// </summary>
    public IReadOnlyList<GebaeudeProfiloffenDaten> OffeneRaumzeilen { get; init; } = [];

    /// <summary>
    /// A subset count of the open rooms, shown alongside OffeneRaeume; it does not lift the block
    /// by itself.
    /// </summary>
    public int OffeneMitVorschlag { get; init; }

    /// <summary>
    /// Ob die bereits zugeordneten Profile allein ohnehin neue Bündel bilden.
    /// </summary>
    public bool RestBildetNeu { get; init; }

    /// <summary>
    /// Ready-made text; nothing here rebuilds it when the counters change through a
    /// with-expression.
    /// </summary>
    public string Zaehlertext { get; init; } = "";

    /// <summary>
    /// The text values "GRUEN" and "ROT" are compared as exact strings; Sperrgrund reacts only to
    /// "ROT", so any other value never blocks the import.
    /// </summary>
    public string Ampel { get; init; } = "GRUEN";
    /// <summary>
    /// Doubles as the blocking reason; while Ampel is "ROT" and rooms are open, an empty text here
    /// still blocks, with an empty reason instead of null.
    /// </summary>
    public string Ampeltext { get; init; } = "";

    /// <summary>
    /// Der Grund, aus dem der Dialog die Übernahme sperrt: der Ampeltext, wenn die Ampel auf Rot
    /// steht und Räume offen sind, sonst null.
    /// </summary>
    public string? Sperrgrund => Ampel == "ROT" && OffeneRaeume > 0 ? Ampeltext : null;

    /// <summary>
    /// Die Zonen, die eigene Dateien sind.
    /// </summary>
    public IReadOnlyList<GebaeudeProfilhinweisDaten> Dateizonen { get; init; } = [];

    /// <summary>
    /// Die Räume, denen kein Profil gegeben werden kann.
    /// </summary>
    public IReadOnlyList<GebaeudeProfilhinweisDaten> Restraeume { get; init; } = [];

    /// <summary>
    /// Wie viele Profile vorgemerkt, aber noch nicht übernommen sind.
    /// </summary>
    public int Gemerkt { get; init; }

    /// <summary>
    /// Die Schnellwahl-Kacheln unter dem Katalog.
    /// </summary>
    public IReadOnlyList<GebaeudeZoneOhneProfilDaten> ZonenOhneProfil { get; init; } = [];

    /// <summary>
    /// Der Profilschluessel zu einem Profil des Gebaeudes – null, wenn der Katalog das Profil
    /// nicht kennt. Ohne Daten gilt die Nutzung selbst als Schluessel.
    /// </summary>
    public static string? Profilschluessel(GebaeudeProfilzuordnungDaten? daten, long idProfil)
    {
        // Invariant culture keeps the digits free of group separators or localized signs, so the
        // built key is the same on every UI culture; -5 becomes "#-5" either way.
        string nutzung = "#" + idProfil.ToString(CultureInfo.InvariantCulture);
        // Without data there is no catalog to check, so any positive id counts as known and
        // returns its own Nutzung, while zero and negative ids return null.
        if (daten is null)
            return idProfil <= 0 ? null : nutzung;
        // Katalog keys are looked up by the "#"-prefixed profile id, compared ordinally, so the
        // Nutzung text of a leaf must be exactly "#" plus the invariant-culture digits; id 42
        // matches only "#42". Branch nodes never match because only leaves are searched, and the
        // first matching leaf in catalog order wins when two carry the same Nutzung.
        return Katalogknoten(daten.Katalog).FirstOrDefault(k => string.Equals(k.Nutzung, nutzung, StringComparison.Ordinal))
            ?.Profilschluessel;
    }

    /// <summary>
    /// Die Blattknoten des Katalogs in ihrer Reihenfolge; Knoten mit Kindern werden durch ihre
    /// Kinder ersetzt.
    /// </summary>
    internal static IEnumerable<GebaeudeProfilknotenDaten> Katalogknoten(IEnumerable<GebaeudeProfilknotenDaten> knoten) =>
        knoten.SelectMany(k => k.Kinder.Count == 0 ? new[] { k } : Katalogknoten(k.Kinder));
}

/// <summary>
/// Die Texte des Dialogs aus den Ressourcen.
/// </summary>
public sealed class GebaeudeProfilzuordnungTexte
{
    /// <summary>
    /// Each text is read from the resources once, when the instance is created; changing the UI
    /// culture later does not refresh an existing instance.
    /// </summary>
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_TITEL;
    public string Knopf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_KNOPF;
    public string KnopfOffen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_KNOPF_OFFEN;
    public string Katalog { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_KATALOG;
    public string Suche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_SUCHE;
    public string KatalogLeer { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_KATALOG_LEER;
    public string BuendelTitel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_BUENDEL_TITEL;
    public string SpalteBuendel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_SP_BUENDEL;
    public string SpalteRaeume { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_SP_RAEUME;
    public string SpalteFlaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_SP_FLAECHE;
    public string SpalteStand { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_SP_STAND;
    public string SpalteVorschlag { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_SP_VORSCHLAG;
    public string Gemischt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_GEMISCHT;
    public string Keine { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_KEINE;
    public string NurOffene { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_NUR_OFFENE;
    public string AlleUebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_ALLE_UEBERNEHMEN;
    /// <summary>
    /// Taken as is from the resources; any placeholder for a number is filled by the caller, not
    /// here.
    /// </summary>
    public string AlleUebernehmenZahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_ALLE_UEBERNEHMEN_ZAHL;
    public string GemerkteUebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_GEMERKTE;
    public string Merken { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_MERKEN;
    public string MerkenTitel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_MERKEN_TITEL;
    public string AlleZuruecknehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_ALLE_ZURUECK;
    public string Uebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_UEBERNEHMEN;
    public string Aufheben { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_AUFHEBEN;
    public string Schnellwahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_SCHNELLWAHL;
    public string HinweisWahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_HINWEIS_WAHL;
    public string Anleitung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_ANLEITUNG;
    public string AufhebenKurz { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_AUFHEBEN_KURZ;
    public string AlleWahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_ALLE_WAHL;
    /// <summary>
    /// Like AlleUebernehmenZahl, any count placeholder in this text is left for the caller to fill.
    /// </summary>
    public string NGewaehlt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_N_GEWAEHLT;
    public string ZielGewaehlte { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_ZIEL_GEWAEHLTE;
    public string ZielHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_ZIEL_HINWEIS;
    public string ZiehenHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_ZIEHEN_HINWEIS;
    /// <summary>
    /// Although a width, it is kept as the resource's text and handed to the dialog unparsed.
    /// </summary>
    public string Katalogbreite { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_KATALOGBREITE;
    public string Gewaehlt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_GEWAEHLT;
    public string KeinBuendel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_KEIN_BUENDEL;
    public string NurVorschlaege { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_NUR_VORSCHLAEGE;
    public string NurBeheizte { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_NUR_BEHEIZTE;
    public string Aufklappen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_AUFKLAPPEN;
    public string DateizonenTitel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_DATEIZONEN_TITEL;
    public string RestraeumeTitel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_RESTRAEUME_TITEL;
    public string RestraeumeHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_RESTRAEUME_HINWEIS;
    public string InZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_IN_ZONE;
    public string FrageTitel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_FRAGE_TITEL;
    public string Frage { get; set; } = WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_FRAGE;
}
