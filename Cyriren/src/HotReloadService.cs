/*
 * Registers with the runtime's hot reload hook. Updates are logged, then ApplicationUpdated is
 * raised on the main thread with the changed types.
 */
[assembly: System.Reflection.Metadata.MetadataUpdateHandler(typeof(Cyriren.HotReloadService))]

namespace Cyriren
{
	public static class HotReloadService
	{
		public static event Action<Type[]> ApplicationUpdated;

		public static void ClearCache(Type[] updatedTypes)
		{
			Console.WriteLine("HotReload event ClearCache");
		}

		public static void UpdateApplication(Type[] updatedTypes)
		{
			Console.WriteLine("HotReload event UpdateApplication");
			Dispatcher.RunOnMainThread(() => ApplicationUpdated?.Invoke(updatedTypes));
		}
	}
}
