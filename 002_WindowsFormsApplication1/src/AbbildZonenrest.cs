namespace WindowsFormsApplication1;

/// <summary>
/// Ein Luftstrom zu einer Partnerzone mit seinem Volumenstrom.
/// </summary>
internal sealed record AbbildLuftstrom(string Partnerzone, double Volumenstrom);

/// <summary>
/// Eine Woche innerhalb eines Zeitraums für eine Konditionierungsgröße; mit einer Feiertagsregel gilt sie für Feiertage.
/// </summary>
internal sealed record AbbildPeriodenwoche(Konditionierungsgroesse Groesse, int Beginn, int Ende, string Bezeichner,
	string Woche, string Feiertagsregel = null)
{
	/// <summary>
	/// A week counts as a holiday week only through a non-null holiday rule.
	/// </summary>
	internal bool IstFeiertag => Feiertagsregel != null;
}

/// <summary>
/// Was zu einer Zone über die Geometrie hinaus geführt wird: Heiz- und Kühlvorgaben, Übergabe, Auslegung,
/// Luftströme und Zeitpläne.
/// </summary>
internal sealed class AbbildZonenrest
{
	public string Zone { get; set; }
	public int? VorheizzeitH { get; set; }
	public double? HeizleistungMax { get; set; }
	public double? KuehlleistungMax { get; set; }
	public string UebergabeArt { get; set; }
	public double? UebergabeExponent { get; set; }
	public double? UebergabeLeistungNenn { get; set; }
	public double? AuslegungVorlauf { get; set; }
	public double? AuslegungRuecklauf { get; set; }
	public double? AuslegungRaumtemperatur { get; set; }
	public double? ReglerProportionalband { get; set; }
	public string KuehlUebergabeArt { get; set; }
	public double? KuehlUebergabeExponent { get; set; }
	public double? KuehlUebergabeLeistungNenn { get; set; }
	public double? Maximaleraumtemperatur { get; set; }
	public double? Waermerueckgewinnung { get; set; }

	/// <summary>
	/// The zone name does not count; only the heating, cooling and design values do.
	/// </summary>
	internal bool TraegtFelder =>
		VorheizzeitH.HasValue || Waermerueckgewinnung.HasValue || HeizleistungMax.HasValue
		|| KuehlleistungMax.HasValue || UebergabeArt != null || UebergabeExponent.HasValue
		|| UebergabeLeistungNenn.HasValue || AuslegungVorlauf.HasValue || AuslegungRuecklauf.HasValue
		|| AuslegungRaumtemperatur.HasValue || ReglerProportionalband.HasValue || KuehlUebergabeArt != null
		|| KuehlUebergabeExponent.HasValue || KuehlUebergabeLeistungNenn.HasValue || Maximaleraumtemperatur.HasValue;

	/// <summary>
	/// Period weeks alone do not make a zone count as carrying conditioning or anything at all.
	/// </summary>
	internal bool TraegtKonditionierung => Zeilenbild.Count > 0 || Wochen.Count > 0;

	internal bool Traegt => TraegtFelder || TraegtKonditionierung || Luftstroeme.Count > 0;

	/// <summary>
	/// The lists are created empty and cannot be replaced, so callers never see null.
	/// </summary>
	public List<AbbildLuftstrom> Luftstroeme { get; } = new List<AbbildLuftstrom>();
	public List<Vorgabezeile> Zeilenbild { get; } = new List<Vorgabezeile>();
	public List<BenannteWoche> Wochen { get; } = new List<BenannteWoche>();
	public List<AbbildPeriodenwoche> Periodenwochen { get; } = new List<AbbildPeriodenwoche>();
}
