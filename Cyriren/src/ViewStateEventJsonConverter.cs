/*
 * Turns one JSON object into a ViewStateEvent. Read walks the object's tokens and fills Id, Type
 * and Data in place, handing the value of "data" to ParseData. ParseData picks the payload's type
 * from the Type that has already been read and reads it with the converter the options supply for
 * that type. When Type names no typed payload, it falls back to a bool or a string, and a change
 * may also carry a number, an array or an object. Writing is not supported.
 */
using Cyriren.Platform.ViewStates;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Cyriren;

class ViewStateEventJsonConverter : JsonConverter<ViewStateEvent>
{
    /// <summary>
    /// Read-only converter. It takes an object with only the keys "id", "type" and "data"; any
    /// other key, or an object that never closes, throws JsonException.
    /// </summary>
    public override ViewStateEvent? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // The serializer calls Read with the reader on the value's first token, so anything but an
        // object, such as an array or a number, is rejected here before any field is set.
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException();
        }

        // Keys that are absent leave the defaults of a new ViewStateEvent. A repeated key simply
        // overwrites the earlier value, so {"id":1,"id":2} yields Id 2.
        ViewStateEvent result = new ViewStateEvent();
        while (reader.Read())
        {
            // Each branch below leaves the reader on the last token of its value, so the next Read
            // lands on either the next property name or this closing brace.
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                return result;
            }

            if (reader.TokenType != JsonTokenType.PropertyName)
            {
                throw new JsonException();
            }

            // Names are compared exactly and are case-sensitive, so "Id" or "TYPE" falls through
            // to the final else and throws.
            string? propertyName = reader.GetString();

            if (propertyName == "id")
            {
                reader.Read();
                // The number must fit an Int32; a fraction such as 1.5 or a string such as "1"
                // makes GetInt32 throw instead of producing an id.
                result.Id = (ViewId)reader.GetInt32();
            }
            else if (propertyName == "type")
            {
                reader.Read();
                if (reader.TokenType == JsonTokenType.Null)
                {
                    result.Type = null;
                }
                else
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException, not
                    // JsonException, for a name that ViewStateEventType does not define, for
                    // example "fileclick".
                    result.Type = Enum.Parse<ViewStateEventType>(reader.GetString()!);
                }
            }
            else if (propertyName == "data")
            {
                reader.Read();
                if (reader.TokenType == JsonTokenType.Null)
                {
                    // An explicit null skips ParseData entirely, so it is accepted whatever Type
                    // is, even for types that otherwise require a typed payload.
                    result.Data = null;
                }
                else
                {
                    // The payload is read with the converter picked by Type, so "type" must come
                    // before "data" in the object; otherwise Type is still null and only a bool or
                    // a string is accepted.
                    ParseData(ref reader, options, result);
                }
            }
            else
            {
                throw new JsonException();
            }
        }

        throw new JsonException();
    }

    /// <summary>
    /// Called with the reader on the first token of the data value. Each typed case reads the whole
    /// value and returns, leaving the reader on its last token as Read expects. For example,
    /// "type":"FileClick" followed by "data":{...} sends the object to the converter that the
    /// options hold for FileClickEventData.
    /// </summary>
    private void ParseData(ref Utf8JsonReader reader, JsonSerializerOptions options, ViewStateEvent result)
    {
        JsonConverter? converter = null;
        switch (result.Type)
        {
            case ViewStateEventType.InputValueChanged:
                converter = options.GetConverter(typeof(HtmlFormInputValueChangedEventData));
                result.Data = ((JsonConverter<HtmlFormInputValueChangedEventData>)converter).Read(ref reader, typeof(HtmlFormInputValueChangedEventData), options);
                return;
            case ViewStateEventType.FileClick:
                converter = options.GetConverter(typeof(FileClickEventData));
                result.Data = ((JsonConverter<FileClickEventData>)converter).Read(ref reader, typeof(FileClickEventData), options);
                return;
            case ViewStateEventType.FileUploaded:
                converter = options.GetConverter(typeof(FileUploadedEventData));
                result.Data = ((JsonConverter<FileUploadedEventData>)converter).Read(ref reader, typeof(FileUploadedEventData), options);
                return;
            case ViewStateEventType.FileUploadFailed:
                converter = options.GetConverter(typeof(FileUploadFailedEventData));
                result.Data = ((JsonConverter<FileUploadFailedEventData>)converter).Read(ref reader, typeof(FileUploadFailedEventData), options);
                return;
            case ViewStateEventType.AllFilesUploaded:
                converter = options.GetConverter(typeof(AllFilesUploadedEventData));
                result.Data = ((JsonConverter<AllFilesUploadedEventData>)converter).Read(ref reader, typeof(AllFilesUploadedEventData), options);
                return;
            case ViewStateEventType.FileRemoved:
                converter = options.GetConverter(typeof(FileRemovedEventData));
                result.Data = ((JsonConverter<FileRemovedEventData>)converter).Read(ref reader, typeof(FileRemovedEventData), options);
                return;
            case ViewStateEventType.TimeUpdate:
                converter = options.GetConverter(typeof(TimeUpdateEventData));
                result.Data = ((JsonConverter<TimeUpdateEventData>)converter).Read(ref reader, typeof(TimeUpdateEventData), options);
                return;
            case ViewStateEventType.RecordingStarted:
                converter = options.GetConverter(typeof(RecordingStartedEventData));
                result.Data = ((JsonConverter<RecordingStartedEventData>)converter).Read(ref reader, typeof(RecordingStartedEventData), options);
                return;
            case ViewStateEventType.RecordingStopped:
                converter = options.GetConverter(typeof(RecordingStoppedEventData));
                result.Data = ((JsonConverter<RecordingStoppedEventData>)converter).Read(ref reader, typeof(RecordingStoppedEventData), options);
                return;
            case ViewStateEventType.RecordingError:
                converter = options.GetConverter(typeof(RecordingErrorEventData));
                result.Data = ((JsonConverter<RecordingErrorEventData>)converter).Read(ref reader, typeof(RecordingErrorEventData), options);
                return;
            case ViewStateEventType.AudioChunk:
                converter = options.GetConverter(typeof(AudioChunkEventData));
                result.Data = ((JsonConverter<AudioChunkEventData>)converter).Read(ref reader, typeof(AudioChunkEventData), options);
                return;
            case ViewStateEventType.RecordingPaused:
                converter = options.GetConverter(typeof(RecordingPausedEventData));
                result.Data = ((JsonConverter<RecordingPausedEventData>)converter).Read(ref reader, typeof(RecordingPausedEventData), options);
                return;
            case ViewStateEventType.RecordingResumed:
                converter = options.GetConverter(typeof(RecordingResumedEventData));
                result.Data = ((JsonConverter<RecordingResumedEventData>)converter).Read(ref reader, typeof(RecordingResumedEventData), options);
                return;
            case ViewStateEventType.VideoChunk:
                converter = options.GetConverter(typeof(VideoChunkEventData));
                result.Data = ((JsonConverter<VideoChunkEventData>)converter).Read(ref reader, typeof(VideoChunkEventData), options);
                return;
            case ViewStateEventType.LoadedMetadata:
                // The video's metadata holds the audio's duration, so one payload serves both players.
                converter = options.GetConverter(typeof(VideoPlayerLoadedMetadataEventData));
                result.Data = ((JsonConverter<VideoPlayerLoadedMetadataEventData>)converter).Read(ref reader, typeof(VideoPlayerLoadedMetadataEventData), options);
                return;
            case ViewStateEventType.StreamReady:
                converter = options.GetConverter(typeof(StreamReadyEventData));
                result.Data = ((JsonConverter<StreamReadyEventData>)converter).Read(ref reader, typeof(StreamReadyEventData), options);
                return;
            case ViewStateEventType.StreamError:
                converter = options.GetConverter(typeof(StreamErrorEventData));
                result.Data = ((JsonConverter<StreamErrorEventData>)converter).Read(ref reader, typeof(StreamErrorEventData), options);
                return;
            case ViewStateEventType.PhotoPreviewStarted:
                converter = options.GetConverter(typeof(PhotoCameraPreviewStartedEventData));
                result.Data = ((JsonConverter<PhotoCameraPreviewStartedEventData>)converter).Read(ref reader, typeof(PhotoCameraPreviewStartedEventData), options);
                return;
            case ViewStateEventType.PhotoPreviewPaused:
                converter = options.GetConverter(typeof(PhotoCameraPreviewPausedEventData));
                result.Data = ((JsonConverter<PhotoCameraPreviewPausedEventData>)converter).Read(ref reader, typeof(PhotoCameraPreviewPausedEventData), options);
                return;
            case ViewStateEventType.PhotoPreviewResumed:
                converter = options.GetConverter(typeof(PhotoCameraPreviewResumedEventData));
                result.Data = ((JsonConverter<PhotoCameraPreviewResumedEventData>)converter).Read(ref reader, typeof(PhotoCameraPreviewResumedEventData), options);
                return;
            case ViewStateEventType.PhotoPreviewStopped:
                converter = options.GetConverter(typeof(PhotoCameraPreviewStoppedEventData));
                result.Data = ((JsonConverter<PhotoCameraPreviewStoppedEventData>)converter).Read(ref reader, typeof(PhotoCameraPreviewStoppedEventData), options);
                return;
            case ViewStateEventType.PhotoUploaded:
                converter = options.GetConverter(typeof(PhotoCameraPhotoUploadedEventData));
                result.Data = ((JsonConverter<PhotoCameraPhotoUploadedEventData>)converter).Read(ref reader, typeof(PhotoCameraPhotoUploadedEventData), options);
                return;
            // Reached when Type is null, which happens when "type" is missing or comes after
            // "data", and also for event types without an entry above, Change among them.
            default:
                break;
        }

        // When Type has no typed payload, Data may be only a bool or a string; numbers, objects
        // and arrays are rejected, but for a change (see below).
        if (reader.TokenType == JsonTokenType.True)
        {
            // These bool and string checks run before the Change check, so a change whose data is
            // true, false or a string keeps that raw value.
            result.Data = true;
            return;
        }

        if (reader.TokenType == JsonTokenType.False)
        {
            result.Data = false;
            return;
        }

        if (reader.TokenType == JsonTokenType.String)
        {
            // For example, "data":"abc" sets Data to the string "abc".
            result.Data = reader.GetString();
            return;
        }

        // A change may carry a rating's number, a calendar's date ranges, a date range, or a
        // formatted field's value with its formatted text.
        if (result.Type == ViewStateEventType.Change)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.Number:
                    // A rating's number must be a whole Int32; 4.5 makes GetInt32 throw
                    // FormatException.
                    result.Data = reader.GetInt32();
                    return;
                case JsonTokenType.StartArray:
                    // An array such as [{...},{...}] becomes a DateRange[]. Deserialize consumes
                    // the whole array and stops on its closing bracket.
                    result.Data = JsonSerializer.Deserialize<DateRange[]>(ref reader, options);
                    return;
                case JsonTokenType.StartObject:
                    // The object is first read into a JsonElement so that its keys can be probed
                    // without consuming the reader twice; the chosen type is then deserialized
                    // from that element. An object with a "formattedValue" key becomes
                    // FormattableFieldChangedEventData, and any other object becomes a DateRange.
                    var data = JsonSerializer.Deserialize<JsonElement>(ref reader, options);
                    result.Data = data.TryGetProperty("formattedValue", out _)
                        ? data.Deserialize<FormattableFieldChangedEventData>(options)
                        : data.Deserialize<DateRange>(options);
                    return;
            }
        }

        // Reached for a number, array or object when Type is not Change. For example, "type":null
        // with "data":5 throws here.
        throw new JsonException();
    }

    public override void Write(Utf8JsonWriter writer, ViewStateEvent value, JsonSerializerOptions options)
    {
        // Any attempt to serialize a ViewStateEvent with options that include this converter
        // throws, so events can only be read.
        throw new NotSupportedException();
    }
}
