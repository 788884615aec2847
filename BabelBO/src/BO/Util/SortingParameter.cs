/*
 * Bundles the settings of a sort as plain get/set properties: a direction, two strings and five
 * ComboBoxItem selections. The parameterless constructor leaves both strings empty and the
 * selections null. The full constructor copies every argument as given, nulls included. Nothing is
 * validated or derived, so readers of the selections must allow for null.
 */
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO.Util
{
    public class SortingParameter
    {
        private SortDirection direction;

        /// <summary>
        /// Starts as an empty string rather than null, so code reading it from a
        /// default-constructed instance can call string methods on it directly.
        /// </summary>
        private string returnFromPlant = string.Empty;
        private ComboBoxItem containerState;
        private ComboBoxItem storageLocation;
        private ComboBoxItem stockType;
        private ComboBoxItem stLocFrom;
        private ComboBoxItem stLocTo;
        
        private string emptyMaterial = string.Empty;

        public SortingParameter()
        {
        }

        /// <summary>
        /// Each argument is stored unchanged; passing null for a string replaces its empty default
        /// with null.
        /// </summary>
        public SortingParameter(SortDirection direction,
                                string returnFromPlant,
                                ComboBoxItem containerState,
                                ComboBoxItem storageLocation,
                                ComboBoxItem stockType,
                                ComboBoxItem stLocFrom,
                                ComboBoxItem stLocTo,
                                string emptyMaterial
            )
        {
            this.direction = direction;
            this.returnFromPlant = returnFromPlant;
            this.containerState = containerState;
            this.storageLocation = storageLocation;
            this.stockType = stockType;
            this.stLocFrom = stLocFrom;
            this.stLocTo = stLocTo;
            this.emptyMaterial = emptyMaterial;
        }

        public SortDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }


        public string ReturnFromPlant
        {
            get { return returnFromPlant; }
            set { returnFromPlant = value; }
        }


        public ComboBoxItem ContainerState
        {
            get { return containerState; }
            set { containerState = value; }
        }

        public ComboBoxItem StorageLocation
        {
            get { return storageLocation; }
            set { storageLocation = value; }
        }

        public ComboBoxItem StockType
        {
            get { return stockType; }
            set { stockType = value; }
        }

        public ComboBoxItem StLocFrom
        {
            get { return stLocFrom; }
            set { stLocFrom = value; }
        }

        public ComboBoxItem StLocTo
        {
            get { return stLocTo; }
            set { stLocTo = value; }
        }

        public string EmptyMaterial
        {
            get { return emptyMaterial; }
            set { emptyMaterial = value; }
        }
    }
}
