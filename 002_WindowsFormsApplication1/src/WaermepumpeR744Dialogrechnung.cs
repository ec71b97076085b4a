using System.Collections.Generic;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>
/// Die R744-Rechnung des Dialogs: Gerät und Prüfung der Anfrage, die Vorschau
/// des Datenblatts, die Anpassung des Modells an Datenblattpunkte und das
/// Typkennfeld zur Nennheizleistung.
/// </summary>
public static class WaermepumpeR744Dialogrechnung
{
    /// <summary>Die Spalten der Vorschau: Vorlauf und Abstand Quelle–Vorlauf.</summary>
    public static readonly IReadOnlyList<(double Vorlauf, double AbstandQuelleVorlauf)> SENKEN =
    [
        (10, 65), (30, 55), (40, 60)
    ];

    /// <summary>Quelltemperatur der Vorschau je Zeile: −15 °C bis 15 °C in Schritten von 5 K.</summary>
    public const double VORSCHAU_VON_C = -15;
    public const double VORSCHAU_BIS_C = 15;
    public const double VORSCHAU_SCHRITT_K = 5;

    /// <summary>
    /// Any of these limit flags marks a cell as lying on the edge of the valid range;
    /// VorlaufNichtErreichbar is left out because it is reported separately as NichtErreichbar.
    /// </summary>
    private const R744Grenze RAND =
        R744Grenze.HochdruckDeckel | R744Grenze.DruckverhaeltnisRand | R744Grenze.GuetegradDeckel
        | R744Grenze.QuelleUnten | R744Grenze.QuelleOben | R744Grenze.RuecklaufRand
        | R744Grenze.VorlaufRand | R744Grenze.HeissgasRand;

    /// <summary>
    /// Das Gerät der Anfrage: die Vorlage aus dem Modell, der Nennheizleistung
    /// (fehlend als 0) und der Quellart des Typs.
    /// </summary>
    public static WaermepumpeR744Geraet Geraet(WaermepumpeR744Model? s, double? nennheizleistungKw, string? typ) =>
        WaermepumpeR744Ctrl.Vorlage(s, nennheizleistungKw ?? 0, WaermepumpeR744Ctrl.QuellartAusTyp(typ));

    /// <summary>
    /// Der Grund, aus dem die Anfrage nicht gerechnet werden kann – erst der des
    /// Modells, dann der des Geräts; null ohne Modell oder wenn beide rechenbar sind.
    /// </summary>
    public static string? Pruefen(WaermepumpeR744Model? s, double? nennheizleistungKw, string? typ) =>
        s == null
        ? null
        : WaermepumpeR744Ctrl.Pruefen(s) ?? Geraet(s, nennheizleistungKw, typ).Pruefen(null);

    /// <summary>
    /// Der Vorgabewert des Verdampferabstands zur Quellart des Typs.
    /// </summary>
    public static double VerdampferVorgabe(string? typ) =>
        WaermepumpeR744Geraet.VerdampferAbstandVorgabe(WaermepumpeR744Ctrl.QuellartAusTyp(typ));

