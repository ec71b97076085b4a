/*
 * Collects drawing commands in the order they are added, skipping nulls, and exposes them
 * read-only or wrapped in a Wertliste.
 */
using SkiaSharp;

namespace WindowsFormsApplication1.Zeichnung;

public sealed class Befehlssammler : IZeichenziel
{
	private readonly List<Zeichenbefehl> _befehle = [];

	public IReadOnlyList<Zeichenbefehl> Befehle => _befehle;

	public void Fuege(Zeichenbefehl befehl)
	{
		if (befehl != null)
		{
			_befehle.Add(befehl);
		}
	}

	public Wertliste<Zeichenbefehl> Liste() => new(_befehle);
}
