using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Zapfregeln des Katalogs (<c>Tab_TwwZapfregel_STAMM</c>) für das Zapfregelblatt der Verwaltung der
    /// Nutzungsarten (<see cref="ZapfregelBlatt"/>): die Regeln der aktuellen Katalogversion
    /// (<see cref="TwwZapfregelCtrl.Tabellenregeln"/>), das Anlegen einer eigenen Regel
    /// (<see cref="TwwZapfregelCtrl.Anlegen"/>) und die Regelkategorien (<see cref="TwwZapfregelSchema.REGELKATEGORIEN"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Gaben des Zapfregelblatts.</summary>
        private static IReadOnlyDictionary<string, object> TwwZapfregelGaben() => new Dictionary<string, object>
        {
            [nameof(ZapfregelBlatt.Laden)] = (Func<IReadOnlyList<ZapfregelBlattZeileDaten>>)(() => Zapfregeln()
                .Select(r => new ZapfregelBlattZeileDaten
                {
                    Name = r.Name, Kategorie = r.Kategorie, VolumenstromLJeMin = r.VolumenstromLJeMin, DauerMin = r.DauerMin,
                    ZapftemperaturC = r.ZapftemperaturC, Herkunft = r.ReadOnly ? r.Herkunftsart : Resource.ZPG_ZR_EIGEN, Auslieferung = r.ReadOnly,
                }).ToList()),
            [nameof(ZapfregelBlatt.Anlegen)] = (Func<ZapfregelEntwurfDaten, string>)(e =>
            {
                try
                {
                    TwwZapfregelCtrl.Anlegen(new ZapfregelEntwurf(e.Bezeichner, e.Kategorie, e.VolumenstromLJeMin ?? 0, e.DauerMin ?? 0, e.ZapftemperaturC ?? 0));
                    return "";
                }
                catch (TwwZapfregelException x) { return x.Satz?.Klartext ?? x.Message; }
            }),
            [nameof(ZapfregelBlatt.Kategorien)] = Zapfregelkategorien(),
        };

        /// <summary>Die Zapfregeln der Katalogversion, in der projektiert wird.</summary>
        private static IReadOnlyList<Zapfregel> Zapfregeln()
        {
            string version;
            using (DbVorgang v = DataRepository.Vorgang()) version = ZapfprofilCtrl.AktuelleKatalogversion(v);
            return TwwZapfregelCtrl.Tabellenregeln(version);
        }

        /// <summary>Die Regelkategorien mit ihren Namen (<c>ZPG_REGELKAT_*</c>).</summary>
        private static IReadOnlyList<ZapfgruppeDaten> Zapfregelkategorien() => TwwZapfregelSchema.REGELKATEGORIEN
            .Select(k => new ZapfgruppeDaten(k, Resource.ResourceManager.GetString("ZPG_REGELKAT_" + k, Resource.Culture) ?? k)).ToList();
    }
}
