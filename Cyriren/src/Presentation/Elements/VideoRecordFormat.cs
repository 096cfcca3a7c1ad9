/*
 * Builds an immutable recording format with a video size, frame rate, audio options and a MIME
 * type. WebM starts a builder with a fixed size and the WebM MIME type, and chained builder calls
 * overwrite individual defaults. The implicit conversion calls Build, which copies the current
 * builder fields into new VideoSettings and AudioSettings objects, so each conversion yields a
 * separate format.
 */
using System;
using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Elements;

public class VideoRecordFormat
{
    public class VideoRecordFormatBuilder
    {
        private readonly Size _videoFrameSize;
        private readonly string _mimeType;

        /// <summary>
        /// Defaults when the matching builder method is never called: 30 fps, 44,100 Hz, two
        /// channels, and all three audio processing flags on.
        /// </summary>
        private int _videoFrameRate = 30;
        private int _audioSampleRate = 44_100;
        private int _audioChannels = 2;
        private bool _echoCancellation = true;
        private bool _noiseSuppression = true;
        private bool _autoGainControl = true;

        /// <summary>
        /// Internal, so a builder is obtained through a factory such as WebM.
        /// </summary>
        internal VideoRecordFormatBuilder(Size videoFrameSize, string mimeType)
        {
            _videoFrameSize = videoFrameSize;

            _mimeType = mimeType;
        }

        public VideoRecordFormatBuilder FrameRate(VideoFrameRates frameRate)
        {
            // Each call replaces the previous value; the last call before conversion wins.
            _videoFrameRate = ConvertFrameRateToInt(frameRate);
            return this;
        }

        public VideoRecordFormatBuilder AudioSampleRate(AudioSampleRates audioSampleRate)
        {
            _audioSampleRate = ConvertAudioSamplesToInit(audioSampleRate);
            return this;
        }

        public VideoRecordFormatBuilder AudioChannels(AudioChannels audioChannels)
        {
            _audioChannels = ConvertAudioChannelsToInit(audioChannels);
            return this;
        }

        public VideoRecordFormatBuilder EchoCancellation(bool enable)
        {
            _echoCancellation = enable;
            return this;
        }

        public VideoRecordFormatBuilder NoiseSupression(bool enable)
        {
            _noiseSuppression = enable;
            return this;
        }

        public VideoRecordFormatBuilder AutoGain(bool enable)
        {
            _autoGainControl = enable;
            return this;
        }

        /// <summary>
        /// Reads the fields at call time, so later builder calls do not affect a format already
        /// built. WebM(size).FrameRate(Fps_60) produces Video.FrameRate 60 with Audio.SampleRate
        /// left at 44,100.
        /// </summary>
        internal VideoRecordFormat Build()
        {
            return new VideoRecordFormat(video: new VideoSettings
            {
                Width = _videoFrameSize.Width,
                Height = _videoFrameSize.Height,
                FrameRate = _videoFrameRate
            },
            audio: new AudioSettings
            {
                SampleRate = _audioSampleRate,
                Channels = _audioChannels,
                EchoCancellation = _echoCancellation,
                NoiseSuppression = _noiseSuppression,
                AutoGain = _autoGainControl
            }, mimeType: _mimeType);
        }

        /// <summary>
        /// Maps enum members to frames per second; any value outside the five listed members, such
        /// as a cast integer, throws NotSupportedException.
        /// </summary>
        private static int ConvertFrameRateToInt(VideoFrameRates frameRate)
        {
            return frameRate switch
            {
                VideoFrameRates.Fps_24 => 24,
                VideoFrameRates.Fps_25 => 25,
                VideoFrameRates.Fps_30 => 30,
                VideoFrameRates.Fps_50 => 50,
                VideoFrameRates.Fps_60 => 60,
                _ => throw new NotSupportedException(),
            };
        }

        /// <summary>
        /// Maps to sample rates in hertz; unlisted values throw NotSupportedException.
        /// </summary>
        private static int ConvertAudioSamplesToInit(AudioSampleRates samples)
        {
            return samples switch
            {
                AudioSampleRates.Hz_8000 => 8_000,
                AudioSampleRates.Hz_16000 => 16_000,
                AudioSampleRates.Hz_24000 => 24_000,
                AudioSampleRates.Hz_44100 => 44_100,
                AudioSampleRates.Hz_48000 => 48_000,
                _ => throw new NotSupportedException(),
            };
        }

        /// <summary>
        /// Mono maps to 1 and Stereo to 2; other values throw. The Elements qualifier names the
        /// enum rather than the builder method with the same name.
        /// </summary>
        private int ConvertAudioChannelsToInit(Elements.AudioChannels channels)
        {
            return channels switch
            {
                Elements.AudioChannels.Mono => 1,
                Elements.AudioChannels.Stereo => 2,
                _ => throw new NotSupportedException(),
            };
        }
    }

    /// <summary>
    /// Fixes the MIME type to video/webm; frame rate and audio start at the builder defaults.
    /// </summary>
    public static VideoRecordFormatBuilder WebM(Size videoFrameSize)
    {
        return new VideoRecordFormatBuilder(videoFrameSize, mimeType: "video/webm");
    }

    // Setup by builder
    private VideoRecordFormat(VideoSettings video, AudioSettings audio, string mimeType)
    {
        Video = video;
        Audio = audio;
        MimeType = mimeType;
    }

    public string MimeType
    {
        get;
        init;
    }

    public VideoSettings Video
    {
        get;
        init;
    }

    public AudioSettings Audio
    {
        get;
        init;
    }

    /// <summary>
    /// Lets a configured builder be used wherever a VideoRecordFormat is expected, building it at
    /// the moment of conversion.
    /// </summary>
    public static implicit operator VideoRecordFormat(VideoRecordFormatBuilder builder) => builder.Build();
}

/// <summary>
/// Video part of a format; only Build creates it, and its init accessors keep it read-only
/// afterwards.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public class VideoSettings
{
    internal VideoSettings() { }

    public int Width
    {
        get;
        init;
    }

    public int Height
    {
        get;
        init;
    }

    public int FrameRate
    {
        get;
        init;
    }
}
