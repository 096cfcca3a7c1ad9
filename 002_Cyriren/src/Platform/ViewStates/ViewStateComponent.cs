using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Names go on the wire: renaming breaks clients, reordering does not.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
enum ViewStateComponent
{
	/// <summary>
	/// Member names are the component tags clients receive.
	/// </summary>
	RootLayout,
	MainLayout,
	ScrollLayout,
	Navigation,
	NavigationItem,
	NavigationImageItem,
	ContentLayout,
	Button,
	IconButton,
	Typography,
	Surface,
	SurfaceGroup,
	SurfaceDivider,
	Toggle,
	TextField,
	MultilineTextField,
	DropdownField,
	Dropdown,
	Plate,
	PlateAction,
	Box,
	Icon,
	StatusIcon,
	ActionIcon,
	MenuItem,
	Paper,
	Layers,
	Popover,
	Tooltip,
	ContentLayoutHeader,
	HeadingTabs,
	HeadingTab,
	Tabs,
	Tab,
	Tag,
	TagsGroup,
	NoteSticker,
	AttachmentsEdit,
	AttachmentsView,
	AttachmentsDiff,
	RichTextEditor,
	RichTextViewer,
	DateRangePicker,
	DatePicker,
	ImageView,
	ExpandableBlock,
	ExpandablePlateWithTitles,
	ExpandablePlate,
	Avatar,
	Badge,
	QRCode,
	PaperWithImageLayout,
	CentredContentLayout,
	TopBar,
	TopBarItem,
	TopBarDivider,
	Html,
	DotsProgress,
	Rating,
	PhoneField,
	PdfView,
	CalendarDateSelect,
	CalendarRangeSelect,
	CalendarMultipleDateSelect,
	CalendarMultipleRangeSelect,
	Text,
	TextWithDescription,
	TextWithParticles,
	WithParticles,
	TextAutocomplete,
	RadioGroup,
	PinField,
	Checkbox,
	Link,
	/// <summary>
	/// JSON values are names, so new members can go anywhere.
	/// </summary>
	LineFileLabel
}
