/*
 * Drives the building dialog's selection, editing, summary, write-back and import paths by keeping
 * shared state in fields: the current project row `_gewaehlt`, the catalog row `_katalogzeile`
 * plus the checkbox selection `_katalogWahl`, and per-action state such as `_satzmerker`,
 * `_rueckweg*` and `_importweg`. Expanding a project record takes a snapshot in `_satzmerker`;
 * accepting drops it, and discarding writes it back into the row. Write-back to the catalog runs
 * in order: `BeiRueckweg` builds the single preview row and delegates, `RueckwegSchreiben`
 * performs the write, and `RueckwegFertig` clears everything, reloads the catalog and selects the
 * written record. Calls that touch stored data go through `Katalogladung.Schreiben`, whose string
 * result is treated as an error message when non-empty.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class GebaeudeDialog
    {
        /// <summary>
        /// Checked catalog entries take precedence over the single highlighted row. Each checked
        /// key is looked up in `_katalog`, and keys with no matching row give null, which `OfType`
        /// drops. So checked keys "a" and "b", where only "a" still exists, yield one target. With
        /// nothing checked and nothing highlighted, the result is an empty list, never null.
        /// </summary>
        private List<Katalogfilterzeile> KatalogZiele()
        {
            if (_katalogWahl.Anzahl > 0)
				return _katalogWahl.Gewaehlte.Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
					.OfType<Katalogfilterzeile>().ToList();
			if (_katalogzeile != null)
                return new List<Katalogfilterzeile> { _katalogzeile };
            return new List<Katalogfilterzeile>();
        }

        private void ProjektZeileKlick(GebaeudeProjektZeile zeile)
        {
            // Selection runs only when the row is not already selected, so clicking the current
            // row leaves its state as it is.
            if (!IstGewaehlt(zeile))
                ProjektzeileWaehlen(zeile);
        }

        /// <summary>
        /// Key handling is delegated to the two-column component; until its reference has been
        /// captured, keys are ignored by returning a completed task.
        /// </summary>
        private Task BeiProjektTaste(KeyboardEventArgs e) =>
            _zweispalten is not null ? _zweispalten.ProjektTasteAsync(e.Key) : Task.CompletedTask;

        private void BeiProjektTastenwahl(string schluessel)
        {
            // The key reported by the two-column component is mapped back to a project row through
            // `Projektschluessel`; an unknown key matches nothing and is ignored.
            GebaeudeProjektZeile? zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
            if (zeile is not null)
                ProjektZeileKlick(zeile);
        }

        /// <summary>
        /// A non-null text means the catalog side is locked, which is the case whenever a project
        /// record is shown.
        /// </summary>
        private string? KatalogSperrgrund =>
            SatzArt == Satzmarke.Projektsatz ? MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ : null;

        private Task BeiVergroessern() =>
            _zweispalten is not null ? _zweispalten.SatzUeberlagerungOeffnen() : Task.CompletedTask;

        private void BeiWahlGeaendert(Auswahlbereich bereich)
        {
        }

        private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
        {
            // The checkbox list and the selection model are updated together so that
            // `KatalogZiele` and the rendered checkboxes agree.
            _katalogKaestchen = gewaehlt;
			_katalogWahl.Setzen(gewaehlt);
        }

        private void KatalogKaestchenLeeren()
        {
            // Clears both the bound list and the selection model, which makes `KatalogZiele` fall
            // back to `_katalogzeile`.
            _katalogKaestchen = new List<string>();
			_katalogWahl.Setzen(Array.Empty<string>());
        }

        private void BeiProjektStift(GebaeudeProjektZeile zeile)
        {
            // The pen icon first selects the row when another one is current, so the editor opens
            // on the row it belongs to.
            if (_gewaehlt != zeile)
                ProjektzeileWaehlen(zeile);
            ProjekteditorOeffnen(zeile);
        }

        private async Task BeiKatalogStift(Katalogfilterzeile zeile)
        {
            // Rows are compared by key. The null-conditional makes a missing current row count as
            // different, so the row is selected before editing.
            if (_katalogzeile?.Schluessel != zeile.Schluessel)
                KatalogzeileWaehlen(zeile.Schluessel);
            await KatalogsatzBearbeiten(zeile);
        }

        private async Task BeiDetailBearbeiten()
        {
            // In catalog mode with a highlighted row, editing goes through the catalog editor
            // path. In every other case the record overlay is opened.
            if (SatzArt == Satzmarke.Katalogsatz && _katalogzeile != null)
            {
                await KatalogsatzBearbeiten(_katalogzeile);
                return;
            }
            if (_zweispalten is not null)
                await _zweispalten.SatzUeberlagerungOeffnen();
        }

        private async Task KatalogsatzBearbeiten(Katalogfilterzeile zeile)
        {
            // Only unprotected rows can be edited, and only when a catalog editor provider is set.
            // Setting `_katalogGaben` from the row's name is what carries the editor's parameters,
            // and the old message is cleared first.
            if (!zeile.Geschuetzt && KatalogGaben is not null)
            {
                _meldung = "";
                _katalogGaben = KatalogGaben(zeile.Bezeichner);
                return;
            }
            // Protected rows, or a missing provider, fall back to the read overlay.
            if (_zweispalten is not null)
                await _zweispalten.SatzUeberlagerungOeffnen();
        }

        /// <summary>
        /// Passes the catalog ids referenced by the project rows to the usage stamp; rows without
        /// `IdKatalog` are skipped.
        /// </summary>
        private void VerwendungStempeln() =>
            global::WindowsFormsApplication1.Katalogverwendung.StempelnUeberId(_katalog,
                Zeilen.Where(z => z.IdKatalog.HasValue).Select(z => z.IdKatalog!.Value));

        /// <summary>
        /// Locked only when no project row is chosen and the highlighted catalog row is protected.
        /// </summary>
        private bool KatalogsatzGesperrt =>
            _gewaehlt is null && _katalogzeile is { Geschuetzt: true };

        private string? SatzKenndaten
        {
            get
            {
                // Project records show no header data. For catalog records the result is a string,
                // possibly empty, never null.
                if (SatzArt == Satzmarke.Projektsatz)
                    return null;
                List<string> teile = new();
                // Example: area "120" and Hges "0,45" on an unprotected row give "<unit label> 120
                // · <Hges label without colon> 0,45".
                if (!string.IsNullOrWhiteSpace(_detailWohnflaeche))
                    teile.Add($"{Flaechenangabe.Anzeige(_detailEinheit)} {_detailWohnflaeche}");
                // The em dash is the placeholder for "no Hges value", so that value is left out.
                if (_detailHges != "—")
                    teile.Add($"{LabelHges.TrimEnd(':', ' ')} {_detailHges}");
                if (KatalogsatzGesperrt)
                    teile.Add(MyResource.Resource.AUSWAHL_SATZ_NUR_LESEN);
                return string.Join(" · ", teile);
            }
        }

        public IReadOnlyList<Satzangabe> Zusammenfassung()
        {
            // The project row takes priority over the catalog row. When neither is set, the list
            // stays empty.
            List<Satzangabe> zeilen = new();
            CultureInfo kultur = CultureInfo.CurrentCulture;
            GebaeudeProjektZeile? zeile = _gewaehlt;
            if (zeile is not null)
            {
                if (!string.IsNullOrWhiteSpace(zeile.Art))
                    zeilen.Add(new Satzangabe(Beschriftung(LabelGebaeudeart), zeile.Art));
                if (!string.IsNullOrWhiteSpace(zeile.Baualtersklasse))
                    zeilen.Add(new Satzangabe(MyResource.Resource.KFLT_SP_BAUALTERSKLASSE, zeile.Baualtersklasse));
                // The area is always listed, in N2 format with the current culture: 123.4 becomes
                // "123.40" in English and "123,40" in German.
                zeilen.Add(new Satzangabe(Flaechenangabe.Anzeige(zeile.Einheit),
                    zeile.Wohnflaeche.ToString("N2", kultur)));
                // Orientation appears only when an orientation provider exists and it returns a
                // value for this row.
                if (Ausrichtung != null &&
                    AusrichtungVon(zeile) is { } engelt)
                    zeilen.Add(new Satzangabe(MyResource.Resource.GEB_ZF_AUSRICHTUNG,
                        string.Format(kultur, MyResource.Resource.GEB_ZF_AUSRICHTUNG_WERT,
                            Zahlen.Anzeigetext(engelt.PlanoberseiteGrad))));
                if (!string.IsNullOrWhiteSpace(zeile.Rechenweg))
                    zeilen.Add(new Satzangabe(Beschriftung(LabelRechenweg), zeile.Rechenweg));
                // The cooling flag is meaningful only for rows with a project copy.
                if (zeile.HatProjektkopie)
                    zeilen.Add(new Satzangabe(MyResource.Resource.GEB_ZF_KUEHLUNG,
                        zeile.KuehlungAktiv ? JaText : NeinText));
                zeilen.Add(new Satzangabe(MyResource.Resource.GEB_ZF_ZONEN,
                    zeile.Zonenzahl.ToString(kultur)));
                if (zeile.HgesWK is { } hgesW)
                    zeilen.Add(new Satzangabe(Beschriftung(LabelHges), Leitwert(hgesW)));
                if (Jahreswaermebedarf != null)
                    zeilen.Add(new Satzangabe(MyResource.Resource.GEB_ZF_JAHRESWAERME,
                        JahreswaermebedarfText(zeile)));
            }
            else if (_katalogzeile is { } katZeile)
            {
                // The shared catalog helper fills in the standard entries for the three given
                // keys. The remaining lines come from the detail fields loaded for the highlighted
                // catalog row.
                Satzangaben.Katalog(zeilen, katZeile, Profil,
                    new[] { "GEBAEUDEART", "BAUALTERSKLASSE", "FLAECHE" });
                if (!string.IsNullOrWhiteSpace(_detailRechenweg))
                    zeilen.Add(new Satzangabe(Beschriftung(LabelRechenweg), _detailRechenweg));
                if (!string.IsNullOrWhiteSpace(_detailUWerte))
                    zeilen.Add(new Satzangabe(MyResource.Resource.GEB_ZF_UWERTE, _detailUWerte));
                zeilen.Add(new Satzangabe(MyResource.Resource.GEB_ZF_ZONEN, _detailZonen.ToString(kultur)));
                if (_detailHges != "—")
                    zeilen.Add(new Satzangabe(Beschriftung(LabelHges), _detailHges));
            }
            return zeilen;
        }

        /// <summary>
        /// Null-safe label trimming: "Fläche: " becomes "Fläche". Used so that labels ending in a
        /// colon read cleanly in the summary.
        /// </summary>
        private static string Beschriftung(string text) =>
            (text ?? "").TrimEnd(':', ' ');

        /// <summary>Merkt den Stand beim Aufklappen.</summary>
        private void BeiSatzVergroessert()
        {
            // Error text, the rotation flag and the old snapshot are reset first, so that nothing
            // left from an earlier overlay session carries over.
            _satzUeberlagerungFehler = null;
            _ausrichtungGedreht = false;
            _satzmerker = null;
            // Without a project row no snapshot is taken, and a later discard then only clears the
            // error.
            if (_gewaehlt is not { } geaendert)
                return;
            // The orientation is captured only when a provider exists. A null here later prevents
            // rotating back.
            double? planoberseite = Ausrichtung != null
                ? AusrichtungVon(geaendert)?.PlanoberseiteGrad
                : null;
            // Besides the editable values, the snapshot records whether the row was already in
            // `_geaenderteZeilen`, so a discard can restore that membership exactly.
            _satzmerker = new Satzmerker(geaendert, geaendert.Wohnflaeche, geaendert.Einheit,
                geaendert.Jahresnutzungsgrad, geaendert.DezentralWarmwasser, geaendert.Rechenweg,
                _geaenderteZeilen.Contains(geaendert), planoberseite);
        }

        private void BeiSatzUebernommen()
        {
            // The change notification runs inside the write wrapper. A non-empty result means it
            // failed.
            string meldung = Katalogladung.Schreiben(
                () => { Geaendert?.Invoke(); return ""; }, TitelText, g => g);
            // On failure the overlay is kept open with the error and the snapshot is kept, so a
            // later discard can still restore the opening state.
            if (meldung.Length > 0)
            {
                _satzUeberlagerungFehler = meldung;
                _zweispalten?.SatzOffenHalten();
                return;
            }
            _satzmerker = null;
            _satzUeberlagerungFehler = null;
        }

        /// <summary>Setzt die Zeile auf den Stand zurück, der beim Aufklappen galt.</summary>
        private void BeiSatzVerworfen()
        {
            // Without a snapshot (no project row when opened, or already accepted) there is
            // nothing to restore.
            _satzUeberlagerungFehler = null;
            if (_satzmerker is not { } merker)
                return;
            _satzmerker = null;
            GebaeudeProjektZeile zeile = merker.Zeile;
            zeile.Wohnflaeche = merker.Wohnflaeche;
            zeile.Einheit = merker.Einheit;
            zeile.Jahresnutzungsgrad = merker.Jahresnutzungsgrad;
            zeile.DezentralWarmwasser = merker.DezentralWarmwasser;
            zeile.Rechenweg = merker.Rechenweg;
            // The row leaves the changed set only if it was not changed before the overlay opened,
            // so earlier edits stay marked.
            if (!merker.WarGeaendert)
                _geaenderteZeilen.Remove(zeile);
            // Die Ausrichtung wird erst jetzt, beim Verwerfen, auf ihren beim Öffnen geltenden
            // Stand zurückgedreht.
            if (_ausrichtungGedreht && merker.Planoberseite is { } planoberseite &&
                AusrichtungAendern != null)
            {
                // A failed rotate-back is reported, but the cached orientation values below are
                // cleared anyway, so the row is read fresh either way.
                GebaeudeAusrichtungErgebnis ergebnis = AusrichtungAendern(zeile, planoberseite);
                if (!ergebnis.Ok)
                    Melden(ergebnis.Meldung, WarnStufe.Fehler, false);
                _ausrichtungen.Remove(zeile.IdZ);
                _ausrichtungWert = null;
                _neulesenStand = null;
                ZeileAuffrischen?.Invoke(zeile);
            }
            _ausrichtungGedreht = false;
            Geaendert?.Invoke();
            // Selecting the row again refreshes the detail fields from the restored values.
            if (_gewaehlt == zeile)
                ProjektzeileWaehlen(zeile);
        }

        public IReadOnlyList<Rueckwegvorschlag> Rueckwegzeilen => _rueckweg;

        /// <summary>
        /// Write-back is offered when either the dedicated return path or the plain database
        /// transfer is provided.
        /// </summary>
        private bool RueckwegDa => Rueckweg != null || InDbUebernehmen != null;

        /// <summary>
        /// Renders the badge marking a catalog record in the two-column header. The numbers are
        /// Blazor render-tree sequence numbers.
        /// </summary>
        private RenderFragment MarkeKatalogsatz => builder =>
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
            builder.AddContent(2, MyResource.Resource.AUSWAHL_MARKE_KATALOGSATZ);
            builder.CloseElement();
        };

        private void BeiRueckweg()
        {
            // Write-back works on exactly one project target. Zero or several targets, or no
            // available path, end here silently.
            if (ProjektZiele() is not { Count: 1 } ziele || !RueckwegDa)
                return;
            GebaeudeProjektZeile zeile = ziele[0];
            if (_gewaehlt != zeile)
                ProjektzeileWaehlen(zeile);
            // A row without a project copy must be saved first; if saving is refused or fails, the
            // action stops.
            if (!zeile.HatProjektkopie && !VorherSpeichern(zeile, SperreInDb))
                return;
            _meldung = "";
            GebaeudeRueckwegVorschau? vorschau = null;
            // A preview is fetched only when both the preview and the return-path providers exist.
            // The lambda assigns `vorschau` as a side effect, and a null preview turns into a
            // warning that aborts.
            if (RueckwegVorschau is not null && Rueckweg is not null)
            {
                string ermittlung = Katalogladung.Schreiben(
                    () => (vorschau = RueckwegVorschau(zeile)) is not null
                        ? ""
                        : RueckwegverwerfungsText(MyResource.Resource.GEB_RUECKWEG_NICHT_ERMITTELT,
                            zeile),
                    TitelText, g => g);
                if (ermittlung.Length > 0)
                {
                    Melden(ermittlung, WarnStufe.Warnung, false);
                    return;
                }
            }
            _rueckwegVorschau = vorschau;
            // Without a preview the row is marked unassigned, and the suggested name is the
            // non-empty database suggestion or else the row's own name.
            List<Rueckwegvorschlag> zeilen = new()
            {
                vorschau is null
                    ? new Rueckwegvorschlag(zeile.IdZ, zeile.Name, "",
                        Rueckwegsperre.Unbelegt, InDbVorschlag?.Invoke(zeile) is { Length: > 0 } indbVorschlag ? indbVorschlag : zeile.Name)
                    : new Rueckwegvorschlag(zeile.IdZ, zeile.Name, vorschau.NameUrsprung ?? "",
                        Sperre(vorschau.Ueberschreiben),
                        vorschau.Namensvorschlag ?? zeile.Name)
            };
            // `Vorschau` ignores the requested ids and always returns this single row. The name
            // check falls back to the local catalog lookup.
            _rueckwegWege = new Rueckwegwege
            {
                Vorschau = zeilenIds => zeilen,
                NameBelegt = RueckwegNameBelegt ?? NameImKatalogBelegt,
                Uebernehmen = wahlen => RueckwegSchreiben(zeile, wahlen),
            };
            _rueckweg = zeilen;
        }

        /// <summary>
        /// Any refusal value not listed maps to "origin unknown".
        /// </summary>
        private static Rueckwegsperre Sperre(Rueckwegabsage a) => a switch
        {
            Rueckwegabsage.Erlaubt => Rueckwegsperre.Keine,
            Rueckwegabsage.SatzOhneProjekt => Rueckwegsperre.Gesperrt,
            Rueckwegabsage.ProjektOhneSatz => Rueckwegsperre.UrsprungFehlt,
            _ => Rueckwegsperre.UrsprungUnbekannt,
        };

        private KatalogSpeicherErgebnis RueckwegSchreiben(GebaeudeProjektZeile zeile,
            IReadOnlyList<Rueckwegwahl> wahlen)
        {
            // Writing back several choices at once is refused with a message.
            if (wahlen.Count != 1)
                return new(false, global::WindowsFormsApplication1.MyResource.Resource.GEB_SPERRE_RUECKWEG_MEHRERE, "");
            Rueckwegwahl wahl = wahlen[0];
            GebaeudeDbUebernahme? uebernahme = null;
            // The return path is preferred over the plain transfer. When neither yields a result,
            // the missing-copy message reports the failure.
            string meldung = Katalogladung.Schreiben<string>(() =>
            {
                uebernahme = Rueckweg is not null
                    ? Rueckweg(zeile, wahl.Ueberschreiben, wahl.Name)
                    : InDbUebernehmen is not null ? InDbUebernehmen(zeile, wahl.Name) : null;
                return uebernahme is { Ok: false }
                    ? uebernahme.Meldung
                    : uebernahme is null ? MeldungProjektkopieFehlt : "";
            }, TitelText, g => g);
            if (meldung.Length > 0 || uebernahme is null)
                return new(false, meldung, "");
            // The name is kept so that `RueckwegFertig` can select the new catalog record.
            _rueckwegName = uebernahme.Name;
            return new(true, uebernahme.Meldung, uebernahme.Name);
        }

        private void RueckwegFertig(string? meldung)
        {
            // All write-back state is cleared first, whatever the outcome, and the stored name is
            // taken before being reset.
            _rueckweg = null;
            _rueckwegWege = null;
            _rueckwegVorschau = null;
            string? name = _rueckwegName;
            _rueckwegName = null;
            // A null message means the dialog closed without writing, so there is no reload and no
            // notice.
            if (meldung == null)
                return;
            Geaendert?.Invoke();
            KatalogLaden();
            // After the reload, the first record whose name matches exactly (ordinal comparison)
            // is selected.
            if (name != null)
                foreach (Katalogfilterzeile z in _katalog)
                    if (string.Equals(z.Bezeichner, name, StringComparison.Ordinal))
                    {
                        KatalogzeileWaehlen(z.Schluessel);
                        break;
                    }
            Melden(meldung, WarnStufe.Erfolg, false);
        }

        private static string AbweichungText(GebaeudeRueckwegVorschau v)
        {
            CultureInfo kultur = CultureInfo.CurrentCulture;
            // With no deviations a single sentence naming the origin is returned. Otherwise each
            // deviation is formatted as column, origin value and project value, and joined with ",
            // ".
            if (v.Abweichungen.Count == 0)
                return string.Format(kultur, MyResource.Resource.GEB_RUECKWEG_KEINE_ABWEICHUNG, v.NameUrsprung);
            string liste = string.Join(", ", v.Abweichungen.Select(a =>
                string.Format(kultur, MyResource.Resource.GEB_RUECKWEG_ABW_ZEILE, a.Spalte, a.Ursprung, a.Projekt)));
            return string.Format(kultur, MyResource.Resource.GEB_RUECKWEG_ABWEICHUNGEN, v.NameUrsprung, liste);
        }

        private static string KindzeilenText(GebaeudeRueckwegVorschau v)
        {
            CultureInfo kultur = CultureInfo.CurrentCulture;
            // Each child row is formatted with its translated kind and its project and origin
            // values, and joined with " · ".
            string liste = string.Join(" · ", v.Kindzeilen.Select(n =>
                string.Format(kultur, MyResource.Resource.GEB_RUECKWEG_KIND_ZEILE, Artname(n.Art), n.Projekt, n.Ursprung)));
            return string.Format(kultur, MyResource.Resource.GEB_RUECKWEG_KINDZEILEN, liste);
        }

        /// <summary>
        /// Known kind names are translated; any other name passes through unchanged.
        /// </summary>
        private static string Artname(string art) => art switch
        {
            "Zonen" => MyResource.Resource.GEB_RUECKWEG_ART_ZONEN,
            "Bauteile" => MyResource.Resource.GEB_RUECKWEG_ART_BAUTEILE,
            "Luftstroeme" => MyResource.Resource.GEB_RUECKWEG_ART_LUFTSTROEME,
            "Kalender" => MyResource.Resource.GEB_RUECKWEG_ART_KALENDER,
            "Vorgaben" => MyResource.Resource.GEB_RUECKWEG_ART_VORGABEN,
            "Perioden" => MyResource.Resource.GEB_RUECKWEG_ART_PERIODEN,
            _ => art,
        };

        private async Task BeiKatalogAendern()
        {
            List<Katalogfilterzeile> ziele = KatalogZiele();
            // Editing needs exactly one catalog target: none gives a warning, several give a hint.
            if (ziele.Count == 0)
            {
                Melden(MeldungKeineWahl, WarnStufe.Warnung, true);
                return;
            }
            if (ziele.Count > 1)
            {
                Melden(MyResource.Resource.GEB_SPERRE_BEARBEITEN_EINER, WarnStufe.Hinweis, true);
                return;
            }
            if (_katalogzeile?.Schluessel != ziele[0].Schluessel)
                KatalogzeileWaehlen(ziele[0].Schluessel);
            await KatalogsatzBearbeiten(ziele[0]);
        }

        private void BeiKatalogNeu()
        {
            // Without an editor provider nothing happens. The empty name opens the editor for a
            // new record.
            if (KatalogGaben is null)
                return;
            _meldung = "";
            _katalogGaben = KatalogGaben("");
        }

        private void KatalogsatzGespeichertMelden()
        {
            // The saved name is consumed once, so the notice appears only after the save that set
            // it; null or empty shows nothing.
            string? name = _gespeicherterSatz;
            _gespeicherterSatz = null;
            if (name == null || name.Length == 0)
                return;
            Melden(Format(MyResource.Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name),
                WarnStufe.Hinweis, amKatalog: true);
        }

        private void KatalogeditorFertig(bool gespeichert)
        {
            // The editor state and the pending import are taken and cleared before the reload, so
            // they do not survive a second call.
            _katalogGaben = null;
            GebaeudeImportweg? import = _importweg;
            _importweg = null;
            KatalogLaden();
            KatalogsatzGespeichertMelden();
            // The import completes only when the editor actually saved.
            if (import is null || !gespeichert)
                return;
            string grund = "";
            // The failure handler records the reason and yields null, so a reason takes precedence
            // over the returned row.
            GebaeudeProjektZeile? zeile = Katalogladung.Schreiben<GebaeudeProjektZeile?>(
                () => import.Aufnehmen(),
                TitelText, g => { grund = g; return null; });
            if (grund.Length > 0)
            {
                Melden(grund, WarnStufe.Warnung, amKatalog: true);
                return;
            }
            if (zeile is null)
                return;
            // If creating the project copy fails, the row is not added.
            if (!ProjektkopieAnlegen(zeile))
                return;
            // The row is added before stamping usage, because the stamp reads `Zeilen`; selection
            // and the change notification follow.
            Zeilen.Add(zeile);
            VerwendungStempeln();
            ProjektzeileWaehlen(zeile);
            Geaendert?.Invoke();
            Melden(Format(MeldungImportAufgenommen, zeile.Name), WarnStufe.Hinweis, false);
        }

        public EPOS.UI.Dialoge.Import.GebaeudeImportband Importband => _importband;

        /// <summary>
        /// Builds the import component with the shared parameters, passes callbacks for band
        /// changes, reads, quick assignment and closing, and captures its reference into
        /// `_importzustand`. A version above zero moves the footer into the frame.
        /// </summary>
        private RenderFragment Importinhalt => builder =>
        {
            builder.OpenComponent<GebaeudeImportzustand>(0);
            builder.AddMultipleAttributes(1, _importGaben);
            builder.AddComponentParameter(2, "ImGeruest", true);
            builder.AddComponentParameter(3, "BandGeaendert", new Action<GebaeudeImportband>(BandGemeldet));
            builder.AddComponentParameter(4, "Gelesen", new Action<GebaeudeImportErgebnis>(ImportGelesen));
            builder.AddComponentParameter(5, "SchlussleisteImGeruest", _importFassung > 0);
            builder.AddComponentParameter(6, "RaumnutzungKi", _raumnutzungKi);
            builder.AddComponentParameter(7, "SchnellzuordnungImGeruest", new Action(ImportBlattB));
            builder.AddComponentParameter(8, "Geschlossen",
                EventCallback.Factory.Create<GebaeudeImportErgebnis>(this, ImportFertig));
            builder.AddComponentReferenceCapture(9, wert => _importzustand = (GebaeudeImportzustand)wert);
            builder.CloseComponent();
        };

        private void ImportBlattB() => _importGeruest?.ImportBlattBOeffnen();

        private void BandGemeldet(EPOS.UI.Dialoge.Import.GebaeudeImportband band)
        {
            _importband = band;
            // `InvokeAsync` runs the re-render on the component's dispatcher, because the band
            // report may arrive outside it. The task is discarded.
            _ = InvokeAsync(StateHasChanged);
        }

        public int ImportFassung => _importFassung;

        /// <summary>Der Text, mit dem der Rückweg einer Projektzeile verworfen wird: die Vorlage mit dem Namen der Zeile.</summary>
        private static string RueckwegverwerfungsText(string vorlage, GebaeudeProjektZeile zeile)
            => Format(vorlage, zeile.Name);

        /// <summary>Ob ein Katalogsatz den Namen schon trägt (ohne Groß-/Kleinschreibung, Ränder abgeschnitten).</summary>
        private bool NameImKatalogBelegt(string name)
        {
            // Names are trimmed, and an empty or null name never counts as taken. Comparison
            // ignores case under the current culture: " Haus A " matches "haus a".
            string gesucht = (name ?? "").Trim();
            return gesucht.Length > 0
                && _katalog.Any(z => string.Equals((z.Bezeichner ?? "").Trim(), gesucht, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
