/*
 * Plans and books a sorption chiller's drive energy and cold, hour by hour over a year.
 * PlanRechnen, or PlanStundeRechnen followed by PlanStundeUebernehmen, turns room and process
 * demand into Plan and Offen. Sources then fill Offen through Liefern, storage charging goes
 * through LiefernLadung, and a buffer delivers through AusPufferLiefern; each path books into Ist
 * together with supply-temperature weights. NachstufeRechnen then replays the machine with Ist as
 * its offer, splits the cold and records surplus cold that a store can take through
 * SpeicherKaelteAufnehmen. Both stages set the shared Sorptionsantrieb's series properties, and
 * single-hour simulations swap those properties and restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>Vorstufe für die Sorptions-Kälteerzeugung (Plan, Nachstufe, Speicher).</summary>
public sealed class Sorptionsvorstufe
{
	/// <summary>
	/// Hourly room demand in kWh. PlanUebernehmen and NachstufeStundeRechnen overwrite it, and
	/// Aufteilen reads it when splitting cold.
	/// </summary>
	public readonly double[] BedarfRaum = new double[STUNDEN];

	public readonly double[] BedarfProzess = new double[STUNDEN];

	/// <summary>
	/// Planned drive energy per hour, written by PlanUebernehmen. It is also handed to the drive as
	/// its pause series while planning.
	/// </summary>
	public readonly double[] Plan = new double[STUNDEN];

	/// <summary>
	/// Unfilled part of Plan per hour. It starts equal to Plan and shrinks through Liefern and
	/// AusPufferLiefern, so deliveries can never exceed the plan.
	/// </summary>
	public readonly double[] Offen = new double[STUNDEN];

	/// <summary>
	/// Drive energy actually delivered per hour, including storage charging and buffer energy.
	/// NachstufeBeginnen hands this series to the drive as its offer.
	/// </summary>
	public readonly double[] Ist = new double[STUNDEN];

	/// <summary>
	/// Delivery-weighted supply temperature per hour, computed as _vorlaufGewicht divided by Ist.
	/// It is NaN when nothing was delivered.
	/// </summary>
	public readonly double[] IstVorlaufC = new double[STUNDEN];

	/// <summary>
	/// Sum of kWh times supply temperature per hour. For example, 10 kWh at 80 and 30 kWh at 90
	/// give 3500, and 3500 / 40 = 87.5 as the mean.
	/// </summary>
	private readonly double[] _vorlaufGewicht = new double[STUNDEN];

	/// <summary>
	/// Delivered energy per source and hour. Buchen creates each source's array on first delivery.
	/// </summary>
	public readonly Dictionary<int, double[]> IstJeQuelle = new Dictionary<int, double[]>();

	/// <summary>
	/// Yearly sum of kWh times supply temperature per source, which VorlaufMittel divides by
	/// delivered energy.
	/// </summary>
	private readonly Dictionary<int, double> _vorlaufJeQuelle = new Dictionary<int, double>();

	public readonly double[] KaelteRaum = new double[STUNDEN];

	public readonly double[] KaelteProzess = new double[STUNDEN];

	/// <summary>
	/// Auxiliary power per hour, set only in hours where the machine returned a sorption run.
	/// </summary>
	public readonly double[] Strom = new double[STUNDEN];

	/// <summary>Die Stunde des eigenen Rückkühlwerks der Maschine, wenn sie lief; sonst <c>null</c>.</summary>
	public readonly RueckkuehlwerkStunde?[] Rueckkuehlung = new RueckkuehlwerkStunde?[STUNDEN];

	/// <summary>
	/// Priority sources whose share VorrangteilKwh computes separately from the other sources.
	/// </summary>
	public readonly HashSet<int> Vorrang = new HashSet<int>();

	/// <summary>
	/// Schedule mask per source. A source without a mask counts as always free, and its power is
	/// not scaled.
	/// </summary>
	public readonly Dictionary<int, Anlagenfahrplanmaske> QuellMaske = new Dictionary<int, Anlagenfahrplanmaske>();

	/// <summary>
	/// Nominal power per source that caps bookings in QuellRestKwh.
	/// </summary>
	public readonly Dictionary<int, double> QuellNennKw = new Dictionary<int, double>();

	/// <summary>
	/// Threshold factor passed to BhkwLaeuft. A missing or non-positive value skips that check in
	/// QuelleFrei.
	/// </summary>
	public readonly Dictionary<int, double> QuellGrenzfaktor = new Dictionary<int, double>();

	/// <summary>
	/// Nominal power per source used to split offers. Without a positive entry, QuellLeistungKw
	/// falls back to the caller's function.
	/// </summary>
	public readonly Dictionary<int, double> QuellLeistungNennKw = new Dictionary<int, double>();

	/// <summary>
	/// Charge energy per source delivered in an hour before LadeStellen replanned that hour. Only
	/// this part can go back through LadungZurueckgeben.
	/// </summary>
	private readonly Dictionary<int, double[]> _ladeVorab = new Dictionary<int, double[]>();

	/// <summary>
	/// Last hour whose charge demand LadeStellen replanned, or -1 if none. LadeStellen replans only
	/// hours after it, so each hour is replanned once.
	/// </summary>
	private int _ladeUhr = -1;

	/// <summary>
	/// Last hour counted as charging without a fill level, so that each hour is counted at most
	/// once.
	/// </summary>
	private int _ladeUhrOhne = -1;

	/// <summary>
	/// LadeStellen replans hour h only when this equals h - 1.
	/// </summary>
	public int KaeltestundeBis = -1;

	/// <summary>
	/// Remaining charge demand per hour, in drive energy. PlanDerStunde sets it from free storage
	/// space, and LiefernLadung consumes it.
	/// </summary>
	public readonly double[] LadeOffen = new double[STUNDEN];

	public readonly double[] LadeIst = new double[STUNDEN];

	/// <summary>
	/// Extra cold per hour the machine could have made from drive energy that was otherwise lost.
	/// UeberschussRechnen sets it.
	/// </summary>
	public readonly double[] Ladeangebot = new double[STUNDEN];

	/// <summary>
	/// Drive energy belonging to Ladeangebot in the same hour. SpeicherKaelteAufnehmen scales it by
	/// the share the store takes.
	/// </summary>
	private readonly double[] _ladeAntrieb = new double[STUNDEN];

	private readonly double[] _ladeStrom = new double[STUNDEN];

	/// <summary>
	/// Cold per hour actually taken by a store, never more than Ladeangebot.
	/// </summary>
	public readonly double[] Speicherladung = new double[STUNDEN];

	public readonly double[] SpeicherAntrieb = new double[STUNDEN];

	public readonly double[] SpeicherStrom = new double[STUNDEN];

	/// <summary>
	/// Hours in a 365-day year (365 × 24). This is the length of every hourly array and the upper
	/// bound for every hour index.
	/// </summary>
	public const int STUNDEN = 8760;

	public string Schluessel => AnlagenId.ToString(CultureInfo.InvariantCulture);

	/// <summary>Bezeichner der Stufe für Meldungen.</summary>

	public string Bezeichner = "";

	public int AnlagenId;

	/// <summary>
	/// Without a machine and its sorption drive, the plan and IST stages return without doing
	/// anything.
	/// </summary>
	public Kaeltemaschine Maschine;

	public bool Mitnahme;

	/// <summary>Quellen in Auswahlreihenfolge.</summary>

	public List<int> Quellen = new List<int>();

	/// <summary>Kaltwasserlauf je Stunde.</summary>

	public double[] KaltwasserC;

	/// <summary>Planvorlauf der Maschine.</summary>

	public double PlanVorlaufC;

	/// <summary>Vorlauf je Quelle.</summary>

	public Dictionary<int, double> QuellVorlaufC = new Dictionary<int, double>();

	/// <summary>Bezeichnung der Quellen für Meldungen.</summary>

	public Dictionary<int, string> QuellNamen = new Dictionary<int, string>();

	/// <summary>Quellbuch der Maschine oder null.</summary>

	public Dictionary<int, double[]> Quellbuch;

	/// <summary>
	/// Running total of Plan, increased each time PlanUebernehmen takes over an hour.
	/// </summary>
	public double PlanKwh;

	public double IstKwh;

	public double StromKwh;

	/// <summary>Antriebspuffer mit eigenem Takt, oder null.</summary>

	public Antriebspuffer Puffer;

	/// <summary>
	/// Sum of kWh times temperature over all buffer deliveries. VorlaufMittel distributes it to
	/// sources by their buffer share.
	/// </summary>
	private double _vorlaufPuffer;

	/// <summary>
	/// Scratch offer series for KaelteAusAngebot. Only the hour being simulated is nonzero, and it
	/// is reset afterwards.
	/// </summary>
	private double[] _kappungAngebot;

	private double[] _kappungVorlauf;

	/// <summary>
	/// Total charge energy given back through LadungZurueckgeben; the next field counts the hours
	/// in which any was given back.
	/// </summary>
	public double LadeRueckgabeKwh;

	public int LadeRueckgabeStunden;

	/// <summary>
	/// Hours in which the callback refused at least one source's give-back.
	/// </summary>
	public int LadeStundenUngeloest;

	/// <summary>
	/// Enables charging. Without it, PlanDerStunde plans no charge and LiefernLadung delivers
	/// nothing.
	/// </summary>
	public bool Laedt;

	public double LadeKapazitaetKwh;

	/// <summary>
	/// Query for free storage space. When null, LadeRaum uses LadeKapazitaetKwh and LadeStellen
	/// does nothing.
	/// </summary>
	public Func<double> LadeFrei;

	public bool LadeJeStunde;

	/// <summary>
	/// Count of charged hours that had no current fill level when planned.
	/// </summary>
	public int LadeStundenOhneFuellstand;

	public double LadeIstKwh;

	public double LadeangebotKwh;

	public double SpeicherladungKwh;

	public double SpeicherAntriebKwh;

	public double SpeicherStromKwh;

	public string Zielkaeltespeicher = "";

	public int ZielkaeltespeicherId;

	/// <summary>Folge der Kälteverteilung: Prozess vor Raum.</summary>

	public static readonly SorptionsKaeltefolge FOLGE = SorptionsKaeltefolge.ProzessVorRaum;

	public Sorptionsantrieb Antrieb => Maschine?.Sorption;

	public bool Gerechnet { get; private set; }

	/// <summary>Gibt Pufferenergie von einer Stunde ab; ohne Eintrag für die Stunde wird nichts abgegeben.</summary>

	public double AusPufferLiefern(int h, double kwh, double vorlaufC)
	{
		// Buffer energy is capped only by Offen, not by any source's rest. It is booked into no
		// source array, only into Ist and the buffer temperature sum.
		if (h < 0 || h >= STUNDEN || !(kwh > 0.0))
		{
			return 0.0;
		}
		double num = Math.Min(kwh, Offen[h]);
		if (!(num > 0.0))
		{
			return 0.0;
		}
		Offen[h] -= num;
		Ist[h] += num;
		IstKwh += num;
		// When Endlich rejects the temperature, the plan supply temperature is used instead.
		double value = (Sorptionskaeltemaschine.Endlich(vorlaufC) ? vorlaufC : PlanVorlaufC);
		_vorlaufGewicht[h] += num * value;
		_vorlaufPuffer += num * value;
		return num;
	}

	private double PufferanteilDerQuelle(int quelle)
	{
		double value;
		// The buffer's withdrawal is attributed to sources in proportion to their share of the
		// buffer charge. For example, a charge of 100 with 40 from the source and a withdrawal of
		// 50 gives 20.
		return (Puffer != null && Puffer.LadungKwh > 0.0 && Puffer.LadungJeQuelle.TryGetValue(quelle, out value)) ? (Puffer.EntnahmeKwh * value / Puffer.LadungKwh) : 0.0;
	}

	/// <summary>Deckt die Sorptionsquelle von dieser Anlage?</summary>

	public bool BedientVon(int quelle)
	{
		return Quellen.Contains(quelle);
	}

	/// <summary>Ermittelt die leistung der quelle.</summary>

	public double QuellLeistungKw(int quelle, int h, Func<int, int, double> sonst)
	{
		// Without a positive nominal power, the fallback function decides, and a negative fallback
		// value is clamped to zero.
		if (!QuellLeistungNennKw.TryGetValue(quelle, out var value) || !(value > 0.0))
		{
			double num = ((sonst != null) ? sonst(quelle, h) : 0.0);
			return (num > 0.0) ? num : 0.0;
		}
		// Only a mask factor strictly between 0 and 1 scales the nominal power. For example, 200
		// kW at factor 0.5 gives 100, while any other factor returns the full 200.
		double num3 = (((QuellMaske.TryGetValue(quelle, out var value2) && value2 != null && h >= 0 && h < STUNDEN) ? value2.Faktor(h) : 1.0));
		if (!(num3 > 0.0) || !(num3 < 1.0))
		{
			return value;
		}
		return num3 * value;
	}

	/// <summary>Ermittelt den vorrangteil kwh.</summary>

	public double VorrangteilKwh(int h, double planKwh, Func<int, bool> imKreis, Func<int, int, double> sonst)
	{
		return VorrangteilKwh(h, planKwh, imKreis, sonst, null);
	}

	/// <summary>Ermittelt den vorrangteil kwh.</summary>

	public double VorrangteilKwh(int h, double planKwh, Func<int, bool> imKreis, Func<int, int, double> sonst, Dictionary<int, double> vergeben)
	{
		// No plan or no priority sources means no priority share.
		if (!(planKwh > 0.0) || Vorrang.Count == 0)
		{
			return 0.0;
		}
		double returnValue = 0.0;
		double returnValue2 = 0.0;
		double returnValue3 = 0.0;
		double returnValue4 = 0.0;
		bool returnValue5 = false;
		// For free sources, this sums remaining capacity, which is nominal power minus already
		// assigned power. Priority sources in the circuit go to the first sum, all other sources
		// to the second.
		foreach (int quelle in Quellen)
		{
			if (!QuelleFrei(quelle, h))
			{
				continue;
			}
			double val = QuellLeistungKw(quelle, h, sonst);
			double val2 = ((vergeben != null && vergeben.TryGetValue(quelle, out var value) && value > 0.0) ? value : 0.0);
			double value2 = ((val2 > 0.0) ? Math.Max(0.0, val - val2) : val);
			if (Vorrang.Contains(quelle) && (imKreis == null || imKreis(quelle)))
			{
				returnValue5 = true;
				returnValue += value2;
				returnValue3 += val;
				returnValue4 += val2;
			}
			else
			{
				returnValue2 += value2;
			}
		}
		if (!returnValue5)
		{
			return 0.0;
		}
		// Cases, in order. If priority sources have no nominal power, they take the whole plan. If
		// they have nothing left, they get zero. If other sources have capacity left, the plan is
		// split by remaining capacity; for example, plan 60 with 30 priority and 90 other capacity
		// gives 60 × 30 / 120 = 15. If only priority sources have capacity and some is already
		// assigned, they take up to their remaining capacity. Otherwise they take the plan.
		double val3 = ((!(returnValue3 > 0.0)) ? planKwh : ((!(returnValue > 0.0)) ? 0.0 : ((returnValue2 > 0.0) ? Math.Min(planKwh, Math.Min(returnValue, planKwh * returnValue / (returnValue + returnValue2))) : ((returnValue4 > 0.0) ? Math.Min(planKwh, returnValue) : planKwh))));
		if (vergeben != null)
		{
			VorrangteilVergeben(h, planKwh, val3, returnValue, returnValue2, imKreis, sonst, vergeben);
		}
		return val3;
	}

	/// <summary>Trägt den Vorranganteil in die Leistungsvergabe ein.</summary>

	private void VorrangteilVergeben(int h, double planKwh, double teil, double lv, double ln, Func<int, bool> imKreis, Func<int, int, double> sonst, Dictionary<int, double> vergeben)
	{
		// The non-priority part is the plan remainder, capped at the other sources' free capacity.
		// Both parts are spread in proportion to each source's remaining capacity.
		double val = Math.Min(Math.Max(0.0, planKwh - teil), ln);
		foreach (int quelle in Quellen)
		{
			if (!QuelleFrei(quelle, h))
			{
				continue;
			}
			double val2 = QuellLeistungKw(quelle, h, sonst);
			double val3 = ((vergeben.TryGetValue(quelle, out var value) && value > 0.0) ? value : 0.0);
			double num = Math.Max(0.0, val2 - val3);
			double num2 = ((Vorrang.Contains(quelle) && (imKreis == null || imKreis(quelle))) ? ((lv > 0.0) ? (teil * num / lv) : 0.0) : ((ln > 0.0) ? (val * num / ln) : 0.0));
			if (num2 > 0.0)
			{
				vergeben[quelle] = val3 + num2;
			}
		}
	}

	/// <summary>Ermittelt die der quelle.</summary>

	public double QuellAngebotKwh(int h, Dictionary<int, double> vergeben)
	{
		// Infinity means "no limit from assignments". It is returned when nothing is assigned,
		// when a free source lacks a nominal power, when no source is free, or when no free source
		// has an assignment yet.
		if (vergeben == null || vergeben.Count == 0)
		{
			return double.PositiveInfinity;
		}
		double num = 0.0;
		bool flag = false;
		bool flag2 = false;
		foreach (int quelle in Quellen)
		{
			if (QuelleFrei(quelle, h))
			{
				if (!QuellLeistungNennKw.TryGetValue(quelle, out var value) || !(value > 0.0))
				{
					return double.PositiveInfinity;
				}
				flag2 = true;
				double val = QuellLeistungKw(quelle, h, null);
				double val2 = ((vergeben.TryGetValue(quelle, out var value2) && value2 > 0.0) ? value2 : 0.0);
				if (val2 > 0.0)
				{
					flag = true;
				}
				num += Math.Max(0.0, val - val2);
			}
		}
		if (!(flag2 && flag))
		{
			return double.PositiveInfinity;
		}
		return num;
	}

	/// <summary>Trägt den plan in die Leistungsvergabe ein.</summary>

	public void PlanVergeben(int h, double planKwh, Func<int, int, double> sonst, Dictionary<int, double> vergeben)
	{
		// The plan, capped at total remaining capacity, is spread over free sources in proportion
		// to what each has left. For example, 40 and 60 left with a plan of 50 gives 20 and 30.
		if (vergeben == null || !(planKwh > 0.0))
		{
			return;
		}
		double num = 0.0;
		foreach (int quelle in Quellen)
		{
			if (QuelleFrei(quelle, h))
			{
				double val = ((vergeben.TryGetValue(quelle, out var value) && value > 0.0) ? value : 0.0);
				num += Math.Max(0.0, QuellLeistungKw(quelle, h, sonst) - val);
			}
		}
		if (!(num > 0.0))
		{
			return;
		}
		double val2 = Math.Min(planKwh, num);
		foreach (int quelle2 in Quellen)
		{
			if (QuelleFrei(quelle2, h))
			{
				double val3 = ((vergeben.TryGetValue(quelle2, out var value2) && value2 > 0.0) ? value2 : 0.0);
				double num2 = val2 * Math.Max(0.0, QuellLeistungKw(quelle2, h, sonst) - val3) / num;
				if (num2 > 0.0)
				{
					vergeben[quelle2] = val3 + num2;
				}
			}
		}
	}

	/// <summary>Kann die Quelle an dieser Stunde leisten?</summary>

	public bool QuelleFrei(int quelle, int h)
	{
		// Hours outside the year and sources without a mask are always free.
		if (!QuellMaske.TryGetValue(quelle, out var value) || value == null || h < 0 || h >= STUNDEN)
		{
			return true;
		}
		if (value.Aus(h))
		{
			return false;
		}
		// Only with a positive threshold factor does the mask also have to report a running CHP
		// for this hour.
		if (!QuellGrenzfaktor.TryGetValue(quelle, out var value2) || !(value2 > 0.0))
		{
			return true;
		}
		return value.BhkwLaeuft(h, value2);
	}

	/// <summary>Ermittelt die rest kwh.</summary>

	public double QuellRestKwh(int quelle, int h)
	{
		// Without a mask, a nominal power or a valid hour, the source is unlimited.
		if (!QuellMaske.TryGetValue(quelle, out var value) || value == null || h < 0 || h >= STUNDEN || !QuellNennKw.TryGetValue(quelle, out var value2) || !(value2 > 0.0))
		{
			return double.PositiveInfinity;
		}
		// A factor of 1 or more, or one that is not positive, also leaves the source unlimited.
		double num = value.Faktor(h);
		if (num >= 1.0 || !(num > 0.0))
		{
			return double.PositiveInfinity;
		}
		// The shared Quellbuch, when set, counts deliveries from every stage using it. Otherwise
		// only this stage's own bookings count. For example, factor 0.6, nominal 100 and 45 booked
		// leave 15.
		double num2 = (((Quellbuch ?? IstJeQuelle).TryGetValue(quelle, out var value3)) ? value3[h] : 0.0);
		double num3 = num * value2 - num2;
		if (!(num3 > 0.0))
		{
			return 0.0;
		}
		return num3;
	}

	/// <summary>True wenn die Quelle bedient wird und an dieser Stunde frei ist.</summary>

	public bool BedientFrei(int quelle, int h)
	{
		if (BedientVon(quelle))
		{
			return QuelleFrei(quelle, h);
		}
		return false;
	}

	/// <summary>Ermittelt die alle quellen gesperrt.</summary>

	public bool AlleQuellenGesperrt(int h)
	{
		// With no sources at all, the hour is not treated as locked.
		if (Quellen.Count > 0)
		{
			return Quellen.All((int q) => !QuelleFrei(q, h));
		}
		return false;
	}

	/// <summary>Plan für alle Stunden. Bedarfsreihen und Folge müssen vorher gesetzt sein.</summary>

	public void PlanRechnen()
	{
		// Every hour is planned from the demand series, and PlanUebernehmen adds it to Plan, Offen
		// and PlanKwh.
		if (!PlanBeginnen())
		{
			return;
		}
		for (int i = 0; i < STUNDEN; i++)
		{
			PlanUebernehmen(i, BedarfRaum[i], BedarfProzess[i], PlanDerStunde(i, BedarfRaum[i], BedarfProzess[i]));
		}
	}

	/// <summary>Macht die Vorbereitung für beginnen.</summary>

	private bool PlanBeginnen()
	{
		Sorptionsantrieb antrieb = Antrieb;
		if (antrieb == null || Maschine == null)
		{
			return false;
		}
		// Puts the drive into plan mode: no offer series, the plan supply temperature, and Plan as
		// the pause series.
		antrieb.AngebotKwh = null;
		antrieb.AntriebVorlaufC = PlanVorlaufC;
		antrieb.PauseReihe = Plan;
		return true;
	}

	/// <summary>Ermittelt die der stunde.</summary>

	private Sorptionsplanstunde PlanDerStunde(int h, double raumKwh, double prozessKwh)
	{
		// Demand is room plus process. Without demand, drive, cold and charge stay zero.
		double num = raumKwh + prozessKwh;
		double a_ = 0.0;
		double num2 = 0.0;
		double a_2 = 0.0;
		if (num > 0.0)
		{
			KaeltemaschinenStunde kaeltemaschinenStunde = Maschine.Stunde(h, num, Kaltwasser(h));
			a_ = ((kaeltemaschinenStunde.Sorption != null) ? kaeltemaschinenStunde.Sorption.AntriebKwh : 0.0);
			a_2 = ((kaeltemaschinenStunde.Sorption != null) ? kaeltemaschinenStunde.Sorption.KaelteKwh : 0.0);
			// Charging is planned only when the machine could make more cold than demanded. The
			// machine is then rerun at demand plus free storage space, capped at what is possible,
			// and the extra drive becomes the charge demand. For example, demand 100, possible 150
			// and space 80 run at 150; if drive rises from 40 to 60, 20 is planned for charging.
			double num3 = (Laedt ? LadeRaum() : 0.0);
			if (Laedt && num3 > 0.0 && kaeltemaschinenStunde.Sorption != null && kaeltemaschinenStunde.Sorption.KaelteMoeglichKwh > num + 1E-09)
			{
				double val3 = Math.Min(kaeltemaschinenStunde.Sorption.KaelteMoeglichKwh, num + num3);
				KaeltemaschinenStunde kaeltemaschinenStunde2 = Maschine.Stunde(h, val3, Kaltwasser(h));
				double num4 = ((kaeltemaschinenStunde2.Sorption != null) ? kaeltemaschinenStunde2.Sorption.AntriebKwh : 0.0);
				num2 = ((num4 > a_) ? (num4 - a_) : 0.0);
			}
		}
		double b_ = ((a_ > 0.0) ? a_ : 0.0);
		// The cold credited is capped at demand and counts only when the machine needs drive
		// energy.
		double val = ((b_ > 0.0) ? Math.Min(num, a_2) : 0.0);
		if (!(val > 0.0))
		{
			val = 0.0;
		}
		var (a_3, a_4) = Aufteilen(val, raumKwh, prozessKwh);
		return new Sorptionsplanstunde(b_, num2, a_3, a_4);
	}

	/// <summary>Macht die Vorbereitung für übernehmen.</summary>

	private void PlanUebernehmen(int h, double raumKwh, double prozessKwh, Sorptionsplanstunde p)
	{
		BedarfRaum[h] = raumKwh;
		BedarfProzess[h] = prozessKwh;
		// A zero charge amount leaves any earlier LadeOffen value in place.
		if (p.LadeOffenKwh != 0.0)
		{
			LadeOffen[h] = p.LadeOffenKwh;
		}
		Plan[h] = p.AntriebKwh;
		Offen[h] = Plan[h];
		// The IST temperature is cleared until NachstufeRechnen or NachstufeStundeRechnen
		// recomputes it from deliveries.
		IstVorlaufC[h] = double.NaN;
		PlanKwh += Plan[h];
	}

	/// <summary>Die drei Beträge einer Stunde, ohne etwas zu übernehmen.</summary>

	public Sorptionsplanstunde PlanStundeRechnen(int h, double raumKwh, double prozessKwh)
	{
		// Switches the drive into plan mode as a side effect, and treats negative demand as zero.
		if (h < 0 || h >= STUNDEN || !PlanBeginnen())
		{
			return default(Sorptionsplanstunde);
		}
		return PlanDerStunde(h, (raumKwh > 0.0) ? raumKwh : 0.0, (prozessKwh > 0.0) ? prozessKwh : 0.0);
	}

	/// <summary>Gesperrte Stunde: ohne Angebot bleibt nur der Puffer.</summary>

	public Sorptionsplanstunde PlanStundeGesperrt(int h, double raumKwh, double prozessKwh)
	{
		// Without a buffer, a locked hour has nothing and gets an empty plan.
		if (Puffer == null || h < 0 || h >= STUNDEN)
		{
			return default(Sorptionsplanstunde);
		}
		Sorptionsplanstunde result = PlanStundeRechnen(h, raumKwh, prozessKwh);
		if (!(result.AntriebKwh > 0.0))
		{
			return result;
		}
		// If the buffer holds enough for the full drive, the normal plan stands. If it holds
		// practically nothing, the hour is empty.
		double num = Puffer.NutzbarZuBeginn(h, this);
		if (num >= result.AntriebKwh)
		{
			return result;
		}
		if (!(num > 1E-09))
		{
			return default(Sorptionsplanstunde);
		}
		double num2 = ((raumKwh > 0.0) ? raumKwh : 0.0);
		double num3 = ((prozessKwh > 0.0) ? prozessKwh : 0.0);
		double t = Puffer.Temperatur();
		// Otherwise the machine is simulated with only the buffer energy, at the lower of the
		// buffer temperature and the plan temperature. A reduced hour plans no charging.
		var (val, a_) = KaelteAusAngebot(h, num2, num3, num, Sorptionskaeltemaschine.Endlich(t) ? Math.Min(t, PlanVorlaufC) : PlanVorlaufC, Plan);
		if (!(val > 0.0) || !(a_ > 0.0))
		{
			return default(Sorptionsplanstunde);
		}
		if (val >= result.KaelteRaumKwh + result.KaelteProzessKwh)
		{
			return result;
		}
		var (a_2, a_3) = Aufteilen(val, num2, num3);
		return new Sorptionsplanstunde(a_, 0.0, a_2, a_3);
	}

	/// <summary>Nur noch eine Stunde im L1-Treppenfahrplan: der Plan wird am Ladeangebot gedeckelt.</summary>

	public Sorptionsplanstunde PlanStundeGedeckelt(int h, double raumKwh, double prozessKwh, Sorptionsplanstunde p, double angebotKwh)
	{
		// The plan is kept when the offer already covers its drive or when no machine exists. An
		// offer of practically zero empties the hour.
		if (!(p.AntriebKwh > angebotKwh) || h < 0 || h >= STUNDEN || Antrieb == null || Maschine == null)
		{
			return p;
		}
		if (!(angebotKwh > 1E-09))
		{
			return default(Sorptionsplanstunde);
		}
		double num = ((raumKwh > 0.0) ? raumKwh : 0.0);
		double num2 = ((prozessKwh > 0.0) ? prozessKwh : 0.0);
		var (val, a_) = KaelteAusAngebot(h, num, num2, angebotKwh, PlanVorlaufC, Plan);
		if (!(val > 0.0) || !(a_ > 0.0))
		{
			return default(Sorptionsplanstunde);
		}
		// Cold from the capped offer never exceeds the cold of the uncapped plan.
		val = Math.Min(val, p.KaelteRaumKwh + p.KaelteProzessKwh);
		var (a_2, a_3) = Aufteilen(val, num, num2);
		return new Sorptionsplanstunde(a_, 0.0, a_2, a_3);
	}

	/// <summary>Kälte aus einem Antriebsangebot: rechnet für diese Stunde so, als gäbe es nur dieses Angebot.</summary>

	private (double Kaelte, double Antrieb) KaelteAusAngebot(int h, double r, double pr, double angebotKwh, double vorlaufC, double[] pauseReihe)
	{
		// The drive's four series are saved and restored in finally, so the simulation leaves the
		// drive as it was even if Maschine.Stunde throws.
		Sorptionsantrieb antrieb = Antrieb;
		double[] angebotKwh2 = antrieb.AngebotKwh;
		double[] angebotVorlaufC = antrieb.AngebotVorlaufC;
		double[] planKwh = antrieb.PlanKwh;
		double[] pauseReihe2 = antrieb.PauseReihe;
		try
		{
			if (_kappungAngebot == null)
			{
				_kappungAngebot = new double[STUNDEN];
			}
			if (_kappungVorlauf == null)
			{
				_kappungVorlauf = Enumerable.Repeat(double.NaN, STUNDEN).ToArray();
			}
			// The scratch arrays carry the offer only in hour h, which the finally block clears
			// again, so later calls see zeros and NaN elsewhere.
			_kappungAngebot[h] = angebotKwh;
			_kappungVorlauf[h] = vorlaufC;
			antrieb.AngebotKwh = _kappungAngebot;
			antrieb.AngebotVorlaufC = _kappungVorlauf;
			antrieb.PlanKwh = Plan;
			antrieb.PauseReihe = pauseReihe;
			KaeltemaschinenStunde kaeltemaschinenStunde = Maschine.Stunde(h, r + pr, Kaltwasser(h));
			// Results are capped at demand and at the offered drive energy.
			double a_ = ((kaeltemaschinenStunde.Sorption != null) ? Math.Min(kaeltemaschinenStunde.Sorption.KaelteKwh, r + pr) : 0.0);
			double a_2 = ((kaeltemaschinenStunde.Sorption != null) ? Math.Min(kaeltemaschinenStunde.Sorption.AntriebKwh, angebotKwh) : 0.0);
			return (Kaelte: a_, Antrieb: a_2);
		}
		finally
		{
			_kappungAngebot[h] = 0.0;
			_kappungVorlauf[h] = double.NaN;
			antrieb.AngebotKwh = angebotKwh2;
			antrieb.AngebotVorlaufC = angebotVorlaufC;
			antrieb.PlanKwh = planKwh;
			antrieb.PauseReihe = pauseReihe2;
		}
	}

	/// <summary>Wie viel Antriebsenergie der Kälteerzeuger aus dem Angebot machen kann.</summary>

	public double VerwertbarKwh(int h, double angebotKwh, double vorlaufNeuC = double.NaN)
	{
		if (h < 0 || h >= STUNDEN || !(angebotKwh > 0.0))
		{
			return 0.0;
		}
		// Without a machine, the whole offer counts as usable.
		if (Antrieb == null || Maschine == null)
		{
			return angebotKwh;
		}
		// Once the drive has booked up to the previous hour, its own record is used. Otherwise Ist
		// serves as the pause series.
		double[] pauseReihe = (Antrieb.GebuchtBis >= h - 1) ? null : Ist;
		// If the previous hour's run state matches the plan's and the offer reaches the plan
		// within the margin, the whole offer is usable without simulating.
		bool ohneLauf = h == 0 || !((pauseReihe ?? Antrieb.Kaelte_stuendlich)[h - 1] > 1E-09);
		bool ohnePlan = h == 0 || !(Plan[h - 1] > 1E-09);
		if (ohneLauf == ohnePlan && angebotKwh >= Plan[h] - Rechenrand.Zu(Plan[h]) - 1E-09)
		{
			return angebotKwh;
		}
		double val = ((BedarfRaum[h] > 0.0) ? BedarfRaum[h] : 0.0);
		double val2 = ((BedarfProzess[h] > 0.0) ? BedarfProzess[h] : 0.0);
		if (!(val + val2 > 0.0))
		{
			return 0.0;
		}
		// Only the part of the offer beyond what is already delivered arrives at the new
		// temperature. For example, Ist 20 at 80 (weight 1600) plus 10 more at 90 gives (1600 +
		// 900) / 30 ≈ 83.3.
		double val3 = angebotKwh - Ist[h];
		if (!(val3 > 0.0))
		{
			val3 = 0.0;
		}
		double value = (Sorptionskaeltemaschine.Endlich(vorlaufNeuC) ? vorlaufNeuC : PlanVorlaufC);
		double val4 = Ist[h] + val3;
		double vorlaufC = ((val4 > 0.0) ? ((_vorlaufGewicht[h] + val3 * value) / val4) : PlanVorlaufC);
		double num2 = KaelteAusAngebot(h, val, val2, angebotKwh, vorlaufC, pauseReihe).Antrieb;
		if (!(num2 > 0.0))
		{
			return 0.0;
		}
		return Math.Min(num2, angebotKwh);
	}

	/// <summary>Übernimmt eine Stunde des Eilplans.</summary>

	public void PlanStundeUebernehmen(int h, double raumKwh, double prozessKwh, Sorptionsplanstunde p)
	{
		if (h >= 0 && h < STUNDEN && Antrieb != null && Maschine != null)
		{
			PlanUebernehmen(h, (raumKwh > 0.0) ? raumKwh : 0.0, (prozessKwh > 0.0) ? prozessKwh : 0.0, p);
		}
	}

	/// <summary>Verteilt die Kälte nach Bedarf. rückwärts heißt: der Prozess zuerst.</summary>

	public static (double RaumKwh, double ProzessKwh) Aufteilen(double kaelteKwh, double raumKwh, double prozessKwh)
	{
		// Process demand is served first, and room gets the whole remainder. For example, 50 kWh
		// of cold with 30 process gives 30 process and 20 room.
		if (FOLGE == SorptionsKaeltefolge.ProzessVorRaum)
		{
			double num = Math.Min(kaelteKwh, prozessKwh);
			return (RaumKwh: kaelteKwh - num, ProzessKwh: num);
		}
		double num2 = Math.Min(kaelteKwh, raumKwh);
		return (RaumKwh: num2, ProzessKwh: kaelteKwh - num2);
	}

	/// <summary>Liefert bis zum Planrest der Stunde, in Brennstoff.</summary>

	public double Liefern(int quelle, int h, double kwh, double vorlaufC)
	{
		if (h < 0 || h >= STUNDEN || !(kwh > 0.0))
		{
			return 0.0;
		}
		// A delivery is capped by the offer, the unfilled plan and the source's remaining
		// capacity.
		double num = Math.Min(Math.Min(kwh, Offen[h]), QuellRestKwh(quelle, h));
		if (!(num > 0.0))
		{
			return 0.0;
		}
		Offen[h] -= num;
		return Buchen(quelle, h, num, vorlaufC);
	}

	/// <summary>Liefert bis zum Bedarf der Stunde, auch über den Plan hinaus; nur ein Ladebedarf.</summary>

	public double LiefernLadung(int quelle, int h, double kwh, double vorlaufC)
	{
		if (!Laedt || h < 0 || h >= STUNDEN || !(kwh > 0.0))
		{
			return 0.0;
		}
		// Refreshes this hour's charge demand first, when per-hour charging applies.
		LadeStellen(h);
		double num = Math.Min(Math.Min(kwh, LadeOffen[h]), QuellRestKwh(quelle, h));
		if (!(num > 0.0))
		{
			return 0.0;
		}
		LadeOffen[h] -= num;
		LadeIst[h] += num;
		LadeIstKwh += num;
		// Charge delivered before LadeStellen replanned this hour is recorded per source so that
		// LadungZurueckgeben can reverse it.
		if (_ladeUhr != h)
		{
			if (!_ladeVorab.TryGetValue(quelle, out var value))
			{
				_ladeVorab[quelle] = value = new double[STUNDEN];
			}
			value[h] += num;
		}
		return Buchen(quelle, h, num, vorlaufC);
	}

	/// <summary>Gibt nicht genutzte Ladung zurück, wenn der Plan abgewichen ist.</summary>

	public double LadungZurueckgeben(int h, Func<int, int, double, bool> zurueck)
	{
		if (_ladeVorab.Count == 0 || h < 0 || h >= STUNDEN || zurueck == null)
		{
			return 0.0;
		}
		double num = 0.0;
		foreach (double[] value in _ladeVorab.Values)
		{
			num += value[h];
		}
		if (!(num > 0.0))
		{
			return 0.0;
		}
		// Only charge that ended up as drive loss and was not taken by a store can go back. For
		// example, 10 pending, loss 5 and 8 not stored return 5.
		double num2 = ((Antrieb != null) ? Antrieb.Verlust_stuendlich[h] : 0.0);
		double num3 = Math.Min(num, Math.Min(LadeIst[h] - SpeicherAntrieb[h], num2));
		if (!(num3 > 1E-09))
		{
			return 0.0;
		}
		double num4 = num3 / num;
		double returnValue = 0.0;
		bool returnValue2 = false;
		// Sources are handled in key order, each with the same fraction of its pending amount.
		// With 6 and 4 pending and a fraction of 0.5, that is 3 and 2.
		foreach (KeyValuePair<int, double[]> item in _ladeVorab.OrderBy((KeyValuePair<int, double[]> x) => x.Key))
		{
			double num5 = num4 * item.Value[h];
			if (!(num5 > 0.0))
			{
				continue;
			}
			if (!zurueck(item.Key, h, num5))
			{
				returnValue2 = true;
				continue;
			}
			// The array exists because LiefernLadung booked this source through Buchen.
			double[] array = IstJeQuelle[item.Key];
			// The returned energy leaves at the hour's current mean temperature, or at the plan
			// temperature when that mean is unavailable.
			double val = ((array[h] > 0.0 && _vorlaufGewicht[h] > 0.0 && Ist[h] > 0.0) ? (_vorlaufGewicht[h] / Ist[h]) : PlanVorlaufC);
			array[h] -= num5;
			if (Quellbuch != null && Quellbuch.TryGetValue(item.Key, out var value))
			{
				value[h] -= num5;
			}
			Ist[h] -= num5;
			IstKwh -= num5;
			LadeIst[h] -= num5;
			LadeIstKwh -= num5;
			_vorlaufGewicht[h] -= num5 * val;
			if (_vorlaufJeQuelle.TryGetValue(item.Key, out var value2))
			{
				_vorlaufJeQuelle[item.Key] = value2 - num5 * val;
			}
			// Antrieb is non-null here, because otherwise the loss limit was zero and the method
			// returned earlier.
			Antrieb.Verlust_stuendlich[h] -= num5;
			Antrieb.VerlustKwh -= num5;
			Antrieb.Angebot_stuendlich[h] -= num5;
			Antrieb.AngebotJahrKwh -= num5;
			item.Value[h] -= num5;
			returnValue += num5;
		}
		if (returnValue > 0.0)
		{
			LadeRueckgabeKwh += returnValue;
			LadeRueckgabeStunden++;
		}
		if (returnValue2)
		{
			LadeStundenUngeloest++;
		}
		return returnValue;
	}

	/// <summary>Trägt eine gelieferte Energie in den Gang der Vorstufe ein.</summary>

	private double Buchen(int quelle, int h, double x, double vorlaufC)
	{
		// Every source delivery goes into Ist, the source's own array, the shared Quellbuch when
		// present, and both temperature sums.
		Ist[h] += x;
		IstKwh += x;
		if (!IstJeQuelle.TryGetValue(quelle, out var value))
		{
			IstJeQuelle[quelle] = value = new double[STUNDEN];
		}
		value[h] += x;
		if (Quellbuch != null)
		{
			if (!Quellbuch.TryGetValue(quelle, out var value2))
			{
				Quellbuch[quelle] = value2 = new double[STUNDEN];
			}
			value2[h] += x;
		}
		double num = (Sorptionskaeltemaschine.Endlich(vorlaufC) ? vorlaufC : PlanVorlaufC);
		_vorlaufGewicht[h] += x * num;
		_vorlaufJeQuelle[quelle] = (_vorlaufJeQuelle.TryGetValue(quelle, out var value3) ? value3 : 0.0) + x * num;
		return x;
	}

	public double VorlaufDerQuelle(int quelle)
	{
		if (!QuellVorlaufC.TryGetValue(quelle, out var value))
		{
			return PlanVorlaufC;
		}
		return value;
	}

	/// <summary>IST für alle Stunden, ohne den Leistungsverlust; der eigene Puffer bleibt unberührt.</summary>

	public void NachstufeRechnen()
	{
		// All IST temperatures are fixed before any hour runs, since the drive reads them as its
		// offer temperature series.
		if (!NachstufeBeginnen())
		{
			return;
		}
		for (int i = 0; i < STUNDEN; i++)
		{
			IstVorlaufC[i] = ((Ist[i] > 0.0) ? (_vorlaufGewicht[i] / Ist[i]) : double.NaN);
		}
		for (int j = 0; j < STUNDEN; j++)
		{
			NachstufeDerStunde(j);
		}
		Gerechnet = true;
	}

	/// <summary>Macht die Vorbereitung für beginnen.</summary>

	private bool NachstufeBeginnen()
	{
		Sorptionsantrieb antrieb = Antrieb;
		if (antrieb == null || Maschine == null)
		{
			return false;
		}
		// Puts the drive into IST mode: Ist and IstVorlaufC as the offer, Plan as the plan, and no
		// pause series.
		antrieb.AngebotKwh = Ist;
		antrieb.AngebotVorlaufC = IstVorlaufC;
		antrieb.PlanKwh = Plan;
		antrieb.PauseReihe = null;
		return true;
	}

	/// <summary>Macht eine einzelne Stunde der IST-Stufe.</summary>

	private void NachstufeDerStunde(int h)
	{
		Sorptionsantrieb antrieb = Antrieb;
		double num = BedarfRaum[h] + BedarfProzess[h];
		// Hours without demand and without delivery are skipped entirely.
		if (!(num > 0.0) && !(Ist[h] > 0.0))
		{
			return;
		}
		KaeltemaschinenStunde kaeltemaschinenStunde = (((!(num > 0.0)) ? new KaeltemaschinenStunde() : Maschine.Stunde(h, num, Kaltwasser(h))));
		SorptionsLaufstunde sorptionsLaufstunde = kaeltemaschinenStunde.Sorption;
		if (sorptionsLaufstunde == null)
		{
			// Without a sorption run, for example with deliveries but no demand, the whole
			// delivery is booked as offer and as loss.
			sorptionsLaufstunde = new SorptionsLaufstunde
			{
				LastKwh = ((num > 0.0) ? num : 0.0),
				AntriebPlanKwh = Plan[h],
				AngebotKwh = Ist[h],
				VerlustKwh = Ist[h]
			};
		}
		SorptionsLaufstunde laufstunde = sorptionsLaufstunde;
		antrieb.Buchen(h, laufstunde);
		var (val, val2) = Aufteilen(laufstunde.KaelteKwh, BedarfRaum[h], BedarfProzess[h]);
		KaelteRaum[h] = val;
		KaelteProzess[h] = val2;
		double val3 = ((kaeltemaschinenStunde.Sorption != null) ? kaeltemaschinenStunde.HilfsstromKwh : 0.0);
		Strom[h] = val3;
		StromKwh += val3;
		// The cooling-tower hour is kept only when the machine has its own tower and produced
		// cold.
		Rueckkuehlung[h] = kaeltemaschinenStunde.MitRueckkuehlwerk && laufstunde.KaelteKwh > 0.0 ? kaeltemaschinenStunde.Rueckkuehlung : null;
		// Only hours with lost drive energy can yield cold for a store.
		if (kaeltemaschinenStunde.Sorption != null && laufstunde.KaelteKwh > 0.0 && laufstunde.VerlustKwh > 1E-09)
		{
			UeberschussRechnen(h, kaeltemaschinenStunde, laufstunde);
		}
	}

	/// <summary>Eine Stunde der IST-Stufe mit eigenen Bedarfsreihen, für bedarfsbestandige Nachläufe.</summary>

	public void NachstufeStundeRechnen(int h, double raumKwh, double prozessKwh)
	{
		if (h >= 0 && h < STUNDEN && NachstufeBeginnen())
		{
			BedarfRaum[h] = ((raumKwh > 0.0) ? raumKwh : 0.0);
			BedarfProzess[h] = ((prozessKwh > 0.0) ? prozessKwh : 0.0);
			IstVorlaufC[h] = ((Ist[h] > 0.0) ? (_vorlaufGewicht[h] / Ist[h]) : double.NaN);
			NachstufeDerStunde(h);
		}
	}

	/// <summary>Die IST-Stufe abschließen: der letzte Rechenstand steht schon; wird der IST-Plan des Speichers erst danach fortgeschrieben, macht ein erneuter Kreislauf den Abschluss ungültig.</summary>

	public void NachstufeAbschliessen()
	{
		if (Antrieb != null && Maschine != null)
		{
			NachstufeBeginnen();
			Gerechnet = true;
		}
	}

	/// <summary>Jede Speicherstunde wird am Vortag danach beurteilt, wie sie dann läge.</summary>

	public void LadeJeStundeBeginnen()
	{
		// Hours already charged before per-hour mode was switched on are counted as charged
		// without a fill level.
		LadeJeStunde = true;
		for (int i = 0; i < STUNDEN; i++)
		{
			if (LadeIst[i] > 0.0)
			{
				LadeStundenOhneFuellstand++;
			}
		}
	}

	/// <summary>Freier Platz im Speicher; ohne Abfrage die volle Ladekapazität.</summary>

	private double LadeRaum()
	{
		if (LadeFrei == null)
		{
			return LadeKapazitaetKwh;
		}
		double num = LadeFrei();
		if (!(num > 0.0))
		{
			return 0.0;
		}
		return num;
	}

	/// <summary>An der Grenze zur nächsten Stunde wird die Aufladung dieser Stunde am dann schon laufenden Tag geplant.</summary>

	public void LadeStellen(int h)
	{
		// Runs at most once per hour, in increasing order, and only in per-hour charging mode with
		// a fill-level query.
		if (!LadeJeStunde || !Laedt || LadeFrei == null || h <= _ladeUhr || h < 0 || h >= STUNDEN)
		{
			return;
		}
		// If the cold calculation has not yet reached the previous hour, no fill level is known.
		// An hour with open charge demand and no charge delivered is then counted once.
		if (KaeltestundeBis != h - 1)
		{
			if (h > _ladeUhrOhne && LadeOffen[h] > 0.0 && !(LadeIst[h] > 0.0))
			{
				_ladeUhrOhne = h;
				LadeStundenOhneFuellstand++;
			}
			return;
		}
		_ladeUhr = h;
		Sorptionsantrieb antrieb = Antrieb;
		if (antrieb == null || Maschine == null)
		{
			return;
		}
		double[] angebotKwh = antrieb.AngebotKwh;
		double[] angebotVorlaufC = antrieb.AngebotVorlaufC;
		double[] pauseReihe = antrieb.PauseReihe;
		double antriebVorlaufC = antrieb.AntriebVorlaufC;
		try
		{
			// Plan mode is set temporarily to recompute the charge demand with the current free
			// space. The drive's earlier settings, including its supply temperature, are restored
			// in finally.
			antrieb.AngebotKwh = null;
			antrieb.AntriebVorlaufC = PlanVorlaufC;
			antrieb.PauseReihe = Plan;
			// Charge already delivered in this hour is subtracted, and the result is floored at
			// zero.
			double val = PlanDerStunde(h, BedarfRaum[h], BedarfProzess[h]).LadeOffenKwh - LadeIst[h];
			LadeOffen[h] = ((val > 0.0) ? val : 0.0);
		}
		finally
		{
			antrieb.AngebotKwh = angebotKwh;
			antrieb.AngebotVorlaufC = angebotVorlaufC;
			antrieb.AntriebVorlaufC = antriebVorlaufC;
			antrieb.PauseReihe = pauseReihe;
		}
	}

	/// <summary>Noch nicht aufgenommenes Ladeangebot einer Stunde.</summary>

	public double LadeangebotOffen(int h)
	{
		if (h < 0 || h >= STUNDEN || !(Ladeangebot[h] - Speicherladung[h] > 0.0))
		{
			return 0.0;
		}
		return Ladeangebot[h] - Speicherladung[h];
	}

	/// <summary>Rechnet die Überschussstunde mit dem Ladeangebot nach: ohne die Hilfsstromlast zu prüfen taucht sie im eigenen Hilfsstrom auf und kommt doppelt in den Lauf.</summary>

	private void UeberschussRechnen(int h, KaeltemaschinenStunde standard, SorptionsLaufstunde standardSorption)
	{
		// The machine is rerun at its possible cold. The extra cold counts only if its extra drive
		// is no more than the lost drive energy, within the margin.
		double num = standardSorption.KaelteMoeglichKwh;
		if (!(num > standardSorption.KaelteKwh + 1E-09))
		{
			return;
		}
		KaeltemaschinenStunde kaeltemaschinenStunde = Maschine.Stunde(h, num, Kaltwasser(h));
		SorptionsLaufstunde sorption = kaeltemaschinenStunde.Sorption;
		if (sorption == null)
		{
			return;
		}
		double num2 = sorption.KaelteKwh - standardSorption.KaelteKwh;
		double num3 = sorption.AntriebKwh - standardSorption.AntriebKwh;
		if (!(num2 > 1E-09) || num3 < 0.0 || num3 > standardSorption.VerlustKwh + Rechenrand.Zu(standardSorption.VerlustKwh))
		{
			return;
		}
		// For example, cold 80, possible 100, extra drive 12 and loss 15 give a charge offer of 20
		// with 12 kWh of drive. The extra auxiliary power, when positive, belongs to it.
		double num4 = kaeltemaschinenStunde.HilfsstromKwh - standard.HilfsstromKwh;
		Ladeangebot[h] = num2;
		_ladeAntrieb[h] = Math.Min(num3, standardSorption.VerlustKwh);
		_ladeStrom[h] = ((num4 > 0.0) ? num4 : 0.0);
		LadeangebotKwh += num2;
	}

	/// <summary>Gibt das Ladeangebot dem aufnehmenden Behälter mit; nur soviel, wie der Behälter aufnehmen kann binden auch Antriebsenergie und Hilfsstrom.</summary>

	public double SpeicherKaelteAufnehmen(int h, double kwh)
	{
		double num = Math.Min(kwh, LadeangebotOffen(h));
		if (!(num > 0.0))
		{
			return 0.0;
		}
		// Drive and auxiliary power follow the share taken. For example, taking 10 of an offer of
		// 20 binds 6 of 12 kWh of drive.
		double num2 = num / Ladeangebot[h];
		double num3 = num2 * _ladeAntrieb[h];
		double num4 = num2 * _ladeStrom[h];
		Speicherladung[h] += num;
		SpeicherladungKwh += num;
		SpeicherAntrieb[h] += num3;
		SpeicherAntriebKwh += num3;
		SpeicherStrom[h] += num4;
		SpeicherStromKwh += num4;
		Sorptionsantrieb antrieb = Antrieb;
		if (antrieb != null)
		{
			// The drive booked to the store is capped at the remaining loss, which is then reduced
			// by that amount.
			double num5 = ((antrieb.Verlust_stuendlich[h] > 0.0) ? antrieb.Verlust_stuendlich[h] : 0.0);
			if (num3 > num5)
			{
				SpeicherAntrieb[h] -= num3 - num5;
				SpeicherAntriebKwh -= num3 - num5;
				num3 = num5;
			}
			antrieb.Verlust_stuendlich[h] -= num3;
			antrieb.VerlustKwh -= num3;
		}
		return num;
	}

	/// <summary>Mittelt die Vorlauftemperatur des Puffers und aller Vorstufen je Quelle.</summary>

	public double? VorlaufMittel(int quelle)
	{
		// Returns null when the source has neither deliveries nor a buffer share.
		double num = PufferanteilDerQuelle(quelle);
		if (!IstJeQuelle.TryGetValue(quelle, out var value) && !(num > 0.0))
		{
			return null;
		}
		double num2 = ((value != null) ? value.Sum() : 0.0);
		double a_ = (_vorlaufJeQuelle.TryGetValue(quelle, out var value2) ? value2 : 0.0);
		// The buffer's temperature sum is apportioned to the source by its share of the buffer
		// withdrawal.
		if (num > 0.0 && Puffer.EntnahmeKwh > 0.0)
		{
			a_ += num * _vorlaufPuffer / Puffer.EntnahmeKwh;
			num2 += num;
		}
		if (!(num2 > 0.0))
		{
			return null;
		}
		return a_ / num2;
	}

	/// <summary>Messung für das unabhängige Gegenmessen.</summary>

	public double IstDerQuelle(int quelle)
	{
		// Own deliveries of the source plus its share of the buffer withdrawal.
		return ((IstJeQuelle.TryGetValue(quelle, out var value) ? value.Sum() : 0.0)) + PufferanteilDerQuelle(quelle);
	}

	/// <summary>Prüft der Vorstufe auf Abweichungen. Tol ist der Qualitätsrand, den die Maschine nutzt; Stunden innerhalb des Randes sind Rundungsabdrift und stehen nicht in der Probe.</summary>

	public (int Stunden, double Groesste) Probe()
	{
		Sorptionsantrieb antrieb = Antrieb;
		if (antrieb == null)
		{
			return (Stunden: 0, Groesste: 0.0);
		}
		int returnValue = 0;
		double a_ = 0.0;
		// Each hour is checked for several conditions: the cooling-tower heat equals cold plus
		// drive plus auxiliary power; Ist equals drive plus loss plus stored drive; the sources
		// and the buffer add up to Ist; deliveries without charging stay at the plan; cold stays
		// at demand; stored cold stays within the offer; and the loss is not negative. Each check
		// allows its margin.
		for (int i = 0; i < STUNDEN; i++)
		{
			double num = Math.Abs(antrieb.Rueckkuehl_stuendlich[i] - (antrieb.Kaelte_stuendlich[i] + antrieb.Antrieb_stuendlich[i] + antrieb.Hilfsstrom_stuendlich[i]));
			double num2 = Math.Abs(Ist[i] - (antrieb.Antrieb_stuendlich[i] + antrieb.Verlust_stuendlich[i] + SpeicherAntrieb[i]));
			double num3 = 0.0;
			foreach (double[] value in IstJeQuelle.Values)
			{
				num3 += value[i];
			}
			if (Puffer != null)
			{
				num3 += Puffer.Entnahme[i];
			}
			double num4 = Math.Abs(num3 - Ist[i]);
			double num5 = Ist[i] - LadeIst[i] - Plan[i];
			double num6 = BedarfRaum[i] + BedarfProzess[i];
			double num7 = antrieb.Kaelte_stuendlich[i] - num6;
			if (Speicherladung[i] > Ladeangebot[i] + Rechenrand.Zu(Ladeangebot[i]) + 1E-09 || antrieb.Verlust_stuendlich[i] < (0.0 - (Rechenrand.Zu(Ist[i]) + 1E-09)) || num > Rechenrand.Zu(antrieb.Rueckkuehl_stuendlich[i]) || num2 > Rechenrand.Zu(Ist[i]) || num4 > Rechenrand.Zu(Ist[i]) || (num5 > 0.0 && !Rechenrand.SchwelleErreicht(Plan[i], Ist[i] - LadeIst[i])) || (num7 > 0.0 && !Rechenrand.SchwelleErreicht(num6, antrieb.Kaelte_stuendlich[i])))
			{
				returnValue++;
				// The largest deviation is taken over the failed hours only.
				double num8 = Math.Max(Math.Max(num, num2), Math.Max(num4, Math.Max(num5, num7)));
				if (num8 > a_)
				{
					a_ = num8;
				}
			}
		}
		return (Stunden: returnValue, Groesste: a_);
	}

	/// <summary>Ermittelt die der kaltwasser.</summary>

	private double Kaltwasser(int h)
	{
		// Missing or short chilled-water series fall back to the machine's fixed chilled-water
		// temperature.
		if (KaltwasserC == null || h >= KaltwasserC.Length)
		{
			return Maschine.Kaltwassertemperatur;
		}
		return KaltwasserC[h];
	}
}
