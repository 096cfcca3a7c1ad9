// Stand-in for the document engine that can't be had: a page of a plain text document, its line
// drawn as a PNG image with SkiaSharp (in the system's default font), turned by quarter turns.
using System.ComponentModel;
using Cyriren.Presentation.Services;
using SkiaSharp;

namespace Cyriren.Documents;

sealed class TextPage(TextDocument document, string text, int rotation) : IDocumentPage
{
    private const float FontSize = 16;
    private const int Margin = 8;
    private static readonly SKFont Font = new(SKTypeface.Default, FontSize);

    public string Text => text;

    /// <summary>
    /// The page's turn clockwise in degrees: 0, 90, 180 or 270.
    /// </summary>
    public int Rotation { get; private set; } = rotation;

    public IDocument Document => document;

    public int Number => document.Pages.IndexOf(this) + 1;

    /// <summary>
    /// The page's size in pixels at ResolutionPerInch: its line and a margin, turned.
    /// </summary>
    public int Width => Rotation % 180 == 0 ? LineWidth : LineHeight;

    public int Height => Rotation % 180 == 0 ? LineHeight : LineWidth;

    public double ResolutionPerInch => 96;

    private int LineWidth => (int)Math.Ceiling(Font.MeasureText(text)) + 2 * Margin;

    private int LineHeight => (int)Math.Ceiling(FontSize * 1.25) + 2 * Margin;

    public event Action? ContentChanged;

    public event PropertyChangedEventHandler? PropertyChanged;

    public Task<byte[]> Render() => Task.FromResult(Draw(1));

    public Task<byte[]> RenderPreview() => Task.FromResult(Draw(0.5f));

    public Task<byte[]> RenderFine() => Task.FromResult(Draw(2));

    public Task RotateLeft() => Rotate(270);

    public Task RotateRight() => Rotate(90);

    internal void Renumber() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Number)));

    private Task Rotate(int degrees)
    {
        Rotation = (Rotation + degrees) % 360;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Width)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Height)));
        ContentChanged?.Invoke();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The page at the scale as PNG: black text on white, turned about the page's centre.
    /// </summary>
    private byte[] Draw(float scale)
    {
        using var surface = SKSurface.Create(new SKImageInfo((int)Math.Ceiling(Width * scale), (int)Math.Ceiling(Height * scale)));
        var canvas = surface.Canvas;
        canvas.Clear(SKColors.White);
        canvas.Scale(scale);
        canvas.Translate(Width / 2f, Height / 2f);
        canvas.RotateDegrees(Rotation);
        canvas.Translate(-LineWidth / 2f, -LineHeight / 2f);
        using var paint = new SKPaint { Color = SKColors.Black, IsAntialias = true };
        canvas.DrawText(text, Margin, Margin + FontSize, SKTextAlign.Left, Font, paint);
        using var image = surface.Snapshot();
        using var data = image.Encode(SKEncodedImageFormat.Png, 100);
        return data.ToArray();
    }
}
