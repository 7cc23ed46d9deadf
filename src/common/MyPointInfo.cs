/*
 * Plain data holder for one point: an integer ID and X position, a double Y value, a size, a shape
 * name and a color.
 */
using System.Windows.Forms;
using System.Drawing;

namespace microArray.common
{
    public class MyPointInfo
    {
        public int intID = 0;
        public int intXPoint = 0;
        public double dbYValue = 0;
        public int intSize = 0;
        public string strShape = null;
        public Color myColor;
    }
}
