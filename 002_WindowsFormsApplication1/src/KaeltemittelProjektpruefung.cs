using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Der bekannte Kältemittel-Datensatz, gegen den eine Anlage geprüft wird.
    /// Anlage-Projektpruefung.md §4.1 Ansatz E: Bibliothekskontrakt -> Record-Typ.</summary>
    public sealed record KaeltemittelStoff(string Code, string Gruppe, double? Gwp, bool? FGas);

    /// <summary>Ein Grenzwert-Datensatz der Klasse FGAS. Geräteklasse, Band und Kriterium stammen aus dem
    /// Schlüssel (<see cref="Kaeltemittelregeln.SchluesselZerlegen"/>), nicht fest verdrahtet (§1.1 Regel 2).</summary>
    public sealed record KaeltemittelRegel(string Schluessel, string Geraeteklasse, string Band,
        string Kriterium, int Stichtag, double? Grenze, string Status, string Quelle);

    /// <summary>Eine zu prüfende Erzeugereinheit (Kältemaschine oder Wärmepumpe) aus Sicht der
    /// generischen Zulässigkeitsprüfung. Reine Projektionen -- die Prüfung greift auf keine
    /// Dienstklasse zu (§4.4).</summary>
    public sealed class KaeltemittelEingang
    {
        /// <summary>Geräteklasse des Schlüssels; <c>null</c> = Eingang liegt nicht im Geltungsbereich
        /// der F-Gase-Verordnung (-> Ergebnis <see cref="KaeltemittelErgebnisklasse.NichtGeprueft"/>,
        /// nicht "zulässig", §4.2 Schicht 1).</summary>
        public string? Geraeteklasse { get; init; }

        /// <summary>Nennleistung der Einheit in kW; <c>null</c> = unbekannt.</summary>
        public double? LeistungKw { get; init; }

        /// <summary>Verwendetes Kältemittel; <c>null</c> = Daten unvollständig (§5: angezeigt, nicht geprüft).</summary>
        public KaeltemittelStoff? Stoff { get; init; }

        /// <summary>Erfasste GWP des Kältemittels in der Einheit (§4.1 Q5); <c>null</c> = Felder leer.</summary>
        public double? GeraeteGwp { get; init; }

        /// <summary>Bezugsjahr = Inbetriebnahmejahr des Projekts; <c>null</c> = unbekannt (§5).</summary>
        public int? Jahr { get; init; }

        /// <summary>Vom Aufrufer ausgewählte Grenzwert-Datensätze der Klasse FGAS.</summary>
        public IReadOnlyList<KaeltemittelRegel> Regeln { get; init; } = Array.Empty<KaeltemittelRegel>();
    }

    /// <summary>Projektpruefungs-Entscheidung, die Prüfung der Erzeuger eines Projekts
    /// (Anlage-Projektpruefung.md): Eingang bauen, F-Gase-Datensätze
    /// auswählen, <see cref="Kaeltemittelzulaessigkeit.Pruefen"/> aufrufen. Keine eigenen UI-Elemente
    /// (§8.3).</summary>
    public static class KaeltemittelProjektpruefung
    {
        /// <summary>
        /// Both queries take positional "?" parameters, so the values bind by order; the names
        /// given to StilleDb.Par do not select the slot, and the order of the Par arguments must
        /// match the "?" order.
        /// </summary>
        private const string SQL_WAERMEPUMPEN = "SELECT a.ID AS ID_Anlage, a.Bezeichner AS Anlage, w.ID AS ID_WP, w.Bezeichner AS Geraet, w.Bauart AS Bauart, w.Typ AS Typ, w.Nennleistung AS Nennleistung, w.Kaeltemittel AS Kaeltemittel FROM Tab_Energieanlagen a JOIN Tab_WP w ON w.ID = a.ID_WP WHERE a.ID_Projekt = ? AND a.ID_Type = ? ORDER BY a.ID";
        private const string SQL_JAHR = "SELECT \"Inbetriebnahmejahr\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?";

        /// <summary>Gespeichertes Inbetriebnahmejahr des Projekts. <c>null</c> = leer, nicht
        /// vorhanden oder unbrauchbar; gültig sind die Jahre 2000 bis 2100.</summary>
        public static int? Inbetriebnahmejahr(int idProjekt)
        {
            // IDs of zero or below never name a stored project, so no query is run for them.
            if (idProjekt <= 0) return null;
            try
            {
                // Without the column the project has no commissioning year; null here makes the
                // caller skip the assessment instead of letting the query fail.
                if (!DataRepository.SpalteVorhanden("Tab_Projekt", "Inbetriebnahmejahr"))
                    return null;
                object wert = StilleDb.Scalar(SQL_JAHR, StilleDb.Par("@id", DbParamTyp.Integer, idProjekt));
                if (wert == null || wert == DBNull.Value) return null;
                // A stored value outside 2000 to 2100 counts as unusable and is treated like an
                // empty field.
                int jahr = Convert.ToInt32(wert, CultureInfo.InvariantCulture);
                return (jahr >= 2000 && jahr <= 2100) ? jahr : (int?)null;
            }
            catch (Exception)
            {
                // Any read or conversion failure maps to "no year", the same as an empty field, so
                // a broken project record yields no assessment rather than an exception.
                return null;
            }
        }

        /// <summary>Alle Erzeuger eines Projekts prüfen: Kältemaschinen über
        /// <see cref="KaeltemaschineAnlageCtrl"/>.ListeStill, Wärmepumpen über Tab_WP
        /// mit Anlage-Einheiten, Typ Wärmepumpe). Gruppe und F-Gase-Markierung über
        /// <see cref="KaeltemittelCtrl"/> aus dem Kältemittel der Maschine beziehungsweise der 
        /// WP. Das Inbetriebnahmejahr stammt aus dem Projekt.</summary>
        /// <param name="idProjekt">Projekt-ID.</param>
        /// <param name="mitCodes"><c>true</c>: Zeilen auch liefern, wenn das Inbetriebnahmejahr
        /// fehlt (dann ohne Grenzwert-Datensätze).</param>
        public static IReadOnlyList<KaeltemittelErzeugerpruefung> Pruefen(int idProjekt, bool mitCodes = false)
            => Pruefen(idProjekt, mitCodes, 0, false, null);

        /// <summary>Eine Erzeugereinheit prüfen, ohne den ganzen Projektbericht zu bauen
        /// (Anlage-Projektpruefung.md §6.4): der Prüfdialog der Anlagenverwaltung nimmt
        /// KaeltemaschineAnlageModel<c>.AnlagenId</c> und wertet nur deren Zeile aus. Liefert
        /// <c>null</c>, wenn die Einheit nicht prüfbar ist (unbekanntes Projekt oder Anlagen-ID).</summary>
        public static KaeltemittelErzeugerpruefung PruefenAnlage(int idProjekt, int idAnlage, bool ersetzen = false, string? kaeltemittelWp = null)
        {
            // Non-positive IDs are rejected before any database access; the inner call would
            // otherwise treat idAnlage 0 as "all units".
            if (idProjekt <= 0 || idAnlage <= 0) return null;
            // mitCodes is true so the dialog still gets its row when the project has no
            // commissioning year.
            var liste = Pruefen(idProjekt, true, idAnlage, ersetzen, kaeltemittelWp);
            // Because the filter keeps only rows with this ID, the first entry is the one asked
            // for; null when no chiller or heat-pump row matches.
            return liste.Count > 0 ? liste[0] : null;
        }

        /// <summary>Prüft alle Erzeuger des Projekts; <paramref name="nurAnlage"/> &gt; 0 beschränkt die Prüfung 
        /// auf eine Anlagen-ID (Prüfdialog), 0 alle (Bericht unverändert). <paramref name="ersetzen"/>/ 
        /// <paramref name="kaeltemittelWp"/> ersetzen das gespeicherte Kältemittel einer Wärmepumpen-Zeile zur 
        /// Prüfung (Prüfdialog, Anlage-Projektpruefung.md §6.4); der Bericht übergibt beides nicht.</summary>
        private static IReadOnlyList<KaeltemittelErzeugerpruefung> Pruefen(int idProjekt, bool mitCodes, int nurAnlage, bool ersetzen, string? kaeltemittelWp)
        {
            var ergebnisse = new List<KaeltemittelErzeugerpruefung>();
            if (idProjekt <= 0) return ergebnisse;

            int? jahr = Inbetriebnahmejahr(idProjekt);
            // Without a year there is nothing to compare limits against; only callers that want
            // the refrigerant codes anyway get rows, and those rows carry no limit records.
            if (!jahr.HasValue && !mitCodes) return ergebnisse; // §9.5: ohne Jahr keine Bewertung

            // The catalogue is read once per call and the same list is shared by every unit, so
            // all units are judged against one rule set.
            IReadOnlyList<KaeltemittelRegel> regeln = jahr.HasValue ? Kaeltemittelregeln.Lesen(new GesetzKatalog()) : Array.Empty<KaeltemittelRegel>();

            foreach (KaeltemaschineAnlageModel anlage in KaeltemaschineAnlageCtrl.ListeStill(idProjekt))
            {
                // Rows without a positive unit ID or without a linked machine cannot be evaluated
                // and are left out of the result entirely.
                if (anlage == null || anlage.AnlagenId <= 0 || !anlage.IdKaeltemaschine.HasValue) continue;
                if (nurAnlage > 0 && anlage.AnlagenId != nurAnlage) continue;
                KaeltemaschineModel maschine = KaeltemaschineCtrl.LadenStill(anlage.IdKaeltemaschine.Value);
                if (maschine == null) continue;

                string code = (maschine.Kaeltemittel ?? "").Trim();
                // The linked refrigerant record takes precedence; the free-text code is only a
                // fallback lookup when no ID is stored or the ID finds nothing.
                KaeltemittelCtrl.Kaeltemittelsatz satz = maschine.ID_Kaeltemittel.HasValue ? KaeltemittelCtrl.Laden(maschine.ID_Kaeltemittel.Value) : null;
                if (satz == null && code.Length > 0) satz = KaeltemittelCtrl.LadenZumCode(code);

                string klasse = Kaeltemittelregeln.GeraeteklasseKaeltemaschine(maschine.Geraeteart);
                var eingang = new KaeltemittelEingang
                {
                    Geraeteklasse = klasse,
                    LeistungKw = maschine.Nennkaelteleistung_kW,
                    Stoff = Kaeltemittelregeln.Stoff(satz),
                    GeraeteGwp = maschine.Kaeltemittel_GWP,
                    Jahr = jahr,
                    Regeln = regeln
                };
                // Display name falls back from the unit label to the machine label to the unit ID,
                // so a row never has an empty name.
                string name = !string.IsNullOrWhiteSpace(anlage.Bezeichner) ? anlage.Bezeichner
                    : !string.IsNullOrWhiteSpace(maschine.Bezeichner) ? maschine.Bezeichner : anlage.AnlagenId.ToString(CultureInfo.CurrentCulture);
                // The reported code prefers the catalogue spelling; an unmatched free-text code is
                // still shown, and an empty one becomes null.
                ergebnisse.Add(Zeile(anlage.AnlagenId, maschine.Id, KaeltemittelGeraeteart.Kaeltemaschine, name, satz?.Code ?? (code.Length > 0 ? code : null), klasse, eingang, regeln));
            }

            // The type parameter 1 restricts the rows to units whose ID_Type is 1; the query joins
            // each unit to its heat pump via ID_WP.
            System.Data.DataTable wp = StilleDb.Tabelle(SQL_WAERMEPUMPEN,
                StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt), StilleDb.Par("@typ", DbParamTyp.Integer, 1));
            if (wp != null)
            {
                foreach (System.Data.DataRow zeile in wp.Rows)
                {
                    int idAnlage = StilleDb.Zahl(StilleDb.Feld(zeile, "ID_Anlage"));
                    if (nurAnlage > 0 && idAnlage != nurAnlage) continue;
                    // Dialog-Projektion der WP-Zeile (§6.4): bearbeitete Felder vor der Auswertung,
                    // ohne Schreibzugriff auf Tab_WP.
                    string code = (ersetzen ? kaeltemittelWp ?? "" : StilleDb.Text(StilleDb.Feld(zeile, "Kaeltemittel")) ?? "").Trim();
                    // Heat pumps without a refrigerant code produce no row at all, unlike
                    // chillers, which are listed with an empty code.
                    if (code.Length == 0) continue;
                    KaeltemittelCtrl.Kaeltemittelsatz satz = KaeltemittelCtrl.LadenZumCode(code);
                    string klasse = Kaeltemittelregeln.GeraeteklasseWaermepumpe(StilleDb.Text(StilleDb.Feld(zeile, "Bauart")), StilleDb.Text(StilleDb.Feld(zeile, "Typ")));
                    var eingang = new KaeltemittelEingang
                    {
                        Geraeteklasse = klasse,
                        LeistungKw = StilleDb.Feld(zeile, "Nennleistung") is var nl && nl != null && nl != DBNull.Value ? Convert.ToDouble(nl, CultureInfo.InvariantCulture) : (double?)null,
                        Stoff = Kaeltemittelregeln.Stoff(satz),
                        GeraeteGwp = null, // Tab_WP kennt kein GWP-Feld (Anlage-Projektpruefung.md §2 Q1)
                        Jahr = jahr,
                        Regeln = regeln
                    };
                    string anlageName = StilleDb.Text(StilleDb.Feld(zeile, "Anlage"));
                    string geraeteName = StilleDb.Text(StilleDb.Feld(zeile, "Geraet"));
                    string name = !string.IsNullOrWhiteSpace(anlageName) ? anlageName : !string.IsNullOrWhiteSpace(geraeteName) ? geraeteName : idAnlage.ToString(CultureInfo.CurrentCulture);
                    // When the code matches no catalogue entry the raw code is reported, so the
                    // row still shows what was entered.
                    ergebnisse.Add(Zeile(idAnlage, StilleDb.Zahl(StilleDb.Feld(zeile, "ID_WP")), KaeltemittelGeraeteart.Waermepumpe, name, satz?.Code ?? code, klasse, eingang, regeln));
                }
            }
            return ergebnisse;
        }

        /// <summary>Ein Erzeugnis aus Eingang und Ergebnis; den Stichtag der angewandten Regel hängt
        /// die Zuordnung am Ergebnis an, damit die Berichtsausgabe die
        /// Rechtsquelle nicht aus Prosa rückübersetzen muss.</summary>
        private static KaeltemittelErzeugerpruefung Zeile(int idAnlage, int? idGeraet, KaeltemittelGeraeteart art, string name, string code, string klasse, KaeltemittelEingang eingang, IReadOnlyList<KaeltemittelRegel> regeln)
        {
            KaeltemittelErgebnis ergebnis = Kaeltemittelzulaessigkeit.Pruefen(eingang);
            KaeltemittelRegel regel = null;
            // Only a result of class AbStichtag refers to a dated rule; for every other class the
            // attached rule stays null.
            if (ergebnis != null && ergebnis.Klasse == KaeltemittelErgebnisklasse.AbStichtag)
                foreach (KaeltemittelRegel r in regeln)
                    if (r != null && r.Schluessel == ergebnis.Regelschluessel && r.Stichtag == ergebnis.Stichtag) { regel = r; break; }
            return new KaeltemittelErzeugerpruefung(idAnlage, idGeraet, art, name ?? "", code, klasse, ergebnis, regel);
        }
    }
}
