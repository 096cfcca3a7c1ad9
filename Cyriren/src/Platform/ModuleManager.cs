/*
 * Correlates module requests with their replies and routes incoming module events.
 * SendRequestAsync registers a completion under the request's GUID, sends through the delegate
 * installed by Initialize and waits. HandleModuleEvent later completes or fails that entry from a
 * typed Response or Error payload. Chunk-upload events also feed the upload manager's sink.
 * Unmatched module ids, types and payloads are raised through ModuleEventArrived. Initialize must
 * run before anything is sent.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Platform.Modules;
using Cyriren.Presentation.Platform.Modules.ChunkUploads;
using Cyriren.Presentation.Platform.Modules.Microphones;
using Cyriren.Presentation.Platform.Modules.Navigation;
using Cyriren.Presentation.Platform.Modules.VideoDevices;

namespace Cyriren.Platform
{
	internal sealed class ModuleManager : IModuleManager
	{
		/// <summary>
		/// This non-generic view lets the dictionary hold requests of any response type and lets
		/// FailPendingRequest fail them without knowing T.
		/// </summary>
		private interface IPendingRequest
		{
			void Fail(Exception exception);
		}

		private sealed class PendingRequest<T> : IPendingRequest
		{
			private TaskCompletionSource<T> _completion;

			public PendingRequest(TaskCompletionSource<T> completion)
			{
				this._completion = completion;
			}

			public void Complete(T result)
			{
				// A duplicate reply for an already finished task is ignored instead of throwing.
				_completion.TrySetResult(result);
			}

			public void Fail(Exception exception)
			{
				_completion.TrySetException(exception);
			}
		}

		public event Action<ModuleEvent>? ModuleEventArrived;

		private Func<BaseModuleCommand, string?, Task> _sendCommandDelegate;
		private readonly ConcurrentDictionary<Guid, IPendingRequest> _pendingRequests = new();

		public ModuleManager()
		{
			// Until Initialize replaces it, every send throws this exception, including inside
			// SendRequestAsync.
			_sendCommandDelegate = delegate
			{
				throw new Exception("Module manager is not initialized");
			};
		}

		public void Initialize(Func<BaseModuleCommand, string?, Task> sendCommandDelegate)
		{
			_sendCommandDelegate = sendCommandDelegate;
		}

		public void SendCommand(BaseModuleCommand command, string? contextId)
		{
			_sendCommandDelegate(command, contextId);
		}

		public async Task<RESPONSE> SendRequestAsync<RESPONSE>(BaseModuleRequest<RESPONSE> moduleRequest, CancellationToken cancellationToken = default)
			where RESPONSE : IModuleRequestResponse
		{
			// The payload must be the nested CommandPayload, which carries the request id used for
			// correlation.
			var payload = moduleRequest.Payload as BaseModuleRequest<RESPONSE>.CommandPayload
				?? throw new InvalidOperationException($"Module request '{moduleRequest.GetType().Name}' payload must inherit {nameof(BaseModuleRequest<RESPONSE>.CommandPayload)}.");

			// Replies are matched by parsing their RequestId the same way, so the id must be a
			// GUID string.
			var requestId = Guid.TryParse(payload.RequestId, out var parsed)
				? parsed
				: throw new InvalidOperationException($"Invalid module request id: '{payload.RequestId}'.");

			// Continuations run asynchronously, so completing the task inside HandleModuleEvent
			// does not resume the awaiting caller inline.
			var tcs = new TaskCompletionSource<RESPONSE>(TaskCreationOptions.RunContinuationsAsynchronously);
			// The entry is registered before sending, so a reply that arrives before the send task
			// finishes still finds it; reusing a pending id throws.
			if(!_pendingRequests.TryAdd(requestId, new PendingRequest<RESPONSE>(tcs)))
				throw new InvalidOperationException($"Module request '{requestId}' is already pending.");

			try
			{
				// Cancellation ends the waiting, not the module's work. Requests are sent with no
				// context id.
				await _sendCommandDelegate(moduleRequest, null).WaitAsync(cancellationToken);
				return await tcs.Task.WaitAsync(cancellationToken);
			}
			finally
			{
				// This runs on success, failure and cancellation, so a later reply finds no entry
				// and is dropped.
				_pendingRequests.TryRemove(requestId, out _);
			}
		}
		public bool IsPending(Guid requestId)
		{
			return _pendingRequests.ContainsKey(requestId);
		}

		public void HandleModuleEvent(ModuleEvent @event)
		{
			try
			{
				switch(@event.ModuleId)
				{
					case "ChunkUploads":
						HandleChunkUploadsEvent(@event);
						break;
					case "Navigation":
					case "VideoDevices":
					case "Microphones":
						HandleRequestModuleEvent(@event);
						break;
					default:
						ModuleEventArrived?.Invoke(@event);
						break;
				}
			}
			catch(Exception e)
			{
				// Failures are offered to the application and rethrown only when it returns false.
				if(!Application.Current.HandleUnhandledException(e)) throw;
			}
		}

		private void HandleRequestModuleEvent(ModuleEvent @event)
		{
			// Raw JSON payloads or payloads without a GUID id are not replies, so they are
			// published as ordinary events.
			if(@event.Payload is not IModuleRequestResponse response || !Guid.TryParse(response.RequestId, out var requestId))
			{
				ModuleEventArrived?.Invoke(@event);
				return;
			}

			if(@event.Type == "Response")
			{
				// Each case fixes T to the concrete type, and it must equal the RESPONSE the
				// caller awaits, because CompletePendingRequest matches PendingRequest<T> exactly.
				switch(response)
				{
					case ConfirmPageCloseResponse r:
						CompletePendingRequest(requestId, r);
						break;
					case VideoDevicesResponse r:
						CompletePendingRequest(requestId, r);
						break;
					case MicrophonesResponse r:
						CompletePendingRequest(requestId, r);
						break;
					case VideoDevicesPermissionsResponse r:
						CompletePendingRequest(requestId, r);
						break;
					case MicrophonesPermissionsResponse r:
						CompletePendingRequest(requestId, r);
						break;
					default:
						ModuleEventArrived?.Invoke(@event);
						break;
				}
			}
			else if(@event.Type == "Error" && response is ModuleErrorResponse error)
			{
				// An error fails the entry under that id whatever its response type.
				FailPendingRequest(requestId, new ModuleRequestException(error.Data.Code, error.Data.Message));
			}
			else
			{
				ModuleEventArrived?.Invoke(@event);
			}
		}

		private void HandleChunkUploadsEvent(ModuleEvent @event)
		{
			if(Service<IUploadManager>.GetInstance() is not IChunkUploadEventSink sink)
			{
				ModuleEventArrived?.Invoke(@event);
				return;
			}

			switch(@event.Type)
			{
				case "Response":
				{
					var payload = @event.GetPayload<ChunkUploadsResponsePayload>();
					if(payload == null) return;
					// The sink is updated before the pending request completes, and a Response
					// without a GUID id still updates the sink.
					var entries = payload.Data.Files.ToModelList();
					sink.HandleResponse(payload.RequestType, entries);
					if(Guid.TryParse(payload.RequestId, out var requestId)) CompletePendingRequest(requestId, payload);
					break;
				}
				case "FileChanged":
				{
					var payload = @event.GetPayload<ChunkUploadsFileChangedPayload>();
					// A FileChanged event with no file is dropped silently rather than forwarded.
					if(payload?.File == null) return;
					sink.HandleFileChanged(payload.File.ToModel());
					break;
				}
				case "FileRemoved":
				{
					var payload = @event.GetPayload<ChunkUploadsFileRemovedPayload>();
					if(payload == null) return;
					sink.HandleFileRemoved(payload.FileId);
					break;
				}
				case "Error":
				{
					var payload = @event.GetPayload<ChunkUploadsErrorPayload>();
					if(payload == null) return;
					var error = new ChunkUploadError(payload.ErrorCode, payload.ErrorMessage, payload.FileId);
					sink.HandleError(error);
					if(Guid.TryParse(payload.RequestId, out var requestId))
						FailPendingRequest(requestId, new ChunkUploadRequestException(error.Code, error.Message, error.FileId));
					break;
				}
				default:
					ModuleEventArrived?.Invoke(@event);
					break;
			}
		}

		private void CompletePendingRequest<T>(Guid requestId, T result)
		{
			// An unknown id is ignored, and a result of another type leaves the request waiting.
			if(_pendingRequests.TryGetValue(requestId, out var pending)
				&& pending is PendingRequest<T> typed)
			{
				typed.Complete(result);
			}
		}

		private void FailPendingRequest(Guid requestId, Exception exception)
		{
			if(_pendingRequests.TryGetValue(requestId, out var pending))
			{
				pending.Fail(exception);
			}
		}
	}
}
