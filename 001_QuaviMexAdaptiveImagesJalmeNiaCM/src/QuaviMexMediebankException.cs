/*
 * Exception the package throws for its own failures, such as invalid or missing tokens and wrapped
 * download, search and metadata errors, with the standard constructors.
 */
using System;
using System.Runtime.Serialization;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12;

[Serializable]
public class QuaviMexMediebankException : Exception
{
	public QuaviMexMediebankException()
	{
	}

	public QuaviMexMediebankException(string message)
		: base(message)
	{
	}

	public QuaviMexMediebankException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	protected QuaviMexMediebankException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}
}
