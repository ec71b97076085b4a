/*
 * Records for a 4108 norm run: zone rows, the per-zone input state with flags that compare zone
 * values to building and project values, and climate choices.
 */
namespace EPOS.UI.Dialoge.Bedarf;

public sealed record Normlauf4108Zonenzeile(
	int IdZone,
	string Zone,
	int IdGebaeude,
	string Gebaeude,
	string LetzterNachweis);

public sealed record Normlauf4108Stand(
	int IdZone,
	string Verwendung,
	string VerwendungGebaeude,
	string Region,
	string RegionProjekt,
	string Nachtlueftung,
	double? AnlageH,
	int? IdNormklima,
	int? NormklimaVorschlag,
	string Bemerkung)
{
	/// <summary>
	/// A null or empty building usage never counts as a deviation.
	/// </summary>
	public bool VerwendungAbweichend =>
		!string.IsNullOrEmpty( VerwendungGebaeude ) && Verwendung != VerwendungGebaeude;

	/// <summary>
	/// A null or empty project region still counts as deviating when Region differs.
	/// </summary>
	public bool RegionAbweichend => Region != RegionProjekt;
}

public sealed record Normlauf4108Klimawahl(int Id, string Text, int? TryZone);
