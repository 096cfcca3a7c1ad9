/*
 * Image source fed by a factory that opens a stream under a cancellation token; setting a
 * different factory signals a source change before the property change.
 */
namespace Cyriren.Presentation.Elements;

public class StreamImageSource : ImageSource
{
    private Func<CancellationToken, Task<Stream>> _stream;

    public virtual Func<CancellationToken, Task<Stream>> Stream
    {
        get => _stream;
        set
        {
            if (_stream == value)
                return;

            _stream = value;
            OnSourceChanged();
            FirePropertyChanged(nameof(Stream));
        }
    }

    internal async Task<Stream> GetStreamAsync(CancellationToken userToken)
    {
        if (Stream == null)
            return null;

        OnLoadingStarted();

        // Cancelling the caller's token cancels the source's own token, which is the token the
        // factory receives.
        userToken.Register(CancellationTokenSource.Cancel);

        try
        {
            var result = await Stream(CancellationTokenSource.Token);
            OnLoadingCompleted(false);
            return result;
        }
        catch (OperationCanceledException)
        {
            // A cancelled load still reports completion, flagged true, before the exception is
            // rethrown.
            OnLoadingCompleted(true);
            throw;
        }
    }
}
