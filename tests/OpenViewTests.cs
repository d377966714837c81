using System.Collections;
using BSTBoard;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BMP482.Tests
{
    /// <summary>The host opens the plug-in, which reads the chip and shows what it holds.</summary>
    public class OpenViewTests
    {
        [Fact]
        public void ShowUIReadsTheChipIntoTheView()
        {
            // Pressure oversampling x16 (code 4, bits 3-5 of 0x36) in the chip before the view opens.
            using (var session = new Session(prepare: () => CBoard.WriteRegister(0x36, (byte)((CBoard.ReadRegister(0x36) & 0xC7) | 4 << 3))))
            {
                Assert.EndsWith("- BMP482AA", session.Ui(() => session.Host.Text));
                Assert.Contains(session.Messages, m => m.Contains("1.8V for VDDIO"));
                var osrP = session.Ui(() => (DictionaryEntry)session.Plugin.cmbOversamplingPressure.SelectedItem);
                Assert.Equal(4, (int)osrP.Value);
                var odr = session.Ui(() => (DictionaryEntry)session.Plugin.cmbODR.SelectedItem);
                Assert.Equal((CBoard.ReadRegister(0x37) >> 2) & 0x0F, (int)odr.Value);
            }
        }
    }
}
