using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Katalog-Dialog für Gebäude: Kopf, Nutzung und Regelung, Gebäudehülle, Zonen und Sichern.
    /// </summary>
    public partial class GebaeudeKatalogDialog
    {
        /// <summary>
        /// Index values 0 and 1 are the stored calculation-method numbers, in the order of the
        /// selection field.
        /// </summary>
        private IReadOnlyList<(int Index, string Text)> Rechenwegeintraege => new (int, string)[] {
            (0, Texte.RechenwegVdi6007),
            (1, Texte.RechenwegTagesbilanz)
        };

        private IReadOnlyList<(int Index, string Text)> Randeintraege => new (int, string)[] {
            (0, Texte.RandErdreich),
            (1, Texte.RandKeller),
            (2, Texte.RandAussenluft)
        };

        private int Randindex => _arbeit.Randindex;

        private int? Verwendungsindex => _arbeit.Verwendungsindex(Verwendungswerte);

        /// <summary>Liste für das Auswahlfeld, je Eintrag mit seinem Index.</summary>
        private static IReadOnlyList<(int Index, string Text)> Liste(IReadOnlyList<string> quelle)
        {
            var ergebnis = new List<(int, string)>();
            for (int i = 0; i < quelle.Count; i++)
            {
                ergebnis.Add((i, quelle[i]));
            }
            return ergebnis;
        }

        // === Aktionen der Felder ===

        private void TypWaehlen(int? index)
        {
            _stand.Typ = GebaeudeArbeitsstand.Waehlen(_typen, index, _stand.Typ);
        }

        private void ArtWaehlen(int? index)
        {
            _stand.Gebaeudeart = GebaeudeArbeitsstand.Waehlen(_arten, index, _stand.Gebaeudeart);
        }

        private void BauartWaehlen(int? index)
        {
            _arbeit.BauartWaehlen(index);
        }

        private void NutzflaecheSetzen(double? wert)
        {
            _arbeit.NutzflaecheSetzen(wert);
        }

        private void VerwendungWaehlen(int? index)
        {
            var alt = _stand.Verwendung ?? "";
            _arbeit.VerwendungWaehlen(Verwendungswerte, index);
            var neu = _stand.Verwendung ?? "";
            // Der Sollwert folgt der Nutzung nur, wenn er noch auf dem Katalogwert der alten
            // Nutzung steht und die neue Nutzung einen anderen Katalogwert hat.
            if (IstGesperrt || string.Equals(alt, neu, StringComparison.Ordinal) || _stand.SollTag is not { } sollAlt)
                return;
            // Example: with catalog values 20 for the old use and 21 for the new, a set point
            // still at 20 leads to the question whether to switch to 21. A hand-entered value, or
            // the same catalog value for both uses, leaves the set point alone.
            double katalogAlt = GebaeudeRegelungSchema.HeizsollwertNeu(alt);
            double katalogNeu = GebaeudeRegelungSchema.HeizsollwertNeu(neu);
            // The 1e-9 tolerance treats values that differ only by floating-point rounding as
            // equal.
            if (Math.Abs(sollAlt - katalogAlt) > 1e-9 || Math.Abs(katalogNeu - katalogAlt) <= 1e-9)
                return;
            var kultur = System.Globalization.CultureInfo.CurrentCulture;
            // Außerhalb der Liste steht der gespeicherte Wert als Name.
            var name = index is { } stelle && stelle >= 0 && stelle < Verwendungen.Count ? Verwendungen[stelle] : neu;
            Fragen(
                Resource.GEBG_SOLLWERT_FRAGE_TITEL,
                string.Format(kultur, Resource.GEBG_SOLLWERT_FRAGE,
                    katalogAlt.ToString("0.#", kultur), katalogNeu.ToString("0.#", kultur), name),
                () => _kond.WertSetzen(KonditionierungGroesse.Heizen,
                    KonditionierungZeile.Tag, katalogNeu));
        }
        private void RechenwegWaehlen(int? i) => _arbeit.RechenwegWaehlen(i);
        private void RandbedingungWaehlen(int? index) => _arbeit.RandbedingungWaehlen(index);

        /// <summary>Name des benannten Ferienzeitraums, das Auswahlfeld schlägt ihn nach.</summary>
        private string Ferienname(int n) =>
            Ferienzeitraeume != null && Ferienzeitraeume.Count > n ? Ferienzeitraeume[n] : "";

        private void BeiBrauchwasser()
        {
            if (BrauchwasserGaben == null)
                return;
            _brauchwasserGaben = BrauchwasserGaben();
        }

        private void BrauchwasserGeschlossen(bool ok)
        {
            _brauchwasserGaben = null;
            BrauchwasserFertig?.Invoke(ok);
        }

        /// <summary>Der Anteilsdialog ist offen, solange seine Gaben stehen.</summary>
        public bool AnteileOffen => _anteileGaben != null;

        [Parameter]
        public Func<IReadOnlyDictionary<string, object?>>? SonneneintragsanteileGaben { get; set; }

        /// <summary>Liest den Stand, der am Bildschirm liegt.</summary>
        [Parameter]
        public Func<Sonneneintragsanteile4108>? SonneneintragsanteileLesen { get; set; }

        private void AnteileOeffnen()
        {
            if (SonneneintragsanteileGaben == null)
                return;
            _anteileGaben = SonneneintragsanteileGaben();
        }

        /// <summary>
        /// Ergebnis des Anteilsdialogs: Geschrieben → der Stand wandert zurück in den
        /// Arbeitsstand. Sonst ist nichts geschehen.
        /// </summary>
        private void AnteileGeschlossen(bool geschrieben)
        {
            _anteileGaben = null;
            if (geschrieben && SonneneintragsanteileLesen != null)
                _arbeit.Sonneneintragsanteile = SonneneintragsanteileLesen();
        }

        private double? SummeOstWest => _arbeit.SummeOstWest;

        /// <summary>Summe der Fensterflächen, für die Zeile Fensterflächen.</summary>
        private double Fenstergesamt => _arbeit.Fenstergesamt;

        private IReadOnlyList<WindowsFormsApplication1.Huellzeile> Huellzeilen => _arbeit.Huellzeilen;

        private double HT => _arbeit.HT;
        private double HVe => _arbeit.HVe;

        private string Luftwechselzeile => _arbeit.Luftwechselzeile(Texte);

        private string OstWestPlatzhalter => _arbeit.OstWestPlatzhalter(Texte);

        private void KennwertSetzen(Huellbauteil bauteil, double? wert) => _arbeit.KennwertSetzen(bauteil, wert);
        private void GroesseSetzen(Huellbauteil bauteil, double? wert) => _arbeit.GroesseSetzen(bauteil, wert);

        private string Zeilentext(Huellbauteil bauteil) => Texte.Zeile(bauteil);

        /// <summary>Name des Kennwerts eines Bauteils, wie die Prüfung ihn nennt.</summary>
        private string Kennwertname(Huellbauteil bauteil) => _prueftexte.Kennwertname(bauteil, Texte);

        /// <summary>Wie oben, für die Fläche.</summary>
        private string Groessenname(Huellbauteil bauteil) => _prueftexte.Groessenname(bauteil, Texte);

        private static string Zahl(double? wert, int stellen) => GebaeudeArbeitsstand.Zahl(wert, stellen);

        /// <summary>
        /// Stellt ein Feld neben seine Eingabezeile: das Zeichen nach Herkunft und der
        /// Wortlaut, der es begründet.
        /// </summary>
        private RenderFragment Marke(Feldauskunft a) => b =>
        {
            var wortlaut = Herkunftstext(a);
            b.OpenElement(0, "p");
            b.AddAttribute(1, "class", "epos-herleitung epos-gebk-herkunft");
            b.AddAttribute(2, "data-feld", a.Feld);
            b.AddAttribute(3, "data-herkunft", a.Herkunft);
            b.OpenElement(4, "span");
            b.AddAttribute(5, "class", "epos-gebk-marke epos-gebk-marke--" + a.Herkunft.ToString().ToLowerInvariant());
            b.AddContent(6, Markentext(a.Herkunft));
            b.CloseElement();
            if (wortlaut.Length > 0)
            {
                b.OpenElement(7, "span");
                b.AddAttribute(8, "class", "epos-herleitung-text");
                b.AddContent(9, wortlaut);
                b.CloseElement();
            }
            b.CloseElement();
        };

        private string Markentext(Feldherkunft herkunft) => herkunft switch
        {
            Feldherkunft.Datei => Texte.MarkeDatei,
            Feldherkunft.Vorgabe => Texte.MarkeVorgabe,
            Feldherkunft.Geerbt => Texte.MarkeGeerbt,
            Feldherkunft.Wirkungslos => Texte.MarkeWirkungslos,
            _ => Texte.MarkeHand,
        };

        /// <summary>Wortlaut einer Markierung.</summary>
        private string Herkunftstext(Feldauskunft a)
        {
            var kultur = System.Globalization.CultureInfo.CurrentCulture;
            // Fallback markers name how many construction types or windows fed the value. A count
            // of 0 uses a separate text.
            if (a.Anzeige == Feldanzeige.Rueckfall)
                return a.Feld != Gebaeudefeld.Fensterdurchlassgrad
                    ? a.Anzahl > 0
                        ? string.Format(kultur, Texte.RueckfallBauweise, a.Anzahl)
                        : Texte.RueckfallBauweiseKeine
                    : a.Anzahl > 0
                        ? string.Format(kultur, Texte.RueckfallFenster, a.Anzahl)
                        : Texte.RueckfallFensterKeines;
            // The zone-default text is only shown when there are zones and the count is positive;
            // otherwise the marker has no text.
            if (a.Zonenzahl > 0 && a.Anzahl > 0 && a.Feld == Gebaeudefeld.Raumhoehe)
                return string.Format(kultur, Texte.ZonenVorgabeHoehe, a.Anzahl, a.Zonenzahl);
            if (a.Zonenzahl > 0 && a.Anzahl > 0 && a.Feld == Gebaeudefeld.Luftwechselrate)
                return string.Format(kultur, Texte.ZonenVorgabeLuftwechsel, a.Anzahl, a.Zonenzahl);
            return "";
        }

        private static string Leitwert(double wert) => Zahl(wert, 1) + " W/K";
        private string Vorgabe(double wert) => GebaeudeArbeitsstand.Vorgabe(wert, Texte);
        private static string Feld(string beschriftung) => GebaeudeArbeitsstand.Feld(beschriftung);


        // === Aktionen ===

        private void FehlerMelden((string Meldung, bool Listenfehler) e)
        {
            _arbeit.FehlerMelden(e);
        }

        /// <summary>
        /// Prüft den Stand; ein Befund wird gemeldet und springt auf den Bereich, in dem er liegt.
        /// </summary>
        private bool Pruefen(bool mitName)
        {
            var befund = _arbeit.Pruefen(mitName, _prueftexte, Texte);
            // A finding always makes this return false, after reporting it and switching to its
            // area.
            if (befund is null || Verletzt(befund.Meldung, BereichDesBefunds(befund)))
                return true;
            // Ein Befund mit Anker (die Kenngrößen der Gebäudekarte, etwa die Nutzfläche) springt zu
            // seinem Feld: es steht nur auf der Zonenebene der Hülle, nicht auf der Bauteilebene.
            if (!string.IsNullOrEmpty(befund.Anker))
                SprungSetzen(new GebaeudeBereichssprung(_bereich, befund.Anker));
            return false;
        }

        private bool Verletzt(string meldung, string bereich)
        {
            Melden(meldung, WarnStufe.Warnung);
            // The usage area is reopened only when switching into it from another area, so a visit
            // already in progress is not reset.
            if (bereich == "nutzung" && _bereich != "nutzung")
                NutzungNeuOeffnen();
            _bereich = bereich;
            return false;
        }

        private void Ableiten() => _arbeit.Ableiten();

        /// <summary>
        /// Neu: Anlegen, Name muss frei sein. Ändern: aktualisieren unter dem bestehenden
        /// Namen.
        /// </summary>
        private bool Schreiben(bool istNeu, string bezeichner)
        {
            if (!Pruefen(istNeu))
                return false;
            // Without a save delegate, the caller does the writing, and the check alone decides
            // the result.
            if (Speichern == null)
                return true;                 // Falll B: der Aufrufer hat übernommen
            Ableiten();
            var ergebnis = SpeichernGefangen(istNeu, bezeichner);
            if (!ergebnis.Erfolg)
            {
                Melden(ergebnis.Meldung, WarnStufe.Warnung);
                return false;
            }
            _geschrieben = true;
            // After a successful write, the written name becomes the origin, so a later save
            // updates that entry.
            _ursprungsname = bezeichner;
            KatalogsatzGeschrieben?.Invoke(bezeichner);
            if (istNeu)
                _entsperrt = true; // angelegt → die Bearbeitung zeigt, was angelegt wurde
            _arbeit.Geschrieben();
            _meldung = "";
            return true;
        }

        private async Task BeiErgebnis(bool ok)
        {
            if (!ok)
            {
                await Abbrechen();
                return;
            }
            if (IstGesperrt)
            {
                Melden(SperrGrund, WarnStufe.Warnung);
                return;
            }
            // The hot-water and system steps run before saving only outside an import step.
            // Because && binds tighter than ||, the system step is skipped as soon as the
            // hot-water step returns false.
            if (Importschritt == null
                && !await BrauchwasserVorSchreibenAsync()
                || Importschritt == null
                && !await AnlageVorSchreibenAsync())
                return;
            // A project building never goes through Schreiben or the catalog-zone path. It returns
            // after the system copy and the system steps, and closes the dialog only if both
            // succeed.
            if (Modus == GebaeudeKatalogModus.Projekt)
            {
                if (!await AnlageKopieVorOkAsync())
                    return;
                if (!AnlageSchritteSchreiben())
                    return;
                await Geschlossen.InvokeAsync(true);
                return;
            }
            if (Importschritt != null)
            {
                if (!ImportGelesen)
                    return;
                // With an import step, the imported data is taken over only once, before the entry
                // is first created. A non-null result means taking it over failed or needs
                // attention; an empty text stops without a message and goes back to the import
                // area.
                if (!_neuAngelegt && ImportUebernehmen != null
                    && await ImportUebernehmen() is { } fehl)
                {
                    if (fehl.Length > 0)
                        Melden(fehl, WarnStufe.Hinweis);
                    BereichWaehlen(BEREICH_IMPORT);
                    return;
                }
            }
            // After the first successful pass in Neu mode, _neuAngelegt is set. A later OK then
            // updates under _ursprungsname instead of trying to create the same name again, which
            // would fail because the name is taken.
            var neu = Modus == GebaeudeKatalogModus.Neu && !_neuAngelegt;
            if (!ZonenVorpruefen())
                return;
            if (!Schreiben(neu, neu ? _stand.Name : _ursprungsname))
                return;
            if (neu)
                _neuAngelegt = true;
            // Bauteile vor den Zonen.
            if (!BauteilentwuerfeSchreiben())
                return;
            if (!ZonenSchreiben())
                return;
            await Geschlossen.InvokeAsync(true);
        }

        /// <summary>
        /// Prüft die geänderten Zonen, bevor die Hülle gesichert wird; geschrieben wird hier nichts.
        /// </summary>
        private bool ZonenVorpruefen()
        {
            // Zones are only checked when they changed and the caller passed a check function;
            // otherwise nothing blocks the hull from being saved.
            if (_arbeit.ZonenGeaendert && Zonen?.Pruefen is { } pruefen)
            {
                var meldung = pruefen(_arbeit.Zonenstand(false));
                if (meldung is { Length: > 0 })
                {
                    Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture, ZonenTexte.MeldungZonen, meldung), WarnStufe.Warnung);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Die Räume, nach dem Datensatz gesichert, in den sie gehören. Solange nichts daran
        /// geändert ist, bleibt die Datei unberührt.
        /// </summary>
        private bool ZonenSchreiben(bool alleLuft = false)
        {
            // Zones with Id 0 or below have never been saved. On the plan import path they must be written
            // even when nothing counts as changed, or the created components would have no zones.
            var bauteileErstellt = ImportPlanweg && _arbeit.Zonen.Any(z => z.Id <= 0);
            if (!_arbeit.ZonenGeaendert && !bauteileErstellt)
                return true;
            if (Zonen?.Speichern == null)
                return true;
            var ergebnis = Katalogladung.Schreiben(
                () =>
                {
                    // The catalog is written when air flows are forced (after save-as), when a zone
                    // was removed (only the complete state takes it out) or when any floor-plan edit
                    // touches an existing zone. Otherwise the zones are saved under the project
                    // system's name. An empty name is passed as null.
                    var katalogSchreiben = alleLuft || _arbeit.ZonenEntfernt || _arbeit.GrundrissBearbeitungen().Any(z => !z.Neu);
                    return Zonen.Speichern(
                        _arbeit.Zonenstand(katalogSchreiben),
                        katalogSchreiben
                            ? string.IsNullOrEmpty(_stand.Name) ? null : _stand.Name
                            : string.IsNullOrEmpty(Projektname) ? null : Projektname,
                        ImportPlanweg && _arbeit.Zonen.Any(z => z.Id <= 0),
                        katalogSchreiben,
                        alleLuft,
                        _ursprungsname);
                },
                _ursprungsname,
                ZonenSchreibergebnis.Fehler);
            if (!ergebnis.Ok)
            {
                Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture, ZonenTexte.MeldungZonen, ergebnis.Meldung), WarnStufe.Warnung);
                return false;
            }
            // Mit dem Ergebnis kommen die Ids der angelegten Zonen zurück; das nächste Sichern
            // überschreibt sie.
            _arbeit.IdsUebernehmen(ergebnis);
            _raumzuordnung.IdsUebernehmen(ergebnis.Zonen);
            // Once zones have ids, the pending area assignment is out of date. It is cleared, the
            // view is told to forget it, and the view is rebuilt.
            if (_flaechenzuordnung.Count > 0)
            {
                _flaechenzuordnung.Clear();
                Zonen?.Ansicht?.Vergessen?.Invoke();
                AnsichtBilden();
            }
            _arbeit.ZonenGeschrieben();
            _geschrieben = true;                   // Schließen fragt ab jetzt
            return true;
        }

        /// <summary>
        /// Nach Speichern unter: Ungeänderte Zonen werden neu gelesen, sonst als neu unter dem
        /// neuen Namen gesichert.
        /// </summary>
        private bool KatalogzonenNachSpeichernUnter()
        {
            // Unchanged zones are reread from the stored record. Changed zones, or zones with no
            // reread function, are all marked as new and written with every air flow under the new
            // name.
            if (!_arbeit.ZonenGeaendert)
            {
                if (Zonen?.Neulesen != null)
                {
                    var meldung = string.Empty;
                    // A null record means reading failed, and the message has already been filled
                    // by Katalogladung.Satz.
                    var satz = Katalogladung.Satz(() => Zonen.Neulesen(), _ursprungsname, out meldung);
                    if (satz == null)
                    {
                        Melden(meldung, WarnStufe.Warnung);
                        return false;
                    }
                    _arbeit.ZonenLaden(satz.Zonen, true, satz.Luftstroeme, true);
                    return true;
                }
            }
            _arbeit.ZonenAlsNeu();
            return ZonenSchreiben(alleLuft: true);
        }

        private bool SchreibenProjekt()
        {
            if (!Pruefen(false))
                return false;
            if (Speichern == null)
                return true;                 // Falll B: der Aufrufer hat übernommen
            if (!ZonenVorpruefen())
                return false;
            Ableiten();
            // The fingerprint avoids rewriting project data that has not changed since the last
            // write. Zones, constructions and confirmations are still handled below on every call.
            var abdruck = _arbeit.Abdruck();
            if (abdruck != _abdruckGeschrieben)
            {
                var ergebnis = SpeichernGefangen(false, _ursprungsname);
                if (!ergebnis.Erfolg)
                {
                    Melden(ergebnis.Meldung, WarnStufe.Warnung);
                    return false;
                }
                _abdruckGeschrieben = abdruck;
                _geschrieben = true;
                _arbeit.Geschrieben();
            }
            // Stammaufbauten der Bauteile werden als Projektaufbauten übernommen.
            if (Zonen?.AufbauUebernehmen is { } uebernehmen)
            {
                // The list is materialised first because the loop below clears IdAufbauStamm on
                // matching components. A second component with the same master construction is
                // then skipped by the null check, so each master is taken over only once.
                var beantragt = _arbeit.Zonen
                    .SelectMany(static z => z.Bauteile)
                    .Where(static x => x.IdAufbauStamm != null)
                    .ToList();
                foreach (var bauteil in beantragt)
                {
                    if (bauteil.IdAufbauStamm is not { } stamm)
                        continue;
                    var auflage = Katalogladung.Schreiben(
                        () => uebernehmen(stamm),
                        bauteil.AufbauText,
                        ausnahme => new AufbauUebernahmeErgebnis(false, ausnahme, null));
                    // A failed takeover, or one with no chosen construction, stops the whole save.
                    // Constructions already taken over stay in _projektaufbauten.
                    if (!auflage.Ok || auflage.Wahl == null)
                    {
                        Melden(
                            string.Format(
                                System.Globalization.CultureInfo.CurrentCulture,
                                ZonenTexte.MeldungAufbau,
                                bauteil.AufbauText,
                                auflage.Meldung),
                            WarnStufe.Warnung);
                        return false;
                    }
                    _projektaufbauten.Add(auflage.Wahl);
                    // Every component that uses the same master gets the new project construction:
                    // its id, text and U-value.
                    foreach (var x in _arbeit.Zonen
                                 .SelectMany(static z => z.Bauteile)
                                 .Where(x => x.IdAufbauStamm == stamm))
                    {
                        x.IdAufbauStamm = null;
                        x.IdAufbau = auflage.Wahl.Id;
                        x.AufbauText = auflage.Wahl.Text;
                        x.UAufbau = auflage.Wahl.UWert;
                    }
                }
            }
            // Bauteile vor den Zonen.
            if (!BauteilentwuerfeSchreiben())
                return false;
            // Pending multi-zone data replaces the normal zone save. After it is written, the room
            // assignment is discarded.
            if (MehrzonenAusstehend != null)
            {
                if (!MehrzonenSchreiben())
                    return false;
                _raumzuordnung.Verwerfen();
            }
            else if (!ZonenSchreiben())
                return false;
            if (!RaumzonenSchreiben())
                return false;
            if (!BestaetigungenSchreiben())
                return false;
            _meldung = "";
            return true;
        }

        /// <summary>Der Weg zum Sichern der Bestätigungen, vom Aufrufer gegeben.</summary>
        [Parameter]
        public EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeBestaetigungsweg? Bestaetigungen { get; set; }

        /// <summary>Bestätigen ist an der Hülle des Projekts möglich.</summary>
        private bool BestaetigungErlaubt => Modus == GebaeudeKatalogModus.Projekt && IdGebaeude > 0 && Bestaetigungen != null;

        /// <summary>Die Prüfzettel-Meldungen des Kerns plus die aus den Betriebsbedingungen der Zonen und die Luftstrom-Gegenprobe, für den Prüfzettel.</summary>
        public EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeMeldungsliste PruefMeldungen
            => EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeMeldungen.Sammeln(
                _arbeit.AlleVerletzten(true, _prueftexte, Texte), _pruefstand, Zonenhinweise,
                EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichDaten.HuellMeldungen(
                    _arbeit, EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichDaten.Tabelle(_arbeit)),
                Bereichsmeldungen.Concat(LueckenMeldungen), _arbeit.Bestaetigungen, BestaetigungErlaubt);

        /// <summary>Die Hausbestätigungen (Kennung → Text).</summary>
        public IReadOnlyDictionary<string, string> BestaetigteMeldungen => _arbeit.Bestaetigungen;

        /// <summary>Eine Bestätigung hinzufügen; sagt Ja, wenn sie neu ist.</summary>
        public bool MeldungBestaetigen(EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeMeldung meldung)
        {
            if (!BestaetigungErlaubt || !_arbeit.Bestaetigen(meldung))
                return false;
            StateHasChanged();
            return true;
        }

        /// <summary>Mehrere Bestätigungen auf einmal hinzufügen; sagt, wie viele neu waren.</summary>
        public int MeldungenBestaetigen(IReadOnlyList<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeMeldung> meldungen)
        {
            if (!BestaetigungErlaubt || meldungen == null)
                return 0;
            // Count runs Bestaetigen on every entry, so all confirmations are added, not only up
            // to the first one already present.
            int gesamt = meldungen.Count(m => _arbeit.Bestaetigen(m));
            if (gesamt > 0)
                StateHasChanged();
            return gesamt;
        }

        /// <summary>Mehrere Bestätigungen auf einmal aufheben; sagt, wie viele es gab.</summary>
        public int BestaetigungenAufheben(IReadOnlyList<string> kennungen)
        {
            if (kennungen == null)
                return 0;
            var zahl = kennungen.Count(k => _arbeit.BestaetigungAufheben(k));
            if (zahl > 0)
                StateHasChanged();
            return zahl;
        }

        /// <summary>Eine Bestätigung aufheben; sagt, ob es eine gab.</summary>
        public bool BestaetigungAufheben(string kennung)
        {
            if (!_arbeit.BestaetigungAufheben(kennung))
                return false;
            StateHasChanged();
            return true;
        }

        /// <summary>Die geänderten Bestätigungen sichern — nur im Projekt, und erst wenn etwas geändert ist.</summary>
        private bool BestaetigungenSchreiben()
        {
            // Confirmations are only written in project mode, with a building id above zero, and
            // only after a change. Otherwise this counts as success.
            if (!BestaetigungErlaubt || !_arbeit.BestaetigungenGeaendert)
                return true;
            string meldung;
            // An exception from the caller's save is turned into a message, so it is handled like
            // a returned error text. An empty or null text means success.
            try { meldung = Bestaetigungen!.Speichern!(IdGebaeude, _arbeit.Bestaetigungen); }
            catch (Exception ausnahme) { meldung = ausnahme.Message; }
            if (!string.IsNullOrEmpty(meldung))
            {
                Melden(meldung, WarnStufe.Warnung);
                return false;
            }
            _arbeit.BestaetigungenGeschrieben();
            _geschrieben = true;
            return true;
        }

        /// <summary>
        /// Im Projekt fragt der Dialog vor dem Speichern unter nach, wenn es einen Fragetext
        /// gibt oder Zonen bestehen; sonst wird gleich geschrieben.
        /// </summary>
        private void BeiSpeichernUnter()
        {
            // Outside a project there is no question text, and _kond is only read in project mode.
            _speichernUnterText = Modus == GebaeudeKatalogModus.Projekt ? _kond!.SpeichernUnterFrage() : null;
            if (_speichernUnterText != null
                || (Modus == GebaeudeKatalogModus.Projekt && _arbeit.Zonen.Count > 0))
            {
                _speichernUnterFrage = true;
                return;
            }
            SpeichernUnterSchreiben();
        }

        private void SpeichernUnterBeantwortet(bool? antwort)
        {
            _speichernUnterFrage = false;
            _speichernUnterText = null;
            if (antwort == true)
                SpeichernUnterSchreiben();
        }

        private void SpeichernUnterSchreiben()
        {
            if (!Pruefen(true))
                return;
            if (Speichern == null)
                return;
            Ableiten();
            var ergebnis = SpeichernGefangen(true, _ursprungsname);
            if (!ergebnis.Erfolg)
            {
                Melden(ergebnis.Meldung, WarnStufe.Warnung);
                return;
            }
            _geschrieben = true;
            var name = _stand.Name ?? "";
            // In a project, the entry is saved under the new name, but the dialog keeps its origin
            // and its zones.
            if (Modus != GebaeudeKatalogModus.Projekt)
            {
                // Unter dem neuen Namen angelegt: Er ist der neue Ursprung, und die Bearbeitung
                // zeigt, was angelegt wurde.
                _ursprungsname = name;
                _entsperrt = true;
                _arbeit.Geschrieben();
                // Catalog zones follow the new name. If that fails, the success message is not
                // shown, though the entry itself is already written.
                if ((Zonen?.Katalog ?? false) && !KatalogzonenNachSpeichernUnter())
                    return;
            }
            KatalogsatzGeschrieben?.Invoke(name);
            Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.MeldungSpeichernUnterAngelegt, name), WarnStufe.Erfolg);
        }

        // === Vorgaben ===

        public bool VorgabenOffen => _vorgabenOffen;

        /// <summary>Der Grund, der den Vorgabenknopf sperrt; <c>null</c>, wenn nichts sperrt.</summary>
        public string? VorgabenGrund => EinzonenvorgabenVorschau.Grund(_arbeit.Einzonensperre);

        /// <summary>Der Grund, der den Profilknopf sperrt: Kein Profil zur Gebäudeart meldet sich mit Namen.</summary>
        private string VorgabenProfilGrund =>
            _kond.Weg.ProfilDerGebaeudeart != null && _kond.MitProfilen
                ? string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.GEBV_GRUND_PROFIL_KEINS, _stand.Gebaeudeart)
                : Resource.GEBV_GRUND_PROFIL_WEG;

        private void VorgabenOeffnen()
        {
            string? grund = VorgabenGrund;
            if (grund != null)
            {
                Melden(grund, WarnStufe.Hinweis);
                return;
            }
            // Das Profil ist vorbelegt mit dem zur Gebäudeart, sofern es eines gibt.
            _vorgabenProfil = null;
            if (_kond.MitProfilen && _kond.Weg.ProfilDerGebaeudeart is { } aufProfil
                && aufProfil(_stand.Gebaeudeart) is { } zuGebaeudeart)
                _vorgabenProfil = _kond.Profile().FirstOrDefault(p => p.Id == zuGebaeudeart);
            _vorgabenOffen = true;
        }

        private void VorgabenUebernehmen()
        {
            // The count of changes and the preset's identifier are read before taking it over,
            // because the preview no longer shows them afterwards.
            var posten = _arbeit.Einzonenvorschau().Count(p => p.Aendert);
            var vorgabe = _arbeit.Einzonenvorgabe?.Kennung ?? "";
            if (!_arbeit.EinzonenvorgabenUebernehmen())
                return;
            _vorgabenOffen = false;
            Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        Resource.GEBV_MELDUNG_UEBERNOMMEN, vorgabe, posten),
                WarnStufe.Erfolg);
        }

        private void VorgabenZuruecknehmen()
        {
            if (_arbeit.EinzonenvorgabenZuruecknehmen())
                Melden(Resource.GEBV_MELDUNG_ZURUECK, WarnStufe.Hinweis);
        }

        private void VorgabenProfilUebernehmen()
        {
            if (_vorgabenProfil is not { } p)
                return;
            // If the profile cannot be chosen, the dialog stays open.
            if (!_kond.ProfilWaehlen(p.Id))
                return;
            _vorgabenOffen = false;
            if (_kond.ProfilUebernehmenFragen(RaumnutzungTexte))
                NutzungNeuOeffnen();
        }

        // === Meldung & Verletzung ===

        private void Melden(string text, WarnStufe stufe = WarnStufe.Hinweis)
        {
            _meldung = text ?? "";
            _meldungStufe = stufe;
            // Only non-empty hints go into the history. Re-adding a text moves it to the end, and
            // only the 5 most recent are kept.
            if (stufe != WarnStufe.Hinweis || string.IsNullOrWhiteSpace(text))
                return;
            _herkunftHinweise.Remove(text);
            _herkunftHinweise.Add(text);
            if (_herkunftHinweise.Count > 5)
                _herkunftHinweise.RemoveAt(0);
        }
    }
}
