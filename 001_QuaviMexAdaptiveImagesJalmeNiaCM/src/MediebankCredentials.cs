/*
 * One site's client id and secret, stored with that site's domain.
 */
namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12;

public class MediebankCredentials
{
	public virtual string ClientSecret { get; set; }

	public virtual string ClientId { get; set; }

	public virtual string Domain { get; set; }
}
