/*
 * Gives the refrigeration-machine catalog dialog its handling of type maps, the operating-point
 * query, field edits, summary figures, saving and creating, the selection bar, comparison,
 * deletion and duplication. Everything centres on two sets: _arbeit, which is edited, and _daten,
 * which it is compared against through Abweichungen. The _auslieferung flag blocks every change to
 * _arbeit. Several flows run in two steps: an opening method prepares state and raises a flag, and
 * a result handler later reads that state. Examples are TypwahlOeffnen/TypwahlErgebnis,
 * BeiNeu/NeuErgebnis and BeiLoeschen/BeiLoeschfrage. Service callbacks are optional, and a null
 * callback usually turns the matching action into a silent no-op.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Kältemaschinen-Katalog: Liste, Stammblatt mit Kennlinie, Übernahme aus einem Typkennfeld,
/// Auskunft an Betriebspunkten sowie Vergleich, Anlegen, Duplizieren und Löschen.
///
/// <para>
/// Ein ausgelieferter Satz wird nicht gespeichert; das Löschen fragt über die eigene Loeschfrage
/// nach, Meldungen gehen in die Statuszeile.
/// </para>
/// </summary>
public partial class KaeltemaschineKatalogDialog : ComponentBase, IDisposable
{
    #region Typkennfeld

    /// <summary>
    /// Renders the type-map table with fixed sequence numbers 0 to 4. Blazor diffs by these
    /// numbers, so they must stay constant literals and must not be computed.
    /// </summary>
    private RenderFragment Typtafel(KaeltemaschineTypkennfeldAnsicht a) =>
        b =>
        {
            b.OpenComponent<Kennfeldtafel>(0);
            b.AddAttribute(1, nameof(Kennfeldtafel.Spalten), a.Spalten);
            b.AddAttribute(2, nameof(Kennfeldtafel.Zeilen), a.Zeilen);
            b.AddAttribute(3, nameof(Kennfeldtafel.Bezeichnung), Texte.TypkennfeldStuetzstellen);
            b.AddAttribute(4, nameof(Kennfeldtafel.Klasse), "epos-kaeltemaschine-typtafel");
            b.CloseComponent();
        };

    /// <summary>Die Typkennfelder als Auswahleinträge.</summary>
    private IReadOnlyList<(int Index, string Anzeige)> Typkennfeldeintraege => Eintraege(Typkennfeldnamen ?? Array.Empty<string>());

    /// <summary>
    /// Only Skalieren picks the scaling title. Every other mode, Zu included, gets the
    /// curve-adoption title.
    /// </summary>
    private string TypwahlTitel => _typwahl == Typwahl.Skalieren ? Texte.KnopfSkalieren : Texte.KnopfKurveTypkennfeld;

    /// <summary>
    /// Die Wahl eines Typkennfelds — entweder zur Übernahme der Teillastkurve oder zum Skalieren
    /// in einen neuen Satz.
    /// </summary>
    private void TypwahlOeffnen(Typwahl art)
    {
        // Adopting a curve writes into the working set, which a delivered set refuses. Scaling is
        // still allowed there because it creates a separate new set.
        if (art == Typwahl.Kurve && _auslieferung) { Warnen(Texte.SpeichernGesperrt); return; }
        // Das Skalieren legt einen neuen Satz an — ungespeicherte Arbeit ginge verloren.
        if (art == Typwahl.Skalieren && _geaendert) { Warnen(WindowsFormsApplication1.MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        // Setting the mode opens the dialog. The selection, the message and both scaling overrides
        // are reset so that nothing from an earlier pick carries over.
        _typwahl = art;
        _typwahlPlatz = null;
        _typwahlMeldung = "";
        _skalierLeistung = null;
        _skalierEer = null;
    }

    /// <summary>
    /// Zu is the closed state that the opening check and TypwahlTitel test against.
    /// </summary>
    private void TypwahlSchliessen() { _typwahl = Typwahl.Zu; _typwahlMeldung = ""; }

    private void TypwahlErgebnis(bool ok)
    {
        if (!ok) { TypwahlSchliessen(); return; }
        // The chosen position is checked against the name list. A null index, a missing list or an
        // out-of-range index (e.g. 3 with two names) all give an empty name.
        var name = _typwahlPlatz is { } i && Typkennfeldnamen is not null && i >= 0 && i < Typkennfeldnamen.Count
            ? Typkennfeldnamen[i]
            : "";
        // An empty name keeps the dialog open and shows a prompt to choose a type map.
        if (name.Length == 0) { _typwahlMeldung = Texte.MeldungTypkennfeldWaehlen; return; }

        if (_typwahl == Typwahl.Kurve)
        {
            // A missing callback and a null curve are treated alike, so the dialog stays open with
            // the same prompt.
            var kurve = KurveAusTypkennfeld?.Invoke(name);
            if (kurve is null) { _typwahlMeldung = Texte.MeldungTypkennfeldWaehlen; return; }
            // Copies only the six part-load curve fields into the working set and leaves all other
            // fields untouched.
            _arbeit.TeillastWegIndex = kurve.TeillastWegIndex;
            _arbeit.KurveA = kurve.KurveA;
            _arbeit.KurveB = kurve.KurveB;
            _arbeit.KurveC = kurve.KurveC;
            _arbeit.KurveLastgradMin = kurve.KurveLastgradMin;
            _arbeit.VerdichterregelungIndex = kurve.VerdichterregelungIndex;
            // Closing comes before Nachziehen, and Nachziehen comes before the status line,
            // because Nachziehen clears _status. Reversing them would erase the confirmation.
            TypwahlSchliessen();
            Nachziehen();
            _status = string.Format(CultureInfo.CurrentCulture, Texte.KurveUebernommen, name);
            return;
        }

        // Without a scaling service the dialog simply stays open with no message.
        if (Skalieren is null) { return; }
        // The optional capacity and EER are passed as entered; null means no override was typed.
        var ergebnis = Skalieren(name, _skalierLeistung, _skalierEer);
        // On failure the dialog stays open and shows the service's message, or the generic error
        // when that message is empty.
        if (ergebnis.Satz is null) { _typwahlMeldung = ergebnis.Meldung is { Length: > 0 } m ? m : Texte.Fehler; return; }

        TypwahlSchliessen();
        _meldung = "";
        // The scaled result becomes the pending new set in the create dialog. Nothing is written
        // here; writing happens in NeuErgebnis.
        _neu = ergebnis.Satz;
        // Id 0 and Auslieferung false make the copy count as an own, not yet stored set, whatever
        // the service returned.
        _neu.Id = 0;
        _neu.Auslieferung = false;
        _neuMeldung = "";
        _neuOffen = true;
    }

    #endregion

    #region Auskunft: Leistung und EER an gewählten Betriebspunkten

    /// <summary>Die Bezeichnungen A, B, C, D der vier Kästen.</summary>
    private static string AuskunftName(int index) => ((char)('A' + index)).ToString();

    private void AuskunftOeffnen()
    {
        // Creates four fresh input boxes, labelled A to D by AuskunftName, and drops earlier
        // results and messages.
        _auskunftEingaben = Enumerable.Range(0, 4).Select(_ => new Auskunftseingabe()).ToArray();
        _auskunftZeilen = null;
        _auskunftMeldung = "";
        _auskunftOffen = true;
    }

    private void AuskunftSchliessen() { _auskunftOffen = false; _auskunftZeilen = null; _auskunftMeldung = ""; }

    /// <summary>
    /// Der Aufruf gilt für den Arbeitssatz ebenso wie für einen Ausgelieferten — er rechnet, ändert
    /// nichts am Satz und schreibt nichts.
    /// </summary>
    private void AuskunftRechnen()
    {
        // Without a query service the button does nothing.
        if (Auskunft is null) { return; }
        // Each input is named by its position, so index 0 becomes "A" and index 3 becomes "D".
        var eingaben = _auskunftEingaben
            .Select((e, i) => new KaeltemaschineAuskunftEingabe(AuskunftName(i), e.Aussen, e.Lastgrad))
            .ToList();
        // A delivered set is evaluated from _daten. Otherwise _arbeit is used, including any
        // unsaved edits.
        var ergebnis = Auskunft(_auslieferung ? _daten : _arbeit, eingaben);
        _auskunftZeilen = ergebnis.Zeilen;
        // A message appears only when no rows came back. A result with rows clears any earlier
        // message.
        _auskunftMeldung = ergebnis.Zeilen is null
            ? ergebnis.Meldung is { Length: > 0 } m ? m : Texte.Fehler
            : "";
    }

    /// <summary>Der Zusatz einer Zeile — Takten und Randwert.</summary>
    private string AuskunftVermerk(KaeltemaschineAuskunftZeile z)
    {
        // Both flags set gives the cycling text and the limit text joined by " · "; neither gives
        // an empty string.
        List<string> teile = [];
        if (z.Takt) { teile.Add(Texte.AuskunftTakt); }
        if (z.Randwert) { teile.Add(Texte.AuskunftRand); }
        return string.Join(" · ", teile);
    }

    #endregion

    #region Was die Eingabe an Nachberechnung trägt

    /// <summary>
    /// Ein Feld des Arbeitssatzes oder des neuen Satzes. Ein ausgelieferter Arbeitssatz nimmt keine
    /// Änderung an; beim Arbeitssatz wird der Änderungsmerker nachgezogen, beim neuen Satz die
    /// Meldung geleert.
    /// </summary>
    private void Feld(KaeltemaschineDaten d, Action schritt)
    {
        // The check is by reference, so only edits to the working set itself are blocked for a
        // delivered set. Edits to _neu always run.
        if (ReferenceEquals(d, _arbeit) && _auslieferung) { return; }
        schritt();
        if (ReferenceEquals(d, _arbeit))
        {
            // Edits to the working set recompute the change flag, while edits to the new set only
            // clear its dialog message.
            Nachziehen();
        }
        else
        {
            _neuMeldung = "";
        }
    }

    /// <summary>Ein Feld eines Kennlinienpunktes — gesperrt beim ausgelieferten Satz.</summary>
    private void Punktfeld(Action schritt)
    {
        // Curve points always belong to the working set, so only the delivered flag is checked.
        if (_auslieferung) { return; }
        schritt();
        Nachziehen();
    }

    /// <summary>Fügt der Kennlinie einen Punkt an.</summary>
    private void PunktAnlegen()
    {
        // A point is added only when a stored set is loaded, that is when _daten.Id is positive.
        if (_auslieferung || _daten.Id <= 0) { return; }
        _arbeit.Kennlinie.Add(new KaeltemaschinePunktDaten());
        Nachziehen();
    }

    /// <summary>Entfernt einen Punkt der Kennlinie.</summary>
    private void PunktEntfernen(int index)
    {
        // An index outside 0..Count-1 is ignored instead of throwing.
        if (_auslieferung || index < 0 || index >= _arbeit.Kennlinie.Count) { return; }
        _arbeit.Kennlinie.RemoveAt(index);
        Nachziehen();
    }

    /// <summary>Bestimmt den Änderungsmerker neu und leert Meldung und Status.</summary>
    private void Nachziehen()
    {
        // The flag comes from counting differences, so typing a value back to its original clears
        // it again. Because message and status are wiped, callers must set any status after
        // calling this.
        _geaendert = _arbeit.Abweichungen(_daten) > 0;
        _meldung = "";
        _status = "";
    }

    #endregion

    #region Zahlen

    /// <summary>Die Zeile unter dem Namen: Firma, Rückkühlart und Herkunft des Satzes.</summary>
    private string Unterzeile
    {
        get
        {
            // An empty identifier gives an empty subtitle, not a line holding only the origin.
            if (_daten.Bezeichner.Length == 0) { return ""; }

            // The firm and the cooling type appear only when non-empty, and the origin is always
            // last. For example firm "X" with no cooling text gives "X · " followed by the origin
            // text.
            List<string> teile = new(3);
            if (_daten.Firma.Length > 0) { teile.Add(_daten.Firma); }
            var art = RueckkuehlText(_daten.RueckkuehlartIndex);
            if (art.Length > 0) { teile.Add(art); }
            teile.Add(_auslieferung ? WindowsFormsApplication1.MyResource.Resource.ADM_SB_AUSLIEFERUNG : WindowsFormsApplication1.MyResource.Resource.ADM_SB_EIGENER_SATZ);
            return string.Join(" · ", teile);
        }
    }

    private IReadOnlyList<Stammblattkennzahl> Kennzahlen
    {
        get
        {
            // With an empty identifier no figures are shown.
            if (_daten.Bezeichner.Length == 0) { return Array.Empty<Stammblattkennzahl>(); }

            // Three figures: rated cooling capacity with at most one decimal and the kW unit,
            // rated EER, and the number of curve points.
            return new[]
            {
                new Stammblattkennzahl(Zahl(_daten.Nennkaelteleistung, "0.#", Texte.EinheitKw), Texte.LabelNennkaelteleistung),
                new Stammblattkennzahl(Zahl(_daten.NennEer, "0.0#"), Texte.LabelNennEer),
                new Stammblattkennzahl(_daten.Kennlinie.Count.ToString(CultureInfo.CurrentCulture), Texte.GruppeKennlinie),
            };
        }
    }

    /// <summary>
    /// Eine Zahl im gegebenen Format mit Einheit — ein nicht gesetzter Wert erscheint als Strich.
    /// </summary>
    private static string Zahl(double? wert, string format, string einheit = "") =>
        wert.HasValue ? (wert.Value.ToString(format, CultureInfo.CurrentCulture) + " " + einheit).Trim() : "–";

    /// <summary>
    /// Die Betriebsdaten in der Tabellenansicht — eine Zeile je Eintrag, dieselbe Ordnung wie auf
    /// dem Blatt (<paramref name="d"/> als Parameter, weil der Vergleich auch andere Sätze zeigt).
    /// </summary>
    private IReadOnlyList<Stammblattwert> Kenndatenwerte(KaeltemaschineDaten d) => new[]
    {
        new Stammblattwert(Texte.LabelBezeichner, d.Bezeichner),
        new Stammblattwert(Texte.LabelFirma, d.Firma),
        new Stammblattwert(Texte.LabelTyp, d.Typ),
        new Stammblattwert(Texte.LabelBeschreibung, d.Beschreibung),
        new Stammblattwert(Texte.LabelNennkaelteleistung, Zahl(d.Nennkaelteleistung, "0.###"), d.Nennkaelteleistung.HasValue ? Texte.EinheitKw : ""),
        new Stammblattwert(Texte.LabelNennEer, Zahl(d.NennEer, "0.0##")),
        // Klartext, nicht die Ordnungszahl
        new Stammblattwert(Texte.LabelKaeltemittel, KaeltemittelLesung.Anzeige(KaeltemittelListe, d.Kaeltemittel, Texte)),
        new Stammblattwert(Texte.LabelRueckkuehlart, d.RueckkuehlartIndex is not null ? RueckkuehlText(d.RueckkuehlartIndex) : Texte.RueckkuehlartKeine),
        new Stammblattwert(Texte.LabelMindestteillast, Zahl(d.Mindestteillast, "0.#"), d.Mindestteillast.HasValue ? Texte.EinheitProzent : ""),
        new Stammblattwert(Texte.LabelHilfsstrom, d.Hilfsstrom.HasValue ? Zahl(d.Hilfsstrom, "0.###") : Texte.HilfsstromLeer, d.Hilfsstrom.HasValue ? Texte.EinheitKw : ""),
        new Stammblattwert(Texte.LabelKaltwasserMin, Zahl(d.KaltwasserMin, "0.#"), d.KaltwasserMin.HasValue ? Texte.EinheitGradC : ""),
        new Stammblattwert(Texte.LabelGeraetekosten, d.Geraetekosten.HasValue ? Zahl(d.Geraetekosten, "#,##0.##") : Texte.HinweisKostenverwaltung, d.Geraetekosten.HasValue ? Texte.EinheitEuro : ""),
        new Stammblattwert(Texte.LabelGeraeteart, Text(Texte.Geraetearten, d.GeraeteartIndex, Texte.GeraeteartAusRueckkuehlung)),
        new Stammblattwert(Texte.LabelGwp, Zahl(d.Gwp, "#,##0.#")),
        new Stammblattwert(Texte.LabelFuellmenge, Zahl(d.Fuellmenge, "0.0##"), d.Fuellmenge.HasValue ? Texte.EinheitKg : ""),
        new Stammblattwert(Texte.LabelSaisonArt, Text(Texte.SaisonArten, d.SaisonArtIndex, Texte.SaisonArtKeine)),
        new Stammblattwert(Texte.LabelSaisonkennzahl, Zahl(d.Saisonkennzahl, "0.0##")),
    };

    private string Aenderungshinweis
    {
        get
        {
            // The count is taken again here instead of being cached, so the hint follows the
            // latest edits.
            if (!_geaendert) { return ""; }
            var anzahl = _arbeit.Abweichungen(_daten);
            // Exactly one difference uses the singular text; any other count is formatted into the
            // plural text.
            return anzahl == 1
                ? WindowsFormsApplication1.MyResource.Resource.ADM_SB_GEAENDERT_EINS
                : string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.ADM_SB_GEAENDERT, anzahl);
        }
    }

    #endregion

    #region Sichern, Anlegen, Wählen, Ablegen

    /// <summary>Der Prüfbefund eines Satzes — null, wenn die Prüfung nichts meldet.</summary>
    private string? Pruefbefund(KaeltemaschineDaten d)
    {
        // A missing check callback, null or an empty string all count as passing.
        var befund = Pruefen?.Invoke(d);
        return string.IsNullOrEmpty(befund) ? null : befund;
    }

    /// <summary>
    /// Sichert den ganzen Arbeitssatz. Ein ausgelieferter Satz wird abgelehnt, ein unveränderter
    /// oder ungespeicherter übergangen.
    /// </summary>
    private void BeiSpeichern()
    {
        // The delivered check runs first, so even an unchanged delivered set produces the refusal
        // in the status line.
        _meldung = "";
        if (_auslieferung) { SpeichernAbgelehnt(Texte.SpeichernGesperrt); return; }
        // Unchanged sets, sets without a stored Id and a missing save service are passed over
        // silently.
        if (!_geaendert || _daten.Id <= 0 || Speichern is null) { return; }

        // Validation runs before any write, and its finding blocks saving.
        var pruefung = Pruefbefund(_arbeit);
        if (pruefung is not null) { SpeichernAbgelehnt(pruefung); return; }

        // The write is handed over as a delegate together with the identifier. The factory builds
        // a failed result from message g that carries the working set's Id.
        var ergebnis = Katalogladung.Schreiben(() => Speichern(_arbeit), _arbeit.Bezeichner, g => new KaeltemaschineSpeicherErgebnis(false, g, _arbeit.Id));
        if (!ergebnis.Ok) { SpeichernAbgelehnt(ergebnis.Meldung is { Length: > 0 } m ? m : Texte.Fehler); return; }

        // The flag is cleared before the list reload. The returned Id is passed as an
        // invariant-culture string.
        _geaendert = false;
        ListeLaden(ergebnis.Id.ToString(CultureInfo.InvariantCulture));
        // The status is set after the reload and shows the local time as HH:mm.
        _status = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.ADM_STATUS_GESPEICHERT, DateTime.Now.ToString("HH:mm", CultureInfo.CurrentCulture));
    }

    /// <summary>Zurück auf den gespeicherten Satz.</summary>
    private void BeiVerwerfen()
    {
        // Resets the working set and clears the warning. The status line is left as it is.
        Zuruecksetzen();
        _meldung = "";
    }

    /// <summary>
    /// Der Anlegen-Knopf — ein leerer Satz im Anlegen-Dialog, gespeichert erst bei dessen
    /// Bestätigung.
    /// </summary>
    private void BeiNeu()
    {
        // Without a save service there is no way to store a new set, so the dialog is not opened.
        if (Speichern is null) { return; }
        // Opening the create dialog with unsaved edits is refused with a warning.
        if (_geaendert) { Warnen(WindowsFormsApplication1.MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        _meldung = "";
        _neu = new KaeltemaschineDaten();
        _neuMeldung = "";
        _neuOffen = true;
    }

    private void NeuSchliessen() { _neuOffen = false; _neuMeldung = ""; }

    /// <summary>Das Ergebnis des Anlegen-Dialogs — prüfen, speichern und den neuen Satz wählen.</summary>
    private void NeuErgebnis(bool ok)
    {
        if (!ok) { NeuSchliessen(); return; }
        if (Speichern is null) { return; }

        // Id is forced to 0 again before validation and writing. This also covers sets that
        // arrived through scaling.
        _neu.Id = 0;
        var pruefung = Pruefbefund(_neu);
        // Validation and write failures stay inside the create dialog, which remains open.
        if (pruefung is not null) { _neuMeldung = pruefung; return; }

        var ergebnis = Katalogladung.Schreiben(() => Speichern(_neu), _neu.Bezeichner, g => new KaeltemaschineSpeicherErgebnis(false, g, 0));
        if (!ergebnis.Ok) { _neuMeldung = ergebnis.Meldung is { Length: > 0 } m ? m : Texte.Fehler; return; }

        // The trimmed name is kept before closing so the status line can show it afterwards.
        var name = _neu.Bezeichner.Trim();
        NeuSchliessen();
        // Selection and comparison are dropped before the reload, which receives the new Id.
        _auswahl.Aufheben();
        _vergleichszeilen = null;
        ListeLaden(ergebnis.Id.ToString(CultureInfo.InvariantCulture));
        _status = string.Format(CultureInfo.CurrentCulture, Texte.Angelegt, name);
    }

    #endregion

    #region Leiste, Kästchen und Verlauf

    /// <summary>
    /// While the sheet is already open, a default callback is passed, so the control gets no open
    /// handler.
    /// </summary>
    private Microsoft.AspNetCore.Components.EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

    /// <summary>
    /// Die Handlungen der Auswahlleiste: Vergleichen, Duplizieren (nur mit Dienst), Schloss und
    /// Löschen (nur mit Dienst).
    /// </summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        // Compare is always present and needs at least two rows. Duplicate allows at most one row,
        // and delete is added last with its blocking reason.
        List<Auswahlhandlung> handlungen = new(4)
        {
            new Auswahlhandlung(Filtertexte.Vergleichen, _vergleichen)
            {
                Mindestens = 2, ZahlGrund = WindowsFormsApplication1.MyResource.Resource.ADM_AW_VERGLEICHEN_GRUND,
                Gedrueckt = _auswahl.Vergleich,
            },
        };
        // Ohne Duplizier-Dienst fehlt der Knopf.
        if (Duplizieren is not null)
        {
            handlungen.Add(new Auswahlhandlung(Texte.KnopfDuplizieren, _duplizieren) { Hoechstens = 1, ZahlGrund = WindowsFormsApplication1.MyResource.Resource.ADM_AW_DUPLIZIEREN_GRUND });
        }
        // The lock action is added only when _schloss.Handlung returns one.
        var schlossHandlung = _schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele);
        if (schlossHandlung is not null) { handlungen.Add(schlossHandlung); }
        if (Loeschen is not null) { handlungen.Add(new Auswahlhandlung(Texte.KnopfLoeschen, _loeschen) { Sperrgrund = LoeschSperrgrund }); }
        return handlungen;
    }

    /// <summary>Ob die Zeile zum Schlüssel geschützt ist.</summary>
    private bool Geschuetzt(string schluessel) => ZeileZu(schluessel)?.Geschuetzt ?? false;

    /// <summary>Der Sperrgrund des Löschens, wenn alle gewählten Zeilen geschützt sind.</summary>
    private string LoeschSperrgrund
    {
        get
        {
            // Deletion is blocked only when there are targets and every one of them is protected.
            // A mixed selection stays allowed.
            var ziele = _auswahl.Ziele(_gewaehlt);
            return ziele.Count > 0 && ziele.All(Geschuetzt) ? WindowsFormsApplication1.MyResource.Resource.ADM_AW_LOESCHEN_GESPERRT : "";
        }
    }

    /// <summary>Meldung ohne Bestätigung.</summary>
    private void Warnen(string? text) => _meldung = text ?? "";

    /// <summary>Statuszeile, keine Dialogbox.</summary>
    private void SpeichernAbgelehnt(string? grund)
    {
        // A refusal shows in the warning and in the status line, and the status line is marked as
        // an error.
        Warnen(grund);
        _status = grund ?? "";
        _statusFehler = true;
    }

    #endregion

    #region Der Vergleich

    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        // After the checkboxes change, an active comparison is rebuilt so its columns match the
        // new selection.
        _auswahl.Setzen(gewaehlte);
        if (_auswahl.Vergleich) { VergleichBauen(); } else { _vergleichszeilen = null; }
    }

    private void BeiAufheben()
    {
        _auswahl.Aufheben();
        _vergleichszeilen = null;
    }

    private void BeiVergleichen()
    {
        // The toggle returns the new state: true builds the comparison, false drops it.
        if (_auswahl.VergleichUmschalten()) { VergleichBauen(); } else { _vergleichszeilen = null; }
    }

    private void BeiVergleichZurueck()
    {
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Die Spalten des Vergleichs — aus der Übersicht des Dienstes, sonst aus den Stammdaten des
    /// geladenen Datensatzes samt Kennlinienzahl und Herkunft.
    /// </summary>
    private void VergleichBauen()
    {
        // Each selected key gets a header, which is the row's identifier or the raw key when no
        // row is found.
        var ziele = _auswahl.Gewaehlte;
        _vergleichskoepfe = ziele.Select(s => ZeileZu(s)?.Bezeichner ?? s).ToList();
        List<IReadOnlyList<Vergleichsfeld>> spalten = new(ziele.Count);
        foreach (var schluessel in ziele)
        {
            var zeile = ZeileZu(schluessel);
            // When an overview service exists, every column comes from it. A unit is appended in
            // brackets unless it is empty or "-", so "Leistung" with "kW" becomes "Leistung [kW]".
            if (UebersichtZuId is not null)
            {
                var werte = (zeile is null ? null : UebersichtZuId(zeile.Id)) ?? Array.Empty<Parameterwert>();
                spalten.Add(werte.Select(w => new Vergleichsfeld(w.Eintrag.Spalte, w.Eintrag.Einheit.Length > 0 && w.Eintrag.Einheit != "-" ? $"{w.Eintrag.Anzeigetext} [{w.Eintrag.Einheit}]" : w.Eintrag.Anzeigetext, w.Wert)).ToList());
                continue;
            }
            // Otherwise the full set is read. A missing row or a null load gives an empty set, so
            // the column still exists and stays aligned with its header.
            var d = (zeile is null ? null : Katalogladung.SatzDazu(() => Lies?.Invoke(zeile.Id), zeile.Bezeichner, ref _satzFehler)) ?? new KaeltemaschineDaten();
            // Die Stammdaten des geladenen Satzes, nicht der Übersichtszeile
            var felder = Kenndatenwerte(d).Skip(1).Select((w, i) => new Vergleichsfeld("F" + i, w.Name, (w.Wert + " " + w.Einheit).Trim())).ToList();
            // Each set-based column ends with the curve point count and the origin, which is
            // derived from the row's protection flag.
            felder.Add(new Vergleichsfeld("KENNLINIE", Texte.GruppeKennlinie, string.Format(CultureInfo.CurrentCulture, Texte.KennlinieAnzahl, d.Kennlinie.Count)));
            felder.Add(new Vergleichsfeld("HERKUNFT", WindowsFormsApplication1.MyResource.Resource.ADM_VG_HERKUNFT, Geschuetzt(schluessel) ? WindowsFormsApplication1.MyResource.Resource.ADM_SB_AUSLIEFERUNG : WindowsFormsApplication1.MyResource.Resource.ADM_SB_EIGENER_SATZ));
            spalten.Add(felder);
        }
        // The column lists are turned into comparison rows in one step.
        _vergleichszeilen = Vergleichsbau.AusFeldern(spalten);
    }

    private void BeiLoeschen()
    {
        // Without a delete service nothing happens.
        if (Loeschen is null) { return; }
        // Ungespeicherte Arbeit ginge beim Neuladen nach dem Löschen sonst verloren.
        if (_geaendert) { Warnen(WindowsFormsApplication1.MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        // When there are no targets the action is ignored.
        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0) { return; }
        // Geschützte Sätze bleiben ungelöscht und werden in der Frage genannt.
        List<string> loeschziele = ziele.Where(z => !Geschuetzt(z)).ToList();
        // Protected rows are collected by display name so the question can list them.
        List<string> bleiben = ziele.Where(Geschuetzt).Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        // If every target is protected, only the blocking reason is shown and no question is
        // asked.
        if (loeschziele.Count == 0) { Warnen(LoeschSperrgrund); return; }
        // The targets and the number of kept rows are stored for BeiLoeschfrage, which runs after
        // the user answers.
        _loeschziele = loeschziele;
        _loeschBleiben = bleiben.Count;
        var namen = loeschziele.Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        // One target is named in the singular question; several are counted and listed, separated
        // by commas.
        var frage = namen.Count == 1
            ? string.Format(CultureInfo.CurrentCulture, Texte.FrageLoeschen, namen[0])
            : string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.ADM_LOESCHEN_FRAGE_MEHR, namen.Count, string.Join(", ", namen));
        // Kept protected sets are appended to the question.
        if (bleiben.Count > 0) { frage += " " + string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", bleiben)); }
        _loeschfrageText = frage;
        _loeschfrage = true;
    }

    /// <summary>
    /// Nach der Bestätigung werden die ungeschützten Ziele gelöscht; die Statuszeile nennt, wie
    /// viele gelöscht wurden und wie viele blieben.
    /// </summary>
    private void BeiLoeschfrage(bool? ja)
    {
        // The question closes first. Any answer other than an explicit yes, null included, deletes
        // nothing.
        _loeschfrage = false;
        if (ja != true || Loeschen is null) { return; }
        var ok = 0;
        var letzter = "";
        var meldung = "";
        // Rows that can no longer be found are skipped. Only the first failure message is kept.
        foreach (var schluessel in _loeschziele)
        {
            var zeile = ZeileZu(schluessel);
            if (zeile is null) { continue; }
            var ergebnis = Katalogladung.Loeschen(() => Loeschen(zeile.Id), zeile.Bezeichner, g => new KaeltemaschineSpeicherErgebnis(false, g, zeile.Id));
            if (ergebnis.Ok) { ok++; letzter = zeile.Bezeichner; }
            else if (meldung.Length == 0) { meldung = ergebnis.Meldung is { Length: > 0 } m ? m : Texte.Fehler; }
        }
        // wahl counts the whole selection, protected rows included. Example: 4 selected with 1
        // protected gives 3 targets; if 2 succeed, blieben is 2.
        var wahl = _loeschziele.Count + _loeschBleiben;
        var blieben = wahl - ok;
        _loeschziele = [];
        // The list is reloaded only when something was actually deleted.
        if (ok > 0) { ListeLaden(null); }
        if (meldung.Length > 0) { Warnen(meldung); }
        if (ok == 0) { return; }
        // A single selection names the deleted set. Otherwise the status counts the deletions,
        // adding the remaining count when any rows stayed.
        _status = wahl == 1
            ? string.Format(CultureInfo.CurrentCulture, Texte.Geloescht, letzter)
            : blieben > 0 ? string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.ADM_MSG_GELOESCHT_BLEIBEN, ok, blieben) : string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.ADM_MSG_GELOESCHT, ok);
    }

    #endregion

    #region Duplizieren

    private void BeiDuplizieren()
    {
        if (Duplizieren is null) { return; }
        // Ungespeicherte Arbeit ginge sonst verloren.
        if (_geaendert) { Warnen(WindowsFormsApplication1.MyResource.Resource.ADM_MSG_UNGESPEICHERT); return; }
        var ziele = _auswahl.Ziele(_gewaehlt);
        // Duplication needs exactly one target; any other count returns silently.
        if (ziele.Count != 1) { return; }
        _duplizierQuelle = ziele[0];
        _meldung = "";
        // The name proposal is checked against the catalog with NameVergeben, so the suggested
        // name is one not yet in use.
        _kopievorschlag = Katalogkopie.Namensvorschlag(ZeileZu(_duplizierQuelle)?.Bezeichner ?? "", NameVergeben);
        // The copy itself happens only after the duplicate question is confirmed.
        _duplizierfrage = true;
    }

    /// <summary>Ob ein Bezeichner im Katalog schon vergeben ist.</summary>
    private bool NameVergeben(string name) => _katalog.Any(z => string.Equals(z.Bezeichner, (name ?? "").Trim(), StringComparison.Ordinal));

    /// <summary>
    /// Returns null for a free name and the occupied text otherwise, which makes it usable as a
    /// validator.
    /// </summary>
    private string? NameBelegt(string name) => NameVergeben(name) ? Texte.NameBelegt : null;

    #endregion
}
