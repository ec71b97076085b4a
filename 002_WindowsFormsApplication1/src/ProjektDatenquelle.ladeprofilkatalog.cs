/*
 * Wires the charging profile into the catalog dialog of electricity consumers and converts between
 * the dialog's LadeprofilSatz and the core's LadeprofilModel in both directions. Lock entries are
 * added only when the tables have a ReadOnly column, and profile entries only when the charging
 * schema exists. Each dialog action builds a model with Lademodell and calls LadeprofilCtrl with
 * the catalog flag true. Where it returns a set, it turns the model back with Ladesatz. Core
 * findings pass through Ladebefundtext, which supplies a resource text and the tab to show them
 * on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using Kern = WindowsFormsApplication1;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Ladeprofil im Katalog der Stromverbraucher (Menü Form_Stromverbraucher_Admin): die Gaben
    /// des <see cref="LadeprofilDialog"/> über <see cref="LadeprofilCtrl"/> im Katalogkontext
    /// (<c>Tab_Stromverbraucher_STAMM</c> und <c>Tab_Stromverbraucher_Laden_STAMM</c>). Laden, Prüfen
    /// ohne Projektquellen, Vorschau, Skalieren auf eine Jahressumme und Speichern tut der Kern; ein
    /// neues Profil legt <see cref="LadeprofilCtrl.KatalogAnlegen"/> an, ein ausgelieferter Satz wird
    /// nicht überschrieben. Die Befunde tragen den Text LAD_PRUEF_* ihres Codes und den Reiter, in
    /// dem ihr Feld steht.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Das Schloss des Bedarfskatalogs: setzt oder löst das Auslieferungskennzeichen (<c>ReadOnly</c>)
        /// der gewählten Sätze über <see cref="Auslieferungskennzeichen"/>; die Rückfrage nennt
        /// Verbrauchertypen, deren Satz im Typkatalog gesperrt bleibt.
        /// </summary>
        private static void BedarfskatalogSchlossErgaenzen(BedarfsArt art, string stamm, IDictionary<string, object> gaben)
        {
            // Without a ReadOnly column in the stock table, neither Schloss nor TypGesperrt is
            // added, so the dialog gets no lock at all.
            if (!DataRepository.SpalteVorhanden(stamm, "ReadOnly")) return;
            gaben[nameof(BedarfAdminDialog.Schloss)] = Katalogschlossweg(stamm);
            // TypKatalog supplies the type catalog table and the column that holds the type name.
            var (typStamm, spalte) = BedarfStammCtrl.TypKatalog(art);
            // The check counts rows of that type with a nonzero ReadOnly; COALESCE treats NULL as
            // unlocked, and a null type is compared as "". Table and column names are concatenated
            // into the SQL, while the type value goes in as a parameter.
            if (DataRepository.SpalteVorhanden(typStamm, "ReadOnly"))
                gaben[nameof(BedarfAdminDialog.TypGesperrt)] = (Func<string, bool>)(typ => Ganz(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"" + typStamm + "\" WHERE \"" + spalte + "\" = ? AND COALESCE(\"ReadOnly\", 0) <> 0",
                    new DbParam("?", typ ?? ""))) > 0);
        }

        /// <summary>Das Schloss eines Stammkatalogs: setzt oder löst <c>ReadOnly</c> der gewählten Sätze (<see cref="Auslieferungskennzeichen"/>).</summary>
        private static EPOS.UI.Bausteine.Schlossweg Katalogschlossweg(string stamm) => new((zeilen, sperren) =>
            Auslieferungskennzeichen.Setzen(stamm, zeilen.Select(z => z.Id).ToList(), sperren).Geaendert > 0
                ? new EPOS.UI.Bausteine.Schlossausgang(true, "", "")
                : new EPOS.UI.Bausteine.Schlossausgang(false, "", Resource.ADM_SCHLOSS_UNVERAENDERT));

        /// <summary>Ergänzt die Gaben des Bedarfskatalogs der Stromverbraucher um das Ladeprofil.</summary>
        private static void LadeprofilKatalogErgaenzen(IDictionary<string, object> gaben)
        {
            // Without the charging schema, none of the profile entries exist, so the dialog cannot
            // treat any consumer as a charging profile.
            if (!LadeprofilCtrl.SchemaVorhanden()) return;
            // The name is first resolved to a catalog id, then checked with the catalog flag true.
            gaben[nameof(BedarfAdminDialog.IstLadeprofil)] = (Func<string, bool>)(name =>
                LadeprofilCtrl.IstLadeprofil(LadeprofilCtrl.KatalogId(name), true));
            // A null or empty name maps to id 0, which the profile sheet treats as a new profile.
            gaben[nameof(BedarfAdminDialog.LadeprofilGaben)] = (Func<string?, IReadOnlyDictionary<string, object>?>)(name =>
                LadeprofilKatalogblatt(string.IsNullOrEmpty(name) ? 0 : LadeprofilCtrl.KatalogId(name)));
        }

        /// <summary>Die Gaben des Ladeprofildialogs zum Katalogsatz <paramref name="idStamm"/>; 0 legt ein neues Profil an.</summary>
        private static IReadOnlyDictionary<string, object> LadeprofilKatalogblatt(int idStamm)
        {
            // IdStromverbraucher is the start id; every other entry is a delegate that receives
            // the id or the dialog's current set.
            return new Dictionary<string, object>
            {
                [nameof(LadeprofilDialog.IdStromverbraucher)] = idStamm,
                [nameof(LadeprofilDialog.Oeffnen)] = (Func<int, LadeprofilSatz>)(id =>
                {
                    // Ein neues Profil beginnt als Katalogsatz mit den Vorgaben des Satzes.
                    if (LadeprofilCtrl.Laden(id, true) is not LadeprofilModel m) return new LadeprofilSatz { Katalog = true };
                    // Kopf may return null; name and description then become empty strings.
                    var kopf = LadeprofilCtrl.Kopf(id, true);
                    // Ladesatz copies only model values, so id, catalog flag, delivered state and
                    // header are set afterwards.
                    LadeprofilSatz s = Ladesatz(m, new LadeprofilSatz());
                    s.IdStromverbraucher = id;
                    s.Katalog = true;
                    // This flag decides in Speichern whether the name is sent to the core or left
                    // out.
                    s.Ausgeliefert = LadeprofilCtrl.IstAusgeliefert(id);
                    s.Bezeichnung = kopf?.Bezeichner ?? "";
                    s.Beschreibung = kopf?.Beschreibung ?? "";
                    return s;
                }),
                [nameof(LadeprofilDialog.Speichern)] = (Func<LadeprofilSatz, Ladespeicherdaten>)(s =>
                {
                    // The model carries s.IdStromverbraucher, so the id of an existing set reaches
                    // the core with it.
                    LadeprofilModel m = Lademodell(s);
                    // Der Name eines ausgelieferten Satzes bleibt fest; sonst schreibt das Speichern auch den Kopf.
                    Ladespeicherergebnis e = s.IdStromverbraucher > 0
                        ? LadeprofilCtrl.Speichern(s.IdStromverbraucher, true, m, s.Ausgeliefert ? null : s.Bezeichnung, s.Beschreibung)
                        : LadeprofilCtrl.KatalogAnlegen(s.Bezeichnung ?? "", s.Beschreibung, m);
                    // The trimmed name is handed over, and Ladedaten keeps it only when the save
                    // succeeded.
                    return Ladedaten(e, (s.Bezeichnung ?? "").Trim());
                }),
                [nameof(LadeprofilDialog.Pruefen)] = (Func<LadeprofilSatz, IReadOnlyList<Ladepruefbefund>>)(s =>
                    LadeprofilCtrl.Pruefen(Lademodell(s), (Ladequellen?)null).Select(Ladebefundtext).ToList()),
                [nameof(LadeprofilDialog.Vorschau)] = (Func<LadeprofilSatz, LadeVorschau>)(s =>
                {
                    LadeprofilModel m = Lademodell(s);
                    // The second value is the annual sum times the efficiency; with 1000 kWh and
                    // 0.9 it gives 900 kWh. The peak is the maximum of the weekly curve, or 0 when
                    // the curve is empty.
                    Ladevorschau v = LadeprofilCtrl.Vorschau(m, 0);
                    // Die Jahressumme ist die Fahrenergie durch den Wirkungsgrad; der Wochengang in Viertelstunden.
                    return new LadeVorschau(v.JahressummeKwh, v.JahressummeKwh * m.Wirkungsgrad, v.FahrenergieJeWocheKwh,
                        v.WochengangSofortKw.DefaultIfEmpty(0).Max(), v.AnkuenfteJeWoche, v.WochengangSofortKw);
                }),
                [nameof(LadeprofilDialog.Vorlagen)] = (Func<IReadOnlyList<LadeVorlage>>)(() => LadeprofilCtrl.Katalogvorlagen()
                    .Select(v => new LadeVorlage(v.Id, v.Bezeichner, Ladesatz(v.Modell, new LadeprofilSatz { Katalog = true }))).ToList()),
                // Im Katalog gibt es kein Projekt: ohne Projektquellen sind alle Quellen wählbar.
                [nameof(LadeprofilDialog.Projektquellen)] = (Func<LadeProjektquellen>)(() => null!),
                [nameof(LadeprofilDialog.SummeAnwenden)] = (Func<LadeprofilSatz, double, LadeSummeergebnis>)((s, kwh) =>
                {
                    // SummeAnwenden gets the same 0 as second argument as Vorschau; a null finding
                    // means the scaling succeeded.
                    LadeprofilModel m = Lademodell(s);
                    Ladebefund? b = LadeprofilCtrl.SummeAnwenden(m, 0, kwh);
                    // On success the scaled values are read from m after the call and written onto
                    // s.Kopie() rather than onto s itself. On failure the set part is null and
                    // only the finding text is filled.
                    return b == null ? new LadeSummeergebnis(Ladesatz(m, s.Kopie()), null!) : new LadeSummeergebnis(null!, Ladebefundtext(b));
                }),
                [nameof(LadeprofilDialog.VorlageSpeichern)] = (Func<LadeprofilSatz, string, Ladespeicherdaten>)((s, name) =>
                    Ladedaten(LadeprofilCtrl.KatalogAnlegen(name ?? "", s.Beschreibung, Lademodell(s)), (name ?? "").Trim())),
            };
        }

        /// <summary>Das Modell des Kerns aus dem Satz des Dialogs; beide zählen die Tage ab Montag = 1.</summary>
        private static LadeprofilModel Lademodell(LadeprofilSatz s) => new()
        {
            IdStromverbraucher = s.IdStromverbraucher,
            Anzahl = s.Anzahl,
            Kapazitaet_kWh = s.KapazitaetKwh,
            Ladeleistung_Max_kW = s.LeistungMaxKw,
            Ladeleistung_Min_kW = s.LeistungMinKw,
            Wirkungsgrad = s.Wirkungsgrad,
            Verbrauch_kWh_100km = s.VerbrauchKwhJe100Km,
            Leistungsgrenze_kW = s.LeistungsgrenzeKw,
            Ladestand_Reserve = s.ReserveProzent,
            Ladestand_Sofort = s.SofortProzent,
            Ladestand_Ziel = s.ZielProzent,
            Ladestand_Max = s.HoechstProzent,
            // Reihenfolge und Zahlwerte der Lademodi sind in Dialog und Kern gleich.
            Lademodus = (Kern.Lademodus)(int)s.Modus,
            Prognose_Abschlag = s.PrognoseAbschlagProzent,
            Sicherheitszeit_h = s.SicherheitszeitH,
            Quelle_PV = s.QuellePv,
            Quelle_BHKW = s.QuelleBhkw,
            Speicher_Erlaubt = s.SpeicherErlaubt,
            Rang = s.Rang,
            Standzeiten = (s.Standzeiten ?? new()).Select((z, i) => new LadestandzeitModel
            {
                Rang = i + 1,
                Ankunft_Tag = z.AnkunftTag,
                Ankunft_Minute = z.AnkunftMinute,
                Abfahrt_Tag = z.AbfahrtTag,
                Abfahrt_Minute = z.AbfahrtMinute,
                Fahrstrecke_km = z.FahrstreckeKm,
            }).ToList(),
            Leistungsgrenzen = (s.Leistungsgrenzen ?? new()).Select((g, i) => new LadeleistungsgrenzeModel
            {
                Rang = i + 1,
                Tag_Von = g.TagVon,
                Tag_Bis = g.TagBis,
                Stunde_Von = g.StundeVon,
                Stunde_Bis = g.StundeBis,
                Grenze_kW = g.GrenzeKw,
            }).ToList(),
            Monatswerte = s.Monatswerte is { Length: 12 } ? s.Monatswerte.ToArray() : null!,
        };

        /// <summary>Trägt die Werte des Modells in <paramref name="s"/> ein (Kopf, Kalender und Kontext bleiben).</summary>
        private static LadeprofilSatz Ladesatz(LadeprofilModel m, LadeprofilSatz s)
        {
            // Copies the values of the model onto the given set; id, catalog flag, delivered state
            // and header are not touched here.
            s.Anzahl = m.Anzahl;
            s.KapazitaetKwh = m.Kapazitaet_kWh;
            s.LeistungMaxKw = m.Ladeleistung_Max_kW;
            s.LeistungMinKw = m.Ladeleistung_Min_kW;
            s.Wirkungsgrad = m.Wirkungsgrad;
            s.VerbrauchKwhJe100Km = m.Verbrauch_kWh_100km;
            s.LeistungsgrenzeKw = m.Leistungsgrenze_kW;
            s.ReserveProzent = m.Ladestand_Reserve;
            s.SofortProzent = m.Ladestand_Sofort;
            s.ZielProzent = m.Ladestand_Ziel;
            s.HoechstProzent = m.Ladestand_Max;
            // The mode goes back through its int value, the reverse of the cast in Lademodell.
            s.Modus = (EPOS.UI.Dialoge.Bedarf.Lademodus)(int)m.Lademodus;
            s.PrognoseAbschlagProzent = m.Prognose_Abschlag;
            s.SicherheitszeitH = m.Sicherheitszeit_h;
            s.QuellePv = m.Quelle_PV;
            s.QuelleBhkw = m.Quelle_BHKW;
            s.SpeicherErlaubt = m.Speicher_Erlaubt;
            s.Rang = m.Rang;
            // A null list becomes an empty one. Ranks are not copied back, because Lademodell
            // renumbers them from the list order (index + 1).
            s.Standzeiten = (m.Standzeiten ?? new()).Select(z => new StandzeitZeile
            {
                AnkunftTag = z.Ankunft_Tag,
                AnkunftMinute = z.Ankunft_Minute,
                AbfahrtTag = z.Abfahrt_Tag,
                AbfahrtMinute = z.Abfahrt_Minute,
                FahrstreckeKm = z.Fahrstrecke_km,
            }).ToList();
            // The limit windows follow the same rule: null becomes empty, and the list order alone
            // carries the rank.
            s.Leistungsgrenzen = (m.Leistungsgrenzen ?? new()).Select(g => new GrenzfensterZeile
            {
                TagVon = g.Tag_Von,
                TagBis = g.Tag_Bis,
                StundeVon = g.Stunde_Von,
                StundeBis = g.Stunde_Bis,
                GrenzeKw = g.Grenze_kW,
            }).ToList();
            // Monthly values are copied only if there are exactly 12; with 11 values, for example,
            // s keeps its previous array.
            if (m.Monatswerte is { Length: 12 }) s.Monatswerte = m.Monatswerte.ToArray();
            // Returns the same instance that was passed in, so callers can build and fill a set in
            // one expression.
            return s;
        }

        /// <summary>Die Speicherdaten des Dialogs aus dem Ergebnis des Kerns; der Katalog führt keine Summe.</summary>
        private static Ladespeicherdaten Ladedaten(Ladespeicherergebnis e, string bezeichnung)
            => new(e.Ok, e.Befunde.Select(Ladebefundtext).ToList(), e.IdStromverbraucher,
                e.Summe is double kwh ? kwh / 1000d : null, e.Ok ? bezeichnung : "");

        /// <summary>
        /// Ein Befund des Kerns mit dem Text seines Codes (LAD_PRUEF_*, Zeilen und Werte als
        /// Platzhalter {0} … {4}) und dem Reiter, in dem sein Feld steht.
        /// </summary>
        private static Ladepruefbefund Ladebefundtext(Ladebefund b)
        {
            // Codes without their own entry fall back to the name of the enum value as the text.
            string text = b.Code switch
            {
                Ladebefundcode.SCHEMA_FEHLT => Resource.LAD_PRUEF_SCHEMA_FEHLT,
                Ladebefundcode.KOPF_FEHLT => Resource.LAD_PRUEF_KOPF_FEHLT,
                Ladebefundcode.KEIN_LADEPROFIL => Resource.LAD_PRUEF_KEIN_LADEPROFIL,
                Ladebefundcode.AUSGELIEFERT => Resource.LAD_PRUEF_AUSGELIEFERT,
                Ladebefundcode.VERBRAUCH_NULL => Resource.LAD_PRUEF_KEINE_ANKUNFT,
                Ladebefundcode.VORGABE => Resource.LAD_PRUEF_WERT_UNGUELTIG,
                Ladebefundcode.BEZ_FEHLT => Resource.LAD_PRUEF_BEZEICHNUNG_LEER,
                Ladebefundcode.BEZ_ZU_LANG => Resource.LAD_PRUEF_BEZEICHNUNG_LANG,
                Ladebefundcode.BEZEICHNUNG_BELEGT => Resource.LAD_PRUEF_BEZEICHNUNG_BELEGT,
                Ladebefundcode.BESCHR_ZU_LANG => Resource.LAD_PRUEF_BESCHREIBUNG_LANG,
                Ladebefundcode.LADESTAND_REIHE => Resource.LAD_PRUEF_LADESTAENDE_ORDNUNG,
                Ladebefundcode.LEISTUNGSREIHEN => Resource.LAD_PRUEF_LEISTUNG_MIN_UEBER_MAX,
                Ladebefundcode.KEINE_QUELLE => Resource.LAD_PRUEF_KEINE_QUELLE,
                Ladebefundcode.MODUS_PV => Resource.LAD_PRUEF_MODUS_NUR_PV_OHNE_PV,
                Ladebefundcode.ZU_VIELE_SAETZE => Resource.LAD_PRUEF_ZU_VIELE_STANDZEITEN,
                Ladebefundcode.SZ_RASTER => Resource.LAD_PRUEF_STANDZEIT_RASTER,
                Ladebefundcode.SZ_DAUER => Resource.LAD_PRUEF_STANDZEIT_OHNE_DAUER,
                Ladebefundcode.SZ_UEBERLAPPUNG => Resource.LAD_PRUEF_UEBERLAPPUNG,
                Ladebefundcode.SZ_SONDERSTROM => Resource.LAD_PRUEF_STANDZEITEN_BERUEHREN,
                Ladebefundcode.GZ_ZU_VIELE => Resource.LAD_PRUEF_ZU_VIELE_GRENZFENSTER,
                Ladebefundcode.GZ_RASTER => Resource.LAD_PRUEF_GRENZFENSTER_RASTER,
                Ladebefundcode.GZ_UNTER_MIN => Resource.LAD_PRUEF_GRENZFENSTER_UNTER_MINDESTLEISTUNG,
                Ladebefundcode.FAHRTAG_ZU_SCHMAL => Resource.LAD_PRUEF_ZU_KURZ,
                Ladebefundcode.SI_ZU_KURZ_fuer_TAG => Resource.LAD_PRUEF_SICHERHEITSZEIT_LANG,
                Ladebefundcode.HP_NICHT_LADBAR => Resource.LAD_PRUEF_MODUS_PV_OHNE_QUELLE,
                Ladebefundcode.PV_NICHT_LADBAR => Resource.LAD_PRUEF_NUR_PV_OHNE_QUELLE_PV,
                _ => b.Code.ToString(),
            };
            // VORGABE is sorted by field name; for example, Feld "Summe" goes to the preview tab
            // and an unknown field to the vehicles tab. Schema, header, not-a-profile and
            // delivered findings get no tab (""), and any other code goes to the vehicles tab.
            string reiter = b.Code switch
            {
                Ladebefundcode.ZU_VIELE_SAETZE or Ladebefundcode.SZ_RASTER or Ladebefundcode.SZ_DAUER
                    or Ladebefundcode.SZ_UEBERLAPPUNG or Ladebefundcode.SZ_SONDERSTROM or Ladebefundcode.FAHRTAG_ZU_SCHMAL
                    or Ladebefundcode.SI_ZU_KURZ_fuer_TAG or Ladebefundcode.VERBRAUCH_NULL => LadeReiter.STANDZEITEN,
                Ladebefundcode.LADESTAND_REIHE or Ladebefundcode.KEINE_QUELLE or Ladebefundcode.MODUS_PV
                    or Ladebefundcode.HP_NICHT_LADBAR or Ladebefundcode.PV_NICHT_LADBAR => LadeReiter.LADEN,
                Ladebefundcode.VORGABE => b.Feld switch
                {
                    "Fahrstrecke_km" => LadeReiter.STANDZEITEN,
                    "Prognose_Abschlag" or "Sicherheitszeit_h" or "Rang" => LadeReiter.LADEN,
                    "Summe" => LadeReiter.VORSCHAU,
                    _ => LadeReiter.FAHRZEUGE,
                },
                Ladebefundcode.SCHEMA_FEHLT or Ladebefundcode.KOPF_FEHLT or Ladebefundcode.KEIN_LADEPROFIL
                    or Ladebefundcode.AUSGELIEFERT => "",
                _ => LadeReiter.FAHRZEUGE,
            };
            // The format places row, second row, value 1, value 2 and field at {0} to {4}; a null
            // field fills {4} with "", and a null text falls back to the code name.
            string feld = b.Feld ?? "";
            return new Ladepruefbefund(b.Art, b.Code,
                string.Format(CultureInfo.CurrentCulture, text ?? b.Code.ToString(), b.Zeile, b.ZweiteZeile, b.Wert1, b.Wert2, feld),
                reiter, b.Zeile, b.ZweiteZeile);
        }
    }
}