    /// <summary>
    /// Die Vorschau des Datenblatts, bei jedem Aufruf neu gerechnet. Eine
    /// unrechenbare Anfrage liefert eine leere Tabelle mit ihrem Grund.
    /// </summary>
    public static WaermepumpeR744Vorschau Vorschau(WaermepumpeR744Model? s, double? nennheizleistungKw, string? typ)
    {
        // Without a model the table is empty and the message is empty too, so the dialog shows no
        // error for a missing model.
        if (s == null)
            return new WaermepumpeR744Vorschau(SENKEN, [], "");
        // Pruefen checks the model first and the device second, so the message names the first
        // reason found.
        if (Pruefen(s, nennheizleistungKw, typ) is { } grund)
            return new WaermepumpeR744Vorschau(SENKEN, [], grund);
        WaermepumpeR744Geraet g = Geraet(s, nennheizleistungKw, typ);

        // Die Tabelle rechnet das Gerät einstufig, unabhängig von der
        // Systemvariante des Modells.
        WaermepumpeR744Kreisprozess rechen = WaermepumpeR744Kreisprozess.OhneKennfeld(g with { Systemvariante = R744Systemvariante.Einstufig });
        // A cycle that cannot be built leaves the table empty with its reason, the same as a
        // failed request check.
        if (rechen.Pruefung is { } pruefung)
            return new WaermepumpeR744Vorschau(SENKEN, [], pruefung);

        // Die Rechnung der gewählten Systemvariante nur, wenn sie nicht einstufig
        // ist; ihre COP-Werte stehen neben denen der einstufigen Rechnung.
        WaermepumpeR744Kreisprozess? rechenZwei = g.Systemvariante != R744Systemvariante.Einstufig
            ? WaermepumpeR744Kreisprozess.OhneKennfeld(g) : null;
        // The variant column is shown only when a second calculation exists and passed its own
        // check; a failing variant does not empty the table, its reason goes to MeldungVariante
        // instead.
        bool varianteAnzeigen = rechenZwei is { Pruefung: null };

        List<WaermepumpeR744Vorschauzeile> zeilen = [];
        // The 1e-9 slack keeps the last row at 15 °C even if repeated adding of the step drifts
        // just past the bound; with −15 to 15 in steps of 5 this yields seven rows.
        for (double q = VORSCHAU_VON_C; q <= VORSCHAU_BIS_C + 1e-9; q += VORSCHAU_SCHRITT_K)
        {
            List<WaermepumpeR744Vorschauzelle> zellen = [];
            foreach ((double vorlauf, double abstand) in SENKEN)
            {
                // The arguments go in the order source temperature, source-to-flow gap, flow
                // temperature, matching the SENKEN pairs read as (flow, gap).
                WaermepumpeR744Kreispunkt p = rechen.Rechnen(q, abstand, vorlauf);
                // Heizleistung nur, wenn eine Nennheizleistung geführt wird.
                zellen.Add(new WaermepumpeR744Vorschauzelle(
                    Cop: p.Cop,
                    HeizleistungKw: g.NennheizleistungKw > 0 ? p.HeizleistungKw : double.NaN,
                    NichtErreichbar: (p.Grenzen & R744Grenze.VorlaufNichtErreichbar) != 0,
                    Rand: (p.Grenzen & RAND) != 0,
                    CopVariante: varianteAnzeigen ? rechenZwei!.Rechnen(q, abstand, vorlauf).Cop : double.NaN));
            }
            // Every row holds one cell per SENKEN entry in the same order, so the dialog can pair
            // cells with the columns in Senken.
            zeilen.Add(new WaermepumpeR744Vorschauzeile(q, zellen));
        }
        // Rows are passed with an empty message; only the variant's message can be set on a
        // successful preview.
        return new WaermepumpeR744Vorschau(SENKEN, zeilen, "")
        {
            MitVariante = varianteAnzeigen,
            MeldungVariante = rechenZwei?.Pruefung ?? ""
        };
    }

    /// <summary>
    /// Die Schaltfläche <i>Anpassen</i>: passt eine Kopie des Modells an die
    /// Datenblattpunkte an (<see cref="WaermepumpeR744Ctrl.AnpassenAnPunkte"/>).
    /// Das angepasste Modell steht nur bei Erfolg im Ergebnis; das übergebene
    /// Modell bleibt unverändert.
    /// </summary>
    public static WaermepumpeR744Dialoganpassung Anpassen(
        WaermepumpeR744Model? s, IReadOnlyList<WaermepumpeR744Datenblattpunkt> punkte,
        double? nennheizleistungKw, string? typ)
    {
        // The empty list is the fallback for hints on early exits and when the report carries
        // none.
        IReadOnlyList<string> hinweise = [];
        // Fitting needs a model with the cycle calculation switched on; otherwise nothing is
        // fitted and no copy is made.
        if (s == null || !s.KreisprozessAktiv)
        {
            return new WaermepumpeR744Dialoganpassung(
                false, MyResource.Resource.R744WP_UI_ANPASSEN_OHNE_WEG, hinweise, null, null);
        }
        // Ohne Datenblattpunkte gibt es nichts anzupassen.
        if (punkte == null || punkte.Count == 0)
        {
            return new WaermepumpeR744Dialoganpassung(
                false, MyResource.Resource.R744WP_UI_ANPASSEN_OHNE_PUNKTE, hinweise, null, null);
        }

        // Angepasst wird die Kopie, das Eingabemodell bleibt.
        WaermepumpeR744Model prev = Kopie(s);
        // A missing rated heating output is passed as 0, as in Geraet, so the fit runs with the
        // same device defaults as the preview.
        WaermepumpeR744Anpassungsbericht bericht = WaermepumpeR744Ctrl.AnpassenAnPunkte(
            prev, punkte, nennheizleistungKw ?? 0, WaermepumpeR744Ctrl.QuellartAusTyp(typ));
        // On failure the fitted copy is dropped and the result carries null, so a caller can only
        // take over a model that fitted successfully; the rated point is passed through in both
        // cases.
        return new WaermepumpeR744Dialoganpassung(
            bericht.Ok,
            bericht.Ok ? "" : (bericht.Meldung ?? ""),
            bericht.Hinweise ?? hinweise,
            bericht.Ok ? prev : null,
            bericht.Nennpunkt);
    }

