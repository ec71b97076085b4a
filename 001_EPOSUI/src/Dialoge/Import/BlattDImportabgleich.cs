using System.Globalization;

using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Hält die Abgleiche rein, die aus dem Blatt nach EPO führen
/// (Gebäudeimport).
///
/// Sämtliche Abgleiche sind als Funktion über Daten gebaut,
/// also ohne Cursor, ohne Speicher, ohne Programm — prüffähig.
/// </summary>
public static class BlattDImportabgleich
{
    /// <summary>
    /// Kennungen ab diesem Wert stehen für Stoffe, die nur in der
    /// importierten Datei stehen und noch keine Kennung im Projekt
    /// haben. Die Kennung ist die Basis plus der Index der Schicht.
    /// </summary>
    public const int DATEISTOFF_BASIS = 900_000_000;

    /// <summary>Die Kennung steht im Dateistoff-Bereich.</summary>
    public static bool IstDateistoff(int? id) => id >= DATEISTOFF_BASIS;

    /// <summary>
    /// Der Satz der wählbaren Stoffe für den wartenden Eintrag:
    /// Projektstoffe, Katalogstoffe und die Stoffe der getragenen
    /// Schichten.
    ///
    /// Die Luftschichten sind nicht dabei.
    /// </summary>
    public static IReadOnlyList<BaustoffWahl> Baustoffe(
        IReadOnlyList<AufbauBaustoffeintrag> wahl,
        ArbeitsflaecheInspektorDaten start)
    {
        ArgumentNullException.ThrowIfNull(wahl);
        ArgumentNullException.ThrowIfNull(start);

        List<BaustoffWahl> e = [];
        foreach (AufbauBaustoffeintrag s in wahl.Where(
            e => e.Quelle == AufbauBaustoffquelle.Projekt))
        {
            e.Add(new BaustoffWahl(s.Id, s.Name, s.Lambda, null, null,
                s.Name));
        }

        // Catalog entries are stored with a negated id, so they do not collide with project ids;
        // the sign tells them apart later.
        foreach (AufbauBaustoffeintrag k in wahl.Where(
            e => e.Quelle == AufbauBaustoffquelle.Katalog))
        {
            e.Add(new BaustoffWahl(
                -k.Id, k.Name, k.Lambda, null, null, k.Name, "", true,
                k.Altnamen ?? ""));
        }

        // Die Stoffe der Schichten, soweit noch nicht im Satz; ohne
        // Kennung bekommen sie eine aus dem Dateistoff-Bereich. Die
        // Markierung als Katalogstoff folgt dem Vorzeichen.
        HashSet<int> bekannt = e.Select(b => b.Id).ToHashSet();
        foreach (ArbeitsflaecheSchicht m in start.Schichten
            .Where(s => !s.Luftschicht && s.Baustoff.Length > 0))
        {
            // A layer without an id gets DATEISTOFF_BASIS plus its index, for example 900_000_003
            // for index 3; the same rule in Aufbau yields the same id for the same layer.
            int wert = m.IdBaustoff ?? (DATEISTOFF_BASIS + m.Index);
            // Add returns false for an id already listed, so a project or catalog material is not
            // offered twice, and neither are two layers sharing one material.
            if (bekannt.Add(wert))
            {
                e.Add(new BaustoffWahl(wert, m.Baustoff,
                    m.Lambda, m.Rohdichte, m.Cp, m.Baustoff,
                    "", wert < 0));
            }
        }

        return e;
    }

    /// <summary>
    /// Aus dem Blatt wird eine vorgesehene Schichtenfolge.
    ///
    /// Die Schichtnummern gehen der Folge entlang von eins weiter.
    /// Schichten mit Baustoff, aber ohne Kennung, bekommen eine aus
    /// dem Dateistoff-Bereich.
    /// </summary>
    public static BauteilaufbauDaten Aufbau(ArbeitsflaecheInspektorDaten start)
    {
        ArgumentNullException.ThrowIfNull(start);

        BauteilaufbauDaten a = new()
        {
            Id = start.IdAufbau ?? 0,
            Bezeichner = start.Aufbau,
            Bauteilart = start.Art,
            Import = true,
        };
        foreach (ArbeitsflaecheSchicht m in
            start.Schichten.OrderBy(s => s.Index))
        {
            // Layer ids are index + 1, so they start at 1; Aenderungen matches these against
            // stored ids, so an id here that equals a stored layer id counts as the same layer.
            a.Schichten.Add(new()
            {
                Id = m.Index + 1,
                IdBaustoff = m.IdBaustoff
                    ?? ((!m.Luftschicht && m.Baustoff.Length > 0)
                        ? DATEISTOFF_BASIS + m.Index : null),
                DickeMm = m.DickeMm,
                IstLuftschicht = m.Luftschicht,
                Belueftet = m.Belueftet,
                Lambda = m.Lambda,
                Rho = m.Rohdichte,
                Cp = m.Cp,
                Abschnitt = m.Abschnitt,
                Flaechenanteil = m.Anteil,
            });
        }

        return a;
    }

