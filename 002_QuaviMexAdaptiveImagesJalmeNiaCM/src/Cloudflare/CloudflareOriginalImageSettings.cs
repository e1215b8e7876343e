/*
 * Works out how large the original image fetched by the CDN may be and how a crop maps onto that
 * size. Create starts from the image's own width and height, shrinks them to fit
 * CloudflareSettings.MaxArea and MaxDimension, and reruns the crop calculation against the new
 * size. Explicit crop coordinates become pixel trims from each edge. Crops given only as an aspect
 * ratio become a CropWidth and CropHeight for a cover fit. Scaled and Cropped tell the URL builder
 * whether the size or the trims differ from the original.
 */
using System;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Rendering;


namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare;

internal class CloudflareOriginalImageSettings
{
    private readonly SingleImage _originalImage;

    /// <summary>
    /// Width and Height start equal to the original, so this first crop pass uses a scale of 1.
    /// </summary>
    private CloudflareOriginalImageSettings(ImageRenderSettings renderSettings, CloudflareSettings settings)
    {
        this._originalImage = renderSettings.Image;
            
        this.Width = this._originalImage.Width;
        this.Height = this._originalImage.Height;

        AdjustCropSettings(this, renderSettings);
    }

    private static void AdjustCropSettings(CloudflareOriginalImageSettings cloudflareImageSettings, ImageRenderSettings renderSettings)
    {
        if (renderSettings.Cropped)
        {
            if (renderSettings.Cropping.HasExplicitCoordinates())
            {
                // Scales the coordinates from the original image to the computed size. For
                // example, Width 2000 for a 4000-wide image gives a scale of 0.5, so Left 400
                // becomes 200. A missing Right or Bottom counts as the far edge, which gives a
                // trim of 0 on that side.
                var scaleX = (double)cloudflareImageSettings.Width / renderSettings.Image.Width;
                var scaleY = (double)cloudflareImageSettings.Height / renderSettings.Image.Height;

                var left = (int)Math.Round(renderSettings.Cropping.Left.GetValueOrDefault() * scaleX, MidpointRounding.ToEven);
                var top = (int)Math.Round(renderSettings.Cropping.Top.GetValueOrDefault() * scaleY, MidpointRounding.ToEven);
                var right = (int)Math.Round((renderSettings.Cropping.Right ?? renderSettings.Image.Width) * scaleX, MidpointRounding.ToEven);
                var bottom = (int)Math.Round((renderSettings.Cropping.Bottom ?? renderSettings.Image.Height) * scaleY, MidpointRounding.ToEven);

                cloudflareImageSettings.TrimLeft = left;
                cloudflareImageSettings.TrimTop = top;
                cloudflareImageSettings.TrimRight = cloudflareImageSettings.Width - right;
                cloudflareImageSettings.TrimBottom = cloudflareImageSettings.Height - bottom;
            }
            else
            {
                // Without coordinates, the code finds the largest box of the crop's aspect ratio
                // that fits the image, then shrinks it to the requested render width and height
                // while keeping the ratio.
                double proportions() => (double)renderSettings.Cropping.Width / renderSettings.Cropping.Height;
                    
                (int Width, int Height) validDimensions() => GetValidDimensions(cloudflareImageSettings.Width, cloudflareImageSettings.Height, proportions());
                var dimensions = validDimensions();
                var maxWidth = (double)dimensions.Width;
                var maxHeight = (double)dimensions.Height;

                // For example, a 4000x3000 image with a square crop gives 3000x3000; a render size
                // of 800x600 first cuts this to 800x800 and then to 600x600.
                if (maxWidth > renderSettings.Dimensions.Width)
                {
                    maxWidth = renderSettings.Dimensions.Width;
                    maxHeight = Math.Round(maxWidth / proportions(), MidpointRounding.AwayFromZero);
                }
                if (maxHeight > renderSettings.Dimensions.Height) 
                {
                    maxHeight = renderSettings.Dimensions.Height;
                    maxWidth = Math.Round(maxHeight * proportions(), MidpointRounding.AwayFromZero);
                }

                // The result is further capped at the crop's own width and height.
                cloudflareImageSettings.CropWidth = (int)Math.Min(maxWidth, renderSettings.Cropping.Width);
                cloudflareImageSettings.CropHeight = (int)Math.Min(maxHeight, renderSettings.Cropping.Height);
            }
        }
    }

