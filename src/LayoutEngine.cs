/*
 * Moves and resizes a container's visible children when the container goes from one rectangle to
 * another, guided by the LayoutAnchor in each child's Tag. Each child's distances to the old edges
 * are measured first. Each axis is then resolved on its own: an anchored edge keeps its distance,
 * two anchored edges stretch the size, and an unanchored side scales by the new-to-old ratio.
 */
using Prodige.Drawing;

namespace LanleFen
{
	public class LayoutEngine
	{
		/// <summary>
		/// Apply layout to the elements of container with layout anchor information type
		/// </summary>
		/// <param name="oldBounds">previous bounds of container</param>
		/// <param name="newBounds">present bounds of container</param>
		/// <param name="c">container with elements</param>
		public void Layout( FRectangle oldBounds, FRectangle newBounds, Composite c )
		{
			// Without an old rectangle there are no distances to keep, so the children are left as
			// they are.
			if ( oldBounds.IsEmpty )
				return;

			float scaleWidth = newBounds.Width / oldBounds.Width;
			float scaleHeight = newBounds.Height / oldBounds.Height;
			
			foreach( Element element in c.Elements )
			{
				// Children with no Tag, or hidden ones, are skipped. Any other Tag must be a
				// LayoutAnchor, or the cast throws.
				if ( element.Tag != null && element.Visible )
				{
					LayoutAnchor anchor = (LayoutAnchor) element.Tag;
					FRectangle newElementBounds = element.Bounds;

					float leftDist = element.Left - oldBounds.Left; 
					float topDist = element.Top - oldBounds.Top;
					float rightDist = oldBounds.Right - element.Right;
					float bottomDist = oldBounds.Bottom - element.Bottom; 
					

					// Example: the container goes from X 0 width 100 to X 0 width 200 (scaleWidth
					// 2), and a child sits at X 10 with width 30 (rightDist 60). Left and right
					// anchors give X 10 and width 130. A right anchor alone gives X 200-30-60 =
					// 110. No anchors give X 20, with width 30 unless ScaleWidth is set.
					if ( anchor.Left )
					{
						newElementBounds.X = newBounds.X + leftDist;
						
						if ( anchor.Right )
							newElementBounds.Width = newBounds.Width - rightDist - leftDist;
						else
						{
							if ( anchor.ScaleWidth )
								newElementBounds.Width *= scaleWidth;
						}
					}
					else
					{
						if ( anchor.ScaleWidth )
							newElementBounds.Width *= scaleWidth;
						
						if ( anchor.Right )
							newElementBounds.X = newBounds.Right - newElementBounds.Width - rightDist;
						else 
							// here is absolute
							newElementBounds.X = newBounds.Left + scaleWidth * leftDist;
					}

					if ( anchor.Top )
					{
						newElementBounds.Y = newBounds.Y + topDist;
						
						if ( anchor.Bottom )
							newElementBounds.Height = newBounds.Height - bottomDist - topDist;
						else if ( anchor.ScaleHeight )
							newElementBounds.Height *= scaleHeight;
					}
					else
					{
						if ( anchor.ScaleHeight )
							newElementBounds.Height *= scaleHeight;
						
						if ( anchor.Bottom )
							newElementBounds.Y = newBounds.Bottom - newElementBounds.Height - bottomDist;
						else
							// here is absolute
							newElementBounds.Y = newBounds.Top + scaleHeight * topDist;
					}

					element.Bounds = newElementBounds;
				}
			}
		}
	}
}
