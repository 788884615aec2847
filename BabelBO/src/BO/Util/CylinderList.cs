/*
 * List of cylinders for one pallet and bundle that keeps each cylinder's Pallet and Bundle links
 * in step with membership. The public Add, Remove and Clear record the pallet and affected
 * cylinders in the undo transaction before changing anything, but only when the list has a pallet.
 * The non-generic IList and ICollection members cast with 'as' and route Add and Remove through
 * those same methods; the other non-generic members work on the base list directly.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.BO.Util{
    public class CylinderList : List<Cylinder>, System.Collections.IList, System.Collections.ICollection {
        private Pallet pallet;
        private Bundle bundle;

        public CylinderList(Pallet pallet, Bundle bundle) {
            this.pallet = pallet;
            this.bundle = bundle;
        }

        #region IList Members

        /// <summary>
        /// Declared with new, so calls made through a List&lt;Cylinder&gt; reference reach List.Add
        /// and set no links or undo records.
        /// </summary>
        public new void Add(Cylinder cylinder) {
            if (pallet != null) {
                pallet.Add2UndoTransaction();
                cylinder.Add2UndoTransaction();
            }
            base.Add(cylinder);
            cylinder.Pallet = pallet;
            cylinder.Bundle = bundle;
        }

        public new void Remove(Cylinder cylinder) {
            if (pallet != null) {
                pallet.Add2UndoTransaction();
                cylinder.Add2UndoTransaction();
            }
            // Links are cleared only when the cylinder was actually in the list.
            if (base.Remove(cylinder)) {
                cylinder.Pallet = null;
                cylinder.Bundle = null;
            }
        }

        public new void Clear() {
            if (pallet != null) {
                pallet.Add2UndoTransaction();
                foreach (Cylinder cylinder in this) {
                    cylinder.Add2UndoTransaction();
                }
            }
            // The cleared cylinders lose their pallet and bundle links.
            foreach (Cylinder cylinder in this) {
                cylinder.Pallet = null;
                cylinder.Bundle = null;
            }
            base.Clear();
        }

        /// <summary>
        /// A non-Cylinder argument becomes null; the returned position is the first occurrence
        /// found by IndexOf.
        /// </summary>
        int IList.Add(object obj) {
            Cylinder cylinder = obj as Cylinder;
            this.Add(cylinder);
            return base.IndexOf(cylinder);
        }

        void IList.Remove(object value) {
            Cylinder cylinder = value as Cylinder;
            this.Remove(cylinder);
        }

        /// <summary>
        /// Unlike the public Clear, this unlinks the cylinders without any undo record.
        /// </summary>
        void IList.Clear() {
            foreach (Cylinder cylinder in this) {
                cylinder.Pallet = null;
                cylinder.Bundle = null;
            }
            base.Clear();
        }

        bool IList.Contains(object value) {
            Cylinder cylinder = value as Cylinder;
            return base.Contains(cylinder);
        }

        int IList.IndexOf(object value) {
            Cylinder cylinder = value as Cylinder;
            return base.IndexOf(cylinder);
        }

        /// <summary>
        /// Inserts without setting pallet or bundle links or undo records.
        /// </summary>
        void IList.Insert(int index, object value) {
            Cylinder cylinder = value as Cylinder;
            base.Insert(index, cylinder);
        }

        bool IList.IsFixedSize {
            get { return false; }
        }

        bool IList.IsReadOnly {
            get { return false; }
        }

        void IList.RemoveAt(int index) {
            base.RemoveAt(index);
        }

        object IList.this[int index] {
            get {
                return base[index];
            }
            set {
                base[index] = value as Cylinder;
            }
        }


        #endregion

        #region ICollection Members

        /// <summary>
        /// Copies through a temporary typed array so the elements land in the caller's array
        /// starting at index.
        /// </summary>
        void ICollection.CopyTo(Array array, int index) {
            Cylinder[] cylinders = new Cylinder[base.Count];
            base.CopyTo(cylinders, 0);
            Array.Copy(cylinders, 0, array, index, cylinders.Length);
        }

        int ICollection.Count {
            get { return base.Count; }
        }

        bool ICollection.IsSynchronized {
            get { return false; }
        }

        object ICollection.SyncRoot {
            get { return null; }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator() {
            return base.GetEnumerator();
        }

        #endregion

    }

}
