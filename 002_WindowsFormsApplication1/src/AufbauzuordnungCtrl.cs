using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
// =============================================================================
// AUFBAUZUORDNUNG
// «Eine Suche, die scrollt»: Katalogaufbauten werden nach Bauteilart, Klasse,
// Namensnähe und U-Wert gereiht. Das Fenster ist eine eigene Gruppe und wird
// nach der Baualtersklasse des Gebäudes gereiht.
// Je Suchzeile höchstens VORSCHLAEGE_MAX Vorschläge, nie die ganze Stammtafel
// auf einmal.
// =============================================================================

/// <summary>Zuordnung von Katalogaufbauten zu den Bauteilen eines Gebäudes.</summary>
public static class AufbauzuordnungCtrl
{
    /// <summary>Vorschläge je Suchergebnis.</summary>
    public const int VORSCHLAEGE_MAX = 5;

    /// <summary>Mindestlänge, damit ein Namensteil vergleichend wirkt.</summary>
    internal const int NAMENSTEIL_MIN = 3;

    /// <summary>Der Stamm für die Suche, je Aufbau mit seinen Altnamen.</summary>
    public static IReadOnlyList<Aufbaukandidat> Katalog()
    {
        var cache = Bauteilkatalogbereinigung.Altnamen(Katalogsatzart.Aufbau);
        var liste = new List<Aufbaukandidat>();
        foreach (var m in new BauteilaufbauCtrl().LesenKatalog())
            liste.Add(Kandidat(m, cache.TryGetValue(m.ID, out var altnamen) ? altnamen : null, projekt: false));

        return liste;
    }

    /// <summary>Ein Kandidat; projekt=true für einen Projektaufbau.</summary>
    public static Aufbaukandidat Kandidat(BauteilaufbauModel m, string altnamen, bool projekt)
    {
        BauteilaufbauKennwerte kw = null;
        try
        {
            // If the key values fail, the candidate is still listed, with U only from the header
            // (or none). OutOfMemoryException is not caught.
            kw = BauteilaufbauCtrl.Kennwerte(m, halbiert: false);
        }
        catch (Exception ex) when (ex is not OutOfMemoryException)
        {
            kw = null;
        }

        // Ohne Schichten steht das Mass im Kopf (Importdateien kennen nur U).
        var U = m.Schichten.Count > 0
            ? kw?.U_WM2K
            : Bauteilkatalog.Zahl(m.Zusatz, "U_Quelle") ?? kw?.U_WM2K;

        return new Aufbaukandidat(
            m.ID,
            m.Bezeichner ?? "",
            m.Bauteilart,
            m.GruppeCode,
            m.KlasseCode,
            U,
            m.Schichten.Count,
            m.SimulationUngeeignet,
            altnamen,
            m.Randbedingung,
            m.Bauweise,
            m.KlasseVon,
            m.KlasseBis,
            m.BaualterHerkunft,
            m.Herkunft,
            m.Typaufbau,
            projekt,
            m);
    }

    /// <summary>Stimmt der Kandidat zur Bauteilart des Bauteils? Eine fehlende Art
    /// am Kandidaten gibt nichts zu prüfen; im Katalog ist sie immer gesetzt.</summary>
    public static bool PasstZurArt(Aufbaukandidat k, string bauteilart)
        => k != null && (string.IsNullOrEmpty(bauteilart) || k.Bauteilart == null
            || string.Equals(k.Bauteilart, bauteilart, StringComparison.Ordinal));

    /// <summary>«Eine Suche, die scrollt»: eine Bauteilart wie FUSSBODEN oder DACH
    /// hat hunderte Zeilen, die Suche loest die auf eine uebersichtliche Liste auf.
    /// Je Suchzeile hoechstens VORSCHLAEGE_MAX, nie alles auf einmal.</summary>
    public static IReadOnlyList<Aufbaukandidat> Vorschlaege(
        IEnumerable<Aufbaukandidat> kandidaten, string bauteilart, string klasse,
        string name, double? uDatei, int max = VORSCHLAEGE_MAX,
        char? klasseGebaeude = null)
    {
        // A null candidate set or a max of zero or less gives an empty list.
        if (kandidaten == null || max <= 0) return Array.Empty<Aufbaukandidat>();
        var teile = Namensteile(name);

        // Fenster werden nach der Baualtersklasse des Gebäudes gereiht.
        if (string.Equals(bauteilart, "FENSTER", StringComparison.Ordinal))
            return Fenstervorschlaege(kandidaten, teile, uDatei, max, klasseGebaeude);

        return kandidaten
            .Where(k => PasstZurArt(k, bauteilart) && !k.Ungeeignet)
            .OrderBy(k => !string.IsNullOrEmpty(klasse) && string.Equals(k.KlasseCode, klasse, StringComparison.Ordinal) ? 0
                       : string.IsNullOrEmpty(k.KlasseCode) ? 1 : 2)
            .ThenByDescending(k => Namensnaehe(teile, k))
            .ThenBy(k => uDatei.HasValue && k.U.HasValue ? Math.Abs(k.U.Value - uDatei.Value) : double.MaxValue)
            .ThenBy(k => k.Bezeichner, StringComparer.CurrentCulture)
            .ThenBy(k => k.Id)
            .Take(max)
            .ToList();
    }

