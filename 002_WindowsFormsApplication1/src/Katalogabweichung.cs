using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
	/// <summary>
	/// Ein abweichendes Feld mit Schlüssel und Anzeigename.
	/// </summary>
	public sealed record Abweichungsfeld(string Schluessel, string Anzeige);

	/// <summary>
	/// Die Abweichung eines Bedarfs gegenüber seiner Ursprungsfassung als Liste abweichender Felder.
	/// </summary>
	public sealed class Katalogabweichung
	{
		/// <summary>
		/// Schlüsselteil des Abweichungsfeldes Typ
		/// </summary>
		public const string FELD_TYP = "Typ";
		/// <summary>
		/// Schlüsselteil des Abweichungsfeldes Beschreibung
		/// </summary>
		public const string FELD_BESCHREIBUNG = "Beschreibung";
		/// <summary>
		/// Schlüsselteil des Abweichungsfeldes Monat
		/// </summary>
		public static string FeldMonat(int monat) { return "Monat_" + (monat + 1).ToString(System.Globalization.CultureInfo.InvariantCulture); }
		/// <summary>
		/// Schlüsselteil des Abweichungsfeldes Vorlauf
		/// </summary>
		public const string FELD_VORLAUF = "Vorlauf";
		/// <summary>
		/// Schlüsselteil des Abweichungsfeldes Rücklauf
		/// </summary>
		public const string FELD_RUECKLAUF = "Ruecklauf";
		/// <summary>
		/// Schlüsselteil des Abweichungsfeldes Ladeprofil
		/// </summary>
		public const string FELD_LADEPROFIL = "Ladeprofil";


		/// <summary>
		/// Die abweichenden Felder.
		/// </summary>
		public IReadOnlyList<Abweichungsfeld> Felder { get; }
		/// <summary>
		/// Konstruktor
		/// </summary>
		public Katalogabweichung(IEnumerable<Abweichungsfeld> felder)
		{
			// Null input becomes an empty list and null entries are dropped, so Felder never holds
			// null.
			Felder = (felder ?? System.Array.Empty<Abweichungsfeld>()).Where(f => f != null).ToList().AsReadOnly();
		}

		/// <summary>
		/// Abweichung vorhanden?
		/// </summary>
		public bool Weicht
		{
			get { return Felder.Count > 0; }
		}

		/// <summary>
		/// Betrifft die Abweichung das Feld mit diesem Schlüssel?
		/// </summary>
		public bool Betrifft(string schluessel) { return Felder.Any(f => f.Schluessel == schluessel); }
		/// <summary>
		/// Anzeigenamen der abweichenden Felder
		/// </summary>
		public IReadOnlyList<string> Anzeigenamen
		{
			get { return Felder.Select(f => f.Anzeige).Distinct().ToList(); }
		}

		/// <summary>
		/// Der Hinweis mit den Anzeigenamen der abweichenden Felder; ohne Abweichung leer.
		/// </summary>
		public string Hinweis
		{
			// The names are joined with a comma and a space into the resource text, using the
			// current UI culture.
			get { return Weicht ? string.Format(CultureInfo.CurrentCulture, Resource.KATAB_HINWEIS, string.Join(", ", Anzeigenamen)) : ""; }
		}

		/// <summary>
		/// Dieselbe Abweichung um weitere Felder ergänzt.
		/// </summary>
		public Katalogabweichung Mit(IEnumerable<Abweichungsfeld> weitere)
		{
			// A new instance is returned and this one is left unchanged; duplicate keys are kept.
			return weitere == null ? this : new Katalogabweichung(Felder.Concat(weitere));
		}

		/// <summary>
		/// Was ein Bedarfsinhalt gegenüber einem anderen an Abweichungen aufweist.
		/// Mengenfelder gelten als gleich, wenn beide vorhanden und gleich sind oder beide fehlen.
		/// Die Temperaturen werden nur mit mitTemperatur verglichen, die Monatswerte mit ohneMonate nicht.
		/// </summary>
		public static Katalogabweichung Vergleichen(Bedarfsinhalt stamm, Bedarfsinhalt kopie, bool mitTemperatur, bool ohneMonate = false)
		{
			if (stamm == null || kopie == null) return Keine;
			var liste = new List<Abweichungsfeld>();
			if (!TextGleich(stamm.Typ, kopie.Typ)) liste.Add(new Abweichungsfeld(FELD_TYP, Resource.KATAB_FELD_TYP));
			if (!TextGleich(stamm.Beschreibung, kopie.Beschreibung)) liste.Add(new Abweichungsfeld(FELD_BESCHREIBUNG, Resource.KATAB_FELD_BESCHREIBUNG));
			// With ohneMonate the loop never runs. Each differing month adds its own key (Monat_1
			// to Monat_12) but shares one display name, which Anzeigenamen collapses with
			// Distinct.
			for (int m = 0; m < 12 && !ohneMonate; m++)
				if (!Gleich(Wert(stamm.Monat, m), Wert(kopie.Monat, m))) liste.Add(new Abweichungsfeld(FeldMonat(m), Resource.KATAB_FELD_MONATSWERTE));
			if (mitTemperatur)
			{
				if (!Gleich(stamm.Vorlauf, kopie.Vorlauf)) liste.Add(new Abweichungsfeld(FELD_VORLAUF, Resource.KATAB_FELD_VORLAUF));
				if (!Gleich(stamm.Ruecklauf, kopie.Ruecklauf)) liste.Add(new Abweichungsfeld(FELD_RUECKLAUF, Resource.KATAB_FELD_RUECKLAUF));
			}
			// An empty result returns the shared Keine instance instead of a new object.
			return liste.Count == 0 ? Keine : new Katalogabweichung(liste);
		}

		/// <summary>
		/// Ladeprofilabweichung einer Kopie gegenüber dem Stamm-Ladeprofil. Fehlt die Kopie, gilt sie als abweichend.
		/// </summary>
		public static IReadOnlyList<Abweichungsfeld> Ladeprofilfelder(LadeprofilModel stamm, LadeprofilModel kopie)
		{
			// Without a master profile there is nothing to compare against, so no difference is
			// reported; a null copy against an existing master is reported as a difference.
			if (stamm == null) return System.Array.Empty<Abweichungsfeld>();
			if (kopie != null && LadeprofilGleich(stamm, kopie)) return System.Array.Empty<Abweichungsfeld>();
			return new[] {new Abweichungsfeld(FELD_LADEPROFIL, Resource.KATAB_FELD_LADEPROFIL)};
		}

		/// <summary>
		/// Vergleich der Inhalte des Ladeprofils und seiner Standzeiten.
		/// </summary>
		private static bool LadeprofilGleich(LadeprofilModel a, LadeprofilModel b)
		{
			// Any mismatch returns false at once; the order of the checks only affects speed, not
			// the result.
			if (a.Anzahl != b.Anzahl || a.Lademodus != b.Lademodus || a.Rang != b.Rang
				|| a.Quelle_BHKW != b.Quelle_BHKW || a.Quelle_PV != b.Quelle_PV || a.Speicher_Erlaubt != b.Speicher_Erlaubt) return false;
			var zahlen_a = new[] {a.Kapazitaet_kWh, a.Ladeleistung_Max_kW, a.Ladeleistung_Min_kW, a.Wirkungsgrad, a.Verbrauch_kWh_100km,
				a.Ladestand_Reserve, a.Ladestand_Sofort, a.Ladestand_Ziel, a.Ladestand_Max, a.Prognose_Abschlag, a.Sicherheitszeit_h};
			var zahlen_b = new[] {b.Kapazitaet_kWh, b.Ladeleistung_Max_kW, b.Ladeleistung_Min_kW, b.Wirkungsgrad, b.Verbrauch_kWh_100km,
				b.Ladestand_Reserve, b.Ladestand_Sofort, b.Ladestand_Ziel, b.Ladestand_Max, b.Prognose_Abschlag, b.Sicherheitszeit_h};
			for (int i = 0; i < zahlen_a.Length; i++) if (!Gleich(zahlen_a[i], zahlen_b[i])) return false;
			if (!Gleich(a.Leistungsgrenze_kW, b.Leistungsgrenze_kW)) return false;
			// Null entries are dropped before counting, and the periods are compared by position,
			// so the same periods in a different order count as a difference.
			var sz_a = (a.Standzeiten ?? new List<LadestandzeitModel>()).Where(s => s != null).ToList();
			var sz_b = (b.Standzeiten ?? new List<LadestandzeitModel>()).Where(s => s != null).ToList();
			if (sz_a.Count != sz_b.Count) return false;
			for (int i = 0; i < sz_a.Count; i++)
			{
				LadestandzeitModel p = sz_a[i], q = sz_b[i];
				if (p.Ankunft_Tag != q.Ankunft_Tag || p.Ankunft_Minute != q.Ankunft_Minute || p.Abfahrt_Tag != q.Abfahrt_Tag
					|| p.Abfahrt_Minute != q.Abfahrt_Minute || !Gleich(p.Fahrstrecke_km, q.Fahrstrecke_km)) return false;
			}
			return true;
		}

		/// <summary>
		/// Zwei Zahlen sind gleich, wenn beide fehlen oder beide vorhanden und gleich sind.
		/// </summary>
		public static bool Gleich(double? a, double? b) { return a.HasValue == b.HasValue && (!a.HasValue || a.Value.Equals(b.Value)); }

		/// <summary>
		/// Null counts as empty and surrounding whitespace is ignored, so " A" equals "A" but "a"
		/// does not equal "A".
		/// </summary>
		private static bool TextGleich(string a, string b) { return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.Ordinal); }
		/// <summary>
		/// Den Monatswert abrufen oder null, falls der Index nicht vorhanden ist.
		/// </summary>
		private static double? Wert(double?[] monate, int i) { return monate != null && i < monate.Length ? monate[i] : null; }

		/// <summary>Keine Abweichung.</summary>
		public static Katalogabweichung Keine { get; } = new Katalogabweichung(System.Array.Empty<Abweichungsfeld>());
	}
}
