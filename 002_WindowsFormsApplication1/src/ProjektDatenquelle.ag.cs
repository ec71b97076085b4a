using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Waermepumpe;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Seiten des Projektassistenten nach dem Gebäude, soweit der Kern ihre Daten
    /// trägt: die Komponentenauswahl (Seite 0) aus den Energieanlagen des Projekts
    /// (<see cref="KomponentenUebernahmeCtrl"/>, <see cref="WizardCtrl"/>) und die Wärmepumpen
    /// (Seite 7) aus <c>Tab_WP</c> mit dem Stamm <see cref="WPStammCtrl"/>. Eine Komponente, die
    /// auf Seite 0 abgeschaltet ist, hat keine aktive Seite; ihre Anlagen gehen beim Speichern.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Seite der Wärmepumpen im Assistenten.</summary>
        private const int ASSISTENT_WAERMEPUMPE = 7;

        /// <summary>Die Gewerke der Komponentenauswahl (Namen des Leseplans) mit ihrer Seite im Assistenten.</summary>
        private static readonly (string Gewerk, int Seite)[] KOMPONENTEN =
        {
            ("Wärmepumpe", ASSISTENT_WAERMEPUMPE),
            ("Photovoltaik", KomponentenZeile.OHNE_SEITE),
            ("Stromspeicher", KomponentenZeile.OHNE_SEITE),
            ("Spitzenkessel", KomponentenZeile.OHNE_SEITE),
            ("BHKW", KomponentenZeile.OHNE_SEITE),
            ("Pufferspeicher", KomponentenZeile.OHNE_SEITE),
            ("Kältemaschine", KomponentenZeile.OHNE_SEITE),
        };

        /// <summary>Die Anlagen (Id, Bezeichner) des Gewerks im Projekt, nach Id.</summary>
        private static List<(int Id, string Bezeichner)> Anlagen(int idProjekt, string gewerk)
        {
            var anlagen = new List<(int, string)>();
            KomponentenUebernahmeCtrl.Plan plan = KomponentenUebernahmeCtrl.Leseplan(gewerk);
            if (idProjekt <= 0 || plan == null || !DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return anlagen;
            var werte = new List<DbParam> { new DbParam("?", idProjekt) };
            werte.AddRange(plan.AnlagenTypen.Select(t => new DbParam("?", t)));
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Type\" IN ("
                         + string.Join(", ", plan.AnlagenTypen.Select(_ => "?")) + ") ORDER BY \"ID\"", werte.ToArray()).Rows)
                anlagen.Add((Ganz(r[0]), Text(r[1])));
            return anlagen;
        }

        /// <summary>
        /// Nimmt die Anlage aus dem Projekt (<see cref="WizardCtrl.Del_Projekt_ID_Waermeerzeuger"/>);
        /// eine Wärmepumpenkopie in <c>Tab_WP</c>, auf die danach keine Anlage mehr zeigt, geht mit.
        /// </summary>
        private static bool AnlageEntfernen(int idProjekt, int idAnlage)
        {
            int idWp = Ganz(DataRepository.ExecuteScalar("SELECT \"ID_WP\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", idAnlage), new DbParam("?", idProjekt)));
            if (!new WizardCtrl().Del_Projekt_ID_Waermeerzeuger(idProjekt, idAnlage)) return false;
            if (idWp > 0 && Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_WP\" = ?",
                    new DbParam("?", idProjekt), new DbParam("?", idWp))) == 0)
                new WPCtrl().DeleteFromProjekt(Text(DataRepository.ExecuteScalar("SELECT \"Bezeichner\" FROM \"Tab_WP\" WHERE \"ID\" = ?",
                    new DbParam("?", idWp))), idProjekt);
            return true;
        }

        /// <summary>
        /// Die Wärmepumpenseite: die Wärmepumpen-Anlagen des Projekts mit ihrem Gerät, der Stamm als
        /// Katalog, das Anlegen einer Projektkopie aus dem Stamm, ihr Eintrag als Anlage und das
        /// Entfernen; <c>null</c> ohne gespeichertes Projekt oder ohne <c>Tab_WP</c>.
        /// </summary>
        private static IReadOnlyDictionary<string, object> WaermepumpenSeiteGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(WPCtrl.TABLE)) return null!;
            return new Dictionary<string, object>
            {
                [nameof(WaermepumpenDialog.Wizard)] = true,
                [nameof(WaermepumpenDialog.Zeilen)] = Waermepumpenzeilen(idProjekt),
                [nameof(WaermepumpenDialog.Katalog)] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() =>
                {
                    var stamm = new WPStammCtrl();
                    stamm.ReadAll("");
                    return stamm.items.Select(m => new Katalogfilterzeile(m.ID, m.Bezeichner)
                        .MitText("FIRMA", m.Firma).MitText("TYP", m.Typ).MitZahl("NENNLEISTUNG", m.Nennleistung, 1)).ToList();
                }),
                [nameof(WaermepumpenDialog.Anlegen)] = (Func<string, WaermepumpeAnlageDaten?>)(name =>
                {
                    int idStamm = Ganz(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                        new DbParam("?", name ?? "")));
                    int idWp = new WPCtrl().CopyFromStamm(idStamm, idProjekt);
                    if (idWp <= 0) throw new InvalidOperationException(MyResource.Resource.KMA_MSG_WP_FEHLER);
                    return Waermepumpenzeilen(idProjekt, idWp).FirstOrDefault();
                }),
                [nameof(WaermepumpenDialog.Uebernehmen)] = (Action<WaermepumpeAnlageDaten>)(z =>
                {
                    var anlage = new WErzeugerModel
                    {
                        ID_Type = (int)WErzeugerTypCtrl.WS.Waermepumpe, Bezeichner = z.Bezeichner, ID_WP = z.IdWp, ID_Carrier = z.CarrierId,
                    };
                    if (!new WizardCtrl().Add_WP_Waermeerzeuger(idProjekt, new List<WErzeugerModel> { anlage }))
                        throw new InvalidOperationException(MyResource.Resource.KMA_MSG_WP_FEHLER);
                }),
                [nameof(WaermepumpenDialog.Entfernen)] = (Action<WaermepumpeAnlageDaten>)(z =>
                {
                    foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_WP\" = ?",
                                 new DbParam("?", idProjekt), new DbParam("?", z.IdWp)).Rows)
                        AnlageEntfernen(idProjekt, Ganz(r[0]));
                }),
            };
        }

        /// <summary>
        /// Die Wärmepumpen des Projekts: eine Zeile je Anlage des Typs Wärmepumpe mit den Werten ihrer
        /// Projektkopie; mit <paramref name="nurKopie"/> statt dessen die noch nicht eingetragene Kopie.
        /// </summary>
        private static List<WaermepumpeAnlageDaten> Waermepumpenzeilen(int idProjekt, int nurKopie = 0)
        {
            const string FELDER = "w.\"ID\", w.\"Bezeichner\", w.\"Firma\", w.\"Typ\", w.\"Regelung\", w.\"Aufstellung\", w.\"Beschreibung\", w.\"Baujahr\", w.\"Nennleistung\", w.\"Kuehlleistung\"";
            DataTable t = nurKopie > 0
                ? DataRepository.GetDataTable("SELECT " + FELDER + ", NULL, NULL, NULL, NULL FROM \"Tab_WP\" w WHERE w.\"ID\" = ? AND w.\"ID_Projekt\" = ?",
                    new DbParam("?", nurKopie), new DbParam("?", idProjekt))
                : DataRepository.GetDataTable("SELECT " + FELDER + ", a.\"Bezeichner\", a.\"ID_Carrier\", a.\"Vorlauf\", a.\"Ruecklauf\" FROM \"Tab_Energieanlagen\" a "
                    + "JOIN \"Tab_WP\" w ON w.\"ID\" = a.\"ID_WP\" WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ? ORDER BY a.\"ID\"",
                    new DbParam("?", idProjekt), new DbParam("?", (int)WErzeugerTypCtrl.WS.Waermepumpe));
            var zeilen = new List<WaermepumpeAnlageDaten>();
            foreach (DataRow r in t.Rows)
                zeilen.Add(new WaermepumpeAnlageDaten
                {
                    IdWp = Ganz(r[0]),
                    Bezeichner = Text(r[1]).Length > 0 ? Text(r[1]) : Text(r[10]),
                    Firma = Text(r[2]),
                    Typ = Text(r[3]),
                    Regelung = Text(r[4]),
                    Aufstellung = Text(r[5]),
                    Beschreibung = Text(r[6]),
                    Baujahr = r[7] is DBNull ? null : Ganz(r[7]),
                    Nennleistung = r[8] is DBNull ? null : (int)Math.Round(Convert.ToDouble(r[8], System.Globalization.CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero),
                    Kuehlleistung = r[9] is DBNull ? null : Convert.ToDouble(r[9], System.Globalization.CultureInfo.InvariantCulture),
                    CarrierId = Ganz(r[11]),
                    Vorlauf = r[12] is DBNull ? null : (int)Math.Round(Convert.ToDouble(r[12], System.Globalization.CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero),
                    Ruecklauf = r[13] is DBNull ? null : (int)Math.Round(Convert.ToDouble(r[13], System.Globalization.CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero),
                });
            return zeilen;
        }

        /// <summary>
        /// Die Komponenten eines Assistentenlaufs: je Gewerk, ob es im Projekt ist (zuerst: ob es
        /// Anlagen hat), wie die Komponentenauswahl es geschaltet hat und welche Seiten danach offen
        /// sind. Der Stand gilt dem Projekt, zu dem er zuletzt gelesen wurde; ein anderes Projekt
        /// liest ihn neu.
        /// </summary>
        private sealed class AssistentKomponenten
        {
            private readonly bool _bearbeiten;
            private int _idProjekt = -1;
            private readonly Dictionary<string, bool> _an = new();
            private readonly Dictionary<string, bool> _gemerkt = new();

            public AssistentKomponenten(bool bearbeiten) => _bearbeiten = bearbeiten;

            private void Lesen(int idProjekt)
            {
                if (_idProjekt == idProjekt) return;
                _idProjekt = idProjekt;
                foreach (var (gewerk, _) in KOMPONENTEN)
                    _an[gewerk] = _gemerkt[gewerk] = Anlagen(idProjekt, gewerk).Count > 0;
            }

            /// <summary>Die Gaben der Seite: Seite 0 die Komponentenauswahl, die Seiten eingeschalteter Komponenten ihre Dialoge.</summary>
            public IReadOnlyDictionary<string, object> SeiteGaben(int nr, int idProjekt)
            {
                if (nr == 0) return Auswahl(idProjekt);
                return nr == ASSISTENT_WAERMEPUMPE && SeiteAktiv(nr, idProjekt) ? WaermepumpenSeiteGaben(idProjekt) : null!;
            }

            /// <summary>Offen ist die Seite einer Komponente, die im gespeicherten Projekt eingeschaltet ist.</summary>
            public bool SeiteAktiv(int nr, int idProjekt)
            {
                if (idProjekt <= 0) return false;
                Lesen(idProjekt);
                return KOMPONENTEN.Any(k => k.Seite == nr && nr != KomponentenZeile.OHNE_SEITE && _an[k.Gewerk]);
            }

            private IReadOnlyDictionary<string, object> Auswahl(int idProjekt)
            {
                Lesen(idProjekt);
                var zeilen = new List<KomponentenZeile>();
                foreach (var (gewerk, seite) in KOMPONENTEN)
                {
                    var anlagen = Anlagen(idProjekt, gewerk);
                    zeilen.Add(new KomponentenZeile
                    {
                        Kennung = zeilen.Count + 1,
                        Titel = gewerk,
                        SeitenIndex = seite,
                        Anzahl = anlagen.Count,
                        Namen = anlagen.Select(a => a.Bezeichner).ToList(),
                        An = _an[gewerk],
                    });
                }
                return new Dictionary<string, object>
                {
                    [nameof(KomponentenauswahlDialog.Zeilen)] = zeilen,
                    [nameof(KomponentenauswahlDialog.BearbeitenModus)] = _bearbeiten,
                    [nameof(KomponentenauswahlDialog.Geschaltet)] = (Action<int, bool>)((seite, an) =>
                    {
                        foreach (var (gewerk, s) in KOMPONENTEN)
                            if (s == seite) _an[gewerk] = an;
                    }),
                };
            }

            public bool Geaendert() => _an.Any(a => _gemerkt.TryGetValue(a.Key, out bool g) && g != a.Value);

            /// <summary>
            /// Nimmt die Anlagen der abgeschalteten Komponenten aus dem Projekt und merkt den Stand;
            /// (Name der Anlage, Titel), wenn eine Anlage nicht entfernt werden konnte, sonst <c>null</c>.
            /// </summary>
            public (string, string)? Speichern(int idProjekt)
            {
                if (idProjekt <= 0 || idProjekt != _idProjekt) return null;
                foreach (var (gewerk, _) in KOMPONENTEN)
                {
                    if (_an[gewerk]) continue;
                    foreach (var (id, name) in Anlagen(idProjekt, gewerk))
                        if (!AnlageEntfernen(idProjekt, id))
                            return (name, MyResource.Resource.WIZP_ENTFERNEN_TITEL);
                }
                foreach (var a in _an) _gemerkt[a.Key] = a.Value;
                return null;
            }
        }
    }
}
