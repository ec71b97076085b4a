/*
 * Handles the criteria step, the trial run and the save and adopt actions of the buffer-sizing
 * page. The input is held in `_eingabe` and the latest calculation in `_ergebnis`, while
 * `_veraltet` marks that result as stale. Each action first calls `NeuRechnen` when the result is
 * stale (and, for some actions, when it is missing), then hands `_eingabe.Kopie()` to an optional
 * delegate on `Dienste` and reports the outcome through `Melden`. The render fragments read the
 * same fields. Criterion switches store only deviations from the chosen template, and a successful
 * adoption redirects later adoptions to the buffer it created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>
/// Die Auslegung in Bildschirmmaske 0.1
/// (<see href="docs/design/bildschirme/0_1_pufferspeicher_auslegung.md">docs/design/bildschirme/0_1_pufferspeicher_auslegung.md</see>).
/// Die Seite hält die Eingabe und lässt sie über die verdrahteten Dienste berechnen, speichern und übernehmen
/// (<see href="docs/design/architektur/013_pufferspeicher.md">docs/design/architektur/013_pufferspeicher.md</see>).
/// </summary>
public partial class PufferAuslegungSeite : IDisposable
{
    /// <summary>Der Probelauf der Seite, solange einer vorliegt.</summary>
    public PufferProbelaufDaten? Probelauf => _probelauf;

    /// <summary>Die Rang-1-Werte eines geglückten Probelaufs.</summary>
    private PufferProbelaufStartsDaten? ProbelaufRang1 => _probelauf is { Erfolg: true } p ? p.Rang1 : null;

    /// <summary>
    /// Startet den Probelauf mit einer Kopie der Eingabe. Eine veraltete oder fehlende Rechnung wird
    /// zuvor erneuert; ein Fehler des Dienstes steht als Ergebnis des Laufs.
    /// </summary>
    public async Task ProbelaufStarten()
    {
        // Nothing happens without a trial-run service or while a run is already in progress. The
        // flag is set before the await, so a second click during the run returns here instead of
        // starting a parallel run.
        if (Dienste?.Probelauf is null || _probelaufLaeuft) return;
        // The run should match the figures on screen, so a stale or missing calculation is redone
        // first.
        if (_veraltet || _ergebnis is null) NeuRechnen();
        _probelaufLaeuft = true;
        // The service receives `_eingabe.Kopie()`, not the live input object. The result replaces
        // any earlier run.
        try { _probelauf = await Dienste.Probelauf(_eingabe.Kopie()); }
        catch (Exception ex)
        {
            // A throwing service does not escape to the caller. Its message is formatted into
            // `Texte.ProbelaufFehler` and stored as the run's own result.
            _probelauf = PufferProbelaufDaten.MitFehler(Format(Texte.ProbelaufFehler, new object[] { ex.Message }));
        }
        finally { _probelaufLaeuft = false; }
    }

    /// <summary>Rechnet die Nachbarstufen zur aktuellen Eingabe; ohne Dienst oder Ergebnis geschieht nichts.</summary>
    public void NachbarstufenRechnen()
    {
        // Both are required: the service does the work, and the current result is where the
        // neighbouring stages are stored.
        if (Dienste?.Nachbarstufen is null || _ergebnis is null) return;
        _ergebnis.Nachbarstufen = Dienste.Nachbarstufen(_eingabe.Kopie());
    }

    // ---- Ansicht ----

    /// <summary>Eine Karte der Betrachtung für ein Kriterium.</summary>
    private RenderFragment Karte(string kennung) => builder =>
    {
        // `eigen` is the effective on/off state: the session override if there is one, otherwise
        // the template. When it is off, the card gets the "--aus" class.
        var eigen = KriteriumAn(kennung);
        var bemisst = _ergebnis?.Bemisst(kennung) ?? false;
        // The card's class is built from both flags. For example, a criterion that is switched off
        // but still sizing gets "epos-pausl-karte epos-pausl-karte--aus
        // epos-pausl-karte--bemessend".
        builder.OpenElement(470, "section");
        builder.AddAttribute(471, "data-kriterium", kennung);
        builder.AddAttribute(472, "class", "epos-pausl-karte"
            + (eigen ? "" : " epos-pausl-karte--aus")
            + (bemisst ? " epos-pausl-karte--bemessend" : ""));
        // Keying the card by the criterion identifier keeps each card's elements and its
        // `Schalter` tied to that criterion when the list of cards changes between renders.
        builder.SetKey(kennung);
        var k = _ergebnis?.Kriterium(kennung);
        // An entry exists only while the session value differs from the template, because
        // `KriteriumSetzen` removes entries that match it. That makes presence alone enough for
        // the "overridden" marker.
        var ueberschrieben = _eingabe.Kriterien.ContainsKey(kennung);

        builder.OpenElement(473, "header");
        builder.AddAttribute(474, "class", "epos-pausl-karte-kopf");
        builder.OpenElement(475, "span");
        builder.AddAttribute(476, "class", "epos-pausl-kennung");
        builder.AddContent(477, kennung);
        builder.CloseElement();
        builder.AddMarkupContent(478, "\r\n            ");
        builder.OpenElement(479, "h3");
        builder.AddAttribute(480, "class", "epos-pausl-karte-titel");
        builder.AddContent(481, Texte.Kriterium(kennung));
        builder.CloseElement();
        builder.AddMarkupContent(482, "\r\n            ");
        builder.OpenElement(483, "span");
        builder.AddAttribute(484, "class", "epos-pausl-karte-wert");
        builder.AddContent(485, Kriteriumswert(k));
        builder.CloseElement();
        // The sizing badge appears only when a result exists and it reports this criterion as the
        // one that sizes.
        if (_ergebnis?.Bemisst(kennung) ?? false)
        {
            builder.OpenElement(486, "span");
            builder.AddAttribute(487, "class", "epos-pausl-bemessend");
            builder.AddContent(488, Texte.KritBemessend);
            builder.CloseElement();
        }
        builder.OpenElement(489, "span");
        // The marker says whether the on/off state comes from the session override or from the
        // template.
        builder.AddAttribute(490, "class", "epos-pausl-marke" + (ueberschrieben ? " epos-pausl-marke--ueberschrieben" : ""));
        builder.AddContent(491, ueberschrieben ? Texte.QuelleUeberschrieben : Texte.QuelleVorlage);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(492, "\r\n        ");

        // The switch shows the effective state. Changes go through `KriteriumSetzen`, so only real
        // deviations are stored.
        builder.OpenComponent<Schalter>(493);
        builder.AddComponentParameter(494, "Bezeichnung", Texte.KritAn);
        builder.AddComponentParameter(495, "Wert", KriteriumAn(kennung));
        builder.AddComponentParameter(496, "WertChanged",
            EventCallback.Factory.Create<bool>(this, w => KriteriumSetzen(kennung, w)));
        builder.CloseComponent();

        // The origin line needs both a calculated criterion and non-empty origin text.
        if (k is not null && k.Herkunft.Length > 0)
        {
            builder.OpenElement(497, "p");
            builder.AddAttribute(498, "class", "epos-pausl-karte-herkunft");
            builder.AddContent(499, k.Herkunft);
            builder.CloseElement();
        }
        // The calculation path is shown only from the `AbStandard` level upward, and only when the
        // result supplies one.
        if (AbStandard && k is not null && k.Rechenweg.Length > 0)
        {
            builder.OpenElement(500, "p");
            builder.AddAttribute(501, "class", "epos-pausl-rechenweg");
            builder.OpenElement(502, "span");
            builder.AddAttribute(503, "class", "epos-pausl-beschriftung");
            builder.AddContent(504, Texte.KritRechenweg);
            builder.CloseElement();
            builder.AddContent(505, " ");
            builder.AddContent(506, k.Rechenweg);
            builder.CloseElement();
        }
        // In expert mode the K4 card carries an extra row for the derived K4e value. That row has
        // its own switch for the expert path of the lockout time.
        if (Experte && kennung == "K4")
        {
            var ez = _ergebnis?.Kriterium("K4e");
            builder.OpenElement(507, "div");
            builder.AddAttribute(508, "class", "epos-pausl-expertenzeile");
            builder.AddAttribute(509, "data-kriterium", "K4e");
            builder.OpenElement(510, "span");
            builder.AddAttribute(511, "class", "epos-pausl-beschriftung");
            builder.AddContent(512, Texte.Kriterium("K4e"));
            builder.CloseElement();
            builder.AddMarkupContent(513, "\r\n                ");
            builder.OpenElement(514, "span");
            builder.AddContent(515, Kriteriumswert(ez));
            builder.CloseElement();
            if (ez is not null && ez.Rechenweg.Length > 0)
            {
                builder.OpenElement(516, "span");
                builder.AddAttribute(517, "class", "epos-pausl-rechenweg");
                builder.AddContent(518, ez.Rechenweg);
                builder.CloseElement();
            }
            builder.OpenComponent<Schalter>(519);
            builder.AddComponentParameter(520, "Bezeichnung", Texte.Expertenweg);
            builder.AddComponentParameter(521, "Wert", _eingabe.SperrzeitExpertenweg);
            builder.AddComponentParameter(522, "WertChanged",
                EventCallback.Factory.Create<bool>(this, w => Schalten(() => _eingabe.SperrzeitExpertenweg = w)));
            builder.CloseComponent();
            builder.CloseElement();
        }
        // The K9 card gets a K9e row in expert mode, but it shows only the value, with no
        // calculation path and no switch.
        if (Experte && kennung == "K9")
        {
            var ez = _ergebnis?.Kriterium("K9e");
            builder.OpenElement(523, "div");
            builder.AddAttribute(524, "class", "epos-pausl-expertenzeile");
            builder.AddAttribute(525, "data-kriterium", "K9e");
            builder.OpenElement(526, "span");
            builder.AddAttribute(527, "class", "epos-pausl-beschriftung");
            builder.AddContent(528, Texte.Kriterium("K9e"));
            builder.CloseElement();
            builder.AddMarkupContent(529, "\r\n                ");
            builder.OpenElement(530, "span");
            builder.AddContent(531, Kriteriumswert(ez));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    };

    /// <summary>Was eine Karte anzeigt: die Zahl der Rechnung, oder was noch fehlt.</summary>
    private string Kriteriumswert(PufferKriteriumDaten? k)
    {
        // A missing criterion shows "not yet" while there is no result at all, and a dash when a
        // result exists but lacks this criterion. An invalid criterion shows its own text; a valid
        // one shows the volume formatted "N0" plus " l", or a dash when there is no volume.
        if (k is null) return _ergebnis is null ? Texte.KritNochNicht : "—";
        if (!k.Gueltig) return Texte.KritNichtGueltig;
        return k.VolumenL is { } vol ? Z(vol, "N0") + " l" : "—";
    }

    /// <summary>Ob ein Kriterium gilt: die Abweichung der Sitzung, ohne sie die Vorlage.</summary>
    private bool KriteriumAn(string kennung) =>
        _eingabe.Kriterien.TryGetValue(kennung, out var an) ? an : VorlageAn(kennung);

    /// <summary>
    /// The heating-up criterion takes its template state from `D`. Every other identifier is looked
    /// up in the chosen template's map, and a missing template or key counts as off.
    /// </summary>
    private bool VorlageAn(string kennung) => kennung == KENNUNG_AUFHEIZ
        ? D.AufheizVorlageAn
        : GewaehlteVorlage?.Kriterien is { } k && k.TryGetValue(kennung, out var an) && an;

    private void KriteriumSetzen(string kennung, bool an) => Schalten(
        () =>
        {
            // Only deviations are kept. For example, if the template has K3 on, switching it off
            // stores K3=false, and switching it on again removes the entry, so the card falls back
            // to the template marker.
            if (an == VorlageAn(kennung)) _eingabe.Kriterien.Remove(kennung);
            else _eingabe.Kriterien[kennung] = an;
        });

    /// <summary>
    /// Die Karten der Betrachtung: die Kriterien der Vorlage, beim Heizungspuffer dazu die Aufheizfrage;
    /// außerhalb des Grundstufenumfangs nur die geltenden.
    /// </summary>
    private IEnumerable<string> Karten =>
        (GewaehlteVorlage?.Kriterien.Keys ?? Enumerable.Empty<string>())
            .Concat(_eingabe.KlasseHeizung ? new[] { KENNUNG_AUFHEIZ } : Array.Empty<string>())
            .Where(k => AbStandard || KriteriumAn(k));

    /// <summary>
    /// Die Klasse des Auslegungszwecks bestimmt, welche Karten in der Betrachtung stehen
    /// (0.1_input.md); die übrigen Zonen folgen mit ihren Kriterien.
    /// </summary>
    private RenderFragment SchrittKriterien => builder =>
    {
        builder.OpenElement(532, "div");
        builder.AddAttribute(533, "class", "epos-pausl-schritt epos-pausl-schritt--kriterien");
        builder.OpenElement(534, "p");
        builder.AddAttribute(535, "class", "epos-leisezeile");
        builder.AddContent(536, Texte.KriterienHinweis);
        builder.CloseElement();
        // The card zone appears only for the heating or process class. When both are set, the
        // heating title wins.
        if (_eingabe.KlasseHeizung || _eingabe.KlasseProzess)
        {
            builder.OpenElement(537, "section");
            builder.AddAttribute(538, "class", "epos-pausl-zonengruppe");
            builder.AddAttribute(539, "data-zonengruppe", "Heizung");
            builder.OpenElement(540, "h3");
            builder.AddAttribute(541, "class", "epos-pausl-zonentitel");
            builder.AddContent(542, _eingabe.KlasseHeizung ? Texte.ZoneHeizung : Texte.ZoneProzess);
            builder.CloseElement();
            builder.AddMarkupContent(543, "\r\n                ");
            builder.OpenElement(544, "div");
            builder.AddAttribute(545, "class", "epos-pausl-karten");
            // `Karten` is a lazy query that is evaluated again on every render, so it reflects the
            // current template, class and switch states.
            foreach (var k in Karten)
            {
                // Each card is a nested fragment added inline. The repeated sequence number is
                // acceptable because every card carries its own key.
                builder.AddContent(546, Karte(k));
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        // The zone shown as cards above (heating, or process alone) is left out here because its
        // criteria are already shown. Without this filter they would appear twice.
        foreach (var z in (_ergebnis?.Zonen ?? Array.Empty<PufferZoneDaten>())
            .Where(z => z.Zone != (!_eingabe.KlasseHeizung && _eingabe.KlasseProzess ? "Prozess" : "Heizung")))
        {
            builder.OpenElement(547, "section");
            builder.AddAttribute(548, "class", "epos-pausl-zonengruppe");
            builder.AddAttribute(549, "data-zonengruppe", z.Zone);
            // Keying by zone name keeps each group's `Gruppenkopf` matched to its zone across
            // renders.
            builder.SetKey(z.Zone);
            builder.OpenComponent<Gruppenkopf>(550);
            builder.AddComponentParameter(551, "Titel", z.Name);
            // The rows inside the group are passed as the `KindInhalt` fragment. Each row is keyed
            // by criterion, and the row matching the zone's sizing criterion is highlighted.
            builder.AddAttribute(552, "KindInhalt", (RenderFragment)(inhalt =>
            {
                foreach (var k in z.Kriterien)
                {
                    inhalt.OpenElement(553, "div");
                    inhalt.AddAttribute(554, "class", "epos-pausl-zeile" + (k.Kennung == z.Bemessend ? " epos-pausl-zeile--bemessend" : ""));
                    inhalt.AddAttribute(555, "data-kriterium", k.Kennung);
                    inhalt.SetKey(k.Kennung);
                    inhalt.OpenElement(556, "span");
                    inhalt.AddAttribute(557, "class", "epos-pausl-beschriftung");
                    inhalt.AddContent(558, Texte.Kriterium(k.Kennung));
                    inhalt.CloseElement();
                    inhalt.AddMarkupContent(559, "\r\n                            ");
                    inhalt.OpenElement(560, "span");
                    inhalt.AddContent(561, Kriteriumswert(k));
                    inhalt.CloseElement();
                    // As on the cards, calculation paths are shown only from the `AbStandard`
                    // level upward.
                    if (AbStandard && k.Rechenweg.Length > 0)
                    {
                        inhalt.OpenElement(562, "span");
                        inhalt.AddAttribute(563, "class", "epos-pausl-rechenweg");
                        inhalt.AddContent(564, k.Rechenweg);
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        // A stale result gets a hint and a recalculation button. With type "button" it does not
        // submit any enclosing form.
        if (_veraltet)
        {
            builder.OpenElement(565, "div");
            builder.AddAttribute(566, "class", "epos-pausl-veraltet");
            builder.OpenElement(567, "p");
            builder.AddAttribute(568, "class", "epos-leisezeile");
            builder.AddContent(569, Texte.VeraltetHinweis);
            builder.CloseElement();
            builder.AddMarkupContent(570, "\r\n                ");
            builder.OpenElement(571, "button");
            builder.AddAttribute(572, "type", "button");
            builder.AddAttribute(573, "class", "epos-knopf epos-pausl-neurechnen");
            builder.AddAttribute(574, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NeuRechnen));
            builder.AddContent(575, Texte.NeuRechnen);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    };

    /// <summary>
    /// Das Betriebsbild zur Ansicht: das des Heizungspuffers aus der Zonen-Ebene, ohne ihn das des
    /// Prozesspuffers
    /// (<see href="docs/design/bildschirme/0_1_pufferspeicher_auslegung.md">docs/design/bildschirme/0_1_pufferspeicher_auslegung.md</see>
    /// Betriebsbild).
    /// </summary>
    private PufferBetriebsbildDaten? Betriebsbild =>
        _ergebnis?.Zonen.FirstOrDefault(z => z.Zone == "Heizung")?.Betriebsbild
        ?? _ergebnis?.Zonen.FirstOrDefault(z => z.Zone == "Prozess")?.Betriebsbild;

    // ---- Zustandszeile (0.1_input.md Schritt 5) ----

    /// <summary>Das Namensmuster der Startdaten, mit der empfohlenen Größe gefüllt.</summary>
    private string Vorschlagsname
    {
        get
        {
            // The current result is read once, so the checks and the formatting below use the same
            // object.
            var e = _ergebnis;
            // This yields an empty string when there is no result, no positive recommendation or
            // no naming pattern. `Uebernehmen` then treats it as having no suggested name.
            if (e is null || e.EmpfehlungL <= 0 || string.IsNullOrEmpty(D.BezeichnerMuster)) return "";
            // The pattern is filled with the recommended volume, formatted "N0", as its only
            // argument.
            return Format(D.BezeichnerMuster, new object[] { Z(e.EmpfehlungL, "N0") });
        }
    }

    /// <summary>Die Wahlziele der Zielzeile: der aktuelle Puffer oder ein neuer.</summary>
    private IReadOnlyList<(int Wert, string Text)> Zieleintraege
    {
        get
        {
            var liste = new List<(int Wert, string Text)>();
            // Value 0 ("change the current buffer") is offered only when a buffer is loaded. Value
            // 1 ("new buffer") is always offered, and `Neuanlage` reads the chosen value from
            // `_ziel`.
            if (_idPuffer is not null) liste.Add((0, Format(Texte.ZielAendern, new object[] { _pufferName })));
            liste.Add((1, Texte.ZielNeu));
            return liste;
        }
    }

    // ---- Katalogherkunft ----

    /// <summary>Die Katalogtreffer der Rechnung in der geführten Reihenfolge.</summary>
    private IReadOnlyList<PufferKatalogkandidatDaten> Kandidaten => _ergebnis?.Katalogkandidaten ?? Array.Empty<PufferKatalogkandidatDaten>();

    /// <summary>
    /// Der Treffer, der gilt: die Wahl am Bildschirm, sonst die verknüpfte Zeile, sonst der vorgeschlagene,
    /// sonst der erste
    /// (<see href="docs/design/architektur/013_pufferspeicher.md">docs/design/architektur/013_pufferspeicher.md</see>).
    /// </summary>
    private int KandidatWirksam
    {
        get
        {
            var treffer = Kandidaten;
            // A screen choice counts if it is 0 ("without suggestion") or still among the current
            // hits. A choice that dropped out of a newer result falls through to the next rule.
            if (_kandidatWahl is { } w && (w == 0 || treffer.Any(k => k.Id == w))) return w;
            // Next comes the linked master row, but only while it is still among the hits.
            if (_idStamm is { } s && treffer.Any(k => k.Id == s)) return s;
            // Otherwise the flagged suggestion applies, then the first hit, then 0 when the list
            // is empty. For example, with hits 7 and 9, 9 flagged, choice 4 and no link, the
            // result is 9.
            return (treffer.FirstOrDefault(k => k.Vorschlag) ?? treffer.FirstOrDefault())?.Id ?? 0;
        }
    }

    /// <summary>Die Liste der Treffer und die „ohne Vorschlag"-Zeile (<see cref="Texte.KandidatOhne"/>).</summary>
    private IReadOnlyList<(int Wert, string Text)> Kandidateneintraege
    {
        get
        {
            var liste = new List<(int Wert, string Text)>();
            // Hit ids share the value space with the 0 entry below, and `Uebernehmen` treats any
            // value above 0 as a catalogue hit.
            foreach (var k in Kandidaten) liste.Add((k.Id, k.Bezeichner));
            liste.Add((0, Texte.KandidatOhne));
            return liste;
        }
    }

    /// <summary>Die Zeilen der geöffneten Liste: Volumen, Bauform, Verlust, Vorschlag und Verknüpfung.</summary>
    private IReadOnlyDictionary<int, string> Kandidatenbeschreibungen
    {
        get
        {
            var liste = new Dictionary<int, string>();
            foreach (var k in Kandidaten)
            {
                // A description reads, for example, "volume l · form · loss · suggested · linked".
                // The loss uses "N2" in the current culture, and the last three parts appear only
                // when they apply.
                var c = Z(k.VolumenL, "N0") + " l · " + k.Bauform;
                if (k.VerlustKwhJeTag is { } v) c += " · " + Format(Texte.KandidatVerlust, new object[] { v.ToString("N2", System.Globalization.CultureInfo.CurrentCulture) });
                if (k.Vorschlag) c += " · " + Texte.KandidatVorschlag;
                if (_idStamm == k.Id) c += " · " + Texte.KandidatVerknuepft;
                liste[k.Id] = c;
            }
            // The "without suggestion" row is described under key 0, written after the hits.
            liste[0] = Texte.KandidatOhneBeschreibung;
            return liste;
        }
    }

    /// <summary>Übernahme: frei, sobald eine aktuelle Empfehlung steht (0.1_input.md Schritt 5).</summary>
    private bool UebernahmeFrei
    {
        get
        {
            var e = _ergebnis;
            // Adoption needs a result in the calculated state with a positive recommendation that
            // is not stale. These are the same conditions `Uebernehmen` checks again after
            // recalculating.
            return e is not null && e.Zustand == PufferErgebnisZustand.Gerechnet && e.EmpfehlungL > 0 && !_veraltet;
        }
    }

    /// <summary>
    /// Adoption creates a new buffer when none is loaded or when target 1 is chosen.
    /// </summary>
    private bool Neuanlage => _idPuffer is null || _ziel == 1;

    private void Speichern()
    {
        if (Dienste?.Speichern is null) return;
        // Only a stale result is recalculated before saving; a missing one is not.
        if (_veraltet) NeuRechnen();
        var text = Dienste.Speichern(_eingabe.Kopie());
        // A null return from the service counts as success and shows the saved message. Any
        // returned text is shown as a failure.
        Melden(text ?? Texte.MeldungGespeichert, text is null);
    }

    /// <summary>
    /// Übernimmt die Empfehlung in den aktuellen oder einen neuen Puffer; ohne gerechnete Empfehlung
    /// oder ohne Bezeichner bleibt es bei einer Meldung (0.1_input.md Schritt 5).
    /// </summary>
    private void Uebernehmen()
    {
        if (Dienste?.Uebernehmen is null) return;
        // After a possible recalculation the result is checked again, because a fresh calculation
        // can still lack a recommendation.
        if (_veraltet || _ergebnis is null) NeuRechnen();
        var e = _ergebnis;
        if (e is null || e.Zustand != PufferErgebnisZustand.Gerechnet || e.EmpfehlungL <= 0)
        {
            Melden(Texte.GrundKeineEmpfehlung, false);
            return;
        }
        var neu = Neuanlage;
        var kandidat = KandidatWirksam;
        // Der Mustername ist ein Vorschlag und der Bediener schreibt ihn; eine ausgefüllte Zeile gewinnt.
        var bezeichner = neu ? (_bezeichner.Trim().Length > 0 ? _bezeichner.Trim() : (kandidat > 0 ? "" : Vorschlagsname)) : "";
        // The name comes from the trimmed input field, or is empty when a catalogue hit supplies
        // the row, or else is the pattern name. Adoption is refused only for a new buffer with no
        // name and no hit, for example a blank field, candidate 0 and no pattern.
        if (neu && bezeichner.Length == 0 && kandidat <= 0)
        {
            Melden(Texte.GrundBezeichner, false);
            return;
        }
        // A candidate id is sent only when it is positive. The threshold flag is sent only when
        // both the toggle is on and a threshold suggestion exists.
        var u = Dienste.Uebernehmen(_eingabe.Kopie(), new PufferUebernahmeDaten(
            neu,
            bezeichner,
            false,
            _sperrprofilSchreiben,
            kandidat > 0 ? kandidat : null,
            _nachrangschwelle && NachrangschwelleVorschlag is not null,
            false));
        Melden(u.Text, u.Erfolg);
        // The page state changes only on success with a positive buffer id; a failed adoption
        // leaves the form as it is.
        if (u.Erfolg && u.IdPuffer > 0)
        {
            _idPuffer = u.IdPuffer;
            // Nach der ersten Übernahme zielt jede weitere auf den angelegten Puffer.
            if (neu)
            {
                // A new buffer takes the typed or pattern name, or else the label of the adopted
                // catalogue hit.
                _pufferName = bezeichner.Length > 0
                    ? bezeichner : Kandidaten.FirstOrDefault(k => k.Id == kandidat)?.Bezeichner ?? "";
            }
            // The target switches to the current buffer and the name field is cleared. The adopted
            // hit becomes the link and the catalogue origin, and clearing the screen choice lets
            // `KandidatWirksam` fall back to that link.
            _ziel = 0;
            _bezeichner = "";
            _idStamm = kandidat > 0 ? kandidat : null;
            _katalogherkunft = Kandidaten.FirstOrDefault(k => k.Id == kandidat)?.Bezeichner ?? "";
            _kandidatWahl = null;
        }
    }

    /// <summary>
    /// Übernimmt allein die Kältedaten der Eingabe, ohne Bezeichner und ohne Katalogtreffer; der Schalter
    /// der Betriebsfelder geht mit.
    /// </summary>
    private void UebernehmenKaelte()
    {
        if (Dienste?.Uebernehmen is null) return;
        // Unlike the full adoption, this call sends no name, no candidate and no threshold. It
        // flags the cold-data path and passes along the operating-fields switch.
        var u = Dienste.Uebernehmen(_eingabe.Kopie(), new PufferUebernahmeDaten(
            false, "", true,
            false, null, false,
            _kaelteBetriebsfelder));
        Melden(u.Text, u.Erfolg);
    }

    /// <summary>Die Übernahme ohne Empfehlung lässt das Formular unberührt (0.1_input.md Schritt 5).</summary>
    private void UebernahmeVerweigert() => Melden(Texte.GrundKeineEmpfehlung, false);

    private void Melden(string text, bool erfolg)
    {
        // A null text is stored as an empty string, so the status line never holds null.
        _meldung = text ?? "";
        _meldungErfolg = erfolg;
    }

    private string Verlustzeile(PufferKennzahlDaten k)
    {
        // Without a loss value the whole line is a dash. Otherwise it reads, for example, "1.23
        // kWh/d · 0.45 W/K · source", with "· extrapolated" appended when that flag is set.
        if (k.VerlustKwhJeTag is null) return "—";
        var z = Z(k.VerlustKwhJeTag.Value, "N2") + " kWh/d";
        if (k.VerlustWJeK is { } w) z += " · " + Z(w, "N2") + " W/K";
        z += " · " + (k.VerlustAusKatalog ? Texte.KzAusKatalog : Texte.KzKlasseC);
        if (k.VerlustExtrapoliert) z += " · " + Texte.KzExtrapoliert;
        return z;
    }

    /// <summary>
    /// Die Kennzahlen eines Laufs: Sperrzeit, Bereitschaft unter Nutz und die Kälte-Reihe; eine Zeile
    /// steht nur, wenn ihr Wert vorliegt (0.4_input.md Schritt 6).
    /// </summary>
    internal IEnumerable<(string Klasse, string Bezeichnung, string Zahl)> ProbelaufKennzahlen(PufferProbelaufDaten p)
    {
        // The method is an iterator: each figure is yielded, in this fixed order, only when the
        // run supplied it. A failed run with no values yields nothing.
        if (p.TwsSperrstunden is { } tws) yield return ("epos-pausl-probelauf-tws", Texte.ProbelaufTwsSperre, Z(tws, "N0"));
        if (p.StundenBereitschaftUnterNutz is { } beru) yield return ("epos-pausl-probelauf-bereitschaft", Texte.ProbelaufBereitschaft, Z(beru, "N0"));
        if (p.KaelteStarts is { } kst) yield return ("epos-pausl-probelauf-kae-starts", Texte.ProbelaufKaeStarts, Z(kst, "N0"));
        if (p.KaelteLadungKwh is { } kla) yield return ("epos-pausl-probelauf-kae-ladung", Texte.ProbelaufKaeLadung, Z(kla, "N0"));
        if (p.KaelteEntladungKwh is { } ken) yield return ("epos-pausl-probelauf-kae-entladung", Texte.ProbelaufKaeEntladung, Z(ken, "N0"));
        if (p.KaelteFahrplanStunden is { } kfp) yield return ("epos-pausl-probelauf-kae-fahrplan", Texte.ProbelaufKaeFahrplan, Z(kfp, "N0"));
    }

    /// <summary>Der Strich im Ausfall: „kein Lauf" ohne geglückten Lauf, „—" sonst (0.4_input.md Schritt 6).</summary>
    private string ProbelaufLeer => _probelauf is { Erfolg: true } ? "—" : Texte.ProbelaufKeinLauf;

    /// <summary>Eine Kennzahlenzeile mit Titel und Wert.</summary>
    private RenderFragment Kennzahl(string titel, string wert, string klasse) => builder =>
    {
        builder.OpenElement(576, "div");
        // The caller's class is appended after the base class, so each figure can be targeted on
        // its own.
        builder.AddAttribute(577, "class", "epos-pausl-kennzahl " + klasse);
        builder.OpenElement(578, "span");
        builder.AddAttribute(579, "class", "epos-pausl-beschriftung");
        builder.AddContent(580, titel);
        builder.CloseElement();
        builder.AddMarkupContent(581, "\r\n        ");
        builder.OpenElement(582, "span");
        builder.AddAttribute(583, "class", "epos-pausl-kennzahl-wert");
        builder.AddContent(584, wert);
        builder.CloseElement();
        builder.CloseElement();
    };
}
