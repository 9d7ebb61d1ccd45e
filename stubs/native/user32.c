/*
 * Stand-in for the Windows user32.dll and Gdi32.dll entry points that FormModifiers calls.
 * Built twice, as libuser32.dll.so and libGdi32.dll.so, and found by Mono on LD_LIBRARY_PATH.
 * ReleaseCapture and SendMessage do nothing (no window dragging here); CreateRoundRectRgn returns
 * a libgdiplus region of the rounded rectangle, the handle Region.FromHrgn expects under Mono.
 */
typedef void GpPath;
typedef void GpRegion;

extern int GdipCreatePath(int fillMode, GpPath **path);
extern int GdipAddPathArc(GpPath *path, float x, float y, float width, float height, float startAngle, float sweepAngle);
extern int GdipClosePathFigure(GpPath *path);
extern int GdipCreateRegionPath(GpPath *path, GpRegion **region);
extern int GdipDeletePath(GpPath *path);

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *window, int message, int wParam, int lParam)
{
    return 0;
}

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int ellipseWidth, int ellipseHeight)
{
    GpPath *path = 0;
    GpRegion *region = 0;
    float w = ellipseWidth, h = ellipseHeight;
    if (GdipCreatePath(0, &path) != 0)
        return 0;
    GdipAddPathArc(path, left, top, w, h, 180, 90);
    GdipAddPathArc(path, right - w, top, w, h, 270, 90);
    GdipAddPathArc(path, right - w, bottom - h, w, h, 0, 90);
    GdipAddPathArc(path, left, bottom - h, w, h, 90, 90);
    GdipClosePathFigure(path);
    GdipCreateRegionPath(path, &region);
    GdipDeletePath(path);
    return region;
}
