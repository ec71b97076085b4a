using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Zapfprofildialogs (<see cref="ZapfprofilDialog"/>) für das Brauchwasser-Blatt
    /// des Gebäudekatalogdialogs: die Trinkwarmwasser-Zonen des Projekts (<c>Tab_TwwZone</c>) mit
    /// Nutzungsart und Bezugsmenge, der Katalog der Nutzungsarten (<c>Tab_TwwNutzungsart_STAMM</c>)
    /// und das Übernehmen des Ergebnisses in die Zonen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Das Öffnen des Zapfprofils zu einem Projekt; ohne gespeichertes Projekt mit Grund und ohne Gaben.</summary>
        public static Func<string, ZapfprofilOeffnung> ZapfprofilOeffnenWeg(int idProjekt) => anker =>
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(DataRepository.TAB_TWW_ZONE))
                return new ZapfprofilOeffnung { Grund = MyResource.Resource.GBW_SPERRE_VERWALTEN };
            ZapfprofilDaten satz = ZapfprofilSatz(idProjekt);
            // Die Vorschau beim Öffnen (der Dialog nimmt sie aus den Daten), wie nach einer Änderung gerechnet; ohne Zonen keine.
            if (satz.Eingabe!.Zonen.Count > 0) satz.Vorschau = ZapfprofilVorschau(idProjekt, satz.Eingabe);
            return new ZapfprofilOeffnung
            {
                Gaben = ZapfprofilStochastikGaben(ZapfprofilEditorGaben(ProfilsatzGaben(new Dictionary<string, object>
                {
                    [nameof(ZapfprofilDialog.Daten)] = satz,
                    [nameof(ZapfprofilDialog.StartAnker)] = anker ?? "",
                    [nameof(ZapfprofilDialog.Vorschau)] = (Func<ZapfprofilEingabeDaten, ZapfprofilVorschauDaten>)(e => ZapfprofilVorschau(idProjekt, e)),
                    [nameof(ZapfprofilDialog.Auslegungskurz)] = (Func<ZapfprofilEingabeDaten, ZapfprofilAuslegungKurzDaten>)(e => ZapfprofilAuslegungKurz(idProjekt, e)),
                    [nameof(ZapfprofilDialog.AuslegungGaben)] = (Func<ZapfprofilEingabeDaten, bool, IReadOnlyDictionary<string, object>>)((e, _) => ZapfprofilAuslegungGaben(idProjekt, e)),
                    [nameof(ZapfprofilDialog.Pruefen)] = (Func<ZapfprofilEingabeDaten, IReadOnlyList<ZapfprofilMeldung>>)ZapfprofilPruefen,
                }, idProjekt), idProjekt), idProjekt),
                Uebernehmen = e => ZapfprofilZonenSchreiben(idProjekt, e.Eingabe),
            };
        };

        /// <summary>Die Zonen des Projekts in ihrer Reihenfolge, der Weg des Projekts (<c>Tab_TwwProjekt.Weg</c>) und der Katalog der Nutzungsarten.</summary>
        private static ZapfprofilDaten ZapfprofilSatz(int idProjekt)
        {
            var eingabe = new ZapfprofilEingabeDaten();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\" FROM \"Tab_TwwZone\" "
                         + "WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("?", idProjekt)).Rows)
                eingabe.Zonen.Add(new ZapfprofilZoneDaten
                {
                    Id = Ganz(r[0]), Name = Text(r[1]), IdNutzungsart = Ganz(r[2]),
                    Bezugsmenge = ZapfprofilCtrl.ZahlOderNull(r, "Bezugsmenge"),
                    Niveau = Ganz(r[4]) is >= 1 and <= 3 ? (ZapfprofilNiveau)Ganz(r[4]) : ZapfprofilNiveau.Mittel,
                    Angaben = new ZapfprofilZonenangabenDaten { Ferien = TwwZonenferienLesen(Ganz(r[0])) },
                });
            ZapfprofilTyptageLesen(idProjekt, eingabe);
            ZapfprofilAngabenLesen(idProjekt, eingabe);
            if (TwwZonenbedarf.Zapfprofilweg(idProjekt)) eingabe.Weg = ZapfprofilWeg.Generator;
            var katalog = new List<ZapfprofilNutzungsartDaten>();
            Parametersatz ps = Parametersatz.Aktuell();
            if (DataRepository.TabelleVorhanden(TAB_TWW_NUTZUNGSART))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Bezugsart\", \"Katalogversion\" FROM \"" + TAB_TWW_NUTZUNGSART
                             + "\" ORDER BY \"Bezeichner\", \"ID\"").Rows)
                    katalog.Add(new ZapfprofilNutzungsartDaten { Id = Ganz(r[0]), Name = Text(r[1]), Bezugsart = Ganz(r[2]), Katalogversion = Text(r[3]) });
            return new ZapfprofilDaten
            {
                Eingabe = eingabe,
                Katalog = katalog,
                Kontext = new ZapfprofilKontextDaten { Projekt = Projektbenennung(idProjekt) },
                // Die Vorgaben der Zirkulation: Kennwerte der Katalogversion, die Laufzeit des Brauchwasserblatts.
                Vorgaben = new ZapfprofilVorgabenDaten
                {
                    ZirkKennwertLage1 = ps.Enthaelt("Zirkulation.Kennwert.Lage1") ? ps.Wert("Zirkulation.Kennwert.Lage1") : null,
                    ZirkKennwertLage2 = ps.Enthaelt("Zirkulation.Kennwert.Lage2") ? ps.Wert("Zirkulation.Kennwert.Lage2") : null,
                    ZirkLaufzeitH = ZirkulationLaufzeitH(idProjekt),
                },
            };
        }

        /// <summary>
        /// Schreibt die Zonen des Ergebnisses: Zonen des Projekts, die nicht mehr darin stehen, gehen;
        /// vorhandene bekommen Name, Nutzungsart, Bezugsmenge und Niveau; neue (Id 0) werden angelegt; jede
        /// bekommt ihre eigenen Ferien (<c>Tab_TwwZonenferien</c>, Schritt 389), die Wahl der Typtage (Schritt 400) und ihre Angaben,
        /// das Projekt die Gebäudeangaben (Schritt 503).
        /// Ein Ergebnis des Generators setzt den Weg des Projekts (<c>Tab_TwwProjekt.Weg</c> GENERATOR),
        /// mit dem die Simulation die Zonen zählt (<see cref="TwwZonenbedarf"/>). Leer bei Erfolg.
        /// </summary>
        private static string ZapfprofilZonenSchreiben(int idProjekt, ZapfprofilEingabeDaten eingabe)
        {
            using DbVorgang v = DataRepository.Vorgang();
            bool ferien = DataRepository.TabelleVorhanden(TwwZonenferienSchema.TAB_ZONENFERIEN);
            var bleiben = eingabe.Zonen.Where(z => z.Id > 0).Select(z => z.Id).ToHashSet();
            foreach (DataRow r in v.Lese("SELECT \"ID\" FROM \"Tab_TwwZone\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt)).Rows)
                if (!bleiben.Contains(Ganz(r[0])))
                {
                    if (ferien) TwwZonenferienSchreiben(v, Ganz(r[0]), []);
                    v.Ausfuehren("DELETE FROM \"Tab_TwwZone\" WHERE \"ID\" = ?", new DbParam("?", Ganz(r[0])));
                }
            foreach (ZapfprofilZoneDaten z in eingabe.Zonen)
            {
                var werte = new[]
                {
                    new DbParam("?", z.Name ?? ""),
                    new DbParam("?", z.IdNutzungsart > 0 ? (object)z.IdNutzungsart : DBNull.Value),
                    new DbParam("?", z.Bezugsmenge is double m ? (object)m : DBNull.Value),
                    new DbParam("?", (int)z.Niveau),
                };
                int idZone = z.Id;
                if (z.Id > 0)
                    v.Ausfuehren("UPDATE \"Tab_TwwZone\" SET \"Bezeichner\" = ?, \"ID_Nutzungsart\" = ?, \"Bezugsmenge\" = ?, \"Niveau\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        werte.Append(new DbParam("?", z.Id)).Append(new DbParam("?", idProjekt)).ToArray());
                else
                    idZone = v.EinfuegenUndId("INSERT INTO \"Tab_TwwZone\" (\"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\", \"ID_Projekt\") VALUES (?, ?, ?, ?, ?)",
                        werte.Append(new DbParam("?", idProjekt)).ToArray());
                // Die eigenen Ferien der Zone (Schritt 389), wie der Dialog sie führt.
                if (ferien && idZone > 0) TwwZonenferienSchreiben(v, idZone, z.Angaben?.Ferien ?? []);
                ZapfprofilTyptageSchreiben(v, idZone, eingabe);
                ZapfprofilZonenangabenSchreiben(v, idZone, z.Angaben);
            }
            ZapfprofilGebaeudeSchreiben(v, idProjekt, eingabe.Gebaeude);
            if (eingabe.Weg == ZapfprofilWeg.Generator && DataRepository.TabelleVorhanden("Tab_TwwProjekt")
                && v.Ausfuehren("UPDATE \"Tab_TwwProjekt\" SET \"Weg\" = 'GENERATOR' WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt)) == 0)
                v.Ausfuehren("INSERT INTO \"Tab_TwwProjekt\" (\"ID_Projekt\", \"Weg\") VALUES (?, 'GENERATOR')", new DbParam("?", idProjekt));
            v.Commit();
            return "";
        }

        /// <summary>
        /// Die Prüfung der Zonen des Zapfprofils: je Zone ohne Nutzungsart oder ohne Bezugsmenge über
        /// null eine Warnung mit ihrer Position (die Vorschau zählt sie 0).
        /// </summary>
        private static IReadOnlyList<ZapfprofilMeldung> ZapfprofilPruefen(ZapfprofilEingabeDaten eingabe)
        {
            var meldungen = new List<ZapfprofilMeldung>();
            for (int i = 0; i < eingabe.Zonen.Count; i++)
            {
                ZapfprofilZoneDaten z = eingabe.Zonen[i];
                string? kennung = z.IdNutzungsart <= 0 ? nameof(MyResource.Resource.ZPG_MSG_ZONE_OHNE_NUTZUNGSART)
                    : z.Bezugsmenge is not > 0 ? nameof(MyResource.Resource.ZPG_MSG_ZONE_OHNE_BEZUGSMENGE) : null;
                if (kennung != null)
                    meldungen.Add(new ZapfprofilMeldung(kennung, z.Name ?? "", string.Format(MyResource.Resource.ResourceManager.GetString(kennung) ?? kennung, z.Name),
                        ZapfprofilMeldungsart.Warnung, "", i));
            }
            return meldungen;
        }

        /// <summary>
        /// Die Vorschau des Zapfprofils: je Zone ihr Jahresbedarf nach <see cref="TwwZonenbedarf"/>
        /// (Rechenweg Katalog) und ihr Anteil, dazu die Summe; eine Zone ohne Nutzungsart, Menge
        /// oder Bedarf zählt 0. Mit dem Weg „Typtage“ ist die Reihe die der Typtage (gleiche Summe),
        /// ihre Meldungen stehen als Warnungen des Profils da. Die Ansichten (Gebäude mit Zirkulation, je
        /// Zone) tragen Kennzahlen und Tagesgänge (<see cref="ZapfprofilAnsichten"/>).
        /// </summary>
        private static ZapfprofilVorschauDaten ZapfprofilVorschau(int idProjekt, ZapfprofilEingabeDaten eingabe)
        {
            TwwZonenbedarf.Typtagklima? klima = eingabe.TyptageAktiv ? TwwZonenbedarf.TyptagklimaLesen(idProjekt) : null;
            var saetze = new List<ZapfSatz>();
            var reihen = eingabe.Zonen.Select(z => ZapfprofilZonenreihe(eingabe, z, klima, saetze, Konditionierungdatenweg.Raster(idProjekt).W0)).ToList();
            var kwh = reihen.Select(r => r?.Sum() ?? 0).ToList();
            // Die Wahl der Typtage gilt für das ganze Profil: ihre Meldungen stehen je Text einmal, ohne Zone.
            var meldungen = saetze.GroupBy(s => s.Klartext).Select(g => new ZapfprofilMeldung(ZapfSatz.VORSATZ + g.First().Schluessel, "", g.Key, ZapfprofilMeldungsart.Warnung)).ToList();
            double summe = kwh.Sum();
            List<ZapfprofilAnsichtDaten> ansichten = ZapfprofilAnsichten(idProjekt, eingabe, reihen);
            return new ZapfprofilVorschauDaten
            {
                Zustand = ZapfprofilVorschauZustand.Gerechnet,
                Meldungen = meldungen,
                Zonen = kwh.Select((w, i) => new ZapfprofilZonenwertDaten
                {
                    Position = i, JahresbedarfZapfungKwh = w, Anteil = summe > 0 ? w / summe : null, Rechenweg = ZapfprofilZonenrechenweg.Katalog,
                }).ToList(),
                Ansichten = ansichten,
                Summe = ansichten[0],
            };
        }
    }
}
