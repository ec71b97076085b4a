using System.Linq;
using KiKern;

namespace WindowsFormsApplication1;

public static partial class KiDialoge
{
    /// <summary>Zwei-Stufen-CSV-Import (Stufe 2) — die Maske als KiDialog
    /// (Form_GanglinieImportOptionen)</summary>
    private static KiDialog GanglinieImportOptionen() => new("Form_GanglinieImportOptionen",
        KiDialogTexte.MaskeGanglinieImportOptionen, new[]
    {
        new KiDialogFeld("trennzeichen", "GanglinieImportOptionenKiSicht.Trennzeichen",
            KiDialogTexte.GioTrennzeichenName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GioTrennzeichenErl),
        new KiDialogFeld("dezimaltrenner", "GanglinieImportOptionenKiSicht.Dezimaltrenner",
            KiDialogTexte.GioDezimalName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GioDezimalErl),
        new KiDialogFeld("wertspalte", "GanglinieImportOptionenKiSicht.Wertspalte",
            KiDialogTexte.GioWertspalteName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GioWertspalteErl),
        new KiDialogFeld("zeitspalte", "GanglinieImportOptionenKiSicht.Zeitspalte",
            KiDialogTexte.GioZeitspalteName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GioZeitspalteErl),
        new KiDialogFeld("einheit", "GanglinieImportOptionenKiSicht.Einheit",
            KiDialogTexte.GioEinheitName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GioEinheitErl),
        new KiDialogFeld("raster", "GanglinieImportOptionenKiSicht.Raster",
            KiDialogTexte.GioRasterName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GioRasterErl),
        new KiDialogFeld("konvention", "GanglinieImportOptionenKiSicht.Konvention",
            KiDialogTexte.GioKonventionName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GioKonventionErl),
        new KiDialogFeld("blatt", "GanglinieImportOptionenKiSicht.Blatt",
            KiDialogTexte.GioBlattName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GioBlattErl),
        new KiDialogFeld("kopfzeile", "GanglinieImportOptionenKiSicht.Kopfzeile",
            KiDialogTexte.GioKopfzeileName, KiParameterTyp.Ja_Nein,
            KiDialogTexte.GioKopfzeileErl),
        new KiDialogFeld("erste_datenzeile", "GanglinieImportOptionenKiSicht.ErsteDatenzeile",
            KiDialogTexte.GioErsteDatenzeileName, KiParameterTyp.Ganzzahl,
            KiDialogTexte.GioErsteDatenzeileErl),
        new KiDialogFeld("zeilenzahl", "GanglinieImportOptionenKiSicht.Zeilenzahl",
            KiDialogTexte.GioZeilenzahlName, KiParameterTyp.Ganzzahl,
            KiDialogTexte.GioZeilenzahlErl),
        new KiDialogFeld("jahr", "GanglinieImportOptionenKiSicht.Jahr",
            KiDialogTexte.GioJahrName, KiParameterTyp.Ganzzahl,
            KiDialogTexte.GioJahrErl),
        new KiDialogFeld("bildart", "GanglinieImportOptionenKiSicht.Bildart",
            KiDialogTexte.GioBildartName, KiParameterTyp.Zeichenkette,
            KiDialogTexte.GioBildartErl, wertfest: true, zielfeld: true),
    });

    /// <summary>Spotpreis-Import — die Maske als KiDialog</summary>
    private static KiDialog SpotpreisImport() => new("Form_SpotpreisImport",
        KiDialogTexte.MaskeSpotpreisImport, new[]
    {
        new KiDialogFeld("bezeichnung", "SpotpreisImportKiSicht.Bezeichnung",
            KiDialogTexte.SpotBezeichnerName, KiParameterTyp.Zeichenkette,
            KiDialogTexte.SpotBezeichnerErl, wertfest: true),
        new KiDialogFeld("fuer_alle_projekte", "SpotpreisImportKiSicht.FuerAlleProjekte",
            KiDialogTexte.SpotStammName, KiParameterTyp.Ja_Nein,
            KiDialogTexte.SpotStammErl),
        new KiDialogFeld("jahr", "SpotpreisImportKiSicht.Jahr",
            KiDialogTexte.GioJahrName, KiParameterTyp.Ganzzahl,
            KiDialogTexte.SpotJahrErl, wertfest: true, zielfeld: true),
    });

    /// <summary>Import-Konflikt-Tabelle — je Zeile Aktion und Name</summary>
    private static KiDialog ImportKonflikte() => new("Form_ImportKonflikte",
        KiDialogTexte.MaskeImportKonflikte, new[]
    {
        new KiDialogFeld("aktion", "ImportKonflikteKiSicht.Zeilen[].Aktion",
            KiDialogTexte.IkfAktionName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.IkfAktionErl, fehlerhinweis: "Nummer"),
        new KiDialogFeld("name", "ImportKonflikteKiSicht.Zeilen[]." + EINHEITENKENNZEICHEN,
            KiDialogTexte.IkfNameName, KiParameterTyp.Zeichenkette,
            KiDialogTexte.IkfNameErl, wertfest: true, fehlerhinweis: "Nummer"),
    });

