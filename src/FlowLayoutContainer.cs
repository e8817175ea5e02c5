namespace LanleFen 
{
	using Prodige.Drawing;
	using System.Collections;

	/// <summary>
	/// <para>A <see cref="Picture"/> that acts as a container for layout.</para>
	/// <para>Elements set between <see cref="FlowLayoutContainer">FlowLayoutContainer</see>.</para>
	/// </summary>
	///	In Table Layout, it is not restricted the maximum rows and columns. So, one FlowLayoutContainer only can manage one row or column.
	public class FlowLayoutContainer : Picture 
	{
		/// <summary>
		/// Both constructor overloads are private, so outside this struct only default values
		/// (Percent, 0) can be created.
		/// </summary>
		public struct SizeInfo
		{
			public enum TYPE 
			{
				Percent,
				Absolute
			}
				
			private TYPE _type;
			public TYPE Type { get { return _type; } }
			
			private float _value;
			public float Value { get { return _value; } }

			private SizeInfo(TYPE type, float value)
			{
				this._type = type;
				// Clamped to 0..100 for both types, e.g. 150 becomes 100 and -5 becomes 0.
				this._value = System.Math.Min(System.Math.Max(0, value), 100) ;
			}
		}
		
		private FRectangle _bounds;
		private bool _horizontal;

		private float _spacing;
		public float Spacing
		{
			get {
				return _spacing;
			}
		}

		private System.Collections.ArrayList _cellsSizes;
		
		public FlowLayoutContainer(float spacing, bool horizontal)
		{
			_spacing = spacing;
			_horizontal = horizontal;
			_cellsSizes = new System.Collections.ArrayList();
		}
		
		/// <summary>
		/// Set the size of the specified location in percent format.
		/// </summary>
		/// <param name="cellPos">Location of cell being modified</param>
		/// <param name="percent">The new size in percent format of the cell</param>
		private void SetCellPercent(int cellPos, float percent)
		{
			// Insert shifts later entries instead of replacing the one at cellPos, so the list
			// grows by one each call.
			this._cellsSizes.Insert(cellPos, percent);
		}
		
		/// <summary>
		/// Set the size of the specified location in pixels format.
		/// </summary>
		/// <param name="cellPos">Location of cell being modified</param>
		/// <param name="pixels">The new size in pixels format of the cell</param>
		private void SetCellSize(int cellPos, int pixels)
		{
			this._cellsSizes.Insert(cellPos, pixels);
		}

		public void AddElement(Element e, SizeInfo sizeInfo)
		{
			this.Elements.Add(e);
			// Sizes are kept index-aligned with Elements; this holds only if elements are added
			// solely through this method.
			_cellsSizes.Add( sizeInfo );
		}

		protected override bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes)
		{	
			_bounds = newBounds;

			// With no children there is nothing to place, and SplitEven would divide by a zero
			// count.
			if ( this.Elements.Count == 0 ) return true;

			// Split in the even 
			if ( _cellsSizes.Count != this.Elements.Count )
				this.SplitEven( newBounds);
			else
				this.DoLayout( newBounds);

			return true;
		}
		
		/// <summary>
		/// Performs layout on the child [Elements].
		///	Arranging and allocating all the objects in this container to a size.
		/// </summary>
		private void DoLayout(FRectangle newBounds )
		{   
			float left = newBounds.Left;
			float top = newBounds.Top;
			float width , height;

			height = newBounds.Height;

			float sizeReal = 0;
			
			foreach (Element e in this.Elements)
			{
				SizeInfo sizeInfo = (SizeInfo) _cellsSizes[ this.Elements.IndexOf(e) ];

				if (sizeInfo.Type == SizeInfo.TYPE.Percent)
					width = sizeInfo.Value / 100 * newBounds.Width ;
				else
					width = sizeInfo.Value;
	
				sizeReal += width;
				
				// if the last element, the adjust fit to all width
				if ( this.Elements.IndexOf(e) == this.Elements.Count -1 )
					width = newBounds.Right - left;

				e.Bounds = new FRectangle( left,  top, width , height );
				left += width;
			}
		}
		
		private void SplitEven( FRectangle newBounds)
		{
			float left = newBounds.Left;
			float top = newBounds.Top;
			float width,  height;
			
			if ( _horizontal )
			{
				// Spacing falls only between cells, e.g. width 100, spacing 5, 3 elements: (100 -
				// 10) / 3 = 30 each.
				width = ( newBounds.Width - this.Spacing * ( this.Elements.Count - 1 )) / this.Elements.Count;
				height = newBounds.Height;
			}
			else
			{
				width = newBounds.Width;
				height = ( newBounds.Height - this.Spacing * ( this.Elements.Count - 1 ) ) / this.Elements.Count;
			}
			
			foreach (Element e in this.Elements)
			{
				e.Bounds = new FRectangle( left,  top, width , height);

				if (_horizontal)
				{
					left += width + this.Spacing;
				}
				else
				{
					top += height + this.Spacing;
				}
			}
		}
		
		protected override FRectangle GetBoundsCore()
		{
			return _bounds;
		}
	}
}
