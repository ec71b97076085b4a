using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Berichte;
using WindowsFormsApplication1.Zeichnung;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Versionsvergleich der Seiten „Energie“ und „Kosten“ und der Ergebnisübersicht unter der
    /// Energiematrix: die gewählten Versionen (Stamm und Varianten, <see cref="Versionszeilen"/>)
    /// je Stammprojekt, die Kennzahlen (<see cref="KennzahlenKatalog"/>) je Version mit der
    /// Abweichung vom Stamm, ihre Anzeige (Gruppen, ausgeblendete Kennzahlen), das
    /// Energieflussbild (<see cref="Energiefluss"/>, <see cref="EnergieflussAbbildung"/>) und die
    /// Bilanz je Energieform (<see cref="Bilanzvergleich"/>). Was der Anwender an der Anzeige
    /// wählt, merkt die Einstellungsdatei (<c>Uebersicht.Ergebnisse.*</c>, <c>Energie.*</c>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die gewählten Versionen des Vergleichs je Stammprojekt.</summary>
        private readonly Dictionary<int, List<int>> _vergleich = new();

        private const string MERK_KLAPP = "Uebersicht.Ergebnisse.Klapp.";
        private const string MERK_FLUSS_VERSION = "Uebersicht.Ergebnisse.Fluss.Version";
        private const string MERK_FLUSS_DARSTELLUNG = "Uebersicht.Ergebnisse.Fluss.Darstellung";
        private const string MERK_FLUSS_FILTER = "Uebersicht.Ergebnisse.Fluss.Filter";
        private const string MERK_BILANZ_UMFANG = "Uebersicht.Ergebnisse.Bilanz.Umfang";
        private const string MERK_BILANZ_VERSION = "Uebersicht.Ergebnisse.Bilanz.Version";
        private const string MERK_NUR_UNTERSCHIEDE = "Energie.NurUnterschiede";
        private const string MERK_ANSICHT = "Uebersicht.Ergebnisse.Ansicht";

        private static string ErgebnisMerk(string schluessel, string vorgabe) => Dienste.Einstellungen?.Lies(schluessel, vorgabe) ?? vorgabe;

        private static void ErgebnisMerken(string schluessel, string wert)
        {
            // Das Merken ist nicht lebenswichtig: ohne Einstellungsdatei bleibt die Wahl in der Seite.
            try { Dienste.Einstellungen?.Schreib(schluessel, wert); }
            catch (Exception e) when (e is System.IO.IOException or UnauthorizedAccessException) { }
        }

        private static int? ErgebnisMerkZahl(string schluessel) =>
            int.TryParse(ErgebnisMerk(schluessel, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out int w) ? w : null;

        /// <summary>
        /// Die gewählten Versionen zum Projekt: die gemerkte Wahl, soweit ihre Versionen noch
        /// bestehen, der Stamm immer zuerst; ohne Wahl das Projekt (und sein Stamm).
        /// </summary>
        internal IReadOnlyList<int> Vergleichswahl(int idProjekt)
        {
            var zeilen = Versionszeilen(idProjekt);
            int stamm = zeilen.FirstOrDefault(z => z.IstStamm)?.IdProjekt ?? idProjekt;
            var bekannt = zeilen.Select(z => z.IdProjekt).ToHashSet();
            var wahl = _vergleich.TryGetValue(stamm, out var gemerkt) ? gemerkt : new List<int> { idProjekt };
            return new[] { stamm }.Concat(wahl.Where(bekannt.Contains)).Distinct().ToList();
        }

        /// <summary>Merkt die Wahl des Vergleichs zum Stamm des Projekts.</summary>
        internal void VergleichMerken(int idProjekt, IReadOnlyList<int> ids)
        {
            int stamm = VariantenStamm(idProjekt)?.Id ?? idProjekt;
            _vergleich[stamm] = (ids ?? Array.Empty<int>()).Distinct().ToList();
        }

        // ---- Energie -------------------------------------------------------------------------

        private void EnergieVergleichGaben(int idProjekt, Dictionary<string, object> g)
        {
            g[nameof(EnergieSeite.VergleichGewaehlt)] = (Action<IReadOnlyList<int>>)(ids => VergleichMerken(idProjekt, ids));
            g[nameof(EnergieSeite.NurUnterschiedeLesen)] = (Func<bool>)(() => ErgebnisMerk(MERK_NUR_UNTERSCHIEDE, "0") == "1");
            g[nameof(EnergieSeite.NurUnterschiedeGewechselt)] = (Action<bool>)(an => ErgebnisMerken(MERK_NUR_UNTERSCHIEDE, an ? "1" : "0"));
            var ergebnis = g.TryGetValue(nameof(EnergieSeite.ErgebnisGaben), out var vorhanden) && vorhanden is IReadOnlyDictionary<string, object> d
                ? new Dictionary<string, object>(d) : new Dictionary<string, object>();
            ergebnis[nameof(UebersichtErgebnisse.Laden)] = (Func<UebersichtStand, UebersichtErgebnisStand>)(stand => Ergebnisvergleich(idProjekt, stand));
            ergebnis[nameof(UebersichtErgebnisse.KlappgruppeOffenLesen)] = (Func<string, bool>)(s => ErgebnisMerk(MERK_KLAPP + s, "0") == "1");
            ergebnis[nameof(UebersichtErgebnisse.KlappgruppeOffenGewechselt)] = (Action<string, bool>)((s, an) => ErgebnisMerken(MERK_KLAPP + s, an ? "1" : "0"));
            ergebnis[nameof(UebersichtErgebnisse.AnzeigeLesen)] = (Func<ErgebnisAnzeigeEinstellung>)(() => AnzeigeLesen(Kennzahlgruppen()));
            ergebnis[nameof(UebersichtErgebnisse.AnzeigeSpeichern)] = (Action<ErgebnisAnzeigeEinstellung>)AnzeigeSpeichern;
            ergebnis[nameof(UebersichtErgebnisse.AnsichtLesen)] = (Func<string>)(() => ErgebnisMerk(MERK_ANSICHT, ""));
            ergebnis[nameof(UebersichtErgebnisse.AnsichtGewechselt)] = (Action<string>)(w => ErgebnisMerken(MERK_ANSICHT, w));
            ergebnis[nameof(UebersichtErgebnisse.FlussLaden)] = (Func<int, ErgebnisFlussStand>)FlussLaden;
            ergebnis[nameof(UebersichtErgebnisse.FlussVersionLesen)] = (Func<int?>)(() => ErgebnisMerkZahl(MERK_FLUSS_VERSION));
            ergebnis[nameof(UebersichtErgebnisse.FlussVersionGewechselt)] = (Action<int>)(id => ErgebnisMerken(MERK_FLUSS_VERSION, id.ToString(CultureInfo.InvariantCulture)));
            ergebnis[nameof(UebersichtErgebnisse.FlussDarstellungLesen)] = (Func<string>)(() => ErgebnisMerk(MERK_FLUSS_DARSTELLUNG, ErgebnisFlussWahl.KETTE));
            ergebnis[nameof(UebersichtErgebnisse.FlussDarstellungGewechselt)] = (Action<string>)(w => ErgebnisMerken(MERK_FLUSS_DARSTELLUNG, w));
            ergebnis[nameof(UebersichtErgebnisse.FlussFilterLesen)] = (Func<string>)(() => ErgebnisMerk(MERK_FLUSS_FILTER, ErgebnisFlussWahl.ALLE));
            ergebnis[nameof(UebersichtErgebnisse.FlussFilterGewechselt)] = (Action<string>)(w => ErgebnisMerken(MERK_FLUSS_FILTER, w));
            ergebnis[nameof(UebersichtErgebnisse.BilanzLaden)] = (Func<int?, ErgebnisBilanzStand>)(version => BilanzLaden(idProjekt, version));
            ergebnis[nameof(UebersichtErgebnisse.BilanzUmfangLesen)] = (Func<string>)(() => ErgebnisMerk(MERK_BILANZ_UMFANG, ErgebnisBilanzWahl.ALLE));
            ergebnis[nameof(UebersichtErgebnisse.BilanzUmfangGewechselt)] = (Action<string>)(w => ErgebnisMerken(MERK_BILANZ_UMFANG, w));
            ergebnis[nameof(UebersichtErgebnisse.BilanzVersionLesen)] = (Func<int?>)(() => ErgebnisMerkZahl(MERK_BILANZ_VERSION));
            ergebnis[nameof(UebersichtErgebnisse.BilanzVersionGewechselt)] = (Action<int>)(id => ErgebnisMerken(MERK_BILANZ_VERSION, id.ToString(CultureInfo.InvariantCulture)));
            g[nameof(EnergieSeite.ErgebnisGaben)] = ergebnis;
        }

        /// <summary>Die Gruppen des Kennzahlkatalogs in Katalogfolge.</summary>
        private static IReadOnlyList<string> Kennzahlgruppen() => KennzahlenKatalog.Alle().Select(k => k.Gruppe).Distinct().ToList();

        /// <summary>Die gemerkte Anzeige des Vergleichs; jede Gruppe ist ohne Wahl offen.</summary>
        internal static ErgebnisAnzeigeEinstellung AnzeigeLesen(IReadOnlyList<string> gruppen) =>
            UebersichtErgebnisAnzeige.AusText(ErgebnisMerk(UebersichtErgebnisAnzeige.SCHLUESSEL_GRUPPEN, ""), ErgebnisMerk(UebersichtErgebnisAnzeige.SCHLUESSEL_KENNZAHLEN_AUS, ""),
                ErgebnisMerkZahl(UebersichtErgebnisAnzeige.SCHLUESSEL_OHNE_WERT_AUS) ?? 1, gruppen.ToDictionary(g => g, _ => ErgebnisGruppenZustand.Offen));

        /// <summary>Merkt die Anzeige des Vergleichs (Gruppen, ausgeblendete Kennzahlen, Zeilen ohne Wert).</summary>
        internal static void AnzeigeSpeichern(ErgebnisAnzeigeEinstellung e)
        {
            e ??= ErgebnisAnzeigeEinstellung.Standard();
            ErgebnisMerken(UebersichtErgebnisAnzeige.SCHLUESSEL_GRUPPEN, UebersichtErgebnisAnzeige.GruppenText(e));
            ErgebnisMerken(UebersichtErgebnisAnzeige.SCHLUESSEL_KENNZAHLEN_AUS, UebersichtErgebnisAnzeige.KennzahlenText(e));
            ErgebnisMerken(UebersichtErgebnisAnzeige.SCHLUESSEL_OHNE_WERT_AUS, e.OhneWertAus ? "1" : "0");
        }

        /// <summary>Die Daten einer Version für Kennzahlen, Fluss und Bilanz: ihr letztes gespeichertes Ergebnis (<c>null</c> ohne).</summary>
        private static VariantenDaten Versionsdaten(int idProjekt, bool stamm) => KaeltestromSetzen(new VariantenDaten
        {
            IdProjekt = idProjekt,
            IstStamm = stamm,
            Ergebnis = new ErgebnisCtrl().Load(idProjekt),
            Projektname = Projektbenennung(idProjekt),
            // Die Kaskade ordnet die Erzeuger der Wärmebilanz.
            Kaskade = KonfigurationCtrl.KaskadeLesen(idProjekt),
            // Die Namen der Träger für die Quellknoten des Flussbilds, dazu je Träger der Netzstrom und die Mengen.
            EnergiekostenJeTraeger = DataRepository.TabelleVorhanden("energy_carrier")
                ? DataRepository.GetDataTable("SELECT \"id\", \"name\" FROM \"energy_carrier\"").Rows.Cast<System.Data.DataRow>()
                    .Select(r => Traegermengen(idProjekt, new EnergieTraegerNachweis { CarrierId = Ganz(r[0]), Traeger = Text(r[1]) })).ToList()
                : new List<EnergieTraegerNachweis>(),
        });

        /// <summary>
        /// Die Mengen eines Trägers im letzten Ergebnis: der Stromträger des Projekts
        /// (<see cref="KostenEmissionRechner.StromTraegerId"/>) ist der Netzstrom, sonst der Einsatz der Kessel
        /// seiner Anlagen (<c>Tab_ErgebnisHeizkesselModul.Verbrauch</c>) mit ihrer Wärme als Wärmeanteil.
        /// </summary>
        private static EnergieTraegerNachweis Traegermengen(int idProjekt, EnergieTraegerNachweis t)
        {
            t.Netzstrom = t.CarrierId == KostenEmissionRechner.StromTraegerId(idProjekt);
            System.Data.DataTable k = DataRepository.GetDataTable("SELECT SUM(k.\"Verbrauch\"), SUM(k.\"Waermeproduktion\") FROM \"Tab_ErgebnisHeizkesselModul\" k "
                + "INNER JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = k.\"ID_Anlage\" WHERE k.\"ID_Ergebnis\" = ? AND a.\"ID_Carrier\" = ?",
                new DbParam("?", ErgebnisCtrl.LetzteErgebnisId(idProjekt)), new DbParam("?", t.CarrierId));
            t.MengeMWh = Zahl(k.Rows[0][0]) ?? 0.0;
            t.WaermeMengeMWh = Zahl(k.Rows[0][1]) ?? 0.0;
            return t;
        }

        /// <summary>Die Versionen des Stands (gewählt, Stamm zuerst) mit Namen und ob sie ein Ergebnis haben.</summary>
        private static List<(int Id, string Name, VariantenDaten Daten)> Vergleichsstaende(int idProjekt, UebersichtStand? stand)
        {
            var ids = (stand?.GewaehlteVarianten?.Count > 0 ? stand.GewaehlteVarianten : new[] { idProjekt }).ToList();
            var zeilen = stand?.Zeilen ?? Versionszeilen(idProjekt);
            int stamm = zeilen.FirstOrDefault(z => z.IstStamm)?.IdProjekt ?? idProjekt;
            if (zeilen.Any(z => z.IdProjekt == stamm) && !ids.Contains(stamm)) ids.Insert(0, stamm);
            ids = ids.OrderBy(i => i == stamm ? 0 : 1).ToList();
            return ids.Select(i => (i, zeilen.FirstOrDefault(z => z.IdProjekt == i)?.Projektname is { Length: > 0 } n ? n : Projektbenennung(i),
                Versionsdaten(i, i == stamm))).ToList();
        }

        /// <summary>
        /// Der Ergebnisvergleich unter der Energiematrix: je Gruppe des Kennzahlkatalogs die
        /// Kennzahlen je gewählter Version, eine Zelle vom Stamm abweichend mit ihrer Abweichung in
        /// Prozent, in der Gruppe „Energie“ dazu die Endenergie je Träger ohne Netzstrom (<see cref="Energievergleich"/>);
        /// die gemerkte Anzeige angewandt. Ohne Ergebnis in allen Versionen sagt der Stand,
        /// dass nicht simuliert ist.
        /// </summary>
        internal static UebersichtErgebnisStand Ergebnisvergleich(int idProjekt, UebersichtStand? stand)
        {
            var k = CultureInfo.CurrentCulture;
            var staende = Vergleichsstaende(idProjekt, stand);
            var spalten = staende.Select(s => new VersionsSpalte(s.Name, s.Daten.Ergebnis != null ? Simulationszeitpunkt(s.Id) ?? "" : Resource.BK_ERG_KEINE_SIMULATION)).ToList();
            var simuliert = staende.Select(s => s.Daten.Ergebnis != null).ToList();
            var versionen = staende.Select(s => new ErgebnisFlussVersion { IdProjekt = s.Id, Name = s.Name, Simuliert = s.Daten.Ergebnis != null }).ToList();
            if (!simuliert.Any(x => x))
                return new UebersichtErgebnisStand { KeineSimulation = true, Versionsspalten = spalten, Simuliert = simuliert, FlussVersionen = versionen };

            // Die Endenergie je Träger ohne Netzstrom (Energievergleich), soweit eine Version ihn nutzt, in der Gruppe „Energie“.
            var traeger = Energievergleich.Vergleiche(staende.Select(s => s.Daten).ToList(), false, k).Zeilen
                .Where(z => z.Schluessel.StartsWith(Energievergleich.PRAEFIX_TRAEGER, StringComparison.Ordinal) && z.Werte.Any(w => w > 0))
                .Select(z => new ErgebnisVergleichZeile
                {
                    Schluessel = z.Schluessel, Bezeichnung = z.Bezeichnung, Kennzahl = z.Bezeichnung, Einheit = z.Einheit,
                    Zellen = z.Werte.Select((w, i) => new ErgebnisVergleichZelle { Wert = w, NichtSimuliert = !simuliert[i], Text = w == null ? "" : z.Texte[i] + " " + z.Einheit, WeichtAb = z.WeichtAb[i], Abweichung = z.Abweichung[i] }).ToList(),
                }).ToList();
            var katalog = KennzahlenKatalog.Alle(staende[0].Daten.EmissionsModus);
            var gruppen = new List<ErgebnisVergleichGruppe>();
            foreach (var gruppe in katalog.GroupBy(z => z.Gruppe))
            {
                var zeilen = new List<ErgebnisVergleichZeile>();
                foreach (Kennzahl kz in gruppe)
                {
                    var werte = staende.Select(s => s.Daten.Ergebnis == null ? null : Kennwert(kz, s.Daten)).ToList();
                    zeilen.Add(new ErgebnisVergleichZeile
                    {
                        Schluessel = kz.Schluessel,
                        Bezeichnung = kz.LabelDe,
                        Kennzahl = kz.LabelDe,
                        Einheit = kz.Einheit,
                        OhneWert = UebersichtErgebnisAnzeige.OhneWert(werte),
                        Zellen = Vergleichszellen(kz, werte, simuliert, k),
                    });
                }
                if (gruppe.Key == "Energie") zeilen.AddRange(traeger);
                gruppen.Add(new ErgebnisVergleichGruppe { Schluessel = gruppe.Key, Titel = gruppe.Key, Zeilen = zeilen, Zustand = ErgebnisGruppenZustand.Offen });
            }
            var anzeige = UebersichtErgebnisAnzeige.Anwenden(gruppen, AnzeigeLesen(gruppen.Select(x => x.Schluessel).ToList()));
            return new UebersichtErgebnisStand
            {
                Versionsspalten = spalten,
                Simuliert = simuliert,
                Gruppen = anzeige.Gruppen,
                OhneWertAusgeblendet = anzeige.OhneWertAusgeblendet,
                Anpassbar = gruppen.Select(x => new ErgebnisAnpassGruppe
                {
                    Schluessel = x.Schluessel,
                    Titel = x.Titel,
                    Vorgabe = ErgebnisGruppenZustand.Offen,
                    Kennzahlen = x.Zeilen.Select(z => new ErgebnisAnpassKennzahl { Schluessel = z.Schluessel, Bezeichnung = z.Bezeichnung }).ToList(),
                }).ToList(),
                FlussVersionen = versionen,
            };
        }

        /// <summary>Die Zellen einer Kennzahl je Version: ihr Wert und, vom Stamm (der ersten) abweichend, die Abweichung in Prozent.</summary>
        private static List<ErgebnisVergleichZelle> Vergleichszellen(Kennzahl kz, IReadOnlyList<double?> werte, IReadOnlyList<bool> simuliert, CultureInfo k) =>
            werte.Select((w, i) =>
            {
                double? bezug = werte[0];
                bool ab = i > 0 && w is double x && bezug is double y && Math.Abs(x - y) > 1e-9 * Math.Max(1, Math.Abs(y));
                return new ErgebnisVergleichZelle
                {
                    Wert = w,
                    NichtSimuliert = !simuliert[i],
                    Text = w is double v ? v.ToString(kz.Format, k) + " " + kz.Einheit : "",
                    WeichtAb = ab,
                    Abweichung = ab ? Energievergleich.Prozent(bezug, w, k) : "",
                };
            }).ToList();

        /// <summary>Der Wert einer Kennzahl; eine Rechnung, die am Ergebnis scheitert, gibt keinen.</summary>
        private static double? Kennwert(Kennzahl kz, VariantenDaten v)
        {
            try { return kz.Wert(v) is double w && double.IsFinite(w) ? w : null; }
            catch (Exception e) when (e is NullReferenceException or InvalidOperationException or ArgumentException or IndexOutOfRangeException) { return null; }
        }

        /// <summary>
        /// Das Energieflussbild einer Version: die Bilanz ihres letzten Ergebnisses
        /// (<see cref="Energiefluss.Aus(VariantenDaten, bool, string, EnergieflussDarstellung)"/>), ihre Flüsse und
        /// Knoten als Text und das Bänderbild (<see cref="ChartRenderer.EnergieflussModell"/>) in beiden
        /// Formen; andere Darstellungen und Filter baut der Stand bei Bedarf nach.
        /// </summary>
        internal static ErgebnisFlussStand FlussLaden(int idProjekt)
        {
            VariantenDaten v = Versionsdaten(idProjekt, false);
            string name = Projektbenennung(idProjekt);
            EnergieflussBilanz bilanz = Energiefluss.Aus(v, false, name);
            if (!bilanz.Simuliert) return new ErgebnisFlussStand { IdProjekt = idProjekt, Version = name, NichtSimuliert = true, Grund = bilanz.Grund };
            var (fluesse, knoten) = Flusstexte(bilanz);
            if (bilanz.Leer)
                return new ErgebnisFlussStand { IdProjekt = idProjekt, Version = name, Grund = bilanz.Grund, Hinweise = bilanz.Hinweise, KiText = bilanz.KiText() };
            EnergieflussBildDaten bild = EnergieflussAbbildung.Bild(bilanz);
            string titel = string.Format(CultureInfo.CurrentCulture, Resource.BK_ERG_FLUSS_BILD, name);
            return new ErgebnisFlussStand
            {
                IdProjekt = idProjekt,
                Version = name,
                Grund = bilanz.Grund,
                Fluesse = fluesse,
                Knoten = knoten,
                Hinweise = bilanz.Hinweise,
                KiText = bilanz.KiText(),
                Breit = ChartRenderer.EnergieflussModell(titel, bild, false),
                Schmal = ChartRenderer.EnergieflussModell(titel, bild, true),
                Bildbau = (darstellung, filter) =>
                {
                    var d = darstellung == ErgebnisFlussWahl.ZUORDNUNG ? EnergieflussDarstellung.Zuordnung
                        : darstellung == ErgebnisFlussWahl.STUFEN ? EnergieflussDarstellung.Stufen : EnergieflussDarstellung.Kette;
                    var f = filter == ErgebnisFlussWahl.STROM ? EnergieflussFilter.Strom : filter == ErgebnisFlussWahl.WAERME ? EnergieflussFilter.Waerme
                        : filter == ErgebnisFlussWahl.KAELTE ? EnergieflussFilter.Kaelte : EnergieflussFilter.Alle;
                    EnergieflussBilanz b = Energiefluss.Aus(v, false, name, d);
                    EnergieflussBildDaten daten = EnergieflussAbbildung.Bild(b, f);
                    var texte = Flusstexte(b, daten);
                    return new ErgebnisFlussBild
                    {
                        Breit = ChartRenderer.EnergieflussModell(titel, daten, false),
                        Schmal = ChartRenderer.EnergieflussModell(titel, daten, true),
                        Hinweis = daten.Hinweis,
                        Fluesse = texte.Fluesse,
                        Knoten = texte.Knoten,
                    };
                },
            };
        }

        /// <summary>Die Flüsse (von, nach, Menge, Anteil, Herkunft) und Knoten (Zu-, Abfluss, Rest) der Bilanz als Text; mit Bilddaten nur die gezeichneten Flüsse.</summary>
        private static (List<ErgebnisFlussZeile> Fluesse, List<ErgebnisFlussKnotenzeile> Knoten) Flusstexte(EnergieflussBilanz b, EnergieflussBildDaten? bild = null)
        {
            var k = CultureInfo.CurrentCulture;
            string Name(string id) => b.KnotenMit(id)?.Name is { Length: > 0 } n ? n : id;
            string Mwh(double w) => w.ToString("N1", k) + " MWh";
            var gezeigt = bild?.Baender.Select(x => (x.Von, x.Nach)).ToHashSet();
            var fluesse = b.Fluesse.Where(f => f.Mwh > 0 && (gezeigt == null || gezeigt.Contains((f.Von, f.Nach)))).Select(f => new ErgebnisFlussZeile
            {
                Von = Name(f.Von),
                Nach = Name(f.Nach),
                Wert = Mwh(f.Mwh),
                Anteil = f.AnteilProzent.ToString("N1", k) + " %",
                Herkunft = Energiefluss.HerkunftText(f.Herkunft, false),
            }).ToList();
            var ids = gezeigt?.SelectMany(x => new[] { x.Von, x.Nach }).ToHashSet();
            var knoten = b.Knoten.Where(x => ids == null || ids.Contains(x.Id)).Select(x => new ErgebnisFlussKnotenzeile
            {
                Name = x.Name,
                Zufluss = Mwh(x.ZuflussMwh),
                Abfluss = Mwh(x.AbflussMwh),
                Rest = Mwh(x.ZuflussMwh - x.AbflussMwh),
            }).ToList();
            return (fluesse, knoten);
        }

        /// <summary>Die Wärmeposten des letzten Ergebnisses aus den Stundenreihen der Erzeuger (<see cref="Anteile(Bilddaten)"/>).</summary>
        private static IEnumerable<Bilanzposten> Waermeposten(int idProjekt)
        {
            int id = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            if (id <= 0) return Array.Empty<Bilanzposten>();
            var b = new Bilddaten(id, ErgebnisDatenLaden(idProjekt), SimulationControl.ReihenLesen(id));
            return Simulationsbilder.WaermeBilanzposten(Simulationsbildsprache.Anzeige, Anteile(b))
                .Where(p => double.IsFinite(p.Item2.Wert) && p.Item2.Wert > 0)
                .Select(p => new Bilanzposten(p.Item1, p.Item2.Name, p.Item2.Wert, p.Item2.Rolle, p.Item2.Ungedeckt)).ToList();
        }

        /// <summary>
        /// Die Bilanz je Energieform (<see cref="Bilanzvergleich.Aus"/>) der gewählten Versionen
        /// oder, mit <paramref name="version"/>, nur dieser: je Form eine Karte mit gestapelten
        /// Säulen (je Version eine, je Posten eine Schicht, der Bedarf als Linie) und je Version
        /// eine Zeile.
        /// </summary>
        internal ErgebnisBilanzStand BilanzLaden(int idProjekt, int? version)
        {
            var k = CultureInfo.CurrentCulture;
            var ids = version is int v ? new List<int> { v } : Vergleichswahl(idProjekt).ToList();
            var staende = ids.Select((id, i) => Versionsdaten(id, i == 0)).ToList();
            var namen = ids.Select(Projektbenennung).ToList();
            if (staende.All(s => s.Ergebnis == null)) return new ErgebnisBilanzStand { NichtSimuliert = true };
            var karten = Bilanzvergleich.Aus(staende, namen, false, k);
            // Die Deckung je Wärmekanal führt das gespeicherte Ergebnis nicht; ohne sie nimmt die
            // Wärmekarte die Posten wie die Ergebnisseite aus den Stundenreihen der Erzeuger.
            foreach (var karte in karten.Where(x => x.Form == "WAERME"))
                for (int i = 0; i < karte.Zeilen.Count && i < ids.Count; i++)
                    if (karte.Zeilen[i].Simuliert && karte.Zeilen[i].Posten.Count == 0)
                        karte.Zeilen[i].Posten.AddRange(Waermeposten(ids[i]));
            return new ErgebnisBilanzStand
            {
                KiText = Bilanzvergleich.KiText(karten, false, k),
                Karten = karten.Select(karte =>
                {
                    var posten = karte.Zeilen.SelectMany(z => z.Posten).GroupBy(p => p.Schluessel).Select(gr => gr.First()).ToList();
                    var reihen = posten.Select(p => new ChartRenderer.Reihe(p.Name + (p.Ueberschuss ? " (" + Bilanzvergleich.T("BILANZ_UEBERSCHUSS", false) + ")" : ""),
                        karte.Zeilen.Select(z => z.Posten.Where(x => x.Schluessel == p.Schluessel).Sum(x => x.Mwh)).ToArray(), p.Rolle)).ToList();
                    var bedarf = new ChartRenderer.Reihe(Bilanzvergleich.T("BILANZ_BEDARF", false), karte.Zeilen.Select(z => z.BedarfMwh).ToArray(), Farbrolle.BEDARF);
                    string[] spalten = karte.Zeilen.Select(z => z.Version).ToArray();
                    Zeichenmodell Bild() => ChartRenderer.SaeulenstapelModell(karte.Titel, "MWh/a", reihen, spalten, spalten, bedarf);
                    return new ErgebnisBilanzKarte
                    {
                        Form = karte.Form,
                        Titel = karte.Titel,
                        WeichtAb = karte.WeichtAb,
                        Zeilen = karte.Zeilen.Select(z => Bilanzvergleich.Zeilentext(z, false, k)).ToList(),
                        Breit = Bild(),
                        Schmal = Bild(),
                    };
                }).ToList(),
            };
        }
    }
}