    /// <summary>Vorlagen aus einem anderen PELLABEX-Projekt übernehmen</summary>
    private static KiDialog VorlagenUebernahme() => new("Form_VorlagenUebernahme",
        KiDialogTexte.MaskeVorlagenUebernahme, new[]
    {
        new KiDialogFeld("zielprojekt", "VorlagenUebernahmeKiSicht.Zielprojekt",
            KiDialogTexte.KuebZielName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.KuebZielErl),
        new KiDialogFeld("quelle", "VorlagenUebernahmeKiSicht.Quelle",
            KiDialogTexte.KuebQuelleName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.KuebQuelleErl),
        new KiDialogFeld("kategorie", "VorlagenUebernahmeKiSicht.Kategorie",
            KiDialogTexte.KuebKategorieName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.KuebKategorieErl),
        new KiDialogFeld("variante", "VorlagenUebernahmeKiSicht.Variante",
            KiDialogTexte.KuebVarianteName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.KuebVarianteErl),
        new KiDialogFeld("quellprojekt", "VorlagenUebernahmeKiSicht.Quellprojekt",
            KiDialogTexte.KuebQuellprojektName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.KuebQuellprojektErl),
        new KiDialogFeld("quellanlage", "VorlagenUebernahmeKiSicht.Quellanlage",
            KiDialogTexte.KuebQuellanlageName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.KuebQuellanlageErl),
    });

    /// <summary>Projekt-Export/-Import — Ziel, Konfliktschalter, Sicherungs-Voreinstellung</summary>
    private static KiDialog ProjektTransfer() => new("Form_ProjektExportImport",
        KiDialogTexte.MaskeProjektTransfer, new[]
    {
        new KiDialogFeld("zielname", "ProjektTransferKiSicht.Zielname",
            KiDialogTexte.PtrZielnameName, KiParameterTyp.Zeichenkette,
            KiDialogTexte.PtrZielnameErl, wertfest: true),
        new KiDialogFeld("konflikt", "ProjektTransferKiSicht.Konflikt",
            KiDialogTexte.PtrKonfliktName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.PtrKonfliktErl),
        new KiDialogFeld("sicherung", "ProjektTransferKiSicht.Sicherung",
            KiDialogTexte.PtrSicherungName, KiParameterTyp.Ja_Nein,
            KiDialogTexte.PtrSicherungErl),
    });

    /// <summary>Projekt-Brennstoffe — Katalogwahl und Kennwerte des Brennstoffs</summary>
    private static KiDialog ProjektBrennstoffe() => new("Form_ProjektBrennstoffe",
        KiDialogTexte.MaskeProjektBrennstoffe, new[]
    {
        new KiDialogFeld("katalogwahl", "ProjektBrennstoffeKiSicht.Katalogwahl",
            KiDialogTexte.PbrsKatalogwahlName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.PbrsKatalogwahlErl),
        new KiDialogFeld("hi", "ProjektBrennstoffeKiSicht.Hi",
            KiDialogTexte.PbrsHiName, KiParameterTyp.Dezimalzahl,
            KiDialogTexte.PbrsWertErl, wertfest: true, unten: 0),
        new KiDialogFeld("hs", "ProjektBrennstoffeKiSicht.Hs",
            KiDialogTexte.PbrsHsName, KiParameterTyp.Dezimalzahl,
            KiDialogTexte.PbrsWertErl, wertfest: true, unten: 0),
        new KiDialogFeld("co2", "ProjektBrennstoffeKiSicht.Co2",
            KiDialogTexte.PbrsCo2Name, KiParameterTyp.Dezimalzahl,
            KiDialogTexte.PbrsWertErl, wertfest: true, unten: 0),
        new KiDialogFeld("so2", "ProjektBrennstoffeKiSicht.So2",
            KiDialogTexte.PbrsSo2Name, KiParameterTyp.Dezimalzahl,
            KiDialogTexte.PbrsWertErl, wertfest: true, unten: 0),
        new KiDialogFeld("nox", "ProjektBrennstoffeKiSicht.Nox",
            KiDialogTexte.PbrsNoxName, KiParameterTyp.Dezimalzahl,
            KiDialogTexte.PbrsWertErl, wertfest: true, unten: 0),
        new KiDialogFeld("staub", "ProjektBrennstoffeKiSicht.Staub",
            KiDialogTexte.PbrsStaubName, KiParameterTyp.Dezimalzahl,
            KiDialogTexte.PbrsWertErl, wertfest: true, unten: 0),
        new KiDialogFeld("pe_faktor", "ProjektBrennstoffeKiSicht.PeFaktor",
            KiDialogTexte.PbrsPeName, KiParameterTyp.Dezimalzahl,
            KiDialogTexte.PbrsWertErl, wertfest: true, unten: 0),
    });

