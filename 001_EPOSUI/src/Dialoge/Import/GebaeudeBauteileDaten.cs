using System;
using System.Collections.Generic;
using WindowsFormsApplication1;

#nullable enable

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Holds one imported component row as raw text. Nothing here parses the area, U-value, azimuth or
/// tilt, so callers must convert them. Kennung may be omitted, and then it is null.
/// </summary>
public sealed record GebaeudeBauteilzeileDaten(
	string Bezeichner,
	string Art,
	string Flaeche,
	string UWert,
	string Azimut,
	string Neigung,
	string Randbedingung,
	string HerkunftText,
	string HerkunftSchluessel,
	string? Kennung = null)
{
	/// <summary>
	/// The constructor parameters are copied into these fields. The explicit init properties below
	/// replace the ones a positional record would generate, so initializers and `with` expressions
	/// write through the same fields.
	/// </summary>
	string bezeichner = Bezeichner;
	string art = Art;
	string flaeche = Flaeche;
	string uWert = UWert;
	string azimut = Azimut;
	string neigung = Neigung;
	string randbedingung = Randbedingung;
	string herkunftText = HerkunftText;
	string herkunftSchluessel = HerkunftSchluessel;
	string? kennung = Kennung;

	public string Bezeichner
	{
		get => bezeichner;
		init => bezeichner = value;
	}

	public string Art
	{
		get => art;
		init => art = value;
	}

	public string Flaeche
	{
		get => flaeche;
		init => flaeche = value;
	}

	public string UWert
	{
		get => uWert;
		init => uWert = value;
	}

	public string Azimut
	{
		get => azimut;
		init => azimut = value;
	}

	public string Neigung
	{
		get => neigung;
		init => neigung = value;
	}

	public string Randbedingung
	{
		get => randbedingung;
		init => randbedingung = value;
	}

	public string HerkunftText
	{
		get => herkunftText;
		init => herkunftText = value;
	}

	public string HerkunftSchluessel
	{
		get => herkunftSchluessel;
		init => herkunftSchluessel = value;
	}

	public string? Kennung
	{
		get => kennung;
		init => kennung = value;
	}
}

/// <summary>
/// This record has no constructor parameters and gets its values through object initializers.
/// Record equality compares the list fields by reference, so two instances whose rows are equal but
/// held in different list objects are not equal.
/// </summary>
public sealed record GebaeudeBauteileDaten()
{
	/// <summary>
	/// A default instance reports Moeglich as false, with empty texts and empty lists.
	/// </summary>
	bool moeglich = false;
	string ablehnung = "";
	string kopftext = "";
	IReadOnlyList<GebaeudeBauteilzeileDaten> zeilen = Array.Empty<GebaeudeBauteilzeileDaten>();
	/// <summary>
	/// Profil has no usable default and reads null until an initializer sets it.
	/// </summary>
	Katalogfilterprofil profil = null!;
	IReadOnlyList<Katalogfilterzeile> liste = Array.Empty<Katalogfilterzeile>();
	string innenweg = "";
	string waermebruecke = "";
	IReadOnlyList<GebaeudeImportMeldung> meldungen = Array.Empty<GebaeudeImportMeldung>();

	public bool Moeglich
	{
		get => moeglich;
		init => moeglich = value;
	}

	public string Ablehnung
	{
		get => ablehnung;
		init => ablehnung = value;
	}

	public string Kopftext
	{
		get => kopftext;
		init => kopftext = value;
	}

	/// <summary>
	/// Zeilen, Liste and Meldungen start as empty arrays rather than null, so a caller can
	/// enumerate them without a check unless an initializer assigns null.
	/// </summary>
	public IReadOnlyList<GebaeudeBauteilzeileDaten> Zeilen
	{
		get => zeilen;
		init => zeilen = value;
	}

	public Katalogfilterprofil Profil
	{
		get => profil;
		init => profil = value;
	}

	public IReadOnlyList<Katalogfilterzeile> Liste
	{
		get => liste;
		init => liste = value;
	}

	public string Innenweg
	{
		get => innenweg;
		init => innenweg = value;
	}

	public string Waermebruecke
	{
		get => waermebruecke;
		init => waermebruecke = value;
	}

	public IReadOnlyList<GebaeudeImportMeldung> Meldungen
	{
		get => meldungen;
		init => meldungen = value;
	}
}
