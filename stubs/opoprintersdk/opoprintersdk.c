/* Stand-in for the printer maker's opoprintersdk.dll, which can't be had here.
 * It holds only the calls that Form1 makes. Each printer is the device file named by an
 * environment variable (OPO_LABEL_PRINTER, OPO_POS_PRINTER): a plain file, or a device such
 * as /dev/usb/lp0, that gets the ESC/POS commands a real printer would. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static FILE *label, *pos;

static FILE *open_printer(FILE *f, const char *variable)
{
    const char *path = getenv(variable);
    if (f)
        fclose(f);
    return path ? fopen(path, "ab") : NULL;
}

static int send(FILE *f, const void *data, size_t size)
{
    if (!f)
        return 0;
    fwrite(data, 1, size, f);
    fflush(f);
    return 1;
}

static unsigned le(const unsigned char *p, int bytes)
{
    unsigned v = 0;
    while (bytes--)
        v = v << 8 | p[bytes];
    return v;
}

int opoLabelPrinterOpen(void)
{
    label = open_printer(label, "OPO_LABEL_PRINTER");
    return label != NULL;
}

int opoLabelPrinterClose(void)
{
    if (label)
        fclose(label);
    label = NULL;
    return 1;
}

int opoLabelPrinterStatus(void)
{
    return label ? 0 : -1;
}

/* An uncompressed BMP of 1, 4, 8 (with palette), 24 or 32 bits a pixel, sent as one GS v 0 raster. */
int opoLabelPrinterBitmapPath(const char *path)
{
    FILE *f = label ? fopen(path, "rb") : NULL;
    unsigned char *bmp = NULL, *out = NULL, *pixel;
    long size = 0;
    int ok = 0;
    if (f && fseek(f, 0, SEEK_END) == 0 && (size = ftell(f)) >= 54 && (bmp = malloc(size))) {
        rewind(f);
        size = fread(bmp, 1, size, f);
    }
    if (f)
        fclose(f);
    if (bmp && size >= 54 && bmp[0] == 'B' && bmp[1] == 'M' && le(bmp + 14, 4) >= 40 && le(bmp + 30, 4) == 0) {
        unsigned offset = le(bmp + 10, 4), palette = 14 + le(bmp + 14, 4), bits = le(bmp + 28, 2);
        int width = (int)le(bmp + 18, 4), height = (int)le(bmp + 22, 4), rows = height < 0 ? -height : height;
        unsigned colors = bits <= 8 ? (le(bmp + 46, 4) ? le(bmp + 46, 4) : 1u << bits) : 0;
        long stride = ((long)width * bits + 31) / 32 * 4, bytes = (width + 7) / 8;
        if ((bits == 1 || bits == 4 || bits == 8 || bits == 24 || bits == 32) && width > 0 && rows > 0
            && width < 65536 && rows < 65536 && palette + colors * 4 <= offset
            && offset + stride * rows <= (unsigned long)size && (out = calloc(bytes * rows + 8, 1))) {
            unsigned char head[8] = { 0x1D, 0x76, 0x30, 0x00, bytes & 255, bytes >> 8, rows & 255, rows >> 8 };
            memcpy(out, head, 8);
            for (int y = 0; y < rows; y++) {
                unsigned char *row = bmp + offset + stride * (height < 0 ? y : rows - 1 - y);
                for (int x = 0; x < width; x++) {
                    if (bits <= 8) {
                        unsigned index = row[x * bits / 8] >> (8 - bits - x * bits % 8) & ((1u << bits) - 1);
                        if (index >= colors)
                            continue;
                        pixel = bmp + palette + index * 4;
                    } else
                        pixel = row + x * (bits / 8);
                    if (pixel[2] * 299 + pixel[1] * 587 + pixel[0] * 114 < 127500)
                        out[8 + y * bytes + x / 8] |= 0x80 >> (x % 8);
                }
            }
            ok = send(label, out, bytes * rows + 8);
        }
    }
    free(bmp);
    free(out);
    return ok;
}

int opoPosPrinterOpen(void)
{
    pos = open_printer(pos, "OPO_POS_PRINTER");
    return send(pos, "\x1B\x40", 2);
}

void opoPosPrinterClose(void)
{
    if (pos)
        fclose(pos);
    pos = NULL;
}

int opoPosPrinterAlignLeft(void)
{
    return send(pos, "\x1B\x61\x00", 3);
}

int opoPosPrinterAlignCenter(void)
{
    return send(pos, "\x1B\x61\x01", 3);
}

int opoPosPrinterFontSize(int Height, int Width)
{
    unsigned char command[3] = { 0x1D, 0x21, Width * 16 + Height };
    return send(pos, command, 3);
}

int opoPosPrinterText(const char *sText)
{
    return send(pos, sText, strlen(sText));
}

int opoPosPrinterQRCode(const char *sText, int ModuleSize, int ErrorLevel)
{
    size_t length = strlen(sText) + 3;
    unsigned char model[9] = { 0x1D, 0x28, 0x6B, 0x04, 0x00, 0x31, 0x41, 0x32, 0x00 };
    unsigned char module[8] = { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x43, ModuleSize };
    unsigned char level[8] = { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x45, 48 + ErrorLevel };
    unsigned char store[8] = { 0x1D, 0x28, 0x6B, length & 255, length >> 8 & 255, 0x31, 0x50, 0x30 };
    return send(pos, model, 9) && send(pos, module, 8) && send(pos, level, 8) && send(pos, store, 8)
        && send(pos, sText, length - 3) && send(pos, "\x1D\x28\x6B\x03\x00\x31\x51\x30", 8);
}

/* Code 128 as GS k 73: '{', the code set letter, then the text; code set C packs each pair of digits into a byte. */
int opoPosPrinterBar128Code(const char *sCode, const char *sText, int Height, int Width, int TextPosition)
{
    size_t length = strlen(sText);
    if (!pos || !sCode[0] || sCode[1] || !strchr("ABC", sCode[0]))
        return 0;
    if (sCode[0] == 'C') {
        if (length % 2 || strspn(sText, "0123456789") != length)
            return 0;
        length /= 2;
    }
    unsigned char command[15] = { 0x1D, 0x68, Height, 0x1D, 0x77, Width, 0x1D, 0x48, TextPosition,
                                  0x1D, 0x6B, 0x49, length + 2, '{', sCode[0] };
    send(pos, command, 15);
    if (sCode[0] != 'C')
        return send(pos, sText, length);
    for (size_t i = 0; i < length; i++)
        fputc((sText[2 * i] - '0') * 10 + sText[2 * i + 1] - '0', pos);
    fflush(pos);
    return 1;
}

int opoPosPrinterFeedLine(int nLine)
{
    unsigned char command[3] = { 0x1B, 0x64, nLine };
    return send(pos, command, 3);
}

int opoPosPrinterCutPaper(void)
{
    return send(pos, "\x1D\x56\x01", 3);
}

int opoPosPrinterOpenCashDrawer(void)
{
    return send(pos, "\x1B\x70\x00\x19\xFA", 5);
}
