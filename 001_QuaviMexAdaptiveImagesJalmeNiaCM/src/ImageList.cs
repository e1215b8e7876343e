/*
 * One page of search hits plus the total hit count.
 */
using BrameNex.Mediebank.Model;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12;

public class ImageList
{
	public int TotalCount { get; set; }

	public Media[] Media { get; set; }
}
