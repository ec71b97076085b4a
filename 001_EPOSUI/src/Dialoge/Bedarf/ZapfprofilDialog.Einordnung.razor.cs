using Microsoft.AspNetCore.Components;
using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Zapfprofil: Einordnung des täglichen Verlaufs für die Simulation. Wochenanteile der
/// Nutzungsart mit eigenem Anteil (leer = Katalog), Zeitstruktur nach Profil oder
/// gleichmäßig, Typtage, Hilfe zur Ladeleistung mit Herkunft und Quellenaufstellung.
/// </summary>
public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    // ----------------------------------------------------------------------------
    // 3.02 Eingabebereich: Wohneinheiten, Sonderzapfstellen, Tages- und Ferienbegriff
    // ----------------------------------------------------------------------------

    /// <summary>
    /// Tagestypen der gewählten Zone für das Jahresraster, aus der gewählten Ansicht
    /// der aktuellen Vorschau. Ohne aktuelle Vorschau bleibt die zuletzt ermittelte
    /// Reihe der Zone stehen.
    /// </summary>
    private int[]? TagtypenDerZone()
    {
        var z = Gewaehlte;
        if (z == null)
        {
            return null;
        }

        if (_vorschauAktuell && _vorschau is not null)
        {
            // Ansicht index 0 is skipped, so selection _wahl maps to Ansichten[_wahl + 1]; a
            // negative selection or one past the end yields no view.
            ZapfprofilAnsichtDaten? ansicht = _wahl >= 0 && _wahl + 1 < _vorschau.Ansichten.Count
                ? _vorschau.Ansichten[_wahl + 1]
                : null;
            // A rejected view, or one with no day types, clears the cached row so a later call
            // without a current preview also returns null instead of stale days.
            if (ansicht is null || ansicht.Abgelehnt || ansicht.Tagtypen is not { Length: > 0 })
            {
                _jahresraster = null;
                return null;
            }

            // Day type codes of the preview are mapped to the codes of the annual grid: 2 becomes
            // 1, 3 becomes 5, 4 stays 4, and every other code, including 1, becomes 0.
            int[] aus = ansicht.Tagtypen.Select(t => t switch
            {
                2 => 1,
                3 => 5,
                4 => 4,
                _ => 0,
            }).ToArray();
            // Gleiche Zone und gleiche Tage wie zuletzt halten die bereitliegende Reihe.
            if (_jahresraster is not { } alt || !ReferenceEquals(alt.Item1, z) || !alt.Item2.SequenceEqual(aus))
            {
                // A new tuple is stored only when zone or days differ, so an unchanged row keeps
                // the same array instance between renders.
                _jahresraster = (z, aus);
            }
        }

        // The cached row belongs to one zone only; after switching zones it is not shown until a
        // current preview yields a row for the new zone.
        return _jahresraster is { } raster && ReferenceEquals(raster.Item1, z) ? raster.Item2 : null;
    }

    // ---- Wohneinheiten und Sonderzapfstellen ------------------------------------

    /// <summary>
    /// Auswahlliste der Ausstattungen aus dem Katalog; ein Wert von außerhalb des
    /// Katalogs erscheint als eigener Eintrag, damit er sichtbar bleibt.
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> Ausstattungswahl(ZapfprofilWohnungDaten w)
    {
        List<(int, string)> eintraege = Daten.Ausstattungen.Select(x => (x.Id, x.Name)).ToList();
        // A stored id missing from the catalog is appended as "#id" so the selection still
        // displays it rather than appearing empty.
        if (w.IdAusstattung is { } id && eintraege.All(e => e.Item1 != id))
        {
            eintraege.Add((id, "#" + id.ToString(CultureInfo.InvariantCulture)));
        }
        return eintraege;
    }

    /// <summary>
    /// Auswahlliste der Tagesgangsätze aus dem Katalog; ein Wert von außerhalb des
    /// Katalogs erscheint als eigener Eintrag, damit er sichtbar bleibt.
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> Tagesgangsatzwahl(ZapfprofilZonenangabenDaten a)
    {
        // Same rule as for the equipment list: an unknown stored id is appended as "#id".
        List<(int, string)> eintraege = Tagesgangsatzliste.Select(s => (s.Id, s.Name)).ToList();
        if (a.IdTagesgangsatz is { } id && eintraege.All(e => e.Item1 != id))
        {
            eintraege.Add((id, "#" + id.ToString(CultureInfo.InvariantCulture)));
        }
        return eintraege;
    }

    /// <summary>Nicht wählbare Einträge des Tagesgangsatzkatalogs.</summary>
    private IReadOnlyCollection<int> GesperrteTagesgangsaetze =>
        Tagesgangsatzliste.Where(s => !s.Waehlbar).Select(s => s.Id).ToList();

    /// <summary>Grund je gesperrtem Tagesgangsatz (Katalog).</summary>
    private IReadOnlyDictionary<int, string> TagesgangsatzGruende =>
        Tagesgangsatzliste.Where(s => !s.Waehlbar).ToDictionary(s => s.Id, s => s.Sperrgrund);

    // ----------------------------------------------------------------------------
    // Typtageingaben: Auswahllisten aus dem Katalog, gesperrt wenn die Typtage
    // noch nicht vorliegen.
    // ------------------------------------------------------------------------

    /// <summary>Typtagstand des neu gelesenen Katalogs, sonst jener aus den Daten.</summary>
    private TwwTyptagStandDaten Typtagstand => _katalogstand?.Typtagstand ?? Daten.Typtagstand;

    /// <summary>Typtage liegen im Katalog vor.</summary>
    private bool TyptageDa => Typtagstand.Vorhanden;

    /// <summary>Typtage liegen vor und sind nicht gesperrt.</summary>
    private bool TyptageWaehlbar => TyptageDa && !Typtagstand.Gesperrt;

    /// <summary>
    /// Lock text for the day type input: the catalog's lock reason when locked, otherwise the
    /// notice that no day types exist.
    /// </summary>
    private string TyptagSperrtext => Typtagstand.Gesperrt ? Typtagstand.Sperrgrund : Texte.HinweisTyptageOhne;

    /// <summary>
    /// Three cases: locked and already active, locked and inactive (catalog reason), or unlocked
    /// with or without day types in the catalog.
    /// </summary>
    private string TyptagHinweis => Typtagstand.Gesperrt
        ? _eingabe.TyptageAktiv ? Texte.HinweisTyptageGesperrtAktiv : Typtagstand.Sperrgrund
        : TyptageDa ? Texte.HinweisTyptage : Texte.HinweisTyptageOhne;

    /// <summary>
    /// Auswahlliste der Klimazonen; ein gespeicherter Wert außerhalb des Katalogs
    /// steht als eigener Eintrag vorn.
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> Typtagzonen
    {
        get
        {
            List<(int, string)> eintraege = Typtagstand.Klimazonen.Select(z => (z, z.ToString(CultureInfo.CurrentCulture))).ToList();
            if (_eingabe.TyptageKlimazone is { } z && eintraege.All(e => e.Item1 != z))
            {
                // Inserted at the front, unlike the appended "#id" entries, and labelled with the
                // plain number.
                eintraege.Insert(0, (z, z.ToString(CultureInfo.CurrentCulture)));
            }

            return eintraege;
        }
    }

    /// <summary>Auswahlliste der Gebäudearten, fortlaufend ab 1 nummeriert.</summary>
    private IReadOnlyList<(int Id, string Name)> Typtagarten => Typtagartnamen.Select((n, i) => (i + 1, n)).ToList();

    /// <summary>Gebäudearten des Katalogs; ein gespeicherter Name außerhalb des Katalogs steht vorn.</summary>
    private List<string> Typtagartnamen
    {
        get
        {
            // A copy, so inserting the stored name does not change the catalog list.
            List<string> namen = new(Typtagstand.Gebaeudearten);

            // Gespeicherten Eintrag ohne Entsprechung im Katalog zuerst zeigen.
            string gespeichert = _eingabe.TyptageGebaeudeart ?? "";
            // Ordinal comparison, so names differing only in case or culture count as distinct
            // entries.
            if (gespeichert.Length > 0 && !namen.Contains(gespeichert, StringComparer.Ordinal))
            {
                namen.Insert(0, gespeichert);
            }

            return namen;
        }
    }

    /// <summary>
    /// Position of the stored building type as a 1-based id in Typtagartnamen; it must use the same
    /// list and numbering as Typtagarten and TyptagartSetzen. Example: stored "B" with list
    /// ["A","B"] gives 2.
    /// </summary>
    private int? TyptagartWahl
    {
        get
        {
            string wahl = _eingabe.TyptageGebaeudeart ?? "";
            if (wahl.Length == 0)
            {
                return null;
            }

            // The list is rebuilt on each access, so a stored name missing from the catalog is at
            // index 0 and gets id 1.
            int i = Typtagartnamen.FindIndex(n => string.Equals(n, wahl, StringComparison.Ordinal));
            return i >= 0 ? i + 1 : null;
        }
    }

    /// <summary>
    /// Schaltet die Typtage ein oder aus; beim Einschalten werden eine einzige
    /// Klimazone und eine einzige Gebäudeart vorgewählt.
    /// </summary>
    private void TyptageAktivSetzen(bool wert)
    {
        // Switching on is refused while day types are missing or locked; switching off is always
        // allowed.
        if (wert && !TyptageWaehlbar)
        {
            return;
        }

        // Returning early when nothing changes avoids a needless Geaendert call.
        if (_eingabe.TyptageAktiv == wert)
        {
            return;
        }

        _eingabe.TyptageAktiv = wert;
        if (wert)
        {
            // Einzige Auswahlmöglichkeit gleich vorgeben.
            if (_eingabe.TyptageKlimazone == null && Typtagstand.Klimazonen.Count == 1)
            {
                // Prefilled only when the field is empty and the catalog offers exactly one
                // choice; an existing selection is never overwritten.
                _eingabe.TyptageKlimazone = Typtagstand.Klimazonen[0];
            }

            if (string.IsNullOrEmpty(_eingabe.TyptageGebaeudeart) && Typtagstand.Gebaeudearten.Count == 1)
            {
                _eingabe.TyptageGebaeudeart = Typtagstand.Gebaeudearten[0];
            }
        }

        Geaendert(false);
    }

    private void TyptagzoneSetzen(int? id)
    {
        if (_eingabe.TyptageKlimazone == id)
        {
            return;
        }

        _eingabe.TyptageKlimazone = id;
        Geaendert(false);
    }

    private void TyptagartSetzen(int? id)
    {
        List<string> namen = Typtagartnamen;
        // An id of null, below 1 or above the list count clears the stored name to "" rather than
        // leaving the old one.
        string wert = id is >= 1 and var nr && nr <= namen.Count ? namen[nr - 1] : "";
        if (string.Equals(_eingabe.TyptageGebaeudeart ?? "", wert, StringComparison.Ordinal))
        {
            return;
        }

        _eingabe.TyptageGebaeudeart = wert;
        Geaendert(false);
    }

    /// <summary>Holt die aktuellen Gaben für die Typtag-Eingabe.</summary>
    private void TyptageOeffnen()
    {
        // No gifts are fetched while day types are locked, so the editor opens without data.
        if (TyptagGaben is null || Typtagstand.Gesperrt)
        {
            return;
        }

        _typtagGaben = TyptagGaben();
    }

    private void TyptageGeschlossen(bool geaendert)
    {
        _typtagGaben = null;
        if (!geaendert)
        {
            return;
        }

        // Nach einer Änderung den Katalog neu lesen.
        bool vorher = _eingabe.TyptageAktiv;
        // The previous state is read before the reload because the reload may change whether day
        // types exist.
        KatalogNeuLesen();
        // If the catalog no longer holds day types, activation is withdrawn and the editor status
        // explains why.
        if (!TyptageDa && _eingabe.TyptageAktiv)
        {
            // Ohne Typtage im Katalog bleibt die Auswahl ausgeschaltet.
            _eingabe.TyptageAktiv = false;
            _editorStatus = Texte.HinweisTyptageOhne;
        }

        // Waren oder sind Typtage aktiv, die Angaben nachziehen.
        if (vorher || _eingabe.TyptageAktiv)
        {
            // Runs when day types were active before or still are, so a deactivation also brings
            // dependent entries up to date.
            PunktUeberholen();
        }

        GeaendertNachEditor();
    }

    // ----------------------------------------------------------------------------
    // Jahresverlauf: Nutzungsarten
    // ----------------------------------------------------------------------------

    /// <summary>Beschriftung eines Wohnungsfelds aus Spalte und Zeile.</summary>
    private string WohnFeld(string spalte, ZapfprofilZonenangabenDaten a, ZapfprofilWohnungDaten w) =>
        Format(Texte.FeldZeile, spalte, a.Wohnungen.IndexOf(w) + 1);

    /// <summary>Beschriftung eines Ferienfelds aus Zeitraum und Spalte.</summary>
    private string FerienFeld(string spalte, int k) =>
        Format(Texte.LabelFerien, k + 1) + " · " + spalte;

    // ----------------------------------------------------------------------------
    // Fachliche Werte (Katalog) als Vorgabe der Eingabefelder
    // ----------------------------------------------------------------------------

    /// <summary>Einheit der Jahresbedarfsangabe je Zone (Katalog).</summary>
    private string Messwerteinheit(ZapfprofilZonenangabenDaten a) =>
        a.JahresmesswertEinheit == ZapfprofilMesswerteinheit.KubikmeterJeJahr
            ? Texte.MesswertM3
            : Texte.MesswertKwh;

    /// <summary>Bedarfsansatz des Katalogs je Niveau der Zone in kWh je Einheit und Tag.</summary>
    private static double? Katalogbedarf(ZapfprofilZoneDaten z, ZapfprofilNutzungsartDaten? art)
    {
        // Niveau is 1-based while the array is 0-based; level 1 reads bedarf[0]. Out of range or
        // missing data gives null.
        int niveau = (int)z.Niveau - 1;
        if (art?.BedarfJeNiveauKwhJeEinheitTag is { } bedarf && niveau >= 0 && niveau < bedarf.Length)
        {
            return bedarf[niveau];
        }

        return null;
    }

    /// <summary>Einheit des Bedarfs der Nutzungsart (Katalog), sonst allgemeiner Platzhalter.</summary>
    private static string BedarfEinheit(ZapfprofilNutzungsartDaten? art) =>
        "kWh/(" + (string.IsNullOrEmpty(art?.Einheit) ? "…" : art!.Einheit) + "·d)";

    /// <summary>Monatsfaktor des Katalogs als Vorgabe je Spalte.</summary>
    private static double? Katalogfaktor(ZapfprofilNutzungsartDaten? art, int monat) =>
        art?.Monatsfaktoren is { } faktoren && monat < faktoren.Length ? faktoren[monat] : null;

    /// <summary>Auslastung der Zone je Monat.</summary>
    private static double? Auslastung(ZapfprofilZonenangabenDaten a, int monat) =>
        a.Auslastung is { } aw && monat < aw.Length ? aw[monat] : null;

    /// <summary>Wählbarer gleichverteilter Tagesgangsatz des Katalogs.</summary>
    private int? IdGleichverteilung =>
        Tagesgangsatzliste.FirstOrDefault(s => s.Gleichverteilt && s.Waehlbar)?.Id;

    /// <summary>Wochenfaktor des Katalogs als Vorgabe je Tag.</summary>
    private static double? Katalogwoche(ZapfprofilNutzungsartDaten? art, int tag) =>
        art?.Wochenfaktoren is { } faktoren && tag < faktoren.Length ? faktoren[tag] : null;

    /// <summary>Eigener Wochenanteil der Zone je Tag.</summary>
    private static double? Wochenanteil(ZapfprofilZonenangabenDaten a, int tag) =>
        a.Woche is { } woche && tag < woche.Length ? woche[tag] : null;

    /// <summary>Kurzname des Wochentags, die Woche beginnt am Montag.</summary>
    private static string Wochentagname(int tag) =>
        CultureInfo.CurrentUICulture.DateTimeFormat.AbbreviatedDayNames[(tag + 1) % 7];

    /// <summary>Text der Zeitstruktur nach Profil, mit Profilname soweit bekannt.</summary>
    private string Profiltext(ZapfprofilNutzungsartDaten? art) =>
        !string.IsNullOrWhiteSpace(art?.Profilname)
            ? Format(Texte.ZeitstrukturProfil, art!.Profilname!)
            : Texte.ZeitstrukturProfilOhne;

    /// <summary>Auswahl der Zeitstruktur: nach Profil oder gleichmäßig.</summary>
    private IReadOnlyList<(int Id, string Name)> Zeitstrukturwahl(ZapfprofilNutzungsartDaten? art) =>
        [
            (1, Profiltext(art)),
            (2, Texte.ZeitstrukturGleich)
        ];

    /// <summary>Gewählte Zeitstruktur; eine angepasste erscheint ohne Auswahl.</summary>
    private int? ZeitstrukturAuswahl(ZapfprofilZonenangabenDaten a) =>
        a.Zeitstruktur(IdGleichverteilung) is not ZapfprofilZeitstruktur.Angepasst and var z
            ? (int)z
            : null;

    /// <summary>
    /// Die gleichmäßige Zeitstruktur ist gesperrt, solange der Katalog keinen wählbaren
    /// gleichverteilten Tagesgangsatz führt.
    /// </summary>
    private IReadOnlyCollection<int> GesperrteZeitstrukturen =>
        IdGleichverteilung is not null ? Array.Empty<int>() : new[] { 2 };

    /// <summary>
    /// Reason text for choice 2; it is only shown while GesperrteZeitstrukturen contains that
    /// choice.
    /// </summary>
    private IReadOnlyDictionary<int, string> ZeitstrukturGruende => new Dictionary<int, string>
    {
        [2] = Texte.SperreZeitstrukturGleich,
    };

    /// <summary>Herkunftstext der Zeitstruktur.</summary>
    private string Zeitstrukturherkunft(ZapfprofilNutzungsartDaten? art, ZapfprofilZonenangabenDaten a) =>
        a.Zeitstruktur(IdGleichverteilung) switch
        {
            ZapfprofilZeitstruktur.NachProfil => Format(Texte.HerkunftZeitstrukturProfil, string.IsNullOrWhiteSpace(art?.Profilname) ? "–" : art!.Profilname!),
            ZapfprofilZeitstruktur.Gleichmaessig => Texte.HerkunftZeitstrukturGleich,
            _ => Texte.HerkunftZeitstrukturAngepasst,
        };

    /// <summary>Kurzzeile der Zeitstruktur für die einfache Ansicht.</summary>
    private string? ZeitstrukturEinfach(ZapfprofilNutzungsartDaten? art, ZapfprofilZonenangabenDaten a)
    {
        if (art is null)
        {
            return null;
        }

        string? zeit = a.Zeitstruktur(IdGleichverteilung) switch
        {
            ZapfprofilZeitstruktur.NachProfil => string.IsNullOrWhiteSpace(art.Profilname) ? null : Profiltext(art),
            ZapfprofilZeitstruktur.Gleichmaessig => Texte.ZeitstrukturGleich,
            _ => Texte.ZeitstrukturAngepasst,
        };
        return zeit is null ? null : Format(Texte.EinfachZeitstruktur, zeit);
    }

    /// <summary>
    /// Setzt die Zeitstruktur nach Profil oder gleichmäßig mit dem gleichverteilten
    /// Tagesgangsatz des Katalogs.
    /// </summary>
    private void ZeitstrukturSetzen(ZapfprofilZoneDaten z, int? id)
    {
        if (id == 1)
        {
            // Choice 1 means by profile; choice 2 applies only when the catalog has a selectable
            // uniform set, otherwise nothing changes.
            Angabe(z, x => x.NachProfilSetzen());
        }
        else if (id == 2 && IdGleichverteilung is { } g)
        {
            Angabe(z, x => x.GleichmaessigSetzen(g));
        }
    }

    /// <summary>Setzt den Wochenanteil eines Tages.</summary>
    private void WocheSetzen(ZapfprofilZoneDaten z, int tag, double? wert) =>
        Angabe(z, x =>
        {
            // The week array is created lazily with seven empty days; an index of 7 or more is
            // ignored.
            x.Woche ??= new double?[7];
            if (tag < x.Woche.Length)
            {
                x.Woche[tag] = wert;
            }
        });

    /// <summary>Monatsname aus den Daten, sonst die Monatsnummer.</summary>
    private string Monatsname(int monat)
    {
        if (monat < Daten.Monatsnamen.Count && !string.IsNullOrEmpty(Daten.Monatsnamen[monat]))
        {
            return Daten.Monatsnamen[monat];
        }

        return (monat + 1).ToString(CultureInfo.CurrentCulture);
    }

    /// <summary>Vorgabe in Klammern, leer ohne Wert.</summary>
    private static string Vorgabe(double? wert) =>
        wert is { } x ? "(" + x.ToString("0.###", CultureInfo.CurrentCulture) + ")" : "";

    /// <summary>Eingabewert oder Strich.</summary>
    private static string Wert(double? wert) =>
        wert is { } x ? x.ToString("0.###", CultureInfo.CurrentCulture) : "–";

    // ----------------------------------------------------------------------------
    // 3.06 Schätzhilfen und Ladeleistung
    // ----------------------------------------------------------------------------

    /// <summary>Schätzhilfe zum Tagesbedarf der gewählten Ansicht der aktuellen Vorschau.</summary>
    private ZapfprofilSchaetzhilfeDaten? Tagesbedarfshilfe =>
        _vorschauAktuell && _vorschau is not null && _wahl + 1 < _vorschau.Ansichten.Count && _wahl >= 0
            ? _vorschau.Ansichten[_wahl + 1].Tagesbedarf
            : null;

    /// <summary>Schätzhilfe zur Zirkulation aus der aktuellen Vorschau.</summary>
    private ZapfprofilSchaetzhilfeDaten? Zirkulationshilfe => _vorschauAktuell ? _vorschau?.Zirkulation : null;

    /// <summary>Text des Vorschlags, ohne Vorschlag ein Hinweis.</summary>
    private string Vorschlagstext(ZapfprofilSchaetzhilfeDaten h) =>
        h.Vorschlag is { } v ? Format(Texte.LabelVorschlag, Zahl(v, "N1"), h.Einheit) : Texte.HinweisVorschlagOhne;

    /// <summary>
    /// Assumed value with its unit and the kind of assumption, formatted to one decimal.
    /// </summary>
    private string Angesetzt(ZapfprofilSchaetzhilfeDaten h) =>
        Format(Texte.LabelAngesetzt, Zahl(h.Angesetzt, "N1"), h.Einheit, Ansatzart(h));

    /// <summary>Hilfe zur Ladeleistung, nur nach Anforderung.</summary>
    private ZapfprofilSchaetzhilfeDaten? Ladehilfe => _ladehilfeAktuell ? _ladehilfe : null;

    /// <summary>Rechnet die Hilfe zur Ladeleistung.</summary>
    private void LadehilfeRechnen()
    {
        // Without either calculation delegate, or below expert mode, the help is marked stale, so
        // Ladehilfe returns null.
        if ((Ladevorschlag == null && Auslegungskurz == null) || !AbExperte)
        {
            _ladehilfeAktuell = false;
            return;
        }

        // The profile-based design path takes precedence when present; its charging power may be
        // null if the design gives no result.
        if (Auslegungskurz is not null)
        {
            // Verlaufsbasierter Weg: Auslegungszeitreihe samt Ladeleistung.
            _auslegungKurz = Auslegungskurz(MitStufe());
            _ladehilfe = _auslegungKurz?.Ladeleistung;
        }
        else
        {
            _auslegungKurz = null;
            // The null-forgiving operator holds because the first check returned when both
            // delegates were null.
            _ladehilfe = Ladevorschlag!(MitStufe());
        }

        _ladehilfeAktuell = true;
    }

    /// <summary>Übernimmt den Vorschlag als manuelle Ladeleistung.</summary>
    private void LadeleistungUebernehmen(double? vorschlag)
    {
        if (vorschlag is not { } v)
        {
            return;
        }

        // Adopting a suggestion also turns off automatic charging power so the manual value is the
        // one applied; a missing suggestion changes nothing.
        Gebaeudeangabe(x =>
        {
            x.LadeManuellKw = v;
            x.LadeAuto = false;
        });
    }

    /// <summary>Anzeige des derzeit für die Ladeleistung verwendeten Wertes.</summary>
    private string LadeAngesetzt => !G.LadeAuto && G.LadeManuellKw is { } kw
        ? Format(Texte.LadeAngesetztManuell, Zahl(kw, "N1"))
        : Texte.LadeAngesetztAuto;

    /// <summary>Marken einer Dauerlinie als Textzeile.</summary>
    private string Dauermarken(ZapfprofilDauerlinieDaten d) =>
        string.Join(" · ", d.Marken.Select(m => Format(Texte.DauerlinieMarke, m.Perzentil, Zahl(m.LeistungKw, "N1"), m.Rang.ToString("N0", CultureInfo.CurrentCulture))));

    // ----------------------------------------------------------------------------
    // 3.10 Herkunft und Warnungen
    // ----------------------------------------------------------------------------

    /// <summary>Quellenaufstellung der gerechneten Vorschau; liegt eine stochastische
    /// Rechnung mit Status vor und läuft keine Jahresreihe, deren Aufstellung.</summary>
    private IReadOnlyList<ZapfprofilHerkunftZeile> Herkunftsliste =>
        (!JahresreiheLaeuft && _stochastik?.Status is { Length: > 0 } ? _stochastik : _vorschau)
            is { Zustand: ZapfprofilVorschauZustand.Gerechnet } v
            ? v.Herkunft
            : Array.Empty<ZapfprofilHerkunftZeile>();

    /// <summary>Alle Warnungen aus Vorschau, Messvergleich, Kalibrierung und Vorschlägen.</summary>
    private IReadOnlyList<ZapfprofilWarnDaten> Warnliste
    {
        get
        {
            List<ZapfprofilWarnDaten> w = new();
            if (_vorschau is { Zustand: ZapfprofilVorschauZustand.Gerechnet } vorschau)
            {
                // Meldungen zu unvollständigen Positionen entfallen, Expertenmeldungen
                // nur im Expertenmodus.
                var unvollstaendig = Unvollstaendige;
                // Warnings on positions still listed as incomplete are suppressed; warnings
                // without a position are always kept apart from the expert filter.
                w.AddRange(vorschau.Warnliste.Where(warnung =>
                    (warnung.Position is not { } pos || !unvollstaendig.ContainsKey(pos))
                    && (AbExperte || !warnung.AbExperte)));
            }

            // Hinweise aus dem Messvergleich.
            if (_vergleich is not null)
            {
                // Comparison, calibration and suggestion notes are appended in this order after
                // the preview warnings.
                w.AddRange(_vergleich.Hinweise);
            }

            // Hinweise aus der Messkalibrierung.
            if (_kalibrierung is not null)
            {
                w.AddRange(_kalibrierung.Hinweise);
            }

            // Vorschlag-Warnungen.
            w.AddRange(_vorschlagHinweise);
            return w;
        }
    }

    /// <summary>Gewählte Ansicht der gerechneten Vorschau, sonst die erste.</summary>
    private ZapfprofilAnsichtDaten? Ansicht
    {
        get
        {
            // Only a calculated preview with views supplies a view; an out-of-range index falls
            // back to the first one.
            if (_vorschau == null || _vorschau.Zustand != ZapfprofilVorschauZustand.Gerechnet || _vorschau.Ansichten.Count == 0)
            {
                return null;
            }

            // Here _ansicht indexes Ansichten directly, unlike _wahl, which is offset by one.
            int idx = _ansicht >= 0 && _ansicht < _vorschau.Ansichten.Count ? _ansicht : 0;
            return _vorschau.Ansichten[idx];
        }
    }

    /// <summary>Auswahlliste der Ansichten der Vorschau.</summary>
    private IReadOnlyList<(int Idx, string Titel)> Ansichtswahl => _vorschau is null
        ? Array.Empty<(int, string)>()
        : _vorschau.Ansichten.Select((a, i) => (i, a.Titel)).ToArray();

    /// <summary>
    /// Falls back to the data's lock reason when the preview gives no reason of its own.
    /// </summary>
    private string VorschauGrund => _vorschau is { Grund.Length: > 0 } ? Format(Texte.StatusOhneVorschau, _vorschau.Grund) : Format(Texte.StatusOhneVorschau, Daten.Sperrgrund);

    /// <summary>Wesentliche Kennzahlen einer Ansicht als Textzeile.</summary>
    private string Kurzkennzahlen(ZapfprofilAnsichtDaten a)
    {
        ZapfprofilKennzahlenDaten k = a.Kennzahlen;
        // Energy values are shown in MWh per year and the circulation share as a percentage.
        string einheit = " " + WindowsFormsApplication1.Energieeinheit.MWh.Text + "/a";
        return string.Join(
            " · ",
            Texte.ReiheZapfung + " " + Mwh(k.JahresbedarfZapfungKwh) + einheit,
            Texte.ReiheZirkulation + " " + Mwh(k.JahresverlustZirkulationKwh) + einheit,
            Texte.KennzahlGesamt + " " + Mwh(k.JahresbedarfGesamtKwh) + einheit,
            Texte.KennzahlZirkulationsanteil + " " + Prozent(k.Zirkulationsanteil));
    }
}
