/*
 * Carries one downloaded image: its bytes, MIME type, file name, id and archive.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12;

public class Image
{
	public string FileName { get; set; }

	public string Id { get; set; }

	public byte[] Data { get; set; }

	public string MimeType { get; set; }

	public string Archive { get; set; }
}
