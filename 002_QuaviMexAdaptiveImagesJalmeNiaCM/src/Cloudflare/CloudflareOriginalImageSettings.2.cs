/*
 * Works out how big a source image Cloudflare is asked to fetch and how the crop maps onto that
 * size. Create starts from the image's own size, shrinks it to fit MaxArea megapixels and then
 * MaxDimension pixels while keeping its proportions, and reruns AdjustCropSettings after each
 * change so the trims or crop box match the final Width and Height. CloudflareUrlBuilder reads the
 * Trim values for explicit crops, CropWidth and CropHeight for ratio crops, and Scaled to decide
 * whether to request a resized original.
 */
using System;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Rendering;

namespace QuaviMex.AdaptiveImages.JalmeNia.CMS11.Cloudflare
{
    internal class CloudflareOriginalImageSettings
    {
        private readonly SingleImage _originalImage;

        private CloudflareOriginalImageSettings(ImageRenderSettings renderSettings, CloudflareSettings settings)
        {
            _originalImage = renderSettings.Image;

            Width = _originalImage.Width;
            Height = _originalImage.Height;

            AdjustCropSettings(this, renderSettings);
        }

        /// <summary>
        /// Explicit coordinates become edge trims scaled from the image's size to the current Width
        /// and Height; otherwise a box with the crop's aspect ratio is sized for the render
        /// dimensions. Only the fields of the chosen mode are written.
        /// </summary>
        private static void AdjustCropSettings(CloudflareOriginalImageSettings cloudflareImageSettings, ImageRenderSettings renderSettings)
        {
            if (renderSettings.Cropped)
            {
                if (renderSettings.Cropping.HasExplicitCoordinates())
                {
                    // Ratio of current size to image size: 1 when called from the constructor,
                    // below 1 once a cap has shrunk the size.
                    var widthScale = (double)cloudflareImageSettings.Width / renderSettings.Image.Width;
                    var heightScale = (double)cloudflareImageSettings.Height / renderSettings.Image.Height;

                    var trimLeft = (int)Math.Round(renderSettings.Cropping.Left.GetValueOrDefault() * widthScale, MidpointRounding.ToEven);
                    var trimTop = (int)Math.Round(renderSettings.Cropping.Top.GetValueOrDefault() * heightScale, MidpointRounding.ToEven);
                    var trimRight = (int)Math.Round((renderSettings.Cropping.Right ?? renderSettings.Image.Width) * widthScale, MidpointRounding.ToEven);
                    var trimBottom = (int)Math.Round((renderSettings.Cropping.Bottom ?? renderSettings.Image.Height) * heightScale, MidpointRounding.ToEven);

                    cloudflareImageSettings.TrimLeft = trimLeft;
                    cloudflareImageSettings.TrimTop = trimTop;
                    // Right and bottom arrive as coordinates and are stored as distances from the
                    // far edge. On an uncapped 4000x3000 image, Left 100, Top 200, Right 3900 and
                    // Bottom 2800 give TrimLeft 100, TrimTop 200, TrimRight 100 and TrimBottom
                    // 200.
                    cloudflareImageSettings.TrimRight = cloudflareImageSettings.Width - trimRight;
                    cloudflareImageSettings.TrimBottom = cloudflareImageSettings.Height - trimBottom;
                }
                else
                {
                    var desiredProportions = (double)renderSettings.Cropping.Width / renderSettings.Cropping.Height;
                    // Example: 4000x3000 with a 1:1 crop gives sqrt(12,000,000) = 3464, limited to
                    // the height 3000, so a 3000x3000 box.
                    var (cropWidth, cropHeight) = GetValidDimensions(cloudflareImageSettings.Width, cloudflareImageSettings.Height, desiredProportions);

                    // Each clamp fits one side to the render dimensions and rederives the other
                    // from the ratio; with 800x600 the 3000x3000 box becomes 800x800 and then
                    // 600x600.
                    if (cropWidth > renderSettings.Dimensions.Width)
                    {
                        cropWidth = renderSettings.Dimensions.Width;
                        cropHeight = (int)Math.Round(cropWidth / desiredProportions, MidpointRounding.AwayFromZero);
                    }

                    if (cropHeight > renderSettings.Dimensions.Height)
                    {
                        cropHeight = renderSettings.Dimensions.Height;
                        cropWidth = (int)Math.Round(cropHeight * desiredProportions, MidpointRounding.AwayFromZero);
                    }

                    // The box is never larger than the crop's own width and height.
                    cloudflareImageSettings.CropWidth = Math.Min(cropWidth, renderSettings.Cropping.Width);
                    cloudflareImageSettings.CropHeight = Math.Min(cropHeight, renderSettings.Cropping.Height);
                }
            }
        }

