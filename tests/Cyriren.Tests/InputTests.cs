using System.Text.Json.Nodes;
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class InputTests(PlatformFixture fixture)
{
    public enum Fruit { Apple, Pear }

    /// <summary>
    /// A composite value, as an application builds one: a name from two fields.
    /// </summary>
    sealed class FullNameInput : ComplexInput<string>
    {
        public FullNameInput() : base("ФИО") => Layout = new HorizontalStack(First, Last);

        public TextInput First { get; } = new("Имя");

        public TextInput Last { get; } = new("Фамилия");

        protected internal override void BuildValue() => Value = $"{First.Text} {Last.Text}";

        protected internal override void SetupElements() { }
    }

    private async Task<JsonArray> SendAsync(int viewId, string type, string? data = null) =>
        JsonNode.Parse(await fixture.Platform.HandleEventAsync(data == null
            ? $$"""{"id":{{viewId}},"type":"{{type}}"}"""
            : $$"""{"id":{{viewId}},"type":"{{type}}","data":{{data}}}"""))!.AsArray();

    /// <summary>
    /// What the client sends when the user types into a field: focus, the change, blur.
    /// </summary>
    private async Task<Dictionary<int, JsonObject?>> TypeAsync(Element input, string data)
    {
        var id = PlatformFixture.ViewId(input);
        var messages = new JsonArray();
        foreach (var answer in new[] { await SendAsync(id, "Focus"), await SendAsync(id, "Change", data), await SendAsync(id, "Blur") })
            foreach (var message in answer.ToList())
                messages.Add(message!.DeepClone());
        return PlatformFixture.States(messages);
    }

    [Fact]
    public async Task TypedTextSetsTheValuesAndAnIncompletePhoneIsShownInvalid()
    {
        var name = new TextInput("Имя");
        var password = new PasswordInput("Пароль");
        var phone = new PhoneInput("Телефон");
        var number = new MaskedNumberInput("####-####", "Номер");
        await fixture.ShowAsync(new TestPage(name, password, phone, number));

        await TypeAsync(name, "\"Иван\"");
        await TypeAsync(password, "\"secret\"");
        var numberStates = await TypeAsync(number, """{"value":"12345678","formattedValue":"1234-5678"}""");
        var phoneStates = await TypeAsync(phone, """{"value":"123","formattedValue":"+7 (123) ***-**-**"}""");

        Assert.Equal(("Иван", "secret", "12345678"), (name.Value, password.Value, number.Value));
        Assert.False((bool)numberStates[PlatformFixture.ViewId(number)]!["attention"]!);
        Assert.True((bool)phoneStates[PlatformFixture.ViewId(phone)]!["attention"]!);
        Assert.Equal("Телефон не соответствует формату",
            (string)phoneStates.Values.Single(x => (string?)x?["colorVariant"] == "Danger")!["text"]!);
    }

    [Fact]
    public async Task PickedDatesTimesAndPeriodsSetTheValuesAndANavigatorDateOpensItsPage()
    {
        var date = new DateInput("Дата");
        var time = new TimeInput("Время");
        var period = new DatePeriodInput("Период");
        var periods = new CalendarPeriodsEditor(new DateOnly(2026, 1, 1), new DateOnly(2026, 1, 31), "Отпуска");
        var navigator = new CalendarNavigator(new DateOnly(2026, 1, 1), new DateOnly(2026, 1, 31))
        {
            CreatePageDelegate = x => new TestPage(new Label($"День {x.Day}"))
        };
        await fixture.ShowAsync(new TestPage(date, time, period, periods, navigator));

        // The pickers send only the change; the time is typed into a text field.
        await SendAsync(PlatformFixture.ViewId(date), "Change", "\"2026-01-05\"");
        await TypeAsync(time, "\"09:30\"");
        await SendAsync(PlatformFixture.ViewId(period), "Change", """{"from":"2026-01-05","to":"2026-01-07"}""");
        await SendAsync(PlatformFixture.ViewId(periods), "Change", """[{"from":"2026-01-10","to":"2026-01-12"}]""");
        var opened = PlatformFixture.States(await SendAsync(PlatformFixture.ViewId(navigator), "Change", "\"2026-01-20\""));

        Assert.Equal(new DateOnly(2026, 1, 5), date.Value);
        Assert.Equal(new TimeSpan(9, 30, 0), time.Value);
        Assert.Equal(new DatePeriod(new DateOnly(2026, 1, 5), new DateOnly(2026, 1, 7)), period.Value);
        Assert.Equal([new DatePeriod(new DateOnly(2026, 1, 10), new DateOnly(2026, 1, 12))], periods.Value);
        Assert.Contains(opened.Values, x => (string?)x?["text"] == "День 20");
    }

    [Fact]
    public async Task APeriodShownAsTextReadsBackAsTheSamePeriod()
    {
        var period = new DatePeriodInput("Период");
        var value = new DatePeriod(new DateOnly(2026, 1, 5), new DateOnly(2026, 1, 7));

        var text = await fixture.RunAsync(() => { period.Value = value; return ((Cyriren.Presentation.Elements.Internal.IInput)period).Text; });

        Assert.Contains("января", text);
        Assert.Equal(value, await fixture.RunAsync(() => DatePeriod.Parse(text)));
    }

    [Fact]
    public async Task ClickedOptionsSetTheValues()
    {
        var checkboxes = new CheckboxGroup("Флажки") { Items = ["a", "b"] };
        var radio = new RadioButtonsGroup<Fruit>("Фрукт");
        var fruits = new TagsSelector<Fruit>("Фрукты");
        var tags = new TagsSelector("Теги") { Items = ["t1", "t2"] };
        var switcherTags = new TagsSwitcher("Режим") { Items = ["s1", "s2"] };
        var switcher = new Switcher("Включено");
        var rating = new Rating("Оценка");
        var states = PlatformFixture.States(await fixture.ShowAsync(new TestPage(checkboxes, radio, fruits, tags, switcherTags, switcher, rating)));
        var pear = states[PlatformFixture.ViewId(radio)]!["items"]!.AsArray().Single(x => (string)x!["label"]! == "Pear")!;

        await SendAsync(PlatformFixture.ViewId(checkboxes.Checkboxes[1]), "Change", "true");
        await SendAsync(PlatformFixture.ViewId(radio), "Change", $"\"{pear["value"]}\"");
        await fixture.ClickAsync(PlatformFixture.ViewId(fruits.Tags[0]));
        await fixture.ClickAsync(PlatformFixture.ViewId(tags.Tags[0]));
        await fixture.ClickAsync(PlatformFixture.ViewId(switcherTags.Tags[1]));
        await fixture.ClickAsync(PlatformFixture.ViewId(switcher));
        await SendAsync(PlatformFixture.ViewId(rating), "Change", "4");

        Assert.Equal(["b"], checkboxes.Value);
        Assert.Equal(Fruit.Pear, radio.Value);
        Assert.Equal([Fruit.Apple], fruits.Value);
        Assert.Equal(["t1"], tags.Value);
        Assert.Equal("s2", switcherTags.Value);
        Assert.True(switcher.On);
        Assert.Equal(4, rating.Value);
    }

    /// <summary>
    /// Focuses the input, types the text if any, waits for the suggestions found by it and clicks
    /// the one asked for.
    /// </summary>
    private async Task PickAsync(ItemSelectorInput input, object suggestion, string? typed = null)
    {
        var id = PlatformFixture.ViewId(input);
        await SendAsync(id, "Focus");
        if (typed != null)
            await SendAsync(id, "Change", $"\"{typed}\"");

        var item = 0;
        for (var i = 0; i < 100 && item == 0; i++, await Task.Delay(20))
            item = await fixture.RunAsync(() => input.ItemsView.Items.All(x => x.Model.ToString()!.StartsWith(typed ?? ""))
                ? input.ItemsView.Items.Where(x => Equals(x.Model, suggestion)).Select(PlatformFixture.ViewId).FirstOrDefault()
                : 0);

        await fixture.ClickAsync(item);
        await SendAsync(id, "Blur");
    }

    [Fact]
    public async Task PickedSuggestionsSetTheValues()
    {
        var patterns = new List<string?>();
        Task<List<string>> load(DataRequest request)
        {
            patterns.Add(request.SearchPattern);
            return Task.FromResult(new[] { "Москва", "Минск", "Мурманск" }.Where(x => x.StartsWith(request.SearchPattern ?? "")).ToList());
        }
        var combo = new ComboBox("Город") { Items = ["Москва", "Минск"] };
        var autocomplete = new Autocomplete<string>("Город") { AsyncLoadDelegate = load };
        var editor = new ObjectEditorWithAutocomplete<string>("Город") { BuildAutocompleteDelegate = () => new Autocomplete<string> { AsyncLoadDelegate = load } };
        var cities = new MultiValueAutocomplete<string>("Города") { BuildAutocompleteDelegate = () => new Autocomplete<string> { AsyncLoadDelegate = load } };
        var floors = new MultiValueAutocomplete<int>("Этажи") { BuildAutocompleteDelegate = () => new Autocomplete<int> { AsyncLoadDelegate = _ => Task.FromResult(new List<int> { 1, 2, 3 }) } };
        await fixture.ShowAsync(new TestPage(combo, autocomplete, editor, cities, floors));

        await PickAsync(combo, "Минск");
        await PickAsync(autocomplete, "Мурманск", typed: "Му");
        await PickAsync(editor.Input, "Москва");
        await PickAsync(cities.Input, "Минск");
        await PickAsync(cities.Input, "Москва");
        await PickAsync(floors.Input, 1);
        await PickAsync(floors.Input, 3);

        Assert.Equal(("Минск", "Мурманск", "Москва"), (combo.Value, autocomplete.Value, editor.Value));
        Assert.Equal(["Минск", "Москва"], cities.Value);
        Assert.Equal([1, 3], floors.Value);
        Assert.Contains("Му", patterns);
    }

    [Fact]
    public async Task AnEmptySpareRowLeavesAFilledMultiValueFieldValid()
    {
        var phones = new MultiValueInput<string>("Телефоны") { BuildInputDelegate = () => new TextInput { ValidationRules = { x => x.Value == null ? ValidationResult.Error("Пусто") : ValidationResult.Valid } } };
        await fixture.ShowAsync(new TestPage(phones));

        await TypeAsync(phones.Inputs.Single(), "\"111\"");

        Assert.True(await fixture.RunAsync(() => { phones.Validate(); return phones.ValidationState.IsValid; }));
    }

    [Fact]
    public async Task TypedRowsAndPartsBuildTheValues()
    {
        var phones = new MultiValueInput<string>("Телефоны") { BuildInputDelegate = () => new TextInput() };
        var name = new FullNameInput();
        var states = PlatformFixture.States(await fixture.ShowAsync(new TestPage(phones, name)));

        var rows = await TypeAsync(phones.Inputs.Single(), "\"111\"");
        await TypeAsync(name.First, "\"Иван\"");
        await TypeAsync(name.Last, "\"Петров\"");

        Assert.Equal(["Телефоны", "ФИО"], states.Values.Where(x => (string?)x?["variant"] == "Label").Select(x => (string)x!["text"]!));
        Assert.Equal(["111"], phones.Value);
        Assert.Equal(2, rows.Values.Count(x => (string?)x?["component"] == "TextField"));
        Assert.Equal("Иван Петров", name.Value);
    }
}
