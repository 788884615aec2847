/*
 * Sends a print layout as text lines to a printer on a serial port, one pass per requested copy.
 * The port name comes from the session user, and the write timeout and buffer size come from the
 * layout's total text length. CpclPrinter subclasses get extra DTR toggling and pauses. Errors are
 * logged and reported in a localized dialog, and the finally block closes and disposes the port.
 */
using System;
using System.Text;
using System.Threading;

using Vallalor.Babel.Interface;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Session;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Printing.Printer.Type {
	public class SerialPortPrinter: IPrinter {
        private BabelSession session = BabelSession.Instance;
		private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;

		protected int TimeoutFactor {
			get {return timeoutFactor;}
			// Clamps to at least 1, so 0 or -3 become 1.
			set {timeoutFactor = (value > 0 ? value : 1);}
		}
		private int timeoutFactor = 1;

		#region IPrinter Members

	    public string ControlCommand {
	        get { throw new NotSupportedException(); }
	    }

	    // The number of copies (batch labels); each copy sends the layout again.
	    public int Quantity {
	        set { quantity = value; }
	    }
	    private int quantity = 1;

	    public virtual void Print(IPrintLayout layout) {
            string com = session.User.ComPort;
			// An empty configured port falls back to COM4.
			if (com.Equals(string.Empty)){
				com = "COM4";
			}
			// Counts the characters of every item, including non-text ones. E.g. 300 characters
			// with a factor of 2 give a write timeout of 600 and a 300-character buffer.
			int length = 0;
			foreach(PrintItem item in layout.Items) {
				length += item.Text.Length;
			}
            ISerialPort serialPort = BabelAppContext.BabelContext.SerialPort;
			try {
	            serialPort.Init(com, 19200, 0, 8, 1);
                serialPort.WriteTimeout = length * timeoutFactor;
                serialPort.WriteBufferSize = length;
                
                serialPort.Open();
                // CPCL printers get a DTR off-on toggle and a 500 ms pause before any data is
                // sent.
                if (this is CpclPrinter) {
                    serialPort.DtrEnable = false;
                    serialPort.DtrEnable = true;
                	Thread.Sleep(500);
                }
	            
                // Each copy resends every text item of the layout; non-text items are skipped.
                for (int copy = 0; copy < quantity; copy++)
                foreach (PrintItem content in layout.Items) {
	                if (content.IsText) {
		                serialPort.WriteLine(content.Text);
               			// A CPCL printer gets a 5-second pause after each PRINT line, in every
               			// copy.
               			if (this is CpclPrinter && content.Text.Equals("PRINT")) {
                			Thread.Sleep(5000);
                    	}
	                }
	            }
                // Other printers get a single 5-second pause after all copies.
                if (!(this is CpclPrinter)) {
                	Thread.Sleep(5000);
                }
	            serialPort.Close();
                serialPort.Dispose();
				BabelAppContext.BabelContext.FormToFrontDialog.Show();
	        } catch(Exception e) {
				log.Error("Error while printing: ", e);
				BabelAppContext.BabelContext.Dialog.Show(manager.GetString("DELIVERY_CUSTOMERDETAILS_BUTTON_PRINTERROR"));
	        } finally {
	        	// The copies count for this print only (the printer instance is shared with the delivery note).
	        	quantity = 1;
	        	try {
					if (serialPort != null) {
						if (serialPort.IsOpen) {
							serialPort.Close();
						}
						serialPort.Dispose();
	        		}
	        	} catch (Exception e) {
					log.Error("Error after printing: ", e);
	        	}
	        }
        }
		#endregion

		private static readonly ILogger log = LogManager.GetLogger();
	}
}
