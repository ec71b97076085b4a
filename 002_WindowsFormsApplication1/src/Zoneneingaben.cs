namespace WindowsFormsApplication1;

/// <summary>
/// Die Werte einer Zone, die in die Rechnung eingehen. Ein leerer Wert (null) heißt: die Zone
/// übernimmt die Vorgabe des Gebäudes bzw. des Verfahrens.
/// </summary>
public sealed record Zoneneingaben(
    double? Nutzflaeche = null,
    double? Raumhoehe = null,
    double? Volumen = null,
    bool IstBeheizt = true,
    double? SollTag = null,
    double? SollNacht = null,
    double? SollWochenende = null,
    double? SollFerien = null,
    double? Maximaleraumtemperatur = null,
    double? HeizungStrahlungsanteil = null,
    double? HeizleistungMaxKw = null,
    double? LuftwechselInfiltration = null,
    double? LuftwechselNutzer = null,
    double? InterneWaermegewinne = null,
    double? Bewohner = null,
    string? UebergabeArt = null,
    double? UebergabeExponent = null,
    double? UebergabeLeistungNennKw = null,
    double? AuslegungVorlaufC = null,
    double? AuslegungRuecklaufC = null,
    double? AuslegungRaumtemperaturC = null,
    double? ReglerProportionalbandK = null,
    bool? KuehlungAktiv = null,
    double? KuehlSollwert = null,
    double? KuehlSollwertNacht = null,
    double? KuehlleistungMaxKw = null,
    string? KuehlUebergabeArt = null,
    double? KuehlUebergabeExponent = null,
    double? KuehlUebergabeLeistungNennKw = null,
    int? VorheizzeitH = null,
    double? Waermerueckgewinnung = null);
