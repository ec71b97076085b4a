using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Seiten.Pufferspeicher;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Pufferauslegung: die Pufferspeicher des Projekts (<c>Tab_Pufferspeicher</c>,
    /// <see cref="PufferSpCtrl"/>) als Übersicht und je Puffer die Startdaten der Auslegung. Die
    /// Rechen- und Schreibwege der Auslegung kennt der Kern nicht; die Seite lässt sie aus.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Pufferauslegung (<see cref="PufferAuslegungAnsicht"/>): zuerst die Übersicht der
        /// Puffer des Projekts; „Öffnen“ liest den Puffer (ohne Id ein neuer) in die Startdaten.
        /// Ohne Projekt <c>null</c>.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? PufferAuslegungGaben(int idProjekt)
        {
            if (idProjekt <= 0) return null;
            return new Dictionary<string, object?>
            {
                ["Uebersicht"] = Pufferuebersicht(idProjekt),
                ["UebersichtDienste"] = new PufferUebersichtDienste(
                    idPuffer => new PufferAuslegungAblauf(Pufferstart(idProjekt, idPuffer), new PufferAuslegungDienste()),
                    () => Pufferuebersicht(idProjekt)),
                ["Dienste"] = new PufferAuslegungDienste(),
            };
        }

        /// <summary>Der Name des Projekts aus <c>Tab_Projekt</c>; leer, wenn es fehlt.</summary>
        private static string Projektbenennung(int idProjekt) =>
            Text(DataRepository.ExecuteScalar("SELECT \"Projektname\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt)));

        /// <summary>Die Pufferspeicher des Projekts nach Bezeichner; ein Kältespeicher ist markiert.</summary>
        private static PufferUebersichtDaten Pufferuebersicht(int idProjekt)
        {
            var zeilen = new List<PufferUebersichtZeile>();
            if (DataRepository.TabelleVorhanden(PufferSpCtrl.TABLE))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? ORDER BY \"Bezeichner\", \"ID\"",
                             new DbParam("?", idProjekt)).Rows)
                    zeilen.Add(new PufferUebersichtZeile
                    {
                        IdPuffer = Ganz(r["ID"]),
                        Name = Text(r["Bezeichner"]),
                        VolumenL = Zahl(r["Gesamtvolumen"]),
                        Kaelte = PufferSpCtrl.KlassenSetAusZeile(r)?.Kaelte == true,
                    });
            return new PufferUebersichtDaten { IdProjekt = idProjekt, Projektname = Projektbenennung(idProjekt), Zeilen = zeilen };
        }

        /// <summary>
        /// Die Startdaten zum Puffer: Bezeichner, Stammsatz, Nutzungen, Vor-/Rücklauf und Schaltschwellen
        /// aus <c>Tab_Pufferspeicher</c>; ohne Id oder ohne Satz nur das Projekt.
        /// </summary>
        private static PufferAuslegungStartDaten Pufferstart(int idProjekt, int? idPuffer)
        {
            var daten = new PufferAuslegungStartDaten { IdProjekt = idProjekt, Projektname = Projektbenennung(idProjekt) };
            if (idPuffer is not int id || PufferSpCtrl.Detail(id, idProjekt) is not { } m) return daten;
            DataRow r = DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", id)).Rows[0];
            daten.IdPuffer = id;
            daten.PufferBezeichner = m.Name ?? "";
            daten.IdStamm = Ganz(r["ID_Stamm"]) is int stamm && stamm > 0 ? stamm : null;
            daten.VorlaufC = Zahl(r["Vorlauf"]) ?? 0;
            daten.RuecklaufC = Zahl(r["Ruecklauf"]) ?? 0;
            daten.SchwelleEin = Zahl(r["Schwelle_Ein"]) ?? 0;
            daten.SchwelleAus = Zahl(r["Schwelle_Aus"]) ?? 0;
            daten.Eingabe.KlasseHeizung = m.Nutzung_Heizung;
            daten.Eingabe.KlasseBrauchwasser = m.Nutzung_Brauchwasser;
            daten.Eingabe.KlasseProzess = m.Nutzung_Prozess;
            return daten;
        }
    }
}
