/*
 * Immutable result record that Feuchtewege.Rechnen returns. Every property is init-only and has a
 * default: an empty list, an empty string, a fixed marker text, zero or null. An instance built
 * with no initializers is therefore already a complete result that has not been computed.
 */
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;
#pragma warning restore IDE0040

public sealed record FeuchtereiterDaten
{
    public int Verfahren { get; init; }
    /// <summary>
    /// Defaults to NICHTBERECHNET, so a result that never sets Urteil reads as not calculated
    /// rather than as an empty verdict.
    /// </summary>
    public string Urteil { get; init; } = "NICHTBERECHNET";
    public string Urteiltext { get; init; } = "";
    /// <summary>
    /// Defaults to KEINE when no Sperre is assigned.
    /// </summary>
    public string Sperre { get; init; } = "KEINE";
    public string Sperrtext { get; init; } = "";

    public string Klimatext { get; init; } = "";
    public string Datenluecke { get; init; } = "";
    public IReadOnlyList<int> SchichtenOhneMue { get; init; } = [];
    public IReadOnlyList<FeuchtegrundDaten> Gruende { get; init; } = [];
    public IReadOnlyList<FeuchtehinweisDaten> Hinweise { get; init; } = [];
    public IReadOnlyList<FeuchteschichtDaten> Schichten { get; init; } = [];
    public IReadOnlyList<FeuchtepunktDaten> Punkte { get; init; } = [];
    public IReadOnlyList<TauwasserebeneDaten> Ebenen { get; init; } = [];
    public double Mc_KgM2 { get; init; }
    public double Mev_KgM2 { get; init; }
    public double GrenzeMc_KgM2 { get; init; }
    public double SdT_M { get; init; }
    public double RT_M2KW { get; init; }
    public string Startmonat { get; init; } = "";
    public IReadOnlyList<string> Monatsspalten { get; init; } = [];
    public IReadOnlyList<FeuchtemonatDaten> Monate { get; init; } = [];
    public IReadOnlyList<double> MaxMa_KgM2 { get; init; } = [];
    public IReadOnlyList<string> MaxMonat { get; init; } = [];
    public IReadOnlyList<double> Rest_KgM2 { get; init; } = [];

    /// <summary>
    /// This is the only nullable scalar: null means no Abschnitt was set, while the double values
    /// above default to 0.
    /// </summary>
    public int? Abschnitt { get; init; }
    public IReadOnlyList<FeuchteabschnittDaten> Nebenabschnitte { get; init; } = [];

    /// <summary>
    /// Defaults to NachweisfreiheitDaten.Leer instead of null.
    /// </summary>
    public NachweisfreiheitDaten Nachweisfreiheit { get; init; } = NachweisfreiheitDaten.Leer;
}
