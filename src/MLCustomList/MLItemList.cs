namespace MLCustomList
{
	/// <summary>
	/// One row of an MLCustomList. Two rows are equal when they stand for the same tag.
	/// </summary>
	public class MLItemList
	{
		public bool showIcon;
		public bool hasSubRegions;
		public string text;
		public object tag;

		public override string ToString()
		{
			return text;
		}

		public override bool Equals(object obj)
		{
			MLItemList other = obj as MLItemList;
			return other != null && object.Equals(tag, other.tag);
		}

		public override int GetHashCode()
		{
			return tag == null ? 0 : tag.GetHashCode();
		}
	}
}
