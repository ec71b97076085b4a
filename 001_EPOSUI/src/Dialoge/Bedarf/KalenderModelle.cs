using System.Collections.Generic;


namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Pure Modell-Records des Wochenbasis-Kalenders. <see cref="KalenderRastertag"/> ist der
/// aufgelöste Rasterinhalt für einen konkreten Datumsbereich, <see cref="KalenderZuordnungszeile"/>
/// der rein semantische Inhalt einer Wirkungszeile. Reine Daten ohne JS-Interop.
/// </summary>
public sealed record KalenderProfilort(
	KonditionierungOrt Ort,
	int? Rang = null,
	long? IdWoche = null
	)
	{
	}

/// <summary>
/// Tägliche/wöchentliche Normalisierungswoche (Kalenderblatt-Wochenprofil). Rang wie bei
/// <see cref="KalenderProfilort"/>.
/// </summary>
public sealed record KalenderWochenprofil(
	int? Rang,
	string Name,
	double[] Werte,
	long? IdWoche = null
	)
	{
	/// <summary>Standardwoche (kein Rang, nicht als eigene Woche registriert) — <c>true</c>.</summary>
	public bool IstStandardwoche => Rang is null && IdWoche is null;

	/// <summary>Benannte Woche (mit eigener Wochen-Id registriert).</summary>
	public bool IstBenannt => IdWoche is not null;
	}

/// <summary>
/// Pinselstrich über den Rasterinhalt: jede Zelle trägt ihre Tag-/Stunden-Koordinaten und den
/// Strichwert. Werte entsprechen TagVon/TagBis/StundeVon/StundeBis des Anzeigeformats.
/// </summary>
public sealed record KalenderPinselstrich(
	int TagVon,
	int TagBis,
	int StundeVon,
	int StundeBis,
	double? Wert
	)
	{
	}

/// <summary>
/// Wirkung einer Raster-Abfolge: entspricht einer Zeile im äußeren Speicherformat.
/// </summary>
public sealed record KalenderZuordnungszeile(
	KalenderZeilenschluessel Schluessel,
	int ErsterTag,
	IReadOnlyList<KonditionierungGroesse> GiltFuer,
	IReadOnlyDictionary<KonditionierungGroesse, int> Raenge,
	KalenderWirkungsangabe Wirkung,
	bool IstFerien,
	int Maske = 31,
	bool IstGemeinsam = false,
	long? IdWoche = null
	)
	{
	/// <summary>Eintragung an einem einzelnen Rasterblatt — <c>true</c>.</summary>
	public bool IstEinzeltag => Schluessel.IstEinzeltag;
	}

/// <summary>
/// Vorberechneter Kalenderwochen-Rastertag. Die wochenbasisabhängige Wirkung ist NICHT
/// enthalten.
/// </summary>
public sealed record KalenderRastertag(
	int Tag,
	int Monat,
	int TagImMonat,
	int Wochentag,
	KalenderTagart Art,
	string Quelle,
	KalenderZeilenschluessel Schluessel
	)
	{
	}