    /// <summary>
    /// Aus dem Blatt werden die Kopfwerte des Bauteils.
    ///
    /// Der vorgesehene Aufbau kommt mit der Funktion
    /// <see cref="Aufbau"/> dazu.
    /// </summary>
    public static BauteilkopfDaten Kopf(
        ArbeitsflaecheInspektorDaten start, ArbeitsflaecheAuswahl bauteil)
    {
        ArgumentNullException.ThrowIfNull(start);
        ArgumentNullException.ThrowIfNull(bauteil);

        string herkunft = Bauteilinspektor.Herkunftstext(
            start.FlaecheHerkunftSchluessel, new ArbeitsflaecheTexte());

        return new BauteilkopfDaten(
            0, start.Name, start.Art, start.ArtText, "",
            start.FlaecheM2, start.Neigung, start.Azimut,
            start.Randbedingung, null, "", "",
            bauteil.Kennung, Flaechenherkunft: herkunft, IdAufbau: start.IdAufbau)
        {
            Temperaturfaktor = start.Temperaturfaktor,
            TemperaturfaktorHerkunftCode = start.TemperaturfaktorHerkunftSchluessel == "nachbartemperatur"
                ? "SQPROJ" : start.TemperaturfaktorHerkunftSchluessel,
        };
    }

    /// <summary>
    /// Die Daten des Aufbau-Reiters für das Bauteil aus Blatt D.
    ///
    /// Der Hinweis fasst den Grund und die Verwürfe des Blatts
    /// zusammen; die Fläche zählt das Bauteil und die anderen
    /// Verwendungen des Aufbaus.
    /// </summary>
    public static AufbaureiterDaten Reiter(
        ArbeitsflaecheInspektorDaten d, BauteilaufbauDaten aufbau,
        IReadOnlyList<VerwendungZeileDaten> andere, string grund,
        string sperrtext)
    {
        ArgumentNullException.ThrowIfNull(d);
        ArgumentNullException.ThrowIfNull(aufbau);
        ArgumentNullException.ThrowIfNull(andere);

        string verworfen = string.Join(" · ", d.Verwuerfe.Select(
            v => Format(WindowsFormsApplication1.MyResource.Resource.AFB_DLG_VERWORFEN, v.Grund)));
        // Empty parts are left out, so no separator stands alone.
        string hinweis = string.Join(" · ",
            new[] { grund, verworfen }.Where(t => t.Length > 0));
        string uDatei = d.UDatei is { } u
            ? Format(WindowsFormsApplication1.MyResource.Resource.AFB_DLG_UQ_DATEI,
                u.ToString("0.00", CultureInfo.CurrentCulture))
            : "";
        // The usage area is the sum of the other components plus this component's own area.
        double flaeche = andere.Sum(v => v.Flaeche) + d.FlaecheM2;

        return new AufbaureiterDaten(
            aufbau, false, !d.Bearbeitbar,
            d.Bearbeitbar ? "" : sperrtext,
            Herleitung(d), d.Schichtbild,
            d.Herleitung?.U ?? d.UWert,
            hinweis, "", "", uDatei, "", null, null,
            d.Randbedingung,
            new AufbauVerwendungDaten(andere, flaeche, 0, 0, 0),
            null);
    }

    /// <summary>
    /// Die anderen Bauteile, die denselben Aufbau verwenden.
    ///
    /// Ohne Tabelle oder ohne gespeicherten Aufbau ist die Liste leer;
    /// die Zeilen tragen fortlaufend negative Kennungen.
    /// </summary>
    public static IReadOnlyList<VerwendungZeileDaten> Andere(
        ArbeitsflaecheBauteileDaten? tabelle, ArbeitsflaecheAuswahl bauteil)
    {
        ArgumentNullException.ThrowIfNull(bauteil);

        ArbeitsflaecheAufbaugruppe? gruppe = tabelle?.Gruppen
            .SelectMany(g => g.Aufbauten)
            .FirstOrDefault(a => a.Bauteile.Any(z => z.Kennung == bauteil.Kennung && z.Seite == bauteil.Seite));

        // Without a stored construction id, a shared use cannot be stated, so the list is empty
        // even when the group exists.
        return gruppe is not { IdAufbau: not null }
            ? []
            : gruppe.Bauteile
                .Where(z => z.Kennung != bauteil.Kennung || z.Seite != bauteil.Seite)
                .Select((z, i) => new VerwendungZeileDaten(
                    -(i + 1), "", z.Name, z.FlaecheM2))
                .ToList();
    }