    private static (int Width, int Height) GetValidDimensions(int width, int height, double proportions)
    {
        // Returns the height of a box with the given ratio whose area equals width*height, capped
        // at the real height. For example, 4000x3000 at ratio 1 gives sqrt(12,000,000) ≈ 3464,
        // which is capped to 3000.
        var validHeight = (int)Math.Min(Math.Round(Math.Sqrt(width * height / proportions)), height);
        return ((int)Math.Round(validHeight * proportions), validHeight);
    }

    private static (int Width, int Height) GetValidDimensions(double maxArea, double proportions)
    {
        // Applies the same idea to an area given in megapixels: 100 at a 4:3 ratio gives a height
        // of 8660 and a width of 11547.
        var validHeight = (int)Math.Round(Math.Sqrt(maxArea * 1_000_000 / proportions));
        return ((int)Math.Round(validHeight * proportions), validHeight);
    }

    public static CloudflareOriginalImageSettings Create(ImageRenderSettings renderSettings, CloudflareSettings settings)
    {
        var result = new CloudflareOriginalImageSettings(renderSettings, settings);
            
        var proportions = (double)renderSettings.Image.Width / renderSettings.Image.Height;
        var dimensions = GetValidDimensions(settings.MaxArea, proportions);
            
        var maxWidth = dimensions.Width;
        var maxHeight = dimensions.Height;

        // The area limit can only shrink the image, since each side is the smaller of the limit
        // and the original.
        result.Height = Math.Min(maxHeight, renderSettings.Image.Height);
        result.Width = Math.Min(maxWidth, renderSettings.Image.Width);
            
        // Crop values are recomputed whenever the area-fitted box differs from the original size,
        // using the Width and Height just set.
        if (maxWidth != renderSettings.Image.Width || maxHeight != renderSettings.Image.Height) 
        {
            AdjustCropSettings(result, renderSettings);
        }

        // The side limit is checked against the original dimensions and overrides the area result,
        // so a 15000x10000 image becomes 12000x8000.
        if (renderSettings.Image.Width > settings.MaxDimension)
        {
            result.Width = settings.MaxDimension;
            result.Height = (int)Math.Round(settings.MaxDimension / proportions, MidpointRounding.AwayFromZero);
        }

        if (renderSettings.Image.Height > settings.MaxDimension)
        {
            result.Height = settings.MaxDimension;
            result.Width = (int)Math.Round(settings.MaxDimension * proportions, MidpointRounding.AwayFromZero);
        }

        // The crop is worked out again for the size that the side limit gave.
        if (renderSettings.Image.Width > settings.MaxDimension || renderSettings.Image.Height > settings.MaxDimension)
        {
            AdjustCropSettings(result, renderSettings);
        }

        return result;
    }

    public int Width { get; private set; }
    public int Height { get; private set; }

    public int? TrimTop { get; private set; }
    public int? TrimBottom { get; private set; }
    public int? TrimLeft { get; private set; }
    public int? TrimRight { get; private set; }

    public int? CropWidth { get; private set; }
    public int? CropHeight { get; private set; }

    public bool Scaled => Width != this._originalImage.Width || Height != this._originalImage.Height;
    /// <summary>
    /// Null trims compare as false, so an aspect-ratio crop, which sets no trims, is not reported
    /// as Cropped.
    /// </summary>
    public bool Cropped => TrimTop > 0 || TrimBottom > 0 || TrimLeft > 0 || TrimRight > 0;
}
