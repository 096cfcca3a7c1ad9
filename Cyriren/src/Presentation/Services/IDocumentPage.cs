/*
 * A single document page with its size and resolution, renderable to bytes at several qualities,
 * rotatable, and exposing a ContentChanged event.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Services;

public interface IDocumentPage : INotifyPropertyChanged
{
    IDocument Document { get; }

    int Number { get; }
    int Width { get; }
    int Height { get; }

    double ResolutionPerInch { get; }

    event Action ContentChanged;

    Task<byte[]> Render();
    Task<byte[]> RenderPreview();
    Task<byte[]> RenderFine();

    Task RotateLeft();
    Task RotateRight();
}
