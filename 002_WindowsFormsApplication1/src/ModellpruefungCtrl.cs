/*
 * Reads one building's stored model into a Modellpruefstand, has Modellpruefung.Pruefen derive
 * findings from it, and writes chosen proposals back to the database. Each write call opens a
 * DbVorgang from DataRepository.Vorgang, commits it, and records one closure per change that puts
 * back the earlier value. Those closures go onto a per-group stack held in _ruecknahme, and
 * Zuruecknehmen replays a group's stack backwards in a new DbVorgang. Rejected proposals are
 * remembered by key and stripped from every later result. Zone sources from QuelleSetzen are
 * copied into each freshly read state, so they only take effect if set before the next read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Fassade des Moduls <c>Modellpruefung</c>: prüfen, freigegebene Vorschläge einzeln
/// oder gruppenweise in die Datenbank schreiben und sie wieder zurücknehmen.
///
/// Schreibt nur beim Aufruf, in einem Vorgang samt Rücknahme-Liste; Algorithmus und
/// Einzelregeln leben in <see cref="Modellpruefung"/>. Die Rücknahme gilt, solange
/// diese Instanz lebt.
/// </summary>
public sealed class ModellpruefungCtrl
{
    /// <summary>
    /// Used for every number conversion in keys, SQL results and cache keys, so a key such as
    /// Befundschluessel gives the same text whatever the user's culture is.
    /// </summary>
    private static readonly IFormatProvider Inv = CultureInfo.InvariantCulture;

    /// <summary>
    /// Undo steps per check group, in the order the changes were made; each step runs inside the
    /// DbVorgang it is given. A key being present is what KannZuruecknehmen reports, and
    /// Zuruecknehmen removes the key only after its transaction has committed.
    /// </summary>
    private readonly Dictionary<Pruefgruppe, List<Action<DbVorgang>>> _ruecknahme = new();
    /// <summary>
    /// Profile source per zone ID. Lesen copies it into every read state, ProfilAnwenden overwrites
    /// the entry, and that method's undo step restores it or removes it again.
    /// </summary>
    private readonly Dictionary<int, Zonenquelle> _quellen = new();

    /// <summary>Schlüssel der vom Anwender abgelehnten Vorschläge.</summary>
    private readonly HashSet<string> _verworfen = new(StringComparer.Ordinal);

    /// <summary>
    /// No database access here; the building is first read when Lesen runs.
    /// </summary>
    public ModellpruefungCtrl(int idGebaeude)
    {
        IdGebaeude = idGebaeude;
    }

    public int IdGebaeude { get; }

    /// <summary>
    /// Merkt sich, woher die Nutzungsprofil-Belegung einer Zone kommt — die DIN-Nummer
    /// (<paramref name="dinNummer"/>) oder die Belegung <paramref name="raumtyp"/> /
    /// <paramref name="nutzungsklasse"/>. Aufruf je Zone vor <see cref="Pruefen()"/>.
    /// </summary>
    public void QuelleSetzen(int idZone, int? dinNummer, string raumtyp, string nutzungsklasse)
        => QuelleSetzen(idZone, dinNummer, raumtyp, nutzungsklasse, false);

    /// <summary>
    /// Wie <see cref="QuelleSetzen(int,int?,string,string)"/>, meldet aber, ob das
    /// im Plan stehende Profil aus einer Regel stammt (<paramref name="profilAusRegel"/>).
    /// </summary>
    public void QuelleSetzen(int idZone, int? dinNummer, string raumtyp,
                             string nutzungsklasse, bool profilAusRegel)
        => _quellen[idZone] = new Zonenquelle(dinNummer, raumtyp, nutzungsklasse, profilAusRegel);

    /// <summary>
    /// The resource key comes from the enum name in upper case, for example a value
    /// AufbautenStoffwerte gives MP_GRUPPE_AUFBAUTENSTOFFWERTE; Statusname builds its key the same
    /// way.
    /// </summary>
    public static string Gruppenname(Pruefgruppe g) => Modellpruefung.Ressource($"MP_GRUPPE_{g.ToString().ToUpperInvariant()}");
    public static string Statusname(Rechenstatus s) => Modellpruefung.Ressource($"MP_STATUS_{s.ToString().ToUpperInvariant()}");

    /// <summary>Ob für die Gruppe eine Rücknahme vorliegt.</summary>
    public bool KannZuruecknehmen(Pruefgruppe gruppe) => _ruecknahme.ContainsKey(gruppe);

    // ---------------------------------------------------------------- Prüfen
    public Modellpruefergebnis? Pruefen()
    {
        // Reads the database again on every call, so the result reflects the current stored state;
        // null means the building is missing or has no project.
        Modellpruefstand? s = Lesen();
        // Rejected proposals are removed only after the check has run, so their findings still
        // appear, just without a proposal.
        return s == null ? null : OhneVerworfene(Modellpruefung.Pruefen(s));
    }

    /// <summary>
    /// Der Bedienvorgang »Diesen Vorschlag verwerfen«. Die von <paramref name="auswahl"/>
    /// gewählten Vorschläge der Gruppe werden gemerkt und beim nächsten Prüfen weggelassen;
    /// der Befund bleibt. In die Datenbank wird dafür nichts geschrieben.
    /// </summary>
    public Uebernahmeergebnis Verwerfen(Pruefgruppe gruppe, Func<Modellbefund, bool>? auswahl)
    {
        // Checks afresh so that the keys taken below belong to the current findings.
        Modellpruefergebnis? e = Pruefen();
        // Without a building nothing is remembered; the result only reports whether other groups
        // can still be undone.
        if (e == null)
            return new Uebernahmeergebnis(false,
                Modellpruefung.Ressource("MP_MSG_GEBAEUDE_FEHLT", IdGebaeude),
                Array.Empty<Pruefgruppe>(), 0, Array.Empty<string>(), _ruecknahme.Count > 0, null);

        List<string> hinweise = new();
        // Only findings that still carry a proposal are taken, and a null auswahl takes all of
        // them. Findings rejected earlier already have a null Vorschlag after OhneVerworfene, so
        // they are not counted a second time.
        foreach (Modellbefund b in e.Gruppe(gruppe).Befunde
                                    .Where(b => b.Vorschlag != null && (auswahl == null || auswahl(b))))
        {
            // The key does not depend on object identity, so the rejection stays in force across
            // later checks as long as group, code, zone and component stay the same.
            _verworfen.Add(Befundschluessel(b));
            hinweise.Add(Modellpruefung.Ressource("MP_MSG_VORSCHLAG_VERWORFEN", b.Text));
        }
        // The written count is zero because nothing goes to the database. The attached result is a
        // new check, in which the rejected proposals are already gone.
        return new Uebernahmeergebnis(true,
            Modellpruefung.Ressource("MP_MSG_VERWORFEN_ZAHL", hinweise.Count),
            new[] { gruppe }, 0, hinweise, _ruecknahme.Count > 0, Pruefen());
    }

    /// <summary>Schlüssel eines Befunds über Neuaufbauten hinweg — Gruppe, Code, Ziel.</summary>
    public static string Befundschluessel(Modellbefund b)
        => $"{(int)b.Gruppe}|{b.Code}|{b.IdZone?.ToString(Inv)}|{b.IdBauteil?.ToString(Inv)}";

    /// <summary>Nimmt den Vorschlag abgelehnter Befunde weg; der Befund bleibt.</summary>
    private Modellpruefergebnis? OhneVerworfene(Modellpruefergebnis? e)
    {
        // With nothing rejected, the same instance is returned unchanged.
        if (e == null || _verworfen.Count == 0) return e;
        // Groups and findings are copied with record `with` expressions. Only the Vorschlag of
        // findings whose key is in _verworfen is cleared; every other field is kept.
        List<Pruefgruppenergebnis> gruppen = e.Gruppen.Select(g => g with
        {
            Befunde = g.Befunde.Select(b => b.Vorschlag != null && _verworfen.Contains(Befundschluessel(b))
                                            ? b with { Vorschlag = null }
                                            : b).ToList()
        }).ToList();
        // The result keeps all its other values; only the group list is replaced.
        return e with { Gruppen = gruppen };
    }

    // --------------------------------------------------------------- Anwenden
    public Uebernahmeergebnis Uebernehmen(Pruefgruppe gruppe) => Ausfuehren(new[] { gruppe }, null);

    /// <summary>
    /// Nur die <paramref name="auswahl"/>-Zeilen der Gruppe übernehmen. Die Rückschreibungen
    /// dieser Teilübernahme wandern an den bestehenden Gruppenstapel.
    /// </summary>
    public Uebernahmeergebnis Uebernehmen(Pruefgruppe gruppe, Func<Modellbefund, bool>? auswahl)
        => Ausfuehren(new[] { gruppe }, auswahl);

    /// <summary>
    /// Every Pruefgruppe value is applied in ascending numeric order. Each group is read and
    /// checked again before it is written, so writes from an earlier group are visible when the
    /// next group is checked.
    /// </summary>
    public Uebernahmeergebnis AlleUebernehmen()
        => Ausfuehren(Enum.GetValues(typeof(Pruefgruppe)).Cast<Pruefgruppe>()
                          .OrderBy(g => (int)g).ToArray(), null);

    /// <summary>
    /// Per group, the loop reads, checks, filters by auswahl, and writes every remaining proposal
    /// in one DbVorgang. After the commit, it appends the undo steps to that group's stack. A
    /// failure in one group stops the loop, and groups committed before it stay written and can
    /// still be undone.
    /// </summary>
    private Uebernahmeergebnis Ausfuehren(Pruefgruppe[] gruppen, Func<Modellbefund, bool>? auswahl)
    {
        List<string> hinweise = new();
        List<Pruefgruppe> uebernommen = new();
        // Counts only proposals that were written without a notice, summed over all groups of this
        // call.
        int rueckwaerts = 0;

        foreach (Pruefgruppe gruppe in gruppen)
        {
            // Frisch prüfen: der Stand kann sich seit dem letzten Prüfen geändert haben.
            Modellpruefstand? s = Lesen();
            // Groups handled before this point are already committed, and their undo stacks are
            // already stored in _ruecknahme.
            if (s == null)
                return new Uebernahmeergebnis(false,
                    Modellpruefung.Ressource("MP_MSG_GEBAEUDE_FEHLT", IdGebaeude),
                    uebernommen, rueckwaerts, hinweise, false, null);

            // Stripping rejected proposals first means those findings count as having no proposal
            // in the notice step below.
            List<Modellbefund> befunde = OhneVerworfene(Modellpruefung.Pruefen(s))!.Gruppe(gruppe).Befunde
                .Where(b => auswahl == null || auswahl(b)).ToList();

            // Each non-green finding without a proposal, including rejected ones, yields a notice
            // but is never written.
            foreach (Modellbefund b in befunde.Where(b => b.Vorschlag == null
                                                         && b.Ampel != Pruefampel.Gruen))
                hinweise.Add(Modellpruefung.Ressource("MP_MSG_OHNE_VORSCHLAG", b.Text));

            List<Modellbefund> anzuwenden = befunde.Where(b => b.Vorschlag != null).ToList();
            // A group with nothing to apply opens no DbVorgang and leaves its existing undo stack
            // as it is.
            if (anzuwenden.Count == 0) continue;

            // Holds only this call's undo steps for this group. They are merged into _ruecknahme
            // after the commit, so a failed transaction leaves the stored stack untouched.
            List<Action<DbVorgang>> rueck = new();
            int angewendet = 0;
            try
            {
                // All proposals of one group share this single DbVorgang; the Vorgangsklammer
                // scope is disposed before the DbVorgang itself.
                using (DbVorgang v = DataRepository.Vorgang())
                using (Vorgangsklammer.Setzen(v))
                {
                    // Lives for one group's DbVorgang only. Two components asking for the same
                    // type build (same part type, type code and exact U) get the single build
                    // created by the first one.
                    Dictionary<string, int> typcache = new(StringComparer.Ordinal);
                    foreach (Modellbefund b in anzuwenden)
                    {
                        // Anwenden returns null on success and a notice text otherwise. Steps a
                        // handler recorded before returning a notice stay in rueck.
                        string? hinweis = Anwenden(v, s, b, rueck, typcache);
                        if (hinweis == null) angewendet++;
                        else hinweise.Add(Modellpruefung.Ressource("MP_MSG_VERWORFEN", b.Text, hinweis));
                    }
                    // Commits even when some proposals returned notices, so partial writes of
                    // those proposals persist.
                    v.Commit();
                }
            }
            catch (Exception ex)
            {
                // On an exception, this group's collected steps are not stored; the counts and
                // group list cover only groups committed earlier.
                return new Uebernahmeergebnis(false,
                    Modellpruefung.Ressource("MP_MSG_FEHLER", ex.Message),
                    uebernommen, rueckwaerts, hinweise, _ruecknahme.Count > 0, Pruefen());
            }

            // Undo steps are kept when at least one proposal was written, and also when a proposal
            // wrote some changes before returning a notice, since the commit above keeps those
            // writes. A transaction that recorded nothing leaves any existing stack for the group
            // unchanged; the group counts as applied only when a proposal was written.
            if (angewendet > 0 || rueck.Count > 0)
            {
                // Jede Übernahme legt ihre Einträge an den bestehenden Stapel.
                if (_ruecknahme.TryGetValue(gruppe, out List<Action<DbVorgang>>? vorhandene))
                    vorhandene.AddRange(rueck);
                else
                    _ruecknahme[gruppe] = rueck;
                // Undo steps alone, without a written proposal, keep the group out of the applied
                // list.
                if (angewendet > 0) uebernommen.Add(gruppe);
                rueckwaerts += angewendet;
            }
        }

        // The success text is empty, and the undo flag here reflects only whether this call
        // applied a group.
        return new Uebernahmeergebnis(true, "", uebernommen, rueckwaerts, hinweise,
                                      uebernommen.Count > 0, Pruefen());
    }

    /// <summary>
    /// Trägt die Herkunft des U-Werts in <c>U_Herkunft</c> ein — nur bei Bauteilen mit
    /// U-Wert, deren Herkunft noch leer ist.
    /// </summary>
    /// <param name="vonHand">Gesetzt, wo die Werte von Hand stammen; dann wird
    /// <c>MANUELL</c> eingetragen, sonst die Importherkunft.</param>
    public Uebernahmeergebnis UHerkunftSetzen(bool vonHand)
    {
        // Reads the current state so that only components whose origin is still empty are
        // considered.
        Modellpruefstand? s = Lesen();
        if (s == null)
            return new Uebernahmeergebnis(false,
                Modellpruefung.Ressource("MP_MSG_GEBAEUDE_FEHLT", IdGebaeude),
                Array.Empty<Pruefgruppe>(), 0, Array.Empty<string>(), false, null);

        // Without a readable U_Herkunft column, nothing is written and the call still reports
        // success.
        if (!s.UHerkunftLesbar)
            return new Uebernahmeergebnis(true, "", Array.Empty<Pruefgruppe>(), 0, Array.Empty<string>(),
                                          _ruecknahme.Count > 0, Pruefen());

        // Without vonHand, only these import origins are copied. Any other origin, or a null one
        // (compared as an empty string), leaves the row unchanged.
        HashSet<string> lesbar = new(StringComparer.Ordinal) { "IFC", "GBXML", "SQPROJ" };

        List<Action<DbVorgang>> rueck = new();
        // The IS NULL condition turns the write into a no-op if the column was filled since the
        // read. The affected count is then 0, and no undo step is recorded.
        const string EINTRAG = "UPDATE \"Tab_Bauteil\" SET \"U_Herkunft\" = ? WHERE \"ID\" = ? AND \"U_Herkunft\" IS NULL";
        // Resetting to NULL is correct for undo because only rows that were NULL get written.
        const string ZURUECK = "UPDATE \"Tab_Bauteil\" SET \"U_Herkunft\" = NULL WHERE \"ID\" = ?";

        int gesetzt = 0;
        using (DbVorgang v = DataRepository.Vorgang())
        using (Vorgangsklammer.Setzen(v))
        {
            foreach (ZoneModel zo in s.Zonen)
                foreach (BauteilModel b in zo.Bauteile ?? new List<BauteilModel>())
                {
                    // Components with no positive U value (null counts as 0) and components that
                    // already have an origin are skipped.
                    if ((b.U_Wert ?? 0d) <= 0d || !string.IsNullOrEmpty(b.U_Herkunft)) continue;
                    // Example: with vonHand false, a Herkunft of "IFC" is written as "IFC", while
                    // "XYZ" or null gives null and the component is skipped. With vonHand true,
                    // every remaining component gets MANUELL.
                    string? herkunft = vonHand ? "MANUELL" : lesbar.Contains(b.Herkunft ?? "") ? b.Herkunft : null;
                    if (herkunft == null) continue;
                    if (v.Ausfuehren(EINTRAG, new DbParam("@h", herkunft), new DbParam("@id", b.ID)) != 0)
                    {
                        // Copied into a local so that the undo closure keeps the ID value instead
                        // of the model object.
                        int id = b.ID;
                        rueck.Add(x => x.Ausfuehren(ZURUECK, new DbParam("@id", id)));
                        gesetzt++;
                    }
                }
            // There is no catch here, unlike Ausfuehren, so an exception from the database reaches
            // the caller and no undo steps are stored.
            v.Commit();
        }

        if (gesetzt > 0)
        {
            // These steps join the AufbautenStoffwerte stack, so undoing that group also clears
            // the origins set here.
            if (_ruecknahme.TryGetValue(Pruefgruppe.AufbautenStoffwerte, out List<Action<DbVorgang>>? vorhandene))
                vorhandene.AddRange(rueck);
            else
                _ruecknahme[Pruefgruppe.AufbautenStoffwerte] = rueck;
        }
        return new Uebernahmeergebnis(true, "",
            gesetzt > 0 ? new[] { Pruefgruppe.AufbautenStoffwerte } : Array.Empty<Pruefgruppe>(),
            gesetzt, Array.Empty<string>(), _ruecknahme.Count > 0, Pruefen());
    }

    public Uebernahmeergebnis Zuruecknehmen(Pruefgruppe gruppe)
    {
        // With no stored stack, nothing is written, and the result carries a fresh check.
        if (!_ruecknahme.TryGetValue(gruppe, out List<Action<DbVorgang>>? schritte))
            return new Uebernahmeergebnis(false, Modellpruefung.Ressource("MP_MSG_KEINE_RUECKNAHME"),
                                          Array.Empty<Pruefgruppe>(), 0, Array.Empty<string>(), false, Pruefen());
        try
        {
            using (DbVorgang v = DataRepository.Vorgang())
            using (Vorgangsklammer.Setzen(v))
            {
                // Runs the steps newest first. Example: a type build is created and then the
                // component is pointed at it. Undo first restores the component's old build and U,
                // then deletes the build.
                for (int i = schritte.Count - 1; i >= 0; i--) schritte[i](v);
                v.Commit();
            }
        }
        catch (Exception ex)
        {
            // Gelingt die Rücknahme nicht, bleiben die Einträge — ein zweiter Versuch ist möglich.
            return new Uebernahmeergebnis(false, Modellpruefung.Ressource("MP_MSG_FEHLER", ex.Message),
                                          new[] { gruppe }, 0, Array.Empty<string>(), true, Pruefen());
        }
        // Removed only after a successful commit, so a failed undo keeps the stack for a retry.
        _ruecknahme.Remove(gruppe);
        // The reported count is the number of undo steps, not the number of proposals.
        return new Uebernahmeergebnis(true, "", new[] { gruppe }, schritte.Count, Array.Empty<string>(),
                                      _ruecknahme.Count > 0, Pruefen());
    }

    /// <summary>
    /// Dispatches on the proposal kind. Each handler writes through v, appends its undo steps to
    /// rueck, and returns null or a notice text.
    /// </summary>
    private string? Anwenden(DbVorgang v, Modellpruefstand s, Modellbefund b,
                             List<Action<DbVorgang>> rueck, Dictionary<string, int> typcache)
    {
        // Callers pass only findings whose Vorschlag is set.
        Pruefvorschlag p = b.Vorschlag!;
        return p.Art switch
        {
            Vorschlagsart.Aufbau => AufbauAnwenden(v, s, b, rueck, typcache),
            Vorschlagsart.Profil => ProfilAnwenden(v, s, b, rueck),
            Vorschlagsart.FerienSaison or Vorschlagsart.Normzeile => VorgabenKopieren(v, p.IdQuelle!.Value, p.Name, rueck),
            Vorschlagsart.Feiertagsland => Feiertagsland(),
            Vorschlagsart.Huellbauteil => HuellbauteilAnwenden(v, s, b, rueck),
            Vorschlagsart.Trennflaechen => TrennflaechenAnwenden(v, s, p, rueck),
            Vorschlagsart.KlassenU => KlassenUAnwenden(v, s, b, rueck, typcache),
            _ => Modellpruefung.Ressource("MP_MSG_UNBEKANNT"),
        };

        // Local function, so it can use v, s, p and rueck directly.
        string? Feiertagsland()
        {
            // The old value comes from the state read at the start of the group; undo writes it
            // back, or DBNull when it was null.
            string? alt = s.Feiertagsland;
            v.Ausfuehren("UPDATE \"Tab_Gebaeude\" SET \"Feiertagsland\" = ? WHERE \"ID\" = ?",
                         new DbParam("@f", p.Name), new DbParam("@g", IdGebaeude));
            // A local copy, so the closure holds the value and not the property.
            int g = IdGebaeude;
            rueck.Add(x => x.Ausfuehren("UPDATE \"Tab_Gebaeude\" SET \"Feiertagsland\" = ? WHERE \"ID\" = ?",
                                        new DbParam("@f", alt ?? (object)DBNull.Value), new DbParam("@g", g)));
            return null;
        }
    }

    /// <summary>
    /// Moves components listed by Modellvorschlagsregeln.Umzuhaengen from zone p.IdQuelle into zone
    /// p.IdNachbarzone, rewriting each one with Umgehaengt. The in-memory state is updated the same
    /// way.
    /// </summary>
    private static string? TrennflaechenAnwenden(DbVorgang v, Modellpruefstand s,
                                                 Pruefvorschlag p, List<Action<DbVorgang>> rueck)
    {
        ZoneModel? von = s.Zonen.FirstOrDefault(z => z.ID == p.IdNachbarzone);
        ZoneModel? ziel = s.Zonen.FirstOrDefault(z => z.ID == p.IdQuelle);
        List<BauteilModel> bauteile = Modellvorschlagsregeln.Umzuhaengen(s.Zonen, p);
        // If either zone or any component is missing, the handler returns the unknown notice and
        // writes nothing.
        if (von == null || ziel == null || bauteile.Count == 0) return Modellpruefung.Ressource("MP_MSG_UNBEKANNT");

        // Ranks continue after the highest rank in the receiving zone. Example: ranks 1, 4, 2 give
        // the moved components 5 and 6; an empty zone gives 1 and 2.
        int rang = (von.Bauteile ?? new List<BauteilModel>()).Select(x => x.Rang).DefaultIfEmpty(0).Max();
        foreach (BauteilModel bt in bauteile)
        {
            BauteilModel neu = Modellvorschlagsregeln.Umgehaengt(bt, von.ID);
            neu.Rang = ++rang;
            // Null values of the rewritten copy are sent as DBNull; the last parameter is the
            // unchanged ID of the component.
            v.Ausfuehren(SQL_UMHAENGEN, new DbParam("@z", neu.ID_Zone),
                new DbParam("@n", (object?)neu.ID_Nachbarzone ?? DBNull.Value),
                new DbParam("@ng", (object?)neu.Neigung ?? DBNull.Value),
                new DbParam("@a", (object?)neu.Azimut ?? DBNull.Value),
                new DbParam("@r", neu.Rang), new DbParam("@b", bt.ID));

            // The old values are taken from the original object before it leaves the zone list, so
            // undo writes back zone, neighbour, tilt, azimuth and rank exactly.
            int id = bt.ID;
            int zone = bt.ID_Zone;
            int altRang = bt.Rang;
            int? nachbar = bt.ID_Nachbarzone;
            double? neigung = bt.Neigung;
            double? azimut = bt.Azimut;
            rueck.Add(x => x.Ausfuehren(SQL_UMHAENGEN, new DbParam("@z", zone),
                new DbParam("@n", (object?)nachbar ?? DBNull.Value),
                new DbParam("@ng", (object?)neigung ?? DBNull.Value),
                new DbParam("@a", (object?)azimut ?? DBNull.Value),
                new DbParam("@r", altRang), new DbParam("@b", id)));

            // Updating the read state lets later proposals of the same group see the moved
            // components.
            ziel.Bauteile.Remove(bt);
            (von.Bauteile ??= new List<BauteilModel>()).Add(neu);
        }
        return null;
    }

    private static string? HuellbauteilAnwenden(DbVorgang v, Modellpruefstand s, Modellbefund b,
                                                List<Action<DbVorgang>> rueck)
    {
        // Without a zone on the finding, nothing is written.
        if (b.IdZone is not { } idZone) return Modellpruefung.Ressource("MP_MSG_UNBEKANNT");
        // The carrier zone, chosen by Traegerzone, receives the new component; both it and the
        // finding's zone must be in the read state.
        ZoneModel? traeger = s.Zonen.FirstOrDefault(z => z.ID == Modellvorschlagsregeln.Traegerzone(b.Vorschlag!, idZone));
        if (traeger == null || !s.Zonen.Any(z => z.ID == idZone)) return Modellpruefung.Ressource("MP_MSG_UNBEKANNT");

        BauteilModel bt = Modellvorschlagsregeln.AlsBauteil(b.Vorschlag!, idZone);
        // The rank goes one above the carrier zone's highest rank, or 1 if it has no components.
        bt.Rang = (traeger.Bauteile ?? new List<BauteilModel>()).Select(x => x.Rang).DefaultIfEmpty(0).Max() + 1;
        // The returned ID is what the undo step deletes.
        int id = GebaeudeZonenCtrl.BauteilEinfuegen(v, bt);
        // Das neue Bauteil auch im gelesenen Stand ergänzen.
        (traeger.Bauteile ??= new List<BauteilModel>()).Add(bt);
        // Undo deletes the row; no other table is touched by this step.
        rueck.Add(x => x.Ausfuehren("DELETE FROM \"Tab_Bauteil\" WHERE \"ID\" = ?", new DbParam("@b", id)));
        return null;
    }

    private static string? KlassenUAnwenden(DbVorgang v, Modellpruefstand s, Modellbefund b,
                                            List<Action<DbVorgang>> rueck, Dictionary<string, int> typcache)
    {
        Pruefvorschlag p = b.Vorschlag!;
        // Needs the finding's zone in the state and a component U value on the proposal.
        if (!s.Zonen.Any(x => x.ID == b.IdZone) || p.UBauteil is not { } ziel)
            return Modellpruefung.Ressource("MP_MSG_UNBEKANNT");

        // The target components are chosen by KlassenUZiel from the proposal name and the U value.
        List<BauteilModel> bauteile = Modellvorschlagsregeln.KlassenUZiel(s, p.Name, ziel);
        // No matching component gives a dedicated notice and no writes.
        if (bauteile.Count == 0) return Modellpruefung.Ressource("MP_MSG_KLASSEN_U_LEER");
        foreach (BauteilModel bt in bauteile)
        {
            // A building-age origin sets only U with origin VORGABE. Every other origin assigns a
            // build through AufbauAnwenden.
            if (p.Herkunft == Vorschlagsherkunft.Baualtersklasse)
                UWertAnwenden(v, bt, ziel, rueck, "VORGABE");
            else
            {
                string? h = AufbauAnwenden(v, s, bt, p, rueck, typcache, uAusAufbau: false);
                // The first notice stops the loop. Components handled before it keep their writes,
                // and their undo steps stay in rueck.
                if (h != null) return h;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the component by IdBauteil across all zones. First throws if none matches, and
    /// Ausfuehren then reports the exception as a failure.
    /// </summary>
    private static string? AufbauAnwenden(DbVorgang v, Modellpruefstand s, Modellbefund b,
                                          List<Action<DbVorgang>> rueck, Dictionary<string, int> typcache)
        => AufbauAnwenden(v, s, s.Zonen.SelectMany(z => z.Bauteile ?? new List<BauteilModel>()).First(x => x.ID == b.IdBauteil),
                          b.Vorschlag!, rueck, typcache, false);

    /// <summary>
    /// Baut den Vorschlags-Aufbau auf den Bauteil — Projektaufbauten unverändert, Katalog-
    /// aufbauten ins Projekt kopiert, Typaufbauten einmal je Art/U gebaut.
    /// </summary>
    internal static string? AufbauAnwenden(DbVorgang v, Modellpruefstand s, BauteilModel bt, Pruefvorschlag p,
                                           List<Action<DbVorgang>> rueck, Dictionary<string, int> typcache,
                                           bool uAusAufbau)
    {
        // The build ID to assign is resolved per origin. Only builds created in this call get a
        // delete step.
        int idAufbau;
        switch (p.Herkunft)
        {
            // A project build is used as it is, and no undo step is needed for the build.
            case Vorschlagsherkunft.Projektaufbau:
                idAufbau = p.IdAufbau!.Value;
                break;
            case Vorschlagsherkunft.Katalogaufbau:
            {
                // Ins Projekt kopieren; nur ein neu angelegter Aufbau wird bei der Rücknahme gelöscht.
                HashSet<int> vorher = AufbauIds(s.IdProjekt);
                // The ID set taken before the copy tells a newly created build from one the copy
                // returned that already existed.
                BauteilaufbauCtrl ctrl = new();
                idAufbau = ctrl.CopyFromStamm(p.IdAufbau!.Value, s.IdProjekt);
                // A zero or negative ID means the copy failed; nothing is written for this
                // component.
                if (idAufbau <= 0) return Modellpruefung.Ressource("MP_MSG_KATALOGKOPIE");
                // An ID already in the project before the copy is never deleted on undo.
                if (!vorher.Contains(idAufbau)) rueck.Add(AufbauLoeschen(idAufbau));
                break;
            }
            default: // Typaufbau
            {
                // For a type build, p.U must be set; a null result from Typaufbau gives a notice.
                Ersatzergebnis? e = Modellvorschlagsregeln.Typaufbau(s, bt, p.U!.Value);
                if (e == null) return Modellpruefung.Ressource("MP_MSG_TYPAUFBAU");
                // Example: part type AW, type code T1 and U 0.24 give the key "AW|T1|0.24".
                // Round-trip formatting keeps nearby but unequal U values apart.
                string schluessel = $"{bt.Bauteilart}|{e.Typ.Code}|{p.U!.Value.ToString("R", Inv)}";
                // On a cache miss, the build is created once for this DbVorgang.
                if (!typcache.TryGetValue(schluessel, out idAufbau))
                {
                    BauteilaufbauModel a = e.Aufbau;
                    // Existing project build names, compared exactly, so FreierName can pick one
                    // that is not taken yet.
                    HashSet<string> vorhanden = new(
                        new BauteilaufbauCtrl().LesenJeProjekt(s.IdProjekt).Select(x => x.Bezeichner),
                        StringComparer.Ordinal);
                    // The name is the type label plus the U value rounded to three decimals in the
                    // user's culture; for example, 0.2449 appears as 0.245 or 0,245.
                    a.Bezeichner = BauteilaufbauCtrl.FreierName(vorhanden, e.Typ.Bezeichner + ", U "
                        + Math.Round(p.U!.Value, 3).ToString("0.###", System.Globalization.CultureInfo.CurrentCulture));
                    // The created build carries the component's part type, origin VORGABE and the
                    // type code.
                    a.Bauteilart = bt.Bauteilart;
                    a.Herkunft = "VORGABE";
                    a.Typaufbau = e.Typ.Code;
                    // Die Schichten des gebauten Aufbaus tragen keinen Stoffbezug.
                    foreach (BauteilschichtModel x in a.Schichten) x.ID_Baustoff = null;
                    // Inserted through v, so it is committed together with the component changes.
                    idAufbau = BauteilaufbauCtrl.ProjektaufbauEinfuegen(v, s.IdProjekt, a);
                    // Cached only after the insert, so a failing insert leaves no cache entry.
                    typcache[schluessel] = idAufbau;
                    // Added before the component's own undo step, so undo restores the component
                    // first and deletes the build afterwards.
                    rueck.Add(AufbauLoeschen(idAufbau));
                }
                break;
            }
        }

        // Old values are captured before any write, for the undo closures below.
        int? alt = bt.ID_Aufbau;
        double? altU = bt.U_Wert;
        int idb = bt.ID;
        // When uAusAufbau is true, the origin is not a type build and p.U is above 0, p.U is used;
        // otherwise p.UBauteil is used, which may be null. Both calls in this class pass false and
        // so use p.UBauteil.
        double? u = uAusAufbau && p.Herkunft != Vorschlagsherkunft.Typaufbau && p.U is > 0
                        ? p.U : p.UBauteil;
        // The origin is written only when the column exists.
        if (GebaeudeZonenanschluss.UHerkunftVorhanden())
        {
            string? uhAlt = bt.U_Herkunft;
            // When uAusAufbau is false or the build is a type build, the origin is VORGABE if a
            // component U is given or the build is a type build, and KATALOG otherwise. In every
            // other case it is KATALOG.
            string herkunftNeu = !uAusAufbau || p.Herkunft == Vorschlagsherkunft.Typaufbau
                ? (p.UBauteil != null || p.Herkunft == Vorschlagsherkunft.Typaufbau ? "VORGABE" : "KATALOG")
                : "KATALOG";
            v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"U_Herkunft\" = ? WHERE \"ID\" = ?",
                new DbParam("@h", herkunftNeu), new DbParam("@b", idb));
            rueck.Add(x => x.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"U_Herkunft\" = ? WHERE \"ID\" = ?",
                                        new DbParam("@h", uhAlt ?? (object)DBNull.Value), new DbParam("@b", idb)));
        }
        // With a U value, the Psi-L follow-up runs first with the same rueck list, then the build
        // and U are written together.
        if (u is { } uu)
        {
            PsiLVorgabeNachzug.ImVorgang(v, idb, uu, rueck);
            v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"ID_Aufbau\" = ?, \"U_Wert\" = ? WHERE \"ID\" = ?",
                new DbParam("@a", idAufbau), new DbParam("@u", uu), new DbParam("@b", idb));
            rueck.Add(x => x.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"ID_Aufbau\" = ?, \"U_Wert\" = ? WHERE \"ID\" = ?",
                new DbParam("@a", alt ?? (object)DBNull.Value), new DbParam("@u", altU ?? (object)DBNull.Value), new DbParam("@b", idb)));
        }
        else
        {
            // Without a U value, only the build reference changes, and the stored U stays as it
            // was.
            v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"ID_Aufbau\" = ? WHERE \"ID\" = ?",
                new DbParam("@a", idAufbau), new DbParam("@b", idb));
            rueck.Add(x => x.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"ID_Aufbau\" = ? WHERE \"ID\" = ?",
                new DbParam("@a", alt ?? (object)DBNull.Value), new DbParam("@b", idb)));
        }
        return null;
    }

    /// <summary>
    /// Setzt nur den U-Wert des Bauteils, ohne Aufbau; die Vorgabe zieht nach.
    /// </summary>
    /// <param name="herkunft">Herkunft, die in <c>U_Herkunft</c> eingetragen wird.</param>
    internal static void UWertAnwenden(DbVorgang v, BauteilModel bt, double u, List<Action<DbVorgang>> rueck,
                                       string herkunft = "KATALOG")
    {
        // The ID and old U are captured before writing, for the undo closures.
        int idb = bt.ID;
        double? altU = bt.U_Wert;
        // The follow-up runs before the U write and records its own undo steps in rueck.
        PsiLVorgabeNachzug.ImVorgang(v, idb, u, rueck);
        v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"U_Wert\" = ? WHERE \"ID\" = ?", new DbParam("@u", u), new DbParam("@b", idb));
        rueck.Add(x => x.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"U_Wert\" = ? WHERE \"ID\" = ?",
                                    new DbParam("@u", altU ?? (object)DBNull.Value), new DbParam("@b", idb)));
        // Without the origin column, the handler stops after the U write.
        if (!GebaeudeZonenanschluss.UHerkunftVorhanden()) return;
        string? uhAlt = bt.U_Herkunft;
        v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"U_Herkunft\" = ? WHERE \"ID\" = ?",
            new DbParam("@h", herkunft), new DbParam("@b", idb));
        rueck.Add(x => x.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"U_Herkunft\" = ? WHERE \"ID\" = ?",
                                    new DbParam("@h", uhAlt ?? (object)DBNull.Value), new DbParam("@b", idb)));
    }

    /// <summary>
    /// Returns an undo step that deletes one build row by ID.
    /// </summary>
    private static Action<DbVorgang> AufbauLoeschen(int id)
        => x => x.Ausfuehren("DELETE FROM \"Tab_Bauteilaufbau\" WHERE \"ID\" = ?", new DbParam("@a", id));

    /// <summary>
    /// The IDs of all builds of the project, used to detect whether a catalogue copy created a new
    /// one.
    /// </summary>
    private static HashSet<int> AufbauIds(int idProjekt)
        => Ids("SELECT \"ID\" FROM \"Tab_Bauteilaufbau\" WHERE \"ID_Projekt\" = ?", idProjekt);

    /// <summary>
    /// Reads the first column of every result row as an int; duplicate IDs merge in the set.
    /// </summary>
    private static HashSet<int> Ids(string sql, int id)
        => new(DataRepository.GetDataTable(sql, new DbParam("@i", id)).Rows.Cast<DataRow>()
                               .Select(r => Convert.ToInt32(r[0], Inv)));

    // ---- Profil und Ferien/Saison / Lüftungshöchstwerte ------------------
    private string? ProfilAnwenden(DbVorgang v, Modellpruefstand s, Modellbefund b, List<Action<DbVorgang>> rueck)
    {
        // First throws if the zone is missing, and Ausfuehren reports that as a failure.
        ZoneModel z = s.Zonen.First(x => x.ID == b.IdZone);

        // Für die Rückschreibung je angelegte Datensätze die Kennungen merken.
        HashSet<int> kal = Ids(SQL_KALENDER_ZONE, z.ID);
        // The three ID snapshots let undo delete only calendar, default and week rows that appear
        // after this point.
        HashSet<int> vor = Ids(SQL_VORGABE_ZONE, z.ID);
        HashSet<int> wo = Ids(SQL_WOCHE_ZONE, z.ID);
        string? altProfil = z.Nutzungsprofil;

        // The plan profile is built from the proposal's profile ID and name.
        Planprofil vorschlag = new(b.Vorschlag!.IdProfil, b.Vorschlag!.Name, false);
        // This call receives no DbVorgang argument; the undo step below still runs in the undo
        // call's DbVorgang.
        string? hinweis = ZonenplanCtrl.NutzungUebernehmen(
            IdGebaeude, z.ID, vorschlag, z.Nutzflaeche, z.Raumhoehe, false, null, true);
        if (hinweis != null) return hinweis;     // dann keine Rückforderung geschrieben

        int idz = z.ID;
        // Records whether a source existed, so undo can either restore it or remove it.
        bool hatte = _quellen.TryGetValue(idz, out Zonenquelle? alteQuelle);
        // True only for a DIN-number proposal when the zone's known source has a DIN number that
        // DinTreffer finds in the pre-assignment.
        bool nachDin = b.Vorschlag!.Herkunft == Vorschlagsherkunft.DinNummer
                       && alteQuelle?.DinNummer is { } n && Modellvorschlagsregeln.DinTreffer(s.Vorbelegung, n) != null;
        // A zone without a source gets a placeholder with no DIN number and empty texts. Example:
        // a DIN-number proposal with a hit stores ProfilAusRegel false; any other proposal stores
        // true.
        _quellen[idz] = (alteQuelle ?? new Zonenquelle(null, "", "", false)) with { ProfilAusRegel = !nachDin };

        // Undo restores the in-memory source, deletes new rows, and resets the profile name.
        rueck.Add(x =>
        {
            if (hatte) { _quellen[idz] = alteQuelle!; } else { _quellen.Remove(idz); }
            // IDs are read again when undo runs, so every row not present in the snapshot is
            // deleted, including rows added by later operations.
            foreach (int i in Ids(SQL_KALENDER_ZONE, idz).Where(i => !kal.Contains(i)))
                x.Ausfuehren("DELETE FROM \"Tab_Konditionierungskalender\" WHERE \"ID\" = ?", new DbParam("@i", i));
            foreach (int i in Ids(SQL_VORGABE_ZONE, idz).Where(i => !vor.Contains(i)))
                x.Ausfuehren("DELETE FROM \"Tab_Konditionierungsvorgabe\" WHERE \"ID\" = ?", new DbParam("@i", i));
            foreach (int i in Ids(SQL_WOCHE_ZONE, idz).Where(i => !wo.Contains(i)))
                x.Ausfuehren("DELETE FROM \"Tab_Konditionierungswoche\" WHERE \"ID\" = ?", new DbParam("@i", i));
            // The profile name is reset only when the zone column exists.
            if (RaumnutzungSchema.ZonenspalteVorhanden())
                x.Ausfuehren("UPDATE \"Tab_Zone\" SET \"Nutzungsprofil\" = ? WHERE \"ID\" = ?",
                    new DbParam("@n", altProfil ?? (object)DBNull.Value), new DbParam("@z", idz));
        });
        return null;
    }

    /// <summary>
    /// Used for both the move and its undo; the parameters go in column order, with the component
    /// ID last.
    /// </summary>
    private const string SQL_UMHAENGEN =
        "UPDATE \"Tab_Bauteil\" SET \"ID_Zone\" = ?, \"ID_Nachbarzone\" = ?, \"Neigung\" = ?, " +
        "\"Azimut\" = ?, \"Rang\" = ? WHERE \"ID\" = ?";

    /// <summary>
    /// These three queries list a zone's rows for the snapshots in ProfilAnwenden and for its undo.
    /// </summary>
    private const string SQL_KALENDER_ZONE =
        "SELECT \"ID\" FROM \"Tab_Konditionierungskalender\" WHERE \"ID_Zone\" = ?";
    private const string SQL_VORGABE_ZONE =
        "SELECT \"ID\" FROM \"Tab_Konditionierungsvorgabe\" WHERE \"ID_Zone\" = ?";
    private const string SQL_WOCHE_ZONE =
        "SELECT \"ID\" FROM \"Tab_Konditionierungswoche\" WHERE \"ID_Zone\" = ?";

    /// <summary>
    /// Copies building-level default rows (ID_Zone null) with row name zeile from building quelle
    /// into this building.
    /// </summary>
    private string? VorgabenKopieren(DbVorgang v, int quelle, string zeile, List<Action<DbVorgang>> rueck)
    {
        // A snapshot of this building's building-level rows, so the new IDs can be found after the
        // insert.
        HashSet<int> vorher = Ids("SELECT \"ID\" FROM \"Tab_Konditionierungsvorgabe\" WHERE "
                                  + "\"ID_Gebaeude\" = ? AND \"ID_Zone\" IS NULL", IdGebaeude);
        // INSERT … SELECT copies every matching row of the source in one statement; the column
        // addition from BedingungSpaltenzusatz appears in both lists. The affected count goes into
        // neu.
        int neu = v.Ausfuehren(
            "INSERT INTO \"Tab_Konditionierungsvorgabe\" (\"ID_Gebaeude\", \"Groesse\", \"Zeile\", "
            + "\"Wert\", \"Aus\", \"Von\", \"Bis\", \"Bedingt_K\"" + GebaeudeSommerlueftungSchema.BedingungSpaltenzusatz() + ") "
            + "SELECT ?, \"Groesse\", \"Zeile\", \"Wert\", \"Aus\", \"Von\", \"Bis\", \"Bedingt_K\"" + GebaeudeSommerlueftungSchema.BedingungSpaltenzusatz() + " "
            + "FROM \"Tab_Konditionierungsvorgabe\" WHERE \"ID_Gebaeude\" = ? AND \"ID_Zone\" IS NULL "
            + "AND \"Zeile\" = ?",
            new DbParam("@g", IdGebaeude), new DbParam("@q", quelle), new DbParam("@z", zeile));
        // If the source has no such rows, zero are copied and a notice is returned.
        if (neu <= 0)
            return Modellpruefung.Ressource("MP_MSG_QUELLE_LEER");

        // The new IDs are those present after the insert and absent before it.
        List<int> angelegt = Ids("SELECT \"ID\" FROM \"Tab_Konditionierungsvorgabe\" WHERE "
                                 + "\"ID_Gebaeude\" = ? AND \"ID_Zone\" IS NULL", IdGebaeude)
                                 .Where(i => !vorher.Contains(i)).ToList();
        // Undo deletes exactly the rows this copy created.
        rueck.Add(x =>
        {
            foreach (int i in angelegt)
                x.Ausfuehren("DELETE FROM \"Tab_Konditionierungsvorgabe\" WHERE \"ID\" = ?", new DbParam("@i", i));
        });
        return null;
    }

    /// <summary>
    /// Collects, per zone, the highest ventilation value from calendar rows of quantity LUEFTUNG,
    /// their periods and their weeks.
    /// </summary>
    private void LueftungshoechstwerteLesen(Modellpruefstand s)
    {
        // Die Woche steht am Kalender nur bei einem Bestand, der die Wochentabelle trägt.
        bool mitWoche = DataRepository.TabelleVorhanden("Tab_Konditionierungswoche")
                        && DataRepository.SpalteVorhanden("Tab_Konditionierungsperiode", "ID_Woche");
        // The week column and its join are added only when the week table and the period's
        // ID_Woche column both exist.
        DataTable lw = DataRepository.GetDataTable(
            $"SELECT k.\"ID_Zone\", k.\"Wert\", k.\"Woche\", p.\"Wert\" AS \"PWert\", p.\"Woche\" AS \"PWoche\""
            + (mitWoche ? ", w.\"Woche\" AS \"WWoche\"" : "")
            + $" FROM \"Tab_Konditionierungskalender\" k LEFT JOIN \"Tab_Konditionierungsperiode\" p"
            + " ON p.\"ID_Kalender\" = k.\"ID\""
            + (mitWoche ? " LEFT JOIN \"Tab_Konditionierungswoche\" w ON w.\"ID\" = p.\"ID_Woche\"" : "")
            + " WHERE k.\"ID_Gebaeude\" = ? AND k.\"Groesse\" = ?",
            new DbParam("@g", IdGebaeude), new DbParam("@k", "LUEFTUNG"));
        // The LEFT JOIN gives one row per period, and calendars without periods give one row with
        // null period fields.
        foreach (DataRow r in lw.Rows)
        {
            // A calendar without a zone is stored under key 0.
            int idz = r["ID_Zone"] is DBNull ? 0 : Convert.ToInt32(r["ID_Zone"], Inv);
            // Numbers are passed as round-trip strings next to the week texts; rows where
            // Hoechstwert gives null are skipped.
            if (Modellpruefstand.Hoechstwert(new[] { T(r, "Wert"), S(r, "Woche"), T(r, "PWert"), S(r, "PWoche"),
                                             mitWoche ? S(r, "WWoche") : null }) is not { } w)
                continue;
            // Keeps the largest value per zone over all rows.
            if (!s.LueftungHoechstwert.TryGetValue(idz, out double alt) || w > alt)
                s.LueftungHoechstwert[idz] = w;
        }
    }

    /// <summary>
    /// A number as an invariant round-trip string; null if the column is missing or DBNull.
    /// </summary>
    private static string? T(DataRow r, string spalte) => r.Table.Columns.Contains(spalte) && r[spalte] is not DBNull
        ? Convert.ToDouble(r[spalte], Inv).ToString("R", Inv) : null;

    /// <summary>
    /// Like T, but returns the number itself.
    /// </summary>
    private static double? D(DataRow r, string spalte)
        => r.Table.Columns.Contains(spalte) && r[spalte] is not DBNull ? Convert.ToDouble(r[spalte], Inv) : null;

    /// <summary>
    /// Any column value as invariant text, with the same null rules.
    /// </summary>
    private static string? S(DataRow r, string spalte)
        => r.Table.Columns.Contains(spalte) && r[spalte] is not DBNull ? Convert.ToString(r[spalte], Inv) : null;

    /// <summary>
    /// Lists the rooms of each zone of this building in row ID order.
    /// </summary>
    private void ZonenraeumeLesen(Modellpruefstand s)
    {
        // Ein Bestand ohne die Tabelle bleibt ohne Räume.
        if (!DataRepository.TabelleVorhanden("Tab_Raumgrundriss")) return;
        foreach (DataRow r in DataRepository.GetDataTable(
                     "SELECT r.\"ID_Zone\", r.\"Quellkennung\", r.\"Raumname\", r.\"Ringflaeche_m2\" "
                     + "FROM \"Tab_Raumgrundriss\" r INNER JOIN \"Tab_Zone\" z ON z.\"ID\" = r.\"ID_Zone\" "
                     + "WHERE z.\"ID_Gebaeude\" = ? ORDER BY r.\"ID\"", new DbParam("@g", IdGebaeude)).Rows)
        {
            // Rooms are grouped by zone, and each zone's list is created on first use.
            int idz = Convert.ToInt32(r["ID_Zone"], Inv);
            if (!s.Zonenraeume.TryGetValue(idz, out List<AbbildRaum>? liste))
                s.Zonenraeume[idz] = liste = new List<AbbildRaum>();
            // A missing source ID becomes an empty string; name and area may stay null.
            liste.Add(new AbbildRaum
            {
                Kennung = S(r, "Quellkennung") ?? "",
                Name = S(r, "Raumname"),
                FlaecheM2 = D(r, "Ringflaeche_m2"),
            });
        }
    }

    // --------------------------------------------------------------- Lesen
    internal Modellpruefstand? Lesen()
    {
        // Reads the building row and its project, taken from the link row or else from the
        // building's own ID_Projekt.
        DataTable t = DataRepository.GetDataTable("""
            SELECT g.*, COALESCE(z."ID_Projekt", g."ID_Projekt") AS "MP_Projekt"
            FROM "Tab_Gebaeude" g LEFT JOIN "Z_ProjektGebaeude" z ON z."ID" = g."ID_ProjektGebaeude"
            WHERE g."ID" = ?
            """, new DbParam("@g", IdGebaeude));
        // A missing building, or one without a project (neither a link in Z_ProjektGebaeude nor
        // its own ID_Projekt), gives null, and all callers report this.
        if (t.Rows.Count == 0 || t.Rows[0]["MP_Projekt"] is DBNull) return null;
        // Only the first row is used.
        DataRow r = t.Rows[0];

        // Flag columns count as true only when they equal 1; null is treated as 0.
        Modellpruefstand s = new()
        {
            IdGebaeude = IdGebaeude,
            IdProjekt = Convert.ToInt32(r["MP_Projekt"], Inv),
            Gebaeudeart = S(r, "Gebaeudeart"),
            Wohngebaeude = S(r, "Wohngebaeude_Nicht_Wohngebaeude"),
            Baualtersklasse = S(r, "Baualtersklasse"),
            Energiestandard = S(r, "Energiestandard"),
            Feiertagsland = S(r, "Feiertagsland"),
            Nutzflaeche = D(r, "Nutzflaeche"),
            Raumhoehe = D(r, "Raumhoehe"),
            FlaecheNutzer = D(r, "Flaeche_Nutzer"),
            Luftwechselrate = D(r, "Luftwechselrate"),
            Bauweise = D(r, "Bauweise"),
            Fensterdurchlassgrad = D(r, "Fensterdurchlassgrad"),
            SollTag = D(r, "Raumsolltemperatur_Tag"),
            KuehlungAktiv = (D(r, "Kuehlung_Aktiv") ?? 0d) == 1d,
            Regelgroesse = GebaeudeRegelungSchema.RegelgroesseLesen(r),
            HeizkreisAktiv = (D(r, "Heizkreis_Aktiv") ?? 0d) == 1d,
            KuehluebergabeAktiv = (D(r, "Kuehluebergabe_Aktiv") ?? 0d) == 1d,
            FlaecheAussenwand = D(r, "Flaeche_Außenwand"), UAussenwand = D(r, "k_Wert_Außenwand"),
            FlaecheFenster = D(r, "gesamte_Fensterflaeche"), UFenster = D(r, "k_Wert_Fenster"),
            FlaecheDach = D(r, "Dachflaeche"), UDach = D(r, "k_Wert_Dachflaeche"),
            FlaecheGrund = D(r, "Grundflaeche"), UGrund = D(r, "k_Wert_Grundflaeche"),
            FerienBestand = (D(r, "Ferien") ?? 0d) == 1d,
            LuftwechselNutzer = D(r, "Luftwechsel_Nutzer"),
            Waermerueckgewinnung = D(r, "Waermerueckgewinnung"),
        };

        // Air flows between zones are read only when there is more than one zone, otherwise the
        // list stays empty.
        GebaeudeZonenCtrl zonenCtrl = new();
        s.Zonen = zonenCtrl.LesenJeGebaeude(IdGebaeude);
        s.Luftstroeme = s.Zonen.Count > 1
                            ? zonenCtrl.LuftstroemeJeGebaeude(IdGebaeude)
                            : new List<ZonenluftstromModel>();
        // Sources set through QuelleSetzen replace those of the same zone in the new state.
        foreach (KeyValuePair<int, Zonenquelle> kv in _quellen) s.Quellen[kv.Key] = kv.Value;

        ZonenraeumeLesen(s);

        // Die Geometriedateinamen je Bauteil.
        s.DateinamenJeBauteil = Flaechenluecken.DateinamenJeBauteil(
            GebaeudeImportCtrl.LesenBauteilflaechenDesGebaeudes(IdGebaeude));

        // Conditioning data is read only when KonditionierungSchema reports it as readable.
        if (KonditionierungSchema.Lesbar())
        {
            // Kalendergrößen und Nutzung je Zone.
            foreach (DataRow kr in DataRepository.GetDataTable(
                         "SELECT \"ID_Zone\", \"Groesse\", \"Nutzung\" "
                         + "FROM \"Tab_Konditionierungskalender\" WHERE \"ID_Gebaeude\" = ? ORDER BY \"ID\"",
                         new DbParam("@g", IdGebaeude)).Rows)
            {
                // Calendars without a zone are stored under key 0.
                int z = kr["ID_Zone"] is DBNull ? 0 : Convert.ToInt32(kr["ID_Zone"], Inv);
                if (!s.Kalender.TryGetValue(z, out HashSet<string>? groessen))
                    s.Kalender[z] = groessen = new HashSet<string>(StringComparer.Ordinal);
                // Rows are ordered by ID, so the first non-blank usage per zone wins.
                groessen.Add(S(kr, "Groesse")!);
                string? nutzung = S(kr, "Nutzung");
                if (!string.IsNullOrWhiteSpace(nutzung) && !s.Kalendernutzung.ContainsKey(z))
                    s.Kalendernutzung[z] = nutzung!;
            }
            LueftungshoechstwerteLesen(s);

            // The distinct row names of this building's building-level defaults.
            foreach (DataRow kr in DataRepository.GetDataTable(
                         "SELECT DISTINCT \"Zeile\" FROM \"Tab_Konditionierungsvorgabe\" "
                         + "WHERE \"ID_Gebaeude\" = ? AND \"ID_Zone\" IS NULL",
                         new DbParam("@g", IdGebaeude)).Rows)
                s.Gebaeudevorgaben.Add(S(kr, "Zeile")!);

            // Quelle je Zeile: erstes anderes Gebäude des Projekts mit dieser Vorgabe.
            foreach (DataRow kr in DataRepository.GetDataTable(
                         "SELECT v.\"ID_Gebaeude\", v.\"Zeile\" FROM \"Tab_Konditionierungsvorgabe\" v "
                         + "INNER JOIN \"Tab_Gebaeude\" g ON g.\"ID\" = v.\"ID_Gebaeude\" "
                         + "INNER JOIN \"Z_ProjektGebaeude\" z ON z.\"ID\" = g.\"ID_ProjektGebaeude\" "
                         + "WHERE z.\"ID_Projekt\" = ? AND v.\"ID_Gebaeude\" <> ? AND v.\"ID_Zone\" IS NULL "
                         + "ORDER BY v.\"ID_Gebaeude\"",
                         new DbParam("@p", s.IdProjekt), new DbParam("@g", IdGebaeude)).Rows)
            {
                // Rows are ordered by building ID, and ??= keeps the lowest building ID as the
                // source for FERIEN and SAISON.
                int g = Convert.ToInt32(kr["ID_Gebaeude"], Inv);
                string zeile = S(kr, "Zeile")!;
                if (zeile == "FERIEN") s.FerienQuelle ??= g;
                if (zeile == "SAISON") s.SaisonQuelle ??= g;
            }
        }

        // Feiertagsland des Projekts, von einem anderen Gebäude.
        DataTable fl = DataRepository.GetDataTable(
            "SELECT g.\"Feiertagsland\" FROM \"Tab_Gebaeude\" g "
            + "INNER JOIN \"Z_ProjektGebaeude\" z ON z.\"ID\" = g.\"ID_ProjektGebaeude\" "
            + "WHERE z.\"ID_Projekt\" = ? AND g.\"ID\" <> ? AND g.\"Feiertagsland\" IS NOT NULL "
            + "ORDER BY g.\"ID\"",
            new DbParam("@p", s.IdProjekt), new DbParam("@g", IdGebaeude));
        // The public-holiday country of the other building with the lowest ID that has one.
        if (fl.Rows.Count > 0) s.FeiertagslandProjekt = S(fl.Rows[0], "Feiertagsland");

        // Read once per check, and also used by UHerkunftSetzen.
        s.UHerkunftLesbar = GebaeudeZonenanschluss.UHerkunftVorhanden();

        // True when the project references an existing climate region row.
        s.KlimaregionVorhanden = DataRepository.GetDataTable(
            "SELECT k.\"ID\" FROM \"Tab_Projekt\" p INNER JOIN \"Tab_Klimaregion\" k "
            + "ON k.\"ID\" = p.\"ID_Klimaregion\" WHERE p.\"ID\" = ?",
            new DbParam("@p", s.IdProjekt)).Rows.Count > 0;

        // Die Sommerklimaregion des Projekts; ein Lesefehler lässt sie leer.
        try { s.Sommerklimaregion = SommerklimaregionCtrl.JeProjekt(s.IdProjekt).Region; }
        catch (Exception) { s.Sommerklimaregion = null; }

        // The solar gain shares are read on every check.
        s.Sonneneintragsanteile = SonneneintragsanteileCtrl.Satz();

        // Nordwinkel-Herkunft aus der jüngsten Importquelle des Gebäudes.
        if (GebaeudeZonenanschluss.NordherkunftVorhanden())
        {
            // The row with the highest ID is taken as the most recent import source.
            DataTable nh = DataRepository.GetDataTable(
                "SELECT \"Nordwinkel_Herkunft\" FROM \"Tab_Importquelle\" WHERE \"ID_Gebaeude\" = ? "
                + "ORDER BY \"ID\" DESC LIMIT 1", new DbParam("@g", IdGebaeude));
            if (nh.Rows.Count > 0) s.Nordwinkelherkunft = S(nh.Rows[0], "Nordwinkel_Herkunft");
        }

        // Builds and the room-use pre-assignment are read only when Mehrzonen is true; otherwise
        // they keep their initial values.
        if (s.Mehrzonen)
        {
            // Projektaufbauten und Katalogaufbauten.
            BauteilaufbauCtrl aufbauCtrl = new();
            foreach (BauteilaufbauModel a in aufbauCtrl.LesenJeProjekt(s.IdProjekt))
                s.Projektaufbauten[a.ID] = Kennung(a, 0);

            // Gives each catalogue build its position in the catalogue order: 0, 1, 2 and so on.
            int folge = 0;
            // Read once and shared by every catalogue build.
            System.Collections.Generic.Dictionary<int, string> stoffgruppe = Stoffgruppen();
            // Project builds are keyed by ID, while catalogue builds are kept as an ordered list.
            s.Katalogaufbauten = aufbauCtrl.LesenKatalog(null).Select(a => Kennung(a, folge++, stoffgruppe)).ToList();

            // Die Raumnutzungs-Vorbelegung.
            s.Vorbelegung = Raumnutzungsvorbelegung.Lesen();
        }
        return s;
    }

    /// <summary>
    /// Extends the base key with class code and type groups derived from the build name and layer
    /// material groups.
    /// </summary>
    internal static Aufbaukennung Kennung(BauteilaufbauModel a, int folge,
                                          System.Collections.Generic.IReadOnlyDictionary<int, string>? stoffgruppe)
    {
        // The base key carries U value, capacity and completeness.
        Aufbaukennung baser = Kennung(a, folge);
        // Eine Schicht mit Stoff trägt dessen Gruppe, sonst bleibt sie ohne Gruppe.
        System.Collections.Generic.IEnumerable<string?> gruppen = a.Schichten.Select(x =>
            x.ID_Baustoff is int st && stoffgruppe != null && stoffgruppe.TryGetValue(st, out string? g)
            ? g : null);
        // A copy of the base key with the two additional values.
        return baser with
        {
            Klasse = a.KlasseCode,
            Typgruppen = Aufbaugruppenabgleich.Typgruppen(a.Bezeichner, gruppen),
        };
    }

    /// <summary>
    /// Die Gruppe je Katalogstoff — der Gruppencode des Stoffs oder, fehlt er, die
    /// Ableitung aus der Stoffgruppe.
    /// </summary>
    private static Dictionary<int, string> Stoffgruppen()
    {
        // Keyed by material ID; when IDs repeat, the last one wins.
        Dictionary<int, string> je = new();
        foreach (BaustoffModel s in new BaustoffCtrl().LesenKatalog(null, null))
            je[s.ID] = s.GruppeCode ?? Bauteilkatalog.GruppeAusStoffgruppe(s.Gruppe);
        return je;
    }

    /// <summary>Aufbau → Anzeigedaten (U-Wert und Kapazität über den Aufbaurechner).</summary>
    internal static Aufbaukennung Kennung(BauteilaufbauModel a, int folge)
    {
        // True if any non-air layer has a lambda, density or heat capacity that is missing or not
        // positive, because `is not > 0` also matches null.
        bool luecke = a.Schichten.Any(x => !x.IstLuftschicht &&
            (x.Lambda is not > 0 || x.Rho is not > 0 || x.Cp is not > 0));

        // When the calculation throws, kw stays null, and U and capacity become null.
        BauteilaufbauKennwerte? kw = null;
        try { kw = BauteilaufbauCtrl.Kennwerte(a, false); } catch (Exception) { /* nicht rechenbar */ }

        // Ein Aufbau ohne Schichten mit hinterlegtem Quellwert trägt diesen als U-Wert.
        double? quell = Bauteilkatalog.Zahl(a.Zusatz, "U_Quelle");
        // Example: no layers and a U_Quelle of 1.3 give U 1.3, no capacity and no build model.
        bool nurWert = a.Schichten.Count == 0 && quell is > 0;

        // With a stored source value, the key carries that value and no model; otherwise it
        // carries the calculated U and the build.
        return new Aufbaukennung(a.ID, a.Bezeichner, a.Bauteilart,
                                 Bauteilkatalog.MeistUngeeignet(a),
                                 nurWert ? quell : kw?.U_WM2K,
                                 kw?.Kapazitaet_KJM2K, luecke, folge, null, null,
                                 !string.IsNullOrEmpty(a.Typaufbau),
                                 nurWert ? null : a,
                                 nurWert);
    }
}
