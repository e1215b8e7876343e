// Example start of the CMS 11 provider, run under Mono. It does the host's part and no more: runs
// the initialization modules with the mediebank.* appSettings of App.config, then one command:
//   options      search <text> [option id] [page]      get <id>      download <id> <file>
//   save         url <id> <width> [left,top,right,bottom | WxH]
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using EPiServer.Core;
using EPiServer.Framework.Initialization;
using EPiServer.ServiceLocation;
using QuaviMex.AdaptiveImages.JalmeNia.CMS11;
using TedGustaf.Episerver.AdaptiveImages.Core;
using TedGustaf.Episerver.AdaptiveImages.Models;
using TedGustaf.Episerver.AdaptiveImages.Providers;
using TedGustaf.Episerver.AdaptiveImages.Rendering;

public static class Program
{
    public static int Main(string[] args)
    {
        string Arg(int index) => args.Length > index && args[index] != "" ? args[index] : null;
        var engine = new InitializationEngine(typeof(MediebankAdaptiveImagesProvider).Assembly);
        engine.Initialize();
        var provider = ImageProviderFactory.Instance.Resolve("RALROVAN");
        if (provider == null)
        {
            Console.WriteLine("No RALROVAN provider is registered.");
            return 1;
        }
        switch (Arg(0) ?? "options")
        {
            case "options":
                PrintOptions(provider.Options, "");
                break;
            case "search":
                var selected = Arg(2) == null ? null : new[] { new ImageProviderOption { Id = Arg(2) } };
                foreach (var asset in provider.Search(Arg(1), selected, Arg(3) == null ? null : int.Parse(Arg(3))) ?? Enumerable.Empty<IImageProviderAsset>())
                    PrintAsset(asset);
                break;
            case "get":
                var metadata = provider.Get(Arg(1));
                PrintAsset(metadata);
                Console.WriteLine(metadata.Description);
                break;
            case "download":
                var data = provider.Download(Arg(1));
                File.WriteAllBytes(Arg(2), data.Bytes);
                Console.WriteLine($"{data.Bytes.Length} bytes of {data.MimeType} written to {Arg(2)}");
                break;
            case "save":
                var page = new ArticlePage
                {
                    MainImage = new SingleImage { Id = "mb-1001-mb", Provider = "RALROVAN" },
                    TopImage = new AdaptiveImage
                    {
                        Small = new SingleImage { Id = "mb-1003-mb", Provider = "RALROVAN" },
                        Medium = new SingleImage { Id = "mb-1002-mb", Provider = "RALROVAN" },
                        Large = new SingleImage { Id = "mb-1004-mb", Provider = "RALROVAN", AlternateText = "Set by an editor" },
                    },
                };
                ((ContentEvents)ServiceLocator.Current.GetInstance<IContentEvents>()).RaiseSavingContent(page);
                Console.WriteLine($"MainImage\t{page.MainImage.AlternateText}");
                Console.WriteLine($"TopImage.Small\t{page.TopImage.Small.AlternateText}");
                Console.WriteLine($"TopImage.Medium\t{page.TopImage.Medium.AlternateText}");
                Console.WriteLine($"TopImage.Large\t{page.TopImage.Large.AlternateText}");
                break;
            case "url":
                var picked = provider.Get(Arg(1));
                var image = new SingleImage { Id = Arg(1), Provider = "RALROVAN", Width = picked.Width, Height = picked.Height };
                var settings = new ImageRenderSettings(image, ParseCrop(Arg(3))).ResizeToWidth(int.Parse(Arg(2)));
                Console.WriteLine(ServiceLocator.Current.GetInstance<IAdaptiveImageUrlBuilder>().GetImageUrl(settings));
                break;
            default:
                Console.WriteLine("Commands: options, search <text> [option id] [page], get <id>, download <id> <file>, save, url <id> <width> [left,top,right,bottom | WxH]");
                return 1;
        }
        engine.Uninitialize();
        return 0;
    }

    private static CropSettings ParseCrop(string crop)
    {
        if (crop == null) return null;
        var size = crop.Split('x');
        if (size.Length == 2) return new CropSettings { Width = int.Parse(size[0]), Height = int.Parse(size[1]) };
        var edges = crop.Split(',').Select(int.Parse).ToArray();
        return new CropSettings { Left = edges[0], Top = edges[1], Right = edges[2], Bottom = edges[3], Width = edges[2] - edges[0], Height = edges[3] - edges[1] };
    }

    private static void PrintOptions(IEnumerable<IImageProviderOption> options, string indent)
    {
        foreach (var option in options ?? Enumerable.Empty<IImageProviderOption>())
        {
            Console.WriteLine($"{indent}{option.Id}\t{option.DisplayName}");
            PrintOptions(option.Children, indent + "  ");
        }
    }

    private static void PrintAsset(IImageProviderAsset asset) =>
        Console.WriteLine($"{asset.Id}\t{asset.Name}\t{asset.Width}x{asset.Height}\t{asset.Filename}\t{asset.Thumbnail}");
}

/// <summary>A content type of the site, with a picked image and an adaptive image.</summary>
public class ArticlePage : ContentData
{
    public SingleImage MainImage { get; set; }
    public AdaptiveImage TopImage { get; set; }
}
