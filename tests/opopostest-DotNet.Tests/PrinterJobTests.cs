/*
 * Drives a shown Form1 by clicking its buttons, then checks the text of each message box a click
 * raises and the bytes written to the label and receipt printers. Those printers are temp files
 * named by environment variables set before the form acts. Each click runs a timer that reads and
 * closes the modal boxes, so the click returns once they are dismissed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WindowsFormsApp1;
using Xunit;

namespace opopostest_DotNet.Tests
{
    // Clicks the buttons of a real Form1, which calls the opoprintersdk stand-in built beside it;
    // each printer is a temp file.
    public class PrinterJobTests : IDisposable
    {
        /// <summary>
        /// Empty temp files are created for each test instance, so a length of 0 later means
        /// nothing was sent.
        /// </summary>
        private readonly string label = Path.GetTempFileName();
        private readonly string pos = Path.GetTempFileName();
        private readonly Form1 form = new Form1();

        public PrinterJobTests()
        {
            // Relative paths such as Test.bmp resolve against the output folder; one test points
            // the current directory elsewhere, so each instance resets it.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Environment.SetEnvironmentVariable("OPO_LABEL_PRINTER", label);
            Environment.SetEnvironmentVariable("OPO_POS_PRINTER", pos);
            form.Show();
        }

        public void Dispose()
        {
            // Both printers are closed whether or not the test opened them, before the form and
            // files are removed.
            Click("Label Close");
            Click("Pos Close");
            form.Dispose();
            File.Delete(label);
            File.Delete(pos);
        }

        // Clicks the button and returns the text of each message box it shows, closing them.
        // Under Mono a WinForms timer ticks inside MessageBox.Show's modal loop.
        private List<string> Click(string button)
        {
            var shown = new List<string>();
            // Polls every 50 ms; a box shown after PerformClick returns is missed because the
            // timer is disposed then.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    // Reads each box's non-public msgbox_text field by reflection; if GetField
                    // finds no such field it returns null and this throws.
                    shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            ((Button)form.Controls.Cast<Control>().Single(c => c.Text == button)).PerformClick();
            timer.Dispose();
            return shown;
        }

        [Theory]
        [InlineData("Label", "OPO_LABEL_PRINTER")]
        [InlineData("Pos", "OPO_POS_PRINTER")]
        public void OpenShowsOkAndFailsWithoutPrinter(string printer, string variable)
        {
            Assert.Equal(new[] { "OK" }, Click(printer + " Open"));
            Click(printer + " Close");
            // Removing the variable leaves the form with no printer path, so the next Open reports
            // Fail.
            Environment.SetEnvironmentVariable(variable, null);
            Assert.Equal(new[] { "Fail" }, Click(printer + " Open"));
        }

        [Fact]
        public void LabelStatusIsNormalWhileOpenAndAbnormalAfterClose()
        {
            Click("Label Open");
            // Button text must match exactly, including the double space, since Single throws on
            // zero or several matches.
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
                // Each raster row is padded to whole bytes; a 10×300 image gives bytes = 2, header
                // size bytes 2,0,44,1 and 8 + 2·300 = 608 bytes in all.
                int bytes = (bmp.Width + 7) / 8;
                Assert.Equal(new byte[] { 0x1D, 0x76, 0x30, 0x00, (byte)bytes, (byte)(bytes >> 8), (byte)bmp.Height, (byte)(bmp.Height >> 8) }, sent.Take(8));
                Assert.Equal(8 + bytes * bmp.Height, sent.Length);
                // A dot is black when brightness is below 0.5, with the leftmost dot in the high
                // bit; x = 9 lands in row byte 1 under mask 0x80 >> 1 = 0x40.
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                        Assert.True((bmp.GetPixel(x, y).GetBrightness() < 0.5) == ((sent[8 + y * bytes + x / 8] & 0x80 >> x % 8) != 0), $"dot {x},{y}");
            }
        }

        [Fact]
        public void LabelPrintBmpFailsWhenClosedOrNotABmp()
        {
            // Printing before Open shows this error and writes nothing, which the final
            // zero-length check confirms.
            Assert.Equal(new[] { "状态异常-1" }, Click("Label PrintBmp(Test.bmp)"));
            Click("Label Open");
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Test.bmp"), "not a bitmap");
            // The form now loads the text file named Test.bmp, which cannot be decoded as a
            // bitmap.
            Environment.CurrentDirectory = folder;
            Assert.Equal(new[] { "Fail!" }, Click("Label PrintBmp(Test.bmp)"));
            Directory.Delete(folder, true);
            Assert.Equal(0, new FileInfo(label).Length);
        }

        [Fact]
        public void PosPrintSendsTheReceiptInOrder()
        {
            Click("Pos Open");
            Click("Pos Print");
            byte[] sent = File.ReadAllBytes(pos);
            var expected = new[]
            {
                new byte[] { 0x1B, 0x61, 0x01 }, new byte[] { 0x1D, 0x21, 0x01 }, Encoding.UTF8.GetBytes("样例商贸店\n"),
                new byte[] { 0x1B, 0x61, 0x00 }, Encoding.UTF8.GetBytes("西红柿炒蛋"), Encoding.UTF8.GetBytes("备注：不要辣\n"),
                new byte[] { 0x1D, 0x28, 0x6B, 0x1B, 0x00, 0x31, 0x50, 0x30 }, Encoding.UTF8.GetBytes("www.sample-store.example"),
                new byte[] { 0x1D, 0x6B, 0x49, 0x0B, 0x7B, 0x43, 0x16, 0x02, 0x00, 0x28, 0x03, 0x33, 0x02, 0x19, 0x1C },
                new byte[] { 0x1B, 0x64, 0x05 }, new byte[] { 0x1D, 0x56, 0x01 }, new byte[] { 0x1B, 0x70, 0x00, 0x19, 0xFA },
            };
            int at = 0;
            foreach (byte[] part in expected)
            {
                // Finds each part at or after the end of the previous match, allowing gaps; First
                // throws if a part is missing or out of order, and Range throws if too few bytes
                // remain.
                at = Enumerable.Range(at, sent.Length - at - part.Length + 1).First(i => sent.Skip(i).Take(part.Length).SequenceEqual(part)) + part.Length;
            }
            // The last part must end the written data exactly.
            Assert.Equal(sent.Length, at);
        }

        [Fact]
        public void PosPrintAfterCloseAddsNothing()
        {
            Click("Pos Open");
            Click("Pos Close");
            // Length after Open and Close; a Print on the closed printer must not grow it.
            long before = new FileInfo(pos).Length;
            Click("Pos Print");
            Assert.Equal(before, new FileInfo(pos).Length);
        }
    }
}
