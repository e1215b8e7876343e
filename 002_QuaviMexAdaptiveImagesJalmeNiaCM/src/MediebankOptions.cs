namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11 {
	/// <summary>
	/// Options object to hold mediebank options to be injected into services.
	/// </summary>
	public class MediebankOptions {

		public const string MedieBank = "MedieBank";
		/// <summary>
		/// Defaults apply unless configuration overrides these virtual properties.
		/// </summary>
		public virtual string BaseAddress { get; set; } = "https://api.ralrovan.no/";
		public virtual string AuthorizationUrl { get; set; } = "https://login.sdl.no/";

		public virtual string ClientSecret { get; set; }
		public virtual string ClientId { get; set; }
		public virtual int DownloadToAssetFolderId { get; set; }
		/// <summary>
		/// "facets" (case-insensitive) selects facet options in the picker; any other value selects
		/// the fixed orientation options.
		/// </summary>
		public virtual string DropDownOption { get; set; } = "facets";
		public virtual int ImageListPageSize { get; set; }

	}
}
