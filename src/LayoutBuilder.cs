/*
 * Adds anchor layout to a Composite: each bounds change lays out its children again and then
 * stores the new bounds.
 */
using Prodige.Drawing;

namespace LanleFen
{
	public class LayoutBuilder 
	{
		private FRectangle _bounds;
		public FRectangle Bounds
		{
			get { return _bounds; }
		}

		private Composite _client;

		#region Construction

		public LayoutBuilder(Composite client)
		{
			_client = client;
		}
		#endregion

		public bool SetBoundsCore( FRectangle newBounds, BoundsChanges changes )
		{
			// The client's current Bounds serve as the old rectangle, so _bounds is updated only
			// after the layout has run.
			LayoutEngine layoutEngine = new LayoutEngine();			
			layoutEngine.Layout(this._client.Bounds, newBounds, this._client);

			// set bounds atribute
			_bounds = newBounds;

			return true;
		}

	}
}
