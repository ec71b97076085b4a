/*
 * Holds surfaces of building components, with polygon and normal as JSON text, tilt and azimuth in
 * degrees and area in m², plus optional links added through init properties; a set bundles room
 * bodies with these surfaces.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

internal sealed record Bauteilflaechenzeile(
	string Quellkennung,
	string Bauteilkennung,
	string Raumkennung,
	string Elternkennung,
	string Geschoss,
	string PolygonJson,
	string NormaleJson,
	double NeigungGrad,
	double AzimutGrad,
	double FlaecheM2,
	string Randgruppe,
	string ArtVermutet,
	bool Vereinfacht,
	string Herkunft,
	string Vermerke)
{
	internal int ID { get; init; }

	/// <summary>
	/// The nullable links stay null unless an initializer sets them.
	/// </summary>
	internal int? IdBauteil { get; init; }

	internal int? IdRaumgrundriss { get; init; }

	internal int? IdZone { get; init; }

	internal int? IdElternflaeche { get; init; }

	internal string Flaechenname { get; init; }

	internal string Typname { get; init; }

	/// <summary>U-Wert des Aufbaus der Fläche aus der Datei in W/(m²·K); null ohne Angabe.</summary>
	internal double? UWert { get; init; }

	/// <summary>g-Wert des Fenstertyps der Fläche aus der Datei; null ohne Angabe.</summary>
	internal double? GWert { get; init; }
}

internal sealed record Bauteilflaechensatz(IReadOnlyList<Raumkoerperzeile> Koerper, IReadOnlyList<Bauteilflaechenzeile> Flaechen)
{
	internal static Bauteilflaechensatz Leer { get; } = new(Array.Empty<Raumkoerperzeile>(), Array.Empty<Bauteilflaechenzeile>());

	/// <summary>
	/// Null lists count as zero, so a set with Koerper null and no surfaces is also empty; one
	/// entry in either list makes it false.
	/// </summary>
	internal bool Leerlauf => (Koerper?.Count ?? 0) == 0 && (Flaechen?.Count ?? 0) == 0;
}
