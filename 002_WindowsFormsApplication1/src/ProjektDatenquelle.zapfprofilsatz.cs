using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Ablegen eines Zapfprofils als Brauchwasserprofil (Profilsatz): die Stundenreihe der Zonen
    /// (<see cref="TwwZonenbedarf"/>) zusammengefasst nach <see cref="ZapfprofilProfilsatzAbbildung"/>
    /// zu Monatssummen und Wochenanteilen, abgelegt im Brauchwasserkatalog (<c>Tab_Brauchwasser_STAMM</c>
    /// mit einem Typ in <c>Tab_Brauchwassertyp_STAMM</c>) oder als Profil des Projekts (Kopie in
    /// <c>Tab_Brauchwasser</c>/<c>Tab_Brauchwassertyp</c>, Zuordnung in <c>Z_Projekt_Brauchwasser</c>).
    /// Einen Zirkulationsanteil rechnet der Baum nicht; der Profilsatz trägt die Zapfung allein.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Wochentag des 1. Januar, mit dem die Zonenreihe des Profilsatzes verteilt ist (Montag; der Satz bildet sie auf die Woche zurück).</summary>
        private const int PROFILSATZ_WOCHENTAG_JAN1 = 0;

        /// <summary>Ergänzt die Gaben des Zapfprofildialogs um das Ablegen als Profilsatz und gibt sie zurück.</summary>
        private static Dictionary<string, object> ProfilsatzGaben(Dictionary<string, object> gaben, int idProjekt)
        {
            gaben[nameof(ZapfprofilDialog.ProfilsatzVorschau)] = (Func<ZapfprofilEingabeDaten, bool, ZapfprofilProfilsatzVorschauDaten>)((e, _) => ProfilsatzVorschau(idProjekt, e));
            if (DataRepository.TabelleVorhanden("Tab_Brauchwasser_STAMM") && DataRepository.TabelleVorhanden("Tab_Brauchwassertyp_STAMM"))
                gaben[nameof(ZapfprofilDialog.ProfilsatzKatalog)] = (Func<ZapfprofilEingabeDaten, string, string, string, bool, ZapfprofilProfilsatzErgebnis>)((e, name, typ, beschreibung, _) =>
                    ProfilsatzKatalogSchreiben(e, name, typ, beschreibung));
            if (idProjekt > 0 && DataRepository.TabelleVorhanden("Z_Projekt_Brauchwasser") && DataRepository.TabelleVorhanden("Tab_Brauchwassertyp"))
                gaben[nameof(ZapfprofilDialog.ProfilsatzProjekt)] = (Func<ZapfprofilEingabeDaten, bool, ZapfprofilProfilsatzErgebnis>)((e, _) => ProfilsatzProjektSchreiben(idProjekt, e));
            return gaben;
        }

        /// <summary>Der Profilsatz der Zonen; <c>null</c>, wenn sie keinen Bedarf tragen.</summary>
        private static ZapfprofilProfilsatz? Profilsatz(ZapfprofilEingabeDaten eingabe)
        {
            var reihe = new double[ZapfprofilProfilsatzAbbildung.STUNDEN_JAHR];
            foreach (ZapfprofilZoneDaten z in eingabe?.Zonen ?? new List<ZapfprofilZoneDaten>())
                if (z.Bezugsmenge is double m && TwwZonenbedarf.Zonenreihe(z.IdNutzungsart, m, (int)z.Niveau, PROFILSATZ_WOCHENTAG_JAN1) is { } zone)
                    for (int h = 0; h < reihe.Length; h++) reihe[h] += zone[h];
            if (!(reihe.Sum() > 0)) return null;
            return ZapfprofilProfilsatzAbbildung.Abbilden(new Bilanzreihe(reihe), null, PROFILSATZ_WOCHENTAG_JAN1, false);
        }

        /// <summary>Ein Ressourcentext mit Werten; passt er nicht zu ihnen, der Text selbst.</summary>
        private static string Textmit(string vorlage, params object[] werte)
        {
            try { return string.Format(CultureInfo.CurrentCulture, vorlage ?? "", werte); }
            catch (FormatException) { return vorlage ?? ""; }
        }

        /// <summary>
        /// Die Vorschau des Profilsatzes: gerechnet, wenn die Zonen Bedarf tragen, mit dem vorgeschlagenen
        /// Namen (nach dem Projekt) und einer Beschreibung aus Jahressumme und Zonenzahl; ohne Zirkulation.
        /// </summary>
        private static ZapfprofilProfilsatzVorschauDaten ProfilsatzVorschau(int idProjekt, ZapfprofilEingabeDaten eingabe)
        {
            ZapfprofilProfilsatz? satz = Profilsatz(eingabe);
            if (satz == null) return new ZapfprofilProfilsatzVorschauDaten { Gerechnet = false, Grund = Resource.ZPG_PS_MSG_OHNE_BEDARF };
            string projekt = idProjekt > 0 ? Projektbenennung(idProjekt) : "";
            return new ZapfprofilProfilsatzVorschauDaten
            {
                Gerechnet = true,
                MitZirkulation = false,
                NameProjekt = projekt.Length > 0 ? Textmit(Resource.ZPG_PS_NAME_PROJEKT, projekt) : "",
                Beschreibung = Textmit(Resource.ZPG_PS_BESCHREIBUNG, satz.JahressummeMwh.ToString("N2", CultureInfo.CurrentCulture), eingabe.Zonen.Count),
            };
        }

        /// <summary>
        /// Legt den Profilsatz als Katalogprofil an: einen neuen Typ mit den Wochenanteilen und das Profil mit
        /// den Monatssummen [MWh], beide unter freiem Namen. Die Id des Ergebnisses ist die des Profils.
        /// </summary>
        private static ZapfprofilProfilsatzErgebnis ProfilsatzKatalogSchreiben(ZapfprofilEingabeDaten eingabe, string name, string typ, string beschreibung)
        {
            name = (name ?? "").Trim();
            typ = string.IsNullOrWhiteSpace(typ) ? name : typ.Trim();
            if (name.Length == 0) return new ZapfprofilProfilsatzErgebnis { Erfolg = false, Text = Resource.ZPG_PS_MSG_NAME_LEER };
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Brauchwasser_STAMM\" WHERE \"Bezeichner\" = ? COLLATE NOCASE", new DbParam("?", name))) > 0)
                return new ZapfprofilProfilsatzErgebnis { Erfolg = false, Text = Textmit(Resource.ZPG_PS_MSG_NAME_VORHANDEN, name) };
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Brauchwassertyp_STAMM\" WHERE \"Bezeichner\" = ? COLLATE NOCASE", new DbParam("?", typ))) > 0)
                return new ZapfprofilProfilsatzErgebnis { Erfolg = false, Text = Textmit(Resource.ZPG_PS_MSG_TYP_VORHANDEN, typ) };
            ZapfprofilProfilsatz? satz = Profilsatz(eingabe);
            if (satz == null) return new ZapfprofilProfilsatzErgebnis { Erfolg = false, Text = Resource.ZPG_PS_MSG_OHNE_BEDARF };
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("INSERT INTO \"Tab_Brauchwassertyp_STAMM\" (\"Bezeichner\", \"Beschreibung\", " + Wochenspalten() + ") VALUES (?, ?, "
                + string.Join(", ", Enumerable.Repeat("?", 168)) + ")",
                new[] { new DbParam("?", typ), new DbParam("?", beschreibung ?? "") }.Concat(satz.WochenanteileProzent.Select(w => new DbParam("?", w))).ToArray());
            int id = v.EinfuegenUndId("INSERT INTO \"Tab_Brauchwasser_STAMM\" (\"Bezeichner\", \"Typ\", \"Beschreibung\", " + Monatsspalten()
                + (DataRepository.SpalteVorhanden("Tab_Brauchwasser_STAMM", "ReadOnly") ? ", \"ReadOnly\") VALUES (?, ?, ?, " + string.Join(", ", Enumerable.Repeat("?", 12)) + ", 0)"
                    : ") VALUES (?, ?, ?, " + string.Join(", ", Enumerable.Repeat("?", 12)) + ")"),
                new[] { new DbParam("?", name), new DbParam("?", typ), new DbParam("?", beschreibung ?? "") }.Concat(satz.MonatssummenMwh.Select(m => new DbParam("?", m))).ToArray());
            v.Commit();
            return new ZapfprofilProfilsatzErgebnis { Erfolg = true, Id = id, Text = Textmit(Resource.ZPG_PS_MSG_KATALOG_GESPEICHERT, name) };
        }

        /// <summary>
        /// Fügt den Profilsatz dem Projekt als Brauchwasserprofil hinzu: Kopie mit Monatssummen [MWh], ihr Typ mit
        /// den Wochenanteilen und die Zuordnung mit der Jahressumme. Die Id des Ergebnisses ist die der Zuordnung.
        /// </summary>
        private static ZapfprofilProfilsatzErgebnis ProfilsatzProjektSchreiben(int idProjekt, ZapfprofilEingabeDaten eingabe)
        {
            ZapfprofilProfilsatz? satz = Profilsatz(eingabe);
            if (satz == null) return new ZapfprofilProfilsatzErgebnis { Erfolg = false, Text = Resource.ZPG_PS_MSG_OHNE_BEDARF };
            string name = ProfilsatzVorschau(idProjekt, eingabe).NameProjekt;
            if (name.Length == 0) name = Resource.ZPG_PS_TITEL_KATALOG;
            using DbVorgang v = DataRepository.Vorgang();
            int idKopie = v.EinfuegenUndId("INSERT INTO \"Tab_Brauchwasser\" (\"ID_Projekt\", \"Bezeichner\", \"Typ\", \"Beschreibung\", " + Monatsspalten() + ") VALUES (?, ?, ?, ?, "
                + string.Join(", ", Enumerable.Repeat("?", 12)) + ")",
                new[] { new DbParam("?", idProjekt), new DbParam("?", name), new DbParam("?", name), new DbParam("?", "") }.Concat(satz.MonatssummenMwh.Select(m => new DbParam("?", m))).ToArray());
            v.Ausfuehren("INSERT INTO \"Tab_Brauchwassertyp\" (\"ID_Brauchwasser\", \"ID_Projekt\", \"Typname\", " + Wochenspalten() + ") VALUES (?, ?, ?, "
                + string.Join(", ", Enumerable.Repeat("?", 168)) + ")",
                new[] { new DbParam("?", idKopie), new DbParam("?", idProjekt), new DbParam("?", name) }.Concat(satz.WochenanteileProzent.Select(w => new DbParam("?", w))).ToArray());
            int id = v.EinfuegenUndId("INSERT INTO \"Z_Projekt_Brauchwasser\" (\"ID_Projekt\", \"ID_Brauchwasser\", \"Summe\") VALUES (?, ?, ?)",
                new DbParam("?", idProjekt), new DbParam("?", idKopie), new DbParam("?", satz.JahressummeMwh));
            v.Commit();
            return new ZapfprofilProfilsatzErgebnis { Erfolg = true, Id = id, Text = Textmit(Resource.ZPG_PS_MSG_PROJEKT_HINZUGEFUEGT, name) };
        }

        private static string Monatsspalten() => string.Join(", ", Enumerable.Range(1, 12).Select(m => "\"Monat_" + m.ToString(CultureInfo.InvariantCulture) + "\""));

        private static string Wochenspalten() => string.Join(", ", Enumerable.Range(1, 168).Select(h => "\"" + h.ToString(CultureInfo.InvariantCulture) + "\""));
    }
}
