/*
 * Re-imports a building's zones and components from a file that has been read again, and merges
 * the file's rows into the existing records rather than replacing them wholesale. QuellePruefen
 * checks the last stored source before a file is chosen, comparing its format and SHA-256
 * checksum. Vorschau and Zusammenfuehren both start from BestandLesen and Paaren, so the preview
 * and the write pair rows in the same way. Paaren matches new rows to old, file-derived ones by
 * shared source keys. ZoneZusammen, BauteilZusammen and the helpers built on Wahl then decide
 * field by field whether the file, the stock or nothing wins, based on the Herkunft markers.
 * Zusammenfuehren runs every step in one transaction and rolls the whole transaction back as soon
 * as one step reports a failure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>
/// Ersetzt die Zonen und Bauteile eines Gebäudes durch den Inhalt einer
/// erneut eingelesenen Datei.
///
/// <see cref="Zusammenfuehren"/> paart jede Zeile des neuen Datensatzes mit
/// der des alten, nimmt die Datei-Werte des neuen Datensatzes und behält, was
/// dort leer war. Gepaart wird über gemeinsame Quellkennungen; was im Bestand
/// keine Kennung trägt, gilt als von Hand angelegt und bleibt stehen.
///
/// Der Wert richtet sich nach der Herkunft: <c>MANUELL</c> bleibt; nennt die
/// Datei nichts und stammt der Bestand aus einer Datei, fällt er weg.
/// </summary>
internal static class MehrzonenuebernahmeCtrl
{
    /// <summary>Stellen der Pruefsumme im Hinweis.</summary>
    internal const int HASH_KURZ = 12;

    /// <summary>
    /// Toleranz für den Wertvergleich der Vorschau, absolut und relativ.
    /// </summary>
    private const double RAND = 1E-09;

    /// <summary>
    /// Quelle des aktuell in den Stamm geschriebenen Datensatzes; null, wenn
    /// noch keine Datei gelesen wurde.
    /// </summary>
    internal static ImportquelleModel Quelle(int idGebaeude)
    {
        // Without a positive building ID, or when ImportzuordnungSchema.Vollstaendig() reports
        // false, there is nothing to look up, so null comes back just as when no file has been
        // read.
        if (idGebaeude <= 0 || !ImportzuordnungSchema.Vollstaendig())
        {
            return null;
        }

        // Only the first source that LesenQuellen returns is used; with no sources, FirstOrDefault
        // yields null.
        return new GebaeudeImportCtrl().LesenQuellen(idGebaeude)
            .FirstOrDefault();
    }

    /// <summary>
    /// SHA-256 der gelesenen Datei, hex mit kleinen Buchstaben. Der
    /// Datensatz führt den Vergleichswert genauso; nur so ist „dieselbe Datei“
    /// gegenüber einem gleichnamigen anderen Stand entscheidbar.
    /// </summary>
    internal static string Pruefsumme(System.IO.Stream inhalt) =>
        System.Convert.ToHexStringLower(SHA256.HashData(inhalt));

    /// <summary>
    /// Prüft die für den Bestand letzte übernommene Datei vor der Auswahl
    /// erneut. Format und Inhalt müssen dieselbe Übernahme ergeben; ein
    /// früherer Pfad derselben Datei bleibt passend.
    /// </summary>
    internal static Mehrzonenquellpruefung QuellePruefen(string pfad,
        ImportquelleModel quelle)
    {
        // Without a stored source there is nothing to compare against, so this case returns before
        // the path is looked at.
        if (quelle == null)
        {
            return new(MehrzonenquellZustand.KeineQuelle,
                MyResource.Resource.GEBMZ_MSG_KEINE_QUELLE);
        }

        // A null path is treated as an empty string so NurName and FuerDatei always receive text;
        // the name is used only in the messages below.
        var name = GebaeudeQuelle.NurName(pfad ?? "");
        var profil = GebaeudeImportProfil.FuerDatei(pfad ?? "");
        // A profile must exist for the path and must name exactly the stored format, compared
        // ordinally and case-sensitively; otherwise the file would not produce the same import
        // even if its bytes matched.
        if (profil == null
            || !string.Equals(profil.Format, quelle.Format, System.StringComparison.Ordinal))
        {
            return new(MehrzonenquellZustand.FormatAbweichend,
                Formatieren(MyResource.Resource.GEBMZ_MSG_FORMAT, name, quelle.Format));
        }

        // hash is assigned only inside the try block; every catch path returns, so hash is always
        // set when execution continues below.
        string hash;
        // Opening and hashing can fail for a missing file, a bad or null path, denied access or an
        // unsupported path form. These four exception types become DateiFehlt with the system
        // message; any other exception reaches the caller.
        try
        {
            // The stream is disposed right after hashing, before any comparison takes place.
            using var inhalt = System.IO.File.OpenRead(pfad);
            hash = Pruefsumme(inhalt);
        }
        catch (System.Exception ex) when (ex is System.IO.IOException
            or System.UnauthorizedAccessException
            or System.ArgumentException or System.NotSupportedException)
        {
            return new(MehrzonenquellZustand.DateiFehlt,
                Formatieren(MyResource.Resource.GEBMZ_MSG_DATEI_FEHLT, name, ex.Message));
        }

        // A null stored hash becomes an empty string, so it never matches a 64-character SHA-256
        // and appears as "—" in the message.
        var gespeichert = (quelle.Hash ?? "").Trim();
        // The comparison ignores case, so a stored value in upper-case hex still matches the
        // lower-case output of Pruefsumme. Only the content decides here; the path may differ from
        // the one used before.
        if (!string.Equals(hash, gespeichert, System.StringComparison.OrdinalIgnoreCase))
        {
            // Both hashes are shortened for the message, while the full new hash travels along in
            // the result.
            return new(MehrzonenquellZustand.PruefsummeAbweichend,
                Formatieren(MyResource.Resource.GEBMZ_MSG_PRUEFSUMME, name,
                    Kurz(hash), Kurz(gespeichert)), hash);
        }

        // Passend carries an empty message together with the computed hash.
        return new(MehrzonenquellZustand.Passend, "", hash);
    }

    /// <summary>
    /// Example: a 64-character SHA-256 hex string is shown as its first 12 characters followed by
    /// "…". A value of 12 characters or fewer is shown whole, and null or an empty string is shown
    /// as "—".
    /// </summary>
    private static string Kurz(string hash) => string.IsNullOrEmpty(hash)
        ? "—"
        : hash.Length <= HASH_KURZ ? hash : hash[..HASH_KURZ] + "…";

    /// <summary>
    /// Eine fehlerhafte Vorlage liefert sich selbst statt einer Ausnahme.
    /// </summary>
    private static string Formatieren(string vorlage, params object[] werte)
    {
        // Formatting uses the current culture, so numbers among the arguments follow the user's
        // locale; a null template formats as an empty string.
        try
        {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture,
                vorlage ?? "", werte);
        }
        catch (System.FormatException)
        {
            // A template whose placeholders do not fit the arguments, for example one that refers
            // to {2} when only two values are given, comes back unformatted and the values are
            // dropped.
            return vorlage ?? "";
        }
    }

    /// <summary>Bestand eines Gebäudes für die Paarung mit einer neuen Datei.</summary>
    private sealed class Bestand
    {
        /// <summary>
        /// BestandLesen fills this list with every zone of the building, each zone holding its
        /// components. The two key dictionaries below are keyed by the IDs of exactly these rows.
        /// </summary>
        internal List<ZoneModel> Zonen = [];

        /// <summary>Kennungen je Zone.</summary>
        internal Dictionary<int, HashSet<string>> ZonenKennungen = [];

        /// <summary>Kennungen je Bauteil.</summary>
        internal Dictionary<int, HashSet<string>> BauteilKennungen = [];

        /// <summary>
        /// Aufbauten, die eine eingelesene Datei angelegt hat.
        /// </summary>
        internal HashSet<int> DateiAufbauten = [];

        /// <summary>
        /// A zone counts as file-derived only if it has at least one key. A missing dictionary
        /// entry and an empty set both make the zone hand-made as far as pairing goes. The
        /// component overload below follows the same rule.
        /// </summary>
        internal bool AusDatei(ZoneModel z) => ZonenKennungen.TryGetValue(z.ID, out var k) && k.Count > 0;

        internal bool AusDatei(BauteilModel b) => BauteilKennungen.TryGetValue(b.ID, out var k) && k.Count > 0;
    }

    /// <summary>
    /// Liest Zonen und Bauteile des Gebäudes samt ihren Kennungen aus den
    /// Sätzen selbst und aus den Zuordnungen der eingelesenen Quellen.
    /// </summary>
    private static Bestand BestandLesen(int idGebaeude)
    {
        // Each zone and each component starts with the set built from its own Quellkennung, so
        // every row that was read has a dictionary entry even when the mapping tables cannot be
        // used.
        var bestand = new Bestand { Zonen = new GebaeudeZonenCtrl().LesenJeGebaeude(idGebaeude) };
        foreach (var zone in bestand.Zonen)
        {
            bestand.ZonenKennungen[zone.ID] = Kennungen(zone.Quellkennung);
            foreach (var bauteil in zone.Bauteile)
            {
                bestand.BauteilKennungen[bauteil.ID] = Kennungen(bauteil.Quellkennung);
            }
        }

        // When the mapping schema is not complete, only the keys stored on the rows themselves are
        // known, and DateiAufbauten stays empty, so no construction counts as file-created.
        if (!ImportzuordnungSchema.Vollstaendig())
        {
            return bestand;
        }

        // Reads all mappings of every source of this building, one row per key. Column 0 is the
        // key and columns 1 to 3 are the zone, component and construction IDs; each of these IDs
        // may be NULL.
        var tabelle = DataRepository.GetDataTable(
            "SELECT z.\"Quellkennung\", z.\"ID_Zone\", z.\"ID_Bauteil\", z.\"ID_Aufbau\" "
            + "FROM \"Tab_Importzuordnung\" z INNER JOIN \"Tab_Importquelle\" q "
            + "ON q.\"ID\" = z.\"ID_Importquelle\" WHERE q.\"ID_Gebaeude\" = ?",
            new DbParam("@g", idGebaeude));
        foreach (System.Data.DataRow zeile in tabelle.Rows)
        {
            // Mapping keys are added as stored; they are not passed through Quellkennung.Kuerzen
            // the way a row's own key is.
            var kennung = System.Convert.ToString(zeile[0],
                System.Globalization.CultureInfo.InvariantCulture) ?? "";
            // Only IDs that belong to zones or components already read receive the key. A mapping
            // that points at any other ID is ignored and does not create a new entry.
            if (zeile[1] is not System.DBNull
                && bestand.ZonenKennungen.TryGetValue(System.Convert.ToInt32(zeile[1],
                    System.Globalization.CultureInfo.InvariantCulture), out var zonenKennungen))
            {
                zonenKennungen.Add(kennung);
            }

            if (zeile[2] is not System.DBNull
                && bestand.BauteilKennungen.TryGetValue(System.Convert.ToInt32(zeile[2],
                    System.Globalization.CultureInfo.InvariantCulture), out var bauteilKennungen))
            {
                bauteilKennungen.Add(kennung);
            }

            // Constructions are collected whether or not a component still uses them. The set
            // later decides which constructions count as file-created and which ones may be
            // deleted after the merge.
            if (zeile[3] is not System.DBNull)
            {
                bestand.DateiAufbauten.Add(System.Convert.ToInt32(zeile[3],
                    System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        return bestand;
    }

    /// <summary>
    /// Die gekürzte Quellkennung als Menge; leer, wenn keine vorliegt.
    /// </summary>
    private static HashSet<string> Kennungen(string quellkennung)
    {
        // The comparison is ordinal, so keys that differ only in case are distinct.
        var kennungen = new HashSet<string>(System.StringComparer.Ordinal);
        // Null, empty or whitespace-only input yields an empty set, which AusDatei reads as "not
        // from a file".
        if (!string.IsNullOrWhiteSpace(quellkennung))
        {
            kennungen.Add(Quellkennung.Kuerzen(quellkennung));
        }

        return kennungen;
    }

    /// <summary>
    /// Die Kennungen je Zone der Datei. Jede zugeordnete Raumquelle bringt ihre
    /// Kennung mit; ohne Ziel zählt sie zur ersten Zone.
    /// </summary>
    private static List<HashSet<string>> ZonenKennungenNeu(
        GebaeudeBauteilvorschlag v)
    {
        // Builds one set per proposal zone in the proposal's order, so index i here matches index
        // i of v.Zonen and of Paarung.ZoneAlt.
        var liste = v.Zonen.Select(z => Kennungen(z.Quellkennung)).ToList();
        foreach (var q in v.Raeume)
        {
            // A room source without a target falls to index 0, the first zone. With a target, the
            // index stays -1 when no proposal zone has that ID, and the source is then dropped.
            var zone = 0;
            if (q.ZielId.HasValue)
            {
                zone = -1;
                for (var i = 0; i < v.Zonen.Count; i++)
                {
                    if (v.Zonen[i].ID == q.ZielId.Value)
                    {
                        zone = i;
                        break;
                    }
                }
            }

            // The range check also covers a proposal without zones, where index 0 is out of range.
            // Room keys are added as given, without Kuerzen.
            if (zone >= 0 && zone < liste.Count && q.Quellkennung.Length > 0)
            {
                liste[zone].Add(q.Quellkennung);
            }
        }

        return liste;
    }

    /// <summary>Die Kennungen je Bauteil, zeilenweise geführt.</summary>
    private static List<List<HashSet<string>>> BauteilKennungenNeu(
        GebaeudeBauteilvorschlag v)
    {
        // Starts like ZonenKennungenNeu, using each component's own shortened key, nested as
        // [zone][component].
        var liste = v.Zonen.Select(z => z.Bauteile
            .Select(b => Kennungen(b.Quellkennung)).ToList()).ToList();
        // Keeps one running counter per zone, so the n-th row of v.Zeilen that names zone z
        // belongs to component n of that zone. Example: rows r0, r1 and r2 for zone 1 arrive in
        // that order, so r1 adds its key to liste[1][1].
        var zaehler = new int[v.Zonen.Count];
        foreach (var z in v.Zeilen)
        {
            // A row whose zone index lies outside the proposal is skipped without advancing any
            // counter.
            if (z.Zone < 0 || z.Zone >= liste.Count)
            {
                continue;
            }

            // The counter advances even when the row below adds nothing, so the rows after it keep
            // their positions. Rows beyond the last component of their zone are ignored.
            var i = zaehler[z.Zone]++;
            if (i < liste[z.Zone].Count && z.Quelltyp != null
                && !string.IsNullOrEmpty(z.Kennung))
            {
                liste[z.Zone][i].Add(Quellkennung.Kuerzen(z.Kennung));
            }
        }

        return liste;
    }

    /// <summary>Paarung alter Bestand zu neuer Datei.</summary>
    private sealed class Paarung
    {
        /// <summary>Je neuer Zone der alte Satz, dem sie ihre Werte nimmt.</summary>
        internal ZoneModel[] ZoneAlt;

        /// <summary>
        /// Je neuer Zone und je neuer Zeile der alte Satz in der Reihenfolge der
        /// Datei.
        /// </summary>
        internal BauteilModel[][] BauteilAlt;

        /// <summary>Im Bestand, aber nicht in der neuen Datei.</summary>
        internal List<ZoneModel> ZonenEntfallend = [];

        /// <summary>
        /// File-derived components that no new row claimed. When removal is requested, these are
        /// deleted one by one, whatever zone they sit in.
        /// </summary>
        internal List<BauteilModel> BauteileEntfallend = [];

        /// <summary>
        /// Im Bestand ohne Dateikennung: Zonen und Bauteile, die jemand von Hand
        /// angelegt hat, behalten ihre Werte.
        /// </summary>
        internal List<ZoneModel> ZonenHand = [];

        /// <summary>
        /// Components without any key are never paired, and this class never deletes them.
        /// </summary>
        internal List<BauteilModel> BauteileHand = [];
    }

    /// <summary>
    /// Pairs greedily in file order: each new zone, and after that each new component, takes the
    /// best remaining old row. A paired old row leaves the candidates, so it is paired at most
    /// once. A null entry in ZoneAlt or BauteilAlt means the new row has no old partner and stays
    /// as written.
    /// </summary>
    private static Paarung Paaren(Bestand alt, GebaeudeBauteilvorschlag neu)
    {
        // The arrays are sized from the proposal, so ZoneAlt[i] and BauteilAlt[i][j] line up with
        // neu.Zonen[i].Bauteile[j]. Both Vorschau and Zusammenfuehren index them that way.
        var p = new Paarung
        {
            ZoneAlt = new ZoneModel[neu.Zonen.Count],
            BauteilAlt = new BauteilModel[neu.Zonen.Count][],
        };

        // Zonen zuerst, damit die Bauteile unten ihre Zone berücksichtigen
        // können; die Zone mit den meisten gemeinsamen Kennungen gewinnt.
        var kennZone = ZonenKennungenNeu(neu);
        // Only file-derived zones are candidates, so a hand-made zone never takes its values from
        // a file zone.
        var uebrige = alt.Zonen.Where(alt.AusDatei).ToList();
        for (var i = 0; i < neu.Zonen.Count; i++)
        {
            ZoneModel b = null;
            // n starts at 0 and only a strictly larger count replaces the current best. A zone
            // therefore needs at least one shared key, and a tie goes to the earlier candidate.
            // Example: old zones A and B each share 2 keys, so A wins.
            var n = 0;
            foreach (var o in uebrige)
            {
                // Counts how many of the old zone's keys appear in the new zone's set.
                var treffer = alt.ZonenKennungen[o.ID].Count(kennZone[i].Contains);
                if (treffer > n)
                {
                    n = treffer;
                    b = o;
                }
            }

            if (b != null)
            {
                p.ZoneAlt[i] = b;
                // Removing the winner stops a later new zone from pairing with the same old zone,
                // even if that later zone would share more keys with it.
                uebrige.Remove(b);
            }
        }

        // File-derived zones that stay unclaimed are reported as dropped.
        p.ZonenEntfallend.AddRange(uebrige);
        p.ZonenHand.AddRange(alt.Zonen.Where(z => !alt.AusDatei(z)));

        var kennB = BauteilKennungenNeu(neu);
        // The candidates are the file-derived components of all old zones, so a component can pair
        // across zones.
        var uebrigeB = alt.Zonen.SelectMany(z => z.Bauteile).Where(alt.AusDatei).ToList();
        for (var i = 0; i < neu.Zonen.Count; i++)
        {
            p.BauteilAlt[i] = new BauteilModel[neu.Zonen[i].Bauteile.Count];
            for (var j = 0; j < p.BauteilAlt[i].Length; j++)
            {
                var kenn = kennB[i][j];
                // A new component without keys cannot pair and stays a newly written row.
                if (kenn.Count == 0)
                {
                    continue;
                }

                // Erst in der zugeordneten Zone suchen, dann zonenübergreifend.
                var treffer = uebrigeB.FirstOrDefault(b =>
                    p.ZoneAlt[i] != null && b.ID_Zone == p.ZoneAlt[i].ID
                    && alt.BauteilKennungen[b.ID].Overlaps(kenn))
                    ?? uebrigeB.FirstOrDefault(b =>
                    alt.BauteilKennungen[b.ID].Overlaps(kenn));
                // Unlike zones, the first overlapping candidate wins rather than the one with the
                // most shared keys; a single shared key is enough.
                if (treffer != null)
                {
                    p.BauteilAlt[i][j] = treffer;
                    // The matched old component leaves the candidates, so no later new row can
                    // claim it.
                    uebrigeB.Remove(treffer);
                }
            }
        }

        p.BauteileEntfallend.AddRange(uebrigeB);
        p.BauteileHand.AddRange(alt.Zonen.SelectMany(z => z.Bauteile).Where(b => !alt.AusDatei(b)));
        return p;
    }

    /// <summary>
    /// Only the exact string "MANUELL" marks a row as hand-made; a null row or a null Herkunft does
    /// not.
    /// </summary>
    private static bool Hand(ZoneModel z) => string.Equals(z?.Herkunft, "MANUELL", System.StringComparison.Ordinal);

    private static bool Hand(BauteilModel b) => string.Equals(b?.Herkunft, "MANUELL", System.StringComparison.Ordinal);

    /// <summary>
    /// Der Aufbau des alten Satzes gilt als von Hand gesetzt, wenn das Bauteil
    /// von Hand stammt oder sein Aufbau von keiner Datei angelegt wurde und sein
    /// U-Wert nicht aus einem Import kommt.
    /// </summary>
    private static bool HandAufbau(Bestand alt, BauteilModel b) =>
        Hand(b) || (b.ID_Aufbau.HasValue && !alt.DateiAufbauten.Contains(b.ID_Aufbau.Value)
            && !UAusImport(b));

    /// <summary>U-Wert aus einem Import oder einer Vorgabe.</summary>
    private static bool UAusImport(BauteilModel b)
    {
        // VORGABE counts as an imported U-value here, unlike in HerkunftAusImport, which accepts
        // only the three file formats.
        var h = b.U_Herkunft;
        return h == "SQPROJ" || h == "IFC" || h == "GBXML" || h == "VORGABE";
    }

    /// <summary>
    /// Applies the same exact "MANUELL" test as Hand, but to the origin of the U-value.
    /// </summary>
    private static bool HandU(BauteilModel b) => string.Equals(b?.U_Herkunft, "MANUELL", System.StringComparison.Ordinal);

    /// <summary>
    /// Der Wärmebrückenzuschlag wurde von Hand gesetzt.
    /// </summary>
    internal static bool HandPsiL(BauteilModel b) =>
        string.Equals(b?.Psi_L_Herkunft, "MANUELL", System.StringComparison.Ordinal);

    /// <summary>
    /// Die Fläche gilt als von Hand, wenn der Bestand keine Flächenherkunft
    /// führt, die Datei aber eine.
    /// </summary>
    private static bool HandFlaeche(BauteilModel alt, BauteilModel neu)
    {
        // Example: the old row has no area origin and the file row has one, so the old area is
        // kept. If FlaechenherkunftVorhanden() reports false, the area always follows the file.
        return GebaeudeZonenanschluss.FlaechenherkunftVorhanden()
            && alt.Flaechenherkunft == null && neu.Flaechenherkunft != null;
    }

    private static ZoneModel ZoneZusammen(ZoneModel alt, ZoneModel neu)
    {
        // A hand-made old zone starts from its own copy, so all of its settings survive. Otherwise
        // the file's copy is the base, and gaps in it are filled from the old zone below.
        var m = Hand(alt) ? alt.Kopie() : neu.Kopie();
        // The old IDs are kept so the row is updated in place, under the ID that other rows
        // already reference.
        m.ID = alt.ID;
        m.ID_Gebaeude = alt.ID_Gebaeude;
        // The name, the geometry and their origins always follow the file, even for a hand-made
        // zone.
        m.Bezeichner = neu.Bezeichner;
        m.Nutzflaeche = neu.Nutzflaeche;
        m.Raumhoehe = neu.Raumhoehe;
        m.Volumen = neu.Volumen;
        m.Nutzflaeche_Herkunft = neu.Nutzflaeche_Herkunft;
        m.Raumhoehe_Herkunft = neu.Raumhoehe_Herkunft;
        m.Volumen_Herkunft = neu.Volumen_Herkunft;
        // The old key survives only when the file row has none.
        m.Quellkennung = neu.Quellkennung ?? alt.Quellkennung;
        // For a hand-made zone, m already holds the old values, so the fill-in steps below would
        // change nothing.
        if (Hand(alt))
        {
            return m;
        }

        // Die Felder der Datei gehen vor, was der Bestand über Betriebszeiten,
        // Lüftung und Wärme trug nur dort, wo die Datei leerblieb.
        m.Raumsolltemperatur_Tag ??= alt.Raumsolltemperatur_Tag;
        m.Raumsolltemperatur_Nachtabsenkung ??= alt.Raumsolltemperatur_Nachtabsenkung;
        m.Raumsolltemperatur_Wochenende ??= alt.Raumsolltemperatur_Wochenende;
        m.Raumsolltemperatur_Ferien ??= alt.Raumsolltemperatur_Ferien;
        m.Maximaleraumtemperatur ??= alt.Maximaleraumtemperatur;
        m.Heizung_Strahlungsanteil ??= alt.Heizung_Strahlungsanteil;
        m.Heizleistung_Max ??= alt.Heizleistung_Max;
        m.Luftwechsel_Infiltration ??= alt.Luftwechsel_Infiltration;
        m.Luftwechsel_Nutzer ??= alt.Luftwechsel_Nutzer;
        m.Interne_Waermegewinne ??= alt.Interne_Waermegewinne;
        // The occupant count and its origin move as a pair, so a value filled in from the old zone
        // never carries the file's origin label.
        if (m.Bewohner == null)
        {
            m.Bewohner = alt.Bewohner;
            m.Bewohner_Herkunft = alt.Bewohner_Herkunft;
        }

        m.Kuehl_Sollwert ??= alt.Kuehl_Sollwert;
        m.Kuehlleistung_Max ??= alt.Kuehlleistung_Max;
        m.Kuehlung_Aktiv ??= alt.Kuehlung_Aktiv;
        m.Kuehl_Sollwert_Nacht ??= alt.Kuehl_Sollwert_Nacht;

        // Die Übergabefelder ziehen gemeinsam um: nennt die Datei eine
        // Übergabeart, gewinnt sie für alle.
        if (neu.Uebergabe_Art == null)
        {
            // The whole group comes from the old zone and replaces any exponent or design values
            // that the file row carries without a delivery type. Example: the file has Art null
            // and Exponent 1.3, the old zone has 1.1, so the result is 1.1.
            m.Uebergabe_Art = alt.Uebergabe_Art;
            m.Uebergabe_Exponent = alt.Uebergabe_Exponent;
            m.Uebergabe_Leistung_Nenn = alt.Uebergabe_Leistung_Nenn;
            m.Auslegung_Vorlauf = alt.Auslegung_Vorlauf;
            m.Auslegung_Ruecklauf = alt.Auslegung_Ruecklauf;
            m.Auslegung_Raumtemperatur = alt.Auslegung_Raumtemperatur;
            m.Regler_Proportionalband = alt.Regler_Proportionalband;
        }

        if (neu.Kuehl_Uebergabe_Art == null)
        {
            // The cooling delivery group follows the same rule, keyed on Kuehl_Uebergabe_Art.
            m.Kuehl_Uebergabe_Art = alt.Kuehl_Uebergabe_Art;
            m.Kuehl_Uebergabe_Exponent = alt.Kuehl_Uebergabe_Exponent;
            m.Kuehl_Uebergabe_Leistung_Nenn = alt.Kuehl_Uebergabe_Leistung_Nenn;
        }

        // The remaining single values follow the per-field rule: the file's value if present,
        // otherwise the old one.
        m.Vorheizzeit_H ??= alt.Vorheizzeit_H;
        m.Waermerueckgewinnung ??= alt.Waermerueckgewinnung;
        m.Nutzungsprofil ??= alt.Nutzungsprofil;
        m.Aussenluft_Person ??= alt.Aussenluft_Person;
        m.Licht_W_m2 ??= alt.Licht_W_m2;
        m.Personen_Waerme_W ??= alt.Personen_Waerme_W;

        return m;
    }

    private static BauteilModel BauteilZusammen(Bestand bestand, BauteilModel alt, BauteilModel neu)
    {
        // The base is the file row, so every field not handled below takes the file's value,
        // including the zone reference.
        var m = neu.Kopie();
        // The old ID keeps the row in place under its existing identity.
        m.ID = alt.ID;
        m.Quellkennung = neu.Quellkennung ?? alt.Quellkennung;

        // When the area is kept by hand, its origin is cleared too, so the row no longer claims
        // that the value came from a file.
        if (HandFlaeche(alt, neu))
        {
            m.Flaeche = alt.Flaeche;
            m.Flaechenherkunft = null;
        }

        // The construction, the U-value and the U-value's origin move together from the old row as
        // soon as any of them was chosen by hand.
        if (HandAufbau(bestand, alt) || HandU(alt))
        {
            m.ID_Aufbau = alt.ID_Aufbau;
            m.U_Wert = alt.U_Wert;
            m.U_Herkunft = alt.U_Herkunft;
        }

        // Ein von Hand gesetzter Wärmebrückenzuschlag bleibt stehen und
        // verliert seine Herleitung.
        if (HandPsiL(alt))
        {
            m.Psi_L = alt.Psi_L;
            m.Psi_L_Herkunft = alt.Psi_L_Herkunft;
            Waermebrueckenzuschlag.HerleitungSetzen(m, null);
        }

        // Solareigenschaften: die Datei gewinnt, sonst der Bestand.
        m.Absorptionsgrad_Solar = neu.Absorptionsgrad_Solar ?? alt.Absorptionsgrad_Solar;
        m.Emissionsgrad = neu.Emissionsgrad ?? alt.Emissionsgrad;

        // Both group helpers rely on m already holding the file's values, which is what their
        // Datei case assumes.
        TemperaturfaktorZusammen(m, alt, neu);
        SonnenschutzZusammen(m, alt, neu);

        // A hand-made old component keeps its glazing, shading, thermal bridge, boundary and
        // neighbour settings and its own Herkunft. The area, the U-value and the two field groups
        // above still follow their own rules.
        if (Hand(alt))
        {
            m.g_Wert = alt.g_Wert;
            m.Rahmenanteil = alt.Rahmenanteil;
            m.Verschattungsfaktor = alt.Verschattungsfaktor;
            m.Psi_L = alt.Psi_L;
            m.Psi_L_Herkunft = alt.Psi_L_Herkunft;
            m.Psi_L_Verhaeltnis = alt.Psi_L_Verhaeltnis;
            m.Psi_L_Oeffnungsanteil = alt.Psi_L_Oeffnungsanteil;
            m.Randbedingung = alt.Randbedingung;
            m.ID_Nachbarzone = alt.ID_Nachbarzone;
            m.Trennflaeche_Zuordnung = alt.Trennflaeche_Zuordnung;
            m.Herkunft = alt.Herkunft;
        }

        return m;
    }

    /// <summary>
    /// Die Herkunft nennt eine eingelesene Datei.
    /// </summary>
    private static bool HerkunftAusImport(System.String herkunft)
    {
        // Only the three file formats count as file origins here; VORGABE and MANUELL do not.
        return herkunft == "SQPROJ"
            || herkunft == "IFC"
            || herkunft == "GBXML";
    }

    /// <summary>
    /// Aus welcher Quelle ein nach Herkunft verhandelter Spaltensatz entstehen
    /// soll.
    /// </summary>
    private enum Wiederimportwahl
    {
        /// <summary>Die neue Datei gewinnt.</summary>
        Datei,

        /// <summary>Der Bestand gewinnt: von Hand gesetzt oder nicht aus einer Datei.</summary>
        Bestand,

        /// <summary>Die Datei nennt nichts, der Bestand stammt aus einer Datei; die Spalten werden geleert.</summary>
        Leer,
    }

    private static Wiederimportwahl Wahl(bool dateiwert, System.String herkunftBestand)
    {
        // There are four outcomes. If the file has a value and the old origin is MANUELL, the
        // result is Bestand; if the file has a value otherwise, Datei. If the file is empty and
        // the old origin is SQPROJ, IFC or GBXML, the result is Leer; if the file is empty
        // otherwise, including a null or VORGABE origin, Bestand.
        if (dateiwert)
        {
            return string.Equals(herkunftBestand, "MANUELL",
                System.StringComparison.Ordinal)
                    ? Wiederimportwahl.Bestand : Wiederimportwahl.Datei;
        }

        return HerkunftAusImport(herkunftBestand)
            ? Wiederimportwahl.Leer : Wiederimportwahl.Bestand;
    }

    /// <summary>Temperaturfaktor und Unbeheiztart ziehen gemeinsam um.</summary>
    internal static void TemperaturfaktorZusammen(BauteilModel m, BauteilModel alt, BauteilModel neu)
    {
        // Only the presence of the factor decides here; its origin field moves together with the
        // value.
        switch (Wahl(neu.Temperaturfaktor.HasValue, alt.Temperaturfaktor_Herkunft))
        {
            // Datei leaves m unchanged, and m holds the file's value only because BauteilZusammen
            // copied it from the file row.
            case Wiederimportwahl.Datei:
                break;
            case Wiederimportwahl.Bestand:
                m.Temperaturfaktor = alt.Temperaturfaktor;
                m.Temperaturfaktor_Herkunft = alt.Temperaturfaktor_Herkunft;
                break;
            // Leer means the old value came from a file that no longer names one, so the value and
            // its origin are both cleared.
            default:
                m.Temperaturfaktor = null;
                m.Temperaturfaktor_Herkunft = null;
                break;
        }

        // Art und Perimeterdämmung: die Datei gewinnt, sonst der Bestand.
        if (neu.Unbeheizt_Art == null)
        {
            // The unheated type and the perimeter insulation take no part in Wahl. They fall back
            // to old values where the file is empty, even when the factor itself was cleared.
            m.Unbeheizt_Art = alt.Unbeheizt_Art;
        }

        if (!neu.Keller_Perimeterdaemmung.HasValue)
        {
            m.Keller_Perimeterdaemmung = alt.Keller_Perimeterdaemmung;
        }
    }

    /// <summary>Die Sonnenschutzfelder ziehen gemeinsam um.</summary>
    internal static void SonnenschutzZusammen(BauteilModel m, BauteilModel alt, BauteilModel neu)
    {
        // Only the presence of the direct Fc value decides for the whole group of seven fields. A
        // file that gives only the diffuse value therefore counts as naming nothing.
        switch (Wahl(neu.Sonnenschutz_Fc_Direkt.HasValue, alt.Sonnenschutz_Herkunft))
        {
            case Wiederimportwahl.Datei:
                break;
            case Wiederimportwahl.Bestand:
                m.Sonnenschutz_Fc_Direkt = alt.Sonnenschutz_Fc_Direkt;
                m.Sonnenschutz_Fc_Diffus = alt.Sonnenschutz_Fc_Diffus;
                m.Sonnenschutz_Steuerung = alt.Sonnenschutz_Steuerung;
                m.Sonnenschutz_Schwelle_Wm2 = alt.Sonnenschutz_Schwelle_Wm2;
                m.Sonnenschutz_Herkunft = alt.Sonnenschutz_Herkunft;
                m.Sonnenschutz_Heiztag_Offen = alt.Sonnenschutz_Heiztag_Offen;
                m.Sonnenschutz_Automatik = alt.Sonnenschutz_Automatik;
                break;
            // Example: the old origin is "IFC" and the new file has no direct Fc, so all seven
            // fields become null.
            default:
                m.Sonnenschutz_Fc_Direkt = null;
                m.Sonnenschutz_Fc_Diffus = null;
                m.Sonnenschutz_Steuerung = null;
                m.Sonnenschutz_Schwelle_Wm2 = null;
                m.Sonnenschutz_Herkunft = null;
                m.Sonnenschutz_Heiztag_Offen = null;
                m.Sonnenschutz_Automatik = null;
                break;
        }
    }

    /// <summary>
    /// Schlägt einen aus der Vorgabe hergeleiteten Wärmebrückenzuschlag mit dem
    /// wirksamen U-Wert und der Fläche der Zeile neu; von Hand gesetzte bleiben.
    /// </summary>
    private static void PsiLVorgabeNachziehen(BauteilModel alt, BauteilModel m,
        Waermebrueckenzuschlag.Vorgabeweg weg, GebaeudeBauteilvorschlag vorschlag)
    {
        // Only values derived from the template are recalculated. Nothing happens without a path,
        // for hand-made rows or hand-set values, or when the merged row's origin is not exactly
        // "VORGABE".
        if (weg == null || m == null || Hand(alt) || HandPsiL(alt)
            || !string.Equals(m.Psi_L_Herkunft, "VORGABE", System.StringComparison.Ordinal))
        {
            return;
        }

        // The effective U comes from m's own U-value or, when there is none, from the construction
        // that AufbautenFuer supplies.
        var u = Waermebrueckenzuschlag.UWirksam(m, AufbautenFuer(m, vorschlag));
        // When no U can be found, Psi_L keeps its current value, but the derivation is still
        // recorded below.
        if (u.HasValue)
        {
            m.Psi_L = Waermebrueckenzuschlag.Vorgabe(m.Flaeche, u.Value, weg);
        }

        Waermebrueckenzuschlag.HerleitungSetzen(m, weg);
    }

    /// <summary>
    /// Die Aufbauten, aus denen der wirksame U-Wert folgt: ohne eigenen U-Wert
    /// die Vorschlagsaufbauten (negative Kennung) oder der Aufbau aus dem
    /// Projekt; sonst keine.
    /// </summary>
    private static IReadOnlyDictionary<int, BauteilaufbauModel> AufbautenFuer(BauteilModel m,
        GebaeudeBauteilvorschlag vorschlag)
    {
        // A positive U-value of its own makes constructions unnecessary, and without a
        // construction ID there is nothing to look up.
        if (m.U_Wert > 0d || m.ID_Aufbau is not { } id)
        {
            return new Dictionary<int, BauteilaufbauModel>();
        }

        // Negative IDs refer to constructions carried in the proposal rather than stored in the
        // project.
        if (id < 0)
        {
            return vorschlag?.AufbautenJeId ?? new Dictionary<int, BauteilaufbauModel>();
        }

        // Positive IDs are read from the project; a record that cannot be found yields an empty
        // map.
        var ausBibliothek = new BauteilaufbauCtrl().LesenProjektsatz(id);
        return ausBibliothek == null
            ? new Dictionary<int, BauteilaufbauModel>()
            : new Dictionary<int, BauteilaufbauModel> { [id] = ausBibliothek };
    }

    private static BauteilModel ZeileZusammen(Bestand bestand, BauteilModel alt, BauteilModel neu,
        Waermebrueckenzuschlag.Vorgabeweg weg, GebaeudeBauteilvorschlag vorschlag)
    {
        // The template recalculation runs on the merged row, so it sees the final area and
        // U-value.
        var m = BauteilZusammen(bestand, alt, neu);
        PsiLVorgabeNachziehen(alt, m, weg, vorschlag);
        return m;
    }

    /// <summary>
    /// Zusammenführung ohne gelesenen Bestand: kein Aufbau gilt als von einer
    /// Datei angelegt.
    /// </summary>
    internal static BauteilModel ZeileZusammenOhneBestand(BauteilModel alt, BauteilModel neu,
        Waermebrueckenzuschlag.Vorgabeweg weg) =>
        ZeileZusammen(new Bestand(), alt, neu, weg, null);

    /// <summary>
    /// Vorschau des Wiederimports: was anders wird, je Zone und Bauteil, ohne
    /// zu schreiben. Ein Datenfehler kommt als <c>false</c>.
    /// </summary>
    internal static Wiederimportvorschau Vorschau(int idGebaeude,
        GebaeudeImportHerkunft herkunft)
    {
        // Without a proposal, the result is a failure with the "no zones" message and an empty
        // list.
        if (herkunft?.Vorschlag == null)
        {
            return new(false, MyResource.Resource.GEBMZ_MSG_OHNE_ZONEN, []);
        }

        try
        {
            // Reads and pairs exactly as Zusammenfuehren does, so the preview lists the same pairs
            // as long as the stock does not change in between.
            var alt = BestandLesen(idGebaeude);

            // Der Name der Bestandszone zu einer ID, für entfallende und
            // bleibende Bauteile.
            string zoneVon(int id) =>
                alt.Zonen.FirstOrDefault(z => z.ID == id)?.Bezeichner ?? "";

            var v = herkunft.Vorschlag;
            var p = Paaren(alt, v);
            var l = new List<Wiederimportelement>();

            for (var i = 0; i < v.Zonen.Count; i++)
            {
                var n = v.Zonen[i];
                var z = p.ZoneAlt[i];
                // Names are compared trimmed, and a null name counts as an empty string.
                var nname = n.Bezeichner?.Trim() ?? "";
                if (z == null)
                {
                    // An unpaired new zone is listed as new, without field details.
                    l.Add(Element(true, nname, nname, Wiederimportstand.Neu));
                }
                else
                {
                    var felder = new List<string>();
                    var hand = new List<string>();
                    var werte = new List<Wiederimportwert>();

                    void Zonenfeld(string feld, string gespeichert, string datei, bool vonHand)
                    {
                        (vonHand ? hand : felder).Add(feld);
                        werte.Add(new Wiederimportwert(feld, gespeichert ?? "", datei ?? "", vonHand));
                    }

                    // Each differing field goes into felder and each field kept by hand goes into
                    // hand; werte records both, with the stored text and the file's text.
                    if (!string.Equals(z.Bezeichner?.Trim(), nname, System.StringComparison.Ordinal))
                    {
                        Zonenfeld(
                            MyResource.Resource.GEBWI_FELD_BEZEICHNER,
                            z.Bezeichner?.Trim() ?? "", nname, false);
                    }
                    // Numbers are compared with the tolerance in Gleich, so rounding noise does
                    // not count as a change.
                    if (!Gleich(z.Nutzflaeche, n.Nutzflaeche))
                    {
                        Zonenfeld(MyResource.Resource.GEBWI_FELD_FLAECHE,
                            Wert(z.Nutzflaeche, "0.##", "m²"), Wert(n.Nutzflaeche, "0.##", "m²"), false);
                    }
                    if (!Gleich(z.Raumhoehe, n.Raumhoehe))
                    {
                        Zonenfeld(MyResource.Resource.GEBWI_FELD_HOEHE,
                            Wert(z.Raumhoehe, "0.##", "m"), Wert(n.Raumhoehe, "0.##", "m"), false);
                    }
                    if (!Gleich(z.Volumen, n.Volumen))
                    {
                        Zonenfeld(MyResource.Resource.GEBWI_FELD_VOLUMEN,
                            Wert(z.Volumen, "0.#", "m³"), Wert(n.Volumen, "0.#", "m³"), false);
                    }
                    // A hand-made zone keeps its profile settings. This is listed as a hand field
                    // with empty values and does not by itself make the zone Abweichend.
                    if (Hand(z))
                    {
                        Zonenfeld(MyResource.Resource.GEBWI_FELD_PROFIL, "", "", true);
                    }

                    // Die Übergabefelder bleiben beim Bestand, wenn die Datei
                    // keine Übergabeart nennt.
                    if (!Hand(z) && z.Uebergabe_Art != null && n.Uebergabe_Art == null)
                    {
                        Zonenfeld(MyResource.Resource.GEBWI_FELD_UEBERGABE,
                            z.Uebergabe_Art, "", true);
                    }

                    // Only differences outside the hand list make a row Abweichend. The values are
                    // attached with a with-expression because Element does not take them.
                    l.Add(Element(true, nname, nname,
                        felder.Count > 0 ? Wiederimportstand.Abweichend
                                         : Wiederimportstand.Unveraendert,
                        felder, hand) with { Werte = werte });
                }

                for (var j = 0; j < n.Bauteile.Count; j++)
                {
                    var nb = n.Bauteile[j];
                    // BauteilAlt uses the same [zone][component] indices as the proposal.
                    var bb = p.BauteilAlt[i][j];
                    var nbname = nb.Bezeichner?.Trim() ?? "";
                    if (bb == null)
                    {
                        l.Add(Element(false, nname, nbname, Wiederimportstand.Neu));
                        continue;
                    }

                    var felder = new List<string>();
                    var hand = new List<string>();
                    var werte = new List<Wiederimportwert>();

                    void Bauteilfeld(string feld, string gespeichert, string datei, bool vonHand)
                    {
                        (vonHand ? hand : felder).Add(feld);
                        werte.Add(new Wiederimportwert(feld, gespeichert ?? "", datei ?? "", vonHand));
                    }

                    if (!string.Equals(bb.Bezeichner?.Trim(), nbname, System.StringComparison.Ordinal))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_BEZEICHNER,
                            bb.Bezeichner?.Trim() ?? "", nbname, false);
                    }
                    if (!string.Equals(bb.Bauteilart, nb.Bauteilart, System.StringComparison.Ordinal))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_ART,
                            bb.Bauteilart, nb.Bauteilart, false);
                    }

                    // An area kept by hand is listed as kept rather than as changed, whether or
                    // not the numbers differ.
                    if (HandFlaeche(bb, nb))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_FLAECHE,
                            Wert(bb.Flaeche, "0.##", "m²"), Wert(nb.Flaeche, "0.##", "m²"), true);
                    }
                    else if (!Gleich(bb.Flaeche, nb.Flaeche))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_FLAECHE,
                            Wert(bb.Flaeche, "0.##", "m²"), Wert(nb.Flaeche, "0.##", "m²"), false);
                    }

                    // These checks mirror BauteilZusammen: first a U-value set by hand, then a
                    // construction chosen by hand, and only then a plain comparison. The first two
                    // are listed even when the values agree.
                    if (HandU(bb))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_U,
                            Wert(bb.U_Wert, "0.###", "W/(m²·K)"), Wert(nb.U_Wert, "0.###", "W/(m²·K)"), true);
                    }
                    else if (HandAufbau(alt, bb))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_AUFBAU,
                            Wert(bb.U_Wert, "0.###", "W/(m²·K)"), Wert(nb.U_Wert, "0.###", "W/(m²·K)"), true);
                    }
                    else if (!Gleich(bb.U_Wert, nb.U_Wert))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_U,
                            Wert(bb.U_Wert, "0.###", "W/(m²·K)"), Wert(nb.U_Wert, "0.###", "W/(m²·K)"), false);
                    }

                    // Der Zuschlag, den die Übernahme schriebe, gegen den des
                    // Bestands.
                    if (HandPsiL(bb))
                    {
                        // A hand-set thermal bridge value is listed without a file value, because
                        // no file value would be written.
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_PSIL,
                            Wert(bb.Psi_L, "0.###", "W/K"), "", true);
                    }
                    else
                    {
                        // Runs the real merge, including the template recalculation, so the
                        // comparison uses the value the write would store. A null Waermebruecken
                        // gives a null path and therefore no recalculation.
                        var vorgabe = ZeileZusammen(alt, bb, nb, v.Waermebruecken?.WegVon(nb), v);
                        if (!Gleich(bb.Psi_L, vorgabe.Psi_L))
                        {
                            Bauteilfeld(MyResource.Resource.GEBWI_FELD_PSIL,
                                Wert(bb.Psi_L, "0.###", "W/K"), Wert(vorgabe.Psi_L, "0.###", "W/K"), false);
                        }
                    }
                    if (!Gleich(bb.Neigung, nb.Neigung))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_NEIGUNG,
                            Wert(bb.Neigung, "0.#", "°"), Wert(nb.Neigung, "0.#", "°"), false);
                    }
                    if (!Gleich(bb.Azimut, nb.Azimut))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_AZIMUT,
                            Wert(bb.Azimut, "0.#", "°"), Wert(nb.Azimut, "0.#", "°"), false);
                    }

                    // A hand-made component keeps its inputs, so its boundary condition is not
                    // compared.
                    if (Hand(bb))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_EINGABEN, "", "", true);
                    }
                    else if (!string.Equals(bb.Randbedingung, nb.Randbedingung,
                        System.StringComparison.Ordinal))
                    {
                        Bauteilfeld(MyResource.Resource.GEBWI_FELD_RANDBEDINGUNG,
                            bb.Randbedingung, nb.Randbedingung, false);
                    }

                    l.Add(Element(false, nname, nbname,
                        felder.Count > 0 ? Wiederimportstand.Abweichend
                                         : Wiederimportstand.Unveraendert,
                        felder, hand) with { Werte = werte });
                }
            }

            // Dropped and kept rows come after all file rows. Dropped rows are listed whether or
            // not the caller later chooses to remove them.
            foreach (var z in p.ZonenEntfallend)
            {
                l.Add(Element(true, z.Bezeichner, z.Bezeichner, Wiederimportstand.Entfaellt));
            }

            foreach (var b in p.BauteileEntfallend)
            {
                // Component entries carry the name of their old zone; an ID with no matching zone
                // gives an empty string.
                l.Add(Element(false, zoneVon(b.ID_Zone), b.Bezeichner, Wiederimportstand.Entfaellt));
            }

            foreach (var z in p.ZonenHand)
            {
                l.Add(Element(true, z.Bezeichner, z.Bezeichner, Wiederimportstand.Bleibt));
            }

            foreach (var b in p.BauteileHand)
            {
                l.Add(Element(false, zoneVon(b.ID_Zone), b.Bezeichner, Wiederimportstand.Bleibt));
            }

            return new(true, "", l);
        }
        catch (System.Exception ex) when (ex is not System.OutOfMemoryException)
        {
            // Any exception except running out of memory becomes a false result carrying the
            // message.
            return new(false, Formatieren(MyResource.Resource.GEBWI_MSG_VORSCHAU_FEHLER, ex.Message), []);
        }
    }

    private static Wiederimportelement Element(bool zone, string zonenname, string name,
        Wiederimportstand stand, List<string> felder = null, List<string> hand = null) =>
        new(zone, zonenname ?? "", name ?? "", stand,
            felder ?? (IReadOnlyList<string>)System.Array.Empty<string>(),
            hand ?? (IReadOnlyList<string>)System.Array.Empty<string>());

    /// <summary>
    /// Example: 12.345 with "0.##" and "m²" gives "12.35 m²" in an English culture and "12,35 m²"
    /// in a German one, joined by a non-breaking space; null gives an empty string.
    /// </summary>
    private static string Wert(double? wert, string format, string einheit) =>
        wert.HasValue
            ? wert.Value.ToString(format, System.Globalization.CultureInfo.CurrentCulture) + "\u00A0" + einheit
            : "";

    /// <summary>
    /// Two nulls count as equal and a single null as different. The tolerance is the larger of 1e-9
    /// and 1e-9·|a|: for a = 1000 it is 1e-6, so 1000 and 1000.0000005 are equal. The scale is
    /// taken from a alone.
    /// </summary>
    private static bool Gleich(double? a, double? b) =>
        a.HasValue == b.HasValue
        && (!a.HasValue || System.Math.Abs(a.Value - b.Value) <= System.Math.Max(RAND, RAND * System.Math.Abs(a.Value)));

    /// <summary>
    /// Ersetzt die Zonen und Bauteile des Gebäudes in der Projektkopie.
    ///
    /// Alles läuft in einem Vorgang: die neue Datei wird geschrieben, gepaarte
    /// Zeilen werden in ihre alten Sätze zusammengeführt, Quellen und
    /// Zuordnungen neu angelegt und die Rangfolge gesetzt. Entfallendes wird
    /// nur auf Wunsch entfernt; von Hand Angelegtes bleibt stehen.
    /// </summary>
    internal static Mehrzonenersetzung Zusammenfuehren(int idGebaeude,
        GebaeudeImportHerkunft herkunft, bool entfallendeEntfernen)
    {
        // Both the proposal and its source are required, because the source is written again
        // below.
        if (herkunft?.Vorschlag == null || herkunft.Quelle == null)
        {
            return Mehrzonenersetzung.Fehler(MyResource.Resource.GEBMZ_MSG_OHNE_ZONEN);
        }

        try
        {
            // All writes share this transaction; the transaction and the bracket are disposed when
            // the try block ends, the bracket first.
            using var v = DataRepository.Vorgang();
            using var klammer = Vorgangsklammer.Setzen(v);

            // COALESCE turns a project ID of NULL into 0, and a missing row yields null or DBNull,
            // which is also treated as 0.
            var projekt = v.Skalar(
                "SELECT COALESCE(\"ID_Projekt\", 0) FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?",
                new DbParam("@g", idGebaeude));
            var idProjekt = projekt == null || projekt == System.DBNull.Value
                ? 0 : System.Convert.ToInt32(projekt, System.Globalization.CultureInfo.InvariantCulture);
            // Without a project, the merge is refused and the transaction is rolled back before
            // anything is written.
            if (idProjekt <= 0)
            {
                v.Rollback();
                return Mehrzonenersetzung.Fehler(Formatieren(
                    MyResource.Resource.GEBMZ_MSG_KEINE_PROJEKTKOPIE,
                    idGebaeude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }

            // The stock, the pairing and the old areas are all taken before anything below is
            // written or deleted.
            var alt = BestandLesen(idGebaeude);
            var vorschlag = herkunft.Vorschlag;
            var p = Paaren(alt, vorschlag);
            var alteFlaechen =
                GebaeudeImportCtrl.BauteilflaechenDesGebaeudes(v, idGebaeude);

            // Die Kopie übernimmt die Quellen und Zuordnungen der neuen Datei;
            // die alten werden zuvor entfernt.
            v.Ausfuehren("DELETE FROM \"Tab_Importquelle\" WHERE \"ID_Gebaeude\" = ?",
                new DbParam("@g", idGebaeude));

            // Stays null while every step succeeds. The first failure message skips all later
            // steps and leads to the rollback.
            string scheiternd = null;

            // Die Baustoffzuordnungen zuerst; gelingt das nicht, bleibt der
            // Bestand unverändert.
            var k = herkunft.Baustoffzuordnungen;
            // Material assignments are optional; a null or empty list skips this step.
            if (k != null && k.Count > 0)
            {
                var ba = BaustoffabgleichCtrl.Schreiben(idProjekt, k, v);
                if (!ba.Ok)
                {
                    scheiternd = ba.Meldung ?? "";
                }
            }

            GebaeudeZonenCtrl.Vorschlagsergebnis schreibbar = null;
            if (scheiternd == null)
            {
                // Writes the proposal as new rows inside the transaction. The result lists the
                // written zones and components with their new IDs, which the merge below folds
                // into the old rows.
                schreibbar = new GebaeudeZonenCtrl().VorschlagSchreiben(idGebaeude, vorschlag, v, true);
                if (!schreibbar.Ok)
                {
                    scheiternd = schreibbar.Meldung ?? "";
                }
            }

            if (scheiternd == null)
            {
                // Returns maps from the freshly written IDs to the IDs that remain; the mappings
                // and area bindings below are rewritten through them.
                var (zonenwahl, bauteilewahl) = Zusammenfuehren(v, alt, p, schreibbar, vorschlag,
                    entfallendeEntfernen);

                // Konditionierung und Profil des Gebäudes aus der Datei
                // übernehmen.
                if (herkunft.Gebaeudekonditionierung != null
                    || herkunft.Gebaeudeprofil != null)
                {
                    // A non-null return is taken as the failure message.
                    scheiternd = ZonenplanCtrl.ProjektdateiUebernehmen(
                        idGebaeude, null,
                        herkunft.Gebaeudekonditionierung, herkunft.Gebaeudeprofil,
                        null, null, null, true);
                }

                if (scheiternd == null)
                {
                    // The source's own pairings come first, followed by the written mappings
                    // redirected to the surviving IDs; a null Paarungen list counts as empty.
                    var zuordnungen = (herkunft.Paarungen ?? [])
                        .Concat(schreibbar.Zuordnungen.Select(z =>
                            Umgeschrieben(z, zonenwahl, bauteilewahl)))
                        .ToList();

                    // The areas read before any change are passed along with the new ones.
                    var ergebnis = new GebaeudeImportCtrl().SchreibeHerkunft(idGebaeude,
                        herkunft.Quelle, zuordnungen, v, herkunft.Raumgrundrisse,
                        herkunft.Bauteilflaechen, alteFlaechen);
                    if (!ergebnis.Ok)
                    {
                        scheiternd = ergebnis.Meldung ?? "";
                    }
                }

                // Area bindings refer to the written component IDs. Those merged into old rows are
                // redirected through bauteilewahl, and all others stay as they are.
                if (scheiternd == null)
                {
                    // Flächen an die endgültigen Bauteile binden.
                    GebaeudeImportCtrl.FlaechenBinden(v, idGebaeude,
                        vorschlag.Flaechenbindungen(schreibbar)
                            .Select(b => bauteilewahl.TryGetValue(b.IdBauteil, out var neu)
                                ? b with { IdBauteil = neu } : b)
                            .ToList());
                }

                if (scheiternd == null)
                {
                    // Aufbauten der alten Datei löschen, die kein Bauteil mehr
                    // nutzt.
                    foreach (var id in alt.DateiAufbauten)
                    {
                        // The NOT EXISTS guard deletes a construction of the old file only when no
                        // component refers to it any more, so constructions that merged rows kept
                        // survive.
                        v.Ausfuehren("DELETE FROM \"Tab_Bauteilaufbau\" WHERE \"ID\" = ? "
                            + "AND NOT EXISTS (SELECT 1 FROM \"Tab_Bauteil\" WHERE \"ID_Aufbau\" = ?)",
                            new DbParam("@a", id), new DbParam("@b", id));
                    }
                }
            }
            // On failure, everything is rolled back and the message is wrapped in the
            // not-taken-over template.
            if (scheiternd != null)
            {
                v.Rollback();
                return Mehrzonenersetzung.Fehler(Formatieren(
                    MyResource.Resource.GEBMZ_MSG_NICHT_UEBERNOMMEN, scheiternd));
            }

            // The count is the number of zones in the proposal, not the number of zones written or
            // paired.
            v.Commit();
            return new(true, "", vorschlag.Zonen.Count);
        }
        catch (System.Exception ex)
        {
            // An exception leaves the try block, which disposes the transaction and the bracket,
            // and the message is returned as a failure.
            return Mehrzonenersetzung.Fehler(Formatieren(
                MyResource.Resource.GEBMZ_MSG_NICHT_UEBERNOMMEN, ex.Message));
        }
    }

    private static GebaeudeQuellzuordnung Umgeschrieben(
        GebaeudeQuellzuordnung q, Dictionary<int, int> zonen,
        Dictionary<int, int> bauteile)
    {
        // Mappings without a target ID need no rewrite.
        if (q.ZielId == null)
        {
            return q;
        }

        // Only zone and component targets are remapped; any other target kind keeps its ID.
        var karte = q.Ziel == ImportZiel.Zone ? zonen
            : q.Ziel == ImportZiel.Bauteil ? bauteile : null;
        // An ID missing from the map, such as a row written new and kept, stays unchanged. A
        // rewritten mapping is a new object, and the original is left untouched.
        return karte != null && karte.TryGetValue(q.ZielId.Value, out var neu)
            ? new GebaeudeQuellzuordnung(q.Quelltyp, q.Quellkennung, q.Ziel, neu)
            : q;
    }

    /// <summary>
    /// Paarungslauf: aktualisiert die gepaarten Zeilen und fügt den neuen
    /// Datensatz ein. Liefert je neu geschriebener Zone und je neu
    /// geschriebenem Bauteil die endgültige ID.
    /// </summary>
    private static (Dictionary<int, int> zonenwahl, Dictionary<int, int> bauteilewahl) Zusammenfuehren(
        DbVorgang v, Bestand alt, Paarung p, GebaeudeZonenCtrl.Vorschlagsergebnis z,
        GebaeudeBauteilvorschlag vorschlag, bool entfallendeEntfernen)
    {
        // When z.Zonen is null, the single z.Zone is wrapped so both cases are handled alike.
        // Index i here must line up with the proposal's zone index that Paaren used.
        var neueZonen = z.Zonen ?? [z.Zone];

        // Welcher alte Satz gewinnt; die Bauteile richten sich danach.
        var zonenwahl = new Dictionary<int, int>();
        for (var i = 0; i < neueZonen.Count; i++)
        {
            // Example: new zone 501 paired with old zone 17 gives 501→17, and an unpaired new zone
            // 502 maps to itself.
            zonenwahl[neueZonen[i].ID] = p.ZoneAlt[i]?.ID ?? neueZonen[i].ID;
        }

        var bauteilewahl = new Dictionary<int, int>();
        // The calendar tables are touched only when KonditionierungSchema.Lesbar() is true; the
        // week table is optional and checked separately.
        var kalender = KonditionierungSchema.Lesbar();
        var wochen = DataRepository.TabelleVorhanden("Tab_Konditionierungswoche");

        for (var i = 0; i < neueZonen.Count; i++)
        {
            var n = neueZonen[i];
            var bisher = p.ZoneAlt[i];

            // Gepaarte Zonen übernehmen die Werte der Datei unter ihrer alten ID.
            if (bisher != null)
            {
                // The old row is updated with the merged values under its old ID; the new zone row
                // still exists at this point and is deleted further below.
                GebaeudeZonenCtrl.ZoneAktualisieren(v, ZoneZusammen(bisher, n));
                if (kalender && !Hand(bisher))
                {
                    // Der Kalender der Datei ersetzt den der alten Zone.
                    foreach (var tabelle in KalenderTabellen(wochen))
                    {
                        // The old zone's calendar rows are deleted before the new zone's rows are
                        // moved over, so the old zone ends up holding exactly the file's calendar.
                        v.Ausfuehren($"DELETE FROM \"{tabelle}\" WHERE \"ID_Zone\" = ?",
                            new DbParam("@a", bisher.ID));
                        v.Ausfuehren($"UPDATE \"{tabelle}\" SET \"ID_Zone\" = ? "
                            + "WHERE \"ID_Zone\" = ?",
                            new DbParam("@a", bisher.ID), new DbParam("@n", n.ID));
                    }
                }
            }
        }

        // Je gewählter Zone die Bauteile in Dateireihenfolge; gepaarte Bauteile
        // schreiben in ihren alten Satz.
        var bauteile = new Dictionary<int, List<int>>();
        for (var ii = 0; ii < neueZonen.Count; ii++)
        {
            var kopie = neueZonen[ii].ID;
            var zone = zonenwahl[kopie];
            // alteliste collects the component IDs for the surviving zone in file order; it drives
            // the ranking at the end.
            if (!bauteile.TryGetValue(zone, out var alteliste))
            {
                bauteile[zone] = alteliste = [];
            }

            for (var j = 0; j < neueZonen[ii].Bauteile.Count; j++)
            {
                // Works on a copy, and b.ID is still the ID of the freshly written row.
                var b = neueZonen[ii].Bauteile[j].Kopie();
                b.ID_Zone = zone;
                if (b.ID_Nachbarzone.HasValue)
                {
                    // A neighbour reference to a replaced new zone is pointed at the surviving
                    // zone; references to any other zone stay as they are.
                    b.ID_Nachbarzone = zonenwahl.TryGetValue(
                        b.ID_Nachbarzone.Value, out var uebertragene) ? uebertragene : b.ID_Nachbarzone;
                }

                var ab = p.BauteilAlt[ii][j];

                if (ab == null)
                {
                    // An unpaired component keeps its written row, which is updated with the
                    // surviving zone and the remapped neighbour.
                    GebaeudeZonenCtrl.BauteilAktualisieren(v, b, true);
                    alteliste.Add(b.ID);
                    continue;
                }

                // The matching proposal component supplies the thermal bridge path; an index out
                // of range yields null for nb.
                var nb = ii < vorschlag.Zonen.Count && j < vorschlag.Zonen[ii].Bauteile.Count ? vorschlag.Zonen[ii].Bauteile[j] : null;
                // Merges the old row with the written copy; the merged row carries the old ID.
                var neuesBauteil = ZeileZusammen(alt, ab, b, vorschlag.Waermebruecken?.WegVon(nb), vorschlag);

                // The written duplicate is deleted first and the old row is then updated with the
                // merged values, so only one row remains.
                v.Ausfuehren(
                    "DELETE FROM \"Tab_Bauteil\" WHERE \"ID\" = ?",
                    new DbParam("@n", b.ID));
                GebaeudeZonenCtrl.BauteilAktualisieren(v, neuesBauteil, true);
                // Maps the new ID to the old one for the mappings and area bindings.
                bauteilewahl[b.ID] = neuesBauteil.ID;
                alteliste.Add(neuesBauteil.ID);
            }
        }

        // Ersetzte neue Zonen entfallen; Nachbarverweise zeigen auf die
        // bleibende Zone.
        foreach (var ersetzt in neueZonen.Where(x => zonenwahl[x.ID] != x.ID))
        {
            // Neighbour references are redirected before the replaced zone row is deleted; its
            // components have already moved to the surviving zone above.
            v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"ID_Nachbarzone\" = ? "
                + "WHERE \"ID_Nachbarzone\" = ?",
                new DbParam("@a", zonenwahl[ersetzt.ID]), new DbParam("@n", ersetzt.ID));
            v.Ausfuehren("DELETE FROM \"Tab_Zone\" WHERE \"ID\" = ?", new DbParam("@n", ersetzt.ID));
        }

        // Der Datensatz hat nur gewonnen, was er aufnimmt; der Rest sagt die
        // Vorschau, der Nutzer behält die Entscheidung.
        if (entfallendeEntfernen)
        {
            // Dropped components are deleted wherever they sit, even in a zone that is kept.
            foreach (var b in p.BauteileEntfallend)
            {
                v.Ausfuehren("DELETE FROM \"Tab_Bauteil\" WHERE \"ID\" = ?",
                    new DbParam("@b", b.ID));
            }
            foreach (var e in p.ZonenEntfallend)
            {
                // A zone that still holds hand-made elements stays, together with them.
                if (e.Bauteile.Any(b => !alt.AusDatei(b)))
                {
                    continue;
                }

                // Neighbour references to this zone are cleared rather than redirected, because it
                // has no successor.
                v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"ID_Nachbarzone\" = NULL "
                    + "WHERE \"ID_Nachbarzone\" = ?", new DbParam("@e", e.ID));
                v.Ausfuehren("DELETE FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" = ?",
                    new DbParam("@e", e.ID));
                v.Ausfuehren("DELETE FROM \"Tab_Zone\" WHERE \"ID\" = ?",
                    new DbParam("@e", e.ID));
            }
        }

        // Die Rangfolge: gewählte Zonen in der Reihenfolge der Datei, danach
        // die übrigen; je Zone zuerst die Bauteile der Datei, dann die übrigen
        // in ihrer bisherigen Reihenfolge.
        var gesetzt = new HashSet<int>();
        var rang = 0;
        foreach (var neu in neueZonen)
        {
            var zone = zonenwahl[neu.ID];
            // gesetzt keeps a surviving zone from being ranked twice when several new zones map to
            // it; ranks start at 1.
            if (gesetzt.Add(zone))
            {
                Rang(v, "Tab_Zone", zone, ++rang);
            }
        }

        // neueZonen[0] supplies the building ID, so at least one written zone must exist here. The
        // query reads every zone after the ranks above, by rank and then ID, so untouched zones
        // keep their relative order behind the file's zones. Example: three file zones ranked 1 to
        // 3 and a hand-made zone with old rank 1, which becomes 4.
        var uebrige = v.Lese("SELECT \"ID\" FROM \"Tab_Zone\" "
            + "WHERE \"ID_Gebaeude\" = ? ORDER BY \"Rang\", \"ID\"",
            new DbParam("@g", neueZonen[0].ID_Gebaeude)).Rows.Cast<System.Data.DataRow>()
            .Select(r => System.Convert.ToInt32(r[0], System.Globalization.CultureInfo.InvariantCulture))
            .ToList();
        foreach (var id in uebrige.Where(x => !gesetzt.Contains(x)))
        {
            Rang(v, "Tab_Zone", id, ++rang);
        }
        // Every zone of the building is renumbered, including zones without file components, which
        // keep their previous order.
        foreach (var zone in uebrige)
        {
            var vorhandene = bauteile.GetValueOrDefault(zone) ?? [];
            var alteReihe = v.Lese("SELECT \"ID\" FROM \"Tab_Bauteil\" "
                + "WHERE \"ID_Zone\" = ? ORDER BY \"Rang\", \"ID\"", new DbParam("@z", zone))
                .Rows.Cast<System.Data.DataRow>()
                .Select(r => System.Convert.ToInt32(r[0], System.Globalization.CultureInfo.InvariantCulture))
                .ToList();
            var br = 0;
            // File components come first in file order, then the rest in their previous order,
            // numbered from 1 within each zone.
            foreach (var id in vorhandene.Concat(alteReihe.Where(x => !vorhandene.Contains(x))))
            {
                Rang(v, "Tab_Bauteil", id, ++br);
            }
        }

        return (zonenwahl, bauteilewahl);
    }

    private static IEnumerable<string> KalenderTabellen(bool wochen)
    {
        // The tables are returned in this order, so deleting and moving calendar data runs on the
        // calendar table first and on the default table last, with the week table in between only
        // when it exists.
        yield return "Tab_Konditionierungskalender";
        if (wochen)
        {
            yield return "Tab_Konditionierungswoche";
        }

        yield return "Tab_Konditionierungsvorgabe";
    }

    /// <summary>
    /// The table name is interpolated, and the only callers pass "Tab_Zone" or "Tab_Bauteil"; the
    /// rank and the ID are passed as parameters.
    /// </summary>
    private static void Rang(DbVorgang v, string tabelle, int id, int rang) =>
        v.Ausfuehren($"UPDATE \"{tabelle}\" SET \"Rang\" = ? WHERE \"ID\" = ?",
            new DbParam("@r", rang), new DbParam("@i", id));
}
