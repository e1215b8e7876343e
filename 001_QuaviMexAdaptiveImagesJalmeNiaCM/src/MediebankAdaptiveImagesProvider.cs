/*
 * Exposes the news archive to the CMS image picker as a read-only image provider. Search reads the
 * category, album and orientation filters from the picker's options, asks the service for one page
 * of ten hits and maps each hit to an asset. Get and Download fetch one item by the combined id
 * that this mapping produces. Failures are logged and rethrown wrapped in the package's exception,
 * and Upload and Update always throw NotSupportedException. The async methods call the synchronous
 * ones and wrap their result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AdaptiveImages.Providers;
using BrameNex.Mediebank.Model;
using QuaviMex.AdaptiveImages.JalmeNia.CMS12.Extensions;
using EPiServer.Logging;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS12;

public class MediebankAdaptiveImagesProvider : IImageProvider
{
	public const string RALROVANProviderMediebank = "RALROVAN";

	private readonly IMediebankService _mediebankService;

	private static readonly ILogger _logger = LogManager.GetLogger();

	public string Name => RALROVANProviderMediebank;

	public string DisplayName => "RALROVAN";

	public ImageProviderMetaDataProperty MetadataProperties => (ImageProviderMetaDataProperty)62;

	public IList<IImageProviderOption> Options => _mediebankService.ImageProviderOptions();

	public MediebankAdaptiveImagesProvider(IMediebankService mediebankService)
	{
		_mediebankService = mediebankService;
	}

	/// <summary>
	/// Returns the service's bytes and MIME type unchanged. The id is passed on as received, so it
	/// must have the combined form that GetImageData builds.
	/// </summary>
	public IImageProviderAssetData Download(string id)
	{
		try
		{
			Image image = _mediebankService.DownloadImage(id);
			return new ImageProviderAssetData
			{
				MimeType = image.MimeType,
				Bytes = image.Data
			};
		}
		catch (AggregateException ex)
		{
			// AggregateException has to be caught before the general Exception clause because it
			// derives from Exception. Both clauses rethrow the same wrapped exception and differ
			// only in the log text.
			_logger.Error("AggregateError downloading " + id, ex);
			throw new QuaviMexMediebankException("Error downloading " + id, ex);
		}
		catch (Exception ex)
		{
			_logger.Error("Error downloading " + id, ex);
			throw new QuaviMexMediebankException("Error downloading " + id, ex);
		}
	}

	public IImageProviderAsset Get(string id)
	{
		try
		{
			// The metadata arrives wrapped, and its Data goes through the same mapping as search
			// hits, so Get and Search return assets of the same shape.
			SuccessMedia metaData = _mediebankService.GetMetaData(id);
			return GetImageData(metaData.Data);
		}
		catch (Exception ex)
		{
			_logger.Warning("Error getting metadata for id " + id, ex);
			throw new QuaviMexMediebankException("Error getting metadata for id " + id, ex);
		}
	}

	public IEnumerable<IImageProviderAsset> Search(string criteria, IEnumerable<IImageProviderOption> options = null, int? searchResultPage = null)
	{
		try
		{
			// Without configuration the picker shows an empty result list instead of an error.
			if (!_mediebankService.MediebankConfigurationExists())
			{
				return new List<ImageProviderAsset>();
			}
			GetSearchOptions(options, out var archive, out var categoryValue, out var albumValue, out var orientation);
			// The picker's page is one-based, and the service receives it minus one with a fixed
			// page size of 10. No page gives 0, and page 3 gives 2.
			ImageList result = _mediebankService.ListImages(searchResultPage.GetValueOrDefault(1) - 1, 10, criteria, categoryValue, albumValue, archive, orientation);
			return ProcessSearchResults(result);
		}
		catch (AggregateException ex)
		{
			_logger.Error("AggregateError searching " + criteria, ex);
			throw new QuaviMexMediebankException("Error searching " + criteria, ex);
		}
		catch (Exception ex)
		{
			_logger.Error("Error searching " + criteria, ex);
			throw new QuaviMexMediebankException("Error searching " + criteria, ex);
		}
	}

	private static IEnumerable<IImageProviderAsset> ProcessSearchResults(ImageList result)
	{
		// Select is deferred, so GetImageData runs when the caller enumerates the result, after
		// Search's try block has already returned.
		return result.Media.Select(GetImageData);
	}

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
			Thumbnail = result.Previews.Var512.Url,
			Width = result.File.Width
		};
	}

	private static string GetProviderName()
	{
		return RALROVANProviderMediebank;
	}

	private static void GetSearchOptions(IEnumerable<IImageProviderOption> options, out string archive, out string categoryValue, out string albumValue, out string orientation)
	{
		// The archive is fixed. The three filters stay null, meaning no filter, unless a matching
		// option is selected.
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

	private static string GetSelectedOption(IEnumerable<IImageProviderOption> options, string fieldname)
	{
		// Matches any option whose Id contains "<field>:", so "categories:sport" yields "sport".
		// SingleOrDefault throws if two options match the same field, and Search then wraps that
		// exception.
		IImageProviderOption imageProviderOption = options.SingleOrDefault(option => option.Id.Contains(fieldname + ":"));
		if (imageProviderOption != null)
		{
			return imageProviderOption.Id.Replace(fieldname + ":", "");
		}
		return null;
	}

	public IImageProviderAsset Update(IImageProviderAsset metadata, IEnumerable<IImageProviderOption> options = null)
	{
		throw new NotSupportedException("Updating images is not supported by this provider");
	}

	public IImageProviderAsset Upload(IImageProviderAsset metadata, IImageProviderAssetData payload, IEnumerable<IImageProviderOption> options = null)
	{
		throw new NotSupportedException("Uploading images is not supported by this provider");
	}

	public Task<IImageProviderAsset> GetAsync(string id)
	{
		// Get runs before the task is created, so its exceptions are thrown by the GetAsync call
		// itself rather than stored in the returned task.
		return Task.FromResult(Get(id));
	}

	public Task<IImageProviderAssetData> DownloadAsync(string id)
	{
		return Task.FromResult(Download(id));
	}

	public Task<string> GetUrlAsync(string id)
	{
		// The URL is the 512 preview thumbnail, and getting it takes a full metadata lookup.
		return Task.FromResult(Get(id).Thumbnail);
	}

	public Task<IList<IImageProviderAsset>> SearchAsync(string criteria, IEnumerable<IImageProviderOption> options = null, int? searchResultPage = null)
	{
		// ToList runs the deferred mapping here, so mapping errors also surface during this call.
		return Task.FromResult((IList<IImageProviderAsset>)Search(criteria, options, searchResultPage).ToList());
	}

	public Task<IImageProviderAsset> UploadAsync(IImageProviderAsset metadata, IImageProviderAssetData payload, IEnumerable<IImageProviderOption> options = null)
	{
		throw new NotSupportedException("Uploading images is not supported by this provider");
	}

	public Task<IImageProviderAsset> UpdateAsync(IImageProviderAsset metadata, IEnumerable<IImageProviderOption> options = null)
	{
		throw new NotSupportedException("Updating images is not supported by this provider");
	}
}