    /// <summary>
    /// Der Rechnungsgang aus Blatt D.
    ///
    /// Die Zeilen folgen der Schichtenliste, nicht der Kopfzeile, das
    /// Blatt nennt ihnen je einen Wärmewiderstand, die Dicke und die
    /// Leitfähigkeit.
    /// </summary>
    public static IReadOnlyList<HerleitungszeileDaten> Herleitung(
        ArbeitsflaecheInspektorDaten d)
    {
        ArgumentNullException.ThrowIfNull(d);

        ArbeitsflaecheUHerleitung? h = d.Herleitung;
        if (h is null)
        {
            return [];
        }

        string einheit = WindowsFormsApplication1.MyResource.Resource.BTA_EINHEIT_R;
        List<HerleitungszeileDaten> z =
        [
            new("Rsi", WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_RSI, "", null, null, h.RSi,
                einheit, ""),
        ];

        // Rows follow the layer index, not the order of the list.
        foreach (ArbeitsflaecheSchicht s in d.Schichten.OrderBy(s => s.Index))
        {
            string herkunft = s.Entfaellt
                ? WindowsFormsApplication1.MyResource.Resource.BTE_HERKUNFT_ENTFALLEN
                : s.Luftschicht
                    ? WindowsFormsApplication1.MyResource.Resource.BTE_HERKUNFT_LUFT
                    : s.R is null
                        ? WindowsFormsApplication1.MyResource.Resource.BTE_HERKUNFT_OFFEN
                        : WindowsFormsApplication1.MyResource.Resource.BTE_HERKUNFT_DL;
            string text = s.Abschnitt is { } a
                ? Format(WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_ABSCHNITT, s.Index + 1, a,
                    ((s.Anteil ?? 0) * 100).ToString("0.#", CultureInfo.CurrentCulture))
                : Format(WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_SCHICHT, s.Index + 1);

            z.Add(new HerleitungszeileDaten(
                "Schicht",
                text,
                herkunft,
                s.DickeMm,
                s.Lambda,
                s.Entfaellt ? null : s.R,
                einheit, "", s.Index + 1));
        }

        z.Add(new HerleitungszeileDaten(
            "Rse", h.Hinterlueftet ? WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_RSE_HINTERLUEFTET : WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_RSE,
            "", null, null, h.RSe, einheit, ""));

        if (h.RTOben is { } oben)
        {
            z.Add(new HerleitungszeileDaten(
                "GrenzwertOben", WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_OBEN,
                "", null, null, oben, einheit, ""));
        }

        if (h.RTUnten is { } unten)
        {
            z.Add(new HerleitungszeileDaten(
                "GrenzwertUnten", WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_UNTEN,
                "", null, null, unten, einheit, ""));
        }

        // When an upper limit exists, the RT row is labelled as the mean of the two limits.
        z.Add(new HerleitungszeileDaten(
            "RT",
            h.RTOben is not null ? WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_MITTEL : WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_RT,
            "", null, null, h.RT, einheit, h.Grund));
        z.Add(new HerleitungszeileDaten(
            "U", WindowsFormsApplication1.MyResource.Resource.BTE_ZEILE_U, "", null, null, h.U,
            WindowsFormsApplication1.MyResource.Resource.BTA_EINHEIT_U, ""));

        return z;
    }

