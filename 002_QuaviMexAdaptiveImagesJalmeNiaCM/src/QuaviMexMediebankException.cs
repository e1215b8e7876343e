/*
 * Declares an internal exception type for Mediebank communication errors, with the standard
 * constructors, including the serialization constructor that the Serializable attribute relies on.
 */
using System;
using System.Runtime.Serialization;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11 {
	/// <summary>
	/// Custom exception for communication with SDL
	/// </summary>
	[Serializable]
	internal class QuaviMexMediebankException:Exception
	{
		public QuaviMexMediebankException() {
		}

		public QuaviMexMediebankException(string message) : base(message) {
		}

		public QuaviMexMediebankException(string message, Exception innerException) : base(message, innerException) {
		}

		protected QuaviMexMediebankException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
	}
}
