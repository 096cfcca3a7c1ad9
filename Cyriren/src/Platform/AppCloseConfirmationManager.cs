/*
 * Tracks named rules that require close confirmation and keeps the client's before-unload prompt
 * on while at least one rule is enabled.
 */
using System.Collections.Generic;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Platform.Modules.BeforeUnload;

namespace Cyriren.Platform
{
	internal sealed class AppCloseConfirmationManager : IAppCloseConfirmationManager
	{
		private readonly IModuleManager _moduleManager;
		private readonly object _sync;
		private readonly HashSet<string> _enabledRules;

		public AppCloseConfirmationManager(IModuleManager moduleManager)
		{
			_moduleManager = moduleManager;
			_sync = new object();
			_enabledRules = new HashSet<string>(StringComparer.Ordinal);
		}

		public void SetEnabled(string rule, bool enabled)
		{
			ArgumentException.ThrowIfNullOrWhiteSpace(rule);

			lock(_sync)
			{
				// Setting a rule to its current state does nothing, so enabling "a" twice still
				// sends only one command.
				if(_enabledRules.Contains(rule) == enabled) return;
				if(enabled)
				{
					// The count is checked before Add and Remove, so a 0→1 change sends true and a
					// 1→0 change sends false; the lock keeps each check, send and set update
					// together.
					if(_enabledRules.Count == 0) _moduleManager.SendCommand(new BeforeUnloadSetEnabledCommand(true));
					_enabledRules.Add(rule);
				}
				else
				{
					if(_enabledRules.Count == 1) _moduleManager.SendCommand(new BeforeUnloadSetEnabledCommand(false));
					_enabledRules.Remove(rule);
				}
			}
		}
	}
}
