using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Assistent;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Projektassistenten: die Projektliste, der Steckbrief des markierten Projekts,
    /// das Öffnen über den Projektkontext und der Projektkopf, der aus <c>Tab_Projekt</c> gelesen
    /// und beim Speichern dorthin geschrieben wird (bei der Neuanlage als neue Zeile). Die Seiten
    /// nach dem Gebäude füttert <see cref="AssistentKomponenten"/>.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Betriebsart des Assistenten, in der ein bestehendes Projekt gewählt wird.</summary>
        private const int ASSISTENT_BEARBEITEN = 1;

        /// <summary>Die Seite des Projektkopfs im Assistenten.</summary>
        private const int ASSISTENT_PROJEKTKOPF = 1;

        /// <summary>
        /// Die Gaben des Assistenten in der Betriebsart (0 Neuanlage, 1 Bearbeiten) zum Projekt;
        /// <c>null</c> ohne Datenbank oder ohne <c>Tab_Projekt</c>.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? AssistentGaben(int betriebsart, int idProjekt)
        {
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return null;
            var stand = new AssistentKopfstand();
            var komponenten = new AssistentKomponenten(betriebsart == ASSISTENT_BEARBEITEN);
            if (betriebsart != 0 && idProjekt > 0) stand.Laden(idProjekt);
            return new Dictionary<string, object?>
            {
                ["Betriebsart"] = betriebsart,
                ["Projekte"] = Projektkoepfe(),
                ["VorauswahlId"] = betriebsart == ASSISTENT_BEARBEITEN ? idProjekt : 0,
                ["SteckbriefLaden"] = (Func<int, ProjektSteckbrief>)Steckbrief,
                ["ProjektMarkiert"] = (Action<int, string>)((id, name) => stand.Laden(id)),
                ["ProjektOeffnen"] = (Action<int, string>)((id, name) =>
                    (Dienste.Projekt as ProjektKontextCtrl ?? new ProjektKontextCtrl()).Uebernehmen(id, name)),
                ["SeiteGaben"] = (Func<int, IReadOnlyDictionary<string, object>>)(nr => nr == ASSISTENT_PROJEKTKOPF ? stand.Gaben() : nr == ASSISTENT_GEBAEUDE ? GebaeudeSeiteGaben(stand.Id) : komponenten.SeiteGaben(nr, stand.Id)),
                // Die Komponentenseite bleibt in der Betriebsart Bearbeiten aktiv: über ihr steht die Projektliste.
                ["SeiteAktiv"] = (Func<int, bool>)(nr => nr == ASSISTENT_PROJEKTKOPF || (nr == ASSISTENT_GEBAEUDE && stand.Id > 0) || (nr == 0 && betriebsart == ASSISTENT_BEARBEITEN) || komponenten.SeiteAktiv(nr, stand.Id)),
                ["Pufferwege"] = komponenten.Wege(() => stand.Id),
                ["HatAenderungen"] = (Func<bool>)(() => stand.Geaendert() || komponenten.Geaendert()),
                // Weiter geht es vom Projektkopf erst mit gültigem Kopf, wie beim Speichern.
                ["SeitePruefen"] = (Func<int, string>)(nr => nr == ASSISTENT_PROJEKTKOPF ? stand.Pruefen() : ""),
                ["Speichern"] = (Func<(string, string)?>)(() =>
                {
                    var befund = stand.Speichern() ?? komponenten.Speichern(stand.Id);
                    // Die gespeicherte Neuanlage ist danach das offene Projekt.
                    if (befund == null && betriebsart == 0 && stand.Id > 0) ProjektWechseln(stand.Id);
                    return befund;
                }),
            };
        }

        /// <summary>Der Steckbrief des Projekts aus <c>Tab_Projekt</c>, mit dem Zeitpunkt des letzten gespeicherten Ergebnisses; <c>null</c>, wenn es nicht besteht.</summary>
        internal static ProjektSteckbrief Steckbrief(int idProjekt)
        {
            ProjektKopfDaten? kopf = KopfLesen(idProjekt);
            if (kopf == null) return null!;
            DataTable dt = DataRepository.GetDataTable("SELECT \"Erstellt\", \"Geaendert\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?",
                new DbParam("?", idProjekt));
            return new ProjektSteckbrief
            {
                Name = kopf.Name,
                Beschreibung = kopf.Beschreibung,
                Bearbeiter = kopf.Bearbeiter,
                Kunde = kopf.Kunde,
                Klimaregion = StartseiteCtrl.ProjektKlimazone(idProjekt),
                Erstellt = Datum(dt.Rows[0][0]),
                Geaendert = Datum(dt.Rows[0][1]),
                LetzteSimulation = Datum(DataRepository.ExecuteScalar("SELECT \"Zeitstempel\" FROM \"Tab_Ergebnis\" WHERE \"ID\" = ?",
                    new DbParam("?", ErgebnisCtrl.LetzteErgebnisId(idProjekt)))),
                StammName = Variantenbindungen().GetValueOrDefault(idProjekt).StammName ?? "",
                Varianten = Variantenzahl(idProjekt),
            };
        }

        /// <summary>Die Kopffelder des Projekts mit der Kennung; <c>null</c>, wenn es nicht besteht.</summary>
        private static ProjektKopfDaten? KopfLesen(int idProjekt)
        {
            if (idProjekt <= 0) return null;
            return Kopf(DataRepository.GetDataTable(
                "SELECT \"Projektname\", \"ID_Klimaregion\", \"Beschreibung\", \"Bearbeiter\", \"Erstellt\", \"Geaendert\"" + KundeSpalte + " FROM \"Tab_Projekt\" WHERE \"ID\" = ?",
                new DbParam("?", idProjekt)));
        }

        /// <summary>
        /// Der Projektkopf, den der Assistent bearbeitet: die Kennung des Projekts (0, solange die
        /// Neuanlage nicht gespeichert ist), seine Felder und ihr zuletzt gelesener oder
        /// gespeicherter Stand.
        /// </summary>
        private sealed class AssistentKopfstand
        {
            private int _id;

            /// <summary>Die Kennung des Projekts; nach dem ersten Speichern der Neuanlage die der neuen Zeile.</summary>
            public int Id => _id;
            private ProjektKopfDaten _kopf = new();
            private string _gemerkt;

            /// <summary>Die Klimaregion des Projekts (<c>Tab_Klimaregion</c>) und ihr Katalogsatz, wie gelesen.</summary>
            private int _klimaGelesen, _stammGelesen;

            public AssistentKopfstand() => _gemerkt = Abdruck(_kopf);

            /// <summary>Liest den Kopf des Projekts; ein unbekanntes Projekt ändert nichts.</summary>
            public void Laden(int idProjekt)
            {
                ProjektKopfDaten? kopf = KopfLesen(idProjekt);
                if (kopf == null) return;
                _id = idProjekt;
                // Die Seite wählt aus dem Katalog: die Zeile des Projekts zeigt sie als ihren Katalogsatz.
                _klimaGelesen = kopf.IdKlimaregion;
                _stammGelesen = kopf.IdKlimaregion = KlimaregionStamm(_klimaGelesen);
                kopf.Inbetriebnahmejahr = KaeltemittelProjektpruefung.Inbetriebnahmejahr(idProjekt);
                _kopf = kopf;
                _gemerkt = Abdruck(kopf);
            }

            /// <summary>Die Gaben der Seite des Projektkopfs.</summary>
            public IReadOnlyDictionary<string, object> Gaben() => new Dictionary<string, object>
            {
                [nameof(ProjektKopfSeite.Daten)] = _kopf,
                [nameof(ProjektKopfSeite.Klimaregionen)] = Klimaregionen().Select(k => (k.Id, k.Bezeichner)).ToList(),
                [nameof(ProjektKopfSeite.VergebeneNamen)] = VergebeneNamen(),
                [nameof(ProjektKopfSeite.KlimaHerkunft)] = (Func<int, EPOS.UI.Seiten.Start.KlimaHerkunftGaben>)KlimaHerkunftStamm,
            };

            public bool Geaendert() => Abdruck(_kopf) != _gemerkt;

            /// <summary>Der Hinweis der Seite zu einem ungültigen Kopf (<see cref="ProjektKopfSeite.Befund"/>); leer, wenn er gilt.</summary>
            public string Pruefen()
            {
                var pruefung = new ProjektKopfSeite { Daten = _kopf, VergebeneNamen = VergebeneNamen() };
                return pruefung.Befund == ProjektKopfBefund.Ok ? "" : pruefung.Hinweis;
            }

            /// <summary>
            /// Prüft den Kopf wie die Seite und schreibt ihn: die erste Speicherung der Neuanlage
            /// legt die Zeile an, jede weitere ändert sie. Liefert (Meldung, Titel) bei einem
            /// Verstoß, sonst <c>null</c>.
            /// </summary>
            public (string, string)? Speichern()
            {
                var pruefung = new ProjektKopfSeite { Daten = _kopf, VergebeneNamen = VergebeneNamen() };
                if (pruefung.Befund != ProjektKopfBefund.Ok) return (pruefung.Hinweis, pruefung.KopfText);
                int stammKlima = _kopf.IdKlimaregion > 0 ? _kopf.IdKlimaregion : KlimaregionStammCtrl.IdVonName(_kopf.Klimaname);
                DateTime jetzt = DateTime.Now;
                string zeit = jetzt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                string name = _kopf.Name.Trim();
                using (DbVorgang v = DataRepository.Vorgang())
                {
                    try
                    {
                        if (_id <= 0)
                        {
                            v.Ausfuehren("INSERT INTO \"Tab_Projekt\" (\"Projektname\", \"Erstellt\") VALUES (?, ?)",
                                new DbParam("?", name), new DbParam("?", zeit));
                            _id = Ganz(v.Skalar("SELECT last_insert_rowid()"));
                            _kopf.Erstelldatum = jetzt;
                            // Die Vorgaben neuer Projekte aus den Einstellungen: Kühlbetrieb und Vorheiztoleranz mit ihrer Art.
                            var e = Dienste.Einstellungen;
                            v.Ausfuehren("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\") VALUES (?)", new DbParam("?", _id));
                            if (DataRepository.SpalteVorhanden(KonfigurationCtrl.TABLE, "Kuehlbetrieb"))
                                v.Ausfuehren("UPDATE \"Tab_Einstellungen\" SET \"Kuehlbetrieb\" = ? WHERE \"ID_Projekt\" = ?",
                                    new DbParam("?", e.LiesZahl("NeueProjekteMitKuehlung", 0) == 1 ? 1 : 0), new DbParam("?", _id));
                            if (DataRepository.SpalteVorhanden(KonfigurationCtrl.TABLE, VorheizenSchema.SPALTE_TOLERANZ)
                                && double.TryParse(e.Lies("NeueProjekteVorheizToleranz", null), NumberStyles.Float, CultureInfo.InvariantCulture, out double t))
                                v.Ausfuehren("UPDATE \"Tab_Einstellungen\" SET \"" + VorheizenSchema.SPALTE_TOLERANZ_ART + "\" = ?, \"" + VorheizenSchema.SPALTE_TOLERANZ + "\" = ? WHERE \"ID_Projekt\" = ?",
                                    new DbParam("?", e.LiesZahl("NeueProjekteVorheizToleranzArt", 0) == (int)Vorheiztoleranzart.Kilowatt ? VorheizenSchema.TOLERANZ_KW : VorheizenSchema.TOLERANZ_PROZENT),
                                    new DbParam("?", t), new DbParam("?", _id));
                        }
                        // Die Region des Katalogs wird eine Zeile des Projekts in Tab_Klimaregion, gegen die
                        // Startseite, Projektliste und Simulation lesen; unverändert bleibt die gelesene.
                        int klima = stammKlima > 0 && stammKlima == _stammGelesen ? _klimaGelesen
                            : stammKlima > 0 ? KlimaregionInsProjekt(v, stammKlima, _id) : 0;
                        v.Ausfuehren("UPDATE \"Tab_Projekt\" SET \"Projektname\" = ?, \"ID_Klimaregion\" = ?, \"Beschreibung\" = ?, \"Bearbeiter\" = ?, \"Geaendert\" = ? WHERE \"ID\" = ?",
                            new DbParam("?", name), new DbParam("?", klima), new DbParam("?", _kopf.Beschreibung ?? ""),
                            new DbParam("?", _kopf.Bearbeiter ?? ""), new DbParam("?", zeit), new DbParam("?", _id));
                        if (DataRepository.SpalteVorhanden(ProjektCtrl.TABLE, SPALTE_KUNDE))
                            v.Ausfuehren("UPDATE \"Tab_Projekt\" SET \"Kunde\" = ? WHERE \"ID\" = ?",
                                new DbParam("?", _kopf.Kunde ?? ""), new DbParam("?", _id));
                        // Das Inbetriebnahmejahr, gegen das die Kältemittelprüfung die Erzeuger des Projekts urteilt.
                        if (DataRepository.SpalteVorhanden(ProjektCtrl.TABLE, KaeltemittelSchema.SPALTE_INBETRIEBNAHMEJAHR))
                            v.Ausfuehren("UPDATE \"Tab_Projekt\" SET \"Inbetriebnahmejahr\" = ? WHERE \"ID\" = ?",
                                new DbParam("?", (object?)_kopf.Inbetriebnahmejahr ?? DBNull.Value), new DbParam("?", _id));
                        _klimaGelesen = klima;
                        _stammGelesen = stammKlima;
                        v.Commit();
                    }
                    catch
                    {
                        v.Rollback();
                        throw;
                    }
                }
                _kopf.Name = name;
                _kopf.Aenderungsdatum = jetzt;
                _gemerkt = Abdruck(_kopf);
                return null;
            }

            /// <summary>Die Namen der anderen Projekte.</summary>
            private IReadOnlyCollection<string> VergebeneNamen()
            {
                var namen = new List<string>();
                foreach (DataRow r in DataRepository.GetDataTable("SELECT \"Projektname\" FROM \"Tab_Projekt\" WHERE \"ID\" <> ?",
                             new DbParam("?", _id)).Rows)
                    namen.Add(Text(r[0]));
                return namen;
            }

            /// <summary>Die bearbeitbaren Felder in einer Zeile, zum Vergleich mit dem gemerkten Stand.</summary>
            private static string Abdruck(ProjektKopfDaten k) =>
                string.Join("\u001f", k.Name, k.IdKlimaregion, k.Klimaname, k.Kunde, k.Bearbeiter, k.Beschreibung, k.Inbetriebnahmejahr);
        }
    }
}
