/*
 * Holds the archive connection settings: a client id and secret, the service and login base
 * addresses with defaults, an optional enabled flag, the dropdown option name and per-site
 * credentials.
 */
using System.Collections.Generic;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12;

public class MediebankOptions
{
	public const string MedieBank = "MedieBank";

	public virtual string ClientSecret { get; set; }

	public virtual string BaseAddress { get; set; } = "https://api.ralrovan.no/";

	public virtual string AuthorizationUrl { get; set; } = "https://login.sdl.no/";

	public virtual string ClientId { get; set; }

	public virtual bool? Enabled { get; set; }

	public virtual string DropDownOption { get; set; } = "orientation";

	public virtual List<MediebankCredentials> Sites { get; set; }
}
