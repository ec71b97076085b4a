using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Typkennfeld-Katalogeintragungen für das freigegebene R744-Teilsystem (CO₂-
/// Kaltwassersatz, einstufig, Kreisprozess, luftgekühlt, k. V.; ADR-U1). Je
/// Klasse ein Eintrag, dessen Kennfeld – gleiche Variablen und Tabellen wie ein
/// hersteller-gemessener Datensatz – aus dem tabellierten EPOS-Kreisprozess auf
/// der CO₂-Stofftabelle erzeugt wird (KAELTEMASCHINEN_SORPTION_VISION.md §8.1 F):
/// neutrale, normativ belegte Vorgaben nach Ge u. a. (Brunel University 2008),
/// absolut skaliert auf die Nennkälteleistung; keine Herstellerdaten.
/// </summary>
public static class R744KatalogTypkennfelder
{
    /// <summary>Nennkälteleistungs-Klassen der Vorlagen (kW).</summary>
    public static readonly IReadOnlyList<double> KLASSEN = new[] { 50.0, 150.0, 400.0 };

    /// <summary>Standort-Sollwerte (Kaltwasseraustritt, °C) und
    /// Tabellentemperaturen (Lufteintritt, °C) des erzeugten Kennfelds.</summary>
    public static readonly IReadOnlyList<double> KALTWASSER = new[] { 5.0, 7.0, 10.0, 15.0 };
    public static readonly IReadOnlyList<double> LUFTEINTRITT = new[] { 15.0, 20.0, 25.0, 30.0, 35.0, 40.0, 45.0 };

    /// <summary>Die Katalogeintragung einer Nennkälteleistungs-Klasse.</summary>
    public sealed record Typkennfeld(string Bezeichner, double KlasseKw)
    {
        /// <summary>Das Kältemaschinen-Modell dieser Klasse mit dem aus dem
        /// Kreisprozess erzeugten Kennfeld.</summary>
        public KaeltemaschineModel Modell()
        {
            var geraet = new R744Geraet { NennkaelteleistungKw = KlasseKw };
            var prozess = KreisprozessR744.OhneKennfeld(geraet, null);
            var kennlinie = new List<KaeltemaschineKenndatenModel>();
            foreach (var kaltwasser in KALTWASSER)
            {
                foreach (var luft in LUFTEINTRITT)
                {
                    // Argument order is air inlet first, then chilled water; the loops give 4 × 7
                    // = 28 map points per class.
                    var punkt = prozess.Rechnen(luft, kaltwasser);
                    kennlinie.Add(new KaeltemaschineKenndatenModel
                    {
                        Rueckkuehltemperatur = luft,
                        Kaltwassertemperatur = kaltwasser,
                        Kaelteleistung_kW = Math.Round(KlasseKw * punkt.KaelteVolumetrisch / prozess.NennVolumetrisch, 2),
                        EER = Math.Round(punkt.Eer, 3),
                    });
                }
            }
            // The rated EER is computed at the device's own rated temperatures, which need not be
            // one of the map's grid points.
            return new KaeltemaschineModel
            {
                Bezeichner = Bezeichner,
                Firma = null,
                Typ = "Typkennfeld",
                Beschreibung = QUELLE,
                Nennkaelteleistung_kW = KlasseKw,
                Nenn_EER = Math.Round(prozess.Rechnen(geraet.NennLufteintrittC, geraet.NennKaltwasserC).Eer, 3),
                Kaeltemittel = "R744",
                Rueckkuehlart = "LUFT",
                Kennlinie = kennlinie,
                R744 = new KaeltemaschineR744Model
                {
                    Kreisprozess_Weg = "R744",
                    Systemvariante = "EINSTUFIG",
                    Anpassung_Herkunft = "TYPKENNFELD",
                },
            };
        }
    }

    /// <summary>
    /// The class value is formatted with the invariant culture and no decimals, so names such as
    /// "... 150 kW" are the same on every machine; ImKatalog and the catalogue key depend on these
    /// names.
    /// </summary>
    public static IReadOnlyList<Typkennfeld> Alle { get; } =
        KLASSEN.Select(k => new Typkennfeld(
            "Typkennfeld R744 Kaltwassersatz luftgekühlt " + k.ToString("0", CultureInfo.InvariantCulture) + " kW", k)).ToList();

    public const string QUELLE = "Neutrales Typkennfeld R744 einstufig: EPOS-Kreisprozess auf der " +
        "CO₂-Stofftabelle (CoolProp, MIT; Span & Wagner), Vorgaben nach Ge u. a. (Brunel University), " +
        "skaliert auf die Nennkälteleistung; kein Herstellerdatensatz";

    /// <summary>
    /// Die für eine Nennkälteleistung passende Typkennfeld-Klasse – die mit der am
    /// nächsten liegenden Nennkälteleistung (Gleichstand → die kleinere). Bei kW ≤ 0
    /// (Nennleistung noch nicht berechnet) null: es gibt nichts zu vergleichen.
    /// </summary>
    public static Typkennfeld? Waehlen(double nennKw)
    {
        // Written as a negated comparison so that NaN also returns null, along with zero and
        // negative values.
        if (!(nennKw > 0)) return null;
        // Nearest class is measured as a ratio, not a difference: for 100 kW the distances are ln
        // 2 to 50 kW and ln 1.5 to 150 kW, so 150 wins, although 100 sits equally far from both in
        // kW.
        return Alle.OrderBy(t => Math.Abs(Math.Log(nennKw / t.KlasseKw)))
            .ThenBy(t => t.KlasseKw).First();
    }

    // ------------------------------------------------- Einspielen / Status ---

    public static bool TabellenVorhanden() =>
        DataRepository.TabelleVorhanden("Tab_Kaeltemaschine_STAMM") && Katalogfassung.SpaltenVorhanden("Tab_Kaeltemaschine_STAMM")
        && DataRepository.TabelleVorhanden("Tab_Kaeltemaschine_R744_STAMM");

    /// <summary>
    /// Wie viele der neutralen Typkennfelder im Kaltemaschinen-Katalog noch NICHT
    /// stehen (§9.21e: Statusleiste und Einspiel-Nebenwirkung). Es ist eine
    /// Zählung von "fehlt", nicht von "wurde eingespielt" – jeder Name wird für
    /// sich nachgeschlagen, wie bei der Sorptions-Vorlagen-Zählung.
    /// </summary>
    public static int Fehlend(IDatenzugriff? db = null) => MitZugriff(db, () =>
    {
        // Without the schema, nothing can be in the catalogue, so every entry counts as missing.
        if (!TabellenVorhanden()) return Alle.Count;
        return Alle.Count(t => !ImKatalog(DataRepository.ExecuteScalar, t));
    });

    /// <summary>Spielt die fehlenden neutralen R744-Typkennfelder in den
    /// Kaltemaschinen-Katalog ein (§9.21e). Vorhandene bleiben unberührt.</summary>
    public static SorptionsKatalogTypkennfelder.Einspielergebnis Einspielen(IDatenzugriff? db = null) =>
        MitZugriff(db, EinspielenIntern);

    private static T MitZugriff<T>(IDatenzugriff? db, Func<T> f)
    {
        // The global access is only swapped when another one is passed, and the finally block
        // always restores it, even when f throws.
        var gebunden = db != null && db != DataRepository.Zugriff;
        IDatenzugriff? alt = null;
        if (gebunden) { alt = DataRepository.Zugriff; DataRepository.Zugriff = db!; }
        try { return f(); }
        finally { if (gebunden) DataRepository.Zugriff = alt!; }
    }

    /// <summary>
    /// An entry counts as present if either its catalogue key or its plain name matches, so a user
    /// record with the same name also blocks it.
    /// </summary>
    private static bool ImKatalog(Func<string, DbParam[], object> skalar, Typkennfeld t) =>
        skalar("SELECT COUNT(*) FROM Tab_Kaeltemaschine_STAMM " +
            "WHERE Katalog_Schluessel = ? OR Bezeichner = ?",
            new[] { DataRepository.P("?", KaeltemaschinenTypkennfelder.Schluessel(t.Bezeichner)), DataRepository.P("?", t.Bezeichner) })
        is var x && x != null && x != DBNull.Value && Convert.ToInt32(x, CultureInfo.InvariantCulture) > 0;

    private static SorptionsKatalogTypkennfelder.Einspielergebnis EinspielenIntern()
    {
        if (!TabellenVorhanden())
            return new SorptionsKatalogTypkennfelder.Einspielergebnis(false, 0, 0, KaeltemaschineR744Ctrl.SchemaFehlt());
        const string baseK = "Tab_Kaeltemaschine_STAMM";
        const string baseKd = "Tab_Kenndaten_Kaeltemaschine_STAMM";
        var neu = 0; var schon = 0;
        try
        {
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var t in Alle)
                    {
                        if (ImKatalog(v.Skalar, t)) { schon++; continue; }
                        var m = t.Modell();
                        // An entry rejected by validation is counted with the present ones and not
                        // written.
                        if (KaeltemaschineStammCtrl.Pruefen(m) != null) { schon++; continue; }
                        var id = KaeltemaschineStammCtrl.KopfSchreiben(v, baseK, m, true);
                        KaeltemaschineStammCtrl.KennlinieSchreiben(v, baseKd, id, m.Kennlinie);
                        KaeltemaschineR744Ctrl.Schreiben(v, true, id, m.R744, null);
                        // The read-only flag and the key are set after the writers have run, on
                        // the head, the map rows and the R744 row, all inside the same
                        // transaction.
                        v.Ausfuehren($"UPDATE {baseK} SET ReadOnly = 1, Katalog_Schluessel = ? WHERE ID = ?",
                            DataRepository.P("?", KaeltemaschinenTypkennfelder.Schluessel(t.Bezeichner)), DataRepository.P("?", id));
                        v.Ausfuehren($"UPDATE {baseKd} SET ReadOnly = 1 WHERE ID_Kaeltemaschine = ?",
                            DataRepository.P("?", id));
                        v.Ausfuehren("UPDATE Tab_Kaeltemaschine_R744_STAMM SET ReadOnly = 1 WHERE ID_Kaeltemaschine = ?",
                            DataRepository.P("?", id));
                        neu++;
                    }
                    // Commit happens only after all classes; any exception rolls back every entry
                    // written so far.
                    v.Commit();
                }
                catch { v.Rollback(); neu = 0; schon = 0; throw; }
            }
            // The key seed runs only after a successful commit that added at least one entry.
            if (neu > 0) KatalogSchluesselSaat.Ausfuehren(null, Katalogfassung.Stufe3);
            return new SorptionsKatalogTypkennfelder.Einspielergebnis(true, neu, schon, "");
        }
        catch (Exception ex)
        {
            // On failure the counts are zero if the rollback has undone everything; after a
            // successful commit they report the entries that were committed.
            return new SorptionsKatalogTypkennfelder.Einspielergebnis(false, neu, schon, string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.PSP_MELDUNG_FEHLER_AUFGETRETEN, ex.Message));
        }
    }
}
