using NAudio.Wave;

namespace ElleLix
{
    /// <summary>
    /// The player state of one recording row: where the file is on the server and locally, and
    /// where playback stopped.
    /// </summary>
    public class CSRowData
    {
        public string ID { get; set; }
        public string webFilePath { get; set; }
        public string localFilePath { get; set; }
        public PlaybackState lastState { get; set; }
        public long lastPosition { get; set; }

        public CSRowData()
        {
        }

        public CSRowData(string ID, string webFilePath, string localFilePath, PlaybackState lastState, long lastPosition)
        {
            this.ID = ID;
            this.webFilePath = webFilePath;
            this.localFilePath = localFilePath;
            this.lastState = lastState;
            this.lastPosition = lastPosition;
        }
    }
}
