using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
	/// <summary>
	/// Der fachliche Inhalt eines Bedarfs: Typ, Beschreibung, Monatswerte und Temperaturen.
	/// </summary>
	public sealed class Bedarfsinhalt
	{
		/// <summary>Typ des Bedarfs</summary>
		public string Typ { get; set; } = "";

		/// <summary>Bezeichnung des Bedarfs</summary>
		public string Beschreibung { get; set; } = "";
		/// <summary>Monatswerte, 12 Werte</summary>
		public double?[] Monat { get; set; } = new double?[12];
		/// <summary>Temperatur Vorlauf</summary>
		public double? Vorlauf { get; set; }
		/// <summary>Temperatur Rücklauf</summary>
		public double? Ruecklauf { get; set; }

		/// <summary>
		/// Tiefe Kopie des Inhalts.
		/// </summary>
		public Bedarfsinhalt Kopie()
		{
			Bedarfsinhalt k = new Bedarfsinhalt();
			k.Typ = Typ ?? "";
			k.Beschreibung = Beschreibung ?? "";
			// A monthly array that is null or not exactly 12 long is replaced by 12 empty values,
			// so the copy always has 12 entries. Clone gives the copy its own array, so edits to
			// it never reach the original.
			k.Monat = (double?[])(Monat != null && Monat.Length == 12 ? Monat : new double?[12]).Clone();
			k.Vorlauf = Vorlauf;
			k.Ruecklauf = Ruecklauf;
			return k;
		}
	}
}
