using System.Text.Json.Nodes;
using Cyriren.Platform;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class DisplayTests(PlatformFixture fixture)
{
    private async Task<Dictionary<int, JsonObject?>> SendAsync(Element element, string type, string data) =>
        PlatformFixture.States(JsonNode.Parse(await fixture.Platform.HandleEventAsync(
            $$"""{"id":{{PlatformFixture.ViewId(element)}},"type":"{{type}}","data":{{data}}}"""))!.AsArray());

    /// <summary>
    /// The id under which the element is shown in its parent: its component's, or its expander's.
    /// </summary>
    private static int ShownId(Element element) => (int)((View)(element.Expander ?? element).BindedView).HierrachyId;

    [Fact]
    public async Task RichTextIsEditedHtmlAndMarkdownAreShownAndAFormTakesItsInputs()
    {
        var editor = new RichTextEditor("Описание");
        var field = new RichTextField("Было") { Html = "<i>старое</i>" };
        var html = new HtmlViewer { Html = "<b>жирный</b>" };
        var markdown = new MarkdownViewer("Заметка") { Markdown = "# Заголовок" };
        var form = new HtmlForm("Анкета") { Html = "<input id='age'>" };
        var code = new CodeEditor("var x = 1;");
        var states = PlatformFixture.States(await fixture.ShowAsync(new TestPage(editor, field, html, markdown, form, code)));

        var edited = await SendAsync(editor, "Change", "\"<p>текст</p>\"");
        var filled = await SendAsync(form, "InputValueChanged", """{"id":"age","value":"42"}""");

        Assert.Equal("<i>старое</i>", (string)states[PlatformFixture.ViewId(field)]!["value"]!);
        Assert.Equal("<b>жирный</b>", (string)states[PlatformFixture.ViewId(html)]!["value"]!);
        Assert.Equal("# Заголовок", (string)states[PlatformFixture.ViewId(markdown)]!["value"]!);
        Assert.Equal(("MonacoEditor", "var x = 1;"), ((string)states[PlatformFixture.ViewId(code)]!["component"]!, (string)states[PlatformFixture.ViewId(code)]!["value"]!));
        Assert.Equal("<p>текст</p>", (string)edited[PlatformFixture.ViewId(editor)]!["value"]!);
        Assert.Equal("42", form.Value!["age"]);
        Assert.Equal("42", (string)filled[PlatformFixture.ViewId(form)]!["inputValues"]![0]!["value"]!);
    }

    [Fact]
    public async Task DisplayElementsAreShownWithTheirComponents()
    {
        var clicked = false;
        var badges = new BadgesCollection();
        badges.Items.Add(new Badge("Новый", BadgeColor.Default));
        var elements = new Element[]
        {
            new Label("Метка"), new ItemField<string>("Поле") { Value = "значение" },
            new Hyperlink { Text = "Ссылка", ActionDelegate = () => clicked = true }, new Avatar { Text = "ИИ" },
            new Badge("Бейдж", BadgeColor.Default), badges, new Tag("Тег"), new StatusIcon(IconType.None),
            new QRCodeView("https://example.org"), new Separator(), new TextBlock("Блок")
        };
        var states = PlatformFixture.States(await fixture.ShowAsync(new TestPage(elements)));
        await fixture.ClickAsync(PlatformFixture.ViewId(elements[2]));

        Assert.Equal(
            ["Typography", "Box", "Link", "Avatar", "Badge", "Box", "Tag", "StatusIcon", "QRCode", "SurfaceDivider", "Box"],
            elements.Select(x => (string)states[ShownId(x)]!["component"]!));
        Assert.Contains(states.Values, x => (string?)x?["text"] == "значение");
        Assert.Equal("Новый", (string)states[PlatformFixture.ViewId(badges.Items[0])]!["text"]!);
        Assert.Equal("Label", (string)states.Values.Single(x => (string?)x?["text"] == "Блок")!["variant"]!);
        Assert.True(clicked);
    }

    [Fact]
    public async Task AnImageShowsThePictureItsDelegateLoads()
    {
        byte[] png = [0x89, 0x50, 0x4E, 0x47];
        var image = new Image { LoadImageDelegate = () => Task.FromResult(new ImageData(new MemoryStream(png), ImageType.Png)) };

        var states = await ListTests.SettleAsync(fixture, await fixture.ShowAsync(new TestPage(image)));

        Assert.Equal("data:image/png;base64," + Convert.ToBase64String(png), (string?)states[PlatformFixture.ViewId(image)]!["src"]);
    }

    [Fact]
    public async Task ContainersLayOutTheirContentAndAnExpanderFolds()
    {
        var named = new NamedBox("Детали").UseExpander();
        named.InitializeContentDelegate = async () =>
        {
            await Task.Yield();
            named.Layout = new VerticalStack(new Label("Загружено"));
        };
        var row = new Box { Layout = new HorizontalStack(new Label("Слева"), new Label("Справа")) };
        var sticker = new Sticker { Layout = new Label("Важно") };
        var states = PlatformFixture.States(await fixture.ShowAsync(new TestPage(named, row, sticker)));
        // The content loads asynchronously: with the page or a little later.
        for (var i = 0; i < 100 && !states.Values.Any(x => (string?)x?["text"] == "Загружено"); i++, await Task.Delay(20))
            foreach (var (id, state) in PlatformFixture.States(await fixture.TakeUpdatesAsync()))
                states[id] = state;
        var folded = PlatformFixture.States(await fixture.ClickAsync(ShownId(named)));

        var expander = states[ShownId(named)]!;
        Assert.Equal("ExpandablePlate", (string)expander["component"]!);
        Assert.Equal(PlatformFixture.ViewId(named), (int)expander["content"]![0]!);
        Assert.Contains(states.Values, x => (string?)x?["text"] == "Загружено");
        Assert.False((bool)folded[ShownId(named)]!["expanded"]!);
        var grid = states[(int)states[ShownId(row)]!["content"]![0]!]!;
        Assert.Equal("auto 16px auto", (string)grid["style"]!["gridTemplateColumns"]!);
        Assert.Equal(2, grid["content"]!.AsArray().Count);
        Assert.Equal("NoteSticker", (string)states[ShownId(sticker)]!["component"]!);
    }
}
