/*
 * Turns a building demand result into hourly time series in two shapes: a flat export set (Satz)
 * and a display set grouped for charts (Reihensatz). Both return null when there is no result or
 * the run failed, and both skip any series whose array is null or empty. Column keys come from
 * Schluessel, which joins a kind with "geb" for whole-building values or with "z" plus the zone
 * index; the outdoor temperature keeps the bare key "aussen". Zone series are added only when
 * there is more than one zone. Reihensatz calls Ort once for the building and once per zone; Ort
 * adds temperatures, heating and cooling power, balance loads summed through Gruppenart and
 * Vorzeichen, solar gains per orientation and 0/1 state masks.
 */
namespace WindowsFormsApplication1 {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using WindowsFormsApplication1.MyResource;

	/// <summary>
	/// Erzeugt aus einem Gebaeude-Bedarfslauf die Zeitreihen des Export.
	/// Ortlose Grundgrößen unter der Ortsbezeichnung „geb", jede Zone unter einem
	/// Orts-Suffix; Zonenreihen erscheinen nur bei Mehrzonern.
	/// </summary>
	internal static class GebaeudeZeitreihenCtrl {
		/// <summary>Ortskuerzel ohne eigene Zone.</summary>
		internal const string GEBAEUDE = "geb";
		internal const string AUSSEN = "aussen";
		internal const string RAUM = "raum";
		internal const string OPERATIV = "operativ";
		internal const string HEIZSOLL = "heizsoll";
		internal const string VORLAUF = "vorlauf";
		internal const string RUECKLAUF = "ruecklauf";
		internal const string KUEHLVORLAUF = "kuehlvorlauf";
		internal const string KUEHLRUECKLAUF = "kuehlruecklauf";
		internal const string HEIZ = "heiz";
		internal const string KUEHL = "kuehl";
		internal const string STRAHLUNG = "strahlung";
		internal const string KUEHLSOLL = "kuehlsoll";
		internal const string HEIZ_ANF = "heizanf";
		internal const string HEIZ_VERF = "heizverf";
		internal const string KUEHL_ANF = "kuehlanf";
		internal const string KUEHL_VERF = "kuehlverf";
		/// <summary>
		/// The last.* kinds are group totals of balance posten; Gruppenart decides which group each
		/// posten belongs to.
		/// </summary>
		internal const string LAST_SOLAR = "last.solar";
		internal const string LAST_INTERN = "last.intern";
		internal const string LAST_TRANS = "last.trans";
		internal const string LAST_LUEFT = "last.lueft";
		internal const string LAST_SPEICHER = "last.speicher";
		/// <summary>
		/// BILANZ and SOLAR end in a dot because Postenart and Orientierungsart append the
		/// lower-cased enum name, e.g. Posten.Solar gives "bil.solar".
		/// </summary>
		internal const string BILANZ = "bil.";
		internal const string SOLAR = "solar.";
		internal const string NUTZUNG = "nutzung";
		internal const string RAMPE = "rampe";
		internal const string FAHRPLAN = "fahrplan";
		internal const string KUEHLFAHRPLAN = "kuehlfahrplan";

		/// <summary>Spaltenschluessel einer Groesse: "raum.geb" ortlos, sonst Suffix je Zone.</summary>
		internal static string Schluessel(string art, int zone) { return art + "." + (zone < 0 ? GEBAEUDE : "z" + zone); }

