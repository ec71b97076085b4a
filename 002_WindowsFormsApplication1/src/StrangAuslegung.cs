using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1 {
	/// <summary>
	/// Schlägt vor, wie Module auf ein Wechselrichter-Gerät verschaltet werden: wie viele in Reihe
	/// im String und wie viele Strings je MPP-Tracker.
	/// Die Spannungen werden bei einer kalten und einer heißen Modultemperatur geprüft
	/// (Standard -10 °C und 70 °C), der Strom je Strang bei der heißen Temperatur.
	/// Felder, die am Wechselrichter nicht gesetzt sind, ergeben keinen Grund zur Beanstandung,
	/// aber auch keine positive Aussage.
	/// </summary>
	public static class StrangAuslegung {

		/// <summary>Mitte für den Vergleich von dc_ac</summary>
		public const double DCAC_MITTE = 1.25;

		/// <summary>Reihenbereich bei -10 °C (kalt) und 70 °C (heiß)</summary>
		public static Reihenbereich Reihe(PhotovoltaikModel modul, WechselrichterModel geraet) {
			// The defaults are -10 °C for the cold case and 70 °C for the hot case.
			return Reihe(modul, geraet, -10, 70);
		}

		/// <summary>Reihenbereich aus der Leerlaufspannung bei Kälte und dem MPP-Fenster bei Hitze und Kälte</summary>
		public static Reihenbereich Reihe(PhotovoltaikModel modul, WechselrichterModel geraet, double tKalt, double tHeiss) {
			Reihenbereich Ergebnisse = new Reihenbereich();
			if (modul == null || geraet == null)
				return Ergebnisse;
			double? uocKalt = StrangPlausibilitaet.UocKaltReihe(1, modul.m_U_Leerlauf, modul.m_beta_OC, tKalt);
			double? uM_warm = StrangPlausibilitaet.SpannungReihe(1, modul.m_U_Mpp, modul.m_beta_OC, tHeiss);
			double? uM_kalt = StrangPlausibilitaet.SpannungReihe(1, modul.m_U_Mpp, modul.m_beta_OC, tKalt);
			bool uocGrenzeGesetzt = Gesetzt(geraet.m_U_Dc_Max);
			if (uocKalt != null && uocKalt > 0 && uocGrenzeGesetzt) {
				// The 1e-9 keeps an exact quotient from dropping one module through rounding
				// error. Example: 1000 V / 50 V gives 20, not 19.
				Ergebnisse.MaxUoc = (int)Math.Floor(geraet.m_U_Dc_Max.Value / uocKalt.Value + 1e-9);
			}
			if (uM_warm != null && uM_warm > 0 && Gesetzt(geraet.m_U_Mpp_Min)) {
				// Rounds up so the hot MPP voltage of the string reaches the lower MPP limit.
				// Subtracting 1e-9 keeps an exact quotient such as 200 V / 40 V at 5 instead of 6.
				Ergebnisse.MinMpp = (int)Math.Ceiling(geraet.m_U_Mpp_Min.Value / uM_warm.Value - 1e-9);
			}
			if (uM_kalt != null && uM_kalt > 0 && Gesetzt(geraet.m_U_Mpp_Max)) {
				// Rounds down so the cold MPP voltage stays under the upper MPP limit. The epsilon
				// has the same purpose as for MaxUoc.
				Ergebnisse.MaxMpp = (int)Math.Floor(geraet.m_U_Mpp_Max.Value / uM_kalt.Value + 1e-9);
			}
			// Geprüft wird nur, wenn mindestens eine Grenze gesetzt ist; fehlt sie, bleibt die Frage offen
			Ergebnisse.Pruefbar = Ergebnisse.MaxUoc.HasValue || Ergebnisse.MinMpp.HasValue || Ergebnisse.MaxMpp.HasValue;
			// Min is never below 1, even when no MPP lower limit is set.
			Ergebnisse.Min = Math.Max(1, Ergebnisse.MinMpp ?? 1);
			if (Ergebnisse.MaxUoc.HasValue) {
				Ergebnisse.Max = Ergebnisse.MaxUoc;
			}
			if (Ergebnisse.MaxMpp.HasValue) {
				// The tighter of the open-circuit limit and the MPP upper limit wins. If only one
				// is set, that one stands.
				Ergebnisse.Max = Ergebnisse.Max.HasValue ? Math.Min(Ergebnisse.Max.Value, Ergebnisse.MaxMpp.Value) : Ergebnisse.MaxMpp;
			}
			return Ergebnisse;
		}


		/// <summary>Höchste sinnvolle Anzahl Parallelstrings je Tracker bei 70 °C</summary>
		public static int? ParallelJeMppt(PhotovoltaikModel modul, WechselrichterModel geraet) {
			// Uses the same hot temperature as the series check.
			return ParallelJeMppt(modul, geraet, 70);
		}

		/// <summary>Höchste Anzahl Strings je Mppt - Strom bei Spitzentemperatur, begrenzt durch Gerätestrom und Stränge je Mppt</summary>
		public static int? ParallelJeMppt(PhotovoltaikModel modul, WechselrichterModel geraet, double tHeiss) {
			if (modul == null || geraet == null)
				return null;
			double? stromJeStrang = StrangPlausibilitaet.StromJeStrang(modul, tHeiss);
			// The short-circuit current limit is preferred. The DC current limit is used only when
			// no short-circuit limit is set.
			double? grenze = Gesetzt(geraet.m_I_Sc_Max) ? geraet.m_I_Sc_Max : geraet.m_I_Dc_Max;
			int? hoechstens = null;
			if (stromJeStrang != null && stromJeStrang > 0 && Gesetzt(grenze)) {
				hoechstens = Math.Max(0, (int)Math.Floor(grenze.Value / stromJeStrang.Value + 1e-9));
			}
			if (geraet.m_Straenge_Je_Mppt != null && geraet.m_Straenge_Je_Mppt >= 1) {
				// The count from the current limit is capped by the strings allowed per tracker.
				// If no current can be compared, the per-tracker count stands alone.
				hoechstens = hoechstens == null ? geraet.m_Straenge_Je_Mppt : Math.Min(hoechstens.Value, geraet.m_Straenge_Je_Mppt.Value);
			}
			return hoechstens;
		}


		/// <summary>Umrechnung kW-Leistung AC bzw. DC in mögliche Module</summary>
		public static Modulbereich ModuleJeGeraet(PhotovoltaikModel modul, WechselrichterModel geraet) {
			Modulbereich Ergebnisse = new Modulbereich();
			// Without a positive module power, no module count can be derived, and the range stays
			// not checkable.
			if (modul == null || geraet == null || modul.m_Leistung <= 0) {
				return Ergebnisse;
			}
			double watt = modul.m_Leistung;
			if (Gesetzt(geraet.m_P_AC_Nenn)) {
				// The AC nominal power spans 1.0 to 1.5 times in module count. Example: 10 kW with
				// 400 W modules gives Min 25 and Max 37, because 15000 / 400 = 37.5.
				Ergebnisse.Min = (int)Math.Ceiling(1.0 * geraet.m_P_AC_Nenn.Value * 1000 / watt - 1e-9);
				Ergebnisse.Max = (int)Math.Floor(1.5 * geraet.m_P_AC_Nenn.Value * 1000 / watt + 1e-9);
				Ergebnisse.Pruefbar = true;
			}
			if (Gesetzt(geraet.m_P_DC_Max)) {
				// The DC power limit can only lower Max, never raise it.
				int dcGrenze = (int)Math.Floor(geraet.m_P_DC_Max.Value * 1000 / watt + 1e-9);
				Ergebnisse.Max = Ergebnisse.Max.HasValue ? Math.Min(Ergebnisse.Max.Value, dcGrenze) : dcGrenze;
				Ergebnisse.Pruefbar = true;
			}
			return Ergebnisse;
		}


		/// <summary>Vorschlag bei -10 °C (kalt) und 70 °C (heiß)</summary>
		public static Vorschlag Vorschlagen(PhotovoltaikModel modul, WechselrichterModel geraet, int anzahlModule) {
			return Vorschlagen(modul, geraet, anzahlModule, -10, 70);
		}

		/// <summary>Aufteilen, sonst Grund nennen: keine Module, Spannung am GERÄT fehlt, keine Reihe möglich, nicht teilbar</summary>
		public static Vorschlag Vorschlagen(PhotovoltaikModel modul, WechselrichterModel geraet, int anzahlModule,
			double tKalt, double tHeiss) {
			Vorschlag Ergebnisse = new Vorschlag();
			if (modul == null || geraet == null) {
				Ergebnisse.Grund = WindowsFormsApplication1.MyResource.Resource.STRA_MODUL_GERAET_FEHLT;
				return Ergebnisse;
			}
			if (anzahlModule <= 0) {
				Ergebnisse.Grund = WindowsFormsApplication1.MyResource.Resource.STRA_KEINE_MODULE;
				return Ergebnisse;
			}
			Reihenbereich moeglicheReihen = Reihe(modul, geraet, tKalt, tHeiss);
			if (!moeglicheReihen.Pruefbar) {
				Ergebnisse.Grund = WindowsFormsApplication1.MyResource.Resource.STRA_SPANNUNG_FEHLT;
				return Ergebnisse;
			}
			if (!moeglicheReihen.Moeglich) {
				Ergebnisse.Grund = WindowsFormsApplication1.MyResource.Resource.STRA_KEINE_REIHE;
				return Ergebnisse;
			}
			Modulbereich modulnAmGeraet = ModuleJeGeraet(modul, geraet);
			int? maximaleParallele = ParallelJeMppt(modul, geraet, tHeiss);
			// A missing tracker count, or one below 1, is treated as one tracker.
			int tracker = geraet.m_Anzahl_Mppt ?? 1;
			if (tracker < 1)
				tracker = 1;
			// With no upper series limit, a single string may hold all modules.
			int maxReihe = moeglicheReihen.Max ?? anzahlModule;
			Vorschlag ergebnis = null;
			// Tries series lengths from longest to shortest. Only divisors of the module count are
			// taken, so every string is the same length.
			for (int reihe = Math.Min(maxReihe, anzahlModule); reihe >= moeglicheReihen.Min; reihe--) {
				if (anzahlModule % reihe != 0)
					continue;
				int straengeGesamt = anzahlModule / reihe;
				// strangMax is the string limit per device: parallel strings per tracker times
				// trackers. Without a current limit, every string may go to one device.
				int strangMax = maximaleParallele != null ? maximaleParallele.Value * tracker : straengeGesamt;
				if (strangMax <= 0)
					continue;
				// Device counts rise from 1, so the first fit for this series length uses the
				// fewest devices.
				for (int geraete = 1; geraete <= straengeGesamt; geraete++) {
					if (straengeGesamt % geraete != 0)
						continue;
					int parallel = straengeGesamt / geraete;
					if (parallel > strangMax)
						continue;
					int anGeraet = reihe * parallel;
					// A candidate is rejected only against power limits that are actually set.
					if (modulnAmGeraet.Pruefbar && ((modulnAmGeraet.Min != null && anGeraet < modulnAmGeraet.Min) ||
						(modulnAmGeraet.Max != null && anGeraet > modulnAmGeraet.Max)))
						continue;
					// Without an AC nominal power, DcAc is 0 for every candidate. The DC/AC step
					// in Besser then never decides.
					double dcAc = Gesetzt(geraet.m_P_AC_Nenn) ? anGeraet * modul.m_Leistung / 1000.0 / geraet.m_P_AC_Nenn.Value : 0;
					Vorschlag kandidat = new Vorschlag {
						Moeglich = true, Reihe = reihe, Parallel = parallel, Geraete = geraete,
						Straenge = straengeGesamt, DcAc = dcAc
					};
					// Compares candidates across series lengths. Since lengths fall, the tie-break
					// on the longer series keeps earlier candidates.
					if (Besser(kandidat, ergebnis)) {
						ergebnis = kandidat;
					}
					break; // erste passende Aufteilung zu dieser Reihe genügt
				}
			}
			// Reached when no series length divides the module count, or when each one breaks the
			// string or power limits.
			if (ergebnis == null) {
				Ergebnisse.Grund = WindowsFormsApplication1.MyResource.Resource.STRA_NICHT_TEILBAR;
				return Ergebnisse;
			}
			return ergebnis;
		}


		/// <summary>Bevorzugt: wenige Geräte, DC/AC nahe an DCAC_MITTE (1,25), dann weniger Parallelität</summary>
		private static bool Besser(Vorschlag k, Vorschlag best) {
			if (best == null)
				return true;
			if (k.Geraete != best.Geraete)
				return k.Geraete < best.Geraete;
			double naehe = Math.Abs(k.DcAc - DCAC_MITTE);
			double naeheBest = Math.Abs(best.DcAc - DCAC_MITTE);
			// Treats distances within 1e-9 as equal, so rounding noise does not override the
			// series-length tie-break.
			if (Math.Abs(naehe - naeheBest) > 1e-9)
				return naehe < naeheBest;
			return k.Reihe > best.Reihe; // weniger Parallelität
		}


		/// <summary>
		/// Stränge über die Geräte und die Tracker so gleichmäßig wie möglich verteilen.
		/// Jeder Eintrag ist Modulreihe×Strings je Tracker eines Geräts.
		/// </summary>
		public static List<Strangvorgabe> Aufteilen(Vorschlag vorschlag, int mppts) {
			List<Strangvorgabe> Ergebnisse = new List<Strangvorgabe>();
			// An impossible or missing proposal yields an empty list, not an exception.
			if (vorschlag == null || !vorschlag.Moeglich) {
				return Ergebnisse;
			}
			if (vorschlag.Geraete < 1 || vorschlag.Parallel < 1 || vorschlag.Reihe < 1) {
				return Ergebnisse;
			}
			int tracker = mppts >= 1 ? mppts : 1;
			// Never more trackers than parallel strings, so no tracker gets zero strings.
			if (tracker > vorschlag.Parallel)
				tracker = vorschlag.Parallel;
			// Faire Verteilung: jeder Tracker bekommt Parallel / Tracker, die ersten je einen mehr, bis der Rest verteilt ist
			int je = vorschlag.Parallel / tracker;
			// Example: Parallel 5 on 2 trackers gives je 2 and rest 1, so tracker 1 gets 3 strings
			// and tracker 2 gets 2.
			int rest = vorschlag.Parallel % tracker;
			for (int geraet = 1; geraet <= vorschlag.Geraete; geraet++) {
				for (int mppt = 1; mppt <= tracker; mppt++) {
					// Every device receives the same tracker pattern, since Parallel applies per
					// device.
					Ergebnisse.Add(new Strangvorgabe {
						Geraetenummer = geraet,
						Mppt = mppt,
						ModuleReihe = vorschlag.Reihe,
						StraengeParallel = je + (mppt <= rest ? 1 : 0)
					});
				}
			}
			return Ergebnisse;
		}


		/// <summary>Ist der Bereich möglich brauchen wir Max &gt;= Min </summary>
		public sealed class Reihenbereich {

			public int Min = 1;
			/// <summary>Höchste Reihe aus MaxUoc und MaxMpp</summary>
			public int? Max;
			/// <summary>Der Höchstwert bei Frost</summary>
			public int? MaxUoc;
			/// <summary>Der Mindestwert aus der MPP-Untergrenze bei einem erwärmten Modul</summary>
			public int? MinMpp;
			/// <summary>Der Höchstwert aus der MPP-Obergrenze bei einem kalten Modul</summary>
			public int? MaxMpp;
			/// <summary>Die Werte sind gesetzt und zugänglich</summary>
			public bool Pruefbar;
			/// <summary>Prüfbar und Min nicht größer als Max</summary>
			public bool Moeglich {
				// Without Max, any Min is possible, as long as some limit made the range
				// checkable.
				get { return Pruefbar && !(Max != null && Min > Max.Value); }
			}
		}


		/// <summary>Bereich der Modulanzahl je Gerät aus der Leistung</summary>
		public sealed class Modulbereich {
			public int? Min;
			public int? Max;
			/// <summary>Mindestens eine Leistungsgrenze ist gesetzt</summary>
			public bool Pruefbar;
			public bool Moeglich {
				get { return Pruefbar && !(Min != null && Max != null && Min.Value > Max.Value); }
			}
		}


		public sealed class Vorschlag {
			public bool Moeglich;
			public int Reihe;
			public int Parallel;
			public int Geraete;
			public int Straenge;
			/// <summary>Modulleistung am Gerät / AC-Nennleistung des Wechselrichters</summary>
			public double DcAc;
			/// <summary>
			/// Stays empty on a successful proposal. It is only filled when Moeglich is false.
			/// </summary>
			public string Grund = "";
		}


		public sealed class Strangvorgabe {
			public int Geraetenummer;
			/// <summary>1-basiert</summary>
			public int Mppt;
			public int ModuleReihe;
			public int StraengeParallel;
		}

		/// <summary>Einfache Textzeile im Dialog zum Reihenbereich</summary>
		public static string ReiheEmpfehlung(PhotovoltaikModel modul, WechselrichterModel geraet) {
			return ReiheEmpfehlung(modul, geraet, -10, 70);
		}

		/// <summary>Einfache Textzeile im Dialog zum Reihenbereich</summary>
		public static string ReiheEmpfehlung(PhotovoltaikModel modul, WechselrichterModel geraet, double tKalt, double tHeiss) {
			Reihenbereich test = Reihe(modul, geraet, tKalt, tHeiss);
			if (!test.Pruefbar) {
				// An empty text means there is no statement, because no voltage limit is set on
				// the device.
				return "";
			}
			if (!test.Moeglich) {
				return WindowsFormsApplication1.MyResource.Resource.PVS_EMPF_REIHE_KEINE;
			}
			return test.Max != null
				? string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.PVS_EMPF_REIHE, Ganz(test.Min), Ganz(test.Max.Value))
				: string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.PVS_EMPF_REIHE_MIN, Ganz(test.Min));
		}

		/// <summary>Einfache Textzeile im Dialog zum Modulbereich je Gerät</summary>
		public static string GeraetEmpfehlung(PhotovoltaikModel modul, WechselrichterModel geraet) {
			Modulbereich modulnAmGeraet = ModuleJeGeraet(modul, geraet);
			if (!modulnAmGeraet.Pruefbar) {
				return "";
			}
			// A Max below 1 means not even one module fits the power limits.
			if (!modulnAmGeraet.Moeglich || (modulnAmGeraet.Max != null && modulnAmGeraet.Max.Value < 1)) {
				return WindowsFormsApplication1.MyResource.Resource.PVS_EMPF_GERAET_KEINE;
			}
			if (modulnAmGeraet.Min != null && modulnAmGeraet.Max != null) {
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.PVS_EMPF_GERAET,
					Ganz(modulnAmGeraet.Min.Value), Ganz(modulnAmGeraet.Max.Value));
			}
			if (modulnAmGeraet.Max != null) {
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.PVS_EMPF_GERAET_MAX, Ganz(modulnAmGeraet.Max.Value));
			}
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.PVS_EMPF_GERAET_MIN, Ganz(modulnAmGeraet.Min.Value));
		}

		private static bool Gesetzt(double? wert) {
			// Zero and negative values count as not set, the same as null.
			return wert != null && wert.Value > 0;
		}

		private static string Ganz(int wert) {
			return wert.ToString("N0", CultureInfo.CurrentCulture);
		}
	}
}
