using System;
using System.Collections.Generic;

using Vallalor.Babel.SapWas;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// This class represents a pallet.
    /// </summary>
    public class Pallet : AContainer
    {
        /// <summary>
        /// Cylinders that belong to this pallet; replaced as a whole by PerformUndo in offline
        /// mode.
        /// </summary>
        private CylinderList cylinder;
        private ZMCT_PALLETDATA palletData;
        /// <summary>
        /// Snapshot of the cylinder list taken by CloneUndoData; null after DeleteUndoData.
        /// </summary>
        private List<Cylinder> undoCylinder;

        #region constructor, accessor

        /// <summary>
        /// Creates a pallet container with the given data.
        /// </summary>
        /// <param name="palletData">data about the pallet</param>
        /// <param name="containerData">data about the container</param>
        public Pallet(ZMCT_PALLETDATA palletData, ZMCT_CONTAINDATA containerData) 
            : base(containerData)
        {
            // Only the container id, client and maximum quantity are copied into a fresh record,
            // so later changes here do not write through to the caller's palletData.
            this.palletData = new ZMCT_PALLETDATA();
            this.palletData.CONTAINERID = palletData.CONTAINERID;
            this.palletData.MANDT = palletData.MANDT;
            this.palletData.MAXCYLQTY = palletData.MAXCYLQTY;

            // Each pallet starts with an empty cylinder list, whatever the container data holds.
            this.cylinder = new CylinderList(this, null);
        }

        /// <summary>
        /// creates a empty pallet.
        /// </summary>
        public Pallet()
        {
            this.palletData = new ZMCT_PALLETDATA();
            // Goes through the setter, so a new pallet starts with an empty maximum quantity and
            // PropertyChanged set.
            this.MaxCylinderQuantity = String.Empty;
            // New pallets are created with container type "03".
            this.ContainerType = AContainer.ContainerTypePallet;
            this.cylinder = new CylinderList(this, null);
        }

        /// <summary>
        /// Retrieves the data for the pallet.
        /// </summary>
        /// <value>data for the pallet</value>
        public ZMCT_PALLETDATA PalletData
        {
            get { return this.palletData; }
        }

        /// <summary>
        /// Setter/Getter for the maximum possible number of cylinders on this pallet
        /// </summary>
        /// <value>maximum quantity of cylinders as a string</value>
        public string MaxCylinderQuantity
        {
            get { return this.palletData.MAXCYLQTY; }
            set
            {
                // A null value always counts as a change and is stored as an empty string; an
                // equal non-null value leaves PropertyChanged untouched.
                if (value == null || (!value.Equals(this.palletData.MAXCYLQTY)))
                {
                    this.palletData.MAXCYLQTY = value == null ? String.Empty : value;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Setter/Getter for the cylinderlist itself
        /// </summary>
        /// <value>CylinderList</value>
        public CylinderList Cylinder
        {
            get 
            {
                return this.cylinder;
            }
            set 
            {
                this.cylinder = value;
            }
        }

        /// <summary>
        /// Pallets always report being full, because it is up to the user to decide when 
        /// a pallet is complete and can be sent off.
        /// </summary>
        public override bool IsFull
        {
            get
            {
                return true;
            }
            set
            {

            }
        }

        /// <summary>
        /// Pallets always report being empty; the setter is ignored.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // The setter is ignored and the getter always returns true.
                return true;
            }
            set
            {

            }
        }

        /// <summary>
        /// Checks if the given cylinder is contained in the cylinder list.
        /// </summary>
        /// <param name="cyl">Cylinder to look for.</param>
        /// <returns>true, if the cylinder is in the list, false, otherwise.</returns>
        public Boolean ContainsCylinder(Cylinder cyl)
        {
            foreach (Cylinder c in this.cylinder)
            {
                // Cylinders match by ContainerId, not by reference; a null cyl throws.
                if (cyl.ContainerId == c.ContainerId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Make a copy of all pallet relevant data (cylinders and own attributes)
        /// </summary>
        public override void CloneUndoData()
        {
            base.CloneUndoData();
            // Holds the same cylinder objects, not copies, so later changes made on those
            // cylinders are not undone.
            this.undoCylinder = new List<Cylinder>();
            foreach (Cylinder cyl in this.Cylinder)
            {
                this.undoCylinder.Add(cyl);
            }
        }

        /// <summary>
        /// Delete complete undo data (cylinders and own attributes)
        /// </summary>
        public override void DeleteUndoData()
        {
            base.DeleteUndoData();
            this.undoCylinder = null;
        }

        /// <summary>
        /// Undo all changes in pallet BO attributes and cylinderlist (in offline mode only).
        /// </summary>
        public override void PerformUndo()
        {
            base.PerformUndo();
            // In online mode only the base attributes are restored and the cylinder list is kept
            // as it is.
            if (!Session.BabelSession.Instance.BabelIsOnline)
            {
                this.Cylinder = new CylinderList(this, null);
                // Needs a prior CloneUndoData; if the undo data was deleted, undoCylinder is null
                // and the loop throws.
                foreach (Cylinder cyl in this.undoCylinder)
                {
                    this.Cylinder.Add(cyl);
                }
            }
        }

        #endregion constructor, accessor
    }
}
