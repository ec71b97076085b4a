using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Dialog des Berechnungsgewerks ZAPFPROFIL.
///
/// <see cref="KatalogNeuLesen"/> liest den ausgewiesenen Katalogstand nach jedem gespeicherten
/// Tagesgang-/Kategorien-Editor nach; <see cref="BerichtigungGeaendert"/> tut dies nach einem neuen
/// Berichtigungsstand und stößt die Vorschau neu an.
/// </summary>
public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    // --- Geflecht -------------------------------------------------------------------------------

    /// <summary>Zeilen des Kennzahlenblocks einer Ansicht: Kennzeichen, Betrag und Vermerk.</summary>
    private IEnumerable<(string Kennzeichen, string Betrag, string Vermerk)> Kennzahlzeilen(
        ZapfprofilAnsichtDaten a)
    {
        ZapfprofilKennzahlenDaten k = a.Kennzahlen;
        string kwh = Energieeinheit.KWh.Text;
        yield return (Texte.KennzahlZapfung, Zahl(k.JahresbedarfZapfungKwh, "N0") + " " + kwh + "/a", "");
        yield return (Texte.KennzahlZirkulation, Zahl(k.JahresverlustZirkulationKwh, "N0") + " " + kwh + "/a",
            Texte.KennzahlZirkulationVermerk);
        yield return (Texte.KennzahlGesamt, Zahl(k.JahresbedarfGesamtKwh, "N0") + " " + kwh + "/a",
            Texte.KennzahlZirkulationsanteil + " " + Prozent(k.Zirkulationsanteil));
        // Litres per day appear only as a note when present; the row itself is always shown.
        yield return (Texte.KennzahlTagesmittel, Zahl(k.TagesmittelZapfungKwh, "N0") + " " + kwh + "/d",
            k.ZapfungLiterJeTag is { } lpt ? Format(Texte.KennzahlLiterJeTag, Zahl(lpt, "N0")) : "");
        if (k.SpezifischKwhJeEinheitJahr is { } spez)
        {
            yield return (Format(Texte.KennzahlSpezifisch, a.Titel),
                Zahl(spez, "N0") + " " + kwh + "/(" + k.SpezifischEinheit + "·a)", "");
        }
        if (k.VolllaststundenH is { } vlh)
        {
            yield return (Texte.KennzahlVolllast, Zahl(vlh, "N0") + " h/a", Texte.KennzahlVolllastVermerk);
        }
        if (k.GroessterStundenwertKw is { } spitze)
        {
            yield return (Texte.KennzahlGroessterStundenwert, Zahl(spitze, "N1") + " kW",
                k.VermerkGroessterStundenwert);
        }
        // The row appears only when both the hour count and the threshold are present.
        if (k.StundenUeberSchwelle is { } ueber && k.SchwelleKw is { } schwelle)
        {
            yield return (Format(Texte.KennzahlStundenUeberSchwelle, Zahl(schwelle, "N1")),
                ueber.ToString("N0", CultureInfo.CurrentCulture) + " h/a", "");
        }
        // Simultaneity is always listed, with a dash and no value.
        yield return (Texte.KennzahlGleichzeitigkeit, "—", Texte.KennzahlGleichzeitigkeitVermerk);
    }

    /// <summary>Die stochastische Vorschau liegt gerechnet vor.</summary>
    private bool StochastikGerechnet => _stochastik is { Stochastisch: true,
        Zustand: ZapfprofilVorschauZustand.Gerechnet };

    /// <summary>Kopf der stochastischen Kennzahlen: gerechnet mit Seed und Realisierungen, sonst der
    /// Hinweis auf die laufende Jahresreihe bzw. der Grundtext.</summary>
    private string StochastikKopf => StochastikGerechnet
        ? Format(Texte.KennzahlStochastikGerechnet, Ganz(_stochastik.Seed), Ganz(_stochastik.Realisierungen))
        : JahresreiheLaeuft ? Texte.KennzahlStochastikLaeuft : Texte.KennzahlStochastik;

    /// <summary>Erklärung im Kopf: der Grund einer nicht gerechneten stochastischen Vorschau, sonst der
    /// Hinweis darauf, dass die Kennzahlen aus der Jahresreihe stammen.</summary>
    private string StochastikErklaerung => _stochastik is { Zustand: not ZapfprofilVorschauZustand.Gerechnet } s
        && s.Grund is { Length: > 0 }
            ? _stochastik.Grund
            : StochastikGerechnet ? Texte.KennzahlStochastikJahresreihe : Texte.KennzahlStochastikErklaerung;

    /// <summary>Konsistenzzeilen der sichtbaren Ansicht, nur im Gerechnet-Zustand, nur in der
    /// Expertenstufe.</summary>
    private IReadOnlyList<ZapfprofilKonsistenzDaten> Konsistenzzeilen =>
        StochastikGerechnet && _stufe == ZapfprofilStufe.Experte && _stochastik.Ansichten.Count > 0
            ? (_ansicht >= 0 && _ansicht < _stochastik.Ansichten.Count ? _stochastik.Ansichten[_ansicht] : _stochastik.Ansichten[0])
                .Konsistenzen
            : Array.Empty<ZapfprofilKonsistenzDaten>();

    /// <summary>Statuszeile der Laufanzeige während der Jahresreihe, mit den einstellungsbezogenen
    /// Vorgaben (Seed/Realisierungen).</summary>
    private string JahresreiheLaufText => Format(Texte.StatusJahresreiheLaeuft,
        Ganz(_eingabe.Seed ?? Daten.SeedVorgabe), Ganz(_eingabe.Realisierungen ?? Daten.RealisierungenVorgabe));

    /// <summary>
    /// The fraction is shown as a signed percentage, e.g. 0.0123 gives "+1.23 %"; a missing
    /// deviation shows "–".
    /// </summary>
    private static string Abweichungstext(ZapfprofilKonsistenzDaten k) =>
        k.Abweichung is { } a ? (a * 100).ToString("+0.00;−0.00;0.00", CultureInfo.CurrentCulture) + " %" : "–";

    private string Konsistenztext(ZapfprofilKonsistenzDaten k) => Format(Texte.KennzahlKonsistenzVermerk,
        k.Realisierungen.ToString(CultureInfo.CurrentCulture), Zahl(k.MittelKwh, "N0"), Zahl(k.DeterministischKwh, "N0"),
        Zahl(k.StandardabweichungKwh, "N0"), Zahl(k.ToleranzKwh, "N0")) + " · "
            + (k.Erfuellt ? Texte.KonsistenzErfuellt : Texte.KonsistenzAbweichend);

    /// <summary>
    /// A missing value gives an empty text here but "–" in Ganz.
    /// </summary>
    private static string Klammer(int? wert) => wert is { } w ? "(" + w.ToString(CultureInfo.CurrentCulture) + ")" : "";
    private static string Ganz(int? wert) => wert is { } w ? w.ToString(CultureInfo.CurrentCulture) : "–";

    /// <summary>Meldungen einer Zone, nur bei aktueller Vorschau und vollständiger Zone.</summary>
    private IEnumerable<ZapfprofilMeldung> ZonenMeldungen(int index)
    {
        // A stale preview or an incomplete zone shows no zone messages at all, so old results are
        // not attached to changed entries.
        if (!_vorschauAktuell || _vorschau is null || IstUnvollstaendig(index))
        {
            return [];
        }
        return Meldungen.Where(m => GehoertZu(m, index) && InStufe(m));
    }

    /// <summary>Meldungen der Vorschau, ergänzt um die noch nicht enthaltenen der stochastischen
    /// Rechnung.</summary>
    private IReadOnlyList<ZapfprofilMeldung> Meldungen
    {
        get
        {
            // The preview list is copied, so adding the stochastic messages never changes the
            // preview's own list.
            var erg = new List<ZapfprofilMeldung>(_vorschau?.Meldungen ?? new List<ZapfprofilMeldung>());
            if (_stochastik is not null)
            {
                // Gleiche Meldungen beider Rechnungen fließen nur einmal ein.
                foreach (ZapfprofilMeldung m in _stochastik.Meldungen)
                {
                    // A message counts as a duplicate only when identifier, zone and text all
                    // match; the same identifier with other text is shown twice.
                    if (!erg.Any(x => x.Kennung == m.Kennung && x.Zone == m.Zone && x.Text == m.Text))
                    {
                        erg.Add(m);
                    }
                }
            }
            return erg;
        }
    }

    /// <summary>Meldung gehört zur gewählten Stufe: Grundelementmeldungen, die erst ab Experte gelten,
    /// erscheinen nur dort.</summary>
    private bool InStufe(ZapfprofilMeldung m) => AbExperte || m.Art != ZapfprofilMeldungsart.Grundelement
                                                           || !m.AbExperte;

    /// <summary>Zugehörigkeit einer Meldung zur Zone: über ihre Position, sonst über den Namen, wenn
    /// dieser unter den Zonen eindeutig ist.</summary>
    private bool GehoertZu(ZapfprofilMeldung m, int index)
    {
        // Messages without a zone name never belong to a zone, even if they carry a position.
        if (index < 0 || index >= _eingabe.Zonen.Count || m.Zone.Length == 0)
        {
            return false;
        }
        // A given position decides alone, even if the name would point to another zone.
        if (m.Position is { } pos)
        {
            return pos == index;
        }
        string name = (_eingabe.Zonen[index].Name ?? "").Trim();
        // Name matching only counts when exactly one zone carries that trimmed name; with two
        // zones named alike, a message without a position belongs to neither.
        return m.Zone == name && _eingabe.Zonen.Count(z => (z.Name ?? "").Trim() == name) == 1;
    }

    /// <summary>Allgemein angezeigte Meldungen: zonenlose nur bei gerechneter Vorschau, zonenbezogene,
    /// solange sie nicht der gewählten Zone einer aktuellen Vorschau gehören. Meldungen unvollständiger
    /// Zonen entfallen, Grundelementmeldungen ebenso, solange Warnungen anstehen.</summary>
    private IEnumerable<ZapfprofilMeldung> AllgemeineMeldungen
    {
        get
        {
            if (_vorschau is null)
            {
                return [];
            }
            bool warnliste = Warnliste.Count > 0;
            IReadOnlyDictionary<int, ZapfprofilMeldung> unvollstaendig = Unvollstaendige;
            // Zone messages show here when the preview is stale or they do not belong to the
            // selected zone. Messages without a zone show only for a computed preview. Messages
            // carrying the position of an incomplete zone are dropped in both cases.
            return Meldungen.Where(m => InStufe(m) && (!warnliste || m.Art != ZapfprofilMeldungsart.Grundelement)
                                        && !(m.Position is { } pos && unvollstaendig.ContainsKey(pos))
                                        && (m.Zone.Length != 0
                                            ? !_vorschauAktuell || !GehoertZu(m, _wahl)
                                            : _vorschau.Zustand == ZapfprofilVorschauZustand.Gerechnet));
        }
    }

    private string Status => JahresreiheLaeuft
        ? JahresreiheLaufText
        : _lastspitzenLaeuft
            ? Texte.StatusLastspitzenLaeuft
            : LastspitzenStatus is { Length: > 0 } spitze
                ? spitze
                : _stochastik?.Status is { Length: > 0 } s
                    ? s
                    : _vorschau is { } v ? v.Status : "";

    /// <summary>Schreibt den Status in die Leiste, aber nur, wenn er sich geändert hat.</summary>
    private void StatusNachziehen()
    {
        // Comparing with the last shown text keeps the bar from being rewritten on every render
        // when nothing changed.
        if (_leiste == null || Status == _statusGezeigt)
        {
            return;
        }
        _statusGezeigt = Status;
        // While the annual series is running the status text comes from the series, so only the
        // preview can supply the aborted flag; otherwise the stochastic result is the source once
        // it carries its own status.
        ZapfprofilVorschauDaten quelle = !JahresreiheLaeuft && _stochastik?.Status is { Length: > 0 }
            ? _stochastik
            : _vorschau;
        // The aborted mark is suppressed during the annual series, even if the last finished
        // result was aborted.
        bool abgebrochen = !JahresreiheLaeuft && quelle?.Zustand == ZapfprofilVorschauZustand.Abgebrochen;
        _leiste.Zeigen(Status, abgebrochen);
    }

    private static string Mwh(double kwh) =>
        Energieeinheit.MWh.AusKWh(kwh).ToString("N1", CultureInfo.CurrentCulture);

    private static string Zahl(double wert, string format) => wert.ToString(format, CultureInfo.CurrentCulture);
    private static string Prozent(double anteil) => (anteil * 100).ToString("N0", CultureInfo.CurrentCulture) + " %";

    /// <summary>Text mit Platzhaltern, mit der aktuellen Kultur; hält der Text nicht zu den Werten,
    /// bleibt er ohne Zahlen stehen.</summary>
    private static string Format(string muster, params object[] werte)
    {
        try
        {
            return string.Format(CultureInfo.CurrentCulture, muster ?? "", werte);
        }
        catch (FormatException)
        {
            // A pattern whose placeholders do not fit the values is shown without numbers instead
            // of throwing; a null pattern yields an empty text.
            return muster ?? "";
        }
    }

    // --- Feldereignisse (aus den Sub-Eingabefeldern der Bildschirmmaske) --------------------------

    private void StufeWaehlen(int? id)
    {
        if (id is not { } wahl || !Enum.IsDefined(typeof(ZapfprofilStufe), wahl))
        {
            return;
        }
        // Jede definierte Stufe außer der ersten gilt als Experte.
        _stufe = wahl == 0 ? ZapfprofilStufe.Komfort : ZapfprofilStufe.Experte;
        _hinweis = "";
        if (_stufe != ZapfprofilStufe.Experte)
        {
            // Die Seed-/Realisierungsfelder erscheinen erst in Experte; ihre Fehlermarken entfallen
            // mit der Stufe.
            _fehlfelder.Remove(Texte.LabelSeed);
            _fehlfelder.Remove(Texte.LabelRealisierungen);
        }
        // Fehlermarken an Feldern einer höheren Stufe entfallen mit dieser.
        FehlfelderRaeumen(art => art.Stufe > _stufe);
        // The duration curve tab is not offered in Komfort, so the dialog falls back to the daily
        // tab.
        if (_stufe == ZapfprofilStufe.Komfort && _reiter == REITER_DAUER)
        {
            _reiter = REITER_TAG;
        }
        // Ab Expertenstufe wird die Ladehilfe zur aktuellen Vorschau nachgerechnet, falls sie fehlt.
        if (AbExperte && _vorschauAktuell && !_ladehilfeAktuell)
        {
            LadehilfeRechnen();
        }
    }

    private void ReiterGesperrt(string reiter) =>
        _hinweis = reiter == REITER_DAUER ? Texte.GrundDauerlinie : Texte.GrundNochNicht;

    /// <summary>Grund, aus dem ein Editor für die Zone nicht geöffnet werden kann; null, wenn er
    /// geöffnet werden kann.</summary>
    private string EditorGrund(bool delegat, ZapfprofilZoneDaten zone) =>
        delegat ? (zone.IdNutzungsart > 0 ? null : Texte.GrundOhneNutzungsart) : Texte.GrundNochNicht;

    private void TagesgangOeffnen(ZapfprofilZoneDaten zone)
    {
        if (EditorGrund(TagesgangGaben != null, zone) is { } grund)
        {
            _hinweis = grund;
            return;
        }
        _hinweis = "";
        _editorStatus = "";
        _editorZone = zone;
        _tagesgangGaben = TagesgangGaben(zone.IdNutzungsart, zone.Angaben?.IdTagesgangsatz);
    }

    private void KategorienOeffnen(ZapfprofilZoneDaten zone)
    {
        if (EditorGrund(KategorienGaben != null, zone) is { } grund)
        {
            _hinweis = grund;
            return;
        }
        _hinweis = "";
        _editorStatus = "";
        _editorZone = zone;
        _kategorienGaben = KategorienGaben(zone.IdNutzungsart);
    }

    private void TagesgangGeschlossen(ZapfprofilTagesgangErgebnis e)
    {
        _tagesgangGaben = null;
        ZapfprofilZoneDaten zone = _editorZone;
        _editorZone = null;
        // A zone removed while the editor was open is ignored; the editor state is still cleared
        // first, so a cancelled or stale result leaves nothing behind.
        if (e is not { Ok: true } || zone is null || !_eingabe.Zonen.Contains(zone))
        {
            return;
        }
        // The catalogue state is read again before the zone is updated, so the following
        // recalculation sees what the editor saved.
        KatalogNeuLesen();
        zone.IdNutzungsart = e.IdNutzungsart;
        // The daily pattern set is only replaced when the zone already had one and the editor
        // returned a positive id; zones without a set keep none.
        if (zone.Angaben?.IdTagesgangsatz != null && e.IdTagesgangsatz > 0)
        {
            zone.Angaben.IdTagesgangsatz = e.IdTagesgangsatz;
        }
        _editorStatus = Format(Texte.TgeStatusGespeichert, zone.Name, NutzungsartKurz(e.IdNutzungsart));
        PunktUeberholen();
        GeaendertNachEditor();
    }

    private void KategorienGeschlossen(ZapfprofilKategorienErgebnis e)
    {
        _kategorienGaben = null;
        ZapfprofilZoneDaten zone = _editorZone;
        _editorZone = null;
        if (e is not { Ok: true } || zone is null || !_eingabe.Zonen.Contains(zone))
        {
            return;
        }
        KatalogNeuLesen();
        zone.IdNutzungsart = e.IdNutzungsart;
        _editorStatus = Format(Texte.KatStatusGespeichert, zone.Name, NutzungsartKurz(e.IdNutzungsart));
        PunktUeberholen();
        GeaendertNachEditor();
    }

    /// <summary>Ein neuer Berichtigungsstand liegt vor: Katalogstand nachlesen und die Vorschau neu
    /// anstoßen.</summary>
    private void BerichtigungGeaendert()
    {
        KatalogNeuLesen();
        Geaendert(false);
    }

    /// <summary>Liest den ausgewiesenen Katalogstand beim Aufrufer nach.</summary>
    private void KatalogNeuLesen()
    {
        if (Katalogstand != null)
        {
            _katalogstand = Katalogstand();
        }
    }

    private string NutzungsartKurz(int id)
    {
        ZapfprofilNutzungsartDaten art = Nutzungsart(id);
        if (art is null)
        {
            // Unknown ids are shown with their invariant number, e.g. "#17", so the text does not
            // depend on the culture.
            return "#" + id.ToString(CultureInfo.InvariantCulture);
        }
        return string.IsNullOrEmpty(art.Katalogversion) ? art.Name : art.Name + " · " + art.Katalogversion;
    }

    private void GeaendertNachEditor()
    {
        // Geaendert may reset the editor status, so it is saved first and set again afterwards;
        // the save message then survives the recalculation.
        string status = _editorStatus;
        Geaendert(false);
        _editorStatus = status;
    }

    /// <summary>Merkt Stufe und Zonenbezug eines Feldes und meldet seinen Fehlerzustand.</summary>
    private void FeldMelden((string Schluessel, bool Delta) f, ZapfprofilStufe stufe, bool zone = true)
    {
        _feldart[f.Schluessel] = (stufe, zone);
        FehlerZustandMelden(f);
    }

    /// <summary>Verwirft die Fehlermarken der Felder, deren Art <paramref name="verschwindet"/> erfüllt;
    /// Felder ohne Artmarke bleiben unberührt.</summary>
    private void FehlfelderRaeumen(Func<(ZapfprofilStufe Stufe, bool Zone), bool> verschwindet)
    {
        foreach (string feld in _fehlfelder.ToList())
        {
            if (_feldart.TryGetValue(feld, out var art) && verschwindet(art))
            {
                _fehlfelder.Remove(feld);
            }
        }
    }

    /// <summary>Zonenangabe bei Bedarf anlegen und setzen; bei Auslegungsänderung den Punkt überholen.</summary>
    private void Angabe(ZapfprofilZoneDaten z, Action<ZapfprofilZonenangabenDaten> setzen, bool auslegung = true)
    {
        // The zone entries are created on first edit, so the setters never see null.
        setzen(z.Angaben ??= new ZapfprofilZonenangabenDaten());
        if (auslegung)
        {
            PunktUeberholen();
        }
        Geaendert(false);
    }

    private void Gebaeudeangabe(Action<ZapfprofilGebaeudeDaten> setzen, bool auslegung = true)
    {
        // A missing building block starts from a copy of the default, so edits never change the
        // shared default.
        setzen(_eingabe.Gebaeude ??= Daten.GebaeudeVorgabe?.Kopie() ?? new ZapfprofilGebaeudeDaten());
        if (auslegung)
        {
            PunktUeberholen();
        }
        Geaendert(false);
    }

    private void TopologieSetzen(ZapfprofilZoneDaten z, int? id)
    {
        if (id is not { } wert || !Enum.IsDefined(typeof(ZapfprofilTopologie), wert))
        {
            return;
        }
        Angabe(z, x => x.Topologie = (ZapfprofilTopologie)wert);
    }

    private void KalenderSetzen(ZapfprofilZoneDaten z, int? id) =>
        Angabe(z, x => x.IdGebaeude = id is { } wert && wert != 0 ? wert : null);

    private void FerienSetzen(ZapfprofilZoneDaten z, int k, Action<ZapfprofilFerienDaten> setzen, bool auslegung = true)
    {
        Angabe(z, x =>
        {
            x.Ferien ??= new List<ZapfprofilFerienDaten>();
            while (x.Ferien.Count <= k)
            {
                x.Ferien.Add(new ZapfprofilFerienDaten());
            }
            // Missing rows up to index k are filled with empty entries, so k = 3 on an empty list
            // creates four rows.
            setzen(x.Ferien[k] ??= new ZapfprofilFerienDaten());
        }, auslegung);
    }

    private void FerienHinzufuegen(ZapfprofilZoneDaten z) =>
        Angabe(z, x => (x.Ferien ??= new List<ZapfprofilFerienDaten>()).Add(new ZapfprofilFerienDaten()), false);

    private void FerienEntfernen(ZapfprofilZoneDaten z, int k)
    {
        List<ZapfprofilFerienDaten> bestehend = z.Angaben?.Ferien;
        if (bestehend is null || k < 0 || k >= bestehend.Count)
        {
            return;
        }
        // Gehaltene Fehler der Ferienzeilen entfallen mit dem Löschen.
        bool belegt = bestehend[k]?.Belegt ?? false;
        // Format with an empty argument gives the label prefix shared by all holiday rows; error
        // marks of every row are cleared, not just the deleted one.
        foreach (string schluessel in _fehlfelder.Where(f => f.StartsWith(Format(Texte.LabelFerien, ""), StringComparison.Ordinal))
                                                 .ToList())
        {
            _fehlfelder.Remove(schluessel);
        }
        // Nur das Löschen einer belegten Zeile ändert die Auslegung.
        Angabe(z, x => x.Ferien.RemoveAt(k), belegt);
    }

    private void MesswertSetzen(ZapfprofilZoneDaten z, double? wert)
    {
        // Ein neuer Messwert verwirft die bisherige Kalibrierung.
        _kalibrierung = null;
        Angabe(z, x =>
        {
            x.Jahresmesswert = wert;
            if (wert != null)
            {
                // A new value gets kWh per year as its unit only when no unit was set; an existing
                // unit is kept.
                x.JahresmesswertEinheit ??= ZapfprofilMesswerteinheit.KwhJeJahr;
            }
        });
    }

    private void MesswertEinheitSetzen(ZapfprofilZoneDaten z, int? id)
    {
        if (id is not { } wert || !Enum.IsDefined(typeof(ZapfprofilMesswerteinheit), wert))
        {
            return;
        }
        Angabe(z, x =>
        {
            x.JahresmesswertEinheit = (ZapfprofilMesswerteinheit)wert;
            // For cubic metres per year the balance boundary no longer applies and is cleared.
            if (x.JahresmesswertEinheit == ZapfprofilMesswerteinheit.KubikmeterJeJahr)
            {
                x.JahresmesswertBilanzgrenze = null;
            }
        });
    }

    private void MesswertGrenzeSetzen(ZapfprofilZoneDaten z, int? id) =>
        Angabe(z, x => x.JahresmesswertBilanzgrenze = id is { } wert && Enum.IsDefined(typeof(ZapfprofilBilanzgrenze), wert)
                       ? (ZapfprofilBilanzgrenze)wert : null);

    private void AuslastungSetzen(ZapfprofilZoneDaten z, int monat, double? wert) =>
        Angabe(z, x =>
        {
            // Monthly occupancy has twelve slots with index 0 to 11; a larger month is ignored
            // without an error, a negative one is not checked.
            x.Auslastung ??= new double?[12];
            if (monat < x.Auslastung.Length)
            {
                x.Auslastung[monat] = wert;
            }
        });

    /// <summary>Dialogschaltfläche „als expliziter Tagesbedarf übernehmen": Vorschlagswert, manuelle Herkunft.</summary>
    private void TagesbedarfUebernehmen(ZapfprofilZoneDaten z, double? vorschlag)
    {
        if (vorschlag is not { } v)
        {
            return;
        }
        Angabe(z, x =>
        {
            x.TagesbedarfManuellKwh = v;
            x.TagesbedarfAuto = false;
        });
    }

    /// <summary>Dialogschaltfläche „explizit übernehmen": Vorschlagswert, manuelle Herkunft.</summary>
    private void ZirkulationUebernehmen(double? vorschlag)
    {
        if (vorschlag is not { } v)
        {
            return;
        }
        Gebaeudeangabe(x =>
        {
            x.ZirkManuellKw = v;
            x.ZirkAuto = false;
        });
    }

    private void ZirkMethodeSetzen(int? id)
    {
        if (id is not { } wert || !Enum.IsDefined(typeof(ZapfprofilZirkulationsmethode), wert))
        {
            return;
        }
        // Gehaltene Fehler der Zirkulationsparameter entfallen mit der Methodenwahl.
        foreach (string schluessel in new[] { Texte.LabelZirkLaenge, Texte.LabelZirkVerlust, Texte.LabelZirkAnteil })
        {
            _fehlfelder.Remove(schluessel);
        }
        Gebaeudeangabe(x => x.ZirkMethode = (ZapfprofilZirkulationsmethode)wert);
    }

    private void WohnungNeu(ZapfprofilZoneDaten z) =>
        Angabe(z, x => x.Wohnungen.Add(new ZapfprofilWohnungDaten()));

    private void WohnungEntfernen(ZapfprofilZoneDaten z, ZapfprofilWohnungDaten w)
    {
        ZapfprofilZonenangabenDaten a = AngabenVon(z);
        // Gehaltene Fehler der Wohnungszeilen entfallen mit dem Löschen.
        foreach (ZapfprofilWohnungDaten die in a.Wohnungen)
        {
            foreach (string label in new[] { Texte.LabelAnzahl, Texte.LabelRaumzahl, Texte.LabelPersonen })
            {
                _fehlfelder.Remove(WohnFeld(label, a, die));
            }
        }
        Angabe(z, x => x.Wohnungen.Remove(w));
    }

    private void WohnungSetzen(ZapfprofilZoneDaten z, ZapfprofilWohnungDaten w, Action<ZapfprofilWohnungDaten> setzen) =>
        Angabe(z, _ => setzen(w));

    private void RechenwegSetzen(int? id)
    {
        // Wert 1 wählt die stochastische Jahresreihe, alles andere die deterministische.
        bool stochastisch = id == 1;
        if (_eingabe.JahresreiheStochastisch == stochastisch)
        {
            return;
        }
        _eingabe.JahresreiheStochastisch = stochastisch;
        Geaendert(false);
    }

    private void SeedSetzen(int? wert)
    {
        // Ohne Wert gilt die Vorgabe.
        int? nutzt = wert ?? Daten.SeedVorgabe;
        // Default and equal values cause no recalculation.
        if (nutzt == _eingabe.Seed)
        {
            return;
        }
        _eingabe.Seed = nutzt;
        Geaendert(false);
    }

    private void RealisierungenSetzen(int? wert)
    {
        int? nutzt = wert ?? Daten.RealisierungenVorgabe;
        if (nutzt == _eingabe.Realisierungen)
        {
            return;
        }
        _eingabe.Realisierungen = nutzt;
        Geaendert(false);
    }

    private void FehlerZustandMelden((string Schluessel, bool Delta) f)
    {
        if (f.Delta)
        {
            _fehlfelder.Add(f.Schluessel);
        }
        else
        {
            // Ein korrigiertes Feld verliert seine Fehlermarke.
            _fehlfelder.Remove(f.Schluessel);
        }
    }

    /// <summary>Vorbereitete Schaltflächen ohne gekoppelten Aufrufpfad: ruhend melden.</summary>
    private void NochNicht() => _hinweis = Texte.GrundNochNicht;

    /// <summary>Zonenwahl: beim Wechsel der Zone entfallen die Fehlermarken der zonenbezogenen Felder.</summary>
    private void ZoneWaehlen(int index)
    {
        if (index != _wahl)
        {
            FehlfelderRaeumen(art => art.Zone);
        }
        _wahl = index;
        _hinweis = "";
    }
}
