/*
 * Runs a serial session with the adapter. OpenAsync resolves the port name, opens the port on a
 * pool thread and starts ReadLoop as a long-running task. ReadLoop reads ASCII bytes, splits them
 * into frames with AdapterProtocol.TakeFrames and turns them into events in OnFrame. Every event
 * goes through Raise, which posts it to the context captured at construction. The loop and the
 * caller share port, running and connected. CloseAsync clears running, waits for the loop and then
 * closes the port.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace App
{
    /// <summary>
    /// Session with the scales through the radio adapter on a serial port (AdapterProtocol).
    /// Events are raised on the synchronization context the session was created on.
    /// </summary>
    public sealed class SessionController
    {
        /// <summary>
        /// Sentinel for OpenAsync that means the first entry of the sorted port list.
        /// </summary>
        public const string AutomaticPort = "[automatic_first]";

        /// <summary>
        /// Milliseconds without a frame after which the connection counts as lost.
        /// </summary>
        private const int SilenceTimeout = 3000;

        private readonly bool autoConnect;
        /// <summary>
        /// Null when the session is built off a UI thread; Raise then calls handlers directly on
        /// the reader thread.
        /// </summary>
        private readonly SynchronizationContext context;
        private SerialPort port;
        private string portName = "";
        private Task reader;
        /// <summary>
        /// volatile because ReadLoop polls it on its own thread while OpenAsync and CloseAsync set
        /// it from the caller.
        /// </summary>
        private volatile bool running;
        /// <summary>
        /// The last state reported through StatusChanged; SetConnected raises the event only on a
        /// change.
        /// </summary>
        private bool connected;

        public delegate void WeightReceivedHandler(object sender, int[] weights);

        public delegate void StatusChangedHandler(object sender, string portName, bool connected);

        public delegate void ErrorOccurredHandler(object sender, string message);

        public delegate void CalibrationProgressHandler(object sender, int step, int steps);

        public event WeightReceivedHandler WeightReceived;

        public event StatusChangedHandler StatusChanged;

        public event ErrorOccurredHandler ErrorOccurred;

        public event EventHandler CalibrationStarted;

        public event CalibrationProgressHandler CalibrationProgress;

        public event EventHandler CalibrationSucceeded;

        public event EventHandler CalibrationFailed;

        public event EventHandler CalibrationStopFailed;

        public event EventHandler CalibrationStartFailed;

        /// <summary>
        /// With autoConnect the session reopens the port while it is closed or lost. The other
        /// flags are the settings the main window passes on; the session keeps them.
        /// </summary>
        public SessionController(bool autoConnect, bool firstStart, bool option01, bool option03)
        {
            this.autoConnect = autoConnect;
            context = SynchronizationContext.Current;
        }

        /// <summary>
        /// The serial ports of the machine, sorted.
        /// </summary>
        public static string[] GetPortNames()
        {
            string[] names = SerialPort.GetPortNames();
            // Uses plain string order, so COM10 sorts before COM2, and AutomaticPort picks the
            // same first name whatever order the system reports.
            Array.Sort(names);
            return names;
        }

        /// <summary>
        /// Opens the port (AutomaticPort: the first port found) and starts reading; reportErrors
        /// raises ErrorOccurred when the port cannot be opened.
        /// </summary>
        public async Task OpenAsync(string name, bool reportErrors)
        {
            portName = name;
            if (name == AutomaticPort)
            {
                string[] names = GetPortNames();
                // With no ports the name stays empty, and TryOpen returns its no-port message
                // without creating a SerialPort.
                portName = names.Length > 0 ? names[0] : "";
            }
            // Set before the reader starts so that ReadLoop does not leave its loop at once.
            running = true;
            string error = await Task.Run(() => TryOpen());
            if (error != null && reportErrors)
                Raise(() => { if (ErrorOccurred != null) ErrorOccurred(this, error); });
            // The reader starts even when opening failed. With port null it sleeps a second per
            // pass, retries with autoConnect, and otherwise idles until CloseAsync.
            reader = Task.Factory.StartNew(ReadLoop, TaskCreationOptions.LongRunning);
        }

        public async Task CloseAsync()
        {
            // Clearing running first lets ReadLoop finish its current pass, up to a one-second
            // sleep, before the port is closed under it.
            running = false;
            if (reader != null)
                await reader;
            ClosePort();
            // Reset without raising StatusChanged.
            connected = false;
        }

        public void StartCalibration()
        {
            if (!Send("CAL;START"))
                Raise(() => { if (CalibrationStartFailed != null) CalibrationStartFailed(this, EventArgs.Empty); });
        }

        public void StopCalibration()
        {
            if (!Send("CAL;STOP"))
                Raise(() => { if (CalibrationStopFailed != null) CalibrationStopFailed(this, EventArgs.Empty); });
        }

        /// <summary>
        /// Any exception yields false, including a null port when no port is open. The failure
        /// events therefore cover both a write error and a missing connection.
        /// </summary>
        private bool Send(string frame)
        {
            try
            {
                byte[] bytes = AdapterProtocol.Encode(frame);
                port.Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string TryOpen()
        {
            if (portName.Length == 0)
                return "Kein serieller Anschluss gefunden";
            try
            {
                // Uses 115200 baud, 8 data bits, no parity, one stop bit and no handshake. port is
                // assigned only after Open succeeds.
                SerialPort serial = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
                serial.Handshake = Handshake.None;
                serial.Open();
                port = serial;
                return null;
            }
            catch (Exception ex)
            {
                // The message starts with the port name, e.g. "COM3: " followed by the exception
                // text.
                return portName + ": " + ex.Message;
            }
        }

        private void ClosePort()
        {
            // Clearing port before closing makes ReadLoop treat the session as closed from then
            // on. Close errors are ignored.
            SerialPort serial = port;
            port = null;
            if (serial != null)
            {
                try
                {
                    serial.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private void ReadLoop()
        {
            StringBuilder buffer = new StringBuilder();
            byte[] bytes = new byte[4096];
            // TickCount wraps, but the unchecked int subtraction below still gives the right
            // elapsed milliseconds across the wrap.
            int lastFrame = Environment.TickCount;
            while (running)
            {
                try
                {
                    if (port == null)
                    {
                        Thread.Sleep(1000);
                        if (autoConnect && running && TryOpen() == null)
                            lastFrame = Environment.TickCount;
                        continue;
                    }
                    int count = port.BytesToRead;
                    if (count > 0)
                    {
                        // Reads at most the 4096-byte buffer; remaining bytes wait for the next
                        // pass.
                        count = port.Read(bytes, 0, Math.Min(count, bytes.Length));
                        buffer.Append(Encoding.ASCII.GetString(bytes, 0, count));
                        foreach (string[] frame in AdapterProtocol.TakeFrames(buffer))
                        {
                            // Any frame, not only weights, resets the silence timer and marks the
                            // session connected.
                            lastFrame = Environment.TickCount;
                            SetConnected(true);
                            OnFrame(frame);
                        }
                    }
                    else if (Environment.TickCount - lastFrame > SilenceTimeout)
                    {
                        // Three seconds without bytes counts as an error, so the catch below
                        // closes the port and reports the disconnection.
                        throw new TimeoutException();
                    }
                    else
                    {
                        Thread.Sleep(20);
                    }
                }
                catch (Exception)
                {
                    // Every error ends here. Without autoConnect the loop stops. With autoConnect
                    // the next pass finds port null and retries.
                    ClosePort();
                    SetConnected(false);
                    if (!autoConnect)
                        break;
                }
            }
        }

        private void SetConnected(bool value)
        {
            if (connected == value)
                return;
            connected = value;
            // Copied before posting, so a later OpenAsync with another name does not change what
            // this event reports.
            string name = portName;
            Raise(() => { if (StatusChanged != null) StatusChanged(this, name, value); });
        }

        private void OnFrame(string[] frame)
        {
            if (frame[0] == "W")
            {
                // The fields after "W" become the weights in order; ["W","120","118"] gives
                // {120,118}. A single non-integer field drops the whole frame, so handlers never
                // get a partial array.
                int[] weights = new int[frame.Length - 1];
                for (int i = 0; i < weights.Length; i++)
                {
                    if (!int.TryParse(frame[i + 1], out weights[i]))
                        return;
                }
                Raise(() => { if (WeightReceived != null) WeightReceived(this, weights); });
            }
            else if (frame[0] == "CAL" && frame.Length > 1)
            {
                // Each CAL subcommand selects one event. Unknown subcommands are ignored, as are
                // STEP frames with fewer than four fields or non-numeric counts.
                EventHandler handler = null;
                switch (frame[1])
                {
                    case "STARTED": handler = CalibrationStarted; break;
                    case "OK": handler = CalibrationSucceeded; break;
                    case "FAIL": handler = CalibrationFailed; break;
                    case "STARTFAIL": handler = CalibrationStartFailed; break;
                    case "STOPFAIL": handler = CalibrationStopFailed; break;
                    case "STEP":
                        int step, steps;
                        if (frame.Length > 3 && int.TryParse(frame[2], out step) && int.TryParse(frame[3], out steps))
                            Raise(() => { if (CalibrationProgress != null) CalibrationProgress(this, step, steps); });
                        break;
                }
                if (handler != null)
                    Raise(() => handler(this, EventArgs.Empty));
            }
        }

        private void Raise(Action action)
        {
            // Post queues the call and returns without waiting for the handler to run.
            if (context != null)
                context.Post(state => action(), null);
            else
                action();
        }
    }
}
