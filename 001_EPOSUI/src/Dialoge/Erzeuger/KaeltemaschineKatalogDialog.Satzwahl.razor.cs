/*
 * Loads the refrigeration machine catalog, picks one record and keeps a working copy of it, and
 * registers the dialog with the KI mask. OnInitialized wires the button callbacks, fixes the
 * filter state, loads the list, optionally starts a new record and registers the mask last.
 * Selection runs ListeLaden, then SatzWaehlen, then Zuruecksetzen: _daten holds the loaded record,
 * _arbeit the copy from _daten.Kopie() and _geaendert the edit flag. The mask reads and sets the
 * record through the view's delegates and saves through KiSpeichern. Dispose releases the mask
 * handle.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;


namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Reiter Katalog der Kaeltemaschine: Auswahl und Bearbeitung eines Satzes,
    /// dazu die Anmeldung an der KI-Maske.
    /// </summary>
    public partial class KaeltemaschineKatalogDialog : ComponentBase, IDisposable
    {
        protected override void OnInitialized()
        {
            _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
            _duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
            _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
            _loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
            _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
            _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);
            _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Profil.Schluessel);
            // A positive Vorwahl becomes the wished key in invariant culture, e.g. 42 gives "42".
            // Otherwise null is passed and ListeLaden keeps the current _gewaehlt.
            ListeLaden(Vorwahl > 0 ? Vorwahl.ToString(CultureInfo.InvariantCulture) : null);
            if (NeuBeimStart)
                BeiNeu();
            // Registration comes after the first selection. The returned handle is released in
            // Dispose.
            _kiMaske = KiMaskenanmeldung.Fuer("KaeltemaschineKatalog", KiSicht, KiHaken());
        }

        /// <summary>Sicht der KI-Maske auf den Dialog; wird einmal angelegt und in
        /// _kiSicht gehalten.</summary>
        private KaeltemaschineKatalogKiSicht KiSicht()
        {
            // Built on the first call only and then reused. ArbeitLesen gives null for a record
            // with Id 0 or less and for a protected record, so the mask cannot read the working
            // copy in those cases.
            return _kiSicht ?? (_kiSicht = new KaeltemaschineKatalogKiSicht
            {
                SatzLesen = () => _gewaehlt,
                SatzSetzen = BeiZeile,
                SatzEintraege = () => KiMaskenanmeldung.Eintraege(
                    _katalog, z => z.Schluessel, z => z.Bezeichner),
                Rueckkuehlarten = () => Rueckkuehltexte,
                Kaeltemittelliste = () => KaeltemittelListe,
                TeillastWege = () => Texte.TeillastWege,
                Verdichterregelungen = () => Texte.Verdichterregelungen,
                Randwege = () => Texte.Randwege,
                Geraetearten = () => Texte.Geraetearten,
                SaisonArten = () => Texte.SaisonArten,
                SorptionRegeln = () => SorptionWahlen,
                ArbeitLesen = () => _daten.Id > 0 && !_auslieferung ? _arbeit : null,
                Geaendert = Nachziehen,
            });
        }

        /// <summary>Maskenhaken des Reiters: Pruefung, Schreibschutz und Speichern.</summary>
        private KiMaskenhaken KiHaken() => new KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Schreibgeschuetzt = () => _auslieferung,
            Schreibschutzgrund = () => Texte.SpeichernGesperrt,
            Pruefen = () => Pruefbefund(_arbeit) ?? "",
            Sperrgrund = f => _arbeit.Sorption != null && TeillastKiFelder.Contains(f)
                ? Texte.TeillastSorptionGesperrt : "",
            Speichern = () => Task.FromResult(KiSpeichern()),
        };

        /// <summary>Der Speichern-Lauf ueber die bestehende Speichern-Bindung.</summary>
        private KiKern.KiErgebnis KiSpeichern()
        {
            // A missing Speichern binding or a record without a positive Id is refused. The dialog
            // title replaces the {0} placeholder in the resource text.
            if (Speichern == null || _daten.Id <= 0)
                return KiKern.KiErgebnis.Abgelehnt(WindowsFormsApplication1.MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", Texte.Titel));
            if (_auslieferung)
                return KiKern.KiErgebnis.Abgelehnt(Texte.SpeichernGesperrt);
            // Reports success with a count of 0 and does not call BeiSpeichern.
            if (!_geaendert)  // nichts geaendert, nichts zu schreiben
                return KiKern.KiErgebnis.Ok(_daten.Bezeichner, null, 0);
            BeiSpeichern();
            // A non-empty _meldung after BeiSpeichern is treated as failure and becomes the
            // rejection text. Otherwise success is reported with a count of 1.
            return _meldung.Length > 0 ? KiKern.KiErgebnis.Abgelehnt(_meldung) : KiKern.KiErgebnis.Ok(_daten.Bezeichner, null, 1);
        }

        public void Dispose()
        {
            _kiMaske?.Dispose();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Focus is set once, on the first render and only while _ersterAufbau is still set.
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            await _wurzel.FocusAsync(true);
        }

        private void ListeLaden(string wunsch = null)
        {
            // Any load problem is returned through _listeFehler rather than thrown here.
            _katalog = Katalogladung.Lesen(Katalogzeilen, Texte.Titel, out _listeFehler);
            // Aligns the selection state with the keys now in the catalog. The comparison rows are
            // rebuilt only while comparison is active.
            _auswahl.Abgleichen(_katalog.Select(z => z.Schluessel));
            if (_auswahl.Vergleich) VergleichBauen(); else _vergleichszeilen = null;
            // The wished key wins over the current one. If neither is in the catalog, for example
            // because the row was removed, the first row is chosen.
            string ziel = wunsch ?? _gewaehlt;
            // An empty catalog selects "". ZeileZu then finds no row and the data is empty.
            if (_katalog.Count == 0) { SatzWaehlen(""); return; }
            SatzWaehlen(_katalog.Any(z => z.Schluessel == ziel) ? ziel : _katalog[0].Schluessel);
        }

        private void BeiZeile(string schluessel)
        {
            // Moving to another row with unsaved edits only warns. Choosing the same row again
            // passes, reloads the record and discards the edits.
            if (_geaendert && schluessel != _gewaehlt) { Warnen(WindowsFormsApplication1.MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
            SatzWaehlen(schluessel);
        }

        private void SatzWaehlen(string schluessel)
        {
            _meldung = "";
            _gewaehlt = schluessel ?? "";
            var zeile = ZeileZu(_gewaehlt);
            _satzFehler = "";
            // The read runs only for an existing row. Katalogladung.Satz reports a read problem
            // through _satzFehler.
            var satz = zeile != null
                ? Katalogladung.Satz(() => Lies?.Invoke(zeile.Id), zeile.Bezeichner, out _satzFehler)
                : null;
            // A read error gives empty data. A row with no record read gives data with only Id and
            // Bezeichner. No row gives empty data.
            _daten = _satzFehler.Length > 0
                ? new KaeltemaschineDaten()
                : satz ?? (zeile != null
                    ? new KaeltemaschineDaten { Id = zeile.Id, Bezeichner = zeile.Bezeichner }
                    : new KaeltemaschineDaten());
            // The record is read-only when the row is protected or the data is marked as
            // Auslieferung.
            _auslieferung = (zeile?.Geschuetzt ?? false) || _daten.Auslieferung;
            Zuruecksetzen();
        }

        private void Zuruecksetzen()
        {
            _arbeit = _daten.Kopie();
            _geaendert = false;
        }

        private Katalogfilterzeile ZeileZu(string schluessel)
            => _katalog.FirstOrDefault(z => z.Schluessel == schluessel);
        private string Fokusname => ZeileZu(_gewaehlt)?.Bezeichner ?? "";

        // --- Felder und Spalten ---
        private IReadOnlyList<ValueTuple<int, string>> Rueckkuehleintraege
            => Rueckkuehltexte.Select((t, i) => (i, t)).ToList();
        /// <summary>
        /// A null or out-of-range position fails the check and yields "", e.g. position 5 with
        /// three texts.
        /// </summary>
        private string RueckkuehlText(int? platz) => platz >= 0 && platz < Rueckkuehltexte.Count ? Rueckkuehltexte[platz.Value] : "";
        private IReadOnlyList<KaeltemittelListeneintrag> KaeltemittelListe
            => Kaeltemittelliste ?? System.Array.Empty<KaeltemittelListeneintrag>();

        /// <summary>Dropdown ins Kaeltemittelfeld: uebernimmt den Code des gewaehlten
        /// Eintrags.</summary>
        private void BeiKaeltemittel(KaeltemaschineDaten d, int? platz)
        {
            // A negative position changes nothing. A null position passes this check but fails the
            // next one, so the code is cleared to "".
            if (platz < 0) return;
            string code = platz < KaeltemittelListe.Count ? KaeltemittelListe[platz.Value].Code : "";
            Feld(d, () => d.Kaeltemittel = code);
        }

        /// <summary>Uebernimmt das GWP aus dem passenden Kaeltemitteleintrag, sofern dort
        /// eines hinterlegt ist.</summary>
        private void GwpUebernehmen(KaeltemaschineDaten d)
        {
            var e = KaeltemittelLesung.Eintrag(KaeltemittelListe, d.Kaeltemittel);
            // The GWP is set only when the matching entry has a value. Otherwise the record's
            // existing GWP stays.
            if (e?.Gwp.HasValue == true) Feld(d, () => d.Gwp = e.Gwp);
        }

        /// <summary>Kaeltemittelfeld mit Auswahlliste und GWP.</summary>
        private RenderFragment Kaeltemittellesung(KaeltemaschineDaten d, bool bedienbar) => __builder =>
            EPOS.UI.Bausteine.Kaeltemittelbaustein.KaeltemittelBaustein(
                __builder, typeof(Tastenfolge), KaeltemittelListe, d.Kaeltemittel,
                neu => Feld(d, () => d.Kaeltemittel = neu),
                () => d.Kaeltemittel = "",
                () => d.Gwp, true, bedienbar, Texte.KaeltemittelInfo);
    }
}
