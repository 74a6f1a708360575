// Stand-in for Windows Media Player (WMPLib / AxWMPLib ActiveX control): a plain
// stand-in that plays no sound. It keeps the state and runs the position by the
// clock up to the file's duration (read with TagLibSharp).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped   = 1,
        wmppsPaused    = 2,
        wmppsPlaying   = 3
    }

    public class WMPMedia
    {
        public double duration { get; internal set; }
    }

    public class WMPSettings
    {
        public bool autoStart { get; set; }
        public int  playCount { get; set; }
        public int  volume    { get; set; }
    }

    public class WMPControls
    {
        internal WMPPlayState State = WMPPlayState.wmppsUndefined;
        internal WMPMedia     Media = new WMPMedia();

        private double   _position;
        private DateTime _startedAt;

        public double currentPosition
        {
            get
            {
                if (State != WMPPlayState.wmppsPlaying) { return _position; }

                return Math.Min(Media.duration, _position + (DateTime.Now - _startedAt).TotalSeconds);
            }
            set
            {
                _position  = value;
                _startedAt = DateTime.Now;
            }
        }

        public void play()
        {
            if (State != WMPPlayState.wmppsPlaying) { currentPosition = _position; }

            State = WMPPlayState.wmppsPlaying;
        }

        public void pause()
        {
            _position = currentPosition;

            State = WMPPlayState.wmppsPaused;
        }

        public void stop()
        {
            _position = 0;

            State = WMPPlayState.wmppsStopped;
        }
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly WMPLib.WMPControls _controls = new WMPLib.WMPControls();
        private readonly WMPLib.WMPSettings _settings = new WMPLib.WMPSettings();
        private string _url = string.Empty;

        public AxHost.State OcxState { get; set; }

        public WMPLib.WMPControls Ctlcontrols { get { return _controls; } }

        public WMPLib.WMPSettings settings { get { return _settings; } }

        public WMPLib.WMPMedia currentMedia { get { return _controls.Media; } }

        public WMPLib.WMPPlayState playState { get { return _controls.State; } }

        public string URL
        {
            get { return _url; }
            // Setting URL here never starts playback or changes playState, and settings.autoStart
            // is ignored. In Windows Media Player, autoStart defaults to true and setting URL
            // starts playing.
            set
            {
                _url = value;

                double durationD = 0;

                try
                {
                    using (var file = TagLib.File.Create(value)) { durationD = file.Properties.Duration.TotalSeconds; }
                }
                catch (Exception) { }

                _controls.Media = new WMPLib.WMPMedia { duration = durationD };
                _controls.currentPosition = 0;
            }
        }

        public void BeginInit() { }

        /// <summary>
        /// Does nothing here, so OcxState is never applied, unlike the real ActiveX host.
        /// </summary>
        public void EndInit() { }
    }
}
