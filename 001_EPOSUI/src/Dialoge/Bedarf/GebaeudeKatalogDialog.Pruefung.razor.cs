using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Import;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class GebaeudeKatalogDialog
    {
        private GebaeudePruefbefund? Arbeitsstandbefund => _arbeit.Pruefen(true, _prueftexte, Texte);

        /// <summary>
        /// Liest nach einer neuen Prüffassung den Prüfstand, die Prüffelder und – solange die Zonen
        /// nicht geändert sind – auch die Zonen neu. Beim ersten Lesen bleibt es beim Prüfstand.
        /// </summary>
        private void PruefFassungNachfuehren()
        {
            // Runs on every render path, so this guard makes the refresh happen once per new check
            // version; a negative read version marks the very first read.
            if (_gelesenePruefFassung == PruefFassung) return;
            // Must be captured before the version is stored, otherwise the first read could never
            // be told apart from a later one.
            bool erstmals = _gelesenePruefFassung < 0;
            _gelesenePruefFassung = PruefFassung;
            PruefstandLesen();
            // On the first read only the check state is loaded; re-reading fields and zones is
            // left to later versions.
            if (erstmals) return;
            PrueffelderNeulesen();
            // Zones edited in the dialog are not overwritten by a fresh read, and without a reader
            // there is nothing to load.
            if (_arbeit.ZonenGeaendert || Zonen?.Neulesen == null) return;
            var neu = Katalogladung.Satz(() => Zonen.Neulesen(), _ursprungsname, out string fehler);
            // A failed read that produced no message text stays silent; only a non-empty error is
            // reported.
            if (neu != null) _arbeit.ZonenLaden(neu.Zonen, true, neu.Luftstroeme);
            else if (fehler.Length > 0) Melden(fehler, WarnStufe.Warnung);
        }

        /// <summary>
        /// Liest das Gebäude frisch und übernimmt Feiertagsland und – falls gelesen – die Konditionierung
        /// in den Stand; nicht, solange Prüffelder geändert sind.
        /// </summary>
        private void PrueffelderNeulesen()
        {
            // Fields changed by the user take precedence over the freshly read building, so
            // nothing is re-read while they are changed.
            if (GebaeudeNeulesen == null || PrueffelderGeaendert) return;
            var gelesen = Katalogladung.Satz(() => GebaeudeNeulesen(), _ursprungsname, out string fehler);
            if (gelesen == null)
            {
                if (fehler.Length > 0) Melden(fehler, WarnStufe.Warnung);
                return;
            }
            _stand.Feiertagsland = gelesen.Feiertagsland;
            // The read holiday country is kept separately from the editable state, so later edits
            // can be compared against what was read.
            _feiertagslandGelesen = gelesen.Feiertagsland;
            // A read without conditioning keeps the current conditioning instead of clearing it.
            if (gelesen.Konditionierung != null) _stand.Konditionierung = gelesen.Konditionierung;
        }

        /// <summary>Öffnet eine Prüfgruppe beim Aufrufer, sofern die Leiste nicht gesperrt ist.</summary>
        private async Task BeiPruefgruppe(Pruefgruppe g)
        {
            // While the bar is locked the reason is shown as a hint and the caller is never asked
            // to open the group.
            if (Leistensperre is { } grund) { Melden(grund, WarnStufe.Hinweis); return; }
            await PruefgruppeOeffnen.InvokeAsync(g);
        }

        /// <summary>Öffnet eine Zone von außen und zeichnet neu.</summary>
        public void ZoneVonAussenOeffnen(int id)
        {
            ZoneOeffnen(id);
            StateHasChanged();
        }

        /// <summary>Springt von außen in den genannten Bereich, ohne Anker.</summary>
        public void BereichVonAussenOeffnen(string bereich) => SpringeZu(new(bereich, ""));

        // --- die Vorlagenverwaltung als Blatt über dem Katalog ----------------
        /// <summary>Tauscht das Bild gegen die Vorlagenverwaltung der geöffneten Tafel.</summary>
        private void VorlagenVerwaltenOeffnen(KonditionierungGroesse g)
        {
            _vorlagenBlatt = g;
            // The opened sheet also becomes the panel in front, so returning from the sheet lands
            // on the same panel.
            _kondVorn = g;
        }

        private void VorlagenVerwaltenZurueck()
        {
            _vorlagenBlatt = null;
            // Templates are reloaded on return because the management sheet may have changed them.
            _kond.VorlagenNeuLaden();
            // Focus cannot move yet because the sheet is still rendered; the flag is picked up
            // after the next render.
            _fokusNachBlatt = true;
        }

        /// <summary>
        /// Gibt den Fokus nach dem Schließen eines Blattes zurück, sobald kein Blatt mehr offen ist –
        /// zuerst an das Nutzungsblatt, sonst an die Wurzel des Dialogs.
        /// </summary>
        private async Task FokusNachBlatt()
        {
            // Focus is only handed back once no sheet of any kind is left open; otherwise the flag
            // stays set for a later render.
            if (!_fokusNachBlatt || _vorlagenBlatt != null || _nutzungsblatt || _mehrzonenGaben != null)
                return;
            // Cleared before awaiting so a render during the await does not move the focus a
            // second time.
            _fokusNachBlatt = false;
            if (await NutzungsblattFokusZurueck()) return;
            await _wurzel.FocusAsync(true);
        }

        /// <summary>
        /// Closing reports whether anything was written, so the caller knows to reload even on
        /// cancel.
        /// </summary>
        private Task Abbrechen() => Geschlossen.InvokeAsync(_geschrieben);

        [Parameter] public int IdProjekt { get; set; }

        [Parameter] public int IdGebaeude { get; set; }

        [Parameter] public Func<IReadOnlyDictionary<string, object>> SimulationGaben { get; set; }

        [Parameter] public Func<string> SimulationBefund { get; set; }

        /// <summary>Der Simulationslauf des Gebäudes.</summary>
        public GebaeudeSimulationslauf Simulationslauf => _simLauf;

        private void NutzungNeuOeffnen()
        {
            _nutzungFassung++;
            // Scrolling to the top is requested only when the section actually changes.
            _rollAnfang = _bereich != "nutzung";
            _bereich = "nutzung";
        }

        /// <summary>Das Gerüst ist sichtbar, solange kein Blatt darüber liegt.</summary>
        private bool GeruestSichtbar => _vorlagenBlatt == null && _mehrzonenGaben == null;

        /// <summary>Der Titel des Dialogs, ergänzt um den Gebäudenamen oder im Import um die Datei.</summary>
        public string Kopftitel
        {
            get
            {
                string titel = IstImportzustand ? Resource.GIMPZ_TITEL : Resource.GEBG_TITELLEISTE;
                string name = !string.IsNullOrWhiteSpace(_stand.Name)
                    ? _stand.Name.Trim()
                    : IstImportzustand && Importband?.Datei is { Length: > 0 } datei ? datei : "";
                // Without a usable name the plain title is shown, with no trailing separator.
                return name.Length != 0 ? titel + " · " + name : titel;
            }
        }

        /// <summary>Die Kopfzeile: Importdateien, Katalog oder Projekt, jeweils mit dem Rechenweg.</summary>
        public string Kopfzeile
        {
            get
            {
                string weg = " · " + Resource.GEBG_KOPF_RECHENWEG.Replace("{0}", IstVdi6007 ? Resource.GEBG_UEB_WEG_VDI6007 : Resource.GEBG_UEB_WEG_TAGESBILANZ);
                if (Importschritt != null)
                {
                    var band = Importband;
                    // An import without a file shows the empty header line instead of an empty
                    // file name.
                    if (band?.Datei is not { Length: > 0 }) return Resource.GIMPZ_KOPFZEILE_LEER;
                    string dateien = band.Projektdatei.Length > 0 ? band.Datei + " + " + band.Projektdatei : band.Datei;
                    return Resource.GIMPZ_KOPFZEILE.Replace("{0}", dateien);
                }
                if (Modus != GebaeudeKatalogModus.Projekt) return Resource.GEBG_KOPF_KATALOG + weg;
                // An explicit project name wins over the global project name; both missing gives
                // an empty name and the plain project header.
                string projekt = Projektname ?? WindowsFormsApplication1.Dienste.Projekt.Name ?? "";
                return (string.IsNullOrWhiteSpace(projekt)
                    ? Resource.GEBG_KOPF_PROJEKT
                    : Resource.GEBG_KOPF_PROJEKTNAME.Replace("{0}", projekt.Trim()) + " · " + Resource.GEBG_KOPF_PROJEKT) + weg;
            }
        }

        /// <summary>Der angezeigte Titel eines Bereichsschlüssels; unbekannte Schlüssel bleiben stehen.</summary>
        public static string BereichTitel(string schluessel) => schluessel switch
        {
            "uebersicht" => Resource.GEBG_UEBERSICHT,
            "geometrie" => Resource.GEBG_GEOMETRIE,
            "huelle" => Resource.GEBG_HUELLE,
            "nutzung" => Resource.GEBG_NUTZUNG,
            "anlage" => Resource.GEBG_ANLAGE,
            "pruefen" => Resource.GEBG_PRUEFEN,
            "simulation" => Resource.GEBG_SIMULATION,
            _ => schluessel,
        };

        /// <summary>Die sichtbaren Bereiche: im gelesenen Import vorab die Datei, die Simulation nur im Projekt.</summary>
        public IReadOnlyList<Gebaeudebereich> SichtbareBereiche
        {
            get
            {
                // One extra slot is reserved for the import file section that may come first.
                var liste = new List<Gebaeudebereich>(BEREICHSFOLGE.Length + 1);
                if (ImportGelesen)
                    liste.Add(new Gebaeudebereich(BEREICH_IMPORT, Resource.GIMPZ_BEREICH_DATEI, -1));
                for (int i = 0; i < BEREICHSFOLGE.Length; i++)
                {
                    string schluessel = BEREICHSFOLGE[i];
                    // The simulation section is shown only in project mode; all others always
                    // appear in sequence order.
                    if (schluessel != "simulation" || Modus == GebaeudeKatalogModus.Projekt)
                        liste.Add(new Gebaeudebereich(schluessel, BereichTitel(schluessel), i));
                }
                return liste;
            }
        }

        /// <summary>Der Startbereich zu einem Startschlüssel; unbekannte Schlüssel fallen auf die Übersicht.</summary>
        private string BereichAus(string start)
        {
            // A known key is taken as is only if that section is also visible, so "simulation"
            // outside a project falls through.
            if (BEREICHSFOLGE.Contains(start, StringComparer.Ordinal) && SichtbareBereiche.Any(b => b.Schluessel == start))
                return start;
            return start switch
            {
                REITER_ZONEN or "geometrie" => Zonenstart(),
                "HUELLE" => "huelle",
                "KONDITIONIERUNG" => "nutzung",
                _ => "uebersicht",
            };
        }

        /// <summary>Der Bereich, in dem ein Prüfbefund zu beheben ist.</summary>
        private string BereichDesBefunds(GebaeudePruefbefund befund)
        {
            switch (befund.Bereich)
            {
                case GebaeudePruefbereich.Heizung:
                case GebaeudePruefbereich.Kuehlung:
                    return "anlage";
                case GebaeudePruefbereich.Nutzung:
                case GebaeudePruefbereich.Konditionierung:
                    return "nutzung";
                default:
                    // Both outcomes lead to the envelope section, so any other check area always
                    // resolves to "huelle".
                    return Enum.GetValues<Huellbauteil>().Any(b => Kennwertname(b) is { Length: > 0 } name && befund.Meldung.Contains(name, StringComparison.Ordinal))
                        ? "huelle"
                        : "huelle";
            }
        }

        private string Zonenstart()
        {
            // Sets the start level as a side effect before returning the section key.
            _huelleStartebene = "zonen";
            return "huelle";
        }

        /// <summary>Springt in einen Bereich und zu dessen Anker.</summary>
        public void SpringeZu(GebaeudeBereichssprung ziel)
        {
            // A jump without a section is ignored and causes no render.
            if (ziel == null || string.IsNullOrEmpty(ziel.Bereich)) return;
            SprungSetzen(ziel);
            StateHasChanged();
        }

        private void SprungSetzen(GebaeudeBereichssprung ziel)
        {
            // "geometrie" has no section of its own; it maps to the envelope, to the zone level
            // when no anchor is given.
            if (ziel.Bereich == "geometrie")
                ziel = new GebaeudeBereichssprung("huelle", string.IsNullOrEmpty(ziel.Anker) ? ANKER_ZONENEBENE : ziel.Anker);
            BereichWaehlen(ziel.Bereich);
            string anker = ziel.Anker ?? "";
            _sprungBereich = ziel.Bereich;
            // The increasing number makes each jump distinct, so repeating a jump to the same
            // anchor still triggers it again.
            _sprung = new GebaeudeSprung(anker, ++_sprungNummer);
            // An empty anchor leaves nothing pending, so only the section is switched.
            _ankerAusstehend = anker.Length > 0 ? anker : null;
        }

        /// <summary>Der letzte Sprung, sofern er dem genannten Bereich gilt.</summary>
        public GebaeudeSprung SprungFuer(string bereich) => bereich == _sprungBereich ? _sprung : null;

        private void BereichWaehlen(string schluessel)
        {
            if (schluessel == "geometrie")
            {
                // Routed through SprungSetzen so the zone-level anchor is set too; the early
                // return skips the plain section switch.
                SprungSetzen(new GebaeudeBereichssprung("huelle", ANKER_ZONENEBENE));
                return;
            }
            _rollAnfang = _bereich != schluessel;
            _bereich = schluessel;
            // Switching sections always closes the "more" menu.
            _mehrOffen = false;
        }

        private void MarkeSetzen(string schluessel, GebaeudebereichMarke marke)
        {
            // Re-rendering happens only when a section's marker actually changes; an unchanged
            // report is ignored.
            if (_gemeldeteMarken.TryGetValue(schluessel, out var bisher) && bisher == marke) return;
            _gemeldeteMarken[schluessel] = marke;
            StateHasChanged();
        }

        private void MeldungenSetzen(string bereich, IReadOnlyList<GebaeudeMeldung> liste)
        {
            // A null list is stored as empty so the combined message list never has to check for
            // null.
            _meldungen[bereich] = liste ?? Array.Empty<GebaeudeMeldung>();
            StateHasChanged();
        }

        /// <summary>Die Meldungen aller Bereiche in der Meldungsfolge.</summary>
        public IReadOnlyList<GebaeudeMeldung> Bereichsmeldungen =>
            _meldungen.OrderBy(p => Array.IndexOf(MELDUNGSFOLGE, p.Key)).SelectMany(p => p.Value).ToList();

        /// <summary>Ein Bereich hat den Arbeitsstand geändert: der Simulationslauf beobachtet ihn neu, das Bild zeichnet sich neu.</summary>
        private void BereichGeaendert()
        {
            _simLauf.Beobachten(_arbeit);
            StateHasChanged();
        }

        /// <summary>Die gebildeten Ansichtsdaten des Gebäudes.</summary>
        public GebaeudeAnsichtDaten AnsichtDaten => _ansicht;

        /// <summary>Die Raumumhängungen im Speicher des Dialogs.</summary>
        public IReadOnlyDictionary<string, int> Raumumhaengungen => _raumzuordnung.Umhaengungen;

        /// <summary>
        /// Bildet die Ansichtsdaten aus den Zonen des Arbeitsstandes und den Raumumhängungen;
        /// <c>null</c>, wenn der Zonenweg keine Bildung anbietet oder sie scheitert.
        /// </summary>
        private void AnsichtBilden()
        {
            var bildung = Zonen?.Ansicht?.Bilden;
            if (bildung == null) { _ansicht = null; return; }
            IEnumerable<Flaechenzuordnung> zuordnungen = _flaechenzuordnung.Values;
            // In the plan path the area assignments of the running import replace the local ones,
            // if the import supplies them.
            if (ImportPlanweg && ImportFlaechenzuordnungen?.Invoke() is { } gelesen) zuordnungen = gelesen;
            // A failed build leaves no view data and shows the exception text as a warning instead
            // of throwing into rendering.
            try { _ansicht = GebaeudeAnsichtArbeitsstand.Anwenden(bildung(_arbeit.Zonen, _raumzuordnung.Umhaengungen), _arbeit.Zonen, zuordnungen); }
            catch (Exception e) { _ansicht = null; Melden(e.Message, WarnStufe.Warnung); }
        }

        /// <summary>Raumsummenbildung für die Geometrie – <c>null</c>, wenn der Zonenweg keine anbietet.</summary>
        private Func<IReadOnlyDictionary<int, WindowsFormsApplication1.ZonenRaumsumme.Raumsumme>> GeometrieRaumsummen
        {
            get
            {
                var summen = Zonen?.Ansicht?.Raumsummen;
                // The delegate reads the reassignments at call time, so later changes are
                // included.
                return summen == null ? null : () => summen(_raumzuordnung.Umhaengungen);
            }
        }

        /// <summary>Bildet die Ansichtsdaten neu und zeichnet neu.</summary>
        public void AnsichtNeuBilden()
        {
            AnsichtBilden();
            StateHasChanged();
        }

        /// <summary>Liest die Ansichtsdaten des Gebäudes aus der Datei.</summary>
        [Parameter] public Func<Task<GebaeudeAnsichtDaten>> AnsichtAusDatei { get; set; }

        /// <summary>Liest die Ansichtsdaten zu einem Aufbauzuordnungsauftrag.</summary>
        [Parameter] public Func<Aufbauzuordnungsauftrag, Task<GebaeudeAnsichtDaten>> AnsichtAufbauZuordnen { get; set; }

        /// <summary>
        /// Legt einen Raum auf eine Zone (0 nimmt ihn heraus): im Planweg als Importschritt, sonst in der
        /// lokalen Raumzuordnung, nach der die Ansicht neu gebildet wird.
        /// </summary>
        private void RaumZuordnen((string, int) zuordnung)
        {
            if (ImportPlanweg)
            {
                // Zone 0 means removing the room, sent to the import as an undo step.
                if (zuordnung.Item2 == 0)
                    ImportSchritt(new("AUFHEBEN", raeume: new[] { zuordnung.Item1 }));
                else if (ImportZonenschluessel?.Invoke(zuordnung.Item2) is { } schluessel)
                    ImportSchritt(new("ZUORDNEN", raeume: new[] { zuordnung.Item1 }, zone: schluessel));
                else
                    ImportStrukturMelden(_arbeit.ZoneMitId(zuordnung.Item2)?.Bezeichner);
                // In the plan path the local room assignment is never touched.
                return;
            }
            // When nothing changed locally the view is neither rebuilt nor redrawn.
            if (!_raumzuordnung.Setzen(zuordnung.Item1, zuordnung.Item2)) return;
            AnsichtBilden();
            StateHasChanged();
        }

        /// <summary>
        /// Schreibt geänderte Raumumhängungen über den Zonenweg. Ein Fehler wird gemeldet und ergibt <c>false</c>;
        /// sonst gilt der Dialog als geschrieben und die Ansicht wird neu gebildet.
        /// </summary>
        private bool RaumzonenSchreiben()
        {
            // Nothing to write, or no writer on the zone path, counts as success.
            if (!_raumzuordnung.Geaendert || Zonen?.Ansicht?.Schreiben is not { } schreiben) return true;
            string meldung;
            try { meldung = schreiben(_raumzuordnung.Umhaengungen); }
            catch (Exception e) { meldung = e.Message; }
            if (!string.IsNullOrEmpty(meldung)) { Melden(meldung, WarnStufe.Warnung); return false; }
            // Local reassignments are dropped only after a successful write, so on failure they
            // stay and can be written again.
            _raumzuordnung.Verwerfen();
            _geschrieben = true;
            AnsichtBilden();
            return true;
        }

        /// <summary>Rollt den Inhalt an den Anfang zurück.</summary>
        private async Task InhaltAnDenAnfang()
        {
            // Reset before the interop call so a failed call does not retry on every render.
            _rollAnfang = false;
            try
            {
                // The script module is imported on every call and the reference is not kept.
                await using var modul = await Js.InvokeAsync<IJSObjectReference>("import", "./_content/EPOS.UI/epos-blatt.js");
                await modul.InvokeVoidAsync("stelleRollstand", _inhaltRef, 0);
            }
            catch (Exception ex) when (ex is JSException or InvalidOperationException or JSDisconnectedException or TaskCanceledException) { }
        }
    }
}
