/*
 * Handles editing, taking over, removing and comparing the rows of a two-list dialog: project rows
 * (Zeile), Wp entries (WpEintrag) and catalog rows (Katalogfilterzeile). Each action goes through
 * a delegate supplied from outside, often wrapped in Katalogladung, then reloads lists, refreshes
 * _raenge and reports through Melden. Three overlays keep their own state: the Wp overlay while
 * _wpGaben is set, the set overlay via _zweispalten with a snapshot in _anlagenmerker, and the
 * catalog Wp sheet while _wpBlattZeile is set. BeiSatzVergroessert must run before
 * BeiSatzVerworfen for a discard to restore the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using R = WindowsFormsApplication1.MyResource.Resource;
namespace EPOS.UI.Dialoge.Erzeuger
{
    public partial class KaeltemaschineAnlageDialog
    {
        /// <summary>
        /// Takes over a catalog row as a Wp entry. It returns silently when the delegate is missing
        /// or IstWaermepumpe does not yield a stamm id for the row key. The third argument of
        /// Schreiben maps a text g to a result with IdWp 0 and g as its message, so such a result
        /// ends at the IdWp check below.
        /// </summary>
        private void WpUebernehmen(Katalogfilterzeile z)
        {
            if (WaermepumpeUebernehmen ==null
                || !KuehlerzeugerKatalogCtrl.IstWaermepumpe(z.Schluessel, out int stamm))
            {
                return;
            }
            KuehlWpUebernahme u = Katalogladung.Schreiben(
                () => WaermepumpeUebernehmen(stamm), z.Bezeichner,
                g => new KuehlWpUebernahme(false, 0, z.Bezeichner, false, g, null, null));
            if (u ==null)
            {
                return;
            }
            // Merker is kept even when later steps fail.
            if (u.Merker !=null)
            {
                _wpUebernahmen.Add(u.Merker);
            }
            if (u.IdWp <=0)
            {
                Melden(string.IsNullOrEmpty(u.Meldung) ? R.KMA_MSG_WP_FEHLER : u.Meldung, true);
                return;
            }
            // Computed before WpNeuLesen, so it reflects the project as it was before this
            // takeover; removed entries do not count.
            bool imProjekt =_wp.Any(w => w.Daten.IdWp ==u.IdWp &&!w.Entfernt);
            // Ids already present in _wp, even as removed entries, are not added to
            // _wpEingeschaltet.
            if (u.Ok &&!_wp.Any(w => w.Daten.IdWp ==u.IdWp))_wpEingeschaltet.Add(u.IdWp);
            try
            {
                // The new id is passed only for an accepted takeover; a rejected one still reloads
                // with null.
                WpNeuLesen(u.Ok ? (int?)u.IdWp : null);
                // If KaelteRaenge is missing or returns null, the previous ranges stay.
                _raenge = KaelteRaenge?.Invoke() ?? _raenge;
            }
            catch (Exception ex)
            {
                Melden(ex.Message, true);
                return;
            }
            // A rejection is reported only after the reload, so the list already shows the current
            // state.
            if (!u.Ok)
            {
                Melden(string.Format(CultureInfo.CurrentCulture, R.KMA_MSG_WP_ABGELEHNT,
                    u.Bezeichner, u.Meldung ??""), true);
                return;
            }
            WpEintrag neu =_wp.FirstOrDefault(w => w.Daten.IdWp ==u.IdWp);
            string rang =RangText(neu ==null ? null : neu.Daten.Rang);
            // Picks the message by whether the Wp was already in the project, either as the result
            // reports or as captured before the reload; an empty rank text is shown as
            // R.KMA_RANG_KEINER.
            string text = string.Format(CultureInfo.CurrentCulture,
                u.SchonImProjekt || imProjekt
                    ? R.KMA_MSG_WP_SCHON_IM_PROJEKT
                    : R.KMA_MSG_WP_UEBERNOMMEN,u.Bezeichner,
                rang.Length >0 ? rang : R.KMA_RANG_KEINER);
            bool hinweis = !string.IsNullOrEmpty(u.Hinweis);
            // With a hint, the text becomes "message hint" and is passed with true as the second
            // argument, as the error paths do.
            Melden(hinweis ? text +" "+ u.Hinweis : text, hinweis);
            // The project selection is cleared so that only the taken-over entry is selected.
            if (neu !=null)
            {
                _projektWahl.Leeren();
                WpZeileWaehlen(neu);
            }
        }
        private bool WpBearbeitbar
        {
            get
            {
                WpEintrag w =AktuellWp;
                return w !=null &&WpZeileBearbeitbar(w);
            }
        }

        /// <summary>
        /// A Wp entry can be edited only when the gabes delegate exists and it belongs to at least
        /// one Anlage; Anlagen 0 locks it.
        /// </summary>
        private bool WpZeileBearbeitbar(WpEintrag w)
        {
            return WaermepumpeAnlageGaben !=null && w.Daten.Anlagen >0;
        }

        private string StiftHinweis(Listenzeile zeile)
        {
            WpEintrag w = zeile.Wp;
            // Rows without a Wp entry always get the ordinary edit hint.
            return w ==null ||WpZeileBearbeitbar(w)
                ? R.AUSWAHL_BTN_BEARBEITEN_PROJEKT_HINWEIS
                : R.KMA_WP_BEARBEITEN_GESPERRT;
        }

        /// <summary>Verdrahtung: der Hinweis der Zeile, neben deren Stift sie sitzt.</summary>
        public string StiftHinweisFuer(string schluessel)
        {
            // Returns null for a key that is not among the project rows.
            Listenzeile z =Projektzeilen().FirstOrDefault(r => r.Schluessel ==schluessel);
            return z ==null ? null :StiftHinweis(z);
        }
        public bool WpUeberlagerungOffen
        {
            get { return _wpGaben !=null; }
        }
        public int WpUeberlagerungAnlage
        {
            // Reads 0 while the overlay is closed.
            get { return _wpGaben?.IdAnlage ?? 0; }
        }
        /// <summary>
        /// Opens the Wp overlay for the current entry. Exceptions from the delegate are shown as
        /// messages, and a null result is reported as a locked entry.
        /// </summary>
        private void BeiWpBearbeiten()
        {
            WpEintrag w =AktuellWp;
            if (w ==null ||WaermepumpeAnlageGaben ==null)
            {
                return;
            }
            WaermepumpeAnlagegaben g;
            try { g =WaermepumpeAnlageGaben(w.Daten.IdWp); }
            catch (Exception ex)
            {
                Melden(ex.Message, true);
                return;
            }
            if (g ==null)
            {
                BeiSchlossAbgelehnt(R.KMA_WP_BEARBEITEN_GESPERRT);
                return;
            }
            // Old message and error are cleared before _wpGaben is set, and setting it is what
            // opens the overlay.
            _meldung ="";
            _wpFehler =null;
            _wpGaben =g;
        }
        /// <summary>
        /// Closes the Wp overlay: false discards; true validates the fields, then writes. Any
        /// validation text or non-empty write result is kept in _wpFehler and the overlay stays
        /// open.
        /// </summary>
        private void BeiWpUebernommen(bool ok)
        {
            WaermepumpeAnlagegaben g = _wpGaben;
            if (g ==null)
            {
                return;
            }
            if (!ok)
            {
                BeiWpVerworfen();
                return;
            }
            string grund = _wpFelder == null ? null : _wpFelder.Pruefen();
            if (grund !=null)
            {
                _wpFehler = grund;
                return;
            }
            try
            {
                grund = g.Schreiben();
            }
            catch (Exception ex)
            {
                _wpFehler = ex.Message;
                return;
            }
            if (!string.IsNullOrEmpty(grund))
            {
                _wpFehler = grund;
                return;
            }
            // The overlay closes before the reload, so a reload failure is shown as a message
            // without reopening it.
            WpUeberlagerungZu();
            try
            {
                WpNeuLesen();
                _raenge = KaelteRaenge?.Invoke() ?? _raenge;
            }
            catch (Exception ex)
            {
                Melden(ex.Message, true);
                return;
            }
            // Usage marks are refreshed only after a successful reload.
            VerwendungStempeln();
        }
        private void BeiWpVerworfen()
        {
            WpUeberlagerungZu();
        }
        private void WpUeberlagerungZu()
        {
            _wpGaben =null;
            _wpFelder =null;
            _wpFehler =null;
        }
        /// <summary>
        /// Returns null when the delegate is missing, returns null, has no row with that id, or
        /// throws.
        /// </summary>
        private KaeltemaschineAnlageDaten AnlageLesen(int anlagenId)
        {
            try
            {
                return Anlagen ==null ? null : Anlagen()?.FirstOrDefault(a => a.AnlagenId ==anlagenId);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Builds a minimal Anlage from a catalog row: count 1, device values from Katalogwerte
        /// (null if missing or failing), and a carrier id only for a positive int preselection; for
        /// example, 0 or null gives KuehlCarrierId null.
        /// </summary>
        private KaeltemaschineAnlageDaten Notstand(int anlagenId, Katalogfilterzeile z)
        {
            KaeltemaschineGeraetwerte g = null;
            try { g = Katalogwerte ==null ? null : Katalogwerte(z.Id); }
            catch { g = null; }
            return new KaeltemaschineAnlageDaten
            {
                AnlagenId =anlagenId,
                StammId =z.Id,
                Bezeichner =z.Bezeichner,
                Anzahl =1,
                Geraet =g,
                KuehlCarrierId =(KuehltraegerVorauswahl is int k &&k >0) ? (int?)k : null
            };
        }
        /// <summary>
        /// Removes the targeted rows. Wp entries and stored project rows are only flagged Entfernt,
        /// while new project rows are deleted through AnlageLoeschen and dropped from _zeilen only
        /// if that succeeds.
        /// </summary>
        private void BeiEntfernen()
        {
            List<Zeile> projekt =ProjektZiele();
            List<WpEintrag> wp =WpZiele();
            if (projekt.Count ==0 &&wp.Count ==0)
            {
                return;
            }
            foreach (var w in wp)
            {
                w.Entfernt =true;
                Melden(string.Format(CultureInfo.CurrentCulture,
                    R.KMA_MSG_WP_ENTFERNT, w.Daten.Bezeichner), false);
            }
            foreach (var z in projekt)
            {
                if (z.Neu)
                {
                    if (AnlageLoeschen(z))
                    {
                        _zeilen.Remove(z);
                    }
                    continue;
                }
                z.Entfernt =true;
            }
            _projektWahl.Leeren();
            VerwendungStempeln();
            // Selection moves to the first visible project row, otherwise to the first visible Wp
            // entry, otherwise it is cleared together with the costs.
            Zeile naechste =Sichtbare.FirstOrDefault();
            if (naechste !=null)
            {
                ProjektZeileWaehlen(naechste);
                return;
            }
            WpEintrag wn =SichtbareWp.FirstOrDefault();
            if (wn !=null)
            {
                WpZeileWaehlen(wn);
                return;
            }
            _gewaehlt ="";
            _kosten =null;
        }
        /// <summary>
        /// Returns true without a call when there is no delete delegate or the Anlage has no stored
        /// id (0 or less). The lambda returns "" on success and the mapping passes any text
        /// through, so a non-empty text means failure; it is shown and the row stays.
        /// </summary>
        private bool AnlageLoeschen(Zeile z)
        {
            if (Loeschen ==null ||z.Arbeit.AnlagenId <=0)
            {
                return true;
            }
            string grund = Katalogladung.Schreiben(() => { Loeschen(z.Arbeit.AnlagenId); return ""; }, z.Arbeit.Bezeichner, g => g);
            if (grund.Length ==0)return true;
            Melden(grund, true);
            return false;
        }
        private void BeiSatzVergroessert()
        {
            _satzGross =true;
            _satzUeberlagerungFehler =null;
            // Keeps a copy of the working data so a later discard can restore it.
            _anlagenmerker = Aktuell?.Arbeit.Kopie();
        }

        /// <summary>
        /// On a failed write the overlay is kept open with the reason; on success the snapshot is
        /// dropped and the costs recalculated.
        /// </summary>
        private void BeiSatzUebernommen()
        {
            Zeile z = Aktuell;
            if (z !=null &&!AnlageSchreiben(z, out string grund))
            {
                _satzUeberlagerungFehler = grund;
                _zweispalten?.SatzOffenHalten();
                return;
            }
            _satzGross =false;
            _satzUeberlagerungFehler =null;
            _anlagenmerker =null;
            KostenNachziehen();
        }
        private void BeiSatzVerworfen()
        {
            _satzGross =false;
            _satzUeberlagerungFehler =null;
            // Without a snapshot the working data stays as edited.
            if (_anlagenmerker !=null)
            {
                Zeile z = Aktuell;
                if (z !=null)z.Arbeit = _anlagenmerker;
            }
            _anlagenmerker =null;
            KostenNachziehen();
        }
        /// <summary>
        /// Validates first; unchanged inputs or a missing save delegate count as success without
        /// writing.
        /// </summary>
        private bool AnlageSchreiben(Zeile z, out string grund)
        {
            grund = Pruefbefund(z.Arbeit);
            if (grund !=null)
            {
                return false;
            }
            if (z.Arbeit.GleicheEingaben(z.Gelesen) ||Speichern ==null)
            {
                return true;
            }
            KaeltemaschineAnlageDaten arbeit = z.Arbeit;
            string fehler = Katalogladung.Schreiben(() => Speichern(arbeit), arbeit.Bezeichner, g => g);
            if (!string.IsNullOrEmpty(fehler))
            {
                grund = fehler;
                return false;
            }
            // Gelesen becomes a copy of the saved data, so the next GleicheEingaben compares
            // against what was just stored.
            z.Gelesen = arbeit.Kopie();
            z.Gespeichert =true;
            _abweichung.Vergessen();
            return true;
        }
        private async Task BeiProjektBearbeiten()
        {
            List<Zeile> ziele =ProjektZiele();
            if (ziele.Count ==0 ||_zweispalten ==null)
            {
                return;
            }
            // The overlay works on the selected row, so the first target is selected first if
            // needed.
            if (ziele[0].Schluessel !=_gewaehlt)
            {
                ProjektZeileWaehlen(ziele[0]);
            }
            await _zweispalten.SatzUeberlagerungOeffnen();
        }

        /// <summary>
        /// Pen click on a project list row: Wp entries open the Wp overlay or report the lock, and
        /// all other rows open the set overlay.
        /// </summary>
        private async Task BeiProjektStift(string schluessel)
        {
            if (_zweispalten ==null)
            {
                return;
            }
            if (schluessel !=_gewaehlt)
            {
                Waehlen(schluessel);
            }
            if (AktuellWp !=null)
            {
                if (WpBearbeitbar)
                {
                    BeiWpBearbeiten();
                    return;
                }
                BeiSchlossAbgelehnt(R.KMA_WP_BEARBEITEN_GESPERRT);
                return;
            }
            await _zweispalten.SatzUeberlagerungOeffnen();
        }
        private async Task BeiKatalogBearbeiten()
        {
            // Wp catalog rows are excluded; among the rest the first unprotected row is preferred,
            // otherwise the first protected one opens.
            List<Katalogfilterzeile> auswahl = KatalogZiele().Where(z =>!KatalogIstWp(z.Schluessel)).ToList();
            if (auswahl.Count ==0)
            {
                return;
            }
            Katalogfilterzeile z = auswahl.FirstOrDefault(k =>!k.Geschuetzt);
            if (z !=null)
            {
                await KatalogsatzOeffnen(z);
                return;
            }
            await KatalogsatzOeffnen(auswahl[0]);
        }

        /// <summary>
        /// Non-Wp rows open the record; Wp rows are selected and open the sheet, or report the
        /// missing delegate with R.KMA_WP_KATALOG_NAHT_FEHLT.
        /// </summary>
        private Task BeiKatalogStift(Katalogfilterzeile zeile)
        {
            if (!KatalogIstWp(zeile.Schluessel))
            {
                return KatalogsatzOeffnen(zeile);
            }
            KatalogZeileWaehlen(zeile.Schluessel);
            if (WaermepumpeStammGaben ==null)
            {
                BeiSchlossAbgelehnt(R.KMA_WP_KATALOG_NAHT_FEHLT);
                return Task.CompletedTask;
            }
            WpBlattOeffnen(zeile);
            return Task.CompletedTask;
        }

        private bool WpKatalogBearbeitbar
        {
            get { return WaermepumpeStammGaben !=null &&KatalogsatzIstWaermepumpe; }
        }
        /// <summary>Das Blatt der Wärmepumpe ist offen.</summary>
        public bool WpBlattOffen
        {
            get { return _wpBlattZeile !=null; }
        }
        /// <summary>Die Wp des offenen Blatts.</summary>
        public int WpBlattStammId
        {
            // Reads 0 while the sheet is closed, even if _wpBlattStammId still holds an old value.
            get { return WpBlattOffen ?_wpBlattStammId : 0; }
        }
        private string Wirttitel
        {
            // Falls back to Texte.Titel when TitelText is null or empty.
            get { return string.IsNullOrEmpty(TitelText) ?Texte.Titel :TitelText; }
        }
        private void BeiWpKatalogBearbeiten()
        {
            Katalogfilterzeile z =_katalogZeile;
            if (z !=null &&KatalogIstWp(z.Schluessel))
            {
                WpBlattOeffnen(z);
            }
        }
        /// <summary>
        /// Opens only for rows whose key yields a stamm id; storing the row is what marks the sheet
        /// as open.
        /// </summary>
        private void WpBlattOeffnen(Katalogfilterzeile zeile)
        {
            if (WaermepumpeStammGaben ==null
                || !KuehlerzeugerKatalogCtrl.IstWaermepumpe(zeile.Schluessel, out int stamm))
            {
                return;
            }
            _meldung ="";
            _wpBlattStammId =stamm;
            _wpBlattZeile =zeile;
        }
        private void WpBlattZurueck()
        {
            _wpBlattZeile =null;
            _wpBlatt =null;
            // Clears the row and the sheet object and sets _fokusNachBlatt.
            _fokusNachBlatt =true;
        }

        private void BeiWpBlattGespeichert(string name)
        {
            KatalogNeuLaden();
            WpBlattZeileNachziehen();
        }
        private void BeiWpBlattSchloss(string status)
        {
            KatalogNeuLaden();
            WpBlattZeileNachziehen();
        }
        /// <summary>
        /// After a catalog reload, finds the sheet's row by its key, otherwise by the same stamm
        /// id, so the sheet follows a row whose key changed; if neither is found, the old row
        /// stays.
        /// </summary>
        private void WpBlattZeileNachziehen()
        {
            Katalogfilterzeile z = _katalog.FirstOrDefault(k => k.Schluessel ==_wpBlattZeile?.Schluessel)
                                   ?? _katalog.FirstOrDefault(k => KuehlerzeugerKatalogCtrl.IstWaermepumpe(
                                       k.Schluessel, out int w) &&w ==_wpBlattStammId);
            if (z ==null)
            {
                return;
            }
            _wpBlattZeile =z;
            KatalogZeileWaehlen(z.Schluessel);
        }
        /// <summary>
        /// Selects the row, then tries the editor in record-only mode for unprotected rows;
        /// protected rows or an editor that does not open fall back to the set overlay.
        /// </summary>
        private async Task KatalogsatzOeffnen(Katalogfilterzeile zeile)
        {
            if (_katalogZeile?.Schluessel !=zeile.Schluessel)
            {
                KatalogZeileWaehlen(zeile.Schluessel);
            }
            if (!zeile.Geschuetzt &&EditorOeffnen(zeile.Id, nurSatz:true))
            {
                return;
            }
            if (_zweispalten !=null)
            {
                await _zweispalten.SatzUeberlagerungOeffnen();
            }
        }

        /// <returns>Ob der Editor geöffnet wurde.</returns>
        private bool EditorOeffnen(int vorwahl, bool nurSatz = false)
        {
            // Without the gabes delegate nothing opens and no message is shown.
            if (KatalogGaben ==null)
            {
                return false;
            }
            string meldung;
            IReadOnlyDictionary<string, object> gaben =Katalogladung.Satz(() => KatalogGaben(), Texte.TitelEditor, out meldung);
            if (gaben ==null)
            {
                // A null result with an empty message fails silently.
                if (meldung.Length >0)
                {
                    Melden(meldung, true);
                }
                return false;
            }
            _editorVorwahl =vorwahl;
            // Record-only mode needs a positive preselection; for example, BeiNeu passes 0, so
            // _editorNurSatz stays false.
            _editorNurSatz =nurSatz &&vorwahl >0;
            _editorGaben =gaben;
            return true;
        }
        /// <summary>
        /// Resets the editor state, reloads the catalog and reselects the previously selected
        /// catalog key.
        /// </summary>
        private void EditorFertig(bool gespeichert)
        {
            _editorGaben =null;
            _editorNeu =false;
            _editorNurSatz =false;
            KatalogNeuLaden();
            if (_katalogZeile !=null)
            {
                KatalogZeileWaehlen(_katalogZeile.Schluessel);
            }
        }

        /// <summary>
        /// True when the compared rows mix Wp and non-Wp rows. It uses the current selections; with
        /// none at all, it falls back to the last project and catalog picks, and only if both still
        /// exist.
        /// </summary>
        private bool VergleichGemischt
        {
            get
            {
                List<string> projekt = _projektWahl.Anzahl >0
                    ? _projektWahl.Gewaehlte.ToList()
                    :new List<string>();
                List<string> katalog = _katalogWahl.Anzahl >0
                    ? _katalogWahl.Gewaehlte.ToList()
                    :new List<string>();
                if (projekt.Count + katalog.Count ==0)
                {
                    string lp =_letzteProjektwahl;
                    if (lp !=null &&ProjektSchluessel().Contains(lp)) projekt.Add(lp);
                    string lk =_letzteKatalogwahl;
                    if (lk !=null &&_katalog.Any(z =>z.Schluessel ==lk)) katalog.Add(lk);
                    if (projekt.Count ==0 ||katalog.Count ==0)
                    {
                        return false;
                    }
                }
                // A project key counts as Wp when it starts with "W", catalog keys via
                // KatalogIstWp; for example, "W12" plus a non-Wp catalog row gives {true, false},
                // two kinds, so mixed.
                bool[] arten = projekt.Select(s => s.StartsWith("W", StringComparison.Ordinal))
                    .Concat(katalog.Select(KatalogIstWp)).Distinct().ToArray();
                return arten.Length >1;
            }
        }

        /// <summary>
        /// A mixed comparison gets no providers.
        /// </summary>
        private Func<string, Bausteine.Vergleichssatz> VergleichProjektGabe
        {
            get {return VergleichGemischt ?null :VergleichProjektsatz; }
        }
        private Func<string, Bausteine.Vergleichssatz> VergleichKatalogGabe
        {
            get {return VergleichGemischt ?null :VergleichKatalogsatz; }
        }

        /// <summary>
        /// Looks up a visible Wp entry first, then a visible project row; unknown keys give null.
        /// </summary>
        private Bausteine.Vergleichssatz VergleichProjektsatz(string schluessel)
        {
            WpEintrag w = SichtbareWp.FirstOrDefault(a => a.Schluessel ==schluessel);
            if (w !=null)
            {
                if (VergleichsparameterWpProjekt ==null)
                {
                    return null;
                }
                string meldung = "";
                IReadOnlyList<Parameterwert> werte = Katalogladung.SatzDazu(
                    () => VergleichsparameterWpProjekt(w.Daten.IdWp), w.Daten.Bezeichner, ref meldung);
                // A message is reported, but the set is still built from whatever values came
                // back.
                if (meldung.Length >0)
                {
                    BeiSchlossAbgelehnt(meldung);
                }
                return Bausteine.Vergleichssatz.AusParametern(Satzmarke.Projektsatz, w.Daten.Bezeichner, werte);
            }
            Zeile z = Sichtbare.FirstOrDefault(r => r.Schluessel ==schluessel);
            if (z ==null)
            {
                return null;
            }
            // Project rows with a positive device id use the parameter delegate; others fall back
            // to their stored device values, or null without any.
            if (VergleichsparameterProjekt !=null &&z.Arbeit.GeraetId is int id &&id >0)
            {
                string meldung = "";
                IReadOnlyList<Parameterwert> werte = Katalogladung.SatzDazu(
                    () => VergleichsparameterProjekt(id), z.Arbeit.Bezeichner, ref meldung);
                if (meldung.Length >0)
                {
                    BeiSchlossAbgelehnt(meldung);
                }
                return Bausteine.Vergleichssatz.AusParametern(Satzmarke.Projektsatz, z.Arbeit.Bezeichner, werte);
            }
            return z.Arbeit.Geraet ==null
                ? null
                :new Bausteine.Vergleichssatz(Satzmarke.Projektsatz, z.Arbeit.Bezeichner, GeraetWerte(z.Arbeit.Geraet));
        }

        /// <summary>
        /// Wp catalog rows use VergleichsparameterWp, others Vergleichsparameter; without a
        /// delegate the set is built from the row's columns with Profil or Katalogprofil.
        /// </summary>
        private Bausteine.Vergleichssatz VergleichKatalogsatz(string schluessel)
        {
            Katalogfilterzeile z = _katalog.FirstOrDefault(r => r.Schluessel ==schluessel);
            if (z ==null)
            {
                return null;
            }
            if (KatalogIstWp(z.Schluessel))
            {
                return VergleichsparameterWp ==null
                    ?Bausteine.Vergleichssatz.AusSpalten(Satzmarke.Katalogsatz, Profil, z)
                    :Bausteine.Vergleichssatz.AusParametern(
                        Satzmarke.Katalogsatz, z.Bezeichner, VergleichsparameterWp(z.Bezeichner));
            }
            return Vergleichsparameter ==null
                ?Bausteine.Vergleichssatz.AusSpalten(Satzmarke.Katalogsatz, Katalogprofil, z)
                :Bausteine.Vergleichssatz.AusParametern(
                    Satzmarke.Katalogsatz, z.Bezeichner, Vergleichsparameter(z.Bezeichner));
        }
        /// <summary>
        /// Turns device values into label and value pairs; missing texts become "" and numbers are
        /// formatted by Zahl with the given decimals.
        /// </summary>
        private IReadOnlyList<(string Name, string Wert)> GeraetWerte(KaeltemaschineGeraetwerte g)
        {
            string Mit(string name, string einheit)
            {
                // Appends the unit in brackets only when it is non-empty, e.g. "Leistung" and "kW"
                // give "Leistung [kW]".
                return einheit.Length <=0 ? name : name +" [" + einheit +"]";
            }
            return new List<(string Name, string Wert)>
            {
                (Texte.LabelFirma, g.Firma ??""),
                (Texte.LabelTyp, g.Typ ??""),
                (Mit(Texte.LabelNennkaelteleistung, Texte.EinheitKw), Zahl(g.Nennkaelteleistung, 1)),
                (Texte.LabelNennEer, Zahl(g.NennEer, 2)),
                (Texte.LabelRueckkuehlart, g.Rueckkuehlart ??""),
                (Mit(Texte.LabelMindestteillast, Texte.EinheitProzent), Zahl(g.Mindestteillast, 0)),
                (Mit(Texte.LabelKaltwasserMin, Texte.EinheitGradC), Zahl(g.KaltwasserMin, 1)),
                (Texte.LabelTeillastWeg, g.TeillastWeg ??""),
                (Texte.LabelVerdichterregelung, g.Verdichterregelung ??""),
                (Texte.LabelTaktverlust, g.Taktverlustfaktor ??""),
                (Texte.LabelKennfeldrand, g.Kennfeldrand ??"")
            };
        }

        /// <summary>
        /// Opens the editor without a preselection; _editorNeu is set only if it actually opened.
        /// </summary>
        private void BeiNeu()
        {
            if (EditorOeffnen(vorwahl:0))
            {
                _editorNeu =true;
            }
        }
    }
}
