/*
 * Holds the rows of a building import: components, layer buildups, dropped layers, per-layer
 * material sources, file layers and material names to be matched. A component row wraps a
 * BauteilModel and copies the area and U-value origins into that model whenever they are set. Its
 * assessment properties are recomputed on every read by Bauteilzuordnung and Bauteilbefunde. A
 * material row counts the layers that use a name and flags whether some of them did not come from
 * the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// The constructor values are fixed. Origins, temperatures, U-values and assessment inputs are
/// filled in afterwards through the settable properties.
/// </summary>
internal sealed class GebaeudeBauteilzeile(BauteilModel bauteil, string summenfeld, string quelltyp, string kennung,
                          string seite)
{
    internal BauteilModel Bauteil { get; } = bauteil;

    internal string Summenfeld { get; } = summenfeld;

    internal string Quelltyp { get; } = quelltyp;

    internal string Kennung { get; } = kennung;

    internal string Seite { get; } = seite;

    internal Importherkunft HerkunftFlaeche { get; set; }

    private Flaechenherkunft? _flaechenherkunft;
    internal Flaechenherkunft? Flaechenherkunft
        {
            get => _flaechenherkunft;
            // Also writes the converted origin into Bauteil, so the model stays in step with the
            // row; a value set directly on Bauteil is not reflected back here.
            set
            {
                _flaechenherkunft = value;
                if (Bauteil != null)
                    Bauteil.Flaechenherkunft = FlaechenherkunftWerte.Wert(value);
            }
        }

    private Importherkunft _herkunftU;
    internal Importherkunft HerkunftU
        {
            get => _herkunftU;
            // Mirrors the U-value origin into Bauteil the same way, skipping that step when
            // Bauteil is null.
            set
            {
                _herkunftU = value;
                if (Bauteil != null)
                    Bauteil.U_Herkunft = ImportherkunftWerte.Wert(value);
            }
        }

    internal double? Nachbartemperatur { get; set; }

    internal bool TemperaturfaktorAusNachbartemperatur { get; set; }

    internal double? SonnenschutzWinkelGrad { get; set; }

    internal double? SonnenschutzLux { get; set; }

    internal Importherkunft HerkunftG { get; set; }

    internal Importherkunft HerkunftNeigung { get; set; }

    internal Importherkunft HerkunftAzimut { get; set; }

    internal Importherkunft HerkunftAufbau { get; set; }

    internal int Zone { get; set; }

    internal double? UDatei { get; set; }

    internal double? USchichten { get; set; }

    internal bool UAbweichungHinweis
    {
        get
        {
            // A buildup marked VonHand never raises the hint.
            if (Aufbaurang == Aufbaurang.VonHand)
                return false;
            // Needs both values and a positive layer U-value, which also avoids dividing by zero.
            // For example, 0.30 over 0.25 gives a ratio of 1.2, more than 10 % off, so true; 0.27
            // over 0.25 gives 1.08, so false.
            return UDatei is double d && USchichten is double s && s > 0 && Math.Abs(d / s - 1) > 0.1;
        }
    }

    internal int? AufbauDatei { get; set; }

    internal Aufbaurang Aufbaurang { get; set; }

    internal bool AufbauVonHand => HerkunftAufbau == Importherkunft.Manuell;

    internal GebaeudeBeleg Beleg { get; set; }

    internal Ersatzergebnis Ersatz { get; set; }

    /// <summary>
    /// Null when no replacement result is set.
    /// </summary>
    internal string Typaufbau => Ersatz?.Typ.Code;

    internal Bauteilbefundgrund Koerpergrund { get; set; }

    /// <summary>
    /// Stays KeineSchichten until the import assigns a different gap.
    /// </summary>
    internal Aufbauluecke Fehlt { get; set; } = Aufbauluecke.KeineSchichten;

    internal IReadOnlyList<GebaeudeDateischicht> Dateischichten { get; set; } = Array.Empty<GebaeudeDateischicht>();

    /// <summary>
    /// Not cached, so each read reflects the row's current state.
    /// </summary>
    internal Bauteilzuordnungsstufe Stufe => Bauteilzuordnung.Stufe(this);

    internal Bauteilbefundgrund Befundgrund => Bauteilbefunde.Grund(this);

    internal Bauteilbefund Befund => Bauteilbefunde.Befund(Befundgrund);

    public override string ToString()
        => Bauteil.Bauteilart + " " + Bauteil.Bezeichner + " "
         + Bauteil.Flaeche.ToString("0.###", CultureInfo.InvariantCulture) + " m² "
         + (Bauteil.Randbedingung ?? "(innen)") + " → " + (Summenfeld ?? "IW");

    internal const string BELEG_KOERPER = "GIMP_BELEG_KOERPER";
}

/// <summary>
/// If no master-data numbers are passed, one null is created per layer of aufbau, so the list
/// length matches the layer count; missing material sources become an empty list.
/// </summary>
internal sealed class GebaeudeAufbauzeile(BauteilaufbauModel aufbau, string quelltyp, string kennung,
                         bool gegenseite, bool richtungAngenommen,
                         Importherkunft herkunft = Importherkunft.Leer,
                         IReadOnlyList<int?>? stammbaustoffe = null,
                         IReadOnlyList<GebaeudeBaustoffquelle>? baustoffquellen = null)
{
    /// <summary>
    /// These lists start as empty arrays rather than null; Weggelassen and Schichtnamen can be
    /// replaced later, while the init-only lists are fixed at creation.
    /// </summary>
    internal IReadOnlyList<GebaeudeWeggelasseneSchicht> Weggelassen { get; set; } = Array.Empty<GebaeudeWeggelasseneSchicht>();

    internal IReadOnlyList<BaustoffModel> Projektstoffe { get; init; } = Array.Empty<BaustoffModel>();

    internal IReadOnlyList<string> Schichtnamen { get; set; } = Array.Empty<string>();

    internal IReadOnlyList<bool> SchichtenVonHand { get; init; } = Array.Empty<bool>();

    /// <summary>Aus welcher Quelle der Aufbau stammt.</summary>
    internal Importherkunft Herkunft { get; } = herkunft;

    /// <summary>Die Stammdaten-Nummer je Schicht – für den Materialabgleich.</summary>
    internal IReadOnlyList<int?> Stammbaustoffe { get; } = stammbaustoffe
        ?? aufbau.Schichten.Select(_ => (int?)null).ToArray();

    /// <summary>
    /// Die stoffliche Herkunft – wo jede verwendete Schicht ihre Daten herhat.
    /// </summary>
    internal IReadOnlyList<GebaeudeBaustoffquelle> Baustoffquellen { get; } = baustoffquellen
        ?? Array.Empty<GebaeudeBaustoffquelle>();

    internal BauteilaufbauModel Aufbau { get; } = aufbau;

    internal string Quelltyp { get; } = quelltyp;

    internal string Kennung { get; } = kennung;

    internal bool Gegenseite { get; } = gegenseite;

    internal bool RichtungAngenommen { get; } = richtungAngenommen;

    internal Ersatzergebnis Ersatz { get; init; }

    internal bool AusProjektdatei { get; init; }

    internal string Ersatzschluessel { get; init; }

    internal bool Bearbeitet { get; init; }
}

/// <summary>
/// Eine Schicht, die die Schichtenabfolge nicht übernehmen konnte oder nicht übernehmen durfte.
/// </summary>
internal sealed record GebaeudeWeggelasseneSchicht(string Name, double Dicke_M,
                                  Schichtrelevanzgrund Grund, double AnteilR, double AnteilC);

internal sealed record GebaeudeBaustoffquelle(string Quelltyp, string Kennung, int IdStamm);

internal sealed record GebaeudeDateischicht(string Name, Schichtwerte Werte, bool AusDatei, bool Luftschicht);

internal sealed class GebaeudeMaterialzeile
{
    internal GebaeudeMaterialzeile(string name, string quelltyp, string kennung)
    {
        // Null name and key become empty strings. Quelltyp is kept as given.
        Name = name ?? "";
        Quelltyp = quelltyp;
        Kennung = kennung ?? "";
        // The normalized key is built from the raw name argument, before the null replacement.
        Normiert = Baustoffabgleich.Schluessel(name);
    }

    internal string Name { get; }

    internal string Normiert { get; }

    internal string Quelltyp { get; }

    internal string Kennung { get; }

    internal Abgleichtreffer Treffer { get; set; }

    internal int Schichten { get; set; }

    internal int SchichtenAusDatei { get; set; }

    internal int SchichtenAusKatalog { get; set; }

    /// <summary>
    /// True when some layers lack file data: 3 layers with 2 from the file gives true, 3 with 3
    /// gives false. SchichtenAusKatalog does not take part.
    /// </summary>
    internal bool BrauchtAbgleich => Schichten > SchichtenAusDatei;

    public override string ToString()
        => Name + " (" + Schichten.ToString(CultureInfo.InvariantCulture) + ") → " + (Treffer?.ToString() ?? "ohne Abgleich");
}
