/*
 * Records which container edges an element keeps a fixed distance from while the container is
 * resized, and whether the element scales along each axis. LayoutEngine reads one of these from
 * each element's Tag. The constructors set every value, and nothing changes them afterwards.
 */
using System;

namespace LanleFen
{
	/// <summary>
	/// AnchorInfo
	/// </summary>
	public class LayoutAnchor 
	{
		#region Attributes
		private bool _left;
		public bool Left
		{
			get
			{
				return _left;
			}
		}
		private bool _top;
		public bool Top
		{
			get
			{
				return _top;
			}
		}
		private bool _right;
		public bool Right
		{
			get
			{
				return _right;
			}
		}
		private bool _bottom;
		public bool Bottom
		{
			get
			{
				return _bottom;
			}
		}

		private bool _scaleWidth;
		public bool ScaleWidth
		{
			get
			{
				return _scaleWidth;
			}
		}
		private bool _scaleHeight;
		public bool ScaleHeight
		{
			get
			{
				return _scaleHeight;
			}
		}
		#endregion

		#region Constructors
		public LayoutAnchor(bool left, bool top, bool right, bool bottom)
		{
			this._left = left;
			this._top = top;
			this._right = right;
			this._bottom = bottom;
		}

		public LayoutAnchor(bool left, bool top, bool right, bool bottom, bool scaleWidth, bool scaleHeight)
		{
			this._left = left;
			this._top = top;
			this._right = right;
			this._bottom = bottom;

			// Scaling on an axis is accepted only when the element is not pinned to both edges of
			// that axis, because pinning both already sets its size there. Asking for both makes
			// the constructor throw.
			if ( scaleWidth)
				if ( !_left || !_right)
					_scaleWidth = true;
				else
					throw new Exception("Invalid input layout parameters");

			if ( scaleHeight)
				if ( !_top || !_bottom )
					_scaleHeight = true;
				else
					throw new Exception("Invalid input layout parameters");
		}
		#endregion
	}
}
