/*
 * Signature form offering a page count and finish, dispose and clear operations.
 */
namespace Vallalor.Babel.Printing.ESign
{
    public interface IESign
    {
        void Finish();

        int NumberOfPages { get; }

        void DisposeForm();
        
        void ClearSignature();
    }
}
