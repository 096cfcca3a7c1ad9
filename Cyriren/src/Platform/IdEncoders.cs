/*
 * Holds one virtual-id encoder for each kind of component part, each created under its own field
 * name. An encoder maps a real view id to a negative id taken from a process-wide counter. It
 * returns the same id for the same source every time and decodes only ids issued under its name,
 * leaving other ids unchanged. EventHandlerEncoders lists the encoders whose ids
 * StateManager.HandleEvent decodes back to a real view when an event arrives for an id that has no
 * view of its own.
 */
namespace Cyriren.Platform
{
    /// <summary>Кодировщики виртуальных идентификаторов представлений</summary>
    internal static class IdEncoders
    {
        /// <summary>
        /// The name is the encoder's identity: two encoders created with the same name would share
        /// ids in both directions, so each field passes its own nameof.
        /// </summary>
        public static readonly ViewId.IViewIdEncoder Box = ViewId.GetVirtualViewIdEncoder(nameof(Box));

        public static readonly ViewId.IViewIdEncoder Layers = ViewId.GetVirtualViewIdEncoder(nameof(Layers));

        public static readonly ViewId.IViewIdEncoder Scroll = ViewId.GetVirtualViewIdEncoder(nameof(Scroll));

        public static readonly ViewId.IViewIdEncoder PageSurface = ViewId.GetVirtualViewIdEncoder(nameof(PageSurface));

        public static readonly ViewId.IViewIdEncoder Caption = ViewId.GetVirtualViewIdEncoder(nameof(Caption));

        public static readonly ViewId.IViewIdEncoder ValidationMessage = ViewId.GetVirtualViewIdEncoder(nameof(ValidationMessage));

        public static readonly ViewId.IViewIdEncoder Tooltip = ViewId.GetVirtualViewIdEncoder(nameof(Tooltip));
        
        public static readonly ViewId.IViewIdEncoder Popover = ViewId.GetVirtualViewIdEncoder(nameof(Popover));

        public static readonly ViewId.IViewIdEncoder Paper = ViewId.GetVirtualViewIdEncoder(nameof(Paper));

        public static readonly ViewId.IViewIdEncoder Layout = ViewId.GetVirtualViewIdEncoder(nameof(Layout));

        public static readonly ViewId.IViewIdEncoder PageTitle = ViewId.GetVirtualViewIdEncoder(nameof(PageTitle));

        public static readonly ViewId.IViewIdEncoder PageSubTitle = ViewId.GetVirtualViewIdEncoder(nameof(PageSubTitle));

        public static readonly ViewId.IViewIdEncoder TokenSelectorsPanel = ViewId.GetVirtualViewIdEncoder(nameof(TokenSelectorsPanel));

        public static readonly ViewId.IViewIdEncoder TokensPanel = ViewId.GetVirtualViewIdEncoder(nameof(TokensPanel));

        public static readonly ViewId.IViewIdEncoder LoadedTokensPanel = ViewId.GetVirtualViewIdEncoder(nameof(LoadedTokensPanel));

        public static readonly ViewId.IViewIdEncoder Divider = ViewId.GetVirtualViewIdEncoder(nameof(Divider));

        public static readonly ViewId.IViewIdEncoder ImageNavigationItem = ViewId.GetVirtualViewIdEncoder(nameof(ImageNavigationItem));

        public static readonly ViewId.IViewIdEncoder LoadingIndicator = ViewId.GetVirtualViewIdEncoder(nameof(LoadingIndicator));

        public static readonly ViewId.IViewIdEncoder Icon = ViewId.GetVirtualViewIdEncoder(nameof(Icon));

        public static readonly ViewId.IViewIdEncoder CopyGuard = ViewId.GetVirtualViewIdEncoder(nameof(CopyGuard));

        /// <summary>
        /// Only Scroll ids are routed back. An event aimed at the Scroll id -3 issued for view 5
        /// reaches view 5, while ids from the other encoders here are not decoded for events.
        /// </summary>
        public static ViewId.IViewIdEncoder[] EventHandlerEncoders = new[] { IdEncoders.Scroll };
    }
}