    /// <summary>
    /// Das Typkennfeld zur Nennheizleistung: Bezeichner und Arbeitsmodell aus dem
    /// Katalog; keins ohne positive Nennheizleistung oder ohne passendes Typkennfeld.
    /// </summary>
    public static (string Bezeichner, WaermepumpeR744Model Katalog)? Typkennfeld(double? nennheizleistungKw) =>
        nennheizleistungKw is > 0
            && WaermepumpeR744KatalogTypkennfelder.Waehlen(nennheizleistungKw.Value) is { } typ
        ? (typ.Bezeichner, WaermepumpeR744KatalogTypkennfelder.Kind(typ))
        : default((string Bezeichner, WaermepumpeR744Model Katalog)?);

    /// <summary>
    /// Eine Kopie des Modells; ohne Modell null.
    /// </summary>
    public static WaermepumpeR744Model? Kopie(WaermepumpeR744Model? s) =>
        s == null ? null : new WaermepumpeR744Model()
        {
            Id = s.Id, IdProjekt = s.IdProjekt, IdWp = s.IdWp,
            Kreisprozess_Weg = s.Kreisprozess_Weg,
            Gaskuehler_Approach_K = s.Gaskuehler_Approach_K, Pinch_K = s.Pinch_K,
            Verdampfer_Graedigkeit_K = s.Verdampfer_Graedigkeit_K, Ueberhitzung_K = s.Ueberhitzung_K,
            Unterkuehlung_K = s.Unterkuehlung_K, Hochdruck_Max_bar = s.Hochdruck_Max_bar,
            EtaIs_a = s.EtaIs_a, EtaIs_b = s.EtaIs_b, LambdaV_a = s.LambdaV_a, LambdaV_b = s.LambdaV_b,
            Druckverhaeltnis_Max = s.Druckverhaeltnis_Max,
            Nenn_Quelle_C = s.Nenn_Quelle_C, Nenn_Vorlauf_C = s.Nenn_Vorlauf_C, Nenn_Ruecklauf_C = s.Nenn_Ruecklauf_C,
            Guetegrad_Max = s.Guetegrad_Max, Variantenfaktor = s.Variantenfaktor,
            Systemvariante = s.Systemvariante,
            Kennlinie_Guete = s.Kennlinie_Guete, Anpassung_Herkunft = s.Anpassung_Herkunft,
            EjektorWirkungsgrad = s.EjektorWirkungsgrad, MitteldruckBar = s.MitteldruckBar,
            MitteldruckMaxBar = s.MitteldruckMaxBar, EjektorNurTranskritisch = s.EjektorNurTranskritisch
        };
}

/// <summary>
/// Das Ergebnis von <see cref="WaermepumpeR744Dialogrechnung.Anpassen"/>: die
/// Meldung steht im Ergebnis.
/// </summary>
public sealed record WaermepumpeR744Dialoganpassung(
    bool Ok, string Meldung, IReadOnlyList<string> Hinweise,
    WaermepumpeR744Model? R744, WaermepumpeR744Datenblattpunkt? Nennpunkt);

/// <summary>
/// Eine Zelle der Dialog-Vorschau: COP, Heizleistung, Grenzmarken und der COP
/// der Systemvariante.
/// </summary>
public sealed record WaermepumpeR744Vorschauzelle(
    double Cop, double HeizleistungKw, bool NichtErreichbar, bool Rand,
    double CopVariante = double.NaN);

/// <summary>
/// Eine Zeile der Dialog-Vorschau: die Quelltemperatur und ihre Zellen.
/// </summary>
public sealed record WaermepumpeR744Vorschauzeile(
    double QuelleC, IReadOnlyList<WaermepumpeR744Vorschauzelle> Zellen);

/// <summary>
/// Das Datenblatt der R744 als Vorschau. Der unrechenbare Fall stellt sie leer,
/// mit <see cref="Meldung"/>.
/// </summary>
public sealed record WaermepumpeR744Vorschau(
    IReadOnlyList<(double Vorlauf, double AbstandQuelleVorlauf)> Senken,
    IReadOnlyList<WaermepumpeR744Vorschauzeile> Zeilen, string Meldung)
{
    /// <summary>Ob die Zellen neben den einstufigen Werten die COP-Werte der Systemvariante tragen.</summary>
    public bool MitVariante { get; init; }
    /// <summary>
    /// Holds the reason the chosen variant could not be calculated; empty when the variant is
    /// single-stage or calculated without error.
    /// </summary>
    public string MeldungVariante { get; init; } = "";
}
