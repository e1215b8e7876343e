/*
 * Keeps one access token per site domain in memory. Set stores a token under its own Domain and
 * rejects a null token or an empty domain. Has checks whether a domain has a token, and Get
 * returns it or throws when none is stored.
 */
using System.Collections.Generic;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Authentication;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12;

public class AccessTokenCache : IAccessTokenCache
{
	private readonly Dictionary<string, MediebankAccessToken> _cache = new Dictionary<string, MediebankAccessToken>();

	public void Set(MediebankAccessToken newToken)
	{
		if (newToken == null || string.IsNullOrEmpty(newToken.Domain))
		{
			throw new QuaviMexMediebankException("Invalid token");
		}
		// A second token for the same domain replaces the first.
		_cache[newToken.Domain] = newToken;
	}

	public bool Has(string domain)
	{
		return _cache.ContainsKey(domain);
	}

	public MediebankAccessToken Get(string domain)
	{
		if (_cache.TryGetValue(domain, out var value))
		{
			return value;
		}
		throw new QuaviMexMediebankException("Token not found for the specified domain");
	}
}
