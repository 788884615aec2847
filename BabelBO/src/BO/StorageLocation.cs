using System;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Session;
using System.Linq;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Storage location is required to segment the material number in the BIS into a certain range of the
    /// internal stocks.
    /// </summary>
    public class StorageLocation : APersistentObject, System.ICloneable, IMultipleChoiceItem
    {
        /// <summary>
        /// Storage location used when an item carries none; "0002" is also accepted for
        /// rededication in ProductRededicationMovement.
        /// </summary>
        private const string defaultStorageLocation = "0001";
        private ZMCT_S_STORAGE_LOCATION storageLocationData;

        #region Construction

        public StorageLocation(ZMCT_S_STORAGE_LOCATION storageLocationData)
        {
            this.storageLocationData = storageLocationData;
        }

        public StorageLocation()
        {
            this.storageLocationData = new ZMCT_S_STORAGE_LOCATION();
        }

        #endregion Construction

        /// <summary>
        /// Storage location that is automatically used as long as other locations are not used
        /// within Babel (Revalidation/QA and Return delivery).
        /// </summary>
        public static string DefaultStorageLocation
        {
            get { return StorageLocation.defaultStorageLocation; }
        }


        #region Properties

        public string Werks
        {
            get { return this.storageLocationData.WERKS; }
            set { this.storageLocationData.WERKS = value; }
        }

        public string Number
        {
            get { return this.storageLocationData.LGORT; }
            set { this.storageLocationData.LGORT = value; }
        }

        public string Description
        {
            get { return this.storageLocationData.LGOBE; }
            set { this.storageLocationData.LGOBE = value; }
        }

        #endregion Properties

        #region APersistentObject

        /// <summary>
        /// The setter ignores its value, because the id is always derived from the plant and the
        /// location number.
        /// </summary>
        public string Oid
        {
            get { return this.Werks + "#" + this.Number; }
            set { }
        }

        public string MultipleChoiceText
        {
            get { return this.Number + " - " + this.Description; }
        }

        public string MultipleChoiceTextLineSeparated
        {
            get { return this.Number + " - " + this.Description; }
        }

        public override string ToString()
        {
            return this.Description;
        }

        public override object GetIdentifier()
        {
            // Includes the type name, so this id does not clash with other objects that use the
            // same plant and number.
            return this.GetType().ToString() + "#" + this.Werks + "#" + this.Number;
        }

        /// <summary>
        /// The clone shares the same storageLocationData instance, so changing the clone's Werks,
        /// Number or Description also changes the original.
        /// </summary>
        public object Clone()
        {
            return new StorageLocation(this.storageLocationData);
        }
        #endregion APersistentObject

        #region public static methods
        /// <summary>
        /// Returns a String from a StLocation. Containes StLocation and description.
        /// If StLocation is invalid returns the parameter lgOrt.
        /// </summary>
        /// <param name="lgOrt">The StLocation to convert.</param>
        /// <returns>A String with the converted StLocation.</returns>
        public static string GetStLocText(string lgOrt)
        {
            // Searches only the plant of the current session; an unknown number is returned as it
            // was passed in.
            StorageLocation stLoc = Session.BabelSession.Instance.Plant.StorageLocations.FirstOrDefault(i =>
                i.Number == lgOrt);
            return stLoc == null ? lgOrt : stLoc.MultipleChoiceText;
        }
        #endregion
    }
}