    /// <summary>Vorschläge für Fenster: zuerst die zur Klasse des Gebäudes passenden.</summary>
    internal static IReadOnlyList<Aufbaukandidat> Fenstervorschlaege(
        IEnumerable<Aufbaukandidat> kandidaten, HashSet<string> teile, double? uDatei,
        int max, char? klasseGebaeude)
    {
        // Die Lage eines Kandidaten zur Klasse des Gebaeudes: 0 in der Spanne
        // (oder ohne Klasse), 1 unbekannt, 2 ausserhalb.
        int Spannenlage(Aufbaukandidat k)
        {
            // Without a building class every window counts as inside the span.
            if (!klasseGebaeude.HasValue) return 0;
            var gleichGebaeude = Aufbauwahl.InSpanne(k, klasseGebaeude.Value);
            // InSpanne may give no answer, which counts as unknown (1), between inside and
            // outside.
            return gleichGebaeude == true ? 0 : gleichGebaeude == false ? 2 : 1;
        }

        var passend = kandidaten.Where(k => PasstZurArt(k, "FENSTER") && !k.Ungeeignet).ToList();
        // Out-of-span windows are removed only if at least one candidate is in the span or
        // unknown. If every window lies outside, all of them stay and are ranked only by U and
        // name.
        if (passend.Any(k => Spannenlage(k) < 2))
            passend = passend.Where(k => Spannenlage(k) < 2).ToList();

        return passend
            .OrderBy(k => Spannenlage(k))
            .ThenBy(k => uDatei.HasValue && k.U.HasValue ? Math.Abs(k.U.Value - uDatei.Value) : double.MaxValue)
            .ThenByDescending(k => Namensnaehe(teile, k))
            .ThenBy(k => k.Bezeichner, StringComparer.CurrentCulture)
            .ThenBy(k => k.Id)
            .Take(max)
            .ToList();
    }

    /// <summary>Die Namensnaehe: Namensteile des Kandidaten, die im Suchnamen
    /// vorkommen (oder umgekehrt).</summary>
    internal static int Namensnaehe(HashSet<string> teile, Aufbaukandidat k)
    {
        var best = Namensnaehe(teile, k.Bezeichner);
        // With no search parts every name scores 0, so the alternative names need not be split.
        if (teile.Count == 0 || string.IsNullOrEmpty(k.Altnamen)) return best;

        // Jeder Altname zählt wie der Bezeichner; der beste gewinnt.
        foreach (var teil in k.Altnamen.Split(" · ", StringSplitOptions.RemoveEmptyEntries))
            best = Math.Max(best, Namensnaehe(teile, teil));

        return best;
    }

    /// <summary>
    /// A match works either way by substring, counted per part of the candidate. Example: search
    /// {"stahlbetondecke"} against "Stahlbeton 20cm" gives {"stahlbeton","20cm"}, and only
    /// "stahlbeton" matches, so 1.
    /// </summary>
    internal static int Namensnaehe(HashSet<string> teile, string bezeichner)
        => teile.Count == 0 ? 0
            : Namensteile(bezeichner).Count(t => teile.Any(n => n.Contains(t) || t.Contains(n)));

    /// <summary>Namensteile, klein und ohne bedeutungslose Zeichen.</summary>
    internal static HashSet<string> Namensteile(string name)
    {
        var teile = new HashSet<string>(StringComparer.Ordinal);
        if (string.IsNullOrWhiteSpace(name)) return teile;

        var aktuell = new System.Text.StringBuilder();
        // The appended space makes the last token end like every other one, so it is added too.
        // Parts shorter than NAMENSTEIL_MIN are dropped. Example: "Ziegel 24 cm" gives only
        // {"ziegel"}.
        var klein = name.ToLower(CultureInfo.InvariantCulture) + " ";
        for (var i = 0; i < klein.Length; i++)
        {
            var z = klein[i];
            if (char.IsLetterOrDigit(z)) { aktuell.Append(z); continue; }
            if (aktuell.Length >= NAMENSTEIL_MIN) teile.Add(aktuell.ToString());
            aktuell.Clear();
        }
        return teile;
    }

