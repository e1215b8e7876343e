using EPiServer.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using TedGustaf.Episerver.AdaptiveImages.Filters;
using System.Net.Http.Headers;
using TedGustaf.Episerver.AdaptiveImages.Providers;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11.Extensions;
using BrameNex.Mediebank.Model;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11
{
	/// <summary>
	/// Adptative images provider for Mediebank from RALROVAN 
	/// Implements <see cref="TedGustaf.Episerver.AdaptiveImages.Providers.IImageProvider" />
	/// </summary>
	public class MediebankAdaptiveImagesProvider : IImageProvider {

		public const string RALROVANProviderMediebank = "RALROVAN";
		private readonly IMediebankService _mediebankService;
		static readonly ILogger _logger = LogManager.GetLogger();

		/// <summary>
		/// Gets the name of the Mediebank provider.
		/// </summary>
		public string Name
		{
			get { return RALROVANProviderMediebank; }
		}

		/// <summary>
		/// Gets the display name of the Mediebankprovider.
		/// </summary>
		public string DisplayName
		{
			get { return RALROVANProviderMediebank; }
		}

		public MediebankAdaptiveImagesProvider(IMediebankService mediebankService) {
			_mediebankService = mediebankService;
		}

		/// <summary>
		/// <see cref="IImageProvider.MetadataProperties"/>
		/// </summary>
		public ImageProviderMetaDataProperty MetadataProperties
		{
			get
			{
				// Only these metadata fields are shown by the picker for assets from this
				// provider.
				return
						 ImageProviderMetaDataProperty.Description |
						 ImageProviderMetaDataProperty.Filename |
						 ImageProviderMetaDataProperty.Filesize |
						 ImageProviderMetaDataProperty.Copyright |
						 ImageProviderMetaDataProperty.Thumbnail;
			}
		}

		/// <summary>
		/// <see cref="IImageProvider.Options"/>
		/// </summary>
		public IList<IImageProviderOption> Options
		{
			get { return _mediebankService.ImageProviderOptions(); }
		}

		/// <summary>
		/// <see cref="IImageProvider.Download(string)"/>
		/// </summary>
		public IImageProviderAssetData Download(string id) {
			try
			{
				var result = _mediebankService.DownloadImage(id);

				return new ImageProviderAssetData
				{
					MimeType = result.MimeType,
					Bytes = result.Data
				};
			}
			catch (AggregateException ae) {
				_logger.Error($"AggregateError downloading {id}",ae);
			}
			catch (Exception ex) {
				_logger.Error($"Error downloading {id}",ex);
			}
			// Null tells the picker that nothing could be downloaded; errors are logged, not
			// rethrown.
			return null;
		}

		public IImageProviderAsset Get(string id) {

			try
			{
				var result = _mediebankService.GetMetaData(id);
				// GetMetaData returns null on failure, so result.Data throws here and is caught as
				// a warning.
				return GetImageData(result.Data);
			}
			catch (Exception ex) {
				_logger.Warning($"Error getting medata for id {id}",ex);
				return null;
			}
		}

		/// <summary>
		/// <see cref="IImageProvider.Search(string, IEnumerable{IImageProviderOption}, int?)"/>
		/// </summary>
		public IEnumerable<IImageProviderAsset> Search(string criteria, IEnumerable<IImageProviderOption> options = null, int? searchResultPage = null) {
			try
			{
				GetSearchOptions(options, out string archive, out string categoryValue, out string albumValue, out string orientation);

				// The picker's page is 1-based and the service page is 0-based: page 3 with size
				// 10 becomes offset 20.
				var result = _mediebankService.ListImages(pageNumber: ((searchResultPage ?? 1) - 1), pageSize: 10, searchText: criteria, category: categoryValue, albums: albumValue, archive: archive,orientation:orientation);

				return ProcessSearchResults(result);
			}
			catch (AggregateException ae) {
				_logger.Error($"AggregateError searching {criteria}", ae);
			}
			catch (Exception ex) {
				_logger.Error($"Error searching {criteria}",ex);
			}
			return null;
		}

		/// <summary>
		/// Converting provider search results to image provider selection
		/// </summary>
		/// <param name="result">Search result</param>
		/// <returns>Image provider selection</returns>
		private static IEnumerable<IImageProviderAsset> ProcessSearchResults(ImageList result)
		{
			// The list is built here, so mapping errors surface inside Search's try.
			return result.Media.Select(GetImageData).ToList();
		}

		/// <summary>
		/// Create image data from json
		/// </summary>
		/// <param name="result">image serch result from mediebank</param>
		/// <returns>Image as a provider asset</returns>
		private static IImageProviderAsset GetImageData(Media result)
		{
			return new ImageProviderAsset
			{
				Filename = result.File.OriginalFilename,
				Description = result.CreateDescriptionText(),
				Height = result.File.Height,
				Provider = GetProviderName(),
				Id = result.Id + "-" + result.Archive,
				Name = result.Headline,
				Keywords = result.Keywords,
				Filesize = (long)result.File.Size,
				Copyright = result.CreateMediaCopyrightText(),
				Thumbnail = result.Previews.Var512.Url, //select thumbnail with appropriate width
				Width = result.File.Width,

			};
		}

		private static string GetProviderName() {
			return RALROVANProviderMediebank;
		}

		/// <summary>
		/// Splitting search options into archive and selected values
		/// </summary>
		/// <param name="options">Items selected in ui</param>
		/// <param name="archive">mb / RALROVAN / client id</param>
		/// <param name="categoryValue">category values</param>
		/// <param name="albumValue">album ids</param>
		/// <param name="orientation">orientation value</param>
		private static void GetSearchOptions(IEnumerable<IImageProviderOption> options, out string archive, out string categoryValue, out string albumValue,out string orientation)
		{
			// Archive is always "mb" here; options only supply category, album and orientation.
			archive = "mb";

			categoryValue = null;
			albumValue = null;
			orientation = null;
			if (options != null)
			{
				categoryValue = GetSelectedOption(options, "categories");
				albumValue = GetSelectedOption(options, "albums");
				orientation = GetSelectedOption(options, "orientation");
			}
		}

		/// <summary>
		/// Gets value for searchparameter from option. Options that have a value are flat (one level), otherwise they will be two levels
		/// </summary>
		/// <param name="options">Options selected in ui</param>
		/// <param name="fieldname">Searchparameter name</param>
		/// <returns>value of parameter</returns>
		private static string GetSelectedOption(IEnumerable<IImageProviderOption> options, string fieldname)
		{
			 // Matches ids of the form "field:value" as produced by the facet and orientation
			 // options. SingleOrDefault throws if two selected options contain the same prefix.
			 var option = options.SingleOrDefault(option => option.Id.Contains(fieldname + ":"));
			if (option != null)
			{
				// Strips the prefix, e.g. "orientation:vertical" becomes "vertical".
				return option.Id.Replace(fieldname + ":","");
			}
			 return null;
		}

		/// <summary>
		/// <see cref="IImageProvider.Update(IImageProviderAsset, IEnumerable{IImageProviderOption})"/>
		/// </summary>
		public IImageProviderAsset Update(IImageProviderAsset metadata, IEnumerable<IImageProviderOption> options = null) {
			throw new NotSupportedException();
		}

		/// <summary>
		/// <see cref="IImageProvider.Upload(IImageProviderAsset, IImageProviderAssetData, IEnumerable{IImageProviderOption})"/>
		/// </summary>
		public IImageProviderAsset Upload(IImageProviderAsset metadata, IImageProviderAssetData payload, IEnumerable<IImageProviderOption> options = null) {
			throw new NotSupportedException();
		}
	}

}
