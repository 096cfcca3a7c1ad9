using Cyriren.Host;
using Cyriren.Platform;

// Serves one example application to a client: the client reads the state as JSON keyed by view
// id, posts its events and module events, and reads what the application sent since.
var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

var platform = new WebPlatform();
await platform.StartAsync(new ExampleApplication());

app.Use(async (context, next) =>
{
    // Hosts the application's licence does not name are refused.
    if (!platform.IsAllowedHost(context.Request.Host.Host))
    {
        context.Response.StatusCode = StatusCodes.Status403Forbidden;
        return;
    }

    await next();
});

app.MapGet("/state", async () => Results.Content(await platform.GetFullStateAsync(), "application/json"));
app.MapPost("/event", async (HttpRequest request) =>
    Results.Content(await platform.HandleEventAsync(await new StreamReader(request.Body).ReadToEndAsync()), "application/json"));
app.MapPost("/module", async (HttpRequest request) =>
    Results.Content(await platform.HandleModuleEventAsync(await new StreamReader(request.Body).ReadToEndAsync()), "application/json"));
app.MapGet("/updates", async () => Results.Content(await platform.TakeUpdatesAsync(), "application/json"));
app.MapGet("/link/{**path}", async (string path) => Results.Content(await platform.HandleDeepLinkAsync(path), "application/json"));
// The online storage routes the states hand out, served through the application's file store.
app.MapPost("/{route}/upload", async (HttpRequest request) =>
{
    var file = (await request.ReadFormAsync()).Files[0];
    var id = await platform.UploadFileAsync(file.FileName, file.OpenReadStream());
    return id == null ? Results.StatusCode(StatusCodes.Status413PayloadTooLarge) : Results.Json(new { id });
});
app.MapGet("/{route}/download", async (Guid id) => Results.Bytes(await platform.DownloadFileAsync(id)));
app.MapPost("/{route}/delete", async (Guid id) => { await platform.DeleteFileAsync(id); return Results.Ok(); });

if (app.Urls.Count == 0 && builder.Configuration["urls"] == null)
    app.Urls.Add("http://127.0.0.1:5080");

app.Run();
