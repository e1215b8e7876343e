using BrameNex.Mediebank.Model;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11 {
	/// <summary>
	/// Class for holding imagelist from mediebank
	/// </summary>
	public class ImageList
	{
		/// <summary>
		/// Filled from the response page count, not from the length of Media.
		/// </summary>
		public int TotalCount { get; set; }

		public Media[] Media { get; set; }
	}
}