		/// <summary>Der Zeitreihensatz des Export, oder null wenn kein Ergebnis vorliegt.
		/// Reihen ohne Werte entfallen.</summary>
		internal static GebaeudeZeitreihensatz Satz(GebaeudeBedarfErgebnis e, string projekt, string lauf, double nutzflaecheM2) {
			// No result or a failed run gives null, so callers must check for it.
			if (e == null || !e.Erfolgreich) return null;
			// Null texts become empty strings, and an area of zero or less is stored as 0.
			var s = new GebaeudeZeitreihensatz { Gebaeude = e.Name ?? "", Projekt = projekt ?? "", Lauf = lauf ?? "", NutzflaecheM2 = nutzflaecheM2 > 0 ? nutzflaecheM2 : 0 };
			// Appends one series. Zone -1 means whole building with no name suffix; otherwise a
			// space and the zone name are appended. Example: Schluessel(RAUM, -1) is "raum.geb",
			// Schluessel(RAUM, 2) is "raum.z2".
			void Neu(string art, int zone, string name, GebaeudeReihenart typ, double[] werte) {
				if (werte == null || werte.Length == 0) return;
				// Indexes e.Zonen, so a zone argument of 0 or more must be a valid index; the
				// loops below only pass indices in range.
				string f = zone < 0 ? "" : " " + e.Zonen[zone].Name;
				s.Reihen.Add(new GebaeudeCsvReihe(art == AUSSEN ? AUSSEN : Schluessel(art, zone), name + f, typ, werte));
			}
			// With a single zone, zone series would repeat the building series, so they are left
			// out.
			bool mehrzonig = e.Zonen.Count > 1;
			Neu(AUSSEN, -1, Resource.GEXP_R_AUSSEN, GebaeudeReihenart.Temperatur, e.AussentemperaturC);
			Neu(RAUM, -1, Resource.GEXP_R_RAUM, GebaeudeReihenart.Temperatur, e.RaumtemperaturC);
			Neu(OPERATIV, -1, Resource.GEXP_R_OPERATIV, GebaeudeReihenart.Temperatur, e.OperativeTemperaturC);
			Neu(HEIZSOLL, -1, Resource.GEXP_R_HEIZSOLL, GebaeudeReihenart.Temperatur, e.HeizsollwertC);
			if (mehrzonig)
				for (int z = 0; z < e.Zonen.Count; z++) {
					Neu(RAUM, z, Resource.GEXP_R_RAUM, GebaeudeReihenart.Temperatur, e.Zonen[z].RaumtemperaturC);
					Neu(OPERATIV, z, Resource.GEXP_R_OPERATIV, GebaeudeReihenart.Temperatur, e.Zonen[z].OperativeTemperaturC);
					Neu(HEIZSOLL, z, Resource.GEXP_R_HEIZSOLL, GebaeudeReihenart.Temperatur, e.Zonen[z].HeizsollwertC);
				}
			// Heating circuit flow and return temperatures are exported only for a coupled run;
			// cooling circuit temperatures follow the same rule below.
			if (e.Gekoppelt) {
				Neu(VORLAUF, -1, Resource.GEXP_R_VORLAUF, GebaeudeReihenart.Temperatur, e.VorlaufC);
				Neu(RUECKLAUF, -1, Resource.GEXP_R_RUECKLAUF, GebaeudeReihenart.Temperatur, e.RuecklaufC);
			}
			if (e.KuehlGekoppelt) {
				Neu(KUEHLVORLAUF, -1, Resource.GEXP_R_KUEHLVORLAUF, GebaeudeReihenart.Temperatur, e.KuehlVorlaufC);
				Neu(KUEHLRUECKLAUF, -1, Resource.GEXP_R_KUEHLRUECKLAUF, GebaeudeReihenart.Temperatur, e.KuehlRuecklaufC);
			}
			// Heating comes from Stundenwerte and cooling from KuehlbedarfKwh, both typed as
			// Leistung. Per zone, only the heating load is exported.
			Neu(HEIZ, -1, Resource.GEXP_R_HEIZ, GebaeudeReihenart.Leistung, e.Stundenwerte);
			Neu(KUEHL, -1, Resource.GEXP_R_KUEHL, GebaeudeReihenart.Leistung, e.KuehlbedarfKwh);
			if (mehrzonig)
				for (int z = 0; z < e.Zonen.Count; z++)
					Neu(HEIZ, z, Resource.GEXP_R_HEIZ, GebaeudeReihenart.Leistung, e.Zonen[z].HeizlastKw);
			return s;
		}

