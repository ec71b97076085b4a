/*
 * Connects a host-supplied component editor to this building dialog. The editor gets a dictionary
 * of callbacks that record its edits in a session object, and those edits reach the work state
 * only on accept or revert. The rest of the class covers several other parts of the dialog: the
 * hot-water page, which reads its state once and caches it, and its write path, which waits on a
 * confirmation before writing after the building. It also handles the usage-profile sheet, which
 * remembers and restores focus through a JavaScript module, and the room and room-type collection
 * sheets. Saving writes the usage profiles before the building, and a failed profile write stops
 * the building save.
 */
using System.Linq.Expressions;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using EPOS.UI.Standards;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der gemeinsame Dialog für Katalog- und Projektgebäude.
/// </summary>
public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
{
   /// <summary>Die Entwurfsgaben des offenen Bauteilfensters. null: der Wirt liefert keine.</summary>
   private IReadOnlyDictionary<string, object>? Entwurfsgaben(int idZone, int platz, BauteilDaten bauteil, BauteilFlaechenmarken? marken, Flaechenzuordnung? flaeche)
   {
      // The host is read once into a local, so every step below works with the same host instance.
      var wirt = EditorWirt;
      // Returns null when there is no host, when the host has no Entwurf delegate, or when the
      // work state has no zone with this id. In each case the editor gets no parameters.
      if (wirt?.Entwurf is not { } satz || _arbeit.ZoneMitId(idZone) is not { } zone) return null;
      // The session works on bauteil.Kopie() and not on the passed component. Its fields are built
      // from the zone choices as (Id, Bezeichner) pairs, a per-neighbour lookup of separating
      // surfaces, and the coupling lock of Zonen, which is null when Zonen is unset.
      var s = new BlattDSitzung
      {
         IdZone = idZone,
         Platz = platz,
         Bauteil = bauteil.Kopie(),
         Flaeche = flaeche,
         Felder = BauteilEntwurfsfelder.Aus(bauteil, idZone, _arbeit.Zonenwahl.Select(z => (z.Id, z.Bezeichner)).ToList(), idNachbar => _arbeit.Trennflaechenwahl(idNachbar), Zonen?.KopplungSperre)
      };
      IReadOnlyDictionary<string, object>? gaben;
      try
      {
         // The host gets a getter rather than a value, so it always reads s.Bauteil as it stands
         // at call time, including changes made later by the callbacks below. A missing zone name
         // is passed as an empty string.
         gaben = satz(new BauteilEntwurfsquelle(() => s.Bauteil, idZone, zone.Bezeichner ?? "", IdGebaeude, IdProjekt));
      }
      catch (Exception ex) when (ex is not OutOfMemoryException)
      {
         // A throwing host is reported as a warning and yields no parameters. OutOfMemoryException
         // is excluded by the filter and propagates.
         Melden(ex.Message, WarnStufe.Warnung);
         return null;
      }
      if (gaben is null) return null;
      // The host's entries are copied into a new dictionary, so wrapping, adding or removing
      // entries below leaves the host's own dictionary untouched.
      var haus = new Dictionary<string, object>(gaben);
      var herleitung = haus.TryGetValue("Herleitung", out var h) ? h as Func<BauteilaufbauDaten, AufbaureiterDaten?> : null;
      Func<BauteileditorDaten?>? lies = null;
      // Lies is wrapped only when its entry has exactly this delegate type. The wrapped reader
      // passes the host's result through EntwurfEigener.
      if (haus.TryGetValue("Lies", out var l) && (lies = l as Func<BauteileditorDaten?>) is not null)
         haus["Lies"] = (Func<BauteileditorDaten>)(() => EntwurfEigener(lies!())!);
      Func<int, bool, AufbaureiterDaten>? aufbau = null;
      // For havarie true, the host's build-up passes straight through. Otherwise it goes through
      // EntwurfAuswahl.
      if (haus.TryGetValue("Aufbau", out var a) && (aufbau = a as Func<int, bool, AufbaureiterDaten>) is not null)
         haus["Aufbau"] = (Func<int, bool, AufbaureiterDaten>)((id, havarie) => havarie ? aufbau!(id, true) : EntwurfAuswahl(aufbau!(id, false)));
      var bw = wirt.Baustoffwege;
      // The host's material paths are replaced only when it provides them. Reading overlays the
      // session's drafts, saving stores into the session instead of writing, and the remaining
      // members are passed through unchanged.
      if (bw is not null)
         haus["Baustoffwege"] = new Baustoffwege
         {
            Lesen = (id, katalog) => Baustoffueberlagerung(bw.Lesen?.Invoke(id, katalog), s),
            Speichern = k =>
            {
               // The key is (Id, Katalog), so a second save of the same material from the same
               // source replaces the first.
               s.Baustoffe[(k.Id, k.Katalog)] = k;
               return Vorgemerkt(s);
            },
            SynonymHinzufuegen = bw.SynonymHinzufuegen,
            SynonymEntfernen = bw.SynonymEntfernen,
            MueAusKatalog = bw.MueAusKatalog,
            Dubletten = bw.Dubletten,
            AlsKatalogbaustoff = bw.AlsKatalogbaustoff
         };
      // Saving a build-up only records it in the session, keyed by its id. A repeated save with
      // the same id replaces the earlier entry.
      haus["Speichern"] = (Func<BauteilaufbauDaten, BauteileditorErgebnisDaten>)(d =>
      {
         s.NeueAufbauten[d.Id] = d;
         // A new build-up (a provisional negative id) saved for a component without one becomes its build-up.
         if (s.Bauteil.IdAufbau is null && d.Id < 0) s.Bauteil.IdAufbau = d.Id;
         return Vorgemerkt(s);
      });
      // Always returns an unresolved result with a formatted message naming the build-up. The
      // second argument is ignored.
      haus["NurDiesesBauteil"] = (Func<BauteilaufbauDaten, string, BauteileditorErgebnisDaten>)((d, _) => FormularHuelle.Ungeloest(string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.BTE_MSG_NUR_DIESES, d.Bezeichner)));
      haus["Zuweisen"] = (Func<int, BauteileditorErgebnisDaten>)(id =>
      {
         // A rejected id leaves IdAufbau unchanged and returns the unresolved message instead of
         // the success result.
         if (!_arbeit.EntwurfSchluessig(id, s.Bauteil))
            return FormularHuelle.Ungeloest(string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.BTE_MSG_ENTWURF_UNSCHLUESSIG, s.Bauteil.AngabeBezeichnung(id)));
         s.Bauteil.IdAufbau = id;
         return Vorgemerkt(s);
      });
      // Unlike Zuweisen, there is no consistency check here before the id is set. Die Nummer ist die
      // eines Katalogaufbaus: das Bauteil merkt ihn als Stammaufbau vor, OK übernimmt ihn ins Projekt.
      haus["AlsProjektaufbau"] = (Func<int, BauteileditorErgebnisDaten>)(id =>
      {
         // Looks only among catalog entries. If none matches, text and U value are set to null
         // while the ids still change.
         var wahl = s.Aufbauwahl.FirstOrDefault(w => w.Katalog && w.Id == id);
         // IdAufbau is cleared so that only IdAufbauStamm refers to the build-up until OK takes it
         // over.
         s.Bauteil.IdAufbau = null;
         s.Bauteil.IdAufbauStamm = id;
         s.Bauteil.AufbauText = wahl?.Text;
         s.Bauteil.UAufbau = wahl?.UWert;
         return Vorgemerkt(s);
      });
      // Both field callbacks route to Felder. This one passes no window record.
      haus["Bauteilfelder"] = (Func<double, double?, double?, string?, double?, double?, SonnenschutzSatz?, BauteileditorErgebnisDaten>)((flaeche, neigung, azimut, rand, u, tf, ss) => Felder(s, flaeche, neigung, azimut, rand, u, tf, ss, null));
      haus["BauteilfelderMitFenster"] = (Func<double, double?, double?, string?, double?, double?, SonnenschutzSatz?, FensterSatz?, BauteileditorErgebnisDaten>)((flaeche, neigung, azimut, rand, u, tf, ss, fe) => Felder(s, flaeche, neigung, azimut, rand, u, tf, ss, fe));
      // The host's Zuruecknehmen entry is dropped; reverting reaches the editor only through
      // EntwurfZuruecknehmen below.
      haus.Remove("Zuruecknehmen");
      // Records a pending unheated marker that the next Felder call consumes.
      haus["RaumartVormerken"] = (Action<string?, bool?, bool>)((bea, unbeheizt, synchron) => s.Unbeheizt = new Unbeheiztvormerkung(bea, unbeheizt, synchron));
      haus["Entwurfsfelder"] = s.Felder;
      // Callbacks created with this component as receiver cause the component to re-render after
      // the handler runs.
      haus["Uebernehmen"] = EventCallback.Factory.Create(this, BlattDUebernehmen);
      haus["EntwurfZuruecknehmen"] = EventCallback.Factory.Create(this, BlattDZuruecknehmen);
      // The revert flag is a snapshot taken when the parameters are built.
      haus["KannEntwurfZuruecknehmen"] = _arbeit.KannBauteilentwurfZuruecknehmen;
      // An empty array is used when Zonen or its catalog is null.
      haus["Sonnenschutzkatalog"] = Zonen?.Sonnenschutzkatalog ?? Array.Empty<SonnenschutzSatzDaten>();
      // Without marks the key is absent rather than null.
      if (marken is not null) haus["Flaechenmarken"] = marken;
      haus["KiSichtMelden"] = (Action<BlattDKiSicht>)BlattDKiMelden;
      // The session is stored only on this success path, and BlattDUebernehmen and the callbacks'
      // results depend on it. The early returns above leave the previous session in place.
      _blattDEntwurf = s;
      return haus;
   }

   /// <summary>
   /// Every draft callback reports success with the current IdAufbau, which may be a provisional
   /// negative id. Nothing is written at this point.
   /// </summary>
   private static BauteileditorErgebnisDaten Vorgemerkt(BlattDSitzung s) =>
   new(true, MyResource.Resource.BTE_MSG_ENTWURF, s.Bauteil.IdAufbau, null, false);

   /// <summary>Überlagert die Kennwerte eines Baustoffs mit dem vorgemerkten Entwurf; ohne Entwurf kommt er unverändert durch.</summary>
   private BaustoffreiterDaten? Baustoffueberlagerung(BaustoffreiterDaten? b, BlattDSitzung s)
   {
      if (b is null) return null;
      // Session drafts take precedence over work-state drafts. For example, a catalog material
      // saved in this session uses the session values; otherwise _arbeit.Baustoffentwurf is asked;
      // if neither has a draft, b is returned unchanged.
      var sa = s.Baustoffe.GetValueOrDefault((b.Id, b.Katalog)) ?? _arbeit.Baustoffentwurf(b.Id, b.Katalog);
      // Only the five characteristic values are taken from the draft. The with expression yields a
      // new record, and all other properties of b are kept.
      return sa is null ? b : b with { Lambda = sa.Lambda, Rho = sa.Rho, Cp = sa.Cp, MueMin = sa.MueMin, MueMax = sa.MueMax };
   }

   /// <summary>Felder: Nachbarzone und Trennflächenbauteil gelten nur für den Rand ZONE.</summary>
   private static BauteileditorErgebnisDaten Felder(BlattDSitzung s, double flaeche, double? neigung, double? azimut, string? rand, double? u, double? tf, SonnenschutzSatz? ss, FensterSatz? fe)
   {
      // Any border other than exactly "ZONE", null included, clears the neighbour zone and the
      // separating-surface assignment.
      if (rand != "ZONE")
      {
         s.Felder.IdNachbarzone = null;
         s.Felder.TrennflaecheZuordnung = null;
      }
      // The unheated marker is read and then cleared, so it applies to exactly one fields call.
      var vor = s.Unbeheizt;
      s.Unbeheizt = null;
      BauteilEntwurfswerte.Bauteilfelder(s.Bauteil, flaeche, neigung, azimut, rand, u, tf, ss, fe, vor);
      return Vorgemerkt(s);
   }

   private void BlattDUebernehmen()
   {
      if (_blattDEntwurf is not { } s) return;
      // A zone lock shows a hint and keeps the session open, so the user can try again.
      if (Zonensperre is { } zsp) { Melden(zsp, WarnStufe.Hinweis); return; }
      // The fields are written into the component before the check, so the check sees the edited
      // values.
      s.Felder.Setzen(s.Bauteil);
      var angabe = s.Bauteil.Angabe();
      // Without a U value, the check runs with MitAufbau set.
      if (angabe.UWert is null) angabe = angabe with { MitAufbau = true };
      if (WindowsFormsApplication1.GebaeudeZonenCtrl.BauteilPruefen(angabe) is { } meldung) { Melden(meldung, WarnStufe.Warnung); return; }
      // Commits the component together with the target zone from the fields and all three draft
      // collections. The host's UAmBauteil is passed along, or null without a host.
      bool ok = _arbeit.BauteilentwurfUebernehmen(new BauteilEntwurfsvorgang(s.IdZone, s.Platz, s.Bauteil, s.Felder.IdZone, s.Aufbauten.Values.ToList(), s.Baustoffe.Values.ToList(), s.NeueAufbauten.Values.ToList()), EditorWirt?.UAmBauteil);
      // Neu angelegtes Bauteil: die Fläche erhält seine Nummer.
      if (ok && s.Platz < 0 && s.Flaeche is { } fl)
      {
         _flaechenzuordnung[fl.Schluessel] = fl with { IdBauteil = s.Bauteil.Id };
         // The key is added while holding a lock on the Angelegte list itself.
         if (_fehlendWeg is { } weg) lock (weg.Angelegte) weg.Angelegte.Add(fl.Schluessel);
      }
      _meldung = "";
      // Runs whether or not the commit succeeded, and passes the outcome on.
      BlattDFertig(ok);
   }

   private void BlattDZuruecknehmen()
   {
      // Only a successful revert shows the hint and closes the sheet with false.
      if (!_arbeit.BauteilentwurfZuruecknehmen()) return;
      Melden(MyResource.Resource.BTE_MSG_ZURUECKGENOMMEN, WarnStufe.Hinweis);
      BlattDFertig(false);
   }

   /// <summary>Schreibt die vorgemerkten Bauteilentwürfe; false mit Meldung, wenn ein Schritt fehlschlägt.</summary>
   private bool BauteilentwuerfeSchreiben()
   {
      // With nothing pending, reports success without writing and leaves _geschrieben unchanged.
      if (!_arbeit.HatBauteilentwuerfe) return true;
      var wirt = EditorWirt;
      var schreiben = wirt?.AufbauSchreiben;
      // Binds the project id into the host's writer. The result is null when the host has none,
      // and null is passed on as such.
      Func<BauteilaufbauDaten, BauteileditorErgebnisDaten>? aufbau = schreiben is null ? null : d => schreiben(IdProjekt, d);
      // The last argument turns a plain message g into an error record with empty type and name.
      var fehler = Katalogladung.Schreiben(() => _arbeit.BauteilentwuerfeSchreiben(wirt?.BaustoffSchreiben, aufbau), _ursprungsname, g => new BauteilentwurfFehler("", "", g));
      if (fehler is null)
      {
         // _geschrieben is set only after a write without error.
         _geschrieben = true;
         return true;
      }
      Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.GEBG_MSG_ENTWURF_SCHRITT, fehler.Art, fehler.Name, fehler.Meldung), WarnStufe.Warnung);
      return false;
   }

   [Parameter] public GebaeudeKatalogModus Modus { get; set; }
   [Parameter] public bool Gesperrt { get; set; }
   /// <summary>
   /// _entsperrt lifts the lock even while the Gesperrt parameter is true.
   /// </summary>
   public bool IstGesperrt => Gesperrt && !_entsperrt;
   [Parameter] public Func<IReadOnlyList<string>>? Gebaeudetypen { get; set; }
   [Parameter] public Func<IReadOnlyList<string>>? Gebaeudearten { get; set; }
   [Parameter] public Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>? Speichern { get; set; }
   /// <summary>Gaben der Brauchwasser-Profilverwaltung; null: keine Verwaltung.</summary>
   [Parameter] public Func<IReadOnlyDictionary<string, object>?>? BrauchwasserGaben { get; set; }
   [Parameter] public Action<bool>? BrauchwasserFertig { get; set; }
   [Parameter] public Func<GebaeudeKatalogDaten, UebergabeHerleitungDaten?>? UebergabeHerleitung { get; set; }
   [Parameter] public Func<GebaeudeKatalogDaten, ErdreichAuskunftDaten?>? ErdreichAuskunft { get; set; }
   [Parameter] public Func<double[], WindowsFormsApplication1.Zeichnung.Zeichenmodell>? WochenVorschau { get; set; }
   [Parameter] public Func<Bedarf.Gebaeudebereiche.BrauchwasserstandDaten?>? BrauchwasserstandLaden { get; set; }
   [Parameter] public Func<Bedarf.Gebaeudebereiche.BrauchwasserKonfigDaten, string?>? BrauchwasserKonfigSchreiben { get; set; }
   [Parameter] public Func<int, string?>? BrauchwasserFerienKopieren { get; set; }
   [Parameter] public Func<string, Bedarf.Gebaeudebereiche.ZapfprofilOeffnung>? ZapfprofilOeffnen { get; set; }

   /// <summary>
   /// Page parameters built on first use by BrauchwasserSeite and then reused.
   /// </summary>
   private Bedarf.Gebaeudebereiche.BrauchwasserSeitengaben? _bwSeite;

   /// <summary>Anzahl der Lesungen des Brauchwasserstands.</summary>
   public int BrauchwasserLesungen { get; private set; }

   /// <summary>Offene Rückfrage vor dem Schreiben des Brauchwassers.</summary>
   public bool BrauchwasserFrageOffen => _bwFrage is not null;

   /// <summary>Arbeitsstand des Brauchwassers.</summary>
   public Bedarf.Gebaeudebereiche.BrauchwasserArbeitsstand Brauchwasserarbeit =>
      Bedarf.Gebaeudebereiche.BrauchwasserArbeitsstand.Zu(_arbeit);

   /// <summary>Öffnet den Nutzungsbereich mit dem Brauchwasser.</summary>
   public void BrauchwasserOeffnen()
   {
      _bereich = "nutzung";
      // The hot-water view flag is set on the marker for this work state, so the usage area opens
      // with it.
      Bedarf.Gebaeudebereiche.NutzungAnsichtsmerker.Zu(_arbeit).Brauchwasser = true;
      StateHasChanged();
   }

   private Bedarf.Gebaeudebereiche.BrauchwasserSeitengaben? BrauchwasserSeite
   {
      get
      {
         // Outside project mode or without a loader there is no page, and the cache stays empty.
         // Once built, the same object is returned even if parameters change later.
         if (Modus != GebaeudeKatalogModus.Projekt || BrauchwasserstandLaden is null) return null;
         return _bwSeite ??= new Bedarf.Gebaeudebereiche.BrauchwasserSeitengaben
         {
            Lesen = BrauchwasserstandGemerkt,
            Arbeit = Bedarf.Gebaeudebereiche.BrauchwasserArbeitsstand.Zu(_arbeit),
            ProfileVerwalten = BrauchwasserGaben is null ? default : EventCallback.Factory.Create(this, BeiBrauchwasser),
            ZapfprofilOeffnen = ZapfprofilOeffnen,
            FerienKopierbar = BrauchwasserFerienKopieren is not null && IdGebaeude > 0,
            Neulesen = () => { _bwGelesen = false; StateHasChanged(); },
            WeiterAnlage = EventCallback.Factory.Create(this, () => BereichWaehlen("anlage"))
         };
      }
   }

   /// <summary>Liest den Brauchwasserstand einmal und merkt ihn; nach geschlossener Profilverwaltung wird neu gelesen.</summary>
   private Bedarf.Gebaeudebereiche.BrauchwasserstandDaten? BrauchwasserstandGemerkt()
   {
      // While the profile management is open, this is remembered. The first call after it closes
      // clears both flags and forces a fresh read.
      if (_brauchwasserGaben is not null) _bwVerwaltungOffen = true;
      else if (_bwVerwaltungOffen) { _bwVerwaltungOffen = false; _bwGelesen = false; }
      // After one read the cached value is returned, even if that read produced null.
      if (_bwGelesen || BrauchwasserstandLaden is null) return _bwStand;
      _bwGelesen = true;
      // Counts only actual loads, not cached returns.
      BrauchwasserLesungen++;
      _bwStand = BrauchwasserstandLaden();
      // The configuration is loaded into the working state only when a stand was read.
      if (_bwStand is not null) Bedarf.Gebaeudebereiche.BrauchwasserArbeitsstand.Zu(_arbeit).Laden(_bwStand.Konfig);
      return _bwStand;
   }

   /// <summary>Fragt vor dem Schreiben nach, wo nötig; false: das Schreiben unterbleibt.</summary>
   private async Task<bool> BrauchwasserVorSchreibenAsync()
   {
      // The write mark is cleared first. Every return of true below, other than after a yes,
      // leaves nothing marked for BrauchwasserNachGebaeudeSchreiben.
      _bwWeg.Vormerken(false);
      if (Modus != GebaeudeKatalogModus.Projekt || !Bedarf.Gebaeudebereiche.BrauchwasserSchreibweg.BrauchtRueckfrage(Bedarf.Gebaeudebereiche.BrauchwasserArbeitsstand.Zu(_arbeit), BrauchwasserKonfigSchreiben, BrauchwasserFerienweg)) return true;
      // Opening the question makes BrauchwasserFrageOffen true for rendering. The await ends when
      // BrauchwasserBeantwortet sets the result.
      _bwFrage = new();
      StateHasChanged();
      bool ja = await _bwFrage.Task;
      _bwFrage = null;
      // On no, the page re-renders without the question and the save is stopped.
      if (!ja) { StateHasChanged(); return false; }
      _bwWeg!.Vormerken(true);
      return true;
   }

   /// <summary>Kopierweg der Ferien für das aktuelle Gebäude; null ohne Verdrahtung.</summary>
   private Func<string?>? BrauchwasserFerienweg => BrauchwasserFerienKopieren is { } kopieren
      ? () => kopieren(IdGebaeude)
      : null;

   /// <summary>Schreibt das vorgemerkte Brauchwasser nach dem Gebäudesatz; false mit Meldung, wenn das Schreiben fehlschlägt.</summary>
   private bool BrauchwasserNachGebaeudeSchreiben()
   {
      // Nothing marked means nothing to write, which counts as success.
      if (!_bwWeg!.Vorgemerkt) return true;
      var meldung = _bwWeg.Schreiben(Bedarf.Gebaeudebereiche.BrauchwasserArbeitsstand.Zu(_arbeit), BrauchwasserKonfigSchreiben, BrauchwasserFerienweg);
      // An empty message means success; then the read flag is reset so the stand is loaded again
      // on the next read.
      if (meldung.Length > 0) Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.GBW_MSG_NACH_GEBAEUDE, meldung), WarnStufe.Warnung);
      else _bwGelesen = false;
      return meldung.Length == 0;
   }

   /// <summary>Antwort der Rückfrage; der Schreibweg wartet auf das Ergebnis.</summary>
   private void BrauchwasserBeantwortet(bool? ja) => _bwFrage?.TrySetResult(ja == true);

   /// <summary>Sperrgrund bei Fehlern in einem Bereich; null ohne Fehler.</summary>
   public string? FehlerSperrgrund
   {
      get
      {
         // Only catalog mode outside the import state can be locked by errors.
         if (Modus != GebaeudeKatalogModus.Katalog || IstImportzustand) return null;
         var f = Bereichsmeldungen.Where(m => m.Schwere == Bedarf.Gebaeudebereiche.Markenart.Fehler).ToList();
         if (f.Count == 0) return null;
         var o = f[0];
         // Only the first error's location is named, prefixed with the usage title for the
         // "nutzung" area, while the count covers all errors.
         var wo = o.Bereich == "nutzung" ? MyResource.Resource.GBB_TITEL_NUTZUNG + ": " + o.Wo : o.Wo;
         return string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.GBB_NUTZ_F2_OK_SPERRE, f.Count, wo);
      }
   }

   /// <summary>Blatt Nutzungsprofile offen.</summary>
   public bool NutzungsprofilblattOffen => _nutzungsblatt;
   /// <summary>Die Profilwahl beim Öffnen des Profilblatts.</summary>
   public long? NutzungsprofilblattWahl => _nutzungsblattWahl;

   /// <summary>Öffnet das Profilblatt und merkt vorher den Fokus.</summary>
   private async Task NutzungsprofileOeffnen()
   {
      // Focus is remembered before the sheet opens, so it can be restored on return.
      await NutzungsblattFokusMerken();
      _nutzungsblattWahl = _kond.GewaehltesProfil;
      _nutzungsblatt = true;
   }

   /// <summary>Rückkehr vom Profilblatt: die Profile werden neu geladen, die dort getroffene Wahl übernommen.</summary>
   private void NutzungsprofileZurueck()
   {
      if (!_nutzungsblatt) return;
      // The selection is read before the sheet reference is dropped.
      var gewaehlt = _nutzungsblattRef?.GewaehltesProfil;
      _nutzungsblatt = false;
      _nutzungsblattRef = null;
      _kond.ProfileNeuLaden();
      // The sheet's selection is reapplied after the profiles are reloaded.
      if (gewaehlt is { } w) _kond.ProfilWaehlen(w);
      // Marks that focus should go back after the sheet closes.
      _fokusNachBlatt = true;
      StateHasChanged();
   }

   /// <summary>Vor dem Profilblatt: das fokussierte Element merken.</summary>
   private async Task NutzungsblattFokusMerken()
   {
      _nutzungsblattFokusGemerkt = false;
      try
      {
         // The module is imported on first use and reused.
         _nutzungsblattModul ??= await Js.InvokeAsync<IJSObjectReference>(BEREICH_IMPORT, "./_content/EPOS.UI/epos-sprung.js");
         await _nutzungsblattModul.InvokeVoidAsync("fokusMerken");
         // The mark is set only when both the import and the call succeed.
         _nutzungsblattFokusGemerkt = true;
      }
      catch (Exception ex) when (ex is not OutOfMemoryException)
      {
         // Ohne Modul keine Marke.
      }
   }

   /// <summary>Fokus an das gemerkte Element zurück. false ohne Marke oder Modul.</summary>
   private async Task<bool> NutzungsblattFokusZurueck()
   {
      if (_nutzungsblattModul is null || !_nutzungsblattFokusGemerkt) return false;
      // The mark is consumed before the call, so a second return attempt yields false.
      _nutzungsblattFokusGemerkt = false;
      try { return await _nutzungsblattModul.InvokeAsync<bool>("fokusZurueck"); }
      catch (Exception ex) when (ex is not OutOfMemoryException)
      {
         // Ohne Fokusmarke kein Rücksprung.
         return false;
      }
   }

   /// <summary>Offenes Sammelblatt: null geschlossen, "r" Raumliste, "a" Raumartenliste.</summary>
   public string OffenesSammelblatt => _sammelblatt;

   private void SammelblattOeffnen(string blatt)
   {
      // Only "r" or "a" opens a sheet. Any other value closes it, by storing null despite the
      // non-nullable type.
      _sammelblatt = blatt == "r" || blatt == "a" ? blatt : null!;
      StateHasChanged();
   }

   private void SammelblattZurueck()
   {
      _sammelblatt = null!;
      StateHasChanged();
   }

   /// <summary>Änderung im Sammelblatt.</summary>
   private void SammelblattGeaendert()
   {
      // Reports the change to the dialog first, then re-renders.
      HuelleGeaendert();
      StateHasChanged();
   }

   /// <summary>Raumblatt-Rückruf: ordnet einen Raum einer Zone zu.</summary>
   private Task SammelblattZuordnen(string raum, int zone)
   {
      RaumZuordnen((raum, zone));
      return Task.CompletedTask;
   }

   /// <summary>Gaben für das Raumblatt.</summary>
   private Dictionary<string, object> SammelblattRGaben()
   {
      // Offen is computed when the dictionary is built, not when it is read.
      var haus = new Dictionary<string, object>
      {
         ["Offen"] = _sammelblatt == "r",
         ["Stand"] = _arbeit,
         ["Ebene"] = _zonenebene,
         ["Zuordnen"] = (Func<string, int, Task>)SammelblattZuordnen
      };
      // Uses the first lock that applies: a new-zone lock, then the import text in import state,
      // then the zone lock.
      haus["AnlegenSperre"] = NeueZoneSperre ?? (IstImportzustand ? MyResource.Resource.GIMPZ_SPERRE_STRUKTUR : null) ?? Zonensperre;
      haus["Geaendert"] = EventCallback.Factory.Create(this, SammelblattGeaendert);
      haus["Zurueck"] = EventCallback.Factory.Create(this, SammelblattZurueck);
      // The sheet reports a lock text, which is shown as a hint.
      haus["Gesperrt"] = EventCallback.Factory.Create<string>(this, g => Melden(g, WarnStufe.Hinweis));
      return haus;
   }

   /// <summary>Gaben für das Raumartenblatt.</summary>
   private Dictionary<string, object> SammelblattAGaben()
   {
      var haus = new Dictionary<string, object>
      {
         ["Offen"] = _sammelblatt == "a",
         ["Stand"] = _arbeit,
         ["Konditionierung"] = Konditionierung ?? _kond?.Weg!,
         ["KonditionierungTexte"] = KonditionierungTexte,
         ["ProfilTexte"] = RaumnutzungTexte,
         ["OhneKonditionierung"] = (Func<ZoneDaten, bool>)_zonenebene.OhneKonditionierung,
         ["Raumnamen"] = (Func<int, IEnumerable<string>>)(id => _zonenebene.RaeumeVon(id).Select(r => r.Name))
      };
      haus["Geaendert"] = EventCallback.Factory.Create(this, SammelblattGeaendert);
      haus["Zurueck"] = EventCallback.Factory.Create(this, SammelblattZurueck);
      haus["Gesperrt"] = EventCallback.Factory.Create<string>(this, g => Melden(g, WarnStufe.Hinweis));
      return haus;
   }

   [Parameter] public GebaeudeZonenweg? Zonen { get; set; }
   public bool SprungAusstehend => _sprungAusstehend;
   [Parameter] public KonditionierungWeg? Konditionierung { get; set; }
   /// <summary>
   /// Defaults to a new instance, so the parameter is not null unless set to null.
   /// </summary>
   [Parameter] public AufheizzeitManuellDaten Aufheizzeit { get; set; } = new();
   [Parameter] public RaumnutzungWeg? Raumnutzung { get; set; }
   [Parameter] public EventCallback<bool> Geschlossen { get; set; }
   /// <summary>Mehrzonenraum geschrieben.</summary>
   [Parameter] public Action? MehrzonenGeschrieben { get; set; }
   /// <summary>Katalogsatz geschrieben, mit seiner Bezeichnung.</summary>
   [Parameter] public Action<string>? KatalogsatzGeschrieben { get; set; }

   [Parameter] public string? Projektname { get; set; }

   private GebaeudeKatalogErgebnis SpeichernGefangen(bool istNeu, string bezeichner)
   {
      // Die Nutzungsprofile gehen vor dem Gebäude, ein fehlgeschlagenes hält den Satz.
      if (_kond.ProfileSchreiben() is { } fehler) return new GebaeudeKatalogErgebnis(false, fehler);
      // Passes the bezeichner along with the write and a function that turns a message g into a
      // failed result.
      return Katalogladung.Schreiben(() => Speichern!(_stand, istNeu, bezeichner), bezeichner, g => new GebaeudeKatalogErgebnis(false, g));
   }

   private Feldentwuerfe? _entwuerfe;
   /// <summary>
   /// Built once on first use. Its predicate checks Fehlerfelder live at each call.
   /// </summary>
   private Feldentwuerfe Entwuerfe => _entwuerfe ??= new Feldentwuerfe(f => _arbeit.Fehlerfelder.Contains(f));

   /// <summary>
   /// Always reads the current state of the work object.
   /// </summary>
   private GebaeudeKatalogDaten _stand => _arbeit.Stand;
   /// <summary>
   /// ErdreichAuskunft is invoked on each read, and null is passed when it is unset.
   /// </summary>
   private string ErdreichZeile => _arbeit.ErdreichAuskunftZeile(Texte, ErdreichAuskunft?.Invoke(_stand));

   /// <summary>
   /// Chooses the hint text when the soil default takes effect, and the lock text otherwise.
   /// </summary>
   private string ErdreichTitel =>
      _arbeit.ErdreichVorgabeWirkt ? Texte.HinweisErdreichUWirksam : Texte.SperreErdreichUWirksam;
}
