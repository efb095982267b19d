using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WindowsFormsApp1;
using Xunit;

namespace opopostest_DotNet.Tests
{
    // Clicks the buttons of a real Form1, which calls the opoprintersdk stand-in built beside it;
    // each printer is a temp file.
    public class PrinterJobTests : IDisposable
    {
        private readonly string label = Path.GetTempFileName();
        private readonly Form1 form = new Form1();

        public PrinterJobTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Environment.SetEnvironmentVariable("OPO_LABEL_PRINTER", label);
            form.Show();
        }

        public void Dispose()
        {
            Click("Label Close");
            form.Dispose();
            File.Delete(label);
        }

        // Clicks the button and returns the text of each message box it shows, closing them.
        // Under Mono a WinForms timer ticks inside MessageBox.Show's modal loop.
        private List<string> Click(string button)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            ((Button)form.Controls.Cast<Control>().Single(c => c.Text == button)).PerformClick();
            timer.Dispose();
            return shown;
        }

        [Fact]
        public void LabelOpenShowsOkAndFailsWithoutPrinter()
        {
            Assert.Equal(new[] { "OK" }, Click("Label Open"));
            Click("Label Close");
            Environment.SetEnvironmentVariable("OPO_LABEL_PRINTER", null);
            Assert.Equal(new[] { "Fail" }, Click("Label Open"));
        }

        [Fact]
        public void LabelStatusIsNormalWhileOpenAndAbnormalAfterClose()
        {
            Click("Label Open");
            Assert.Equal(new[] { "正常" }, Click("Label  getStatus"));
            Click("Label Close");
            Assert.Equal(new[] { "状态异常" }, Click("Label  getStatus"));
        }

        [Fact]
        public void LabelPrintBmpSendsTheRasterOfTestBmp()
        {
            Click("Label Open");
            Assert.Empty(Click("Label PrintBmp(Test.bmp)"));
            byte[] sent = File.ReadAllBytes(label);
            using (var bmp = new Bitmap("Test.bmp"))
            {
                int bytes = (bmp.Width + 7) / 8;
                Assert.Equal(new byte[] { 0x1D, 0x76, 0x30, 0x00, (byte)bytes, (byte)(bytes >> 8), (byte)bmp.Height, (byte)(bmp.Height >> 8) }, sent.Take(8));
                Assert.Equal(8 + bytes * bmp.Height, sent.Length);
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                        Assert.True((bmp.GetPixel(x, y).GetBrightness() < 0.5) == ((sent[8 + y * bytes + x / 8] & 0x80 >> x % 8) != 0), $"dot {x},{y}");
            }
        }

        [Fact]
        public void LabelPrintBmpFailsWhenClosedOrNotABmp()
        {
            Assert.Equal(new[] { "状态异常-1" }, Click("Label PrintBmp(Test.bmp)"));
            Click("Label Open");
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Test.bmp"), "not a bitmap");
            Environment.CurrentDirectory = folder;
            Assert.Equal(new[] { "Fail!" }, Click("Label PrintBmp(Test.bmp)"));
            Directory.Delete(folder, true);
            Assert.Equal(0, new FileInfo(label).Length);
        }
    }
}