        private static (int width, int height) GetValidDimensions(int width, int height, double proportions)
        {
            // Height of a box at the given ratio with the same area as width x height, limited to
            // the image height; width then follows from the ratio.
            var cropHeight = Math.Min((int)Math.Round(Math.Sqrt(width * height / proportions)), height);
            return ((int)Math.Round(cropHeight * proportions), cropHeight);
        }

        private static (int width, int height) GetValidDimensions(double maxArea, double proportions)
        {
            // maxArea is in megapixels and the root is the height at that area and ratio: 100 at
            // 4:3 gives 8660, and width round(8660 x 4/3) = 11547.
            var originalWidth = (int)Math.Round(Math.Sqrt(maxArea * 1000000 / proportions));
            return ((int)Math.Round(originalWidth * proportions), originalWidth);
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public int? TrimTop { get; private set; }
        public int? TrimBottom { get; private set; }
        public int? TrimLeft { get; private set; }
        public int? TrimRight { get; private set; }

        public int? CropWidth { get; private set; }
        public int? CropHeight { get; private set; }

        public bool Scaled => Width != _originalImage.Width || Height != _originalImage.Height;
        /// <summary>
        /// Comparisons on a null int? are false, so this is false whenever no explicit trims were
        /// set.
        /// </summary>
        public bool Cropped => (TrimTop > 0 ||
            TrimBottom > 0 ||
            TrimLeft > 0 ||
            TrimRight > 0);

        public static CloudflareOriginalImageSettings Create(ImageRenderSettings renderSettings, CloudflareSettings settings)
        {
            var cloudflareImageSettings = new CloudflareOriginalImageSettings(renderSettings, settings);

            var imageProportions = (double)renderSettings.Image.Width / renderSettings.Image.Height;
            var (newWidth, newHeight) = GetValidDimensions(settings.MaxArea, imageProportions);

            // Max 100MP but still keep the original proportions
            cloudflareImageSettings.Height = Math.Min(newHeight, renderSettings.Image.Height);
            cloudflareImageSettings.Width = Math.Min(newWidth, renderSettings.Image.Width);

            if (newWidth != renderSettings.Image.Width || newHeight != renderSettings.Image.Height)
            {
                // We need to adjust the trimming to the new size
                AdjustCropSettings(cloudflareImageSettings, renderSettings);
            }

            // 12000 is the biggest allowed dimension and will keep the ratio if set
            if (renderSettings.Image.Width > settings.MaxDimension)
            {
                // The dimension cap runs last and overrides the area result; the trims are
                // recomputed for it below.
                cloudflareImageSettings.Width = settings.MaxDimension;
                // Example: a 24000x6000 image (ratio 4) is first capped by area to 20000x5000,
                // then to 12000x3000 here, and the trims are later rescaled by 0.5.
                cloudflareImageSettings.Height = (int)Math.Round(settings.MaxDimension / imageProportions, MidpointRounding.AwayFromZero);
            }

            if (renderSettings.Image.Height > settings.MaxDimension)
            {
                // Runs after the width cap, so an image over the limit on both sides takes its
                // final size from this height step.
                cloudflareImageSettings.Height = settings.MaxDimension;
                cloudflareImageSettings.Width = (int)Math.Round(settings.MaxDimension * imageProportions, MidpointRounding.AwayFromZero);
            }

            // The trimming is adjusted again to the size that the dimension cap gave.
            if (renderSettings.Image.Width > settings.MaxDimension || renderSettings.Image.Height > settings.MaxDimension)
            {
                AdjustCropSettings(cloudflareImageSettings, renderSettings);
            }

            return cloudflareImageSettings;
        }
    }
}
