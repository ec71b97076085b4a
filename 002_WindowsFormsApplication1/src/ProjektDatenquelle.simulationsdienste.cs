using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Teile der Ergebnisseite der Simulation (Farben, Wärmepumpendialog, Konfiguration, die Fläche
    /// der PV-Module) und der BHKW-Weg der Wirtschaftlichkeitsseite.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Dienste der Ergebnisseite, die nicht laden oder rechnen: die Diagrammfarbe einer Rolle
        /// setzen und zurücksetzen (<see cref="DiagrammfarbeSchreiben"/>), der Wärmepumpendialog über
        /// die Wärmepumpen des Projekts (wie die Assistentenseite, hier mit OK und Abbrechen: OK
        /// schreibt die Zeilen) und der Sprung in die Konfiguration der Simulation. Ein Lauf, der
        /// abbricht oder kein Ergebnis schreibt, gibt seine Meldung als Grund des Zustands, bis ein
        /// Lauf gelingt.
        /// </summary>
        private static void ErgebnisDiensteEinsetzen(SimulationErgebnisDienste gaben, int idProjekt)
        {
            string grund = "";
            var laufen = gaben.Laufen;
            gaben.Laufen = async fortschritt =>
            {
                Rueckmeldung r = await laufen(fortschritt);
                grund = r.Erfolg ? "" : r.Text ?? "";
                return r;
            };
            var laden = gaben.Laden;
            gaben.Laden = id =>
            {
                SimulationErgebnisDaten d = laden(id);
                if (d.Zustand != ErgebnisZustand.Gueltig) d.Zustandsgrund = grund;
                return d;
            };
            gaben.FarbeSetzen = (rolle, farbe) => DiagrammfarbeSchreiben(rolle, farbe);
            gaben.FarbeZuruecksetzen = rolle => DiagrammfarbeSchreiben(rolle, null);
            List<WaermepumpeAnlageDaten> zeilen = null;
            gaben.WaermepumpenGaben = () =>
            {
                zeilen = null;
                var wp = WaermepumpenKonfigGaben(WaermepumpenSeiteGaben(idProjekt), idProjekt, ref zeilen);
                if (wp == null) return null;
                return new Dictionary<string, object>(wp) { [nameof(WaermepumpenDialog.Wizard)] = false };
            };
            gaben.WaermepumpenFertig = uebernommen =>
            {
                if (uebernommen && zeilen != null) WaermepumpenSchreiben(idProjekt, zeilen);
                zeilen = null;
            };
            gaben.KonfigurationOeffnen = () => Dienste.Navigation.OeffneMaske("SIMULATION_KONFIGURATION");
        }

        /// <summary>
        /// Meldet die Farbwahl der Diagramme (<see cref="EPOS.UI.Bausteine.Farbwahlkanal"/>) beim Start an: eine
        /// gewählte Farbe schreibt <see cref="DiagrammfarbeSchreiben"/>, das Zurücksetzen nimmt sie heraus.
        /// </summary>
        internal static void FarbwahlAnmelden() => EPOS.UI.Bausteine.Farbwahlkanal.Anmelden(
            (rolle, farbe) => DiagrammfarbeSchreiben(rolle, farbe), rolle => DiagrammfarbeSchreiben(rolle, null));

        /// <summary>
        /// Schreibt die Farbe einer Rolle in die Diagrammfarben der Einstellungen
        /// (<see cref="EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN"/>, „NAME=#RRGGBB;…“) und wendet sie an;
        /// ohne Farbe (oder mit der Vorgabe der Rolle) fällt der Eintrag weg, die Rolle folgt der Vorgabe.
        /// </summary>
        internal static Task DiagrammfarbeSchreiben(Farbrolle rolle, Farbe? farbe)
        {
            if (rolle == null) return Task.CompletedTask;
            var eintraege = Diagrammfarben.Werte(Dienste.Einstellungen.Lies(EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN, null))
                .Where(w => !string.Equals(w.Key, rolle.Name, StringComparison.OrdinalIgnoreCase))
                .Select(w => w.Key + "=" + w.Value).ToList();
            if (farbe is Farbe f && Diagrammfarben.Hex(f) != Diagrammfarben.Hex(rolle.Vorgabe)) eintraege.Add(rolle.Name + "=" + Diagrammfarben.Hex(f));
            if (eintraege.Count == 0) Dienste.Einstellungen.Loesche(EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN);
            else Dienste.Einstellungen.Schreib(EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN, string.Join(";", eintraege));
            EinstellungenCtrl.DiagrammfarbenAnwenden();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Die Gaben der BHKW-Wirtschaftlichkeit als Unterdialog der Wirtschaftlichkeitsseite: die
        /// BHKW-Vergleichsgruppe des Projekts (<see cref="BhkwDaten"/>), wie sie auch das Menü
        /// öffnet; <c>null</c>, wenn das Projekt kein BHKW hat.
        /// </summary>
        private static IReadOnlyDictionary<string, object> BhkwUnterdialog(int idProjekt)
        {
            BhkwDialogDaten d = new ProjektDatenquelle().BhkwDaten(idProjekt);
            if (d == null) return null;
            var gaben = new Dictionary<string, object>
            {
                [nameof(BhkwWirtschaftlichkeitDialog.IdStamm)] = d.IdStamm,
                [nameof(BhkwWirtschaftlichkeitDialog.StammName)] = d.StammName,
                [nameof(BhkwWirtschaftlichkeitDialog.Anlagen)] = d.Anlagen,
                [nameof(BhkwWirtschaftlichkeitDialog.Parameter)] = d.Parameter,
                [nameof(BhkwWirtschaftlichkeitDialog.HatHeizkessel)] = d.HatHeizkessel,
                [nameof(BhkwWirtschaftlichkeitDialog.Doppelpflege)] = d.Doppelpflege,
                [nameof(BhkwWirtschaftlichkeitDialog.Katalog)] = d.Katalog,
                [nameof(BhkwWirtschaftlichkeitDialog.ErgebnisseLaden)] = d.ErgebnisseLaden,
                [nameof(BhkwWirtschaftlichkeitDialog.SpeichereAnlage)] = d.SpeichereAnlage,
                [nameof(BhkwWirtschaftlichkeitDialog.SpeichereVorgaben)] = d.SpeichereVorgaben,
            };
            if (d.Stromsteueranteil != null) gaben[nameof(BhkwWirtschaftlichkeitDialog.Stromsteueranteil)] = d.Stromsteueranteil;
            return gaben;
        }

        // ---- Laufparameter der Simulationsansicht (Schritt 363) ----------------------------

        /// <summary>
        /// Ergänzt die Schreibwege der Laufparameter um die Werte, die der Einstellungssatz seit
        /// Schritt 363 führt (<see cref="SimulationParameterSchema"/>): Netzverluste (ein Wert und je
        /// Kanal), Betriebsart des BHKW, Bereitschaft und Heizgrenze des Kessels, Einspeisegrenze,
        /// Desinfektion und Aufheizvorgabe; Laden liest sie zu den übrigen Parametern. Eine Vorgabe,
        /// die ihre Prüfung nicht besteht, wird nicht geschrieben.
        /// </summary>
        private static SimulationParameterDienste SimulationParameterErgaenzen(SimulationParameterDienste p, int idProjekt)
        {
            var laden = p.Laden;
            p.Laden = () => LaufparameterLesen(idProjekt, laden?.Invoke() ?? new ParameterDaten());
            p.NetzverlusteSchreiben = (wert, einheit) => EinstellungenSchreiben(idProjekt,
                ("Netzverluste", wert), ("Netzverluste_Einheit", string.IsNullOrWhiteSpace(einheit) ? Netzverlustvorgabe.EINHEIT_PROZENT : einheit.Trim()));
            p.BetriebsartSchreiben = art => EinstellungenSchreiben(idProjekt, ("Bhkw_Betriebsart", art));
            p.BereitschaftSchreiben = wert => EinstellungenSchreiben(idProjekt, ("Kessel_Bereitschaft", wert));
            p.HeizgrenzeSchreiben = grenze => EinstellungenSchreiben(idProjekt, ("Kessel_Heizgrenze", grenze));
            p.NetzkanaeleSchreiben = v =>
            {
                Netzverlustvorgabe n = (v ?? Netzverlustvorgabe.Leer).Normalisiert();
                return n.Pruefen() == null && EinstellungenSchreiben(idProjekt,
                    ("Netzverluste_Heizung", n.HeizungWert), ("Netzverluste_Heizung_Einheit", n.HeizungEinheit),
                    ("Netzverluste_Brauchwasser", n.BrauchwasserWert), ("Netzverluste_Brauchwasser_Einheit", n.BrauchwasserEinheit),
                    ("Netzverluste_Prozess", n.ProzessWert), ("Netzverluste_Prozess_Einheit", n.ProzessEinheit));
            };
            p.EinspeisegrenzeSchreiben = g => g != null && EinstellungenSchreiben(idProjekt,
                ("Einspeisegrenze", g.Wert), ("Einspeisegrenze_Einheit", string.IsNullOrWhiteSpace(g.Einheit) ? Einspeisegrenze.Keine.Einheit : g.Einheit.Trim()));
            p.DesinfektionSchreiben = d => d != null && EinstellungenSchreiben(idProjekt,
                ("Desinfektion", d.An ? 1 : 0), ("Desinfektion_Intervall_Tage", d.IntervallTage), ("Desinfektion_Stunde", d.Stunde),
                ("Desinfektion_Ziel_C", d.ZielC), ("Desinfektion_Volumen_L", d.VolumenL));
            p.AufheizvorgabeSchreiben = a => a != null && AufheizvorgabeSchreiben(idProjekt, a);
            p.AufheizHerleitung = () => AufheizHerleitung(idProjekt);
            p.WaermepumpeKuehlGaben = () => WaermepumpeKuehlGabenLesen(idProjekt);
            return p;
        }

        /// <summary>
        /// Die Gaben des Kühlbetriebs einer Wärmepumpe: ohne Kühlkennlinie ihrer Projektkopie kühlt
        /// sie nicht (der Lauf überspringt sie ebenso), ihre Kühlvorläufe sind die der Kennlinie,
        /// wählbar sind die Träger, die eine Wärmepumpe betreiben dürfen (Strom), vorgewählt der
        /// erste des Projekts. Den Grund gegen freie Kühlung bestimmt die Seite selbst.
        /// </summary>
        private static WaermepumpeKuehlGaben WaermepumpeKuehlGabenLesen(int idProjekt) => new()
        {
            Sperrgrund = idWp => KenndatenKuehlungCtrl.ZeilenProjekt(idWp).Count == 0 ? MyResource.Resource.WP_PROJ_MSG_KUEHL_OHNE_KENNLINIE : null,
            Vorlaeufe = idWp => KenndatenKuehlungCtrl.ZeilenProjekt(idWp).Select(z => z.Vorlauf).Distinct().OrderBy(v => v)
                .Select(v => new EPOS.UI.Dialoge.Erzeuger.KuehlVorlaufEintrag(v)).ToList(),
            Stromtraeger = new ProjektDatenquelle().Energietraeger().Where(t => EnergietraegerZulaessigkeit.Zulaessig(ANLAGENART_WAERMEPUMPE, t.Id))
                .Select(t => (t.Id, t.Name)).ToList(),
            ProjektStromtraeger = EnergietraegerZulaessigkeit.Vorauswahl(ANLAGENART_WAERMEPUMPE, 0, idProjekt),
        };

        /// <summary>Die Anlagenart, nach der <see cref="EnergietraegerZulaessigkeit"/> die Träger der Wärmepumpe wählt.</summary>
        private const string ANLAGENART_WAERMEPUMPE = "Wärmepumpe";

        /// <summary>Schreibt Spalten in den Einstellungssatz des Projekts (legt ihn an, wenn er fehlt); <c>null</c> leert eine Spalte.</summary>
        private static bool EinstellungenSchreiben(int idProjekt, params (string Spalte, object Wert)[] werte)
        {
            if (!KonfigurationCtrl.EinstellungssatzSichern(idProjekt)) return false;
            var parameter = werte.Select(w => new DbParam("?", w.Wert ?? DBNull.Value)).Append(new DbParam("?", idProjekt)).ToArray();
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_Einstellungen\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?"))
                + " WHERE \"ID\" = (SELECT MIN(\"ID\") FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ?)", parameter) == 1;
        }

        /// <summary>
        /// Schreibt die Aufheizvorgabe: ihre eigenen Werte (Schritt 363) und den Vorheizanteil in die
        /// Spalten des Schritts 215 (Verfahren RAMPE/VORGABE/BERECHNET, Toleranzart PROZENT/KW,
        /// Geltung GEBAEUDE/ZONE), soweit der Satz sie führt.
        /// </summary>
        private static bool AufheizvorgabeSchreiben(int idProjekt, Aufheizvorgabe a)
        {
            var werte = new List<(string, object)>
            {
                ("Aufheizung", a.An ? 1 : 0), ("Aufheiz_Bemessung", a.Bemessung), ("Aufheiz_Abzug_K", a.AbzugK), ("Aufheiz_Reserve", a.Reserve),
                ("Aufheiz_Art", a.Art), ("Aufheiz_Aufschlag_H", a.AufschlagH), ("Aufheiz_Aufschlag_Prozent", a.AufschlagProzent),
                ("Aufheiz_Schnell", a.Vorheizen.Schnellaufheizung ? 1 : 0), ("Aufheiz_Ueberhoehung_K", a.Vorheizen.UeberhoehungK),
            };
            Vorheizvorgabe v = a.Vorheizen;
            if (DataRepository.SpalteVorhanden(VorheizenSchema.TAB_EINSTELLUNGEN, VorheizenSchema.SPALTE_VERFAHREN))
                werte.AddRange(new (string, object)[]
                {
                    (VorheizenSchema.SPALTE_VERFAHREN, v.Verfahren switch
                    {
                        Aufheizverfahren.Vorgabe => VorheizenSchema.VERFAHREN_VORGABE,
                        Aufheizverfahren.Berechnet => VorheizenSchema.VERFAHREN_BERECHNET,
                        _ => VorheizenSchema.VERFAHREN_RAMPE,
                    }),
                    (VorheizenSchema.SPALTE_VORHEIZZEIT, v.VorheizzeitH),
                    (VorheizenSchema.SPALTE_TOLERANZ_ART, v.Toleranzart == Vorheiztoleranzart.Kilowatt ? VorheizenSchema.TOLERANZ_KW : VorheizenSchema.TOLERANZ_PROZENT),
                    (VorheizenSchema.SPALTE_TOLERANZ, v.ToleranzWert),
                    (VorheizenSchema.SPALTE_REGELGENAUIGKEIT, v.GenauigkeitK),
                    (VorheizenSchema.SPALTE_GELTUNG, v.Geltung == Vorheizgeltung.Zone ? "ZONE" : "GEBAEUDE"),
                    (VorheizenSchema.SPALTE_HEIZKREIS, v.HeizkreisEinbeziehen ? 1 : 0),
                });
            return EinstellungenSchreiben(idProjekt, werte.ToArray());
        }

        /// <summary>
        /// Die Laufparameter des Einstellungssatzes (Schritt 363, der Vorheizanteil aus Schritt 215)
        /// in <paramref name="daten"/>; eine Spalte ohne Wert lässt die Vorgabe stehen. Die Wirkung
        /// der Einstellungen folgt dem Bedarf des Projekts (<see cref="Bedarfswirkung"/>).
        /// </summary>
        private static ParameterDaten LaufparameterLesen(int idProjekt, ParameterDaten daten)
        {
            daten.Wirkung = Bedarfswirkung(idProjekt);
            if (!DataRepository.TabelleVorhanden(KonfigurationCtrl.TABLE)) return daten;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return daten;
            DataRow r = t.Rows[0];
            object Feld(string spalte) => t.Columns.Contains(spalte) ? r[spalte] : DBNull.Value;
            double? Kommazahl(string spalte) => Zahl(Feld(spalte));
            int? Ganzzahl(string spalte) => Feld(spalte) is DBNull ? null : Ganz(Feld(spalte));
            string Wort(string spalte) => Feld(spalte) is DBNull ? null : Text(Feld(spalte));

            if (Kommazahl("Netzverluste") is double netz) daten.Netzverluste = netz;
            if (!string.IsNullOrEmpty(Wort("Netzverluste_Einheit"))) daten.NetzverlusteEinheit = Wort("Netzverluste_Einheit");
            daten.Netzkanaele = new Netzverlustvorgabe
            {
                HeizungWert = Kommazahl("Netzverluste_Heizung"), HeizungEinheit = Wort("Netzverluste_Heizung_Einheit"),
                BrauchwasserWert = Kommazahl("Netzverluste_Brauchwasser"), BrauchwasserEinheit = Wort("Netzverluste_Brauchwasser_Einheit"),
                ProzessWert = Kommazahl("Netzverluste_Prozess"), ProzessEinheit = Wort("Netzverluste_Prozess_Einheit"),
            }.Normalisiert();
            if (Ganzzahl("Bhkw_Betriebsart") is int art) daten.Betriebsart = art;
            if (Kommazahl("Kessel_Bereitschaft") is double bereitschaft) daten.Bereitschaft = bereitschaft;
            daten.Heizgrenze = Kommazahl("Kessel_Heizgrenze");
            if (Kommazahl("Einspeisegrenze") != null || !string.IsNullOrEmpty(Wort("Einspeisegrenze_Einheit")))
                daten.Einspeisegrenze = new Einspeisegrenze(Kommazahl("Einspeisegrenze"), Wort("Einspeisegrenze_Einheit") ?? Einspeisegrenze.Keine.Einheit);
            daten.Desinfektion = new Desinfektionsvorgabe(Ganzzahl("Desinfektion") == 1, Ganzzahl("Desinfektion_Intervall_Tage"),
                Ganzzahl("Desinfektion_Stunde"), Kommazahl("Desinfektion_Ziel_C"), Kommazahl("Desinfektion_Volumen_L"));
            var aufheizung = new Aufheizvorgabe(Ganzzahl("Aufheizung") == 1, Wort("Aufheiz_Bemessung"), Kommazahl("Aufheiz_Abzug_K"),
                Kommazahl("Aufheiz_Reserve"), Wort("Aufheiz_Art"), Ganzzahl("Aufheiz_Aufschlag_H"), Kommazahl("Aufheiz_Aufschlag_Prozent"));
            try
            {
                Vorheizvorgabe v = Vorheizvorgabe.Sollwertrampe.MitVerfahren(Wort(VorheizenSchema.SPALTE_VERFAHREN) switch
                    {
                        VorheizenSchema.VERFAHREN_VORGABE => Aufheizverfahren.Vorgabe,
                        VorheizenSchema.VERFAHREN_BERECHNET => Aufheizverfahren.Berechnet,
                        _ => Aufheizverfahren.Sollwertrampe,
                    })
                    .MitVorheizzeit(Ganzzahl(VorheizenSchema.SPALTE_VORHEIZZEIT))
                    .MitToleranz(Wort(VorheizenSchema.SPALTE_TOLERANZ_ART) == VorheizenSchema.TOLERANZ_KW ? Vorheiztoleranzart.Kilowatt : Vorheiztoleranzart.Prozent,
                        Kommazahl(VorheizenSchema.SPALTE_TOLERANZ))
                    .MitGenauigkeit(Kommazahl(VorheizenSchema.SPALTE_REGELGENAUIGKEIT))
                    .MitGeltung(Wort(VorheizenSchema.SPALTE_GELTUNG) == "ZONE" ? Vorheizgeltung.Zone : Vorheizgeltung.Gebaeude)
                    .MitHeizkreis(Ganzzahl(VorheizenSchema.SPALTE_HEIZKREIS) == 1)
                    .MitSchnellaufheizung(Ganzzahl("Aufheiz_Schnell") == 1, Kommazahl("Aufheiz_Ueberhoehung_K"));
                aufheizung = aufheizung.MitVorheizen(v);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Ein Wert außerhalb seines Bereichs lässt den Vorheizanteil auf der Sollwertrampe.
            }
            daten.Aufheizung = aufheizung;
            return daten;
        }

        /// <summary>
        /// Worauf die Einstellungen wirken, nach den Bedarfsquellen, die der Lauf liest
        /// (<see cref="SimulationControl.WaermebedarfLesen"/>): Wärmebedarf hat das Projekt mit
        /// Heizlastgängen (ohne Kältezeilen), Gebäuden, Brauchwasser- oder Prozesswärmeprofilen oder
        /// Zonen des Zapfprofils auf dessen Weg; Brauchwasser mit Profilen oder diesen Zonen; das
        /// Gebäudemodell mit Gebäuden.
        /// </summary>
        private static Einstellungswirkung Bedarfswirkung(int idProjekt)
        {
            bool Zeilen(string tabelle, string bedingung = "") => DataRepository.TabelleVorhanden(tabelle)
                && Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE \"ID_Projekt\" = ?" + bedingung, new DbParam("?", idProjekt))) > 0;
            bool zapfprofil = TwwZonenbedarf.Zapfprofilweg(idProjekt);
            bool brauchwasser = Zeilen("Z_Projekt_Brauchwasser")
                || zapfprofil && Zeilen(DataRepository.TAB_TWW_ZONE, " AND \"ID_Nutzungsart\" IS NOT NULL AND \"Bezugsmenge\" > 0");
            bool gebaeude = Zeilen("Tab_Gebaeude");
            bool heizlast = Zeilen("Z_ProjektWaermebedarf", DataRepository.SpalteVorhanden("Z_ProjektWaermebedarf", "Kaelte_Art") ? " AND IFNULL(\"Kaelte_Art\", '') = ''" : "");
            return new Einstellungswirkung(heizlast || gebaeude || brauchwasser || Zeilen("Z_Projekt_Prozesswaerme"), brauchwasser, zapfprofil, gebaeude);
        }

        /// <summary>
        /// Die Fläche einer PV-Zeile: Modulfläche (<c>Tab_PV.Flaeche</c>) mal Anzahl. Ohne
        /// Modulfläche ist sie geschätzt aus der Leistung und dem Wirkungsgrad des Moduls
        /// (Leistung / (η · 1000 W/m²)); ohne beides bleibt sie 0.
        /// </summary>
        internal static SimulationErgebnisCtrl.PvModulZeile PvFlaecheSetzen(SimulationErgebnisCtrl.PvModulZeile zeile, int idAnlage)
        {
            DataTable t = DataRepository.GetDataTable(
                "SELECT p.\"Flaeche\", p.\"Leistung\", p.\"Wirkungsgrad\" FROM \"Tab_Energieanlagen\" a "
                + "INNER JOIN \"Tab_PV\" p ON p.\"ID\" = a.\"ID_PV\" WHERE a.\"ID\" = ?", new DbParam("@a", idAnlage));
            if (t.Rows.Count == 0) return zeile;
            double flaeche = StilleDb.Kommazahl(t.Rows[0][0]), leistung = StilleDb.Kommazahl(t.Rows[0][1]);
            double eta = Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(t.Rows[0][2]));
            int anzahl = Math.Max(0, zeile.Anzahl);
            if (flaeche > 0)
                zeile.FlaecheM2 = flaeche * anzahl;
            else if (leistung > 0 && eta > 0)
                (zeile.FlaecheM2, zeile.FlaecheGeschaetzt) = (leistung / (eta * 1000.0) * anzahl, true);
            return zeile;
        }
    }
}
