/*
 * Hooks into the CMS content-saving event and fills in alternate text for images before the save
 * completes. For each property of the saved content whose type is a SingleImage, it looks up that
 * image's metadata from the Mediebank service and copies the first non-blank text field into the
 * image's alternate text. Initialize subscribes the handler and Uninitialize removes it.
 */
using System;
using System.Linq;
using System.Reflection;
using BrameNex.Mediebank.Model;
using EPiServer;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.Logging;
using EPiServer.ServiceLocation;
using EPiServer.Web;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Models;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Initialization
{
	/// <summary>
	/// Generic module to add alt text to images.
	/// Set this to your linking and you should be ok. 
	/// This is not a part og the adaptive images integration per se.
	/// </summary>
	[ModuleDependency(typeof(EPiServer.Web.InitializationModule))]
	public class AddAltTextInitialization : IInitializableModule
	{
		private static readonly ILogger _log = LogManager.GetLogger(typeof(AddAltTextInitialization));

		public void Initialize(InitializationEngine context)
		{
			ServiceLocator.Current.GetInstance<EPiServer.Core.IContentEvents>().SavingContent += ContentEvents_SavingContent;
		}

		/// <summary>
		/// Add alt text when editor saves.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">content event args</param>
		private void ContentEvents_SavingContent(object sender, EPiServer.ContentEventArgs e) {
			try
			{
				var content = e.Content;
				if (content != null)
				{
					Type type = content.GetOriginalType();
					// Properties are found by reflection on the content's original type, so any
					// property whose type is SingleImage or derives from it is handled.
					var imageProperties = type.GetProperties().Where(propertyInfo =>
						typeof(SingleImage).IsAssignableFrom(propertyInfo.PropertyType));
					foreach(PropertyInfo prop in imageProperties)
					{
						var image = content.Property[prop.Name].Value as SingleImage;
						if (null!=image && image != null && image.IsSet()) {
							// The stored value is read-only, so a writable clone is edited and
							// written back in its place.
							var updatedClone = image.CreateWritableClone() as SingleImage;

							//get metadata
							var metadata = ServiceLocator.Current.GetInstance<IMediebankService>().GetMetaData(image.Id);
							// Fields are tried in order, falling back to the image id, then to an
							// empty string. For example, a blank accessibility text with the
							// description "Harbour" gives "Harbour".
							var alttext = new string[] { metadata.Data.AltTextAccessibility, metadata.Data.Description, metadata.Data.Headline, metadata.Data.Title, metadata.Data.Id }.FirstOrDefault(s => !string.IsNullOrWhiteSpace(s))??"";

							updatedClone.AlternateText = alttext;
							_log.Information("Setting alternate text "+alttext + " for image "+image.Id);
							content.Property[prop.Name].Value = updatedClone;
						}
					}
				}
			}
			catch(Exception ex) {
				// Any failure, including a metadata lookup that yields null, is only logged as a
				// warning. The save then goes ahead without the alt text.
				_log.Warning("Exception handling alt text",ex);
			}
		}

		public void Uninitialize(InitializationEngine context)
		{
			ServiceLocator.Current.GetInstance<EPiServer.Core.IContentEvents>().SavingContent -= ContentEvents_SavingContent;
		}
		public void Preload(string[] parameters)
		{
		}
	}
}
