using System.Text;

namespace App
{
    /// <summary>
    /// Wire format of the radio adapter: ASCII frames of fields split by ';', each frame ending
    /// in CR LF, at 115200 baud 8N1.
    ///
    /// Adapter to program:
    ///   W;w1;w2;...;wn        weights of the scales in kg, in scale order (front left, front
    ///                         right, rear left, rear right, then the next axles)
    ///   CFG;c                 answer to the configuration request: the adapter's channel c
    ///   CH;c;OK               answer to a channel telegram
    ///   CAL;STARTED           a calibration has started
    ///   CAL;STEP;n;m          calibration step n of m is done
    ///   CAL;OK | CAL;FAIL     the calibration succeeded | failed or was stopped
    ///   CAL;STARTFAIL         a calibration could not be started (one is running)
    ///   CAL;STOPFAIL          a calibration could not be stopped (none is running)
    /// Program to adapter:
    ///   CFG?                  configuration request
    ///   CH;c                  set the radio channel c (1 to 16)
    ///   CAL;START | CAL;STOP  start | stop a calibration
    /// </summary>
    public static class AdapterProtocol
    {
        public const string ConfigRequest = "CFG?";

        public static byte[] Encode(string frame)
        {
            return Encoding.ASCII.GetBytes(frame + "\r\n");
        }

        /// <summary>
        /// Takes the complete frames out of buffer and returns their fields; a partial frame
        /// stays in the buffer.
        /// </summary>
        public static System.Collections.Generic.List<string[]> TakeFrames(StringBuilder buffer)
        {
            System.Collections.Generic.List<string[]> frames = new System.Collections.Generic.List<string[]>();
            string text = buffer.ToString();
            int end;
            while ((end = text.IndexOf('\n')) >= 0)
            {
                string frame = text.Substring(0, end).Trim();
                text = text.Substring(end + 1);
                if (frame.Length > 0)
                    frames.Add(frame.Split(';'));
            }
            buffer.Length = 0;
            buffer.Append(text);
            return frames;
        }
    }
}