		/// <summary>Die Bilanzposten laufen unter einem gemeinsamen Vorsatz.</summary>
		internal static string Postenart(GebaeudeBilanz.Posten p) { return BILANZ + p.ToString().ToLowerInvariant(); }

		/// <summary>Spaltenart des Solaranteils einer Orientierung.</summary>
		internal static string Orientierungsart(GebaeudeBilanz.Orientierung o) { return SOLAR + o.ToString().ToLowerInvariant(); }

		/// <summary>Vorzeichen eines Bilanzpostens: Gewinne positiv, alle übrigen negativ.</summary>
		internal static int Vorzeichen(GebaeudeBilanz.Posten p) { return GebaeudeBilanz.IstGewinn(p) ? 1 : -1; }

		/// <summary>Die Grundgröße zu jedem Bilanzposten; Heizung und Kühlung gehören keiner an.</summary>
		internal static string Gruppenart(GebaeudeBilanz.Posten p) {
			// Each posten maps to the group it is summed into in Ort; every posten not named here
			// falls to LAST_TRANS.
			switch (p) {
				case GebaeudeBilanz.Posten.Solar: return LAST_SOLAR;
				case GebaeudeBilanz.Posten.Personen:
				case GebaeudeBilanz.Posten.Geraete:
				case GebaeudeBilanz.Posten.InnereKonstant: return LAST_INTERN;
				case GebaeudeBilanz.Posten.LueftungGrund:
				case GebaeudeBilanz.Posten.LueftungKalender:
				case GebaeudeBilanz.Posten.LueftungSommerNacht:
				case GebaeudeBilanz.Posten.LueftungZonen: return LAST_LUEFT;
				case GebaeudeBilanz.Posten.Speicher: return LAST_SPEICHER;
				// Null keeps heating and cooling out of the group sums and the per-posten loop in
				// Ort, which gives them separate series.
				case GebaeudeBilanz.Posten.Heizung:
				case GebaeudeBilanz.Posten.Kuehlung: return null;
				default: return LAST_TRANS;
			}
		}

		/// <summary>
		/// Returns a resource key, not text. Ort resolves it and uses the key itself if the lookup
		/// fails; Horizontal and any unlisted value take the default.
		/// </summary>
		private static string Orientierungsressource(GebaeudeBilanz.Orientierung o) {
			switch (o) {
				case GebaeudeBilanz.Orientierung.Nord: return "GBB_W8_ORI_NORD";
				case GebaeudeBilanz.Orientierung.Ost: return "GBB_W8_ORI_OST";
				case GebaeudeBilanz.Orientierung.Sued: return "GBB_W8_ORI_SUED";
				case GebaeudeBilanz.Orientierung.West: return "GBB_W8_ORI_WEST";
				default: return "GBB_W8_ORI_HORIZONTAL";
			}
		}

