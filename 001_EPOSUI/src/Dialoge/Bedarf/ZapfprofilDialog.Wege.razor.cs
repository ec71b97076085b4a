/*
 * Holds helper logic for the tap-profile dialog: choosing the annual-series path, building the
 * summary lines, rendering one numeric field with its suggestion button, and switching figures
 * between manual and automatic. It also opens and closes the catalogue, maps check messages to
 * zones, and supplies option lists and calendar and holiday text. Almost everything reads the
 * shared input `_eingabe`, the catalogue data `Daten` and the text resources `Texte`. The calendar
 * and day-type parts also read the current preview `_vorschau` together with `_wahl` and
 * `_vorschauAktuell`. Taking over a suggestion raises `_uebernahmen`, which is the key that
 * `Einwertfeld` gives to its number field.
 */
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Dialog des Zapfprofil-Baukastens.</summary>
public partial class ZapfprofilDialog
{
        /// <summary>Die Sperre des Tagestypenwegs je Katalogschlüssel, sonst nichts.</summary>
        IReadOnlyDictionary<int, string> JahresreihewegSperren =>
                TyptageWaehlbar || _eingabe.TyptageAktiv
                        ? null
                        : new Dictionary<int, string>
                        {
                            [2] = TyptagSperrtext
                        };
        /// <summary>Schaltet den Jahresreihenweg um: das Flag, das zu ihm gehört, und das der anderen zurück. Der Tagestypenweg steht erst wieder offen, wenn er wählbar ist.</summary>
        void JahresreihewegSetzen(int? id)
        {
        // A null id counts as path 0.
        var gewahlt = id ?? 0;
        // Picking the path already chosen does nothing, except in the legacy state
        // (`JahresreiheAltstand`). There the same choice runs through again so the flags are set
        // back to that path.
        if (gewahlt == JahresreihewegWahl && !JahresreiheAltstand)
            return;
        // Path 2 stays blocked while day types are neither selectable nor already active, which
        // matches the lock in `JahresreihewegSperren`.
        if (gewahlt == 2 && !TyptageWaehlbar && !_eingabe.TyptageAktiv)
            return;
        // Leaving path 2 switches day types off before the calculation path is set.
        if (gewahlt != 2 && _eingabe.TyptageAktiv)
            TyptageAktivSetzen(false);
        // Only path 1 passes 1 to `RechenwegSetzen`; paths 0 and 2 both pass 0.
        RechenwegSetzen(gewahlt == 1 ? 1 : 0);
        // For path 2, day types are switched on only after the calculation path has been set to 0.
        if (gewahlt == 2)
            TyptageAktivSetzen(true);
    }
    /// <summary>Ein Altstand: stochastische Jahresreihe zusammen mit aktiven Tagestypen.</summary>
        bool JahresreiheAltstand => _eingabe.TyptageAktiv && _eingabe.JahresreiheStochastisch;
        /// <summary>
        /// Builds the annual-series line from the path name or the legacy text, optional stochastic
        /// details, and a count of the zone's own values. The parts are joined by " · ".
        /// </summary>
        string JahresreiheZusammenfassung(ZapfprofilZonenangabenDaten a)
        {
                // `First` expects `JahresreihewegWahl` to appear in `Jahresreihewege`, unless the
                // legacy text is used instead.
                var teile = new List<string>
                {
                    JahresreiheAltstand
                        ? Texte.SummeJahresreiheAltstand
                        : Jahresreihewege.First(e => e.Item1 == JahresreihewegWahl).Item2
                };
                if (_eingabe.JahresreiheStochastisch)
                {
                        // A missing number of realisations or seed falls back to the catalogue
                        // default, so the summary always shows a value.
                        teile.Add(Ganz(_eingabe.Realisierungen ?? Daten.RealisierungenVorgabe) + " " + Texte.EinheitJahre);
                        teile.Add(Format(Texte.SummeSeed, Ganz(_eingabe.Seed ?? Daten.SeedVorgabe)));
                }
                if (Gewaehlte is not null)
                {
                        // Each of the two cold-water values counts on its own, and the
                        // daily-profile set counts once. Load and week count once each if any
                        // entry is set. Example: mean 10, amplitude null, a profile set and one
                        // week entry give 1 + 1 + 1 = 3.
                        var eigene = new[] { a.KaltwasserMittelC, a.KaltwasserAmplitudeK }.Count(w => w is not null)
                                + (a.IdTagesgangsatz is null ? 0 : 1)
                                + (a.Auslastung?.Any(w => w is not null) == true ? 1 : 0)
                                + (a.Woche?.Any(w => w is not null) == true ? 1 : 0);
                        // With no own values, nothing is added.
                        if (eigene > 0)
                                teile.Add(EigeneWerte(eigene));
                }
                // Empty parts are dropped so no doubled separators appear.
                return string.Join(" · ", teile.Where(t => t.Length > 0));
        }
        /// <summary>Der Hinweis zur Zirkulation mit den Zahlen der Vorgaben. Ein Hinweis, nie eine Eingabe.</summary>
        string ZirkExperteHinweis => Format(
                Texte.HinweisZirkExperte,
                Wert(Daten.Vorgaben.ZirkKennwertLage1),
                Wert(Daten.Vorgaben.ZirkKennwertLage2),
                Wert(Daten.Vorgaben.ZirkLaufzeitH));
        /// <summary>Der Platzhalter des Bearbeitungsfelds: der Vorschlagswert auf eine Stelle gerundet. Ohne Vorschlag nichts.</summary>
        static string Vorschlagsplatzhalter(ZapfprofilSchaetzhilfeDaten h) =>
            h?.Vorschlag is double v ? Vorgabe(Math.Round(v, 1)) : "";
        /// <summary>
        /// Renders the single-value block: a number field with a take-over button, an optional
        /// status line, and a collapsible calculation path. The sequence numbers are fixed per
        /// source position, and each conditional block has its own numbers so Blazor can match
        /// frames between renders.
        /// </summary>
        RenderFragment Einwertfeld(Einwert e) => builder =>
        {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "epos-zapfprofil-einwert");
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "epos-zapfprofil-einwert-zeile");
                builder.OpenComponent<Zahlenfeld>(4);
                builder.AddComponentParameter(5, "Bezeichnung", e.Bezeichnung);
                builder.AddComponentParameter(6, "Feldname", e.Bezeichnung);
                builder.AddComponentParameter(7, "Einheit", e.Einheit);
                // The field accepts no value below 0.
                builder.AddComponentParameter(8, "Min", (double?)0);
                builder.AddComponentParameter(9, "Wert", e.Wert);
                builder.AddComponentParameter(10, "Platzhalter", Vorschlagsplatzhalter(e.Hilfe));
                builder.AddComponentParameter(11, "Titel", Texte.HinweisEinwert);
                // Changes go straight through `e.Setzen`.
                builder.AddComponentParameter(12, "WertChanged", EventCallback.Factory.Create<double?>(this, w => e.Setzen(w)));
                // Field errors are reported to `FeldMelden` together with the expert level and the
                // zone of this value.
                builder.AddComponentParameter(13, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, f => FeldMelden(f, ZapfprofilStufe.Experte, e.Zone)));
                // The key is the take-over counter. When `VorschlagAmFeld` raises it, Blazor
                // throws the old `Zahlenfeld` away and builds a new one, so the field shows the
                // value that was taken over.
                builder.SetKey(_uebernahmen);
                builder.CloseComponent();
                builder.OpenElement(14, "button");
                builder.AddAttribute(15, "type", "button");
                builder.AddAttribute(16, "class", "epos-knopf epos-zapfprofil-einwert-uebernehmen");
                // Without a suggestion the button is only marked as disabled and can still be
                // clicked. `VorschlagAmFeld` then sets a hint instead of a value.
                builder.AddAttribute(17, "aria-disabled", e.Hilfe?.Vorschlag is null ? "true" : null);
                // The tooltip has three cases: no help data, help without a suggestion, or the
                // suggestion text.
                builder.AddAttribute(18, "title", e.Hilfe is null ? Texte.HinweisOhneVorschlag : e.Hilfe.Vorschlag is null ? Texte.HinweisVorschlagOhne : Vorschlagstext(e.Hilfe));
                builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VorschlagAmFeld(e)));
                builder.AddContent(20, Texte.KnopfVorschlag);
                builder.CloseElement();
                builder.CloseElement();
                // With help data the applied text comes from `Angesetzt`; without it, the field's
                // own `AngesetztOhne` is used.
                var anges = e.Hilfe is { } eh ? Angesetzt(eh) : e.AngesetztOhne;
                // Null or empty text leaves out the status paragraph entirely.
                if (anges is { Length: > 0 })
                {
                        builder.OpenElement(21, "p");
                        builder.AddAttribute(22, "class", "epos-leisezeile epos-zapfprofil-angesetzt");
                        builder.AddAttribute(23, "role", "status");
                        builder.AddContent(24, anges);
                        builder.CloseElement();
                }
                builder.OpenElement(25, "details");
                builder.AddAttribute(26, "class", "epos-zapfprofil-rechenweg");
                builder.OpenElement(27, "summary");
                builder.AddContent(28, Texte.InfoRechenweg);
                builder.CloseElement();
                builder.OpenElement(29, "p");
                builder.AddAttribute(30, "class", "epos-leisezeile");
                // Without help data the calculation path shows the no-suggestion hint instead.
                builder.AddContent(31, e.Hilfe is { } rw ? Format(Texte.LabelRechenweg, rw.Rechenweg) : Texte.HinweisOhneVorschlag);
                builder.CloseElement();
                // The extra paragraph appears only when `Zusatz` is not empty.
                if (e.Zusatz.Length > 0)
                {
                        builder.OpenElement(32, "p");
                        builder.AddAttribute(33, "class", "epos-leisezeile");
                        builder.AddContent(34, e.Zusatz);
                        builder.CloseElement();
                }
                // Closes the details element, then the outer block.
                builder.CloseElement();
                builder.CloseElement();
        };

    /// <summary>Übernimmt den Vorschlag ins Feld; das Zahlenfeld wird dabei neu aufgebaut. Ohne Vorschlag bleibt nur ein Hinweis.</summary>
        void VorschlagAmFeld(Einwert e)
        {
                // Takes over a value only when help data exists and it carries a suggestion.
                if (e.Hilfe?.Vorschlag is double wert)
                {
                        // The counter is raised before the value is taken over, so the next render
                        // uses a new key for the number field.
                        _uebernahmen++;
                        e.Uebernehmen(wert);
                }
                else
                {
                        // Uses a different hint for missing help data than for help without a
                        // suggestion.
                        _hinweis = e.Hilfe is null ? Texte.HinweisOhneVorschlag : Texte.HinweisVorschlagOhne;
                }
        }
        /// <summary>Der Tagesbedarf einer Zone: frei oder automatisch.</summary>
        void TagesbedarfSetzen(ZapfprofilZoneDaten z, double? wert) =>
                Angabe(z, x =>
                {
                        // A null value clears the manual figure and switches the daily demand back
                        // to automatic; any number turns automatic off.
                        x.TagesbedarfManuellKwh = wert;
                        x.TagesbedarfAuto = wert is null;
                }, auslegung: true);
        /// <summary>Die Ladeleistung des Wärmeerzeugers: frei oder automatisch.</summary>
        void LadeleistungSetzen(double? wert) =>
                Gebaeudeangabe(x =>
                {
                        // The same rule applies here: null means the charge power is computed
                        // automatically.
                        x.LadeManuellKw = wert;
                        x.LadeAuto = wert is null;
                }, auslegung: true);
        /// <summary>Die Zirkulationswärme: frei oder automatisch.</summary>
        void ZirkulationSetzen(double? wert) =>
                Gebaeudeangabe(x =>
                {
                        // The same rule applies here: null means the circulation heat is computed
                        // automatically.
                        x.ZirkManuellKw = wert;
                        x.ZirkAuto = wert is null;
                }, auslegung: true);
        /// <summary>Ob der Katalog der Nutzungsart offen steht.</summary>
        public bool KatalogOffen => _katalogOffen;
        void KatalogOeffnen()
        {
                // The catalogue opens only when `Gewaehlte` is set; otherwise the call does
                // nothing.
                if (Gewaehlte is null)
                        return;
                _katalogOffen = true;
        }
        /// <summary>Schließt den Katalog und holt den Fokus auf den Dialog zurück.</summary>
        async Task KatalogZurueck()
        {
                _katalogOffen = false;
                _statusGezeigt = "\x01";
                // Sets a flag so the root element takes focus again.
                _wurzelFokusNoetig = true;
                await Task.CompletedTask;
        }
        async Task KatalogWaehlen(int id)
        {
                // The usage type is set first, and only then is the catalogue closed and focus
                // returned.
                NutzungsartSetzen(id);
                await KatalogZurueck();
        }
        /// <summary>Je Zone die erste Meldung der Prüfung, nach ihrer Position.</summary>
        IReadOnlyDictionary<int, ZapfprofilMeldung> Unvollstaendige
        {
                get
                {
                        // Rebuilt on every access, so each `IstUnvollstaendig` call runs the full
                        // check again.
                        var ergebnis = new Dictionary<int, ZapfprofilMeldung>();
                        // Without a check function every zone counts as complete.
                        if (Pruefen is null)
                                return ergebnis;
                        // Messages with no position, or a position outside the zone list, are
                        // skipped.
                        foreach (var m in Pruefen(_eingabe))
                                if (m.Position is { } i && i >= 0 && i < _eingabe.Zonen.Count)
                                        ergebnis.TryAdd(i, m);
                        return ergebnis;
                }
        }
        bool IstUnvollstaendig(int index) => Unvollstaendige.ContainsKey(index);
        /// <summary>Ob die Ausstattung gezeigt wird: wenn der Katalog welche kennt oder eine Wohnung schon eine trägt.</summary>
        bool AusstattungSichtbar(ZapfprofilZonenangabenDaten a) =>
                Daten.Ausstattungen.Count > 0
                        || a.Wohnungen.Any(w => w.IdAusstattung is not null);
        /// <summary>Die Zusammenfassung der Wohnungen einer Zone mit ihrer wirksamen Bezugsmenge; leer, solange die Zone unvollständig ist oder keine Menge vorliegt.</summary>
        string Wohnungssumme(ZapfprofilZoneDaten z, ZapfprofilNutzungsartDaten art)
        {
                // A zone not in the list gets index -1, which never appears in `Unvollstaendige`,
                // so it counts as complete.
                var ruhig = !IstUnvollstaendig(_eingabe.Zonen.IndexOf(z));
                // An incomplete zone gets no amount, so the summary stays empty.
                var menge = ruhig ? WirksameMenge(z, art) : null;
                if (menge is null)
                        return "";
                var je = menge.Value;
                // For reference type 2, only the effective amount is shown, with up to two
                // decimals.
                if (art.Bezugsart == 2)
                        return Format(Texte.WohnungenSummeWe, Zahl(je, "0.##"));
                // Any reference type other than 1 or 2 gives no summary.
                if (art.Bezugsart != 1)
                        return "";
                // Flats with no count add 0. Example: counts 3, null and 2 give a total of 5.
                var summe = z.Angaben.Wohnungen.Sum(w => w.Anzahl ?? 0);
                return Format(Texte.WohnungenSumme, summe.ToString(CultureInfo.CurrentCulture), Zahl(je, "0.#"));
        }
        /// <summary>Die wirksame Bezugsmenge einer Wohnzone aus ihren Zonenwerten; null ohne Wohnungen oder ohne Wert.</summary>
        System.Nullable<double> WirksameMenge(ZapfprofilZoneDaten z, ZapfprofilNutzungsartDaten art)
        {
                int index;
                // Returns null for a missing usage type, a non-residential type, missing zone
                // details, or no flats.
                if (art is null || !art.Wohnen || z.Angaben is null || z.Angaben.Wohnungen is not { Count: > 0 })
                        return null;
                index = _eingabe.Zonen.IndexOf(z);
                // `Zonenwertdaten` may yield null, and then the amount is null as well.
                return Zonenwertdaten(index)?.BezugsmengeWirksam;
        }
        /// <summary>
        /// Ids 1 to 4 match the integer values of `ZapfprofilTopologie` used in `Topologiename`.
        /// </summary>
        IReadOnlyList<(int Id, string Name)> Topologien =>
        [
            (1, Texte.TopologieSpeicher), (2, Texte.TopologieFrischwasserstation), (3, Texte.TopologieDurchfluss), (4, Texte.TopologieWohnungsstation)
        ];
        /// <summary>
        /// With no match, `FirstOrDefault` returns the default tuple, whose name is null, so the
        /// result is an empty string.
        /// </summary>
        string Topologiename(ZapfprofilTopologie t) => Topologien.FirstOrDefault(e => e.Id == (int)t).Name ?? "";
        /// <summary>
        /// Yes maps to 1 and no maps to 0.
        /// </summary>
        IReadOnlyList<(int Id, string Name)> JaNein =>
        [
            (1, Texte.OptionJa), (0, Texte.OptionNein)
        ];
        IReadOnlyList<(int Id, string Name)> Messwerteinheiten =>
        [
            (1, Texte.MesswertKwh), (2, Texte.MesswertM3)
        ];
        IReadOnlyList<(int Id, string Name)> Bilanzgrenzen =>
        [
            (1, Texte.GrenzeZapfstelle), (2, Texte.GrenzeVerteilung), (3, Texte.GrenzeSpeicher)
        ];
        IReadOnlyList<(int Id, string Name)> Zirkulationsmethoden =>
        [
            (1, Texte.ZirkMethodeLaenge), (2, Texte.ZirkMethodeAnteil), (3, Texte.ZirkMethodeFlaeche)
        ];
        IReadOnlyList<(int Id, string Name)> Lagen =>
        [
            (1, Texte.LageInnen), (2, Texte.LageAussen)
        ];
        /// <summary>
        /// No position gives "–"; an unknown id gives an empty string.
        /// </summary>
        string Lagename(int? lage) => lage is int l ? Lagen.FirstOrDefault(e => e.Id == l).Name ?? "" : "–";
        /// <summary>Die Vorgabe des Kennwerts für die gewählte Leitungslage, ohne Wahl für die Lage der Vorgaben.</summary>
        System.Nullable<double> Kennwertvorgabe
        {
                get
                {
                        // The chosen line position is read as its integer value; with no choice it
                        // is null.
                        var lage = G.ZirkLage is ZapfprofilLeitungslage je ? (int?)je : null;
                        // Without a choice, the default position from the catalogue applies.
                        var gewahlt = lage ?? Daten.Vorgaben.ZirkLage;
                        // Only position 2 selects the second characteristic value; every other
                        // value, including unknown ones, selects the first.
                        return gewahlt == 2 ? Daten.Vorgaben.ZirkKennwertLage2 : Daten.Vorgaben.ZirkKennwertLage1;
                }
        }
        /// <summary>Die Kalenderwahl: der Kalender der Nutzungsart (Wert 0), dann jedes Gebäude des Katalogs; ein gewähltes Gebäude außerhalb des Katalogs steht unter seiner Nummer.</summary>
        IReadOnlyList<(int Id, string Name)> Kalenderwahl(ZapfprofilNutzungsartDaten art, ZapfprofilZonenangabenDaten a)
        {
                // Entry 0 stands for the usage type's calendar. A missing usage type yields an
                // empty calendar name.
                var liste = new List<(int Id, string Name)>
                {
            (0, Format(Texte.KalenderNutzungsart, art?.Kalender ?? ""))
        };
                // Each catalogue building follows, under its catalogue id.
                liste.AddRange(Daten.Gebaeude.Select(g => (g.Id, Format(Texte.KalenderGebaeude, g.Name))));
                // A building id that is stored but missing from the catalogue is still offered, as
                // "#" plus the id in invariant digits, so the current choice stays visible.
                if (a.IdGebaeude is int id && liste.All(e => e.Id != id))
                        liste.Add((id, Format(Texte.KalenderGebaeude, "#" + id.ToString(CultureInfo.InvariantCulture))));
                return liste;
        }
        /// <summary>
        /// An unknown id or an empty name falls back to "#" plus the id.
        /// </summary>
        string Gebaeudename(int id) => Daten.Gebaeude.FirstOrDefault(g => g.Id == id)?.Name is { Length: > 0 } n
                ? n
                : "#" + id.ToString(CultureInfo.InvariantCulture);
        /// <summary>Der Gebäude-Kalender zur Nummer, sonst null.</summary>
        ZapfprofilGebaeudekalenderDaten Gebaeudekalender(int id) => Daten.Gebaeudekalender.FirstOrDefault(g => g.Id == id);
        /// <summary>Die wirksamen eigenen Ferientage einer Zone.</summary>
        static int EigeneFerien(ZapfprofilZonenangabenDaten a) => a.EigeneFerienWirksam;
        /// <summary>Die Quelle der Ferien als lesbarer Satz: eigene, die des Gebäudes oder keine.</summary>
        string Ferienquelletext(ZapfprofilFerienwirkung w)
        {
                // Exactly one holiday period uses the singular text; every other count uses the
                // counted form.
                var summe = w.Anzahl == 1 ? Texte.SummeFerienEins : Format(Texte.SummeFerien, w.Anzahl);
                // Any source other than own or building holidays reads as none.
                return w.Quelle switch
                {
                        ZapfprofilFerienquelle.Eigene => Format(Texte.FerienquelleEigene, summe),
                        ZapfprofilFerienquelle.Gebaeude => Format(Texte.FerienquelleGebaeude, w.Gebaeudename, summe),
                        _ => Texte.FerienquelleKeine
                };
        }
        /// <summary>
        /// `n` is zero-based, so an unnamed first entry is labelled 1.
        /// </summary>
        string Ferienname(ZapfprofilFerienDaten f, int n) =>
                string.IsNullOrWhiteSpace(f.Name) ? Format(Texte.LabelFerien, n + 1) : f.Name;
        /// <summary>Die Kalenderzeile: Quelle des Kalenders und der Ferien, Ferienfaktor und, wo vorhanden, die gezählten Tagtypen.</summary>
        string KalenderZusammenfassung(ZapfprofilNutzungsartDaten art, ZapfprofilZonenangabenDaten a)
        {
                // The day-type count is appended only when the preview supplies one.
                var tagtypen =
                        TagtypZaehlung() is { Length: > 0 } z ? " · " + z : "";
                // The order is: calendar source, then holiday factor, then day types.
                return KalenderQuelle(art, a) + FerienfaktorZusammenfassung(a) + tagtypen;
        }

        /// <summary>Der angegebene Ferienfaktor als Zusatz; leer, wo keiner angegeben ist.</summary>
        string FerienfaktorZusammenfassung(ZapfprofilZonenangabenDaten a) =>
                a?.Ferienfaktor is double f
                        ? " · " + (f == 0 ? Texte.SummeFerienAbwesenheit : Format(Texte.SummeFerienFaktor, Zahl(f, "0.##")))
                        : "";

        /// <summary>Der Ferienfaktor der Nutzungsart als Vorgabe, sonst der Hinweis, dass Ferien wie Sonntage zählen.</summary>
        string FerienfaktorVorgabe(ZapfprofilNutzungsartDaten art) =>
                art?.Ferienfaktor is double f
                        ? Vorgabe(f)
                        : "(" + Texte.PlatzhalterFerienWieSonntag + ")";
        /// <summary>Die Tagtypen der Zone als Zusatz der Kalenderzeile: Werk-, Samstag- und Sonntage je Jahr und, falls welche liegen, Ferientage.</summary>
        string TagtypZaehlung()
        {
                // Needs exactly four counts, in the order weekdays, Saturdays, Sundays, holidays.
                if (AnsichtDerZone() is not { TageJeTagtypJahr: { Length: 4 } t })
                        return "";
                var text = Format(Texte.SummeTagtypen, t[0], t[1], t[2]);
                // Holiday days are appended only when there is more than zero.
                return t[3] > 0
                        ? text + " · " + Format(Texte.SummeFerientage, t[3])
                        : text;
        }

        /// <summary>Die Zapfmengen je Tagtyp und ihr Anteil an der Jahresmenge; Ferientage nur, wo welche liegen. Null ohne Ansicht oder ohne Menge.</summary>
        string TagtypVerteilung()
        {
                // Both the day counts and the per-type amounts must have exactly four entries.
                if (AnsichtDerZone() is not { TageJeTagtypJahr: { Length: 4 } tage, ZapfungJeTagtypKwh: { Length: 4 } zapfung })
                        return null;
                var summe = zapfung.Sum();
                // Written as a negation so a total of zero, below zero or NaN all return null,
                // which also prevents division by zero.
                if (!(summe > 0))
                        return null;
                string[] namen = [Texte.VerteilungWerktage, Texte.VerteilungSamstage, Texte.VerteilungSonntage, Texte.VerteilungFerientage];
                var teile = new List<string>();
                // The holiday share is left out when no holiday days fall in the year. Example:
                // 600, 150, 250 and 0 kWh total 1000, which gives 60 %, 15 % and 25 %.
                for (var i = 0; i < 4; i++)
                        if (i != 3 || tage[3] != 0)
                                teile.Add(Format(Texte.VerteilungTeil, namen[i], Zahl(zapfung[i], "N0"), Zahl(zapfung[i] / summe * 100, "N0")));
                return string.Join(" · ", teile);
        }

        /// <summary>Die Ansicht der gewählten Zone aus der aktuellen Vorschau, sonst null; abgelehnte Ansichten zählen nicht.</summary>
        ZapfprofilAnsichtDaten AnsichtDerZone()
        {
                // Preview data counts only while a zone is chosen and the preview is current.
                if (Gewaehlte is null || !_vorschauAktuell || _vorschau is null)
                        return null;
                // The zone at `_wahl` is read from `Ansichten[_wahl + 1]`. A negative `_wahl`, or
                // one that points past the list, gives null.
                var ansicht = _wahl >= 0 && _wahl + 1 < _vorschau.Ansichten.Count ? _vorschau.Ansichten[_wahl + 1] : null;
                // Rejected views are treated as missing.
                return ansicht is null || ansicht.Abgelehnt ? null : ansicht;
        }

        /// <summary>Die Quelle des Kalenders als Satz: Nutzungsart mit eigenen Ferien, oder Gebäude mit seinen Ferien und Feiertagen.</summary>
        string KalenderQuelle(ZapfprofilNutzungsartDaten art, ZapfprofilZonenangabenDaten a)
        {
                var wirkung = Daten.Ferienwirkung(a);
                // Own holidays count only when they are the effective source.
                var eigene = wirkung.Quelle == ZapfprofilFerienquelle.Eigene ? wirkung.Anzahl : 0;
                var eigeneText = eigene switch
                {
                        0 => "",
                        1 => Texte.SummeEigeneEins,
                        _ => Format(Texte.SummeEigene, eigene)
                };
                // Without a building, the line names the usage type and either the own holidays or
                // the text for none.
                if (a.IdGebaeude is not int id)
                        return Texte.SummeNutzungsart + " · " + (eigene == 0 ? Texte.SummeKeineEigenen : eigeneText);
                // The building calendar may be missing; then holidays count as nationwide.
                var kalender = Gebaeudekalender(id);
                // Building holidays use the singular or counted form; with no source, the
                // no-holidays text is shown.
                var ferien = wirkung.Quelle switch
                {
                        ZapfprofilFerienquelle.Eigene => eigeneText,
                        ZapfprofilFerienquelle.Gebaeude => wirkung.Anzahl == 1 ? Texte.SummeFerienEins : Format(Texte.SummeFerien, wirkung.Anzahl),
                        _ => Texte.SummeKeineFerien
                };
                // An empty or missing holiday region gives the nationwide text.
                var feiertage = string.IsNullOrEmpty(kalender?.Feiertagsland)
                        ? Texte.SummeBundeseinheitlich
                        : Format(Texte.SummeFeiertage, kalender.Feiertagsland);
                // Result: building name · holiday source · public holidays.
                return Format(Texte.SummeGebaeude, Gebaeudename(id)) + " · " + ferien + " · " + feiertage;
        }

        /// <summary>Die Monatsnamen, auf drei Zeichen gekürzt.</summary>
        IReadOnlyList<string> Monatskurznamen =>
                Daten.Monatsnamen.Select(m => m.Length > 3 ? m.Substring(0, 3) : m).ToList();

        /// <summary>Die Legende der Tagtypen: der lesbare Name jedes Tagtyps.</summary>
        IReadOnlyList<(int Ordinal, string Name)> Tagtyplegende =>
        [
            (0, Texte.TagtypWerktag), (1, Texte.TagtypSamstag), (5, Texte.TagtypSonntag), (4, Texte.TagtypFerien)
        ];
}
