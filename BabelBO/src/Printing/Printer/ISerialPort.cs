/*
 * Serial connection contract. Init takes the port name, baud rate, parity, data bits and stop bits
 * as plain values, beside Open, Close, Dispose and WriteLine, plus adjustable timeout, buffer size
 * and DTR.
 */
namespace Vallalor.Babel.Printing.Printer
{
    public interface ISerialPort
    {
        int WriteTimeout { get; set; }

        int WriteBufferSize { get; set; }

        bool DtrEnable { get; set; }

        bool IsOpen { get; }

        void Init(string portName, int baudRate, int parity, int dataBits, int stopBits);

        void Open();

        void Close();

        void Dispose();

        void WriteLine(string text);
    }
}
