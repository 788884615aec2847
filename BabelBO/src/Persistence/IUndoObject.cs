/*
 * Undo contract: register, snapshot, discard or restore undo data, keyed by UndoIdentifier.
 */
namespace Vallalor.Babel.Persistence
{
    public interface IUndoObject
    {
        void Add2UndoTransaction();

        void CloneUndoData();

        void DeleteUndoData();

        void PerformUndo();

        int UndoIdentifier { get; }
    }
}
