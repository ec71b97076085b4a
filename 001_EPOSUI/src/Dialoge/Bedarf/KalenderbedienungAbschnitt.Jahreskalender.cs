/*
 * Handles the year calendar and week-profile editing for the calendar section. It previews and
 * applies weekend days from a chosen profile, toggles holidays, and builds the year-calendar
 * tracks for heating and cooling seasons, vacations and assigned holidays. It also applies
 * year-calendar brush strokes, paints profile cells by anchor clicks, and copies days or weeks to
 * compatible targets. Most editing actions follow one order: pass a block reason to Gesperrt and
 * return if it reports true, otherwise call a Bearbeitung method and hand its success flag to
 * Danach. Shared fields tie UI selections to these calls: _ansicht, _anker and _mausAnker, and the
 * 1-based selection indices _profilWochenende, _vorlageAlle and _ziel.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class KalenderbedienungAbschnitt : ComponentBase
{
    // === Wochenenden aus dem Profil ===

    private static bool Enthaelt(int beginn, int ende, int tag)
        => beginn >= 1 && ende >= 1 && (beginn <= ende ? tag >= beginn && tag <= ende : tag >= beginn || tag <= ende);

    /// <summary>
    /// Enthaelt treats a range with beginn greater than ende as wrapping past the year end, so
    /// 350–10 contains 360 and 5 but not 100, and a bound below 1 contains nothing. Beruehrt tests
    /// every day from von to bis against that rule, and returns false when von exceeds bis.
    /// </summary>
    private static bool Beruehrt(int beginn, int ende, int von, int bis)
    {
        for (int tag = von; tag <= bis; tag++) if (Enthaelt(beginn, ende, tag)) return true;
        return false;
    }

    // Liefert nur den Befund.
    private (string Grund, IReadOnlyList<int>? Tage)? ProfilWochenendvorschau(IReadOnlyList<KonditionierungProfilwahl> profile)
    {
        // The profile choice is 1-based, so a missing choice, one outside 1..Count, or no loaded
        // view all yield no preview.
        if (_profilWochenende is not int pr || pr < 1 || pr > profile.Count || _ansicht == null) return null;

        // Sorts the days and joins their short names with commas, falling back to the "none" text
        // for an empty set.
        string liste(IEnumerable<int> t) => t.Any()
            ? string.Join(", ", t.OrderBy(x => x).Select(Tageskurz)) : Texte.TextJkKeine;

        var tage = Bearbeitung.ProfilWochenendtage(profile[pr - 1].Id);
        // Null days mean the chosen profile has no week, so the hint text is returned without
        // days.
        if (tage == null) return (Texte.HinweisJkProfilOhneWoche, null);

        // Both sets are sorted first, so order does not matter: equal sets give the unchanged
        // text, otherwise the current and new weekends are shown side by side. The profile's days
        // are returned in both cases.
        return (tage.OrderBy(x => x).SequenceEqual(_ansicht.Wochenendtage.OrderBy(x => x))
            ? string.Format(CultureInfo.CurrentCulture, Texte.TextJkVorschauUnveraendert, liste(tage))
            : string.Format(CultureInfo.CurrentCulture, Texte.TextJkVorschauWochenende, liste(_ansicht.Wochenendtage), liste(tage)), tage);
    }

    private async Task WochenendeAusProfil(IReadOnlyList<int>? tage)
    {
        // Without days the no-week hint itself becomes the block reason, so a profile without a
        // week never reaches WochenendeSetzen.
        if (await Gesperrt(tage == null ? Texte.HinweisJkProfilOhneWoche : WochenendSperre)) return;
        await Danach(Bearbeitung.WochenendeSetzen(tage));
    }

    // === Die Feiertage ===

    private IReadOnlyList<(int Key, string Name)> Feiertagseintraege =>
        new[] { (BUNDESEINHEITLICH, Texte.TextJkBundeseinheitlich) }.Concat(Landeintraege).ToList();

    /// <summary>
    /// A chosen state index wins; otherwise the nationwide key is reported only when some
    /// assignment is a holiday row, and null when there is none.
    /// </summary>
    private int? FeiertagsindexWert
    {
        get
        {
            if (Landindex is int land) return land;
            return _ansicht?.Zuordnungen.Any(z => z.Schluessel.IstFeiertag) == true
                ? BUNDESEINHEITLICH : null;
        }
    }

    private int? Feiertagsindex => FeiertagsindexWert;

    /// <summary>
    /// Matches the holiday rule ordinally against the assignments; null means the holiday is not in
    /// the calendar.
    /// </summary>
    private KalenderZeilenschluessel? FeiertagSchluessel(string regel)
        => _ansicht?.Zuordnungen.FirstOrDefault(z => string.Equals(z.Schluessel.Feiertagsregel, regel,
                StringComparison.Ordinal))?.Schluessel;

    /// <summary>
    /// Counts only the view's holidays that have a matching assignment; no view gives 0.
    /// </summary>
    private int FeiertageImKalender => _ansicht?.Feiertage.Count(f => FeiertagSchluessel(f.Regel) != null) ?? 0;

    /// <summary>
    /// True as soon as one nationwide (non-state) holiday has no assignment.
    /// </summary>
    private bool BundesregelFehlt => _ansicht != null
        && _ansicht.Feiertage.Any(f => !f.Land && FeiertagSchluessel(f.Regel) == null);

    /// <summary>
    /// Toggles a holiday: an assigned one is removed under the delete lock; an unassigned one is
    /// added under the state lock. A state holiday re-applies the view's holiday state, while a
    /// nationwide one reloads holidays for the created sizes.
    /// </summary>
    private async Task FeiertagSchalten(KalenderFeiertag f)
    {
        var s = FeiertagSchluessel(f.Regel);
        if (s != null)
        {
            if (await Gesperrt(Handlungssperre(KonditionierungHandlung.ZuordnungLoeschen))) return;
            await Danach(Bearbeitung.ZuordnungLoeschen(s));
            return;
        }
        if (await Gesperrt(LandSperre)) return;
        if (f.Land) await Danach(Bearbeitung.FeiertagslandSetzen(_ansicht?.Feiertagsland));
        else await Danach(Bearbeitung.FeiertageLaden(Bearbeitung.AngelegteGroessen));
    }

    // === Der Jahreskalender ===

    public KonditionierungGroesse JahreskalenderGroesse => _jkGroesse;

    /// <summary>
    /// Keys are the enum values cast to int, which JkGroesseWaehlen casts back.
    /// </summary>
    private IReadOnlyList<(int Key, string Name)> JkGroessen =>
        KonditionierungDaten.Alle.Select(g => ((int)g, Bearbeitung.Groessenname(g))).ToList();

    private void JkGroesseWaehlen(int g)
    {
        _jkGroesse = (KonditionierungGroesse)g;
        Neuladen();
    }

    private IReadOnlyList<JahreskalenderSpur> JkSpuren
    {
        get
        {
            var spuren = new List<JahreskalenderSpur>();
            Texte.Jahreskalendertexte();

            // One track per season size: Heizen gets the heating labels, every other season size
            // the cooling labels.
            foreach (var g in SaisonGroessen)
            {
                var (ein, aus) = Bearbeitung.Zeiten(g, KonditionierungZeile.Saison);
                bool heiz = g == KonditionierungGroesse.Heizen;
                string name = heiz ? Texte.LabelJkHeizperiode : Texte.LabelJkKuehlperiode;
                // A bar appears only when both the on and off day are set, labelled with the
                // period name and the short start and end dates.
                var balken = ein is int e && aus is int a
                    ? new[] { new JahreskalenderBalken(e, a, name + " " + Kalendertage.Kurz(e, Jahr) + "–" + Kalendertage.Kurz(a, Jahr)) }
                    : Array.Empty<JahreskalenderBalken>();
                spuren.Add(new JahreskalenderSpur(
                    heiz ? JahreskalenderSpurart.Heizen : JahreskalenderSpurart.Kuehlen,
                    heiz ? Texte.LabelJkSpurHeiz : Texte.LabelJkSpurKuehl,
                    name, balken));
            }
            // The vacation track gets one bar per vacation, spanning its start to end.
            spuren.Add(new JahreskalenderSpur(JahreskalenderSpurart.Ferien, Texte.LabelJkSpurFerien, Texte.LabelKalbFerien,
                (_ansicht?.Ferien ?? []).Select(f => new JahreskalenderBalken(f.Beginn, f.Ende, f.Name)).ToList()));

            // Only holidays that are assigned in the calendar appear, each as a one-day bar.
            spuren.Add(new JahreskalenderSpur(JahreskalenderSpurart.Feiertage, Texte.LabelJkSpurFeiertage, Texte.LabelJkFeiertage,
                (_ansicht?.Feiertage ?? []).Where(f => FeiertagSchluessel(f.Regel) != null)
                    .Select(f => new JahreskalenderBalken(f.Tag, f.Tag, f.Name)).ToList()));
            return spuren;
        }
    }

    /// <summary>
    /// A stroke position is stored in _strichstaende only when the last step number changed, so
    /// blocked or no-op strokes add nothing.
    /// </summary>
    private async Task JkGemalt(JahreskalenderStrich s)
    {
        long nr = Bearbeitung.LetzteSchrittnummer;
        await JkStrich(s);
        if (Bearbeitung.LetzteSchrittnummer != nr) _strichstaende.Add(Bearbeitung.Schrittzahl);
    }

    private async Task JkStrich(JahreskalenderStrich s)
    {
        if (_ansicht == null) return;
        switch (s.Pinsel)
        {
            case JahreskalenderPinsel.Ferien:
                // In a zone the zone hint is the block reason, so vacations cannot be painted
                // there.
                if (await Gesperrt(Bearbeitung.IstZone ? Texte.HinweisKalbFerienZone : FerienSperre)) return;
                var ferien = _ansicht.Ferien.ToList();
                // The new vacation takes its name from the current count and spans the stroke.
                ferien.Add(new KalenderFerienzeile(FerienName(ferien.Count), s.Von, s.Bis));
                await Danach(Bearbeitung.FerienlisteSetzen(ferien));
                return;
            case JahreskalenderPinsel.Werktag:
                // Die Zuordnungen unter dem Strich lösen sich wieder. Feiertage und
                // Ferienzuordnungen werden nicht angefasst; Ferien unter dem Strich fallen
                // weg, außer in einer Zone.
                var zeilen = _ansicht.Zuordnungen
                    .Where(z => !z.IstFerien && !z.Schluessel.IstFeiertag
                        && Beruehrt(z.Schluessel.Beginn, z.Schluessel.Ende, s.Von, s.Bis)).ToList();
                var fermal = _ansicht.Ferien.ToList();
                // Vacations under the stroke count as touched only outside a zone.
                bool ferienBeruehrt = !Bearbeitung.IstZone && fermal.Any(f => Beruehrt(f.Beginn, f.Ende, s.Von, s.Bis));
                // Nothing under the stroke returns without calling Danach.
                if (zeilen.Count == 0 && !ferienBeruehrt) return;
                // Each lock is checked only when its kind of change will happen.
                if (zeilen.Count > 0 && await Gesperrt(Handlungssperre(KonditionierungHandlung.ZuordnungLoeschen))) return;
                if (ferienBeruehrt && await Gesperrt(FerienSperre)) return;
                bool ok = true;
                // The &= does not short-circuit, so every deletion runs even after one fails. The
                // vacation list is rewritten only if all deletions succeeded.
                foreach (var z in zeilen) ok &= Bearbeitung.ZuordnungLoeschen(z.Schluessel);
                if (ok && ferienBeruehrt)
                    ok = Bearbeitung.FerienlisteSetzen(
                    fermal.Where(f => !Beruehrt(f.Beginn, f.Ende, s.Von, s.Bis)).ToList());
                await Danach(ok);
                break;
            default:
                // Covers WieSonntag and WieSamstag, which pass weekday 7 and 6, and any other
                // brush, which switches the range off.
                if (await Gesperrt(Zuordnungssperre)) return;
                var gewaehlt = Texte.Jahreskalendertexte();
                var (name, wirk) = s.Pinsel switch
                {
                    JahreskalenderPinsel.WieSonntag => (gewaehlt.PinselWieSonntag, new KalenderWirkungsangabe(KalenderWirkung.WieWochentag, null, 7)),
                    JahreskalenderPinsel.WieSamstag => (gewaehlt.PinselWieSamstag, new KalenderWirkungsangabe(KalenderWirkung.WieWochentag, null, 6)),
                    _ => (gewaehlt.PinselAus, KalenderWirkungsangabe.Abgeschaltet),
                };
                var neu = new KalenderZeilenschluessel(name, s.Von, s.Bis);
                // An existing assignment with the same brush name is handed over as alt; when none
                // exists alt is null.
                var alt = _ansicht.Zuordnungen.FirstOrDefault(z => z.Schluessel.Name == name)?.Schluessel;
                bool gesetzt = Bearbeitung.ZuordnungSetzen(alt, neu, wirk, Bearbeitung.AngelegteGroessen);
                // The selection moves to the new key only when the set succeeded.
                if (gesetzt) _gewaehlt = neu;
                await Danach(gesetzt);
                break;
        }
    }

    // === Die Woche als Schablone ===

    private async Task VorlageAlle(IReadOnlyList<KonditionierungBearbeitung.VorlagennameAlle> namen)
    {
        // The choice is 1-based; a missing or out-of-range choice is refused with the target
        // reason, and nothing is selected.
        if (_vorlageAlle is not int n || n < 1 || n > namen.Count)
        {
            await Verweigert.InvokeAsync(Texte.GrundKalbZiel);
            return;
        }
        Bearbeitung.VorlageAlleWaehlen(namen[n - 1].Name);
        await Geaendert.InvokeAsync();
    }

    // === Einzelzeilen ===

    private RenderFragment Zeilenwert(KonditionierungZeile z) => builder =>
    {
        // Renders nothing when the size has no such row.
        if (!KonditionierungBearbeitung.Gibt(Groesse, z)) return;
        string feld = KonditionierungBearbeitung.Feldname(Texte, Groesse, z);
        builder.OpenComponent<Zahlenfeld>(0);
        builder.AddAttribute(1, "Bezeichnung", feld);
        builder.AddAttribute(2, "Feldname", feld);
        builder.AddAttribute(3, "Einheit", Einheit);
        builder.AddAttribute(4, "Aktiv", Bearbeitung.Bearbeitbar(Groesse, z));
        // Rows without an off option get an empty off text.
        builder.AddAttribute(5, "AusText", KonditionierungBearbeitung.MitAus(Groesse, z) ? Texte.ZelleAus : "");
        builder.AddAttribute(6, "Wert", Bearbeitung.Wert(Groesse, z));
        // Each change goes through ZeilenwertSetzen, which stores it and then calls Danach.
        builder.AddAttribute(7, "WertChanged", EventCallback.Factory.Create<double?>(
            this, w => ZeilenwertSetzen(z, w)));
        builder.CloseComponent();
    };

    private async Task ZeilenwertSetzen(KonditionierungZeile z, double? w)
    {
        // WertSetzen returns no flag here, so Danach always receives true.
        Bearbeitung.WertSetzen(Groesse, z, w);
        await Danach(true);
    }

    // === Das aufgeklappte Profil und der Pinselstrich in der Saison ===

    private KalenderWochenprofil? Profil => _ansicht?.Profile
        .FirstOrDefault(p => p.Rang == _profilRang && p.IdWoche == _profilWoche)
        ?? _ansicht?.Profile.FirstOrDefault();

    /// <summary>
    /// Both read Profil, which falls back to the first profile when no profile matches the stored
    /// rank and week.
    /// </summary>
    public int? GewaehltesProfil => Profil?.Rang;
    public long? GewaehlteWoche => Profil?.IdWoche;

    public (int, int)? Anker => _anker;

    /// <summary>
    /// Choosing a profile drops any pending anchor; the week name is copied only from named
    /// profiles.
    /// </summary>
    private void ProfilWaehlen(int? rang, long? idWoche = null)
    {
        _profilRang = rang;
        _profilWoche = idWoche;
        _anker = null;
        if (Profil?.IstBenannt == true) _wochenname = Profil.Name;
    }

    /// <summary>
    /// Marks the anchor as coming from a mouse press, which lets Losgelassen and Geklickt tell a
    /// drag from a click.
    /// </summary>
    private void Gedrueckt(int tag, int stunde)
    {
        if (_anker != null) return;   // schon ein Anker da: der Klick hinterher entscheidet
        _anker = (tag, stunde);
        _mausAnker = true;
    }

    private async Task Losgelassen(int tag, int stunde)
    {
        // Paints only for a mouse-set anchor released on a different cell; releasing on the same
        // cell keeps the anchor.
        if (!_mausAnker || _anker is not (int t, int h) || (t, h) == (tag, stunde)) return;
        _mausAnker = false;
        await Malen(_anker.Value, (tag, stunde));
    }

    // Drücken und Loslassen an derselben Stelle setzen nur den Anker; der Klick,
    // der darauf folgt, wird übersprungen. Erst der nächste Klick malt.
    private async Task Geklickt(int tag, int stunde)
    {
        if (_anker == null)
        {
            _anker = (tag, stunde);
            return;
        }
        if (_mausAnker)                          // ein zweiter Klick übrig vom Loslassen
        {
            _mausAnker = false;
            return;
        }
        await Malen(_anker.Value, (tag, stunde));
    }

    private void Taste(KeyboardEventArgs e)
    {
        // Escape drops a pending anchor and its mouse mark.
        if (e.Key == "Escape" && _anker != null) { _anker = null; _mausAnker = false; }
    }

    private async Task Malen((int, int) a, (int, int) b)
    {
        _anker = null;
        _mausAnker = false;
        // The profile lock is checked first, then the brush action lock, then a missing value
        // unless the brush is set to off.
        string? malgesperrt = Profilsperre ?? Handlungssperre(KonditionierungHandlung.ProfilPinsel)
            ?? (_pinselAus || _pinselwert != null ? null : Texte.GrundKalbWert);
        if (await Gesperrt(malgesperrt)) return;
        // The corners are ordered so either drag direction works, and the end hour is raised by
        // one. Anchor (3,10) and target (1,8) give days 1 to 3, st0 8 and st1 11.
        int tag0 = Math.Min(a.Item1, b.Item1), tag1 = Math.Max(a.Item1, b.Item1);
        int st0 = Math.Min(a.Item2, b.Item2), st1 = Math.Max(a.Item2, b.Item2) + 1;
        // The off brush sends a null value.
        double? wert = _pinselAus ? null : _pinselwert;
        var strich = new KalenderPinselstrich(tag0, tag1, st0, st1, wert);
        await Danach(Bearbeitung.ProfilPinseln(Groesse, Profil?.Rang, strich, Profil?.IdWoche));
    }

    private async Task TagEigen(int quelltag, int[] zieltage)
    {
        // Copies within the same size, profile and week as the source.
        if (await Gesperrt(Profilsperre ?? Handlungssperre(KonditionierungHandlung.TagKopieren))) return;
        await Danach(Bearbeitung.TagKopieren(Groesse, Profil?.Rang, quelltag,
            Groesse, Profil?.Rang, zieltage, Profil?.IdWoche, Profil?.IdWoche));
    }

    // Ein Ziel ist ein Wochenprofil einer angelegten Größe mit gleicher Einheit.
    private List<(KonditionierungGroesse Groesse, int? Rang, long? IdWoche, string Anzeige)> Ziele()
    {
        var ziele = new List<(KonditionierungGroesse, int?, long?, string)>();
        foreach (var g in KonditionierungDaten.Alle)
        {
            // A target must share the unit group and be created.
            if (!GleicheEinheit(g, Groesse)) continue;
            if (!Bearbeitung.Angelegt(g)) continue;
            // The current size uses the loaded view; other sizes are fetched from Bearbeitung.
            IReadOnlyList<KalenderWochenprofil> profile = g == Groesse
                ? _ansicht?.Profile ?? []
                : Bearbeitung.Kalenderansicht(g)?.Profile ?? [];
            foreach (var pr in profile)
                ziele.Add((g, pr.Rang, pr.IdWoche, Bearbeitung.Groessenname(g) + " · " + pr.Name));
        }
        return ziele;
    }

    /// <summary>
    /// Keys are 1-based positions in Ziele(). Zielort rebuilds the list and indexes back into it,
    /// so the order must be the same both times.
    /// </summary>
    private IReadOnlyList<(int Key, string Name)> Zieleintraege =>
        Ziele().Select((z, i) => (i + 1, z.Anzeige)).ToList();

    private (KonditionierungGroesse, int?, long?)? Zielort
    {
        get
        {
            if (_ziel is not int n) return null;
            var ziele = Ziele();
            return n >= 1 && n <= ziele.Count ? (ziele[n - 1].Groesse, ziele[n - 1].Rang, ziele[n - 1].IdWoche) : null;
        }
    }

    private static bool GleicheEinheit(KonditionierungGroesse a, KonditionierungGroesse b)
    {
        // Kueche and Toilette share one group, Lueftung has its own, and all other sizes share a
        // third.
        int Einheit(KonditionierungGroesse g) => g switch
        {
            KonditionierungGroesse.Kueche or KonditionierungGroesse.Toilette => 0,
            KonditionierungGroesse.Lueftung => 1,
            _ => 2,
        };
        return Einheit(a) == Einheit(b);
    }

    // Die Wochenanwendung ist durch Groesse, Profil und Woche bestimmt.
    private async Task WocheKopieren()
    {
        if (await Gesperrt(Kopiersperre(KonditionierungHandlung.WocheKopieren))) return;
        // Requires a chosen target; if Zielort is null, .Value throws InvalidOperationException
        // once the lock check has passed.
        var (g, rang, wo) = Zielort!.Value;
        await Danach(Bearbeitung.WocheKopieren(Groesse, Profil?.Rang, g, rang, Profil?.IdWoche, wo));
    }

    private async Task TagKopieren()
    {
        if (await Gesperrt(Kopiersperre(KonditionierungHandlung.TagKopieren))) return;
        var (g, rang, wo) = Zielort!.Value;
        // The day choices are 1-based and converted to 0-based indices; a missing choice defaults
        // to day 1, index 0.
        await Danach(Bearbeitung.TagKopieren(Groesse, Profil?.Rang, (_quelltag ?? 1) - 1,
            g, rang, [(_zieltag ?? 1) - 1], Profil?.IdWoche, wo));
    }
}
