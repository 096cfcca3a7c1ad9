/*
 * Turns an image or content source into a string for an HTML src attribute. When a URL is set it
 * is used; otherwise a base64 data URI is built from the content data.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Platform.Components;

internal static class HtmlConvertExtentionMethods
{
    public static string? ToHtmlImageSource(this ImageSource? imageSource)
    {
        if (imageSource == null)
        {
            return null;
        }

        return imageSource.Source.ToHtmlImageSource();
    }

    public static string? ToHtmlImageSource(this IContentSource? contentSource)
    {
        if (contentSource == null)
        {
            return null;
        }

        if (contentSource.Url != null)
        {
            Uri? url = contentSource.Url;
            // A relative URL is resolved against the host base address only outside the browser
            // and only when that address is set; otherwise it is returned as is.
            if (!contentSource.Url.IsAbsoluteUri
                && Application.PlatformType != PlatformType.Browser
                && Application.Current.HostBaseAddress != null)
            {
                url = new Uri(Application.Current.HostBaseAddress, contentSource.Url);
            }

            return url.ToString();
        }

        if (contentSource.Data == null)
        {
            return null;
        }

        if (contentSource.Data.ContentType == ContentType.Svg)
        {
            return $"data:image/svg+xml;base64,{contentSource.Data.DataBase64}";
        }

        if (contentSource.Data.ContentType == ContentType.Pdf)
        {
            return $"data:application/pdf;base64,{contentSource.Data.DataBase64}";
        }

        // Other content types use their lowercased enum name as the image subtype, so the enum
        // name must match the MIME subtype.
        return $"data:image/{contentSource.Data.ContentType.ToString().ToLower()};base64,{contentSource.Data.DataBase64}";
    }
}
