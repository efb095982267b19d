/*
 * Drives a label printer and a receipt printer through the static opoprinterLib wrappers, one
 * native call sequence per button click, and reports results in message boxes on the UI thread.
 * The open buttons are meant to come before status, print and close, but no handler records or
 * checks whether a device is open.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // A nonzero return from the native open counts as success and zero as failure.
            if (opoprinterLib.opoLabelPrinterOpen() != 0)
                MessageBox.Show("OK");
            else
                MessageBox.Show("Fail");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The close result is discarded, so a failed close goes unnoticed.
            opoprinterLib.opoLabelPrinterClose();
        }


        private void btnStatus_Click(object sender, EventArgs e)
        {
            // Codes 0 to 6 map to fixed messages (normal, out of paper, paper not taken, cover
            // open, print head overheated, positioning error, busy), and any other value shows a
            // generic abnormal-status message.
            switch (opoprinterLib.opoLabelPrinterStatus())
            {
                case 0:
                    MessageBox.Show("正常");
                    break;
                case 1:
                    MessageBox.Show("缺纸");
                    break;
                case 2:
                    MessageBox.Show("未取纸");
                    break;
                case 3:
                    MessageBox.Show("开盖");
                    break;
                case 4:
                    MessageBox.Show("头片高温");
                    break;
                case 5:
                    MessageBox.Show("定位异常");
                    break;
                case 6:
                    MessageBox.Show("忙");
                    break;
                default:
                    MessageBox.Show("状态异常");
                    break;
            }
        }

        private void btnPrintBmp_Click(object sender, EventArgs e)
        {
            int status;
            // Printing goes ahead only on status 0. Other codes get the same messages as the
            // status button, except that the generic message also shows the number, so code 9
            // appends 9.
            status = opoprinterLib.opoLabelPrinterStatus();
            if (status != 0) {
                switch (status)
                {
                    case 0:
                        MessageBox.Show("正常");
                        break;
                    case 1:
                        MessageBox.Show("缺纸");
                        break;
                    case 2:
                        MessageBox.Show("未取纸");
                        break;
                    case 3:
                        MessageBox.Show("开盖");
                        break;
                    case 4:
                        MessageBox.Show("头片高温");
                        break;
                    case 5:
                        MessageBox.Show("定位异常");
                        break;
                    case 6:
                        MessageBox.Show("忙");
                        break;
                    default:
                        MessageBox.Show("状态异常"+status.ToString());
                        break;
                }
            }
            else
            {
                // The relative path resolves against the current working directory, and a return
                // of 0 means the print failed.
                if (opoprinterLib.opoLabelPrinterBitmapPath("Test.bmp") == 0)
                    MessageBox.Show("Fail!");
            }
        }

        private void btnPosOpen_Click(object sender, EventArgs e)
        {
            if (opoprinterLib.opoPosPrinterOpen() != 0)
            {
                MessageBox.Show("OK");
            }
            else
            {
                MessageBox.Show("Fail");
            }
        }

        private void btnPosClose_Click(object sender, EventArgs e)
        {
            opoprinterLib.opoPosPrinterClose();
        }

        private void btnPosPrint_Click(object sender, EventArgs e)
        {
            // All return values are ignored. Alignment and size are set before the text they go
            // with, so the title goes out centred at (1, 0) and the item table left-aligned at (0,
            // 0).
            opoprinterLib.opoPosPrinterAlignCenter();
            opoprinterLib.opoPosPrinterFontSize(1, 0);
            opoprinterLib.opoPosPrinterText("样例商贸店\n");

            opoprinterLib.opoPosPrinterAlignLeft();
            opoprinterLib.opoPosPrinterFontSize(0, 0);
            // Full-width spaces pad the item names into columns, and because the text is
            // marshalled as ANSI, how it prints depends on the system code page.
            string text = "名称　　　　  单价  数量 金额 \n------------------------------\n西红柿炒蛋　  10.0   10  100.0\n肉沫茄子　　  10.0   1   10.0 \n肉片汤  　　  100.0  1   100.0\n咖喱鸡块  　  100.0  2   200.0\n大盘鸡  　　  100.0  1   100.0\n鱼蛋粉  　　  15.0   1   15.0 \n备注：不要辣\n\n";
            opoprinterLib.opoPosPrinterText(text);

            opoprinterLib.opoPosPrinterAlignCenter();
            // After the QR code and the barcode, five lines are fed, the paper is cut and the cash
            // drawer is opened.
            opoprinterLib.opoPosPrinterQRCode("www.sample-store.example", 8, 0);
            opoprinterLib.opoPosPrinterBar128Code("C", "220200400351022528", 80, 1, 2);
            opoprinterLib.opoPosPrinterFeedLine(5);
            opoprinterLib.opoPosPrinterCutPaper();
            opoprinterLib.opoPosPrinterOpenCashDrawer();
        }

    }
}
