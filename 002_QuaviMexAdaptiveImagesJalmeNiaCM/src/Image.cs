namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11
{
	/// <summary>
	/// Class for representing an image in Mediebank
	/// </summary>
	public class Image {

		public string FileName { get; set; }

		/// <summary>
		/// Bare id without the archive suffix; the provider-facing id is this value plus "-" plus
		/// Archive.
		/// </summary>
		public string Id { get; set; }

		public byte[] Data { get; set; }

		public string MimeType { get; set; }

		/// <summary>
		/// Archive name, taken from the text after the last '-' of a provider id.
		/// </summary>
		public string Archive { get; set; }
	}
}