    /// <summary>Katalog-Dubletten-Finder — Katalog-Wahl vor dem Lauf</summary>
    private static KiDialog KatalogDubletten() => new("Form_KatalogDubletten",
        KiDialogTexte.MaskeKatalogDubletten, new[]
    {
        new KiDialogFeld("katalog", "KatalogDublettenKiSicht.Katalog",
            KiDialogTexte.DublKatalogName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.DublKatalogErl),
    });

    /// <summary>Gebäudeimport — Baualtersklasse, Quelle, Gebäude, Name,
    /// CAD-Sollwert, Nordrichtung (°), Zonenregel, Zonierung, als Zone;
    /// nur die im Register geführten Felder.</summary>
    private static KiDialog GebaeudeImport() => new("Form_GebaeudeImport",
        KiDialogTexte.MaskeGebaeudeImport, new[]
    {
        new KiDialogFeld("baualtersklasse", "GebaeudeImportKiSicht.Baualtersklasse",
            KiDialogTexte.GimpKlasseName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GimpKlasseErl, wertfest: true),
        new KiDialogFeld("quelle", "GebaeudeImportKiSicht.Quelle",
            KiDialogTexte.GimpQuelleName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GimpQuelleErl, wertfest: true),
        new KiDialogFeld("gebaeude", "GebaeudeImportKiSicht.Gebaeude",
            KiDialogTexte.GimpGebaeudeName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GimpGebaeudeErl),
        new KiDialogFeld("name", "GebaeudeImportKiSicht.Name",
            KiDialogTexte.GimpNameName, KiParameterTyp.Zeichenkette,
            KiDialogTexte.GimpNameErl),
        new KiDialogFeld("cad_sollwert", "GebaeudeImportKiSicht.CadSollwert",
            KiDialogTexte.GimpCadSollwertName, KiParameterTyp.Ja_Nein,
            KiDialogTexte.GimpCadSollwertErl),
        new KiDialogFeld("nordrichtung", "GebaeudeImportKiSicht.Nordrichtung",
            KiDialogTexte.GimpNordrichtungName, KiParameterTyp.Dezimalzahl,
            KiDialogTexte.GimpNordrichtungErl, einheit: "°", unten: 0, oben: 360),
        new KiDialogFeld("zonenregel", "GebaeudeImportKiSicht.Zonenregel",
            KiDialogTexte.GimpZonenregelName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GimpZonenregelErl),
        new KiDialogFeld("zonierung", "GebaeudeImportKiSicht.Zonierung",
            KiDialogTexte.GimpZonierungName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.GimpZonierungErl),
        new KiDialogFeld("als_zone", "GebaeudeImportKiSicht.AlsZone",
            KiDialogTexte.GimpAlsZoneName, KiParameterTyp.Ja_Nein,
            KiDialogTexte.GimpAlsZoneErl),
    }.Where(f => ImRegister("Form_GebaeudeImport", f.Name)).ToArray());

    /// <summary>Stromganglinie-Zeitintervall — die Maske als KiDialog
    /// (Form_Stromganglinie_Admin)</summary>
    private static KiDialog StromganglinieAdmin() => new("Form_Stromganglinie_Admin",
        KiDialogTexte.MaskeStromganglinieAdmin, new[]
    {
        new KiDialogFeld("zeitintervall", "StromganglinieAdminKiSicht.Zeitintervall",
            KiDialogTexte.SgaZeitintervallName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.SgaZeitintervallErl),
        new KiDialogFeld("markierte_ganglinie", "StromganglinieAdminKiSicht.Gewaehlt",
            KiDialogTexte.SgaGewaehltName, KiParameterTyp.Zeichenkette,
            KiDialogTexte.SgaGewaehltErl, zielfeld: true, wertfest: true),
    });

    /// <summary>Kostenseite — Anlagenkopf (Anlage, Projektzeile, Statuszeile)</summary>
    private static KiDialog Kostenseite() => new("Kostenseite",
        KiDialogTexte.MaskeKostenseite, new[]
    {
        new KiDialogFeld("anlage", "KostenSeiteKiSicht.Anlage",
            KiDialogTexte.KseAnlageName, KiParameterTyp.Listenauswahl,
            KiDialogTexte.KseAnlageErl, wertfest: true),
        new KiDialogFeld("projektzeile", "KostenSeiteKiSicht.Projektzeile",
            KiDialogTexte.KseProjektName, KiParameterTyp.Zeichenkette,
            KiDialogTexte.KseProjektErl, zielfeld: true, wertfest: true),
        new KiDialogFeld("statuszeile", "KostenSeiteKiSicht.Statuszeile",
            KiDialogTexte.KseStatusName, KiParameterTyp.Zeichenkette,
            KiDialogTexte.KseStatusErl, zielfeld: true, wertfest: true),
    });
}
