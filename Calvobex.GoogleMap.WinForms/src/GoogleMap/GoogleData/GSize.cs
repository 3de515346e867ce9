/*
 * A mutable pair of integer width and height values.
 */
namespace GoogleMap.GoogleData
{
	public class GSize
	{
		public int Height { get; set; }

		public int Width { get; set; }
	}
}