		/// <summary>Der Zeitreihensatz der Darstellung, nach Reihengruppen gegliedert, oder null
		/// bei nicht erfolgreichem Lauf.</summary>
		internal static GebaeudeReihensatz Reihensatz(GebaeudeBedarfErgebnis e, double nutzflaecheM2) {
			if (e == null || !e.Erfolgreich) return null;
			var s = new GebaeudeReihensatz { Gebaeude = e.Name ?? "", NutzflaecheM2 = nutzflaecheM2 > 0 ? nutzflaecheM2 : 0 };
			bool mehrzonig = e.Zonen.Count > 1;
			// Zone names and areas are filled only for more than one zone, matching the zone
			// series that Ort adds.
			if (mehrzonig) {
				s.Zonen.AddRange(e.Zonen.Select(z => z.Name ?? ""));
				s.ZonenflaechenM2.AddRange(e.Zonen.Select(z => z.NutzflaecheM2 > 0 ? z.NutzflaecheM2 : 0.0));
			}
			s.Typtage = GebaeudeTyptage.Bilden(e.AussentemperaturC);
			// The outdoor temperature is added here once, with key "aussen" and zone int.MinValue,
			// instead of through Ort, so it is not repeated per zone.
			if (e.AussentemperaturC != null)
				s.Reihen.Add(new GebaeudeReihe(AUSSEN, AUSSEN, int.MinValue, "GEXP_R_AUSSEN", Resource.GEXP_R_AUSSEN,
					"°C", GebaeudeReihengruppe.Temperaturen, 1, false, e.AussentemperaturC));
			// Whole-building place: zone -1 and an empty name suffix, so keys end in ".geb".
			Ort(s, -1, "", e.Lauf, e.RaumtemperaturC, e.OperativeTemperaturC, e.HeizsollwertC,
				e.Stundenwerte, e.KuehlbedarfKwh, e.Bilanz, e.VorlaufC, e.RuecklaufC, e.KuehlVorlaufC, e.KuehlRuecklaufC);
			if (mehrzonig)
				for (int z = 0; z < e.Zonen.Count; z++) {
					var zone = e.Zonen[z];
					var l = zone.Lauf;
					// Zone heating comes from HeizlastKw; cooling and circuit temperatures come
					// from the zone's own run via null-conditionals, so a missing run produces
					// null arrays that ReiheAnfuegen skips.
					Ort(s, z, " " + zone.Name, l, zone.RaumtemperaturC, zone.OperativeTemperaturC, zone.HeizsollwertC,
						zone.HeizlastKw, l?.KuehlbedarfKwh, zone.Bilanz,
						l?.Heizkreis?.VorlaufC, l?.Heizkreis?.RuecklaufC, l?.Kuehlkreis?.VorlaufC, l?.Kuehlkreis?.RuecklaufC);
				}
			return s;
		}

