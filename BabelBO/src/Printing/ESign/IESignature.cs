/*
 * Read-only signature data: CpclString text, integer size and vertical offsets, and a file path.
 */
namespace Vallalor.Babel.Printing.ESign
{
    public interface IESignature
    {
        string CpclString { get; }

        int Height { get; }

        int Width { get; }

        int VOffsetCoefficient { get; }

        int VOffset { get; }

        string FilePath { get; }
    }
}