    /// <summary>Die projektbezogene Kopie ohne Typaufbau-Kennzeichen. Eine neu
    /// angelegte Kopie verliert ihr Kennzeichen; sonst wird eine früher so
    /// angelegte Kopie gleichen Namensstamms und gleicher Schichtzahl genommen
    /// oder eine neue mit freiem Namen eingefügt.</summary>
    private static int OhneKennzeichen(DbVorgang v, BauteilaufbauCtrl ctrl,
        int idProjekt, BauteilaufbauModel kopie, bool neu)
    {
        // A new copy is changed in place. A copy that already existed keeps its marker, and a
        // matching unmarked copy is used or made instead.
        if (neu)
        {
            v.Ausfuehren("UPDATE \"Tab_Bauteilaufbau\" SET \"Typaufbau\" = NULL WHERE \"ID\" = ?",
                new DbParam("@a", kopie.ID));
            return kopie.ID;
        }

        var vorhanden = ctrl.LesenJeProjekt(idProjekt);
        // A reuse needs no marker, the name prefix "<Bezeichner> (" and the same number of layers.
        var beste = vorhanden.FirstOrDefault(a => string.IsNullOrEmpty(a.Typaufbau)
            && (a.Bezeichner ?? "").StartsWith(kopie.Bezeichner + " (", StringComparison.Ordinal)
            && a.Schichten.Count == kopie.Schichten.Count);

        if (beste != null) return beste.ID;

        // Neue Kopie ohne Kennzeichen, Herkunft «KATALOG», mit freiem Namen.
        var neue = kopie.Kopie();
        neue.Typaufbau = null;
        neue.Herkunft = "KATALOG";
        neue.Bezeichner = BauteilaufbauCtrl.FreierName(
            new HashSet<string>(vorhanden.Select(a => a.Bezeichner ?? ""), StringComparer.Ordinal),
            kopie.Bezeichner);
        return BauteilaufbauCtrl.ProjektaufbauEinfuegen(v, idProjekt, neue);
    }

    /// <summary>One-Klick-Zuordnung: kopiert den Katalogaufbau ins Projekt des
    /// Gebäudes und setzt ihn auf die gewählten Bauteile dieses Gebäudes.</summary>
    public static BauteilaufbauCtrl.Ergebnis Zuordnen(int idGebaeude,
        IReadOnlyCollection<int> idBauteile, int idKatalogaufbau)
    {
        if (idBauteile == null || idBauteile.Count == 0)
            return new BauteilaufbauCtrl.Ergebnis(false,
                WindowsFormsApplication1.MyResource.Resource.AUFZ_MSG_KEINE);

        var proj = DataRepository.GetDataTable(
            "SELECT \"ID_Projekt\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?",
            new DbParam("@g", idGebaeude));

        // A missing row or a NULL project ID is both reported as a catalogue failure.
        var wert = proj is null || proj.Rows.Count == 0 ? null : proj.Rows[0][0];
        if (wert == null || wert is DBNull)
            return new BauteilaufbauCtrl.Ergebnis(false,
                WindowsFormsApplication1.MyResource.Resource.AUFZ_MSG_KATALOG);

        var idProjekt = Convert.ToInt32(wert, CultureInfo.InvariantCulture);
        var ctrl = new BauteilaufbauCtrl();
        // These IDs are read before copying, so a copy that CopyFromStamm has just created can be
        // told from one already in the project.
        var projektbezogen = new HashSet<int>(ctrl.LesenJeProjekt(idProjekt).Select(a => a.ID));

        // A result of zero or less means the copy failed.
        var idProjektatz = ctrl.CopyFromStamm(idKatalogaufbau, idProjekt);
        if (idProjektatz <= 0)
            return new BauteilaufbauCtrl.Ergebnis(false,
                WindowsFormsApplication1.MyResource.Resource.AUFZ_MSG_KATALOG);

        var kopie = ctrl.LesenProjektsatz(idProjektatz);

        int zugeordnet;
        // Clearing the marker and all assignments are committed together. Any failure rolls back
        // all of them and rethrows.
        using (var v = DataRepository.Vorgang())
        {
            try
            {
                // Ein Aufbau mit Typaufbau-Kennzeichen wird als Kopie ohne
                // Kennzeichen zugeordnet.
                if (!string.IsNullOrEmpty(kopie?.Typaufbau))
                    idProjektatz = OhneKennzeichen(v, ctrl, idProjekt, kopie,
                        neu: !projektbezogen.Contains(idProjektatz));

                zugeordnet = 0;
                // Distinct stops a duplicate ID from being counted twice. The zone subquery limits
                // the update to components of this building, so others add 0.
                foreach (var id in idBauteile.Distinct())
                    zugeordnet += v.Ausfuehren(
                        "UPDATE \"Tab_Bauteil\" SET \"ID_Aufbau\" = ? WHERE \"ID\" = ? " +
                        "AND \"ID_Zone\" IN (SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ?)",
                        new DbParam("@a", idProjektatz), new DbParam("@b", id),
                        new DbParam("@g", idGebaeude));
                v.Commit();
            }
            catch { v.Rollback(); throw; }
        }

        // The name is read after commit, because idProjektatz may now point to the unmarked copy.
        var name = Convert.ToString(DataRepository.GetDataTable(
            "SELECT \"Bezeichner\" FROM \"Tab_Bauteilaufbau\" WHERE \"ID\" = ?",
            new DbParam("@a", idProjektatz)).Rows[0][0], CultureInfo.InvariantCulture);

        // The result counts as success only if at least one component was actually updated.
        return new BauteilaufbauCtrl.Ergebnis(zugeordnet > 0, string.Format(
            CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.AUFZ_MSG_OK, zugeordnet, name),
            idProjektatz);
    }
}
}