		private static void Ort(GebaeudeReihensatz s, int zone, string ortname, GebaeudeModellErgebnis lauf,
				double[] raum, double[] operativ, double[] heizsoll, double[] heizKw, double[] kuehlKwh, GebaeudeBilanz bilanz,
				double[] vorlauf, double[] ruecklauf, double[] kuehlVorlauf, double[] kuehlRuecklauf) {
			// Zusatzreihen may be null; Doppelt then returns null and those series are skipped.
			var z = lauf?.Zusatzreihen;
			void ReiheAnfuegen(string art, string ressource, string einheit, GebaeudeReihengruppe gruppe,
					int vorzeichen, bool posten, double[] werte, string name = null) {
				if (werte == null || werte.Length == 0) return;
				// Display name priority: explicit name, then resource text, then the resource key
				// itself, with the place suffix appended.
				s.Reihen.Add(new GebaeudeReihe(Schluessel(art, zone), art, zone, ressource, (name ?? Resource.ResourceManager.GetString(ressource) ?? ressource) + ortname,
					einheit, gruppe, vorzeichen, posten, werte));
			}
			ReiheAnfuegen(RAUM, "GEXP_R_RAUM", "°C", GebaeudeReihengruppe.Temperaturen, 1, false, raum);
			ReiheAnfuegen(STRAHLUNG, "GEXP_R_STRAHLUNG", "°C", GebaeudeReihengruppe.Temperaturen, 1, false, Doppelt(z?.StrahlungstemperaturC, 1));
			ReiheAnfuegen(OPERATIV, "GEXP_R_OPERATIV", "°C", GebaeudeReihengruppe.Temperaturen, 1, false, operativ);
			ReiheAnfuegen(HEIZSOLL, "GEXP_R_HEIZSOLL", "°C", GebaeudeReihengruppe.Temperaturen, 1, false, heizsoll);
			ReiheAnfuegen(KUEHLSOLL, "GEXP_R_KUEHLSOLL", "°C", GebaeudeReihengruppe.Temperaturen, 1, false, lauf?.Kuehlsollwertreihe);
			ReiheAnfuegen(VORLAUF, "GEXP_R_VORLAUF", "°C", GebaeudeReihengruppe.Temperaturen, 1, false, vorlauf);
			ReiheAnfuegen(RUECKLAUF, "GEXP_R_RUECKLAUF", "°C", GebaeudeReihengruppe.Temperaturen, 1, false, ruecklauf);
			ReiheAnfuegen(KUEHLVORLAUF, "GEXP_R_KUEHLVORLAUF", "°C", GebaeudeReihengruppe.Temperaturen, 1, false, kuehlVorlauf);
			ReiheAnfuegen(KUEHLRUECKLAUF, "GEXP_R_KUEHLRUECKLAUF", "°C", GebaeudeReihengruppe.Temperaturen, 1, false, kuehlRuecklauf);
			ReiheAnfuegen(HEIZ, "GEXP_R_HEIZ", "kW", GebaeudeReihengruppe.HeizungKuehlung, 1, false, heizKw);
			// Additional series are in W and are scaled by 0.001 to kW.
			ReiheAnfuegen(HEIZ_ANF, "GEXP_R_HEIZ_ANF", "kW", GebaeudeReihengruppe.HeizungKuehlung, 1, false, Doppelt(z?.AnforderungHeizenW, 0.001));
			ReiheAnfuegen(HEIZ_VERF, "GEXP_R_HEIZ_VERF", "kW", GebaeudeReihengruppe.HeizungKuehlung, 1, false, Doppelt(z?.VerfuegbarkeitHeizenW, 0.001));
			// Cooling series are negated and given sign -1 so they plot below zero. Example: a
			// cooling demand of 2500 W becomes -2.5 kW.
			ReiheAnfuegen(KUEHL, "GEXP_R_KUEHL", "kW", GebaeudeReihengruppe.HeizungKuehlung, -1, false, Mal(kuehlKwh, -1));
			ReiheAnfuegen(KUEHL_ANF, "GEXP_R_KUEHL_ANF", "kW", GebaeudeReihengruppe.HeizungKuehlung, -1, false, Doppelt(z?.AnforderungKuehlenW, -0.001));
			ReiheAnfuegen(KUEHL_VERF, "GEXP_R_KUEHL_VERF", "kW", GebaeudeReihengruppe.HeizungKuehlung, -1, false, Doppelt(z?.VerfuegbarkeitKuehlenW, -0.001));
			if (bilanz != null) {
				// Each group total adds every posten mapped to it, converted to kW with the
				// posten's sign. Example: two posten of 300 W and 200 W with sign +1 give 0.5 kW.
				// The total's sign is that of the last matching posten. If no posten matches, s2
				// stays null and no series is added.
				foreach (var (art, ress) in new[] { (LAST_SOLAR, "GEXP_R_LAST_SOLAR"), (LAST_INTERN, "GEXP_R_LAST_INTERN"), (LAST_TRANS, "GEXP_R_LAST_TRANS"), (LAST_LUEFT, "GEXP_R_LAST_LUEFT"), (LAST_SPEICHER, "GEXP_R_LAST_SPEICHER") }) {
					double[] s2 = null;
					int vorz = 1;
					foreach (GebaeudeBilanz.Posten p in Enum.GetValues<GebaeudeBilanz.Posten>())
						if (Gruppenart(p) == art) {
							vorz = Vorzeichen(p);
							var q = bilanz.Reihe(p);
							// The sum array is sized from the first matching posten.
							if (s2 == null) s2 = new double[q.Length];
							for (int i = 0; i < q.Length; i++) s2[i] += q[i] * 0.001 * vorz;
						}
					ReiheAnfuegen(art, ress, "kW", GebaeudeReihengruppe.Lasten, vorz, false, s2);
				}
				// Heating and cooling get their own series outside the groups; heating is positive
				// and cooling is negated.
				ReiheAnfuegen(Postenart(GebaeudeBilanz.Posten.Heizung), Gebaeudebilanzbericht.Postenressource(GebaeudeBilanz.Posten.Heizung), "kW", GebaeudeReihengruppe.Lasten, 1, false, Mal(bilanz.Reihe(GebaeudeBilanz.Posten.Heizung), 0.001));
				ReiheAnfuegen(Postenart(GebaeudeBilanz.Posten.Kuehlung), Gebaeudebilanzbericht.Postenressource(GebaeudeBilanz.Posten.Kuehlung), "kW", GebaeudeReihengruppe.Lasten, -1, false, Mal(bilanz.Reihe(GebaeudeBilanz.Posten.Kuehlung), -0.001));
				// Individual posten series are flagged posten=true. Heating and cooling are
				// skipped because Gruppenart returns null for them.
				foreach (GebaeudeBilanz.Posten p in Enum.GetValues<GebaeudeBilanz.Posten>())
					if (Gruppenart(p) != null) {
						int vorz = Vorzeichen(p);
						ReiheAnfuegen(Postenart(p), Gebaeudebilanzbericht.Postenressource(p), "kW", GebaeudeReihengruppe.Lasten, vorz, true, Mal(bilanz.Reihe(p), 0.001 * vorz));
					}
				// Format string whose placeholder receives the orientation name.
				var soliert = Resource.GEXP_R_SOLAR_ORI;
				foreach (GebaeudeBilanz.Orientierung o in Enum.GetValues<GebaeudeBilanz.Orientierung>()) {
					var ressource = Orientierungsressource(o);
					ReiheAnfuegen(Orientierungsart(o), ressource, "kW", GebaeudeReihengruppe.Lasten, 1, true, Mal(bilanz.Reihe(o), 0.001),
						string.Format(soliert, Resource.ResourceManager.GetString(ressource) ?? ressource));
				}
			}
			// The 0/1 state masks need a model run; the usage series is evaluated for each of the
			// 8760 hours through NutzungBei.
			if (lauf != null) {
				var n = new double[8760];
				for (int i = 0; i < 8760; i++) n[i] = lauf.NutzungBei(i) ? 1 : 0;
				ReiheAnfuegen(NUTZUNG, "GEXP_R_NUTZUNG", "0/1", GebaeudeReihengruppe.Zustand, 1, false, n);
				ReiheAnfuegen(RAMPE, "GEXP_R_RAMPE", "0/1", GebaeudeReihengruppe.Zustand, 1, false, Zustand(lauf.Rampenmaske));
				ReiheAnfuegen(FAHRPLAN, "GEXP_R_FAHRPLAN", "0/1", GebaeudeReihengruppe.Zustand, 1, false, Zustand(lauf.FahrplanBegrenzt));
				ReiheAnfuegen(KUEHLFAHRPLAN, "GEXP_R_KUEHLFAHRPLAN", "0/1", GebaeudeReihengruppe.Zustand, 1, false, Zustand(lauf.KuehlFahrplanBegrenzt));
			}
		}

		/// <summary>Kopie einer Wertereihe, jeder Wert mit dem Faktor vervielfacht.</summary>
		private static double[] Doppelt(double[] w, double faktor) {
			// Returns a new array, so the source series is never changed; null passes through as
			// null.
			if (w == null) return null;
			var a = new double[w.Length];
			for (int i = 0; i < w.Length; i++) a[i] = w[i] * faktor;
			return a;
		}

		/// <summary>Wertereihe mal Faktor.</summary>
		private static double[] Mal(double[] w, double faktor) {
			// Same behaviour as Doppelt: a new scaled array, or null for null input.
			if (w == null) return null;
			var a = new double[w.Length];
			for (int i = 0; i < w.Length; i++) a[i] = w[i] * faktor;
			return a;
		}

		/// <summary>0/1-Wertereihe aus einer wahr/falsch-Maske.</summary>
		private static double[] Zustand(bool[] maske) {
			// True becomes 1 and false becomes 0; null passes through, so ReiheAnfuegen skips the
			// series.
			if (maske == null) return null;
			var w = new double[maske.Length];
			for (int i = 0; i < maske.Length; i++) w[i] = maske[i] ? 1 : 0;
			return w;
		}
	}
}
