using System.Collections.Generic;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
	/// <summary>
	///    Ergebnis einer Bereinigung.
	/// </summary>
	public class BereinigungsErgebnis
	{
		/// <summary> Anzahl gelöschter Einträge </summary>
		public int Geloescht;
		/// <summary> Anzahl offener Einträge </summary>
		public int Offen;
		/// <summary> das Protokoll </summary>
		public List<string> Protokoll = new List<string>();
	}
}
