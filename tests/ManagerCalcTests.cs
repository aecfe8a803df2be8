extern alias manager;

using System;
using Xunit;
using ZaisekiCalcManager = manager::OWLManager.Acquisition.ZaisekiCalcManager;

namespace OWL.Tests
{
    public class ManagerCalcTests
    {
        [Fact]
        public void VolumeAndBiomassOfASugiAreComputedFromTheShippedTable()
        {
            ZaisekiCalcManager calc = ZaisekiCalcManager.GetInstance();

            // 東京都 多摩 スギ: formula type 3, V = 10^(a + b log10 D + c log10 H), a = -4.29, b = 1.90, c = 1.00
            // D = 30 cm, H = 20 m: 10^(-4.29 + 1.90 x 1.477121 + 1.301030) = 10^-0.182440 = 0.656992 m3
            double volume = 0.0;
            Assert.True(calc.CalcZaiseki("東京都", "多摩", "スギ", 30f, 20f, ref volume));
            Assert.Equal(0.656992, volume, 6);

            // スギ over 20 years: V x density 0.314 x BEF 1.23 x (1 + root ratio 0.25) = 0.317180 t
            double biomass = 0.0;
            calc.CalcTanso(volume, 30, "スギ", ref biomass);
            Assert.Equal(0.317180, biomass, 6);
        }

        [Fact]
        public void AnUnknownSpeciesHasNoVolumeNorBiomass()
        {
            ZaisekiCalcManager calc = ZaisekiCalcManager.GetInstance();

            double volume = 1.0;
            Assert.False(calc.CalcZaiseki("東京都", "多摩", "ケヤキ", 30f, 20f, ref volume));
            Assert.Equal(0.0, volume);

            double biomass = 1.0;
            calc.CalcTanso(0.5, 30, "ケヤキ", ref biomass);
            Assert.Equal(0.0, biomass);
        }
    }
}
