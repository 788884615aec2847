/*
 * Extension predicates on BabelDialogResult, one per result member. Each of the twelve methods
 * returns true only when the result equals its one member under ==. They let callers test a dialog
 * outcome with a method call instead of writing the comparison against the enum member themselves.
 */
using Vallalor.Babel.Dialog;

namespace Vallalor.Babel {
    public static class BabelDialogResultExtensions {
        
        /// <summary>
        /// A plain equality test: no other result counts as OK, whatever it means to the caller.
        /// </summary>
        public static bool IsOk(this BabelDialogResult result) {
            return result == BabelDialogResult.OK;
        }
        public static bool IsYes(this BabelDialogResult result) {
            return result == BabelDialogResult.Yes;
        }
        public static bool IsNo(this BabelDialogResult result) {
            return result == BabelDialogResult.No;
        }
        public static bool IsCancel(this BabelDialogResult result) {
            return result == BabelDialogResult.Cancel;
        }
        public static bool IsAdd(this BabelDialogResult result) {
            return result == BabelDialogResult.Add;
        }
        public static bool IsDelete(this BabelDialogResult result) {
            return result == BabelDialogResult.Delete;
        }

        public static bool IsNone(this BabelDialogResult result) {
            return result == BabelDialogResult.None;
        }
        public static bool IsProduct(this BabelDialogResult result) {
            return result == BabelDialogResult.Product;
        }
        public static bool IsContainer(this BabelDialogResult result) {
            return result == BabelDialogResult.Container;
        }
        public static bool IsCashSales(this BabelDialogResult result) {
            return result == BabelDialogResult.CashSales;
        }
        public static bool IsRushorder(this BabelDialogResult result) {
            return result == BabelDialogResult.Rushorder;
        }
        public static bool IsExit(this BabelDialogResult result) {
            return result == BabelDialogResult.Exit;
        }

    }
}
