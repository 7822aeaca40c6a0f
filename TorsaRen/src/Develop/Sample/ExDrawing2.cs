using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using TorsaRen.Extend;

namespace TorsaRen.Develop.Sample
{
	class ExDrawing2
	{
		#region 判断点是否在区域内
        /// <summary>
        /// 判断点是否在区域内
        /// </summary>
        /// <param name="aRect">区域</param>
        /// <param name="aLocation">点</param>
        /// <returns></returns>
		public static bool Comprisal(Rectangle aRect, Point aLocation)
		{
			// Edges are inclusive on all sides, so a point on Right or Bottom counts as inside
			// even though Rectangle treats those as one past the last pixel.
			return ((aLocation.X >= aRect.Left) &&
					(aLocation.X <= aRect.Right) &&
					(aLocation.Y >= aRect.Top) &&
					(aLocation.Y <= aRect.Bottom));
		}
		#endregion

		#region 判断两个区域是否有交集
        /// <summary>
        /// 判断两个区域是否有交集
        /// </summary>
        /// <param name="RectA"></param>
        /// <param name="RectB"></param>
        /// <returns></returns>
		public static bool Overlap(Rectangle RectA, Rectangle RectB)
		{
			// Compares the extents on each axis, with edges inclusive as in Comprisal, so
			// rectangles that cross like a plus sign or only touch are reported as overlapping.
			return (RectA.Left <= RectB.Right) &&
				   (RectB.Left <= RectA.Right) &&
				   (RectA.Top <= RectB.Bottom) &&
				   (RectB.Top <= RectA.Bottom);
		}
		#endregion

		#region 校正区域
        /// <summary>
        /// 校正区域
        /// </summary>
        /// <param name="beginLocation"></param>
        /// <param name="EndLocation"></param>
        /// <returns></returns>
        public static Rectangle AlignRect(Point beginLocation, Point EndLocation)
		{
			int temp;
			// Swapping each axis separately normalises a drag in any direction, so width and
			// height come out zero or positive. For example (10,5) to (2,8) gives X 2, Y 5, width
			// 8, height 3.
			if ( beginLocation.X > EndLocation.X )
			{
				temp = beginLocation.X;
				beginLocation.X = EndLocation.X;
				EndLocation.X = temp;
			}
			if ( beginLocation.Y > EndLocation.Y )
			{
				temp = beginLocation.Y;
				beginLocation.Y = EndLocation.Y;
				EndLocation.Y = temp;
			}
            return new Rectangle(beginLocation.X, beginLocation.Y, EndLocation.X - beginLocation.X, EndLocation.Y - beginLocation.Y);
		}
		#endregion

		#region 画矩形
        /// <summary>
        /// 画虚线矩形
        /// </summary>
        /// <param name="gf"></param>
        /// <param name="rect"></param>
		public static void XorDrawRect(Graphics gf, Rectangle rect)
		{
		}
		#endregion
	}
}
