using Vallalor.Babel.BO.Util;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Die Klasse hält eine Listenposition, die einen Barcode enthält.
    /// </summary>
    public class ContainerListPositionBarcode : IContainerItem
    {
        /// <summary>
        /// This position carries only a barcode, so every other display field returns an empty
        /// string.
        /// </summary>
        private string barcode;
        private bool isChecked;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="barcode">Barcode</param>
        public ContainerListPositionBarcode(string barcode)
        {
            this.barcode = barcode;
        }

        #region IContainerItem Members

        /// <summary>
        /// Barcode der Position.
        /// </summary>
        public string DisplayedBarcode
        {
            get { return barcode; }
        }

        /// <summary>
        /// Der Scantype. Gibt des an, wie der Eintrag ins Repository kam.
        /// </summary>
        public string DisplayedScannedType
        {
            // Empty, because a plain barcode position has no scan type.
            get { return string.Empty; }
        }

        /// <summary>
        /// Containertype.
        /// </summary>
        public string DisplayedContainerType
        {
            // Empty, because no container data is attached to a barcode alone.
            get { return string.Empty; }
        }

        /// <summary>
        /// Materialnr.
        /// </summary>
        public string DisplayedMaterialNumber
        {
            // Empty, because no material is known for a barcode alone.
            get { return string.Empty; }
        }

        /// <summary>
        /// Materialbeschreibung.
        /// </summary>
        public string DisplayedMaterialDescr
        {
            // Empty, because no material description is known for a barcode alone.
            get { return string.Empty; }
        }

        /// <summary>
        /// Rückgabewerk.
        /// </summary>
        public string DisplayedReturnPlant
        {
            // Empty, because no return plant is known for a barcode alone.
            get { return string.Empty; }
        }

        /// <summary>
        /// Status, ob die Listenposition ausgewählt ist.
        /// </summary>
        public bool IsChecked
        {
            // Only the selection state can change; the barcode is fixed once the position is
            // built.
            get { return isChecked; }
            set { isChecked = value; }
        }

        /// <summary>
        /// Format: Fuellindex/maxFillindex.
        /// </summary>
        public string DisplayedFillCounter
        {
            // Empty, because no fill counter data is attached to a barcode alone.
            get { return string.Empty; }
        }

        #endregion
    }
}
