/*
 * Reads a measurement sent over a serial port at 9600 baud and opens it in a viewer form. The Ok
 * button opens the chosen port, and incoming text is appended to one buffer for a cable reading or
 * to two buffers (probe, then CDU) for a bar reading. A buffer counts as complete once the
 * accumulated text ends in ':'. finalizeReading then marks the reading done and turns timer1 on.
 * On its next tick timer1 validates the text, closes the port, offers to save it, replaces any
 * open viewer of the same type with a new one and closes this form.
 */
using DevComponents.DotNetBar;
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    public partial class ConnectFromDevice : Form
    {
        private Main Main;
        /// <summary>
        /// Set by finalizeReading once every expected block has arrived. It marks the reading as
        /// complete, not that the port is open; buttonOk_Click clears it.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// Replaced by a new instance on each Ok click; the FormClosed handler closes whichever
        /// instance is current.
        /// </summary>
        SerialPort mySerialPort = new SerialPort();
        private string myText = "";
        /// <summary>
        /// In bar mode, false while incoming text goes to the probe buffer and true once it goes to
        /// the CDU buffer.
        /// </summary>
        private bool probeReaded;
        private string myTextBarProbe = "";
        private string myTextBarCDU = "";
        /// <summary>
        /// Read only by timer2_Tick, which does nothing unless this is true.
        /// </summary>
        private bool tryFinalize = false;
        private int tryTimes = 0;
        /// <summary>
        /// Buffer lengths seen on the previous timer2 tick, used to detect whether more text has
        /// arrived since.
        /// </summary>
        private int backLength1 = 0;
        private int backLength2 = 0;
        private bool firstOneReceived = false;

        /// <summary>
        /// Chosen in the constructor and fixed for the form's lifetime; it selects both the parsing
        /// path and the viewer that is opened.
        /// </summary>
        private typeMeasurement TypeMeasurement;

        public enum typeMeasurement
        {
            boretrakCable,
            mdlBar
        }



        /// <summary>
        /// The type argument 1 selects a cable reading and 2 a bar reading. Any other value leaves
        /// the field at its default, boretrakCable, the enum's first member.
        /// </summary>
        public ConnectFromDevice(Main Main,int type)
        {
            this.Main = Main;
            InitializeComponent();
            switch (type)
            {
                case 1:
                    this.TypeMeasurement = typeMeasurement.boretrakCable;
                    break;
                case 2:
                    this.TypeMeasurement = typeMeasurement.mdlBar;
                    break;
            }
            // However the form closes (Cancel, the title-bar X, or after a reading), the port and
            // its handler are released.
            FormClosed += (s, e) => { mySerialPort.DataReceived -= DataReceivedHandler; mySerialPort.Close(); };
        }

        /// <summary>
        /// Port names are listed as the system reports them, with none preselected, so
        /// comboBox1.Text stays empty until the user picks one.
        /// </summary>
        private void ConnectFromDevice_Load(object sender, EventArgs e)
        {
            string[] ports = SerialPort.GetPortNames();
            foreach (var item in ports)
            {
                comboBox1.Items.Add(item);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Can be called from DataReceivedHandler or from timer2_Tick. Re-enabling timer1 lets its
        /// next tick, at most a second later, act on the now-complete buffers.
        /// </summary>
        private void finalizeReading()
        {
            MessageBox.Show("All data was readed.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            timer1.Enabled = true;
            isConnected = true;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                string port = comboBox1.Text;
                // Detaching the handler and closing the previous port first stops a port from an
                // earlier click feeding the buffers that are reset just below.
                mySerialPort.DataReceived -= DataReceivedHandler;
                mySerialPort.Close();
                mySerialPort = new SerialPort(port);
                // Every buffer and flag is cleared, so pressing Ok again restarts the reading from
                // scratch.
                myText = "";
                myTextBarProbe = "";
                myTextBarCDU = "";
                probeReaded = false;
                isConnected = false;
                //SETTING 
                mySerialPort.BaudRate = 9600;
                // These are 8N1 settings with no handshake; the device must use the same settings
                // or the text arrives garbled.
                mySerialPort.Parity = Parity.None;
                mySerialPort.StopBits = StopBits.One;
                mySerialPort.DataBits = 8;
                mySerialPort.Handshake = Handshake.None;
                mySerialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
                try
                {
                    // On failure the handler stays attached to the closed port, and the user can
                    // pick another port and press Ok again.
                    mySerialPort.Open();
                    label3.Text = "CONNECTED: SEND DATA";
                }
                catch (Exception ex)
                {
                    label3.Text = "NOT CONNECTED";

                    mySerialPort.Close();
                    MessageBox.Show(ex.Message);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by the port's DataReceived event or by timer1_Tick with a null event argument.
        /// The argument is never used, so both callers behave the same.
        /// </summary>
        private void DataReceivedHandler(
                        object sender,
                        SerialDataReceivedEventArgs e)
        {


            try
            {
                // Reads whatever characters are buffered right now, which may be part of a block
                // or more than one.
                string indata = mySerialPort.ReadExisting();

                switch (TypeMeasurement)
                {
                    case typeMeasurement.boretrakCable:
                        myText += indata;

                        // Only the last character of the accumulated text is checked. A chunk
                        // ending "…;12.5:" finishes the reading, but one ending ":\r\n" does not.
                        // If the buffer is still empty, Substring throws and the empty catch below
                        // ignores it; the chunk has already been appended by then.
                        if (myText.Substring(myText.Length - 1, 1) == ":")
                        {
                            finalizeReading();
                        }
                        break;
                    case typeMeasurement.mdlBar:
                        // Each chunk goes wholly to one buffer. If a single chunk holds the
                        // probe's ':' and then CDU text, all of it stays in the probe buffer.
                        if (!probeReaded)
                        {

                            myTextBarProbe += indata;
                            if (myTextBarProbe.Substring(myTextBarProbe.Length - 1, 1) == ":")
                            {
                                probeReaded = true;

                                MessageBox.Show("Probe information received.\nWaiting for CDU information.", "Ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                        else
                        {
                            // Reached only after the probe block ended in ':'. The same terminator
                            // rule then completes the bar reading.
                            myTextBarCDU += indata;
                            if (myTextBarCDU.Substring(myTextBarCDU.Length - 1, 1) == ":")
                            {
                                finalizeReading();
                            }
                        }
                        break;
                    default:
                        break;
                }



            }
            catch
            { }

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Mono's SerialPort never raises DataReceived: data waiting on the open port is
                // handed to the same handler here.
                if (!isConnected && mySerialPort.IsOpen && mySerialPort.BytesToRead > 0)
                {
                    DataReceivedHandler(mySerialPort, null);
                }
                // Until a reading is complete, each tick only polls the port and returns.
                if (!isConnected)
                {
                    return;
                }
                // Turned off before any validation, so a rejected reading is not re-checked every
                // second. Ticks stay off until finalizeReading runs again.
                timer1.Enabled = false;



                switch (TypeMeasurement)
                {
                    case typeMeasurement.boretrakCable:
                       
                        if (myText.Length == 0)
                        {
                            MessageBox.Show("Invalid Data.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // An upper- or lower-case X anywhere in the text rejects the whole cable
                        // reading, and no viewer is opened.
                        if (myText.Contains("X") || myText.Contains("x"))
                        {
                            System.Windows.Forms.MessageBox.Show("Invalid Data.\nUse CSS data format.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return;
                        }

                        // Closed before the save prompt, so text arriving during the dialogs is
                        // not read.
                        mySerialPort.Close();

                        if (MessageBox.Show("Do you want to save a local file?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            try
                            {
                                SaveFileDialog save = new SaveFileDialog();
                                save.Filter = "rhd file|*.rhd";
                                if (save.ShowDialog() == DialogResult.OK)
                                {
                                    System.IO.File.WriteAllText(save.FileName, myText);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }

                        // At most one existing BoretrackCable form, the first one found, is closed
                        // before the replacement opens.
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].GetType() == typeof(BoretrackCable))
                            {
                                Application.OpenForms[i].Close();
                                break;
                            }
                        }

                        // The new viewer gets the raw accumulated text, including the trailing
                        // ':'. It is stored on Main, owned by it and kept on top.
                        Main.BoretrackCable = new BoretrackCable(Main, myText);
                        Main.BoretrackCable.Owner = Main;
                        Main.BoretrackCable.Show();
                        Main.BoretrackCable.TopMost = true;
                        // After the viewer opens, the terrain status is switched to the Boretrak
                        // view and the display is set to 2D.
                        Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.AddBoretrakView);
                        Main.set2DOr3D(Configuration.Vision2D3D.Vision2D);
                        timer1.Enabled = false;
                        Close();
                        break;
                    case typeMeasurement.mdlBar:
                        // Both blocks must hold text. A probe block alone, with no CDU block yet,
                        // is rejected.
                        if (myTextBarProbe.Length == 0 || myTextBarCDU.Length == 0)
                        {
                            MessageBox.Show("Invalid Data.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        mySerialPort.Close();

                        if (MessageBox.Show("Do you want to save a local file?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            try
                            {
                                SaveFileDialog save = new SaveFileDialog();
                                save.Filter = "cdp file|*.cdp";
                                if (save.ShowDialog() == DialogResult.OK)
                                {
                                    // The probe block goes to the .cdp file and the CDU block to a
                                    // .cdl file beside it, one block per file as the loaders read them.
                                    System.IO.File.WriteAllText(save.FileName, myTextBarProbe);
                                    System.IO.File.WriteAllText(System.IO.Path.ChangeExtension(save.FileName, "cdl"), myTextBarCDU);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }

                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].GetType() == typeof(BoretrackForm))
                            {
                                Application.OpenForms[i].Close();
                                break;
                            }
                        }

                        // Unlike the cable path, this viewer is only owned by Main and not stored
                        // on it.
                        BoretrackForm form = new BoretrackForm(Main, myTextBarProbe, myTextBarCDU);
                        form.Owner = Main;
                        form.Show();


                        timer1.Enabled = false;
                        Close();
                        break;

                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts ticks on which the buffers stop growing. tryTimes resets to 0 when a buffer's
        /// length changes and goes up by one for each buffer that stayed the same. When it equals
        /// exactly 3 the port is closed and the reading is finalized.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (tryFinalize)
            {
                // If the probe buffer grows by 40 characters, the new length is stored and the
                // count restarts at 0; the CDU check below can then raise it to 1.
                if (myTextBarProbe.Length != backLength1)
                {
                    backLength1 = myTextBarProbe.Length;
                    tryTimes = 0;
                }
                else
                {
                    tryTimes++;
                }

                if (myTextBarCDU.Length != backLength2)
                {
                    tryTimes = 0;
                    backLength2 = myTextBarCDU.Length;
                }
                else
                {
                    tryTimes++;
                }

                if (tryTimes == 3)
                {
                    mySerialPort.Close();
                    finalizeReading();
                }
            }
        }
    }
}
