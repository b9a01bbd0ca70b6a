/*
 * Stand-in for Windows CE's coredll.dll, the device's system library, which this machine does
 * not have. It holds only what Utils/TextLayout.cs imports: GetDC, ReleaseDC, SelectObject,
 * DeleteObject and DrawText with DT_CALCRECT | DT_WORDBREAK, measuring word-wrapped text with
 * libgdiplus.
 * Under Mono, Font.ToHfont() hands over the GpFont and Graphics.GetHdc() a GpGraphics; GetDC
 * gives the graphics of a 1x1 memory bitmap, on which all measuring is done.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { float X, Y, Width, Height; } RectF;
typedef struct { int32_t left, top, right, bottom; } RECT;

extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
extern int GdipGetImageGraphicsContext(void *image, void **graphics);
extern int GdipGetGenericFontFamilySansSerif(void **family);
extern int GdipCreateFont(const void *family, float emSize, int style, int unit, void **font);
extern int GdipMeasureString(void *graphics, const uint16_t *string, int length, const void *font,
                             const RectF *layoutRect, const void *format, RectF *boundingBox,
                             int *codepointsFitted, int *linesFilled);

#define PixelFormat32bppARGB 0x26200A
#define UnitPoint 3
#define DT_CALCRECT 0x400
#define DT_WORDBREAK 0x10

static void *memory_graphics;
static void *current_font;

static void *measuring_graphics(void)
{
    if (!memory_graphics) {
        void *bitmap = NULL;
        GdipCreateBitmapFromScan0(1, 1, 0, PixelFormat32bppARGB, NULL, &bitmap);
        GdipGetImageGraphicsContext(bitmap, &memory_graphics);
    }
    return memory_graphics;
}

void *GetDC(void *hwnd)
{
    return measuring_graphics();
}

/* The memory graphics is kept for the next GetDC. */
int32_t ReleaseDC(void *hwnd, void *hdc)
{
    return 1;
}

/* Under Mono a font handle is the Font's own GpFont, which the Font frees itself. */
int32_t DeleteObject(void *object)
{
    return 1;
}

/* Selects the font for the following DrawText calls and returns the one selected before. */
void *SelectObject(void *hdc, void *object)
{
    void *previous = current_font;
    current_font = object;
    return previous;
}

/* Converts UTF-8 to UTF-16; returns the number of UTF-16 units written. */
static int utf8_to_utf16(const unsigned char *in, uint16_t *out)
{
    int n = 0;
    while (*in) {
        uint32_t c = *in++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra) c &= 0x3F >> extra;
        while (extra-- > 0 && (*in & 0xC0) == 0x80) c = (c << 6) | (*in++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            out[n++] = 0xD800 | (c >> 10);
            out[n++] = 0xDC00 | (c & 0x3FF);
        } else
            out[n++] = (uint16_t)c;
    }
    return n;
}

/* With DT_CALCRECT nothing is drawn: the rect gets the size of the text laid out in its width
   (wrapped at words with DT_WORDBREAK), and the text's height is returned. */
int32_t DrawText(void *hdc, const char *text, int32_t count, RECT *rect, uint32_t format)
{
    void *font = current_font;
    uint16_t *wide;
    int length;
    RectF layout, box = { 0, 0, 0, 0 };
    int fitted, lines;

    if (!text || !rect || !(format & DT_CALCRECT))
        return 0;
    if (!font) {
        void *family = NULL;
        GdipGetGenericFontFamilySansSerif(&family);
        GdipCreateFont(family, 9, 0, UnitPoint, &font);
        current_font = font;
    }
    wide = malloc((strlen(text) + 1) * sizeof(uint16_t));
    length = utf8_to_utf16((const unsigned char *)text, wide);
    layout.X = 0;
    layout.Y = 0;
    layout.Width = (format & DT_WORDBREAK) ? (float)(rect->right - rect->left) : 0;
    layout.Height = 0;
    GdipMeasureString(measuring_graphics(), wide, length, font, &layout, NULL, &box, &fitted, &lines);
    free(wide);
    rect->right = rect->left + (int32_t)(box.Width + 0.999f);
    rect->bottom = rect->top + (int32_t)(box.Height + 0.999f);
    return rect->bottom - rect->top;
}
