/*
 * Icon kinds for navigation elements, written to and read from JSON as member names.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Values are serialized by name, so renaming a member changes the JSON text, while reordering or
/// appending members does not.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum NavigationIconType
{
    Activity,
    ArrowBack,
    ArrowLeft,
    Bell,
    Book,
    Calendar,
    CalendarEvent,
    CalendarToday,
    Cam,
    CamPlus,
    Circle,
    Cross,
    Crown,
    DocumentBox,
    DocumentBoxes,
    Dots,
    DotsVertical,
    Drawer,
    Eye,
    Gear,
    Graph,
    Help,
    History,
    HorizontalPlates,
    Inbox,
    Info,
    Loupe,
    Message,
    Outbox,
    Person,
    Pile,
    Plus,
    Process,
    SandGlass,
    Sandwich,
    Screw,
    Set,
    Sheet,
    Sliders,
    Star,
    Structure,
    Sun,
    Timer,
    User,
    DoubleTick,
    Folders,
    HashTag,
    HashTagInsideRoundedSquare
}
