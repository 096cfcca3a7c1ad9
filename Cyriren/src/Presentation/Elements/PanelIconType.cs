/*
 * Panel icon names with None first, so zero and any unset value mean no icon. Values follow
 * declaration order, so inserting a member renumbers every later one, while appending at the end
 * keeps existing numbers.
 */
namespace Cyriren.Presentation.Elements;

public enum PanelIconType
{
	None,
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
	Sheet,
	Sliders,
	Star,
	Structure,
	Set,
	Sun,
	Timer,
	User,
	DoubleTick, 	
	Folders,
	HashTag,
	HashTagInsideRoundedSquare,
	Exit,
	LetterEdit
}
