/*
 * Declares P/Invoke entry points into a native printer SDK library, grouped into label-printer and
 * receipt-printer functions, all exposed as public static methods that Form1 calls directly.
 */
using System.Runtime.InteropServices;

namespace WindowsFormsApp1
{
    class opoprinterLib
    {
        /// <summary>
        /// The runtime loads this on the first call using the normal Windows DLL search, so the
        /// file must sit beside the executable or on the search path.
        /// </summary>
        private const string dllname = "opoprintersdk.dll";
        /// <summary>
        /// With ExactSpelling false, the runtime may also look for an export whose name carries an
        /// A suffix if the plain name is not found.
        /// </summary>
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoLabelPrinterOpen();
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoLabelPrinterClose();
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoLabelPrinterStatus();
        /// <summary>
        /// CharSet.Ansi converts the C# string to bytes in the system ANSI code page before the
        /// call.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern int opoLabelPrinterBitmapPath(string sPath);
        //Pos小票机
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterOpen();		// Pos打印机
        /// <summary>
        /// Unlike the label close, this returns nothing, so a failure cannot be detected.
        /// </summary>
        [DllImport(dllname, ExactSpelling = false)]
        public static extern void opoPosPrinterClose();
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterPaperStatus();
        /// <summary>
        /// sDataSize is passed separately from the array and should not exceed its length.
        /// </summary>
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterWrite(byte[] sData, int sDataSize);
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterRead(ref byte[] sData, int sDataSize);

        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterAlignLeft();
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterAlignCenter();
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterAlignRight();

        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterCutPaper();
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterOpenCashDrawer();

        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterFontBoldOn();
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterFontBoldOff();
        /// <summary>
        /// Form1 passes (1, 0) for the receipt title and (0, 0) for the body text.
        /// </summary>
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterFontSize(int Height, int Width);
        [DllImport(dllname, ExactSpelling = false)]
        public static extern int opoPosPrinterFeedLine(int nLine);

        [DllImport(dllname, CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern int opoPosPrinterText(string sText);
        [DllImport(dllname, CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern int opoPosPrinterQRCode(string sText, int ModuleSize, int ErrorLevel);
        [DllImport(dllname, CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern int opoPosPrinterBar128Code(string sCode, string sText, int Height, int Width, int TextPosition);
        [DllImport(dllname, CharSet = CharSet.Ansi, ExactSpelling = false)]
        public static extern int opoPosPrinterBitmapPath(string sPath);
    }
}
