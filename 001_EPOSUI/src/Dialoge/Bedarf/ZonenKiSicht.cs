using EPOS.UI.Dienste;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Berechnungssicht auf einem Zonenfenster: die Geometrie der
/// aufgeschlagenen Zone aus der Tafel, die Konditionierung aus dem
/// offen gehaltenen Bearbeitungsstück.
/// </summary>
public sealed class ZonenKiSicht : IKiFeldtafel
{
	readonly KonditionierungKiTafel _tafel = new(KiKonditionierungsfelder.FindeZone);

	/// <summary>
	/// Read on every call, so reads and writes reach whichever editing piece is open now; when
	/// unset, null is handed on.
	/// </summary>
	public Func<KonditionierungBearbeitung>? KonditionierungLesen { get; init; }

	public object? Lesen(string schluessel)
		=> _tafel.Lesen(KonditionierungLesen?.Invoke(), schluessel);

	public void Setzen(string schluessel, object? wert)
		=> _tafel.Setzen(KonditionierungLesen?.Invoke(), schluessel, wert);
}
