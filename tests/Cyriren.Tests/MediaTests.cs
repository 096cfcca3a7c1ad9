using System.Text.Json.Nodes;
using Cyriren.Platform;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Platform.Modules.ChunkUploads;
using Xunit;

namespace Cyriren.Tests;

/// <summary>
/// Devices and uploads of the client, reached through the module requests the client answers.
/// </summary>
[Collection("Platform")]
public class MediaTests(PlatformFixture fixture)
{
    /// <summary>
    /// Starts the request on the main thread and gives the module command the client got for it.
    /// </summary>
    private async Task<(Task<T> Result, JsonNode Command)> RequestAsync<T>(Func<Task<T>> request)
    {
        await fixture.TakeUpdatesAsync();
        var result = await fixture.RunAsync(request);
        var command = (await fixture.TakeUpdatesAsync()).Single(x => (string)x!["type"]! == "module")!["data"]!;
        return (result, command);
    }

    private async Task<T> AnswerAsync<T>(Func<Task<T>> request, string module, string type, string payload)
    {
        var (result, command) = await RequestAsync(request);
        var id = (string)command["payload"]!["requestId"]!;
        await fixture.Platform.HandleModuleEventAsync(
            $$$"""{"moduleId":"{{{module}}}","type":"{{{type}}}","payload":{"requestId":"{{{id}}}","requestType":"{{{command["type"]}}}",{{{payload}}}}}""");
        return await result.WaitAsync(TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task TheCamerasAndTheirPermissionAreAskedOfTheClient()
    {
        var video = fixture.Application.Environment.Video;

        var devices = await AnswerAsync(() => video.RequestDevicesAsync(), "VideoDevices", "Response",
            """ "data":{"devices":[{"deviceId":"c1","kind":"videoinput","label":"Камера"}]} """);
        var granted = await AnswerAsync(() => video.HasPermissionAsync(), "VideoDevices", "Response", """ "data":{"granted":true} """);

        Assert.Equal(("c1", "videoinput", "Камера"), (devices.Single().DeviceId, devices.Single().Kind, devices.Single().Label));
        Assert.True(granted);
    }

    [Fact]
    public async Task TheMicrophonesAndTheirPermissionAreAskedOfTheClient()
    {
        var audio = fixture.Application.Environment.Audio;

        var devices = await AnswerAsync(() => audio.RequestMicrophonesAsync(), "Microphones", "Response",
            """ "data":{"devices":[{"deviceId":"m1","kind":"audioinput","label":"Микрофон"}]} """);
        var granted = await AnswerAsync(() => audio.HasMicrophonePermissionAsync(), "Microphones", "Response", """ "data":{"granted":false} """);

        Assert.Equal(("m1", "audioinput", "Микрофон"), (devices.Single().DeviceId, devices.Single().Kind, devices.Single().Label));
        Assert.False(granted);
    }

    [Fact]
    public async Task AnErrorOfTheClientFailsTheRequest()
    {
        var video = fixture.Application.Environment.Video;

        var error = await Assert.ThrowsAsync<ModuleRequestException>(() => AnswerAsync(() => video.HasPermissionAsync(),
            "VideoDevices", "Error", """ "data":{"code":"NotAllowed","message":"Запрещено"} """));

        Assert.Contains("Запрещено", error.Message);
    }

    private static string File(string id, string status, double progress) =>
        $$"""{"id":"{{id}}","status":"{{status}}","createdAt":0,"updatedAt":0,"chunkCount":4,"uploadedChunkCount":{{(int)(progress * 4)}},"pendingChunkCount":0,"progress":{{progress}}}""";

    [Fact]
    public async Task ChunkUploadsAreRefreshedFollowedAndCancelled()
    {
        var uploads = fixture.Application.Environment.UploadManager;
        var changed = new List<double>();
        uploads.StateChanged += file => changed.Add(file.Progress);

        await AnswerAsync(async () => { await uploads.RefreshFilesAsync(); return true; }, "ChunkUploads", "Response",
            $$""" "data":{"files":[{{File("a", "Open", 0.25)}},{{File("b", "Open", 0)}}]} """);
        await fixture.Platform.HandleModuleEventAsync($$$"""{"moduleId":"ChunkUploads","type":"FileChanged","payload":{"file":{{{File("a", "Completed", 1)}}}}}""");
        var completed = uploads.Files["a"]!;
        await AnswerAsync(async () => { await uploads.CancelUploadFileAsync("b"); return true; }, "ChunkUploads", "Response",
            $$""" "data":{"files":[{{File("a", "Completed", 1)}}]} """);

        Assert.Equal([1.0], changed);
        Assert.True(completed.IsFinished);
        Assert.Equal(["a"], uploads.Files.Select(x => x.Id));
    }

    [Fact]
    public async Task AnUploadErrorFailsTheRequestAndMarksTheFile()
    {
        var uploads = fixture.Application.Environment.UploadManager;
        await AnswerAsync(async () => { await uploads.RefreshFilesAsync(); return true; }, "ChunkUploads", "Response",
            $$""" "data":{"files":[{{File("c", "Open", 0.5)}}]} """);

        var error = await Assert.ThrowsAsync<ChunkUploadRequestException>(() => AnswerAsync(async () => { await uploads.CancelUploadAllFilesAsync(); return true; },
            "ChunkUploads", "Error", """ "fileId":"c","error":{"code":"Network","message":"Нет связи"} """));

        Assert.Equal("Нет связи", uploads.Files["c"]!.LastError);
        Assert.Equal("c", error.FileId);
    }

    private async Task SendAsync(Element element, string type, string data) =>
        await fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(element)}},"type":"{{type}}","data":{{data}}}""");

    [Fact]
    public async Task MediaIsPlayedRecordedAndPhotographedByCommandsOutAndEventsIn()
    {
        var player = new VideoPlayer("Видео") { Source = VideoSource.FromUrl("/video.mp4") };
        var music = new AudioPlayer();
        var recorder = new VideoRecorder("Запись");
        var microphone = new AudioRecorder();
        microphone.UseOnlineStorage("records");
        var camera = new PhotoCamera("Фото");
        var states = PlatformFixture.States(await fixture.ShowAsync(new TestPage(player, music, recorder, microphone, camera)));

        await fixture.RunAsync(() => { player.StartPlay(); music.StartPlay(); recorder.StartRecord(); microphone.StartRecord(); camera.CapturePhoto(); });
        var commands = (await fixture.TakeUpdatesAsync()).Where(x => (string)x!["type"]! == "command")
            .Select(x => ((string)x!["data"]!["type"]!, (int)x["data"]!["componentId"]!)).ToList();
        await SendAsync(player, "TimeUpdate", """{"currentTime":12.5,"duration":60}""");
        await SendAsync(player, "LoadedMetadata", """{"duration":60,"videoWidth":640,"videoHeight":360}""");
        await SendAsync(music, "LoadedMetadata", """{"duration":3.5}""");
        await SendAsync(recorder, "RecordingStarted", """{"sessionId":"s1","mimeType":"video/webm"}""");
        await SendAsync(recorder, "RecordingPaused", """{"sessionId":"s1"}""");
        var session = Guid.NewGuid();
        await SendAsync(microphone, "RecordingStarted", $$"""{"sessionId":"{{session}}","mimeType":"audio/webm"}""");

        int Id(Element element) => PlatformFixture.ViewId(element);
        Assert.Equal("/video.mp4", (string)states[Id(player)]!["src"]!);
        Assert.Equal("AudioPlayer", (string)states[Id(music)]!["component"]!);
        Assert.Equal("records/upload", (string)states[Id(microphone)]!["uploadUrl"]!);
        Assert.Equal([("Play", Id(player)), ("Play", Id(music)), ("StartRecording", Id(recorder)), ("StartRecording", Id(microphone)),
            ("PausePreview", Id(camera)), ("UploadPhoto", Id(camera))], commands);
        Assert.Equal(TimeSpan.FromSeconds(12.5), player.PlayedDuration);
        Assert.Equal((640, TimeSpan.FromSeconds(60)), (player.VideoWidth, player.TotalDuration));
        Assert.Equal(TimeSpan.FromSeconds(3.5), music.TotalDuration);
        Assert.True(recorder.State is { Recording: true, Paused: true });
        Assert.Equal(session, microphone.CurrentAudioRecord!.Id);
    }

    [Fact]
    public async Task ATakenPhotoReachesTheApplicationWithItsFileIdAndTheCamerasStreamIsRead()
    {
        Guid? photo = null;
        var camera = new PhotoCamera("Фото");
        camera.UseOnlineStorage("photos");
        camera.PhotoUploaded += (_, id) => photo = id;
        var recorder = new VideoRecorder("Запись");
        await fixture.ShowAsync(new TestPage(camera, recorder));
        var file = Guid.NewGuid();

        await SendAsync(camera, "PhotoPreviewStarted", """{"sessionId":"p1"}""");
        await SendAsync(camera, "PhotoPreviewPaused", """{"sessionId":"p1"}""");
        await SendAsync(camera, "PhotoUploaded", $$"""{"sessionId":"p1","width":640,"height":480,"size":3,"mimeType":"image/jpeg","fileId":"{{file}}"}""");
        await SendAsync(recorder, "StreamReady", """{"sessionId":"s1","tracks":[{"kind":"video","label":"Камера"}],"chunkIntervalMs":1000,"maxChunkSizeBytes":1024}""");
        await SendAsync(recorder, "StreamError", """{"sessionId":"s1","message":"Нет камеры"}""");

        Assert.Equal(file, photo);
    }

    [Fact]
    public async Task StartingARecordingRecorderSendsNothingAndStartingAPausedOneResumesIt()
    {
        var recorder = new VideoRecorder();
        await fixture.ShowAsync(new TestPage(recorder));
        async Task<IEnumerable<string>> StartAsync(string reported)
        {
            await fixture.Platform.HandleEventAsync($$"""{"id":{{PlatformFixture.ViewId(recorder)}},"type":"{{reported}}"}""");
            await fixture.RunAsync(recorder.StartRecord);
            return (await fixture.TakeUpdatesAsync()).Where(x => (string)x!["type"]! == "command").Select(x => (string)x!["data"]!["type"]!);
        }

        Assert.Empty(await StartAsync("RecordingResumed"));
        Assert.Equal(["ResumeRecording"], await StartAsync("RecordingPaused"));
    }
}