    /// <summary>
    /// Die Änderungen, die den Aufbau <paramref name="start"/> in
    /// <paramref name="neu"/> überführen: erst werden Schichten
    /// entfernt, dann neue hinzugefügt und alle an ihren Platz
    /// verschoben, danach Baustoff, Dicke, Belüftung und Flächenanteile
    /// gesetzt.
    ///
    /// Eine hinzugefügte Schicht trägt einen Baustoff nur, wenn seine
    /// Kennung wählbar ist, also weder leer noch aus dem
    /// Dateistoff-Bereich. Bei unzulässigen Werten ist das Ergebnis
    /// null und <paramref name="fehler"/> nennt den Grund.
    /// </summary>
    /// <param name="bauteil">Das Bauteil, an dem die Änderungen
    ///   gelten.</param>
    /// <param name="geltung">Wofür die Änderungen am Aufbau
    ///   gelten.</param>
    public static IReadOnlyList<AufbaubearbeitungDaten>? Aenderungen(
        BauteilaufbauDaten start, BauteilaufbauDaten neu,
        ArbeitsflaecheAuswahl bauteil, Aufbaugeltung geltung,
        out string fehler)
    {
        ArgumentNullException.ThrowIfNull(start);
        ArgumentNullException.ThrowIfNull(neu);
        ArgumentNullException.ThrowIfNull(bauteil);

        // On every early return with null, fehler holds the reason, and the edits gathered so far
        // are dropped.
        fehler = "";
        List<AufbaubearbeitungDaten> abarbeit = [];

        AufbaubearbeitungDaten Bearbeitung(AufbaubearbeitungArt art) =>
            new(bauteil.Kennung, geltung, art) { Seite = bauteil.Seite };

        Dictionary<int, BauteilschichtDaten> alt =
            start.Schichten
                .Where(s => s.Id > 0)
                .ToDictionary(s => s.Id);

        // Je Schicht ihr Kennzeichner: die vorhandenen ihre Id, die
        // hinzugefügten eine negative. Auf ihr steht der weitere Gang.
        List<int> kennzeichen = start.Schichten.Select(s => s.Id).ToList();
        // Only ids of the new sequence that are also stored layers with a positive id survive;
        // stored layers with id zero or below, and ids that do not exist in the start
        // construction, are removed.
        HashSet<int> weiter = neu.Schichten
            .Where(s => alt.ContainsKey(s.Id))
            .Select(s => s.Id)
            .ToHashSet();
        // Walks from the end so that removing an entry at k never shifts the positions still to be
        // checked; each removal therefore names the index the layer has at that moment, and later
        // removals stay valid.
        for (int k = kennzeichen.Count - 1; k >= 0; k--)
        {
            if (!weiter.Contains(kennzeichen[k]))
            {
                abarbeit.Add(Bearbeitung(AufbaubearbeitungArt.SchichtEntfernen) with
                {
                    Schicht = k,
                });
                kennzeichen.RemoveAt(k);
            }
        }

        // Die Schichten der neuen Folge: vorhandene werden vorgemerkt,
        // alle übrigen als neue Schicht hinten angefügt.
        List<int> benoetigt = new(neu.Schichten.Count);
        int hinzu = -1;
        for (int i = 0; i < neu.Schichten.Count; i++)
        {
            BauteilschichtDaten s = neu.Schichten[i];
            // A stored id that appears a second time in the new sequence is not reused; the second
            // occurrence is handled as a new layer and must then pass the thickness and material
            // checks.
            if (alt.ContainsKey(s.Id) && !benoetigt.Contains(s.Id))
            {
                benoetigt.Add(s.Id);
                continue;
            }

            if (s.DickeMm is null or <= 0)
            {
                fehler = Format(WindowsFormsApplication1.MyResource.Resource.GEBIMP_BTE_DICKE, i + 1);
                return null;
            }
            if (!s.IstLuftschicht && !Waehlbar(s.IdBaustoff))
            {
                fehler = Format(WindowsFormsApplication1.MyResource.Resource.GEBIMP_BTE_KENNWERTE, 
                    i + 1);
                return null;
            }
            // Ziel -1 appends the layer at the end; the move step then places it. The thickness is
            // passed in metres.
            AufbaubearbeitungDaten a =
                Bearbeitung(AufbaubearbeitungArt.SchichtHinzufuegen) with
                {
                    Ziel = -1,
                    Wert = WindowsFormsApplication1.BauteilaufbauCtrl.DickeM(
                        s.DickeMm.Value),
                    Luftschicht = s.IstLuftschicht,
                    Abschnitt = s.Abschnitt,
                };
            // A layer without a selectable material is still added, which only air layers can
            // reach here; they carry no material.
            if (Waehlbar(s.IdBaustoff))
            {
                a = a with
                {
                    Quelle = Quelle(s.IdBaustoff!.Value),
                    IdBaustoff = Math.Abs(s.IdBaustoff!.Value),
                };
            }

            abarbeit.Add(a);
            // Added layers get -1, -2, … as markers; they cannot collide with stored ids, which
            // are positive, and let the move step below find them in the marker list.
            kennzeichen.Add(hinzu);
            benoetigt.Add(hinzu--);
        }

        // Die Reihung: jede Schicht wird an ihren Platz in der neuen
        // Folge verschoben.
        for (int h = 0; h < benoetigt.Count; h++)
        {
            int u = kennzeichen.IndexOf(benoetigt[h]);
            // A marker not found (u < 0) produces no move; u equal to h is already in place.
            if (u != h && u >= 0)
            {
                abarbeit.Add(Bearbeitung(AufbaubearbeitungArt.SchichtVerschieben) with
                {
                    Schicht = u, Ziel = h,
                });
                kennzeichen.RemoveAt(u);
                kennzeichen.Insert(h, benoetigt[h]);
            }
        }

        // From here on, index i equals the layer's position in the finished sequence, because the
        // moves above have aligned it with the new order.
        for (int i = 0; i < neu.Schichten.Count; i++)
        {
            BauteilschichtDaten s = neu.Schichten[i];
            // New layers only need ventilation set, and only when it is on; a freshly added layer
            // is assumed to start unventilated.
            if (benoetigt[i] < 0 || !alt.TryGetValue(s.Id, out BauteilschichtDaten? a))
            {
                if (s.Belueftet && s.IstLuftschicht)
                {
                    abarbeit.Add(Bearbeitung(AufbaubearbeitungArt.BelueftetSetzen) with
                    {
                        Schicht = i,
                        Schalter = true,
                    });
                }
                continue;
            }

            // A stored layer cannot switch between air layer and material layer; this is reported
            // as invalid values.
            if (s.IstLuftschicht != a.IstLuftschicht)
            {
                fehler = Format(WindowsFormsApplication1.MyResource.Resource.GEBIMP_BTE_KENNWERTE, i + 1);
                return null;
            }

            if (s.IdBaustoff != a.IdBaustoff)
            {
                if (!Waehlbar(s.IdBaustoff))
                {
                    fehler = Format(WindowsFormsApplication1.MyResource.Resource.GEBIMP_BTE_KENNWERTE, 
                        i + 1);
                    return null;
                }
                abarbeit.Add(Bearbeitung(AufbaubearbeitungArt.BaustoffSetzen) with
                {
                    Schicht = i,
                    Quelle = Quelle(s.IdBaustoff!.Value),
                    IdBaustoff = Math.Abs(s.IdBaustoff!.Value),
                });
            }
            else if (s.Lambda != a.Lambda || s.Rho != a.Rho || s.Cp != a.Cp)
            {
                fehler = Format(WindowsFormsApplication1.MyResource.Resource.GEBIMP_BTE_KENNWERTE, i + 1);
                return null;
            }

            if (s.DickeMm != a.DickeMm)
            {
                if (s.DickeMm is null or <= 0)
                {
                    fehler = Format(WindowsFormsApplication1.MyResource.Resource.GEBIMP_BTE_DICKE, i + 1);
                    return null;
                }
                abarbeit.Add(Bearbeitung(AufbaubearbeitungArt.DickeSetzen) with
                {
                    Schicht = i,
                    Wert = WindowsFormsApplication1.BauteilaufbauCtrl.DickeM(
                        s.DickeMm.Value),
                });
            }

            if (s.Belueftet != a.Belueftet && s.IstLuftschicht)
            {
                abarbeit.Add(Bearbeitung(AufbaubearbeitungArt.BelueftetSetzen) with
                {
                    Schicht = i,
                    Schalter = s.Belueftet,
                });
            }
        }

        // Area shares apply per section; the first layer of each section in the new sequence sets
        // the value, and it is compared with the first stored layer of that section.
        foreach (IGrouping<int, BauteilschichtDaten> ab in neu.Schichten
            .Where(s => s.Abschnitt is not null)
            .GroupBy(s => s.Abschnitt!.Value))
        {
            double? neu2 = ab.First().Flaechenanteil;
            BauteilschichtDaten? alt2 = start.Schichten
                .FirstOrDefault(s => s.Abschnitt == ab.Key);
            double? alt3 = alt2?.Flaechenanteil;

            // A null share in the new data never clears a stored share.
            if (neu2 is not null && neu2.Value != alt3)
            {
                abarbeit.Add(Bearbeitung(AufbaubearbeitungArt.AnteilSetzen) with
                {
                    Abschnitt = ab.Key,
                    Wert = neu2.Value,
                });
            }
        }

        return abarbeit;
    }

    /// <summary>
    /// Null, zero and ids from the file-material range cannot be chosen; zero comes from a
    /// construction without a stored material.
    /// </summary>
    private static bool Waehlbar(int? id) =>
        id is not null and not 0 && !IstDateistoff(id);

    private static AufbauBaustoffquelle Quelle(int id) =>
        id >= 0
            ? AufbauBaustoffquelle.Projekt
            : AufbauBaustoffquelle.Katalog;

    /// <summary>
    /// Formatiert mit der laufenden Kultur.
    /// </summary>
    private static string Format(string muster, params object?[] werte) =>
        string.Format(CultureInfo.CurrentCulture, muster, werte);
}
