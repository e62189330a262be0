// Stand-in for the dialog toolkit's GC: a widget's place in its frame's grid (column, row, spans, attachment flags).
namespace com.quavanex.catjdialog
{
    public class GC
    {
        public readonly int x, y, w, h, hFlags, vFlags;

        public GC(int x, int y, int w, int h, int hFlags, int vFlags)
        {
            this.x = x; this.y = y; this.w = w; this.h = h; this.hFlags = hFlags; this.vFlags = vFlags;
        }
    }
}
